/*
 * Holds one SNMP tag row for a driver grid. Its fields are parsed from a communication URI string
 * and edited through properties that raise changing and changed notifications. They can then be
 * compared against a tag's stored URI to detect configuration edits. Outside undo/redo mode, each
 * setter raises PropertyChanging before writing and PropertyChanged after. While InUndoRedo is
 * true, only PropertyChanged fires, so replayed values still refresh bindings. Handlers are
 * attached through the Register methods, which skip attaching during application validation and
 * remove a matching handler before adding it.
 */
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using System;


namespace Editors.Controls.Driver
{
    public class TagsGridSnmpItem : IDriverItem, System.ComponentModel.INotifyPropertyChanged, System.ComponentModel.INotifyPropertyChanging, ICloneable, IDisposable
    {
        protected string _tag;
        protected string _version;
        protected string _oid;
        protected bool _trap;
        protected string _type;
        protected string _typeTrap;
        protected string _item;
        /// <summary>
        /// Keeps the tag name from before the first rename made outside undo/redo; it is only
        /// written by the Tag setter while empty, or directly through OldTag.
        /// </summary>
        private string oldTag;
        /// <summary>
        /// When true, setters skip PropertyChanging and the Tag setter does not record oldTag.
        /// </summary>
        protected bool _inUndoRedo;

        public TagsGridSnmpItem()
        {
        }

        /// <summary>
        /// All fields except the name come from parsing commURI with DriverSnmpURI. tagName is
        /// stored as given, without the leading "@" removal that the Tag setter applies.
        /// </summary>
        public TagsGridSnmpItem(string commURI, string tagName)
        {
            IDriverSnmpURI uri = new DriverSnmpURI(commURI);
            this._tag = tagName;
            this._version = uri.Version;
            this._trap = uri.Trap;
            this._type = uri.Type;
            this._typeTrap = uri.TypeTrap;
            this._oid = uri.Oid;
            this._item = uri.Item;
        }

        public string Tag
        {
            // A null field reads as "", so Equals and hasChangeConfig can call Equals on the
            // getters without null checks.
            get { return _tag == null ? "" : _tag; }
            set
            {
                // Only one leading "@" is dropped before comparing: setting "@Pump1" when the tag
                // is already "Pump1" changes nothing, and "@@A" becomes "@A". A null value throws
                // here.
                if (value.StartsWith("@")) value = value.Substring(1);

                if (_tag == value) return;

                if (!_inUndoRedo)
                {
                    SetChanging("Tag");

                    // Only the first original name is kept: renaming A to B and then to C leaves
                    // oldTag as A, because it is set only while empty.
                    if (string.IsNullOrEmpty(oldTag)) oldTag = _tag;
                }

                _tag = value;
                SetChanged("Tag");
            }
        }

        public string Version
        {
            get { return _version == null ? "" : _version; }
            set
            {
                if (_version != value)
                {
                    if (!this._inUndoRedo)
                        this.SetChanging("Version");

                    _version = value;

                    this.SetChanged("Version");
                }
            }
        }

        public bool Trap
        {
            get { return _trap; }
            set
            {
                if (_trap != value)
                {
                    if (!this._inUndoRedo) this.SetChanging("Trap");

                    _trap = value;

                    this.SetChanged("Trap");
                }
            }
        }

        public string Type
        {
            get { return _type == null ? "" : _type; }
            set
            {
                if (_type != value)
                {
                    if (!this._inUndoRedo) this.SetChanging("Type");

                    _type = value;

                    this.SetChanged("Type");
                }
            }
        }

        public string TypeTrap
        {
            get { return _typeTrap == null ? "" : _typeTrap; }
            set
            {
                if (_typeTrap != value)
                {
                    if (!this._inUndoRedo) this.SetChanging("TypeTrap");

                    _typeTrap = value;

                    this.SetChanged("TypeTrap");
                }
            }
        }

        public string Oid
        {
            get { return _oid == null ? "" : _oid; }
            set
            {
                if (_oid != value)
                {
                    if (!this._inUndoRedo)
                        this.SetChanging("Oid");

                    _oid = value;

                    this.SetChanged("Oid");
                }
            }
        }

        public string Item
        {
            // Unlike the other string getters, Item returns the field unchanged, so it can be
            // null.
            get { return _item; }
            set
            {
                if (_item != value)
                {
                    if (!this._inUndoRedo)
                        this.SetChanging("Item");

                    _item = value;

                    this.SetChanged("Item");
                }
            }
        }

        /// <summary>
        /// A caller can set this to null or empty so that the next rename outside undo/redo records
        /// a new original name.
        /// </summary>
        public string OldTag
        {
            get { return oldTag; }
            set { oldTag = value; }
        }

        public bool InUndoRedo
        {
            get { return _inUndoRedo; }
            set
            {
                _inUndoRedo = value;
            }
        }

        public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;

        protected void SetChanging(string prop)
        {
            if (PropertyChanging != null)
                PropertyChanging(this, new System.ComponentModel.PropertyChangingEventArgs(prop));
        }

