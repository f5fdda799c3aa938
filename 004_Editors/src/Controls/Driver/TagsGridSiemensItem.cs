/*
 * Holds one editable row of Siemens driver tag settings: tag name, address, data type index,
 * simulation type index and item, read from a communication URI string through DriverSiemensURI.
 * Each property setter acts only when the value really changes, raising PropertyChanging before
 * and PropertyChanged after the assignment. While InUndoRedo is set, the changing notice and the
 * capture of the previous tag name are skipped. hasChangeConfig and Equals both compare only
 * address, data type index and simulation type index, against a tag's URI or against another row.
 */
using System;
using System.ComponentModel;
using Kernel.Tag;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;

namespace Editors.Controls.Driver
{
    public class TagsGridSiemensItem : IDriverItem, INotifyPropertyChanged, INotifyPropertyChanging, ICloneable, IDisposable
    {
        protected string _tag;
        protected string _address;
        protected int _dataTypeIndex;
        protected int _simulationTypeIndex;
        protected string _item;

        /// <summary>
        /// Filled by the Tag setter only while it is null or empty, so it keeps the name from
        /// before the first edit made outside undo/redo until OldTag is set again.
        /// </summary>
        string oldTag;

        /// <summary>
        /// When true, setters still assign and raise PropertyChanged but skip PropertyChanging and
        /// the oldTag capture.
        /// </summary>
        protected bool _inUndoRedo = false;
        private Boolean _disposed = false;

        public TagsGridSiemensItem()
        {
        }

        public TagsGridSiemensItem(string commURI, string tagName)
        {
            // The tag name is passed in separately because it is not read from the URI.
            IDriverSiemensURI uri = new DriverSiemensURI(commURI);

            _tag = tagName;
            _address = uri.Address;
            _dataTypeIndex = uri.DataTypeIndex;
            _simulationTypeIndex = uri.SimulationTypeIndex;
            _item = uri.Item;
        }

        public string Tag
        {
            get
            {
                if (_tag != null)
                    return _tag;
                else
                    return "";
            }
            set
            {
                // A leading "@" is dropped, so "@Pump1" and "Pump1" store the same name and
                // compare equal in the check below.
                if (value.StartsWith("@"))
                    value = value.Substring(1);

                if (_tag != value)
                {
                    if (!_inUndoRedo)
                    {
                        SetChanging("Tag");
                        // If _tag was still null, oldTag stays null, and the next edit outside
                        // undo/redo captures again.
                        if (string.IsNullOrEmpty(oldTag))
                            oldTag = _tag;
                    }
                    _tag = value;
                    SetChanged("Tag");
                }
            }
        }

        public string Address
        {
            get
            {
                if (_address != null)
                    return _address;
                else
                    return "";
            }

            set
            {
                if (_address != value)
                {
                    if (!_inUndoRedo)
                        SetChanging("Address");
                    _address = value;
                    SetChanged("Address");
                }
            }
        }

        public int DataTypeIndex
        {
            get
            {
                return _dataTypeIndex;
            }
            set
            {
                if(_dataTypeIndex != value)
                {
                    if(!_inUndoRedo)
                        SetChanging("DataTypeIndex");
                    _dataTypeIndex = value;
                    SetChanged("DataTypeIndex");
                }
            }
        }

        public int SimulationTypeIndex
        {
            get
            {
                return _simulationTypeIndex;
            }
            set
            {
                if (_simulationTypeIndex != value)
                {
                    if (!_inUndoRedo)
                        SetChanging("SimulationTypeIndex");
                    _simulationTypeIndex = value;

                    SetChanged("SimulationTypeIndex");
                }
            }
        }

