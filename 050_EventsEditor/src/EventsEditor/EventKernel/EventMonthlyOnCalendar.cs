/*
 * Holds the monthly on calendar trigger as two strings, the On choice and the selected week days,
 * each serialized under its own data member name.
 */
using System;
using System.Runtime.Serialization;

namespace EventsEditor.EventKernel
{
    [DataContract(Name = "EventMonthlyOnCalendar")]
    public class EventMonthlyOnCalendar : IEventCalMonthlyOnTrigger
    {
        /// <summary>
        /// SelectedOn stores and returns this text unchanged; nothing here validates it.
        /// </summary>
        [DataMember(Name = "On")]
        private String _On;
        /// <summary>
        /// Serialized as WeekDays but exposed as SelectedWeekDays.
        /// </summary>
        [DataMember(Name = "WeekDays")]
        private String _weekDays;

        /// <summary>
        /// Constructor.
        /// </summary>
        public EventMonthlyOnCalendar()
            : base()
        {
        }

        /// <summary>
        /// Get/Set value to _On.
        /// </summary>
        public String SelectedOn 
        {
            get { return _On; }
            set { _On = value; }
        }

        /// <summary>
        /// Get/Set value to _weekDays.
        /// </summary>
        public String SelectedWeekDays 
        {
            get { return _weekDays; }
            set { _weekDays = value; }
        }
    }
}
