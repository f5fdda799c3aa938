/*
 * A serializable data-contract record of one changed property, identified by Key and
 * PropertyIndex, that carries an untyped Value with an event hash code and a viewer id. Disposing
 * the record also disposes Value when Value is disposable.
 */
using System;
using System.Runtime.Serialization;

namespace ServiceCommonTypes.Tags
{
    [Serializable]
    [DataContract (Name = "ChangedItem", Namespace = "ServiceCommonTypes.Tags")]
    public class ChangedItem : IDisposable
    {
        [DataMember (Name = "Key")]
        public string Key;
        [DataMember (Name = "PropertyIndex")]
        public byte PropertyIndex;
        [DataMember (Name = "Value")]
        public object Value;
        [DataMember (Name = "EventHashCode")]
        public int EventHashCode;
        [DataMember (Name = "ViewerId")]
        public Guid ViewerId;
        private bool _disposed;
        public void Dispose()
        {
            Dispose (true);
            GC.SuppressFinalize (this);
        }
        public void Dispose (bool disposing)
        {
            // Repeat calls return here, so this instance disposes Value at most once.
            if (_disposed)
                return;
            if (disposing)
            {
                if (Value is IDisposable)
                    ((IDisposable)Value).Dispose();
            }

            _disposed = true;
            Key = null;
            if(Value != null)
                Value = null;
        }
    }
}
