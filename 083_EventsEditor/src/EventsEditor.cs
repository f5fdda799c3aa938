/*
 * Provides a serializable base for event records and a factory that builds a concrete event from
 * an event-type enum or from its localized label. AbstractEvent holds the event's settings, such
 * as alias, enable text, action choice, expressions, service, id and dead band, and the data
 * contract serializer persists them under their DataMember names. The trigger value and the
 * resulting action are kept in memory only. Subclasses supply Type and StringType. EventFactory's
 * string overload maps a label back to the enum through the same StringTable entries that
 * EventTypes lists, then hands it to the enum overload.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.Serialization;
using ConfigSuite.Internationalization;
using Kernel.Logic;
using Kernel.Messages;
using Kernel.Tag;

namespace EventsEditor
{
    [DataContract(Name = "AbstractEvent", Namespace = "EventsEditor")]
    public abstract class AbstractEvent : IEvent, ITypeString, IReferencedObject, IDisposable
    {
        #region member variables
        /// <summary>
        /// m_DataCopy and m_ResultAction carry no DataMember attribute, so they are not written out
        /// and come back null after deserialization.
        /// </summary>
        private string m_DataCopy;
        private string m_ResultAction;
        [DataMember(Name = "ActionTypeIndex")]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int m_ActionTypeIndex;
        [DataMember(Name = "ActionType")]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_ActionType;
        [DataMember(Name = "Enable")]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_Enable;
        [DataMember(Name = "Expression")]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_Expression;
        [DataMember(Name = "LogicalExpression")]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ILogicalUnit m_LogicalExpression;
        [DataMember(Name = "ErrorMessageExpression")]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_ErrorMessageExpression;
        [DataMember(Name = "HasErrorExpression")]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool m_HasErrorExpression;
        [DataMember(Name = "Service")]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_Service;
        [DataMember(Name = "Guid")]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Guid m_Id;
        [DataMember(Name = "Alias")]
        private string m_Alias;
        [DataMember(Name = "DeadBand")]
        private double m_DeadBand;
        [DataMember(Name = "OldTriggerValue")]
        private double m_OldTriggerValue;
        /// <summary>
        /// Not serialized; it only stops Dispose(bool) from clearing the fields a second time.
        /// </summary>
        private bool m_Disposed;
        #endregion

        #region Ctor
        /// <summary>
        /// The -1 below applies only to instances created with new. The data contract serializer
        /// does not run constructors, so a deserialized event takes the stored ActionTypeIndex
        /// instead.
        /// </summary>
        protected AbstractEvent()
        {
            
            // The -1 marks an event with no action chosen yet, since it can never be a list
            // position.
            m_ActionTypeIndex = -1;
        }
        #endregion

        #region interface IEvent
        public abstract EnumEventType Type { get; }
        #endregion

        #region interface ITypeString
        public abstract string StringType { get; }
        #endregion

        #region interface IEvent
        public string Alias
        {
            get
            {
                return m_Alias;
            }
            set
            {
                m_Alias = value;
            }
        }
        public string Enable
        {
            get
            {
                return m_Enable;
            }
            set
            {
                m_Enable = value;
            }
        }
        public int ActionTypeIndex
        {
            get
            {
                return m_ActionTypeIndex;
            }
            set
            {
                m_ActionTypeIndex = value;
            }
        }
        public string ActionType
        {
            get
            {
                return m_ActionType;
            }
            set
            {
                m_ActionType = value;
            }
        }
        /// <summary>
        /// The dead band and the last trigger value are stored and returned unchanged; this class
        /// does no arithmetic with them.
        /// </summary>
        public double DeadBand
        {
            get
            {
                return m_DeadBand;
            }
            set
            {
                m_DeadBand = value;
            }
        }
        public double OldTriggerValue
        {
            get
            {
                return m_OldTriggerValue;
            }
            set
            {
                m_OldTriggerValue = value;
            }
        }


        public string Expression
        {
            get
            {
                return m_Expression;
            }
            set
            {
                m_Expression = value;
            }
        }
        public ILogicalUnit LogicalExpression
        {
            get
            {
                return m_LogicalExpression;
            }
            set
            {
                m_LogicalExpression = value;
            }
        }
        public string ErrorMessageExpression
        {
            get
            {
                return m_ErrorMessageExpression;
            }
            set
            {
                m_ErrorMessageExpression = value;
            }
        }
        public bool HasErrorExpression
        {
            get
            {
                return m_HasErrorExpression;
            }
            set
            {
                m_HasErrorExpression = value;
            }
        }
        public string Service
        {
            get
            {
                return m_Service;
            }
            set
            {
                m_Service = value;
            }
        }
        public Guid Id
        {
            get
            {
                return m_Id;
            }
            set
            {
                m_Id = value;
            }
        }
        /// <summary>
        /// The getter turns a null backing field into an empty string. Callers therefore never get
        /// null here, even before a value is set or after Dispose. TriggerAction below has no such
        /// fallback.
        /// </summary>
        public string TriggerValue
        {
            get
            {
                return m_DataCopy ?? "";
            }
            set
            {
                m_DataCopy = value;
            }
        }

        public string TriggerAction
        {
            get
            {
                return m_ResultAction;
            }
            set
            {
                m_ResultAction = value;
            }
        }
        /// <summary>
        /// The base returns null, so callers must check for null unless a subclass overrides this.
        /// </summary>
        public virtual EditorReference GetEditorReference()
        {
            return null;
        }
        #endregion

        #region IDisposable
        /// <summary>
        /// This is the usual dispose pattern: clear the state once, then tell the GC that no
        /// finalizer needs to run for this object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Only m_ResultAction depends on disposing. The other strings and the Id are reset even
        /// when this is called with false. LogicalExpression, ActionTypeIndex, HasErrorExpression,
        /// DeadBand and OldTriggerValue keep their values.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!m_Disposed)
            {
                if (disposing)
                {
                    m_ResultAction = null;
                }
                ActionType = null;
                ErrorMessageExpression = null;
                m_DataCopy = null;
                Enable = null;
                Service = null;
                Alias = null;
                Expression = null;
                Id = Guid.Empty;
                // The flag is set last, so a later Dispose call does nothing.
                m_Disposed = true;
            }
        }
        #endregion
    }

    /// <summary>
    /// Builds events either from the enum or from the combo-box texts that EventTypes supplies.
    /// </summary>
    public class EventFactory {
        /// <summary>
        /// Any value without a case, EnumEventType.None included, yields null rather than an
        /// exception.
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
                default:
                    return null;
            }
        }
        /// <summary>
        /// The return type is object, although the result is the IEvent from the enum overload. An
        /// unknown or null label parses to None and so returns null.
        /// </summary>
        public object Create(string type)
        {
            return Create(ParseEventType(type));
        }
        /// <summary>
        /// A new list is built on every access, so a caller may change it without affecting others.
        /// Its texts come from StringTable, so they follow the current localization. Its order
        /// matches the checks in ParseEventType.
        /// </summary>
        public static IList<string> EventTypes
        {
            get
            {
                List<string> list = new List<string> {
                    StringTable.ListEvent_ComboTrigger,
                    StringTable.ListEvent_ComboCondition,
                    StringTable.ListEvent_ComboCalendar,
                    StringTable.ListEvent_ComboInterval
                };
                return list;
            }
        }
        /// <summary>
        /// Returns a fresh two-entry list of localized action labels on each call.
        /// </summary>
        public static IList<string> ActionTypes
        {
            get
            {
                List<string> list = new List<string> {
                    StringTable.ListEvent_ComboExpressions,
                    StringTable.ListEvent_ComboServices
                };
                return list;
            }
        }
        /// <summary>
        /// The third argument of string.Compare makes the match case-insensitive. For example, if
        /// the trigger label were "Trigger", both "trigger" and "TRIGGER" would map to
        /// EnumEventType.Trigger. The checks run in list order and the first match wins. Text that
        /// matches no label falls through to None, which Create turns into null.
        /// </summary>
        private EnumEventType ParseEventType(string typeText)
        {

            if (string.Compare(typeText, StringTable.ListEvent_ComboTrigger, true) == 0)
            {
                return EnumEventType.Trigger;
            }
            if (string.Compare(typeText, StringTable.ListEvent_ComboCondition, true) == 0)
            {
                return EnumEventType.Condition;
            }
            if (string.Compare(typeText, StringTable.ListEvent_ComboCalendar, true) == 0)
            {
                return EnumEventType.Calendar;
            }
            
            if (string.Compare(typeText, StringTable.ListEvent_ComboInterval, true) == 0)
            {
                return EnumEventType.Interval;
            }
            return EnumEventType.None;
        }
    }
}
