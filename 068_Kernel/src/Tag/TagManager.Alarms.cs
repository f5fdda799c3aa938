/*
 * Enables, disables, acknowledges and queries the alarms of run-time tags, addressed by tag name
 * through GetITag and RetrieveAllTags. Every lookup goes through GetEnabledAlarm, which hands out
 * an alarm only while its enable flag is set, and EnabledAlarms walks the kinds in s_alarmKinds
 * order, so a disabled alarm looks absent to every query. The enable methods set the flag only
 * when it is off, then write the settings, and call RaiseAlarmChanged only on an off-to-on change;
 * DisableAlarm does the same for on-to-off. Kind names from callers go through ParseAlarmKind, and
 * any unknown name becomes AlarmFields.None, which matches no alarm.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Kernel.Alarm;
using Kernel.Helpers;
using ConfigSuite.ProjectSettings.LogLevel;

namespace Kernel.Tag
{
    /// <summary>
    /// The alarms of the tags at run time: enabling and disabling the limits (scripts, web, gRPC),
    /// acknowledge, commentary, and the queries of alarmed, acknowledged and normalized tags.
    /// </summary>
    public partial class TagManager
    {
        /// <summary>The alarm kinds in the order of AlarmFields.</summary>
        private static readonly AlarmFields[] s_alarmKinds =
        {
            AlarmFields.LoLo, AlarmFields.Lo, AlarmFields.Hi, AlarmFields.HiHi, AlarmFields.Deviation,
            AlarmFields.Freeze, AlarmFields.WatchDog, AlarmFields.True, AlarmFields.False, AlarmFields.Enumeration
        };

        /// <summary>Set by an alarm while it is acknowledged, so the change goes to the clients even when the value is equal.</summary>
        public static bool ForceUpdateClient { get; set; }

        #region Alarm access
        /// <summary>
        /// Maps a caller's alarm name to its kind, ignoring case and surrounding spaces; for
        /// example " hi " gives Hi, and "BOOLEAN" and "BOOLEANTRUE" both give True. A null or empty
        /// name gives None at once.
        /// </summary>
        private static AlarmFields ParseAlarmKind(string type)
        {
            if (string.IsNullOrEmpty(type))
                return AlarmFields.None;
            switch (type.Trim().ToUpper())
            {
                case "LOLO": return AlarmFields.LoLo;
                case "LO": return AlarmFields.Lo;
                case "HI": return AlarmFields.Hi;
                case "HIHI": return AlarmFields.HiHi;
                case "DEVIATION": return AlarmFields.Deviation;
                case "FREEZE": return AlarmFields.Freeze;
                case "WATCHDOG": return AlarmFields.WatchDog;
                case "TRUE":
                case "BOOLEAN":
                case "BOOLEANTRUE": return AlarmFields.True;
                case "FALSE":
                case "BOOLEANFALSE": return AlarmFields.False;
                case "ENUMERATION": return AlarmFields.Enumeration;
            }
            // Names outside the switch are tried against the enum names without regard to case;
            // when that fails the result is None, which GetEnabledAlarm turns into no alarm.
            AlarmFields field;
            return Enum.TryParse(type, true, out field) ? field : AlarmFields.None;
        }

        /// <summary>The alarm object of a kind, only when that alarm is enabled on the tag.</summary>
        private static IAlarm GetEnabledAlarm(ITag tag, AlarmFields kind)
        {
            // Numeric tags carry the limit, deviation, freeze, watchdog and enumeration alarms;
            // boolean tags carry only True and False. A kind that does not belong to the tag's
            // type, or None, falls through to the final null.
            if (tag is ITagNumeric n)
            {
                switch (kind)
                {
                    // The flag is tested before the alarm object is returned, so a caller never
                    // gets an alarm for a kind that is switched off.
                    case AlarmFields.LoLo: return n.IsLimitAlarmLoLoEnabled ? n.LimitAlarmLoLo : null;
                    case AlarmFields.Lo: return n.IsLimitAlarmLoEnabled ? n.LimitAlarmLo : null;
                    case AlarmFields.Hi: return n.IsLimitAlarmHiEnabled ? n.LimitAlarmHi : null;
                    case AlarmFields.HiHi: return n.IsLimitAlarmHiHiEnabled ? n.LimitAlarmHiHi : null;
                    case AlarmFields.Deviation: return n.IsDeviationAlarmEnabled ? n.DeviationAlarm : null;
                    case AlarmFields.Freeze: return n.IsFreezeAlarmEnabled ? n.FreezeAlarm : null;
                    case AlarmFields.WatchDog: return n.IsWatchDogAlarmEnabled ? n.WatchDogAlarm : null;
                    case AlarmFields.Enumeration: return n.IsEnumerationAlarmEnabled ? n.EnumerationAlarm : null;
                }
            }
            else if (tag is ITagBool b)
            {
                switch (kind)
                {
                    case AlarmFields.True: return b.IsBooleanAlarmTrueEnabled ? b.BooleanAlarm : null;
                    case AlarmFields.False: return b.IsBooleanAlarmFalseEnabled ? b.BooleanAlarmFalse : null;
                }
            }
            return null;
        }

        /// <summary>
        /// Pairs each enabled alarm with its kind, in s_alarmKinds order. The sequence is produced
        /// lazily on each enumeration; Ack copies it with ToList before it acknowledges anything.
        /// </summary>
        private static IEnumerable<KeyValuePair<AlarmFields, IAlarm>> EnabledAlarms(ITag tag)
        {
            foreach (AlarmFields kind in s_alarmKinds)
            {
                IAlarm alarm = GetEnabledAlarm(tag, kind);
                if (alarm != null)
                    yield return new KeyValuePair<AlarmFields, IAlarm>(kind, alarm);
            }
        }

        /// <summary>
        /// A null message keeps the alarm's current text and a negative priority keeps its current
        /// priority, which is how the short overloads pass null and -1. A priority of 0 is written.
        /// </summary>
        private static void SetMessage(IAlarm alarm, string message, int priority)
        {
            if (alarm == null)
                return;
            if (message != null)
                alarm.MessageString = message;
            if (priority >= 0)
                alarm.PriorityInt = priority;
        }

        /// <summary>
        /// Tells both listeners, when set, that an alarm was switched on or off: the first gets the
        /// tag object and the kind, the second the tag name and the kind as an int. An exception is
        /// logged and swallowed, so the flag change already made stays in place; if the first
        /// listener throws, the second is not called.
        /// </summary>
        private static void RaiseAlarmChanged(ITag tag, AlarmFields kind, bool enabled)
        {
            try
            {
                s_updateTagsAlarm?.Invoke(tag, kind, enabled);
                s_updateTagsAlarmEnabled?.Invoke(tag.Name.ValueString, (int)kind, enabled);
            }
            catch (Exception ex)
            {
                Logger.Log(MessageSeverity.Error, "TagManager alarm change " + tag.Name.ValueString + ": " + ex.Message);
            }
        }

        /// <summary>
        /// Resolves a name to a numeric tag and logs an error when the name is unknown or the tag
        /// is not numeric; callers treat the null result as failure.
        /// </summary>
        private static ITagNumeric NumericTag(string tagName)
        {
            ITagNumeric tag = GetITag(tagName) as ITagNumeric;
            if (tag == null)
                Logger.Log(MessageSeverity.Error, "TagManager: '" + tagName + "' is no numeric tag.");
            return tag;
        }

        /// <summary>
        /// Same as NumericTag for boolean tags.
        /// </summary>
        private static ITagBool BoolTag(string tagName)
        {
            ITagBool tag = GetITag(tagName) as ITagBool;
            if (tag == null)
                Logger.Log(MessageSeverity.Error, "TagManager: '" + tagName + "' is no boolean tag.");
            return tag;
        }
        #endregion

        #region Limits
        /// <summary>
        /// Shared by the four limit Enable overloads, which pass only LoLo, Lo, Hi or HiHi; any
        /// other kind would land in the default branch and act on HiHi. Returns false when the tag
        /// is missing or not numeric, or when no alarm object exists after enabling.
        /// </summary>
        private static bool EnableLimit(string tagName, AlarmFields kind, double limit, string message, int priority)
        {
            ITagNumeric tag = NumericTag(tagName);
            if (tag == null)
                return false;
            // Setting the flag builds a new alarm, so an alarm already enabled only gets its settings.
            bool wasEnabled = GetEnabledAlarm(tag, kind) != null;
            ILimitAlarm alarm;
            switch (kind)
            {
                case AlarmFields.LoLo: if (!wasEnabled) tag.IsLimitAlarmLoLoEnabled = true; alarm = tag.LimitAlarmLoLo; break;
                case AlarmFields.Lo: if (!wasEnabled) tag.IsLimitAlarmLoEnabled = true; alarm = tag.LimitAlarmLo; break;
                case AlarmFields.Hi: if (!wasEnabled) tag.IsLimitAlarmHiEnabled = true; alarm = tag.LimitAlarmHi; break;
                default: if (!wasEnabled) tag.IsLimitAlarmHiHiEnabled = true; alarm = tag.LimitAlarmHiHi; break;
            }
            if (alarm == null)
                return false;
            // The limit and message are written before the notification and Check, so listeners
            // and the first evaluation see the new settings. For example, EnableHi("T1", 80) on a
            // tag with Hi off sets the flag, writes 80 to Limit, keeps message and priority,
            // raises (Hi, true) and then calls Check.
            alarm.Limit.ValueReal = limit;
            SetMessage(alarm, message, priority);
            if (!wasEnabled)
                RaiseAlarmChanged(tag, kind, true);
            // Check is called on every successful call, including a re-enable that only changes
            // the limit.
            alarm.Check();
            return true;
        }

        /// <summary>
        /// Returns without a notification when the tag is unknown or the alarm is already off, so
        /// disabling twice raises only one change. Otherwise it clears the matching flag on a
        /// numeric or boolean tag and then notifies with enabled false.
        /// </summary>
        private static void DisableAlarm(string tagName, AlarmFields kind)
        {
            ITag tag = GetITag(tagName);
            if (tag == null || GetEnabledAlarm(tag, kind) == null)
                return;
            if (tag is ITagNumeric n)
            {
                switch (kind)
                {
                    case AlarmFields.LoLo: n.IsLimitAlarmLoLoEnabled = false; break;
                    case AlarmFields.Lo: n.IsLimitAlarmLoEnabled = false; break;
                    case AlarmFields.Hi: n.IsLimitAlarmHiEnabled = false; break;
                    case AlarmFields.HiHi: n.IsLimitAlarmHiHiEnabled = false; break;
                    case AlarmFields.Deviation: n.IsDeviationAlarmEnabled = false; break;
                    case AlarmFields.Freeze: n.IsFreezeAlarmEnabled = false; break;
                    case AlarmFields.WatchDog: n.IsWatchDogAlarmEnabled = false; break;
                    case AlarmFields.Enumeration: n.IsEnumerationAlarmEnabled = false; break;
                    default: return;
                }
            }
            else if (tag is ITagBool b)
            {
                switch (kind)
                {
                    case AlarmFields.True: b.IsBooleanAlarmTrueEnabled = false; break;
                    case AlarmFields.False: b.IsBooleanAlarmFalseEnabled = false; break;
                    default: return;
                }
            }
            else
                return;
            RaiseAlarmChanged(tag, kind, false);
        }

        /// <summary>
        /// The short overloads pass null and -1, which SetMessage reads as keeping the current
        /// message and priority. Each returns the result of EnableLimit.
        /// </summary>
        public static bool EnableLoLo(string tag, double limit, string message, int priority) { return EnableLimit(tag, AlarmFields.LoLo, limit, message, priority); }
        public static bool EnableLoLo(string tag, double limit) { return EnableLimit(tag, AlarmFields.LoLo, limit, null, -1); }
        public static bool EnableLo(string tag, double limit, string message, int priority) { return EnableLimit(tag, AlarmFields.Lo, limit, message, priority); }
        public static bool EnableLo(string tag, double limit) { return EnableLimit(tag, AlarmFields.Lo, limit, null, -1); }
        public static bool EnableHi(string tag, double limit, string message, int priority) { return EnableLimit(tag, AlarmFields.Hi, limit, message, priority); }
        public static bool EnableHi(string tag, double limit) { return EnableLimit(tag, AlarmFields.Hi, limit, null, -1); }
        public static bool EnableHiHi(string tag, double limit, string message, int priority) { return EnableLimit(tag, AlarmFields.HiHi, limit, message, priority); }
        public static bool EnableHiHi(string tag, double limit) { return EnableLimit(tag, AlarmFields.HiHi, limit, null, -1); }

        /// <summary>
        /// These return nothing; an unknown tag, a tag of another type or an alarm already off all
        /// leave the tag unchanged.
        /// </summary>
        public static void DisableLoLo(string tag) { DisableAlarm(tag, AlarmFields.LoLo); }
        public static void DisableLo(string tag) { DisableAlarm(tag, AlarmFields.Lo); }
        public static void DisableHi(string tag) { DisableAlarm(tag, AlarmFields.Hi); }
        public static void DisableHiHi(string tag) { DisableAlarm(tag, AlarmFields.HiHi); }
        public static void DisableDeviation(string tag) { DisableAlarm(tag, AlarmFields.Deviation); }
        public static void DisableFreeze(string tag) { DisableAlarm(tag, AlarmFields.Freeze); }
        public static void DisableWatchDog(string tag) { DisableAlarm(tag, AlarmFields.WatchDog); }
        public static void DisableBooleanTrue(string tag) { DisableAlarm(tag, AlarmFields.True); }
        public static void DisableBooleanFalse(string tag) { DisableAlarm(tag, AlarmFields.False); }
        public static void DisableEnumeration(string tagName) { DisableAlarm(tagName, AlarmFields.Enumeration); }

        /// <summary>
        /// The deviation, freeze and watchdog methods return nothing and do not call Check, unlike
        /// the limit and boolean ones; a failed lookup is only logged by NumericTag.
        /// </summary>
        public static void EnableDeviation(string tag, double variance, int timeToLevelUp)
        {
            EnableDeviation(tag, variance, timeToLevelUp, null, -1);
        }

        public static void EnableDeviation(string tag, double variance, int timeToLevelUp, string message, int priority)
        {
            ITagNumeric t = NumericTag(tag);
            if (t == null)
                return;
            // The flag is set only when off, then the settings follow; for example
            // EnableDeviation("T1", 5, 10) writes 5 to Variance and 10 to TimeToLevelUp, and
            // raises (Deviation, true) only if the alarm was off.
            bool wasEnabled = t.IsDeviationAlarmEnabled;
            if (!wasEnabled)
                t.IsDeviationAlarmEnabled = true;
            IDeviationAlarm alarm = t.DeviationAlarm;
            if (alarm == null)
                return;
            alarm.Variance.ValueReal = variance;
            alarm.TimeToLevelUp.ValueInt = timeToLevelUp;
            SetMessage(alarm, message, priority);
            if (!wasEnabled)
                RaiseAlarmChanged(t, AlarmFields.Deviation, true);
        }

        public static void EnableFreeze(string tag, double deadband, int time)
        {
            EnableFreeze(tag, deadband, time, null, -1);
        }

        /// <summary>
        /// Deadband and time are written on every call, also when the alarm was already enabled;
        /// the notification comes only on an off-to-on change.
        /// </summary>
        public static void EnableFreeze(string tag, double deadband, int time, string message, int priority)
        {
            ITagNumeric t = NumericTag(tag);
            if (t == null)
                return;
            bool wasEnabled = t.IsFreezeAlarmEnabled;
            if (!wasEnabled)
                t.IsFreezeAlarmEnabled = true;
            IFreezeAlarm alarm = t.FreezeAlarm;
            if (alarm == null)
                return;
            alarm.DeadBand.ValueReal = deadband;
            alarm.Time.ValueInt = time;
            SetMessage(alarm, message, priority);
            if (!wasEnabled)
                RaiseAlarmChanged(t, AlarmFields.Freeze, true);
        }

        public static void EnableWatchDog(string tag, int time)
        {
            EnableWatchDog(tag, time, null, -1);
        }

        /// <summary>
        /// Only the time is written; the notification follows the same off-to-on rule as the other
        /// enable methods.
        /// </summary>
        public static void EnableWatchDog(string tag, int time, string message, int priority)
        {
            ITagNumeric t = NumericTag(tag);
            if (t == null)
                return;
            bool wasEnabled = t.IsWatchDogAlarmEnabled;
            if (!wasEnabled)
                t.IsWatchDogAlarmEnabled = true;
            IWatchDogAlarm alarm = t.WatchDogAlarm;
            if (alarm == null)
                return;
            alarm.Time.ValueInt = time;
            SetMessage(alarm, message, priority);
            if (!wasEnabled)
                RaiseAlarmChanged(t, AlarmFields.WatchDog, true);
        }

        /// <summary>
        /// onTrue picks the alarm: true selects the True alarm, false the False alarm; the two
        /// flags are independent and a tag may have both on.
        /// </summary>
        public static bool EnableBooleanTrue(string tag) { return EnableBoolean(tag, true, null, -1); }
        public static bool EnableBooleanTrue(string tag, string message, int priority) { return EnableBoolean(tag, true, message, priority); }
        public static bool EnableBooleanFalse(string tag) { return EnableBoolean(tag, false, null, -1); }
        public static bool EnableBooleanFalse(string tag, string message, int priority) { return EnableBoolean(tag, false, message, priority); }

        /// <summary>
        /// The True alarm is the tag's BooleanAlarm and the False alarm its BooleanAlarmFalse.
        /// Returns false for an unknown or non-boolean tag; like EnableLimit, it calls Check after
        /// a successful enable.
        /// </summary>
        private static bool EnableBoolean(string tagName, bool onTrue, string message, int priority)
        {
            ITagBool tag = BoolTag(tagName);
            if (tag == null)
                return false;
            IBooleanAlarm alarm;
            bool wasEnabled = onTrue ? tag.IsBooleanAlarmTrueEnabled : tag.IsBooleanAlarmFalseEnabled;
            if (onTrue)
            {
                if (!wasEnabled)
                    tag.IsBooleanAlarmTrueEnabled = true;
                alarm = tag.BooleanAlarm;
            }
            else
            {
                if (!wasEnabled)
                    tag.IsBooleanAlarmFalseEnabled = true;
                alarm = tag.BooleanAlarmFalse;
            }
            if (alarm == null)
                return false;
            SetMessage(alarm, message, priority);
            if (!wasEnabled)
                RaiseAlarmChanged(tag, onTrue ? AlarmFields.True : AlarmFields.False, true);
            alarm.Check();
            return true;
        }

        /// <summary>Links the tag to an alarm enumeration (by its name) and enables the enumeration alarm.</summary>
        public static bool EnableEnumeration(string tagName, string enumeration)
        {
            // A null or empty enumeration name returns false before the flag is touched, so it can
            // never switch the alarm on.
            ITagNumeric tag = NumericTag(tagName);
            if (tag == null || string.IsNullOrEmpty(enumeration))
                return false;
            bool wasEnabled = tag.IsEnumerationAlarmEnabled;
            if (!wasEnabled)
                tag.IsEnumerationAlarmEnabled = true;
            IEnumerationAlarm alarm = tag.EnumerationAlarm;
            if (alarm == null)
                return false;
            // The name is written also when the alarm was already on, so this call relinks an
            // enabled alarm to another enumeration without a notification.
            alarm.NameString = enumeration;
            if (!wasEnabled)
                RaiseAlarmChanged(tag, AlarmFields.Enumeration, true);
            return true;
        }

        /// <summary>Gives the tags linked to the enumeration oldName the name newName; an empty name unlinks them.</summary>
        public static void UpdateAlarmEnumeration(string oldName, string newName)
        {
            // Changes the link on every numeric tag whose enabled enumeration alarm names oldName
            // exactly, compared case-sensitively; a null or empty oldName does nothing. A null or
            // empty newName disables those alarms and notifies, so UpdateAlarmEnumeration("Modes",
            // "") turns off each alarm linked to "Modes".
            if (string.IsNullOrEmpty(oldName))
                return;
            foreach (ITagNumeric tag in RetrieveAllTags(false).OfType<ITagNumeric>())
            {
                if (!tag.IsEnumerationAlarmEnabled || tag.EnumerationAlarm == null || tag.EnumerationAlarm.NameString != oldName)
                    continue;
                if (string.IsNullOrEmpty(newName))
                {
                    tag.IsEnumerationAlarmEnabled = false;
                    RaiseAlarmChanged(tag, AlarmFields.Enumeration, false);
                }
                else
                    tag.EnumerationAlarm.NameString = newName;
            }
        }
        #endregion

        #region Acknowledge and commentary
        /// <summary>Acknowledges the alarms of the given kinds (all enabled alarms when types is empty).</summary>
        public static void Ack(string tagName, List<string> types)
        {
            // Only null or empty types means all kinds; a list whose entries all parse to None
            // matches no alarm and acknowledges nothing. For example, types ["hi", "LoLo"]
            // acknowledges the Hi and LoLo alarms of the tag if they are enabled.
            ITag tag = GetITag(tagName);
            if (tag == null)
                return;
            foreach (KeyValuePair<AlarmFields, IAlarm> kv in EnabledAlarms(tag).ToList())
            {
                if (types != null && types.Count > 0 && !types.Any(t => ParseAlarmKind(t) == kv.Key))
                    continue;
                EnumAlarmState state = kv.Value.AlarmStateEnum;
                // Only unacknowledged states get doAck, so an alarm already acknowledged is not
                // acknowledged again.
                if (state == EnumAlarmState.ActiveUnack || state == EnumAlarmState.ReturnedUnack)
                    kv.Value.doAck();
            }
        }

        /// <summary>
        /// Gives an empty string when the tag is unknown, the kind is unknown or not enabled, or
        /// the commentary is null.
        /// </summary>
        public static string GetCommentary(string tagName, string type)
        {
            ITag tag = GetITag(tagName);
            IAlarm alarm = tag == null ? null : GetEnabledAlarm(tag, ParseAlarmKind(type));
            return alarm?.Commentary ?? "";
        }

        /// <summary>Sets the commentary (the operator's note) of the alarm of a kind on a tag.</summary>
        public static void EvleVelentary(string tagName, string type, string commentary)
        {
            // Does nothing when the alarm is not enabled; a null commentary is stored as an empty
            // string.
            ITag tag = GetITag(tagName);
            IAlarm alarm = tag == null ? null : GetEnabledAlarm(tag, ParseAlarmKind(type));
            if (alarm != null)
                alarm.Commentary = commentary ?? "";
        }
        #endregion

        #region Queries
        /// <summary>The state of one alarm of a tag ("None" when the alarm is not enabled).</summary>
        public static string GetTagAlarmStatus(string tagName, string type)
        {
            // An unknown tag or kind, like a disabled alarm, gives the name of
            // EnumAlarmState.None.
            ITag tag = GetITag(tagName);
            IAlarm alarm = tag == null ? null : GetEnabledAlarm(tag, ParseAlarmKind(type));
            return (alarm == null ? EnumAlarmState.None : alarm.AlarmStateEnum).ToString();
        }

        /// <summary>The kinds of the tag's alarms that are in the state (all=-1 or 0, in progress=1, ack=2, normal=3).</summary>
        public static List<string> GetTagAlarmsByState(string tagName, int state)
        {
            // The state value is checked by MatchesState, so any value outside 1 to 3 lists every
            // enabled kind; an unknown tag gives an empty list.
            List<string> result = new List<string>();
            ITag tag = GetITag(tagName);
            if (tag == null)
                return result;
            foreach (KeyValuePair<AlarmFields, IAlarm> kv in EnabledAlarms(tag))
            {
                if (MatchesState(kv.Value.AlarmStateEnum, state))
                    result.Add(kv.Key.ToString());
            }
            return result;
        }

        /// <summary>
        /// Maps the numeric state filter onto alarm states. Filters 1 and 2 overlap on ActiveAck,
        /// so one alarm can match both; any other value, including -1, 0 or 7, matches every state.
        /// </summary>
        private static bool MatchesState(EnumAlarmState alarmState, int state)
        {
            switch (state)
            {
                case 1: return alarmState == EnumAlarmState.ActiveUnack || alarmState == EnumAlarmState.ActiveAck;
                case 2: return alarmState == EnumAlarmState.ActiveAck || alarmState == EnumAlarmState.ReturnedAck;
                case 3: return alarmState == EnumAlarmState.ReturnedUnack || alarmState == EnumAlarmState.ReturnedAck;
                default: return true;
            }
        }

        /// <summary>Names of the tags with an alarm of the kinds (all when null or empty) whose state passes filter and state.</summary>
        private static List<string> FindAlarmTags(DateTime? startDate, List<string> types, int state, Func<EnumAlarmState, bool> filter)
        {
            // The filter selects the family of states (alarmed, acknowledged or normalized) and
            // state narrows it further, so an alarm must pass both. For example, GetAllAlarmedTags
            // with state 2 keeps only ActiveAck alarms, and with state 3 it finds nothing.
            List<string> result = new List<string>();
            // Type names that parse to None go into the set but match no enabled kind.
            HashSet<AlarmFields> kinds = types == null || types.Count == 0 ? null : new HashSet<AlarmFields>(types.Select(ParseAlarmKind));
            foreach (ITag tag in RetrieveAllTags(false))
            {
                foreach (KeyValuePair<AlarmFields, IAlarm> kv in EnabledAlarms(tag))
                {
                    if (kinds != null && !kinds.Contains(kv.Key))
                        continue;
                    EnumAlarmState alarmState = kv.Value.AlarmStateEnum;
                    if (!filter(alarmState) || !MatchesState(alarmState, state))
                        continue;
                    // With a start date, alarms that started before it are skipped; an alarm that
                    // started exactly at that time is kept.
                    if (startDate.HasValue && kv.Value.StartTimeDate < startDate.Value)
                        continue;
                    result.Add(tag.Name.ValueString);
                    // A tag is listed once, at its first matching alarm in s_alarmKinds order, so
                    // the lists and the counts below are of tags, not alarms.
                    break;
                }
            }
            return result;
        }

        public static List<string> GetAllAlarmedTags(DateTime? startDate, List<string> types, int state)
        {
            return FindAlarmTags(startDate, types, state, s => s == EnumAlarmState.ActiveUnack || s == EnumAlarmState.ActiveAck);
        }

        public static List<string> GetAllAcknowledgedTags(DateTime? startDate, List<string> types, int state)
        {
            return FindAlarmTags(startDate, types, state, s => s == EnumAlarmState.ActiveAck || s == EnumAlarmState.ReturnedAck);
        }

        public static List<string> GetAllNormalizedTags(DateTime? startDate, List<string> types, int state)
        {
            return FindAlarmTags(startDate, types, state, s => s == EnumAlarmState.ReturnedUnack || s == EnumAlarmState.ReturnedAck);
        }

        /// <summary>
        /// No date, all kinds and state -1, which MatchesState treats as any state.
        /// </summary>
        public static List<string> GetAllAlarmedTags() { return GetAllAlarmedTags(null, null, -1); }
        public static List<string> GetAllAcknowledgedTags() { return GetAllAcknowledgedTags(null, null, -1); }
        public static List<string> GetAllNormalizedTags() { return GetAllNormalizedTags(null, null, -1); }

        /// <summary>
        /// Each count builds the full list and takes its length, so every call scans all tags.
        /// </summary>
        public static int GetAlarmedTagsNumber(DateTime? startDate) { return GetAllAlarmedTags(startDate, null, -1).Count; }
        public static int GetAlarmedTagsNumber(DateTime? startDate, List<string> types, int state) { return GetAllAlarmedTags(startDate, types, state).Count; }
        public static int GetAcknowledgedTagsNumber(DateTime? startDate) { return GetAllAcknowledgedTags(startDate, null, -1).Count; }
        public static int GetAcknowledgedTagsNumber(DateTime? startDate, List<string> types, int state) { return GetAllAcknowledgedTags(startDate, types, state).Count; }
        public static int GetNormalizedTagsNumber(DateTime? startDate) { return GetAllNormalizedTags(startDate, null, -1).Count; }
        public static int GetNormalizedTagsNumber(DateTime? startDate, List<string> types, int state) { return GetAllNormalizedTags(startDate, types, state).Count; }

        /// <summary>The AlarmFields flags of the alarms enabled on a tag.</summary>
        public static int GetAlarmFields(string tagName)
        {
            // The kinds are combined with |, so a tag with Hi and HiHi enabled gives Hi | HiHi as
            // an int; an unknown tag gives the value of None.
            ITag tag = GetITag(tagName);
            if (tag == null)
                return (int)AlarmFields.None;
            AlarmFields fields = AlarmFields.None;
            foreach (KeyValuePair<AlarmFields, IAlarm> kv in EnabledAlarms(tag))
                fields |= kv.Key;
            return (int)fields;
        }

        /// <summary>The property indexes of the field prop ("State", "Ack", ...) of each alarm enabled on the tag.</summary>
        public static int[] GetAlarmPropsIndex(string tagName, string prop)
        {
            ITag tag = GetITag(tagName);
            if (tag == null)
                return new int[0];
            List<int> indexes = new List<int>();
            foreach (KeyValuePair<AlarmFields, IAlarm> kv in EnabledAlarms(tag))
            {
                // Boolean alarms are named "Boolean" and "BooleanFalse" in property names instead
                // of True and False. With prop "State" the Hi alarm looks up "Hi.State"; an empty
                // prop looks up "Hi" alone.
                string kind = kv.Key == AlarmFields.True ? "Boolean" : kv.Key == AlarmFields.False ? "BooleanFalse" : kv.Key.ToString();
                int index = tag.GetPropertyIndex(string.IsNullOrEmpty(prop) ? kind : kind + "." + prop);
                // Names the tag does not resolve give a negative index and are left out, so the
                // array can be shorter than the number of enabled alarms.
                if (index >= 0)
                    indexes.Add(index);
            }
            return indexes.ToArray();
        }

        /// <summary>The alarm configuration of a tag: the enabled kinds with their property indexes.</summary>
        public static AlarmConfigItem CreateAlarmConfigurationItem(string tagName)
        {
            ITag tag = GetITag(tagName);
            // Unlike the other queries, an unknown tag gives null here, not an empty result.
            if (tag == null)
                return null;
            AlarmConfigItem item = new AlarmConfigItem();
            item.TagName = tag.Name.ValueString;
            item.Fields = new List<AlarmFieldsConfigItem>();
            foreach (KeyValuePair<AlarmFields, IAlarm> kv in EnabledAlarms(tag))
            {
                AlarmFieldsConfigItem field = new AlarmFieldsConfigItem();
                field.Fields = (int)kv.Key;
                string kind = kv.Key == AlarmFields.True ? "Boolean" : kv.Key == AlarmFields.False ? "BooleanFalse" : kv.Key.ToString();
                List<int> indexes = new List<int>();
                // Indexes keeps this member order; members the tag lacks (negative index) and
                // indexes already taken are left out.
                foreach (string member in new[] { "Limit", "IsEnabled", "Message", "Priority", "State", "LastState", "Ack", "StartTime", "ReturnTime", "AckTime", "Group" })
                {
                    int index = tag.GetPropertyIndex(kind + "." + member);
                    if (index >= 0 && !indexes.Contains(index))
                        indexes.Add(index);
                }
                field.Indexes = indexes.ToArray();
                item.Fields.Add(field);
            }
            return item;
        }

        /// <summary>One line per enabled alarm of the tag: "Kind;Message;Priority;State".</summary>
        public static List<string> GetAlarmInfo(string tagName)
        {
            // Each entry joins kind, message, priority and state with ';', for example "Hi;Too
            // high;500;ActiveUnack"; an unknown tag gives an empty list.
            List<string> result = new List<string>();
            ITag tag = GetITag(tagName);
            if (tag == null)
                return result;
            foreach (KeyValuePair<AlarmFields, IAlarm> kv in EnabledAlarms(tag))
                result.Add(string.Join(";", kv.Key.ToString(), kv.Value.MessageString, kv.Value.PriorityInt.ToString(), kv.Value.AlarmStateEnum.ToString()));
            return result;
        }
        #endregion
    }
}
