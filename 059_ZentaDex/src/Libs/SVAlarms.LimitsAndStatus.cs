/*
 * Exposes tag alarm functions as static calls that work in two modes, chosen afresh on every call
 * by reading Tag.ViewerTagManager.IsRunning. While a viewer runs, limit, status and acknowledge
 * calls go to the viewer's tag manager, and alarm-editor calls go through a short-lived
 * AlarmServiceClients instance. Otherwise they go to Tag.TagManager and AlarmsUtil directly. The
 * CSV export runs in stages: ExportAlarmsToCsv checks the path and replaces null lists,
 * GetAlarmsToCsv expands groups into tags, pairs each tag with alarm fields, adds a priority
 * filter and fetches history rows, then the caller writes a header and one line per row. The class
 * keeps no state of its own.
 */
using AlarmsEditor.Util;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Kernel;
using Kernel.Alarm;
using Kernel.Clients;
using Kernel.Helpers;
using Kernel.Messages;
using TagsGroupEditor.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Tag = Kernel.Tag;
using Internationalization = ConfigSuite.Internationalization;
using Messages = Kernel.Messages;

namespace ZentaDex.Libs
{
    /// <summary>
    /// Abstract and made only of static members, so it is used as a set of functions and never
    /// instantiated; it has no fields, so nothing carries over between calls except what the tag
    /// managers and alarm service keep.
    /// </summary>
    [BriteDex]
    public abstract class SVAlarms
    {
        #region Methods

        /// <summary>
        /// Turns on the low-low alarm with its limit, message and priority. IsRunning is read on
        /// every call, so the same script call reaches the viewer's manager while a viewer is up
        /// and the TagManager otherwise; the arguments pass through unchanged in both branches.
        /// </summary>
        [DrasaLin("void EnableLoLo(string tag, double limit, string message, int priority)",
         "ZentaDex_PHITag_EnableLoLo2")]
        public static void EnableLoLo(string tag, double limit, string message, int priority)
        {
            if (Tag.ViewerTagManager.IsRunning)
            {
                Tag.ViewerTagManager.EnableLoLo(tag, limit, message, priority);
            }
            else
            {
                Tag.TagManager.EnableLoLo(tag, limit, message, priority);
            }
        }

        /// <summary>
        /// Short form that passes only tag and limit, so message and priority are whatever the
        /// manager's two-argument overload applies. SetAlarmLimit calls this same two-argument
        /// manager method and returns its bool, which this wrapper does not pass on.
        /// </summary>
        [DrasaLin("void EnableLoLo(string tag, double limit)",
         "ZentaDex_PHITag_EnableLoLo1")]
        public static void EnableLoLo(string tag, double limit)
        {
            if (Tag.ViewerTagManager.IsRunning)
            {
                Tag.ViewerTagManager.EnableLoLo(tag, limit);
            }
            else
            {
                Tag.TagManager.EnableLoLo(tag, limit);
            }
        }

        /// <summary>
        /// Turns the low-low alarm off on whichever manager is active at call time; nothing is read
        /// back, so the caller cannot tell here whether the tag existed.
        /// </summary>
        [DrasaLin("void DisableLoLo(string tag)",
        "ZentaDex_PHITag_DisableLoLo")]
        public static void DisableLoLo(string tag)
        {
            if (Tag.ViewerTagManager.IsRunning)
            {
                Tag.ViewerTagManager.DisableLoLo(tag);
            }
            else
            {
                Tag.TagManager.DisableLoLo(tag);
            }
        }

        /// <summary>
        /// Same routing as the low-low form, for the low alarm with limit, message and priority.
        /// </summary>
        [DrasaLin("void EnableLo(string tag, double limit, string message, int priority)",
         "ZentaDex_PHITag_EnableLo2")]
        public static void EnableLo(string tag, double limit, string message, int priority)
        {
            if (Tag.ViewerTagManager.IsRunning)
            {
                Tag.ViewerTagManager.EnableLo(tag, limit, message, priority);
            }
            else
            {
                Tag.TagManager.EnableLo(tag, limit, message, priority);
            }
        }

        /// <summary>
        /// Two-argument low alarm; SetAlarmLimit reaches the same manager method for type "LO".
        /// </summary>
        [DrasaLin("void EnableLo(string tag, double limit)",
         "ZentaDex_PHITag_EnableLo1")]
        public static void EnableLo(string tag, double limit)
        {
            if (Tag.ViewerTagManager.IsRunning)
            {
                Tag.ViewerTagManager.EnableLo(tag, limit);
            }
            else
            {
                Tag.TagManager.EnableLo(tag, limit);
            }
        }

        /// <summary>
        /// Turns the low alarm off; other limits on the tag are untouched by this call.
        /// </summary>
        [DrasaLin("void DisableLo(string tag)",
        "ZentaDex_PHITag_DisableLo")]
        public static void DisableLo(string tag)
        {
            if (Tag.ViewerTagManager.IsRunning)
            {
                Tag.ViewerTagManager.DisableLo(tag);
            }
            else
            {
                Tag.TagManager.DisableLo(tag);
            }
        }

        /// <summary>
        /// High-high alarm with limit, message and priority, routed by viewer state like the low
        /// alarms.
        /// </summary>
        [DrasaLin("void EnableHiHi(string tag, double limit, string message, int priority)",
         "ZentaDex_PHITag_EnableHiHi2")]
        public static void EnableHiHi(string tag, double limit, string message, int priority)
        {
            if (Tag.ViewerTagManager.IsRunning)
            {
                Tag.ViewerTagManager.EnableHiHi(tag, limit, message, priority);
            }
            else
            {
                Tag.TagManager.EnableHiHi(tag, limit, message, priority);
            }
        }

