/*
 * Raises a freeze alarm when a tag's real value does not move by more than a dead band within a
 * set number of seconds. Check compares each reading with the last stored value. On a move beyond
 * the band it stores the reading, which also restarts the timer. TimeCheck separately raises the
 * alarm once that timer passes the limit. The dead band, time, last valid value and enable flag
 * are tag properties placed at parameter indices just after the base alarm's own, and updateFreeze
 * creates or disposes the first three as the flag changes.
 */
using System;
using System.Runtime.Serialization;
using Kernel.Tag;
using Kernel.Helpers;
using Kernel.Alarm;

namespace Kernel.Alarm
{
    /// <summary>
    /// Gestisce l'allarme FREEZE.
    /// </summary>
    [DataContract(Name = "FreezeAlarm", Namespace = "Kernel.Alarm")]
    public class FreezeAlarm : AbstractAlarm, IFreezeAlarm, IWatchDogAlarm, ITimeCheckedAlarm, IAlarmEnabled
    {
        #region Fields

        /// <summary>
        /// Width of the band, at parameter index base.NumParams; a reading must differ from the
        /// stored value by strictly more than this to count as movement.
        /// </summary>
        [DataMember(Name = "DeadBand", Order = 5)]
        private TagProperty deadBand = null;

        /// <summary>
        /// Freeze limit in seconds, at index base.NumParams + 1, compared in ticks by TimeCheck.
        /// </summary>
        [DataMember(Name = "Time", Order = 6)]
        private TagProperty time = null;

        /// <summary>
        /// Enable flag at index base.NumParams + 3; it is created in every constructor path except
        /// the parameterless one, and Check and TimeCheck read it without a null test.
        /// </summary>
        [DataMember(Name = "IsEnabled", Order = 7)]
        private TagProperty isEnabled = null;

        private ITag parentTag = null;
        /// <summary>
        /// Mirror of the last stored reading at index base.NumParams + 2; it has no DataMember
        /// attribute, so init recreates it after deserialization when the alarm is enabled.
        /// </summary>
        private TagProperty propLastValidValue = null;

        /// <summary>
        /// Null until a first reading is seeded by initProperties or Check, and set back to null on
        /// Dispose; while null, Check only seeds and never compares.
        /// </summary>
        private double? m_lastValue = null;
        /// <summary>
        /// Time of the last accepted movement or of the last alarm raised by TimeCheck; the freeze
        /// period is measured from here.
        /// </summary>
        private DateTime m_ValueTime;
        private bool canPush = true;
        /// <summary>
        /// Guards Dispose so a second call does nothing.
        /// </summary>
        private bool disposed_value = false;

        #endregion

        #region Properties

        public ITag ParentTag
        {
            get
            {
                return parentTag;
            }
            set
            {
                parentTag = value;
            }
        }

        #endregion

        #region Constructor

        public FreezeAlarm() : base()
        {
        }

        /// <summary>
        /// The three value properties are created only when enabled; otherwise they stay null until
        /// updateFreeze builds them.
        /// </summary>
        public FreezeAlarm(Kernel.Tag.ITag tag, bool isEnabled) : base(tag)
        {
            if (isEnabled)
            {
                deadBand = new TagProperty(tag);
                deadBand.Init(EnumTagType.Float, base.NumParams);
                time = new TagProperty(tag);
                time.Init(EnumTagType.Integer, (byte)(base.NumParams + 1));
                propLastValidValue = new TagProperty(tag);
                propLastValidValue.Init(EnumTagType.Float, (byte)(base.NumParams + 2));
            }
            this.isEnabled = new TagProperty(tag);
            this.isEnabled.Init(EnumTagType.Boolean, (byte)(base.NumParams + 3));
            this.isEnabled.ValueBool = isEnabled;
            this.parentTag = tag;
        }

        #endregion

        #region Property

        public bool CanPush
        {
            get
            {
                return canPush;
            }
            set
            {
                canPush = value;
            }
        }

        #endregion

        #region Override Method

        /// <summary>
        /// Seeds the stored value and timer from the tag's current reading, so the first Check
        /// compares instead of only seeding.
        /// </summary>
        public override void initProperties(Kernel.Tag.ITag tag)
        {
            base.initProperties(tag);
            parentTag = tag;
            m_lastValue = parentTag.Value.ValueReal;
            m_ValueTime = DateTime.Now;
            init(tag);
        }

