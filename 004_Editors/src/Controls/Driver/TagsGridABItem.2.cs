/*
 * Represents one editable row of driver tag settings (name, address, tag type and simulation
 * indices, legacy flag, quantity and item), filled in the constructor by parsing a communication
 * URI through DriverABURI. Most setters ignore unchanged values, raise PropertyChanging unless an
 * undo or redo is being applied, store the value, then raise PropertyChanged, so a listener can
 * see each edit before and after it happens. The Tag setter also records the first name the row
 * had before it was renamed. hasChangeConfig and Equals compare the row's addressing values,
 * against a stored tag's URI or against another row.
 */
using Kernel;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using Kernel.Logic;
using Kernel.Tag;
using System;
using System.ComponentModel;

namespace Editors.Controls.Driver
{
    public class TagsGridABItem : IDriverItem, INotifyPropertyChanged,
        INotifyPropertyChanging, ICloneable, IDisposable
    {
        protected string _tag;
        protected string _address;
        protected int _tagTypeIndex;
        protected int _simulationTypeIndex;
        protected string _item;
        private string oldTag;
        /// <summary>
        /// While _inUndoRedo is true, setters skip PropertyChanging but still raise
        /// PropertyChanged. _isABLegacy never raises either event.
        /// </summary>
        protected bool _inUndoRedo = false, _isABLegacy;
        protected string _quantity;

        public TagsGridABItem() { }

        /// <summary>
        /// Every field except oldTag is taken from the parsed URI; only the tag name comes from the
        /// caller.
        /// </summary>
        public TagsGridABItem(string commURI, string tagName)
        {
            IDriverABURI uri = new DriverABURI(commURI);

            _quantity = uri.Quantity;
            _tag = tagName;
            _address = uri.Address;
            _tagTypeIndex = uri.TagTypeIndex;
            _simulationTypeIndex = uri.SimulationTypeIndex;
            _isABLegacy = uri.IsABLegacy;
            _item = uri.Item;
        }

        public string Tag
        {
            // A null name reads as an empty string, so callers can compare or display it without a
            // null check.
            get => _tag == null ? "" : _tag;
            set
            {
                // A leading "@" is removed before the equality check, so setting "@Pump1" on a row
                // already named "Pump1" changes nothing.
                if (value.StartsWith("@"))
                    value = value[1..];

                if (_tag == value)
                    return;

                if (!_inUndoRedo)
                {
                    SetChanging("Tag");

                    // Only the first rename outside undo/redo is remembered. Renaming A to B and
                    // then to C leaves oldTag as A until OldTag is set directly.
                    if (string.IsNullOrEmpty(oldTag))
                        oldTag = _tag;
                }

                _tag = value;
                SetChanged("Tag");
            }
        }

        public string Address
        {
            get => _address == null ? "" : _address;
            set
            {
                if (_address == value)
                    return;

                if (!_inUndoRedo)
                    SetChanging("Address");

                _address = value;
                SetChanged("Address");
            }
        }

        public int TagTypeIndex
        {
            get => _tagTypeIndex;
            set
            {
                if (_tagTypeIndex == value)
                    return;

                if (!_inUndoRedo)
                    SetChanging("TagTypeIndex");

                _tagTypeIndex = value;
                SetChanged("TagTypeIndex");
            }
        }

        /// <summary>
        /// True when the address ends in "]" once trailing whitespace is removed, so "N7:0[10] "
        /// counts as an array and "N7:0" does not.
        /// </summary>
        public bool IsArray => Address.TrimEnd().EndsWith("]");

        public int SimulationTypeIndex
        {
            get => _simulationTypeIndex;
            set
            {
                if (_simulationTypeIndex == value)
                    return;

                if (!_inUndoRedo)
                    SetChanging("SimulationTypeIndex");

                _simulationTypeIndex = value;
                SetChanged("SimulationTypeIndex");
            }
        }

        public bool IsABLegacy
        {
            get => _isABLegacy;
            // Unlike the other setters, this raises no change events, so listeners are not told
            // about legacy flag edits.
            set
            {
                if (_isABLegacy == value)
                    return;

                _isABLegacy = value;
            }
        }

        public string Quantity
        {
            get
            {
                // An unset quantity reads as "1".
                if (string.IsNullOrEmpty(_quantity))
                    return "1";

                return _quantity;
            }
            set
            {
                // Text that is not an integer is dropped without notice: "abc" leaves the old
                // value in place, while "5" is stored.
                if (_quantity == value || !int.TryParse(value, out var _))
                    return;

                if (!_inUndoRedo)
                    SetChanging("Quantity");

                _quantity = value;
                SetChanged("Quantity");
            }
        }

        public string Item
        {
            get => _item;
            set
            {
                if (_item == value)
                    return;

                if (!_inUndoRedo)
                    SetChanging("Item");

                _item = value;
                SetChanged("Item");
            }
        }

        public string OldTag
        {
            get => oldTag;
            set
            {
                oldTag = value;
            }
        }

        public bool InUndoRedo
        {
            get => _inUndoRedo;
            set
            {
                if (_inUndoRedo == value)
                    return;

                _inUndoRedo = value;
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;
        /// <summary>
        /// Does nothing during application validation. Otherwise any subscriber with the same
        /// method is removed first, so registering the same handler repeatedly leaves only one
        /// subscription.
        /// </summary>
        public void RegisterOnPropertyChanging(PropertyChangingEventHandler handler)
        {
            if (LogicalCompiler.ValidatingApplication)
                return;

            if (PropertyChanging != null)
            {
                UnregisterOnPropertyChanging(handler);
                PropertyChanging += handler;
                return;
            }

            PropertyChanging += handler;
        }

        public void UnregisterOnPropertyChanging(PropertyChangingEventHandler handler)
        {
            if (PropertyChanging == null)
                return;

            // Handlers are matched by their method only, not by their target object, so this
            // removes every subscriber that runs the same method.
            foreach (var del in PropertyChanging.GetInvocationList())
                if (del.Method == handler.Method)
                    PropertyChanging -= del as PropertyChangingEventHandler;
        }

        public event PropertyChangedEventHandler PropertyChanged;
        public void RegisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            if (LogicalCompiler.ValidatingApplication)
                return;

            if (PropertyChanged != null)
            {
                UnregisterOnPropertyChanged(handler);
                PropertyChanged += handler;
                return;
            }

            PropertyChanged += handler;
        }

        public void UnregisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            if (PropertyChanged == null)
                return;

            foreach (var del in PropertyChanged.GetInvocationList())
                if (del.Method == handler.Method)
                    PropertyChanged -= del as PropertyChangedEventHandler;
        }

        /// <summary>
        /// Raises PropertyChanged only when there are subscribers. Setters call it after storing
        /// the new value.
        /// </summary>
        protected void SetChanged(string prop)
        {
            if (PropertyChanged == null)
                return;

            PropertyChanged(this, new PropertyChangedEventArgs(prop));
        }

        /// <summary>
        /// Raises PropertyChanging only when there are subscribers. Setters call it before the
        /// field changes, so a handler can still read the old value.
        /// </summary>
        protected void SetChanging(string prop)
        {
            if (PropertyChanging == null)
                return;

            PropertyChanging(this, new PropertyChangingEventArgs(prop));
        }

        /// <summary>
        /// Values are copied through the public setters. The new object has no subscribers, so no
        /// events fire. An empty quantity is copied as the explicit string "1".
        /// </summary>
        public object Clone()
        {
            return new TagsGridABItem
            {
                Tag = Tag,
                Address = Address,
                TagTypeIndex = TagTypeIndex,
                SimulationTypeIndex = SimulationTypeIndex,
                IsABLegacy = IsABLegacy,
                Quantity = Quantity,
                Item = Item,
                OldTag = OldTag
            };
        }

        /// <summary>
        /// Parses the tag's stored communication string and returns true at the first of address,
        /// tag type, simulation type, legacy flag or quantity that differs from this row. The tag
        /// name and Item are not compared.
        /// </summary>
        public bool hasChangeConfig(ITag tag)
        {
            IDriverABURI dUri = new DriverABURI(tag.Comm.ValueString);
            if (!dUri.Address.Equals(Address))
                return true;

            int tTypeIndex = dUri.TagTypeIndex;
            if (!tTypeIndex.Equals(TagTypeIndex))
                return true;

            int simuTypeIndex = dUri.SimulationTypeIndex;
            if (!simuTypeIndex.Equals(SimulationTypeIndex))
                return true;

            bool legacy = dUri.IsABLegacy;
            if (!legacy.Equals(IsABLegacy))
                return true;

            if (!dUri.Quantity.Equals(Quantity))
                return true;

            return false;
        }

        public override bool Equals(object obj)
        {
            // Two rows are equal when address, tag type, simulation type and quantity match. The
            // tag name, Item and legacy flag are ignored.
            if (!(obj is TagsGridABItem triple))
                return false;

            int tTypeIndex = TagTypeIndex;
            int simTypeIndex = SimulationTypeIndex;

            return Address.Equals(triple.Address) &&
                tTypeIndex.Equals(triple.TagTypeIndex) &&
                simTypeIndex.Equals(triple.SimulationTypeIndex) &&
                Quantity.Equals(triple.Quantity);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        bool disposed = false;            // Flag: Has Dispose already been called?

        //Implement IDisposable.
        public void Dispose()
        {
            // Call Dispose with true.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        // Dispose(bool disposing) executes in two distinct scenarios.
        protected virtual void Dispose(bool disposing)
        {
            // Check to see if Dispose has already been called.
            if (!this.disposed)
            {
                // When called with false, nothing is released and disposed stays false, so a later
                // Dispose() call still clears the fields.
                if (!disposing)
                    return;

                // After this, the Tag and Address getters return empty strings instead of the old
                // values.
                _tag = null;
                _address = null;
                // Note disposing has been done.
                disposed = true;
            }
        }

    }
}
