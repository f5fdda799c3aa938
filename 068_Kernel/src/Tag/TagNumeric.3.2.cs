/*
 * Registers the properties of up to eight alarm objects held by a numeric tag, each under its own
 * byte id, and then lets each enabled alarm run its own initProperties against the tag.
 * InitOptional is the single entry point: called with null it handles every alarm field that is
 * set, and called with one alarm it handles only the field that equals it. Each field has its own
 * guarded block, so the blocks do not depend on each other, and their order only fixes the order
 * of the AddProperty calls. The class attributes make TagNumeric the serialized base for its two
 * numeric subtypes.
 */
using System.Runtime.Serialization;
using ProtoBuf;


namespace Kernel.Tag
{
    [DataContract(Name = "TagNumeric", Namespace = "Kernel.Tag")]
    [ProtoInclude(1007, typeof(TagUSInteger))]
    [ProtoInclude(1008, typeof(TagFloat))]


    public abstract partial class TagNumeric : AbstractTag, ITagNumeric
    {
        /// <summary>
        /// A null alarm means all alarm fields. An alarm that matches none of the fields makes the
        /// call add nothing. For example, passing the object held in gkGlldI0nj registers only ids
        /// 23 to 33.
        /// </summary>
        public void InitOptional(Kernel.Alarm.IAlarm alarm)
        {
            // The null check on the field comes first, so an unset field is skipped even when
            // alarm is null. Without it, the member reads below would throw
            // NullReferenceException.
            if (YamluSUcVI != null && (YamluSUcVI == alarm || alarm == null))
            {
                // This block owns ids 12 to 22. Each block takes its own contiguous run, so a
                // renumbered run must not overlap another block's ids.
                AddProperty((byte)12, YamluSUcVI.Limit);
                AddProperty((byte)13, YamluSUcVI.IsEnabled);
                AddProperty((byte)14, YamluSUcVI.Message);
                AddProperty((byte)15, YamluSUcVI.Priority);
                AddProperty((byte)16, YamluSUcVI.AlarmState);
                AddProperty((byte)17, YamluSUcVI.LastAlarmState);
                AddProperty((byte)18, YamluSUcVI.Ack);
                AddProperty((byte)19, YamluSUcVI.StartTime);
                AddProperty((byte)20, YamluSUcVI.ReturnTime);
                AddProperty((byte)21, YamluSUcVI.AckTime);
                AddProperty((byte)22, YamluSUcVI.Group);
                // initProperties is called only when the alarm is enabled, and only after all of
                // its properties have been added to the tag.
                if (YamluSUcVI.IsEnabled.ValueBool)
                    YamluSUcVI.initProperties(this);
            }

            // Same pattern as the first block, with ids 23 to 33.
            if (gkGlldI0nj != null && (gkGlldI0nj == alarm || alarm == null))
            {
                AddProperty((byte)23, gkGlldI0nj.Limit);
                AddProperty((byte)24, gkGlldI0nj.IsEnabled);
                AddProperty((byte)25, gkGlldI0nj.Message);
                AddProperty((byte)26, gkGlldI0nj.Priority);
                AddProperty((byte)27, gkGlldI0nj.AlarmState);
                AddProperty((byte)28, gkGlldI0nj.LastAlarmState);
                AddProperty((byte)29, gkGlldI0nj.Ack);
                AddProperty((byte)30, gkGlldI0nj.StartTime);
                AddProperty((byte)31, gkGlldI0nj.ReturnTime);
                AddProperty((byte)32, gkGlldI0nj.AckTime);
                AddProperty((byte)33, gkGlldI0nj.Group);
                if (gkGlldI0nj.IsEnabled.ValueBool)
                    gkGlldI0nj.initProperties(this);
            }

            // Same pattern again, with ids 34 to 44.
            if (aHVlB8lLoi != null && (aHVlB8lLoi == alarm || alarm == null))
            {
                AddProperty((byte)34, aHVlB8lLoi.Limit);
                AddProperty((byte)35, aHVlB8lLoi.IsEnabled);
                AddProperty((byte)36, aHVlB8lLoi.Message);
                AddProperty((byte)37, aHVlB8lLoi.Priority);
                AddProperty((byte)38, aHVlB8lLoi.AlarmState);
                AddProperty((byte)39, aHVlB8lLoi.LastAlarmState);
                AddProperty((byte)40, aHVlB8lLoi.Ack);
                AddProperty((byte)41, aHVlB8lLoi.StartTime);
                AddProperty((byte)42, aHVlB8lLoi.ReturnTime);
                AddProperty((byte)43, aHVlB8lLoi.AckTime);
                AddProperty((byte)44, aHVlB8lLoi.Group);
                if (aHVlB8lLoi.IsEnabled.ValueBool)
                    aHVlB8lLoi.initProperties(this);
            }

            // Same pattern again, with ids 45 to 55. This is the last of the four blocks that
            // register Limit.
            if (M7alOmMo9M != null && (M7alOmMo9M == alarm || alarm == null))
            {
                AddProperty((byte)45, M7alOmMo9M.Limit);
                AddProperty((byte)46, M7alOmMo9M.IsEnabled);
                AddProperty((byte)47, M7alOmMo9M.Message);
                AddProperty((byte)48, M7alOmMo9M.Priority);
                AddProperty((byte)49, M7alOmMo9M.AlarmState);
                AddProperty((byte)50, M7alOmMo9M.LastAlarmState);
                AddProperty((byte)51, M7alOmMo9M.Ack);
                AddProperty((byte)52, M7alOmMo9M.StartTime);
                AddProperty((byte)53, M7alOmMo9M.ReturnTime);
                AddProperty((byte)54, M7alOmMo9M.AckTime);
                AddProperty((byte)55, M7alOmMo9M.Group);
                if (M7alOmMo9M.IsEnabled.ValueBool)
                    M7alOmMo9M.initProperties(this);
            }

            // Thirteen ids, 56 to 68. Variance and TimeToLevelUp take the place of Limit, and
            // PropLastValidValue is added.
            if (AHAld1s9kD != null && (AHAld1s9kD == alarm || alarm == null))
            {
                AddProperty((byte)56, AHAld1s9kD.Variance);
                AddProperty((byte)57, AHAld1s9kD.TimeToLevelUp);
                AddProperty((byte)58, AHAld1s9kD.IsEnabled);
                AddProperty((byte)59, AHAld1s9kD.Message);
                AddProperty((byte)60, AHAld1s9kD.Priority);
                AddProperty((byte)61, AHAld1s9kD.AlarmState);
                AddProperty((byte)62, AHAld1s9kD.LastAlarmState);
                AddProperty((byte)63, AHAld1s9kD.Ack);
                AddProperty((byte)64, AHAld1s9kD.PropLastValidValue);
                AddProperty((byte)65, AHAld1s9kD.StartTime);
                AddProperty((byte)66, AHAld1s9kD.ReturnTime);
                AddProperty((byte)67, AHAld1s9kD.AckTime);
                AddProperty((byte)68, AHAld1s9kD.Group);
                if (AHAld1s9kD.IsEnabled.ValueBool)
                    AHAld1s9kD.initProperties(this);
            }

            // Thirteen ids, 69 to 81. DeadBand and Time take the place of Limit, and
            // PropLastValidValue is added.
            if (dUslFjmOPQ != null && (dUslFjmOPQ == alarm || alarm == null))
            {
                AddProperty((byte)69, dUslFjmOPQ.DeadBand);
                AddProperty((byte)70, dUslFjmOPQ.Time);
                AddProperty((byte)71, dUslFjmOPQ.IsEnabled);
                AddProperty((byte)72, dUslFjmOPQ.Message);
                AddProperty((byte)73, dUslFjmOPQ.Priority);
                AddProperty((byte)74, dUslFjmOPQ.AlarmState);
                AddProperty((byte)75, dUslFjmOPQ.LastAlarmState);
                AddProperty((byte)76, dUslFjmOPQ.Ack);
                AddProperty((byte)77, dUslFjmOPQ.PropLastValidValue);
                AddProperty((byte)78, dUslFjmOPQ.StartTime);
                AddProperty((byte)79, dUslFjmOPQ.ReturnTime);
                AddProperty((byte)80, dUslFjmOPQ.AckTime);
                AddProperty((byte)81, dUslFjmOPQ.Group);
                if (dUslFjmOPQ.IsEnabled.ValueBool)
                    dUslFjmOPQ.initProperties(this);
            }

            // Twelve ids, 82 to 93. Time takes the place of Limit, and PropLastValidValue is
            // added.
            if (XFMl4atGVx != null && (XFMl4atGVx == alarm || alarm == null))
            {
                AddProperty((byte)82, XFMl4atGVx.Time);
                AddProperty((byte)83, XFMl4atGVx.IsEnabled);
                AddProperty((byte)84, XFMl4atGVx.Message);
                AddProperty((byte)85, XFMl4atGVx.Priority);
                AddProperty((byte)86, XFMl4atGVx.AlarmState);
                AddProperty((byte)87, XFMl4atGVx.LastAlarmState);
                AddProperty((byte)88, XFMl4atGVx.Ack);
                AddProperty((byte)89, XFMl4atGVx.PropLastValidValue);
                AddProperty((byte)90, XFMl4atGVx.StartTime);
                AddProperty((byte)91, XFMl4atGVx.ReturnTime);
                AddProperty((byte)92, XFMl4atGVx.AckTime);
                AddProperty((byte)93, XFMl4atGVx.Group);
                if (XFMl4atGVx.IsEnabled.ValueBool)
                    XFMl4atGVx.initProperties(this);
            }

            // This block uses ids 117 to 127 and registers Name where the first four blocks
            // register Limit.
            if (H0ZlVcss5O != null && (H0ZlVcss5O == alarm || alarm == null))
            {
                AddProperty((byte)117, H0ZlVcss5O.Name);
                AddProperty((byte)118, H0ZlVcss5O.IsEnabled);
                AddProperty((byte)119, H0ZlVcss5O.Message);
                AddProperty((byte)120, H0ZlVcss5O.Priority);
                AddProperty((byte)121, H0ZlVcss5O.AlarmState);
                AddProperty((byte)122, H0ZlVcss5O.LastAlarmState);
                AddProperty((byte)123, H0ZlVcss5O.Ack);
                AddProperty((byte)124, H0ZlVcss5O.StartTime);
                AddProperty((byte)125, H0ZlVcss5O.ReturnTime);
                AddProperty((byte)126, H0ZlVcss5O.AckTime);
                AddProperty((byte)127, H0ZlVcss5O.Group);
                // As in every block, IsEnabled.ValueBool is read at call time. An alarm enabled
                // after this call is initialized only by a later call that passes that alarm or
                // null.
                if (H0ZlVcss5O.IsEnabled.ValueBool)
                    H0ZlVcss5O.initProperties(this);
            }
        }
    }
}
