/*
 * Checks values proposed for a numeric tag and writes the tag out as a row of fields.
 * ValueChanging, MinMaxValueChanging and AlarmActiveChanging each take the sending property, an
 * index and the new value. They return true to accept the value or false to reject it, and they
 * may change Quality and Timestamp as they do so. NumParams, GetParams and GetHeader are written
 * to match: each adds four fixed fields after the base ones, then the fields of every enabled
 * alarm in the same order.
 */
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using LogLevel = ConfigSuite.ProjectSettings.LogLevel;
using Kernel.Alarm;
using Kernel.Helpers;
using Kernel.Messages;
using ProtoBuf;
using ServiceCommonTypes.Tags;
using System;

namespace Kernel.Tag
{
    public abstract partial class TagNumeric : AbstractTag, ITagNumeric
    {
        public bool ValueChanging(ITagProperty sender, int index, object newValue)
        {
            //Nos aseguramos que el valor esté dentro de los límites
            var newVal = Convert.ToDouble(newValue);

            if (newVal > _maxValue.ValueReal)
            {
                // Valor superior al máximo del tag
                var msgTag = ((_parent == null) ? "" : _parent.Name);

                var nameInternal = Name.ValueString;
                // A name containing "/" is reformatted before it goes into the message.
                if (nameInternal.Contains("/"))
                    nameInternal = TagKey.FormatTagNameNormalCase(nameInternal);

                MessageData msg = new MessageData(StringTable.MaxValueMessage + "'" + nameInternal + "'", msgTag);

                RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, msg);

                // Quality and Timestamp are written only when the quality actually changes.
                // Repeated writes above the limit therefore keep the timestamp of the first one.
                if (sender.UpdateQuality && Quality.ValueInt != 66)
                {
                    Quality.ValueInt = 66;
                    Timestamp.Value = DateTime.Now;
                }

                return false;
            }

            if (newVal < _minValue.ValueReal)
            {
                var msgName = (_parent == null) ? "" : _parent.Name;

                var nameInternal = Name.ValueString;
                if (nameInternal.Contains("/"))
                    nameInternal = TagKey.FormatTagNameNormalCase(nameInternal);

                MessageData msg = new MessageData(StringTable.MinValueMessage + "'" + nameInternal + "'", msgName);

                RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, msg);

                // Same rule as the max branch, using quality 65 for values below the minimum.
                if (sender.UpdateQuality && Quality.ValueInt != 65)
                {
                    Quality.ValueInt = 65;
                    Timestamp.Value = DateTime.Now;
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// Only index 0 is checked. If the sender is MaxValue, a new max below the current value is
        /// refused. Any other sender is treated as the min limit, and a new min above the current
        /// value is refused. For example, with a value of 50, a new max of 40 returns false and
        /// sets quality to 0. Any accepted change, including every index other than 0, sets quality
        /// to 192.
        /// </summary>
        public bool MinMaxValueChanging(ITagProperty sender, int index, object newValue)
        {
            //Nos aseguramos que los nuevos limites son "válidos"
            var newVal = Convert.ToDouble(newValue);
            if (index == 0)
            {
                if (sender == MaxValue)
                {
                    if (newVal < Value.ValueReal)
                    {
                        if (Quality.ValueInt != 0)
                            Quality.ValueInt = 0;
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, Kernel.Messages.RuntimeSource.System, StringTable.MinChangedValueMessage + NameInternal);
                        return false;
                    }
                }
                else if (newVal > Value.ValueReal)
                {
                    if (Quality.ValueInt != 0)
                        Quality.ValueInt = 0;
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, Kernel.Messages.RuntimeSource.System, StringTable.MaxChangedValueMessage + NameInternal);
                    return false;
                }
            }

            if (Quality.ValueInt != 192)
                Quality.ValueInt = 192;
            return true;
        }

        /// <summary>
        /// Accepts only a boolean whose text equals the current HasActiveAlarm result, so a value
        /// that differs from the real alarm state is refused. Text that doesn't parse as a boolean
        /// is also refused.
        /// </summary>
        public bool AlarmActiveChanging(ITagProperty sender, int index, object newValue)
        {
            var curVal = HasActiveAlarm();

            if (Boolean.TryParse(newValue.ToString(), out bool b))
            {
                return b == curVal;
            }

            return false;
        }

        protected override byte NumParams
        {
            get
            {
                // The sum is cast to byte, so only its low 8 bits remain; a total of 260 becomes
                // 4.
                return (byte)(base.NumParams + 4 + (IsLimitAlarmLoLoEnabled ? _limitAlarmLoLo.NumParams : 0) + (IsLimitAlarmLoEnabled ? _limitAlarmLo.NumParams : 0) +
                                (IsLimitAlarmHiEnabled ? _limitAlarmHi.NumParams : 0) + (IsLimitAlarmHiHiEnabled ? _limitAlarmHiHi.NumParams : 0) +
                                (IsDeviationAlarmEnabled ? _deviationAlarm.NumParams : 0) + (IsFreezeAlarmEnabled ? _freezeAlarm.NumParams : 0) +
                                (IsWatchDogAlarmEnabled ? _watchDogAlarm.NumParams : 0));
            }
        }

        protected override void GetParams(StringLine sl)
        {
            base.GetParams(sl);

            // The four fixed fields come in this order: min, max, engineering units, set point.
            // GetHeader must add its headers in the same order.
            sl.Add(_minValue.ValueString);
            sl.Add(_maxValue.ValueString);
            sl.Add(_engUnits.ValueString);
            sl.Add(_setPoint.ValueString);

            // Alarms are added in the order LoLo, Lo, Hi, HiHi, deviation, freeze, watchdog.
            // GetHeader and NumParams use this same order and the same enabled checks.
            if (IsLimitAlarmLoLoEnabled)
                _limitAlarmLoLo.GetParams(sl);
            if (IsLimitAlarmLoEnabled)
                _limitAlarmLo.GetParams(sl);
            if (IsLimitAlarmHiEnabled)
                _limitAlarmHi.GetParams(sl);
            if (IsLimitAlarmHiHiEnabled)
                _limitAlarmHiHi.GetParams(sl);
            if (IsDeviationAlarmEnabled)
                _deviationAlarm.GetParams(sl);
            if (IsFreezeAlarmEnabled)
                _freezeAlarm.GetParams(sl);
            if (IsWatchDogAlarmEnabled)
                _watchDogAlarm.GetParams(sl);
        }

        /// <summary>
        /// Builds the header row to line up column by column with the values from GetParams.
        /// </summary>
        protected override void GetHeader(StringLine sl)
        {
            base.GetHeader(sl);

            sl.Add(StringTable.TagNumeric_Header_MinValue);
            sl.Add(StringTable.TagNumeric_Header_MaxValue);
            sl.Add(StringTable.TagNumeric_Header_EngUnits);
            sl.Add(StringTable.DisplayName_SetPoint);


            if (IsLimitAlarmLoLoEnabled)
                _limitAlarmLoLo.GetHeader(sl);
            if (IsLimitAlarmLoEnabled)
                _limitAlarmLo.GetHeader(sl);
            if (IsLimitAlarmHiEnabled)
                _limitAlarmHi.GetHeader(sl);
            if (IsLimitAlarmHiHiEnabled)
                _limitAlarmHiHi.GetHeader(sl);
            if (IsDeviationAlarmEnabled)
                _deviationAlarm.GetHeader(sl);
            if (IsFreezeAlarmEnabled)
                _freezeAlarm.GetHeader(sl);
            if (IsWatchDogAlarmEnabled)
                _watchDogAlarm.GetHeader(sl);
        }
    }
}
