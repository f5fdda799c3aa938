/*
 * Turns a document's full name into a short tab header label and reports when that label changes.
 * The constructor subscribes to the document's PropertyChanged, and a change to Path or IsDirty is
 * re-raised as a change to Title. Title is recomputed from FullName and IsDirty on every read.
 * Dispose unsubscribes and drops the document, after which Title returns an empty string.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows;

namespace Editors
{
    /// <summary>
    /// Helper Class relevant only for the Tab Headers to avoid inconsistency!
    /// </summary>
    public class DocumentTitle : INotifyPropertyChanged, IDisposable
    {
        private IDocument _doc;
        private bool disposed;

        public DocumentTitle(IDocument doc)
        {
            doc.PropertyChanged += new PropertyChangedEventHandler(DocPropertyChanged);
            _doc = doc;
        }

        private void DocPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if ((e.PropertyName.Equals("Path") || e.PropertyName.Equals("IsDirty")) && PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs("Title"));
        }

        public string Title
        {
            get
            {
                if (_doc == null)
                    return string.Empty;
                var title = "";
                int index = -1;
                title = _doc.FullName;

                // A separator only counts when it is past position 0, and slashes are checked
                // before backslashes, so for "C:\dir/a.txt" only "a.txt", after the last slash, is
                // kept.
                if (title.LastIndexOf("/") > 0)
                {
                    index = title.LastIndexOf("/");
                    title = title.Substring(index + 1, title.Length - index - 1);
                }
                else if (title.LastIndexOf("\\") > 0)
                {
                    index = title.LastIndexOf("\\");
                    title = title.Substring(index + 1, title.Length - index - 1);
                }

                // Names longer than 30 characters become their first 27 characters plus "...", 30
                // in all, before the dirty marker "*" is added.
                if (title.Length > 30)
                    title = title.Substring(0, 27) + "...";

                if (_doc.IsDirty)
                    return title + "*";

                return title;
            }
        }

        #region IDisposable Members

        public event PropertyChangedEventHandler PropertyChanged;

        public virtual void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposed)
            {
                return;
            }

            if (disposing)
            {
                _doc.PropertyChanged -= new PropertyChangedEventHandler(DocPropertyChanged);
                _doc = null;
            }

            // Indicate that the instance has been disposed.
            disposed = true;
        }
        #endregion
    }
}
