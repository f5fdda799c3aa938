/*
 * Engine for EventTagTrigger definitions; it adds only its event type and an execution reason.
 */
using Kernel.Engine;
using EventsEditor;
using EventsEditor.EventKernel;

namespace TriggerEngines
{
    internal class TagTriggerEngine : EventsEngine.AbstractEventEngine
    {
        public TagTriggerEngine(EventTagTrigger e, EventsDocument o, int s) : base(e, o, s) { }
        public EventsEditor.EnumEventType GetEventType()
        {
            return EnumEventType.TagTrigger;
        }

        /// <summary>
        /// Guess executed reason
        /// </summary>
        public override string ReasonExecuted
        {
            get 
            {
                // Localized tag prefix followed by MotionID; the cast throws if Ev is not an
                // EventTagTrigger.
                return ConfigSuite.Internationalization.StringTable.Trigger_Reason_Tag + ((EventTagTrigger)Ev).MotionID;
            }
        }
    }
}