        public string Item
        {
            get
            {
                // Unlike Tag and Address, an unset Item is returned as null, not as "".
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

        public string OldTag
        {
            get
            {
                return oldTag;
            }
            set
            {
                oldTag = value;
            }
        }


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

        #region INotifyPropertyChanging Members

        public event PropertyChangingEventHandler PropertyChanging;

        protected void SetChanging(string prop)
        {
            if (PropertyChanging != null)
                PropertyChanging(this, new PropertyChangingEventArgs(prop));
        }

        public void RegisterOnPropertyChanging(PropertyChangingEventHandler handler)
        {
            // While the application is being validated, the handler is not attached at all.
            if (Kernel.Logic.LogicalCompiler.ValidatingApplication)
                return;

            // Removing an existing match first keeps the same handler from being attached twice by
            // repeated registration.
            if (PropertyChanging != null)
                UnregisterOnPropertyChanging(handler);
            PropertyChanging += handler;
        }

        public void UnregisterOnPropertyChanging(PropertyChangingEventHandler handler)
        {
            if (PropertyChanging == null)
                return;

            Delegate[] invocation_list = PropertyChanging.GetInvocationList();
            for (int i = 0; i < invocation_list.Length; i++)
            {
                Delegate d = invocation_list[i];
                // Handlers are matched on Method alone, ignoring the target object, and the loop
                // removes only the first match.
                if (d.Method == handler.Method)
                {
                    PropertyChanging -= (PropertyChangingEventHandler)d;
                    break;
                }
            }
        }
        #endregion

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        protected void SetChanged(string prop)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(prop));
        }

        public void RegisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            // Follows the same steps as RegisterOnPropertyChanging, for the changed event.
            if (Kernel.Logic.LogicalCompiler.ValidatingApplication)
                return;

            if (PropertyChanged != null)
                UnregisterOnPropertyChanged(handler);
            PropertyChanged += handler;
        }

        public void UnregisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            if (PropertyChanged == null)
                return;

            Delegate[] invocation_list = PropertyChanged.GetInvocationList();
            for (int i = 0; i < invocation_list.Length; i++)
            {
                Delegate d = invocation_list[i];
                if (d.Method == handler.Method)
                {
                    PropertyChanged -= (PropertyChangedEventHandler)d;
                    break;
                }
            }
        }
        #endregion

        /// <summary>
        /// Copies Tag, Address, DataTypeIndex and OldTag through the setters of a fresh row;
        /// SimulationTypeIndex, Item, InUndoRedo and any handlers are not carried over.
        /// </summary>
        public Object Clone()
        {
            TagsGridSiemensItem clonedItem = new TagsGridSiemensItem();
            clonedItem.Tag = Tag;
            clonedItem.Address = Address;
            clonedItem.DataTypeIndex = DataTypeIndex;
            clonedItem.OldTag = OldTag;
            return clonedItem;
        }

        /// <summary>
        /// Returns true when the URI stored on the tag differs from this row in address, data type
        /// index or simulation type index. For example, equal addresses, data type 2 on the tag
        /// against 3 here gives true. Tag name and Item are not compared.
        /// </summary>
        public bool hasChangeConfig(ITag tag)
        {
            IDriverSiemensURI uri = new DriverSiemensURI(tag.Comm.ValueString);

            // Address here is never null because the getter maps null to "", so only uri.Address
            // must be non-null.
            if (!uri.Address.Equals(Address))
                return true;

            int sim_type;

            sim_type = uri.DataTypeIndex;
            if (!sim_type.Equals(DataTypeIndex))
                return true;

            sim_type = uri.SimulationTypeIndex;
            if (!sim_type.Equals(SimulationTypeIndex))
                return true;

            return false;
        }

        /// <summary>
        /// Two rows are equal when address, data type index and simulation type index match; tag
        /// name and Item are ignored, so rows for differently named tags can be equal.
        /// </summary>
        public override bool Equals(Object obj)
        {
            TagsGridSiemensItem r = obj as TagsGridSiemensItem;
            if(r == null)
                return false;

            if (!Address.Equals(r.Address))
                return false;
             
            int bitIndex = DataTypeIndex;
            if (!bitIndex.Equals(r.DataTypeIndex))
                return false;

            bitIndex = SimulationTypeIndex;
            return bitIndex.Equals(r.SimulationTypeIndex);
        }

        public override int GetHashCode()
        {
            // The hash comes from object identity, not from the fields that Equals compares.
            return base.GetHashCode();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The guard makes repeated calls harmless; _disposed is set only on the disposing path.
        /// Clearing _tag and _address makes their getters return "" afterwards.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
                return;

            if (disposing)
            {
                _tag = null;
                _address = null;
                _disposed = true;
            }
        }
    }
}
