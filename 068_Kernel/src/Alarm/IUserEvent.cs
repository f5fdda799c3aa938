using ConfigSuite.AttributeHelper;
using Kernel.Tag;
using System;
using System.ComponentModel;

namespace Kernel.Alarm
{
    /// <summary>
    /// Shares Priority, Message and Group with IAlarm, each as a tag property with a typed
    /// counterpart. It does not derive from IAlarm. It has one EventTime instead of start, return
    /// and ack times, and it has no acknowledgment.
    /// </summary>
    public interface IUserEvent : IDisposable
    {
        /// <summary>
        /// Event Time of the Alarm
        /// </summary>
        [AttributeDescription("Description_IUserEvent_EventTime")]
        [AttributeDisplayName("DisplayName_IUserEvent_EventTime")]
        [Browsable(true)]
        DateTime EventTime { get; set; }

        /// <summary>
        /// Priority of the event
        /// </summary>
        [AttributeDescription("Description_Priority")]
        [AttributeDisplayName("DisplayName_Priority")]
        [Browsable(true)]
        ITagProperty Priority { get; }

        /// <summary>
        /// Priority of the event as int
        /// </summary>
        [Browsable(false)]
        int PriorityInt { get; set; }

        /// <summary>
        /// Message of the event
        /// </summary>
        [AttributeDisplayName("DisplayName_Message")]
        [AttributeDescription("Description_Message")]
        [Browsable(true)]
        ITagProperty Message { get; }

        /// <summary>
        /// Message of the event as string
        /// </summary>
        [Browsable(false)]
        string MessageString { get; set; }

        /// <summary>
        /// Group, an user defined name
        /// </summary>
        [Browsable(true)]
        [AttributeDisplayName("DisplayName_IAlarm_Group")]
        [AttributeDescription("Description_IAlarm_Group")]
        ITagProperty Group { get; }

        /// <summary>
        /// Group of the event as string
        /// </summary>
        [Browsable(false)]
        string GroupString { get; set; }
    }
}
