/*
 * Binds a numeric tag's limit, engineering-unit, setpoint and alarm-active properties to the tag's
 * property store and hooks change handlers onto them. A limit that had no value before the call is
 * seeded with the extreme value of the tag's type, so an unset range starts as wide as possible.
 * Each alarm that exists is given its alarm kind. At runtime each alarm is also linked to this
 * tag, and is fully initialised only when it is enabled.
 */
using System;
using System.Runtime.CompilerServices;
using Kernel.Alarm;
using ProtoBuf;
namespace Kernel.Tag
{
    public abstract partial class TagNumeric : AbstractTag, ITagNumeric
    {
        /// <summary>
        /// Initializes the properties with the values at declarations.
        /// </summary>
        protected void InitLocal()
        {
            // The null check has to run before registration, because the field is reassigned below
            // and would no longer show whether a minimum was already present.
            bool isNewLimit = false;
            if (this._minValue == null)
                isNewLimit = true;
            // The field is passed in as it stands, possibly null, and is replaced by the property
            // object that GetProperty returns for the result of AddProperty under key 9.
            this._minValue = (TagProperty) this.GetProperty(this.AddProperty(9, this._minValue, this.Type));
            if (isNewLimit)
            {
                // Only Float and Integer tags get a default: a Float minimum becomes
                // float.MinValue (about -3.4e38), an Integer minimum becomes int.MinValue
                // (-2147483648). Any other type leaves the new property as registration made it.
                if (this.Type == EnumTagType.Float)
                    this._minValue.Value = float.MinValue;
                else if (this.Type == EnumTagType.Integer)
                    this._minValue.ValueInt = int.MinValue;
            }
            // The same variable is reused for the upper limit.
            isNewLimit = false;
            // The upper limit follows the same pattern under key 10, defaulting to float.MaxValue
            // or int.MaxValue.
            if (this._maxValue == null)
                isNewLimit = true;
            this._maxValue = (TagProperty) this.GetProperty(this.AddProperty(10, this._maxValue, this.Type));
            if (isNewLimit)
            {
                if (this.Type == EnumTagType.Float)
                    this._maxValue.Value = float.MaxValue;
                else if (this.Type == EnumTagType.Integer)
                    this._maxValue.ValueInt = int.MaxValue;
            }
            this._engUnits = (TagProperty) this.GetProperty(this.AddProperty(11, this._engUnits, EnumTagType.String));
            this._setPoint = (TagProperty) this.GetProperty(this.AddProperty(115, this._setPoint, EnumTagType.String));
            // A null or empty setpoint string is replaced by 0, while a setpoint that already has
            // content is kept.
            if (string.IsNullOrEmpty(this._setPoint.ValueString))
                this._setPoint.Value = 0;
            // The defaults above are assigned before any of these handlers are registered.
            this.Value.RegisterOnChanging(new PropertyChangingHandler(this.ValueChanging));
            // Both limits share MinMaxValueChanging, so a single handler sees edits to either end
            // of the range.
            this.MaxValue.RegisterOnChanging(new PropertyChangingHandler(this.MinMaxValueChanging));
            this.MinValue.RegisterOnChanging(new PropertyChangingHandler(this.MinMaxValueChanging));
            // Every alarm block below follows the same order. The alarm is attached only at
            // runtime, and its kind is set in every mode, so an alarm outside runtime still
            // carries its kind.
            if (this._limitAlarmLoLo != null)
            {
                if (ConfigSuite.RuntimeConfiguration.Program.IsRuntime)
                {
                    // An enabled alarm is initialised through initProperties with this tag, while
                    // a disabled one is only linked by SetTag.
                    if (this._limitAlarmLoLo.IsEnabled.ValueBool)
                        this._limitAlarmLoLo.initProperties((ITag) this);
                    else
                        this._limitAlarmLoLo.SetTag((ITag) this);
                }
                this._limitAlarmLoLo.AlarmType = AlarmFields.LoLo;
            }
            if (this._limitAlarmLo != null)
            {
                if (ConfigSuite.RuntimeConfiguration.Program.IsRuntime)
                {
                    if (this._limitAlarmLo.IsEnabled.ValueBool)
                        this._limitAlarmLo.initProperties((ITag) this);
                    else
                        this._limitAlarmLo.SetTag((ITag) this);
                }
                this._limitAlarmLo.AlarmType = AlarmFields.Lo;
            }
            if (this._limitAlarmHi != null)
            {
                if (ConfigSuite.RuntimeConfiguration.Program.IsRuntime)
                {
                    if (this._limitAlarmHi.IsEnabled.ValueBool)
                        this._limitAlarmHi.initProperties((ITag) this);
                    else
                        this._limitAlarmHi.SetTag((ITag) this);
                }
                this._limitAlarmHi.AlarmType = AlarmFields.Hi;
            }
            if (this._limitAlarmHiHi != null)
            {
                if (ConfigSuite.RuntimeConfiguration.Program.IsRuntime)
                {
                    if (this._limitAlarmHiHi.IsEnabled.ValueBool)
                        this._limitAlarmHiHi.initProperties((ITag) this);
                    else
                        this._limitAlarmHiHi.SetTag((ITag) this);
                }
                this._limitAlarmHiHi.AlarmType = AlarmFields.HiHi;
            }
            if (this._deviationAlarm != null)
            {
                if (ConfigSuite.RuntimeConfiguration.Program.IsRuntime)
                {
                    if (this._deviationAlarm.IsEnabled.ValueBool)
                        this._deviationAlarm.initProperties((ITag) this);
                    else
                        this._deviationAlarm.SetTag((ITag) this);
                }
                this._deviationAlarm.AlarmType = AlarmFields.Deviation;
            }
            if (this._freezeAlarm != null)
            {
                if (ConfigSuite.RuntimeConfiguration.Program.IsRuntime)
                {
                    if (this._freezeAlarm.IsEnabled.ValueBool)
                        this._freezeAlarm.initProperties((ITag) this);
                    else
                        this._freezeAlarm.SetTag((ITag) this);
                }
                this._freezeAlarm.AlarmType = AlarmFields.Freeze;
            }
            if (this._watchDogAlarm != null)
            {
                if (ConfigSuite.RuntimeConfiguration.Program.IsRuntime)
                {
                    if (this.WatchDogAlarm.IsEnabled.ValueBool)
                        this._watchDogAlarm.initProperties((ITag) this);
                    else
                        this._watchDogAlarm.SetTag((ITag) this);
                }
                this._watchDogAlarm.AlarmType = AlarmFields.WatchDog;
            }
            if (this._enumerationAlarm != null)
            {
                if (ConfigSuite.RuntimeConfiguration.Program.IsRuntime)
                {
                    if (this._enumerationAlarm.IsEnabled.ValueBool)
                        this._enumerationAlarm.initProperties((ITag) this);
                    else
                        this._enumerationAlarm.SetTag((ITag) this);
                }
                this._enumerationAlarm.AlarmType = AlarmFields.Enumeration;
            }
            // Key 114 holds a Boolean flag. Its handler is registered right after it is bound, so
            // later changes reach AlarmActiveChanging.
            this._alarmActive = (ITagProperty) this.GetProperty(this.AddProperty(114, this._alarmActive, EnumTagType.Boolean));
            this._alarmActive.RegisterOnChanging(new PropertyChangingHandler(this.AlarmActiveChanging));
        }
    }
}
