/*
 * Chooses the engine for an event definition by testing its runtime type in turn: interval,
 * condition, tag trigger, then calendar. Each engine gets the document cast to EventsDocument, and
 * only the interval engine receives useTask.
 */
namespace EngineFactories
{
    internal abstract class EngineFactory
    {
        public static EventsEngine.IEventEngine CreateEngine(object eventDefinition, object document, int index, bool useTask = false)
        {
            if (eventDefinition is EventsEditor.EventKernel.EventInterval)
            {
                return new IntervalEngines.IntervalEventEngine(eventDefinition as EventsEditor.EventKernel.EventInterval, (EventsEditor.EventsDocument)document, index, useTask);
            }
            if (eventDefinition is EventsEditor.EventKernel.EventCondition)
            {
                return new ConditionEngines.ConditionEventEngine(eventDefinition as EventsEditor.EventKernel.EventCondition, (EventsEditor.EventsDocument)document, index);
            }
            if (eventDefinition is EventsEditor.EventKernel.EventTagTrigger)
            {
                return new EventTriggerLogic.TagTriggerEngine(eventDefinition as EventsEditor.EventKernel.EventTagTrigger, (EventsEditor.EventsDocument)document, index);
            }

            if (eventDefinition is EventsEditor.EventKernel.EventCalendar)
            {
                return new CalendarEngines.CalendarEventEngine(eventDefinition as EventsEditor.EventKernel.EventCalendar, (EventsEditor.EventsDocument)document, index);
            }
            // A definition of any other type, including null because `is` fails on null, produces
            // no engine, so callers must handle a null result.
            return null;
        }
    }


}
