/*
 * A boolean tag that can carry two optional alarms, one raised on the true value and one on the
 * false value. Each alarm exposes ten properties at fixed indices, 94–103 for the true alarm and
 * 104–113 for the false alarm, and index 114 holds a shared alarm-active flag. The serialization
 * hooks create missing alarms as disabled before writing, and re-bind them to the tag after
 * reading. Property registration runs on serialize at design time and on deserialize at runtime.
 * Parameter export counts, writes and reads only the enabled alarms, true alarm first, so the
 * parameter offsets stay aligned.
 */
using System;
using System.ComponentModel;
namespace Kernel.Tag;
using System.Reflection;
using System.Runtime.Serialization;
using Kernel.Alarm;
using Kernel.Helpers;
using Kernel.Messages;
using ConfigSuite.RuntimeConfiguration;


[DataContract(Name = "BooleanTag", Namespace = "Kernel.Tag")]
public class TagBool : AbstractTag, ITagBool
{

	/// <summary>
	/// Alarm for the true value; null means it is not configured. It is written under the contract
	/// name "BooleanAlarm".
	/// </summary>
	[DataMember(Name = "BooleanAlarm", Order = 19)]
	private BooleanAlarm booleanAlarmTrue;

	[DataMember(Name = "BooleanAlarmFalse", Order = 20)]
	private BooleanAlarm booleanAlarmFalse;

	/// <summary>
	/// The index-114 property, created in AddAttributes. Its changing handler accepts only values
	/// that match the real alarm state.
	/// </summary>
	private ITagProperty alarmActive;

	/// <summary>
	/// Stops Dispose from running its cleanup twice.
	/// </summary>
	private bool Disposed;

	public TagBool(bool bInit)
		: base(bInit)
	{
		// The parameterless constructor skips this step, so Deserialized or Clone must call
		// AddAttributes later.
		if (bInit)
		{
			AddAttributes();
		}
	}

	public TagBool()
		: base(false)
	{
	}

	protected override void Serializing(StreamingContext context)
	{
		// Both fields are made non-null so that both data members are always written; the alarms
		// are created disabled.
		if (booleanAlarmTrue == null)
		{
			booleanAlarmTrue = new BooleanAlarm(this, AlarmFields.True, isEnabled: false);
		}
		if (booleanAlarmFalse == null)
		{
			booleanAlarmFalse = new BooleanAlarm(this, AlarmFields.False, isEnabled: false);
		}
		if (!ConfigSuite.RuntimeConfiguration.Program.IsRuntime)
		{
			// A null argument registers the properties of both alarms.
			InitOptional(null);
		}
	}

	protected override void Deserialized(StreamingContext context)
	{
		base.Deserialized(context);
		// Runs after the base restore so the alarms are re-bound to this tag and property 114
		// exists before runtime registration.
		AddAttributes();
		if (ConfigSuite.RuntimeConfiguration.Program.IsRuntime)
		{
			InitOptional(null);
		}
	}

	/// <summary>
	/// A null argument selects both alarms; otherwise only the alarm equal to the argument is
	/// handled. For example, passing booleanAlarmFalse skips the first block and runs the second.
	/// Only enabled alarms get initProperties.
	/// </summary>
	public void InitOptional(IAlarm alarm)
	{
		if (booleanAlarmTrue != null && (booleanAlarmTrue == alarm || alarm == null))
		{
			AddProperty(94, booleanAlarmTrue.IsEnabled);
			AddProperty(95, booleanAlarmTrue.Message);
			AddProperty(96, booleanAlarmTrue.Priority);
			AddProperty(97, booleanAlarmTrue.AlarmState);
			AddProperty(98, booleanAlarmTrue.LastAlarmState);
			AddProperty(99, booleanAlarmTrue.Ack);
			AddProperty(100, booleanAlarmTrue.StartTime);
			AddProperty(101, booleanAlarmTrue.ReturnTime);
			AddProperty(102, booleanAlarmTrue.AckTime);
			AddProperty(103, booleanAlarmTrue.Group);
			if (booleanAlarmTrue.IsEnabled.ValueBool)
			{
				booleanAlarmTrue.initProperties(this);
			}
		}
		// Ends the method when the false alarm is absent, or when a different specific alarm was
		// passed.
		if (booleanAlarmFalse == null || (booleanAlarmFalse != alarm && alarm != null))
		{
			return;
		}
		AddProperty(104, booleanAlarmFalse.IsEnabled);
		AddProperty(105, booleanAlarmFalse.Message);
		AddProperty(106, booleanAlarmFalse.Priority);
		AddProperty(107, booleanAlarmFalse.AlarmState);
		AddProperty(108, booleanAlarmFalse.LastAlarmState);
		AddProperty(109, booleanAlarmFalse.Ack);
		AddProperty(110, booleanAlarmFalse.StartTime);
		AddProperty(111, booleanAlarmFalse.ReturnTime);
		AddProperty(112, booleanAlarmFalse.AckTime);
		AddProperty(113, booleanAlarmFalse.Group);
		if (booleanAlarmFalse.IsEnabled.ValueBool)
		{
			booleanAlarmFalse.initProperties(this);
		}
	}

