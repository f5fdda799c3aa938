using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using Kernel.Logic;
using Kernel.Tag;
using System;
using System.ComponentModel;

namespace Editors.Controls.Driver
{
    /// <summary>
    ///     Tags grid snmp item class.
    /// </summary>
    public class TagsGridSnmpItem : IDriverItem, INotifyPropertyChanging, INotifyPropertyChanged, ICloneable, IDisposable
    {
        #region Private member variable declarations

        /// <summary>
        ///     Tag.
        /// </summary>
        protected string _tag;

        /// <summary>
        ///     Version.
        /// </summary>
        protected string _version;

        /// <summary>
        ///     Trap.
        /// </summary>
        protected bool _trap;

        /// <summary>
        ///     Type.
        /// </summary>
        protected string _type;

        /// <summary>
        ///     Type of snmp query in the case of a trap is sent
        /// </summary>
        protected string _typeTrap;

        /// <summary>
        ///     Oid.
        /// </summary>
        protected string _oid;

        /// <summary>
        ///     Item.
        /// </summary>
        protected string _item;

        /// <summary>
        ///     OldTag.
        /// </summary>
        private string _oldTagName;

        /// <summary>
        ///     InUndoRedo.
        /// </summary>
        protected bool _inUndoRedo;
        #endregion
        #region Events declaration

        /// <summary>
        ///     PropertyChanging immediately before the property is set.
        /// </summary>
        private PropertyChangingEventHandler _propertyChanging;

        /// <summary>
        ///     PropertyChanged when the property has been set.
        /// </summary>
        private PropertyChangedEventHandler _propertyChanged;

        #endregion

        /// <summary>
        ///     Disposed flag.
        /// </summary>
        private bool _disposed;

        #region Default constructor

        public TagsGridSnmpItem()
        {
        }

        #endregion

        public TagsGridSnmpItem(string commURI, string tagName)
        {
            //  Assign the tag and message
            _tag = tagName;

            //  Create class instance from observable collection
            var uri = new DriverSnmpURI(commURI);
            // The fields are written directly rather than through the setters. Building a row from
            // stored settings therefore raises no notifications and leaves OldTag null.
            _item = uri.Item;
            _version = uri.Version;
            _trap = uri.Trap;
            _type = uri.Type;
            _typeTrap = uri.TypeTrap;
            _oid = uri.Oid;
        }

        #region Public properties

        /// <summary>
        ///     Short name (between curly brackets).
        /// </summary>
        public string Tag
        {
            // The getter never returns null, so bindings and Equals always get a string.
            get { return _tag ?? ""; }

            set
            {
                //  Remove the leading '@'
                if (value.StartsWith('@'.ToString()))
                    value = value.Substring(1);

                //  Check if the value are equal to the previuos value
                if (_tag == value) return;
                // While InUndoRedo is true, no PropertyChanging is raised and OldTag is left
                // alone, but PropertyChanged still fires. A replayed value therefore refreshes the
                // grid without announcing a new pending change.
                if (_inUndoRedo == false)
                {
                    SetChanging("Tag");

                    //  Keep the first tag name
                    if (string.IsNullOrEmpty(_oldTagName)) _oldTagName = _tag;
                }

                //  Assign the value
                _tag = value;
                SetChanged("Tag");
            }
        }

        /// <summary>
        ///     SNMP version (1, 2, 3).
        /// </summary>
        public string Version
        {
            get { return _version ?? ""; }
            set
            {
                //  Check
                if (_version == value) return;
                if (_inUndoRedo == false) SetChanging("Version");
                //  Assign the value
                _version = value;
                SetChanged("Version");
            }
        }

        /// <summary>
        ///     Notify the value as a trap.
        /// </summary>
        public bool Trap
        {
            get => _trap;
            set
            {
                //  Check if the value are equal to the previuos value
                if (_trap == value) return;
                if (_inUndoRedo == false) SetChanging("Trap");

                //  Assign the value            
                _trap = value;
                SetChanged("Trap");
            }
        }

        /// <summary>
        ///     Type of packet message (SMI, INTEGER32, ...).
        /// </summary>
        public string Type
        {
            get { return _type ?? ""; }
            set
            {
                //  Check if the property has changed
                if (_type == value) return;
                if (_inUndoRedo == false) SetChanging("Type");

                //  Assign the value            
                _type = value;
                SetChanged("Type");
            }
        }