        /// <summary>
        /// Two-argument high-high form; SetAlarmLimit uses it for type "HIHI".
        /// </summary>
        [DrasaLin("void EnableHiHi(string tag, double limit)",
         "ZentaDex_PHITag_EnableHiHi1")]
        public static void EnableHiHi(string tag, double limit)
        {
            if (Tag.ViewerTagManager.IsRunning)
            {
                Tag.ViewerTagManager.EnableHiHi(tag, limit);
            }
            else
            {
                Tag.TagManager.EnableHiHi(tag, limit);
            }
        }

        /// <summary>
        /// Turns off only the high-high alarm on the active manager.
        /// </summary>
        [DrasaLin("void DisableHiHi(string tag)",
         "ZentaDex_PHITag_DisableHiHi")]
        public static void DisableHiHi(string tag)
        {
            if (Tag.ViewerTagManager.IsRunning)
            {
                Tag.ViewerTagManager.DisableHiHi(tag);
            }
            else
            {
                Tag.TagManager.DisableHiHi(tag);
            }
        }

        /// <summary>
        /// High alarm with limit, message and priority.
        /// </summary>
        [DrasaLin("void EnableHi(string tag, double limit, string message, int priority)",
         "ZentaDex_PHITag_EnableHi2")]
        public static void EnableHi(string tag, double limit, string message, int priority)
        {
            if (Tag.ViewerTagManager.IsRunning)
            {
                Tag.ViewerTagManager.EnableHi(tag, limit, message, priority);
            }
            else
            {
                Tag.TagManager.EnableHi(tag, limit, message, priority);
            }
        }

        /// <summary>
        /// Two-argument high form; SetAlarmLimit uses it for type "HI".
        /// </summary>
        [DrasaLin("void EnableHi(string tag, double limit)",
         "ZentaDex_PHITag_EnableHi1")]
        public static void EnableHi(string tag, double limit)
        {
            if (Tag.ViewerTagManager.IsRunning)
            {
                Tag.ViewerTagManager.EnableHi(tag, limit);
            }
            else
            {
                Tag.TagManager.EnableHi(tag, limit);
            }
        }

        /// <summary>
        /// Turns off only the high alarm on the active manager.
        /// </summary>
        [DrasaLin("void DisableHi(string tag)",
        "ZentaDex_PHITag_DisableHi")]
        public static void DisableHi(string tag)
        {
            if (Tag.ViewerTagManager.IsRunning)
            {
                Tag.ViewerTagManager.DisableHi(tag);
            }
            else
            {
                Tag.TagManager.DisableHi(tag);
            }
        }

        /// <summary>
        /// Deviation alarm: variance and timeToLevelUp go to the manager unchanged. Unlike the
        /// other pairs, the identifier ending in 1 belongs to this five-argument form and the one
        /// ending in 2 to the short form.
        /// </summary>
        [DrasaLin("void EnableDeviation(string tag, double variance, int timeToLevelUp, string message, int priority)",
         "ZentaDex_PHITag_EnableDeviation1")]
        public static void EnableDeviation(string tag, double variance, int timeToLevelUp, string message, int priority)
        {
            if (Tag.ViewerTagManager.IsRunning)
            {
                Tag.ViewerTagManager.EnableDeviation(tag, variance, timeToLevelUp, message, priority);
            }
            else
            {
                Tag.TagManager.EnableDeviation(tag, variance, timeToLevelUp, message, priority);
            }
        }

        /// <summary>
        /// Short deviation form without message and priority.
        /// </summary>
        [DrasaLin("void EnableDeviation(string tag, double variance, int timeToLevelUp)",
         "ZentaDex_PHITag_EnableDeviation2")]
        public static void EnableDeviation(string tag, double variance, int timeToLevelUp)
        {
            if (Tag.ViewerTagManager.IsRunning)
            {
                Tag.ViewerTagManager.EnableDeviation(tag, variance, timeToLevelUp);
            }
            else
            {
                Tag.TagManager.EnableDeviation(tag, variance, timeToLevelUp);
            }
        }

        [DrasaLin("void DisableDeviation(string tag)",
        "ZentaDex_PHITag_DisableDeviation")]
        public static void DisableDeviation(string tag)
        {
            // The test is negated and the branches are swapped, but the routing matches every
            // other wrapper: the TagManager only when no viewer is running.
            if (!Tag.ViewerTagManager.IsRunning)
            {
                Tag.TagManager.DisableDeviation(tag);
            }
            else
            {
                Tag.ViewerTagManager.DisableDeviation(tag);
            }
        }

        /// <summary>
        /// Freeze alarm: deadband and time are passed through as given, with message and priority.
        /// </summary>
        [DrasaLin("void EnableFreeze(string tag, double deadband, int time, string message, int priority)",
         "ZentaDex_PHITag_EnableFreeze2")]
        public static void EnableFreeze(string tag, double deadband, int time, string message, int priority)
        {
            if (Tag.ViewerTagManager.IsRunning)
            {
                Tag.ViewerTagManager.EnableFreeze(tag, deadband, time, message, priority);
            }
            else
            {
                Tag.TagManager.EnableFreeze(tag, deadband, time, message, priority);
            }
        }

        /// <summary>
        /// Short freeze form without message and priority.
        /// </summary>
        [DrasaLin("void EnableFreeze(string tag, double deadband, int time)",
         "ZentaDex_PHITag_EnableFreeze1")]
        public static void EnableFreeze(string tag, double deadband, int time)
        {
            if (Tag.ViewerTagManager.IsRunning)
            {
                Tag.ViewerTagManager.EnableFreeze(tag, deadband, time);
            }
            else
            {
                Tag.TagManager.EnableFreeze(tag, deadband, time);
            }
        }

