/*
 * Defines the numeric tag's property-name table for the ProtoBuff region, along with the optional
 * alarms that can be switched on and off. GetPropertyName asks the base tag for a name first and
 * consults its own index table only when the base returns an empty string. Each alarm flag's
 * setter builds its alarm object, or removes and disposes it. The same setter writes the value
 * just assigned into IsAlarmEnabled. Reading a flag reads the live alarm's own IsEnabled property,
 * or gives false when no alarm object exists.
 */
using Kernel.Alarm;

namespace Kernel.Tag
{
    public abstract partial class TagNumeric : AbstractTag, ITagNumeric
    {
        #region ProtoBuff

        /// <summary>
        /// Turns a numeric property index into its upper-case name, so that the slot positions used
        /// in the ProtoBuff region can be matched to names. Many names recur across index ranges;
        /// ISENABLED, for example, is returned for 13, 24, 35, 46, 58, 71, 83 and 118. A name
        /// therefore does not identify a single index, and callers that need one slot must keep the
        /// index.
        /// </summary>
        public override string GetPropertyName(int index)
        {
            // The base class gets the first chance at every index. Whatever it names takes
            // precedence over this switch, even where this switch has its own case.
            var result = base.GetPropertyName(index);

            // An empty string is how "not named" is signalled here, so only a non-empty base
            // answer ends the lookup.
            if (result != "")
            {
                return result;
            }

            // Indices 9–93, 114, 115 and 117–127 are mapped. Indices 94–113, 116, and any index
            // above 127 or below 9 that the base does not name, fall through to the empty result.
            switch (index)
            {
                // Indices 9–11 name the value-range and units properties exposed below as
                // MinValue, MaxValue and EngUnits.
                case 9:
                    {
                        return "MINVALUE";
                    }
                case 10:
                    {
                        return "MAXVALUE";
                    }
                case 11:
                    {
                        return "ENGUNITS";
                    }
                case 12:
                    {
                        // Indices 12–22 form a run of eleven names from LIMIT to GROUP. The runs
                        // 23–33, 34–44 and 45–55 repeat the same eleven names in the same order.
                        return "LIMIT";
                    }
                case 13:
                    {
                        return "ISENABLED";
                    }
                case 14:
                    {
                        return "MESSAGE";
                    }
                case 15:
                    {
                        return "PRIORITY";
                    }
                case 16:
                    {
                        return "STATE";
                    }
                case 17:
                    {
                        return "LASTSTATE";
                    }
                case 18:
                    {
                        return "ACK";
                    }
                case 19:
                    {
                        return "STARTTIME";
                    }
                case 20:
                    {
                        return "RETURNTIME";
                    }
                case 21:
                    {
                        return "ACKTIME";
                    }
                case 22:
                    {
                        return "GROUP";
                    }
                case 23:
                    {
                        return "LIMIT";
                    }
                case 24:
                    {
                        return "ISENABLED";
                    }
                case 25:
                    {
                        return "MESSAGE";
                    }
                case 26:
                    {
                        return "PRIORITY";
                    }
                case 27:
                    {
                        return "STATE";
                    }
                case 28:
                    {
                        return "LASTSTATE";
                    }
                case 29:
                    {
                        return "ACK";
                    }
                case 30:
                    {
                        return "STARTTIME";
                    }
                case 31:
                    {
                        return "RETURNTIME";
                    }
                case 32:
                    {
                        return "ACKTIME";
                    }
                case 33:
                    {
                        return "GROUP";
                    }
                case 34:
                    {
                        return "LIMIT";
                    }
                case 35:
                    {
                        return "ISENABLED";
                    }
                case 36:
                    {
                        return "MESSAGE";
                    }
                case 37:
                    {
                        return "PRIORITY";
                    }
                case 38:
                    {
                        return "STATE";
                    }
                case 39:
                    {
                        return "LASTSTATE";
                    }
                case 40:
                    {
                        return "ACK";
                    }
                case 41:
                    {
                        return "STARTTIME";
                    }
                case 42:
                    {
                        return "RETURNTIME";
                    }
                case 43:
                    {
                        return "ACKTIME";
                    }
                case 44:
                    {
                        return "GROUP";
                    }
                case 45:
                    {
                        return "LIMIT";
                    }
                case 46:
                    {
                        return "ISENABLED";
                    }
                case 47:
                    {
                        return "MESSAGE";
                    }
                case 48:
                    {
                        return "PRIORITY";
                    }
                case 49:
                    {
                        return "STATE";
                    }
                case 50:
                    {
                        return "LASTSTATE";
                    }
                case 51:
                    {
                        return "ACK";
                    }
                case 52:
                    {
                        return "STARTTIME";
                    }
                case 53:
                    {
                        return "RETURNTIME";
                    }
                case 54:
                    {
                        return "ACKTIME";
                    }
                case 55:
                    {
                        return "GROUP";
                    }
                case 56:
                    {
                        // From 56 the pattern changes. VARIANCE and TIMETOLEVELUP open this run in
                        // place of LIMIT, and LASTVALIDVALUE is added after ACK, so this run ends
                        // at GROUP on 68.
                        return "VARIANCE";
                    }
                case 57:
                    {
                        return "TIMETOLEVELUP";
                    }
                case 58:
                    {
                        return "ISENABLED";
                    }
                case 59:
                    {
                        return "MESSAGE";
                    }
                case 60:
                    {
                        return "PRIORITY";
                    }
                case 61:
                    {
                        return "STATE";
                    }
                case 62:
                    {
                        return "LASTSTATE";
                    }
                case 63:
                    {
                        return "ACK";
                    }
                case 64:
                    {
                        return "LASTVALIDVALUE";
                    }
                case 65:
                    {
                        return "STARTTIME";
                    }
                case 66:
                    {
                        return "RETURNTIME";
                    }
                case 67:
                    {
                        return "ACKTIME";
                    }
                case 68:
                    {
                        return "GROUP";
                    }
                case 69:
                    {
                        // Indices 69–81 start with DEADBAND and TIME and then follow the same
                        // shape as 56–68, with LASTVALIDVALUE after ACK and GROUP at 81.
                        return "DEADBAND";
                    }
                case 70:
                    {
                        return "TIME";
                    }
                case 71:
                    {
                        return "ISENABLED";
                    }
                case 72:
                    {
                        return "MESSAGE";
                    }
                case 73:
                    {
                        return "PRIORITY";
                    }
                case 74:
                    {
                        return "STATE";
                    }
                case 75:
                    {
                        return "LASTSTATE";
                    }
                case 76:
                    {
                        return "ACK";
                    }
                case 77:
                    {
                        return "LASTVALIDVALUE";
                    }
                case 78:
                    {
                        return "STARTTIME";
                    }
                case 79:
                    {
                        return "RETURNTIME";
                    }
                case 80:
                    {
                        return "ACKTIME";
                    }
                case 81:
                    {
                        return "GROUP";
                    }
                case 82:
                    {
                        // Indices 82–93 open with TIME alone and run the same eleven-name tail
                        // through GROUP at 93.
                        return "TIME";
                    }
                case 83:
                    {
                        return "ISENABLED";
                    }
                case 84:
                    {
                        return "MESSAGE";
                    }
                case 85:
                    {
                        return "PRIORITY";
                    }
                case 86:
                    {
                        return "STATE";
                    }
                case 87:
                    {
                        return "LASTSTATE";
                    }
                case 88:
                    {
                        return "ACK";
                    }
                case 89:
                    {
                        return "LASTVALIDVALUE";
                    }
                case 90:
                    {
                        return "STARTTIME";
                    }
                case 91:
                    {
                        return "RETURNTIME";
                    }
                case 92:
                    {
                        return "ACKTIME";
                    }
                case 93:
                    {
                        return "GROUP";
                    }
                case 114:
                    {
                        // 114 and 115 stand alone, and 115 names the SetPoint property exposed
                        // below.
                        return "ALARMACTIVE";
                    }
                case 115:
                    {
                        return "SETPOINT";
                    }
                case 117:
                    {
                        // Index 116 is not mapped. Indices 117–127 open with NAME and then repeat
                        // the ISENABLED-to-GROUP sequence, without LASTVALIDVALUE.
                        return "NAME";
                    }
                case 118:
                    {
                        return "ISENABLED";
                    }
                case 119:
                    {
                        return "MESSAGE";
                    }
                case 120:
                    {
                        return "PRIORITY";
                    }
                case 121:
                    {
                        return "STATE";
                    }
                case 122:
                    {
                        return "LASTSTATE";
                    }
                case 123:
                    {
                        return "ACK";
                    }
                case 124:
                    {
                        return "STARTTIME";
                    }
                case 125:
                    {
                        return "RETURNTIME";
                    }
                case 126:
                    {
                        return "ACKTIME";
                    }
                case 127:
                    {
                        return "GROUP";
                    }
            }

            // The same empty value the base check looks for, returned for any index that no case
            // covers.
            return "";
        }

