/*
 * Sets up the numeric-tag part of a tag. It declares the serialized min, max, set-point and
 * engineering-units properties and the optional alarm objects, and InitLocal brings them into a
 * usable state. InitLocal first creates or re-fetches the set-point, units, min and max properties
 * through AddProperty and GetProperty, giving fresh ones type-based defaults. It then hooks change
 * handlers onto alarm-active, value, min and max. Finally, each alarm present is stamped with its
 * kind and, in runtime mode, initialized when enabled and bound to this tag. It relies on Type,
 * Value, _alarmActive and the AddProperty/GetProperty helpers from the rest of the class.
 */
using System;
using System.Runtime.Serialization;
using Kernel.Alarm;
using ConfigSuite.RuntimeConfiguration;
using Kernel;
using Kernel.Tag.Special;
using ProtoBuf;

namespace Kernel.Tag
{
    [ProtoInclude(1007, typeof(TagSpecial))]
    [ProtoInclude(1008, typeof(TagFloat))]    
    [DataContract(Namespace = "Kernel.Tag", Name = "TagNumeric")]
    public abstract partial class TagNumeric : AbstractTag, ITagNumeric
    {

        /// <summary>
        /// The DataMember orders and names set the serialized layout; renumbering or renaming them
        /// would stop stored tags from mapping back onto these fields.
        /// </summary>
        [DataMember(Order = 11, Name = "MinValue")]
        protected TagProperty _minValue = null;
        [DataMember(Order = 12, Name = "MaxValue")]
        protected TagProperty _maxValue = null;
        [DataMember(Order = 15, Name = "EngUnits")]
        TagProperty _engUnits = null;
        [DataMember(Order = 16, Name = "LimitAlarmLoLo")]
        LimitAlarm _limitAlarmLoLo = null;
        [DataMember(Order = 32, Name = "LimitAlarmLo")]
        LimitAlarm _limitAlarmLo = null;
        [DataMember(Order = 33, Name = "WatchdogAlarm")]
        WatchDogAlarm _watchDogAlarm = null;
        [DataMember(Order = 34, Name = "FreezeAlarm")]
        FreezeAlarm _freezeAlarm = null;
        [DataMember(Order = 35, Name = "DeviationAlarm")]
        DeviationAlarm _deviationAlarm = null;
        [DataMember(Order = 36, Name = "LimitAlarmHi")]
        LimitAlarm _limitAlarmHi = null;
        [DataMember(Order = 37, Name = "LimitAlarmHiHi")]
        LimitAlarm _limitAlarmHiHi = null;
        [DataMember(Order = 38, Name = "SetPoint")]
        TagProperty _setPoint = null;
        [DataMember(Order = 39, Name = "EnumerationAlarm")]
        EnumerationAlarm _enumerationAlarm = null;

        #region Properties

        /// <summary>
        /// These expose the stored properties read-only through their interfaces; they are null
        /// until InitLocal has run.
        /// </summary>
        public ITagProperty MinValue { get { return _minValue; } }
        public ITagProperty MaxValue { get { return _maxValue; } }
        public IWatchDogAlarm WatchDogAlarm { get { return _watchDogAlarm; } }

        #endregion

        #region methods

