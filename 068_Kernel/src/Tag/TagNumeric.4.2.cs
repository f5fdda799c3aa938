using ServiceCommonTypes;
using System;
using Kernel.Alarm;

namespace Kernel.Tag
{
    public abstract partial class TagNumeric : AbstractTag, ITagNumeric, ITag, ICloneable, ITypeString, IDisposable, IReferencedObject,
        ITagComm
    {
        /// <summary>
        /// Removes the property ids tied to alarm c, which must be one of this point's own eight
        /// alarm fields. Each field owns a fixed, contiguous block of ids, and each block begins
        /// where the previous one ends (12-22, 23-33, 34-44, 45-55, 56-68, 69-81, 82-93, 117-127).
        /// Moving or adding an id means keeping these blocks from overlapping.
        /// </summary>
        private void RemoveAlarmProperties(IAlarm c)
        {
            // IAlarm is an interface, so == here compares references. The branch is chosen by
            // which field holds the same instance, not by equal alarm contents.
            if (c == YamluSUcVI)
            {
                // The four limit-style blocks use the same eleven-member layout in the same order.
                // Each block starts 11 ids after the one before, for example 12, 23, 34 and 45.
                RemoveProperty(12, YamluSUcVI.Limit);
                RemoveProperty(13, YamluSUcVI.IsEnabled);
                RemoveProperty(14, YamluSUcVI.Message);
                RemoveProperty(15, YamluSUcVI.Priority);
                RemoveProperty(16, YamluSUcVI.AlarmState);
                RemoveProperty(17, YamluSUcVI.LastAlarmState);
                RemoveProperty(18, YamluSUcVI.Ack);
                RemoveProperty(19, YamluSUcVI.StartTime);
                RemoveProperty(20, YamluSUcVI.ReturnTime);
                RemoveProperty(21, YamluSUcVI.AckTime);
                RemoveProperty(22, YamluSUcVI.Group);
            }
            else if (c == gkGlldI0nj)
            {
                RemoveProperty(23, gkGlldI0nj.Limit);
                RemoveProperty(24, gkGlldI0nj.IsEnabled);
                RemoveProperty(25, gkGlldI0nj.Message);
                RemoveProperty(26, gkGlldI0nj.Priority);
                RemoveProperty(27, gkGlldI0nj.AlarmState);
                RemoveProperty(28, gkGlldI0nj.LastAlarmState);
                RemoveProperty(29, gkGlldI0nj.Ack);
                RemoveProperty(30, gkGlldI0nj.StartTime);
                RemoveProperty(31, gkGlldI0nj.ReturnTime);
                RemoveProperty(32, gkGlldI0nj.AckTime);
                RemoveProperty(33, gkGlldI0nj.Group);
            }
            else if (c == aHVlB8lLoi)
            {
                RemoveProperty(34, aHVlB8lLoi.Limit);
                RemoveProperty(35, aHVlB8lLoi.IsEnabled);
                RemoveProperty(36, aHVlB8lLoi.Message);
                RemoveProperty(37, aHVlB8lLoi.Priority);
                RemoveProperty(38, aHVlB8lLoi.AlarmState);
                RemoveProperty(39, aHVlB8lLoi.LastAlarmState);
                RemoveProperty(40, aHVlB8lLoi.Ack);
                RemoveProperty(41, aHVlB8lLoi.StartTime);
                RemoveProperty(42, aHVlB8lLoi.ReturnTime);
                RemoveProperty(43, aHVlB8lLoi.AckTime);
                RemoveProperty(44, aHVlB8lLoi.Group);
            }
            else if (c == M7alOmMo9M)
            {
                RemoveProperty(45, M7alOmMo9M.Limit);
                RemoveProperty(46, M7alOmMo9M.IsEnabled);
                RemoveProperty(47, M7alOmMo9M.Message);
                RemoveProperty(48, M7alOmMo9M.Priority);
                RemoveProperty(49, M7alOmMo9M.AlarmState);
                RemoveProperty(50, M7alOmMo9M.LastAlarmState);
                RemoveProperty(51, M7alOmMo9M.Ack);
                RemoveProperty(52, M7alOmMo9M.StartTime);
                RemoveProperty(53, M7alOmMo9M.ReturnTime);
                RemoveProperty(54, M7alOmMo9M.AckTime);
                RemoveProperty(55, M7alOmMo9M.Group);
            }
            else if (c == AHAld1s9kD)
            {
                // This block holds thirteen ids, 56 to 68, because it adds Variance, TimeToLevelUp
                // and PropLastValidValue and has no Limit.
                RemoveProperty(56, AHAld1s9kD.Variance);
                RemoveProperty(57, AHAld1s9kD.TimeToLevelUp);
                RemoveProperty(58, AHAld1s9kD.IsEnabled);
                RemoveProperty(59, AHAld1s9kD.Message);
                RemoveProperty(60, AHAld1s9kD.Priority);
                RemoveProperty(61, AHAld1s9kD.AlarmState);
                RemoveProperty(62, AHAld1s9kD.LastAlarmState);
                RemoveProperty(63, AHAld1s9kD.Ack);
                RemoveProperty(64, AHAld1s9kD.PropLastValidValue);
                RemoveProperty(65, AHAld1s9kD.StartTime);
                RemoveProperty(66, AHAld1s9kD.ReturnTime);
                RemoveProperty(67, AHAld1s9kD.AckTime);
                RemoveProperty(68, AHAld1s9kD.Group);
            }
            else if (c == dUslFjmOPQ)
            {
                // This block removes id 70 before id 69, the only block whose ids are not in
                // ascending order. No other line here depends on that order.
                RemoveProperty(70, dUslFjmOPQ.Time);
                RemoveProperty(69, dUslFjmOPQ.DeadBand);
                RemoveProperty(71, dUslFjmOPQ.IsEnabled);
                RemoveProperty(72, dUslFjmOPQ.Message);
                RemoveProperty(73, dUslFjmOPQ.Priority);
                RemoveProperty(74, dUslFjmOPQ.AlarmState);
                RemoveProperty(75, dUslFjmOPQ.LastAlarmState);
                RemoveProperty(76, dUslFjmOPQ.Ack);
                RemoveProperty(77, dUslFjmOPQ.PropLastValidValue);
                RemoveProperty(78, dUslFjmOPQ.StartTime);
                RemoveProperty(79, dUslFjmOPQ.ReturnTime);
                RemoveProperty(80, dUslFjmOPQ.AckTime);
                RemoveProperty(81, dUslFjmOPQ.Group);
            }
            else if (c == XFMl4atGVx)
            {
                // This block holds twelve ids, 82 to 93: Time and PropLastValidValue are added and
                // there is no Limit.
                RemoveProperty(82, XFMl4atGVx.Time);
                RemoveProperty(83, XFMl4atGVx.IsEnabled);
                RemoveProperty(84, XFMl4atGVx.Message);
                RemoveProperty(85, XFMl4atGVx.Priority);
                RemoveProperty(86, XFMl4atGVx.AlarmState);
                RemoveProperty(87, XFMl4atGVx.LastAlarmState);
                RemoveProperty(88, XFMl4atGVx.Ack);
                RemoveProperty(89, XFMl4atGVx.PropLastValidValue);
                RemoveProperty(90, XFMl4atGVx.StartTime);
                RemoveProperty(91, XFMl4atGVx.ReturnTime);
                RemoveProperty(92, XFMl4atGVx.AckTime);
                RemoveProperty(93, XFMl4atGVx.Group);
            }
            else
            {
                // An alarm that matches none of the eight fields is ignored, so passing null or an
                // alarm from another point leaves the point unchanged.
                if (c != H0ZlVcss5O)
                    return;
                // This block's ids jump from 93 to 117. Ids 94 to 116 are never removed by this
                // method, so they stay on the point when any alarm goes.
                RemoveProperty(117, H0ZlVcss5O.Name);
                RemoveProperty(118, H0ZlVcss5O.IsEnabled);
                RemoveProperty(119, H0ZlVcss5O.Message);
                RemoveProperty(120, H0ZlVcss5O.Priority);
                RemoveProperty(121, H0ZlVcss5O.AlarmState);
                RemoveProperty(122, H0ZlVcss5O.LastAlarmState);
                RemoveProperty(123, H0ZlVcss5O.Ack);
                RemoveProperty(124, H0ZlVcss5O.StartTime);
                RemoveProperty(125, H0ZlVcss5O.ReturnTime);
                RemoveProperty(126, H0ZlVcss5O.AckTime);
                RemoveProperty(127, H0ZlVcss5O.Group);
            }
        }
    }
}
