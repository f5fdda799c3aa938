/*
 * Watches a parent tag for a frozen value. Check compares the tag's real value with the last one
 * seen and, when it differs, calls setAlarm with false and records the new value with a timestamp.
 * TimeCheck calls setAlarm with true once more than Time seconds pass without such a change. The
 * Time and last-value properties are created while the enable flag is on and disposed by
 * updateWatchDog when it is turned off. TimeCheck does nothing until initProperties or the
 * lastValidValue setter has stamped a time. The stream methods add an enable column and a time
 * column after the base alarm's columns.
 */
using System;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using System.Diagnostics;
using System.Collections.Generic;
using Kernel;
using Kernel.Helpers;
using Kernel.Tag;
using System.Runtime.Serialization;
using ConfigSuite;
using ConfigSuite.ProjectSettings.LogLevel;

namespace Kernel.Alarm
{
    [DataContract(Name = "WatchDogAlarm", Namespace = "Kernel.Alarm")]
    public class WatchDogAlarm : AbstractAlarm, IWatchDogAlarm
    {
        /// <summary>
        /// Timeout in seconds, used by TimeCheck; the constructor only creates it when the alarm
        /// starts enabled, and updateWatchDog disposes it on disable.
        /// </summary>
        [DataMember(Name = "Time", Order = 5)]
        private TagProperty time;
        [DataMember(Name = "IsEnabled", Order = 6)]
        private TagProperty isEnabled;

        private ITag parentTag;
        /// <summary>
        /// Float copy of the last valid value at index base.NumParams + 1; it is not serialized and
        /// is rebuilt by checkAfterInit or updateWatchDog.
        /// </summary>
        private TagProperty propLastValidValue;
        private bool disposed;

        public ITag ParentTag { get { return parentTag; } set { parentTag = value; } }

        public WatchDogAlarm() : base()
        {
            CanPush = true;
        }

        public WatchDogAlarm(ITag tag, bool isEnabled) : base(tag)
        {
            CanPush = true;

            ParentTag = tag;

            // Property indices are time at base.NumParams, last value at +1 and enable flag at +2;
            // the flag is created even when disabled so IsEnabled is never null after this
            // constructor.
            if (isEnabled)
            {
                time = new TagProperty(tag);
                time.Init(EnumTagType.Integer, base.NumParams);

                propLastValidValue = new TagProperty(tag);
                propLastValidValue.Init(EnumTagType.Float, (byte)(base.NumParams + 1));
            }

            this.isEnabled = new TagProperty(tag);
            this.isEnabled.Init(EnumTagType.Boolean, (byte)(base.NumParams + 2));
            this.isEnabled.ValueBool = isEnabled;
        }

        public bool CanPush { get { return canPush;} set { canPush = value; } }

        public override void initProperties(ITag tag)
        {
            // Seeding the stored value and stamping the time here lets TimeCheck count from
            // initialisation instead of returning early, and lets Check skip its seeding branch.
            base.initProperties(tag);
            parentTag = tag;
            lastValidValueStored = parentTag.Value.ValueReal;
            setLastValidValueUpdated(DateTime.Now);
            checkAfterInit(tag);
        }

        public override void SetTag(ITag tag)
        {
            // Each part is bound only when it has no tag yet, so an existing binding is never
            // replaced.
            if (parentTag == null)
                parentTag = tag;
            if (isEnabled != null && isEnabled.Tag == null)
                isEnabled.Tag = tag;
            if (time != null && time.Tag == null)
                time.Tag = tag;
            base.SetTag(tag);
        }

        private void checkAfterInit(ITag tag)
        {
            if (time != null && time.Tag == null)
            {
                time.Index = base.NumParams;
                time.Tag = tag;
            }

            if (isEnabled != null)
            {
                if (propLastValidValue == null && isEnabled.ValueBool)
                {
                    propLastValidValue = new TagProperty(tag);
                    propLastValidValue.Init(EnumTagType.Float, (byte)(base.NumParams + 1));
                }
                if (isEnabled.Tag == null)
                {
                    isEnabled.Index = (byte)(base.NumParams + 2);
                    isEnabled.Tag = tag;
                }
                // For a numeric tag, the tag's own flag overrides the deserialized enable value,
                // and the block below then creates time if that turns the alarm on.
                if (tag is TagNumeric)
                    isEnabled.ValueBool = ((TagNumeric)tag).IsWatchDogAlarmEnabled;
                if (time == null && isEnabled.ValueBool)
                {
                    time = new TagProperty(tag);
                    time.Init(EnumTagType.Integer, base.NumParams);
                }
            }
            AlarmType = AlarmFields.WatchDog;
        }
        
        public void updateWatchDog()
        {
            // Creating the missing properties first means re-enabling at runtime restores them
            // before updateAlarm runs; the disable branch disposes them and calls updateAlarm with
            // null.
            if (isEnabled.ValueBool)
            {
                if (time == null)
                {
                    time = new TagProperty((ITag)parentTag);
                    time.Init(EnumTagType.Integer, (byte)(base.NumParams));
                }
                if (propLastValidValue == null)
                {
                    propLastValidValue = new TagProperty((ITag)parentTag);
                    propLastValidValue.Init(EnumTagType.Float, (byte)(base.NumParams + 1));
                }
                updateAlarm(parentTag, true);
            }
            else
            {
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

                updateAlarm(null, false);
            }
        }
        
        protected override void Deserialized(StreamingContext context)
        {
            base.Deserialized(context);
        }

        public override string Type { get { return "WatchDog"; } }

        bool canPush = true;

