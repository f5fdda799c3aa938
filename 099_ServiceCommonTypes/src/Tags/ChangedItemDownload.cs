/*
 * A serializable data-contract record of one changed property whose Value is already text, with an
 * int Type beside it; the Order settings fix the serialized member order as Key, PropertyIndex,
 * Value, Type.
 */
using System;
using System.Runtime.Serialization;

namespace ServiceCommonTypes.Tags
{
    [Serializable]
    [DataContract (Name = "ChangedItemDownload", Namespace = "ServiceCommonTypes.Tags")]
    public class ChangedItemDownload : IDisposable
    {
        [DataMember (Name = "Key", Order = 1)]
        public string Key;

        [DataMember (Name = "PropertyIndex", Order = 2)]
        public byte PropertyIndex;

        [DataMember (Name = "Value", Order = 3)]
        public string Value;

        [DataMember (Name = "Type", Order = 4)]
        public int Type;
        private bool _disposed;
        public void Dispose()
        {
            Dispose (true);
            GC.SuppressFinalize (this);
        }
        public void Dispose (bool disposing)
        {
            if (_disposed)
                return;
            // Only the flag changes here, and the fields keep their values.
            _disposed = true;
        }
    }
}
