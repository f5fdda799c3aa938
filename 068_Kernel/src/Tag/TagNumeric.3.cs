using Kernel;
using Kernel.Alarm;
using Kernel.Connection;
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
    // Each alarm slot is skipped while null. With a null argument every present alarm is
    // registered; otherwise only the slot that compares equal with == to the argument is, and an
    // alarm held by none of the slots adds nothing.
    if (limitAlarm1 != null)
    {
      // This same filter appears on every slot below, so a single alarm can be registered again
      // without touching the others.
      if (limitAlarm1 == alarm || alarm == null)
      {
        // The limit alarms use blocks of 11 ids in the same field order, so limitAlarmN starts at
        // 12 + 11*(N-1). For example, limitAlarm3 starts at 12 + 22 = 34 and ends at 44.
        AddProperty((byte) 12, limitAlarm1.Limit);
        AddProperty((byte) 13, limitAlarm1.IsEnabled);
        AddProperty((byte) 14, limitAlarm1.Message);
        AddProperty((byte) 15, limitAlarm1.Priority);
        AddProperty((byte) 16, limitAlarm1.AlarmState);
        AddProperty((byte) 17, limitAlarm1.LastAlarmState);
        AddProperty((byte) 18, limitAlarm1.Ack);
        AddProperty((byte) 19, limitAlarm1.StartTime);
        AddProperty((byte) 20, limitAlarm1.ReturnTime);
        AddProperty((byte) 21, limitAlarm1.AckTime);
        AddProperty((byte) 22, limitAlarm1.Group);
        // This runs only after the alarm's own ids are added, and only when it is enabled. A
        // disabled alarm still gets all its properties.
        if (limitAlarm1.IsEnabled.ValueBool)
          limitAlarm1.initProperties(this);
      }
    }
    if (limitAlarm2 != null)
    {
      if (limitAlarm2 == alarm || alarm == null)
      {
        AddProperty((byte) 23, limitAlarm2.Limit);
        AddProperty((byte) 24, limitAlarm2.IsEnabled);
        AddProperty((byte) 25, limitAlarm2.Message);
        AddProperty((byte) 26, limitAlarm2.Priority);
        AddProperty((byte) 27, limitAlarm2.AlarmState);
        AddProperty((byte) 28, limitAlarm2.LastAlarmState);
        AddProperty((byte) 29, limitAlarm2.Ack);
        AddProperty((byte) 30, limitAlarm2.StartTime);
        AddProperty((byte) 31, limitAlarm2.ReturnTime);
        AddProperty((byte) 32, limitAlarm2.AckTime);
        AddProperty((byte) 33, limitAlarm2.Group);
        if (limitAlarm2.IsEnabled.ValueBool)
          limitAlarm2.initProperties(this);
      }
    }
    if (limitAlarm3 != null)
    {
      if (limitAlarm3 == alarm || alarm == null)
      {
        AddProperty((byte) 34, limitAlarm3.Limit);
        AddProperty((byte) 35, limitAlarm3.IsEnabled);
        AddProperty((byte) 36, limitAlarm3.Message);
        AddProperty((byte) 37, limitAlarm3.Priority);
        AddProperty((byte) 38, limitAlarm3.AlarmState);
        AddProperty((byte) 39, limitAlarm3.LastAlarmState);
        AddProperty((byte) 40, limitAlarm3.Ack);
        AddProperty((byte) 41, limitAlarm3.StartTime);
        AddProperty((byte) 42, limitAlarm3.ReturnTime);
        AddProperty((byte) 43, limitAlarm3.AckTime);
        AddProperty((byte) 44, limitAlarm3.Group);
        if (limitAlarm3.IsEnabled.ValueBool)
          limitAlarm3.initProperties(this);
      }
    }
    if (limitAlarm4 != null)
    {
      if (limitAlarm4 == alarm || alarm == null)
      {
        AddProperty((byte) 45, limitAlarm4.Limit);
        AddProperty((byte) 46, limitAlarm4.IsEnabled);
        AddProperty((byte) 47, limitAlarm4.Message);
        AddProperty((byte) 48, limitAlarm4.Priority);
        AddProperty((byte) 49, limitAlarm4.AlarmState);
        AddProperty((byte) 50, limitAlarm4.LastAlarmState);
        AddProperty((byte) 51, limitAlarm4.Ack);
        AddProperty((byte) 52, limitAlarm4.StartTime);
        AddProperty((byte) 53, limitAlarm4.ReturnTime);
        AddProperty((byte) 54, limitAlarm4.AckTime);
        AddProperty((byte) 55, limitAlarm4.Group);
        if (limitAlarm4.IsEnabled.ValueBool)
          limitAlarm4.initProperties(this);
      }
    }
    // The variance block has 13 ids (56 to 68) because it adds TimeToLevelUp and
    // PropLastValidValue, so the ids after it are not on the 11-wide pattern.
    if (varianceAlarm != null)
    {
      if (varianceAlarm == alarm || alarm == null)
      {
        AddProperty((byte) 56, varianceAlarm.Variance);
        AddProperty((byte) 57, varianceAlarm.TimeToLevelUp);
        AddProperty((byte) 58, varianceAlarm.IsEnabled);
        AddProperty((byte) 59, varianceAlarm.Message);
        AddProperty((byte) 60, varianceAlarm.Priority);
        AddProperty((byte) 61, varianceAlarm.AlarmState);
        AddProperty((byte) 62, varianceAlarm.LastAlarmState);
        AddProperty((byte) 63, varianceAlarm.Ack);
        AddProperty((byte) 64, varianceAlarm.PropLastValidValue);
        AddProperty((byte) 65, varianceAlarm.StartTime);
        AddProperty((byte) 66, varianceAlarm.ReturnTime);
        AddProperty((byte) 67, varianceAlarm.AckTime);
        AddProperty((byte) 68, varianceAlarm.Group);
        if (varianceAlarm.IsEnabled.ValueBool)
          varianceAlarm.initProperties(this);
      }
    }
    // The dead-band block also has 13 ids (69 to 81) and follows straight on from the variance
    // block.
    if (deadBandAlarm != null)
    {
      if (deadBandAlarm == alarm || alarm == null)
      {
        AddProperty((byte) 69, deadBandAlarm.DeadBand);
        AddProperty((byte) 70, deadBandAlarm.Time);
        AddProperty((byte) 71, deadBandAlarm.IsEnabled);
        AddProperty((byte) 72, deadBandAlarm.Message);
        AddProperty((byte) 73, deadBandAlarm.Priority);
        AddProperty((byte) 74, deadBandAlarm.AlarmState);
        AddProperty((byte) 75, deadBandAlarm.LastAlarmState);
        AddProperty((byte) 76, deadBandAlarm.Ack);
        AddProperty((byte) 77, deadBandAlarm.PropLastValidValue);
        AddProperty((byte) 78, deadBandAlarm.StartTime);
        AddProperty((byte) 79, deadBandAlarm.ReturnTime);
        AddProperty((byte) 80, deadBandAlarm.AckTime);
        AddProperty((byte) 81, deadBandAlarm.Group);
        if (deadBandAlarm.IsEnabled.ValueBool)
          deadBandAlarm.initProperties(this);
      }
    }
    // The time alarm has 12 ids (82 to 93), with PropLastValidValue but only one setting.
    if (timeAlarm != null)
    {
      if (timeAlarm == alarm || alarm == null)
      {
        AddProperty((byte) 82, timeAlarm.Time);
        AddProperty((byte) 83, timeAlarm.IsEnabled);
        AddProperty((byte) 84, timeAlarm.Message);
        AddProperty((byte) 85, timeAlarm.Priority);
        AddProperty((byte) 86, timeAlarm.AlarmState);
        AddProperty((byte) 87, timeAlarm.LastAlarmState);
        AddProperty((byte) 88, timeAlarm.Ack);
        AddProperty((byte) 89, timeAlarm.PropLastValidValue);
        AddProperty((byte) 90, timeAlarm.StartTime);
        AddProperty((byte) 91, timeAlarm.ReturnTime);
        AddProperty((byte) 92, timeAlarm.AckTime);
        AddProperty((byte) 93, timeAlarm.Group);
        if (timeAlarm.IsEnabled.ValueBool)
          timeAlarm.initProperties(this);
      }
    }
    // The named alarm starts at 117 rather than 94. Ids 94 to 116 are not assigned here, and this
    // block ends at 127.
    if (namedAlarm != null)
    {
      if (namedAlarm == alarm || alarm == null)
      {
        AddProperty((byte) 117, namedAlarm.Name);
        AddProperty((byte) 118, namedAlarm.IsEnabled);
        AddProperty((byte) 119, namedAlarm.Message);
        AddProperty((byte) 120, namedAlarm.Priority);
        AddProperty((byte) 121, namedAlarm.AlarmState);
        AddProperty((byte) 122, namedAlarm.LastAlarmState);
        AddProperty((byte) 123, namedAlarm.Ack);
        AddProperty((byte) 124, namedAlarm.StartTime);
        AddProperty((byte) 125, namedAlarm.ReturnTime);
        AddProperty((byte) 126, namedAlarm.AckTime);
        AddProperty((byte) 127, namedAlarm.Group);
        if (namedAlarm.IsEnabled.ValueBool)
          namedAlarm.initProperties(this);
      }
    }
  }
}
