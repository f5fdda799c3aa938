using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using ConfigSuite.ProjectSettings;
using Kernel;
using Kernel.Clients;
using Kernel.Helpers;
using Kernel.Tag;
using Tag = Kernel.Tag;
using Internationalization = ConfigSuite.Internationalization;
using Messages = Kernel.Messages;

namespace ZentaDex.Libs
{
    /// <summary>
    /// Abstract Class  -- SVAlarms library
    /// </summary>
    [BriteDex()]
    public abstract class SVAlarms
    {
        #region Methods

        #region Generic

        #endregion

        #region Analog

        /// <summary>
        /// Enables the lolo.
        /// </summary>
        /// <param name="tag">The tag name.</param>
        /// <param name="limit">The limit value.</param>
        /// <param name="message">The message.</param>
        /// <param name="priority">The priority.</param>
        /// <returns>Bool</returns>
        [DrasaLin(
            "void EnableLoLo(string tag, double limit, string message, int priority)",
            "ZentaDex_PHITag_EnableLoLo2")]
        public static bool EnableLoLo(string tag, double limit, string message, int priority)
        {
            // The overload with message and priority passes them through unchanged. The limit-only
            // overload below leaves those settings to the manager.
            if (Tag.ViewerTagManager.IsRunning)
                return Tag.ViewerTagManager.EnableLoLo(tag, limit, message, priority);
            return Tag.TagManager.EnableLoLo(tag, limit, message, priority);
        }

        /// <summary>
        /// Enables the lolo.
        /// </summary>
        /// <param name="tag">The tag name.</param>
        /// <param name="limit">The limit value.</param>
        /// <returns>Bool</returns>
        [DrasaLin(
            "void EnableLoLo(string tag, double limit)",
            "ZentaDex_PHITag_EnableLoLo1")]
        public static bool EnableLoLo(string tag, double limit)
        {
            if (Tag.ViewerTagManager.IsRunning)
                return Tag.ViewerTagManager.EnableLoLo(tag, limit);
            return Tag.TagManager.EnableLoLo(tag, limit);

        }

        /// <summary>
        /// Disables the lolo.
        /// </summary>
        /// <param name="tag">The tag.</param>
        [DrasaLin(
        "void DisableLoLo(string tag)",
        "ZentaDex_PHITag_DisableLoLo")]
        public static void DisableLoLo(string tag)
        {
            if (Tag.ViewerTagManager.IsRunning)
            {
                Tag.ViewerTagManager.DisableLoLo(tag);
                return;
            }
            Tag.TagManager.DisableLoLo(tag);
        }

        /// <summary>
        /// Enables the lo.
        /// </summary>
        /// <param name="tag">The tag name.</param>
        /// <param name="limit">The limit value.</param>
        /// <param name="message">The message.</param>
        /// <param name="priority">The priority.</param>
        /// <returns>Bool</returns>
        [DrasaLin(
          "void EnableLo(string tag, double limit, string message, int priority)",
          "ZentaDex_PHITag_EnableLo2")]
        public static bool EnableLo(string tag, double limit, string message, int priority)
        {
            if (Tag.ViewerTagManager.IsRunning)
                return Tag.ViewerTagManager.EnableLo(tag, limit, message, priority);
            return Tag.TagManager.EnableLo(tag, limit, message, priority);
        }

        /// <summary>
        /// Enables the lo.
        /// </summary>
        /// <param name="tag">The tag name.</param>
        /// <param name="limit">The limit value.</param>
        /// <returns>Bool</returns>
        [DrasaLin(
            "void EnableLo(string tag, double limit)",
            "ZentaDex_PHITag_EnableLo1")]
        public static bool EnableLo(string tag, double limit)
        {
            if (Tag.ViewerTagManager.IsRunning)
                return Tag.ViewerTagManager.EnableLo(tag, limit);
            return Tag.TagManager.EnableLo(tag, limit);
        }

        /// <summary>
        /// Disables the lo.
        /// </summary>
        /// <param name="tag">The tag.</param>
        [DrasaLin(
             "void DisableLo(string tag)",
             "ZentaDex_PHITag_DisableLo")]
        public static void DisableLo(string tag)
        {
            if (Tag.ViewerTagManager.IsRunning)
            {
                Tag.ViewerTagManager.DisableLo(tag);
                return;
            }
            Tag.TagManager.DisableLo(tag);
        }

        /// <summary>
        /// Enables the hi hi.
        /// </summary>
        /// <param name="tag">The tag name.</param>
        /// <param name="limit">The limit value.</param>
        /// <param name="message">The message.</param>
        /// <param name="priority">The priority.</param>
        /// <returns>Bool</returns>
        [DrasaLin(
            "void EnableHiHi(string tag, double limit, string message, int priority)",
            "ZentaDex_PHITag_EnableHiHi2")]
        public static bool EnableHiHi(string tag, double limit, string message, int priority)
        {
            if (Tag.ViewerTagManager.IsRunning)
                return Tag.ViewerTagManager.EnableHiHi(tag, limit, message, priority);
            return Tag.TagManager.EnableHiHi(tag, limit, message, priority);
        }

        /// <summary>
        /// Enables the hi hi.
        /// </summary>
        /// <param name="tag">The tag name.</param>
        /// <param name="limit">The limit value.</param>
        /// <returns>Bool</returns>
        [DrasaLin(
            "void EnableHiHi(string tag, double limit)",
            "ZentaDex_PHITag_EnableHiHi1")]
        public static bool EnableHiHi(string tag, double limit)
        {
            if (Tag.ViewerTagManager.IsRunning)
                return Tag.ViewerTagManager.EnableHiHi(tag, limit);
            return Tag.TagManager.EnableHiHi(tag, limit);
        }

        /// <summary>
        /// Disables the hi hi.
        /// </summary>
        /// <param name="tag">The tag.</param>
        [DrasaLin(
          "void DisableHiHi(string tag)",
          "ZentaDex_PHITag_DisableHiHi")]
        public static void DisableHiHi(string tag)
        {
            if (Tag.ViewerTagManager.IsRunning)
            {
                Tag.ViewerTagManager.DisableHiHi(tag);
                return;
            }
            Tag.TagManager.DisableHiHi(tag);
        }