        /// <summary>
        /// Turns off the freeze alarm on the active manager.
        /// </summary>
        [DrasaLin("void DisableFreeze(string tag)",
        "ZentaDex_PHITag_DisableFreeze")]
        public static void DisableFreeze(string tag)
        {
            if (Tag.ViewerTagManager.IsRunning)
            {
                Tag.ViewerTagManager.DisableFreeze(tag);
            }
            else
            {
                Tag.TagManager.DisableFreeze(tag);
            }
        }

        /// <summary>
        /// Watchdog alarm takes only a time, with no limit or deadband, plus message and priority.
        /// </summary>
        [DrasaLin("void EnableWatchDog(string tag, int time, string message, int priority)",
         "ZentaDex_PHITag_EnableWatchDog2")]
        public static void EnableWatchDog(string tag, int time, string message, int priority)
        {
            if (Tag.ViewerTagManager.IsRunning)
            {
                Tag.ViewerTagManager.EnableWatchDog(tag, time, message, priority);
            }
            else
            {
                Tag.TagManager.EnableWatchDog(tag, time, message, priority);
            }
        }

        /// <summary>
        /// Short watchdog form taking only tag and time.
        /// </summary>
        [DrasaLin("void EnableWatchDog(string tag, int time)",
         "ZentaDex_PHITag_EnableWatchDog1")]
        public static void EnableWatchDog(string tag, int time)
        {
            if (Tag.ViewerTagManager.IsRunning)
            {
                Tag.ViewerTagManager.EnableWatchDog(tag, time);
            }
            else
            {
                Tag.TagManager.EnableWatchDog(tag, time);
            }
        }

        /// <summary>
        /// Turns off the watchdog alarm on the active manager.
        /// </summary>
        [DrasaLin("void DisableWatchDog(string tag)",
        "ZentaDex_PHITag_DisableWatchDog")]
        public static void DisableWatchDog(string tag)
        {
            if (Tag.ViewerTagManager.IsRunning)
            {
                Tag.ViewerTagManager.DisableWatchDog(tag);
            }
            else
            {
                Tag.TagManager.DisableWatchDog(tag);
            }
        }

        /// <summary>
        /// Discrete alarms take no limit; this one is set up with a message and priority, and
        /// SetAlarmLimit reaches its one-argument counterpart for type "TRUE".
        /// </summary>
        [DrasaLin("void EnableBooleanTrue(string tag, string message, int priority)",
        "ZentaDex_PHITag_EnableBooleanTrue2")]
        public static void EnableBooleanTrue(string tag, string message, int priority)
        {
            if (Tag.ViewerTagManager.IsRunning)
            {
                Tag.ViewerTagManager.EnableBooleanTrue(tag, message, priority);
            }
            else
            {
                Tag.TagManager.EnableBooleanTrue(tag, message, priority);
            }
        }

        /// <summary>
        /// Counterpart for the false state, with message and priority; SetAlarmLimit uses the
        /// one-argument form for type "FALSE".
        /// </summary>
        [DrasaLin("void EnableBooleanFalse(string tag, string message, int priority)",
        "ZentaDex_PHITag_EnableBooleanFalse2")]
        public static void EnableBooleanFalse(string tag, string message, int priority)
        {
            if (Tag.ViewerTagManager.IsRunning)
            {
                Tag.ViewerTagManager.EnableBooleanFalse(tag, message, priority);
            }
            else
            {
                Tag.TagManager.EnableBooleanFalse(tag, message, priority);
            }
        }

        /// <summary>
        /// One-argument form of the true-state alarm, the same call SetAlarmLimit returns for type
        /// "TRUE".
        /// </summary>
        [DrasaLin("void EnableBooleanTrue(string tag)",
        "ZentaDex_PHITag_EnableBooleanTrue1")]
        public static void EnableBooleanTrue(string tag)
        {
            if (Tag.ViewerTagManager.IsRunning)
            {
                Tag.ViewerTagManager.EnableBooleanTrue(tag);
            }
            else
            {
                Tag.TagManager.EnableBooleanTrue(tag);
            }
        }

        /// <summary>
        /// One-argument form of the false-state alarm, used by SetAlarmLimit for type "FALSE".
        /// </summary>
        [DrasaLin("void EnableBooleanFalse(string tag)",
        "ZentaDex_PHITag_EnableBooleanFalse1")]
        public static void EnableBooleanFalse(string tag)
        {
            if (Tag.ViewerTagManager.IsRunning)
            {
                Tag.ViewerTagManager.EnableBooleanFalse(tag);
            }
            else
            {
                Tag.TagManager.EnableBooleanFalse(tag);
            }
        }

        /// <summary>
        /// Turns off only the true-state alarm; a false-state alarm on the same tag stays as it is.
        /// </summary>
        [DrasaLin("void DisableBooleanTrue(string tag)",
         "ZentaDex_PHITag_DisableBooleanTrue")]
        public static void DisableBooleanTrue(string tag)
        {
            if (Tag.ViewerTagManager.IsRunning)
            {
                Tag.ViewerTagManager.DisableBooleanTrue(tag);
            }
            else
            {
                Tag.TagManager.DisableBooleanTrue(tag);
            }
        }

        /// <summary>
        /// Turns off only the false-state alarm.
        /// </summary>
        [DrasaLin("void DisableBooleanFalse(string tag)",
         "ZentaDex_PHITag_DisableBooleanFalse")]
        public static void DisableBooleanFalse(string tag)
        {
            if (Tag.ViewerTagManager.IsRunning)
            {
                Tag.ViewerTagManager.DisableBooleanFalse(tag);
            }
            else
            {
                Tag.TagManager.DisableBooleanFalse(tag);
            }
        }