        /// <summary>
        /// Binds only properties that have no tag yet, so properties already bound keep theirs.
        /// </summary>
        public override void SetTag(Kernel.Tag.ITag tag)
        {
            if (parentTag == null) parentTag = tag;
            if (isEnabled != null && isEnabled.Tag == null) isEnabled.Tag = tag;
            if (deadBand != null && deadBand.Tag == null) deadBand.Tag = tag;
            if (time != null && time.Tag == null) time.Tag = tag;
            base.SetTag(tag);
        }

        /// <summary>
        /// Completes properties restored by deserialization, which carry values but no tag or
        /// index, using the same index layout as the constructor.
        /// </summary>
        private void init(Kernel.Tag.ITag tag)
        {
            if (deadBand is not null && deadBand.Tag is null)
            {
                deadBand.Index = base.NumParams;
                deadBand.Tag = tag;
            }
            if (time != null && time.Tag == null)
            {
                time.Index = (byte)(base.NumParams + 1);
                time.Tag = tag;
            }
            // Only rebuilt when enabled and missing, matching the constructor's rule for the value
            // properties.
            if (isEnabled != null && propLastValidValue == null && isEnabled.ValueBool)
            {
                propLastValidValue = new TagProperty(tag);
                propLastValidValue.Init(EnumTagType.Float, (byte)(base.NumParams + 2));
            }
            if (isEnabled != null)
            {
                if (isEnabled.Tag == null)
                {
                    isEnabled.Index = (byte)(base.NumParams + 3);
                    isEnabled.Tag = tag;
                }
                // For numeric tags the tag's own IsFreezeAlarmEnabled setting overrides the
                // deserialized flag.
                if (tag is Kernel.Tag.TagNumeric)
                    isEnabled.ValueBool = ((TagNumeric)tag).IsFreezeAlarmEnabled;
            }
            AlarmType = AlarmFields.Freeze;
        }

        /// <summary>
        /// Brings the property set in line with the enable flag. When on, it creates any missing
        /// dead band, time or last-value property. When off, it disposes all three so GetParams
        /// writes empty columns and SetParams skips them.
        /// </summary>
        public void updateFreeze()
        {
            if (isEnabled.ValueBool)
            {
                if (deadBand == null)
                {
                    deadBand = new TagProperty(parentTag);
                    deadBand.Init(EnumTagType.Float, base.NumParams);
                }
                if (time == null)
                {
                    time = new TagProperty(parentTag);
                    time.Init(EnumTagType.Integer, (byte)(base.NumParams + 1));
                }
                if (propLastValidValue == null)
                {
                    propLastValidValue = new TagProperty(parentTag);
                    propLastValidValue.Init(EnumTagType.Float, (byte)(base.NumParams + 2));
                }
                updateAlarm(parentTag, true);
                return;
            }
            else
            {
                if (deadBand != null)
                {
                    deadBand.Dispose();
                    deadBand = null;
                }
                if (time != null)
                {
                    time.Dispose();
                    time = null;
                }
                if (propLastValidValue != null)
                {
                    propLastValidValue.Dispose();
                    propLastValidValue = null;
                }
                // Passes no tag when disabling, unlike the enabled branch, which passes parentTag.
                updateAlarm(null, false);
                return;
            }
        }

        protected override void Deserialized(StreamingContext context)
        {
            base.Deserialized(context);
        }

        public override string Type
        {
            get
            {
                return "Freeze";
            }
        }

