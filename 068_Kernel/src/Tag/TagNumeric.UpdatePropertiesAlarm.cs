/*
 * Publishes the state of one of a numeric tag's alarms through UpdateProperty, and runs the checks
 * of the tag's enabled alarms. UpdatePropertiesAlarm takes an alarm object and finds which of the
 * tag's eight alarm fields it is. It then forwards each property of that alarm together with a
 * fixed integer key. CheckValueAlarm overrides the base tag's hook: it calls Check on each alarm
 * whose enable flag is set, then calls UpdateAlarmActive so the tag's combined alarm status
 * follows those results.
 */
using System.Xml.Serialization;
using Kernel.Alarm;
using ProtoBuf;

namespace Kernel.Tag;

public abstract partial class TagNumeric : AbstractTag, ITagNumeric
{
    #region Métodos
    
    #region Métodos de actualização e verificação de estouro de limites

    /// <summary>
    /// Each branch compares the argument with one alarm field using ==, and only the first match
    /// runs. An alarm that matches none of the eight fields changes nothing. Each alarm kind sends
    /// only the properties it has: limit alarms send Limit, freeze sends DeadBand and Time,
    /// watchdog sends Time, deviation sends Variance and TimeToLevelUp, and the enumeration alarm
    /// sends Name and IsEnabled.
    /// </summary>
    public void UpdatePropertiesAlarm(IAlarm alarm)
    {
        if (alarm == _limitAlarmHi)
        {
            // The integer beside each property is the key that UpdateProperty receives. Each key
            // must stay paired with the same alarm property, because swapping two keys would
            // publish one value under the other's key.
            UpdateProperty(_limitAlarmHi.Limit, 34);
            UpdateProperty(_limitAlarmHi.StartTime, 41);
            UpdateProperty(_limitAlarmHi.ReturnTime, 42);
            UpdateProperty(_limitAlarmHi.AckTime, 43);
            UpdateProperty(_limitAlarmHi.Priority, 37);
            UpdateProperty(_limitAlarmHi.LastAlarmState, 39);
            UpdateProperty(_limitAlarmHi.AlarmState, 38);
            UpdateProperty(_limitAlarmHi.Message, 36);
            UpdateProperty(_limitAlarmHi.Ack, 40);
            UpdateProperty(_limitAlarmHi.Group, 44);
        }
        else if(alarm == _limitAlarmHiHi)
        {
            // Same property set as the Hi branch, but with the key block used for HiHi. Keep these
            // keys distinct from the Hi keys.
            UpdateProperty(_limitAlarmHiHi.Limit, 45);
            UpdateProperty(_limitAlarmHiHi.StartTime, 52);
            UpdateProperty(_limitAlarmHiHi.ReturnTime, 53);
            UpdateProperty(_limitAlarmHiHi.AckTime, 54);
            UpdateProperty(_limitAlarmHiHi.Priority, 48);
            UpdateProperty(_limitAlarmHiHi.LastAlarmState, 50);
            UpdateProperty(_limitAlarmHiHi.AlarmState, 49);
            UpdateProperty(_limitAlarmHiHi.Message, 47);
            UpdateProperty(_limitAlarmHiHi.Ack, 51);
            UpdateProperty(_limitAlarmHiHi.Group, 55);
        }
        else if(alarm == _limitAlarmLo)
        {
            // The Lo branch follows the same pattern with its own keys.
            UpdateProperty(_limitAlarmLo.Limit, 23);
            UpdateProperty(_limitAlarmLo.StartTime, 30);
            UpdateProperty(_limitAlarmLo.ReturnTime, 31);
            UpdateProperty(_limitAlarmLo.AckTime, 32);
            UpdateProperty(_limitAlarmLo.Priority, 26);
            UpdateProperty(_limitAlarmLo.LastAlarmState, 28);
            UpdateProperty(_limitAlarmLo.AlarmState, 27);
            UpdateProperty(_limitAlarmLo.Message, 25);
            UpdateProperty(_limitAlarmLo.Ack, 29);
            UpdateProperty(_limitAlarmLo.Group, 33);
        }
        else if(alarm == _limitAlarmLoLo)
        {
            // The LoLo branch uses its own key block; the pattern is unchanged.
            UpdateProperty(_limitAlarmLoLo.Limit, 12);
            UpdateProperty(_limitAlarmLoLo.StartTime, 19);
            UpdateProperty(_limitAlarmLoLo.ReturnTime, 20);
            UpdateProperty(_limitAlarmLoLo.AckTime, 21);
            UpdateProperty(_limitAlarmLoLo.Priority, 15);
            UpdateProperty(_limitAlarmLoLo.LastAlarmState, 17);
            UpdateProperty(_limitAlarmLoLo.AlarmState, 16);
            UpdateProperty(_limitAlarmLoLo.Message, 14);
            UpdateProperty(_limitAlarmLoLo.Ack, 18);
            UpdateProperty(_limitAlarmLoLo.Group, 22);
        }
        else if(alarm == _watchDogAlarm)
        {
            // Watchdog alarms have no Limit. They send PropLastValidValue and Time in its place.
            UpdateProperty(_watchDogAlarm.PropLastValidValue, 89);
            UpdateProperty(_watchDogAlarm.Time, 82);
            UpdateProperty(_watchDogAlarm.StartTime, 90);
            UpdateProperty(_watchDogAlarm.ReturnTime, 91);
            UpdateProperty(_watchDogAlarm.AckTime, 92);
            UpdateProperty(_watchDogAlarm.Priority, 85);
            UpdateProperty(_watchDogAlarm.LastAlarmState, 87);
            UpdateProperty(_watchDogAlarm.AlarmState, 86);
            UpdateProperty(_watchDogAlarm.Message, 84);
            UpdateProperty(_watchDogAlarm.Ack, 88);
            UpdateProperty(_watchDogAlarm.Group, 93);
        }
        else if(alarm == _freezeAlarm)
        {
            // The freeze alarm also sends DeadBand as well as Time and the last valid value.
            UpdateProperty(_freezeAlarm.PropLastValidValue, 77);
            UpdateProperty(_freezeAlarm.DeadBand, 69);
            UpdateProperty(_freezeAlarm.Time, 70);
            UpdateProperty(_freezeAlarm.StartTime, 78);
            UpdateProperty(_freezeAlarm.ReturnTime, 79);
            UpdateProperty(_freezeAlarm.AckTime, 80);
            UpdateProperty(_freezeAlarm.Priority, 73);
            UpdateProperty(_freezeAlarm.LastAlarmState, 75);
            UpdateProperty(_freezeAlarm.AlarmState, 74);
            UpdateProperty(_freezeAlarm.Message, 72);
            UpdateProperty(_freezeAlarm.Ack, 76);
            UpdateProperty(_freezeAlarm.Group, 81);
        }
        else if(alarm == _deviationAlarm)
        {
            // Deviation sends Variance and TimeToLevelUp after the common state fields.
            UpdateProperty(_deviationAlarm.PropLastValidValue, 64);
            UpdateProperty(_deviationAlarm.StartTime, 65);
            UpdateProperty(_deviationAlarm.ReturnTime, 66);
            UpdateProperty(_deviationAlarm.AckTime, 67);
            UpdateProperty(_deviationAlarm.Priority, 60);
            UpdateProperty(_deviationAlarm.LastAlarmState, 62);
            UpdateProperty(_deviationAlarm.AlarmState, 61);
            UpdateProperty(_deviationAlarm.Message, 59);
            UpdateProperty(_deviationAlarm.Ack, 63);
            UpdateProperty(_deviationAlarm.Variance, 56);
            UpdateProperty(_deviationAlarm.TimeToLevelUp, 57);
            UpdateProperty(_deviationAlarm.Group, 68);
        }
        else if (alarm == _enumerationAlarm)
        {
            // The enumeration alarm also publishes its own Name and IsEnabled.
            UpdateProperty(_enumerationAlarm.Name, 117);
            UpdateProperty(_enumerationAlarm.IsEnabled, 118);
            UpdateProperty(_enumerationAlarm.StartTime, 124);
            UpdateProperty(_enumerationAlarm.ReturnTime, 125);
            UpdateProperty(_enumerationAlarm.AckTime, 126);
            UpdateProperty(_enumerationAlarm.Priority, 120);
            UpdateProperty(_enumerationAlarm.LastAlarmState, 122);
            UpdateProperty(_enumerationAlarm.AlarmState, 121);
            UpdateProperty(_enumerationAlarm.Message, 119);
            UpdateProperty(_enumerationAlarm.Ack, 123);
            UpdateProperty(_enumerationAlarm.Group, 127);
        }
    }
    /// <summary>
    /// These checks run through the public alarm properties, not the fields used above. The alarms
    /// are checked in a fixed order: Hi, HiHi, Lo, LoLo, deviation, freeze, watchdog, then
    /// enumeration.
    /// </summary>
    protected override void CheckValueAlarm()
    {
        // Master switch: when alarms are disabled, no individual check runs and UpdateAlarmActive
        // is skipped as well, so the combined status keeps its last value.
        if (!IsAlarmEnabled)
            return;

        // Each alarm has its own enable flag. A disabled alarm is not checked, but it is not
        // cleared either.
        if (IsLimitAlarmHiEnabled)
            LimitAlarmHi.Check();

        if (IsLimitAlarmHiHiEnabled)
            LimitAlarmHiHi.Check();

        if (IsLimitAlarmLoEnabled)
            LimitAlarmLo.Check();

        if (IsLimitAlarmLoLoEnabled)
            LimitAlarmLoLo.Check();

        if (IsDeviationAlarmEnabled)
            DeviationAlarm.Check();

        if (IsFreezeAlarmEnabled)
            FreezeAlarm.Check();

        if (IsWatchDogAlarmEnabled)
            WatchDogAlarm.Check();

        if (IsEnumerationAlarmEnabled)
            EnumerationAlarm.Check();

        // This runs last so the combined active state reflects every check made in this pass.
        UpdateAlarmActive();
    }

    #endregion
   

    #endregion
}
