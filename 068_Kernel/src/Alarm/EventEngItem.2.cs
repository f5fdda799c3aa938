namespace Kernel.Alarm
{
    using System;

    [Serializable]
    public class EventEngItem : EventItem
    {
        public EventEngItem(IUserEvent eventItem)
            : base(eventItem)
        { }

        public EventEngItem()
        { }

        /// <summary>
        /// Serialise an EventItem to a string.
        /// </summary>
        /// <returns>Serialised string</returns>
        public string Serialize()
        {
            // The time is written as UTC ticks so that a line read back on a machine in another
            // time zone gives the same instant; the group is written as empty when null so the
            // line always has four fields.
            return string.Format(
                "{0}|{1}|{2}|{3}",
                EventTime.ToUniversalTime().Ticks,
                MessageString,
                PriorityInt,
                (GroupString == null) ? "" : GroupString);
        }

        /// <summary>
        /// Deserialise an EventItem from a string into a new EventEngItem.
        /// </summary>
        /// <param name="sLine">Serialised string</param>
        /// <returns>The new item if successful, null otherwise</returns>
        public static EventEngItem Deserialize(string sLine)
        {
            string[] values;
            int priorityInt;

            // Verify values
            if (string.IsNullOrEmpty(sLine))
            {
                return null;
            }

            // Extract values
            values = sLine.Split('|');
            if (values == null)
            {
                return null;
            }

            // Verify values
            if (values.Length != 4)
            {
                // A message or group holding '|' adds fields and the line is rejected, so such
                // text never reads back.
                return null;
            }

            long ticks;
            if (!Int64.TryParse(values[0], out ticks) || ticks < DateTime.MinValue.Ticks || ticks > DateTime.MaxValue.Ticks)
            {
                return null;
            }

            // Extract values
            EventEngItem retEventItem = new EventEngItem()
            {
                EventTime = new DateTime(ticks).ToLocalTime(),
                MessageString = values[1]
            };

            // A priority that does not parse is stored as zero rather than failing the whole line.
            Int32.TryParse(values[2], out priorityInt);
            retEventItem.PriorityInt = priorityInt;
            retEventItem.GroupString = values[3];

            // Return
            return retEventItem;
        }
    }
}
