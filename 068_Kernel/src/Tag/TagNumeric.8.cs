/*
 * Gives a numeric tag its property names, exposes its numeric properties and turns its optional
 * alarms on and off. GetPropertyName asks the base class first and only then maps the numeric
 * indexes, so a name found by the base always wins. Each enable setter replaces or removes one
 * alarm object held in a field and then sets IsAlarmEnabled. The IsAlarmEnabled override uses
 * those same fields: it accepts true directly, but turns false into a new check of all eight
 * enable getters. So the tag-wide flag stays true while any alarm still reports enabled.
 */
using Kernel.Alarm;
using System.Text.Json;

namespace Kernel.Tag
{
    public abstract partial class TagNumeric : AbstractTag, ITagNumeric
    {
        #region Abstract


        /// <summary>
        /// Returns the property name for an index, or an empty string when neither the base class
        /// nor this switch knows the index.
        /// </summary>
        public override string GetPropertyName(int index)
        {
            // The base lookup runs first and a non-empty result returns at once, so base indexes
            // never reach the numeric switch.
            string name = base.GetPropertyName(index);
            if (name != "")
                return name;
            

            // Names repeat from group to group: each of the four limit alarms maps its main value
            // to "LIMIT", and almost every alarm has ISENABLED, MESSAGE, STATE and the other
            // shared names. A name alone therefore does not say which alarm it belongs to; the
            // index does.
            switch (index)
            {
                case (int)TagPropertiesNumeric.MINVALUE: return "MINVALUE";
                case (int)TagPropertiesNumeric.MAXVALUE: return "MAXVALUE";
                case (int)TagPropertiesNumeric.ENGUNITS: return "ENGUNITS";
                case (int)TagPropertiesNumeric.SETPOINT: return "SETPOINT";
                case (int)TagPropertiesNumeric.LIMIT_ALARM_HI: return "LIMIT";
                case (int)TagPropertiesNumeric.LIMIT_ALARM_HI_ENABLED: return "ISENABLED";
                case (int)TagPropertiesNumeric.LIMIT_ALARM_HI_MESSAGE: return "MESSAGE";
                case (int)TagPropertiesNumeric.LIMIT_ALARM_HI_PRIORITY: return "PRIORITY";
                case (int)TagPropertiesNumeric.LIMIT_ALARM_HI_STATE: return "STATE";
                case (int)TagPropertiesNumeric.LIMIT_ALARM_HI_LASTSTATE: return "LASTSTATE";
                case (int)TagPropertiesNumeric.LIMIT_ALARM_HI_ACK: return "ACK";
                case (int)TagPropertiesNumeric.LIMIT_ALARM_HI_STARTTIME: return "STARTTIME";
                case (int)TagPropertiesNumeric.LIMIT_ALARM_HI_RETURNTIME: return "RETURNTIME";
                case (int)TagPropertiesNumeric.LIMIT_ALARM_HI_ACKTIME: return "ACKTIME";
                case (int)TagPropertiesNumeric.LIMIT_ALARM_HI_GROUP: return "GROUP";

                case (int)TagPropertiesNumeric.LIMIT_ALARM_HIHI: return "LIMIT";
                case (int)TagPropertiesNumeric.LIMIT_ALARM_HIHI_ENABLED: return "ISENABLED";
                case (int)TagPropertiesNumeric.LIMIT_ALARM_HIHI_MESSAGE: return "MESSAGE";
                case (int)TagPropertiesNumeric.LIMIT_ALARM_HIHI_PRIORITY: return "PRIORITY";
                case (int)TagPropertiesNumeric.LIMIT_ALARM_HIHI_STATE: return "STATE";
                case (int)TagPropertiesNumeric.LIMIT_ALARM_HIHI_LASTSTATE: return "LASTSTATE";
                case (int)TagPropertiesNumeric.LIMIT_ALARM_HIHI_ACK: return "ACK";
                case (int)TagPropertiesNumeric.LIMIT_ALARM_HIHI_STARTTIME: return "STARTTIME";
                case (int)TagPropertiesNumeric.LIMIT_ALARM_HIHI_RETURNTIME: return "RETURNTIME";
                case (int)TagPropertiesNumeric.LIMIT_ALARM_HIHI_ACKTIME: return "ACKTIME";
                case (int)TagPropertiesNumeric.LIMIT_ALARM_HIHI_GROUP: return "GROUP";
                
                case (int)TagPropertiesNumeric.LIMIT_ALARM_LO: return "LIMIT";
                case (int)TagPropertiesNumeric.LIMIT_ALARM_LO_ENABLED: return "ISENABLED";
                case (int)TagPropertiesNumeric.LIMIT_ALARM_LO_MESSAGE: return "MESSAGE";
                case (int)TagPropertiesNumeric.LIMIT_ALARM_LO_PRIORITY: return "PRIORITY";
                case (int)TagPropertiesNumeric.LIMIT_ALARM_LO_STATE: return "STATE";
                case (int)TagPropertiesNumeric.LIMIT_ALARM_LO_LASTSTATE: return "LASTSTATE";
                case (int)TagPropertiesNumeric.LIMIT_ALARM_LO_ACK: return "ACK";
                case (int)TagPropertiesNumeric.LIMIT_ALARM_LO_STARTTIME: return "STARTTIME";
                case (int)TagPropertiesNumeric.LIMIT_ALARM_LO_RETURNTIME: return "RETURNTIME";
                case (int)TagPropertiesNumeric.LIMIT_ALARM_LO_ACKTIME: return "ACKTIME";
                case (int)TagPropertiesNumeric.LIMIT_ALARM_LO_GROUP: return "GROUP";
                
                case (int)TagPropertiesNumeric.LIMIT_ALARM_LOLO: return "LIMIT";
                case (int)TagPropertiesNumeric.LIMIT_ALARM_LOLO_ENABLED: return "ISENABLED";
                case (int)TagPropertiesNumeric.LIMIT_ALARM_LOLO_MESSAGE: return "MESSAGE";
                case (int)TagPropertiesNumeric.LIMIT_ALARM_LOLO_PRIORITY: return "PRIORITY";
                case (int)TagPropertiesNumeric.LIMIT_ALARM_LOLO_STATE: return "STATE";
                case (int)TagPropertiesNumeric.LIMIT_ALARM_LOLO_LASTSTATE: return "LASTSTATE";
                case (int)TagPropertiesNumeric.LIMIT_ALARM_LOLO_ACK: return "ACK";
                case (int)TagPropertiesNumeric.LIMIT_ALARM_LOLO_STARTTIME: return "STARTTIME";
                case (int)TagPropertiesNumeric.LIMIT_ALARM_LOLO_RETURNTIME: return "RETURNTIME";
                case (int)TagPropertiesNumeric.LIMIT_ALARM_LOLO_ACKTIME: return "ACKTIME";
                case (int)TagPropertiesNumeric.LIMIT_ALARM_LOLO_GROUP: return "GROUP";

                // For the deviation alarm, the main value is named "VARIANCE", and its time
                // setting is named "TIMETOLEVELUP" rather than "TIME".
                case (int)TagPropertiesNumeric.DEVIATION_ALARM: return "VARIANCE";
                case (int)TagPropertiesNumeric.DEVIATION_ALARM_TIME: return "TIMETOLEVELUP";
                case (int)TagPropertiesNumeric.DEVIATION_ALARM_ENABLED: return "ISENABLED";
                case (int)TagPropertiesNumeric.DEVIATION_ALARM_MESSAGE: return "MESSAGE";
                case (int)TagPropertiesNumeric.DEVIATION_ALARM_PRIORITY: return "PRIORITY";
                case (int)TagPropertiesNumeric.DEVIATION_ALARM_STATE: return "STATE";
                case (int)TagPropertiesNumeric.DEVIATION_ALARM_LASTSTATE: return "LASTSTATE";
                case (int)TagPropertiesNumeric.DEVIATION_ALARM_ACK: return "ACK";
                case (int)TagPropertiesNumeric.DEVIATION_ALARM_LASTVALIDVALUE: return "LASTVALIDVALUE";
                case (int)TagPropertiesNumeric.DEVIATION_ALARM_STARTTIME: return "STARTTIME";
                case (int)TagPropertiesNumeric.DEVIATION_ALARM_RETURNTIME: return "RETURNTIME";
                case (int)TagPropertiesNumeric.DEVIATION_ALARM_ACKTIME: return "ACKTIME";
                case (int)TagPropertiesNumeric.DEVIATION_ALARM_GROUP: return "GROUP";

                // For the freeze alarm, the main value is named "DEADBAND", and FREEZE_ALARM_TIME
                // is named "TIME", the same name the watch-dog alarm gives its main value.
                case (int)TagPropertiesNumeric.FREEZE_ALARM: return "DEADBAND";
                case (int)TagPropertiesNumeric.FREEZE_ALARM_TIME: return "TIME";
                case (int)TagPropertiesNumeric.FREEZE_ALARM_ENABLED: return "ISENABLED";
                case (int)TagPropertiesNumeric.FREEZE_ALARM_MESSAGE: return "MESSAGE";
                case (int)TagPropertiesNumeric.FREEZE_ALARM_PRIORITY: return "PRIORITY";
                case (int)TagPropertiesNumeric.FREEZE_ALARM_STATE: return "STATE";
                case (int)TagPropertiesNumeric.FREEZE_ALARM_LASTSTATE: return "LASTSTATE";
                case (int)TagPropertiesNumeric.FREEZE_ALARM_ACK: return "ACK";
                case (int)TagPropertiesNumeric.FREEZE_ALARM_LASTVALIDVALUE: return "LASTVALIDVALUE";
                case (int)TagPropertiesNumeric.FREEZE_ALARM_STARTTIME: return "STARTTIME";
                case (int)TagPropertiesNumeric.FREEZE_ALARM_RETURNTIME: return "RETURNTIME";
                case (int)TagPropertiesNumeric.FREEZE_ALARM_ACKTIME: return "ACKTIME";
                case (int)TagPropertiesNumeric.FREEZE_ALARM_GROUP: return "GROUP";

                // The watch-dog alarm has no separate threshold entry: its main index maps
                // straight to "TIME".
                case (int)TagPropertiesNumeric.WATCH_DOG_ALARM: return "TIME";
                case (int)TagPropertiesNumeric.WATCH_DOG_ALARM_ENABLED: return "ISENABLED";
                case (int)TagPropertiesNumeric.WATCH_DOG_ALARM_MESSAGE: return "MESSAGE";
                case (int)TagPropertiesNumeric.WATCH_DOG_ALARM_PRIORITY: return "PRIORITY";
                case (int)TagPropertiesNumeric.WATCH_DOG_ALARM_STATE: return "STATE";
                case (int)TagPropertiesNumeric.WATCH_DOG_ALARM_LASTSTATE: return "LASTSTATE";
                case (int)TagPropertiesNumeric.WATCH_DOG_ALARM_ACK: return "ACK";
                case (int)TagPropertiesNumeric.WATCH_DOG_ALARM_LASTVALIDVALUE: return "LASTVALIDVALUE";
                case (int)TagPropertiesNumeric.WATCH_DOG_ALARM_STARTTIME: return "STARTTIME";
                case (int)TagPropertiesNumeric.WATCH_DOG_ALARM_RETURNTIME: return "RETURNTIME";
                case (int)TagPropertiesNumeric.WATCH_DOG_ALARM_ACKTIME: return "ACKTIME";
                case (int)TagPropertiesNumeric.WATCH_DOG_ALARM_GROUP: return "GROUP";

                // The enumeration alarm names its main value "NAME" and, like the limit alarms,
                // has no LASTVALIDVALUE entry.
                case (int)TagPropertiesNumeric.ENUMERATION_ALARM: return "NAME";
                case (int)TagPropertiesNumeric.ENUMERATION_ALARM_ENABLED: return "ISENABLED";
                case (int)TagPropertiesNumeric.ENUMERATION_ALARM_MESSAGE: return "MESSAGE";
                case (int)TagPropertiesNumeric.ENUMERATION_ALARM_PRIORITY: return "PRIORITY";
                case (int)TagPropertiesNumeric.ENUMERATION_ALARM_STATE: return "STATE";
                case (int)TagPropertiesNumeric.ENUMERATION_ALARM_LASTSTATE: return "LASTSTATE";
                case (int)TagPropertiesNumeric.ENUMERATION_ALARM_ACK: return "ACK";
                case (int)TagPropertiesNumeric.ENUMERATION_ALARM_STARTTIME: return "STARTTIME";
                case (int)TagPropertiesNumeric.ENUMERATION_ALARM_RETURNTIME: return "RETURNTIME";
                case (int)TagPropertiesNumeric.ENUMERATION_ALARM_ACKTIME: return "ACKTIME";
                case (int)TagPropertiesNumeric.ENUMERATION_ALARM_GROUP: return "GROUP";

                // This tag-wide entry stands outside all the alarm groups, and every unknown index
                // falls to the empty-string default.
                case (int)TagPropertiesNumeric.ALARM_ACTIVE: return "ALARMACTIVE";
                default: return "";
            }
        }

