/*
 * Holds one row of a Siemens driver tag grid, built by parsing a communication URI into address,
 * data type index, simulation type index and item. Each property setter does nothing if the value
 * is unchanged. Otherwise it raises PropertyChanging before the change and PropertyChanged after
 * it, and skips only the changing event while InUndoRedo is set. The Register methods first drop
 * any handler with the same method, so registering repeatedly leaves one subscription.
 * hasChangeConfig and Equals compare only address, data type and simulation type, ignoring tag
 * name and item.
 */
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using Kernel.Logic;
using Kernel.Tag;
using System;
using System.ComponentModel;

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
        /// Tag name from before the first rename; it is kept until something assigns OldTag
        /// directly.
        /// </summary>
        private string _oldTag;
        /// <summary>
        /// While true, setters still assign and raise PropertyChanged but do not raise
        /// PropertyChanging or capture OldTag.
        /// </summary>
        protected bool _inUndoRedo;

        public TagsGridSiemensItem()
        {

        }

        /// <summary>
        /// Parsing is left to DriverSiemensURI; the parsed parts are copied into the fields without
        /// raising any events.
        /// </summary>
        public TagsGridSiemensItem(string commURI, string tagName)
        {
            IDriverSiemensURI driverCommURI = new DriverSiemensURI(commURI);
            _tag = tagName;
            _address = driverCommURI.Address;
            _dataTypeIndex = driverCommURI.DataTypeIndex;
            _simulationTypeIndex = driverCommURI.SimulationTypeIndex;

            _item = driverCommURI.Item;
        }
        
        public string Tag
        {
            get
            {
                // A null tag reads as an empty string, so callers and Clone never receive null
                // from this getter.
                if (_tag != null)
                    return _tag;
                else
                    return "";
            }

            set
            {
                // Exactly one leading '@' is stripped, so "@Motor1" is stored as "Motor1" and
                // "@@X" as "@X".
                if (value.StartsWith('@'.ToString()))
                    value = value.Substring(1);

                // The comparison runs after stripping, so assigning "@Motor1" when the tag is
                // already "Motor1" raises nothing.
                if (_tag != value)
                {
                    if (!_inUndoRedo)
                    {
                        SetChanging("Tag");
                        // Captured only while _oldTag is empty, so renaming A to B and then to C
                        // leaves OldTag as "A".
                        if (string.IsNullOrEmpty(_oldTag))
                            _oldTag = _tag;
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
                // Like Tag, a null address reads as an empty string, which lets Equals and
                // hasChangeConfig call Address.Equals without a null check.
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
                if (_dataTypeIndex != value)
                {
                    if (!_inUndoRedo)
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
                // Unlike Tag and Address, Item is returned as stored and may be null.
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
                return _oldTag;
            }

            set
            {
                _oldTag = value;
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

        private PropertyChangingEventHandler propertyChanging;

        /// <summary>
        /// Lock-free subscribe: builds the combined delegate from the value just read and swaps it
        /// in only if the field still holds that value. Otherwise it retries with the newer value,
        /// so concurrent subscriptions are not lost.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging
        {
            add
            {
                PropertyChangingEventHandler previous;
                PropertyChangingEventHandler current = this.propertyChanging;
                do
                {
                    previous = current;
                    PropertyChangingEventHandler updated = (PropertyChangingEventHandler)Delegate.Combine(previous, value);
                    current = System.Threading.Interlocked.CompareExchange(ref this.propertyChanging, updated, previous);
                }
                while (current != previous);
            }
            remove
            {
                PropertyChangingEventHandler previous;
                PropertyChangingEventHandler current = this.propertyChanging;
                do
                {
                    previous = current;
                    PropertyChangingEventHandler updated = (PropertyChangingEventHandler)Delegate.Remove(previous, value);
                    current = System.Threading.Interlocked.CompareExchange(ref this.propertyChanging, updated, previous);
                }
                while (previous != current);
            }
        }

        /// <summary>
        /// With no subscribers nothing is raised; a new PropertyChangingEventArgs is created per
        /// call.
        /// </summary>
        protected void SetChanging(string prop)
        {
            if (this.propertyChanging == null)
                return;

            this.propertyChanging(this, new PropertyChangingEventArgs(prop));
        }

        /// <summary>
        /// Subscribes nothing while LogicalCompiler.ValidatingApplication is true. Otherwise it
        /// removes earlier entries for the same method first, so calling it twice still invokes the
        /// handler once per change.
        /// </summary>
        public void RegisterOnPropertyChanging(PropertyChangingEventHandler handler)
        {
            if (LogicalCompiler.ValidatingApplication)
                return;

            UnregisterOnPropertyChanging(handler);
            PropertyChanging += handler;
        }

        public void UnregisterOnPropertyChanging(PropertyChangingEventHandler handler)
        {
            if (this.propertyChanging != null)
            {
                // The invocation list is a snapshot, so removing entries inside the loop does not
                // disturb the iteration.
                Delegate[] delegates = this.propertyChanging.GetInvocationList();
                foreach (Delegate d in delegates)
                {
                    // Matching is by Method alone, so a delegate for the same method bound to a
                    // different target object is removed too.
                    if (d.Method == handler.Method)
                        PropertyChanging -= (PropertyChangingEventHandler)d;
                }
            }
        }

        private PropertyChangedEventHandler propertyChanged;

        /// <summary>
        /// Same compare-exchange retry scheme as PropertyChanging, applied to the changed event.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                PropertyChangedEventHandler previous;
                PropertyChangedEventHandler current = this.propertyChanged;
                do
                {
                    previous = current;
                    PropertyChangedEventHandler updated = (PropertyChangedEventHandler)Delegate.Combine(previous, value);
                    current = System.Threading.Interlocked.CompareExchange(ref this.propertyChanged, updated, previous);
                }
                while (current != previous);
            }
            remove
            {
                PropertyChangedEventHandler previous;
                PropertyChangedEventHandler current = this.propertyChanged;
                do
                {
                    previous = current;
                    PropertyChangedEventHandler updated = (PropertyChangedEventHandler)Delegate.Remove(previous, value);
                    current = System.Threading.Interlocked.CompareExchange(ref this.propertyChanged, updated, previous);
                }
                while (previous != current);
            }
        }

        protected void SetChanged(string prop)
        {
            if (this.propertyChanged != null)
                this.propertyChanged(this, new PropertyChangedEventArgs(prop));
        }

        /// <summary>
        /// Mirrors RegisterOnPropertyChanging: skipped during validation, and earlier entries with
        /// the same method are removed before adding.
        /// </summary>
        public void RegisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            if (LogicalCompiler.ValidatingApplication)
                return;

            UnregisterOnPropertyChanged(handler);
            PropertyChanged += handler;
        }

        public void UnregisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            if (this.propertyChanged != null)
            {
                Delegate[] delegates = this.propertyChanged.GetInvocationList();
                foreach (Delegate d in delegates)
                {
                    if (d.Method == handler.Method)
                        PropertyChanged -= (PropertyChangedEventHandler)d;
                }
            }
        }


        /// <summary>
        /// The copy receives Tag, Address, DataTypeIndex and OldTag; SimulationTypeIndex stays 0,
        /// Item stays null, and no event handlers are carried over. Because the new object has no
        /// subscribers, these initializers raise nothing. OldTag is assigned last, so it overrides
        /// whatever the Tag setter captured.
        /// </summary>
        public object Clone()
        {
            return new TagsGridSiemensItem()
            {
                Tag = Tag,
                Address = Address,
                DataTypeIndex = DataTypeIndex,
                OldTag = OldTag
            };
        }

        /// <summary>
        /// Reparses the tag's current comm string and reports true as soon as address, data type
        /// index or simulation type index differs. For example, equal addresses with data types 2
        /// and 3 give true. Tag name and item are not compared.
        /// </summary>
        public bool hasChangeConfig(ITag tag)
        {
            IDriverSiemensURI commURI = new DriverSiemensURI(tag.Comm.ValueString);

            if (!commURI.Address.Equals(Address))
                return true;

            if (!commURI.DataTypeIndex.Equals(DataTypeIndex))
                return true;

            if (!commURI.SimulationTypeIndex.Equals(SimulationTypeIndex))
                return true;

            return false;
        }

        /// <summary>
        /// Two items with different tag names or items but the same address, data type and
        /// simulation type compare equal; a null or another type gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            TagsGridSiemensItem item = obj as TagsGridSiemensItem;

            if (item == null)
                return false;

            if (!Address.Equals(item.Address))
                return false;
            if (!DataTypeIndex.Equals(item.DataTypeIndex))
                return false;

            if (!SimulationTypeIndex.Equals(item.SimulationTypeIndex))
                return false;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        
        private bool disposed = false;

        /// <summary>
        /// Clears the reference fields only when called with disposing true, and sets the flag only
        /// then, so a later Dispose does nothing. Afterwards Tag and Address read as empty strings.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    _tag = null;
                    _address = null;
                    this.disposed = true;
                }
            }
        }
    }
}