        /// <summary>
        /// Passes a null start date, a null type list and state 0, the same values a caller would
        /// get by passing them to the filtered overload below.
        /// </summary>
        [DrasaLin("List<string> GetAllAlarmedTags()",
         "ZentaDex_PHIAlarm_GetAllAlarmedTags")]
        public static List<string> GetAllAlarmedTags()
        {
            if (Tag.ViewerTagManager.IsRunning)
            {
                return Tag.ViewerTagManager.GetAllAlarmedTags(null, null, 0);
            }

            return Tag.TagManager.GetAllAlarmedTags(null, null, 0);
        }

        /// <summary>
        /// The start date is nullable here although the attribute's signature string shows
        /// DateTime, so a script may pass null to skip the date filter.
        /// </summary>
        [DrasaLin("List<string> GetAllAlarmedTags(DateTime startDate, List<string> types, int state)",
         "ZentaDex_PHIAlarm_GetAllAlarmedTags1")]
        public static List<string> GetAllAlarmedTags(DateTime? startDate, List<string> types, int state)
        {
            if (Tag.ViewerTagManager.IsRunning)
            {
                return Tag.ViewerTagManager.GetAllAlarmedTags(startDate, types, state);
            }

            return Tag.TagManager.GetAllAlarmedTags(startDate, types, state);
        }

        /// <summary>
        /// Unfiltered form: null date, null types and state 0, as with the alarmed list.
        /// </summary>
        [DrasaLin("List<string> GetAllAcknowledgedTags()",
         "ZentaDex_PHIAlarm_GetAllAcknowledgedTags")]
        public static List<string> GetAllAcknowledgedTags()
        {
            if (Tag.ViewerTagManager.IsRunning)
            {
                return Tag.ViewerTagManager.GetAllAcknowledgedTags(null, null, 0);
            }

            return Tag.TagManager.GetAllAcknowledgedTags(null, null, 0);
        }

        /// <summary>
        /// Filtered acknowledged list; the three filter arguments go to the manager as given.
        /// </summary>
        [DrasaLin("List<string> GetAllAcknowledgedTags(DateTime startDate, List<string> types, int state)",
         "ZentaDex_PHIAlarm_GetAllAcknowledgedTags1")]
        public static List<string> GetAllAcknowledgedTags(DateTime? startDate, List<string> types, int state)
        {
            if (Tag.ViewerTagManager.IsRunning)
            {
                return Tag.ViewerTagManager.GetAllAcknowledgedTags(startDate, types, state);
            }

            return Tag.TagManager.GetAllAcknowledgedTags(startDate, types, state);
        }

        /// <summary>
        /// Unfiltered normalized list with null date, null types and state 0.
        /// </summary>
        [DrasaLin("List<string> GetAllNormalizedTags()",
         "ZentaDex_PHIAlarm_GetAllNormalizedTags")]
        public static List<string> GetAllNormalizedTags()
        {
            if (Tag.ViewerTagManager.IsRunning)
            {
                return Tag.ViewerTagManager.GetAllNormalizedTags(null, null, 0);
            }

            return Tag.TagManager.GetAllNormalizedTags(null, null, 0);
        }

        /// <summary>
        /// Filtered normalized list, routed like the others.
        /// </summary>
        [DrasaLin("List<string> GetAllNormalizedTags(DateTime startDate, List<string> types, int state)",
         "ZentaDex_PHIAlarm_GetAllNormalizedTags1")]
        public static List<string> GetAllNormalizedTags(DateTime? startDate, List<string> types, int state)
        {
            if (Tag.ViewerTagManager.IsRunning)
            {
                return Tag.ViewerTagManager.GetAllNormalizedTags(startDate, types, state);
            }

            return Tag.TagManager.GetAllNormalizedTags(startDate, types, state);
        }

        /// <summary>
        /// Count form of the alarmed query with the same null, null, 0 arguments, so it matches the
        /// size of what GetAllAlarmedTags returns from the same manager at the same moment.
        /// </summary>
        [DrasaLin("int GetAlarmedTagsNumber()",
         "ZentaDex_PHIAlarm_GetAlarmedTagsNumber")]
        public static int GetAlarmedTagsNumber()
        {
            if (Tag.ViewerTagManager.IsRunning)
            {
                return Tag.ViewerTagManager.GetAlarmedTagsNumber(null, null, 0);
            }

            return Tag.TagManager.GetAlarmedTagsNumber(null, null, 0);
        }

        /// <summary>
        /// Filtered count; same arguments as the filtered list.
        /// </summary>
        [DrasaLin("int GetAlarmedTagsNumber(DateTime startDate, List<string> types, int state)",
         "ZentaDex_PHIAlarm_GetAlarmedTagsNumber1")]
        public static int GetAlarmedTagsNumber(DateTime? startDate, List<string> types, int state)
        {
            if (Tag.ViewerTagManager.IsRunning)
            {
                return Tag.ViewerTagManager.GetAlarmedTagsNumber(startDate, types, state);
            }

            return Tag.TagManager.GetAlarmedTagsNumber(startDate, types, state);
        }

        /// <summary>
        /// Count of acknowledged tags with no filter.
        /// </summary>
        [DrasaLin("int GetAcknowledgedTagsNumber()",
         "ZentaDex_PHIAlarm_GetAcknowledgedTagsNumber")]
        public static int GetAcknowledgedTagsNumber()
        {
            if (Tag.ViewerTagManager.IsRunning)
            {
                return Tag.ViewerTagManager.GetAcknowledgedTagsNumber(null, null, 0);
            }

            return Tag.TagManager.GetAcknowledgedTagsNumber(null, null, 0);
        }

