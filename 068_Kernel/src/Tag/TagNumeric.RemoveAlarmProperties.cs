/*
 * Detaches one alarm's properties from a numeric point. It first finds which of the point's eight
 * alarm fields the alarm equals, then calls RemoveProperty once for each member of that alarm,
 * each with a fixed numeric id. The fields are tested in a fixed order, so the first field that
 * compares equal decides which block of ids is removed, and no other block is touched. An alarm
 * equal to none of the fields leaves the point unchanged.
 */
using ServiceCommonTypes;
using System;
using Kernel.Alarm;

namespace Kernel.Tag
{
    public abstract partial class TagNumeric : AbstractTag, ITagNumeric, ITag, ICloneable, ITypeString, IDisposable, IReferencedObject,
        ITagComm
    {
        /// <summary>
        /// Removes the property ids tied to the alarm, which must be one of this point's own eight
        /// alarm fields. Each field owns a fixed, contiguous block of ids, and each block begins
        /// where the previous one ends (12-22, 23-33, 34-44, 45-55, 56-68, 69-81, 82-93, 117-127).
        /// Moving or adding an id means keeping these blocks from overlapping.
        /// </summary>
        private void RemoveAlarmProperties(IAlarm alarm)
        {
            // The four limit alarms share an eleven-member layout: Limit, the enable flag,
            // message, priority, current and last state, acknowledgement, the three timestamps and
            // Group. For LoLo these take ids 12 through 22 in that order.
            if (alarm == _limitAlarmLoLo)
            {
                // Each call passes the id together with the member object it stands for, so when
                // editing a line, keep the id and the member matched.
                RemoveProperty(12, _limitAlarmLoLo.Limit);
                RemoveProperty(13, _limitAlarmLoLo.IsEnabled);
                RemoveProperty(14, _limitAlarmLoLo.Message);
                RemoveProperty(15, _limitAlarmLoLo.Priority);
                RemoveProperty(16, _limitAlarmLoLo.AlarmState);
                RemoveProperty(17, _limitAlarmLoLo.LastAlarmState);
                RemoveProperty(18, _limitAlarmLoLo.Ack);
                RemoveProperty(19, _limitAlarmLoLo.StartTime);
                RemoveProperty(20, _limitAlarmLoLo.ReturnTime);
                RemoveProperty(21, _limitAlarmLoLo.AckTime);
                RemoveProperty(22, _limitAlarmLoLo.Group);
            }
            else if (alarm == _limitAlarmLo)
            {
                // Same eleven-member layout as LoLo, shifted up by eleven: Limit of the Lo alarm
                // gets 23 and Group gets 33.
                RemoveProperty(23, _limitAlarmLo.Limit);
                RemoveProperty(24, _limitAlarmLo.IsEnabled);
                RemoveProperty(25, _limitAlarmLo.Message);
                RemoveProperty(26, _limitAlarmLo.Priority);
                RemoveProperty(27, _limitAlarmLo.AlarmState);
                RemoveProperty(28, _limitAlarmLo.LastAlarmState);
                RemoveProperty(29, _limitAlarmLo.Ack);
                RemoveProperty(30, _limitAlarmLo.StartTime);
                RemoveProperty(31, _limitAlarmLo.ReturnTime);
                RemoveProperty(32, _limitAlarmLo.AckTime);
                RemoveProperty(33, _limitAlarmLo.Group);
            }
            else if (alarm == _limitAlarmHi)
            {
                // Hi starts at 34 because the Lo block ends at 33. Adding ten for the remaining
                // members gives 44 for Group.
                RemoveProperty(34, _limitAlarmHi.Limit);
                RemoveProperty(35, _limitAlarmHi.IsEnabled);
                RemoveProperty(36, _limitAlarmHi.Message);
                RemoveProperty(37, _limitAlarmHi.Priority);
                RemoveProperty(38, _limitAlarmHi.AlarmState);
                RemoveProperty(39, _limitAlarmHi.LastAlarmState);
                RemoveProperty(40, _limitAlarmHi.Ack);
                RemoveProperty(41, _limitAlarmHi.StartTime);
                RemoveProperty(42, _limitAlarmHi.ReturnTime);
                RemoveProperty(43, _limitAlarmHi.AckTime);
                RemoveProperty(44, _limitAlarmHi.Group);
            }
            else if (alarm == _limitAlarmHiHi)
            {
                // HiHi is the last limit block, running 45 to 55, so the next free id is 56.
                RemoveProperty(45, _limitAlarmHiHi.Limit);
                RemoveProperty(46, _limitAlarmHiHi.IsEnabled);
                RemoveProperty(47, _limitAlarmHiHi.Message);
                RemoveProperty(48, _limitAlarmHiHi.Priority);
                RemoveProperty(49, _limitAlarmHiHi.AlarmState);
                RemoveProperty(50, _limitAlarmHiHi.LastAlarmState);
                RemoveProperty(51, _limitAlarmHiHi.Ack);
                RemoveProperty(52, _limitAlarmHiHi.StartTime);
                RemoveProperty(53, _limitAlarmHiHi.ReturnTime);
                RemoveProperty(54, _limitAlarmHiHi.AckTime);
                RemoveProperty(55, _limitAlarmHiHi.Group);
            }
            else if (alarm == _deviationAlarm)
            {
                // Deviation has Variance and TimeToLevelUp where the limit alarms have Limit, and
                // adds PropLastValidValue between Ack and StartTime. That makes its block thirteen
                // ids long: 56 plus twelve gives 68 for Group.
                RemoveProperty(56, _deviationAlarm.Variance);
                RemoveProperty(57, _deviationAlarm.TimeToLevelUp);
                RemoveProperty(58, _deviationAlarm.IsEnabled);
                RemoveProperty(59, _deviationAlarm.Message);
                RemoveProperty(60, _deviationAlarm.Priority);
                RemoveProperty(61, _deviationAlarm.AlarmState);
                RemoveProperty(62, _deviationAlarm.LastAlarmState);
                RemoveProperty(63, _deviationAlarm.Ack);
                RemoveProperty(64, _deviationAlarm.PropLastValidValue);
                RemoveProperty(65, _deviationAlarm.StartTime);
                RemoveProperty(66, _deviationAlarm.ReturnTime);
                RemoveProperty(67, _deviationAlarm.AckTime);
                RemoveProperty(68, _deviationAlarm.Group);
            }
            else if (alarm == _freezeAlarm)
            {
                // These calls are not in id order: DeadBand owns 69 and Time owns 70. What counts
                // is that each id stays paired with its member, not the order of the calls.
                RemoveProperty(70, _freezeAlarm.Time);
                RemoveProperty(69, _freezeAlarm.DeadBand);
                RemoveProperty(71, _freezeAlarm.IsEnabled);
                RemoveProperty(72, _freezeAlarm.Message);
                RemoveProperty(73, _freezeAlarm.Priority);
                RemoveProperty(74, _freezeAlarm.AlarmState);
                RemoveProperty(75, _freezeAlarm.LastAlarmState);
                RemoveProperty(76, _freezeAlarm.Ack);
                // Like the deviation alarm, freeze keeps PropLastValidValue after Ack, which with
                // its two settings gives thirteen ids, 69 through 81.
                RemoveProperty(77, _freezeAlarm.PropLastValidValue);
                RemoveProperty(78, _freezeAlarm.StartTime);
                RemoveProperty(79, _freezeAlarm.ReturnTime);
                RemoveProperty(80, _freezeAlarm.AckTime);
                RemoveProperty(81, _freezeAlarm.Group);
            }
            else if (alarm == _watchDogAlarm)
            {
                // Watchdog has a single Time setting plus PropLastValidValue, which gives twelve
                // ids, from 82 through 93.
                RemoveProperty(82, _watchDogAlarm.Time);
                RemoveProperty(83, _watchDogAlarm.IsEnabled);
                RemoveProperty(84, _watchDogAlarm.Message);
                RemoveProperty(85, _watchDogAlarm.Priority);
                RemoveProperty(86, _watchDogAlarm.AlarmState);
                RemoveProperty(87, _watchDogAlarm.LastAlarmState);
                RemoveProperty(88, _watchDogAlarm.Ack);
                RemoveProperty(89, _watchDogAlarm.PropLastValidValue);
                RemoveProperty(90, _watchDogAlarm.StartTime);
                RemoveProperty(91, _watchDogAlarm.ReturnTime);
                RemoveProperty(92, _watchDogAlarm.AckTime);
                RemoveProperty(93, _watchDogAlarm.Group);
            }
            else
            {
                // Reached only when no earlier field matched. If the alarm is not the enumeration
                // alarm either, nothing is removed and the method returns.
                if (alarm != _enumerationAlarm)
                    return;
                // The enumeration block starts at 117 rather than right after 93, so ids 94
                // through 116 are not used by this method. Name takes the first slot, where the
                // limit alarms have Limit.
                RemoveProperty(117, _enumerationAlarm.Name);
                RemoveProperty(118, _enumerationAlarm.IsEnabled);
                RemoveProperty(119, _enumerationAlarm.Message);
                RemoveProperty(120, _enumerationAlarm.Priority);
                RemoveProperty(121, _enumerationAlarm.AlarmState);
                RemoveProperty(122, _enumerationAlarm.LastAlarmState);
                RemoveProperty(123, _enumerationAlarm.Ack);
                RemoveProperty(124, _enumerationAlarm.StartTime);
                RemoveProperty(125, _enumerationAlarm.ReturnTime);
                RemoveProperty(126, _enumerationAlarm.AckTime);
                RemoveProperty(127, _enumerationAlarm.Group);
            }
        }
    }
}