        /// <summary>
        ///     Type of snmp query in case of a trap is sent (SMI, INTEGER32, ...).
        /// </summary>
        public string TypeTrap
        {
            get { return _typeTrap ?? ""; }

            set
            {
                //  Check if the value are equal to the previuos value
                if (_typeTrap == value) return;
                if (_inUndoRedo == false) SetChanging("TypeTrap");

                //  Assign the value            
                _typeTrap = value;
                SetChanged("TypeTrap");
            }
        }

        /// <summary>
        ///     tag OID (1.3.6.1.2.1.1.6.0, 1.3.6.1.2.1.1.1.0, ...).
        /// </summary>
        public string Oid
        {
            get { return _oid ?? ""; }
            set
            {
                //  Check if the value are equal to the previuos value
                if (_oid == value) return;
                if (_inUndoRedo == false) SetChanging("Oid");

                //  Assign the value            
                _oid = value;
                SetChanged("Oid");
            }
        }

        /// <summary>
        ///     Item address of SNMP device (udp:172.16.0.11/161, ...).
        /// </summary>
        public string Item
        {
            // Unlike the other string getters, this one returns the raw field, which may be null.
            get => _item;
            set
            {
                //  Check if the value are equal to the previuos value
                if (_item == value) return;
                if (_inUndoRedo == false) SetChanging("Item");

                //  Assign the value            
                _item = value;
                SetChanged("Item");
            }
        }

        /// <summary>
        ///     OldTag.
        /// </summary>
        public string OldTag
        {
            get => _oldTagName;
            set => _oldTagName = value;
        }

        /// <summary>
        ///     InUndoRedo.
        /// </summary>
        public bool InUndoRedo { get => _inUndoRedo; set => _inUndoRedo = value; }

        #endregion

        # region INotifyPropertyChanging

        /// <summary>
        ///     PropertyChanging.
        ///         Delegates to catch PropertyChanging calls.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging
        {
            add
            {
                PropertyChangingEventHandler handler, newHandler;
                // This is a lock-free subscribe. If another thread swaps the delegate between the
                // read and the exchange, CompareExchange returns a different value and the combine
                // is retried on the fresh list.
                do
                {
                    handler = _propertyChanging;
                    newHandler = (PropertyChangingEventHandler) Delegate.Combine(handler, value);
                } while (System.Threading.Interlocked.CompareExchange(ref _propertyChanging, newHandler, handler) !=
                         handler);
            }
            remove
            {
                PropertyChangingEventHandler handler, newHandler;
                // Same retry loop for unsubscribe. Removing a handler that is not in the list
                // leaves the delegate unchanged.
                do
                {
                    handler = _propertyChanging;
                    newHandler = (PropertyChangingEventHandler) Delegate.Remove(handler, value);
                } while (System.Threading.Interlocked.CompareExchange(ref _propertyChanging, newHandler, handler) !=
                         handler);
            }
        }
                
        /// <summary>
        ///     Instead of using a RaisePropertyChanging method for using in the setters this should be called always and
        ///     within it the RaisePropertyChanging method.
        /// </summary>
        protected void SetChanging(string prop)
        {
            //  Check
            if (_propertyChanging == null) return;

            //  Implicit notification
            _propertyChanging(this, new PropertyChangingEventArgs(prop));
        }

        /// <summary>
        ///     This method should be called by the objects using the revertedChanged event to register themselves.
        /// </summary>
        public void RegisterOnPropertyChanging(PropertyChangingEventHandler handler)
        {
            //  Check if it is validating the code by XSD.EXE
            if (LogicalCompiler.ValidatingApplication) return;

            //  Check if the event exists
            if (_propertyChanging != null)
                UnregisterOnPropertyChanging(handler);

            //  Register the event
            PropertyChanging += handler;
        }

        /// <summary>
        ///     Unregister event.
        /// </summary>
        public void UnregisterOnPropertyChanging(PropertyChangingEventHandler handler)
        {
            //  Check
            if (_propertyChanging == null) return;

            //  Unregister the event
            var delegates = _propertyChanging.GetInvocationList();
            // The loop walks an invocation list taken before any removal, so unsubscribing inside
            // the loop does not disturb it. Entries are matched by Method and Target, so handlers of
            // the same method on other target objects are kept.
            foreach (var t in delegates)
                if (t.Method == handler.Method && t.Target == handler.Target)
                    PropertyChanging -= (PropertyChangingEventHandler) t;
        }

        #endregion

        #region INotifyPropertyChanged

