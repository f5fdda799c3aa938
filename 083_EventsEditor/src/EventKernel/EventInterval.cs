/*
 * Defines an interval-triggered event whose only persisted state is the TimeSpan between firings.
 * Two timestamps kept alongside it exist only at runtime. Dispose has no state of its own to free,
 * so it forwards to the base once and marks itself disposed.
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
    [DataContract(Name = "EventInterval",
       Namespace = "EventsEditor.EventKernel")]
    public class EventInterval : AbstractEvent
        , IEventIntervalTrigger
    {
        /// <summary>
        /// These are not data members, so they are DateTime.MinValue after construction or
        /// deserialization until assigned.
        /// </summary>
        private DateTime            _intervalTimeTriggerInitDt;
        private DateTime            _intervalTimeTriggerTemp;
        /// <summary>
        /// The constructor sets nothing, so a new instance starts at TimeSpan.Zero.
        /// </summary>
        [DataMember(Name = "IntervalTrigger")]
        private TimeSpan            _intervalTrigger;

        private bool  _disposed = false;

        /// <summary>
        /// returns the event type
        /// </summary>
        public override EnumEventType Type
        {
            get { return EnumEventType.Interval; }
        }

        /// <summary>
        /// returns the string that represents the specific event type
        /// </summary>
        public override string StringType
        {
            get { return StringTable.ListEvent_ComboInterval; }
        }

        public TimeSpan IntervalTrigger
        {
            get { return _intervalTrigger; }
            set { _intervalTrigger = value; }
        }

        public DateTime IntervalTimeTriggerInitDt
        {
            get { return _intervalTimeTriggerInitDt; }
            set { _intervalTimeTriggerInitDt = value; }
        }

        public DateTime IntervalTimeTriggerTemp
        {
            get { return _intervalTimeTriggerTemp; }
            set { _intervalTimeTriggerTemp = value; }
        }



        /// <summary>
        /// Gets the editor reference.
        /// </summary>
        public override EditorReference GetEditorReference()
        {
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
            }
            // Set on both paths so a second call returns at the guard without reaching the base
            // again.
            _disposed = true;
        }

        public EventInterval()
        {

        }
    }
}
