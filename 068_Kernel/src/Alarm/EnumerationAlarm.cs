/*
 * Raises or returns an alarm according to which item of a named alarm enumeration, read from the
 * project settings, matches the tag's current numeric value. The enumeration name and the enabled
 * flag are tag properties held in the two parameter slots after the base alarm's own, NumParams
 * and NumParams + 1. On first use or after a name change, Check finds the enumeration by name,
 * builds a map from value to item, then applies the matched item's priority, message, type and
 * state. Clone, initProperties and SetTag bind these properties to a tag, and Clone also clears
 * the lookup cache.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using ConfigSuite.ProjectSettings;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Tag;

#endregion

namespace Kernel.Alarm;

[DataContract(Name = "EnumerationAlarm", Namespace = "Kernel.Alarm")]
public class EnumerationAlarm : AbstractAlarm, IEnumerationAlarm
{
    private bool canPush;

    [DataMember(Name = "Name", Order = 5)]
    private TagProperty name;

    /// <summary>
    /// Type of the last matched item; null until Check matches a value, and after that
    /// EnumerationType returns it instead of the fallback.
    /// </summary>
    private string alarmEnumerationType;
    /// <summary>
    /// Enumeration found by name in the project settings; kept between Check calls and dropped when
    /// NameString changes.
    /// </summary>
    private AlarmEnumeration alarmEnumerations;
    /// <summary>
    /// Keyed by each item's Value parsed as a decimal number or, failing that, as hexadecimal.
    /// </summary>
    private Dictionary<double, AlarmEnumerationConfig> enumerationValToProjectConfig;

    [DataMember(Name = "IsEnabled", Order = 6)]
    private TagProperty? isEnabled;

    private ITag tag;

    public EnumerationAlarm()
    {
        canPush = true;
        enumerationValToProjectConfig = new Dictionary<double, AlarmEnumerationConfig>();
    }

    /// <summary>
    /// When isEnabled is false the name property is not created, so NameString reads "" until
    /// UpdateEnumeration creates it.
    /// </summary>
    public EnumerationAlarm(ITag tag, bool isEnabled)
        : base(tag)
    {
        canPush = true;
        enumerationValToProjectConfig = new Dictionary<double, AlarmEnumerationConfig>();
        if (isEnabled)
        {
            name = new TagProperty(tag);
            name.Init(EnumTagType.String, NumParams);
        }

        this.isEnabled = new TagProperty(tag);
        this.isEnabled.Init(EnumTagType.Boolean, (byte)(NumParams + 1));
        this.isEnabled.ValueBool = isEnabled;
        this.tag = tag;
    }

    public bool CanPush
    {
        get { return canPush; }
        set { canPush = value; }
    }

    public override string Type => "Enumeration";

    public ITagProperty Name => name;

    public ITagProperty? IsEnabled => isEnabled;

    public string NameString
    {
        get { return name != null ? name.ValueString : ""; }
        // Requires the name property to exist, so an alarm built disabled needs UpdateEnumeration
        // before this setter is used.
        set { name.ValueString = value; }
    }

    public string EnumerationType
    {
        get
        {
            // Until a matched item supplies a type, this falls back to Type followed by Name in
            // parentheses.
            return string.IsNullOrEmpty(alarmEnumerationType)
                ? $"{Type}({Name})"
                : alarmEnumerationType;
        }
    }

    /// <summary>
    /// Creates the name property if it is missing and, only when enabled, calls updateAlarm for the
    /// stored tag.
    /// </summary>
    public void UpdateEnumeration()
    {
        if (name == null)
        {
            name = new TagProperty(tag);
            name.Init(EnumTagType.String, NumParams);
        }

        if (isEnabled.ValueBool)
        {
            updateAlarm(tag, isEnabled: true);
        }
    }

    public override void initProperties(ITag tag)
    {
        base.initProperties(tag);
        this.tag = tag;
        initTagProperties(tag);
    }

    /// <summary>
    /// Fills in only missing tag references, so a tag that is already set is kept; the base class
    /// is updated last.
    /// </summary>
    public override void SetTag(ITag tag)
    {
        if (this.tag == null)
        {
            this.tag = tag;
        }

        if (isEnabled != null)
        {
            if (isEnabled.Tag == null)
            {
                isEnabled.Tag = tag;
            }
        }

        if (name != null)
        {
            if (name.Tag == null)
            {
                name.Tag = tag;
            }
        }

        base.SetTag(tag);
    }

    /// <summary>
    /// Only properties not yet bound to a tag get their slot index and the tag; the alarm type is
    /// set to Enumeration in every case.
    /// </summary>
    private void initTagProperties(ITag tag)
    {
        if (name != null)
        {
            if (name.Tag == null)
            {
                name.Index = NumParams;
                name.Tag = tag;
            }
        }

        if (isEnabled != null)
        {
            if (isEnabled.Tag == null)
            {
                isEnabled.Index = (byte)(NumParams + 1);
                isEnabled.Tag = tag;
            }
        }

        AlarmType = AlarmFields.Enumeration;
    }

    /// <summary>
    /// Does nothing while disabled, without a tag, with an empty name or when no matching
    /// enumeration, item or valid state is found.
    /// </summary>
    public override void Check()
    {
        if (!IsEnabled.ValueBool)
        {
            return;
        }

        if (tag == null)
        {
            return;
        }

        // A changed name makes the cached enumeration, the value map and the type invalid.
        if (alarmEnumerations != null && alarmEnumerations.Name != NameString)
        {
            alarmEnumerations = null;
            enumerationValToProjectConfig.Clear();
            alarmEnumerationType = null;
        }

        if (alarmEnumerations == null && name != null)
        {
            string enumerationName = name.ValueString;
            if (string.IsNullOrEmpty(enumerationName))
            {
                return;
            }

            // The first line whose name matches is used; lines that fail to deserialize are
            // skipped.
            foreach (string line in ProjectSettingsHandler.AlarmEnumerationConfig)
            {
                AlarmEnumeration enumeration = AlarmEnumeration.Deserialize(line);
                if (enumeration != null && enumeration.Name == enumerationName)
                {
                    alarmEnumerations = enumeration;
                    break;
                }
            }
        }

        if (alarmEnumerations == null)
        {
            return;
        }

        // The map is rebuilt only when the counts differ, and items skipped for an unparsable
        // value keep the counts apart, so the rebuild then runs on every Check.
        if (alarmEnumerations.Items.Count != enumerationValToProjectConfig.Count)
        {
            enumerationValToProjectConfig.Clear();
            foreach (AlarmEnumerationConfig item in alarmEnumerations.Items)
            {
                double value;
                if (!double.TryParse(item.Value, out value))
                {
                    try
                    {
                        // For example "FF" fails the decimal parse and is read here as 255.
                        value = Convert.ToUInt32(item.Value, 16);
                    }
                    catch (Exception ex)
                    {
                        RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error,
                            RuntimeSource.Alarm, ex);
                        continue;
                    }
                }

                // For duplicate values, the last item wins.
                enumerationValToProjectConfig[value] = item;
            }
        }

        AlarmEnumerationConfig config;
        // The tag's real value has to equal a key exactly; any other value leaves the alarm as it
        // is.
        if (!enumerationValToProjectConfig.TryGetValue(tag.Value.ValueReal, out config))
        {
            return;
        }

        object state;
        // The State text has to name an AlarmEnumeratorStates member, or nothing is applied.
        if (!Enum.TryParse(typeof(AlarmEnumeratorStates), config.State, out state))
        {
            return;
        }

        Priority.Value = config.Priority;
        Message.Value = config.Message;
        alarmEnumerationType = config.Type;

        if ((AlarmEnumeratorStates)state == AlarmEnumeratorStates.Active)
        {
            // An AlarmState of 1 is reset to 0 before activation; the else branch does the same
            // for 2.
            if (AlarmState.ValueInt == 1)
            {
                AlarmState.ValueInt = 0;
            }

            SetAlarmPropsActive(tag.Value.ValueString);
        }
        else
        {
            if (AlarmState.ValueInt == 2)
            {
                AlarmState.ValueInt = 0;
            }

            // Any state other than Active returns the alarm as unacknowledged, passing the tag's
            // string value.
            SetAlarmPropsReturned(EnumAlarmState.ReturnedUnack, tag.Value.ValueString);
        }
    }

    public override object Clone(object tag)
    {
        // The clone gets its own copies of the tag properties bound to the new tag, and an empty
        // cache that its first Check rebuilds.
        EnumerationAlarm alarmEnum = base.Clone(tag) as EnumerationAlarm;
        if (isEnabled != null)
        {
            alarmEnum.isEnabled = isEnabled.Clone(tag) as TagProperty;
        }

        if (name != null)
        {
            alarmEnum.name = name.Clone(tag) as TagProperty;
        }

        alarmEnum.alarmEnumerations = null;
        alarmEnum.enumerationValToProjectConfig = new Dictionary<double, AlarmEnumerationConfig>();
        alarmEnum.alarmEnumerationType = null;
        alarmEnum.tag = tag as ITag;
        return alarmEnum;
    }
}
