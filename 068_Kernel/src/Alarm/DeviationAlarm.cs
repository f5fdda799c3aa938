/*
 * Watches the real value of a parent tag and raises a deviation alarm when that value jumps by
 * more than a variance between two checks. The alarm clears once a set number of seconds passes
 * without a fresh reading. The alarm's settings are tag properties kept after the base alarm's
 * parameters: variance, time to level up, last valid value and enabled flag. `initProperties` or
 * `SetTag` bind these properties to a tag, and `updateDeviation` creates or releases them when the
 * enabled flag changes. `Check` and `TimeCheck` do the periodic work and share the last reading
 * and the start time.
 */
using System;
using System.Runtime.Serialization;

using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;

using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Tag;

namespace Kernel.Alarm;

[DataContract(Name = "DeviationAlarm", Namespace = "Kernel.Alarm")]
public class DeviationAlarm : AbstractAlarm, IDeviationAlarm, ITimeCheckedAlarm, IAlarmEnabled
{
    [DataMember(Name = "Variance", Order = 5)]
    private TagProperty _variance;
    [DataMember(Name = "TimeToLevelUp", Order = 6)]
    private TagProperty _timeToLevelUp;
    [DataMember(Name = "IsEnabled", Order = 7)]
    private TagProperty _isEnabled;
    /// <summary>
    /// Tag whose `Value.ValueReal` is compared between checks; the property setter and the
    /// constructor set it, and `SetTag` sets it only when it is still null.
    /// </summary>
    private ITag _parentTag;
    /// <summary>
    /// Mirror of the last reading, held at parameter index base+2; it is not a data member, so
    /// after deserialization `setTagProps` or `updateDeviation` recreate it.
    /// </summary>
    private TagProperty _lastValidValue;
    private double? _lastParentValue;
    /// <summary>
    /// Start of the current timing window for `TimeCheck`; null until `initProperties` runs and
    /// again after disposal.
    /// </summary>
    private DateTime? _startDt;
    private bool _canPush = true;
    private bool _isDisposed;
    public ITag ParentTag
    {
        get
        {
            return _parentTag;
        }
        set
        {
            _parentTag = value;
        }
    }

    public DeviationAlarm()
    {
    }

    public bool CanPush
    {
        get
        {
            return _canPush;
        }
        set
        {
            _canPush = value;
        }
    }

    /// <summary>
    /// Variance, time and last-value properties exist only when the alarm starts enabled; the
    /// enabled flag is always created. Indexes follow the base alarm's parameters: variance at
    /// base, time at base+1, last value at base+2, enabled at base+3.
    /// </summary>
    public DeviationAlarm(ITag tag, bool isEnabled) : base(tag)
    {
        if (isEnabled)
        {
            _variance = new TagProperty(tag);
            _variance.Init(EnumTagType.Float, base.NumParams);
            _timeToLevelUp = new TagProperty(tag);
            _timeToLevelUp.Init(EnumTagType.Integer, (byte)(base.NumParams + 1));
            _lastValidValue = new TagProperty(tag);
            _lastValidValue.Init(EnumTagType.Float, (byte)(base.NumParams + 2));
        }

        _isEnabled = new TagProperty(tag);
        _isEnabled.Init(EnumTagType.Boolean, (byte)(base.NumParams + 3));
        _isEnabled.ValueBool = isEnabled;
        _parentTag = tag;
    }

    public override void initProperties(ITag tag)
    {
        base.initProperties(tag);
        _parentTag = tag;
        // Seeds the reading directly rather than through `LastParentValue`, so the
        // last-valid-value property is not written here.
        _lastParentValue = _parentTag.Value.ValueReal;
        StartDt = DateTime.Now;
        setTagProps(tag);
    }

    /// <summary>
    /// Binds only properties that have no tag yet, so a tag bound earlier is kept;
    /// `_lastValidValue` is not touched here.
    /// </summary>
    public override void SetTag(ITag tag)
    {
        if (_parentTag == null)
        {
            _parentTag = tag;
        }

        if (_isEnabled != null && _isEnabled.Tag == null)
        {
            _isEnabled.Tag = tag;
        }
        if (_variance != null && _variance.Tag == null)
        {
            _variance.Tag = tag;
        }
        if (_timeToLevelUp != null && _timeToLevelUp.Tag == null)
        {
            _timeToLevelUp.Tag = tag;
        }
        base.SetTag(tag);
    }