        /// <summary>
        /// Enables the hi.
        /// </summary>
        /// <param name="tag">The tag name.</param>
        /// <param name="limit">The limit value.</param>
        /// <param name="message">The message.</param>
        /// <param name="priority">The priority.</param>
        /// <returns>Bool</returns>
        [DrasaLin(
          "void EnableHi(string tag, double limit, string message, int priority)",
          "ZentaDex_PHITag_EnableHi2")]
        public static bool EnableHi(string tag, double limit, string message, int priority)
        {
            if (Tag.ViewerTagManager.IsRunning)
                return Tag.ViewerTagManager.EnableHi(tag, limit, message, priority);
            return Tag.TagManager.EnableHi(tag, limit, message, priority);
        }

        /// <summary>
        /// Enables the hi.
        /// </summary>
        /// <param name="tag">The tag name.</param>
        /// <param name="limit">The limit value.</param>
        /// <returns>Bool</returns>
        [DrasaLin(
            "void EnableHi(string tag, double limit)",
            "ZentaDex_PHITag_EnableHi1")]
        public static bool EnableHi(string tag, double limit)
        {
            if (Tag.ViewerTagManager.IsRunning)
                return Tag.ViewerTagManager.EnableHi(tag, limit);
            return Tag.TagManager.EnableHi(tag, limit);
        }

        /// <summary>
        /// Disables the hi.
        /// </summary>
        /// <param name="tag">The tag.</param>
        [DrasaLin(
            "void DisableHi(string tag)",
            "ZentaDex_PHITag_DisableHi")]
        public static void DisableHi(string tag)
        {
            if (Tag.ViewerTagManager.IsRunning)
            {
                Tag.ViewerTagManager.DisableHi(tag);
                return;
            }
            Tag.TagManager.DisableHi(tag);
        }

        /// <summary>
        /// Enables the deviation.
        /// </summary>
        /// <param name="tag">The tag name.</param>
        /// <param name="variance">The variance.</param>
        /// <param name="timeToLevelUp">The time to level up.</param>
        /// <param name="message">The message.</param>
        /// <param name="priority">The priority.</param>
        [DrasaLin(
            "void EnableDeviation(string tag, double variance, int timeToLevelUp, string message, int priority)",
            "ZentaDex_PHITag_EnableDeviation1")]
        public static void EnableDeviation(string tag, double variance, int timeToLevelUp, string message, int priority)
        {
            // Unlike the limit alarms, deviation, freeze and watchdog enables return void, so the
            // result of the manager call is not passed back to the script.
            if (Tag.ViewerTagManager.IsRunning)
            {
                Tag.ViewerTagManager.EnableDeviation(tag, variance, timeToLevelUp, message, priority);
                return;
            }
            Tag.TagManager.EnableDeviation(tag, variance, timeToLevelUp, message, priority);
        }

        /// <summary>
        /// Enables the deviation.
        /// </summary>
        /// <param name="tag">The tag name.</param>
        /// <param name="variance">The variance.</param>
        /// <param name="timeToLevelUp">The time to level up.</param>
        [DrasaLin(
           "void EnableDeviation(string tag, double variance, int timeToLevelUp)",
           "ZentaDex_PHITag_EnableDeviation2")]
        public static void EnableDeviation(string tag, double variance, int timeToLevelUp)
        {
            if (Tag.ViewerTagManager.IsRunning)
            {
                Tag.ViewerTagManager.EnableDeviation(tag, variance, timeToLevelUp);
                return;
            }
            Tag.TagManager.EnableDeviation(tag, variance, timeToLevelUp);
        }

        /// <summary>
        /// Disables the deviation.
        /// </summary>
        /// <param name="tag">The tag name.</param>
        [DrasaLin(
            "void DisableDeviation(string tag)",
            "ZentaDex_PHITag_DisableDeviation")]
        public static void DisableDeviation(string tag)
        {
            if (Tag.ViewerTagManager.IsRunning)
            {
                Tag.ViewerTagManager.DisableDeviation(tag);
                return;
            }
            Tag.TagManager.DisableDeviation(tag);
        }

        /// <summary>
        /// Enables the freeze / roc.
        /// </summary>
        /// <param name="tag">The tag name.</param>
        /// <param name="deadband">The deadband.</param>
        /// <param name="time">The time.</param>
        /// <param name="message">The message.</param>
        /// <param name="priority">The priority.</param>
        [DrasaLin(
            "void EnableFreeze(string tag, double deadband, int time, string message, int priority)",
            "ZentaDex_PHITag_EnableFreeze2")]
        public static void EnableFreeze(string tag, double deadband, int time, string message, int priority)
        {
            if (Tag.ViewerTagManager.IsRunning)
            {
                Tag.ViewerTagManager.EnableFreeze(tag, deadband, time, message, priority);
                return;
            }
            Tag.TagManager.EnableFreeze(tag, deadband, time, message, priority);
        }

        /// <summary>
        /// Enables the freeze.
        /// </summary>
        /// <param name="tag">The tag name.</param>
        /// <param name="deadband">The deadband.</param>
        /// <param name="time">The time.</param>
        [DrasaLin(
           "void EnableFreeze(string tag, double deadband, int time)",
           "ZentaDex_PHITag_EnableFreeze1")]
        public static void EnableFreeze(string tag, double deadband, int time)
        {
            if (Tag.ViewerTagManager.IsRunning)
            {
                Tag.ViewerTagManager.EnableFreeze(tag, deadband, time);
                return;
            }
            Tag.TagManager.EnableFreeze(tag, deadband, time);
        }

        /// <summary>
        /// Disables the freeze. 
        /// </summary>
        /// <param name="tag">The tag name.</param>
        [DrasaLin(
           "void DisableFreeze(string tag)",
           "ZentaDex_PHITag_DisableFreeze")]
        public static void DisableFreeze(string tag)
        {
            // The test is written the other way round from the other methods, but the routing is
            // the same: design-time when the runtime is not running, runtime otherwise.
            if (!Tag.ViewerTagManager.IsRunning)
            {
                Tag.TagManager.DisableFreeze(tag);
                return;
            }
            Tag.ViewerTagManager.DisableFreeze(tag);
        }