        /// <summary>
        /// Filtered acknowledged count.
        /// </summary>
        [DrasaLin("int GetAcknowledgedTagsNumber(DateTime startDate, List<string> types, int state)",
         "ZentaDex_PHIAlarm_GetAcknowledgedTagsNumber1")]
        public static int GetAcknowledgedTagsNumber(DateTime? startDate, List<string> types, int state)
        {
            if (Tag.ViewerTagManager.IsRunning)
            {
                return Tag.ViewerTagManager.GetAcknowledgedTagsNumber(startDate, types, state);
            }

            return Tag.TagManager.GetAcknowledgedTagsNumber(startDate, types, state);
        }

        /// <summary>
        /// Count of normalized tags with no filter.
        /// </summary>
        [DrasaLin("int GetNormalizedTagsNumber()",
         "ZentaDex_PHIAlarm_GetNormalizedTagsNumber")]
        public static int GetNormalizedTagsNumber()
        {
            if (Tag.ViewerTagManager.IsRunning)
            {
                return Tag.ViewerTagManager.GetNormalizedTagsNumber(null, null, 0);
            }

            return Tag.TagManager.GetNormalizedTagsNumber(null, null, 0);
        }

        /// <summary>
        /// Filtered normalized count.
        /// </summary>
        [DrasaLin("int GetNormalizedTagsNumber(DateTime startDate, List<string> types, int state)",
         "ZentaDex_PHIAlarm_GetNormalizedTagsNumber1")]
        public static int GetNormalizedTagsNumber(DateTime? startDate, List<string> types, int state)
        {
            if (Tag.ViewerTagManager.IsRunning)
            {
                return Tag.ViewerTagManager.GetNormalizedTagsNumber(startDate, types, state);
            }

            return Tag.TagManager.GetNormalizedTagsNumber(startDate, types, state);
        }

        /// <summary>
        /// Returns the manager's status string for one tag and alarm type; tagName and type go
        /// through without case or null handling, unlike SetAlarmLimit.
        /// </summary>
        [DrasaLin("string GetTagAlarmStatus(string tagName, string type)",
         "ZentaDex_PHIAlarm_GetTagAlarmStatus")]
        public static string GetTagAlarmStatus(string tagName, string type)
        {
            if (Tag.ViewerTagManager.IsRunning)
            {
                return Tag.ViewerTagManager.GetTagAlarmStatus(tagName, type);
            }

            return Tag.TagManager.GetTagAlarmStatus(tagName, type);
        }

        /// <summary>
        /// Lists the alarms of one tag that are in the given state, as reported by the active
        /// manager.
        /// </summary>
        [DrasaLin("List<string> GetTagAlarmsByState(string tagName, int state)",
         "ZentaDex_PHIAlarm_GetTagAlarmsByState")]
        public static List<string> GetTagAlarmsByState(string tagName, int state)
        {
            if (Tag.ViewerTagManager.IsRunning)
            {
                return Tag.ViewerTagManager.GetTagAlarmsByState(tagName, state);
            }

            return Tag.TagManager.GetTagAlarmsByState(tagName, state);
        }

        /// <summary>
        /// Acknowledges the listed alarm types of one tag in a single call to the active manager.
        /// </summary>
        [DrasaLin("void Ack(string tagName, List<string> type)",
         "ZentaDex_PHIAlarm_Ack")]
        public static void Ack(string tagName, List<string> types)
        {
            if (Tag.ViewerTagManager.IsRunning)
            {
                Tag.ViewerTagManager.Ack(tagName, types);
            }
            else
            {
                Tag.TagManager.Ack(tagName, types);
            }
        }
        /// <summary>
        /// Enable enumeration on tag alarm
        /// </summary>
        /// <param name="tagName">Tag name</param>
        /// <param name="enumeration">Enumeration</param>
        /// <returns>Returns if the enumaration was enabled</returns>
        [DrasaLin("bool EnableEnumeration(string tagName, string enumeration)",
                   "ZentaDex_SVAlarms_EnableEnumeration")]
        public static bool EnableEnumeration(string tagName, string enumeration)
        {
            // Returns the manager's bool directly; the viewer branch returns early so the
            // TagManager is never also called.
            if (Tag.ViewerTagManager.IsRunning)
                return Tag.ViewerTagManager.EnableEnumeration(tagName, enumeration);
            return Tag.TagManager.EnableEnumeration(tagName, enumeration);
        }

        /// <summary>
        /// Disable enumeration on tag alarm
        /// </summary>
        /// <param name="tagName">Tag name</param>
        [DrasaLin("void DisableEnumeration(string tagName)",
                  "ZentaDex_SVAlarms_DisableEnumeration")]
        public static void DisableEnumeration(string tagName)
        {
            // The explicit return keeps the viewer call from falling through to the TagManager
            // call below.
            if (Tag.ViewerTagManager.IsRunning)
            {
                Tag.ViewerTagManager.DisableEnumeration(tagName);
                return;
            }
            Tag.TagManager.DisableEnumeration(tagName);
        }