	/// <summary>
	/// Matches c against the two fields by reference and unregisters that alarm's ten indices. An
	/// alarm that is neither field is ignored.
	/// </summary>
	private void RemoveOptional(IAlarm c)
	{
		if (c == booleanAlarmTrue)
		{
			RemoveProperty(94, booleanAlarmTrue.IsEnabled);
			RemoveProperty(95, booleanAlarmTrue.Message);
			RemoveProperty(96, booleanAlarmTrue.Priority);
			RemoveProperty(97, booleanAlarmTrue.AlarmState);
			RemoveProperty(98, booleanAlarmTrue.LastAlarmState);
			RemoveProperty(99, booleanAlarmTrue.Ack);
			RemoveProperty(100, booleanAlarmTrue.StartTime);
			RemoveProperty(101, booleanAlarmTrue.ReturnTime);
			RemoveProperty(102, booleanAlarmTrue.AckTime);
			RemoveProperty(103, booleanAlarmTrue.Group);
		}
		else if (c == booleanAlarmFalse)
		{
			RemoveProperty(104, booleanAlarmFalse.IsEnabled);
			RemoveProperty(105, booleanAlarmFalse.Message);
			RemoveProperty(106, booleanAlarmFalse.Priority);
			RemoveProperty(107, booleanAlarmFalse.AlarmState);
			RemoveProperty(108, booleanAlarmFalse.LastAlarmState);
			RemoveProperty(109, booleanAlarmFalse.Ack);
			RemoveProperty(110, booleanAlarmFalse.StartTime);
			RemoveProperty(111, booleanAlarmFalse.ReturnTime);
			RemoveProperty(112, booleanAlarmFalse.AckTime);
			RemoveProperty(113, booleanAlarmFalse.Group);
		}
	}

	/// <summary>
	/// Uses the same null-means-both selection as InitOptional. IsEnabled (94/104) is not refreshed
	/// here; only the other nine properties are.
	/// </summary>
	public void UpdatePropertiesAlarm(IAlarm alarm)
	{
		if (booleanAlarmTrue != null && (alarm == null || alarm == booleanAlarmTrue))
		{
			UpdateProperty(booleanAlarmTrue.Message, 95);
			UpdateProperty(booleanAlarmTrue.Priority, 96);
			UpdateProperty(booleanAlarmTrue.AlarmState, 97);
			UpdateProperty(booleanAlarmTrue.LastAlarmState, 98);
			UpdateProperty(booleanAlarmTrue.Ack, 99);
			UpdateProperty(booleanAlarmTrue.StartTime, 100);
			UpdateProperty(booleanAlarmTrue.ReturnTime, 101);
			UpdateProperty(booleanAlarmTrue.AckTime, 102);
			UpdateProperty(booleanAlarmTrue.Group, 103);
		}
		if (booleanAlarmFalse != null && (alarm == null || alarm == booleanAlarmFalse))
		{
			UpdateProperty(booleanAlarmFalse.Message, 105);
			UpdateProperty(booleanAlarmFalse.Priority, 106);
			UpdateProperty(booleanAlarmFalse.AlarmState, 107);
			UpdateProperty(booleanAlarmFalse.LastAlarmState, 108);
			UpdateProperty(booleanAlarmFalse.Ack, 109);
			UpdateProperty(booleanAlarmFalse.StartTime, 110);
			UpdateProperty(booleanAlarmFalse.ReturnTime, 111);
			UpdateProperty(booleanAlarmFalse.AckTime, 112);
			UpdateProperty(booleanAlarmFalse.Group, 113);
		}
	}

