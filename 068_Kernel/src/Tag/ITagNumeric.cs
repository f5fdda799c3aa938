/*
 * Extends ITag for numeric tags with range, unit and set-point properties, AlarmActive, eight
 * alarm objects each with its own enable flag, and MAX_VALUE and MIN_VALUE script values. The
 * alarm objects are get-only, so through this interface an alarm cannot be replaced, only its
 * enable flag set. The three alarm methods repeat ITagBool's signatures but sit on no shared base.
 */
using ConfigSuite.AttributeHelper;
using Kernel.Alarm;

namespace Kernel.Tag
{


    public interface ITagNumeric : ITag
    {
        /// <summary>
        /// MinValue, MaxValue, EngUnits and SetPoint are flagged true for all three viewers, which
        /// among ITag members only Description is.
        /// </summary>
        [ShowOnMultiTagViewer(true)]
        [ShowOnDataWatcher(true)]
        [ShowOnTagViewer(true)]
        ITagProperty MinValue { get; }

        [ShowOnDataWatcher(true)]
        [ShowOnMultiTagViewer(true)]
        [ShowOnTagViewer(true)]
        ITagProperty MaxValue { get; }

        [ShowOnDataWatcher(true)]
        [ShowOnTagViewer(true)]
        [ShowOnMultiTagViewer(true)]
        ITagProperty EngUnits { get; }

        [ShowOnMultiTagViewer(true)]
        [ShowOnTagViewer(true)]
        [ShowOnDataWatcher(true)]
        ITagProperty SetPoint { get; }

        /// <summary>
        /// Shown in the data watcher and tag viewer but not the multi-tag viewer, the same as
        /// AlarmActive in ITagBool.
        /// </summary>
        [ShowOnMultiTagViewer(false)]
        [ShowOnDataWatcher(true)]
        [ShowOnTagViewer(true)]
        ITagProperty AlarmActive { get; }

        /// <summary>
        /// Eight settable flags follow, one per alarm object below: LoLo, Lo, Hi and HiHi limits,
        /// then deviation, freeze, watchdog and enumeration; each is shown only in the tag viewer.
        /// </summary>
        [ShowOnMultiTagViewer(false)]
        [ShowOnDataWatcher(false)]
        [ShowOnTagViewer(true)]
        bool IsLimitAlarmLoLoEnabled { get; set; }

        [ShowOnMultiTagViewer(false)]
        [ShowOnDataWatcher(false)]
        [ShowOnTagViewer(true)]
        bool IsLimitAlarmLoEnabled { get; set; }

        [ShowOnMultiTagViewer(false)]
        [ShowOnDataWatcher(false)]
        [ShowOnTagViewer(true)]
        bool IsLimitAlarmHiEnabled { get; set; }

        [ShowOnMultiTagViewer(false)]
        [ShowOnTagViewer(true)]
        [ShowOnDataWatcher(false)]
        bool IsLimitAlarmHiHiEnabled { get; set; }

        [ShowOnMultiTagViewer(false)]
        [ShowOnDataWatcher(false)]
        [ShowOnTagViewer(true)]
        bool IsDeviationAlarmEnabled { get; set; }

        [ShowOnMultiTagViewer(false)]
        [ShowOnDataWatcher(false)]
        [ShowOnTagViewer(true)]
        bool IsFreezeAlarmEnabled { get; set; }

        [ShowOnMultiTagViewer(false)]
        [ShowOnDataWatcher(false)]
        [ShowOnTagViewer(true)]
        bool IsWatchDogAlarmEnabled { get; set; }

        [ShowOnMultiTagViewer(false)]
        [ShowOnDataWatcher(false)]
        [ShowOnTagViewer(true)]
        bool IsEnumerationAlarmEnabled { get; set; }

        /// <summary>
        /// The four limit levels share ILimitAlarm while the other four alarms each have their own
        /// interface type.
        /// </summary>
        [ShowOnMultiTagViewer(false)]
        [ShowOnDataWatcher(false)]
        [ShowOnTagViewer(true)]
        ILimitAlarm LimitAlarmLoLo { get; }

        [ShowOnMultiTagViewer(false)]
        [ShowOnDataWatcher(false)]
        [ShowOnTagViewer(true)]
        ILimitAlarm LimitAlarmLo { get; }

        [ShowOnDataWatcher(false)]
        [ShowOnMultiTagViewer(false)]
        [ShowOnTagViewer(true)]
        ILimitAlarm LimitAlarmHi { get; }

        [ShowOnDataWatcher(false)]
        [ShowOnMultiTagViewer(false)]
        [ShowOnTagViewer(true)]
        ILimitAlarm LimitAlarmHiHi { get; }

        [ShowOnMultiTagViewer(false)]
        [ShowOnDataWatcher(false)]
        [ShowOnTagViewer(true)]
        IDeviationAlarm DeviationAlarm { get; }

        [ShowOnMultiTagViewer(false)]
        [ShowOnDataWatcher(false)]
        [ShowOnTagViewer(true)]
        IWatchDogAlarm WatchDogAlarm { get; }

        [ShowOnMultiTagViewer(false)]
        [ShowOnDataWatcher(false)]
        [ShowOnTagViewer(true)]
        IFreezeAlarm FreezeAlarm { get; }

        [ShowOnMultiTagViewer(false)]
        [ShowOnDataWatcher(false)]
        [ShowOnTagViewer(true)]
        IEnumerationAlarm EnumerationAlarm { get; }

        /// <summary>
        /// MAX_VALUE and MIN_VALUE are ScriptVar values beside the ITagProperty MinValue and
        /// MaxValue, hidden from all three viewers.
        /// </summary>
        [ShowOnDataWatcher(false)]
        [ShowOnTagViewer(false)]
        [ShowOnMultiTagViewer(false)]
        ScriptVar MAX_VALUE { get; }

        [ShowOnMultiTagViewer(false)]
        [ShowOnDataWatcher(false)]
        [ShowOnTagViewer(false)]
        ScriptVar MIN_VALUE { get; }

        void InitOptional(IAlarm alarm);
        void UpdatePropertiesAlarm(IAlarm alarm);
        void UpdateAlarmActive();
    }
}
