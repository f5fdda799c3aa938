/*
 * Copies the fields of a numeric tag's eight alarm members (four limit alarms plus deviation,
 * freeze, watchdog and enumeration) into the tag's property slots, and runs those alarms' checks.
 * UpdatePropertiesAlarm passes each field to UpdateProperty together with an eFieldPropId entry
 * cast to int. It does this either for every alarm or only for the one passed in. CheckValueAlarm
 * overrides the base tag's hook: it calls Check on each alarm whose own flag is set, but only
 * while the tag-wide flag is set, and then calls UpdateAlarmActive once. The ProtoInclude numbers
 * 1007 and 1008 mark TagUInt and TagFloat as subtypes in protobuf-net data, so changing them
 * breaks reading data written with the old numbers.
 */
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

using Kernel.Alarm;

namespace Kernel.Tag;

/// <include file="Documentation/Kernel/Tag/TagNumeric.xml" path='Kernel/Tag/TagNumeric/Class[@name="TagNumeric"]/ClassDescription/*'/> 
[DataContract(Name = "TagNumeric", Namespace = "Kernel.Tag")]
[ProtoBuf.ProtoInclude(1007, typeof(TagUInt))]
[ProtoBuf.ProtoInclude(1008, typeof(TagFloat))]
public abstract partial class TagNumeric : AbstractTag, ITagNumeric
{

    #region Public Methods