        /// <summary>
        /// Enables the watch dog.
        /// </summary>
        /// <param name="tag">The tag name.</param>
        /// <param name="time">The time.</param>
        /// <param name="message">The message.</param>
        /// <param name="priority">The priority.</param>
        [DrasaLin(
            "void EnableWatchDog(string tag, int time, string message, int priority)",
            "ZentaDex_PHITag_EnableWatchDog2")]
        public static void EnableWatchDog(string tag, int time, string message, int priority)
        {
            if (Tag.ViewerTagManager.IsRunning)
            {
                Tag.ViewerTagManager.EnableWatchDog(tag, time, message, priority);
                return;
            }
            Tag.TagManager.EnableWatchDog(tag, time, message, priority);
        }

        /// <summary>
        /// Enables the watch dog.
        /// </summary>
        /// <param name="tag">The tag name.</param>
        /// <param name="time">The time.</param>
        [DrasaLin(
             "void EnableWatchDog(string tag, int time)",
             "ZentaDex_PHITag_EnableWatchDog1")]
        public static void EnableWatchDog(string tag, int time)
        {
            if (Tag.ViewerTagManager.IsRunning)
            {
                Tag.ViewerTagManager.EnableWatchDog(tag, time);
                return;
            }
            Tag.TagManager.EnableWatchDog(tag, time);
        }

        /// <summary>
        /// Disables the watch dog.
        /// </summary>
        /// <param name="tag">The tag name.</param>
        [DrasaLin(
            "void DisableWatchDog(string tag)",
            "ZentaDex_PHITag_DisableWatchDog")]
        public static void DisableWatchDog(string tag)
        {
            if (Tag.ViewerTagManager.IsRunning)
            {
                Tag.ViewerTagManager.DisableWatchDog(tag);
                return;
            }
            Tag.TagManager.DisableWatchDog(tag);
        }

        #endregion



        #region Boolean

        /// <summary>
        /// Enables the boolean true.
        /// </summary>
        /// <param name="tag">The tag name.</param>
        /// <param name="message">The message.</param>
        /// <param name="priority">The priority.</param>
        /// <returns>Bool</returns>
        [DrasaLin(
                 "void EnableBooleanTrue(string tag, string message, int priority)",
                 "ZentaDex_PHITag_EnableBooleanTrue2")]
        public static bool EnableBooleanTrue(string tag, string message, int priority)
        {
            if (Tag.ViewerTagManager.IsRunning)
                return Tag.ViewerTagManager.EnableBooleanTrue(tag, message, priority);
            return Tag.TagManager.EnableBooleanTrue(tag, message, priority);
        }

        /// <summary>
        /// Enables the boolean false.
        /// </summary>
        /// <param name="tag">The tag name.</param>
        /// <param name="message">The message.</param>
        /// <param name="priority">The priority.</param>
        /// <returns>Bool</returns>
        [DrasaLin(
                "void EnableBooleanFalse(string tag, string message, int priority)",
                "ZentaDex_PHITag_EnableBooleanFalse2")]
        public static bool EnableBooleanFalse(string tag, string message, int priority)
        {
            if (Tag.ViewerTagManager.IsRunning)
                return Tag.ViewerTagManager.EnableBooleanFalse(tag, message, priority);
            return Tag.TagManager.EnableBooleanFalse(tag, message, priority);
        }

        /// <summary>
        /// Enables the boolean true.
        /// </summary>
        /// <param name="tag">The tag name.</param>
        [DrasaLin(
           "void EnableBooleanTrue(string tag)",
           "ZentaDex_PHITag_EnableBooleanTrue1")]
        public static bool EnableBooleanTrue(string tag)
        {
            if (Tag.ViewerTagManager.IsRunning)
                return Tag.ViewerTagManager.EnableBooleanTrue(tag);
            return Tag.TagManager.EnableBooleanTrue(tag);
        }

        /// <summary>
        /// Enables the boolean false.
        /// </summary>
        /// <param name="tag">The tag name.</param>
        [DrasaLin(
           "void EnableBooleanFalse(string tag)",
           "ZentaDex_PHITag_EnableBooleanFalse1")]
        public static bool EnableBooleanFalse(string tag)
        {
            if (Tag.ViewerTagManager.IsRunning)
                return Tag.ViewerTagManager.EnableBooleanFalse(tag);
            return Tag.TagManager.EnableBooleanFalse(tag);
        }

        /// <summary>
        /// Disables the boolean true.
        /// </summary>
        /// <param name="tag">The tag name.</param>
        [DrasaLin(
           "void DisableBooleanTrue(string tag)",
           "ZentaDex_PHITag_DisableBooleanTrue")]
        public static void DisableBooleanTrue(string tag)
        {
            if (Tag.ViewerTagManager.IsRunning)
            {
                Tag.ViewerTagManager.DisableBooleanTrue(tag);
                return;
            }
            Tag.TagManager.DisableBooleanTrue(tag);
        }

        /// <summary>
        /// Disables the boolean false.
        /// </summary>
        /// <param name="tag">The tag name.</param>
        [DrasaLin(
           "void DisableBooleanFalse(string tag)",
           "ZentaDex_PHITag_DisableBooleanFalse")]
        public static void DisableBooleanFalse(string tag)
        {
            if (Tag.ViewerTagManager.IsRunning)
            {
                Tag.ViewerTagManager.DisableBooleanFalse(tag);
                return;
            }
            Tag.TagManager.DisableBooleanFalse(tag);
        }

        #endregion

        #region Alarm Operations

        /// <summary>
        /// Gets all the alarmed tags.
        /// </summary>
        /// <returns>List</returns>
        [DrasaLin(
           "List<string> GetAllAlarmedTags()",
           "ZentaDex_PHIAlarm_GetAllAlarmedTags")]
        public static List<string> GetAllAlarmedTags()
        {
            // The overloads without filters call manager methods that take no arguments. The
            // filtered overloads pass startDate, types and state through unchanged, including a
            // null startDate.
            if (Tag.ViewerTagManager.IsRunning)
                return Tag.ViewerTagManager.GetAllAlarmedTags();
            return Tag.TagManager.GetAllAlarmedTags();
        }