        /// <summary>
        /// Sets the value for the wanted alarm
        /// </summary>
        /// <param name="tag">Tag name</param>
        /// <param name="type">Alarm type</param>
        /// <param name="limit">Value</param>
        /// <returns>If the alarm is enabled or not</returns>
        [DrasaLin(
           "bool SetAlarmLimit(string tag, string type, double limit = 0.0)",
           "ZentaDex_PHITag_SetAlarmLimit")]
        public static bool SetAlarmLimit(string tag, string type, double limit = 0)
        {
            // A null tag becomes an empty string, so the managers always receive a non-null name.
            if (tag == null)
                tag = string.Empty;

            // Upper-casing makes the match case-insensitive: "hihi", "HiHi" and "HIHI" all reach
            // the HIHI case. A null type becomes empty and falls to the default branch.
            if (type != null)
                type = type.ToUpper();
            else
                type = string.Empty;

            if (Tag.ViewerTagManager.IsRunning)
            {

                // Example: type "hi" and limit 80 return the result of EnableHi(tag, 80) on the
                // viewer's manager.
                switch (type)
                {
                    case "LOLO":
                        //LoLo
                        return Tag.ViewerTagManager.EnableLoLo(tag, limit);
                    case "LO":
                        //Lo
                        return Tag.ViewerTagManager.EnableLo(tag, limit);
                    case "HI":
                        //Hi
                        return Tag.ViewerTagManager.EnableHi(tag, limit);
                    case "HIHI":
                        //HiHi
                        return Tag.ViewerTagManager.EnableHiHi(tag, limit);
                    // The discrete cases ignore the limit argument; only the tag is passed.
                    case "TRUE":
                        //Discrete True
                        return Tag.ViewerTagManager.EnableBooleanTrue(tag);
                    case "FALSE":
                        //Discrete False
                        return Tag.ViewerTagManager.EnableBooleanFalse(tag);
                    // Any other type, such as "BAND", is logged as a warning with the upper-cased
                    // text and the method returns false without touching the tag.
                    default:
                        {
                            string errDesc = string.Format(Internationalization.StringTable.SVAlarms_SetAlarmLimit_InvalidType, type);
                            RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, Messages.RuntimeSource.FunctionLibrary, errDesc);
                            return false;
                        }
                }
            }

