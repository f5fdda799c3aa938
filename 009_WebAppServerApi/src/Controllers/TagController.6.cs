/*
 * Serves HTTP POST endpoints that return alarm and event history as JSON, and keeps a static
 * registration point for GetEventsHandler delegates in ljyP6D1HU9n. Alarm requests name tags and
 * alarm field names, which become (tag, AlarmFields) pairs. A [start, end] window is worked out
 * from absolute or relative settings, and the pairs and window go to the AUtP6y3V8t8 delegate. Its
 * AlarmHistItem results are copied into AlarmEventHistItem records with quoted invariant-culture
 * timestamps and sorted by descending OrderTime. On request they are merged by AlarmHelper before
 * serialization.
 */
using Microsoft.AspNetCore.Mvc;
using GrpcService.Services;
using Kernel.Common;
using ServiceCommonTypes;
using WebAppServerApi.Models;
using WebAppServerApi.Helpers;
using WebAppServerApi.Classes;
using Newtonsoft.Json;
using System.Globalization;
using Kernel.Alarm;
using Kernel.Errors;
using Kernel.Tags;
using ConfigSuite.ProjectSettings;

namespace WebAppServerApi.Controllers
{
    public partial class TagController : ControllerBase
    {
        /// <summary>
        /// Keeps at most one copy of a given handler. Any earlier registration with the same method
        /// and target is removed before it is added again, so registering twice does not make it
        /// fire twice.
        /// </summary>
        public static void RegisterOnGetEvents(GetEventsHandler handler)
        {
            if(ljyP6D1HU9n != null)
            {
                UnregisterOnGetEvents(handler);
            }
            ljyP6D1HU9n += handler;
        }

         /// <summary>
         /// Matches delegates by method and target rather than by reference, so an equivalent
         /// delegate instance also unregisters a handler.
         /// </summary>
         public static void UnregisterOnGetEvents(GetEventsHandler handler)
        {
            if(ljyP6D1HU9n != null)
            {
                Delegate[] delegates = ljyP6D1HU9n.GetInvocationList();
                for (int i = 0; i < delegates.Length; i++)
                {
                    Delegate d = delegates[i];

                    // Each matching entry in the invocation list triggers one removal, which drops
                    // every duplicate copy of the handler.
                    if (d.Method == handler.Method && d.Target == handler.Target)
                    {
                        ljyP6D1HU9n -= handler;
                    }
                }
            }
        }

        [HttpPost("GetAlarmHistoryBatch")]
        public string GetAlarmHistoryBatch([FromBody] AlarmHistoryModel model)
        {
            // The list overload returns an empty array, never null, when tag and field lists
            // differ in length or nothing is found.
            AlarmEventHistItem[] alarmItems = GetAlarmHistoryItems(model.tagNames, model.fieldsList, model.descriptions, model.start, model.end, model.isAbsolut, model.isForward, model.isBackward, model.relative, model.dateFormat);
            if (model.GroupHistItems)
            {
                // The items arrive sorted newest first by OrderTime; reversing hands
                // MergeHistItems the list in ascending order.
                alarmItems = AlarmHelper.MergeHistItems(alarmItems.Reverse().ToList()).ToArray();
            }

            return alarmItems.ConvertToJsonString();
        }

        [HttpPost("getAlarmHistory")]
        public string GetAlarmHistory([FromBody] AlarmHistoryModel model)
        {
            // Unlike the batch endpoint, this path takes one tag, found by FindTag, and a
            // JSON-encoded field list.
            string[] fieldsStr = JsonHelper.ConvertToStringArray(model.fields);
            
            AlarmEventHistItem[] alarmItems = GetAlarmHistoryItems(FindTag(model.tagName), fieldsStr, model.description,
                model.start, model.end, model.isAbsolut, model.isForward, model.isBackward, model.relative, model.dateFormat);
            return alarmItems.ConvertToJsonString();
        }

        [HttpPost("getEventHistoryItems")]
        public string GetEventHistoryItems()
        {
            DateTime start = DateTime.Now;
            DateTime end = DateTime.Now;

            // Without OivP6j820Im, start and end are both now, giving a zero-length window.
            if(OivP6j820Im != null)
            {
                start = OivP6j820Im();
                end = DateTime.Now;
            }

            AlarmEventHistItem[] eventItems = GetEventHistoryItems(start, end);
            return eventItems.ConvertToJsonString();
        }

        [HttpPost("getAlarmAndEventHistory")]
        public string GetAlarmAndEventHistory([FromBody] AlarmHistoryModel model)
        {
            AlarmEventHistItem[] alarmItems = GetAlarmAndEventHistory(model.tagNames, model.fieldsList, model.descriptions,
                model.start, model.end, model.isAbsolut, model.isForward, model.isBackward, model.relative, model.dateFormat);
            if (model.GroupHistItems)
            {
                AlarmEventHistItem[] alarmItems2 = AlarmHelper.MergeHistItems(alarmItems.Reverse().ToList()).ToArray();
                return alarmItems2.ConvertToJsonString();
            }
            return alarmItems.ConvertToJsonString();
        }

