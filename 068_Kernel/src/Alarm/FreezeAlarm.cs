/*
 * Implements a freeze alarm for a tag: the alarm is raised when the tag's real value stays within
 * a dead band for longer than a set number of seconds. Check compares the current value with the
 * last recorded one; when the change exceeds DeadBand, it clears the alarm and records the new
 * value, which also restarts the timer. TimeCheck, called separately, raises the alarm once the
 * time since that last recorded change exceeds Time. The dead band, time, last valid value and
 * enable flag are tag properties placed after the base alarm's parameters. updateFreeze creates or
 * disposes them as the enable flag changes.
 */
using System;
using System.Runtime.Serialization;
using ConfigSuite.Internationalization;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Tag;

namespace Kernel.Alarm;

[DataContract(Name = "FreezeAlarm", Namespace = "Kernel.Alarm")]
public class FreezeAlarm : AbstractAlarm, IFreezeAlarm
{
	[DataMember(Name = "DeadBand", Order = 5)]
	private TagProperty deadBand;

	[DataMember(Name = "Time", Order = 6)]
	private TagProperty time;

	[DataMember(Name = "IsEnabled", Order = 7)]
	private TagProperty isEnabled;

	private ITag parentTag;

	private TagProperty lastValidValue;

	private double? lastValue;

	private DateTime lastChangeTime;

	private bool canPush;

	private bool disposed;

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

	public FreezeAlarm()
	{
		this.CanPush = true;
		canPush = true;
	}

	/// <summary>
	/// Property indices follow the base parameters: dead band at base.NumParams, time at +1, last
	/// valid value at +2, enable flag at +3.
	/// </summary>
	public FreezeAlarm(ITag tag, bool isEnabled)
		: base(tag)
	{
		this.CanPush = true;
		canPush = true;
		deadBand = new TagProperty(tag);
		deadBand.Init(EnumTagType.Float, base.NumParams);
		time = new TagProperty(tag);
		time.Init(EnumTagType.Integer, (byte)(base.NumParams + 1));
		this.isEnabled = new TagProperty(tag);
		this.isEnabled.Init(EnumTagType.Boolean, (byte)(base.NumParams + 3));
		this.isEnabled.ValueBool = isEnabled;
		parentTag = tag;
		lastValidValue = new TagProperty(tag);
		lastValidValue.Init(EnumTagType.Float, (byte)(base.NumParams + 2));
	}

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

	public override void initProperties(ITag tag)
	{
		base.initProperties(tag);
		parentTag = tag;
		// Seeds the comparison value and starts the freeze timer, so TimeCheck measures from
		// initialization.
		lastValue = parentTag.Value.ValueReal;
		lastChangeTime = DateTime.Now;
		InitFreezeProperties(tag);
	}

	public override void SetTag(ITag tag)
	{
		// Fills in only missing tag references and never replaces one already set; lastValidValue
		// is left untouched here.
		if (parentTag == null)
		{
			parentTag = tag;
		}
		if (isEnabled != null && isEnabled.Tag == null)
		{
			isEnabled.Tag = tag;
		}
		if (deadBand != null && deadBand.Tag == null)
		{
			deadBand.Tag = tag;
		}
		if (time != null && time.Tag == null)
		{
			time.Tag = tag;
		}
		base.SetTag(tag);
	}

	private void InitFreezeProperties(ITag tag)
	{
		if (deadBand != null && deadBand.Tag == null)
		{
			deadBand.Index = base.NumParams;
			deadBand.Tag = tag;
		}
		if (time != null && time.Tag == null)
		{
			time.Index = (byte)(base.NumParams + 1);
			time.Tag = tag;
		}
		if (isEnabled != null)
		{
			// The last valid value is created here only when the alarm is enabled.
			if (lastValidValue == null && isEnabled.ValueBool)
			{
				lastValidValue = new TagProperty(tag);
				lastValidValue.Init(EnumTagType.Float, (byte)(base.NumParams + 2));
			}
			if (isEnabled.Tag == null)
			{
				isEnabled.Index = (byte)(base.NumParams + 3);
				isEnabled.Tag = tag;
			}
			// For numeric tags, the enable flag is taken from the tag itself, overriding any
			// deserialized value.
			if (tag is TagNumeric)
			{
				isEnabled.ValueBool = ((TagNumeric)tag).IsFreezeAlarmEnabled;
			}
		}
		AlarmType = AlarmFields.Freeze;
	}