        /// <summary>
        /// Gets all the alarmed tags.
        /// </summary>
        /// <param name="startDate">The start date.</param>
        /// <param name="types">The types.</param>
        /// <param name="state">Alarm State (all=-1; def=0; inp=1; ack=2; norm=3)."/></param>
        /// <returns>List</returns>
        [DrasaLin(
           "List<string> GetAllAlarmedTags(DateTime startDate, List<string> types, int state)",
           "ZentaDex_PHIAlarm_GetAllAlarmedTags1")]
        public static List<string> GetAllAlarmedTags(DateTime? startDate, List<string> types, int state)
        {
            if (Tag.ViewerTagManager.IsRunning)
                return Tag.ViewerTagManager.GetAllAlarmedTags(startDate, types, state);
            return Tag.TagManager.GetAllAlarmedTags(startDate, types, state);
        }

        /// <summary>
        /// Gets all the acknowledged tags.
        /// </summary>
        /// <returns>List</returns>
        [DrasaLin(
           "List<string> GetAllAcknowledgedTags()",
           "ZentaDex_PHIAlarm_GetAllAcknowledgedTags")]
        public static List<string> GetAllAcknowledgedTags()
        {
            if (Tag.ViewerTagManager.IsRunning)
                return Tag.ViewerTagManager.GetAllAcknowledgedTags();
            return Tag.TagManager.GetAllAcknowledgedTags();
        }

        /// <summary>
        /// Gets all the acknowledged tags.
        /// </summary>
        /// <param name="startDate">The start date.</param>
        /// <param name="types">The types.</param>
        /// <param name="state">Alarm State (all=-1; def=0; inp=1; ack=2; norm=3)."/></param>
        /// <returns>List</returns>
        [DrasaLin(
           "List<string> GetAllAcknowledgedTags(DateTime startDate, List<string> types, int state)",
           "ZentaDex_PHIAlarm_GetAllAcknowledgedTags1")]
        public static List<string> GetAllAcknowledgedTags(DateTime? startDate, List<string> types, int state)
        {
            if (Tag.ViewerTagManager.IsRunning)
                return Tag.ViewerTagManager.GetAllAcknowledgedTags(startDate, types, state);
            return Tag.TagManager.GetAllAcknowledgedTags(startDate, types, state);
        }

        /// <summary>
        /// Gets all the normalized tags.
        /// </summary>
        /// <returns>List</returns>
        [DrasaLin(
           "List<string> GetAllNormalizedTags()",
           "ZentaDex_PHIAlarm_GetAllNormalizedTags")]
        public static List<string> GetAllNormalizedTags()
        {
            if (Tag.ViewerTagManager.IsRunning)
                return Tag.ViewerTagManager.GetAllNormalizedTags();
            return Tag.TagManager.GetAllNormalizedTags();
        }

        /// <summary>
        /// Gets all the normalized tags.
        /// </summary>
        /// <param name="startDate">The start date.</param>
        /// <param name="types">The types.</param>
        /// <param name="state">Alarm State (all=-1; def=0; inp=1; ack=2; norm=3)."/></param>
        /// <returns>List</returns>
        [DrasaLin(
           "List<string> GetAllNormalizedTags(DateTime startDate, List<string> types, int state)",
           "ZentaDex_PHIAlarm_GetAllNormalizedTags1")]
        public static List<string> GetAllNormalizedTags(DateTime? startDate, List<string> types, int state)
        {
            if (Tag.ViewerTagManager.IsRunning)
                return Tag.ViewerTagManager.GetAllNormalizedTags(startDate, types, state);
            return Tag.TagManager.GetAllNormalizedTags(startDate, types, state);
        }

        /// <summary>
        /// Gets the alarmed tags number.
        /// </summary>
        /// <returns>Int value</returns>
        [DrasaLin(
           "int GetAlarmedTagsNumber()",
           "ZentaDex_PHIAlarm_GetAlarmedTagsNumber")]
        public static int GetAlarmedTagsNumber()
        {
            // The null is held in a typed DateTime? local so the call binds to the single-date
            // overload of the manager.
            DateTime? date = null;
            if (Tag.ViewerTagManager.IsRunning)
                return Tag.ViewerTagManager.GetAlarmedTagsNumber(date);
            return Tag.TagManager.GetAlarmedTagsNumber(date);
        }

        /// <summary>
        /// Gets the alarmed tags number.
        /// </summary>
        /// <param name="startDate">The start date.</param>
        /// <param name="types">The types.</param>
        /// <param name="state">Alarm State (all=-1; def=0; inp=1; ack=2; norm=3)."/></param>
        /// <returns>Int value</returns>
        [DrasaLin(
          "int GetAlarmedTagsNumber(DateTime startDate, List<string> types, int state)",
          "ZentaDex_PHIAlarm_GetAlarmedTagsNumber1")]
        public static int GetAlarmedTagsNumber(DateTime? startDate, List<string> types, int state)
        {
            if (Tag.ViewerTagManager.IsRunning)
                return Tag.ViewerTagManager.GetAlarmedTagsNumber(startDate, types, state);
            return Tag.TagManager.GetAlarmedTagsNumber(startDate, types, state);
        }

        /// <summary>
        /// Gets the acknowledged tags number.
        /// </summary>
        /// <returns>Int value</returns>
        [DrasaLin(
          "int GetAcknowledgedTagsNumber()",
          "ZentaDex_PHIAlarm_GetAcknowledgedTagsNumber")]
        public static int GetAcknowledgedTagsNumber()
        {
            // Typed DateTime? local for the same reason as GetAlarmedTagsNumber.
            DateTime? date = null;
            if (Tag.ViewerTagManager.IsRunning)
                return Tag.ViewerTagManager.GetAcknowledgedTagsNumber(date);
            return Tag.TagManager.GetAcknowledgedTagsNumber(date);
        }