        #endregion

        #region Properties

        #region ITag

        #region Values

        /// <summary>
        /// Read-only access; the getter hands back the stored property object itself, so callers
        /// read and change its state through ITagProperty and never replace the object.
        /// </summary>
        public ITagProperty MinValue
        {
            get { return _minValue; }
        }

        public ITagProperty MaxValue
        {
            get { return _maxValue; }
        }

        public ITagProperty EngUnits
        {
            get { return _engUnits; }
        }


        /// <summary>
        /// Like the three properties above, this has no setter, so the stored object can only be
        /// replaced from inside the class.
        /// </summary>
        public ITagProperty SetPoint
        {
            get { return _setPoint; }
        }
        #endregion

        #endregion

        #region Alarms

        /// <summary>
        /// Gets or sets IsEnabled for Hi Alarm.
        /// </summary>
        public bool IsLimitAlarmHiEnabled
        {
            // Reports false both when no Hi alarm exists and when the alarm exists but its
            // IsEnabled property holds false. This flag can therefore read false right after being
            // set true if the new alarm's IsEnabled is false.
            get
            {
                if (_limitAlarmHi != null)
                {
                    return _limitAlarmHi.IsEnabled.ValueBool;
                }
                return false;
            }
            set
            {
                // Setting true builds a new alarm object. An existing one is released and
                // disposed first, so enabling twice leaves only the new instance registered.
                if (value)
                {
                    if (_limitAlarmHi != null)
                    {
                        RemoveAlarmProperties(_limitAlarmHi);
                        _limitAlarmHi.Dispose();
                    }
                    // The second constructor argument is true for the Hi and HiHi alarms and false
                    // for Lo and LoLo. InitOptional runs only after the object is fully built and
                    // assigned, so it sees the new instance through the field.
                    _limitAlarmHi = new LimitAlarm(this, true, AlarmFields.Hi, true);
                    InitOptional(_limitAlarmHi);
                }
                else if (_limitAlarmHi != null)
                {
                    // The order here matters. The alarm goes through RemoveAlarmProperties while it is still
                    // live, then it is disposed, then the reference is cleared. Disposing first
                    // would hand a disposed object to RemoveAlarmProperties. Clearing first would lose the
                    // reference.
                    RemoveAlarmProperties(_limitAlarmHi);
                    _limitAlarmHi.Dispose();
                    _limitAlarmHi = null;
                }
                // This runs on every set, including a set of false when no alarm existed.
                // IsAlarmEnabled takes the value just written, whatever the state of the other
                // five alarms.
                IsAlarmEnabled = value;
            }
        }
        public bool IsLimitAlarmHiHiEnabled
        {
            // Same rule as the Hi flag: false when the field is null, otherwise the alarm's own
            // IsEnabled value.
            get
            {
                if (_limitAlarmHiHi != null)
                {
                    return _limitAlarmHiHi.IsEnabled.ValueBool;
                }

                return false;
            }
            set
            {
                if (value)
                {
                    // Like the other enable branches, this releases any existing instance before
                    // replacing it.
                    if (_limitAlarmHiHi != null)
                    {
                        RemoveAlarmProperties(_limitAlarmHiHi);
                        _limitAlarmHiHi.Dispose();
                    }
                    // Enabling always builds a fresh instance, so any state the previous HiHi
                    // alarm held is not carried over to the new one.
                    _limitAlarmHiHi = new LimitAlarm(this, true, AlarmFields.HiHi, true);
                    InitOptional(_limitAlarmHiHi);
                }
                else if (_limitAlarmHiHi != null)
                {
                    // Same order as the Hi alarm: RemoveAlarmProperties, then Dispose, then null.
                    RemoveAlarmProperties(_limitAlarmHiHi);
                    _limitAlarmHiHi.Dispose();
                    _limitAlarmHiHi = null;
                }
                // As with Hi, the shared IsAlarmEnabled flag follows only this latest assignment.
                IsAlarmEnabled = value;
            }
        }

