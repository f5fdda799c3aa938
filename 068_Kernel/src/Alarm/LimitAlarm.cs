//------------------------------------------------------------------------------
//
// This module is used for the definition of Limit Alarm.
//
//------------------------------------------------------------------------------
using System;

using ProtoBuf;
using System.Runtime.Serialization;

using Kernel.Tag;
using Kernel.Helpers;

namespace Kernel.Alarm
{
    using ConfigSuite.Internationalization;

    /// <summary>
    /// Parameters sit at fixed indexes after the base ones: limit at base.NumParams, enable flag at
    /// +1, hysteresis at +2. Keep the constructor, Indexe, updateLimits and Deserialized in step
    /// with this layout.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "Kernel.Alarm", Name = "LimitAlarm")]
    public class LimitAlarm : AbstractAlarm, IAlarmEnabled, ILimitAlarm
    {
        // Limit value
        [DataMember(Name = "Limit", Order = 5)]
        private TagProperty _limit = null;

        // Alarm enabling flag
        [DataMember(Name = "IsEnabled", Order = 7)]
        private TagProperty _isEnabled = null;

        // Hysteresys value
        [DataMember(Name = "Hysteresis", Order = 8)]
        private TagProperty _hysteresis;

        // Parent tag pointer
        private ITag _tag = null;

        // Disposed flag
        private bool _disposed = false;

        public ITag ParentTag
        {
            get { return _tag; }
            set { _tag = value; }
        }

        /// <summary>
        /// For the serialization
        /// </summary>
        public LimitAlarm() :
            base()
        {
            // This body runs after the field initializer further down, so it overrides its false
            // value. DataContractSerializer creates objects without calling constructors, so
            // instances it deserializes keep _canPush false.
            _canPush = true;
        }

        /// <summary>
        /// Costructor
        /// </summary>
        /// <param name="tag"> parent tag pointer </param>
        /// <param name="isEnabled"> alarm enable flag </param>
        public LimitAlarm(ITag tag, bool bUpper, AlarmFields alarmType, bool isEnabled) :
            base(tag)
        {
            _canPush = true;

            _tag = tag;

            AlarmType = alarmType;

            // The limit property exists only while the alarm is enabled. updateLimits creates or
            // disposes it to follow the enable flag.
            if (isEnabled)
            {
                _limit = new TagProperty((ITag)tag);
                _limit.Init(EnumTagType.String, base.NumParams);
            }

            _isEnabled = new TagProperty((ITag)tag);
            _isEnabled.Init(EnumTagType.Boolean, (byte)(base.NumParams + 1));
            _isEnabled.ValueBool = isEnabled;

            _hysteresis = new TagProperty((ITag)tag);
            _hysteresis.Init(EnumTagType.String, (byte)(base.NumParams + 2));
        }

        //
        // Flag used to force sending either to PLC or to database
        //
        private bool _canPush = false;

        public bool CanPush
        {
            get { return _canPush; }
            set { _canPush = value; }
        }

        /// <summary>
        /// Init the internal properties
        /// </summary>
        /// <param name="tag"> parent tag pointer </param>
        public override void initProperties(ITag tag)
        {
            base.initProperties(tag);

            _tag = tag;
            Indexe(tag);
        }

        // Sets the tag after a deserialization or somehelse
        public override void SetTag(Kernel.Tag.ITag tag)
        {
            // Only tags that are still null are filled in, so links set earlier are never
            // replaced.
            if (_tag == null)
                _tag = tag;
            if (_hysteresis != null)
            {
                if (_hysteresis.Tag == null)
                    _hysteresis.Tag = tag;
            }
            if (_isEnabled != null)
            {
                if (_isEnabled.Tag == null)
                    _isEnabled.Tag = tag;
            }

            if (_limit != null)
            {
                if (_limit.Tag == null)
                    _limit.Tag = tag;
            }

            base.SetTag(tag);
        }

