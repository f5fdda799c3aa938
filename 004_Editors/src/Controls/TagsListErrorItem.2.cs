/*
 * Holds one error entry for a tags list: a message, a linked tag and a replace flag, each raising
 * PropertyChanged when set so bound views refresh. Equality looks only at the linked tag, and
 * disposal also disposes that tag.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Editors.Controls
{
    public class TagsListErrorItem : INotifyPropertyChanged, IEquatable<TagsListErrorItem>, IDisposable
    {
        protected bool _replaceComm;
        protected string _message;
        protected TagsListItem _tag;
        public bool ReplaceComm
        {
            get
            {
                return _replaceComm;
            }
            set
            {
                _replaceComm = value;
                NotifyPropChange("ReplaceComm");
            }
        }

        public string Message
        {
            get
            {
                return _message;
            }
            set
            {
                _message = value;
                NotifyPropChange("Message");
            }
        }

        public TagsListItem Tag
        {
            get
            {
                return _tag;
            }
            set
            {
                _tag = value;
                NotifyPropChange("Tag");
            }
        }

        /// <summary>
        /// Raises PropertyChanged only when a handler is attached; setters pass literal names, so
        /// renaming a property needs its string changed too.
        /// </summary>
        private void NotifyPropChange(String propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Two items are equal when their tags are equal; Message and ReplaceComm are ignored.
        /// </summary>
        public bool Equals(TagsListErrorItem other)
		{
        	return Tag.Equals(other.Tag);
		}

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        private bool disposed = false;
        /// <summary>
        /// The disposed flag turns repeated calls into no-ops; only when disposing is true is the
        /// tag disposed and both references cleared.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    _message = null;
                    if (_tag != null)
                    {
                        _tag.Dispose();
                        _tag = null;
                    }
                }
                disposed = true;
            }
        }

        /// <summary>
        /// ReplaceComm starts as true rather than the bool default false.
        /// </summary>
        public TagsListErrorItem()
        {
            _replaceComm = true;
        }
    }
}