        public bool IsLimitAlarmLoEnabled
        {
            // Reads through to the Lo alarm's IsEnabled property when one exists. A missing alarm
            // reads as false.
            get
            {
                if (_limitAlarmLo != null)
                {
                    return _limitAlarmLo.IsEnabled.ValueBool;
                }

                return false;
            }
            set
            {
                if (value)
                {
                    if (_limitAlarmLo != null)
                    {
                        RemoveAlarmProperties(_limitAlarmLo);
                        _limitAlarmLo.Dispose();
                    }
                    // The Lo alarm passes false as the second constructor argument, where Hi and
                    // HiHi pass true.
                    _limitAlarmLo = new LimitAlarm(this, false, AlarmFields.Lo, true);
                    InitOptional(_limitAlarmLo);
                }
                else if (_limitAlarmLo != null)
                {
                    // Disabling keeps the same order as the other alarms: the properties are
                    // removed while the object is live, then it is disposed, then the field is
                    // cleared.
                    RemoveAlarmProperties(_limitAlarmLo);
                    _limitAlarmLo.Dispose();
                    _limitAlarmLo = null;
                }
                // Writing false to this flag also writes false to IsAlarmEnabled, whether or not a
                // Lo alarm existed.
                IsAlarmEnabled = value;
            }
        }
        public bool IsLimitAlarmLoLoEnabled
        {
            // Same null-to-false rule as the other alarm flags.
            get
            {
                if (_limitAlarmLoLo != null)
                {
                    return _limitAlarmLoLo.IsEnabled.ValueBool;
                }

                return false;
            }
            set
            {
                if (value)
                {
                    if (_limitAlarmLoLo != null)
                    {
                        RemoveAlarmProperties(_limitAlarmLoLo);
                        _limitAlarmLoLo.Dispose();
                    }
                    // LoLo uses false for the second argument, the same as Lo, and differs from it
                    // only in the AlarmFields value.
                    _limitAlarmLoLo = new LimitAlarm(this, false, AlarmFields.LoLo, true);
                    InitOptional(_limitAlarmLoLo);
                }
                else if (_limitAlarmLoLo != null)
                {
                    // When no LoLo alarm exists, disabling skips this block and only the
                    // IsAlarmEnabled assignment below has any effect.
                    RemoveAlarmProperties(_limitAlarmLoLo);
                    _limitAlarmLoLo.Dispose();
                    _limitAlarmLoLo = null;
                }
                IsAlarmEnabled = value;
            }
        }

