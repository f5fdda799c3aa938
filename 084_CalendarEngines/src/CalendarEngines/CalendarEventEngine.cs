/*
 * Wraps an EventCalendar definition in the shared abstract event engine. Its trigger handler runs
 * Execute, and the reason text is a localized calendar prefix followed by the calendar trigger
 * value.
 */
using ConfigSuite.Internationalization;
using EventsEditor;
using EventsEditor.EventKernel;

namespace CalendarEngines
{
    internal class CalendarEventEngine : EventsEngine.AbstractEventEngine
    {
        public CalendarEventEngine(EventCalendar calendarEvent, EventsDocument document, int index)
          : base((object)calendarEvent, document, index)
        {
        }

        private void OnCalendarTrigger(object state)
        {
            this.Execute();
        }

        public EventsEditor.EnumEventType GetEngineType()
        {
            return EventsEditor.EnumEventType.Calendar;
        }

        public override void StopEngine()
        {
            base.StopEngine();
        }

        /// <summary>
        /// The cast of Ev back to EventCalendar relies on the base holding the definition that the
        /// constructor passed in.
        /// </summary>
        public override string ReasonExecuted
        {
            get
            {
                return StringTable.Trigger_Reason_Calendar
                  + ((EventCalendar)(object)this.Ev).CalendarTrigger.ToString();
            }
        }
    }
}