        #endregion Properties

        #region ITagNumericProperties

        /// <summary>
        /// The four numeric properties each return their backing field's reference, so callers work
        /// on the same property object the tag holds.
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

        public ITagProperty SetPoint
        {
            get { return _setPoint; }
        }

        #endregion ITagNumericProperties
        
        #region ITagLimitAlarms

        /// <summary>
        /// The getter reads false both when no Hi alarm object exists and when one exists whose
        /// IsEnabled value is false.
        /// </summary>
        public bool IsLimitAlarmHiEnabled
        {
            get { return _limitAlarmHi?.IsEnabled.ValueBool ?? false; }
            set {
                // Enabling builds a new LimitAlarm and registers it with InitOptional each time
                // the setter gets true; an alarm already in the field is released first.
                if (value)
                {
                    if (_limitAlarmHi != null)
                    {
                        // DisposeProperty is given the old alarm before the alarm's own Dispose
                        // runs. This order is the same in every setter in this file.
                        DisposeProperty(_limitAlarmHi);
                        _limitAlarmHi.Dispose();
                    }
                    // Nothing from the released alarm is passed to the new one, so setting true
                    // again while already enabled still gives a freshly built alarm. The second
                    // argument is true for Hi and HiHi and false for Lo and LoLo.
                    _limitAlarmHi = new LimitAlarm((ITag)this, true, AlarmFields.Hi, true);
                    this.InitOptional(_limitAlarmHi);
                    // True goes straight to the base flag through the override below, whatever the
                    // other alarms report.
                    IsAlarmEnabled = true;
                }
                else
                {
                    // The field is set to null before IsAlarmEnabled is set to false. The override
                    // then reads IsLimitAlarmHiEnabled as false instead of asking the disposed
                    // object.
                    if (_limitAlarmHi != null)
                    {
                        DisposeProperty(_limitAlarmHi);
                        _limitAlarmHi.Dispose();
                        _limitAlarmHi = null;
                    }
                    // This runs even when no Hi alarm existed, so disabling an absent alarm still
                    // makes the tag-wide flag be worked out again.
                    IsAlarmEnabled = false;
                }
            }
        }

