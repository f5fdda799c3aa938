/*
 * Loads a numeric tag's settings from a StringLine after the base class has read its own elements.
 * The next four elements are read as value strings: minimum, maximum, then QovlmSKjLm and
 * vABlZy3mVL. After them come the parameters of each enabled alarm, in a fixed order. opXRm7kPuw
 * runs the base copy, then copies events from another TagNumeric's four value fields.
 */
using Kernel.Helpers;

namespace Kernel.Tag
{
  public abstract partial class TagNumeric : AbstractTag, ITagNumeric
  {
    protected override void SetParams(StringLine sl)
    {
      base.SetParams(sl);

      string type = sl.GetElement(0);
      // An incompatible type in element 0 leaves min, max and every alarm untouched, though the
      // base parameters were already applied.
      if (!IsTypeCompatible(type))
        return;

      // Numeric elements start right after the base ones, so the minimum sits at index
      // base.NumParams.
      string minValue = sl.GetElement((int) base.NumParams);

      if (this is TagRTD)
      {
        int IntMinValue = 0;
        // For TagRTD, a minimum that does not parse as int is replaced by int.MinValue's text, so
        // the stored string is always a valid int.
        if (!int.TryParse(minValue, out IntMinValue))
        {
          IntMinValue = int.MinValue;
          minValue = IntMinValue.ToString();
        }
      }

      _minValue.ValueString = minValue;

      string maxValue = sl.GetElement((int)(base.NumParams + 1));

      if (this is TagRTD)
      {
        int IntMaxValue = 0;
        // Same rule for the maximum, falling back to int.MaxValue.
        if (!int.TryParse(maxValue, out IntMaxValue))
        {
          IntMaxValue = int.MaxValue;
          maxValue = IntMaxValue.ToString();
        }
      }

      _maxValue.ValueString = maxValue;
      QovlmSKjLm.ValueString = sl.GetElement((int)(base.NumParams + 2));
      vABlZy3mVL.ValueString = sl.GetElement((int)(base.NumParams + 3));

      // Alarms
      if (IsLimitAlarmLoLoEnabled)
        YamluSUcVI.SetParams(sl, (int)(base.NumParams + 4));

      // Each enabled alarm starts after every earlier enabled alarm's NumParams, and disabled ones
      // take no slots. For example, with base.NumParams 5 and LoLo enabled with 3 params, Lo reads
      // from 5+4+3=12. The line must follow the order LoLo, Lo, Hi, HiHi, Deviation, Freeze,
      // WatchDog.
      if (IsLimitAlarmLoEnabled)
        gkGlldI0nj.SetParams(sl, (int)(base.NumParams + 4 + (IsLimitAlarmLoLoEnabled ? YamluSUcVI.NumParams : 0)));

      if (IsLimitAlarmHiEnabled)
        aHVlB8lLoi.SetParams(sl, (int)(base.NumParams + 4 + (IsLimitAlarmLoLoEnabled ? YamluSUcVI.NumParams : 0) +
              (IsLimitAlarmLoEnabled ? gkGlldI0nj.NumParams : 0)));

      if (IsLimitAlarmHiHiEnabled)
        M7alOmMo9M.SetParams(sl, (int)(base.NumParams + 4 + (IsLimitAlarmLoLoEnabled ? YamluSUcVI.NumParams : 0) +
              (IsLimitAlarmLoEnabled ? gkGlldI0nj.NumParams : 0)
              + (IsLimitAlarmHiEnabled ? aHVlB8lLoi.NumParams : 0)));

      if (IsDeviationAlarmEnabled)
        AHAld1s9kD.SetParams(sl, (int)(base.NumParams + 4 + (IsLimitAlarmLoLoEnabled ? YamluSUcVI.NumParams : 0) +
              (IsLimitAlarmLoEnabled ? gkGlldI0nj.NumParams : 0)
              + (IsLimitAlarmHiEnabled ? aHVlB8lLoi.NumParams : 0)
              + (IsLimitAlarmHiHiEnabled ? M7alOmMo9M.NumParams : 0)));

      if (IsFreezeAlarmEnabled)
        dUslFjmOPQ.SetParams(sl, (int)(base.NumParams + 4 + (IsLimitAlarmLoLoEnabled ? YamluSUcVI.NumParams : 0) +
              (IsLimitAlarmLoEnabled ? gkGlldI0nj.NumParams : 0)
              + (IsLimitAlarmHiEnabled ? aHVlB8lLoi.NumParams : 0)
              + (IsLimitAlarmHiHiEnabled ? M7alOmMo9M.NumParams : 0)
              + (IsDeviationAlarmEnabled ? AHAld1s9kD.NumParams : 0)));

      if (IsWatchDogAlarmEnabled)
        XFMl4atGVx.SetParams(sl, (int)(base.NumParams + 4 + (IsLimitAlarmLoLoEnabled ? YamluSUcVI.NumParams : 0) +
              (IsLimitAlarmLoEnabled ? gkGlldI0nj.NumParams : 0)
              + (IsLimitAlarmHiEnabled ? aHVlB8lLoi.NumParams : 0)
              + (IsLimitAlarmHiHiEnabled ? M7alOmMo9M.NumParams : 0)
              + (IsDeviationAlarmEnabled ? AHAld1s9kD.NumParams : 0)
              + (IsFreezeAlarmEnabled ? dUslFjmOPQ.NumParams : 0)));
    }

    internal override void opXRm7kPuw(AbstractTag tag)
    {
      base.opXRm7kPuw(tag);
      // If tag is not a TagNumeric, only the base copy happens.
      TagNumeric tagnum = tag as TagNumeric;
      if (tagnum != null)
      {
        _minValue.CopyEvents(tagnum._minValue);
        _maxValue.CopyEvents(tagnum._maxValue);
        QovlmSKjLm.CopyEvents(tagnum.QovlmSKjLm);
        vABlZy3mVL.CopyEvents(tagnum.vABlZy3mVL);
      }
    }
  }
}