        /// <summary>
        /// Exceptions are logged at Info severity and not rethrown, so one failing alarm does not
        /// stop the caller's check loop.
        /// </summary>
        public override void Check()
        {
            try
            {
                if (isEnabled.ValueBool)
                {
                    if (m_lastValue is not null)
                    {
                        if (parentTag != null)
                        {
                            double value = parentTag.Value.ValueReal;
                            // Example: band 0.5 and stored 10.0; a reading of 10.4 (difference
                            // 0.4) is ignored and the timer keeps running, while 10.6 (difference
                            // 0.6) is accepted.
                            if (Math.Abs(value - lastReal) > deadBand.ValueReal)
                            {
                                setAlarm(false, value.ToString());
                                // Stored only on a move beyond the band, which also restarts the
                                // freeze timer through lastReal.
                                lastReal = parentTag.Value.ValueReal;
                            }
                        }
                    }
                    else if (parentTag is not null)
                    {
                        // First reading after the stored value was empty: it is seeded, and the
                        // timer starts now.
                        lastReal = parentTag.Value.ValueReal;
                    }
                }
            }
            catch (Exception ex)
            {
                Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Info, Kernel.Messages.RuntimeSource.Alarm, "FreezeAlarm Check " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Meant to be polled independently of Check; the alarm fires only when no accepted
        /// movement has reset m_ValueTime within the limit.
        /// </summary>
        public void TimeCheck()
        {
            if (!isEnabled.ValueBool) return;

            DateTime now = DateTime.Now;
            // A tick is 100 ns, so ten million ticks make one second; time 30 gives 300,000,000
            // ticks, or 30 seconds.
            if (now.Ticks - m_ValueTime.Ticks > (time.ValueInt * Math.Pow(10, 7)))
            {
                setAlarm(true, null);
                // Restarting the timer means that, while the value stays frozen, the alarm is
                // raised again once per full period rather than on every poll.
                m_ValueTime = DateTime.Now;
            }
        }

        /// <summary>
        /// Reads as 0 while the stored value is empty. Every write also updates the
        /// last-valid-value property and restarts the freeze timer.
        /// </summary>
        private double lastReal
        {
            get
            {
                return m_lastValue.GetValueOrDefault();
            }
            set
            {
                m_lastValue = value;
                if (propLastValidValue != null)
                {
                    propLastValidValue.ValueReal = lastReal;
                }
                m_ValueTime = DateTime.Now;
            }
        }

        public ITagProperty DeadBand
        {
            get
            {
                return deadBand;
            }
        }

        public ITagProperty PropLastValidValue
        {
            get
            {
                return propLastValidValue;
            }
        }

        public ITagProperty Time
        {
            get
            {
                return time;
            }
        }

        public ITagProperty IsEnabled
        {
            get
            {
                return isEnabled;
            }
        }

        /// <summary>
        /// Adds this alarm's properties to the base count so a derived layout can place its own
        /// after them.
        /// </summary>
        internal override byte NumParams
        {
            get
            {
                return (byte)(base.NumParams + 3);
            }
        }

        /// <summary>
        /// Column order is enable, dead band, time, matching GetHeader and SetParams; value columns
        /// are empty when the properties do not exist.
        /// </summary>
        internal override void GetParams(StringLine sl)
        {
            base.GetParams(sl);
            sl.Add(isEnabled.ValueString);
            sl.Add(deadBand != null ? deadBand.ValueString : string.Empty);
            sl.Add(time != null ? time.ValueString : string.Empty);
        }

        internal override void SetParams(StringLine sl, int offSet)
        {
            base.SetParams(sl, offSet);
            // Reads the same three columns GetParams writes, relative to offSet; missing value
            // properties leave their column unread.
            isEnabled.ValueString = sl.GetElement(offSet + base.NumParams);
            if (deadBand != null) deadBand.ValueString = sl.GetElement(offSet + base.NumParams + 1);
            if (time != null) time.ValueString = sl.GetElement(offSet + base.NumParams + 2);
        }

        internal override void GetHeader(StringLine sl)
        {
            base.GetHeader(sl);
            sl.Add(ConfigSuite.Internationalization.StringTable.FreezeWatchDogAlarm_Header_Enable);
            sl.Add(ConfigSuite.Internationalization.StringTable.FreezeAlarm_Header_DeadBand);
            sl.Add(ConfigSuite.Internationalization.StringTable.FreezeWatchDogAlarm_Header_Time);
        }

        /// <summary>
        /// Disposes owned properties and drops the tag reference only when called with disposing
        /// true; the base is disposed in both cases.
        /// </summary>
        public override void Dispose(bool disposing)
        {
            if (!disposed_value)
            {
                if (disposing)
                {
                    if (isEnabled != null)
                    {
                        isEnabled.Dispose();
                        isEnabled = null;
                    }
                    if (deadBand != null)
                    {
                        deadBand.Dispose();
                        deadBand = null;
                    }
                    if (time != null)
                    {
                        time.Dispose();
                        time = null;
                    }
                    if (propLastValidValue != null)
                    {
                        propLastValidValue.Dispose();
                        propLastValidValue = null;
                    }
                    m_lastValue = null;
                    parentTag = null;
                }
                base.Dispose(disposing);
                disposed_value = true;
            }
        }

        /// <summary>
        /// The base clone is re-pointed at the given tag by cloning each existing serialized
        /// property with it.
        /// </summary>
        public override object Clone(object tag)
        {
            FreezeAlarm a = base.Clone(tag) as FreezeAlarm;
            if (isEnabled != null) a.isEnabled = isEnabled.Clone(tag) as TagProperty;
            if (deadBand != null) a.deadBand = deadBand.Clone(tag) as TagProperty;
            if (time != null) a.time = time.Clone(tag) as TagProperty;
            return a;
        }

        #endregion
    }
}
