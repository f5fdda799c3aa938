/*
 * Registers the property entries of a numeric tag's optional alarms under fixed byte ids, either
 * for every attached alarm when the argument is null or only for the alarm instance passed in.
 * Each alarm field is handled the same way: skip it if it is null, skip it if it differs from a
 * non-null argument, then add its fields in a fixed order and, if the alarm is enabled, let it add
 * its own extra properties through initProperties(this). Ids rise from one alarm block to the
 * next, so each block owns a fixed range.
 */
using Kernel;
using Kernel.Alarm;
using Newtonsoft.Json;
using System;

namespace Kernel.Tag;

/// <summary>
/// Descr: Classe astratta generica per definire i metodi base per definire i tag numerici
/// </summary>
public abstract partial class TagNumeric : AbstractTag, ITagNumeric, ICloneable
{
  /// <summary>
  /// Adds the properties of the alarms to the property list. When an alarm is given, only the properties of that alarm are added.
  /// </summary>
  public void InitOptional(IAlarm alarm)
  {
    // The field null check comes first, so an absent alarm is skipped even when alarm is null; a
    // non-null argument that matches none of the fields adds nothing at all.
    if (_limitAlarmLoLo != null)
    {
      // A null argument selects every present alarm; otherwise only the field that compares equal
      // to the argument with == passes.
      if (_limitAlarmLoLo == alarm || alarm == null)
      {
        // The limit alarms use blocks of 11 ids in the same field order, so limitAlarmN starts at
        // 12 + 11*(N-1). For example, _limitAlarmHi starts at 12 + 22 = 34 and ends at 44.
        AddProperty((byte) 12, _limitAlarmLoLo.Limit);
        AddProperty((byte) 13, _limitAlarmLoLo.IsEnabled);
        AddProperty((byte) 14, _limitAlarmLoLo.Message);
        AddProperty((byte) 15, _limitAlarmLoLo.Priority);
        AddProperty((byte) 16, _limitAlarmLoLo.AlarmState);
        AddProperty((byte) 17, _limitAlarmLoLo.LastAlarmState);
        AddProperty((byte) 18, _limitAlarmLoLo.Ack);
        AddProperty((byte) 19, _limitAlarmLoLo.StartTime);
        AddProperty((byte) 20, _limitAlarmLoLo.ReturnTime);
        AddProperty((byte) 21, _limitAlarmLoLo.AckTime);
        AddProperty((byte) 22, _limitAlarmLoLo.Group);
        // The base ids are added whether or not the alarm is enabled, including IsEnabled itself
        // at id 13; only the alarm's own initProperties call depends on the flag.
        if (_limitAlarmLoLo.IsEnabled.ValueBool)
          _limitAlarmLoLo.initProperties(this);
      }
    }
    if (_limitAlarmLo != null)
    {
      if (_limitAlarmLo == alarm || alarm == null)
      {
        // The Lo block runs from 23 to 33, in the same eleven-field order as LoLo.
        AddProperty((byte) 23, _limitAlarmLo.Limit);
        AddProperty((byte) 24, _limitAlarmLo.IsEnabled);
        AddProperty((byte) 25, _limitAlarmLo.Message);
        AddProperty((byte) 26, _limitAlarmLo.Priority);
        AddProperty((byte) 27, _limitAlarmLo.AlarmState);
        AddProperty((byte) 28, _limitAlarmLo.LastAlarmState);
        AddProperty((byte) 29, _limitAlarmLo.Ack);
        AddProperty((byte) 30, _limitAlarmLo.StartTime);
        AddProperty((byte) 31, _limitAlarmLo.ReturnTime);
        AddProperty((byte) 32, _limitAlarmLo.AckTime);
        AddProperty((byte) 33, _limitAlarmLo.Group);
        if (_limitAlarmLo.IsEnabled.ValueBool)
          _limitAlarmLo.initProperties(this);
      }
    }
    if (_limitAlarmHi != null)
    {
      if (_limitAlarmHi == alarm || alarm == null)
      {
        AddProperty((byte) 34, _limitAlarmHi.Limit);
        AddProperty((byte) 35, _limitAlarmHi.IsEnabled);
        AddProperty((byte) 36, _limitAlarmHi.Message);
        AddProperty((byte) 37, _limitAlarmHi.Priority);
        AddProperty((byte) 38, _limitAlarmHi.AlarmState);
        AddProperty((byte) 39, _limitAlarmHi.LastAlarmState);
        AddProperty((byte) 40, _limitAlarmHi.Ack);
        AddProperty((byte) 41, _limitAlarmHi.StartTime);
        AddProperty((byte) 42, _limitAlarmHi.ReturnTime);
        AddProperty((byte) 43, _limitAlarmHi.AckTime);
        AddProperty((byte) 44, _limitAlarmHi.Group);
        // The same enable gate applies here: the eleven ids are always added and initProperties
        // runs only when IsEnabled is true.
        if (_limitAlarmHi.IsEnabled.ValueBool)
          _limitAlarmHi.initProperties(this);
      }
    }
    if (_limitAlarmHiHi != null)
    {
      if (_limitAlarmHiHi == alarm || alarm == null)
      {
        // HiHi is the last limit block, from 45 to 55, since 12 + 11*4 - 1 = 55.
        AddProperty((byte) 45, _limitAlarmHiHi.Limit);
        AddProperty((byte) 46, _limitAlarmHiHi.IsEnabled);
        AddProperty((byte) 47, _limitAlarmHiHi.Message);
        AddProperty((byte) 48, _limitAlarmHiHi.Priority);
        AddProperty((byte) 49, _limitAlarmHiHi.AlarmState);
        AddProperty((byte) 50, _limitAlarmHiHi.LastAlarmState);
        AddProperty((byte) 51, _limitAlarmHiHi.Ack);
        AddProperty((byte) 52, _limitAlarmHiHi.StartTime);
        AddProperty((byte) 53, _limitAlarmHiHi.ReturnTime);
        AddProperty((byte) 54, _limitAlarmHiHi.AckTime);
        AddProperty((byte) 55, _limitAlarmHiHi.Group);
        if (_limitAlarmHiHi.IsEnabled.ValueBool)
          _limitAlarmHiHi.initProperties(this);
      }
    }
    if (_deviationAlarm != null)
    {
      if (_deviationAlarm == alarm || alarm == null)
      {
        // The deviation block leaves the eleven-id pattern and uses thirteen ids, 56 to 68:
        // Variance and TimeToLevelUp come first, and PropLastValidValue sits between Ack and
        // StartTime. For example, StartTime is at 65, not at 56 + 7 as the limit layout would
        // give.
        AddProperty((byte) 56, _deviationAlarm.Variance);
        AddProperty((byte) 57, _deviationAlarm.TimeToLevelUp);
        AddProperty((byte) 58, _deviationAlarm.IsEnabled);
        AddProperty((byte) 59, _deviationAlarm.Message);
        AddProperty((byte) 60, _deviationAlarm.Priority);
        AddProperty((byte) 61, _deviationAlarm.AlarmState);
        AddProperty((byte) 62, _deviationAlarm.LastAlarmState);
        AddProperty((byte) 63, _deviationAlarm.Ack);
        AddProperty((byte) 64, _deviationAlarm.PropLastValidValue);
        AddProperty((byte) 65, _deviationAlarm.StartTime);
        AddProperty((byte) 66, _deviationAlarm.ReturnTime);
        AddProperty((byte) 67, _deviationAlarm.AckTime);
        AddProperty((byte) 68, _deviationAlarm.Group);
        if (_deviationAlarm.IsEnabled.ValueBool)
          _deviationAlarm.initProperties(this);
      }
    }
    if (_freezeAlarm != null)
    {
      if (_freezeAlarm == alarm || alarm == null)
      {
        // The freeze block keeps the thirteen-id layout of the deviation block, with DeadBand and
        // Time in place of Variance and TimeToLevelUp, so it spans 69 to 81 and ends just before
        // the watchdog block starts at 82.
        AddProperty((byte) 69, _freezeAlarm.DeadBand);
        AddProperty((byte) 70, _freezeAlarm.Time);
        AddProperty((byte) 71, _freezeAlarm.IsEnabled);
        AddProperty((byte) 72, _freezeAlarm.Message);
        AddProperty((byte) 73, _freezeAlarm.Priority);
        AddProperty((byte) 74, _freezeAlarm.AlarmState);
        AddProperty((byte) 75, _freezeAlarm.LastAlarmState);
        AddProperty((byte) 76, _freezeAlarm.Ack);
        AddProperty((byte) 77, _freezeAlarm.PropLastValidValue);
        AddProperty((byte) 78, _freezeAlarm.StartTime);
        AddProperty((byte) 79, _freezeAlarm.ReturnTime);
        AddProperty((byte) 80, _freezeAlarm.AckTime);
        AddProperty((byte) 81, _freezeAlarm.Group);
        if (_freezeAlarm.IsEnabled.ValueBool)
          _freezeAlarm.initProperties(this);
      }
    }
    if (_watchDogAlarm != null)
    {
      if (_watchDogAlarm == alarm || alarm == null)
      {
        // The watchdog block has a single leading field, Time, so it takes twelve ids, 82 to 93.
        AddProperty((byte) 82, _watchDogAlarm.Time);
        AddProperty((byte) 83, _watchDogAlarm.IsEnabled);
        AddProperty((byte) 84, _watchDogAlarm.Message);
        AddProperty((byte) 85, _watchDogAlarm.Priority);
        AddProperty((byte) 86, _watchDogAlarm.AlarmState);
        AddProperty((byte) 87, _watchDogAlarm.LastAlarmState);
        AddProperty((byte) 88, _watchDogAlarm.Ack);
        AddProperty((byte) 89, _watchDogAlarm.PropLastValidValue);
        AddProperty((byte) 90, _watchDogAlarm.StartTime);
        AddProperty((byte) 91, _watchDogAlarm.ReturnTime);
        AddProperty((byte) 92, _watchDogAlarm.AckTime);
        AddProperty((byte) 93, _watchDogAlarm.Group);
        if (_watchDogAlarm.IsEnabled.ValueBool)
          _watchDogAlarm.initProperties(this);
      }
    }
    if (_enumerationAlarm != null)
    {
      if (_enumerationAlarm == alarm || alarm == null)
      {
        // The enumeration block starts at 117, so ids 94 to 116 are not assigned by this method.
        // It uses the eleven-id limit layout, 117 to 127, with Name in the first slot where limit
        // alarms have Limit.
        AddProperty((byte) 117, _enumerationAlarm.Name);
        AddProperty((byte) 118, _enumerationAlarm.IsEnabled);
        AddProperty((byte) 119, _enumerationAlarm.Message);
        AddProperty((byte) 120, _enumerationAlarm.Priority);
        AddProperty((byte) 121, _enumerationAlarm.AlarmState);
        AddProperty((byte) 122, _enumerationAlarm.LastAlarmState);
        AddProperty((byte) 123, _enumerationAlarm.Ack);
        AddProperty((byte) 124, _enumerationAlarm.StartTime);
        AddProperty((byte) 125, _enumerationAlarm.ReturnTime);
        AddProperty((byte) 126, _enumerationAlarm.AckTime);
        AddProperty((byte) 127, _enumerationAlarm.Group);
        // As in the other blocks, only an enabled enumeration alarm adds its extra properties.
        if (_enumerationAlarm.IsEnabled.ValueBool)
          _enumerationAlarm.initProperties(this);
      }
    }
  }
}