        public void RegisterOnPropertyChanging(System.ComponentModel.PropertyChangingEventHandler handler)
        {
            // While the application is being validated, no handler is attached, so raised events
            // reach no one.
            if (Kernel.Logic.LogicalCompiler.ValidatingApplication) return;

            if (PropertyChanging == null)
                PropertyChanging += handler;
            else
            {
                // Any existing handler with the same method and target is removed first, so a
                // handler is never subscribed twice.
                UnregisterOnPropertyChanging(handler);
                PropertyChanging += handler;
            }
        }

        public void UnregisterOnPropertyChanging(System.ComponentModel.PropertyChangingEventHandler handler)
        {
            if (PropertyChanging != null)
            {
                // The loop runs over a snapshot of the invocation list, so removing entries from
                // the event inside it does not disturb the iteration. Matching by Method and
                // Target, rather than by delegate identity, finds a separately created delegate
                // for the same method on the same object.
                Delegate[] delegates = PropertyChanging.GetInvocationList();
                for (int i = 0; i < delegates.Length; i++)
                {
                    Delegate d;
                    if ((d = delegates[i]).Method == handler.Method && d.Target == handler.Target)
                    {
                        PropertyChanging -= (System.ComponentModel.PropertyChangingEventHandler)d;
                    }
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void SetChanged(string prop)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(prop));
        }

        public void RegisterOnPropertyChanged(System.ComponentModel.PropertyChangedEventHandler handler)
        {
            if (Kernel.Logic.LogicalCompiler.ValidatingApplication) return;

            if (PropertyChanged == null)
                PropertyChanged += handler;
            else
            {
                // Removing first means registering the same handler twice leaves exactly one
                // subscription.
                UnregisterOnPropertyChanged(handler);
                PropertyChanged += handler;
            }
        }

        public void UnregisterOnPropertyChanged(System.ComponentModel.PropertyChangedEventHandler handler)
        {
            if (PropertyChanged != null)
            {
                Delegate[] delegates = PropertyChanged.GetInvocationList();
                for (int i = 0; i < delegates.Length; i++)
                {
                    Delegate d;
                    if ((d = delegates[i]).Method == handler.Method && d.Target == handler.Target)
                    {
                        PropertyChanged -= (System.ComponentModel.PropertyChangedEventHandler)d;
                    }
                }
            }
        }

        /// <summary>
        /// The copy is built through the property setters on a fresh object that has no
        /// subscribers, so no events reach this item's handlers. Tag passes through the "@"
        /// removal, and null string fields come across as "" except Item.
        /// </summary>
        public object Clone()
        {
            return new TagsGridSnmpItem()
            {
                Tag = this.Tag,
                Version = this.Version,
                Trap = this.Trap,
                Type = this.Type,
                TypeTrap = this.TypeTrap,
                Oid = this.Oid,
                Item = this.Item,
                OldTag = this.OldTag
            };
        }

        /// <summary>
        /// Parses the tag's current comm string and returns true at the first field that differs,
        /// checked in the order Version, Type, Trap, TypeTrap, Oid. The tag name and Item are not
        /// compared, so an item that differs from the stored URI only in Oid returns true, while
        /// one that differs only in Item returns false.
        /// </summary>
        public bool hasChangeConfig(Kernel.Tag.ITag tag)
        {
            IDriverSnmpURI _uriClone = new DriverSnmpURI(tag.Comm.ValueString);

            if (!_uriClone.Version.Equals(this.Version)) return true;

            if (!_uriClone.Type.Equals(this.Type)) return true;

            if (!_uriClone.Trap.Equals(this.Trap)) return true;

            if (!_uriClone.TypeTrap.Equals(this.TypeTrap)) return true;

            if (!_uriClone.Oid.Equals(this.Oid)) return true;

            return false;
        }

        /// <summary>
        /// Compares Tag, Version, Trap, Type, TypeTrap and Oid through their getters, so null and
        /// "" count as equal. Item and OldTag are ignored: two items that differ only in Item are
        /// equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            TagsGridSnmpItem tagItem = obj as TagsGridSnmpItem;

            if (tagItem == null) return false;

            return (this.Tag.Equals(tagItem.Tag) &&
                    this.Version.Equals(tagItem.Version) &&
                    this.Trap.Equals(tagItem.Trap) &&
                    this.Type.Equals(tagItem.Type) &&
                    this.TypeTrap.Equals(tagItem.TypeTrap) &&
                    this.Oid.Equals(tagItem.Oid));
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private bool disposed = false;

        /// <summary>
        /// The disposed flag makes repeated calls do nothing. The string fields are cleared only on
        /// the Dispose() path; afterwards their getters return "". _item and _trap are left as they
        /// are.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    _tag = null;
                    _version = null;
                    _oid = null;
                    _type = null;
                    _typeTrap = null;
                }

                disposed = true;
            }
        }

        #endregion
    }
}
