/*
 * Keeps the alarm state of one tag for derived alarm kinds, which supply Type and Check. Nine
 * TagProperty values hold priority, message, group, acknowledge flag, current and previous state,
 * and start, return and acknowledge times; the tag's name, value and description are copied as
 * strings. Derived classes call setAlarm to move the state between ActiveUnack, ActiveAck,
 * ReturnedUnack and ReturnedAck, and writing the Ack property runs AckChanged and then doAck.
 * Properties are built by the tag constructor, initProperties or updateAlarm, and are cloned
 * against a new tag by Clone(object) or released by Dispose.
 */
#region using
using System;
using System.Threading;
using System.Runtime.Serialization;
using ConfigSuite;
using ConfigSuite.Internationalization;
using Kernel.Helpers;
using Kernel.Tag;
using ProtoBuf;
#endregion using

namespace Kernel.Alarm
{
    /// <summary>
    /// Only Priority, Message and Group are data members, so the state, times and acknowledge flag
    /// start fresh after deserialization. The ProtoInclude numbers identify each derived alarm in
    /// the protobuf-net stream, so an existing number must not be changed or reused.
    /// </summary>
    [DataContractAttribute(Name = "AbstractAlarm", Namespace = "Kernel.Alarm")]
    [ProtoIncludeAttribute(1009, typeof(BooleanAlarm))]
    [ProtoIncludeAttribute(1010, typeof(LimitAlarm))]
    [ProtoIncludeAttribute(1015, typeof(DeviationAlarm))]
    [ProtoIncludeAttribute(1016, typeof(FreezeAlarm))]
    [ProtoIncludeAttribute(1017, typeof(WatchDogAlarm))]
    public abstract class AbstractAlarm : IAlarm, ICloneable, IDisposable
    {
        [DataMember(Name = "Priority", Order = 1)]
        protected TagProperty _priority;

        [DataMember(Name = "Message", Order = 2)]
        protected TagProperty _msg;

        [DataMember(Name = "Group", Order = 3)]
        protected TagProperty _group;

        /// <summary>
        /// The fields below carry no DataMember and are rebuilt at runtime by initProperties or
        /// updateAlarm.
        /// </summary>
        protected AlarmFields m_alarmType;
        protected TagProperty _ack;
        protected TagProperty _alarmState;
        protected TagProperty _lastAlarmState;
        protected TagProperty _startTime;
        protected TagProperty _returnTime;
        protected TagProperty _ackTime;
        protected string m_sTagName;  // Nombre del Tag que depende.
        protected string m_sTagValue;  // Nombre del Tag que depende.
        protected string m_sTagDescription;
        protected string m_sCommentary;

        public abstract string Type { get; }
        public abstract void Check();

        #region Properties

        public ITagProperty Priority { get { return _priority; } }

        public ITagProperty Message { get { return _msg; } }

        public ITagProperty Group { get { return _group; } }
        /// <summary>
        /// Gives an empty string when no group property exists; the setter writes straight through
        /// to _group.
        /// </summary>
        public string GroupString
        {
            get
            {
                if (_group != null)
                    return _group.ValueString;

                return String.Empty;
            }
            set
            {
                _group.ValueString = value;
            }
        }

        public ITagProperty Ack { get { return _ack; } }

        public AlarmFields AlarmType
        {
            get { return m_alarmType; }
            set { m_alarmType = value; }
        }

        public ITagProperty AlarmState { get { return _alarmState; } }
        public ITagProperty LastAlarmState { get { return _lastAlarmState; } }

        public ITagProperty StartTime { get { return (_startTime); } }
        public ITagProperty ReturnTime { get { return (_returnTime); } }
        public ITagProperty AckTime { get { return (_ackTime); } }

        public string TagName { get { return m_sTagName; } }
        public string TagDescription { get { return m_sTagDescription; } }
        public string TagValue
        {
            get { return m_sTagValue; }
            set { m_sTagValue = value; }
        }