        /// <summary>
        /// Gets the acknowledged tags number.
        /// </summary>
        /// <param name="startDate">The start date.</param>
        /// <param name="types">The types.</param>
        /// <param name="state">Alarm State (all=-1; def=0; inp=1; ack=2; norm=3)."/></param>
        /// <returns>Int value</returns>
        [DrasaLin(
           "int GetAcknowledgedTagsNumber(DateTime startDate, List<string> types, int state)",
           "ZentaDex_PHIAlarm_GetAcknowledgedTagsNumber1")]
        public static int GetAcknowledgedTagsNumber(DateTime? startDate, List<string> types, int state)
        {
            if (Tag.ViewerTagManager.IsRunning)
                return Tag.ViewerTagManager.GetAcknowledgedTagsNumber(startDate, types, state);
            return Tag.TagManager.GetAcknowledgedTagsNumber(startDate, types, state);
        }

        /// <summary>
        /// Gets the normalized tags number.
        /// </summary>
        /// <returns>Int value</returns>
        [DrasaLin(
            "int GetNormalizedTagsNumber()",
            "ZentaDex_PHIAlarm_GetNormalizedTagsNumber")]
        public static int GetNormalizedTagsNumber()
        {
            // Typed DateTime? local for the same reason as GetAlarmedTagsNumber.
            DateTime? date = null;
            if (Tag.ViewerTagManager.IsRunning)
                return Tag.ViewerTagManager.GetNormalizedTagsNumber(date);
            return Tag.TagManager.GetNormalizedTagsNumber(date);
        }

        /// <summary>
        /// Gets the normalized tags number.
        /// </summary>
        /// <param name="startDate">The start date.</param>
        /// <param name="types">The types.</param>
        /// <param name="state">Alarm State (all=-1; def=0; inp=1; ack=2; norm=3)."/></param>
        /// <returns>Int value</returns>
        [DrasaLin(
        "int GetNormalizedTagsNumber(DateTime startDate, List<string> types, int state)",
        "ZentaDex_PHIAlarm_GetNormalizedTagsNumber1")]
        public static int GetNormalizedTagsNumber(DateTime? startDate, List<string> types, int state)
        {
            if (Tag.ViewerTagManager.IsRunning)
                return Tag.ViewerTagManager.GetNormalizedTagsNumber(startDate, types, state);
            return Tag.TagManager.GetNormalizedTagsNumber(startDate, types, state);
        }

        /// <summary>
        /// Gets the tag alarm status.
        /// </summary>
        /// <param name="tagName">Name of the tag.</param>
        /// <param name="type">Alarm type.</param>
        /// <returns>Status string value</returns>
        [DrasaLin(
            "string GetTagAlarmStatus(string tagName, string type)",
            "ZentaDex_PHIAlarm_GetTagAlarmStatus")]
        public static string GetTagAlarmStatus(string tagName, string type)
        {
            // The type string is passed through as given. No upper-casing is done here, unlike
            // SetAlarmLimit.
            if (Tag.ViewerTagManager.IsRunning)
                return Tag.ViewerTagManager.GetTagAlarmStatus(tagName, type);
            return Tag.TagManager.GetTagAlarmStatus(tagName, type);
        }

        /// <summary>
        /// Gets the tag alarm status.
        /// </summary>
        /// <param name="tagName">Name of the tag.</param>
        /// <param name="state">Alarm State (all=-1; def=0; inp=1; ack=2; norm=3)."/></param>
        /// <returns>Status string value</returns>
        [DrasaLin(
            "List<string> GetTagAlarmsByState(string tagName, int state)",
            "ZentaDex_PHIAlarm_GetTagAlarmsByState")]
        public static List<string> GetTagAlarmsByState(string tagName, int state)
        {
            if (Tag.ViewerTagManager.IsRunning)
                return Tag.ViewerTagManager.GetTagAlarmsByState(tagName, state);
            return Tag.TagManager.GetTagAlarmsByState(tagName, state);
        }

        /// <summary>
        /// Ack on a tag alarm
        /// </summary>
        /// <param name="tagName">Name of the tag.</param>
        /// <param name="types">List of alarm types</param>
        [DrasaLin(
            "void Ack(string tagName, List<string> type)",
            "ZentaDex_PHIAlarm_Ack")]
        public static void Ack(string tagName, List<string> types)
        {
            // The list of types is passed through unchanged. A null or empty list is handed to the
            // manager as is.
            if (Tag.ViewerTagManager.IsRunning)
            {
                Tag.ViewerTagManager.Ack(tagName, types);
                return;
            }
            Tag.TagManager.Ack(tagName, types);
        }


        #endregion

        #region Alarms History

        /// <summary>
        /// Get the list of tags used by a certain alarm's history.
        /// </summary>
        /// <param name="alarmName">The alarm's name</param>
        /// <returns>A list of strings, showing alarm's tags.</returns>
        public static List<string> GetAlarmHistoryTagsList(string alarmName)
        {
            // At runtime the alarm history functions go through a new AlarmServiceClients
            // instance, which is closed after each call. At design time they go to
            // AlarmsEditor.Util.AlarmsUtil.
            if (Tag.ViewerTagManager.IsRunning)
            {
                var gc = new AlarmServiceClients();
                var a = gc.GetAlarmHistoryTagsList(alarmName);
                gc.Close();
                return a;
            }

            return AlarmsEditor.Util.AlarmsUtil.GetAlarmHistoryTagsList(alarmName);
        }

        /// <summary>
        /// Get the list of header fields used by a certain alarm's history.
        /// </summary>
        /// <param name="alarmName">The alarm's name</param>
        /// <returns>A list of strings, showing alarm's header.</returns>
        public static List<string> GetAlarmHistoryHeader(string alarmName)
        {
            if (Tag.ViewerTagManager.IsRunning)
            {
                var gc = new AlarmServiceClients();
                var a = gc.GetAlarmHistoryHeader(alarmName);
                gc.Close();
                return a;
            }
            return AlarmsEditor.Util.AlarmsUtil.GetAlarmHistoryHeader(alarmName);
        }

