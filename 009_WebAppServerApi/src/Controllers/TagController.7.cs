/*
 * Builds alarm and event history lists and serves tag history through static delegates that host
 * code fills in. Events from the ljyP6D1HU9n callback become AlarmEventHistItem entries with
 * quoted timestamps. They are merged with the SVWebApp history and sorted newest first by
 * OrderTime. Alarm messages are expanded by turning '#' into a reference to the model's tag and
 * then resolving '@' references to values. Tag history requests convert millisecond times to local
 * DateTimes and pass them to the ADFP69CuZSj handler, which the register/unregister pairs manage.
 */
using ConfigSuite;
using ConfigSuite.ProjectSettings;
using Kernel.Alarm;
using Kernel.ConfigManagement;
using Kernel.DriversManager;
using Kernel.Tag;
using Microsoft.AspNetCore.Mvc;
using SVFunctionLibrary;
using WebAppServerApi.Classes;
using WebAppServerApi.Controllers;
using WebAppServerApi.Helpers;
using WebAppServerApi.Models;

namespace WebAppServerApi.Controllers
{
    public partial class TagController : ControllerBase
    {
        #region Private Methods
        /// <summary>
        /// Reads events between d and i from the ljyP6D1HU9n callback; when no callback is set, the
        /// result is an empty array.
        /// </summary>
        private AlarmEventHistItem[] GetAlarmHistory(DateTime d, DateTime i)
        {
            AlarmEventHistItem[] l = default;
            List<AlarmEventHistItem> ck = default;
            try
            {
                List<EventItem> l9 = new List<EventItem>();

                if (ljyP6D1HU9n != null)
                {
                    l9.AddRange(ljyP6D1HU9n(d, i));
                }

                ck = new List<AlarmEventHistItem>();

                for (int f = 0; f < l9.Count; f++)
                {
                    ck.Add(new AlarmEventHistItem());
                    ck[f].ObjectType = "EventItem";

                    // The timestamp is formatted with the project format under the invariant
                    // culture and wrapped in literal double quotes.
                    ck[f].EventTime = "\"" + l9[f].EventTime.ToString(ProjectSettingsHandler.DateTimeFormatWithSeparator, System.Globalization.CultureInfo.InvariantCulture) + "\"";

                    ck[f].Priority = l9[f].PriorityInt;
                    ck[f].Message = l9[f].MessageString;
                    ck[f].Group = l9[f].GroupString;
                }

                // Sorts newest first by OrderTime; the Cast is an identity step on an already
                // typed list.
                ck = ck.Cast<AlarmEventHistItem>().OrderByDescending(alarm => alarm.OrderTime).ToList();
                l = ck.ToArray();

            }
            catch (Exception e)
            {
                // Any exception from the callback or the conversion yields an empty array instead
                // of propagating.
                l = new AlarmEventHistItem[0];
            }
            return l;
        }

        private AlarmEventHistItem[] GetAlarmHistory(List<string> al, List<List<string>> b, List<string> c, string d, string e, bool f, bool g, bool h, string i, string j)
        {
            // Missing parsed dates default to DateTime.Now, so with no parsed filters the event
            // range collapses to the current instant.
            DateTime[] k = ParseAndValidateDateTimeFilters(d, e, f, g, h, i, j);

            DateTime l = k.Length > 0 ? k[0] : DateTime.Now;
            DateTime ck = k.Length > 1 ? k[1] : DateTime.Now;
            List<AlarmEventHistItem> d8 = new List<AlarmEventHistItem>();

            d8.AddRange(GetAlarmHistorySVWebApp(al, b, c, d, e, f, g, h, i, j));
            d8.AddRange(GetAlarmHistory(l, ck));
            // Both sources are concatenated, so the combined list is sorted again to interleave
            // them by OrderTime.
            d8 = d8.Cast<AlarmEventHistItem>().OrderByDescending(alarm => alarm.OrderTime).ToList();

            return d8.ToArray();
        }
        #endregion
        #region Public Methods
        /// <summary>
        /// Convert "#" in tagname and tag references in actual values
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [HttpPost("ConvertAlarmMessage")]
        public string ConvertAlarmMessage([FromBody] AlarmHistoryModel model)
        {
            string d = default;

            d = model.Message;

            // Example: tagName "Pump1" and message "#Speed high" become "@Pump1.Speed high", and
            // the next step resolves that reference.
            if (d.Contains('#'))
            {
                d = d.Replace($"#", $"@{model.tagName}.");
            }

            if (d.Contains('@'))
            {
                d = TagManager.ChangeTagsNameToValue(d);
            }

            return d;
        }

        public static void RegisterOnGetTagHistoryEvent(GetTagHistoryHandler handler)
        {
            // Removes a matching handler first, so registering the same delegate again replaces it
            // rather than stacking a second call.
            if (ADFP69CuZSj != null)
                UnregisterOnGetTagHistoryEvent(handler);
            ADFP69CuZSj += handler;
        }

        public static void UnregisterOnGetTagHistoryEvent(GetTagHistoryHandler handler)
        {

            if (ADFP69CuZSj != null)
            {
                var subscribers = ADFP69CuZSj.GetInvocationList();

                for (int i = 0; i < subscribers.Length; i++)
                {
                    var s = subscribers[i];
                    // Matches on the method only, but the removal uses the given handler delegate
                    // itself.
                    if (s.Method == handler.Method)
                    {
                        ADFP69CuZSj -= handler;
                    }
                }
            }
        }

        public static void RegisterOnGetTagsHistoryEvent(GetTagsHistoryHandler handler)
        {
            if (L8YP6gGhqKX != null)
                UnregisterOnGetTagsHistoryEvent(handler);
            L8YP6gGhqKX += handler;
        }

        public static void UnregisterOnGetTagsHistoryEvent(GetTagsHistoryHandler handler)
        {

            if (L8YP6gGhqKX != null)
            {
                var subscribers = L8YP6gGhqKX.GetInvocationList();

                for (int i = 0; i < subscribers.Length; i++)
                {
                    var s = subscribers[i];
                    if (s.Method == handler.Method)
                    {
                        L8YP6gGhqKX -= handler;
                    }
                }
            }
        }

        /// <summary>
        /// Returns tag history list
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [HttpPost("getTagHistory")]
        public string GetTagHistory([FromBody] TagHistoryModel model)
        {
            TimeSpan d = default;
            string[] i = default;
            DateTime p = default, @as = default, bv = default;
            // The epoch is shifted by the current local UTC offset, so millisecond inputs become
            // local times; with an offset of +2h, startDate 0 gives 1970-01-01 02:00.
            d = TimeZoneInfo.Local.GetUtcOffset(DateTime.UtcNow);
            bv = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            bv += d;
            i = new string[0];
            p = bv.AddMilliseconds(model.startDate);

            @as = bv.AddMilliseconds(model.endDate);

            // With no registered handler, the serialized empty array is returned.
            if (ADFP69CuZSj == null)
            {
                return JsonHelper.ConvertToJsonString(i);
            }

            // The tag name goes through CreatePathWithEquipmentIfProtocolOwned before the handler
            // receives it, together with the converted range and the interval.
            i = ADFP69CuZSj(CreatePathWithEquipmentIfProtocolOwned(model.tagName), p, @as, model.interval);

            return JsonHelper.ConvertToJsonString(i);
        }
        #endregion
    }
}