        /// <summary>
        ///     PropertyChanged.
        ///         Delegates to catch PropertyChanged calls.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                PropertyChangedEventHandler handler, newHandler;
                // Lock-free subscribe: the combine is retried until no other thread has replaced
                // the delegate in between.
                do
                {
                    handler = _propertyChanged;
                    newHandler = (PropertyChangedEventHandler) Delegate.Combine(handler, value);
                } while (System.Threading.Interlocked.CompareExchange(ref _propertyChanged, newHandler, handler) !=
                         handler);
            }
            remove
            {
                PropertyChangedEventHandler handler, newHandler;
                // Lock-free unsubscribe with the same retry rule as the add accessor.
                do
                {
                    handler = _propertyChanged;
                    newHandler = (PropertyChangedEventHandler) Delegate.Remove(handler, value);
                } while (System.Threading.Interlocked.CompareExchange(ref _propertyChanged, newHandler, handler) !=
                         handler);
            }
        }

        /// <summary>
        ///     Instead of using a RaisePropertyChanged method for using in the setters this should be called always and within it
        ///     the RaisePropertyChanged method.
        /// </summary>
        protected void SetChanged(string prop)
        {
            //  Check
            if (_propertyChanged == null) return;

            //  Implicit notification
            _propertyChanged(this, new PropertyChangedEventArgs(prop));
        }

        /// <summary>
        ///     This method should be called by the objects using the revertedChanged event to register themselves.
        /// </summary>
        public void RegisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            //  Check if it is validating the code by XSD.EXE
            if (LogicalCompiler.ValidatingApplication) return;

            //  Check if the event exists
            if (_propertyChanged != null)
                UnregisterOnPropertyChanged(handler);

            //  Register the event
            PropertyChanged += handler;
        }

        /// <summary>
        ///     Unregister event.
        /// </summary>
        public void UnregisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            //  Check
            if (_propertyChanged == null) return;

            //  Unregister the event
            var delegates = _propertyChanged.GetInvocationList();
            // Matching is by Method and Target, the same as the PropertyChanging version. A handler for
            // the same method bound to a different target is kept.
            foreach (var t in delegates)
                if (t.Method == handler.Method && t.Target == handler.Target)
                    PropertyChanged -= (PropertyChangedEventHandler) t;
        }

        #endregion

        #region Public methods

        /// <summary>
        ///     Clone object.
        /// </summary>
        public object Clone()
        {
            // The new instance has no subscribers, so these setters raise no events. OldTag is
            // assigned last because the Tag setter has just filled the empty OldTag with the old
            // null name, and this assignment replaces it.
            return new TagsGridSnmpItem
            {
                //  Studio properties
                Tag = Tag,
                Version = Version,
                Trap = Trap,
                Type = Type,
                TypeTrap = TypeTrap,
                Oid = Oid,
                Item = Item,
                OldTag = OldTag
            };
        }

        /// <summary>
        ///     Has changing configurations
        /// </summary>
        /// <param name="tag"></param>
        /// <returns></returns>
        public bool hasChangeConfig(ITag tag)
        {
            // This compares only Version, Trap, Type, TypeTrap and Oid against the tag's stored
            // Comm string. A change to Tag or Item alone returns false.
            var snmpURI = new DriverSnmpURI(tag.Comm.ValueString);
            return !snmpURI.Version.Equals(Version) || !snmpURI.Trap.Equals(Trap) ||
                   !snmpURI.Type.Equals(Type) || !snmpURI.TypeTrap.Equals(TypeTrap) || !snmpURI.Oid.Equals(Oid);
        }

        /// <summary>
        ///     Equals object.
        /// </summary>
        public override bool Equals(object obj)
        {
            var objSample = obj as TagsGridSnmpItem;
            // The getters turn null into "", so an item with a null field equals one holding an
            // empty string in that field. Item is not part of the comparison.
            return objSample != null && (Tag.Equals(objSample.Tag) &&
                                         Version.Equals(objSample.Version) &&
                                         Trap.Equals(objSample.Trap) &&
                                         Type.Equals(objSample.Type) &&
                                         TypeTrap.Equals(objSample.TypeTrap) &&
                                         Oid.Equals(objSample.Oid)
                );
        }

        /// <summary>
        ///     Gets hash code.
        ///             Remarks: Used for Dictionary objects.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        #endregion

        #region IDisposable

        public void Dispose()
        {
            Dispose(true);
            // This is the standard dispose pattern. It matters only if a derived class adds a
            // finalizer.
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // A second Dispose call does nothing.
            if (_disposed) return;
            if (disposing)
            {
                // After this, the Tag, Version, Type, TypeTrap and Oid getters return "" because
                // of their null coalescing.
                _tag = null;
                _version = null;
                _type = null;
                _typeTrap = null;
                _oid = null;
            }
            _disposed = true;
        }

        #endregion
    }
}