        /// <summary>
        /// Same pattern as the Hi setter, but the fresh LimitAlarm is built with AlarmFields.HiHi
        /// and stored in its own field, so Hi and HiHi can be enabled independently.
        /// </summary>
        public bool IsLimitAlarmHiHiEnabled
        {
            get { return _limitAlarmHiHi?.IsEnabled.ValueBool ?? false; }
            set
            {

                if (value)
                {
                    if (_limitAlarmHiHi != null)
                    {
                        DisposeProperty(_limitAlarmHiHi);
                        _limitAlarmHiHi.Dispose();
                    }
                    _limitAlarmHiHi = new LimitAlarm((ITag)this, true, AlarmFields.HiHi, true);
                    this.InitOptional(_limitAlarmHiHi);
                    IsAlarmEnabled = true;
                }
                else
                {
                    if (_limitAlarmHiHi != null)
                    {
                        DisposeProperty(_limitAlarmHiHi);
                        _limitAlarmHiHi.Dispose();
                        // Nulling before the recompute means HiHi counts as off there, while Hi,
                        // Lo and the others keep their own state.
                        _limitAlarmHiHi = null;
                    }
                    IsAlarmEnabled = false;
                }
            }
        }
        
        /// <summary>
        /// Lo setter: it passes false as the second LimitAlarm argument where Hi and HiHi pass
        /// true; the lifecycle is the same.
        /// </summary>
        public bool IsLimitAlarmLoEnabled
        {
            get { return _limitAlarmLo?.IsEnabled.ValueBool ?? false; }
            set
            {
                if (value)
                {
                    if (_limitAlarmLo != null)
                    {
                        DisposeProperty(_limitAlarmLo);
                        _limitAlarmLo.Dispose();
                    }
                    _limitAlarmLo = new LimitAlarm((ITag)this, false, AlarmFields.Lo, true);
                    this.InitOptional(_limitAlarmLo);
                    IsAlarmEnabled = true;
                }
                else
                {
                    if (_limitAlarmLo != null)
                    {
                        DisposeProperty(_limitAlarmLo);
                        _limitAlarmLo.Dispose();
                        _limitAlarmLo = null;
                    }
                    // If another alarm, such as HiHi, is still enabled, this false becomes true
                    // again in the override.
                    IsAlarmEnabled = false;
                }
            }
        }

