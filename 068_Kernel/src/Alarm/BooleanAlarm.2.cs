/*
 * Models a boolean alarm that fires when its parent tag's boolean value matches the configured
 * alarm type, plus one extra "enabled" parameter kept in a TagProperty. That parameter sits right
 * after the base class's parameters, so NumParams adds one and the header, params and set-params
 * methods all use the slot at base.NumParams. The parent tag comes from the constructor,
 * initProperties or SetTag. Check compares the tag's current value and calls setAlarm, while
 * updateBooleanAlarm hands the tag to updateAlarm only when enabled.
 */
namespace Kernel.Alarm
{
    using System;
    using ConfigSuite;
    using ConfigSuite.Internationalization;
    using Helpers;
    using Messages;
    using Tag;

    [System.Runtime.Serialization.DataContract(Name = nameof(BooleanAlarm), Namespace = "Kernel.Alarm")]
    public class BooleanAlarm : AbstractAlarm, IBooleanAlarm
    {
        /// <summary>
        /// Serialized under the IsEnabled name; the parent tag is not a data member, so after
        /// deserialization it stays null until initProperties or SetTag supplies it.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = nameof(IsEnabled), Order = 2)]
        private TagProperty enabledProperty;

        private ITag iParentTag;

        private bool disposed;

        public BooleanAlarm()
            : base()
        {
            this.CanPush = true;
        }

        public BooleanAlarm(ITag tag
            , AlarmFields alarmType
            , bool isEnabled)
            : base(tag)
        {
            this.CanPush = true;
            
            this.AlarmType = alarmType;

            this.enabledProperty = new TagProperty(tag);

            // The property's index equals the base parameter count, matching the column it
            // occupies in header and parameter lines.
            this.enabledProperty.Init(EnumTagType.Boolean, base.NumParams);

            this.enabledProperty.ValueBool = isEnabled;

            this.iParentTag = tag;
        }

        public override string Type
        {
            get
            {
                // Any alarm type other than True is reported as "False".
                return this.AlarmType == AlarmFields.True ? "True" : "False";
            }
        }

        public ITag ParentTag
        {
            get
            {
                return this.iParentTag;
            }
            set
            {
                this.iParentTag = value;
            }
        }

        public override void Check()
        {
            try
            {
                // With no parent tag the check does nothing, leaving the previous alarm state
                // untouched.
                if (this.iParentTag != null)
                {
                    // Example: type True and tag value true gives setAlarm(true, "True"); type
                    // True with value false falls through to clearing the alarm.
                    if (this.AlarmType == AlarmFields.True && this.iParentTag.Value.ValueBool)
                    {
                        this.setAlarm(true, this.iParentTag.Value.ValueBool.ToString());
                    }
                    else
                        if (this.AlarmType == AlarmFields.False && !this.iParentTag.Value.ValueBool)
                    {
                        this.setAlarm(true, this.iParentTag.Value.ValueBool.ToString());
                    }
                    else
                    {
                        this.setAlarm(false, null);
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and swallowed, so a bad tag value cannot throw out of Check.
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error
                    , RuntimeSource.Alarm
                    , "Boolean Alarm Check(): " + ex.Message
                    , ex);
            }
        }
        
        internal override byte NumParams
        {
            get
            {
                // If the base reports 3 parameters this reports 4, the extra one being the enable
                // flag.
                return (byte)(base.NumParams + 1);
            }
        }

        internal override void GetHeader(StringLine sl)
        {
            base.GetHeader(sl);

            sl.Add(StringTable.BooleanAlarm_Header_Enable);
        }

        internal override void GetParams(StringLine sl)
        {
            base.GetParams(sl);

            sl.Add(this.IsEnabled.ValueString);
        }

        internal override void SetParams(Helpers.StringLine sl, int offSet)
        {
            base.SetParams(sl, offSet);

            // Uses base.NumParams, not this NumParams, so with 3 base parameters and offset 2 the
            // flag is read from element 5.
            this.IsEnabled.ValueString = sl.GetElement(base.NumParams + offSet);
        }

        public override void initProperties(ITag tag)
        {
            base.initProperties(tag);

            this.iParentTag = tag;

            InitEnabledProperty(tag);
        }

        public override void SetTag(ITag tag)
        {
            // Fills only missing references so an already bound tag is never replaced.
            if (this.iParentTag == null)
            {
                this.iParentTag = tag;
            }

            if (this.enabledProperty != null)
            {
                if (this.enabledProperty.Tag == null)
                {
                    this.enabledProperty.Tag = tag;
                }
            }

            base.SetTag(tag);
        }

        private void InitEnabledProperty(ITag tag)
        {
            if (this.enabledProperty == null)
            {
                return;
            }

            if (this.enabledProperty.Tag == null)
            {
                // Index is assigned only when the property has no tag yet, giving the same slot
                // the constructor uses.
                this.enabledProperty.Index = base.NumParams;
                this.enabledProperty.Tag = tag;
            }

            // For a TagBool the tag's own per-type flag overrides the stored value; other tag
            // types keep whatever value the property already has.
            if (tag is TagBool)
            {
                if (this.AlarmType == AlarmFields.True)
                {
                    this.enabledProperty.ValueBool = ((TagBool)tag).IsBooleanAlarmTrueEnabled;
                }
                else
                    if (this.AlarmType == AlarmFields.False)
                {
                    this.enabledProperty.ValueBool = ((TagBool)tag).IsBooleanAlarmFalseEnabled;
                }
            }
        }

        public void updateBooleanAlarm()
        {
            if (this.enabledProperty.ValueBool)
            {
                // When disabled, a null tag is passed with false.
                this.updateAlarm(this.iParentTag, true);
            }
            else
            {
                this.updateAlarm(null, false);
            }
        }


        public bool CanPush { get; set; }

        public ITagProperty IsEnabled
        {
            get
            {
                return this.enabledProperty;
            }
        }

        public override void Dispose(bool disposing)
        {
            // The flag makes repeated Dispose calls a no-op after the first.
            if (!this.disposed)
            {
                if (disposing)
                {
                    if (this.enabledProperty != null)
                    {
                        this.enabledProperty.Dispose();
                    }

                    this.enabledProperty = null;

                    this.iParentTag = null;
                }

                base.Dispose(disposing);

                this.disposed = true;
            }
        }

        public override object Clone(object tag)
        {
            BooleanAlarm result = base.Clone(tag) as BooleanAlarm;

            if (this.enabledProperty != null)
            {
                // The enabled property is cloned against the supplied tag so the copy is bound to
                // that tag.
                result.enabledProperty = this.enabledProperty.Clone(tag) as TagProperty;
            }

            return result;
        }
    }
}