	/// <summary>
	/// At runtime, an enabled alarm gets full initProperties and a disabled one only SetTag.
	/// AlarmType is reset in every mode.
	/// </summary>
	private void AddAttributes()
	{
		if (booleanAlarmTrue != null)
		{
			if (ConfigSuite.RuntimeConfiguration.Program.IsRuntime)
			{
				if (booleanAlarmTrue.IsEnabled.ValueBool)
				{
					booleanAlarmTrue.initProperties(this);
				}
				else
				{
					booleanAlarmTrue.SetTag(this);
				}
			}
			booleanAlarmTrue.AlarmType = AlarmFields.True;
		}
		if (booleanAlarmFalse != null)
		{
			if (ConfigSuite.RuntimeConfiguration.Program.IsRuntime)
			{
				if (booleanAlarmFalse.IsEnabled.ValueBool)
				{
					booleanAlarmFalse.initProperties(this);
				}
				else
				{
					booleanAlarmFalse.SetTag(this);
				}
			}
			booleanAlarmFalse.AlarmType = AlarmFields.False;
		}
		// Registers index 114 as a Boolean property and keeps the instance that registration
		// returns.
		alarmActive = (TagProperty)GetProperty((byte)AddProperty(114, alarmActive, EnumTagType.Boolean));
		// Unregistered in Dispose before the property is disposed.
		alarmActive.RegisterOnChanging(AlarmActiveChanging);
	}

	/// <summary>
	/// Returns true only when newValue parses as a bool equal to IsAnyAlarmActive. For example,
	/// with no alarm active, "True" gives false and "False" gives true. Text such as "1" gives
	/// false.
	/// </summary>
	public bool AlarmActiveChanging(ITagProperty sender, int index, object newValue)
	{
		if (!bool.TryParse(newValue.ToString(), out var result))
		{
			return false;
		}
		bool flag = IsAnyAlarmActive();
		return result == flag;
	}

	public override EnumTagType Type => EnumTagType.Boolean;

	public override bool IsAlarmEnabled
	{
		get
		{
			return base.IsAlarmEnabled;
		}
		// Turning alarms on takes effect only if at least one of the two alarms is enabled;
		// turning them off always stores false.
		set
		{
			if (value)
			{
				base.IsAlarmEnabled = IsBooleanAlarmFalseEnabled | IsBooleanAlarmTrueEnabled;
			}
			else
			{
				base.IsAlarmEnabled = value;
			}
		}
	}

	public override EditorReference GetEditorReference()
	{
		// With no parent, the reference uses an empty parent name.
		if (GetParent() != null)
		{
			return new TagEditorReference(GetParent().Name, AtomicName, false);
		}
		return new TagEditorReference("", AtomicName, false);
	}

	/// <summary>
	/// Always null, as is OffMsg.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public ITagProperty OnMsg => null;

	[TypeConverter(typeof(ExpandableObjectConverter))]
	public ITagProperty OffMsg => null;

	public ITagProperty AlarmActive => alarmActive;

	/// <summary>
	/// Exposes the true-value alarm.
	/// </summary>
	public IBooleanAlarm BooleanAlarm => booleanAlarmTrue;

	public IBooleanAlarm BooleanAlarmFalse => booleanAlarmFalse;

	public bool IsBooleanAlarmFalseEnabled
	{
		get
		{
			if (booleanAlarmFalse != null)
			{
				return booleanAlarmFalse.IsEnabled.ValueBool;
			}
			return false;
		}
		set
		{
			if (value)
			{
				// Setting true always builds a fresh enabled alarm; an existing one is released
				// first, so its settings are replaced.
				if (booleanAlarmFalse != null)
				{
					RemoveOptional(booleanAlarmFalse);
					booleanAlarmFalse.Dispose();
				}
				booleanAlarmFalse = new BooleanAlarm(this, AlarmFields.False, isEnabled: true);
				InitOptional(booleanAlarmFalse);
			}
			else if (booleanAlarmFalse != null)
			{
				RemoveOptional(booleanAlarmFalse);
				booleanAlarmFalse.Dispose();
				booleanAlarmFalse = null;
			}
			// Goes through the overridden setter, which ORs the two flags again.
			IsAlarmEnabled = IsBooleanAlarmFalseEnabled | IsBooleanAlarmTrueEnabled;
		}
	}

