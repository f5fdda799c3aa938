using System;
using System.Runtime.Serialization;
using System.Windows.Controls;
using Kernel.Messages;
using Kernel.Tag;

namespace EventsEditor.EventKernel
{
    /// <summary>
    /// Contract name and namespace are part of the saved form; changing either stops previously
    /// saved interval events from loading.
    /// </summary>
    [DataContract(Name = "EventInterval", Namespace = "EventsEditor.EventKernel")]
    public class EventInterval : AbstractEvent, IEventIntervalTrigger
    {
        #region [Attributes]

        /// <summary>
        /// Contendrá la fecha de disparo del evento.
        /// </summary>
        DateTime _eventDate;

        /// <summary>
        /// Quedará guardado en esta variable para ocupar en caso de ser necesario poder modificar partiendo nuevamente desde 00:00:00
        /// </summary>
        DateTime _intervalTimeTriggerTemp;

        /// <summary>
        /// Deltatime para que el evento se dispare cada deltatime
        /// </summary>
        [DataMember(Name = "IntervalTrigger")]
        private TimeSpan _intervalTrigger;

        /// <summary>
        /// Flag to indicate if its already disposed.
        /// </summary>
        private bool IsDisposed = false;

        #endregion

        public override EnumEventType Type
        {
            get { return EnumEventType.Interval; }
        }

        public override string StringType
        {
            get { return ConfigSuite.Internationalization.StringTable.ListEvent_ComboInterval; }
        }

        /// <summary>
        /// Only this interval is persisted. The initial and temporary trigger dates are not data
        /// members, so after loading they hold DateTime.MinValue until set.
        /// </summary>
        public TimeSpan IntervalTrigger
        {
            get
            {
                return _intervalTrigger;
            }
            set
            {
                // No validation: a zero or negative TimeSpan is stored as given.
                _intervalTrigger = value;
            }
        }

        /// <summary>
        /// GET/SET Fecha de disparo inicial del evento.
        /// </summary>
        public DateTime IntervalTimeTriggerInitDt
        {
            get
            {
                return _eventDate;
            }
            set
            {
                _eventDate = value;
            }
        }

        /// <summary>
        /// GET/SET Fecha temporal aprovechando el ingreso inicial al evento.
        /// </summary>
        public DateTime IntervalTimeTriggerTemp
        {
            get
            {
                return _intervalTimeTriggerTemp;
            }

            set
            {
                _intervalTimeTriggerTemp = value;
            }
        }

        public override EditorReference GetEditorReference()
        {
            // The reference pairs the event Id with the type name "Interval", matching how
            // condition events build theirs.
            return new EventsEditorReference(this.Id, this.Type.ToString());
        }

        protected override void Dispose(bool disposing)
        {
            // The flag keeps base disposal from running twice; this class holds nothing else that
            // needs releasing.
            if (!this.IsDisposed)
            {
                base.Dispose(disposing);
                this.IsDisposed = true;
            }
        }

        public EventInterval() : base()
        { 
        }
    }
}