        private AlarmEventHistItem[] GetAlarmHistoryItems(string tagName, string[] fields, string description, string start, string end,
            bool isAbsolut, bool isForward, bool isBackward, string relative, string dateFormat)
        {
            List<Tuple<string, AlarmFields>> result = new List<Tuple<string, AlarmFields>>();
            foreach (string fieldStr in fields)
            {
                string tempStr;
                // Any field string containing "true" in any case maps to the True member; "false"
                // works the same way. Other strings must match an AlarmFields name exactly.
                if (fieldStr.ToUpper().Contains("TRUE"))
                {
                    tempStr = "True";
                }
                else if (fieldStr.ToUpper().Contains("FALSE"))
                {
                    tempStr = "False";
                }
                else
                {
                    tempStr = fieldStr;
                }

                // Enum.Parse here is case-sensitive and throws on an unknown name. It also accepts
                // numeric strings such as "2".
                AlarmFields field = (AlarmFields)Enum.Parse(typeof(AlarmFields), tempStr);
                Tuple<string, AlarmFields> tempTuple = new Tuple<string, AlarmFields>(tagName, field);
                result.Add(tempTuple);
            }
            // Every field is paired with the same tagName.
            return GetAlarmAndEventHistory(result, start, end, isAbsolut, isForward, isBackward, relative, dateFormat);
        }

        private AlarmEventHistItem[] GetAlarmHistoryItems(List<string> tagNames, List<List<string>> fieldsList, List<string> descriptions,
            string start, string end, bool isAbsolute, bool isForward, bool isBackward, string relative, string dateFormat)
        {
            List<AlarmEventHistItem> result = new List<AlarmEventHistItem>();
            // Mismatched lengths return no items at all rather than a partial result, because
            // fieldsList[i] belongs to tagNames[i].
            if (tagNames.Count != fieldsList.Count)
                return result.ToArray();

            List<Tuple<string, AlarmFields>> alarmReturnValues = new List<Tuple<string, AlarmFields>>();

            for (int i = 0; i < tagNames.Count; i++)
            {
                string tagName = tagNames[i];
                List<string> fieldsStr = fieldsList[i];
                // A tag with an empty field list adds no pairs. If every list is empty, the call
                // below returns null, and that null is turned into an empty array.
                foreach (string fieldStr in fieldsStr)
                {
                    // This conversion runs outside any try block, so an unknown field name throws
                    // out of the endpoint.
                    AlarmFields field = ConvertToAlarmField(fieldStr);
                    Tuple<string, AlarmFields> curValue = new Tuple<string, AlarmFields>(tagName, field);
                    alarmReturnValues.Add(curValue);
                }
            }

            AlarmEventHistItem[] alarmItems = GetAlarmAndEventHistory(alarmReturnValues, start, end, isAbsolute, isForward, isBackward, relative, dateFormat);
            // The history call returns null when there are no pairs or no AUtP6y3V8t8 delegate.
            if (alarmItems != null)
            {
                result.AddRange(alarmItems.ToList());
            }
            return result.ToArray();
        }

        /// <summary>
        /// For example, "ISTRUE" and "true" both give AlarmFields.True, while "Active" is parsed as
        /// written.
        /// </summary>
        private AlarmFields ConvertToAlarmField(string fieldStr)
        {
            string tempStr;
            if (fieldStr.ToUpper().Contains("TRUE"))
            {
                tempStr = "True";
            }
            else if(fieldStr.ToUpper().Contains("FALSE"))
            {
                tempStr = "False";
            }
            else
            {
                tempStr = fieldStr;
            }

            AlarmFields field = (AlarmFields)Enum.Parse(typeof(AlarmFields), tempStr);
            return field;
        }

