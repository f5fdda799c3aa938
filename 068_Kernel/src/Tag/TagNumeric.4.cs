/*
 * Continues the partial TagNumeric class with a private handler that takes an alarm and finds
 * which of the eight alarm fields tested here holds it. For the matching alarm, it passes each of
 * that alarm's current member values to the base class's RemoveProperty, each with a fixed numeric
 * id. Every alarm field has its own contiguous block of ids, and no two blocks share an id.
 */
namespace Kernel.Tag
{
    using Kernel.Alarm;

    /// <summary>
    /// Classe de tag analógica (valor em float).
    /// </summary>
    public abstract partial class TagNumeric : AbstractTag, ITagNumeric
    {
        /// <summary>
        /// Compares the argument with == against each alarm field in turn. The first match runs its
        /// block and the rest are skipped, so an alarm object held by two fields is handled only
        /// under the earlier one. An alarm that matches no field leaves the method without any
        /// call.
        /// </summary>
        private void AlarmChanged(IAlarm alarm)
        {
            if (alarm == this.RigFQPLy7M)
            {
                // Ids 12 to 22 belong to this alarm. Limit takes the lowest id, 12, even though it
                // is passed last, and IsEnabled through Group take 13 to 22 in the order written.
                base.RemoveProperty(13, this.RigFQPLy7M.IsEnabled);
                base.RemoveProperty(14, this.RigFQPLy7M.Message);
                base.RemoveProperty(15, this.RigFQPLy7M.Priority);
                base.RemoveProperty(0x10, this.RigFQPLy7M.AlarmState);
                base.RemoveProperty(0x11, this.RigFQPLy7M.LastAlarmState);
                base.RemoveProperty(0x12, this.RigFQPLy7M.Ack);
                base.RemoveProperty(0x13, this.RigFQPLy7M.StartTime);
                base.RemoveProperty(20, this.RigFQPLy7M.ReturnTime);
                base.RemoveProperty(0x15, this.RigFQPLy7M.AckTime);
                base.RemoveProperty(0x16, this.RigFQPLy7M.Group);
                base.RemoveProperty(12, this.RigFQPLy7M.Limit);
            }
            else if (alarm == this.D0EFkIOX1U)
            {
                // Same layout shifted by 11: ids 23 to 33, with Limit at 23, IsEnabled at 24 and
                // Group at 33.
                base.RemoveProperty(0x18, this.D0EFkIOX1U.IsEnabled);
                base.RemoveProperty(0x19, this.D0EFkIOX1U.Message);
                base.RemoveProperty(0x1a, this.D0EFkIOX1U.Priority);
                base.RemoveProperty(0x1b, this.D0EFkIOX1U.AlarmState);
                base.RemoveProperty(0x1c, this.D0EFkIOX1U.LastAlarmState);
                base.RemoveProperty(0x1d, this.D0EFkIOX1U.Ack);
                base.RemoveProperty(30, this.D0EFkIOX1U.StartTime);
                base.RemoveProperty(0x1f, this.D0EFkIOX1U.ReturnTime);
                base.RemoveProperty(0x20, this.D0EFkIOX1U.AckTime);
                base.RemoveProperty(0x21, this.D0EFkIOX1U.Group);
                base.RemoveProperty(0x17, this.D0EFkIOX1U.Limit);
            }
            else if (alarm == this.BSDFhh4p3q)
            {
                // Ids 34 to 44 keep the same offsets from Limit as the first block: StartTime is
                // at 41, ReturnTime at 42 and AckTime at 43. The calls here are not in id order,
                // so match each member by its literal id.
                base.RemoveProperty(0x23, this.BSDFhh4p3q.IsEnabled);
                base.RemoveProperty(0x24, this.BSDFhh4p3q.Message);
                base.RemoveProperty(0x25, this.BSDFhh4p3q.Priority);
                base.RemoveProperty(0x26, this.BSDFhh4p3q.AlarmState);
                base.RemoveProperty(0x27, this.BSDFhh4p3q.LastAlarmState);
                base.RemoveProperty(40, this.BSDFhh4p3q.Ack);
                base.RemoveProperty(0x2b, this.BSDFhh4p3q.AckTime);
                base.RemoveProperty(0x2a, this.BSDFhh4p3q.ReturnTime);
                base.RemoveProperty(0x2c, this.BSDFhh4p3q.Group);
                base.RemoveProperty(0x29, this.BSDFhh4p3q.StartTime);
                base.RemoveProperty(0x22, this.BSDFhh4p3q.Limit);
            }
            else if (alarm == this.TyEFoG7H8P)
            {
                // Ids 45 to 55 use the same member offsets again: Limit at 45, Ack at 51,
                // StartTime at 52, ReturnTime at 53, AckTime at 54 and Group at 55.
                base.RemoveProperty(0x2e, this.TyEFoG7H8P.IsEnabled);
                base.RemoveProperty(0x2f, this.TyEFoG7H8P.Message);
                base.RemoveProperty(0x30, this.TyEFoG7H8P.Priority);
                base.RemoveProperty(0x31, this.TyEFoG7H8P.AlarmState);
                base.RemoveProperty(50, this.TyEFoG7H8P.LastAlarmState);
                base.RemoveProperty(0x33, this.TyEFoG7H8P.Ack);
                base.RemoveProperty(0x36, this.TyEFoG7H8P.AckTime);
                base.RemoveProperty(0x35, this.TyEFoG7H8P.ReturnTime);
                base.RemoveProperty(0x37, this.TyEFoG7H8P.Group);
                base.RemoveProperty(0x34, this.TyEFoG7H8P.StartTime);
                base.RemoveProperty(0x2d, this.TyEFoG7H8P.Limit);
            }
            else if (alarm == this.ETvFp9G2ZH)
            {
                // This alarm passes no Limit. Its block, 56 to 68, starts with Variance at 56 and
                // TimeToLevelUp at 57, then the shared members from IsEnabled at 58.
                // PropLastValidValue sits at 64, between Ack at 63 and StartTime at 65.
                base.RemoveProperty(0x3a, this.ETvFp9G2ZH.IsEnabled);
                base.RemoveProperty(0x3b, this.ETvFp9G2ZH.Message);
                base.RemoveProperty(60, this.ETvFp9G2ZH.Priority);
                base.RemoveProperty(0x3d, this.ETvFp9G2ZH.AlarmState);
                base.RemoveProperty(0x3e, this.ETvFp9G2ZH.LastAlarmState);
                base.RemoveProperty(0x3f, this.ETvFp9G2ZH.Ack);
                base.RemoveProperty(0x43, this.ETvFp9G2ZH.AckTime);
                base.RemoveProperty(0x42, this.ETvFp9G2ZH.ReturnTime);
                base.RemoveProperty(0x44, this.ETvFp9G2ZH.Group);
                base.RemoveProperty(0x41, this.ETvFp9G2ZH.StartTime);
                base.RemoveProperty(0x40, this.ETvFp9G2ZH.PropLastValidValue);
                base.RemoveProperty(0x39, this.ETvFp9G2ZH.TimeToLevelUp);
                base.RemoveProperty(0x38, this.ETvFp9G2ZH.Variance);
            }
            else if (alarm == this.hiJFitZryM)
            {
                // Block 69 to 81: DeadBand at 69 and Time at 70 come before the shared members,
                // which start with IsEnabled at 71. Id 77 carries PropLastValidValue, placed after
                // Ack at 76.
                base.RemoveProperty(0x47, this.hiJFitZryM.IsEnabled);
                base.RemoveProperty(0x48, this.hiJFitZryM.Message);
                base.RemoveProperty(0x49, this.hiJFitZryM.Priority);
                base.RemoveProperty(0x4a, this.hiJFitZryM.AlarmState);
                base.RemoveProperty(0x4b, this.hiJFitZryM.LastAlarmState);
                base.RemoveProperty(0x4c, this.hiJFitZryM.Ack);
                base.RemoveProperty(80, this.hiJFitZryM.AckTime);
                base.RemoveProperty(0x4f, this.hiJFitZryM.ReturnTime);
                base.RemoveProperty(0x51, this.hiJFitZryM.Group);
                base.RemoveProperty(0x4e, this.hiJFitZryM.StartTime);
                base.RemoveProperty(70, this.hiJFitZryM.Time);
                base.RemoveProperty(0x4d, this.hiJFitZryM.PropLastValidValue);
                base.RemoveProperty(0x45, this.hiJFitZryM.DeadBand);
            }
            else if (alarm == this.pZsFNoxtEg)
            {
                // Block 82 to 93: Time alone comes before the shared members, at 82.
                // PropLastValidValue sits at 89, after Ack at 88, and Group closes the block at
                // 93.
                base.RemoveProperty(0x53, this.pZsFNoxtEg.IsEnabled);
                base.RemoveProperty(0x54, this.pZsFNoxtEg.Message);
                base.RemoveProperty(0x55, this.pZsFNoxtEg.Priority);
                base.RemoveProperty(0x56, this.pZsFNoxtEg.AlarmState);
                base.RemoveProperty(0x57, this.pZsFNoxtEg.LastAlarmState);
                base.RemoveProperty(0x58, this.pZsFNoxtEg.Ack);
                base.RemoveProperty(0x5c, this.pZsFNoxtEg.AckTime);
                base.RemoveProperty(0x5b, this.pZsFNoxtEg.ReturnTime);
                base.RemoveProperty(0x5d, this.pZsFNoxtEg.Group);
                base.RemoveProperty(90, this.pZsFNoxtEg.StartTime);
                base.RemoveProperty(0x59, this.pZsFNoxtEg.PropLastValidValue);
                base.RemoveProperty(0x52, this.pZsFNoxtEg.Time);
            }
            else if (alarm == this.h0nFcaT3ER)
            {
                // No alarm in this method passes ids 94 to 116. This block uses 117 to 127 and is
                // the only one that passes the alarm's Name, at 117; it passes no Limit.
                base.RemoveProperty(0x76, this.h0nFcaT3ER.IsEnabled);
                base.RemoveProperty(0x75, this.h0nFcaT3ER.Name);
                base.RemoveProperty(0x77, this.h0nFcaT3ER.Message);
                base.RemoveProperty(120, this.h0nFcaT3ER.Priority);
                base.RemoveProperty(0x79, this.h0nFcaT3ER.AlarmState);
                base.RemoveProperty(0x7a, this.h0nFcaT3ER.LastAlarmState);
                base.RemoveProperty(0x7b, this.h0nFcaT3ER.Ack);
                base.RemoveProperty(0x7e, this.h0nFcaT3ER.AckTime);
                base.RemoveProperty(0x7d, this.h0nFcaT3ER.ReturnTime);
                base.RemoveProperty(0x7f, this.h0nFcaT3ER.Group);
                base.RemoveProperty(0x7c, this.h0nFcaT3ER.StartTime);
            }
        }
    }
}
