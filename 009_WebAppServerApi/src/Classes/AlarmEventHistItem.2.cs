/*
 * Describes one alarm or event history entry as a data contract named "AlarmEventHistItem" in the
 * "WebAppServer" namespace, with its four timestamps held as strings. OrderTime turns those
 * strings into a single DateTime. It strips one surrounding quote from each end of every timestamp
 * and parses each with the project's configured format. It then returns the latest of the four.
 */
using System;
using System.Runtime.Serialization;

namespace WebAppServerApi.Classes
{
    [DataContract(Name = "AlarmEventHistItem", Namespace = "WebAppServer")]
    public class AlarmEventHistItem
    {
        [DataMember(Name = "TagName", Order = 1)] public string TagName;
        [DataMember(Name = "State", Order = 2)] public int AlarmState;
        [DataMember(Name = "LastState", Order = 3)] public int LastAlarmState;
        [DataMember(Name = "Type", Order = 4)] public string Type;
        [DataMember(Name = "Priority", Order = 5)] public int Priority;
        [DataMember(Name = "Message", Order = 6)] public string Message;
        [DataMember(Name = "Group", Order = 7)] public string Group;
        [DataMember(Name = "StartTime", Order = 8)] public string StartTime;
        [DataMember(Name = "AckTime", Order = 9)] public string AckTime;
        [DataMember(Name = "ReturnTime", Order = 10)] public string ReturnTime;
        [DataMember(Name = "EventTime", Order = 11)] public string EventTime;
        [DataMember(Name = "ObjectType", Order = 12)] public string ObjectType;
        [DataMember(Name = "TagValue", Order = 13)] public string TagValue;
        [DataMember(Name = "Commentary", Order = 13)] public string Commentary;
        [DataMember(Name = "Description", Order = 14)] public string Description;

        public DateTime OrderTime
        {
            get
            {
                // The result starts at DateTime.MinValue. An item with an empty TagName, or one
                // whose four strings all fail to parse, therefore returns MinValue.
                var orderTime = DateTime.MinValue;

                // The timestamp strings are read only when TagName has text.
                if (!string.IsNullOrEmpty(TagName))
                {
                    string startTime = StartTime;

                    // At most one leading and one trailing double quote is removed. For example, a
                    // value wrapped in quotes becomes the bare text, and a lone quote becomes an
                    // empty string.
                    if (startTime.StartsWith("\""))
                        startTime = startTime.Remove(0, 1);
                    if (startTime.EndsWith("\""))
                        startTime = startTime.Remove(startTime.Length - 1, 1);

                    // The string must match ProjectSettingsHandler.DateTimeFormatWithSeparator
                    // exactly under the invariant culture. The bool result is ignored. On failure
                    // the out value is DateTime.MinValue, so it can never beat the starting value.
                    DateTime.TryParseExact(startTime, ConfigSuite.ProjectSettings.ProjectSettingsHandler.DateTimeFormatWithSeparator,
                        System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out DateTime startTimeDt);

                    string ackTime = AckTime;

                    if (ackTime.StartsWith("\""))
                        ackTime = ackTime.Remove(0, 1);
                    if (ackTime.EndsWith("\""))
                        ackTime = ackTime.Remove(ackTime.Length - 1, 1);

                    // Parsed the same way as the start time. An empty or unparsable
                    // acknowledgement time yields MinValue and drops out of the comparison.
                    DateTime.TryParseExact(ackTime, ConfigSuite.ProjectSettings.ProjectSettingsHandler.DateTimeFormatWithSeparator,
                        System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out DateTime ackTimeDt);

                    string returnTime = ReturnTime;

                    if (returnTime.StartsWith("\""))
                        returnTime = returnTime.Remove(0, 1);
                    if (returnTime.EndsWith("\""))
                        returnTime = returnTime.Remove(returnTime.Length - 1, 1);

                    DateTime.TryParseExact(returnTime, ConfigSuite.ProjectSettings.ProjectSettingsHandler.DateTimeFormatWithSeparator,
                        System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out DateTime returnTimeDt);

                    string eventTime = EventTime;

                    if (eventTime.StartsWith("\""))
                        eventTime = eventTime.Remove(0, 1);
                    if (eventTime.EndsWith("\""))
                        eventTime = eventTime.Remove(eventTime.Length - 1, 1);

                    DateTime.TryParseExact(eventTime, ConfigSuite.ProjectSettings.ProjectSettingsHandler.DateTimeFormatWithSeparator,
                        System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out DateTime eventTimeDt);

                    // These four checks keep a running maximum. For example, start 10:00, ack
                    // 10:05, an unparsable return and event 10:03 give 10:05.
                    if (startTimeDt > orderTime)
                        orderTime = startTimeDt;

                    if (ackTimeDt > orderTime)
                        orderTime = ackTimeDt;

                    if (returnTimeDt > orderTime)
                        orderTime = returnTimeDt;

                    if (eventTimeDt > orderTime)
                        orderTime = eventTimeDt;
                }

                return orderTime;
            }
        }
    }   
}
