using ConfigSuite.AttributeHelper;
using Kernel.Tag;
using System;
using System.ComponentModel;

namespace Kernel.Alarm
{
    /// <summary>
    /// The state of the alarm enumerator
    /// </summary>
    public enum AlarmEnumeratorStates
    {
        /// <summary>
        /// Enumerator with alarms.
        /// </summary>
        Active = 0,

        /// <summary>
        /// Alarm just normalized.
        /// </summary>
        Normal = 1
    }

    /// <summary>
    /// Flags of the configuration of the alarm
    /// </summary>
    [Flags()]
    public enum AlarmFields
    {
        /// <summary>
        /// no alarm is configured 
        /// </summary>
        None = 0x00,

        /// <summary>
        /// lolo active field
        /// </summary>
        LoLo = 0x01,

        /// <summary>
        /// lo active field
        /// </summary>
        Lo = 0x02,

        /// <summary>
        /// hi active field
        /// </summary>
        Hi = 0x04,

        /// <summary>
        /// hihi active field
        /// </summary>
        HiHi = 0x08,

        /// <summary>
        /// deviation active field
        /// </summary>
        Deviation = 0x10,

        /// <summary>
        /// freeze active field
        /// </summary>
        Freeze = 0x20,

        /// <summary>
        /// watchdog (timeout) active field
        /// </summary>
        WatchDog = 0x40,

        /// <summary>
        /// true active field
        /// </summary>
        True = 0x80,

        /// <summary>
        /// false active field
        /// </summary>
        False = 0x100,

        /// <summary>
        /// enumeration active field
        /// </summary>
        Enumeration = 0x200
    }

    /// <summary>
    /// Explicit values fix each state's integer. None is 0, which is also the value of an unset
    /// field, so an alarm that was never set reads as None.
    /// </summary>
    public enum EnumAlarmState
    {
        None = 0,
        ActiveUnack = 1,
        ReturnedUnack = 2,
        ActiveAck = 3,
        ReturnedAck = 4
    }

    /// <summary>
    /// Disabled is 0, so an unset field reads as Disabled.
    /// </summary>
    public enum BooleanAlarmType {
        Disabled = 0,
        True = 1,
        False = 2
    }

    /// <summary>
    /// Alarm definition.
    /// </summary>
    public interface IAlarm : ICloneable, IDisposable
    {
        #region Members

        /// <summary>
        /// Start Time of the Alarm
        /// </summary>
        [AttributeDisplayName("DisplayName_IAlarm_StartTime")]
        [AttributeDescription("Description_IAlarm_StartTime")]
        [Browsable(true)]
        ITagProperty StartTime { get; }

        /// <summary>
        /// Start Time of the Alarm as DateTime
        /// </summary>
        [Browsable(false)]
        DateTime StartTimeDate { get; set; }

        /// <summary>
        /// Return Time of the Alarm
        /// </summary>
        [Browsable(true)]
        [AttributeDescription("Description_IAlarm_ReturnTime")]
        [AttributeDisplayName("DisplayName_IAlarm_ReturnTime")]
        ITagProperty ReturnTime { get; }

        /// <summary>
        /// Return Time of the Alarm as DateTime
        /// </summary>
        [Browsable(false)]
        DateTime? ReturnTimeDate { get; set; }

        /// <summary>
        /// Ack Time of the Alarm
        /// </summary>
        [Browsable(true)]
        [AttributeDescription("Description_IAlarm_AckTime")]
        [AttributeDisplayName("DisplayName_IAlarm_AckTime")]
        ITagProperty AckTime { get; }

        /// <summary>
        /// Ack Time of the Alarm as DateTime
        /// </summary>
        [Browsable(false)]
        DateTime? AckTimeDate { get; set; }

        /// <summary>
        /// Alarm type
        /// </summary>
        [AttributeDescription("Description_IAlarm_Type")]
        [Browsable(true)]
        [AttributeDisplayName("DisplayName_IAlarm_Type")]
        string Type
        {
            get;
        }

        /// <summary>
        /// Priority of the alarm
        /// </summary>
        [AttributeDescription("Description_Priority")]
        [AttributeDisplayName("DisplayName_Priority")]
        [Browsable(true)]
        ITagProperty Priority { get; }

        /// <summary>
        /// Priority of the Alarm as int
        /// </summary>
        [Browsable(false)]
        int PriorityInt { get; set; }

