/*
 * Serializable holder for a monthly recurrence, keeping the selected on value and weekdays as two
 * strings under the contract names On and WeekDays. Both stay null until assigned.
 */
using System.Runtime.Serialization;

namespace EventsEditor.EventKernel
{
    [DataContract(Name = "EventMonthlyOnCalendar")]
    public class EventMonthlyOnCalendar : IEventCalMonthlyOnTrigger
    {
        [DataMember(Name = "On")]
        private string  _selectedOn;
        [DataMember(Name = "WeekDays")]
        private string  _selectedWeekDays;

        public EventMonthlyOnCalendar()
        {
        }

        public string  SelectedOn
        {
            get { return _selectedOn; }
            set { _selectedOn = value; }
        }

        public string  SelectedWeekDays
        {
            get { return _selectedWeekDays; }
            set { _selectedWeekDays = value; }
        }
    }
}
