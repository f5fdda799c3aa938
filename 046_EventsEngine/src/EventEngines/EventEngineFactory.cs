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
        /// Picks the engine by the runtime type of eventDefinition. document must be an EventsDocument or the cast
        /// throws, and useTask is used only by interval engines.
        /// </summary>
        static public IEventEngine CreateEngine(object eventDefinition, object document, int index, bool useTask = false)
        {
            if (eventDefinition is EventTagTrigger)
            {
                return new TagTriggerEngine(eventDefinition as EventTagTrigger, (EventsDocument)document, index);
            }
            else if (eventDefinition is EventInterval)
            {
                return new IntervalEventEngine(eventDefinition as EventInterval, (EventsDocument)document, index, useTask);
            } 
            else if (eventDefinition is EventCondition)
            {
                return new ConditionEventEngine(eventDefinition as EventCondition, (EventsDocument)document, index);
            }
            else if (eventDefinition is EventCalendar)
            {
                return new CalendarEventEngine(eventDefinition as EventCalendar, (EventsDocument)document, index);
            }

            // Any other event type gives null, so callers must check the result.
            return null;
        }
    }
}
