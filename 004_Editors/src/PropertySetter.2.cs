/*
 * Exposes a PropertyWrapper's ContentValue as Content and passes the wrapper's change events on as
 * Content changes. A write that throws is swallowed and reported as a Content change instead.
 * Dispose disposes the wrapper and drops it, so this object owns the wrapper's lifetime.
 */
using System;
using System.ComponentModel;

namespace Editors
{
    public class PropertySetter : INotifyPropertyChanged
    {
        private PropertyWrapper _wrapper;
        
        public PropertySetter(PropertyWrapper wrapper)
        {
            _wrapper = wrapper;
            _wrapper.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnWrapperPropertyChanged);
        }

        public object Content
        {
            get
            {
                return _wrapper.ContentValue;
            }
            set
            {
                try
                {
                    _wrapper.ContentValue = value;
                }
                catch(Exception)
                {
                    if (PropertyChanged != null)
                        PropertyChanged(this, new PropertyChangedEventArgs(nameof(this.Content)));
                }
            }
        }

        /// <summary>
        /// Every wrapper change, whatever its property name, is forwarded as a Content change.
        /// </summary>
        private void OnWrapperPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(nameof(this.Content)));
        }

        public event PropertyChangedEventHandler PropertyChanged;
        public virtual void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected bool _disposed;
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
                return;

            // _disposed is set only on the disposing path, so a call with false still lets a later
            // Dispose(true) run.
            if (disposing)
            {
                if (_wrapper != null)
                {
                    _wrapper.Dispose();
                    _wrapper = null;
                }

                _disposed = true;
            }
        }
    }
}