	public bool IsBooleanAlarmTrueEnabled
	{
		get
		{
			if (booleanAlarmTrue != null)
			{
				return booleanAlarmTrue.IsEnabled.ValueBool;
			}
			return false;
		}
		set
		{
			if (value)
			{
				// Setting true always builds a fresh enabled alarm; an existing one is released
				// first, so its settings are replaced.
				if (booleanAlarmTrue != null)
				{
					RemoveOptional(booleanAlarmTrue);
					booleanAlarmTrue.Dispose();
				}
				booleanAlarmTrue = new BooleanAlarm(this, AlarmFields.True, isEnabled: true);
				InitOptional(booleanAlarmTrue);
			}
			else if (booleanAlarmTrue != null)
			{
				RemoveOptional(booleanAlarmTrue);
				booleanAlarmTrue.Dispose();
				booleanAlarmTrue = null;
			}
			IsAlarmEnabled = IsBooleanAlarmFalseEnabled | IsBooleanAlarmTrueEnabled;
		}
	}

	/// <summary>
	/// Alarm parameters are counted only for enabled alarms, as GetParams and GetHeader write them.
	/// </summary>
	protected override byte NumParams => (byte)(base.NumParams + ((!IsBooleanAlarmTrueEnabled) ? 0 : booleanAlarmTrue.NumParams) + ((!IsBooleanAlarmFalseEnabled) ? 0 : booleanAlarmFalse.NumParams));

	/// <summary>
	/// True alarm first, then false; GetHeader and SetParams keep the same order.
	/// </summary>
	protected override void GetParams(StringLine sl)
	{
		base.GetParams(sl);
		if (IsBooleanAlarmTrueEnabled)
		{
			booleanAlarmTrue.GetParams(sl);
		}
		if (IsBooleanAlarmFalseEnabled)
		{
			booleanAlarmFalse.GetParams(sl);
		}
	}

	protected override void GetHeader(StringLine sl)
	{
		base.GetHeader(sl);
		if (IsBooleanAlarmTrueEnabled)
		{
			booleanAlarmTrue.GetHeader(sl);
		}
		if (IsBooleanAlarmFalseEnabled)
		{
			booleanAlarmFalse.GetHeader(sl);
		}
	}

	protected override void SetParams(StringLine sl)
	{
		base.SetParams(sl);
		// The base read happens even when element 0 is not type-compatible; only the alarm reads
		// are skipped.
		string element = sl.GetElement(0);
		if (!IsTypeCompatible(element))
		{
			return;
		}
		if (IsBooleanAlarmTrueEnabled)
		{
			booleanAlarmTrue.SetParams(sl, base.NumParams);
		}
		if (IsBooleanAlarmFalseEnabled)
		{
			// The false alarm's offset skips the true alarm's parameters only if that alarm is
			// enabled. For example, with a base of 10 and an enabled true alarm of 11, it starts
			// at 21; otherwise it starts at 10.
			booleanAlarmFalse.SetParams(sl, (byte)(base.NumParams + (IsBooleanAlarmTrueEnabled ? booleanAlarmTrue.NumParams : 0)));
		}
	}

