using System.ComponentModel;

namespace Kernel.Collections
{
    /// <summary>
    /// Carries the operation name as PropertyName, expected to be one of the PROP_CHANGING_
    /// constants, plus the affected index. Handlers compare against these strings, so their values
    /// must not change.
    /// </summary>
    public class PHINotifyCollectionChangingEventArgs : PropertyChangingEventArgs
    {
        /// <summary>
        /// Property Changing Mark (Add)
        /// </summary>
        public const string PROP_CHANGING_ADD = "Add";
        /// <summary>
        /// Property Changing Mark (AddRange)
        /// </summary>
        public const string PROP_CHANGING_ADD_RANGE = "AddRange";
        /// <summary>
        /// Property Changing Mark (Insert)
        /// </summary>        
        public const string PROP_CHANGING_INSERT = "Insert";
        /// <summary>
        /// Property Changing Mark (Remove)
        /// </summary>
        public const string PROP_CHANGING_REMOVE = "Remove";
        /// <summary>
        /// Property Changing Mark (RemoveAt)
        /// </summary>
        public const string PROP_CHANGING_REMOVE_AT = "RemoveAt";
        /// <summary>
        /// Property Changing Mark (RemoveRange)
        /// </summary>
        public const string PROP_CHANGING_REMOVE_RANGE = "RemoveRange";
        /// <summary>
        /// Property Changing Mark (AddRemoveRange)
        /// </summary>
        public const string PROP_CHANGING_ADD_REMOVE_RANGE = "AddRemoveRange";
        /// <summary>
        /// Property Changing Mark (Count)
        /// </summary>
        public const string PROP_CHANGING_COUNT = "Count";

        /// <summary>
        /// The only constructor always overwrites this, so -1 appears only when a caller passes it.
        /// </summary>
        private int itemIndex = -1;
        /// <summary>
        /// Index of item before modification
        /// </summary>
        public int ItemIndex
        {
            get { return itemIndex; }
        }

        /// <summary>
        /// Constructor for property changing event args
        /// </summary>
        /// <param name="propertyName">Name of the property</param>
        /// <param name="itemIndex">Index of the change item</param>
        public PHINotifyCollectionChangingEventArgs(string propertyName, int itemIndex)
            : base(propertyName)
        {
            // ItemIndex has no setter, so the index is fixed once the event is raised.
            this.itemIndex = itemIndex;
        }
    }
}
