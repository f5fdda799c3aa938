/*
 * Defines a calendar-triggered event whose trigger time and calendar-type object are persisted
 * through data contracts. The daily and weekly calendar types are registered as known types so the
 * object field can carry either one. Two more timestamps are kept in memory only. Dispose runs
 * once, forwards to the base and drops the calendar-type object.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using ConfigSuite.Internationalization;
using Kernel.Logic;
using Kernel.Tag;
using Kernel.Messages;

namespace EventsEditor.EventKernel
{
    [DataContract(Name = "EventCalendar",
        Namespace = "EventsEditor.EventKernel")]   
    [KnownType(typeof(EventDailyCalendar))]
    [KnownType(typeof(EventWeeklyCalendar))]

    public class EventCalendar : AbstractEvent
        , IEventCalendarTrigger
    {
        /// <summary>
        /// Only this trigger and evWrapper are data members, so InitDt and Temp hold
        /// DateTime.MinValue after deserialization until something sets them.
        /// </summary>
        [DataMember(Name = "CalendarTrigger")]
        private DateTime            _calendarTrigger;
        private DateTime            _calendarTriggerInitDt;
        private DateTime            _calendarTriggerTemp;

        /// <summary>
        /// Declared as object, so the serializer relies on the KnownType list above to write and
        /// read daily or weekly calendar instances here.
        /// </summary>
        [DataMember(Name = "CalendarType")]
        public object               evWrapper;

        private bool _disposed = false;

        
        /// <summary>
        /// returns the event type
        /// </summary>
        public override EnumEventType Type
        {
            get { return EnumEventType.Calendar; }
        }

        /// <summary>
        /// returns the string that represents the specific 
        /// event type
        /// </summary>
        public override string StringType
        {
            get { return StringTable.ListEvent_ComboCalendar; }
        }

        public DateTime CalendarTrigger
        {
            get { return _calendarTrigger; }
            set { _calendarTrigger = value; }
        }

        public DateTime CalendarTriggerInitDt
        {
            get { return _calendarTriggerInitDt; }
            set { _calendarTriggerInitDt = value; }
        }

        public DateTime CalendarTriggerTemp
        {
            get { return _calendarTriggerTemp; }
            set { _calendarTriggerTemp = value; }
        }


        /// <summary>
        /// Gets the editor reference.
        /// </summary>
        public override EditorReference GetEditorReference()
        {
            // The type part is the enum member name, so a calendar event yields the text Calendar
            // alongside its Id.
            return new EventsEditorReference(this.Id, this.Type.ToString());
        }



        protected override void Dispose(bool disposing)
        {
            if (_disposed)
                return;

            if (disposing)
            {
                // Call Base
                base.Dispose(disposing);
                evWrapper = null;
            }

            // The flag is set on both paths, so any later call stops at the guard.
            _disposed = true;
        }

        public EventCalendar()
        {
            // New instances start at the current local time, but deserialized ones take the stored
            // value because data contract deserialization skips constructors.
            _calendarTrigger = DateTime.Now;
        }
    }
}
