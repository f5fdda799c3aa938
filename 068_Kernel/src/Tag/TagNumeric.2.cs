using System;
using System.Runtime.CompilerServices;
using Kernel.Alarm;
using Kernel.Common;
using Kernel.Execution;
using Kernel.Server;
using ProtoBuf;
using Common;
namespace Kernel.Tag
{
    public abstract partial class TagNumeric : AbstractTag, ITagNumeric
    {
        /// <summary>
        /// Initializes the properties with the values at declarations.
        /// </summary>
        protected void InitLocal()
        {
            // Capture whether the field was null before it is replaced, so the full-range default
            // applies only to a newly created limit and a reloaded one keeps its stored value.
            bool flag1 = false;
            if (this._minValue == null)
                flag1 = true;
            this._minValue = (TagProperty) this.GetProperty(this.AddProperty(TagsProperties.MinValue, this._minValue, this.Type));
            if (flag1)
            {
                // Only Float and Integer tags get a default limit; other types keep whatever value
                // the property was created with.
                if (this.Type == EnumTagType.Float)
                    this._minValue.Value = float.MinValue;
                else if (this.Type == EnumTagType.Integer)
                    this._minValue.ValueInt = int.MinValue;
            }
            // The same flag is reused for the upper limit.
            flag1 = false;
            if (this._maxValue == null)
                flag1 = true;
            this._maxValue = (TagProperty) this.GetProperty(this.AddProperty(TagsProperties.MaxValue, this._maxValue, this.Type));
            if (flag1)
            {
                if (this.Type == EnumTagType.Float)
                    this._maxValue.Value = float.MaxValue;
                else if (this.Type == EnumTagType.Integer)
                    this._maxValue.ValueInt = int.MaxValue;
            }
            this.nKdFWhPi4L = (TagProperty) this.GetProperty(this.AddProperty(TagsProperties.EngUnits, this.nKdFWhPi4L, EnumTagType.String));
            this.HFUFxqaLsC = (TagProperty) this.GetProperty(this.AddProperty(TagsProperties.SetPoint, this.HFUFxqaLsC, EnumTagType.String));
            // The setpoint is held as a string, so an empty or missing one is set to 0 rather than
            // left blank.
            if (string.IsNullOrEmpty(this.HFUFxqaLsC.ValueString))
                this.HFUFxqaLsC.Value = 0;
            // The handlers are registered only after the default limits and setpoint have been
            // written, so those writes happen before any handler is attached.
            this.Value.RegisterOnChanging(new PropertyChangingHandler(this.ValueChanging));
            this.MaxValue.RegisterOnChanging(new PropertyChangingHandler(this.MinMaxValueChanging));
            this.MinValue.RegisterOnChanging(new PropertyChangingHandler(this.MinMaxValueChanging));
            if (this.RigFQPLy7M != null)
            {
                // In the runtime, an enabled alarm is fully initialized against this tag, while a
                // disabled one is only attached to it. Outside the runtime, neither happens.
                if (ConfigSuite.RuntimeConfiguration.Program.IsRuntime)
                {
                    if (this.RigFQPLy7M.IsEnabled.ValueBool)
                        this.RigFQPLy7M.initProperties((ITag) this);
                    else
                        this.RigFQPLy7M.SetTag((ITag) this);
                }
                // The alarm type is set whether or not the program is the runtime.
                this.RigFQPLy7M.AlarmType = AlarmFields.LoLo;
            }
            if (this.D0EFkIOX1U != null)
            {
                if (ConfigSuite.RuntimeConfiguration.Program.IsRuntime)
                {
                    if (this.D0EFkIOX1U.IsEnabled.ValueBool)
                        this.D0EFkIOX1U.initProperties((ITag) this);
                    else
                        this.D0EFkIOX1U.SetTag((ITag) this);
                }
                this.D0EFkIOX1U.AlarmType = AlarmFields.Lo;
            }
            if (this.BSDFhh4p3q != null)
            {
                if (ConfigSuite.RuntimeConfiguration.Program.IsRuntime)
                {
                    if (this.BSDFhh4p3q.IsEnabled.ValueBool)
                        this.BSDFhh4p3q.initProperties((ITag) this);
                    else
                        this.BSDFhh4p3q.SetTag((ITag) this);
                }
                this.BSDFhh4p3q.AlarmType = AlarmFields.Hi;
            }
            if (this.TyEFoG7H8P != null)
            {
                if (ConfigSuite.RuntimeConfiguration.Program.IsRuntime)
                {
                    if (this.TyEFoG7H8P.IsEnabled.ValueBool)
                        this.TyEFoG7H8P.initProperties((ITag) this);
                    else
                        this.TyEFoG7H8P.SetTag((ITag) this);
                }
                this.TyEFoG7H8P.AlarmType = AlarmFields.HiHi;
            }
            if (this.ETvFp9G2ZH != null)
            {
                if (ConfigSuite.RuntimeConfiguration.Program.IsRuntime)
                {
                    if (this.ETvFp9G2ZH.IsEnabled.ValueBool)
                        this.ETvFp9G2ZH.initProperties((ITag) this);
                    else
                        this.ETvFp9G2ZH.SetTag((ITag) this);
                }
                this.ETvFp9G2ZH.AlarmType = AlarmFields.Deviation;
            }
            if (this.hiJFitZryM != null)
            {
                if (ConfigSuite.RuntimeConfiguration.Program.IsRuntime)
                {
                    if (this.hiJFitZryM.IsEnabled.ValueBool)
                        this.hiJFitZryM.initProperties((ITag) this);
                    else
                        this.hiJFitZryM.SetTag((ITag) this);
                }
                this.hiJFitZryM.AlarmType = AlarmFields.Freeze;
            }
            if (this.pZsFNoxtEg != null)
            {
                if (ConfigSuite.RuntimeConfiguration.Program.IsRuntime)
                {
                    if (this.WatchDogAlarm.IsEnabled.ValueBool)
                        this.pZsFNoxtEg.initProperties((ITag) this);
                    else
                        this.pZsFNoxtEg.SetTag((ITag) this);
                }
                this.pZsFNoxtEg.AlarmType = AlarmFields.WatchDog;
            }
            if (this.h0nFcaT3ER != null)
            {
                if (ConfigSuite.RuntimeConfiguration.Program.IsRuntime)
                {
                    if (this.h0nFcaT3ER.IsEnabled.ValueBool)
                        this.h0nFcaT3ER.initProperties((ITag) this);
                    else
                        this.h0nFcaT3ER.SetTag((ITag) this);
                }
                this.h0nFcaT3ER.AlarmType = AlarmFields.Enumeration;
            }
            // The active flag is created with its handler only after all alarms are wired.
            this.pKVFjDr6JZ = (ITagProperty) this.GetProperty(this.AddProperty(TagsProperties.AlarmActive, this.pKVFjDr6JZ, EnumTagType.Boolean));
            this.pKVFjDr6JZ.RegisterOnChanging(new PropertyChangingHandler(this.AlarmActiveChanging));
        }
    }
}