        /// <summary>
        /// The indexe initialization
        /// </summary>
        /// <param name="c"> parent tag pointer </param>
        void Indexe(ITag c)
        {
            if (_limit != null)
            {
                // The limit and enable flag are indexed only when they have no tag yet. The
                // hysteresis is always re-indexed and re-bound.
                if (_limit.Tag == null)
                {
                    _limit.Index = (byte)(base.NumParams);

                    _limit.Tag = c;
                }
            }

            if (_isEnabled != null)
            {
                if (_isEnabled.Tag == null)
                {
                    _isEnabled.Index = (byte)(base.NumParams + 1);

                    _isEnabled.Tag = c;
                }

                // For a numeric parent, the enable flag is overwritten by the parent's own flag
                // for this alarm's level. AlarmType values other than Lo, LoLo, Hi and HiHi leave
                // it unchanged.
                if ((c is TagNumeric))
                {
                    if (AlarmType == AlarmFields.Lo)
                    {
                        _isEnabled.ValueBool = ((TagNumeric)c).IsLimitAlarmLoEnabled;
                    }
                    else if (AlarmType == AlarmFields.LoLo)
                    {
                        _isEnabled.ValueBool = ((TagNumeric)c).IsLimitAlarmLoLoEnabled;
                    }
                    else if (AlarmType == AlarmFields.Hi)
                    {
                        _isEnabled.ValueBool = ((TagNumeric)c).IsLimitAlarmHiEnabled;
                    }
                    else if (AlarmType == AlarmFields.HiHi)
                    {
                        _isEnabled.ValueBool = ((TagNumeric)c).IsLimitAlarmHiHiEnabled;
                    }
                }
            }

            if (_hysteresis != null)
            {
                _hysteresis.Index = (byte)(base.NumParams + 2);

                _hysteresis.Tag = c;
            }
        }

        /// <summary>
        /// Update Limits (only value)
        /// </summary>
        public void updateLimits()
        {
            if (_isEnabled.ValueBool)
            {
                // Re-enabling an alarm whose limit was disposed creates a new, empty limit
                // property.
                if (_limit == null)
                {
                    _limit = new TagProperty((ITag)_tag);

                    _limit.Init(EnumTagType.String, base.NumParams);
                }

                updateAlarm(_tag, true);
            }
            else
            {
                //
                // Alarm is disabled: destroy the _limit tag
                //
                if (_limit != null)
                {
                    _limit.Dispose();

                    _limit = null;
                }

                updateAlarm(null, false);
            }
        }

        /// <summary>
        /// Called after the deserialization
        /// </summary>
        /// <param name="context"> streaming context </param>
        protected override void Deserialized(StreamingContext context)
        {
            if ((_limit != null))
            {
                // A limit stored as Float is turned into a string property, so it can hold text
                // such as a percentage.
                if (_limit.Type == Kernel.Tag.EnumTagType.Float)
                    _limit.ChangeTypeToString();
            }

            // If the stream held no hysteresis member, one is created so that Check can read
            // Hysteresis.ValueReal.
            if (_hysteresis == null)
            {
                _hysteresis = new TagProperty((ITag)_tag);

                _hysteresis.Init(EnumTagType.String, (byte)(base.NumParams + 2));
            }

            base.Deserialized(context);
        }

        /// <summary>
        /// Get the limit alarm value (string)
        /// </summary>
        public ITagProperty Limit
        {
            get
            {
                return _limit;
            }
        }

        /// <summary>
        /// Get the alarm enable flag
        /// </summary>
        public ITagProperty IsEnabled
        {
            get
            {
                return _isEnabled;
            }
        }

        /// <summary>
        /// Get the hysteresys
        /// </summary>
        public ITagProperty Hysteresis
        {
            get
            {
                return _hysteresis;
            }
        }


        /// <summary>
        /// Return if the limit is hi or hihi
        /// </summary>
        /// <returns> true if high alarm </returns>
        public bool UpperLimit
        {
            get
            {
                // Only Hi and HiHi count as upper limits. Every other alarm type is checked as a
                // lower limit.
                if (AlarmType == AlarmFields.Hi)
                    return true;

                if (AlarmType == AlarmFields.HiHi)
                    return true;

                return false;
            }
        }

        // Return the type string (as string) of this alarm
        // e.g. ALTHH
        public override string Type
        {
            get
            {
                // The "g" format gives the enum member's name, or its number when the value has no
                // defined name.
                return Enum.Format(typeof(AlarmFields), AlarmType, "g");
            }
        }