    /// <include file="Documentation/Kernel/Tag/TagNumeric.xml" path='Kernel/Tag/TagNumeric/Method[@name="UpdatePropertiesAlarm"]/*'/>
    public void UpdatePropertiesAlarm(IAlarm? alarm)
    {
        // A null argument means "refresh everything". The branch below makes one UpdateProperty
        // call per field across all eight alarms, 86 calls in all, in the same per-alarm order as
        // the single-alarm branches further down. A new field added to any alarm must be added
        // both here and in that alarm's own branch, or the two paths will publish different sets
        // of values.
        if (alarm is null)
        {
            // Each alarm's fields pair one-to-one with eFieldPropId entries that carry the alarm's
            // name as a prefix. Passing the wrong enum member would write this value into another
            // field's slot without any error, because both arguments are plain values and the id
            // is only an int after the cast.
            UpdateProperty(LimitAlarmLoLo.Limit, (int)eFieldPropId.LimitAlarmLoLoLimit);
            UpdateProperty(LimitAlarmLoLo.Message, (int)eFieldPropId.LimitAlarmLoLoMessage);
            UpdateProperty(LimitAlarmLoLo.Ack, (int)eFieldPropId.LimitAlarmLoLoAck);
            UpdateProperty(LimitAlarmLoLo.AlarmState, (int)eFieldPropId.LimitAlarmLoLoAlarmState);
            UpdateProperty(LimitAlarmLoLo.LastAlarmState, (int)eFieldPropId.LimitAlarmLoLoLastAlarmStatus);
            UpdateProperty(LimitAlarmLoLo.ReturnTime, (int)eFieldPropId.LimitAlarmLoLoReturnTime);
            UpdateProperty(LimitAlarmLoLo.AckTime, (int)eFieldPropId.LimitAlarmLoLoAckTime);
            UpdateProperty(LimitAlarmLoLo.StartTime, (int)eFieldPropId.LimitAlarmLoLoStartTime);
            UpdateProperty(LimitAlarmLoLo.Priority, (int)eFieldPropId.LimitAlarmLoLoPriority);
            UpdateProperty(LimitAlarmLoLo.Group, (int)eFieldPropId.LimitAlarmLoLoGroup);
            // The low-limit group lists AckTime before ReturnTime, while the other limit groups
            // list ReturnTime first. Each call names its own id, so the order does not change
            // which slot a value lands in.
            UpdateProperty(LimitAlarmLo.Limit, (int)eFieldPropId.LimitAlarmLoLimit);
            UpdateProperty(LimitAlarmLo.Message, (int)eFieldPropId.LimitAlarmLoMessage);
            UpdateProperty(LimitAlarmLo.Ack, (int)eFieldPropId.LimitAlarmLoAck);
            UpdateProperty(LimitAlarmLo.AlarmState, (int)eFieldPropId.LimitAlarmLoAlarmState);
            UpdateProperty(LimitAlarmLo.LastAlarmState, (int)eFieldPropId.LimitAlarmLoLastAlarmStatus);
            UpdateProperty(LimitAlarmLo.AckTime, (int)eFieldPropId.LimitAlarmLoAckTime);
            UpdateProperty(LimitAlarmLo.ReturnTime, (int)eFieldPropId.LimitAlarmLoReturnTime);
            UpdateProperty(LimitAlarmLo.StartTime, (int)eFieldPropId.LimitAlarmLoStartTime);
            UpdateProperty(LimitAlarmLo.Priority, (int)eFieldPropId.LimitAlarmLoPriority);
            UpdateProperty(LimitAlarmLo.Group, (int)eFieldPropId.LimitAlarmLoGroup);
            // The high-high and high groups mirror the two low groups: Limit, Message, Ack, the
            // current and last states, three timestamps, Priority and Group, ten calls each.
            UpdateProperty(LimitAlarmHiHi.Limit, (int)eFieldPropId.LimitAlarmHiHiLimit);
            UpdateProperty(LimitAlarmHiHi.Message, (int)eFieldPropId.LimitAlarmHiHiMessage);
            UpdateProperty(LimitAlarmHiHi.Ack, (int)eFieldPropId.LimitAlarmHiHiAck);
            UpdateProperty(LimitAlarmHiHi.AlarmState, (int)eFieldPropId.LimitAlarmHiHiAlarmState);
            UpdateProperty(LimitAlarmHiHi.LastAlarmState, (int)eFieldPropId.LimitAlarmHiHiLastAlarmStatus);
            UpdateProperty(LimitAlarmHiHi.ReturnTime, (int)eFieldPropId.LimitAlarmHiHiReturnTime);
            UpdateProperty(LimitAlarmHiHi.AckTime, (int)eFieldPropId.LimitAlarmHiHiAckTime);
            UpdateProperty(LimitAlarmHiHi.StartTime, (int)eFieldPropId.LimitAlarmHiHiStartTime);
            UpdateProperty(LimitAlarmHiHi.Priority, (int)eFieldPropId.LimitAlarmHiHiPriority);
            UpdateProperty(LimitAlarmHiHi.Group, (int)eFieldPropId.LimitAlarmHiHiGroup);
            UpdateProperty(LimitAlarmHi.Limit, (int)eFieldPropId.LimitAlarmHiLimit);
            UpdateProperty(LimitAlarmHi.Message, (int)eFieldPropId.LimitAlarmHiMessage);
            UpdateProperty(LimitAlarmHi.Ack, (int)eFieldPropId.LimitAlarmHiAck);
            UpdateProperty(LimitAlarmHi.AlarmState, (int)eFieldPropId.LimitAlarmHiAlarmState);
            UpdateProperty(LimitAlarmHi.LastAlarmState, (int)eFieldPropId.LimitAlarmHiLastAlarmStatus);
            UpdateProperty(LimitAlarmHi.ReturnTime, (int)eFieldPropId.LimitAlarmHiReturnTime);
            UpdateProperty(LimitAlarmHi.AckTime, (int)eFieldPropId.LimitAlarmHiAckTime);
            UpdateProperty(LimitAlarmHi.StartTime, (int)eFieldPropId.LimitAlarmHiStartTime);
            UpdateProperty(LimitAlarmHi.Priority, (int)eFieldPropId.LimitAlarmHiPriority);
            UpdateProperty(LimitAlarmHi.Group, (int)eFieldPropId.LimitAlarmHiGroup);
            // The deviation alarm has no Limit. It publishes Variance in that place, and adds
            // PropLastValidValue and TimeToLevelUp, giving twelve fields instead of ten.
            UpdateProperty(DeviationAlarm.Variance, (int)eFieldPropId.DeviationAlarmVariance);
            UpdateProperty(DeviationAlarm.Message, (int)eFieldPropId.DeviationAlarmMessage);
            UpdateProperty(DeviationAlarm.Ack, (int)eFieldPropId.DeviationAlarmAck);
            // The member here is PropLastValidValue while the id is DeviationAlarmLastValidValue.
            // The freeze and watchdog groups below use the same pairing.
            UpdateProperty(DeviationAlarm.PropLastValidValue, (int)eFieldPropId.DeviationAlarmLastValidValue);
            UpdateProperty(DeviationAlarm.AlarmState, (int)eFieldPropId.DeviationAlarmAlarmState);
            UpdateProperty(DeviationAlarm.LastAlarmState, (int)eFieldPropId.DeviationAlarmLastAlarmStatus);
            UpdateProperty(DeviationAlarm.AckTime, (int)eFieldPropId.DeviationAlarmAckTime);
            UpdateProperty(DeviationAlarm.ReturnTime, (int)eFieldPropId.DeviationAlarmReturnTime);
            UpdateProperty(DeviationAlarm.StartTime, (int)eFieldPropId.DeviationAlarmStartTime);
            UpdateProperty(DeviationAlarm.Priority, (int)eFieldPropId.DeviationAlarmPriority);
            UpdateProperty(DeviationAlarm.Group, (int)eFieldPropId.DeviationAlarmGroup);
            UpdateProperty(DeviationAlarm.TimeToLevelUp, (int)eFieldPropId.DeviationAlarmTimeToLevelUp);
            // The freeze alarm publishes Time and DeadBand in place of a limit, together with
            // PropLastValidValue, twelve fields in all.
            UpdateProperty(FreezeAlarm.Time, (int)eFieldPropId.FreezeAlarmTime);
            UpdateProperty(FreezeAlarm.DeadBand, (int)eFieldPropId.FreezeAlarmDeadBand);
            UpdateProperty(FreezeAlarm.AckTime, (int)eFieldPropId.FreezeAlarmAckTime);
            UpdateProperty(FreezeAlarm.Message, (int)eFieldPropId.FreezeAlarmMessage);
            UpdateProperty(FreezeAlarm.Ack, (int)eFieldPropId.FreezeAlarmAck);
            UpdateProperty(FreezeAlarm.PropLastValidValue, (int)eFieldPropId.FreezeAlarmLastValidValue);
            UpdateProperty(FreezeAlarm.AlarmState, (int)eFieldPropId.FreezeAlarmAlarmState);
            UpdateProperty(FreezeAlarm.LastAlarmState, (int)eFieldPropId.FreezeAlarmLastAlarmStatus);
            UpdateProperty(FreezeAlarm.ReturnTime, (int)eFieldPropId.FreezeAlarmReturnTime);
            UpdateProperty(FreezeAlarm.StartTime, (int)eFieldPropId.FreezeAlarmStartTime);
            UpdateProperty(FreezeAlarm.Priority, (int)eFieldPropId.FreezeAlarmPriority);
            UpdateProperty(FreezeAlarm.Group, (int)eFieldPropId.FreezeAlarmGroup);
            // The watchdog alarm has Time but no DeadBand, eleven fields in all. Its ids are
            // spelled Watchdog while the member is WatchDogAlarm.
            UpdateProperty(WatchDogAlarm.Time, (int)eFieldPropId.WatchdogAlarmTime);
            UpdateProperty(WatchDogAlarm.Message, (int)eFieldPropId.WatchdogAlarmMessage);
            UpdateProperty(WatchDogAlarm.Ack, (int)eFieldPropId.WatchdogAlarmAck);
            UpdateProperty(WatchDogAlarm.AlarmState, (int)eFieldPropId.WatchdogAlarmAlarmState);
            UpdateProperty(WatchDogAlarm.LastAlarmState, (int)eFieldPropId.WatchdogAlarmLastAlarmStatus);
            UpdateProperty(WatchDogAlarm.PropLastValidValue, (int)eFieldPropId.WatchdogAlarmLastValidValue);
            UpdateProperty(WatchDogAlarm.ReturnTime, (int)eFieldPropId.WatchdogAlarmReturnTime);
            UpdateProperty(WatchDogAlarm.AckTime, (int)eFieldPropId.WatchdogAlarmAckTime);
            UpdateProperty(WatchDogAlarm.StartTime, (int)eFieldPropId.WatchdogAlarmStartTime);
            UpdateProperty(WatchDogAlarm.Priority, (int)eFieldPropId.WatchdogAlarmPriority);
            UpdateProperty(WatchDogAlarm.Group, (int)eFieldPropId.WatchdogAlarmGroup);
            // The enumeration alarm is the only group that publishes Name and IsEnabled. It has no
            // limit, time or last-valid-value field, which gives eleven calls.
            UpdateProperty(EnumerationAlarm.Priority, (int)eFieldPropId.EnumerationAlarmPriority);
            UpdateProperty(EnumerationAlarm.Name, (int)eFieldPropId.EnumerationAlarmName);
            UpdateProperty(EnumerationAlarm.IsEnabled, (int)eFieldPropId.EnumerationAlarmIsEnabled);
            UpdateProperty(EnumerationAlarm.Message, (int)eFieldPropId.EnumerationAlarmMessage);
            UpdateProperty(EnumerationAlarm.AlarmState, (int)eFieldPropId.EnumerationAlarmAlarmState);
            UpdateProperty(EnumerationAlarm.LastAlarmState, (int)eFieldPropId.EnumerationAlarmLastAlarmStatus);
            UpdateProperty(EnumerationAlarm.AckTime, (int)eFieldPropId.EnumerationAlarmAckTime);
            UpdateProperty(EnumerationAlarm.ReturnTime, (int)eFieldPropId.EnumerationAlarmReturnTime);
            UpdateProperty(EnumerationAlarm.StartTime, (int)eFieldPropId.EnumerationAlarmStartTime);
            UpdateProperty(EnumerationAlarm.Ack, (int)eFieldPropId.EnumerationAlarmAck);
            UpdateProperty(EnumerationAlarm.Group, (int)eFieldPropId.EnumerationAlarmGroup);
        }
        else if (alarm == LimitAlarmLoLo)
        {
            // With a non-null argument, the alarm is compared with ==, in turn, against the eight
            // members, and only the first match is refreshed. For example, passing FreezeAlarm
            // fails the first five comparisons, matches the sixth, and makes the twelve freeze
            // calls only. An alarm object that equals none of the eight falls through the whole
            // chain and nothing is updated.
            UpdateProperty(LimitAlarmLoLo.Limit, (int)eFieldPropId.LimitAlarmLoLoLimit);
            UpdateProperty(LimitAlarmLoLo.Message, (int)eFieldPropId.LimitAlarmLoLoMessage);
            UpdateProperty(LimitAlarmLoLo.Ack, (int)eFieldPropId.LimitAlarmLoLoAck);
            UpdateProperty(LimitAlarmLoLo.AlarmState, (int)eFieldPropId.LimitAlarmLoLoAlarmState);
            UpdateProperty(LimitAlarmLoLo.LastAlarmState, (int)eFieldPropId.LimitAlarmLoLoLastAlarmStatus);
            UpdateProperty(LimitAlarmLoLo.ReturnTime, (int)eFieldPropId.LimitAlarmLoLoReturnTime);
            UpdateProperty(LimitAlarmLoLo.AckTime, (int)eFieldPropId.LimitAlarmLoLoAckTime);
            UpdateProperty(LimitAlarmLoLo.StartTime, (int)eFieldPropId.LimitAlarmLoLoStartTime);
            UpdateProperty(LimitAlarmLoLo.Priority, (int)eFieldPropId.LimitAlarmLoLoPriority);
            UpdateProperty(LimitAlarmLoLo.Group, (int)eFieldPropId.LimitAlarmLoLoGroup);
        }
        else if (alarm == LimitAlarmLo)
        {
            // The other three alarms are untouched here, so any slot for them that changed since
            // their last refresh keeps its previous published value.
            UpdateProperty(LimitAlarmLo.Limit, (int)eFieldPropId.LimitAlarmLoLimit);
            UpdateProperty(LimitAlarmLo.Message, (int)eFieldPropId.LimitAlarmLoMessage);
            UpdateProperty(LimitAlarmLo.Ack, (int)eFieldPropId.LimitAlarmLoAck);
            UpdateProperty(LimitAlarmLo.AlarmState, (int)eFieldPropId.LimitAlarmLoAlarmState);
            UpdateProperty(LimitAlarmLo.LastAlarmState, (int)eFieldPropId.LimitAlarmLoLastAlarmStatus);
            UpdateProperty(LimitAlarmLo.AckTime, (int)eFieldPropId.LimitAlarmLoAckTime);
            UpdateProperty(LimitAlarmLo.ReturnTime, (int)eFieldPropId.LimitAlarmLoReturnTime);
            UpdateProperty(LimitAlarmLo.StartTime, (int)eFieldPropId.LimitAlarmLoStartTime);
            UpdateProperty(LimitAlarmLo.Priority, (int)eFieldPropId.LimitAlarmLoPriority);
            UpdateProperty(LimitAlarmLo.Group, (int)eFieldPropId.LimitAlarmLoGroup);
        }
        else if (alarm == LimitAlarmHiHi)
        {
            // Same ten-field set as the null branch uses for high-high. The two lists must be kept
            // in step by hand.
            UpdateProperty(LimitAlarmHiHi.Limit, (int)eFieldPropId.LimitAlarmHiHiLimit);
            UpdateProperty(LimitAlarmHiHi.Message, (int)eFieldPropId.LimitAlarmHiHiMessage);
            UpdateProperty(LimitAlarmHiHi.Ack, (int)eFieldPropId.LimitAlarmHiHiAck);
            UpdateProperty(LimitAlarmHiHi.AlarmState, (int)eFieldPropId.LimitAlarmHiHiAlarmState);
            UpdateProperty(LimitAlarmHiHi.LastAlarmState, (int)eFieldPropId.LimitAlarmHiHiLastAlarmStatus);
            UpdateProperty(LimitAlarmHiHi.ReturnTime, (int)eFieldPropId.LimitAlarmHiHiReturnTime);
            UpdateProperty(LimitAlarmHiHi.AckTime, (int)eFieldPropId.LimitAlarmHiHiAckTime);
            UpdateProperty(LimitAlarmHiHi.StartTime, (int)eFieldPropId.LimitAlarmHiHiStartTime);
            UpdateProperty(LimitAlarmHiHi.Priority, (int)eFieldPropId.LimitAlarmHiHiPriority);
            UpdateProperty(LimitAlarmHiHi.Group, (int)eFieldPropId.LimitAlarmHiHiGroup);
        }
        else if (alarm == LimitAlarmHi)
        {
            // The high limit is tested after high-high. The chain order only matters if one alarm
            // object could compare equal to two members, which would leave the later branch
            // unreachable for it.
            UpdateProperty(LimitAlarmHi.Limit, (int)eFieldPropId.LimitAlarmHiLimit);
            UpdateProperty(LimitAlarmHi.Message, (int)eFieldPropId.LimitAlarmHiMessage);
            UpdateProperty(LimitAlarmHi.Ack, (int)eFieldPropId.LimitAlarmHiAck);
            UpdateProperty(LimitAlarmHi.AlarmState, (int)eFieldPropId.LimitAlarmHiAlarmState);
            UpdateProperty(LimitAlarmHi.LastAlarmState, (int)eFieldPropId.LimitAlarmHiLastAlarmStatus);
            UpdateProperty(LimitAlarmHi.ReturnTime, (int)eFieldPropId.LimitAlarmHiReturnTime);
            UpdateProperty(LimitAlarmHi.AckTime, (int)eFieldPropId.LimitAlarmHiAckTime);
            UpdateProperty(LimitAlarmHi.StartTime, (int)eFieldPropId.LimitAlarmHiStartTime);
            UpdateProperty(LimitAlarmHi.Priority, (int)eFieldPropId.LimitAlarmHiPriority);
            UpdateProperty(LimitAlarmHi.Group, (int)eFieldPropId.LimitAlarmHiGroup);
        }
        else if (alarm == DeviationAlarm)
        {
            // Twelve deviation fields, the same ids as the null branch, including TimeToLevelUp as
            // the last call.
            UpdateProperty(DeviationAlarm.Variance, (int)eFieldPropId.DeviationAlarmVariance);
            UpdateProperty(DeviationAlarm.Message, (int)eFieldPropId.DeviationAlarmMessage);
            UpdateProperty(DeviationAlarm.Ack, (int)eFieldPropId.DeviationAlarmAck);
            UpdateProperty(DeviationAlarm.PropLastValidValue, (int)eFieldPropId.DeviationAlarmLastValidValue);
            UpdateProperty(DeviationAlarm.AlarmState, (int)eFieldPropId.DeviationAlarmAlarmState);
            UpdateProperty(DeviationAlarm.LastAlarmState, (int)eFieldPropId.DeviationAlarmLastAlarmStatus);
            UpdateProperty(DeviationAlarm.AckTime, (int)eFieldPropId.DeviationAlarmAckTime);
            UpdateProperty(DeviationAlarm.ReturnTime, (int)eFieldPropId.DeviationAlarmReturnTime);
            UpdateProperty(DeviationAlarm.StartTime, (int)eFieldPropId.DeviationAlarmStartTime);
            UpdateProperty(DeviationAlarm.Priority, (int)eFieldPropId.DeviationAlarmPriority);
            UpdateProperty(DeviationAlarm.Group, (int)eFieldPropId.DeviationAlarmGroup);
            UpdateProperty(DeviationAlarm.TimeToLevelUp, (int)eFieldPropId.DeviationAlarmTimeToLevelUp);
        }
        else if (alarm == FreezeAlarm)
        {
            // Freeze is refreshed starting with Time and DeadBand, so a caller that changed only
            // those settings still gets the state and timestamp fields republished too.
            UpdateProperty(FreezeAlarm.Time, (int)eFieldPropId.FreezeAlarmTime);
            UpdateProperty(FreezeAlarm.DeadBand, (int)eFieldPropId.FreezeAlarmDeadBand);
            UpdateProperty(FreezeAlarm.AckTime, (int)eFieldPropId.FreezeAlarmAckTime);
            UpdateProperty(FreezeAlarm.Message, (int)eFieldPropId.FreezeAlarmMessage);
            UpdateProperty(FreezeAlarm.Ack, (int)eFieldPropId.FreezeAlarmAck);
            UpdateProperty(FreezeAlarm.PropLastValidValue, (int)eFieldPropId.FreezeAlarmLastValidValue);
            UpdateProperty(FreezeAlarm.AlarmState, (int)eFieldPropId.FreezeAlarmAlarmState);
            UpdateProperty(FreezeAlarm.LastAlarmState, (int)eFieldPropId.FreezeAlarmLastAlarmStatus);
            UpdateProperty(FreezeAlarm.ReturnTime, (int)eFieldPropId.FreezeAlarmReturnTime);
            UpdateProperty(FreezeAlarm.StartTime, (int)eFieldPropId.FreezeAlarmStartTime);
            UpdateProperty(FreezeAlarm.Priority, (int)eFieldPropId.FreezeAlarmPriority);
            UpdateProperty(FreezeAlarm.Group, (int)eFieldPropId.FreezeAlarmGroup);
        }
        else if (alarm == WatchDogAlarm)
        {
            // Eleven watchdog fields, matching the null branch one for one.
            UpdateProperty(WatchDogAlarm.Time, (int)eFieldPropId.WatchdogAlarmTime);
            UpdateProperty(WatchDogAlarm.Message, (int)eFieldPropId.WatchdogAlarmMessage);
            UpdateProperty(WatchDogAlarm.Ack, (int)eFieldPropId.WatchdogAlarmAck);
            UpdateProperty(WatchDogAlarm.AlarmState, (int)eFieldPropId.WatchdogAlarmAlarmState);
            UpdateProperty(WatchDogAlarm.LastAlarmState, (int)eFieldPropId.WatchdogAlarmLastAlarmStatus);
            UpdateProperty(WatchDogAlarm.PropLastValidValue, (int)eFieldPropId.WatchdogAlarmLastValidValue);
            UpdateProperty(WatchDogAlarm.ReturnTime, (int)eFieldPropId.WatchdogAlarmReturnTime);
            UpdateProperty(WatchDogAlarm.AckTime, (int)eFieldPropId.WatchdogAlarmAckTime);
            UpdateProperty(WatchDogAlarm.StartTime, (int)eFieldPropId.WatchdogAlarmStartTime);
            UpdateProperty(WatchDogAlarm.Priority, (int)eFieldPropId.WatchdogAlarmPriority);
            UpdateProperty(WatchDogAlarm.Group, (int)eFieldPropId.WatchdogAlarmGroup);
        }
        else if (alarm == EnumerationAlarm)
        {
            // The last branch. There is no trailing else, so an unmatched alarm ends the method
            // silently rather than raising an error.
            UpdateProperty(EnumerationAlarm.Priority, (int)eFieldPropId.EnumerationAlarmPriority);
            UpdateProperty(EnumerationAlarm.Name, (int)eFieldPropId.EnumerationAlarmName);
            UpdateProperty(EnumerationAlarm.IsEnabled, (int)eFieldPropId.EnumerationAlarmIsEnabled);
            UpdateProperty(EnumerationAlarm.Message, (int)eFieldPropId.EnumerationAlarmMessage);
            UpdateProperty(EnumerationAlarm.AlarmState, (int)eFieldPropId.EnumerationAlarmAlarmState);
            UpdateProperty(EnumerationAlarm.LastAlarmState, (int)eFieldPropId.EnumerationAlarmLastAlarmStatus);
            UpdateProperty(EnumerationAlarm.AckTime, (int)eFieldPropId.EnumerationAlarmAckTime);
            UpdateProperty(EnumerationAlarm.ReturnTime, (int)eFieldPropId.EnumerationAlarmReturnTime);
            UpdateProperty(EnumerationAlarm.StartTime, (int)eFieldPropId.EnumerationAlarmStartTime);
            UpdateProperty(EnumerationAlarm.Ack, (int)eFieldPropId.EnumerationAlarmAck);
            UpdateProperty(EnumerationAlarm.Group, (int)eFieldPropId.EnumerationAlarmGroup);
        }
    }

