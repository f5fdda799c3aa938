/*
 * Translates a numeric tag's property name into the integer slot number used to address that
 * property, ignoring letter case. The name can be a plain field or an alarm-qualified path of the
 * form "Alarm.Field". Five top-level names are matched first: the value range, engineering units,
 * setpoint and alarm-active flag. Otherwise the text before the first dot picks an alarm kind, and
 * the text after it picks a field within that alarm's numbered block. A known alarm kind whose
 * alarm object is null yields -1, as does an unknown field of a known alarm, and any other prefix
 * is passed to the base tag's lookup.
 */
using System;
using System.Runtime.Serialization;

using Kernel.Alarm;
namespace Kernel.Tag;

public abstract partial class TagNumeric: AbstractTag, ITagNumeric
{
    /// ----------------------------------------------------------
    /// 获取属性序列号
    public override int GetPropertyIndex(string prop)
    {
        // Whole-name matches come first, so these five names never reach the alarm parsing below;
        // a null prop throws here at ToUpper.
        switch (prop.ToUpper())
        {
            case "MINVALUE":
                return 9;
            case "MAXVALUE":
                return 10;
            case "ENGUNITS":
                return 11;
            case "SETPOINT":
                return 115;
            case "ALARMACTIVE":
                return 114;
        }

        string id;
        // The dot position is found in the original string and then applied to its upper-cased
        // copy; only the first dot splits, so "Hi.Ack.X" gives the field "ACK.X", which matches no
        // case and yields -1.
        int idx = prop.IndexOf('.');
        // Without a dot the whole upper-cased name becomes the alarm prefix, e.g. "hihi" gives
        // alarm "HIHI" and an empty field.
        string alarm = prop.ToUpper().Substring(0, idx == -1 ? prop.Length : idx);
        if (idx != -1)
        {
            // A trailing dot, as in "Lo.", leaves an empty field here, so it behaves exactly like
            // the bare name "Lo".
            id = prop.ToUpper().Substring(idx + 1);
        }
        else
        {
            id = "";
        }
        // Each alarm kind owns a contiguous block of indexes, and the outer case only selects the
        // block while the inner switch picks the offset, e.g. "hi.ack" becomes alarm "HI", field
        // "ACK" and returns 40.
        switch (alarm)
        {
            case "LOLO":
                // A known alarm kind whose alarm object is null returns -1 directly instead of
                // falling back to the base lookup.
                if (_limitAlarmLoLo == null)
                    return -1;
                // A bare alarm name maps to the block's first index, the same as its LIMIT field;
                // if the enum name does not match, the empty field reaches the inner switch,
                // matches nothing and yields -1.
                if (alarm == AlarmFields.LoLo.ToString().ToUpper() && id == "")
                    return 12;
                switch (id)
                {
                    // The limit-alarm fields follow a fixed order of eleven, so each index is 12
                    // plus the field's position: ACK is seventh, giving 12 + 6 = 18.
                    case "LIMIT":
                        return 12;
                    case "ISENABLED":
                        return 13;
                    case "MESSAGE":
                        return 14;
                    case "PRIORITY":
                        return 15;
                    case "STATE":
                        return 16;
                    case "LASTSTATE":
                        return 17;
                    case "ACK":
                        return 18;
                    case "STARTTIME":
                        return 19;
                    case "RETURNTIME":
                        return 20;
                    case "ACKTIME":
                        return 21;
                    case "GROUP":
                        return 22;
                }
                // A field name not listed for this alarm kind, including an empty one, ends here
                // with -1.
                return -1;

            // The Lo block repeats the LoLo field order shifted by eleven, covering 23 to 33.
            case "LO":
                if (_limitAlarmLo == null)
                    return -1;
                if (alarm == AlarmFields.Lo.ToString().ToUpper() && id == "")
                    return 23;
                switch (id)
                {
                    case "LIMIT":
                        return 23;
                    case "ISENABLED":
                        return 24;
                    case "MESSAGE":
                        return 25;
                    case "PRIORITY":
                        return 26;
                    case "STATE":
                        return 27;
                    case "LASTSTATE":
                        return 28;
                    case "ACK":
                        return 29;
                    case "STARTTIME":
                        return 30;
                    case "RETURNTIME":
                        return 31;
                    case "ACKTIME":
                        return 32;
                    case "GROUP":
                        return 33;
                }
                return -1;

            // The Hi block uses the same eleven-field order, covering 34 to 44.
            case "HI":
                if (_limitAlarmHi == null)
                    return -1;
                if (alarm == AlarmFields.Hi.ToString().ToUpper() && id == "")
                    return 34;
                switch (id)
                {
                    case "LIMIT":
                        return 34;
                    case "ISENABLED":
                        return 35;
                    case "MESSAGE":
                        return 36;
                    case "PRIORITY":
                        return 37;
                    case "STATE":
                        return 38;
                    case "LASTSTATE":
                        return 39;
                    case "ACK":
                        return 40;
                    case "STARTTIME":
                        return 41;
                    case "RETURNTIME":
                        return 42;
                    case "ACKTIME":
                        return 43;
                    case "GROUP":
                        return 44;
                }
                return -1;

            // The HiHi block uses the same eleven-field order, covering 45 to 55.
            case "HIHI":
                if (_limitAlarmHiHi == null)
                    return -1;
                if (alarm == AlarmFields.HiHi.ToString().ToUpper() && id == "")
                    return 45;
                switch (id)
                {
                    case "LIMIT":
                        return 45;
                    case "ISENABLED":
                        return 46;
                    case "MESSAGE":
                        return 47;
                    case "PRIORITY":
                        return 48;
                    case "STATE":
                        return 49;
                    case "LASTSTATE":
                        return 50;
                    case "ACK":
                        return 51;
                    case "STARTTIME":
                        return 52;
                    case "RETURNTIME":
                        return 53;
                    case "ACKTIME":
                        return 54;
                    case "GROUP":
                        return 55;
                }
                return -1;

            // Deviation has VARIANCE and TIMETOLEVELUP before the common fields and also
            // LASTVALIDVALUE, making thirteen indexes from 56 to 68; e.g. "deviation.ack" returns
            // 63.
            case "DEVIATION":
                if (_deviationAlarm == null)
                    return -1;
                if (alarm == AlarmFields.Deviation.ToString().ToUpper() && id == "")
                    return 56;
                switch (id)
                {
                    case "VARIANCE":
                        return 56;
                    case "TIMETOLEVELUP":
                        return 57;
                    case "ISENABLED":
                        return 58;
                    case "MESSAGE":
                        return 59;
                    case "PRIORITY":
                        return 60;
                    case "STATE":
                        return 61;
                    case "LASTSTATE":
                        return 62;
                    case "ACK":
                        return 63;
                    case "LASTVALIDVALUE":
                        return 64;
                    case "STARTTIME":
                        return 65;
                    case "RETURNTIME":
                        return 66;
                    case "ACKTIME":
                        return 67;
                    case "GROUP":
                        return 68;
                }
                return -1;

            // Freeze starts its thirteen indexes at 69 with DEADBAND as the default field, so a
            // bare "Freeze" and "Freeze.Deadband" both resolve to 69.
            case "FREEZE":
                if (_freezeAlarm == null)
                    return -1;
                if (alarm == AlarmFields.Freeze.ToString().ToUpper() && id == "")
                    return 69;
                switch (id)
                {
                    case "DEADBAND":
                        return 69;
                    case "TIME":
                        return 70;
                    case "ISENABLED":
                        return 71;
                    case "MESSAGE":
                        return 72;
                    case "PRIORITY":
                        return 73;
                    case "STATE":
                        return 74;
                    case "LASTSTATE":
                        return 75;
                    case "ACK":
                        return 76;
                    case "LASTVALIDVALUE":
                        return 77;
                    case "STARTTIME":
                        return 78;
                    case "RETURNTIME":
                        return 79;
                    case "ACKTIME":
                        return 80;
                    case "GROUP":
                        return 81;
                }
                return -1;

            // WatchDog has TIME as its default field and twelve indexes from 82 to 93, including
            // LASTVALIDVALUE at 89.
            case "WATCHDOG":
                if (_watchDogAlarm == null)
                    return -1;
                if (alarm == AlarmFields.WatchDog.ToString().ToUpper() && id == "")
                    return 82;
                switch (id)
                {
                    case "TIME":
                        return 82;
                    case "ISENABLED":
                        return 83;
                    case "MESSAGE":
                        return 84;
                    case "PRIORITY":
                        return 85;
                    case "STATE":
                        return 86;
                    case "LASTSTATE":
                        return 87;
                    case "ACK":
                        return 88;
                    case "LASTVALIDVALUE":
                        return 89;
                    case "STARTTIME":
                        return 90;
                    case "RETURNTIME":
                        return 91;
                    case "ACKTIME":
                        return 92;
                    case "GROUP":
                        return 93;
                }
                return -1;

            // Enumeration starts at 117, so this method never returns 94 to 113 or 116; its
            // default field is NAME.
            case "ENUMERATION":
                if (_enumerationAlarm == null)
                    return -1;
                if (alarm == AlarmFields.Enumeration.ToString().ToUpper() && id == "")
                    return 117;
                switch (id)
                {
                    case "NAME":
                        return 117;
                    case "ISENABLED":
                        return 118;
                    case "MESSAGE":
                        return 119;
                    case "PRIORITY":
                        return 120;
                    case "STATE":
                        return 121;
                    case "LASTSTATE":
                        return 122;
                    case "ACK":
                        return 123;
                    case "STARTTIME":
                        return 124;
                    case "RETURNTIME":
                        return 125;
                    case "ACKTIME":
                        return 126;
                    case "GROUP":
                        return 127;
                }
                return -1;

        }
        // Any prefix that is not an alarm kind, such as "MinValue.X" or "Foo", is handed to the
        // base lookup with its original casing.
        return base.GetPropertyIndex(prop);
    }
}
