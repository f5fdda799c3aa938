/*
 * Implements a watchdog alarm that fires when a tag's real value stays unchanged for longer than a
 * configured number of seconds. Check compares the tag's current value with the remembered one; on
 * a change it calls setAlarm with false and stores the new value, and storing also restarts the
 * LastRefresh clock. TimeCheck measures the time since LastRefresh against the Time property and
 * calls setAlarm with true, then restarts the clock, so a frozen value fires again once per
 * period. Three extra property slots follow the base alarm's own: Time at base.NumParams, the last
 * valid value at +1, and the enabled flag at +2. updateWatchDog creates or disposes the Time and
 * last-value properties to match the enabled flag.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using ConfigSuite.Internationalization;
using Kernel.Helpers;
using Kernel.Tag;
using ConfigSuite.ProjectSettings;

namespace Kernel.Alarm
{
    [DataContract(Name = "WatchDogAlarm", Namespace = "Kernel.Alarm")]
    public class WatchDogAlarm : AbstractAlarm, IWatchDogAlarm, ITimeCheckedAlarm, IAlarmEnabled
    {
        /// <summary>
        /// Watchdog period in seconds, read as an integer by TimeCheck; property slot
        /// base.NumParams.
        /// </summary>
        [DataMember(Name = "Time", Order = 5)]
        private TagProperty _time;

        /// <summary>
        /// Enabled flag in property slot base.NumParams + 2; Check and TimeCheck do nothing
        /// time-based while it is false.
        /// </summary>
        [DataMember(Name = "IsEnabled", Order = 6)]
        private TagProperty _isEnabled;

        private ITag _parentTag;

        /// <summary>
        /// Baseline value for change detection; null means no baseline yet, so Check only seeds it
        /// and does not compare.
        /// </summary>
        private double? _last_value_valid;

        /// <summary>
        /// Mirrors the baseline into property slot base.NumParams + 1; it is not a DataMember, so
        /// it is rebuilt after load by initWatchDogProperties or updateWatchDog.
        /// </summary>
        private TagProperty _prop_LastValidValue;

        /// <summary>
        /// Moment of the last value change or the last watchdog firing; TimeCheck measures elapsed
        /// time from here.
        /// </summary>
        private DateTime? _lastRefresh;

        private bool _disposed;

        public ITag ParentTag
        {
            get { return _parentTag; }
            set { _parentTag = value; }
        }

        public WatchDogAlarm()
            : base()
        {
            _canPush = true;
        }

        /// <summary>
        /// The Time and last-value properties exist only when the alarm starts enabled; the enabled
        /// flag is always created so the alarm can be switched on later.
        /// </summary>
        public WatchDogAlarm(ITag tag, bool isEnabled)
            : base(tag)
        {
            _canPush = true;

            if (isEnabled)
            {
                _time = new TagProperty(tag);

                _time.Init(EnumTagType.Integer, base.NumParams);

                _prop_LastValidValue = new TagProperty(tag);

                _prop_LastValidValue.Init(EnumTagType.Float, (byte)(base.NumParams + 1));
            }

            _isEnabled = new TagProperty(tag);

            _isEnabled.Init(EnumTagType.Boolean, (byte)(base.NumParams + 2));

            _isEnabled.ValueBool = isEnabled;

            _parentTag = tag;
        }

        private bool _canPush;
        public bool CanPush
        {
            get { return _canPush; }
            set { _canPush = value; }
        }

        /// <summary>
        /// Seeds the baseline and starts the clock from the tag's current value before binding the
        /// watchdog properties, so the first TimeCheck counts from initialisation.
        /// </summary>
        public override void initProperties(ITag tag)
        {
            base.initProperties(tag);

            _parentTag = tag;

            _last_value_valid = _parentTag.Value.ValueReal;
            LastRefresh = DateTime.Now;

            initWatchDogProperties(tag);
        }

        /// <summary>
        /// Binds only properties that have no tag yet, so existing bindings are kept.
        /// </summary>
        public override void SetTag(ITag tag)
        {
            if (_parentTag == null)
                _parentTag = tag;

            if (_isEnabled != null && _isEnabled.Tag == null)
                _isEnabled.Tag = tag;

            if (_time != null && _time.Tag == null)
                _time.Tag = tag;

            base.SetTag(tag);
        }

        /// <summary>
        /// Fills in slot indexes and the tag for deserialised properties that lack them, and
        /// creates the last-value property if the alarm is enabled.
        /// </summary>
        private void initWatchDogProperties(ITag c)
        {
            if (_time != null && _time.Tag == null)
            {
                _time.Index = base.NumParams;
                _time.Tag = c;
            }

            if (_isEnabled != null && _prop_LastValidValue == null && _isEnabled.ValueBool)
            {
                _prop_LastValidValue = new TagProperty(c);
                _prop_LastValidValue.Init(EnumTagType.Float, (byte)(base.NumParams + 1));
            }

            if (_isEnabled != null)
            {
                if (_isEnabled.Tag == null)
                {
                    _isEnabled.Index = (byte)(base.NumParams + 2);
                    _isEnabled.Tag = c;
                }

                // For numeric tags, the tag's own watchdog setting overrides the stored enabled
                // value, and Time is created if it then turns on.
                if (c is TagNumeric)
                {
                    _isEnabled.ValueBool = ((TagNumeric)c).IsWatchDogAlarmEnabled;

                    if (_isEnabled.ValueBool)
                        ensureTime();
                }
            }

            this.AlarmType = AlarmFields.WatchDog;
        }

        /// <summary>
        /// Keeps the optional properties in step with the enabled flag: it creates them when
        /// enabled and disposes them when disabled, then calls updateAlarm with the tag or with
        /// null.
        /// </summary>
        public void updateWatchDog()
        {
            if (_isEnabled.ValueBool)
            {
                if (_time == null)
                {
                    _time = new TagProperty(ParentTag);
                    _time.Init(EnumTagType.Integer, base.NumParams);
                }

                if (_prop_LastValidValue == null)
                {
                    _prop_LastValidValue = new TagProperty(ParentTag);
                    _prop_LastValidValue.Init(EnumTagType.Float, (byte)(base.NumParams + 1));
                }

                updateAlarm(ParentTag, true);
            }
            else
            {
                if (_time != null)
                {
                    _time.Dispose();
                    _time = null;
                }

                if (_prop_LastValidValue != null)
                {
                    _prop_LastValidValue.Dispose();
                    _prop_LastValidValue = null;
                }

                this.updateAlarm(null, false);
            }
        }

        protected override void Deserialized(StreamingContext context)
        {
            base.Deserialized(context);
        }

        public override string Type { get { return "WatchDog"; } }

        /// <summary>
        /// Any exception is logged and not rethrown, so one failing check does not stop the caller.
        /// </summary>
        public override void Check()
        {
            try
            {
                double last_value = 0.0;

                if (IsEnabled.ValueBool && _last_value_valid.HasValue)
                {
                    if (ParentTag != null)
                    {
                        last_value = ParentTag.Value.ValueReal;

                        // Exact floating-point comparison: any difference counts as a change.
                        // Assigning the new value through last_value_valid also restarts
                        // LastRefresh.
                        if (last_value != last_value_valid)
                        {
                            setAlarm(false, last_value.ToString());

                            last_value_valid = last_value;
                        }
                    }
                }
                else
                {
                    // While disabled or without a baseline, the current value becomes the new
                    // baseline and the clock restarts, so enabling later does not fire at once for
                    // the time spent disabled.
                    if (ParentTag != null)
                        last_value_valid = ParentTag.Value.ValueReal;
                }
            }
            catch (Exception e)
            {
                Kernel.Helpers.RuntimeLogger.Log(LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Alarm, "WatchDogAlarm Check " + e.Message, e);
            }
        }

        public void TimeCheck()
        {
            DateTime? d = LastRefresh;

            if (d.HasValue && IsEnabled.ValueBool)
            {
                DateTime dtCurTime = DateTime.Now;
                long cTime = dtCurTime.Ticks;

                d = LastRefresh;

                DateTime dtPrevTime = d.Value;
                long pTime = dtPrevTime.Ticks;

                // One tick is 100 ns, so seconds are multiplied by 10^7. For example, Time = 5
                // gives 50,000,000 ticks, and the alarm fires once more than 5 s have passed since
                // LastRefresh.
                if (cTime - pTime > (Time.ValueInt * (Math.Pow(10, 7))))
                {
                    double? value = null;

                    if (_last_value_valid.HasValue && ParentTag != null)
                        value = ParentTag.Value.ValueReal;

                    // The value text is empty when there is no baseline or no parent tag.
                    setAlarm(true, value.HasValue ? value.ToString() : "");

                    // Restarting the clock makes a value that stays frozen fire again once per
                    // period, not on every call.
                    LastRefresh = DateTime.Now;
                }
            }
        }

        /// <summary>
        /// Reads 0 when no baseline exists; writing also updates the mirrored property and restarts
        /// the clock.
        /// </summary>
        private double last_value_valid
        {
            get { return _last_value_valid.GetValueOrDefault(); }
            set
            {
                _last_value_valid = value;

                if (_prop_LastValidValue != null)
                    _prop_LastValidValue.ValueReal = value;

                LastRefresh = DateTime.Now;
            }
        }

        private DateTime? LastRefresh
        {
            get { return _lastRefresh; }
            set { _lastRefresh = value; }
        }

        public ITagProperty Time
        {
            get { return _time; }
        }

        public ITagProperty PropLastValidValue
        {
            get { return _prop_LastValidValue; }
        }

        public ITagProperty IsEnabled
        {
            get
            {
                return _isEnabled;
            }
        }

        /// <summary>
        /// Adds two parameters to the base count. These are the enabled flag and Time written by
        /// GetParams.
        /// </summary>
        internal override byte NumParams
        {
            get
            {
                return (byte)(base.NumParams + 2);
            }
        }

        private void ensureTime()
        {
            if (_time == null)
            {
                _time = new TagProperty(ParentTag);
                _time.Init(EnumTagType.Integer, base.NumParams);
            }
        }

        /// <summary>
        /// Writes the enabled flag and then Time, after the base parameters and in the same order
        /// as GetHeader. Time is created first so it can always be written.
        /// </summary>
        internal override void GetParams(StringLine sl)
        {
            base.GetParams(sl);

            ensureTime();

            sl.Add(_isEnabled.ValueString);
            sl.Add(_time.ValueString);
        }

        /// <summary>
        /// Reads the same two columns back. For example, with offSet 3 and a base count of 4, the
        /// enabled flag comes from element 7 and Time from element 8.
        /// </summary>
        internal override void SetParams(StringLine sl, int offSet)
        {
            base.SetParams(sl, offSet);

            ensureTime();

            _isEnabled.ValueString = sl.GetElement(offSet + base.NumParams);
            _time.ValueString = sl.GetElement(offSet + base.NumParams + 1);
        }

        internal override void GetHeader(StringLine sl)
        {
            base.GetHeader(sl);

            sl.Add(StringTable.FreezeWatchDogAlarm_Header_Enable);
            sl.Add(StringTable.FreezeWatchDogAlarm_Header_Time);
        }

        /// <summary>
        /// The _disposed guard makes repeated calls do nothing; the flag is set only after
        /// base.Dispose has run.
        /// </summary>
        public override void Dispose(bool disposing)
        {
            if (_disposed)
                return;
            else
            {
                if (disposing)
                {
                    if (_isEnabled != null)
                    {
                        _isEnabled.Dispose();
                        _isEnabled = null;
                    }

                    if (_time != null)
                    {
                        _time.Dispose();
                        _time = null;
                    }

                    if (_prop_LastValidValue != null)
                    {
                        _prop_LastValidValue.Dispose();
                        _prop_LastValidValue = null;
                    }

                    _last_value_valid = null;

                    _lastRefresh = null;

                    ParentTag = null;
                }

                base.Dispose(disposing);

                _disposed = true;
            }
        }

        /// <summary>
        /// Re-clones the enabled flag and Time against the new tag on the object produced by
        /// base.Clone.
        /// </summary>
        public override Object Clone(Object tag)
        {
            WatchDogAlarm b = base.Clone(tag) as WatchDogAlarm;

            if (_isEnabled != null) b._isEnabled = _isEnabled.Clone(tag) as TagProperty;

            if (_time != null) b._time = _time.Clone(tag) as TagProperty;

            return b;
        }
    }
}
