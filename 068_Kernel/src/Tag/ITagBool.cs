/*
 * Extends ITag for boolean tags with on and off message properties, two IBooleanAlarm objects with
 * their enable flags, and AlarmActive. InitOptional, UpdatePropertiesAlarm and UpdateAlarmActive,
 * like AlarmActive, also appear in ITagNumeric but not on ITag, so callers holding only an ITag
 * must cast to the specific type to reach them.
 */
using ConfigSuite.AttributeHelper;
using Kernel.Alarm;

namespace Kernel.Tag
{
    public interface ITagBool : ITag
    {
        [ShowOnDataWatcher(false)]
        [ShowOnTagViewer(false)]
        [ShowOnMultiTagViewer(false)]
        ITagProperty OnMsg { get; }

        [ShowOnMultiTagViewer(false)]
        [ShowOnDataWatcher(false)]
        [ShowOnTagViewer(false)]
        ITagProperty OffMsg { get; }

        [ShowOnTagViewer(true)]
        [ShowOnMultiTagViewer(false)]
        [ShowOnDataWatcher(false)]
        IBooleanAlarm BooleanAlarm { get; }

        [ShowOnDataWatcher(false)]
        [ShowOnTagViewer(true)]
        [ShowOnMultiTagViewer(false)]
        IBooleanAlarm BooleanAlarmFalse { get; }

        [ShowOnMultiTagViewer(false)]
        [ShowOnTagViewer(true)]
        [ShowOnDataWatcher(false)]
        bool IsBooleanAlarmTrueEnabled { get; set; }

        [ShowOnTagViewer(true)]
        [ShowOnMultiTagViewer(false)]
        [ShowOnDataWatcher(false)]
        bool IsBooleanAlarmFalseEnabled { get; set; }

        [ShowOnTagViewer(true)]
        [ShowOnMultiTagViewer(false)]
        [ShowOnDataWatcher(true)]
        ITagProperty AlarmActive { get; }

        void InitOptional(IAlarm alarm);
        void UpdatePropertiesAlarm(IAlarm alarm);
        void UpdateAlarmActive();
    }
}
