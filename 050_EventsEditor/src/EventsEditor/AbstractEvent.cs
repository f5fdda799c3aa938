/*
 * Defines the shared data of an event in the events editor and a factory that builds the concrete
 * event kinds. AbstractEvent holds the serializable settings common to all events: alias, enable
 * flag, action choice, dead band, expression text and parsed logic, service and id. Subclasses
 * supply the type and may supply an editor reference. EventFactory turns either an EnumEventType
 * or one of the localized combo labels into a new event. Its static lists return those same
 * labels, so a choice made in a combo box can be passed straight back to Create(string).
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Xml.Serialization;
using System.Diagnostics;
using ConfigSuite.Internationalization;
using WPFHelpers;
using Kernel.Messages;
using Kernel.Logic;

namespace EventsEditor
{
    #region AbstractEvent
    /// <summary>
    /// Only fields marked DataMember are written by the data contract serializer; triggerValue,
    /// triggerAction and disposed are left out and start at their defaults after deserialization.
    /// </summary>
    [DataContract(Name = "AbstractEvent", Namespace = "EventsEditor")]
    public abstract class AbstractEvent : EventsEditor.IEvent, ITypeString, Kernel.Tag.IReferencedObject, System.IDisposable
    {
        public abstract EnumEventType Type { get; }

        /// <summary>
        /// Implemented per subclass alongside Type; the text form is what ITypeString consumers
        /// read.
        /// </summary>
        public abstract string StringType { get; }

        public string Alias
        {
            get { return alias; }
            set { alias = value; }
        }

        public string Enable
        {
            get { return enable; }
            set { enable = value; }
        }

        public int ActionTypeIndex
        {
            get { return actionTypeIndex; }
            set { actionTypeIndex = value; }
        }

        public string ActionType
        {
            get { return actionType; }
            set { actionType = value; }
        }

        public double DeadBand
        {
            get { return deadBand; }
            set { deadBand = value; }
        }

        public double OldTriggerValue
        {
            get { return oldTriggerValue; }
            set { oldTriggerValue = value; }
        }

        public string Expression
        {
            get { return expression; }
            set { expression = value; }
        }

        public Kernel.Logic.ILogicalUnit LogicalExpression
        {
            get { return logicalExpression; }
            set { logicalExpression = value; }
        }

        public string ErrorMessageExpression
        {
            get { return errorMessageExpression; }
            set { errorMessageExpression = value; }
        }

        public bool HasErrorExpression
        {
            get { return hasErrorExpression; }
            set { hasErrorExpression = value; }
        }

        public string Service
        {
            get { return service; }
            set { service = value; }
        }

        public System.Guid Id
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// Never returns null: an unset or disposed value reads as an empty string, so callers can
        /// use string methods on it without a null check.
        /// </summary>
        public string TriggerValue
        {
            get { return triggerValue == null ? "" : triggerValue; }
            set { triggerValue = value; }
        }

        public string TriggerAction
        {
            get { return triggerAction; }
            set { triggerAction = value; }
        }

        /// <summary>
        /// The base returns null, so an event kind that does not override this has no editor
        /// reference.
        /// </summary>
        public virtual EditorReference GetEditorReference()
        {
            return null;
        }

        /// <summary>
        /// Calls the protected overload with true and then suppresses finalization, following the
        /// standard dispose pattern.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The disposed flag makes repeated calls do nothing. With disposing true, the listed
        /// string fields are set to null and the id to Guid.Empty; afterwards TriggerValue reads as
        /// "".
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposed)
            {
                return;
            }
            if (disposing)
            {
                enable = null;
                expression = null;
                errorMessageExpression = null;
                service = null;
                id = Guid.Empty;
                actionType = null;
                alias = null;
                triggerAction = null;
                triggerValue = null;
            }
            disposed = true;
        }

        /// <summary>
        /// actionTypeIndex starts at -1 instead of the default 0. The data contract serializer does
        /// not run constructors, so a deserialized event takes the stored value, or 0 if the member
        /// is absent.
        /// </summary>
        protected AbstractEvent()
        {
            actionTypeIndex = -1;

        }

        [DataMember(Name = "Alias")]
        private string alias;

        [DataMember(Name = "Enable"), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string enable;

        [DataMember(Name = "ActionTypeIndex"), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int actionTypeIndex;

        [DataMember(Name = "ActionType"), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string actionType;

        [DataMember(Name = "DeadBand")]
        private double deadBand;

        [DataMember(Name = "OldTriggerValue")]
        private double oldTriggerValue;

        [DataMember(Name = "Expression"), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string expression;

        [DataMember(Name = "LogicalExpression"), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ILogicalUnit logicalExpression;

        [DataMember(Name = "ErrorMessageExpression"), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string errorMessageExpression;

        [DataMember(Name = "HasErrorExpression"), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool hasErrorExpression;

        [DataMember(Name = "Service"), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string service;

        /// <summary>
        /// Serialized under the name "Guid", not "Id"; stored data has to use that key.
        /// </summary>
        [DataMember(Name = "Guid"), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private System.Guid id;

        private string triggerValue;

        private string triggerAction;

        private bool disposed;
    }

    #endregion
    #region EventFactory
    public class EventFactory
    {
        /// <summary>
        /// Each of the four known kinds yields a new instance from EventKernel; any other value,
        /// such as EnumEventType.None, falls through and returns null.
        /// </summary>
        public IEvent Create(EnumEventType type)
        {
            switch (type)
            {
                case EnumEventType.Trigger:
                    return new EventKernel.EventTagTrigger();
                case EnumEventType.Condition:
                    return new EventKernel.EventCondition();
                case EnumEventType.Calendar:
                    return new EventKernel.EventCalendar();
                case EnumEventType.Interval:
                    return new EventKernel.EventInterval();
            }
            return null;
        }

        /// <summary>
        /// Unrecognized text parses to None, so this also returns null for any string that matches
        /// no label.
        /// </summary>
        public object Create(string type)
        {
            return Create(ParseEventType(type));
        }

        /// <summary>
        /// Uses a case-insensitive, culture-sensitive comparison against the current localized
        /// labels. Text that differs from a label only in letter case still matches that label,
        /// while any other text returns None.
        /// </summary>
        private EnumEventType ParseEventType(string e)
        {
            if (string.Compare(e, StringTable.ListEvent_ComboTrigger, true) == 0)
            {
                return EnumEventType.Trigger;
            }
            if (string.Compare(e, StringTable.ListEvent_ComboCondition, true) == 0)
            {
                return EnumEventType.Condition;
            }
            if (string.Compare(e, StringTable.ListEvent_ComboCalendar, true) == 0)
            {
                return EnumEventType.Calendar;
            }
            if (string.Compare(e, StringTable.ListEvent_ComboInterval, true) == 0)
            {
                return EnumEventType.Interval;
            }
            return EnumEventType.None;
        }

        /// <summary>
        /// A new list is built on each read, so callers may change it freely. Its order and entries
        /// match the labels checked in ParseEventType, so every item parses back to its event type.
        /// </summary>
        public static System.Collections.Generic.IList<string> EventTypes
        {
            get
            {
                List<string> list = new List<string>();
                list.Add(StringTable.ListEvent_ComboTrigger);
                list.Add(StringTable.ListEvent_ComboCondition);
                list.Add(StringTable.ListEvent_ComboCalendar);
                list.Add(StringTable.ListEvent_ComboInterval);
                return list;
            }
        }

        /// <summary>
        /// Returns the two action labels, expressions first and services second, as a new list each
        /// time.
        /// </summary>
        public static System.Collections.Generic.IList<string> ActionTypes
        {
            get
            {
                List<string> list = new List<string>();
                list.Add(StringTable.ListEvent_ComboExpressions);
                list.Add(StringTable.ListEvent_ComboServices);
                return list;
            }
        }
    }
    #endregion
}