	public void updateFreeze()
	{
		// When enabled, any property removed by an earlier disable is recreated with the same
		// index as in the constructor before the alarm is updated.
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
			if (lastValidValue == null)
			{
				lastValidValue = new TagProperty(parentTag);
				lastValidValue.Init(EnumTagType.Float, (byte)(base.NumParams + 2));
			}
			updateAlarm(parentTag, isEnabled: true);
			return;
		}
		// When disabled, the dead band, time and last valid value are disposed and nulled;
		// GetParams then writes empty strings for them, and SetParams skips them.
		if (deadBand != null)
		{
			deadBand.Dispose();
		}
		if (time != null)
		{
			time.Dispose();
		}
		if (lastValidValue != null)
		{
			lastValidValue.Dispose();
		}
		if (time != null)
		{
			time = null;
		}
		if (lastValidValue != null)
		{
			lastValidValue = null;
		}
		if (deadBand != null)
		{
			deadBand = null;
		}
		updateAlarm(null, isEnabled: false);
	}

	protected override void Deserialized(StreamingContext context)
	{
		base.Deserialized(context);
	}

	public override string Type => "Freeze";

	public override void Check()
	{
		try
		{
			if (!IsEnabled.ValueBool)
			{
				return;
			}
			// With no recorded value yet, the first call only records the current value and
			// restarts the timer.
			if (!lastValue.HasValue)
			{
				LastValue = parentTag.Value.ValueReal;
				return;
			}
			if (parentTag == null)
			{
				return;
			}
			double currentValue = parentTag.Value.ValueReal;
			// Example: LastValue 10.0 and DeadBand 0.5; a reading of 10.3 changes nothing, but
			// 10.6 clears the alarm and makes 10.6 the new reference.
			if (Math.Abs(currentValue - LastValue) > DeadBand.ValueReal)
			{
				setAlarm(active: false, currentValue.ToString());
				LastValue = parentTag.Value.ValueReal;
			}
		}
		catch (Exception ex)
		{
			RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.Alarm, "FreezeAlarm Check " + ex.Message, ex);
		}
	}

	public void TimeCheck()
	{
		// While disabled, the timer keeps being reset, so enabling the alarm does not fire at once
		// on a stale timestamp.
		if (!IsEnabled.ValueBool)
		{
			lastChangeTime = DateTime.Now;
			return;
		}
		DateTime now = DateTime.Now;
		// DateTime ticks are 100 ns, so there are 10^7 ticks per second; Time is in seconds.
		// Example: Time 30 gives 3×10^8 ticks, so the alarm fires after 30 s without a change.
		if ((double)(now.Ticks - lastChangeTime.Ticks) > (double)Time.ValueInt * Math.Pow(10.0, 7.0))
		{
			setAlarm(active: true, null);
		}
	}

	private double LastValue
	{
		get
		{
			return lastValue.GetValueOrDefault();
		}
		// Every store mirrors the value into the last-valid-value property and restarts the freeze
		// timer.
		set
		{
			lastValue = value;
			if (lastValidValue != null)
			{
				lastValidValue.ValueReal = LastValue;
			}
			lastChangeTime = DateTime.Now;
		}
	}

	public ITagProperty DeadBand => deadBand;

	public ITagProperty PropLastValidValue => lastValidValue;

	public ITagProperty Time => time;

	public ITagProperty IsEnabled => isEnabled;

	/// <summary>
	/// Adds three parameters to the base alarm's count.
	/// </summary>
	internal override byte NumParams => (byte)(base.NumParams + 3);

	internal override void GetParams(StringLine sl)
	{
		base.GetParams(sl);
		// Columns are written in the order enable, dead band, time, matching GetHeader and the
		// offsets read in SetParams.
		sl.Add(isEnabled.ValueString);
		sl.Add(deadBand != null ? deadBand.ValueString : string.Empty);
		sl.Add(time != null ? time.ValueString : string.Empty);
	}

	internal override void SetParams(StringLine sl, int offSet)
	{
		base.SetParams(sl, offSet);
		// Reads the enable flag from the first column after the base parameters, then the dead
		// band and time from the next two.
		isEnabled.ValueString = sl.GetElement(offSet + base.NumParams);
		if (deadBand != null) deadBand.ValueString = sl.GetElement(offSet + base.NumParams + 1);
		if (time != null) time.ValueString = sl.GetElement(offSet + base.NumParams + 2);
	}

	internal override void GetHeader(StringLine sl)
	{
		base.GetHeader(sl);
		sl.Add(StringTable.FreezeWatchDogAlarm_Header_Enable);
		sl.Add(StringTable.FreezeAlarm_Header_DeadBand);
		sl.Add(StringTable.FreezeWatchDogAlarm_Header_Time);
	}

	public override void Dispose(bool disposing)
	{
		// Repeated calls do nothing after the first complete dispose.
		if (disposed)
		{
			return;
		}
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
			if (lastValidValue != null)
			{
				lastValidValue.Dispose();
				lastValidValue = null;
			}
			lastValue = null;
			if (parentTag != null)
			{
				parentTag = null;
			}
		}
		base.Dispose(disposing);
		disposed = true;
	}

	public override object Clone(object tag)
	{
		// Only the enable flag, dead band and time are cloned onto the copy, each bound to the
		// given tag.
		FreezeAlarm obj = base.Clone(tag) as FreezeAlarm;
		if (isEnabled != null)
		{
			obj.isEnabled = isEnabled.Clone(tag) as TagProperty;
		}
		if (deadBand != null)
		{
			obj.deadBand = deadBand.Clone(tag) as TagProperty;
		}
		if (time != null)
		{
			obj.time = time.Clone(tag) as TagProperty;
		}
		return obj;
	}
}
