using ConfigSuite;

using Kernel.Alarm;
using Kernel.Messages;
using Kernel.Script;

namespace Kernel.Tag
{
    public abstract partial class TagNumeric : AbstractTag, ITagNumeric
    {
        public bool IsWatchDogAlarmEnabled
        {
            get
            {
                // Reports false while no watchdog alarm exists; otherwise the alarm's own
                // IsEnabled flag decides.
                if (XFMl4atGVx != null)
                {
                    return XFMl4atGVx.IsEnabled.ValueBool;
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
                    if (XFMl4atGVx == null)
                    {
                        XFMl4atGVx = new WatchDogAlarm(this, true);
                        // Only a newly created watchdog alarm raises the overall switch;
                        // re-enabling an existing one just re-runs InitOptional.
                        IsAlarmEnabled = value;
                    }
                    InitOptional(XFMl4atGVx);
                }
                else
                {
                    if (XFMl4atGVx != null)
                    {
                        // The alarm goes to the recycle bin before it is disposed and the field
                        // cleared, so the bin still receives the live object.
                        MoveObjectToRecycleBin(XFMl4atGVx);
                        XFMl4atGVx.Dispose();
                        XFMl4atGVx = null;
                        // The field is already null here, so IsWatchDogAlarmEnabled reads false
                        // and the overall switch drops only if nothing else is enabled.
                        IsAlarmEnabled = value;
                    }
                }
            }
        }

        public bool IsEnumerationAlarmEnabled
        {
            get
            {
                if (H0ZlVcss5O != null)
                {
                    return H0ZlVcss5O.IsEnabled.ValueBool;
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
                    if (H0ZlVcss5O == null)
                    {
                        H0ZlVcss5O = new EnumerationAlarm(this, true);
                        // Same rule as the watchdog: only creation raises the overall switch.
                        IsAlarmEnabled = value;
                    }
                    InitOptional(H0ZlVcss5O);
                }
                else
                {
                    if (H0ZlVcss5O != null)
                    {
                        MoveObjectToRecycleBin(H0ZlVcss5O);
                        H0ZlVcss5O.Dispose();
                        H0ZlVcss5O = null;
                        // Runs after the field is nulled so the enumeration alarm no longer counts
                        // toward keeping the overall switch on.
                        IsAlarmEnabled = value;
                    }
                }
            }
        }

        /// <summary>
        /// Overall alarm switch: turning it on is always accepted, but turning it off only takes
        /// effect when no alarm kind is still enabled.
        /// </summary>
        public override bool IsAlarmEnabled
        {
            get
            {
                return base.IsAlarmEnabled;
            }

            set
            {
                if (value)
                    base.IsAlarmEnabled = value;
                else
                {
                    // Non-short-circuit OR reads every getter; the result stays true if any limit,
                    // deviation, freeze, watchdog or enumeration alarm is still on.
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
                return pwIlXhV5Lo;
            }
        }

        public ILimitAlarm LimitAlarmHi
        {
            get
            {
                return aHVlB8lLoi;
            }
        }

        public ILimitAlarm LimitAlarmLo
        {
            get
            {
                return gkGlldI0nj;
            }
        }

        public ILimitAlarm LimitAlarmHiHi
        {
            get
            {
                return M7alOmMo9M;
            }
        }

        public ILimitAlarm LimitAlarmLoLo
        {
            get
            {
                return YamluSUcVI;
            }
        }

        // limits definition
        public virtual ScriptVar MAX_VALUE
        {
            get
            {
                // Float tags get the float range; every other numeric tag falls back to the int
                // range.
                if (this is TagFloat)
                    return float.MaxValue;

                return int.MaxValue;
            }
        }

        public virtual ScriptVar MIN_VALUE
        {
            get
            {
                if (this is TagFloat)
                    return float.MinValue;

                return int.MinValue;
            }
        }

        // Editor Helper
        public override EditorReference GetEditorReference()
        {
            // Without a parent, an empty parent name is passed instead.
            if (this.GetParent() != null)
                return new TagEditorReference(this.GetParent().Name, this.AtomicName, false);

            return new TagEditorReference("", this.AtomicName, false);
        }

    }

}