        /// <summary>
        /// Get the list of property fields of a tag used by a certain alarm's history.
        /// </summary>
        /// <param name="alarmName">The alarm's name</param>
        /// <param name="tagName">The tag's name</param>
        /// <returns>A list of strings, showing alarm's tags property fields.</returns>
        public static List<string> GetAlarmHistoryTagProperties(string alarmName, string tagName)
        {
            if (Tag.ViewerTagManager.IsRunning)
            {
                var gc = new AlarmServiceClients();
                var a = gc.GetAlarmHistoryTagProperties(alarmName, tagName);
                gc.Close();
                return a;
            }
            return AlarmsEditor.Util.AlarmsUtil.GetAlarmHistoryTagProperties(alarmName, tagName);
        }

        /// <summary>
        /// Sets the database field corresponding to the header field of a certain alarm's history
        /// </summary>
        /// <param name="alarmName">The alarm's name</param>
        /// <param name="connectionItem">The database field's connection item.</param>
        public static void SetAlarmHistoryHeader(string alarmName, string connectionItem)
        {
            // The runtime branch here calls Close on the client, like the other history
            // functions.
            if (Tag.ViewerTagManager.IsRunning)
            {
                var gc = new AlarmServiceClients();
                gc.SetAlarmHistoryHeader(alarmName, connectionItem);
                gc.Close();
                return;
            }
            AlarmsEditor.Util.AlarmsUtil.SetAlarmHistoryHeader(alarmName, connectionItem);
        }

        /// <summary>
        /// Create an association between a tag and an alarm.
        /// </summary>
        /// <param name="alarmName">The alarm's name</param>
        /// <returns>True, if the alarm was created</returns>
        /// <remarks>This function overwrites any existing properties.</remarks>
        public static bool Create(string alarmName)
        {
            // Delegates with an empty connection item. Anything this overload creates is decided
            // by the two-argument Create.
            return Create(alarmName, "");
        }

        /// <summary>
        /// Create an association between a tag and an alarm.
        /// </summary>
        /// <param name="alarmName">The alarm's name</param>
        /// <param name="connectionItem">The tag's name</param>
        /// <returns>True, if the alarm was created</returns>
        /// <remarks>This function overwrites any existing properties.</remarks>
        public static bool Create(string alarmName, string connectionItem)
        {
            // Per the existing remarks, creating over an existing alarm history overwrites its
            // properties rather than failing.
            if (Tag.ViewerTagManager.IsRunning)
            {
                var gc = new AlarmServiceClients();
                var success = gc.Create(alarmName, connectionItem);
                gc.Close();
                return success;
            }

            return AlarmsEditor.Util.AlarmsUtil.Create(alarmName, connectionItem);
        }

        /// <summary>
        /// Deletes an Alarm History configuration from Available Alarm Histories
        /// </summary>
        /// <param name="alarmName">The alarm's name</param>
        /// <returns>True, if the alarm was deleted</returns>
        public static bool Delete(string alarmName)
        {
            if (Tag.ViewerTagManager.IsRunning)
            {
                var gc = new AlarmServiceClients();
                var success = gc.Delete(alarmName);
                gc.Close();
                return success;
            }

            return AlarmsEditor.Util.AlarmsUtil.Delete(alarmName);
        }

        /// <summary>
        /// Update a single tag and its alarm types to save in history.
        /// </summary>
        /// <param name="alarmName">The alarm's name</param>
        /// <param name="tagName">The tag's name</param>
        /// <param name="types">The list of types of the tag.</param>
        /// <returns>True, if the tag was updated.</returns>
        public static bool UpdateTags(string alarmName, string tagName, List<int> types)
        {
            // The short overload passes neverDelete false and daysToKeep 1.
            return UpdateTags(alarmName, tagName, types, false, 1);
        }

        /// <summary>
        /// Update a single tag and its alarm types to save in history.
        /// </summary>
        /// <param name="alarmName">The alarm's name</param>
        /// <param name="tagName">The tag's name</param>
        /// <param name="types">The list of types of the tag.</param>
        /// <param name="neverDelete">Whether or not the tag's alarms history data should be deleted after some time</param>
        /// <param name="daysToKeep">In case the tag's alarms history data should be deleted, how many days it should be kept in the database</param>
        /// <returns>True, if the tag was updated.</returns>
        public static bool UpdateTags(string alarmName, string tagName, List<int> types, bool neverDelete, int daysToKeep)
        {
            // A null tagName throws ArgumentNullException from Dictionary.Add before the runtime
            // or editor is reached.
            Dictionary<string, List<int>> t = new Dictionary<string, List<int>>();
            t.Add(tagName, types);
            return UpdateTags(alarmName, t, neverDelete, daysToKeep);
        }

        /// <summary>
        /// Update multiple tags and its alarm types to save in history.
        /// </summary>
        /// <param name="alarmName">The alarm's name</param>
        /// <param name="tags">The list of tags</param>
        /// <returns>True, if the tag was updated.</returns>
        public static bool UpdateTags(string alarmName, Dictionary<string, List<int>> tags)
        {
            // Same defaults as the single-tag short overload: neverDelete false, daysToKeep 1.
            return UpdateTags(alarmName, tags, false, 1);
        }

        /// <summary>
        /// Update multiple tags and its alarm types to save in history.
        /// </summary>
        /// <param name="alarmName">The alarm's name</param>
        /// <param name="tags">The list of tags</param>
        /// <param name="neverDelete">Whether or not the tags' alarms history data should be deleted after some time</param>
        /// <param name="daysToKeep">In case tags' alarms history data should be deleted, how many days it should be kept in the database</param>
        /// <returns>True, if the tag was updated.</returns>
        public static bool UpdateTags(string alarmName, Dictionary<string, List<int>> tags, bool neverDelete, int daysToKeep)
        {
            // The whole dictionary is sent in one call, so all tags go to the same alarm history
            // with the same retention settings.
            if (Tag.ViewerTagManager.IsRunning)
            {
                var gc = new AlarmServiceClients();
                var success = gc.UpdateTags(alarmName, tags, neverDelete, daysToKeep);
                gc.Close();
                return success;
            }

            return AlarmsEditor.Util.AlarmsUtil.UpdateTags(alarmName, tags, neverDelete, daysToKeep);
        }