        public override void Check()
        {
            double currentValue;
            try
            {
                if (IsEnabled.ValueBool)
                {
                    //leggo il valore del parent-->il lastvalidvalue e il tempo di aggiornamento
                    if (lastValidValueStored == null)
                    {
                        // This branch only seeds the value; the setter also stamps the time, so
                        // the first reading raises nothing.
                        if (parentTag != null)
                            lastValidValue = parentTag.Value.ValueReal;
                    }
                    else if (parentTag != null)
                    {
                        currentValue = parentTag.Value.ValueReal;
                        // Exact double comparison: any change, even 12.5 to 12.50001, counts as
                        // the tag being alive. The setter below then refreshes the timestamp that
                        // TimeCheck measures from.
                        if (currentValue != lastValidValue)
                        {
                            setAlarm(false, currentValue.ToString());
                            lastValidValue = currentValue;
                        }
                    }
                }
            }
            catch( Exception e)
            {
                // Errors are logged at Debug severity and not rethrown, so a failing read ends
                // this check quietly.
                Helpers.RuntimeLogger.Log(MessageSeverity.Debug, Messages.RuntimeSource.Alarm, "WatchDogAlarm Check " + e.Message, e);
            }
        }

        public void TimeCheck()
        {
            DateTime? lastTime = getLastValidValueUpdated();
            if (lastTime == null)
                return;
            if (!IsEnabled.ValueBool)
                return;

            DateTime now = DateTime.Now;
            lastTime = getLastValidValueUpdated();

            // A tick is 100 ns, so seconds times 10^7 gives ticks. With Time = 30 the limit is
            // 300,000,000 ticks, and 31 s without a value change raises the alarm.
            if (now.Ticks - lastTime.Value.Ticks > Time.ValueInt*Math.Pow(10, 7))
            {
                double? currentValue = null;
                // The current value is reported only once a value has been stored; otherwise
                // setAlarm gets an empty string.
                if (lastValidValueStored != null && parentTag != null)
                    currentValue = parentTag.Value.ValueReal;

                setAlarm(true, currentValue == null ? "" : currentValue.ToString());

                // Restamping makes the alarm repeat once per Time period while the value stays
                // frozen, rather than on every call.
                setLastValidValueUpdated(DateTime.Now);
            }
        }

        private double? lastValidValueStored;

        /// <summary>
        /// Setting stores the value, copies it into propLastValidValue when present and stamps the
        /// time; reading yields 0 while nothing is stored.
        /// </summary>
        private double lastValidValue
        {
            set
            {
                lastValidValueStored = value;
                if (propLastValidValue != null)
                    propLastValidValue.ValueReal = value;
                setLastValidValueUpdated(DateTime.Now);
            }
            get
            {
                return lastValidValueStored.GetValueOrDefault();
            }
        }

        private DateTime? lastValidValueUpdated;
       
        private DateTime? getLastValidValueUpdated()
        {
            return lastValidValueUpdated;
        }

        private void setLastValidValueUpdated(DateTime val)
        {
            lastValidValueUpdated = val;
        }

        public ITagProperty Time
        {
            get
            {
                return time;
            }
        }

        public ITagProperty PropLastValidValue
        {
            get
            {
                return propLastValidValue;
            }
        }

        public ITagProperty IsEnabled
        {
            get
            {
                return isEnabled;
            }
        }

        #region stream

        internal override byte NumParams
        {
            get
            {
                // The two extra columns are the enable flag and the time.
                return (byte)(base.NumParams + 2);
            }
        }

        /// <summary>
        /// Time is null while the alarm is disabled; its column is then left empty.
        /// </summary>
        internal override void GetParams(StringLine sl)
        {
            base.GetParams(sl);
            sl.Add(isEnabled.ValueString);
            sl.Add(time != null ? time.ValueString : string.Empty);
        }

        internal override void SetParams(StringLine sl, int offSet)
        {
            base.SetParams(sl, offSet);
            // Columns are read at the offsets GetParams writes: enable first, then time. The time
            // column is ignored while time is null, so this method never creates time.
            isEnabled.ValueString = sl.GetElement(offSet + base.NumParams);
            if (time != null)
                time.ValueString = sl.GetElement(offSet + base.NumParams + 1);
        }

        internal override void GetHeader(StringLine sl)
        {
            base.GetHeader(sl);
            sl.Add(ConfigSuite.Internationalization.StringTable.FreezeWatchDogAlarm_Header_Enable);
            sl.Add(ConfigSuite.Internationalization.StringTable.FreezeWatchDogAlarm_Header_Time);
        }
        #endregion

        public override void Dispose(bool disposing)
        {
            // The flag stops repeated disposal. Owned state is released only when disposing is
            // true, but base.Dispose runs in both cases.
            if (disposed)
                return;

            if (disposing)
            {
                if (isEnabled != null)
                {
                    isEnabled.Dispose();
                    isEnabled = null;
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

                lastValidValueStored = null;
                lastValidValueUpdated = null;
                parentTag = null;
            }

            base.Dispose(disposing);
            disposed = true;
        }

        public override object Clone(object tag)
        {
            // The cast assumes base.Clone returns a WatchDogAlarm; only time and isEnabled are
            // cloned again here against the new tag.
            WatchDogAlarm wda = base.Clone(tag) as WatchDogAlarm;
            if (time != null)
                wda.time = time.Clone(tag) as TagProperty;
            if (isEnabled != null)
                wda.isEnabled = isEnabled.Clone(tag) as TagProperty;
            return wda;
        }
    }
}