        public bool IsDeviationAlarmEnabled
        {
            // Reads the deviation alarm's IsEnabled property, or false when there is no deviation
            // alarm.
            get
            {
                if (_deviationAlarm != null)
                {
                    return _deviationAlarm.IsEnabled.ValueBool;
                }

                return false;
            }
            set
            {
                if (value)
                {
                    if (_deviationAlarm != null)
                    {
                        RemoveAlarmProperties(_deviationAlarm);
                        _deviationAlarm.Dispose();
                    }
                    // DeviationAlarm takes only the owning tag and a flag, with no AlarmFields
                    // selector, so there is at most one deviation alarm per tag through this
                    // property.
                    _deviationAlarm = new DeviationAlarm(this, true);
                    InitOptional(_deviationAlarm);
                }
                else if (_deviationAlarm != null)
                {
                    // Same remove-then-dispose-then-null order as the limit alarms. Setting false
                    // twice is harmless because the second call finds the field null.
                    RemoveAlarmProperties(_deviationAlarm);
                    _deviationAlarm.Dispose();
                    _deviationAlarm = null;
                }
                IsAlarmEnabled = value;
            }
        }
        public bool IsFreezeAlarmEnabled
        {
            // Same null-to-false rule. A present freeze alarm reports its own IsEnabled value.
            get
            {
                if (_freezeAlarm != null)
                {
                    return _freezeAlarm.IsEnabled.ValueBool;
                }

                return false;
            }
            set
            {
                if (value)
                {
                    if (_freezeAlarm != null)
                    {
                        RemoveAlarmProperties(_freezeAlarm);
                        _freezeAlarm.Dispose();
                    }
                    // As with the deviation alarm, the freeze alarm is built from the tag and a
                    // flag only. The old instance, if any, was released just above, before the new
                    // one is created.
                    _freezeAlarm = new FreezeAlarm(this, true);
                    InitOptional(_freezeAlarm);
                }
                else
                {
                    // This nested if behaves exactly like the else-if form used by the other
                    // flags, so disabling a missing freeze alarm changes only IsAlarmEnabled.
                    if (_freezeAlarm != null)
                    {
                        RemoveAlarmProperties(_freezeAlarm);
                        _freezeAlarm.Dispose();
                        _freezeAlarm = null;
                    }
                }
                // The last of the six setters that write IsAlarmEnabled. Whichever alarm flag was
                // assigned most recently decides its value.
                IsAlarmEnabled = value;
            }
        }
        #endregion

        #endregion
    }
}
