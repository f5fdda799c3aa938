using System;
using System.ComponentModel;

using RALMEDEX;

using Kernel;
using Kernel.Logic;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using Kernel.Tag;

namespace Editors.Controls.Driver
{
    /// <summary>
    /// Class for controlling the content and data binding of 
    /// the ListBox on the Driver page of the tag editor
    /// </summary>
    public class TagsGridBacnetItem : IDriverItem, INotifyPropertyChanged, INotifyPropertyChanging, ICloneable, IDisposable
    {
        protected string _tag;
        protected int _objectIndex;
        protected string _instance;
        protected int _propertyIndex;
        private object _propertySource;
        protected string _item;
        private string _oldTag;
        protected bool _inUndoRedo;
        private bool _disposed;

        #region Constructor

        /// <summary>
        /// Constructor to create empty item
        /// </summary>
        public TagsGridBacnetItem()
        {
        }

        /// <summary>
        /// Create a new TagsGridBacnetItem 
        /// </summary>
        /// <param name="commURI">the BACnet communication URI</param>
        /// <param name="tagName">the tag name</param>
        public TagsGridBacnetItem(string commURI, string tagName)
        {

            DriverBacnetURI comm = new DriverBacnetURI(commURI);
            _tag = tagName;
            _objectIndex = comm.ObjectIndex;
            _instance = comm.Instance;
            _propertyIndex = comm.PropertyIndex;
            _item = comm.Item;
            // Reset is false so the PropertyIndex parsed from the URI is kept. Only a change of
            // object type resets it.
            setPropertySource(false);

        }
        #endregion

        #region Properties

        /// <summary>
        /// The symbolic name of the item
        /// </summary>
        public string Tag
        {
            get
            {
                return _tag ?? string.Empty;
            }
            set
            {
                // Only one leading "@" is stripped: "@Pump1" becomes "Pump1", while "@@x" becomes
                // "@x". A null value throws here.
                if (value.StartsWith("@"))
                    value = value.Substring(1);

                // The comparison uses the stripped value, so assigning "@Pump1" when the tag is
                // already "Pump1" counts as no change.
                if (_tag == value)
                    return;

                if (!_inUndoRedo)
                {
                    SetChanging("Tag");

                    // Only the tag held before the first change is kept. Later renames leave
                    // OldTag untouched, and undo or redo never records it.
                    if (String.IsNullOrEmpty(_oldTag))
                        _oldTag = _tag;
                }

                _tag = value;
                SetChanged("Tag");
            }
        }
        /// <summary>
        /// The ObjectIndex
        /// </summary>
        public int ObjectIndex
        {
            get
            {
                return _objectIndex;
            }
            set
            {
                if (!_inUndoRedo)
                {
                    _inUndoRedo = true;
                    SetChanging("ObjectIndex");
                }

                // There is no equality check. Assigning the current ObjectIndex again still
                // reloads PropertySource and resets PropertyIndex to 0.
                _objectIndex = value;

                // The flag is raised only here, so assigning ObjectIndex raises a single
                // PropertyChanging. The PropertyIndex reset that follows then raises only
                // PropertyChanged.
                SetChanged("ObjectIndex");
                //Set the PropertySource, so you get the right proprties.
                setPropertySource(true);

                // The flag is always false on exit, even if it was already true when the setter
                // was entered.
                _inUndoRedo = false;
            }
        }

        /// <summary>
        /// The Instance
        /// </summary>
        public string Instance
        {
            get
            {
                // A null instance reads as an empty string, so callers never see null here.
                return _instance ?? "";
            }
            set
            {
                if (_instance != value)
                {
                    if (!_inUndoRedo)
                        SetChanging("Instance");

                    _instance = value;
                    SetChanged("Instance");
                }
            }
        }

        /// <summary>
        /// The PropertyIndex
        /// </summary>
        public int PropertyIndex
        {
            get
            {
                return _propertyIndex;
            }
            set
            {
                // There is no equality check, so assigning the current value still raises both
                // events.
                if (!_inUndoRedo)
                    SetChanging("PropertyIndex");

                _propertyIndex = value;

                SetChanged("PropertyIndex");
            }
        }

        /// <summary>
        /// The PropertySource
        /// </summary>
        public object PropertySource
        {
            get
            {
                return _propertySource;
            }
            set
            {
                // This is a reference comparison. No PropertyChanging is raised, so this value is
                // not announced before a change.
                if (_propertySource != value)
                {
                    _propertySource = value;
                    SetChanged("PropertySource");
                }
            }
        }

        /// <summary>
        /// The value of the item
        /// </summary>
        public string Item
        {
            get
            {
                return _item;
            }
            set
            {
                if (_item != value)
                {
                    if (!_inUndoRedo)
                        SetChanging("Item");
                    _item = value;
                    SetChanged("Item");
                }
            }
        }

        /// <summary>
        /// The value of the item before it was changed
        /// </summary>
        public string OldTag
        {
            get
            {
                return _oldTag;
            }
            set
            {
                _oldTag = value;
            }
        }

        /// <summary>
        /// True if the item is being changed as a result of an Undo or Redo action
        /// </summary>
        public bool InUndoRedo
        {
            get
            {
                return _inUndoRedo;
            }
            set
            {
                _inUndoRedo = value;
            }
        }

        private void setPropertySource(bool Reset)
        {
            PropertySource = BacnetHelper.getObjectProperties(_objectIndex);

            if (Reset)
                PropertyIndex = 0;
        }
        #endregion

        #region ICloneable Members

