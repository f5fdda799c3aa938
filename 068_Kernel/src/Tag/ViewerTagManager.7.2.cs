/*
 * Keeps a small set of viewer system tags (current user, profile, activity and inactivity times,
 * viewer IP and machine name) up to date in the static dictionary FpIFMw0oQ6, and exposes static
 * lookups and alarm-limit calls that forward to Pef4zYcSlf. UpdateViewerTag accepts only names
 * listed in TagManager.ViewerSystemTags and does nothing until FpIFMw0oQ6 exists. The retrieval
 * methods return a fallback when Pef4zYcSlf is null. The alarm-limit methods have no such
 * fallback.
 */
using System;
using System.Collections.Generic;
using ConfigSuite.Internationalization;
using Kernel.Clients;
using ServiceCommonTypes;
using ServiceCommonTypes.Tags;

namespace Kernel.Tag {
    public partial class ViewerTagManager {
        /// <summary>
        /// Entries are keyed by the upper-cased tag name. When a key is missing, the entry is
        /// created from GetTagProperty and the passed value is not written in that call, so the
        /// value only lands on a later call.
        /// </summary>
        public static void UpdateViewerTag(string viewerTag, object value) {
            if (viewerTag == null)
                return;

            if (!TagManager.ViewerSystemTags.Contains(viewerTag))
                return;

            // Any exception inside the update, including a failed cast or parse, is discarded, so
            // callers get no signal of failure.
            try {
                if (FpIFMw0oQ6 == null)
                    return;

                if (viewerTag == "CurrentUser") {
                    TagKey key = new("CurrentUser".ToUpper());
                    if (FpIFMw0oQ6.ContainsKey(key)) {
                        FpIFMw0oQ6[key].Value = value == null ? "" : value.ToString();
                    } else {
                        ITagProperty property = GetTagProperty(key, false);
                        if (!FpIFMw0oQ6.ContainsKey(key))
                            FpIFMw0oQ6.Add(key, property);
                    }
                }

                // The value is read as DateTime ticks. Only a boxed long greater than zero is
                // accepted. For example, 0L or an int of 5 both give DateTime.MinValue.
                if (viewerTag == "UserActivatedTime") {
                    TagKey key = new("UserActivatedTime".ToUpper());

                    if (FpIFMw0oQ6.ContainsKey(key)) {
                        FpIFMw0oQ6[key].Value = DateTime.MinValue;
                        FpIFMw0oQ6[key].Value = !(value is long) || (long)value <= 0 ? DateTime.MinValue : new DateTime(long.Parse(value.ToString()));
                    } else {
                        ITagProperty property = GetTagProperty(key, false);
                        if (!FpIFMw0oQ6.ContainsKey(key))
                            FpIFMw0oQ6.Add(key, property);
                    }
                }

                // Unlike the other tags, a key that is present but mapped to null is removed and
                // then re-added from GetTagProperty. A null value or any non-int value stores 0.
                if (viewerTag == "UserActiveTime") {
                    TagKey key = new TagKey("UserActiveTime".ToUpper());
                    if (FpIFMw0oQ6.ContainsKey(key) && FpIFMw0oQ6[key] != null) {
                        if (value == null) {
                            FpIFMw0oQ6[key].Value = 0;
                        } else {
                            if (value is int) {
                                FpIFMw0oQ6[key].Value = (int)value;
                            } else {
                                FpIFMw0oQ6[key].Value = 0;
                            }
                        }
                    } else {
                        if (FpIFMw0oQ6.ContainsKey(key))
                            FpIFMw0oQ6.Remove(key);

                        ITagProperty property = GetTagProperty(key, false);
                        Dictionary<TagKey, ITagProperty> list = FpIFMw0oQ6;
                        if (!list.ContainsKey(key))
                            list.Add(key, property);
                    }
                }

                // Inactive Time
                if (viewerTag == "InactiveTime") {
                    TagKey key = new TagKey("InactiveTime".ToUpper());
                    // A missing entry is created without a value. A value that is not a long, or
                    // an empty CurrentUserName, resets the entry to 0.
                    if (!FpIFMw0oQ6.ContainsKey(key)) {
                        ITagProperty property = GetTagProperty(key, false);
                        Dictionary<TagKey, ITagProperty> list = FpIFMw0oQ6;
                        if (!list.ContainsKey(key))
                            list.Add(key, property);
                    } else if (!(value is long) || string.IsNullOrEmpty(CurrentUserName)) {
                        FpIFMw0oQ6[key].Value = 0;
                    } else {
                        // The value is the ticks of a past moment, and diff is the whole seconds
                        // elapsed since then. For example, ticks from 90 seconds ago give 90. A
                        // value of 0 or less gives 0.
                        long diff = (long)value <= 0 ? 0 : (int)(DateTime.Now - new DateTime(long.Parse(value.ToString()))).TotalSeconds;

                        object previous = FpIFMw0oQ6[key].Value;
                        // The check matches only a boxed int, such as the 0 written by the branch
                        // above. Because diff is stored as a long, the check stays false after the
                        // first stored diff until a 0 is written again. LastUserInteraction is
                        // therefore stamped once, when a run of inactivity longer than one second
                        // begins.
                        if (previous is int && (int)previous == 0 && diff > 1)
                            LastUserInteraction = DateTime.Now;

                        FpIFMw0oQ6[key].Value = diff;
                    }
                }

                if (viewerTag == "CurrentUserProfile") {
                    TagKey key = new("CurrentUserProfile".ToUpper());
                    if (FpIFMw0oQ6.ContainsKey(key)) {
                        FpIFMw0oQ6[key].Value = value == null ? "" : value.ToString();
                    } else {
                        ITagProperty property = GetTagProperty(key, false);
                        if (!FpIFMw0oQ6.ContainsKey(key))
                            FpIFMw0oQ6.Add(key, property);
                    }
                }

                if (viewerTag == "ViewerIP") {
                    TagKey key = new("ViewerIP".ToUpper());
                    if (FpIFMw0oQ6.ContainsKey(key)) {
                        FpIFMw0oQ6[key].Value = value == null ? "" : value.ToString();
                    } else {
                        ITagProperty property = GetTagProperty(key, false);
                        if (!FpIFMw0oQ6.ContainsKey(key))
                            FpIFMw0oQ6.Add(key, property);
                    }
                }

                if (viewerTag == "ViewerMachineName") {
                    TagKey key = new("ViewerMachineName".ToUpper());
                    if (FpIFMw0oQ6.ContainsKey(key)) {
                        FpIFMw0oQ6[key].Value = value == null ? "" : value.ToString();
                    } else {
                        ITagProperty property = GetTagProperty(key, false);
                        if (!FpIFMw0oQ6.ContainsKey(key))
                            FpIFMw0oQ6.Add(key, property);
                    }
                }
            } catch {
            }
        }

