/*
 * A serializable change record that adds an untyped Value, a PropertyIndex, an event hash code, a
 * viewer id and a dynamic-size flag to the key and type. Clone copies every member, and Dispose
 * disposes Value when it is disposable before it resets Key, ViewerId and Value.
 */
using System;
using System.Runtime.Serialization;

namespace ServiceCommonTypes.Tags
{
    [Serializable]
    [DataContract (Name = "ChangedItemWithTypeServer", Namespace = "ServiceCommonTypes.Tags")]
    public class ChangedItemWithTypeServer : IDisposable, ICloneable
    {
        [DataMember (Name = "Key")]
        public string Key;

        [DataMember (Name = "PropertyIndex")]
        public byte PropertyIndex;

        [DataMember (Name = "Value")]
        public object Value;

        [DataMember (Name = "Type")]
        public int Type;

        [DataMember (Name = "EventHashCode")]
        public int EventHashCode;

        [DataMember (Name = "ViewerId")]
        public Guid ViewerId;

        /// <summary>
        /// This member is serialized under the name IsDynamicTag, which differs from the field
        /// name.
        /// </summary>
        [DataMember (Name = "IsDynamicTag")]
        public bool IsDynamicTagSize;
        private bool _disposed;
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        public void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }
            if (disposing)
            {
                if (Value is IDisposable)
                    ((IDisposable)Value).Dispose();
            }
            // Even when disposing is false the fields are reset here, and Value is dropped without
            // being disposed.
            _disposed = true;
            Key = null;
            ViewerId = Guid.Empty;
            if (Value != null)
                Value = null;
        }
        public object Clone()
        {
            var result = new ChangedItemWithTypeServer();
            result.Value = Value;
            result.PropertyIndex = PropertyIndex;
            // A Value that does not implement ICloneable stays shared with the source, so
            // disposing either item disposes that shared object for both.
            var cloneable = Value as ICloneable;
            if (cloneable != null)
            {
                result.Value = cloneable.Clone();
            }

            result.Key = Key;
            result.Type = Type;
            result.ViewerId = ViewerId;
            result.EventHashCode = EventHashCode;
            result.IsDynamicTagSize = IsDynamicTagSize;
            return result;
        }
    }
}
