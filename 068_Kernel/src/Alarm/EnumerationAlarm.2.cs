/*
 * Implements an alarm whose state follows the value of a bound tag, mapped through a named
 * enumeration kept in project settings. Two tag properties sit after the base parameters: the
 * enumeration name at index NumParams and the enable flag at NumParams + 1. Check finds the
 * enumeration by that name and builds a table from numeric item values to their configs. It then
 * matches the bound tag's current real value against that table to set priority, message, type and
 * an active or returned state. UpdateEnumeration creates or disposes the name property to follow
 * the enable flag.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using Kernel.Tag;
using Kernel.Helpers;
using Kernel.Messages;

using ConfigSuite.ProjectSettings;

namespace Kernel.Alarm
{
    [System.Runtime.Serialization.DataContract(Name = "EnumerationAlarm", Namespace = "Kernel.Alarm")]
    public class EnumerationAlarm : AbstractAlarm, IEnumerationAlarm
    {
        #region Fields

        [System.Runtime.Serialization.DataMember(Name = "Name", Order = 5)]
        private TagProperty nameTag;
        [System.Runtime.Serialization.DataMember(Name = "IsEnabled", Order = 6)]
        private TagProperty enTag;
        //имя вычисляется из другого тэга.
        private ITag nameBoundTag;
        private bool canPush = true;

        /// <summary>
        /// Filled by Check from the matched item's Type; while it is empty, EnumerationType falls
        /// back to a string built from Type and Name.
        /// </summary>
        private string eType;

        private AlarmEnumeration alarmTag;

        /// <summary>
        /// Keys are item values parsed from their config strings; Check fills it and reads it on
        /// every call.
        /// </summary>
        private Dictionary<double, AlarmEnumerationConfig> boundValues;

        #endregion

        #region Constructor and Init

        /// <summary>
        /// Leaves both tag properties null; SetTag binds only the properties that already exist.
        /// </summary>
        public EnumerationAlarm()
            : base()
        {
            boundValues = new Dictionary<double, AlarmEnumerationConfig>();
        }

        public EnumerationAlarm(ITag tag, bool isEnabled)
            : base(tag)
        {
            boundValues = new Dictionary<double, AlarmEnumerationConfig>();

            //
            //NAME
            //
            if (isEnabled)
            {
                nameTag = new TagProperty(tag);
                nameTag.Init(EnumTagType.String, this.NumParams);
            }

            //
            //ISENABLED
            //
            enTag = new TagProperty(tag);
            // The flag takes the slot right after the name, matching the indexes set in
            // setLogicalTags.
            this.enTag.Init(EnumTagType.Boolean, (byte)(this.NumParams + 1));
            enTag.ValueBool = isEnabled;

            this.nameBoundTag = tag;
        }

        #endregion

        #region Public properties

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

        public ITagProperty Name
        {
            get
            {
                return nameTag;
            }
        }

        public ITagProperty IsEnabled
        {
            get
            {
                return enTag;
            }
        }

        public string NameString
        {
            get
            {
                if (this.nameTag == null) return "";
                return this.nameTag.ValueString;
            }
            set
            {
                this.nameTag.ValueString = value;
            }
        }

        public string EnumerationType
        {
            get
            {
                if (string.IsNullOrEmpty(eType))
                    return string.Format("{0}({1})", this.Type, this.Name);
                else
                    return eType;
            }
        }

        public override string Type {
            get { return "Enumeration"; }
        }

        #endregion

        #region Public handlers

        /// <summary>
        /// Обновление определения объекта-перечисления и наименования тэга
        /// </summary>
        public void UpdateEnumeration()
        {
            // Disabling drops the name property entirely rather than clearing its value.
            if (!enTag.ValueBool)
            {
                if (this.nameTag != null)
                {
                    this.nameTag.Dispose();
                    this.nameTag = null;
                }
                updateAlarm(null, false);
                return;
            }
            // Re-enabling recreates the name property at the same index, bound to the remembered
            // tag.
            if (this.nameTag == null)
            {
                this.nameTag = new TagProperty(nameBoundTag);
                this.nameTag.Init(EnumTagType.String, this.NumParams);
            }
            updateAlarm(nameBoundTag, true);
        }

        #endregion

        #region Private handlers

        public override void SetTag(ITag tag)
        {
            // Each binding is set only while it is still empty, so bindings made earlier are kept.
            if (this.nameBoundTag == null)
                this.nameBoundTag = tag;
            if (enTag != null && enTag.Tag == null)
                enTag.Tag = tag;
            if (this.nameTag != null && this.nameTag.Tag == null)
                this.nameTag.Tag = tag;
            base.SetTag(tag);
        }

        public override void initProperties(ITag tag)
        {
            base.initProperties(tag);
            //занос привязки к тэку в поля класса(при перечислении для копии объекта)
            nameBoundTag = tag;
            setLogicalTags(tag);
        }

        private void setLogicalTags(ITag c)
        {
            if (nameTag != null)
            {
                if (nameTag.Tag == null)
                {
                    // Same indexes as the constructor uses, so a copied object keeps the same
                    // parameter layout.
                    nameTag.Index = (byte)(NumParams);
                    nameTag.Tag = c;
                }
            }

            if (enTag != null)
            {
                if (enTag.Tag == null)
                {
                    enTag.Index = (byte)(NumParams + 1);
                    enTag.Tag = c;
                }
            }

            AlarmType = AlarmFields.Enumeration;
        }

        public override void Check()
        {
            // A disabled alarm, or one with no bound tag, never changes state here.
            if (!IsEnabled.ValueBool) return;

            if (nameBoundTag == null)
                return;

            // The search runs only while alarmTag is null, so the first enumeration whose Name
            // equals the name value is kept for later calls. Entries that fail to deserialize are
            // skipped.
            if (this.alarmTag == null && this.nameTag != null)
            {
                string enumName = this.nameTag.ValueString;
                if (string.IsNullOrEmpty(enumName))
                    return;

                foreach (string serialized in ProjectSettingsHandler.AlarmEnumerationConfig)
                {
                    AlarmEnumeration aEn = AlarmEnumeration.Deserialize(serialized);
                    if (aEn == null)
                        continue;
                    if (aEn.Name == enumName)
                    {
                        this.alarmTag = aEn;
                        break;
                    }
                }
            }

            if (this.alarmTag == null)
                return;

            // The table is rebuilt only when the item count differs from the table size. Items
            // that fail to parse leave it smaller, so in that case it is rebuilt on every call.
            if (this.alarmTag.Items.Count != boundValues.Count)
            {
                boundValues.Clear();
                foreach (AlarmEnumerationConfig conf in this.alarmTag.Items)
                {
                    double t;
                    // Decimal text is tried first, then hexadecimal: "5" gives 5.0, while "FF"
                    // fails the first parse and gives 255. An item that fails both is logged and
                    // skipped. When two items share a value, the later one wins.
                    if (!double.TryParse(conf.Value, out t))
                    {
                        try
                        {
                            t = Convert.ToUInt32(conf.Value, 16);
                        }
                        catch (Exception e)
                        {
                            RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.Alarm, e);
                            continue;
                        }
                    }
                    boundValues[t] = conf;
                }
            }

            AlarmEnumerationConfig config;
            // If the tag's current value matches no item, nothing is changed.
            if (!boundValues.TryGetValue(nameBoundTag.Value.ValueReal, out config))
                return;

            object stateObj;
            // The config's State text must name an AlarmEnumeratorStates member; otherwise nothing
            // is changed.
            if (!Enum.TryParse(typeof(AlarmEnumeratorStates), config.State, out stateObj))
                return;

            Priority.Value = config.Priority;
            Message.Value = config.Message;
            eType = config.Type;

            // A state with numeric value 0 takes the active path; any other value takes the
            // returned path. On each path, one specific prior AlarmState value (1 or 2) is reset
            // to 0 first.
            if ((int)stateObj == 0)
            {
                if (AlarmState.ValueInt == 1)
                    AlarmState.ValueInt = 0;
                SetAlarmPropsActive(nameBoundTag.Value.ValueString);
            }
            else
            {
                if (AlarmState.ValueInt == 2)
                    AlarmState.ValueInt = 0;
                SetAlarmPropsReturned(EnumAlarmState.ReturnedUnack, nameBoundTag.Value.ValueString);
            }
        }

        public override object Clone(object tag)
        {
            // Base properties are cloned first, then the name and flag properties are cloned and
            // bound to the new tag.
            EnumerationAlarm ret = base.Clone(tag) as EnumerationAlarm;
            if (nameTag != null)
                ret.nameTag = nameTag.Clone(tag) as TagProperty;
            if (enTag != null)
                ret.enTag = enTag.Clone(tag) as TagProperty;
            return ret;
        }

        #endregion
    }
}
