/*
 * Plain DataContract data holder for a weekly recurrence: a selected-days string and a repeat
 * interval in weeks, both stored and returned as given with no checks.
 */
using System.Runtime.Serialization;

namespace EventsEditor.EventKernel
{
    [global::System.Runtime.Serialization.DataContractAttribute(Name="EventWeeklyCalendar")]
    public class EventWeeklyCalendar : IEventCalWeeklyTrigger
    {
        [DataMember(Name = "SelectedDays")]
        string m_SelectedDays;

        [DataMember(Name = "RecurEvery_Weeks")]
        int m_RecurEvery_Weeks;

        public EventWeeklyCalendar() { }

        public int RecurEvery_Weeks
        {
            get { return m_RecurEvery_Weeks; }
            set { m_RecurEvery_Weeks = value; }
        }

        public string SelectedDays
        {
            get { return m_SelectedDays; }
            set { m_SelectedDays = value; }
        }
        
    }
}
