using System.Xml.Serialization;
using Kernel.Alarm;
using ProtoBuf;

namespace Kernel.Tag;

public abstract partial class TagNumeric : AbstractTag, ITagNumeric
{
    #region Métodos
    
    #region Métodos de actualização e verificação de estouro de limites

    /// <summary>
    /// Publishes every field of one alarm, each under its own fixed property number. The alarm is
    /// matched by reference against the tag's own alarm fields, so an alarm object the tag does not
    /// hold publishes nothing.
    /// </summary>
    public void UpdatePropertiesAlarm(IAlarm alarm)
    {
        // Each branch reads from the matched field, not from the parameter. This is the same
        // object, because the branch is only entered when the two references are equal.
        if (alarm == aHVlB8lLoi)
        {
            UpdateProperty(aHVlB8lLoi.Limit, 34);
            UpdateProperty(aHVlB8lLoi.StartTime, 41);
            UpdateProperty(aHVlB8lLoi.ReturnTime, 42);
            UpdateProperty(aHVlB8lLoi.AckTime, 43);
            UpdateProperty(aHVlB8lLoi.Priority, 37);
            UpdateProperty(aHVlB8lLoi.LastAlarmState, 39);
            UpdateProperty(aHVlB8lLoi.AlarmState, 38);
            UpdateProperty(aHVlB8lLoi.Message, 36);
            UpdateProperty(aHVlB8lLoi.Ack, 40);
            UpdateProperty(aHVlB8lLoi.Group, 44);
        }
        else if(alarm == M7alOmMo9M)
        {
            UpdateProperty(M7alOmMo9M.Limit, 45);
            UpdateProperty(M7alOmMo9M.StartTime, 52);
            UpdateProperty(M7alOmMo9M.ReturnTime, 53);
            UpdateProperty(M7alOmMo9M.AckTime, 54);
            UpdateProperty(M7alOmMo9M.Priority, 48);
            UpdateProperty(M7alOmMo9M.LastAlarmState, 50);
            UpdateProperty(M7alOmMo9M.AlarmState, 49);
            UpdateProperty(M7alOmMo9M.Message, 47);
            UpdateProperty(M7alOmMo9M.Ack, 51);
            UpdateProperty(M7alOmMo9M.Group, 55);
        }
        else if(alarm == gkGlldI0nj)
        {
            UpdateProperty(gkGlldI0nj.Limit, 23);
            UpdateProperty(gkGlldI0nj.StartTime, 30);
            UpdateProperty(gkGlldI0nj.ReturnTime, 31);
            UpdateProperty(gkGlldI0nj.AckTime, 32);
            UpdateProperty(gkGlldI0nj.Priority, 26);
            UpdateProperty(gkGlldI0nj.LastAlarmState, 28);
            UpdateProperty(gkGlldI0nj.AlarmState, 27);
            UpdateProperty(gkGlldI0nj.Message, 25);
            UpdateProperty(gkGlldI0nj.Ack, 29);
            UpdateProperty(gkGlldI0nj.Group, 33);
        }
        else if(alarm == YamluSUcVI)
        {
            UpdateProperty(YamluSUcVI.Limit, 12);
            UpdateProperty(YamluSUcVI.StartTime, 19);
            UpdateProperty(YamluSUcVI.ReturnTime, 20);
            UpdateProperty(YamluSUcVI.AckTime, 21);
            UpdateProperty(YamluSUcVI.Priority, 15);
            UpdateProperty(YamluSUcVI.LastAlarmState, 17);
            UpdateProperty(YamluSUcVI.AlarmState, 16);
            UpdateProperty(YamluSUcVI.Message, 14);
            UpdateProperty(YamluSUcVI.Ack, 18);
            UpdateProperty(YamluSUcVI.Group, 22);
        }
        else if(alarm == XFMl4atGVx)
        {
            // This branch and the next two publish no Limit. Each has its own extra fields, such
            // as PropLastValidValue, Time, DeadBand, Variance and TimeToLevelUp, with numbers
            // outside the limit alarms' blocks.
            UpdateProperty(XFMl4atGVx.PropLastValidValue, 89);
            UpdateProperty(XFMl4atGVx.Time, 82);
            UpdateProperty(XFMl4atGVx.StartTime, 90);
            UpdateProperty(XFMl4atGVx.ReturnTime, 91);
            UpdateProperty(XFMl4atGVx.AckTime, 92);
            UpdateProperty(XFMl4atGVx.Priority, 85);
            UpdateProperty(XFMl4atGVx.LastAlarmState, 87);
            UpdateProperty(XFMl4atGVx.AlarmState, 86);
            UpdateProperty(XFMl4atGVx.Message, 84);
            UpdateProperty(XFMl4atGVx.Ack, 88);
            UpdateProperty(XFMl4atGVx.Group, 93);
        }
        else if(alarm == dUslFjmOPQ)
        {
            UpdateProperty(dUslFjmOPQ.PropLastValidValue, 77);
            UpdateProperty(dUslFjmOPQ.DeadBand, 69);
            UpdateProperty(dUslFjmOPQ.Time, 70);
            UpdateProperty(dUslFjmOPQ.StartTime, 78);
            UpdateProperty(dUslFjmOPQ.ReturnTime, 79);
            UpdateProperty(dUslFjmOPQ.AckTime, 80);
            UpdateProperty(dUslFjmOPQ.Priority, 73);
            UpdateProperty(dUslFjmOPQ.LastAlarmState, 75);
            UpdateProperty(dUslFjmOPQ.AlarmState, 74);
            UpdateProperty(dUslFjmOPQ.Message, 72);
            UpdateProperty(dUslFjmOPQ.Ack, 76);
            UpdateProperty(dUslFjmOPQ.Group, 81);
        }
        else if(alarm == AHAld1s9kD)
        {
            UpdateProperty(AHAld1s9kD.PropLastValidValue, 64);
            UpdateProperty(AHAld1s9kD.StartTime, 65);
            UpdateProperty(AHAld1s9kD.ReturnTime, 66);
            UpdateProperty(AHAld1s9kD.AckTime, 67);
            UpdateProperty(AHAld1s9kD.Priority, 60);
            UpdateProperty(AHAld1s9kD.LastAlarmState, 62);
            UpdateProperty(AHAld1s9kD.AlarmState, 61);
            UpdateProperty(AHAld1s9kD.Message, 59);
            UpdateProperty(AHAld1s9kD.Ack, 63);
            UpdateProperty(AHAld1s9kD.Variance, 56);
            UpdateProperty(AHAld1s9kD.TimeToLevelUp, 57);
            UpdateProperty(AHAld1s9kD.Group, 68);
        }
        else if (alarm == H0ZlVcss5O)
        {
            // Only this alarm publishes its Name and IsEnabled. Its numbers start at 117, apart
            // from the other blocks.
            UpdateProperty(H0ZlVcss5O.Name, 117);
            UpdateProperty(H0ZlVcss5O.IsEnabled, 118);
            UpdateProperty(H0ZlVcss5O.StartTime, 124);
            UpdateProperty(H0ZlVcss5O.ReturnTime, 125);
            UpdateProperty(H0ZlVcss5O.AckTime, 126);
            UpdateProperty(H0ZlVcss5O.Priority, 120);
            UpdateProperty(H0ZlVcss5O.LastAlarmState, 122);
            UpdateProperty(H0ZlVcss5O.AlarmState, 121);
            UpdateProperty(H0ZlVcss5O.Message, 119);
            UpdateProperty(H0ZlVcss5O.Ack, 123);
            UpdateProperty(H0ZlVcss5O.Group, 127);
        }
    }
    /// <summary>
    /// Runs the Check of each enabled alarm and then refreshes the overall alarm state. The order
    /// of the checks is fixed, and it matters only if one alarm's Check reads the state of another.
    /// </summary>
    protected override void CheckValueAlarm()
    {
        // The master switch turns off every alarm. When it is off, UpdateAlarmActive is also
        // skipped, so the overall state keeps whatever value it had before.
        if (!IsAlarmEnabled)
            return;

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

        // This comes after all the checks so the overall state is computed from results taken on
        // the current value. If it ran earlier, it would reflect the previous value.
        UpdateAlarmActive();
    }

    #endregion
   

    #endregion
}
