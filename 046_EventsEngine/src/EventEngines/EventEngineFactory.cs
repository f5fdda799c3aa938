namespace EventEngines
{
    using EventsEditor;
    using EventsEditor.EventKernel;
    using EventsEngine;
    using TriggerEngines;
    using IntervalEngines;
    using ConditionEngines;
    using CalendarEngines;

    internal abstract class EventEngineFactory
    {
        /// <summary>
        /// Picks the engine by the runtime type of e. o must be an EventsDocument or the cast
        /// throws, and t is used only by interval engines.
        /// </summary>
        static public IEventEngine CreateEngine(object e, object o, int s, bool t = false)
        {
            if (e is EventTagTrigger)
            {
                return new TagTriggerEngine(e as EventTagTrigger, (EventsDocument)o, s);
            }
            else if (e is EventInterval)
            {
                return new IntervalEventEngine(e as EventInterval, (EventsDocument)o, s, t);
            } 
            else if (e is EventCondition)
            {
                return new ConditionEventEngine(e as EventCondition, (EventsDocument)o, s);
            }
            else if (e is EventCalendar)
            {
                return new CalendarEventEngine(e as EventCalendar, (EventsDocument)o, s);
            }

            // Any other event type gives null, so callers must check the result.
            return null;
        }
    }
}
