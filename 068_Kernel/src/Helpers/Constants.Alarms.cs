using System.Collections.Generic;
using Kernel.Alarm;

namespace Kernel.Helpers
{
    /// <summary>
    /// Constants of the alarm history export (ZentaDex SVAlarms.GetAlarmsToCsv/ExportAlarmsToCsv, web SVAlarmsController).
    /// </summary>
    public static partial class Constants
    {
        /// <summary>
        /// Alarm type names a script may select, each with its alarm field; the callers compare the names without regard to case.
        /// </summary>
        public static readonly Dictionary<string, AlarmFields> AlarmFieldsMappings = new Dictionary<string, AlarmFields>
        {
            { "LoLo", AlarmFields.LoLo },
            { "Lo", AlarmFields.Lo },
            { "Hi", AlarmFields.Hi },
            { "HiHi", AlarmFields.HiHi },
            { "Deviation", AlarmFields.Deviation },
            { "Freeze", AlarmFields.Freeze },
            { "WatchDog", AlarmFields.WatchDog },
            { "True", AlarmFields.True },
            { "False", AlarmFields.False },
            { "Enumeration", AlarmFields.Enumeration }
        };

        /// <summary>
        /// Header row of an alarm CSV export: the columns of AlarmHistItem.ConvertToCsvLineFields(null), in its order
        /// (tag name, type, state, priority, tag value, start, return and ack time), named as its header keys.
        /// </summary>
        public static readonly string[] CsvAlarmsHeaders = { "TAGNAME", "TYPE", "STATE", "PRIORITY", "TAGVALUE", "STARTTIME", "RETURNTIME", "ACKTIME" };
    }
}