        private AlarmEventHistItem[] GetAlarmAndEventHistory(List<Tuple<string, AlarmFields>> fields, string start, string end,
            bool isAbsolut, bool isForward, bool isBackward, string relative, string dateFormat)
        {
            // Returns null for missing input or a missing delegate, but an empty array when an
            // exception occurs; callers must handle both.
            if(fields == null || fields.Count == 0 || AUtP6y3V8t8 == null)
            {
                return null;
            }

            try
            {
                // Parsing errors inside CalculateSearchTime, such as a null start string, are
                // caught below and yield an empty array.
                DateTime[] dateTimes = CalculateSearchTime(start, end, isAbsolut, isForward, isBackward, relative, dateFormat);
                DateTime startDate = dateTimes.Length >= 1 ? dateTimes[0] : DateTime.Now;
                DateTime endDate = dateTimes.Length >= 2 ? dateTimes[1] : DateTime.Now;

                List<AlarmHistItem> alarmItems = new List<AlarmHistItem>();

                AlarmHistItem[]? alarmItemsTemp = AUtP6y3V8t8?.Invoke(fields, startDate, endDate);
                if (alarmItemsTemp != null)
                {
                    alarmItems.AddRange(alarmItemsTemp);
                }

                List<AlarmEventHistItem> alarmItems2 = new List<AlarmEventHistItem>();
                for (int i = 0; i < alarmItems.Count; i++)
                {
                    alarmItems2.Add(new AlarmEventHistItem());

                    alarmItems2[i].Message = alarmItems[i].MessageString;
                    alarmItems2[i].Priority = alarmItems[i].PriorityInt;
                    // Start, return and ack times are wrapped in double quotes. A missing return
                    // or ack time becomes an empty string without quotes.
                    alarmItems2[i].StartTime = "\"" + alarmItems[i].StartTimeDate.ToString(ProjectSettingsHandler.DateTimeFormatWithSeparator, CultureInfo.InvariantCulture) + "\"";
                    alarmItems2[i].ReturnTime = alarmItems[i].ReturnTimeDate != null ? "\"" + alarmItems[i].ReturnTimeDate.Value.ToString(ProjectSettingsHandler.DateTimeFormatWithSeparator, CultureInfo.InvariantCulture) + "\"" : "";
                    alarmItems2[i].AckTime = alarmItems[i].AckTimeDate != null ? "\"" + alarmItems[i].AckTimeDate.Value.ToString(ProjectSettingsHandler.DateTimeFormatWithSeparator, CultureInfo.InvariantCulture) + "\"" : "";
                    alarmItems2[i].AlarmState = (int)alarmItems[i].AlarmStateEnum;
                    alarmItems2[i].LastAlarmState = (int)alarmItems[i].LastAlarmStateEnum;
                    alarmItems2[i].TagName = alarmItems[i].TagName;
                    alarmItems2[i].Group = alarmItems[i].GroupString;
                    alarmItems2[i].Type = alarmItems[i].Type;
                    // Marks each record as an alarm so it can be told apart from event records in
                    // mixed results.
                    alarmItems2[i].ObjectType = "AlarmItem";
                    alarmItems2[i].TagValue = alarmItems[i].TagValue;
                    alarmItems2[i].Commentary = alarmItems[i].Commentary;
                    alarmItems2[i].Description = alarmItems[i].TagDescription;
                }

                // Sorted newest first by OrderTime; GetAlarmHistoryBatch reverses this order
                // before merging.
                alarmItems2 = alarmItems2.Cast<AlarmEventHistItem>().OrderByDescending(alarm => alarm.OrderTime).ToList();

                return alarmItems2.ToArray();
            }
            catch (Exception)
            {
                return new AlarmEventHistItem[] { };
            }
        }

        /// <summary>
        /// Turns the request into a [start, end] pair, always two elements. An unreadable start or
        /// end becomes now.
        /// </summary>
        private DateTime[] CalculateSearchTime(string start, string end, bool isAbsolute, bool isForward, bool isBackward, string relative, string dateFormat)
        {
            DateTime startDate = DateTime.Now;
            DateTime endDate = DateTime.Now;
            if (string.IsNullOrEmpty(dateFormat))
            {
                // The default format is the same project format used when the result times are
                // written, so returned timestamps can be sent back as input.
                dateFormat = ProjectSettingsHandler.DateTimeFormatWithSeparator;
            }

            // Only the exact string "Now" keeps the current time without parsing. TryParseExact
            // sets startDate to DateTime.MinValue when it fails, so the next step restores now.
            if (!start.Equals("Now") && !DateTime.TryParseExact(start, dateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out startDate))
            {
                startDate = DateTime.Now;
            }

            if (isAbsolute)
            {
                if (!end.Equals("Now") && !DateTime.TryParseExact(end, dateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out endDate))
                {
                    endDate = DateTime.Now;
                }

                // A reversed absolute range is swapped rather than rejected. For example, start
                // 10:00 and end 08:00 become [08:00, 10:00].
                if (startDate > endDate)
                {
                    DateTime cachedStart = startDate;
                    startDate = endDate;
                    endDate = cachedStart;
                }
            }
            else
            {
                TimeSpan span = new TimeSpan(0);
                // An unparsable relative value leaves span at zero, so start and end stay equal.
                // In relative mode the end argument is ignored.
                TimeSpan.TryParse(relative, out span);

                // Example: start "Now" at 12:00 with relative "01:30:00". Backward alone gives
                // [10:30, 12:00], forward alone gives [12:00, 13:30], both give [10:30, 13:30],
                // and neither gives [12:00, 12:00].
                endDate = startDate;

                if (isBackward)
                {
                    startDate = startDate.Subtract(span);
                }

                if (isForward)
                {
                    endDate = endDate.Add(span);
                }
            }

            DateTime[] retVal = new DateTime[2];
            retVal[0] = startDate;
            retVal[1] = endDate;

            return retVal;
        }
    }
}