	public override int GetPropertyIndex(string prop)
	{
		// Matching is case-insensitive. A bare ALARMTRUE or ALARMFALSE gives -1, and both
		// spellings of the active flag give 114.
		string upperProp = prop.ToUpper();
		switch (upperProp)
		{
		case "ALARMTRUE":
			return -1;
		case "ALARMFALSE":
			return -1;
		case "ALARMACTIVE":
			return 114;
		case "ALARMACTIVATE":
			return 114;
		}
		// Splits at the first dot. For example, "True.Message" gives the prefix TRUE and the
		// suffix MESSAGE, which resolves to 95.
		string text = prop.ToUpper().Substring(0, (prop.IndexOf('.') == -1) ? prop.Length : prop.IndexOf('.'));
		string text2 = ((prop.IndexOf('.') == -1) ? "" : prop.ToUpper().Substring(prop.IndexOf('.') + 1));
		string text3 = text.ToUpper();
		if (text3 == "ALARMTRUE" || text3 == "TRUE")
		{
			// An alarm that does not exist gives -1 for every suffix.
			if (booleanAlarmTrue == null)
			{
				return -1;
			}
			return text2 switch
			{
				"ISENABLED" => 94, 
				"MESSAGE" => 95, 
				"PRIORITY" => 96, 
				"STATE" => 97, 
				"LASTSTATE" => 98, 
				"ACK" => 99, 
				"STARTTIME" => 100, 
				"RETURNTIME" => 101, 
				"ACKTIME" => 102, 
				"GROUP" => 103, 
				_ => -1, 
			};
		}
		if (text3 == "ALARMFALSE" || text3 == "FALSE")
		{
			if (booleanAlarmFalse == null)
			{
				return -1;
			}
			return text2 switch
			{
				"ISENABLED" => 104, 
				"MESSAGE" => 105, 
				"PRIORITY" => 106, 
				"STATE" => 107, 
				"LASTSTATE" => 108, 
				"ACK" => 109, 
				"STARTTIME" => 110, 
				"RETURNTIME" => 111, 
				"ACKTIME" => 112, 
				"GROUP" => 113, 
				_ => -1, 
			};
		}
		// Unknown prefixes fall through to the base lookup.
		return base.GetPropertyIndex(prop);
	}

	public override string GetPropertyName(int index)
	{
		// The base name wins. Indices 94–103 and 104–113 give identical names, so a name alone
		// does not tell which alarm it belongs to.
		string propertyName = base.GetPropertyName(index);
		if (propertyName != "")
		{
			return propertyName;
		}
		return index switch
		{
			94 => "ISENABLED", 
			95 => "MESSAGE", 
			96 => "PRIORITY", 
			97 => "STATE", 
			98 => "LASTSTATE", 
			99 => "ACK", 
			100 => "STARTTIME", 
			101 => "RETURNTIME", 
			102 => "ACKTIME", 
			103 => "GROUP", 
			104 => "ISENABLED", 
			105 => "MESSAGE", 
			106 => "PRIORITY", 
			107 => "STATE", 
			108 => "LASTSTATE", 
			109 => "ACK", 
			110 => "STARTTIME", 
			111 => "RETURNTIME", 
			112 => "ACKTIME", 
			113 => "GROUP", 
			114 => "ALARMACTIVATE", 
			_ => "", 
		};
	}

	/// <summary>
	/// Reacts only when prop is, by reference, one alarm's IsEnabled property. It refreshes that
	/// alarm, then checks it if enabled. If disabled, it sets AlarmState to 3 when LastAlarmState
	/// is 2, and to 2 otherwise.
	/// </summary>
	public override void CheckAlarm(ITagProperty prop)
	{
		if (booleanAlarmTrue != null && booleanAlarmTrue.IsEnabled == prop)
		{
			booleanAlarmTrue.updateBooleanAlarm();
			if (booleanAlarmTrue.IsEnabled.ValueBool)
			{
				booleanAlarmTrue.Check();
			}
			else if (booleanAlarmTrue.LastAlarmState != null)
			{
				if (booleanAlarmTrue.LastAlarmState.ValueInt == 2)
				{
					booleanAlarmTrue.AlarmState.ValueInt = 3;
				}
				else
				{
					booleanAlarmTrue.AlarmState.ValueInt = 2;
				}
			}
		}
		else if (booleanAlarmFalse != null && booleanAlarmFalse.IsEnabled == prop)
		{
			booleanAlarmFalse.updateBooleanAlarm();
			if (booleanAlarmFalse.IsEnabled.ValueBool)
			{
				booleanAlarmFalse.Check();
			}
			else if (booleanAlarmFalse.LastAlarmState != null)
			{
				if (booleanAlarmFalse.LastAlarmState.ValueInt == 2)
				{
					booleanAlarmFalse.AlarmState.ValueInt = 3;
				}
				else
				{
					booleanAlarmFalse.AlarmState.ValueInt = 2;
				}
			}
		}
		else
		{
			// Any other property goes to the base alarm handling.
			base.CheckAlarm(prop);
		}
	}

