/*
 * Exposes a tag's qualified name, built from its owning tag manager, as a string-typed property
 * that meets the ITagProperty contract. Apart from the string and script getters, each typed
 * getter returns a fixed default, and each setter either does nothing or forwards to Value, whose
 * setter discards the input. Change and can-change handlers live in two delegate fields that are
 * updated lock-free with compare-and-swap. The register helpers first drop any handler with the
 * same method. Cloning binds a new instance to a given tag, and disposal clears the handlers and
 * the tag reference once.
 */
using System;

namespace Kernel.Tag
{
    /// <summary>
    /// Exposes the full name of a tag as a read-only string property
    /// </summary>
    public class TagNameProperty : ITagProperty
    {
        /// <summary>
        /// The name is read from the tag each time ValueString is called, so later changes to the
        /// tag's name or parent show up without refreshing this object.
        /// </summary>
        public TagNameProperty(AbstractTag tag)
        {
            _tag = tag;
        }
        public object ValueComm
        {
            set
            {
            }
        }

        /// <summary>
        /// The getter returns the computed name. The setter ignores its argument, so every typed
        /// setter that forwards here leaves the name unchanged.
        /// </summary>
        public object Value
        {
            get
            {
                return ValueString;
            }
            set
            {
            }
        }

        /// <summary>
        /// The numeric, boolean and date getters return constants because the only meaningful
        /// content of this property is text.
        /// </summary>
        public int ValueInt
        {
            get
            {
                return 0;
            }
            set
            {
                Value = value;
            }
        }

        public double ValueReal
        {
            get
            {
                return 0;
            }
            set
            {
                Value = value;
            }
        }

        public bool ValueBool
        {
            get
            {
                return false;
            }
            set
            {
                Value = value;
            }
        }

        public string ValueString
        {
            get
            {
                // The separator depends on where the tag sits in the manager tree. For example,
                // for a tag "Pump1" under manager "Plant", the result is "Plant/Pump1" if "Plant"
                // has no parent and "Plant.Pump1" if it does.
                TagManager parent = _tag.Parent;

                if (parent != null)
                {
                    // A named top-level manager is joined with a slash.
                    if (parent.Parent == null && parent.Name.Length > 0)
                    {
                        return parent.Name + "/" + _tag.NameInternal;
                    }
                    // A named nested manager is joined with a dot. Only the immediate parent's
                    // name is used, not the full chain of ancestors.
                    if (parent.Name.Length > 0)
                    {
                        return parent.Name + "." + _tag.NameInternal;
                    }
                }
                // Reached when there is no parent or the parent's name is empty, so the bare
                // internal name is returned.
                return _tag.NameInternal;
            }
            set
            {
                Value = value;
            }
        }

        public DateTime ValueDateTime
        {
            get
            {
                return DateTime.MinValue;
            }
            set
            {
                Value = value;
            }
        }

        public void SetValueFromClient(object value, string clientId)
        {
            
        }

        public void SetValueFromRedundantServer(object value)
        {
        }

        /// <summary>
        /// Reports String so callers treat the value as text, which matches what Value returns.
        /// </summary>
        public EnumTagType Type
        {
            get
            {
                return EnumTagType.String;
            }
        }

        private DateTime _timestamp = new DateTime();
        public DateTime Timestamp
        {
            get { return _timestamp; }
            set { _timestamp = value; }
        }

        private byte _index;
        public byte Index
        {
            get { return _index; }
            set { _index = value; }
        }

        private AbstractTag _tag;

        public object Tag
        {
            get { return _tag; }
            // The `as` cast means that assigning anything other than an AbstractTag stores null.
            set { _tag = value as AbstractTag; }
        }

        public Engine.EngineInfo EngineInfo
        {
            get { return engineInfo; }
            set { engineInfo = value; }
        }
        private Engine.EngineInfo engineInfo;

        /// <summary>
        /// Both fields start null and are replaced as a whole by the event accessors rather than
        /// mutated in place.
        /// </summary>
        PropertyChangingHandler _changingHandlers;
        CanChangingHandler _canChangingHandlers;

        private bool _isDisposed;

        public void Subscribe(IEvent ev, bool activate, bool forceSendProperties = false)
        {

        }

        public void SendEvents()
        {
        }

        /// <summary>
        /// Reports that no synchronisation is needed and ignores assignments.
        /// </summary>
        public bool NeedsSync
        {
            get { return false; }
            set  {}
        }

        public bool UpdateQuality { get { return false; } }

        #region IEvent Members

        /// <summary>
        /// Each accessor builds a new combined delegate and publishes it with CompareExchange. If
        /// another thread changed the field in the meantime, the loop retries with the value it
        /// found, so concurrent adds and removes are not lost.
        /// </summary>
        public event PropertyChangingHandler Changing
        {
            add
            {
                PropertyChangingHandler eventHandler = _changingHandlers;
                PropertyChangingHandler checkHandler;
                do
                {
                    checkHandler = eventHandler;
                    PropertyChangingHandler newHandler = (PropertyChangingHandler)System.Delegate.Combine(checkHandler, value);
                    eventHandler = System.Threading.Interlocked.CompareExchange<PropertyChangingHandler>(ref _changingHandlers, newHandler, checkHandler);
                }
                while (!ReferenceEquals(eventHandler, checkHandler));
            }
            remove
            {
                PropertyChangingHandler eventHandler = _changingHandlers;
                PropertyChangingHandler checkHandler;
                do
                {
                    checkHandler = eventHandler;
                    // Delegate.Remove returns null when the last handler is taken out, which
                    // restores the field to its empty state.
                    PropertyChangingHandler newHandler = (PropertyChangingHandler)System.Delegate.Remove(checkHandler, value);
                    eventHandler = System.Threading.Interlocked.CompareExchange<PropertyChangingHandler>(ref _changingHandlers, newHandler, checkHandler);
                }
                while (!ReferenceEquals(eventHandler, checkHandler));
            }
        }