        /// <summary>
        /// LoLo mirrors Lo, with AlarmFields.LoLo and the same false second argument.
        /// </summary>
        public bool IsLimitAlarmLoLoEnabled
        {
            get { return _limitAlarmLoLo?.IsEnabled.ValueBool ?? false; }
            set
            {

                if (value)
                {
                    if (_limitAlarmLoLo != null)
                    {
                        DisposeProperty(_limitAlarmLoLo);
                        _limitAlarmLoLo.Dispose();
                    }
                    _limitAlarmLoLo = new LimitAlarm((ITag)this, false, AlarmFields.LoLo, true);
                    this.InitOptional(_limitAlarmLoLo);
                    IsAlarmEnabled = true;
                }
                else
                {
                    if (_limitAlarmLoLo != null)
                    {
                        DisposeProperty(_limitAlarmLoLo);
                        _limitAlarmLoLo.Dispose();
                        _limitAlarmLoLo = null;
                    }
                    IsAlarmEnabled = false;
                }
            }
        }
        #endregion

        #region ITagDeviationAlarm

        /// <summary>
        /// The deviation alarm is held in _devationAlarm and built with only the tag and one flag,
        /// unlike the limit alarms.
        /// </summary>
        public bool IsDeviationAlarmEnabled
        {
            get { return _devationAlarm?.IsEnabled.ValueBool ?? false; }
            set
            {
                if (value)
                {
                    if (_devationAlarm != null)
                    {
                        DisposeProperty(_devationAlarm);
                        _devationAlarm.Dispose();
                    }
                    _devationAlarm = new DeviationAlarm((ITag)this, true);
                    this.InitOptional(_devationAlarm);
                    IsAlarmEnabled = true;
                }
                else
                {
                    if (_devationAlarm != null)
                    {
                        DisposeProperty(_devationAlarm);
                        _devationAlarm.Dispose();
                        // After nulling, IsDeviationAlarmEnabled reads false in the OR check that
                        // the next line triggers.
                        _devationAlarm = null;
                    }
                    IsAlarmEnabled = false;
                }
            }
        }
        #endregion

