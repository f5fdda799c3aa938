using System;
using System.Runtime.Serialization;
using ConfigSuite.Internationalization;
using Kernel.Messages;

namespace EventsEditor.EventKernel
{
    /// <summary>
    /// The contract Name, Namespace and DataMember names fix the serialized form. Renaming the
    /// class or fields is safe, but changing these strings stops existing data from loading.
    /// </summary>
    [DataContract(Namespace="EventsEditor.EventKernel", Name="EventCalendar")]
    [KnownType(typeof(EventDailyCalendar))]
    [KnownType(typeof(EventWeeklyCalendar))]
    public class EventCalendar : AbstractEvent, IEventCalendarTrigger
    {   
        #region Fields
        /// <summary>
        /// Neither trigger field is a DataMember, so neither is persisted. After deserialization
        /// both are default(DateTime).
        /// </summary>
        private DateTime _triggerInitDT;
        private DateTime _triggerTemp;
        
        /// <summary>
        /// Calendar trigger date
        /// </summary>
        [DataMember(Name="CalendarTrigger")]
        private DateTime _calendarTrigger = DateTime.Now;

        /// <summary>
        /// Calendar type
        /// </summary>
        [DataMember(Name="CalendarType")]
        public object evWrapper = null;

        /// <summary>
        /// disposed 
        /// </summary>
        private bool _disposed = false;
        #endregion

        #region Properties
        
        /// <summary>
        /// IEvent implementation
        /// Return actual event type
        /// </summary>
        public override EnumEventType Type
        {
            get {return EnumEventType.Calendar;}
        }

        /// <summary>
        /// IEvent implementation
        /// Return string description of event type
        /// </summary>
        public override string StringType
        {
            get {return StringTable.ListEvent_ComboCalendar;}
        }

        /// <summary>
        /// IEvent implementation 
        /// Return date trigger to start calendar
        /// </summary>
        public DateTime CalendarTrigger
        {
            get{return _calendarTrigger;}
            set 
            {
                _calendarTrigger = value;
            }
        }

        public DateTime CalendarTriggerInitDt
        {
            get{return _triggerInitDT;}
            set 
            {
                _triggerInitDT = value;
            }
        }

        public DateTime CalendarTriggerTemp
        {
            get{return _triggerTemp;}
            set 
            {
                _triggerTemp = value;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// IEvent implementation
        /// Return an EditorReference
        /// </summary>
        /// <returns></returns>
        public override EditorReference GetEditorReference()
        {
            // The type string is the enum name, "Calendar".
            return new EventsEditorReference(Id, Type.ToString());
        }

        /// <summary>
        /// Dispose
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Guards against repeated calls so base.Dispose runs only once.
            if(_disposed) return;

            if(disposing)
            {
                // toda lixeira para desalocar memoria
                if (evWrapper != null)
                {
                    evWrapper = null;
                }
            }

            base.Dispose(disposing);
            _disposed = true;
        }

        #endregion

        /// <summary>
        /// empty constructor
        /// only create it is not supposed to use
        /// </summary>
        public EventCalendar()
        {
            // Only runs for events built in code; deserialized instances bypass it.
            _calendarTrigger = DateTime.Now;
        }
    }
}
