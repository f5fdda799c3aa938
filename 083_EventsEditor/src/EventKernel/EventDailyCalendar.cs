/*
 * Holds the day count for a daily recurrence. Only that count is serialized. The item list is
 * created only in the constructor, so a deserialized instance has it as null.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace EventsEditor.EventKernel
{
    [DataContract(Name = "EventDailyCalendar")]
    public class EventDailyCalendar : IEventCalDailyTrigger
    {
        private List<int> _recurEveryDayItems;

        [DataMember(Name = "RecurEvery")]
        private int _recurEveryDays;

        public int RecurEvery_Days
        {
            get { return _recurEveryDays; }
            set { _recurEveryDays = value; }
        }

        public EventDailyCalendar()
        {
            this._recurEveryDayItems = new List<int>();
        }
    }
}