        /// <summary>
        /// Remove a tag from an alarm.
        /// </summary>
        /// <param name="alarmName">The alarm's name</param>
        /// <param name="tagName">The tag's name</param>
        /// <returns>True, if the tag was removed.</returns>
        public static bool RemoveTags(string alarmName, string tagName)
        {
            // Wraps the single name in a one-element list so both overloads share one code path. A
            // null name is passed along as a null entry in the list.
            return RemoveTags(alarmName, new List<string> { tagName });
        }

        /// <summary>
        /// Remove some tags from an alarm.
        /// </summary>
        /// <param name="alarmName">The alarm's name</param>
        /// <param name="tagNames">The list of tags' names</param>
        /// <returns>True, if the tags were removed.</returns>
        public static bool RemoveTags(string alarmName, List<string> tagNames)
        {
            if (Tag.ViewerTagManager.IsRunning)
            {
                var gc = new AlarmServiceClients();
                var success = gc.RemoveTags(alarmName, tagNames);
                gc.Close();
                return success;
            }

            return AlarmsEditor.Util.AlarmsUtil.RemoveTags(alarmName, tagNames);
        }
        #endregion

        #region CSV

        /// <summary>
        /// Gets the alarm history to be exported to CSV
        /// </summary>
        /// <param name="filePath">Path to the file that will be exported</param>
        /// <param name="tags">List of tags</param>
        /// <param name="groups">List of groups</param>
        /// <param name="alarmTypes">List of alarm types</param>
        /// <param name="start">Beginning timestamp</param>
        /// <param name="end">Finalizing timestamp</param>
        /// <returns>The AlarmHist from a list of tags and/or Groups</returns>
        public static Kernel.Alarm.AlarmHistItem[] GetAlarmsToCsv(string filePath, List<string> tags, List<string> groups, List<string> alarmTypes, List<int> priorities, DateTime start, DateTime end)
        {
            Kernel.Alarm.AlarmHistItem[] alarmHist = null;

            // Any exception thrown while expanding groups, building the request or calling the
            // alarm service is caught here and logged as a warning. alarmHist then stays null, and
            // ExportAlarmsToCsv turns that null into a false result.
            try
            {
                // Filling up the tags from groups
                HashSet<string> alarmtypesHS = new HashSet<string>(alarmTypes, StringComparer.OrdinalIgnoreCase);
                // Expects non-null lists. ExportAlarmsToCsv replaces null arguments with empty
                // lists before calling, but a direct caller passing null for groups, tags,
                // alarmTypes or priorities lands in the catch and gets null back.
                if (groups.Count > 0)
                {
                    foreach (string group in groups)
                    {
                        // Obtaining tags from group
                        List<string> groupTags = Tag.ViewerTagManager.IsRunning ?
                            Tag.ViewerTagManager.GetTagsFromGroup(group, false) : TagsGroupEditor.Util.TagsGroupUtil.GetTagsFromGroup(group, false);
                        // Tags from each group are appended to the same list the caller passed in,
                        // so the loop below sees them as ordinary tags. A tag already in the list
                        // is not added a second time. Duplicates that were already in the caller's
                        // list are left as they are.
                        foreach (string t in groupTags)
                        {
                            if (!tags.Contains(t))
                                tags.Add(t);
                        }
                    }
                }

                // Generating the necessary variables to obtain the selected tags alarm histories
                List<Tuple<string, Kernel.Alarm.AlarmFields>> alarmsToGetFields = new List<Tuple<string, Kernel.Alarm.AlarmFields>>();
                // One (tag, alarm field) pair is built for every tag and every selected alarm type
                // found in Constants.AlarmFieldsMappings. For example, 3 tags with alarmTypes "Hi"
                // and "Lo" give 6 pairs, provided both keys exist in the mappings. With no types
                // given, 3 tags times N mappings give 3×N pairs.
                foreach (string tag in tags)
                {
                    foreach (KeyValuePair<string, Kernel.Alarm.AlarmFields> alarmsMapping in Kernel.Helpers.Constants.AlarmFieldsMappings)
                    {
                        // An empty alarmTypes list means every mapping is requested. The lookup
                        // goes through alarmtypesHS, which ignores case, so "hihi" matches a
                        // mapping key "HiHi" and repeated type names count once. A type with no
                        // matching mapping key is silently ignored.
                        if (alarmTypes.Count == 0 || alarmtypesHS.Contains(alarmsMapping.Key))
                            alarmsToGetFields.Add(new Tuple<string, Kernel.Alarm.AlarmFields>(tag, alarmsMapping.Value));
                    }
                }

                // Generating the filter and obtaining the tags alarm history
                Kernel.Alarm.AlarmHistFilter filters = new Kernel.Alarm.AlarmHistFilter();
                // The "Priority" entry is added only when at least one priority is given. With an
                // empty list the filter carries no priority entry at all.
                if (priorities.Count > 0)
                {
                    // The filter holds values as objects, so each int priority is copied into a
                    // new object list rather than passing the List<int> directly.
                    List<object> filter = new List<object>();
                    foreach (int p in priorities)
                        filter.Add(p);
                    filters.Filters.Add("Priority", filter);
                }
                // The service client is created inside the try and closed in a finally, so a
                // failure in getAlarmHistory still closes it before reaching the catch.
                AlarmServiceClients alarmServiceClient = new AlarmServiceClients();
                try
                {
                    alarmHist = alarmServiceClient.getAlarmHistory(alarmsToGetFields, start, end, 97847, filters);
                }
                finally
                {
                    alarmServiceClient.Close();
                }
            }
            catch (Exception ex)
            {
                string err = string.Format(Internationalization.StringTable.SVAlarm_ExportAlarmsToCsv_Exception, ex.Message);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, Messages.RuntimeSource.FunctionLibrary, err);
            }
            // Returns null when anything above threw, otherwise the array returned by the service,
            // which may be empty.
            return alarmHist;
        }

