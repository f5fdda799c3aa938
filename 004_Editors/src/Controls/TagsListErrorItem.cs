/*
 * Holds one error entry for a tags list: a TagsListItem, a message text and a ReplaceComm flag.
 * Each setter raises PropertyChanged with its own property name, so bound views can refresh.
 * Equality is decided by the tag alone, and disposing the entry also disposes the tag it holds.
 */
using System;
using System.ComponentModel;

namespace Editors.Controls
{
    public class TagsListErrorItem : INotifyPropertyChanged, IDisposable, IEquatable<TagsListErrorItem>
    {
        protected bool _replaceComm;
        protected string _message;
        protected TagsListItem _tag;

        public bool ReplaceComm
        {
            get { return _replaceComm; }
            set
            {
                _replaceComm = value;
                OnPropertyChanged("ReplaceComm");
            }
        }

        public string Message
        {
            get { return _message; }
            set
            {
                _message = value;
                OnPropertyChanged("Message");
            }
        }

        public TagsListItem Tag
        {
            get { return _tag; }
            set { _tag = value; OnPropertyChanged("Tag"); }
        }

        private void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(name));
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public TagsListErrorItem()
        {
            // ReplaceComm defaults to true; the field is set directly, so no PropertyChanged is
            // raised during construction.
            _replaceComm = true;
        }

        public bool Equals(TagsListErrorItem other)
        {
            // Message and ReplaceComm take no part in the comparison.
            return Tag.Equals(other.Tag);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private bool _IsDisposed = false;

        protected virtual void Dispose(bool disposing)
        {
            if (!_IsDisposed)
            {
                if (disposing)
                {
                    if (_tag != null)
                    {
                        // Clearing the reference after disposing keeps a repeated Dispose from
                        // touching the tag again.
                        _tag.Dispose();
                        _tag = null;
                    }

                    _message = null;
                }
            }
            _IsDisposed = true;
        }

    }
}
