/*
 * Maps a property name to a numeric index, ignoring letter case, so numeric tags can address their
 * own fields and their alarms' fields by number. Plain names are matched whole first. Other names
 * are split at the first dot into an alarm name and a field name. Each alarm kind has its own
 * range of indices, and the lookup gives -1 when that alarm object is null. Names whose alarm part
 * matches no known alarm fall through to the base class lookup.
 */
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;
using System.Windows.Forms;
using ConfigSuite.Variables.Tags;
using ProtoBuf;
using ServiceCommonTypes;
using Kernel.Alarm;
using Kernel.Models.Tables;

namespace Kernel.Tag
{
    [DataContract(Name = "TagNumeric", Namespace = "Kernel.Tag")]
    [ProtoInclude(1007, typeof(TagInteger))]
    [ProtoInclude(1008, typeof(TagFloat))]
    public abstract partial class TagNumeric : AbstractTag, ITagNumeric
    {
        #region Methods
        /// <summary>
        /// Returns an index, or -1 for an unknown field of a known alarm. For example, "hi.limit"
        /// gives 34 when alarmHi is set, and -1 when it is not.
        /// </summary>
        public override int GetPropertyIndex(string prop)
		{
			// The whole name is matched before any dot splitting. So "MINVALUE.X" matches nothing
			// here, has no alarm prefix below, and goes on to the base lookup. A null prop throws
			// here.
			string text = prop.ToUpper();
			switch (text)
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
			// The alarm part is everything before the first dot, or the whole name when there is
			// no dot. "HiHi.Ack" gives "HIHI".
			string text2 = prop.ToUpper().Substring(0, prop.IndexOf('.') == -1 ? prop.Length : prop.IndexOf('.'));
			// The field part is everything after the first dot, or empty when there is no dot.
			// Only the first dot splits, so "HI.STATE.X" gives "STATE.X", which matches no case
			// and returns -1.
			string text3 = prop.IndexOf('.') == -1 ? "" : prop.ToUpper().Substring(prop.IndexOf('.') + 1);
			switch (text2)
			{
			case "LOLO":
				// A missing alarm ends the lookup with -1 and never falls back to the base lookup.
				// An alarm name is still claimed here even when the tag has no such alarm.
				if (alarmLoLo == null)
				{
					return -1;
				}
				// A bare alarm name such as "LOLO" gives the alarm's first field index, but only
				// when it equals the upper-cased AlarmFields name. Otherwise the empty field part
				// reaches the switch below and gives -1.
				if (text2 == AlarmFields.LoLo.ToString().ToUpper() && text3 == "")
				{
					return 12;
				}
				// Level alarms share one field layout of 11 consecutive indices. LOLO uses 12–22,
				// LO 23–33, HI 34–44 and HIHI 45–55.
				switch (text3)
				{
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
				default:
					return -1;
				}
			case "LO":
				if (alarmLo == null)
				{
					return -1;
				}
				if (text2 == AlarmFields.Lo.ToString().ToUpper() && text3 == "")
				{
					return 23;
				}
				switch (text3)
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
				default:
					return -1;
				}
			case "HI":
				if (alarmHi == null)
				{
					return -1;
				}
				if (text2 == AlarmFields.Hi.ToString().ToUpper() && text3 == "")
				{
					return 34;
				}
				switch (text3)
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
				default:
					return -1;
				}
			case "HIHI":
				if (alarmHiHi == null)
				{
					return -1;
				}
				if (text2 == AlarmFields.HiHi.ToString().ToUpper() && text3 == "")
				{
					return 45;
				}
				switch (text3)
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
				default:
					return -1;
				}
			// Deviation, freeze and watchdog alarms have extra fields, so their ranges differ in
			// length. DEVIATION uses 56–68, FREEZE 69–81 and WATCHDOG 82–93, each starting with
			// its own first field.
			case "DEVIATION":
				if (alarmDeviation == null)
				{
					return -1;
				}
				if (text2 == AlarmFields.Deviation.ToString().ToUpper() && text3 == "")
				{
					return 56;
				}
				switch (text3)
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
				default:
					return -1;
				}
			case "FREEZE":
				if (alarmFreeze == null)
				{
					return -1;
				}
				if (text2 == AlarmFields.Freeze.ToString().ToUpper() && text3 == "")
				{
					return 69;
				}
				switch (text3)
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
				default:
					return -1;
				}
			case "WATCHDOG":
				if (alarmWatchDog == null)
				{
					return -1;
				}
				if (text2 == AlarmFields.WatchDog.ToString().ToUpper() && text3 == "")
				{
					return 82;
				}
				switch (text3)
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
				default:
					return -1;
				}
			// Enumeration indices start at 117, above SETPOINT (115) and ALARMACTIVE (114), rather
			// than following on from 93.
			case "ENUMERATION":
				if (alarmEnumeration == null)
				{
					return -1;
				}
				if (text2 == AlarmFields.Enumeration.ToString().ToUpper() && text3 == "")
				{
					return 117;
				}
				switch (text3)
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
				default:
					return -1;
				}
			}
			// This is reached only when the alarm part names no known alarm. The original, unsplit
			// and not upper-cased name is passed on.
			return base.GetPropertyIndex(prop);
		}
        #endregion
    }
}