        /// <summary>
        /// Yields DateTime.MinValue when there is no start property, the same value that
        /// initProperties stores to mean no start yet.
        /// </summary>
        public DateTime StartTimeDate
        {
            get
            {
                // The stored value goes through TimeZoneHelper on read, while the setter writes
                // the given value unchanged.
                if (_startTime == null)
                    return DateTime.MinValue;

                return TimeZoneHelper.GetDateFromTimeZone(_startTime.ValueDateTime);
            }
            set
            {
                if (_startTime != null)
                    _startTime.ValueDateTime = value;
            }
        }
        /// <summary>
        /// Yields null when the property is missing; the setter ignores a null value, so a return
        /// time cannot be cleared through it.
        /// </summary>
        public DateTime? ReturnTimeDate
        {
            get
            {
                if (_returnTime == null)
                    return null;

                return TimeZoneHelper.GetDateFromTimeZone(_returnTime.ValueDateTime);
            }
            set
            {
                if (_returnTime != null && value != null)
                    _returnTime.ValueDateTime = (DateTime)value;
            }
        }

        /// <summary>
        /// Same rules as ReturnTimeDate: null when the property is missing, and a null assignment
        /// is ignored.
        /// </summary>
        public DateTime? AckTimeDate
        {
            get
            {
                if (_ackTime == null)
                    return null;

                return TimeZoneHelper.GetDateFromTimeZone(_ackTime.ValueDateTime);
            }
            set
            {
                if (_ackTime != null && value != null)
                    _ackTime.ValueDateTime = (DateTime)value;
            }
        }

        /// <summary>
        /// Reads as 0 when no priority property exists.
        /// </summary>
        public int PriorityInt
        {
            get { return (_priority == null) ? 0 : _priority.ValueInt; }
            set { _priority.ValueInt = value; }
        }

        /// <summary>
        /// Outside the runtime the raw message is returned; at runtime tag references in it are
        /// resolved to values.
        /// </summary>
        public string MessageString
        {
            get
            {
                String s;

                if (_msg == null)
                    return String.Empty;

                s = _msg.ValueString;
                if (!ConfigSuite.RuntimeConfiguration.Program.IsRuntime)
                    return s;

                s = _msg.ValueString;

                // A '#' is shorthand for this alarm's own tag: with TagName "Pump1", "Level
                // #Value" becomes "Level @Pump1.Value" before resolution.
                if (s.Contains('#'))
                    s = s.Replace('#'.ToString(), "@" + TagName + ".");

                // TagManager.ChangeTagsNameToValue then replaces the '@' references with tag
                // values.
                if (s.Contains('@'))
                    s = TagManager.ChangeTagsNameToValue(s);

                return s;
            }
            set { _msg.ValueString = value; }
        }

        /// <summary>
        /// The stored integer is cast straight to EnumAlarmState; a missing property reads as None
        /// and a write to it is ignored.
        /// </summary>
        public EnumAlarmState AlarmStateEnum
        {
            get { return (_alarmState == null) ? EnumAlarmState.None : (EnumAlarmState)_alarmState.ValueInt; }
            set { if (_alarmState != null) _alarmState.ValueInt = (int)value; }
        }

        public EnumAlarmState LastAlarmStateEnum
        {
            get
            {
                if (_lastAlarmState == null)
                    return EnumAlarmState.None;

                return (EnumAlarmState)_lastAlarmState.ValueInt;
            }
            set
            {
                if (_lastAlarmState != null)
                    _lastAlarmState.ValueInt = (int)value;
            }
        }

        /// <summary>
        /// The comment is shown only while the alarm is acknowledged, in ActiveAck or ReturnedAck;
        /// in any other state, or when unset, an empty string is returned.
        /// </summary>
        public string Commentary
        {
            get
            {
                if (m_sCommentary == null)
                    return "";

                if (((EnumAlarmState)AlarmStateEnum == EnumAlarmState.ActiveAck) || (AlarmStateEnum == EnumAlarmState.ReturnedAck))
                    return m_sCommentary;

                return "";
            }
            set { m_sCommentary = value; }
        }


