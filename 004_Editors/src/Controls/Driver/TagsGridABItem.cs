/*
 * Models one driver tag row in an editor grid: the constructor splits a communication URI through
 * DriverABURI into address, tag type, simulation type, legacy flag, quantity and item, and the
 * properties expose those parts for editing. Most setters raise PropertyChanging before and
 * PropertyChanged after a real change, and the Tag setter also records the pre-rename name. While
 * InUndoRedo is true, setters skip PropertyChanging but still raise PropertyChanged. Listeners
 * attach through the Register methods, which replace handlers with the same method.
 * hasChangeConfig and Equals compare the row's settings against a tag's URI or another row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Kernel.Tag;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using Kernel.Logic;

namespace Editors.Controls.Driver
{
    public class TagsGridABItem : IDriverItem, INotifyPropertyChanged, INotifyPropertyChanging, ICloneable, IDisposable
    {
        protected string _tag;

        protected string _address;

        protected int _tagTypeIndex;

        protected int _simulationTypeIndex;

        protected string _item;

        /// <summary>
        /// Holds the tag name from before the first rename made outside undo/redo. It stays until
        /// something clears it through OldTag.
        /// </summary>
        private string _oldTag;

        /// <summary>
        /// While true, setters change values without PropertyChanging, and Tag records no old name.
        /// PropertyChanged is still raised.
        /// </summary>
        protected bool _inUndoRedo;

        /// <summary>
        /// Changing this raises no events, and Equals ignores it.
        /// </summary>
        protected bool _isABLegacy;

        /// <summary>
        /// Null or empty reads back as "1" through Quantity.
        /// </summary>
        protected string _quantity;

        private bool _disposed;

        #region Constructors

        public TagsGridABItem()
            : base()
        {
        }

        /// <summary>
        /// The URI is parsed once here and its parts are copied into the fields directly, so no
        /// events fire. tagName is stored as given, without the "@" stripping done by the Tag
        /// setter.
        /// </summary>
        public TagsGridABItem(string commURI, string tagName)
            : this()
        {
            DriverABURI uri;

            uri = new DriverABURI(commURI);

            _tag = tagName;

            _item = uri.Item;
            _address = uri.Address;
            _tagTypeIndex = uri.TagTypeIndex;
            _simulationTypeIndex = uri.SimulationTypeIndex;

            _isABLegacy = uri.IsABLegacy;

            _quantity = uri.Quantity;
        }
        #endregion

        public string Tag
        {
            get
            {
                // A null name reads as "", so bindings and comparisons never see null.
                if (_tag != null)
                    return _tag;
                else
                    return "";
            }
            set
            {
                // The value must not be null, because StartsWith is called on it. A single leading
                // "@" is dropped, so "@Motor1" is stored as "Motor1".
                if (value.StartsWith("@"))
                    value = value.Substring(1);
                // The comparison runs after stripping, so assigning "@X" to a row named "X" does
                // nothing.
                if (_tag != value)
                {
                    if (_inUndoRedo)
                        _tag = value;
                    else
                    {
                        SetChanging("Tag");

                        // Only the first name of a run of renames is kept: renaming A to B to C
                        // leaves "A" here until OldTag is reset.
                        if (String.IsNullOrEmpty(_oldTag))
                            _oldTag = _tag;

                        _tag = value;
                    }
                    // Raised in both branches, so listeners hear about undo/redo renames as well.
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
                // The comparison is against the raw field, so assigning "" while the field is null
                // counts as a change and raises events.
                if (_address != value)
                {
                    if (!_inUndoRedo)
                        SetChanging("Address");

                    _address = value;
                    SetChanged("Address");
                }
            }
        }

        public int TagTypeIndex
        {
            get
            {
                return _tagTypeIndex;
            }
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

        public bool IsArray
        {
            get
            {
                // Derived from Address only, after trailing whitespace is trimmed. For example,
                // "Data[10] " counts as an array, while a Quantity above 1 has no effect here.
                return this.Address.TrimEnd().EndsWith("]");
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
            get
            {
                return _isABLegacy;
            }
            // A plain assignment with no events, so undo/redo tracking does not see this flag.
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
                // A new or cleared row reports one element.
                if (!String.IsNullOrEmpty(_quantity))
                    return _quantity;
                return "1";
            }
            set
            {
                if (_quantity != value)
                {
                    int qty;
                    // int.TryParse accepts a sign and surrounding spaces, so "-3" and " 5 " are
                    // stored as typed, while "2.5", "abc" and "" leave the old value with no
                    // events.
                    if (int.TryParse(value, out qty)) //Ansonsten die Dimension verwerfen!
                    {
                        if (!_inUndoRedo)
                            SetChanging("Quantity");

                        _quantity = value;
                        SetChanged("Quantity");
                    }
                }

            }
        }

        /// <summary>
        /// Unlike Tag and Address, this can return null.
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
        /// A plain field access without events. Callers use it to clear or copy the recorded
        /// pre-rename name.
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

        public bool InUndoRedo
        {
            get
            {
                return _inUndoRedo;
            }
            set
            {
                if (_inUndoRedo == value)
                {
                    return;
                }
                _inUndoRedo = value;
            }
        }

        #region INotifyPropertyChanging M Members
        private PropertyChangingEventHandler propertyChanging;
        /// <summary>
        /// Subscribing reads the current delegate, builds the combined one, and swaps it in only if
        /// the field is still unchanged, retrying otherwise. This keeps concurrent subscriptions
        /// from overwriting each other. Remove uses the same loop.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging
        {
            add
            {
                PropertyChangingEventHandler handler = this.propertyChanging;
                PropertyChangingEventHandler comparand;
                PropertyChangingEventHandler newhandler;
                do
                {
                    comparand = handler;
                    newhandler = (PropertyChangingEventHandler)Delegate.Combine(comparand, value);
                    handler = System.Threading.Interlocked.CompareExchange<PropertyChangingEventHandler>(ref this.propertyChanging, newhandler, comparand);
                } while ((object)handler != (object)comparand);
            }
            remove
            {
                PropertyChangingEventHandler handler = this.propertyChanging;
                PropertyChangingEventHandler comparand;
                PropertyChangingEventHandler newhandler;
                do
                {
                    comparand = handler;
                    newhandler = (PropertyChangingEventHandler)Delegate.Remove(comparand, value);
                    handler = System.Threading.Interlocked.CompareExchange<PropertyChangingEventHandler>(ref this.propertyChanging, newhandler, comparand);
                } while ((object)handler != (object)comparand);

            }
        }
        /// <summary>
        /// Raises the PropertyChanging event if needed.
        /// </summary>
        /// <param name="prop">The name of the property that changes.</param>
        protected void SetChanging(string prop)
        {
            if (propertyChanging != null)
            {
                propertyChanging(this, new PropertyChangingEventArgs(prop));
            }
        }

        /// <summary>
        /// Does nothing while LogicalCompiler.ValidatingApplication is true. Otherwise, earlier
        /// handlers with the same method are removed first, so registering twice leaves a single
        /// subscription.
        /// </summary>
        public void RegisterOnPropertyChanging(PropertyChangingEventHandler handler)
        {
            if (LogicalCompiler.ValidatingApplication)
                return;

            if (propertyChanging != null)
                UnregisterOnPropertyChanging(handler);

            PropertyChanging += handler;
        }

        /// <summary>
        /// Matches on Method alone, so a handler of the same method bound to another target object
        /// is removed too.
        /// </summary>
        public void UnregisterOnPropertyChanging(PropertyChangingEventHandler handler)
        {
            if (propertyChanging != null)
            {
                Delegate[] invocationList = propertyChanging.GetInvocationList();
                for (int i = 0; i < invocationList.Length; i++)
                {
                    Delegate d = invocationList[i];
                    if (d.Method == handler.Method)
                        PropertyChanging -= (PropertyChangingEventHandler)d;
                }
            }
        }
        #endregion


        #region private PropertyChanged
        private PropertyChangedEventHandler propertyChanged;
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                PropertyChangedEventHandler handler = this.propertyChanged;
                PropertyChangedEventHandler comparand;
                PropertyChangedEventHandler newhandler;
                do
                {
                    comparand = handler;
                    newhandler = (PropertyChangedEventHandler)Delegate.Combine(comparand, value);
                    handler = System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this.propertyChanged, newhandler, comparand);
                } while ((object)handler != (object)comparand);
            }
            remove
            {
                PropertyChangedEventHandler handler = this.propertyChanged;
                PropertyChangedEventHandler comparand;
                PropertyChangedEventHandler newhandler;
                do
                {
                    comparand = handler;
                    newhandler = (PropertyChangedEventHandler)Delegate.Remove(comparand, value);
                    handler = System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this.propertyChanged, newhandler, comparand);
                } while ((object)handler != (object)comparand);

            }
        }
        /// <summary>
        /// Raises the PropertyChanged event if needed.
        /// </summary>
        /// <param name="prop">The name of the property that changes.</param>
        protected void SetChanged(string prop)
        {
            if (propertyChanged != null)
            {
                propertyChanged(this, new PropertyChangedEventArgs(prop));
            }
        }

        /// <summary>
        /// Works like RegisterOnPropertyChanging: it is skipped during validation and replaces
        /// existing handlers with the same method.
        /// </summary>
        public void RegisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            if (LogicalCompiler.ValidatingApplication)
                return;

            if (propertyChanged != null)
                UnregisterOnPropertyChanged(handler);

            PropertyChanged += handler;
        }

        /// <summary>
        /// Also matches on Method only, ignoring the delegate's target.
        /// </summary>
        public void UnregisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            if (propertyChanged != null)
            {
                Delegate[] invocationList = propertyChanged.GetInvocationList();
                for (int i = 0; i < invocationList.Length; i++)
                {
                    Delegate d = invocationList[i];
                    if (d.Method == handler.Method)
                        PropertyChanged -= (PropertyChangedEventHandler)d;
                }
            }
        }

        #endregion

        #region ICloneable Members

        public object Clone()
        {
            // The new row has no subscribers, so the setter calls below raise events nobody
            // receives.
            TagsGridABItem i = new TagsGridABItem();
            i.Tag = Tag;
            i.Address = Address;
            i.TagTypeIndex = TagTypeIndex;
            i.SimulationTypeIndex = SimulationTypeIndex;
            i.IsABLegacy = IsABLegacy;
            // The value is copied through the getter, so an unset quantity becomes an explicit "1"
            // on the clone.
            i.Quantity = Quantity;
            i.Item = Item;
            // Assigned after Tag, because the clone's Tag setter records its previous null name
            // here first. This line replaces that value with the source's.
            i.OldTag = OldTag;

            return i;
        }

        #endregion
        #region IItem Members

        /// <summary>
        /// Parses the tag's Comm string on every call and returns true at the first difference in
        /// address, tag type, simulation type, legacy flag or quantity. The tag name and Item are
        /// not compared.
        /// </summary>
        public bool hasChangeConfig(ITag tag)
        {
            IDriverABURI uri = new DriverABURI(tag.Comm.ValueString);

            if (!uri.Address.Equals(this.Address))
                return true;

            if (!(uri.TagTypeIndex.Equals(this.TagTypeIndex)))
                return true;

            if (!(uri.SimulationTypeIndex.Equals(this.SimulationTypeIndex)))
                return true;

            if (!(uri.IsABLegacy.Equals(this.IsABLegacy)))
                return true;

            if (!uri.Quantity.Equals(this.Quantity))
                return true;

            return false;
        }

        #endregion

        #region Object overrides
        /// <summary>
        /// Two rows are equal when tag type, address, simulation type and Quantity match. Tag,
        /// Item, OldTag and the legacy flag are ignored. An unset quantity compares as "1".
        /// </summary>
        public override bool Equals(object obj)
        {
            TagsGridABItem i = obj as TagsGridABItem;
            if (i == null)
                return false;

            long ttyp = this.TagTypeIndex;
            if (!ttyp.Equals(i.TagTypeIndex))
                return false;

            if (!this.Address.Equals(i.Address))
                return false;

            long styp = this.SimulationTypeIndex;
            if (!styp.Equals(i.SimulationTypeIndex))
                return false;

            return Quantity.Equals(i.Quantity);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Suppresses finalization after the managed cleanup in Dispose(bool).
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// A second call returns at the _disposed check. A call with disposing false returns
        /// without marking the object disposed. Only the tag and address are cleared, after which
        /// their getters return "".
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
                return;
            if (!disposing)
            {
                return;
            }

            _tag = null;
            _address = null;

            _disposed = true;
        }
        #endregion
    }
}