        /// <summary>
        /// Create an identical clone of this 
        /// </summary>
        /// <returns>the Clone</returns>
        public object Clone()
        {
            // ObjectIndex must be assigned before PropertyIndex, because setting ObjectIndex
            // resets PropertyIndex to 0. For example, copying ObjectIndex 3 and then PropertyIndex
            // 5 gives 5; the reverse order would leave 0. OldTag is assigned last so it replaces
            // whatever the Tag setter recorded.
            return new TagsGridBacnetItem
            {
                Tag = Tag,
                ObjectIndex = ObjectIndex,
                Instance = Instance,
                PropertyIndex = PropertyIndex,
                PropertySource = PropertySource,
                Item = Item,
                OldTag = OldTag
            };
        }
        #endregion

        #region INotifyPropertyChanging

        /// <summary>
        /// PropertyChanging event
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;

        /// <summary>
        /// Indicates the start of a property value change
        /// </summary>
        /// <param name="prop">the property name</param>
        protected void SetChanging(string prop)
        {
            if (PropertyChanging != null)
                PropertyChanging(this, new PropertyChangingEventArgs(prop));
        }

        /// <summary>
        /// Registers a client that is interested in this item's PropertyChanging events
        /// </summary>
        /// <param name="handler">the delegate to be called when the property changes</param>
        public void RegisterOnPropertyChanging(PropertyChangingEventHandler handler)
        {
            // While the application is being validated, registration is skipped, so this item
            // raises no PropertyChanging events to anyone.
            if (LogicalCompiler.ValidatingApplication)
                return;
            else if (PropertyChanging == null)
                PropertyChanging += handler;
            else
            {
                // Any earlier handler with the same method is removed first, so re-registering
                // never adds a duplicate and keeps one entry per method.
                UnregisterOnPropertyChanging(handler);
                PropertyChanging += handler;
            }
        }

        /// <summary>
        /// Removes a client that was interested in this item's PropertyChanging events
        /// </summary>
        /// <param name="handler">the delegate to be removed</param>
        public void UnregisterOnPropertyChanging(PropertyChangingEventHandler handler)
        {
            // Ensure that no handlers are left
            if (PropertyChanging == null)
                return;

            // The loop runs over a copy of the invocation list, so removing handlers inside it is
            // allowed.
            var invocation_list = PropertyChanging.GetInvocationList();

            for (int i = 0; i < invocation_list.Length; i++)
            {
                var func = invocation_list[i];

                // Handlers are matched by method alone, not by target. This removes every handler
                // that uses the same method, including ones bound to other objects.
                if (func.Method == handler.Method)
                    PropertyChanging -= (PropertyChangingEventHandler)func;
            }
        }
        #endregion

        #region INotifyPropertyChanged

        /// <summary>
        /// PropertyChanged event
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Indicates that the value of a property has been changed
        /// </summary>
        /// <param name="prop">the property name</param>
        protected void SetChanged(string prop)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(prop));
        }

        /// <summary>
        /// Registers a client that is interested in this item's PropertyChanged events
        /// </summary>
        /// <param name="handler">the delegate to be called</param>
        public void RegisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            // While the application is being validated, registration is skipped, so this item
            // raises no PropertyChanged events to anyone.
            if (LogicalCompiler.ValidatingApplication)
                return;
            else if (PropertyChanged == null)
                PropertyChanged += handler;
            else
            {
                UnregisterOnPropertyChanged(handler);
                PropertyChanged += handler;
            }
        }

        /// <summary>
        /// Removes a client that was interested in this item's PropertyChanged events
        /// </summary>
        /// <param name="handler">the delegate to be removed</param>
        public void UnregisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            // Ensure that no handlers are left
            if (PropertyChanged == null)
                return;

            var invocation_list = PropertyChanged.GetInvocationList();

            for (int i = 0; i < invocation_list.Length; i++)
            {
                var func = invocation_list[i];

                if (func.Method == handler.Method)
                    PropertyChanged -= (PropertyChangedEventHandler)func;
            }
        }
        #endregion

        /// <summary>
        /// Checks if this item has changed BACnet Config compared to a specific tag
        /// </summary>
        /// <param name="tag">the item to compare to</param>
        /// <returns>true if the Config has been change, false otherwise</returns>
        public bool hasChangeConfig(ITag tag)
        {
            // Only Instance, ObjectIndex and PropertyIndex are compared. Tag and Item are ignored.
            var item = new DriverBacnetURI(tag.Comm.ValueString);

            if (!item.Instance.Equals(Instance) ||
                !item.ObjectIndex.Equals(ObjectIndex) ||
                !item.PropertyIndex.Equals(PropertyIndex))
                return true;

            return false;
        }

        /// <summary>
        /// Checks if this row is equal to the object passed
        /// </summary>
        /// <param name="obj">the item to compare to</param>
        /// <returns>true if the items are equal false otherwise</returns>
        public override bool Equals(object obj)
        {
            var item = obj as TagsGridBacnetItem;
            if (item == null)
                return false;

            // Item, PropertySource and OldTag take no part in equality.
            if (!Tag.Equals(item.Tag))
                return false;

            if (!Instance.Equals(item.Instance))
                return false;

            if (!ObjectIndex.Equals(item.ObjectIndex))
                return false;

            if (!PropertyIndex.Equals(item.PropertyIndex))
                return false;

            return true;
        }

        /// <summary>
        /// Calculates the hash code for this instance
        /// </summary>
        /// <returns>an integer</returns>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        #region IDisposable Members
        /// <summary>
        /// Clean up any resources allocated
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Clean up any resources allocated
        /// </summary>
        /// <param name="disposing">true if called from Dispose, false otherwise</param>
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
                return;

            // After disposal, Tag and Instance read as empty strings, because their getters map
            // null to empty.
            if (disposing)
            {
                // release managed resources...
                _tag = null;
                _instance = null;
            }

            _disposed = true;
        }
        #endregion

    }
}
