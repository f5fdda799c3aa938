/*
 * A data-contract bundle of removed tag names, changed typed items and a reload flag. Disposing it
 * disposes each changed item and drops both arrays.
 */
using System;
using System.Runtime.Serialization;

namespace ServiceCommonTypes.Tags
{
    [DataContract(Name = "CheckDataWebItem", Namespace = "ServiceCommonTypes.Tags")]
    public class CheckDataWebItem : IDisposable
    {
        [DataMember (Name = "RemovedTags")]
        public string[] RemovedTags;

        [DataMember (Name = "ChangedItems")]
        public ChangedItemWithType[] ChangedItems;

        [DataMember(Name = "NeedsReload")]
        public bool NeedsReload;
        private bool _disposed;
        public void Dispose()
        {
            Dispose (true);
            GC.SuppressFinalize (this);
        }
        public void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }
            if (disposing)
            {
                // A null array skips the loop, but every element must be non-null or the call
                // throws partway through.
                for (int i = 0; ChangedItems != null && i < ChangedItems.Length; i++)
                    ChangedItems[i].Dispose();
            }
            _disposed = true;
            RemovedTags = null;
            ChangedItems = null;
        }
    }
}