    /// <summary>
    /// Completes properties restored without a tag by giving each its fixed index and the tag. For
    /// a `TagNumeric`, the enabled flag is then overwritten from the tag's own setting.
    /// </summary>
    private void setTagProps(ITag tag)
    {
        if (_variance != null && _variance.Tag == null)
        {
            _variance.Index = base.NumParams;
            _variance.Tag = tag;
        }
        if (_timeToLevelUp != null && _timeToLevelUp.Tag == null)
        {
            _timeToLevelUp.Index = (byte)(base.NumParams + 1);
            _timeToLevelUp.Tag = tag;
        }
        if (_isEnabled != null && _lastValidValue == null && _isEnabled.ValueBool)
        {
            _lastValidValue = new TagProperty(tag);
            _lastValidValue.Init(EnumTagType.Float, (byte)(base.NumParams + 2));
        }
        if (_isEnabled != null)
        {
            if (_isEnabled.Tag == null)
            {
                _isEnabled.Index = (byte)(base.NumParams + 3);
                _isEnabled.Tag = tag;
            }
            if (tag is TagNumeric)
            {
                _isEnabled.ValueBool = ((TagNumeric)tag).IsDeviationAlarmEnabled;
            }
        }
        AlarmType = AlarmFields.Deviation;
    }

    /// <summary>
    /// Brings the properties in line with the enabled flag, which must not be null. Enabling lazily
    /// creates any missing property on the parent tag. Disabling disposes and nulls them before
    /// `updateAlarm(null, false)`.
    /// </summary>
    public void updateDeviation()
    {
        if (_isEnabled.ValueBool)
        {
            if (_variance == null)
            {
                _variance = new TagProperty(_parentTag);
                _variance.Init(EnumTagType.Float, base.NumParams);
            }
            if (_timeToLevelUp == null)
            {
                _timeToLevelUp = new TagProperty(_parentTag);
                _timeToLevelUp.Init(EnumTagType.Integer, (byte)(base.NumParams + 1));
            }
            if (_lastValidValue == null)
            {
                _lastValidValue = new TagProperty(_parentTag);
                _lastValidValue.Init(EnumTagType.Float, (byte)(base.NumParams + 2));
            }
            updateAlarm(_parentTag, true);
        }
        else
        {
            if (_variance != null)
            {
                _variance.Dispose();
                _variance = null;
            }
            if (_timeToLevelUp != null)
            {
                _timeToLevelUp.Dispose();
                _timeToLevelUp = null;
            }
            if (_lastValidValue != null)
            {
                _lastValidValue.Dispose();
                _lastValidValue = null;
            }
            updateAlarm(null, false);
        }
    }

    protected override void Deserialized(StreamingContext context)
    {
        base.Deserialized(context);
    }

    public override string Type => "Deviation";

