/*
 * Wraps an EventCalendar definition in the shared AbstractEventEngine behaviour, adding only its
 * event type, a stop that defers to the base, and an execution reason built from the calendar
 * trigger. CalendarTimerTask has the timer-callback signature and runs the event through Execute.
 */
using Kernel.Engine;
using EventsEditor;
using EventsEditor.EventKernel;
using EventsEngine;

namespace CalendarEngines
{
    internal class CalendarEventEngine : AbstractEventEngine
    {
        public CalendarEventEngine(EventCalendar calendarEvent, EventsDocument document, int index) : base(calendarEvent, document, index) 
        {
        }

        /// <summary>
        /// Ignores state and runs the event.
        /// </summary>
        private void CalendarTimerTask(object state)
        {
            Execute();
        }

        /// <summary>
        /// Get the type of event trigger engine
        /// </summary>
        public EventsEditor.EnumEventType GetEventType()
        {
            return EnumEventType.Calendar;
        }

        public override void StopEngine()
        {
            base.StopEngine();
        }

        /// <summary>
        /// Guess executed reason
        /// </summary>
        public override string ReasonExecuted
        {
            // Localized calendar prefix followed by the trigger's ToString text; the cast throws
            // if Ev is not an EventCalendar.
            get { return ConfigSuite.Internationalization.StringTable.Trigger_Reason_Calendar + ((EventCalendar)Ev).CalendarTrigger.ToString(); }
        }
    }
}
