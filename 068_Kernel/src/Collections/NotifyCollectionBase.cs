/*
 * Event argument types that carry a collection operation's name and the index of the affected
 * item. The changing args reuse the property-name slot of PropertyChangingEventArgs for operation
 * names such as "Add" or "RemoveAt". The changed args pair the standard action and item with that
 * name and index.
 */
using System.Collections.Specialized;
using System.ComponentModel;

namespace Kernel.Collections
{
    public class PHINotifyCollectionChangingEventArgs : PropertyChangingEventArgs
    {
        /// <summary>
        /// These constants are the values passed as propertyName, so handlers can tell which
        /// collection operation is about to run.
        /// </summary>
        public const string PROP_CHANGING_ADD = "Add";
        public const string PROP_CHANGING_ADD_RANGE = "AddRange";
        public const string PROP_CHANGING_INSERT = "Insert";
        public const string PROP_CHANGING_REMOVE = "Remove";
        public const string PROP_CHANGING_REMOVE_AT = "RemoveAt";
        public const string PROP_CHANGING_REMOVE_RANGE = "RemoveRange";
        public const string PROP_CHANGING_ADD_REMOVE_RANGE = "AddRemoveRange";
        public const string PROP_CHANGING_COUNT = "Count";

        /// <summary>
        /// -1 stays as the index unless a constructor supplies one.
        /// </summary>
        private int _ItemIndex = -1;

        public int ItemIndex
        {
            get { return _ItemIndex; }
        }

        public PHINotifyCollectionChangingEventArgs(string propertyName, int itemIndex) : base(propertyName)
        {
            _ItemIndex = itemIndex;
        }
    }

    public class PHINotifyCollectionChangedEventArgs : NotifyCollectionChangedEventArgs
    {
        private string _PropertyName = "";
        private int _ItemIndex = -1;
        public string PropertyName
        {
            get { return _PropertyName; }
        }
        public int ItemIndex
        {
            get { return _ItemIndex; }
        }

        /// <summary>
        /// Only action and newItem reach the base class; the name and index are kept in this
        /// class's own fields.
        /// </summary>
        public PHINotifyCollectionChangedEventArgs(NotifyCollectionChangedAction action, object newItem, string propertyName, object item, int itemIndex) : base(action, newItem)
        {
            _PropertyName = propertyName;
            _ItemIndex = itemIndex;
        }
    }
}