        /// <summary>
        /// Check for setting a possibile alarm DOWN        
        /// </summary>
        public override void Check()
        {
            // Any exception during the check is logged here and is not passed to the caller.
            try
            {
                double val;
                double alarm;
                double percent;
                ITagNumeric pParent;

                // With no parent tag there is no value to test, so the check does nothing.
                if (_tag != null)
                    val = _tag.Value.ValueReal;
                else
                    return;

                alarm = Limit.ValueReal;

                // A limit containing "%" is read as a percentage of the parent's setpoint. For
                // example, "80%" with a setpoint of 50 gives a limit of 40. If the parent is not
                // numeric or the text does not parse, the limit stays Limit.ValueReal.
                if (Limit.ValueString.Contains("%"))
                {
                    pParent = _tag as Kernel.Tag.ITagNumeric;

                    if (pParent != null)
                    {
                        if (Double.TryParse(Limit.ValueString.Replace("%", ""), out percent) == true)
                        {
                            alarm = percent * pParent.SetPoint.ValueReal / 100;
                        }
                    }
                }



                // Active alarm
                if (UpperLimit)
                {
                    // The comparison is strict, so a value equal to the limit never raises the
                    // alarm.
                    if (val > alarm)
                    {
                        setAlarm(true, val.ToString());

                        return;
                    }
                }
                else
                {
                    if (val < alarm)
                    {
                        setAlarm(true, val.ToString());

                        return;
                    }
                }

                // Disactive with hysteresis
                if (UpperLimit)
                {
                    if (val < alarm - Hysteresis.ValueReal)
                    {
                        setAlarm(false, val.ToString());
                    }
                }
                else
                {
                    // Lower alarms mirror this: with a limit of 10 and a hysteresis of 2, the
                    // alarm is raised below 10 and cleared only above 12.
                    if (val > alarm + Hysteresis.ValueReal)
                    {
                        setAlarm(false, val.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Messages.RuntimeSource.Alarm, "LimitAlarm Check " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Get the number of parameter
        /// </summary>
        internal override byte NumParams
        {
            get
            {
                return (byte)(base.NumParams + 2);
            }

        }

        /// <summary>
        /// Get the parameters, only for exporting the alarm
        /// </summary>
        /// <param name="sl">   the array </param>
        internal override void GetParams(StringLine sl)
        {
            base.GetParams(sl);

            sl.Add(IsEnabled.ValueString);

            sl.Add(Limit != null ? Limit.ValueString : "");

        }

        /// <summary>
        /// Set the parameters, only for importing the alarm
        /// </summary>
        /// <param name="sl">       the array </param>
        /// <param name="offSet">  the next index in the array </param>
        internal override void SetParams(StringLine sl, int offSet)
        {
            base.SetParams(sl, offSet);

            // The columns are read in the order GetParams writes them: enable flag first, then
            // limit.
            IsEnabled.ValueString = sl.GetElement(offSet + base.NumParams);

            if (_limit == null && _isEnabled.ValueBool)
            {
                _limit = new TagProperty((ITag)_tag);

                _limit.Init(EnumTagType.String, base.NumParams);
            }

            if (_limit != null)
                _limit.ValueString = sl.GetElement(offSet + base.NumParams + 1);
        }

        /// <summary>
        /// Get the header, only for exporting the alarm
        /// </summary>
        /// <param name="sl">   the array </param>
        internal override void GetHeader(StringLine sl)
        {
            base.GetHeader(sl);
            sl.Add(StringTable.LimitAlarm_Header_Enable);
            sl.Add(StringTable.LimitAlarm_Header_Limit);
        }

        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing"> true if free memory </param>
        public override void Dispose(bool disposing)
        {
            // The flag makes repeated Dispose calls do nothing. The base class is disposed whether
            // or not disposing is true.
            if (!_disposed)
            {
                if (disposing)
                {
                    if (_tag != null)
                    {
                        _tag = null;
                    }

                    if (_limit != null)
                    {
                        _limit.Dispose();
                        _limit = null;
                    }
                    if (_isEnabled != null)
                    {
                        _isEnabled.Dispose();
                        _isEnabled = null;
                    }
                    if (_hysteresis != null)
                    {
                        _hysteresis.Dispose();
                        _hysteresis = null;
                    }
                }

                base.Dispose(disposing);

                _disposed = true;
            }
        }

        /// <summary>
        /// Clone
        /// </summary>
        /// <param name="tag">   the parent tag pointer </param>
        /// <returns> the new cloned instance </returns>
        public override object Clone(object tag)
        {
            // Each property is cloned against the new tag, so the copy shares no property objects
            // with this alarm.
            LimitAlarm LimitAlarm = base.Clone(tag) as LimitAlarm;

            if (_limit != null)
            {
                LimitAlarm._limit = _limit.Clone(tag) as TagProperty;
            }
            if (_isEnabled != null)
            {
                LimitAlarm._isEnabled = _isEnabled.Clone(tag) as TagProperty;
            }
            if (_hysteresis != null)
            {
                LimitAlarm._hysteresis = _hysteresis.Clone(tag) as TagProperty;
            }
            return LimitAlarm;

        }
    }



}
