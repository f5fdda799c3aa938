/*
 * Converts alarm history records into one pipe-delimited text line and back. The copy constructor
 * takes an AlarmHistItem and treats a DateTime.MinValue acknowledgement or return time as absent.
 * Serialize writes thirteen fields, with times as UTC ticks and 0 for an absent time. Deserialize
 * needs at least six fields and fills each later field only when it is present. It turns ticks
 * back into local time and maps Type onto AlarmFields, falling back to Enumeration.
 */
using System;
using System.Runtime.CompilerServices;

namespace Kernel.Alarm
{
    [Serializable]
    public class AlarmEngItem : AlarmHistItem
    {
        public AlarmEngItem(IAlarm alarm)
            : base(alarm)
        {

        }

        public AlarmEngItem()
        {

        }

        public AlarmEngItem(AlarmHistItem item)
        {
            TagName = item.TagName;
            AlarmStateEnum = item.AlarmStateEnum;
            LastAlarmStateEnum = item.LastAlarmStateEnum;
            Type = item.Type;
            PriorityInt = item.PriorityInt;
            MessageString = item.MessageString;
            GroupString = item.GroupString;
            StartTimeDate = item.StartTimeDate;
            // MinValue counts as no time, the same as null, so Serialize later writes 0 for it
            // rather than the ticks of a real date.
            if ((item.AckTimeDate != null) && (item.AckTimeDate.Value != DateTime.MinValue))
                AckTimeDate = item.AckTimeDate;
            else
                AckTimeDate = null;
            if ((item.ReturnTimeDate != null) && (item.ReturnTimeDate.Value != DateTime.MinValue))
                ReturnTimeDate = item.ReturnTimeDate;
            else
                ReturnTimeDate = null;
            TagDescription = item.TagDescription;
            TagValue = item.TagValue;
            Commentary = item.Commentary;
        }

        public string Serialize()
        {
            // The position of each field here fixes the index that Deserialize reads it from, so
            // the two methods must change together.
            return $"{TagName}|{(int)AlarmStateEnum}|{(int)LastAlarmStateEnum}|{Type}|{PriorityInt}|{MessageString}|{GroupString}|{StartTimeDate.ToUniversalTime().Ticks}|{(AckTimeDate.HasValue ? AckTimeDate.Value.ToUniversalTime().Ticks : 0)}|{(ReturnTimeDate.HasValue ? ReturnTimeDate.Value.ToUniversalTime().Ticks : 0)}|{TagDescription}|{TagValue}|{Commentary}";
        }

        public static AlarmEngItem Deserialize(string sLine)
        {
            if (string.IsNullOrEmpty(sLine))
                return null;

            string[] sSplit = sLine.Split('|');

            // A line needs at least six fields, through MessageString, or null is returned. A
            // non-numeric state, priority or tick field throws from Parse.
            if (sSplit == null || sSplit.Length < 6)
                return null;

            AlarmEngItem item = new AlarmEngItem();
            item.TagName = sSplit[0];
            // Enum.ToObject accepts any int, including values that EnumAlarmState does not define.
            item.AlarmStateEnum = (EnumAlarmState)Enum.ToObject(typeof(EnumAlarmState), int.Parse(sSplit[1]));
            item.LastAlarmStateEnum = (EnumAlarmState)Enum.ToObject(typeof(EnumAlarmState), int.Parse(sSplit[2]));
            item.Type = sSplit[3];
            // An empty priority field leaves PriorityInt at its default.
            if (!string.IsNullOrEmpty(sSplit[4]))
                item.PriorityInt = int.Parse(sSplit[4]);
            item.MessageString = sSplit[5];

            if (sSplit.Length > 6)
                item.GroupString = sSplit[6];

            if (sSplit.Length > 7)
                item.StartTimeDate = new DateTime(long.Parse(sSplit[7])).ToLocalTime();

            if (sSplit.Length > 8)
            {
                item.AckTimeDate = new DateTime(long.Parse(sSplit[8])).ToLocalTime();
                // A 0 written for a missing time becomes MinValue. In a time zone ahead of UTC,
                // ToLocalTime shifts MinValue, so the raw zero check is what maps it back to null.
                if ((item.AckTimeDate != null) && (long.Parse(sSplit[8]) == 0 || item.AckTimeDate.Value == DateTime.MinValue))
                    item.AckTimeDate = null;
            }
            else
                item.AckTimeDate = null;

            if (sSplit.Length > 9)
            {
                item.ReturnTimeDate = new DateTime(long.Parse(sSplit[9])).ToLocalTime();
                if ((item.ReturnTimeDate != null) && (long.Parse(sSplit[9]) == 0 || item.ReturnTimeDate.Value == DateTime.MinValue))
                    item.ReturnTimeDate = null;
            }
            else
                item.ReturnTimeDate = null;

            if (sSplit.Length > 10)
                item.TagDescription = sSplit[10];

            if (sSplit.Length > 11)
                item.TagValue = sSplit[11];

            if (sSplit.Length > 12)
                item.Commentary = sSplit[12];

            // The match ignores case, so "ENUMERATION" gives AlarmFields.Enumeration. Any text
            // that matches no member falls back to Enumeration.
            if (Enum.TryParse(item.Type, true, out AlarmFields type))
                item.AlarmType = type;
            else
                item.AlarmType = AlarmFields.Enumeration;

            return item;
        }
    }
}
