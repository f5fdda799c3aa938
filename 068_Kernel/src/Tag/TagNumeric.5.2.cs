/*
 * Provides the numeric tag's change-validation callbacks and its delimited export line.
 * ValueChanging and MinMaxValueChanging each return true to accept a proposed value and false to
 * reject it, and they update the tag's Quality as they go. The limit-check methods and
 * ValueChanging share the _minValue, _maxValue, Value and Quality properties. NumParams, GetHeader
 * and GetParams each append the base class's part, then four numeric columns, then the part of
 * each enabled alarm, in the same order, so that the headers line up with the values.
 */
using System;
using System.Runtime.Serialization;
using ConfigSuite.Internationalization;
using Kernel.Helpers;
using Kernel.Messages;
using ProjectSettings = ConfigSuite.ProjectSettings;
using ProtoBuf;
using ServiceCommonTypes.Tags;

namespace Kernel.Tag
{
    [ProtoInclude(1007, typeof(TagInt))]
    [ProtoInclude(1008, typeof(TagFloat))]
    [DataContract(Name = "TagNumeric", Namespace = "Kernel.Tag")]
    public abstract partial class TagNumeric : AbstractTag, ITagNumeric
    {
        //Tag ValueChanging event handler
        public bool ValueChanging(ITagProperty sender, Int32 index, object newValue)
        {
            Double hack = Convert.ToDouble(newValue);
            // For example, with limits 0..100 a proposed 150 is logged as a warning, can mark
            // quality UncertainClampedHigh, and is rejected.
            if (hack > _maxValue.ValueReal)
            {
                string parentName = (_parent != null ? _parent.Name : "");
                string tagName = Name.ValueString;
                // Names that contain a slash are put into display case before they go into the log
                // message.
                if (tagName.Contains("/"))
                    tagName = TagKey.FormatTagNameNormalCase(tagName);
                RuntimeLogger.Log(ProjectSettings.LogLevel.MessageSeverity.Warning, new MessageData(StringTable.MaxValueMessage + "'" + tagName + "'", parentName));
                // Quality and Timestamp change only on the first clamp in a row, so repeated
                // out-of-range writes do not keep moving the timestamp.
                if (sender.UpdateQuality == true &&
                    Quality.ValueInt != (int)Quality.QualityType.UncertainClampedHigh)
                {
                    Quality.ValueInt = (int)Quality.QualityType.UncertainClampedHigh;
                    Timestamp.Value = DateTime.Now;
                }
                // Returning false rejects the write, and the stored Value is left as it was.
                return false;
            }
            // This mirrors the max branch: with limits 0..100, a proposed -5 is logged, can be
            // marked UncertainClampedLow, and is rejected.
            if (hack < _minValue.ValueReal)
            {
                string parentName = (_parent != null ? _parent.Name : "");
                string tagName = Name.ValueString;
                if (tagName.Contains("/"))
                    tagName = TagKey.FormatTagNameNormalCase(tagName);
                RuntimeLogger.Log(ProjectSettings.LogLevel.MessageSeverity.Warning, new MessageData(StringTable.MinValueMessage + "'" + tagName + "'", parentName));
                if (sender.UpdateQuality == true &&
                    Quality.ValueInt != (int)Quality.QualityType.UncertainClampedLow)
                {
                    Quality.ValueInt = (int)Quality.QualityType.UncertainClampedLow;
                    Timestamp.Value = DateTime.Now;
                }
                return false;
            }
            // A sender that does not update quality gets any in-range value accepted without
            // touching Quality or Timestamp.
            if (sender.UpdateQuality != true)
                return true;
            // Any accepted in-range value returns quality to Good. A different value with quality
            // already Good is accepted without touching the timestamp.
            if (hack != Value.ValueReal && Quality.ValueInt == (int)Quality.QualityType.Good)
                return true;
            // Any other accepted value reaches this point, such as one equal to the current value
            // or one whose quality was not Good. The timestamp moves only when quality actually
            // changes back to Good.
            if (Quality.ValueInt != (int)Quality.QualityType.Good)
            {
                Quality.ValueInt = (int)Quality.QualityType.Good;
                Timestamp.Value = DateTime.Now;
            }
            return true;
        }

