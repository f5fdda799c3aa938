/*
 * Gives numeric tags their alarm settings. Turning the watchdog or enumeration alarm on or off
 * creates or disposes that alarm object and keeps the shared IsAlarmEnabled flag in step with
 * every per-alarm flag. Read-only accessors expose the limit alarms and the activation property.
 * The value bounds depend on whether the tag is a TagFloat, and the editor reference is built from
 * the parent's name when there is one.
 */
using ConfigSuite;

using Kernel.Alarm;
using Kernel.Messages;

namespace Kernel.Tag
{
    public abstract partial class TagNumeric : AbstractTag, ITagNumeric
    {
        public bool IsWatchDogAlarmEnabled
        {
            get
            {
                // With no alarm object this reads false. An alarm that exists but was loaded
                // disabled also reads false, through its own IsEnabled flag.
                if (_watchDogAlarm != null)
                {
                    return _watchDogAlarm.IsEnabled.ValueBool;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                if (value)
                {
                    // Enabling releases the alarm in the field (a disabled alarm loaded with the tag
                    // too) and replaces it with a new enabled WatchDogAlarm registered through
                    // InitOptional.
                    if (_watchDogAlarm != null)
                    {
                        RemoveAlarmProperties(_watchDogAlarm);
                        _watchDogAlarm.Dispose();
                    }
                    _watchDogAlarm = new WatchDogAlarm(this, true);
                    // Sets the base flag to true directly, because the override's true branch does
                    // no recomputation.
                    IsAlarmEnabled = value;
                    InitOptional(_watchDogAlarm);
                }
                else
                {
                    // Disabling when no alarm exists does nothing, and IsAlarmEnabled is left
                    // untouched.
                    if (_watchDogAlarm != null)
                    {
                        RemoveAlarmProperties(_watchDogAlarm);
                        _watchDogAlarm.Dispose();
                        // The field must be null before IsAlarmEnabled is set to false. The
                        // recomputation then reads IsWatchDogAlarmEnabled as false, so this alarm
                        // no longer keeps the shared flag on.
                        _watchDogAlarm = null;
                        IsAlarmEnabled = value;
                    }
                }
            }
        }

        public bool IsEnumerationAlarmEnabled
        {
            get
            {
                if (_enumerationAlarm != null)
                {
                    return _enumerationAlarm.IsEnabled.ValueBool;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                if (value)
                {
                    // Same rule as the watchdog: a new enabled EnumerationAlarm replaces the field.
                    if (_enumerationAlarm != null)
                    {
                        RemoveAlarmProperties(_enumerationAlarm);
                        _enumerationAlarm.Dispose();
                    }
                    _enumerationAlarm = new EnumerationAlarm(this, true);
                    IsAlarmEnabled = value;
                    InitOptional(_enumerationAlarm);
                }
                else
                {
                    if (_enumerationAlarm != null)
                    {
                        RemoveAlarmProperties(_enumerationAlarm);
                        _enumerationAlarm.Dispose();
                        // Cleared before the recomputation below for the same reason as in the
                        // watchdog setter.
                        _enumerationAlarm = null;
                        IsAlarmEnabled = value;
                    }
                }
            }
        }

        public override bool IsAlarmEnabled
        {
            get
            {
                return base.IsAlarmEnabled;
            }

            set
            {
                // True is stored as given, so any one enabled alarm can switch the tag's alarming
                // on.
                if (value)
                    base.IsAlarmEnabled = value;
                else
                {
                    // False is not stored directly but rebuilt from all eight per-alarm flags. For
                    // example, if the Hi limit alarm is still enabled, base.IsAlarmEnabled stays
                    // true. Because | does not short-circuit, every getter is read.
                    base.IsAlarmEnabled =
                        IsLimitAlarmHiEnabled |
                        IsLimitAlarmLoEnabled |
                        IsLimitAlarmHiHiEnabled |
                        IsLimitAlarmLoLoEnabled |
                        IsDeviationAlarmEnabled |
                        IsFreezeAlarmEnabled |
                        IsWatchDogAlarmEnabled |
                        IsEnumerationAlarmEnabled;
                }
            }
        }

        // activation & deactivation alarm
        public ITagProperty AlarmActive
        {
            get
            {
                return _alarmActive;
            }
        }

        public ILimitAlarm LimitAlarmHi
        {
            get
            {
                return _limitAlarmHi;
            }
        }

        public ILimitAlarm LimitAlarmLo
        {
            get
            {
                return _limitAlarmLo;
            }
        }

        public ILimitAlarm LimitAlarmHiHi
        {
            get
            {
                return _limitAlarmHiHi;
            }
        }

        public ILimitAlarm LimitAlarmLoLo
        {
            get
            {
                return _limitAlarmLoLo;
            }
        }

        // limits definition
        public virtual ScriptVar MAX_VALUE
        {
            get
            {
                // A TagFloat gets float.MaxValue (about 3.4E38). Every other numeric tag gets
                // int.MaxValue (2147483647), unless a subclass overrides this virtual property.
                if (this is TagFloat)
                    return float.MaxValue;

                return int.MaxValue;
            }
        }

        public virtual ScriptVar MIN_VALUE
        {
            get
            {
                // Mirrors MAX_VALUE: float.MinValue for a TagFloat, and int.MinValue (-2147483648)
                // for every other numeric tag.
                if (this is TagFloat)
                    return float.MinValue;

                return int.MinValue;
            }
        }

        // Editor Helper
        public override EditorReference GetEditorReference()
        {
            // A tag with a parent is referenced by the parent's name plus its own AtomicName. A
            // tag without a parent uses an empty parent name.
            if (this.GetParent() != null)
                return new TagEditorReference(this.GetParent().Name, this.AtomicName, false);

            return new TagEditorReference("", this.AtomicName, false);
        }

    }

}