    public override void Check()
    {
        try
        {
            if (IsEnabled.ValueBool)
            {
                // The first reading only seeds the stored value, so no alarm can be raised before
                // there are two readings to compare.
                if (!_lastParentValue.HasValue)
                {
                    if (_parentTag != null)
                    {
                        LastParentValue = _parentTag.Value.ValueReal;
                    }
                }
                else if (_parentTag != null)
                {
                    double num = _parentTag.Value.ValueReal;
                    // Strictly greater than the variance: last 10.0, now 12.5, variance 2.0 gives
                    // 2.5 > 2.0, and the alarm is set with text "12.5". A change of exactly 2.0
                    // does not raise it.
                    if (Math.Abs(num - LastParentValue) > Variance.ValueReal)
                    {
                        setAlarm(true, num.ToString());
                    }
                    // Each compared reading goes through the setter, which also restarts the
                    // `TimeCheck` window.
                    LastParentValue = _parentTag.Value.ValueReal;
                }
            }
        }
        catch (Exception ex)
        {
            RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.Alarm, "DeviationAlarm Check " + ex.Message, ex);
        }
    }

    public void TimeCheck()
    {
        DateTime? startDt = StartDt;
        if (startDt.HasValue && IsEnabled.ValueBool)
        {
            DateTime now = DateTime.Now;
            // One tick is 100 ns, so seconds times 10^7 gives ticks: a time of 30 means
            // 300,000,000 ticks. Since every reading taken by `Check` resets `StartDt`, this only
            // fires after that long without one.
            if (now.Ticks - StartDt.Value.Ticks > TimeToLevelUp.ValueInt * Math.Pow(10.0, 7.0))
            {
                setAlarm(false, null);
                StartDt = DateTime.Now;
            }
        }
    }

    private double LastParentValue
    {
        get
        {
            // Reads as 0 when no value has been stored yet.
            return _lastParentValue.GetValueOrDefault();
        }
        set
        {
            _lastParentValue = value;
            if (_lastValidValue != null)
            {
                _lastValidValue.ValueReal = LastParentValue;
            }
            StartDt = DateTime.Now;
        }
    }

    private DateTime? StartDt
    {
        get
        {
            return _startDt;
        }
        set
        {
            _startDt = value;
        }
    }

    public ITagProperty Variance => _variance;

    public ITagProperty TimeToLevelUp => _timeToLevelUp;

    public ITagProperty PropLastValidValue => _lastValidValue;

    public ITagProperty IsEnabled => _isEnabled;

    /// <summary>
    /// Adds the three serialized values (enabled, time, variance) to the base count;
    /// `_lastValidValue` is not part of this parameter line.
    /// </summary>
    internal override byte NumParams => (byte)(base.NumParams + 3);

    /// <summary>
    /// Line order is enabled, time, variance, which differs from the property index order;
    /// `SetParams` and `GetHeader` use the same order. Missing properties are written as empty
    /// strings.
    /// </summary>
    internal override void GetParams(StringLine sl)
    {
        base.GetParams(sl);
        sl.Add(_isEnabled.ValueString);
        sl.Add(_timeToLevelUp?.ValueString ?? string.Empty);
        sl.Add(_variance?.ValueString ?? string.Empty);
    }

    /// <summary>
    /// Positions are `offSet` plus the base count, then +1 and +2, matching `GetParams`. Values for
    /// properties that do not exist are skipped.
    /// </summary>
    internal override void SetParams(StringLine sl, int offSet)
    {
        base.SetParams(sl, offSet);
        _isEnabled.ValueString = sl.GetElement(offSet + base.NumParams);
        if (_timeToLevelUp != null)
        {
            _timeToLevelUp.ValueString = sl.GetElement(offSet + base.NumParams + 1);
        }
        if (_variance != null)
        {
            _variance.ValueString = sl.GetElement(offSet + base.NumParams + 2);
        }
    }

    internal override void GetHeader(StringLine sl)
    {
        base.GetHeader(sl);
        sl.Add(StringTable.DeviationAlarm_Header_Enable);
        sl.Add(StringTable.DeviationAlarm_Header_Time);
        sl.Add(StringTable.DeviationAlarm_Header_Variance);
    }

    /// <summary>
    /// The `_isDisposed` guard means repeated calls do nothing. The base alarm is disposed whether
    /// or not managed state is released.
    /// </summary>
    public override void Dispose(bool disposing)
    {
        if (_isDisposed)
        {
            return;
        }
        if (disposing)
        {
            if (_isEnabled != null)
            {
                _isEnabled.Dispose();
                _isEnabled = null;
            }
            if (_variance != null)
            {
                _variance.Dispose();
                _variance = null;
            }
            if (_timeToLevelUp != null)
            {
                _timeToLevelUp.Dispose();
                _timeToLevelUp = null;
            }
            if (_lastValidValue != null)
            {
                _lastValidValue.Dispose();
                _lastValidValue = null;
            }
            _lastParentValue = null;
            _startDt = null;
            _parentTag = null;
        }
        base.Dispose(disposing);
        _isDisposed = true;
    }

    /// <summary>
    /// Gives the copy its own clones of the three serialized properties bound to `tag`;
    /// `_lastValidValue`, the reading and the timer are not copied here.
    /// </summary>
    public override object Clone(object tag)
    {
        DeviationAlarm deviationAlarm = base.Clone(tag) as DeviationAlarm;
        if (_isEnabled != null)
        {
            deviationAlarm._isEnabled = _isEnabled.Clone(tag) as TagProperty;
        }
        if (_variance != null)
        {
            deviationAlarm._variance = _variance.Clone(tag) as TagProperty;
        }
        if (_timeToLevelUp != null)
        {
            deviationAlarm._timeToLevelUp = _timeToLevelUp.Clone(tag) as TagProperty;
        }
        return deviationAlarm;
    }
}
