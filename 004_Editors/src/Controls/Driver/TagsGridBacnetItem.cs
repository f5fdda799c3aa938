/*
 * Holds one editable row of a BACnet tag grid: a tag name plus the object index, instance,
 * property index and item parsed from a communication URI. Each setter raises PropertyChanging
 * before and PropertyChanged after a write, unless the shared _inUndoRedo flag suppresses the
 * changing notice. Changing ObjectIndex reloads the property list from BacnetHelper and resets
 * PropertyIndex to 0. Listeners are attached through the Register methods, which skip registration
 * while the application is being validated and drop earlier handlers for the same method.
 * hasChangeConfig and Equals compare the addressing fields against a tag's URI or another row.
 */
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using Kernel.Logic;
using Kernel.Tag;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Editors.Controls.Driver
{
    public class TagsGridBacnetItem : IDriverItem, INotifyPropertyChanged, INotifyPropertyChanging, ICloneable, IDisposable
    {
        protected string _tag;          // Tag name
        protected int _objectIndex;         // object index [ '100:anInstanceAsDecimalNumber.PropertyIndex' for instance = 100 ]
        protected string _instance;         // object index [ 'anObjecteType:99.PropertyIndex' for objectindex = 99 ]
        protected int _propertyIndex;       // object index [ 'anObjecteType:101.currentValue' for propertyIndex 85 currentValue ]
        object _pSource;                    // properties available for the current object index
        protected string _item;         // number of bacnet item
        string _oldTag;         // can be used to save old tag when renaming
        /// <summary>
        /// When true, setters skip PropertyChanging but still raise PropertyChanged; the
        /// ObjectIndex setter sets and clears it itself.
        /// </summary>
        protected bool _inUndoRedo;

        /// <summary>
        /// Backing delegates for the custom event accessors below; SetChanging and SetChanged
        /// invoke them directly.
        /// </summary>
        PropertyChangingEventHandler propertyChanging;
        PropertyChangedEventHandler propertyChanged;

        bool disposed = false;          // for detecting redoundant call of Dispose or finalizer
        public TagsGridBacnetItem()
        {
            this.disposed = false;
        }

        /// <summary>
        /// Parses commURI into its parts; passing false to initPSource keeps the parsed property
        /// index instead of resetting it to 0. No handlers exist yet, so no events reach listeners
        /// here.
        /// </summary>
        public TagsGridBacnetItem(string commURI, string tagName)
        {
            this._tag = tagName;

            ICommURI cURI = new DriverBacnetURI(commURI);
            IDriverBacnetURI bURI = (IDriverBacnetURI)cURI;
            _objectIndex = bURI.ObjectIndex;
            _instance = bURI.Instance;
            this._item = bURI.Item;
            this._propertyIndex = bURI.PropertyIndex;
            initPSource(false);
        }
        public string Tag
        {
            get
            {
                // A null name reads as an empty string, so callers such as Equals can call methods
                // on the result without a null check.
                if (_tag != null)
                    return this._tag;
                else
                    return "";
            }
            set
            {
                // A single leading character with code point 0x40 is stripped before comparing, so
                // a marked and an unmarked name count as the same tag.
                if (value.StartsWith(char.ConvertFromUtf32(0x40)))
                {
                    value = value.Substring(1);
                }

                if (_tag != value)
                {
                    if (_inUndoRedo == false)
                    {
                        SetChanging("Tag");
                        // _oldTag is filled only while empty, so after several renames it still
                        // holds the name from before the first one.
                        if (string.IsNullOrEmpty(_oldTag))
                            _oldTag = _tag;
                    }
                    this._tag = value;
                    SetChanged("Tag");
                }
            }
        }
        public int ObjectIndex
        {
            get { return _objectIndex; }
            set
            {
                // The flag is raised before initPSource runs, so its reset of PropertyIndex to 0
                // raises no second PropertyChanging; the flag is cleared again at the end.
                if (_inUndoRedo == false)
                {
                    _inUndoRedo = true;
                    SetChanging("ObjectIndex");
                }
                this._objectIndex = value;
                SetChanged("ObjectIndex");
                initPSource(true);
                _inUndoRedo = false;
            }
        }

        public string Instance
        {
            get
            {
                if (_instance != null)
                    return this._instance;
                else
                    return "";
            }
            set
            {
                if (_instance != value)
                {
                    if (_inUndoRedo == false)
                        SetChanging("Instance");
                    this._instance = value;
                    SetChanged("Instance");
                }

            }
        }

        public int PropertyIndex
        {
            get { return _propertyIndex; }
            // Unlike the other setters there is no equality check, so assigning the current value
            // still raises both notices.
            set
            {
                if (_inUndoRedo == false)
                {
                    SetChanging("PropertyIndex");
                }
                this._propertyIndex = value;
                SetChanged("PropertyIndex");
            }
        }

        public object PropertySource
        {
            get { return _pSource; }
            set
            {
                // The comparison is by reference, because the field is typed object. Only
                // PropertyChanged is raised for this property.
                if (_pSource == value)
                    return;
                _pSource = value;
                SetChanged("PropertySource");
                return;
            }
        }

        public string Item
        {
            get { return _item; }
            set
            {
                if (_item != value)
                {
                    if (_inUndoRedo == false)
                    {
                        SetChanging("Item");

                    }
                    this._item = value;
                    SetChanged("Item");
                }
            }
        }

        /// <summary>
        /// set old tag name. will be used upon property changed of item to ItemEdited.
        /// </summary>
        public string OldTag { get { return _oldTag; } set { this._oldTag = value; } }

        public bool InUndoRedo { get { return _inUndoRedo; } set {  this._inUndoRedo= value; } }


        /// <summary>
        /// Loads the properties available for the current object index. Passing true also sets
        /// PropertyIndex to 0 through its setter, so listeners see that change.
        /// </summary>
        void initPSource(bool resetPropertyIndex)
        {
            PropertySource = BacnetHelper.getObjectProperties(_objectIndex);
            if (resetPropertyIndex == true)
            {
                PropertyIndex = 0;
            }
        }

        public object Clone()
        {
            // Initializers run in order, so PropertyIndex is copied after ObjectIndex has reset it
            // to 0; moving it earlier would lose the value. OldTag is copied last, replacing what
            // the Tag setter stored. The copy starts without handlers.
            return new TagsGridBacnetItem { Tag = this.Tag, ObjectIndex = this.ObjectIndex, Instance = this.Instance, PropertyIndex = this.PropertyIndex, PropertySource = this.PropertySource, Item = this.Item, OldTag = this.OldTag };
        }

        public event PropertyChangingEventHandler PropertyChanging
        {
            add
            {
                PropertyChangingEventHandler newHandler;
                PropertyChangingEventHandler oldHandler;
                PropertyChangingEventHandler currentHandler;
                currentHandler = this.propertyChanging;
                // Lock-free add: combine with the handler list just read and swap it in only if
                // the field still holds that list; otherwise retry with the newer list.
                do
                {
                    oldHandler = currentHandler;
                    newHandler = (PropertyChangingEventHandler)Delegate.Combine(oldHandler, value);
                    currentHandler = System.Threading.Interlocked.CompareExchange(ref this.propertyChanging, newHandler, oldHandler);
                }
                while ((object)currentHandler != (object)oldHandler);
            }
            remove
            {
                PropertyChangingEventHandler newHandler;
                PropertyChangingEventHandler oldHandler;
                PropertyChangingEventHandler currentHandler;
                currentHandler = this.propertyChanging;
                // Same compare-and-swap retry as add, using Delegate.Remove.
                do
                {
                    oldHandler = currentHandler;
                    newHandler = (PropertyChangingEventHandler)Delegate.Remove(oldHandler, value);
                    currentHandler = System.Threading.Interlocked.CompareExchange(ref this.propertyChanging, newHandler, oldHandler);
                }
                while ((object)currentHandler != (object)oldHandler);
            }
        }

        protected void SetChanging(string prop)
        {
            if (this.propertyChanging != null)
                this.propertyChanging(this, new PropertyChangingEventArgs(prop));
        }

        public void RegisterOnPropertyChanging(PropertyChangingEventHandler handler)
        {

            // While validation runs, no listener is attached.
            if (LogicalCompiler.ValidatingApplication == true)
                return;
            // Removing earlier handlers with the same method before adding keeps repeated
            // registration from firing a handler twice.
            if (this.propertyChanging != null)
                UnregisterOnPropertyChanging(handler);
            this.PropertyChanging += handler;
        }
        public void UnregisterOnPropertyChanging(PropertyChangingEventHandler handler)
        {
            if (this.propertyChanging == null)
                return;
            // Handlers are matched by method only, not by target, so a handler bound to another
            // object with the same method is also removed.
            Delegate[] delegates = this.propertyChanging.GetInvocationList();
            for (int i = 0; i < delegates.Length; i++)
            {
                Delegate d = delegates[i];
                if(d.Method == handler.Method)
                {
                    this.PropertyChanging -= (PropertyChangingEventHandler)d;
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                PropertyChangedEventHandler newHandler;
                PropertyChangedEventHandler oldHandler;
                PropertyChangedEventHandler currentHandler;
                currentHandler = this.propertyChanged;
                do
                {
                    oldHandler = currentHandler;
                    newHandler = (PropertyChangedEventHandler)Delegate.Combine(oldHandler, value);
                    // Same compare-and-swap retry loop as the PropertyChanging accessors.
                    currentHandler = System.Threading.Interlocked.CompareExchange(ref this.propertyChanged, newHandler, oldHandler);
                }
                while ((object)currentHandler != (object)oldHandler);
            }
            remove
            {
                PropertyChangedEventHandler newHandler;
                PropertyChangedEventHandler oldHandler;
                PropertyChangedEventHandler currentHandler;
                currentHandler = this.propertyChanged;
                do
                {
                    oldHandler = currentHandler;
                    newHandler = (PropertyChangedEventHandler)Delegate.Remove(oldHandler, value);
                    currentHandler = System.Threading.Interlocked.CompareExchange(ref this.propertyChanged, newHandler, oldHandler);
                }
                while ((object)currentHandler != (object)oldHandler);
            }
        }

        protected void SetChanged(string prop)
        {
            if (this.propertyChanged != null)
                this.propertyChanged(this, new PropertyChangedEventArgs(prop));
        }

        public void RegisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {

            // Mirrors RegisterOnPropertyChanging: skipped during validation, earlier handlers with
            // the same method removed first.
            if (LogicalCompiler.ValidatingApplication == true)
                return;
            if (this.propertyChanged != null)
                UnregisterOnPropertyChanged(handler);
            this.PropertyChanged += handler;
        }
        public void UnregisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            if (this.propertyChanged == null)
                return;
            // Matching is by method only; see UnregisterOnPropertyChanging.
            Delegate[] delegates = this.propertyChanged.GetInvocationList();
            for (int i = 0; i < delegates.Length; i++)
            {
                Delegate d = delegates[i];
                if (d.Method == handler.Method)
                {
                    this.PropertyChanged -= (PropertyChangedEventHandler)d;
                }
            }
        }

        /// <summary>
        /// Returns false only when object index, instance and property index from the tag's URI all
        /// match this row; Item is not compared. Example: the URI gives 100 and this row holds 101,
        /// so the result is true.
        /// </summary>
        public bool hasChangeConfig(ITag tag)
        {
            IDriverBacnetURI bURI = new DriverBacnetURI(tag.Comm.ValueString);
            int objectIndex = bURI.ObjectIndex;
            if(objectIndex.Equals(this.ObjectIndex))
            {
                // The Instance getter turns a null field into an empty string, so this comparison
                // does not fail on a null field.
                if(bURI.Instance.Equals(this.Instance))
                {
                    int propertyIndex = bURI.PropertyIndex;
                    if(propertyIndex.Equals(this.PropertyIndex))
                        return false;
                }
            }
            return true;
        }

        public override bool Equals(object obj)
        {
            // Rows are equal when Tag, ObjectIndex, Instance and PropertyIndex all match; Item,
            // PropertySource and OldTag are ignored.
            TagsGridBacnetItem pedge = obj as TagsGridBacnetItem;
            if (pedge == null)
                return false;
            if (Tag.Equals(pedge.Tag))
            {
                int a = ObjectIndex;
                if (a.Equals(pedge.ObjectIndex))
                {
                    if (Instance.Equals(pedge.Instance))
                    {
                        int b = PropertyIndex;
                        return b.Equals(pedge.PropertyIndex);
                    }

                }

            }
            return false;
        }

        public override int GetHashCode()
        {
            // Returns the object-identity hash from the base class and does not use the fields
            // compared in Equals.
            return base.GetHashCode();
        }
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The disposed flag makes repeated calls do nothing. Clearing the strings makes the Tag
        /// and Instance getters return empty strings afterward.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (this.disposed)
            {
                return;
            }
            if (disposing)
            {
                this._tag = null;
                this._instance = null;
            }
            this.disposed = true;
        }
    }
}
