/*
 * Describes one alarm or event history entry as a data contract, with every time kept as a string,
 * and derives from those strings the DateTime used to order entries. OrderTime reads EventTime
 * alone when TagName is empty. Otherwise it takes the latest of StartTime, AckTime and ReturnTime.
 * Each string loses one surrounding double quote per side and is parsed exactly with
 * ProjectSettingsHandler.DateTimeFormatWithSeparator under the invariant culture. Values that fail
 * to parse are skipped.
 */
using ConfigSuite;
using ConfigSuite.ProjectSettings;
using EventsEngine;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace WebAppServerApi.Classes
{
    [DataContract(Name = "AlarmEventHistItem", Namespace = "WebAppServer")]
    public class AlarmEventHistItem
    {
        [DataMember(Name = "TagName", Order = 1)]
        public string TagName = default(string);

        [DataMember(Name = "State", Order = 2)]
        public int AlarmState = default(int);

        [DataMember(Name = "LastState", Order = 3)]
        public int LastAlarmState = default(int);

        [DataMember(Name = "Type", Order = 4)]
        public string Type = default(string);

        [DataMember(Name = "Priority", Order = 5)]
        public int Priority = default(int);

        [DataMember(Name = "Message", Order = 6)]
        public string Message = default(string);

        [DataMember(Name = "Group", Order = 7)]
        public string Group = default(string);

        [DataMember(Name = "StartTime", Order = 8)]
        public string StartTime = default(string);

        [DataMember(Name = "AckTime", Order = 9)]
        public string AckTime = default(string);

        [DataMember(Name = "ReturnTime", Order = 10)]
        public string ReturnTime = default(string);

        [DataMember(Name = "EventTime", Order = 11)]
        public string EventTime = default(string);

        [DataMember(Name = "ObjectType", Order = 12)]
        public string ObjectType = default(string);

        [DataMember(Name = "TagValue", Order = 13)]
        public string TagValue = default(string);

        [DataMember(Name = "Commentary", Order = 13)]
        public string Commentary = default(string);

        [DataMember(Name = "Description", Order = 14)]
        public string Description = default(string);

        /// <summary>
        /// Computed on every read and not serialized, since it has no DataMember attribute; for
        /// example, if StartTime parses to 10:00, AckTime to 10:05 and ReturnTime fails to parse,
        /// the result is 10:05.
        /// </summary>
        public DateTime OrderTime
        {
            get
            {
                // Starting at DateTime.MinValue makes the first successful parse always win, and
                // it is also what the property returns when nothing parses.
                DateTime max = DateTime.MinValue;
                string timeStr1 = StartTime;
                // With no tag name, EventTime replaces StartTime as the first source, and the
                // method returns right after parsing it.
                if (string.IsNullOrEmpty(TagName))
                {
                    timeStr1 = EventTime;
                }
                // Only one quote character is removed from each end, so a value stored as "\"…\""
                // is reduced to its bare text before parsing.
                if (timeStr1.StartsWith("\""))
                {
                    timeStr1 = timeStr1.Remove(0, 1);
                }
                if (timeStr1.EndsWith("\""))
                {
                    timeStr1 = timeStr1.Remove(timeStr1.Length - 1, 1);
                }
                // TryParseExact needs the whole string to match the configured format; on failure
                // max is left unchanged instead of throwing.
                if (DateTime.TryParseExact(timeStr1, ProjectSettingsHandler.DateTimeFormatWithSeparator, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out DateTime time1) && time1 > max)
                {
                    max = time1;
                }

                if (string.IsNullOrEmpty(TagName))
                {
                    return max;
                }

                // The acknowledgement time is unquoted and parsed the same way, replacing max only
                // if it is later.
                string timeStr2 = AckTime;
                if (timeStr2.StartsWith("\""))
                {
                    timeStr2 = timeStr2.Remove(0, 1);
                }
                if (timeStr2.EndsWith("\""))
                {
                    timeStr2 = timeStr2.Remove(timeStr2.Length - 1, 1);
                }
                if (DateTime.TryParseExact(timeStr2, ProjectSettingsHandler.DateTimeFormatWithSeparator, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out DateTime time2) && time2 > max)
                {
                    max = time2;
                }

                // The return time is handled the same way, so the result is the latest of the
                // three parsed times.
                string timeStr3 = ReturnTime;
                if (timeStr3.StartsWith("\""))
                {
                    timeStr3 = timeStr3.Remove(0, 1);
                }
                if (timeStr3.EndsWith("\""))
                {
                    timeStr3 = timeStr3.Remove(timeStr3.Length - 1, 1);
                }
                if (DateTime.TryParseExact(timeStr3, ProjectSettingsHandler.DateTimeFormatWithSeparator, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out DateTime time3) && time3 > max)
                {
                    max = time3;
                }
                return max;
            }
        }
    }
}