        public bool MinMaxValueChanging(ITagProperty sender, Int32 index, object newValue)
        {
            Double hack = Convert.ToDouble(newValue);
            // Only index 0 is checked. Any other index skips the check and falls through to set
            // quality Good.
            switch (index)
            {
                case 0:
                    {
                        // A new maximum below the current value is rejected. For example, with
                        // Value 80 a new MaxValue of 50 fails and quality becomes Bad.
                        if (sender == MaxValue)
                        {
                            if (hack < Value.ValueReal)
                            {
                                if (Quality.ValueInt != (int)Quality.QualityType.Bad)
                                {
                                    Quality.ValueInt = (int)Quality.QualityType.Bad;
                                }
                                RuntimeLogger.Log(ProjectSettings.LogLevel.MessageSeverity.Warning, RuntimeSource.System, StringTable.MinChangedValueMessage + NameInternal);
                                return false;
                            }
                        }
                        else
                        {
                            // Any sender other than MaxValue is treated as the minimum here. A new
                            // bound above the current value is rejected.
                            if (hack > Value.ValueReal)
                            {
                                if (Quality.ValueInt != (int)Quality.QualityType.Bad)
                                {
                                    Quality.ValueInt = (int)Quality.QualityType.Bad;
                                }
                                RuntimeLogger.Log(ProjectSettings.LogLevel.MessageSeverity.Warning, RuntimeSource.System, StringTable.MaxChangedValueMessage + NameInternal);
                                return false;
                            }
                        }
                        break;
                    }
            }
            // An accepted bound change resets quality to Good, but unlike ValueChanging it does
            // not update Timestamp.
            if (Quality.ValueInt != (int)Quality.QualityType.Good)
            {
                Quality.ValueInt = (int)Quality.QualityType.Good;
            }
            return true;
        }

        public bool AlarmActiveChanging(ITagProperty sender, Int32 index, object newValue)
        {
            Boolean oldResult = iRNlIRLU8T();
            Boolean newbool;
            // The parse goes through the string form, so "True" or "false" parse but "1" does not,
            // and an unparseable value is rejected.
            if (!Boolean.TryParse(newValue.ToString(), out newbool))
                return false;
            // The change is accepted only when the parsed flag equals the result of the
            // no-argument call made before parsing.
            return (newbool == oldResult);
        }

        /// <summary>
        /// The count must match the number of values GetParams writes: the base count, the four
        /// fixed columns, and each enabled alarm's own count.
        /// </summary>
        protected override byte NumParams => (byte)(
            base.NumParams +
            4 +
            (IsLimitAlarmLoLoEnabled ? YamluSUcVI.NumParams : 0) +
            (IsLimitAlarmLoEnabled ? gkGlldI0nj.NumParams : 0) +
            (IsLimitAlarmHiEnabled ? aHVlB8lLoi.NumParams : 0) +
            (IsLimitAlarmHiHiEnabled ? M7alOmMo9M.NumParams : 0) +
            (IsDeviationAlarmEnabled ? AHAld1s9kD.NumParams : 0) +
            (IsFreezeAlarmEnabled ? dUslFjmOPQ.NumParams : 0) +
            (IsWatchDogAlarmEnabled ? XFMl4atGVx.NumParams : 0));

        protected override void GetParams(StringLine sl)
        {
            base.GetParams(sl);
            // These four values must stay in the same order as the four headers that GetHeader
            // adds.
            sl.Add(_minValue.ValueString);
            sl.Add(_maxValue.ValueString);
            sl.Add(QovlmSKjLm.ValueString);
            sl.Add(vABlZy3mVL.ValueString);
            // Each alarm appends its values only while its flag is enabled, in the same order as
            // NumParams and GetHeader.
            if (IsLimitAlarmLoLoEnabled)
                YamluSUcVI.GetParams(sl);
            if (IsLimitAlarmLoEnabled)
                gkGlldI0nj.GetParams(sl);
            if (IsLimitAlarmHiEnabled)
                aHVlB8lLoi.GetParams(sl);
            if (IsLimitAlarmHiHiEnabled)
                M7alOmMo9M.GetParams(sl);
            if (IsDeviationAlarmEnabled)
                AHAld1s9kD.GetParams(sl);
            if (IsFreezeAlarmEnabled)
                dUslFjmOPQ.GetParams(sl);
            if (IsWatchDogAlarmEnabled)
                XFMl4atGVx.GetParams(sl);
        }

        protected override void GetHeader(StringLine sl)
        {
            base.GetHeader(sl);
            sl.Add(StringTable.TagNumeric_Header_MinValue);
            sl.Add(StringTable.TagNumeric_Header_MaxValue);
            sl.Add(StringTable.TagNumeric_Header_EngUnits);
            sl.Add(StringTable.DisplayName_SetPoint);
            // The alarm headers follow the same enabled checks and order as GetParams, so each
            // header sits above its value.
            if (IsLimitAlarmLoLoEnabled)
                YamluSUcVI.GetHeader(sl);
            if (IsLimitAlarmLoEnabled)
                gkGlldI0nj.GetHeader(sl);
            if (IsLimitAlarmHiEnabled)
                aHVlB8lLoi.GetHeader(sl);
            if (IsLimitAlarmHiHiEnabled)
                M7alOmMo9M.GetHeader(sl);
            if (IsDeviationAlarmEnabled)
                AHAld1s9kD.GetHeader(sl);
            if (IsFreezeAlarmEnabled)
                dUslFjmOPQ.GetHeader(sl);
            if (IsWatchDogAlarmEnabled)
                XFMl4atGVx.GetHeader(sl);
        }
    }
}