	public override string StringType => "Boolean";

	protected override void CheckValueAlarm()
	{
		// Does nothing while alarms are disabled on the tag. Otherwise it checks each enabled
		// alarm and then refreshes index 114.
		if (IsAlarmEnabled)
		{
			if (IsBooleanAlarmTrueEnabled)
			{
				BooleanAlarm.Check();
			}
			if (IsBooleanAlarmFalseEnabled)
			{
				BooleanAlarmFalse.Check();
			}
			UpdateAlarmActive();
		}
	}

	/// <summary>
	/// Tests the true alarm first; result itself never changes.
	/// </summary>
	private bool IsAnyAlarmActive()
	{
		bool result = false;
		if (IsAlarmActive(booleanAlarmTrue))
		{
			return true;
		}
		if (IsAlarmActive(booleanAlarmFalse))
		{
			return true;
		}
		return result;
	}

	public void UpdateAlarmActive()
	{
		// Before AddAttributes runs there is no property to update.
		if (alarmActive != null)
		{
			bool value = IsAnyAlarmActive();
			alarmActive.Value = value;
		}
	}

	/// <summary>
	/// Only ActiveAck and ActiveUnack count as active; a null alarm is inactive.
	/// </summary>
	private bool IsAlarmActive(AbstractAlarm c)
	{
		if (c != null)
		{
			return c.AlarmStateEnum switch
			{
				EnumAlarmState.ActiveAck => true, 
				EnumAlarmState.ActiveUnack => true, 
				_ => false, 
			};
		}
		return false;
	}

	public override void Dispose(bool disposing)
	{
		if (Disposed)
		{
			return;
		}
		// With disposing false, only the base cleanup and the flag run.
		if (disposing)
		{
			if (booleanAlarmTrue != null)
			{
				booleanAlarmTrue.Dispose();
				booleanAlarmTrue = null;
			}
			if (booleanAlarmFalse != null)
			{
				booleanAlarmFalse.Dispose();
				booleanAlarmFalse = null;
			}
			if (alarmActive != null)
			{
				// The handler is removed before the property is disposed.
				alarmActive.UnregisterOnChanging(AlarmActiveChanging);
				alarmActive.Dispose();
				alarmActive = null;
			}
		}
		base.Dispose(disposing);
		// Set last, so a repeated call returns early.
		Disposed = true;
	}

	public override object Clone()
	{
		TagBool tagBool = base.Clone() as TagBool;
		// Copies every public read/write property through its setter. The enable setters therefore
		// build fresh alarms on the copy, which the clones below then replace.
		PropertyInfo[] properties = tagBool.GetType().GetProperties();
		foreach (PropertyInfo property in properties)
		{
			if (property.CanRead && property.CanWrite)
			{
				property.SetValue(tagBool, property.GetValue(this, null), null);
			}
		}
		if (booleanAlarmTrue != null)
		{
			// Each alarm is cloned against the copy so that it refers to the new tag.
			tagBool.booleanAlarmTrue = booleanAlarmTrue.Clone(tagBool) as BooleanAlarm;
		}
		if (booleanAlarmFalse != null)
		{
			tagBool.booleanAlarmFalse = booleanAlarmFalse.Clone(tagBool) as BooleanAlarm;
		}
		// Re-binds the cloned alarms and adds property 114 before Init runs.
		tagBool.AddAttributes();
		tagBool.Init(forceInit: true);
		return tagBool;
	}

	/// <summary>
	/// Copies only the two alarm fields into ret. It does not call AddAttributes or Init.
	/// </summary>
	public object initClone(TagBool ret)
	{
		if (booleanAlarmTrue != null)
		{
			ret.booleanAlarmTrue = booleanAlarmTrue.Clone(ret) as BooleanAlarm;
		}
		if (booleanAlarmFalse != null)
		{
			ret.booleanAlarmFalse = booleanAlarmFalse.Clone(ret) as BooleanAlarm;
		}
		return ret;
	}
}
