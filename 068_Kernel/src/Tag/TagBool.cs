/*
 * Models a boolean tag that can carry two optional alarms, one for the true state and one for the
 * false state, and exposes each alarm's ten fields as numbered tag properties. Those properties
 * are added by InitOptional, removed by RemoveOptional and refreshed by UpdatePropertiesAlarm. The
 * IsBooleanAlarmTrueEnabled and IsBooleanAlarmFalseEnabled setters create, replace or drop the
 * alarm objects. InitComplete wires both alarms to the tag and creates the AlarmActive property,
 * whose value CheckActive derives from the alarms' states. Value changes flow through CheckAlarm
 * and CheckValueAlarm into each enabled alarm's Check and then into UpdateAlarmActive. Text
 * parameters are written and read as the base tag's parameters followed by the enabled alarms'
 * parameters, true alarm first.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using Kernel.Alarm;
using Kernel.Editors;
using Kernel.Helpers;
using System.Runtime.Serialization;
using Kernel.Messages;
using System.Reflection;
using ConfigSuite;

namespace Kernel.Tag
{
    /// <summary>
    /// Classe referente a tag booleana
    /// </summary>
    [DataContract(Namespace = "Kernel.Tag",Name="BooleanTag")]
    public class TagBool : AbstractTag, ITagBool
    {
        #region Members
        /// <summary>
        /// Caso de alarme de boolean
        /// </summary>
        [DataMember(Name = "BooleanAlarm", Order = 19)]
        private BooleanAlarm _boolAlarm;
        /// <summary>
        /// Caso de alarme de boolean falso
        /// </summary>
        [DataMember(Name = "BooleanAlarmFalse", Order = 20)]
        private BooleanAlarm _boolAlarmFalse;
        /// <summary>
        /// Propriedade de alarme ativo
        /// </summary>
        private ITagProperty _activeProp;
        /// <summary>
        /// Controla o dispose do objeto
        /// </summary>
        private bool disposed = false;
        #endregion

        #region Constructors
        /// <summary>
        /// Construtor
        /// </summary>
        /// <param name="bInit">Indica se a tag deve ser inicializada</param>
        public TagBool(bool bInit) : base(bInit)
        {
            // Only an initialising construction wires the alarms and registers AlarmActive here;
            // otherwise InitComplete runs later from Deserialized or Clone.
            if (bInit)
                InitComplete();
        }

        /// <summary>
        /// Construtor padrão
        /// </summary>
        public TagBool() : base(false)
        {
        }
        #endregion Constructors

        #region Serialization events
        /// <summary>
        /// Evento de serialização
        /// </summary>
        protected override void Serializing(StreamingContext context)
        { 
            // Both alarms are created if absent, with false as the third argument, whereas the
            // enable setters pass true; so a serialized tag always carries two alarm objects in
            // its data members.
            if (_boolAlarm == null)
                _boolAlarm = new BooleanAlarm(this, AlarmFields.True, false);
            if(_boolAlarmFalse==null)
                _boolAlarmFalse=new BooleanAlarm(this,AlarmFields.False, false);
            // Outside runtime the alarm properties are registered while serializing, and at
            // runtime they are registered in Deserialized instead. Because lines above guarantee
            // both alarms exist, the null argument registers both sets.
            if (RuntimeConfiguration.Program.IsRuntime == false)
                InitOptional(null);
        }

        /// <summary>
        /// Evento de desserialização
        /// </summary>
        protected override void Deserialized(StreamingContext context)
        {
            // The base state is restored first so that InitComplete adds AlarmActive and binds the
            // alarms on top of it.
            base.Deserialized(context);
            InitComplete();
            if (RuntimeConfiguration.Program.IsRuntime == true)
                InitOptional(null);
        }
        #endregion Serialization events

        #region Alarm Properties

        /// <summary>
        /// Inicializa os campos do alarme
        /// </summary>
        /// <param name="alarm">Alarme cujos campos serão inicializados; nulo para todos</param>
        public void InitOptional(IAlarm alarm)
        {
            // A null argument registers both alarms, and an alarm matching neither field registers
            // nothing. Each block adds ten properties, and initProperties runs only for an enabled
            // alarm, so a disabled alarm has its properties listed but not initialised.
            if (_boolAlarm != null && (alarm == _boolAlarm || alarm == null))
            {
                AddProperty((int)TagPropertyEnum.IsEnabled, _boolAlarm.IsEnabled);
                AddProperty((int)TagPropertyEnum.BooleanAlarmMessage, _boolAlarm.Message);
                AddProperty((int)TagPropertyEnum.BooleanAlarmPriority, _boolAlarm.Priority);
                AddProperty((int)TagPropertyEnum.BooleanAlarmState, _boolAlarm.AlarmState);
                AddProperty((int)TagPropertyEnum.BooleanAlarmLastAlarmState, _boolAlarm.LastAlarmState);
                AddProperty((int)TagPropertyEnum.BooleanAlarmAck, _boolAlarm.Ack);
                AddProperty((int)TagPropertyEnum.BooleanAlarmStartTime, _boolAlarm.StartTime);
                AddProperty((int)TagPropertyEnum.BooleanAlarmReturnTime, _boolAlarm.ReturnTime);
                AddProperty((int)TagPropertyEnum.BooleanAlarmAckTime, _boolAlarm.AckTime);
                AddProperty((int)TagPropertyEnum.BooleanAlarmGroup, _boolAlarm.Group);
                if (_boolAlarm.IsEnabled.ValueBool)
                    _boolAlarm.initProperties(this);
            }

            if (_boolAlarmFalse != null && (alarm == _boolAlarmFalse || alarm == null))
            {
                AddProperty((int)TagPropertyEnum.IsEnabledFalse, _boolAlarmFalse.IsEnabled);
                AddProperty((int)TagPropertyEnum.BooleanAlarmMessageFalse, _boolAlarmFalse.Message);
                AddProperty((int)TagPropertyEnum.BooleanAlarmPriorityFalse, _boolAlarmFalse.Priority);
                AddProperty((int)TagPropertyEnum.BooleanAlarmStateFalse, _boolAlarmFalse.AlarmState);
                AddProperty((int)TagPropertyEnum.BooleanAlarmLastAlarmStateFalse, _boolAlarmFalse.LastAlarmState);
                AddProperty((int)TagPropertyEnum.BooleanAlarmAckFalse, _boolAlarmFalse.Ack);
                AddProperty((int)TagPropertyEnum.BooleanAlarmStartTimeFalse, _boolAlarmFalse.StartTime);
                AddProperty((int)TagPropertyEnum.BooleanAlarmReturnTimeFalse, _boolAlarmFalse.ReturnTime);
                AddProperty((int)TagPropertyEnum.BooleanAlarmAckTimeFalse, _boolAlarmFalse.AckTime);
                AddProperty((int)TagPropertyEnum.BooleanAlarmGroupFalse, _boolAlarmFalse.Group);
                if (_boolAlarmFalse.IsEnabled.ValueBool)
                    _boolAlarmFalse.initProperties(this);
            }
        }

        /// <summary>
        /// Desativa as propriedades do alarme
        /// </summary>
        private void RemoveOptional(IAlarm c)
        {
            // Matching is by reference and only one branch runs, so only the ten properties of the
            // given alarm are removed; the enable setters call this before disposing that alarm.
            if (c == _boolAlarm)
            {
                RemoveProperty((int)TagPropertyEnum.IsEnabled, _boolAlarm.IsEnabled);
                RemoveProperty((int)TagPropertyEnum.BooleanAlarmMessage, _boolAlarm.Message);
                RemoveProperty((int)TagPropertyEnum.BooleanAlarmPriority, _boolAlarm.Priority);
                RemoveProperty((int)TagPropertyEnum.BooleanAlarmState, _boolAlarm.AlarmState);
                RemoveProperty((int)TagPropertyEnum.BooleanAlarmLastAlarmState, _boolAlarm.LastAlarmState);
                RemoveProperty((int)TagPropertyEnum.BooleanAlarmAck, _boolAlarm.Ack);
                RemoveProperty((int)TagPropertyEnum.BooleanAlarmStartTime, _boolAlarm.StartTime);
                RemoveProperty((int)TagPropertyEnum.BooleanAlarmReturnTime, _boolAlarm.ReturnTime);
                RemoveProperty((int)TagPropertyEnum.BooleanAlarmAckTime, _boolAlarm.AckTime);
                RemoveProperty((int)TagPropertyEnum.BooleanAlarmGroup, _boolAlarm.Group);
            }
            else if (c == _boolAlarmFalse)
            {
                RemoveProperty((int)TagPropertyEnum.IsEnabledFalse, _boolAlarmFalse.IsEnabled);
                RemoveProperty((int)TagPropertyEnum.BooleanAlarmMessageFalse, _boolAlarmFalse.Message);
                RemoveProperty((int)TagPropertyEnum.BooleanAlarmPriorityFalse, _boolAlarmFalse.Priority);
                RemoveProperty((int)TagPropertyEnum.BooleanAlarmStateFalse, _boolAlarmFalse.AlarmState);
                RemoveProperty((int)TagPropertyEnum.BooleanAlarmLastAlarmStateFalse, _boolAlarmFalse.LastAlarmState);
                RemoveProperty((int)TagPropertyEnum.BooleanAlarmAckFalse, _boolAlarmFalse.Ack);
                RemoveProperty((int)TagPropertyEnum.BooleanAlarmStartTimeFalse, _boolAlarmFalse.StartTime);
                RemoveProperty((int)TagPropertyEnum.BooleanAlarmReturnTimeFalse, _boolAlarmFalse.ReturnTime);
                RemoveProperty((int)TagPropertyEnum.BooleanAlarmAckTimeFalse, _boolAlarmFalse.AckTime);
                RemoveProperty((int)TagPropertyEnum.BooleanAlarmGroupFalse, _boolAlarmFalse.Group);
            }
        }

        /// <summary>
        /// Atualiza as propriedades do alarme
        /// </summary>
        /// <param name="alarm">Alarme a atualizar; nulo para todos</param>
        public void UpdatePropertiesAlarm(IAlarm alarm)
        {
            // A null argument refreshes both alarms, when they exist. IsEnabled is not refreshed here.
            if (_boolAlarm != null && (alarm == null || alarm == _boolAlarm))
            {
                // Arguments go value first, index second, the reverse of AddProperty and
                // RemoveProperty.
                UpdateProperty(_boolAlarm.Message, (int)TagPropertyEnum.BooleanAlarmMessage);
                UpdateProperty(_boolAlarm.Priority, (int)TagPropertyEnum.BooleanAlarmPriority);
                UpdateProperty(_boolAlarm.AlarmState, (int)TagPropertyEnum.BooleanAlarmState);
                UpdateProperty(_boolAlarm.LastAlarmState, (int)TagPropertyEnum.BooleanAlarmLastAlarmState);
                UpdateProperty(_boolAlarm.Ack, (int)TagPropertyEnum.BooleanAlarmAck);
                UpdateProperty(_boolAlarm.StartTime, (int)TagPropertyEnum.BooleanAlarmStartTime);
                UpdateProperty(_boolAlarm.ReturnTime, (int)TagPropertyEnum.BooleanAlarmReturnTime);
                UpdateProperty(_boolAlarm.AckTime, (int)TagPropertyEnum.BooleanAlarmAckTime);
                UpdateProperty(_boolAlarm.Group, (int)TagPropertyEnum.BooleanAlarmGroup);
            }
            if (_boolAlarmFalse != null && (alarm == null || alarm == _boolAlarmFalse))
            {
                UpdateProperty(_boolAlarmFalse.Message, (int)TagPropertyEnum.BooleanAlarmMessageFalse);
                UpdateProperty(_boolAlarmFalse.Priority, (int)TagPropertyEnum.BooleanAlarmPriorityFalse);
                UpdateProperty(_boolAlarmFalse.AlarmState, (int)TagPropertyEnum.BooleanAlarmStateFalse);
                UpdateProperty(_boolAlarmFalse.LastAlarmState, (int)TagPropertyEnum.BooleanAlarmLastAlarmStateFalse);
                UpdateProperty(_boolAlarmFalse.Ack, (int)TagPropertyEnum.BooleanAlarmAckFalse);
                UpdateProperty(_boolAlarmFalse.StartTime, (int)TagPropertyEnum.BooleanAlarmStartTimeFalse);
                UpdateProperty(_boolAlarmFalse.ReturnTime, (int)TagPropertyEnum.BooleanAlarmReturnTimeFalse);
                UpdateProperty(_boolAlarmFalse.AckTime, (int)TagPropertyEnum.BooleanAlarmAckTimeFalse);
                UpdateProperty(_boolAlarmFalse.Group, (int)TagPropertyEnum.BooleanAlarmGroupFalse);
            }
        }

        /// <summary>
        /// Rotina de inicialização
        /// </summary>
        private void InitComplete()
        {
            // At runtime an enabled alarm gets initProperties while a disabled one is only
            // attached with SetTag. At design time neither call is made and only AlarmType is set.
            if (_boolAlarm != null)
            {
                if (RuntimeConfiguration.Program.IsRuntime == true)
                {
                    if (_boolAlarm.IsEnabled.ValueBool)
                        _boolAlarm.initProperties(this);
                    else
                        _boolAlarm.SetTag(this);
                }
                // AlarmType is forced to match the field holding the alarm, so a deserialized or
                // cloned alarm always reports the side it belongs to.
                _boolAlarm.AlarmType = AlarmFields.True;
            }
            if (_boolAlarmFalse != null)
            {
                if (RuntimeConfiguration.Program.IsRuntime == true)
                {
                    if (_boolAlarmFalse.IsEnabled.ValueBool)
                        _boolAlarmFalse.initProperties(this);
                    else
                        _boolAlarmFalse.SetTag(this);
                }
                _boolAlarmFalse.AlarmType = AlarmFields.False;
            }
            // AddProperty returns the index of the AlarmActive property, which is narrowed to
            // byte, looked up and cast to TagProperty. The handler registered next vetoes writes
            // that disagree with the alarms' current state.
            _activeProp = (TagProperty)GetProperty((byte)AddProperty((int)TagPropertyEnum.AlarmActive, _activeProp, EnumTagType.Boolean));
            _activeProp.RegisterOnChanging(new PropertyChangingHandler(AlarmActiveChanging));
        }

        /// <summary>
        /// Método de mudança da propriedade de alarme ativo, aceita o valor somente se corresponder ao estado atual dos alarmes
        /// </summary>
        public bool AlarmActiveChanging(ITagProperty sender, int index, object newValue)
        {
            // The proposed value is accepted only if it equals the recomputed state. For example,
            // with neither alarm in ActiveUnack or ActiveAck, writing "False" returns true and
            // writing true returns false. A value whose text bool.TryParse rejects, such as "1",
            // is refused. UpdateAlarmActive writes CheckActive's own result, so its writes agree
            // with this test.
            bool result = CheckActive();
            bool newBool;
            if (!bool.TryParse(newValue.ToString(), out newBool))
                return false;
            return newBool == result;
        }

        #endregion Alarm Properties

        #region ITag Members

        public override EnumTagType Type
        {
            get { return EnumTagType.Boolean; }
        }

        /// <summary>
        /// habilita o alarme
        /// </summary>
        public override bool IsAlarmEnabled
        {
            get
            {
                return base.IsAlarmEnabled;
            }
            set
            {
                // Enabling passes straight to the base, but disabling sets the base to the OR of
                // both alarms. For example, when the false alarm is turned off while the true
                // alarm stays on, the OR is true and the tag stays alarm-enabled. Both operands
                // are evaluated because the operator is the non-short-circuit |.
                if (value == true)
                    base.IsAlarmEnabled = value;
                else
                    base.IsAlarmEnabled = (this.IsBooleanAlarmFalseEnabled | this.IsBooleanAlarmTrueEnabled);
            }
        }

        public override EditorReference GetEditorReference()
        {
            // The parent's name is used when a parent exists; otherwise the reference is built
            // with an empty parent name.
            if (GetParent() != null)
                return new TagEditorReference(GetParent().Name, AtomicName, false);
            return new TagEditorReference("", AtomicName, false);
        }

        #endregion ITag Members

        #region ITagBool Members

        /// <summary>
        /// OnMsg and OffMsg return null on every call.
        /// </summary>
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public ITagProperty OnMsg
        {
            get { return null; }
        }

        [TypeConverter(typeof(ExpandableObjectConverter))]
        public ITagProperty OffMsg
        {
            get { return null; }
        }

        /// <summary>
        /// Returns null until InitComplete has run and again after Dispose.
        /// </summary>
        public ITagProperty AlarmActive
        {
            get { return _activeProp; }
        }

        public IBooleanAlarm BooleanAlarm
        {
            get { return _boolAlarm; }
        }

        public IBooleanAlarm BooleanAlarmFalse
        {
            get { return _boolAlarmFalse; }
        }

        /// <summary>
        /// Enabled means the alarm object exists and its own IsEnabled property is true; a missing
        /// object reads as disabled.
        /// </summary>
        public bool IsBooleanAlarmFalseEnabled
        {
            get
            {
                if (_boolAlarmFalse == null)
                    return false;
                return _boolAlarmFalse.IsEnabled.ValueBool;
            }
            set
            {
                //se for false ent remover o boolean alarm false
                if (value == false)
                {
                    // Disabling removes the alarm's ten properties, disposes it and drops the
                    // reference, so lookups of FALSE.* then return -1. With no alarm present this
                    // is a no-op apart from the IsAlarmEnabled recompute below.
                    if (_boolAlarmFalse != null)
                    {
                        RemoveOptional(_boolAlarmFalse);
                        _boolAlarmFalse.Dispose();
                        _boolAlarmFalse = null;
                    }
                }
                else//se for true, inicializa o alarme
                {
                    // Enabling always builds a new alarm even if one already exists; the old one's
                    // properties are removed and it is disposed, and none of its settings are
                    // carried into the new object here. Only the new alarm's properties are then
                    // registered.
                    if (_boolAlarmFalse != null)
                    {
                        RemoveOptional(_boolAlarmFalse);
                        _boolAlarmFalse.Dispose();
                    }
                    _boolAlarmFalse = new BooleanAlarm(this, AlarmFields.False,true);
                    InitOptional(_boolAlarmFalse);
                }
                // This runs after the field has been replaced or cleared, so the IsAlarmEnabled
                // setter's OR sees the new state of this alarm.
                this.IsAlarmEnabled = value;
            }
        }

        public bool IsBooleanAlarmTrueEnabled
        {
            get
            {
                if (_boolAlarm == null)
                    return false;
                return _boolAlarm.IsEnabled.ValueBool;
            }
            set
            {
                //se for false ent remover o boolean alarm true
                if (value == false)
                {
                    // Disabling removes the true alarm's ten properties, disposes it and clears
                    // the field, so TRUE.* lookups then return -1.
                    if (_boolAlarm != null)
                    {
                        RemoveOptional(_boolAlarm);
                        _boolAlarm.Dispose();
                        _boolAlarm = null;
                    }
                }
                else//se for true, inicializa o alarme
                {
                    // As for the false alarm, enabling discards any existing true alarm and
                    // registers a freshly built one.
                    if (_boolAlarm != null)
                    {
                        RemoveOptional(_boolAlarm);
                        _boolAlarm.Dispose();
                    }
                    _boolAlarm = new BooleanAlarm(this, AlarmFields.True,true);
                    InitOptional(_boolAlarm);
                }
                // Runs after the field change so that disabling the true alarm keeps the tag
                // alarm-enabled while the false alarm is still on.
                this.IsAlarmEnabled = value;
            }
        }

        #endregion ITagBool Members

        #region ISerializable Members
        /// <summary>
        /// Número de parametros
        /// </summary>
        protected override byte NumParams
        {
            // This counts only enabled alarms, as GetParams and GetHeader write only enabled
            // ones. The sum is cast to byte without a check, so 250 +
            // 10 would wrap to 4.
            get { return (byte)(base.NumParams + (IsBooleanAlarmTrueEnabled == false ? 0 : _boolAlarm.NumParams) + (IsBooleanAlarmFalseEnabled == false ? 0 : _boolAlarmFalse.NumParams)); }
        }

        /// <summary>
        /// The write order is base, true alarm, false alarm, with disabled alarms skipped.
        /// GetHeader and the offsets in SetParams rely on this same order.
        /// </summary>
        protected override void GetParams(StringLine sl)
        {
            base.GetParams(sl);
            if (IsBooleanAlarmTrueEnabled == true)
                _boolAlarm.GetParams(sl);
            if (IsBooleanAlarmFalseEnabled == true)
                _boolAlarmFalse.GetParams(sl);
        }

        /// <summary>
        /// Headers follow the same order and skipping as GetParams, so each header column lines up
        /// with its value.
        /// </summary>
        protected override void GetHeader(StringLine sl)
        {
            base.GetHeader(sl);
            if (IsBooleanAlarmTrueEnabled == true)
                _boolAlarm.GetHeader(sl);
            if (IsBooleanAlarmFalseEnabled == true)
                _boolAlarmFalse.GetHeader(sl);
        }

        /// <summary>
        /// The base parameters are applied before the type in element 0 is checked, so an
        /// incompatible line still sets base fields but no alarm fields. Offsets come from the
        /// tag's current enable flags rather than from the line. For example, with base 5 and true
        /// alarm 10 parameters, the false alarm reads from 15, or from 5 when the true alarm is
        /// off.
        /// </summary>
        protected override void SetParams(StringLine sl)
        {
            base.SetParams(sl);
            string ty = sl.GetElement(0);
            if (IsTypeCompatible(ty) == false)
                return;
            if (IsBooleanAlarmTrueEnabled == true)
                _boolAlarm.SetParams(sl, base.NumParams);
            if (IsBooleanAlarmFalseEnabled == true)
                _boolAlarmFalse.SetParams(sl, base.NumParams+(IsBooleanAlarmTrueEnabled == false ?0: _boolAlarm.NumParams));
        }

        #endregion ISerializable Members

        #region ICloneable Members

        /// <summary>
        /// Only the base state is copied; the alarm objects are not touched by this override.
        /// </summary>
        internal override void Set(AbstractTag tag)
        {
            base.Set(tag);
        }
        #endregion ICloneable Members

        #region IGetPropertyIndex Members

        /// <summary>
        /// Bare ALARMTRUE or ALARMFALSE yields -1, and ALARMACTIVE or ALARMACTIVATE yields the
        /// AlarmActive index. Other names are split at the first dot, so "True.Message" gives TRUE
        /// and MESSAGE, which maps to BooleanAlarmMessage. Matching is case-insensitive.
        /// </summary>
        public override int GetPropertyIndex(string prop)
        {
            String s2 = "";
            switch (prop.ToUpper())
            {
                case "ALARMTRUE":
                case "ALARMFALSE":
                    return -1;
                case "ALARMACTIVE":
                case "ALARMACTIVATE":
                    return (int)TagPropertyEnum.AlarmActive;
            }
            int dot = prop.IndexOf('.');
            // The prefix is already upper-cased here, and the suffix is empty when there is no
            // dot, so a bare "TRUE" falls through its inner switch to -1.
            String s = prop.ToUpper().Substring(0, dot == -1 ? prop.Length : dot);
            if (dot != -1)
                s2 = prop.ToUpper().Substring(dot + 1);
            switch (s.ToUpper())
            {
                case "ALARMTRUE":
                case "TRUE":
                    #region ALARMTRUE
                    // The lookup depends on the alarm object existing, not on its IsEnabled value,
                    // so a disabled but present alarm still resolves its fields.
                    if (_boolAlarm == null)
                        return -1;
                    switch (s2)
                    {
                        case "ISENABLED":
                            return (int)TagPropertyEnum.IsEnabled;
                        case "MESSAGE":
                            return (int)TagPropertyEnum.BooleanAlarmMessage;
                        case "PRIORITY":
                            return (int)TagPropertyEnum.BooleanAlarmPriority;
                        case "STATE":
                            return (int)TagPropertyEnum.BooleanAlarmState;
                        case "LASTSTATE":
                            return (int)TagPropertyEnum.BooleanAlarmLastAlarmState;
                        case "ACK":
                            return (int)TagPropertyEnum.BooleanAlarmAck;
                        case "STARTTIME":
                            return (int)TagPropertyEnum.BooleanAlarmStartTime;
                        case "RETURNTIME":
                            return (int)TagPropertyEnum.BooleanAlarmReturnTime;
                        case "ACKTIME":
                            return (int)TagPropertyEnum.BooleanAlarmAckTime;
                        case "GROUP":
                            return (int)TagPropertyEnum.BooleanAlarmGroup;
                    }
                    return -1;
                #endregion ALARMTRUE
                case "ALARMFALSE":
                case "FALSE":
                    #region ALARMFALSE
                    // As for the true side, a missing false alarm makes every FALSE.* name resolve
                    // to -1.
                    if (_boolAlarmFalse == null)
                        return -1;
                    switch (s2)
                    {
                        case "ISENABLED":
                            return (int)TagPropertyEnum.IsEnabledFalse;
                        case "MESSAGE":
                            return (int)TagPropertyEnum.BooleanAlarmMessageFalse;
                        case "PRIORITY":
                            return (int)TagPropertyEnum.BooleanAlarmPriorityFalse;
                        case "STATE":
                            return (int)TagPropertyEnum.BooleanAlarmStateFalse;
                        case "LASTSTATE":
                            return (int)TagPropertyEnum.BooleanAlarmLastAlarmStateFalse;
                        case "ACK":
                            return (int)TagPropertyEnum.BooleanAlarmAckFalse;
                        case "STARTTIME":
                            return (int)TagPropertyEnum.BooleanAlarmStartTimeFalse;
                        case "RETURNTIME":
                            return (int)TagPropertyEnum.BooleanAlarmReturnTimeFalse;
                        case "ACKTIME":
                            return (int)TagPropertyEnum.BooleanAlarmAckTimeFalse;
                        case "GROUP":
                            return (int)TagPropertyEnum.BooleanAlarmGroupFalse;
                    }
                    return -1;
                #endregion ALARMFALSE
                // Any other prefix goes to the base with the original, un-uppercased string.
                default:
                    return base.GetPropertyIndex(prop);
            }
        }

        /// <summary>
        /// A non-empty name from the base wins, so only indices the base leaves unnamed reach the
        /// switch.
        /// </summary>
        public override string GetPropertyName(int index)
        {
            string ret;
            ret = base.GetPropertyName(index);
            if (ret != "")
                return ret;
            switch ((TagPropertyEnum)index)
            {
                //ALARM
                case TagPropertyEnum.AlarmActive:
                    return "ALARMACTIVATE";

                // True and false variants share one bare suffix with no TRUE or FALSE prefix, so
                // the name alone does not say which alarm an index belongs to.
                case TagPropertyEnum.IsEnabled:
                case TagPropertyEnum.IsEnabledFalse:
                    return "ISENABLED";

                case TagPropertyEnum.BooleanAlarmMessage:
                case TagPropertyEnum.BooleanAlarmMessageFalse:
                    return "MESSAGE";

                case TagPropertyEnum.BooleanAlarmPriority:
                case TagPropertyEnum.BooleanAlarmPriorityFalse:
                    return "PRIORITY";

                case TagPropertyEnum.BooleanAlarmState:
                case TagPropertyEnum.BooleanAlarmStateFalse:
                    return "STATE";

                case TagPropertyEnum.BooleanAlarmLastAlarmState:
                case TagPropertyEnum.BooleanAlarmLastAlarmStateFalse:
                    return "LASTSTATE";

                case TagPropertyEnum.BooleanAlarmAck:
                case TagPropertyEnum.BooleanAlarmAckFalse:
                    return "ACK";

                case TagPropertyEnum.BooleanAlarmStartTime:
                case TagPropertyEnum.BooleanAlarmStartTimeFalse:
                    return "STARTTIME";

                case TagPropertyEnum.BooleanAlarmReturnTime:
                case TagPropertyEnum.BooleanAlarmReturnTimeFalse:
                    return "RETURNTIME";

                case TagPropertyEnum.BooleanAlarmAckTime:
                case TagPropertyEnum.BooleanAlarmAckTimeFalse:
                    return "ACKTIME";

                case TagPropertyEnum.BooleanAlarmGroup:
                case TagPropertyEnum.BooleanAlarmGroupFalse:
                    return "GROUP";
            }
            // Indices known to neither the base nor this switch yield an empty string.
            return "";

        }
        #endregion IGetPropertyIndex Members

        #region ITagComm Members

        /// <summary>
        /// A change of Value runs Check on each enabled alarm and then refreshes AlarmActive. A
        /// change to an alarm's IsEnabled property is handled by that alarm's branch below. All
        /// other properties go to the base.
        /// </summary>
        public override void CheckAlarm(ITagProperty prop)
        {
            if (prop == Value)
            {
                if (IsBooleanAlarmTrueEnabled == true)
                    _boolAlarm.Check();
                if (IsBooleanAlarmFalseEnabled == true)
                    _boolAlarmFalse.Check();
                UpdateAlarmActive();
                return;
            }

            // The comparison is by reference against the alarm's own IsEnabled property object,
            // and this branch returns without refreshing AlarmActive.
            if (_boolAlarm != null && _boolAlarm.IsEnabled == prop)
            {
                _boolAlarm.updateBooleanAlarm();
                // When disabled and a last state exists, AlarmState becomes 2, unless
                // LastAlarmState already holds 2, in which case it becomes 3. For example,
                // LastAlarmState 0 gives 2 and LastAlarmState 2 gives 3.
                if (_boolAlarm.IsEnabled.ValueBool == true)
                    _boolAlarm.Check();
                else if (_boolAlarm.LastAlarmState != null)
                {
                    //atualiza estado anterior
                    if(_boolAlarm.LastAlarmState.ValueInt!=2)
                        _boolAlarm.AlarmState.ValueInt = 2;
                    else
                        _boolAlarm.AlarmState.ValueInt = 3;
                }
                return;
            }
            if (_boolAlarmFalse != null && _boolAlarmFalse.IsEnabled == prop)
            {
                _boolAlarmFalse.updateBooleanAlarm();
                // Mirrors the true-alarm branch, using the same 2 and 3 rule on the false alarm's
                // states.
                if (_boolAlarmFalse.IsEnabled.ValueBool == true)
                    _boolAlarmFalse.Check();
                else if (_boolAlarmFalse.LastAlarmState != null)
                {
                    //atualiza estado anterior
                    if(_boolAlarmFalse.LastAlarmState.ValueInt!=2)
                        _boolAlarmFalse.AlarmState.ValueInt = 2;
                    else
                        _boolAlarmFalse.AlarmState.ValueInt = 3;
                }
                return;
            }
            base.CheckAlarm(prop);
        }

        /// <summary>
        /// Retorna o tipo da tag
        /// </summary>
        public override string StringType
        {
            get { return "Boolean"; }
        }

        /// <summary>
        /// When the tag is not alarm-enabled this returns before any Check, so AlarmActive is not
        /// refreshed on that path.
        /// </summary>
        protected override void CheckValueAlarm()
        {
            if (this.IsAlarmEnabled == false)
                return;
            if (IsBooleanAlarmTrueEnabled == true)
                BooleanAlarm.Check();
            if (IsBooleanAlarmFalseEnabled == true)
                BooleanAlarmFalse.Check();
            UpdateAlarmActive();
        }

        /// <summary>
        /// Verifica o estado da propriedade active
        /// </summary>
        private bool CheckActive()
        {
            // The result is true if either alarm is in ActiveUnack or ActiveAck. A missing alarm
            // counts as inactive, and the enable flag is not consulted, only the state.
            if (cVerify(_boolAlarm) == true)
                return true;
            if (cVerify(_boolAlarmFalse) == true)
                return true;
            return false;
        }

        /// <summary>
        /// Atualiza a propriedade de ativo
        /// </summary>
        public void UpdateAlarmActive()
        {
            // Before InitComplete or after Dispose there is no property to write, so the call does
            // nothing.
            if (_activeProp == null)
                return;
            bool result = CheckActive();
            _activeProp.Value = result;
        }

        /// <summary>
        /// Verifica o estado de um alarme
        /// </summary>
        private bool cVerify(Kernel.Alarm.AbstractAlarm c)
        {
            if (c == null)
                return false;
            if (c.AlarmStateEnum == EnumAlarmState.ActiveUnack || c.AlarmStateEnum == EnumAlarmState.ActiveAck)
                return true;
            return false;
        }
        #endregion ITagComm Members

        #region ISystemDisposable Members

        #region IDisposable Members

        /// <summary>
        /// Libera os recursos da tag
        /// </summary>
        public override void Dispose(bool disposing)
        {
            // The flag makes repeat calls no-ops, so the alarms and the base are disposed at most
            // once.
            if (disposed == true)
                return;
            if (disposing == true)
            {
                if (_boolAlarm != null)
                {
                    _boolAlarm.Dispose();
                    _boolAlarm = null;
                }
                if (_boolAlarmFalse != null)
                {
                    _boolAlarmFalse.Dispose();
                    _boolAlarmFalse = null;
                }
                if (_activeProp != null)
                {
                    // A delegate built from the same instance and method compares equal to the one
                    // registered in InitComplete.
                    _activeProp.UnregisterOnChanging(new PropertyChangingHandler(AlarmActiveChanging));
                    _activeProp.Dispose();
                    _activeProp = null;
                }
            }
            // The base runs whether or not managed disposal was requested, and the flag is set
            // only afterwards.
            base.Dispose(disposing);
            disposed = true;
        }
        #endregion IDisposable Members

        #region ICloneable Members

        /// <summary>
        /// Retorna o clone da tag
        /// </summary>
        public override Object Clone()
        {
            // Each public property with both a getter and a setter is copied by reflection onto
            // the clone. This includes the two enable flags, whose setters build or drop alarms on
            // the clone. The alarms are then overwritten with clones of this tag's alarms bound to
            // the new tag, and InitComplete wires them and registers AlarmActive.
            TagBool ret = base.Clone() as TagBool;
            foreach (PropertyInfo info in ret.GetType().GetProperties())
            {
                if (info.CanRead && info.CanWrite)
                    info.SetValue(ret, info.GetValue(this, null), null);
            }
            if (_boolAlarm != null)
                ret._boolAlarm = _boolAlarm.Clone(ret) as BooleanAlarm;
            if (_boolAlarmFalse != null)
                ret._boolAlarmFalse = _boolAlarmFalse.Clone(ret) as BooleanAlarm;
            ret.InitComplete();
            ret.Init(true);
            return ret;
        }

        /// <summary>
        /// Copia os alarmes desta tag para a tag informada
        /// </summary>
        /// <param name="ret">Tag que recebe os alarmes clonados</param>
        public object initClone(  TagBool ret)
        {
            // Only the alarms are copied, each cloned against the target tag. A null alarm here
            // leaves the target's field as it was, and no properties are registered.
            if (_boolAlarm != null)
                ret._boolAlarm = _boolAlarm.Clone(ret) as Kernel.Alarm.BooleanAlarm;
            if (_boolAlarmFalse != null)
                ret._boolAlarmFalse = _boolAlarmFalse.Clone( ret) as Kernel.Alarm.BooleanAlarm;
            return ret;
        }

        #endregion ICloneable Members

        #endregion ISystemDisposable Members
    }
}