        /// <summary>
        /// Message of the alarm
        /// </summary>
        [AttributeDescription("Description_Message")]
        [AttributeDisplayName("DisplayName_Message")]
        [Browsable(true)]
        ITagProperty Message { get; }

        /// <summary>
        /// Message of the alarm as string.
        /// </summary>
        [Browsable(false)]
        string MessageString { get; set; }

        /// <summary>
        /// Group, an user defined name
        /// </summary>
        [AttributeDisplayName("DisplayName_IAlarm_Group")]
        [AttributeDescription("Description_IAlarm_Group")]
        [Browsable(true)]
        ITagProperty Group { get; }

        /// <summary>
        /// Group of the Alarm as string
        /// </summary>
        [Browsable(false)]
        string GroupString { get; set; }

        /// <summary>
        /// Gets a value indicating if the alarm is acknowledged
        /// </summary>
        [Browsable(false)]
        ITagProperty Ack { get; }

        /// <summary>
        /// Takes no input and returns nothing, so any result must show through the state properties
        /// or the registered changed handlers.
        /// </summary>
        [Browsable(false)]
        void Check();

        /// <summary>
        /// Alarm state of the alarm, it can be Active if the alarm is activated or Normal when returns to normality
        /// </summary>
        [Browsable(false)]
        ITagProperty AlarmState { get; }

        /// <summary>
        /// Typed value behind AlarmState, paired the same way as StartTime and StartTimeDate. It is
        /// hidden from the property grid.
        /// </summary>
        [Browsable(false)]
        EnumAlarmState AlarmStateEnum { get; set; }

        /// <summary>
        /// Tag property counterpart of LastAlarmStateEnum.
        /// </summary>
        [Browsable(false)]
        ITagProperty LastAlarmState { get; }

        /// <summary>
        /// Uses the same EnumAlarmState values as AlarmStateEnum, so the two can be compared
        /// directly.
        /// </summary>
        [Browsable(false)]
        EnumAlarmState LastAlarmStateEnum { get; set; }

        /// <summary>
        /// The tag name of the alarm, only for data retrieve
        /// </summary>
        [AttributeDisplayName("DisplayName_IAlarm_TagName")]
        [AttributeDescription("Description_IAlarm_TagName")]
        [Browsable(true)]
        string TagName { get; }
        
        /// <summary>
        /// The tag description of the alarm, only for data retrieve
        /// </summary>
        [AttributeDisplayName("DisplayName_IAlarm_TagDescription")]
        [AttributeDescription("Description_IAlarm_TagDescription")]
        [Browsable(true)]
        string TagDescription { get; }
        
        /// <summary>
        /// The tag value of the alarm, only for data retrieve
        /// </summary>
        [AttributeDisplayName("DisplayName_IAlarm_TagValue")]
        [AttributeDescription("Description_IAlarm_TagValue")]
        [Browsable(true)]
        string TagValue { get; set; }

        /// <summary>
        /// Alarm flags fields of the alarm
        /// </summary>
        [Browsable(false)]
        AlarmFields AlarmType { get; set; }
        
        /// <summary>
        /// Alarm commentary, an user defined name
        /// </summary>
        [AttributeDisplayName("DisplayName_IAlarm_Commentary")]
        [Browsable(true)]
        string Commentary { get; set; }

        #endregion
        /// <summary>
        /// The tag is passed here because an interface cannot declare a constructor to receive it.
        /// </summary>
        void initProperties(ITag tag);

        /// <summary>
        /// delegate called when alarm has a change.
        /// </summary>
        /// <param name="handler">For the handle</param>
        void RegisterOnChanged(PropertyChangedAlarmHandler handler);

        /// <summary>
        /// delegate called when alarm is disposed.
        /// </summary>
        /// <param name="handler">For the handle</param>
        void UnregisterOnChanged(PropertyChangedAlarmHandler handler);

        /// <summary>
        /// Takes no user or time argument, so any time stored in AckTimeDate has to come from the
        /// implementation itself.
        /// </summary>
        void doAck();

    }

    /// <summary>
    /// delegate that handles changed on alarm
    /// </summary>
    /// <param name="alarm">alarm that must be saves on alarmhistory</param>
    /// <param name="type">type of alarm that must be saves on alarmhistory</param>
    /// <param name="newValue">the new value of alarm that must be saved on alarmhistory</param>
    /// <returns></returns>
    public delegate bool PropertyChangedAlarmHandler(AbstractAlarm alarm, string type, object newValue);
}
