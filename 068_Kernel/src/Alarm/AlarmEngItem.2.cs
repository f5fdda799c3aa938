/*
 * Carries an alarm history record and converts it to and from one pipe-delimited text line. The
 * copy constructor and Deserialize both treat an ack or return time of DateTime.MinValue as
 * absent. Serialize writes thirteen fields in a fixed order, with times as UTC ticks and 0 for a
 * missing time. Deserialize reads the same positions, needs at least six fields and leaves any
 * later member unset when its field is absent.
 */
using System;

namespace Kernel.Alarm
{
    [Serializable]
    public class AlarmEngItem : AlarmHistItem
    {
        public AlarmEngItem(IAlarm alarm) : base(alarm)
        {

        }

        public AlarmEngItem()
        {

        }

        /// <summary>
        /// Copies each listed member from the history item, turning a MinValue ack or return time
        /// into null.
        /// </summary>
        public AlarmEngItem(AlarmHistItem item)
        {
            TagName = item.TagName;
            AlarmStateEnum = item.AlarmStateEnum;
            LastAlarmStateEnum = item.LastAlarmStateEnum;
            PriorityInt = item.PriorityInt;
            MessageString = item.MessageString;
            GroupString = item.GroupString;
            Type = item.Type;
            StartTimeDate = item.StartTimeDate;
            if (item.AckTimeDate.HasValue)
            {
                AckTimeDate = item.AckTimeDate;
                if (item.AckTimeDate.Value == DateTime.MinValue)
                    AckTimeDate = null;
            }
            else
            {
                AckTimeDate = null;
            }
            if (item.ReturnTimeDate.HasValue)
            {
                ReturnTimeDate = item.ReturnTimeDate;
                if (item.ReturnTimeDate.Value == DateTime.MinValue)
                    ReturnTimeDate = null;
            }
            else
            {
                ReturnTimeDate = null;
            }
            TagDescription = item.TagDescription;
            TagValue = item.TagValue;
            Commentary = item.Commentary;
        }

        /// <summary>
        /// Deserialize reads by position, so this order is the line format: 0 tag, 1 and 2 state
        /// enums as ints, 3 type text, 4 priority, 5 message, 6 group, 7 to 9 start, ack and return
        /// as UTC ticks, 10 to 12 description, value and commentary. For example, with no ack time
        /// and a set return time, field 8 is written as 0 and field 9 as the return time's ticks.
        /// </summary>
        public string Serialize()
        {
            return String.Format("{0}|{1}|{2}|{3}|{4}|{5}|{6}|{7}|{8}|{9}|{10}|{11}|{12}",
                new object[]{
                    TagName,
                    (int)AlarmStateEnum,
                    (int)LastAlarmStateEnum,
                    Type,
                    PriorityInt,
                    MessageString,
                    GroupString,
                    StartTimeDate.ToUniversalTime().Ticks,
                    AckTimeDate.HasValue?AckTimeDate.Value.ToUniversalTime().Ticks:0,
                    ReturnTimeDate.HasValue?ReturnTimeDate.Value.ToUniversalTime().Ticks:0,
                    TagDescription,
                    TagValue,
                    Commentary
                });
        }

        public static AlarmEngItem Deserialize(string sLine)
        {
            if (string.IsNullOrEmpty(sLine))
                return null;

            string[] arr = sLine.Split('|');

            if (arr == null)
                return null;

            // The first six fields, tag through message, are required; shorter lines yield null.
            if (arr.Length < 6)
                return null;

            AlarmEngItem item = new AlarmEngItem();

            item.TagName = arr[0];
            // A non-numeric state field makes int.Parse throw, and Enum.ToObject also accepts
            // numbers that the enum does not name.
            item.AlarmStateEnum = (EnumAlarmState)Enum.ToObject(typeof(EnumAlarmState), int.Parse(arr[1]));
            item.LastAlarmStateEnum = (EnumAlarmState)Enum.ToObject(typeof(EnumAlarmState), int.Parse(arr[2]));
            item.Type = arr[3];
            // Type text is matched against AlarmFields names ignoring case; unknown or empty text
            // falls back to Enumeration.
            if (Enum.TryParse<AlarmFields>(item.Type, true, out AlarmFields eT))
            {
                item.AlarmType = eT;
            }
            else
            {
                item.AlarmType = AlarmFields.Enumeration;
            }

            // An empty priority field leaves PriorityInt at its default.
            if (!String.IsNullOrEmpty(arr[4]))
                item.PriorityInt = Int32.Parse(arr[4]);
            item.MessageString = arr[5];
            if (arr.Length > 6)
                item.GroupString = arr[6];

            if (arr.Length > 7)
                item.StartTimeDate = new DateTime(long.Parse(arr[7])).ToLocalTime();

            if (arr.Length > 8)
            {
                long ackTicks = long.Parse(arr[8]);
                // A stored 0 means no ack time, matching how Serialize writes a missing value.
                item.AckTimeDate = ackTicks == 0 ? (DateTime?)null : new DateTime(ackTicks).ToLocalTime();
            }

            if (arr.Length > 9)
            {
                long returnTicks = long.Parse(arr[9]);
                item.ReturnTimeDate = returnTicks == 0 ? (DateTime?)null : new DateTime(returnTicks).ToLocalTime();
            }

            if (arr.Length > 10)
                item.TagDescription = arr[10];

            if (arr.Length > 11)
                item.TagValue = arr[11];

            if (arr.Length > 12)
                item.Commentary = arr[12];

            // Applies the same MinValue-to-null rule as the copy constructor to the parsed times.
            DateTime? temp = item.AckTimeDate;
            if (temp != null)
            {
                if (temp.Value == DateTime.MinValue)
                    item.AckTimeDate = null;
            }
            temp = item.ReturnTimeDate;
            if (temp != null)
            {
                if (temp.Value == DateTime.MinValue)
                    item.ReturnTimeDate = null;
            }

            return item;
        }

    }
}
