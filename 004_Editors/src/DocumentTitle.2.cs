/*
 * Builds a short display title from an IDocument's full name and raises a Title change whenever
 * the document's path or dirty flag changes. The constructor subscribes to the document, and
 * Dispose unsubscribes and drops the reference, after which Title returns an empty string.
 */
using System.ComponentModel;
using System;

namespace Editors
{
    public class DocumentTitle : INotifyPropertyChanged, IDisposable
    {
        private IDocument _doc;

        public DocumentTitle(IDocument doc)
        {
            doc.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(DocPropertyChanged);
            _doc = doc;
        }

        void DocPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only Path and IsDirty affect the title, and listeners are told that Title changed
            // rather than which document property did.
            if (e.PropertyName.Equals(nameof(IDocument.Path)) || e.PropertyName.Equals(nameof(IDocument.IsDirty)))
            {
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(this.Title)));
            }
        }

        public string Title
        {
            get
            {
                int nSlash = -1;

                if (_doc == null)
                    return string.Empty;

                string sTitle = _doc.FullName != null ? _doc.FullName : "";

                // A separator at index 0 is ignored because the test is > 0. For "C:\docs\a.txt",
                // nSlash is 7 and the title becomes "a.txt". With no separator, nSlash stays -1
                // and the whole name is kept.
                if (sTitle.LastIndexOf("/") > 0)
                    nSlash = sTitle.LastIndexOf("/");
                else if (sTitle.LastIndexOf("\\") > 0)
                    nSlash = sTitle.LastIndexOf("\\");

                sTitle = sTitle.Substring(nSlash + 1, sTitle.Length - nSlash - 1);
                // Names over 30 characters are cut to 27 plus "...", so the title is exactly 30
                // characters before any dirty marker.
                if (sTitle.Length > 30)
                    sTitle = sTitle.Substring(0, 27) + "...";

                if (_doc.IsDirty)
                    return sTitle + "*";

                return sTitle;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;


        public virtual void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        bool disposed = false;
        protected virtual void Dispose(bool disposing)
        {
            if (disposed)
                return;

            if (disposing)
            {
                // Unsubscribing stops the document's event from keeping this object reachable, and
                // clearing _doc makes Title return empty.
                _doc.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(DocPropertyChanged);
                _doc = null;
            }

            disposed = true;
        }
    }
}
