/*
 * Converts an alarm event to and from one pipe-separated line of UTC ticks, message, priority and
 * group. Deserialize reverses Serialize and returns null for empty input or for any field count
 * other than four.
 */
using Kernel.Alarm;
using System;

namespace AlarmsEngine
{
    [Serializable]
    public class EventEngItem : EventItem
    {
        public EventEngItem(IUserEvent eventItem) : base(eventItem)
        {
        }

        public EventEngItem()
        {
        }

        public string Serialize()
        {
            string buffer = "{0}|{1}|{2}|{3}";

            // Storing UTC ticks lets ToLocalTime on reading restore the same instant in any time
            // zone.
            return string.Format(buffer,

                EventTime.ToUniversalTime().Ticks,
                MessageString, PriorityInt,
                GroupString ?? "");
        }

        public static EventEngItem Deserialize(string sLine)
        {
            if (string.IsNullOrEmpty(sLine))
                return null;

            string[] mas = sLine.Split('|');

            if (mas == null) return null;

            if (mas.Length == 4)
            {
                EventEngItem item = new EventEngItem
                {
                    EventTime = new DateTime(long.Parse(mas[0])).ToLocalTime(),
                    MessageString = mas[1]
                };

                int nPriority;
                // An unparsable priority leaves nPriority at 0, so the item gets priority 0
                // instead of failing.
                int.TryParse(mas[2], out nPriority);
                item.PriorityInt = nPriority;

                item.GroupString = mas[3];

                return item;
            }

            return null;
        }
    }
}