        /// <summary>
        /// To call with a method polymorphism scheme
        /// </summary>
        internal virtual byte NumParams
        {
            // for Message and Priority
            get { return 2; }

        }


        /// <summary>
        /// Writes the base columns in order, message then priority, matching the NumParams count of
        /// 2.
        /// </summary>
        internal virtual void GetParams(StringLine sl)
        {
            sl.Add(_msg.ValueString);
            sl.Add(_priority.ValueString);
        }

        /// <summary>
        /// Reads the message from column offSet and the priority from offSet + 1; with offSet 3,
        /// columns 3 and 4 are used. A priority that is not an integer leaves the current priority
        /// unchanged.
        /// </summary>
        internal virtual void SetParams(StringLine sl, int offSet)
        {
            _msg.ValueString = sl.GetElement(offSet);
            int temp = 0;
            if (int.TryParse(sl.GetElement(offSet + 1), out temp))
                _priority.ValueInt = temp;
        }

        /// <summary>
        /// Header captions in the same order that GetParams writes the values.
        /// </summary>
        internal virtual void GetHeader(StringLine sl)
        {
            sl.Add(StringTable.AbstractAlarm_Header_Message);
            sl.Add(StringTable.AbstractAlarm_Header_Priority);                      
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Creates no properties; the parameterless constructor is needed by Clone(), and the
        /// properties are added later by initProperties or updateAlarm.
        /// </summary>
        public AbstractAlarm()
        {
        }

        public AbstractAlarm(ITag tag)
        {
            initProperties(tag);
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Each property is created only when its field is null, so a second call, or a call after
        /// deserialization restored Priority, Message and Group, keeps the existing objects.
        /// </summary>
        public virtual void initProperties(ITag tag)
        {
            #region TagProperty Config
            if (_priority == null)
            {
                _priority = new TagProperty(tag);
                _priority.Init(EnumTagType.Integer, (byte)EnumPropertyAlarm.Priority);
            }

            if (_msg == null)
            {
                _msg = new TagProperty(tag);
                _msg.Init(EnumTagType.String, (byte)EnumPropertyAlarm.Message);
            }

            if (_group == null)
            {
                _group = new TagProperty(tag);
                _group.Init(EnumTagType.String, (byte) EnumPropertyAlarm.Group);
            }

            // AckChanged is attached to the Ack property, so a write to Ack triggers the
            // acknowledge logic.
            if (_ack == null)
            {
                _ack = new TagProperty(tag);
                _ack.Init(EnumTagType.Boolean, (byte)EnumPropertyAlarm.Ack);
                _ack.RegisterOnChanging(AckChanged);
            }

            if (_alarmState == null)
            {
                _alarmState = new TagProperty(tag);
                _alarmState.Init(EnumTagType.Integer, (byte)EnumPropertyAlarm.AlarmState);
            }

            if (_lastAlarmState == null)
            {
                _lastAlarmState = new TagProperty(tag);
                _lastAlarmState.Init(EnumTagType.Integer, (byte)EnumPropertyAlarm.lastAlarmState);                
            }


            // The three time properties start at DateTime.MinValue, meaning the event has not
            // happened yet.
            if (_startTime == null)
            {
                _startTime = new TagProperty(tag);
                _startTime.Init(EnumTagType.DateTime, (byte)EnumPropertyAlarm.StartTime);
                _startTime.ValueDateTime = DateTime.MinValue;
            }


            if (_returnTime == null)
            {
                _returnTime = new TagProperty(tag);
                _returnTime.Init(EnumTagType.DateTime, (byte)EnumPropertyAlarm.ReturnTime);
                _returnTime.ValueDateTime = DateTime.MinValue;
            }


            if (_ackTime == null)
            {
                _ackTime = new TagProperty(tag);
                _ackTime.Init(EnumTagType.DateTime, (byte)EnumPropertyAlarm.AckTime);
                _ackTime.ValueDateTime = DateTime.MinValue;
            }


            #endregion TagProperty Config

            // confirma que corresponde al tag de alarma asociado.
            m_sTagName = tag.AtomicName;
            // The tag's current value and description are copied as strings at this point and are
            // not refreshed by later tag changes.
            m_sTagValue = tag.Value.Value.ToString();
            m_sTagDescription = tag.Description.Value.ToString();

            // Marks the tag so the rest of the kernel knows its alarm properties exist.
            tag.IsPropertiesInitialized = true;
        }

        /// <summary>
        /// Only fills a missing Tag reference, on Priority, Message and Group.
        /// </summary>
        public virtual void SetTag(ITag tag)
        {
            // Only Priority, Message and Group get a tag here because these are the serialized
            // members, whose Tag reference may be missing after loading; an existing reference is
            // never replaced.
            if (_priority != null)
            {
                // Si se hizo render se debe chekear si esta seteada dentro.
                if (_priority.Tag == null)
                   _priority.Tag = tag;
            }

            if(_msg != null )
            {
                // Si se hizo render se debe chekear si esta seteada dentro.
                if (_msg.Tag == null)
                    _msg.Tag = tag;
            }

            if (_group != null && _group.Tag == null)
                _group.Tag = tag;
        }

        /// <summary>
        /// When enabled, builds each missing property on parentTag the same way initProperties
        /// does, then resets the state to None. When disabled, disposes all nine properties and
        /// sets them to null.
        /// </summary>
        protected void updateAlarm(ITag parentTag, Boolean isEnabled)
        {
            if (isEnabled)
            {
                if (_msg == null)
                {
                    _msg = new TagProperty(parentTag);
                    _msg.Init(EnumTagType.String, (byte)EnumPropertyAlarm.Message);
                }

                if (_priority == null)
                {
                    _priority = new TagProperty(parentTag);
                    _priority.Init(EnumTagType.Integer, (byte)EnumPropertyAlarm.Priority);
                }

                if (_group == null)
                {
                    _group = new TagProperty(parentTag);
                    _group.Init(EnumTagType.String, (byte)EnumPropertyAlarm.Group);
                }

                if (_ack == null)
                {
                    _ack = new TagProperty(parentTag);
                    _ack.Init(EnumTagType.Boolean, (byte)EnumPropertyAlarm.Ack);
                    _ack.RegisterOnChanging(AckChanged);
                }

                if (_alarmState == null)
                {
                    _alarmState = new TagProperty(parentTag);
                    _alarmState.Init(EnumTagType.Integer, (byte)EnumPropertyAlarm.AlarmState);
                }

                if (_lastAlarmState == null)
                {
                    _lastAlarmState = new TagProperty(parentTag);
                    _lastAlarmState.Init(EnumTagType.Integer, (byte)EnumPropertyAlarm.lastAlarmState);
                }

                if (_startTime == null)
                {
                    _startTime = new TagProperty(parentTag);
                    _startTime.Init(EnumTagType.DateTime, (byte)EnumPropertyAlarm.StartTime);
                    _startTime.ValueDateTime = DateTime.MinValue;
                }

                if (_returnTime == null)
                {
                    _returnTime = new TagProperty(parentTag);
                    _returnTime.Init(EnumTagType.DateTime, (byte)EnumPropertyAlarm.ReturnTime);
                    _returnTime.ValueDateTime = DateTime.MinValue;
                }

                if (_ackTime == null)
                {
                    _ackTime = new TagProperty(parentTag);
                    _ackTime.Init(EnumTagType.DateTime, (byte)EnumPropertyAlarm.AckTime);
                    _ackTime.ValueDateTime = DateTime.MinValue;
                }

                // The reset runs on every enable, even if the properties already existed, so an
                // alarm that is enabled again starts from None.
                _alarmState.ValueInt = (int)EnumAlarmState.None;
            } else
            {
                // After this branch the property getters return null, AlarmStateEnum reads None
                // and StartTimeDate reads DateTime.MinValue.
                if (_msg != null)
                {
                    _msg.Dispose();
                    _msg = null;
                }

                if (_priority != null)
                {
                    _priority.Dispose();
                    _priority = null;
                }

                if (_alarmState != null)
                {
                    _alarmState.Dispose();
                    _alarmState = null;
                }

                if (_lastAlarmState != null)
                {
                    _lastAlarmState.Dispose();
                    _lastAlarmState = null;
                }

                if (_ack != null)
                {
                    _ack.Dispose();
                    _ack = null;
                }

                if (_startTime != null)
                {
                    _startTime.Dispose();
                    _startTime = null;
                }

                if (_returnTime != null)
                {
                    _returnTime.Dispose();
                    _returnTime = null;
                }

                if (_ackTime != null)
                {
                    _ackTime.Dispose();
                    _ackTime = null;
                }

                if (_group != null)
                {
                    _group.Dispose();
                    _group = null;
                }
            }
        }

        /// <summary>
        /// Runs when the Ack property is written: the alarm is acknowledged first, then TagValue is
        /// updated from the sender's tag when the sender belongs to an ITag. The method always
        /// returns true.
        /// </summary>
        protected virtual Boolean AckChanged(ITagProperty sender, Int32 index, object newValue)
        {
            ITag t;

            doAck();

            t = sender.Tag as ITag;
            if (t != null)
                TagValue = t.Value.ValueString;

            return true;
        }


        /// <summary>
        /// Acts only on unacknowledged states: ActiveUnack becomes ActiveAck and ReturnedUnack
        /// becomes ReturnedAck; the acknowledged states and None are left as they are.
        /// </summary>
        public virtual void doAck()
        {
            if (AlarmState == null)
                return;

            if (AlarmState.ValueInt == (int)EnumAlarmState.ActiveUnack || AlarmState.ValueInt == (int)EnumAlarmState.ReturnedUnack)
            {
                // ForceUpdateClient is raised only for the three writes below and lowered again
                // after them.
                TagManager.ForceUpdateClient = true;
                AckTime.ValueDateTime = DateTime.Now;
                // The old state is saved as LastAlarmState before AlarmState changes, and
                // AlarmState is written after AckTime.
                LastAlarmState.ValueInt = AlarmState.ValueInt;

                if (AlarmState.ValueInt == (int)EnumAlarmState.ReturnedUnack)
                    AlarmState.ValueInt = (int)EnumAlarmState.ReturnedAck;
                else
                    AlarmState.ValueInt = (int)EnumAlarmState.ActiveAck;

                TagManager.ForceUpdateClient = false;
            }
        }

        /// <summary>
        /// For an active condition, ActiveUnack never changes again, and ActiveAck is raised again
        /// only when LastAlarmState is ReturnedUnack; any other state becomes ActiveUnack. When the
        /// condition clears, only the active states change: ActiveUnack becomes ReturnedUnack and
        /// ActiveAck becomes ReturnedAck, and None or a returned state stays as it is.
        /// </summary>
        protected virtual void setAlarm(bool active, string value = null)
        {
            if (active)
            {
                if (AlarmState.ValueInt == (int)EnumAlarmState.ActiveAck)
                {
                    if (LastAlarmState.ValueInt != (int)EnumAlarmState.ReturnedUnack)
                        return;
                }
                else if (AlarmState.ValueInt == (int)EnumAlarmState.ActiveUnack)
                    return;

                SetAlarmPropsActive(value);
                return;
            }

            if (AlarmState.ValueInt == (int)EnumAlarmState.ActiveUnack)
                SetAlarmPropsReturned(EnumAlarmState.ReturnedUnack, value);
            else if (AlarmState.ValueInt == (int)EnumAlarmState.ActiveAck)
                SetAlarmPropsReturned(EnumAlarmState.ReturnedAck, value);
        }

        /// <summary>
        /// Starts a new occurrence: it clears the acknowledge and return times, saves the old state
        /// and stamps the start time with local DateTime.Now.
        /// </summary>
        protected virtual void SetAlarmPropsActive(string value = null)
        {
            if (AlarmState.ValueInt == (int)EnumAlarmState.ActiveUnack)
                return;

            AckTime.ValueDateTime = DateTime.MinValue;

            LastAlarmState.ValueInt = AlarmState.ValueInt;
            ReturnTime.ValueDateTime = DateTime.MinValue;

            StartTime.ValueDateTime = DateTime.Now;

            // TagValue takes the given value, which is null when the caller passes none.
            TagValue = value;
            // Written last: the engines react to AlarmState and read the times and value with it.
            AlarmState.ValueInt = (int)EnumAlarmState.ActiveUnack;
        }

        /// <summary>
        /// Does nothing when the alarm is already in eState, so a repeated clear keeps the first
        /// return time.
        /// </summary>
        protected virtual void SetAlarmPropsReturned(EnumAlarmState eState, string value = null)
        {

            if (AlarmState.ValueInt == (int)eState)
                return;

            // The old state is saved and the return time is stamped before AlarmState changes, in
            // the same order as in SetAlarmPropsActive.
            LastAlarmState.ValueInt = AlarmState.ValueInt;
            ReturnTime.ValueDateTime = DateTime.Now;

            TagValue = value;
            AlarmState.ValueInt = (int)eState;
        }

        /// <summary>
        /// Properties are cloned against the given tag. Tag name, value, description, commentary,
        /// alarm type and Changed handlers are not carried over and stay at their defaults; the clone's
        /// Ack gets its own AckChanged handler.
        /// </summary>
        public virtual object Clone(object tag)
        {
            AbstractAlarm temp;

            // Clone() gives a fresh instance of the runtime type with all fields at their
            // defaults; the properties are then filled in one by one.
            temp = (AbstractAlarm)Clone();

            //Copiamos primero los TagProperty las referencias de los cambios de
            //los tag.
            if (_priority != null)
                temp._priority = _priority.Clone(tag) as TagProperty;

            if (_msg != null)
                temp._msg = _msg.Clone(tag) as TagProperty;

            if (_group != null)
                temp._group = _group.Clone(tag) as TagProperty;

            if (_ack != null)
            {
                temp._ack = _ack.Clone(tag) as TagProperty;
                // The handler is the clone's own AckChanged, so acknowledging the clone changes
                // the clone's state and not this alarm's.
                temp._ack?.RegisterOnChanging(temp.AckChanged);
            }

            if (_alarmState != null)
                temp._alarmState = _alarmState.Clone(tag) as TagProperty;

            if (_lastAlarmState != null)
                temp._lastAlarmState = _lastAlarmState.Clone(tag) as TagProperty;

            if (_startTime != null)
                temp._startTime = _startTime.Clone(tag) as TagProperty;

            if (_returnTime != null)
                temp._returnTime = _returnTime.Clone(tag) as TagProperty;

            if (_ackTime != null)
                temp._ackTime = _ackTime.Clone(tag) as TagProperty;

            return temp;
        }

        /// <summary>
        /// Activator.CreateInstance needs a public parameterless constructor, so every derived
        /// alarm must have one or this throws.
        /// </summary>
        public virtual object Clone()
        {

            //Esto anda bien siempre y cuando todas las clases
            // de alarma tengan un constructor  por
            // default (sin argumentos).
            return Activator.CreateInstance(this.GetType());
        }

        /// <summary>
        /// Empty hooks for serialization events, which derived alarms can override.
        /// </summary>
        [OnDeserialized()]
        protected virtual void Deserialized(StreamingContext context)
        {           
        }

        [OnSerializing()]
        protected virtual void Serializing(StreamingContext context)
        {            
        }
        /// <summary>
        /// Adds the parent's name as a prefix, "Parent" plus "Pump1" giving "Parent.Pump1"; each
        /// call adds another prefix.
        /// </summary>
        public void SetParentTag(string ParentName)
        {
            m_sTagName = ParentName + "." + m_sTagName;
        }
        /// <summary> Property indicating if the alarm was changed </summary>
        private PropertyChangedAlarmHandler changed;
        /// <summary> Event called when the value of Property changed </summary>
        public event PropertyChangedAlarmHandler Changed
        {
            // Lock-free add: the current list is read, the handler is combined into a new
            // delegate, and CompareExchange stores it only if the field still holds what was read;
            // otherwise the loop tries again with the newer value.
            add
            {
                PropertyChangedAlarmHandler existed = changed, comparand, desired;
                do
                {
                    comparand = existed;
                    desired = comparand; desired += value; // Add the value to the combination of the delegates
                    existed = System.Threading.Interlocked.CompareExchange(ref changed, desired, comparand);
                }
                while ((Object)existed != comparand);
            }
            // Same compare-and-swap loop as add, removing the handler instead of adding it.
            remove
            {
                PropertyChangedAlarmHandler existed = changed, comparand, desired;
                do
                {
                    comparand = existed;
                    desired = comparand; desired -= value;
                    existed = System.Threading.Interlocked.CompareExchange(ref changed, desired, comparand);
                }
                while ((Object)existed != comparand);
            }
        }


        /// <summary> Attach a new handler </summary>
        /// <param name="handler">handler to attach</param>
        public void RegisterOnChanged(PropertyChangedAlarmHandler handler)
        {
            // Remove a last instance of the handler, if found
            UnregisterOnChanged(handler);
            // Attach the new handler
            if (changed == null) { Changed += handler; return; }
            // Because of the earlier Unregister call, registering the same handler again replaces
            // one earlier copy instead of adding a second call.
            Changed += handler;
        }

        /// <summary> Dettach the handler </summary>
        /// <param name="handler">handler to dettach</param>
        public void UnregisterOnChanged(PropertyChangedAlarmHandler handler)
        {
            if (this.changed == null) return;
            // Handlers match by method alone, so one registered by the same method on a different
            // object also counts as a match. At most one entry is removed per call.
            Delegate[] dels = changed.GetInvocationList();
            for (int i = 0; i < dels.Length;)
                if (dels[i].Method == handler.Method)
                {
                    Changed -= (PropertyChangedAlarmHandler)dels[i];
                    break;
                }
                else i++;
        }

        #endregion Methods

        #region IDisposable Members

        /// <summary> Public Dispoce method </summary>
        public void Dispose()
        {
            // SuppressFinalize tells the runtime that no finalizer needs to run for this object.
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        /// <summary> Flag to know if the object is Disposed </summary>
        private bool disposed = false;
        /// <summary> Disoce method </summary>
        /// <param name="disposing">Delete the members</param>
        public virtual void Dispose(bool disposing)
        {
            // Only the first call releases the properties; later calls only set the flag again.
            if (!disposed)
            {
                if (disposing)
                {
                    // free connected objects
                    if (_priority != null)
                    {
                        _priority.Dispose();
                        _priority = null;
                    }

                    if (_msg != null)
                    {
                        _msg.Dispose();
                        _msg = null;
                    }
                    
                    if (_group != null)
                    {
                        _group.Dispose();
                        _group = null;
                    }

                    if (_ack != null)
                    {
                        // AckChanged is detached before the Ack property is disposed, so no
                        // acknowledge can run on an alarm that is being torn down.
                        _ack.UnregisterOnChanging(AckChanged);
                        _ack.Dispose();
                        _ack = null;
                    }

                    if (_alarmState != null)
                    {
                        _alarmState.Dispose();
                        _alarmState = null;
                    }

                    if (_lastAlarmState != null)
                    {
                        _lastAlarmState.Dispose();
                        _lastAlarmState = null;
                    }

                    if (_startTime != null)
                    {
                        _startTime.Dispose();
                        _startTime = null;
                    }

                    if (_returnTime != null)
                    {
                        _returnTime.Dispose();
                        _returnTime = null;
                    }

                    if (_ackTime != null)
                    {
                        _ackTime.Dispose();
                        _ackTime = null;
                    }

                    m_sTagName = null;  // Nombre del Tag que depende.
                    m_sTagValue = null;  // Nombre del Tag que depende.
                    m_sTagDescription = null;

                    // Clearing the delegate drops every Changed subscriber at once.
                    this.changed = null;
                }
            }
            disposed = true;
        }
        #endregion // IDisposable Members
    }
}
