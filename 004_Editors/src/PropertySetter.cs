/*
 * Exposes a wrapper's ContentValue as a bindable Content property. Every PropertyChanged from the
 * wrapper is re-raised as a change to Content, whatever property name it carried. Dispose also
 * disposes the wrapper passed to the constructor and clears the reference, so this object owns
 * that wrapper.
 */
using System;
using System.ComponentModel;

namespace Editors
{
    public class PropertySetter : INotifyPropertyChanged
    {
        private PropertyWrapper m_Wrapper;

        public PropertySetter(PropertyWrapper wrapper)
        {
            m_Wrapper = wrapper;
            m_Wrapper.PropertyChanged += m_Wrapper_PropertyChanged;
        }

        void m_Wrapper_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs("Content"));
        }

        public object Content
        {
            get => m_Wrapper.ContentValue;

            set
            {
                // If the wrapper throws, the exception is swallowed and a Content change is
                // raised, so bindings read the wrapper's current value back instead of keeping the
                // rejected input.
                try
                {
                    m_Wrapper.ContentValue = value;
                }
                catch
                {
                    if (PropertyChanged != null)
                        PropertyChanged(this, new PropertyChangedEventArgs("Content"));
                }
            }
        }

        #region IDisposable Members

        public event PropertyChangedEventHandler PropertyChanged;

        protected bool _disposed = false;

        public virtual void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
                return;

            if (disposing)
            {
                if (m_Wrapper != null)
                    m_Wrapper.Dispose();
                m_Wrapper = null;
                _disposed = true;
            }
        }

        #endregion
    }

}