        /// <summary>
        /// This works the same lock-free way as Changing, but on the can-change handler list.
        /// </summary>
        public event CanChangingHandler CanChanging
        {
            add
            {
                CanChangingHandler eventHandler = _canChangingHandlers;
                CanChangingHandler checkHandler;
                do
                {
                    checkHandler = eventHandler;
                    CanChangingHandler newHandler = (CanChangingHandler)System.Delegate.Combine(checkHandler, value);
                    eventHandler = System.Threading.Interlocked.CompareExchange<CanChangingHandler>(ref _canChangingHandlers, newHandler, checkHandler);
                }
                while (!ReferenceEquals(eventHandler, checkHandler));
            }
            remove
            {
                CanChangingHandler eventHandler = _canChangingHandlers;
                CanChangingHandler checkHandler;
                do
                {
                    checkHandler = eventHandler;
                    CanChangingHandler newHandler = (CanChangingHandler)System.Delegate.Remove(checkHandler, value);
                    eventHandler = System.Threading.Interlocked.CompareExchange<CanChangingHandler>(ref _canChangingHandlers, newHandler, checkHandler);
                }
                while (!ReferenceEquals(eventHandler, checkHandler));
            }
        }

        public void CopyEvents(ITagProperty source)
        {
        }

        public void SendSystemEvents()
        {
        }

        /// <summary>
        /// Always reports that client subscriptions exist, whatever has been registered.
        /// </summary>
        public bool HasEventsSubscribedByClients()
        {
            return true;
        }

        public void RemoveEvents(string viewerId)
        {
        }

        
        /// <summary>
        /// Every instance compares as equal to any object.
        /// </summary>
        public int CompareTo(object obj)
        {
            return 0;
        }
        #endregion

        /// <summary>
        /// Clone copies the current tag, and that copy is then overwritten with the given tag. The
        /// result shares no handlers with this instance because the constructor starts them empty.
        /// </summary>
        public object Clone(AbstractTag tag)
        {
            TagNameProperty p = Clone() as TagNameProperty;
            p._tag = tag;
            return p;
        }

        /// <summary>
        /// Only the tag reference is carried over. The timestamp, index, engine info and handlers
        /// are not copied.
        /// </summary>
        public object Clone()
        {
            return new TagNameProperty(this.Tag as AbstractTag);
        }

        #region register events redirect
        /// <summary>
        /// Unregistering first keeps a handler for the same method from being added twice.
        /// </summary>
        public void RegisterOnChanging(PropertyChangingHandler handler)
        {
            if (_changingHandlers != null)
                UnregisterOnChanging(handler);
            this.Changing += handler;
        }

        /// <summary>
        /// Handlers are matched by their method only, not by their target. The first entry with the
        /// same method is removed, even if it belongs to another object instance.
        /// </summary>
        public void UnregisterOnChanging(PropertyChangingHandler handler)
        {
            if (_changingHandlers == null)
                return;
            Delegate[] handlers = _changingHandlers.GetInvocationList();
            for (int i = 0; i < handlers.Length; i++)
            {
                Delegate del = handlers[i];
                if (del.Method == handler.Method)
                {
                    Changing -= (PropertyChangingHandler)del;
                    return;
                }
            }
            return;
        }

        /// <summary>
        /// This follows the same replace-then-add rule as RegisterOnChanging.
        /// </summary>
        public void RegisterOnCanChanging(CanChangingHandler handler)
        {
            if (_canChangingHandlers != null)
                UnregisterOnCanChanging(handler);
            this.CanChanging += handler;
        }

        /// <summary>
        /// The first can-change handler whose method matches is removed, and the rest are kept.
        /// </summary>
        public void UnregisterOnCanChanging(CanChangingHandler handler)
        {
            if (_canChangingHandlers == null)
                return;
            Delegate[] handlers = _canChangingHandlers.GetInvocationList();
            for (int i = 0; i < handlers.Length; i++)
            {
                Delegate del = handlers[i];
                if (del.Method == handler.Method)
                {
                    CanChanging -= (CanChangingHandler)del;
                    return;
                }
            }
            return;
        }
        #endregion

        public ScriptVar ValueScript
        {
            get
            {
                // The script value is built from the computed name string. The setter forwards to
                // Value and so has no effect.
                return (ScriptVar)ValueString;
            }
            set
            {
                Value = value.ScriptVarValue;
            }
        }
        public string FromViewerId
        {
            get { return null; }
            set { }
        }

        #region IDisposable Members

        /// <summary>
        /// SuppressFinalize is called after cleanup so the runtime skips any finalizer for an
        /// object that is already disposed.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        virtual public void Dispose(bool disposing)
        {
            // Repeated calls return early, so cleanup runs at most once.
            if (_isDisposed)
                return;

            // Dropping the handler lists and the tag releases references to subscribers and to the
            // owning tag.
            if (disposing)
            {
                // dispose managed resources
                _changingHandlers = null;
                _canChangingHandlers = null;
                _tag = null;
            }

            _isDisposed = true;
        }

       
        #endregion

    }
}