            // Same table for the non-viewer case, sent to the TagManager; both switches must list
            // the same types to keep the two modes consistent.
            switch (type)
            {
                case "LOLO":
                    //LoLo
                    return Tag.TagManager.EnableLoLo(tag, limit);
                case "LO":
                    //Lo
                    return Tag.TagManager.EnableLo(tag, limit);
                case "HI":
                    //Hi
                    return Tag.TagManager.EnableHi(tag, limit);
                case "HIHI":
                    //HiHi
                    return Tag.TagManager.EnableHiHi(tag, limit);
                case "TRUE":
                    //Discrete True
                    return Tag.TagManager.EnableBooleanTrue(tag);
                case "FALSE":
                    //Discrete False
                    return Tag.TagManager.EnableBooleanFalse(tag);
                default:
                    {
                        string errDesc = string.Format(Internationalization.StringTable.SVAlarms_SetAlarmLimit_InvalidType, type);
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, Messages.RuntimeSource.FunctionLibrary, errDesc);
                        return false;
                    }
            }
        }

        #endregion

        #region AlarmsEditor

        /// <summary>
        /// Each alarm-editor method below follows one pattern: while a viewer runs, a fresh service
        /// client is created, used once and closed before returning; otherwise AlarmsUtil is called
        /// in-process with the same arguments.
        /// </summary>
        public static List<string> GetAlarmHistoryTagsList(string alarmName)
        {
            if (Tag.ViewerTagManager.IsRunning)
            {
                // The client lives only for this call; its result is kept in ret so Close can run
                // before the return.
                AlarmServiceClients asc = new AlarmServiceClients();
                List<string> ret = asc.GetAlarmHistoryTagsList(alarmName);
                asc.Close();
                return ret;
            }
            // Without a running viewer, the list comes from AlarmsUtil directly.
            return AlarmsUtil.GetAlarmHistoryTagsList(alarmName);
        }

        /// <summary>
        /// Header fields of the named alarm history, from the service or from AlarmsUtil.
        /// </summary>
        public static List<string> GetAlarmHistoryHeader(string alarmName)
        {
            if (Tag.ViewerTagManager.IsRunning)
            {
                AlarmServiceClients asc = new AlarmServiceClients();
                List<string> ret = asc.GetAlarmHistoryHeader(alarmName);
                asc.Close();
                return ret;
            }
            return AlarmsUtil.GetAlarmHistoryHeader(alarmName);
        }

        /// <summary>
        /// Properties of one tag inside the named alarm history.
        /// </summary>
        public static List<string> GetAlarmHistoryTagProperties(string alarmName, string tagName)
        {
            if (Tag.ViewerTagManager.IsRunning)
            {
                AlarmServiceClients asc = new AlarmServiceClients();
                List<string> ret = asc.GetAlarmHistoryTagProperties(alarmName, tagName);
                asc.Close();
                return ret;
            }
            return AlarmsUtil.GetAlarmHistoryTagProperties(alarmName,tagName);
        }

        /// <summary>
        /// No result to return, so the viewer branch returns right after closing the client to skip
        /// the local call.
        /// </summary>
        public static void SetAlarmHistoryHeader(string alarmName, string connectionItem)
        {
            if (Tag.ViewerTagManager.IsRunning)
            {
                AlarmServiceClients asc = new AlarmServiceClients();
                asc.SetAlarmHistoryHeader(alarmName, connectionItem);
                asc.Close();
                return;
            }
            AlarmsUtil.SetAlarmHistoryHeader(alarmName, connectionItem);
        }

        /// <summary>
        /// Creates with an empty connection item by delegating to the two-argument overload.
        /// </summary>
        public static bool Create(string alarmName)
        {
            return Create(alarmName, "");
        }

        /// <summary>
        /// Returns whether creation succeeded, as reported by the service or AlarmsUtil.
        /// </summary>
        public static bool Create(string alarmName, string connectionItem)
        {
            if (Tag.ViewerTagManager.IsRunning)
            {
                AlarmServiceClients asc = new AlarmServiceClients();
                bool ret = asc.Create(alarmName, connectionItem);
                asc.Close();
                return ret;
            }
            return AlarmsUtil.Create(alarmName, connectionItem);
        }

        /// <summary>
        /// Deletes the named alarm history and returns the reported success.
        /// </summary>
        public static bool Delete(string alarmName)
        {
            if (Tag.ViewerTagManager.IsRunning)
            {
                AlarmServiceClients asc = new AlarmServiceClients();
                bool ret = asc.Delete(alarmName);
                asc.Close();
                return ret;
            }
            return AlarmsUtil.Delete(alarmName);
        }

        /// <summary>
        /// Single-tag form with the defaults used by all short overloads: neverDelete false and
        /// daysToKeep 1.
        /// </summary>
        public static bool UpdateTags(string alarmName, string tagName, List<int> types)
        {
            return UpdateTags(alarmName, tagName, types, false, 1);
        }

        /// <summary>
        /// Wraps the one tag in a one-entry dictionary, so every UpdateTags overload ends in the
        /// dictionary form below.
        /// </summary>
        public static bool UpdateTags(string alarmName, string tagName, List<int> types, bool neverDelete, int daysToKeep)
        {
            Dictionary<string, List<int>> tags = new Dictionary<string, List<int>>();
            tags.Add(tagName, types);
            return UpdateTags(alarmName, tags, neverDelete, daysToKeep);
        }

        /// <summary>
        /// Dictionary form with the same defaults, false and 1.
        /// </summary>
        public static bool UpdateTags(string alarmName, Dictionary<string, List<int>> tags)
        {
            return UpdateTags(alarmName, tags, false, 1);
        }

        /// <summary>
        /// Only overload that does the work; the service and AlarmsUtil both receive the full
        /// dictionary and retention settings.
        /// </summary>
        public static bool UpdateTags(string alarmName, Dictionary<string, List<int>> tags, bool neverDelete, int daysToKeep)
        {
            if (Tag.ViewerTagManager.IsRunning)
            {
                AlarmServiceClients asc = new AlarmServiceClients();
                bool ret = asc.UpdateTags(alarmName, tags, neverDelete, daysToKeep);
                asc.Close();
                return ret;
            }

            return AlarmsUtil.UpdateTags(alarmName, tags, neverDelete, daysToKeep);
        }

        /// <summary>
        /// Wraps the single name in a one-item list and delegates.
        /// </summary>
        public static bool RemoveTags(string alarmName, string tagName)
        {
            return RemoveTags(alarmName, new List<string>() { tagName });
        }

        /// <summary>
        /// Removes all listed tags from the named alarm in one service or AlarmsUtil call.
        /// </summary>
        public static bool RemoveTags(string alarmName, List<string> tagNames)
        {
            if (Tag.ViewerTagManager.IsRunning)
            {
                AlarmServiceClients asc = new AlarmServiceClients();
                bool ret = asc.RemoveTags(alarmName, tagNames);
                asc.Close();
                return ret;
            }

            return AlarmsUtil.RemoveTags(alarmName, tagNames);
        }

        /// <summary>
        /// Collects the alarm history rows for the export. It always queries through a service
        /// client, whatever the viewer state. Any exception in building the query or fetching the
        /// rows is caught and logged, and the method then returns null, which the caller treats as
        /// failure.
        /// </summary>
        public static AlarmHistItem[] GetAlarmsToCsv(string filePath, List<string> tags, List<string> groups, List<string> alarmTypes, List<int> priorities, DateTime start, DateTime end)
        {
            // Stays null unless the history fetch completes, so any exception leaves the method
            // returning null.
            AlarmHistItem[] alarmHist = null;
            try
            {
                // Case-insensitive set of wanted types, used to match mapping keys. The
                // constructor throws on a null list; the public export replaces null with an empty
                // list first.
                HashSet<string> setTypes = new HashSet<string>(alarmTypes, StringComparer.OrdinalIgnoreCase);

                // Group members are merged into the caller's own tags list, so the list passed in
                // grows; names already present are skipped, but duplicates the caller supplied are
                // kept.
                if (groups.Count > 0)
                {
                    foreach (string group in groups)
                    {
                        // Group contents come from the viewer's manager while it runs, and from
                        // TagsGroupUtil otherwise.
                        IEnumerable<string> groupTags = Tag.ViewerTagManager.IsRunning ? Tag.ViewerTagManager.GetTagsFromGroup(group, false) : TagsGroupUtil.GetTagsFromGroup(group, false);
                        foreach (string groupTag in groupTags)
                        {
                            if (!tags.Contains(groupTag))
                            {
                                tags.Add(groupTag);
                            }
                        }
                    }
                }

                // One (tag, field) pair is built for each tag and each matching entry of
                // Constants.AlarmFieldsMappings. Example: tags A and B with an empty type list and
                // a mapping of n entries give 2n pairs.
                List<Tuple<string, AlarmFields>> tagFieldsCouples = new List<Tuple<string, AlarmFields>>();
                foreach (string tag in tags)
                {
                    foreach (var pair in Constants.AlarmFieldsMappings)
                    {
                        // An empty type list selects every mapping entry; otherwise only entries
                        // whose key is in the set, ignoring case.
                        if (alarmTypes.Count == 0 || setTypes.Contains(pair.Key))
                        {
                            tagFieldsCouples.Add(new Tuple<string, AlarmFields>(tag, pair.Value));
                        }
                    }
                }

                AlarmHistFilter filter = new AlarmHistFilter(AlarmHistFilter.FilterLevel.TAGS);
                // Priorities are boxed into a list of objects under the "Priority" key; with none
                // given, no priority filter is added.
                if (priorities.Count > 0)
                {
                    List<object> objs = new List<object>();
                    foreach (var p in priorities)
                    {
                        objs.Add(p);
                    }
                    filter.Filters.Add("Priority", objs);
                }

                // The client is closed in finally even if the fetch throws; the outer catch then
                // logs the error.
                AlarmServiceClients asc = new AlarmServiceClients();
                try
                {
                    // Sends the pairs, the start and end times and the filter; the result becomes
                    // the method's return value.
                    alarmHist = asc.getAlarmHistory(
                        tagFieldsCouples,
                        start,
                        end,
                        97847,
                        filter);
                }
                finally
                {
                    asc.Close();
                }
            }
            catch (Exception ex)
            {
                // Failures are logged only as warnings here; the export caller sees null and
                // returns false without logging again.
                string errStr = String.Format(StringTable.SVAlarm_ExportAlarmsToCsv_Exception, ex.Message);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.FunctionLibrary, errStr);
            }

            return alarmHist;
        }

        [DrasaLin("bool ExportAlarmsToCsv(string filePath, List<string> tags, List<string> groups, List<string> alarmTypes, List<int> priorities, DateTime start, DateTime end, bool downloadWeb = false)",
             "TalleFen_SVAlarms_ExportAlarmsToCsv")]
        public static bool ExportAlarmsToCsv(string filePath, List<string> tags, List<string> groups, List<string> alarmTypes, List<int> priorities, DateTime start, DateTime end, bool downloadWeb = false)
        {
            // Null or empty paths are rejected with an error log before anything is fetched.
            if (String.IsNullOrEmpty(filePath))
            {
                string errStr = String.Format(StringTable.SVAlarm_ExportAlarmsToCsv_InvalidParam_Empty, "filePath", "SVAlarms.ExportAlarmsToCsv");
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.FunctionLibrary, errStr);
                return false;
            }

            // The extension check ignores case: "log.csv" and "LOG.CSV" pass, "log.txt" and a path
            // with no extension fail.
            if (!filePath.ToUpper().EndsWith(".CSV"))
            {
                string errStr = String.Format(StringTable.SVAlarm_ExportAlarmsToCsv_InvalidParam_WrongExtension, "filePath", "SVAlarms.ExportAlarmsToCsv");
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.FunctionLibrary, errStr);
                return false;
            }

            // Null lists become empty ones so GetAlarmsToCsv can iterate them; an empty list means
            // no filter for types and priorities, and no extra tags for groups.
            if (tags == null)
            {
                tags = new List<string>();
            }

            if (groups == null)
            {
                groups = new List<string>();
            }

            if (alarmTypes == null)
            {
                alarmTypes = new List<string>();
            }

            if (priorities == null)
            {
                priorities = new List<int>();
            }

            // Note that tags may come back holding group members added by GetAlarmsToCsv.
            AlarmHistItem[] alarmHist = GetAlarmsToCsv(filePath, tags, groups, alarmTypes, priorities, start, end);
            // Null means the fetch failed and was already logged, so no file is created or
            // overwritten.
            if (alarmHist == null)
            {
                return false;
            }

            try
            {
                // Check if file already exists. If yes, delete it.
                if (File.Exists(filePath))
                {
                    // Any existing file is removed first, so the export always replaces it rather
                    // than appending.
                    File.Delete(filePath);
                }

                // Create a new file     
                using (StreamWriter sw = File.CreateText(filePath))
                {
                    // The separator comes from the project settings, so headers and rows use the
                    // same delimiter.
                    string separatorValue = ProjectSettingsHandler.ExportSeparator;

                    // write headers of csv
                    string headersRow = String.Join(separatorValue, Constants.CsvAlarmsHeaders);
                    // The header line is written even when the history array is empty, giving a
                    // file with headers only and a true result.
                    sw.WriteLine(headersRow);

                    foreach (var item in alarmHist)
                    {
                        // Each history item supplies its own field values; string.Join writes each
                        // value's text between separators.
                        object[] linefields = item.ConvertToCsvLineFields(null);
                        string fieldsRow = string.Join(separatorValue, linefields);
                        sw.WriteLine(fieldsRow);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any I/O or conversion error is logged as an error and reported as false.
                string errStr = String.Format(StringTable.SVAlarm_ExportAlarmsToCsv_Exception, ex.Message);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.FunctionLibrary, errStr);
                return false;
            }

            // True only after every row has been written and the writer closed.
            return true;
        }

        [DrasaLin("bool ExportAlarmsToCsv(string filePath, List<string> tags, List<string> groups, DateTime start, DateTime end)",
             "TalleFen_SVAlarms_ExportAlarmsToCsv1")]
        public static bool ExportAlarmsToCsv(string filePath, List<string> tags, List<string> groups, DateTime start, DateTime end)
        {
            // Passes null for types and priorities, which the main overload turns into empty
            // lists, so all alarm types and priorities are exported.
            return ExportAlarmsToCsv(filePath, tags, groups, null, null, start, end);
        }

        [DrasaLin("bool ExportAlarmsToCsv(string filePath, List<string> tags, List<string> groups)",
             "TalleFen_SVAlarms_ExportAlarmsToCsv2")]
        public static bool ExportAlarmsToCsv(string filePath, List<string> tags, List<string> groups)
        {
            // Uses a window from 100 years before now to 100 years after, so in practice every
            // stored row in the tags and groups is included.
            return ExportAlarmsToCsv(filePath, tags, groups, null, null, DateTime.Now.AddYears(-100), DateTime.Now.AddYears(100));
        }
        #endregion
    }
}
