/*
 * Stores monthly calendar settings: a months string and an object-typed month-type field, both
 * serialized. The string is also exposed through an explicit interface property.
 */
using System.Runtime.Serialization;

namespace EventsEditor.EventKernel
{
    [DataContract(Name = "EventMonthlyCalendar")]
    public class EventMonthlyCalendar : IEventCalMonthlyTrigger
    {
        [DataMember(Name = "SelectedMonths")]
        public string _selectedMonths;

        [DataMember(Name = "MonthType")]
        public object evMthWrapper;

        public EventMonthlyCalendar()
        {


        }

        string IEventCalMonthlyTrigger.SelectedMonths
        {
            get { return _selectedMonths; }
            set { _selectedMonths = value; }
        }
    }
}