        /// <summary>
        /// If Pef4zYcSlf is null, the result is a one-element array holding the localized
        /// engine-error text instead of tag names, so callers cannot tell it apart from a single
        /// name by length alone.
        /// </summary>
        public static string[] RetrieveAllTagsName(bool includeSystemTags = true) {
            return Pef4zYcSlf == null
                ? new string[] { StringTable.ViewerTagManager_EngineError } : Pef4zYcSlf.RetrieveAllTagsName(includeSystemTags);
        }

        public static string[] RetrieveAllManagersNames() {
            return Pef4zYcSlf == null
                ? new string[] { StringTable.ViewerTagManager_EngineError } : Pef4zYcSlf.RetrieveAllManagersNames();
        }
        public static string[] RetrieveTagsNameByManager(string managerName, bool flatTags) {
            return Pef4zYcSlf == null
                ? new string[] { StringTable.ViewerTagManager_EngineError } : Pef4zYcSlf.RetrieveTagsNameByManager(managerName, flatTags);
        }

        /// <summary>
        /// Get Dictionary of tags name and type by Manager name
        /// </summary>
        /// <param name="managerName">Manager name (empty for all)</param>
        /// <param name="flatTags">for CHILDRENS</param>
        /// <returns>Dictionary of tags name and type by Manager name</returns>
        public static Dictionary<string, string> RetrieveTagsNameTypeByManager(string managerName, bool flatTags) {
            // Unlike the string-array lookups, this returns an empty dictionary when Pef4zYcSlf is
            // null.
            return Pef4zYcSlf == null
                ? new Dictionary<string, string>() : Pef4zYcSlf.RetrieveTagsNameTypeByManager(managerName, flatTags);
        }

        public static string[] GetManagers() {
            return Pef4zYcSlf == null
                ? new string[] { StringTable.ViewerTagManager_EngineError } : Pef4zYcSlf.GetManagers();
        }

        public static string[] GetUDTs() {
            return Pef4zYcSlf == null
                ? new string[] { StringTable.ViewerTagManager_EngineError } : Pef4zYcSlf.GetUDTs();
        }

        /// <summary>
        /// Manager name is valid
        /// </summary>
        /// <param name="managerName">Manager name</param>
        /// <returns>Manager name is valid</returns>
        public static bool IsManagerValid(string managerName) {
            // A null Pef4zYcSlf counts as an invalid manager.
            return Pef4zYcSlf?.IsManagerValid(managerName) ?? false;
        }

        /// <summary>
        /// This overload does not call JKL46RS1sO. It also has no null check on Pef4zYcSlf, so that
        /// field must be set before calling it.
        /// </summary>
        public static void EnableLoLo(string tag, double limit) {
            Pef4zYcSlf.EnableLoLo(tag, limit);
        }

        public static void EnableLoLo(string tag, double limit, string message, int priority) {
            // JKL46RS1sO runs with the tag and the "LoLo" limit name before the limit is enabled,
            // and only in the overload that takes a message and priority.
            JKL46RS1sO(tag, "LoLo");
            Pef4zYcSlf.EnableLoLo(tag, limit, message, priority);
        }

        /// <summary>
        /// Pef4zYcSlf must be set before calling, as in the enable methods.
        /// </summary>
        public static void DisableLoLo(string tag) {
            Pef4zYcSlf.DisableLoLo(tag);
        }

        /// <summary>
        /// This follows the same pattern as the two-argument EnableLoLo, with no JKL46RS1sO call
        /// and no null check.
        /// </summary>
        public static void EnableLo(string tag, double limit) {
            Pef4zYcSlf.EnableLo(tag, limit);
        }
    }
}
