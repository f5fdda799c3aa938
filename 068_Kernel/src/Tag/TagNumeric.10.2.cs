using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Text.Json;
using System.Text.Json.Serialization;
using Kernel.Alarm;
using Kernel.TagProperties;
using ProtoBuf;

namespace Kernel.Tag;

// Derived tags are registered under protobuf tags 1007 and 1008. Those numbers must stay fixed for
// stored data to keep deserializing.
[DataContract(Name = "TagNumeric", Namespace = "Kernel.Tag")]
#region Known types

[ProtoInclude(1007, typeof(TagInt))]
[ProtoInclude(1008, typeof(TagFloat))]

#endregion
public abstract class TagNumeric : AbstractTag, ITagNumeric
{
    /// <summary>
    ///     Inicia o controle de alarmes
    /// </summary>
    /// <param name="prop">Propriedade da tag em questão</param>
    public override void CheckAlarm(ITagProperty prop)
    {
        // Each alarm block returns once its property matches, so one change recalculates at most
        // one alarm, checked in this order: LoLo, Lo, watchdog, freeze, deviation, Hi, HiHi,
        // enumeration. A property matched by none of them falls through to the base handling.
        if (LimitAlarmLoLo is not null)
            if (prop == LimitAlarmLoLo.Limit || prop == LimitAlarmLoLo.IsEnabled)
            {
                // The alarm's limits are refreshed before the enabled test, so the new setting is
                // kept whether the alarm is enabled or not.
                LimitAlarmLoLo.updateLimits();
                if (LimitAlarmLoLo.IsEnabled.ValueBool)
                {
                    LimitAlarmLoLo.Check();
                }
                else if (LimitAlarmLoLo.LastAlarmState is not null)
                {
                    // Disabled alarm: the stored state is flipped between LL and L, based on the
                    // last state. Any last state other than LL, L included, gives LL.
                    if (LimitAlarmLoLo.LastAlarmState.ValueInt == (int)Alarm.LimitAlarm.state.LL)
                    {
                        LimitAlarmLoLo.AlarmState.ValueInt = (int)Alarm.LimitAlarm.state.L;
                    }
                    else
                    {
                        // Only LL is compared here, so a last state outside LL and L is also
                        // turned into LL.
                        LimitAlarmLoLo.AlarmState.ValueInt = (int)Alarm.LimitAlarm.state.LL;
                    }
                }

                return;
            }

        if (LimitAlarmLo is not null)
            if (prop == LimitAlarmLo.Limit || prop == LimitAlarmLo.IsEnabled)
            {
                LimitAlarmLo.updateLimits();
                if (LimitAlarmLo.IsEnabled.ValueBool)
                {
                    LimitAlarmLo.Check();
                }
                else if (LimitAlarmLo.LastAlarmState is not null)
                {
                    if (LimitAlarmLo.LastAlarmState.ValueInt == (int)Alarm.LimitAlarm.state.LL)
                    {
                        LimitAlarmLo.AlarmState.ValueInt = (int)Alarm.LimitAlarm.state.L;
                    }
                    else
                    {
                        LimitAlarmLo.AlarmState.ValueInt = (int)Alarm.LimitAlarm.state.LL;
                    }
                }

                return;
            }

        if (WatchDogAlarm is not null)
            if (prop == WatchDogAlarm.Time || prop == WatchDogAlarm.IsEnabled)
            {
                // Watchdog settings are refreshed from its Time before the enabled test.
                WatchDogAlarm.updateWatchDog();
                if (WatchDogAlarm.IsEnabled.ValueBool)
                {
                    WatchDogAlarm.Check();
                }
                else if (WatchDogAlarm.LastAlarmState is not null)
                {
                    // Same LL/L toggle as the limit alarms, using the watchdog's own state values.
                    if (WatchDogAlarm.LastAlarmState.ValueInt == (int)Alarm.WatchDogAlarm.state.LL)
                    {
                        WatchDogAlarm.AlarmState.ValueInt = (int)Alarm.WatchDogAlarm.state.L;
                    }
                    else
                    {
                        WatchDogAlarm.AlarmState.ValueInt = (int)Alarm.WatchDogAlarm.state.LL;
                    }
                }

                return;
            }

        if (FreezeAlarm is not null)
            if (prop == FreezeAlarm.DeadBand || prop == FreezeAlarm.Time || prop == FreezeAlarm.IsEnabled)
            {
                // Freeze depends on both DeadBand and Time, so a change to either one refreshes
                // and re-checks it.
                FreezeAlarm.updateFreeze();
                if (FreezeAlarm.IsEnabled.ValueBool)
                {
                    FreezeAlarm.Check();
                }
                else if (FreezeAlarm.LastAlarmState is not null)
                {
                    if (FreezeAlarm.LastAlarmState.ValueInt == (int)Alarm.FreezeAlarm.state.LL)
                    {
                        FreezeAlarm.AlarmState.ValueInt = (int)Alarm.FreezeAlarm.state.L;
                    }
                    else
                    {
                        FreezeAlarm.AlarmState.ValueInt = (int)Alarm.FreezeAlarm.state.LL;
                    }
                }

                return;
            }

        if (DeviationAlarm is not null)
            if (prop == DeviationAlarm.Variance || prop == DeviationAlarm.TimeToLevelUp || prop == DeviationAlarm.IsEnabled)
            {
                // Deviation reacts to Variance and TimeToLevelUp as well as its switch.
                DeviationAlarm.updateDeviation();
                if (DeviationAlarm.IsEnabled.ValueBool)
                {
                    DeviationAlarm.Check();
                }
                else if (DeviationAlarm.LastAlarmState is not null)
                {
                    if (DeviationAlarm.LastAlarmState.ValueInt == (int)Alarm.DeviationAlarm.state.LL)
                    {
                        DeviationAlarm.AlarmState.ValueInt = (int)Alarm.DeviationAlarm.state.L;
                    }
                    else
                    {
                        DeviationAlarm.AlarmState.ValueInt = (int)Alarm.DeviationAlarm.state.LL;
                    }
                }

                return;
            }

        if (LimitAlarmHi is not null)
            if (prop == LimitAlarmHi.Limit || prop == LimitAlarmHi.IsEnabled)
            {
                // Hi and HiHi are handled after deviation, but each responds only to its own Limit
                // and IsEnabled. Moving blocks around only matters if two alarms share a property.
                LimitAlarmHi.updateLimits();
                if (LimitAlarmHi.IsEnabled.ValueBool)
                {
                    LimitAlarmHi.Check();
                }
                else if (LimitAlarmHi.LastAlarmState is not null)
                {
                    if (LimitAlarmHi.LastAlarmState.ValueInt == (int)Alarm.LimitAlarm.state.LL)
                    {
                        LimitAlarmHi.AlarmState.ValueInt = (int)Alarm.LimitAlarm.state.L;
                    }
                    else
                    {
                        LimitAlarmHi.AlarmState.ValueInt = (int)Alarm.LimitAlarm.state.LL;
                    }
                }

                return;
            }

        if (LimitAlarmHiHi is not null)
            if (prop == LimitAlarmHiHi.Limit || prop == LimitAlarmHiHi.IsEnabled)
            {
                LimitAlarmHiHi.updateLimits();
                if (LimitAlarmHiHi.IsEnabled.ValueBool)
                {
                    LimitAlarmHiHi.Check();
                }
                else if (LimitAlarmHiHi.LastAlarmState is not null)
                {
                    if (LimitAlarmHiHi.LastAlarmState.ValueInt == (int)Alarm.LimitAlarm.state.LL)
                    {
                        LimitAlarmHiHi.AlarmState.ValueInt = (int)Alarm.LimitAlarm.state.L;
                    }
                    else
                    {
                        LimitAlarmHiHi.AlarmState.ValueInt = (int)Alarm.LimitAlarm.state.LL;
                    }
                }

                return;
            }

        if (EnumerationAlarm is not null)
            if (prop == EnumerationAlarm.Name || prop == EnumerationAlarm.IsEnabled)
            {
                // The enumeration alarm recalculates when its Name changes, not on a limit.
                EnumerationAlarm.UpdateEnumeration();
                if (EnumerationAlarm.IsEnabled.ValueBool)
                {
                    EnumerationAlarm.Check();
                }
                else if (EnumerationAlarm.LastAlarmState is not null)
                {
                    if (EnumerationAlarm.LastAlarmState.ValueInt == (int)Alarm.EnumerationAlarm.state.LL)
                    {
                        EnumerationAlarm.AlarmState.ValueInt = (int)Alarm.EnumerationAlarm.state.L;
                    }
                    else
                    {
                        EnumerationAlarm.AlarmState.ValueInt = (int)Alarm.EnumerationAlarm.state.LL;
                    }
                }

                return;
            }

        // Reached only when the property belongs to none of the alarms, or when every alarm is
        // null.
        base.CheckAlarm(prop);
    }

