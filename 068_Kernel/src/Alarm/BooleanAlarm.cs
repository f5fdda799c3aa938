/*
 * Raises or clears an alarm from its parent tag's boolean value. Check reads the tag and,
 * depending on whether the alarm fires on True or on False, calls setAlarm with the value as text
 * or clears it. The alarm adds one parameter of its own, an enabled flag held as a TagProperty at
 * index base.NumParams. NumParams, GetHeader, GetParams and SetParams therefore each extend the
 * base layout by that one trailing column. The parent tag can come from the constructor,
 * initProperties or SetTag, and initProperties also copies the enabled flag from a TagBool
 * parent's matching setting.
 */
using System;
using System.Runtime.Serialization;

using Kernel.Tag;
using Kernel.Helpers;
using Kernel.Messages;

namespace Kernel.Alarm
{
    /// <summary>
    /// Boolean type alarm
    /// </summary>
    [DataContract(Name = "BooleanAlarm", Namespace = "Kernel.Alarm")]
    public class BooleanAlarm : AbstractAlarm, IBooleanAlarm
    {
        /// <summary>
        /// The enabled flag is the only member this class adds to the data contract; tagParent and
        /// CanPushInternal are not data members, so a deserialized instance has no parent until
        /// SetTag or initProperties assigns one.
        /// </summary>
        [DataMember(Name = "IsEnabled", Order = 2)]
        TagProperty propIsEnabled;
        ITag tagParent;
        bool CanPushInternal = true;
        bool disposed = false;

        public BooleanAlarm() { }

        public BooleanAlarm(ITag tag, AlarmFields alarmType, bool isEnabled)
            : base(tag)
        {
            tagParent = tag;
            this.AlarmType = alarmType;
            propIsEnabled = new TagProperty(tag);
            // The flag's slot is base.NumParams, the first position after the base parameters,
            // which is where SetParams reads it back.
            propIsEnabled.Init(EnumTagType.Boolean, base.NumParams);
            propIsEnabled.ValueBool = isEnabled;
        }

        public override string Type
        {
            get
            {
                if (AlarmType == AlarmFields.True)
                {
                    return "True";
                }
                else
                {
                    return "False";
                }
            }
        }

        /// <summary>
        /// Get/set parent tag
        /// </summary>
        public ITag ParentTag
        {
            get { return this.tagParent; }
            set { tagParent = value; }
        }

        /// <summary>
        /// With AlarmType True and a tag value of true, setAlarm(true, "True") is called, and a
        /// value of false clears the alarm; False mirrors this. Any other AlarmType always clears
        /// it. A null parent does nothing, and exceptions are logged rather than rethrown.
        /// </summary>
        public override void Check()
        {
            try
            {
                if (tagParent != null)
                {
                    switch (AlarmType)
                    {
                        case AlarmFields.True:
                            if (tagParent.Value.ValueBool)
                            {
                                setAlarm(true, tagParent.Value.ValueBool.ToString());
                            }
                            else
                            {
                                setAlarm(false);
                            }
                            break;
                        case AlarmFields.False:
                            if (!tagParent.Value.ValueBool)
                            {
                                setAlarm(true, tagParent.Value.ValueBool.ToString());
                            }
                            else
                            {
                                setAlarm(false);
                            }
                            break;
                        default:
                            setAlarm(false);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.Alarm, "Boolean Alarm Check(): " + ex.Message, ex);
            }
        }

        internal override byte NumParams
        {
            get
            {
                // One more than the base count, for the enabled flag; for example, a base count of
                // 5 gives 6.
                return (byte)(base.NumParams + 1);
            }
        }

        internal override void GetHeader(StringLine sl)
        {
            base.GetHeader(sl);
            sl.Add(ConfigSuite.Internationalization.StringTable.BooleanAlarm_Header_Enable);
        }

        internal override void GetParams(StringLine sl)
        {
            base.GetParams(sl);
            sl.Add(IsEnabled.ValueString);
        }

        internal override void SetParams(StringLine sl, int offSet)
        {
            base.SetParams(sl, offSet);
            // offSet shifts where this alarm's columns start in the line, so the flag is read from
            // the column just after the base ones.
            IsEnabled.ValueString = sl.GetElement(base.NumParams + offSet);
        }

        public override void initProperties(ITag tag)
        {
            base.initProperties(tag);
            tagParent = tag;
            InitializeProperties(tag);
        }

        public override void SetTag(ITag tag)
        {
            // SetTag only fills gaps: an already assigned parent or property tag is kept, not
            // replaced.
            if (tagParent == null)
            {
                tagParent = tag;
            }
            if ((propIsEnabled != null) && (propIsEnabled.Tag == null))
            {
                propIsEnabled.Tag = tag;
            }
            base.SetTag(tag);
        }

        void InitializeProperties(ITag c)
        {
            if (propIsEnabled != null)
            {
                if (propIsEnabled.Tag == null)
                {
                    propIsEnabled.Index = base.NumParams;
                    propIsEnabled.Tag = c;
                }

                // Only a TagBool parent overwrites the flag, taking its True or False alarm
                // setting. Other tag kinds and other AlarmType values keep the current flag.
                if (c is TagBool)
                {
                    switch (AlarmType)
                    {
                        case AlarmFields.True:
                            propIsEnabled.ValueBool = ((TagBool)c).IsBooleanAlarmTrueEnabled;
                            break;
                        case AlarmFields.False:
                            propIsEnabled.ValueBool = ((TagBool)c).IsBooleanAlarmFalseEnabled;
                            break;
                    }
                }
            }
        }

        public void updateBooleanAlarm()
        {
            // When enabled, the parent tag is passed with true; when disabled, null is passed with
            // false.
            if (propIsEnabled.ValueBool)
            {
                updateAlarm(tagParent, true);
            }
            else
            {
                updateAlarm(null, false);
            }
        }

        /// <summary>
        /// Get/set canpush
        /// </summary>
        public bool CanPush
        {
            get { return this.CanPushInternal; }
            set { this.CanPushInternal = value; }
        }

        ///<value>Get true or false api alarm enabled</value>
        public ITagProperty IsEnabled
        {
            get { return propIsEnabled; }
        }

        public override void Dispose(bool disposing)
        {
            // The disposed guard makes repeated calls do nothing. The property and parent are
            // released only when disposing is true, while the base runs on the first call either
            // way.
            if (!disposed)
            {
                if (disposing)
                {
                    if (propIsEnabled != null)
                    {
                        propIsEnabled.Dispose();
                        propIsEnabled = null;
                    }
                    tagParent = null;
                }
                base.Dispose(disposing);
                disposed = true;
            }
        }

        public override object Clone(object tag)
        {
            BooleanAlarm c = base.Clone(tag) as BooleanAlarm;
            // The enabled property is replaced by propIsEnabled.Clone(tag) rather than kept from
            // the base clone. When the original has no property, the base clone is returned
            // unchanged.
            if (this.propIsEnabled != null)
            {
                c.propIsEnabled = (propIsEnabled.Clone(tag) as TagProperty);
                return c;
            }
            return c;
        }
    }
}