    #endregion Public Methods

    #region Protected Methods

    /// <include file="Documentation/Kernel/Tag/TagNumeric.xml" path='Kernel/Tag/TagNumeric/Method[@name="CheckValueAlarm"]/*'/>
    protected override void CheckValueAlarm()
    {
        // The tag-wide switch is checked first. When it is off, no alarm's Check runs and
        // UpdateAlarmActive is not called, so alarm states stay as they were when the switch was
        // turned off.
        if (IsAlarmEnabled)
        {
            // Each alarm has its own enable flag, tested separately, so any subset of the eight
            // can run. For example, with only the low and high flags set, just LimitAlarmLo.Check
            // and LimitAlarmHi.Check run, in that order.
            if (IsLimitAlarmLoLoEnabled)
            {
                // The checks run in a fixed order: the four limit alarms from lowest to highest
                // band pair (LoLo, Lo, HiHi, Hi), then deviation, freeze, watchdog and
                // enumeration.
                LimitAlarmLoLo.Check();
            }
            if (IsLimitAlarmLoEnabled)
            {
                LimitAlarmLo.Check();
            }
            if (IsLimitAlarmHiHiEnabled)
            {
                LimitAlarmHiHi.Check();
            }
            if (IsLimitAlarmHiEnabled)
            {
                LimitAlarmHi.Check();
            }
            // Deviation is checked only after all four limit alarms, so any shared tag state they
            // change during their checks is already in place when it runs.
            if (IsDeviationAlarmEnabled)
            {
                DeviationAlarm.Check();
            }
            // The freeze check runs on the same call as the value checks above, not on a separate
            // timer within this method.
            if (IsFreezeAlarmEnabled)
            {
                FreezeAlarm.Check();
            }
            // Whether the watchdog runs depends only on its own flag and the tag-wide flag, not on
            // the results of the earlier checks.
            if (IsWatchDogAlarmEnabled)
            {
                WatchDogAlarm.Check();
            }
            // The enumeration alarm is checked last, after every numeric-range alarm has run.
            if (IsEnumerationAlarmEnabled)
            {
                EnumerationAlarm.Check();
            }
            // Called once after all enabled checks rather than after each one, so it sees every
            // alarm's state from this pass. It still runs when all eight per-alarm flags are off,
            // as long as the tag-wide flag is set.
            UpdateAlarmActive();
        }
    }

    #endregion Protected Methods

}
