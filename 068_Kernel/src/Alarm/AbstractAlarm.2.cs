/*
 * Base class for alarms attached to a tag. It holds the alarm's priority, message, group,
 * acknowledge flag, current and previous state, and start, return and ack times as TagProperty
 * objects owned by that tag, and exposes them through typed wrappers. Derived types implement
 * Check and change state through setAlarm, which moves the alarm between Active, ActiveAck,
 * ReturnedUnack and ReturnedAck. A write to the Ack property runs doAck through a changing
 * handler. The properties are created by initProperties or updateAlarm and must exist before
 * setAlarm or the Set*Props methods run; Dispose and updateAlarm(false) release them and set them
 * to null.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Xml.Serialization;
using ConfigSuite.Helpers;
using ConfigSuite;
using ConfigSuite.Config;
using Kernel.Tag;
using ConfigSuite.Internationalization;
using Kernel.Helpers;

namespace Kernel.Alarm
{
	/// <summary>
	/// The ProtoInclude numbers are the protobuf-net tags that identify each derived alarm type in
	/// serialized data, so each must stay unique within this class and unchanged once data has been
	/// written with it.
	/// </summary>
	[DataContract(Name = "AbstractAlarm", Namespace="Kernel.Alarm")]
	[ProtoBuf.ProtoInclude(1016, typeof(Alarm.FreezeAlarm))]
	[ProtoBuf.ProtoInclude(1015, typeof(Alarm.DeviationAlarm))]
	[ProtoBuf.ProtoInclude(1009, typeof(Alarm.BooleanAlarm))]
	[ProtoBuf.ProtoInclude(1017, typeof(Alarm.WatchDogAlarm))]
	[ProtoBuf.ProtoInclude(1010, typeof(Alarm.LimitAlarm))]
	public abstract class AbstractAlarm : IAlarm, ICloneable, IDisposable
	{
		#region NewWay To Implement

		#region AbstractAlarm Fields

		/// <summary>
		/// Priority, message and group are the only fields marked as data members, in this order;
		/// the other TagProperty fields are not part of this contract and are rebuilt by
		/// initProperties.
		/// </summary>
		[DataMember(Name="Priority", Order = 1)]
		protected TagProperty _priority;

		[DataMember(Name="Message", Order = 2)]
		protected TagProperty _msg;

		[DataMember(Name="Group", Order = 3)]
		protected TagProperty _group; 
		
		/// <summary>
		/// Plain field behind AlarmType; it is not a data member and Clone(tag) does not copy it.
		/// </summary>
		protected AlarmFields m_alarmType;
		
        /// <summary>
        /// Boolean property whose changing handler is AckChanged, so writing it acknowledges the
        /// alarm; every place that creates it registers that handler again.
        /// </summary>
        protected TagProperty _ack;
        /// <summary>
        /// Hold EnumAlarmState values as integers; the last-state property keeps the state that was
        /// current before the most recent transition.
        /// </summary>
        protected TagProperty _alarmState;
        protected TagProperty _lastAlarmState;
        /// <summary>
        /// The three time properties start at DateTime.MinValue, and SetAlarmPropsActive resets the
        /// return and ack times to that value, so MinValue marks a time not yet reached in the
        /// current cycle.
        /// </summary>
        protected TagProperty _startTime;
        protected TagProperty _returnTime;
        protected TagProperty _ackTime;

        /// <summary>
        /// Copied from the tag in initProperties; the tag value is then overwritten with the value
        /// passed at each transition or read on acknowledge.
        /// </summary>
        protected string m_sTagName;
        protected string m_sTagValue;
        protected string m_sTagDescription;
        /// <summary>
        /// Free text that Commentary returns only while the alarm is in an acknowledged state.
        /// </summary>
        protected string m_sCommentary;

        /// <summary>
        /// Set by Dispose(bool) so that a second call releases nothing.
        /// </summary>
        private bool m_isDisposed;
		#endregion

		#region AbstractAlarm Properties

		public abstract string Type { get; }

		/// <summary>
		/// Evaluation hook for each derived alarm; setAlarm is the base-class path for turning a
		/// true or false result into a state change.
		/// </summary>
		public abstract void Check();

		public ITagProperty Priority
		{
			get { return _priority; }
		}

		public ITagProperty Message
		{
			get { return _msg; }
		}

		public ITagProperty Group
		{
			get { return _group; }
		}

		/// <summary>
		/// The getter returns an empty string when there is no group property, while the setter
		/// writes straight to _group, so the property must exist before assigning.
		/// </summary>
		public string GroupString
		{
			get
			{
                if (_group != null)
                    return _group.ValueString;
                else
                    return string.Empty;
			}
			set
			{
				_group.ValueString = value;
			}
		}

		public ITagProperty Ack
		{
			get { return _ack; }
		}

		public AlarmFields AlarmType
		{
			get { return m_alarmType; }
			set { m_alarmType = value; }
		}

        public ITagProperty AlarmState
        {
            get { return _alarmState; }
        }

        public ITagProperty LastAlarmState
        {
            get { return _lastAlarmState; }
        }

        public ITagProperty StartTime
        {
            get { return _startTime; }
        }

        public ITagProperty ReturnTime
        {
            get { return _returnTime; }
        }

        public ITagProperty AckTime
        {
            get { return _ackTime; }
        }

        /// <summary>
        /// Name copied from the tag's AtomicName, possibly with prefixes added by SetParentTag;
        /// MessageString uses it to expand '#'.
        /// </summary>
        public string TagName
        {
            get { return m_sTagName; }
        }

        public string TagDescription
        {
            get { return m_sTagDescription;  }
        }

        /// <summary>
        /// Also written by AckChanged and by the Set*Props methods, which replace it at every
        /// transition.
        /// </summary>
        public string TagValue
        {
            get { return m_sTagValue;  }
            set { m_sTagValue = value; }
        }

		/// <summary>
		/// The getter converts the stored value through TimeZoneHelper.GetDateFromTimeZone, while
		/// the setter stores the given value unchanged; without a property the getter returns
		/// DateTime.MinValue and writes are dropped.
		/// </summary>
		public DateTime StartTimeDate
		{
			get
			{
                if (_startTime != null)
                {
                    return Helpers.TimeZoneHelper.GetDateFromTimeZone(_startTime.ValueDateTime);
                }
                else
                    return DateTime.MinValue;
                
			}
			set
			{
				if (_startTime != null)
                {
                    _startTime.ValueDateTime = value;
                }
			}
		}

        /// <summary>
        /// Returns null only when the property is missing; an existing property still holding
        /// DateTime.MinValue yields the converted MinValue, not null. Assigning null leaves the
        /// stored time as it is.
        /// </summary>
        public DateTime? ReturnTimeDate
        {
            get
            {
                if (_returnTime != null)
                    return Helpers.TimeZoneHelper.GetDateFromTimeZone(_returnTime.ValueDateTime);
                else
                    return null;
            }
            set
            {
                if (_returnTime != null && value != null)
                    _returnTime.ValueDateTime = value.Value;
            }
        }

        /// <summary>
        /// Same rules as ReturnTimeDate: null only without a property, null assignments ignored,
        /// reads converted through TimeZoneHelper.
        /// </summary>
        public DateTime? AckTimeDate
        {
            get
            {
                if (_ackTime != null)
                    return Helpers.TimeZoneHelper.GetDateFromTimeZone(_ackTime.ValueDateTime);
                else
                    return null;
            }
            set
            {
                if (_ackTime != null && value != null)
                    _ackTime.ValueDateTime = value.Value;
            }
        }

		/// <summary>
		/// A missing priority property reads as 0, and writes to it are dropped.
		/// </summary>
		public int PriorityInt
		{
			get
			{
                if (_priority != null)
				    return _priority.ValueInt;
				else
					return 0;
			}
			set
			{
                if (_priority != null)
				    _priority.ValueInt = value;
			}
		}

		public string MessageString
		{
            get
            {
                if (_msg == null)
                    return string.Empty;

                // Outside runtime the message is shown as configured
                if (!ConfigSuite.RuntimeConfiguration.Program.IsRuntime)
                    return _msg.ValueString;

                // Replace changes every '#', not only the first, so one message can refer to its
                // own tag several times.
                string sMessageString = _msg.ValueString;
                
                // # refers to the alarm's own tag
                if (sMessageString.Contains("#"))
                    sMessageString = sMessageString.Replace("#", "@" + TagName + ".");

                // Change to Runtime "variables"
                if (sMessageString.Contains("@"))
                    sMessageString = Kernel.Tag.TagManager.ChangeTagsNameToValue(sMessageString);
                
                return sMessageString;
            }
            
            set
			{
                _msg.ValueString = value;
			}
		}

		/// <summary>
		/// Reads the stored integer as EnumAlarmState; without the property it reads as None and
		/// writes are ignored. The cast does not check that the integer is a defined member.
		/// </summary>
		public EnumAlarmState AlarmStateEnum
		{
			get
			{
				if (_alarmState != null)
					return (EnumAlarmState)_alarmState.ValueInt;
				else
                    return EnumAlarmState.None;
			}
			set
			{
                if (_alarmState != null)
					_alarmState.ValueInt = (int)value;
			}
		}

		/// <summary>
		/// Same as AlarmStateEnum but for the state before the last transition, which setAlarm
		/// checks to decide whether an acknowledged active alarm can be raised again.
		/// </summary>
		public EnumAlarmState LastAlarmStateEnum
		{
			get
			{
                if (_lastAlarmState != null)
					return (EnumAlarmState)_lastAlarmState.ValueInt;
				else
                    return EnumAlarmState.None;
			}
			set
			{
                if (_lastAlarmState != null)
					_lastAlarmState.ValueInt = (int)value;
			}
		}



        /// <summary>
        /// Visible only while the state is ActiveAck or ReturnedAck; in other states, or when
        /// nothing was set, it reads as an empty string. The stored text is kept and reappears once
        /// the alarm is acknowledged again.
        /// </summary>
        public string Commentary
        {
            get
            {
                if (m_sCommentary != null)
                {
                    if (AlarmStateEnum == EnumAlarmState.ActiveAck)
                        return m_sCommentary;
                    else if (AlarmStateEnum == EnumAlarmState.ReturnedAck)
                        return m_sCommentary;
                    else
                        return "";
                }
                else
                    return "";
            }
            set
            {
                m_sCommentary = value;
            }
        }

		#endregion

		#region AbstractAlarm Methods

        /// <summary>
        /// Number of params on SetParams and GetParams (by default 2 [message and priority]). Derived classes must overload this to expand the number and values
        /// </summary>
        internal virtual byte NumParams { get { return 2; } }

        /// <summary>
        /// Gets Parameters available on Alarm. Derived classes may override to declare more parameters
        /// </summary>
        internal virtual void GetParams(StringLine sl)
        {
            // The order must match SetParams and GetHeader: message first, then priority, giving
            // the NumParams (2) entries that derived classes extend after these.
            sl.Add(_msg.ValueString);
            sl.Add(_priority.ValueString);
        }

        /// <summary>
        /// Sets Parameters available on Alarm. Derived classes may override to declare more parameters
        /// </summary>
        internal virtual void SetParams(StringLine sl, int offSet)
        {
            // Reads the message at offSet and the priority at offSet + 1. With offSet 3, element 3
            // = "High level" and element 4 = "7", the message becomes "High level" and the
            // priority 7; if element 4 were "x", TryParse fails and the previous priority stays.
            int iPri;
            _msg.ValueString = sl.GetElement(offSet);
            if (int.TryParse(sl.GetElement(offSet + 1), out iPri))   _priority.ValueInt = iPri;
        }

        internal virtual void GetHeader(StringLine sl)
        {
            // Header columns in the same order as GetParams and SetParams write and read them.
            sl.Add(StringTable.AbstractAlarm_Header_Message);
            sl.Add(StringTable.AbstractAlarm_Header_Priority);
        }


		#region Constructors

		/// <summary>
		/// Default constructor
		/// </summary>
		public AbstractAlarm()
		{
		}

		/// <summary>
		/// Base constructor for tagalarms
		/// </summary>
		/// <param name="tag">Tag to which this alarm belongs</param>
		public AbstractAlarm (ITag tag)
		{
            // A null tag leaves every property null, so the typed wrappers return their defaults
            // (empty, 0, None, MinValue or null) until initProperties or updateAlarm runs.
            if (tag != null)
            {
                initProperties(tag);
            }
		}

		#endregion

		#region Init StagAndProperties

        /// <summary>
        /// Inicializes all tagproperties for this alarm, validing previous state (yet initialized)
        /// </summary>
        /// <param name="tag">Tag where to init properties in case of creation</param>
        public virtual void initProperties(ITag tag)
        {
            // Each property is created only if missing, so properties restored by deserialization
            // (priority, message, group) or created earlier keep their values. The type and number
            // pairs given to Init here match those used in updateAlarm.
            if (null == _priority)
            {
                _priority = new TagProperty(tag);
                _priority.Init(EnumTagType.Integer, 5);
            }

            if (null == _msg)
            {
                _msg = new TagProperty(tag);
                _msg.Init(EnumTagType.String, 4);
            }

            if (null == _group)
            {
                _group = new TagProperty(tag);
                _group.Init(EnumTagType.String, 12);
            }

            if (null == _alarmState)
            {
                _alarmState = new TagProperty(tag);
                _alarmState.Init(EnumTagType.Integer, 6);
            }

            if (null == _lastAlarmState)
            {
                _lastAlarmState = new TagProperty(tag);
                _lastAlarmState.Init(EnumTagType.Integer, 7);
            }

            if (null == _startTime)
            {
                _startTime = new TagProperty(tag);
                _startTime.Init(EnumTagType.DateTime, 9);
                _startTime.ValueDateTime = DateTime.MinValue;
            }

            if (null == _returnTime)
            {
                _returnTime = new TagProperty(tag);
                _returnTime.Init(EnumTagType.DateTime, 10);
                _returnTime.ValueDateTime = DateTime.MinValue;
            }

            if (null == _ackTime)
            {
                _ackTime = new TagProperty(tag);
                _ackTime.Init(EnumTagType.DateTime, 11);
                _ackTime.ValueDateTime = DateTime.MinValue;
            }

            // The handler is registered only when the ack property is created here, so calling
            // this method again does not add it twice.
            if (null == _ack)
            {
                _ack = new TagProperty(tag);
                _ack.Init(EnumTagType.Boolean, 8);
                _ack.RegisterOnChanging(new PropertyChangingHandler(AckChanged));
            }

            // Needs a non-null tag; name, value and description are copied once, and only the tag
            // value is replaced later, by transitions and acknowledges.
            m_sTagName = tag.AtomicName;
            m_sTagValue = tag.Value.Value.ToString();
            m_sTagDescription = tag.Description.Value.ToString();

            tag.IsPropertiesInitialized = true;
        }
		#endregion

		#region Set Tag
		/// <summary>
		/// Sets Tag to be parent of all TagProperties in alarm
		/// </summary>
		/// <param name="tag">parent tag for all tag properties</param>
		public virtual void SetTag (ITag tag)
		{
			// Only the three serialized properties are attached, and only when they have no tag
			// yet, so a property already bound to a tag keeps it.
			if(_priority != null && _priority.Tag == null)
				_priority.Tag = tag;
			
			if(_msg != null && _msg.Tag == null)
				_msg.Tag = tag;

			if(_group != null && _group.Tag == null)
				_group.Tag = tag;
		}
		#endregion

		#region Update Alarm

        /// <summary>
        /// Updates all properties in this alarm
        /// </summary>
        /// <param name="parentTag">Parent tag to which created properties are attached</param>
        /// <param name="isEnabled">True to create all properties, false to dispose them</param>
        protected void updateAlarm(ITag parentTag, bool isEnabled)
        {
            // Enabling creates any missing property and keeps existing ones; disabling disposes
            // each one and sets it to null, after which the wrappers return defaults. The type and
            // number pairs match those in initProperties.
            if (isEnabled)
            {
                // Props with enabled and disabled state
                if (_msg == null)
                {
                    _msg = new TagProperty(parentTag);
                    _msg.Init(EnumTagType.String, 4);
                }
            }
            else
            {
                // Props with enabled and disabled state
                if (_msg != null)
                {
                    _msg.Dispose();
                    _msg = null;
                }
            }

            if (isEnabled)
            {
                // Props with enabled and disabled state
                if (_priority == null)
                {
                    _priority = new TagProperty(parentTag);
                    _priority.Init(EnumTagType.Integer, 5);
                }
            }
            else
            {
                // Props with enabled and disabled state
                if (_priority != null)
                {
                    _priority.Dispose();
                    _priority = null;
                }
            }

            if (isEnabled)
            {
                // Props with enabled and disabled state
                if (_ack == null)
                {
                    _ack = new TagProperty(parentTag);
                    _ack.Init(EnumTagType.Boolean, 8);
                    _ack.RegisterOnChanging(new PropertyChangingHandler(AckChanged));
                }
            }
            else
            {
                // Props with enabled and disabled state
                if (_ack != null)
                {
                    _ack.Dispose();
                    _ack = null;
                }
            }

            if (isEnabled)
            {
                // Props with enabled and disabled state
                if (_startTime == null)
                {
                    _startTime = new TagProperty(parentTag);
                    _startTime.Init(EnumTagType.DateTime, 9);
                    _startTime.ValueDateTime = DateTime.MinValue;
                }
            }
            else
            {
                // Props with enabled and disabled state
                if (_startTime != null)
                {
                    _startTime.Dispose();
                    _startTime = null;
                }
            }

            if (isEnabled)
            {
                // Props with enabled and disabled state
                if (_returnTime == null)
                {
                    _returnTime = new TagProperty(parentTag);
                    _returnTime.Init(EnumTagType.DateTime, 10);
                    _returnTime.ValueDateTime = DateTime.MinValue;
                }
            }
            else
            {
                // Props with enabled and disabled state
                if (_returnTime != null)
                {
                    _returnTime.Dispose();
                    _returnTime = null;
                }
            }

            if (isEnabled)
            {
                // Props with enabled and disabled state
                if (_ackTime == null)
                {
                    _ackTime = new TagProperty(parentTag);
                    _ackTime.Init(EnumTagType.DateTime, 11);
                    _ackTime.ValueDateTime = DateTime.MinValue;
                }
            }
            else
            {
                // Props with enabled and disabled state
                if (_ackTime != null)
                {
                    _ackTime.Dispose();
                    _ackTime = null;
                }
            }

            if (isEnabled)
            {
                // Props with enabled and disabled state
                if (_alarmState == null)
                {
                    _alarmState = new TagProperty(parentTag);
                    _alarmState.Init(EnumTagType.Integer, 6);
                }
            }
            else
            {
                // Props with enabled and disabled state
                if (_alarmState != null)
                {
                    _alarmState.Dispose();
                    _alarmState = null;
                }
            }

            if (isEnabled)
            {
                // Props with enabled and disabled state
                if (_lastAlarmState == null)
                {
                    _lastAlarmState = new TagProperty(parentTag);
                    _lastAlarmState.Init(EnumTagType.Integer, 7);
                }
            }
            else
            {
                // Props with enabled and disabled state
                if (_lastAlarmState != null)
                {
                    _lastAlarmState.Dispose();
                    _lastAlarmState = null;
                }
            }

            if (isEnabled)
            {
                // Props with enabled and disabled state
                if (_group == null)
                {
                    _group = new TagProperty(parentTag);
                    _group.Init(EnumTagType.String, 12);
                }

                // Every enabling call resets the current state to the integer 0, even when the
                // properties already existed.
                _alarmState.ValueInt = 0;
            }
            else
            {
                // Props with enabled and disabled state
                if (_group != null)
                {
                    _group.Dispose();
                    _group = null;
                }
            }
        }

        /// <summary>
        /// Acknowledges first, then stores the owning tag's current value in TagValue when the
        /// sender's Tag is an ITag. It always returns true.
        /// </summary>
        protected virtual bool AckChanged (ITagProperty sender, int index, object newValue)
		{
            doAck();

            ITag tag = sender.Tag as ITag;

            if (tag != null)
            {
                TagValue = tag.Value.ValueString;
            }

			return true;
		}

        /// <summary>
        /// Makes the alarm go to its acknowledged state if it's active or returned unacknowledged
        /// </summary>
        public virtual void doAck()
        {
            // Active becomes ActiveAck, with AckTime set to now and LastAlarmState set to Active.
            // ReturnedUnack becomes ReturnedAck without touching AckTime or LastAlarmState. Any
            // other state is left unchanged, so a repeated acknowledge does nothing.
            if (AlarmState != null)
            {
                if (AlarmState.ValueInt == (int)EnumAlarmState.Active)
                {
                    TagManager.ForceUpdateClient = true;

                    AckTime.ValueDateTime = DateTime.Now;
                    LastAlarmState.ValueInt = AlarmState.ValueInt;

                    AlarmState.ValueInt = (int)EnumAlarmState.ActiveAck;

                    TagManager.ForceUpdateClient = false;
                }
                else
                    if (AlarmState.ValueInt == (int)EnumAlarmState.ReturnedUnack)
                    {
                        AlarmState.ValueInt = (int)EnumAlarmState.ReturnedAck;

                        TagManager.ForceUpdateClient = false;
                    }
            }
        }

        protected virtual void setAlarm(bool active, string value = null)
        {
            // With active true, any state other than Active goes to Active through
            // SetAlarmPropsActive, except ActiveAck whose previous state is not ReturnedUnack,
            // which stays. For example, an alarm that is Active, is acknowledged (ActiveAck, last
            // Active) and then reports true again does not change. Needs AlarmState and
            // LastAlarmState to exist.
            if (active)
            {
                // An acknowledged active alarm is only raised again after it had returned unacknowledged
                if (AlarmState.ValueInt == (int)EnumAlarmState.ActiveAck && LastAlarmState.ValueInt != (int)EnumAlarmState.ReturnedUnack)
                    return;

                if (AlarmState.ValueInt != (int)EnumAlarmState.Active)
                {
                    SetAlarmPropsActive(value);
                }
            }
            else
            {
                // Other states if alarm is off
                if (AlarmState.ValueInt == (int)EnumAlarmState.Active)
                {
                    // An unacknowledged active alarm returns as ReturnedUnack and an acknowledged
                    // one as ReturnedAck; returned states stay as they are.
                    SetAlarmPropsReturned(EnumAlarmState.ReturnedUnack, value);
                }
                else if (AlarmState.ValueInt == (int)EnumAlarmState.ActiveAck)
                {
                    SetAlarmPropsReturned(EnumAlarmState.ReturnedAck, value);
                }
            }
        }

        protected virtual void SetAlarmPropsActive(string value = null)
        {
            // A new cycle sets the start time to now and clears the return and ack times to
            // MinValue before the state changes. LastAlarmState receives the outgoing state, and
            // TagValue is replaced even when value is null.
            if (AlarmState.ValueInt != (int)EnumAlarmState.Active)
		    {
                StartTime.ValueDateTime = DateTime.Now;

                ReturnTime.ValueDateTime = DateTime.MinValue;

                AckTime.ValueDateTime = DateTime.MinValue;

                LastAlarmState.ValueInt = AlarmState.ValueInt;
                AlarmState.ValueInt = (int)EnumAlarmState.Active;

                TagValue = value;
            }
        }

        protected virtual void SetAlarmPropsReturned(EnumAlarmState eState, string value = null)
        {
                // Stamps the return time only when the state actually changes, so repeated calls
                // with the same target state keep the first return time; LastAlarmState receives
                // the outgoing state.
                if (AlarmState.ValueInt != (int)eState)
                {
                    ReturnTime.ValueDateTime = DateTime.Now;
                    LastAlarmState.ValueInt = AlarmState.ValueInt;
                    AlarmState.ValueInt = (int)eState;

                    TagValue = value;
                }
		}

		#endregion

        #region Clone and Serialization Events

        /// <summary>
        /// Virtual method to clone this alarm and attach it to a tag
        /// </summary>
        /// <param name="tag">Tag's owner of this alarm</param>
        /// <returns>Cloned alarm object attached to tag in parameter</returns>
        public virtual object Clone(object tag)
        {
            // Clone() gives a new blank instance, and each non-null property is then cloned onto
            // the given tag; name, value, description, commentary and alarm type are not copied
            // here.
            AbstractAlarm newSuperAlarm = (AbstractAlarm)this.Clone();

            if (newSuperAlarm != null)
            {
                if (_priority != null)
                    newSuperAlarm._priority = _priority.Clone(tag) as TagProperty;
                if (_msg != null)
                    newSuperAlarm._msg = _msg.Clone(tag) as TagProperty;

                if (_group != null)
                    newSuperAlarm._group = _group.Clone(tag) as TagProperty;

                if (_ack != null)
                {
                    // The cloned ack property gets the new alarm's AckChanged, so writing it
                    // acknowledges the clone's state rather than this alarm's.
                    newSuperAlarm._ack = _ack.Clone(tag) as TagProperty;
                    if (newSuperAlarm._ack != null)
                        newSuperAlarm._ack.RegisterOnChanging(new PropertyChangingHandler(newSuperAlarm.AckChanged));
                }

                if (_alarmState != null)
                    newSuperAlarm._alarmState = _alarmState.Clone(tag) as TagProperty;
                if (_lastAlarmState != null)
                    newSuperAlarm._lastAlarmState = _lastAlarmState.Clone(tag) as TagProperty;

                if (_startTime != null)
                    newSuperAlarm._startTime = _startTime.Clone(tag) as TagProperty;

                if (_returnTime != null)
                    newSuperAlarm._returnTime = _returnTime.Clone(tag) as TagProperty;

                if (_ackTime != null)
                    newSuperAlarm._ackTime = _ackTime.Clone(tag) as TagProperty;
            }

            return newSuperAlarm;
        }

        /// <summary>
        /// Virtual method to clone this alarm
        /// </summary>
        /// <returns>Cloned alarm object</returns>
        public virtual object Clone()
        {
            // Creates an instance of the runtime type through its parameterless constructor, so
            // each derived alarm needs one; no field values are copied.
            return Activator.CreateInstance(GetType());
        }

        /// <summary>
        /// Event to call after deserialization
        /// </summary>
        [OnDeserialized]
        protected virtual void Deserialized(StreamingContext context)
        {
        }

        /// <summary>
        /// Event to call before serialization
        /// </summary>
        [OnSerializing]
        protected virtual void Serializing(StreamingContext context)
        {
        }



        public void SetParentTag(string ParentName)
        {
            // Each call adds another prefix: "Pump1" with parent "Area" becomes "Area.Pump1", and
            // a second call with "Plant" gives "Plant.Area.Pump1".
            m_sTagName = ParentName + "." + m_sTagName;
        }

        #endregion

        #region Alarm Events

        #region Changed
        private PropertyChangedAlarmHandler m_changed;

        /// <summary>
        /// Event that is executed when content of any property of this alarm change
        /// </summary>
        public event PropertyChangedAlarmHandler Changed
        {
            // Lock-free add: the handler is combined with the current list and the result is
            // published with CompareExchange. The loop retries if another thread replaced
            // m_changed between the read and the exchange, so no concurrent subscription is lost.
            add
            {
                PropertyChangedAlarmHandler checking = m_changed, original;

                do
                {
                    original = checking;
                    PropertyChangedAlarmHandler newValue = (PropertyChangedAlarmHandler)Delegate.Combine(original, value);
                    checking = System.Threading.Interlocked.CompareExchange(ref m_changed, newValue, original);
                }
                while ((object)checking != (object)original);
            }
            // Same retry loop as add, using Delegate.Remove.
            remove
            {
                PropertyChangedAlarmHandler checking = m_changed, original;

                do
                {
                    original = checking;
                    PropertyChangedAlarmHandler newValue = (PropertyChangedAlarmHandler)Delegate.Remove(original, value);
                    checking = System.Threading.Interlocked.CompareExchange(ref m_changed, newValue, original);
                }
                while ((object)checking != (object)original);
            }
        }

        /// <summary>
        /// Register a method to be called when alarm is changed
        /// </summary>
        /// <param name="handler">Virtual method to execute when event is raised</param>
        public void RegisterOnChanged(PropertyChangedAlarmHandler handler)
        {
            // Earlier registrations of the same method are removed before adding, so calling this
            // repeatedly leaves one entry for that method.
            if (m_changed != null)
                UnregisterOnChanged(handler);

            Changed += handler;
        }

        /// <summary>
        /// Remove the virtual method to be called when alarm is changed
        /// </summary>
        /// <param name="handler">Virtual method registered to unregister</param>
        public void UnregisterOnChanged(PropertyChangedAlarmHandler handler)
        {
            if (m_changed != null)
            {
                int iCount = 0;

                // GetInvocationList returns a snapshot array, so removing entries from the event
                // inside the loop does not change what is iterated.
                Delegate[] dels = m_changed.GetInvocationList();

                while (iCount < dels.Length)
                {
                    Delegate del = dels[iCount];

                    // Matching uses Method only, not the target object, so a delegate for the same
                    // method on another instance is removed as well.
                    if (del.Method == handler.Method)
                    {
                        Changed -= (PropertyChangedAlarmHandler)del;
                    }
                    iCount++;
                }
            }
        }
        #endregion

        #endregion

        #endregion

        #region Dispose

        /// <summary>
        /// Release all resources
        /// </summary>
        public void Dispose()
        {
            // Cleanup
            Dispose(true);
            
            // This object will be cleaned up by the Dispose method.
            // Therefore, you should call GC.SupressFinalize to
            // take this object off the finalization queue
            // and prevent finalization code for this object
            // from executing a second time.
            GC.SuppressFinalize(this);
        } 


        /// <summary>
        /// Release all resources
        /// </summary>
        /// <param name="disposing">True to release managed resources</param>
        public virtual void Dispose(bool disposing)
        {
            // Only dispose if this is the first time it's called
            if (!m_isDisposed)
            {
                // If disposing equals true, dispose all managed 
                // and unmanaged resources.
                if (disposing)
                {
                    // Subscribers are dropped first, so the alarm no longer references any handler
                    // after disposal.
                    if (m_changed != null)
                    {
                        m_changed = null;
                    }

                    // Each owned property is disposed and set to null, so the wrappers fall back
                    // to their defaults.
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
                        // The ack handler is unregistered with a new delegate built from
                        // AckChanged before the property itself is disposed.
                        _ack.UnregisterOnChanging(new PropertyChangingHandler(AckChanged));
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

                    // The copied tag strings are cleared as well, so TagName and TagValue read as
                    // null afterwards.
                    m_sTagName = null;
                    m_sTagValue = null;
                    m_sTagDescription = null;


                }
            }
            // Set whether disposing is true or false, so a later call with true after one with
            // false releases nothing.
            m_isDisposed = true;
        } 
        #endregion

        #endregion

	}

}