        #region ITagFreezeAlarm

        /// <summary>
        /// The freeze alarm follows the same replace-or-release steps as the deviation alarm, with
        /// its own field and a FreezeAlarm instance.
        /// </summary>
        public bool IsFreezeAlarmEnabled
        {
            get { return _freezeAlarm?.IsEnabled.ValueBool ?? false; }
            set
            {
                if (value)
                {
                    if (_freezeAlarm != null)
                    {
                        DisposeProperty(_freezeAlarm);
                        _freezeAlarm.Dispose();
                    }
                    _freezeAlarm = new FreezeAlarm((ITag)this, true);
                    this.InitOptional(_freezeAlarm);
                    IsAlarmEnabled = true;
                }
                else
                {
                    if (_freezeAlarm != null)
                    {
                        DisposeProperty(_freezeAlarm);
                        _freezeAlarm.Dispose();
                        // Nulling before IsAlarmEnabled = false keeps the disposed freeze alarm
                        // out of the tag-wide check.
                        _freezeAlarm = null;
                    }
                    IsAlarmEnabled = false;
                }
            }
        }

        #endregion

        #region ITagWatchDogAlarm

        /// <summary>
        /// The watch-dog setter builds a WatchDogAlarm with the same two arguments and registers it
        /// through InitOptional like the others.
        /// </summary>
        public bool IsWatchDogAlarmEnabled
        {
            get { return _watchDogAlarm?.IsEnabled.ValueBool ?? false; }
            set
            {
                if (value)
                {
                    if (_watchDogAlarm != null)
                    {
                        DisposeProperty(_watchDogAlarm);
                        _watchDogAlarm.Dispose();
                    }
                    _watchDogAlarm = new WatchDogAlarm((ITag)this, true);
                    this.InitOptional(_watchDogAlarm);
                    IsAlarmEnabled = true;
                }
                else
                {
                    if (_watchDogAlarm != null)
                    {
                        DisposeProperty(_watchDogAlarm);
                        _watchDogAlarm.Dispose();
                        // Nulling first makes IsWatchDogAlarmEnabled read false when the override
                        // checks all the alarms.
                        _watchDogAlarm = null;
                    }
                    IsAlarmEnabled = false;
                }
            }
        }