        protected void InitLocal()
        {
            bool init = false;
            // The set point takes the tag's own Type only when the Autom8 product key is enabled;
            // otherwise it is always a Float property. The AddProperty result is re-read through
            // GetProperty and cast back to TagProperty.
            _setPoint = (TagProperty)GetProperty(AddProperty((byte)TagPropertyBaseID.SetPoint, _setPoint, ProductKey.IsEnabled(EnumProduct.Autom8) ? Type : EnumTagType.Float));
            // A blank set point gets a zero of matching kind: 0F for Float tags, integer 0 for
            // anything else.
            if (string.IsNullOrEmpty(_setPoint.ValueString))
            {
                if (Type == EnumTagType.Float)
                {
                    _setPoint.Value = 0F;
                }
                else
                    _setPoint.Value = 0;
            }
            _engUnits = (TagProperty)GetProperty(AddProperty((byte)TagPropertyBaseID.EngUnits, _engUnits, EnumTagType.String));

            // The init flag is raised only when the field was null, so only a newly created min
            // gets a default and a deserialized min keeps its stored value.
            if (_minValue == null)
            {

                _minValue = (TagProperty)GetProperty(AddProperty((byte)TagPropertyBaseID.MinValue, _minValue, Type));
                init = true;
            }
            if (init)
            {
                // The default spans the whole type range: float.MinValue for Float, Int32.MinValue
                // for Integer, and 0 for any other type.
                if (Type == EnumTagType.Float)
                {
                    _minValue.Value = float.MinValue;
                }
                else if (Type == EnumTagType.Integer)
                {
                    _minValue.ValueInt = Int32.MinValue;
                }
                else
                    _minValue.ValueInt = 0;
            }

            // The flag is reset so the max default depends only on whether _maxValue itself was
            // missing.
            init = false;
            if (_maxValue == null)
            {
                _maxValue = (TagProperty)GetProperty(AddProperty((byte)TagPropertyBaseID.MaxValue, _maxValue, Type));
                init = true;

            }
            if (init)
            {
                // Float and Integer get their largest value. Any other type gets 256 * 256, so a
                // fresh tag of such a type starts with the range 0 to 65536.
                if (Type == EnumTagType.Float)
                {
                    _maxValue.Value = float.MaxValue;
                }
                else if (Type == EnumTagType.Integer)
                {
                    _maxValue.ValueInt = Int32.MaxValue;
                }
                else
                    _maxValue.ValueInt = 256 * 256;
            }

            // Alarm-active is always a Boolean property, whatever the tag type.
            _alarmActive = GetProperty(AddProperty((byte)TagPropertyBaseID.AlarmActive, _alarmActive, EnumTagType.Boolean));
            _alarmActive.RegisterOnChanging(new PropertyChangingHandler(AlarmActiveChanging));

            Value.RegisterOnChanging(new PropertyChangingHandler(ValueChanging));
            // Min and max share one handler, so MinMaxValueChanging sees changes to either bound.
            MaxValue.RegisterOnChanging(new PropertyChangingHandler(MinMaxValueChanging));
            MinValue.RegisterOnChanging(new PropertyChangingHandler(MinMaxValueChanging));

            // Each alarm block works the same way. AlarmType is set even outside runtime. In
            // runtime mode, initProperties runs only for an enabled alarm, but SetTag binds the
            // alarm to this tag even when it is disabled.
            if (_limitAlarmHiHi != null)
            {
                _limitAlarmHiHi.AlarmType = AlarmFields.HiHi;
                if (Program.IsRuntime)
                {
                    if (_limitAlarmHiHi.IsEnabled.ValueBool)
                        _limitAlarmHiHi.initProperties(this);
                    _limitAlarmHiHi.SetTag(this);
                }
            }
            if (_limitAlarmLoLo != null)
            {
                _limitAlarmLoLo.AlarmType = AlarmFields.LoLo;
                if (Program.IsRuntime)
                {
                    if (_limitAlarmLoLo.IsEnabled.ValueBool)
                        _limitAlarmLoLo.initProperties(this);
                    _limitAlarmLoLo.SetTag(this);
                }
            }
            // The watchdog alarm follows the same steps as the limit alarms, with the WatchDog
            // kind.
            if (_watchDogAlarm != null)
            {
                _watchDogAlarm.AlarmType = AlarmFields.WatchDog;
                if (Program.IsRuntime)
                {
                    if (_watchDogAlarm.IsEnabled.ValueBool)
                        _watchDogAlarm.initProperties(this);
                    _watchDogAlarm.SetTag(this);
                }
            }

            if (_limitAlarmLo != null)
            {
                _limitAlarmLo.AlarmType = AlarmFields.Lo;
                if (Program.IsRuntime)
                {
                    if (_limitAlarmLo.IsEnabled.ValueBool)
                        _limitAlarmLo.initProperties(this);
                    _limitAlarmLo.SetTag(this);
                }
            }
            if (_limitAlarmHi != null)
            {
                _limitAlarmHi.AlarmType = AlarmFields.Hi;
                if (Program.IsRuntime)
                {
                    if (_limitAlarmHi.IsEnabled.ValueBool)
                        _limitAlarmHi.initProperties(this);
                    _limitAlarmHi.SetTag(this);
                }
            }


            // The deviation alarm is handled like the others; an absent (null) alarm is skipped
            // entirely.
            if (_deviationAlarm != null)
            {
                _deviationAlarm.AlarmType = AlarmFields.Deviation;
                if (Program.IsRuntime)
                {
                    if (_deviationAlarm.IsEnabled.ValueBool)
                        _deviationAlarm.initProperties(this);
                    _deviationAlarm.SetTag(this);
                }
            }

            if (_freezeAlarm != null)
            {
                // The Freeze kind is assigned before the runtime check, so design-time code also
                // sees the correct AlarmType.
                _freezeAlarm.AlarmType = AlarmFields.Freeze;

                if (Program.IsRuntime)
                {
                    if (_freezeAlarm.IsEnabled.ValueBool)
                        _freezeAlarm.initProperties(this);
                    _freezeAlarm.SetTag(this);
                }
            }

            if (_enumerationAlarm != null)
            {
                // The enumeration alarm is the last alarm set up; it follows the same
                // enable-then-bind steps as the rest.
                _enumerationAlarm.AlarmType = AlarmFields.Enumeration;

                if (Program.IsRuntime)
                {
                    if (_enumerationAlarm.IsEnabled.ValueBool)
                        _enumerationAlarm.initProperties(this);
                    _enumerationAlarm.SetTag(this);
                }
            }
        }

        #endregion
    }

}
