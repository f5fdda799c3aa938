/*
 * Holds the monthly days calendar trigger: the selected days of the month kept as one string and
 * serialized under the name SelectedDays.
 */
using System;
using System.Runtime.Serialization;

namespace EventsEditor.EventKernel
{
    [DataContract(Name = "EventMonthlyDaysCalendar")]
    public class EventMonthlyDaysCalendar : IEventCalMonthlyDaysTrigger
    {
        /// <summary>
        /// The string is stored exactly as given; no parsing or range check happens in this class.
        /// </summary>
        [DataMember(Name = "SelectedDays")]
        private String _selectedDays;

        /// <summary>
        /// Constructor.
        /// </summary>
        public EventMonthlyDaysCalendar()
            : base()
        {
        }

        /// <summary>
        /// Get/Set value to _selectedDays.
        /// </summary>
        public String SelectedDays 
        {
            get { return _selectedDays; }
            set { _selectedDays = value; }
        }
    }
}
