/*
 * Serializable holder for the selected days of a monthly recurrence, stored as a single string
 * that stays null until assigned.
 */
using System.Runtime.Serialization;

namespace EventsEditor.EventKernel
{
    [DataContract(Name = "EventMonthlyDaysCalendar")]
    public class EventMonthlyDaysCalendar : IEventCalMonthlyDaysTrigger

    {
        [DataMember(Name = "SelectedDays")]
        private string  _selectedDays;
     
        public EventMonthlyDaysCalendar()
        {

        }

        public string  SelectedDays
        {
            get { return _selectedDays; }
            set { _selectedDays = value; }
        }
    }
}