        #endregion

        #region ITagEnumeratorAlarm

        /// <summary>
        /// The enumeration alarm uses an EnumerationAlarm in its own field, the eighth and last
        /// alarm in the tag-wide check.
        /// </summary>
        public bool IsEnumerationAlarmEnabled
        {
            get { return _enumerationAlarm?.IsEnabled.ValueBool ?? false; }
            set
            {
                if (value)
                {
                    if (_enumerationAlarm != null)
                    {
                        DisposeProperty(_enumerationAlarm);
                        _enumerationAlarm.Dispose();
                    }
                    _enumerationAlarm = new EnumerationAlarm((ITag)this, true);
                    this.InitOptional(_enumerationAlarm);
                    IsAlarmEnabled = true;
                }
                else
                {
                    if (_enumerationAlarm != null)
                    {
                        DisposeProperty(_enumerationAlarm);
                        _enumerationAlarm.Dispose();
                        // Nulling first removes the enumeration alarm from the tag-wide check that
                        // follows.
                        _enumerationAlarm = null;
                    }
                    IsAlarmEnabled = false;
                }
            }
        }

        #endregion

        #region ITagAlarm

        /// <summary>
        /// Reading gives the stored base value. Writing true stores it directly, but writing false
        /// is treated as a request to work the value out again.
        /// </summary>
        public override bool IsAlarmEnabled
        {
            get { return base.IsAlarmEnabled; }
            set
            {
                if (value)
                {
                    base.IsAlarmEnabled = value;
                    return;
                }
                // The flag becomes the OR of all eight enable getters, and the non-short-circuit |
                // evaluates every one. Example: Hi and Lo are both on, then Hi is turned off.
                // _limitAlarmHi is null, so that getter is false, but IsLimitAlarmLoEnabled is
                // true, so the base flag stays true. Only when every alarm field is null or reads
                // IsEnabled false does it become false.
                base.IsAlarmEnabled = IsLimitAlarmHiEnabled | IsLimitAlarmLoEnabled | IsLimitAlarmHiHiEnabled | IsLimitAlarmLoLoEnabled | IsDeviationAlarmEnabled | IsFreezeAlarmEnabled | IsWatchDogAlarmEnabled | IsEnumerationAlarmEnabled;
            }
        }

        /// <summary>
        /// Returns the stored tag-wide property that GetPropertyName names "ALARMACTIVE"; the
        /// enable setters above do not change it.
        /// </summary>
        public ITagProperty AlarmActive
        {
            get { return _alarmActive; }
        }
        #endregion
    }
}
