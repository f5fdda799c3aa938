using System.Collections.Specialized;

namespace Kernel.Collections
{
    /// <summary>
    /// Uses the framework's single-item constructor, which accepts only Add, Remove, or Reset with
    /// a null item and throws for other actions. Its starting indexes stay -1, so the position is
    /// exposed only through ItemIndex.
    /// </summary>
    public class PHINotifyCollectionChangedEventArgs : NotifyCollectionChangedEventArgs
    {
        private string propertyName = "";
        /// <summary>
        /// Name of the property
        /// </summary>
        public string PropertyName
        {
            get { return propertyName; }
        }

        private int itemIndex = -1;
        /// <summary>
        /// Index of item
        /// </summary>
        public int ItemIndex
        {
            get { return itemIndex; }
        }

        /// <summary>
        /// Constructor for property changed event args
        /// </summary>
        /// <param name="action">Action of the change</param>
        /// <param name="newItem">New item in case of add or replace</param>
        /// <param name="propertyName">Name of the property</param>
        /// <param name="item">Item that was modified</param>
        /// <param name="itemIndex">Index of the change item</param>
        public PHINotifyCollectionChangedEventArgs(NotifyCollectionChangedAction action, object newItem, string propertyName, object item, int itemIndex )
            : base(action, newItem)
        {
            // PropertyName carries the operation name for handlers that need more detail than the
            // action gives.
            this.propertyName = propertyName;
            this.itemIndex = itemIndex;
        }
    }
}