        /// <summary>
        /// Exports the alarms to CSV
        /// </summary>
        /// <param name="filePath">Path to the file that will be exported</param>
        /// <param name="tags">List of tags</param>
        /// <param name="groups">List of groups</param>
        /// <param name="alarmTypes">List of alarm types</param>
        /// <param name="start">Beginning timestamp</param>
        /// <param name="end">Finalizing timestamp</param>
        /// <param name="downloadWeb">Flag to indicate if is called in web context</param>
        /// <returns></returns>
        [DrasaLin("bool ExportAlarmsToCsv(string filePath, List<string> tags, List<string> groups, List<string> alarmTypes, List<int> priorities, DateTime start, DateTime end, bool downloadWeb = false)",
                   "TalleFen_SVAlarms_ExportAlarmsToCsv")]
        public static bool ExportAlarmsToCsv(string filePath, List<string> tags, List<string> groups, List<string> alarmTypes, List<int> priorities, DateTime start, DateTime end, bool downloadWeb = false)
        {
            // The path is checked before any data is fetched, so an empty or null path never
            // contacts the alarm service.
            if (string.IsNullOrEmpty(filePath))
            {
                string err = string.Format(Internationalization.StringTable.SVAlarm_ExportAlarmsToCsv_InvalidParam_Empty, "filePath", "SVAlarms.ExportAlarmsToCsv");
                RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, Messages.RuntimeSource.FunctionLibrary, err);
                return false;
            }
            // The extension check ignores case. "Report.csv" and "REPORT.Csv" pass, while
            // "report.csv.bak" and "report.txt" fail, and no file is touched.
            if (!filePath.ToUpper().EndsWith(".CSV"))
            {
                string err = string.Format(Internationalization.StringTable.SVAlarm_ExportAlarmsToCsv_InvalidParam_WrongExtension, "filePath", "SVAlarms.ExportAlarmsToCsv");
                RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, Messages.RuntimeSource.FunctionLibrary, err);
                return false;
            }
            // Null lists are replaced with empty ones because GetAlarmsToCsv reads Count on each
            // of them. An empty tags and groups pair produces no pairs and an empty history. Empty
            // alarmTypes selects every mapped type, and empty priorities adds no priority filter.
            if (tags == null)
                tags = new List<string>();
            if (groups == null)
                groups = new List<string>();
            if (alarmTypes == null)
                alarmTypes = new List<string>();
            if (priorities == null)
                priorities = new List<int>();

            // Group expansion inside this call appends tags to the tags list that was passed in
            // here.
            Kernel.Alarm.AlarmHistItem[] alarmHist = GetAlarmsToCsv(filePath, tags, groups, alarmTypes, priorities, start, end);

            // A null history means the fetch threw, so no file is created or deleted in that case.
            // An empty array is not null and still produces a file.
            if (alarmHist == null)
                return false;

            // Try to construct the text to be written on the file from the alarm history fetched
            try
            {
                // Delete the existing file, if it exists
                if (File.Exists(filePath))
                    File.Delete(filePath);

                // Creating the alarm history file with selected configurations
                using (StreamWriter sw = File.CreateText(filePath))
                {
                    // The header line and every data row are joined with the same project-wide
                    // separator, so changing ExportSeparator changes the whole file consistently.
                    string separator = ProjectSettingsHandler.ExportSeparator;
                    // The first line is always the header from Constants.CsvAlarmsHeaders, even
                    // when alarmHist is empty. In that case the file holds only this line and the
                    // method returns true.
                    string contents = string.Join(separator, Constants.CsvAlarmsHeaders);
                    sw.WriteLine(contents);

                    // Rows are written in the order the alarm service returned them. No sorting or
                    // de-duplication happens here.
                    foreach (Kernel.Alarm.AlarmHistItem ahi in alarmHist)
                    {
                        // Each item supplies its own field array. The column count and order of a
                        // row come from ConvertToCsvLineFields, not from the header list.
                        object[] row = ahi.ConvertToCsvLineFields();
                        sw.WriteLine(string.Join(separator, row));
                    }
                }

                // Reached only after the writer has been disposed, so the file is flushed and
                // closed before true is returned.
                return true;
            }
            catch (Exception ex)
            {
                // Failures while deleting the old file, creating the new one or writing rows all
                // end here. They are logged as a warning and reported as false, and a partly
                // written file may remain on disk.
                string err = string.Format(Internationalization.StringTable.SVAlarm_ExportAlarmsToCsv_Exception, ex.Message);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, Messages.RuntimeSource.FunctionLibrary, err);
                return false;
            }
        }

        /// <summary>
        /// Exports the alarms to CSV
        /// </summary>
        /// <param name="filePath">Path to the file that will be exported</param>
        /// <param name="tags">List of tags</param>
        /// <param name="groups">List of groups</param>
        /// <param name="start">Beginning timestamp</param>
        /// <param name="end">Finalizing timestamp</param>
        /// <returns></returns>
        [DrasaLin("bool ExportAlarmsToCsv(string filePath, List<string> tags, List<string> groups, DateTime start, DateTime end)",
                   "TalleFen_SVAlarms_ExportAlarmsToCsv1")]
        public static bool ExportAlarmsToCsv(string filePath, List<string> tags, List<string> groups, DateTime start, DateTime end)
        {
            // Null alarm types and priorities are normalised to empty lists by the main overload,
            // which means all mapped alarm types and no priority filter.
            return ExportAlarmsToCsv(filePath, tags, groups, null, null, start, end, false);
        }

        /// <summary>
        /// Exports the alarms to CSV
        /// </summary>
        /// <param name="filePath">Path to the file that will be exported</param>
        /// <param name="tags">List of tags</param>
        /// <param name="groups">List of groups</param>
        /// <returns></returns>
        [DrasaLin("bool ExportAlarmsToCsv(string filePath, List<string> tags, List<string> groups)",
                   "TalleFen_SVAlarms_ExportAlarmsToCsv2")]
        public static bool ExportAlarmsToCsv(string filePath, List<string> tags, List<string> groups)
        {
            // The window is computed from the local clock at call time and spans 200 years centred
            // on now. It is meant to take in the whole history for the given tags and groups.
            return ExportAlarmsToCsv(filePath, tags, groups, null, null, DateTime.Now.AddYears(-100), DateTime.Now.AddYears(100), false);
        }

        #endregion CSV

        #endregion
    }
}