    #region Variaveis

    /// <summary>
    /// Each field starts as a new instance, yet deserialization can leave it null, which is why
    /// every block checks for null first.
    /// </summary>
    [DataMember(Name = "LimitAlarmLoLo", Order = 16)]
    private LimitAlarm LimitAlarmLoLo = new();

    /// <summary>
    /// The DataMember orders have gaps (16, then 32 to 39). Existing orders must not be reused or
    /// renumbered.
    /// </summary>
    [DataMember(Name = "LimitAlarmLo", Order = 32)]
    private LimitAlarm LimitAlarmLo = new();

    /// <summary>
    /// The serialized name "WatchdogAlarm" is cased differently from the field. Renaming either
    /// side changes the contract and existing data.
    /// </summary>
    [DataMember(Name = "WatchdogAlarm", Order = 33)]
    private WatchDogAlarm WatchDogAlarm = new();

    [DataMember(Name = "FreezeAlarm", Order = 34)]
    private FreezeAlarm FreezeAlarm = new();

    [DataMember(Name = "DeviationAlarm", Order = 35)]
    private DeviationAlarm DeviationAlarm = new();

    [DataMember(Name = "LimitAlarmHi", Order = 36)]
    private LimitAlarm LimitAlarmHi = new();

    [DataMember(Name = "LimitAlarmHiHi", Order = 37)]
    private LimitAlarm LimitAlarmHiHi = new();

    [DataMember(Name = "EnumerationAlarm", Order = 39)]
    private EnumerationAlarm EnumerationAlarm = new();

    #endregion
}
