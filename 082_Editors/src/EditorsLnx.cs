/*
 * Wraps a document so that views can bind to a short display title, alongside an event-args type
 * and two property-marking attributes. DocumentTitle subscribes to the document's PropertyChanged
 * when it is constructed. It re-raises a "Title" change whenever IsDirty or Path changes. The
 * Title getter derives the text from FullName on each read. Dispose detaches the handler and drops
 * the document, so Title then yields an empty string.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.ComponentModel;

namespace Editors
{
    public class BoolEventArgs : EventArgs
    {
        private bool viewCh;
        private bool tabCl;

        public bool ViewChanged
        {
            get { return viewCh; }
        }

        /// <summary>
        /// Unlike ViewChanged, which is fixed once constructed, TabClicked can be changed by code
        /// that receives the args; it is false unless the constructor is given true.
        /// </summary>
        public bool TabClicked
        {
            set { tabCl = value; }
            get { return tabCl; }
        }

        public BoolEventArgs(bool viewChanged, bool tabClicked=false)
        {
            viewCh = viewChanged;
            tabCl = tabClicked;
        }
    }

    public class DocumentTitle : INotifyPropertyChanged, IDisposable
    {
        private IDocument _doc;
        private PropertyChangedEventHandler propChanged;

        public DocumentTitle(IDocument doc)
        {
            doc.PropertyChanged += new PropertyChangedEventHandler(DocPropertyChanged);
            _doc = doc;
        }

        private void DocPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                // Only these two names affect the title, so any other document property change
                // raises nothing.
                case "IsDirty":
                case "Path":
                    if (propChanged != null) propChanged(this, new PropertyChangedEventArgs("Title"));
                    break;
            }
        }

        public string Title
        {
            get
            {
                string title;
                int index;

                // The document is null only after Dispose has run.
                if (_doc == null)
                    return string.Empty;

                title = _doc.FullName;
                index = -1;

                // A separator found at index 0 fails the "> 0" test, so "/x" keeps index -1 and
                // the whole string is used. Forward slashes are checked before backslashes.
                if (title.LastIndexOf("/") > 0)
                    index = title.LastIndexOf("/");
                else if (title.LastIndexOf("\\") > 0)
                    index = title.LastIndexOf("\\");

                // For "/home/a/b.txt" the index is 7, giving a start of 8 and a length of 13 - 7 -
                // 1 = 5, so the result is "b.txt".
                title = title.Substring(index + 1, title.Length - index - 1);

                // Names longer than 30 characters become 27 characters plus "...", which keeps the
                // result at 30 characters before any dirty marker.
                if (title.Length > 30)
                    title = title.Substring(0, 27) + "...";

                if (_doc.IsDirty)
                    return title + "*";
                else
                    return title;
            }
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                PropertyChangedEventHandler oldValue;
                PropertyChangedEventHandler tempValue = propChanged;
                // This is a lock-free update. It combines against a snapshot and retries if
                // another thread replaced the delegate between the read and the exchange. The
                // remove accessor below works the same way with Delegate.Remove.
                do
                {
                    oldValue = propChanged;
                    tempValue = System.Threading.Interlocked.
                    CompareExchange<PropertyChangedEventHandler>(
                    ref propChanged, (PropertyChangedEventHandler)
                    System.Delegate.Combine(oldValue, value), oldValue);
                }
                while (tempValue != oldValue);
            }
            remove
            {
                PropertyChangedEventHandler oldValue;
                PropertyChangedEventHandler tempValue = propChanged;
                do
                {
                    oldValue = propChanged;
                    tempValue = System.Threading.Interlocked.
                    CompareExchange<PropertyChangedEventHandler>(
                    ref propChanged, (PropertyChangedEventHandler)
                    System.Delegate.Remove(oldValue, value), oldValue);
                }
                while (tempValue != oldValue);
            }
        }

        #endregion

        #region IDisposable Members

        // Flag: Has Dispose already been called?
        private bool disposed = false;

        // Public implementation of Dispose pattern callable by consumers.
        public virtual void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        // Protected implementation of Dispose pattern.
        protected virtual void Dispose(bool disposing)
        {
            // The flag makes repeated Dispose calls no-ops, so the handler is never detached twice
            // and the null document is never touched.
            if (disposed)
                return;

            if (disposing)
            {
                // Clearing the document makes Title return an empty string; the handler is
                // detached from the document first.
                _doc.PropertyChanged -= new PropertyChangedEventHandler(DocPropertyChanged);
                _doc = null;
            }

            disposed = true;
        }
        #endregion
    }//eo class DocumentTitle

    [System.AttributeUsage(System.AttributeTargets.Property, AllowMultiple = false)]
    public class HidePropertyAttribute : System.Attribute
    {
        public HidePropertyAttribute()
        {
        }
    }

    [System.AttributeUsage(System.AttributeTargets.Property, AllowMultiple=false)]
    public class PropertyOrderAttribute : System.Attribute
	{
        private int nOrder;

        /// <summary>
        /// The value can be read and changed after construction; it starts as the constructor
        /// argument.
        /// </summary>
        public int Order
        {
            get { return nOrder; }
            set { nOrder = value; }
        }
		
		public PropertyOrderAttribute(int nOrder)
		{
			this.nOrder = nOrder;
		}
		
	}
}
