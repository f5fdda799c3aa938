/*
 * Defines the serialization part of an abstract numeric tag that holds minimum and maximum bounds,
 * engineering units, a set point and a set of alarms, with TagTime and TagFloat registered as
 * ProtoBuf subtypes. Before serialization, every alarm field that is null gets a default instance.
 * After deserialization, Float bounds on an Integer tag are rebuilt as integer properties and a
 * missing enumeration alarm is created. InitLocal then runs, and InitOptional runs at
 * serialization outside runtime and at deserialization in runtime.
 */
using System;
using System.Runtime.Serialization;
using ConfigSuite;
using Kernel.Alarm;
using Kernel.Scheduler;
using Kernel.Structures;

namespace Kernel.Tag
{
    /// <summary>
    /// Числовой тег
    /// </summary>
    [DataContract(Name = "TagNumeric", Namespace = "Kernel.Tag")]
    [ProtoBuf.ProtoInclude(1007, typeof(TagTime))]
    [ProtoBuf.ProtoInclude(1008, typeof(TagFloat))]
    public abstract partial class TagNumeric : AbstractTag, ITagNumeric
    {
        #region Protected fields

        /// <summary>
        /// When the tag type is Integer and the stored bound is Float, Deserialized replaces this
        /// property with a new integer one.
        /// </summary>
        [DataMember(Name = "MinValue", Order = 11)]
        protected TagProperty _minValue;

        [DataMember(Name = "MaxValue", Order = 12)]
        protected TagProperty _maxValue;

        #endregion

        #region Private fields

        [DataMember(Name = "EngUnits", Order = 15)]
        TagProperty _engUnits;

        /// <summary>
        /// Serializing creates a default for this and each other alarm field that is null, so all
        /// alarms are written as objects.
        /// </summary>
        [DataMember(Name = "LimitAlarmLoLo", Order = 16)]
        private LimitAlarm _limitAlarmLoLo;

        [DataMember(Name = "LimitAlarmLo", Order = 32)]
        private LimitAlarm _limitAlarmLo;

        [DataMember(Name = "WatchdogAlarm", Order = 33)]
        private WatchDogAlarm _watchdogAlarm;

        [DataMember(Name = "FreezeAlarm", Order = 34)]
        private FreezeAlarm _freezeAlarm;

        [DataMember(Name = "DeviationAlarm", Order = 35)]
        private DeviationAlarm _deviationAlarm;

        [DataMember(Name = "LimitAlarmHi", Order = 36)]
        private LimitAlarm _limitAlarmHi;

        [DataMember(Name = "LimitAlarmHiHi", Order = 37)]
        private LimitAlarm _limitAlarmHiHi;

        /// <summary>
        /// Without a DataMember attribute this field is not written by the data contract
        /// serializer.
        /// </summary>
        ITagProperty _body;

        [DataMember(Name = "SetPoint", Order = 38)]
        TagProperty _setPoint;

        [DataMember(Name = "EnumerationAlarm", Order = 39)]
        private EnumerationAlarm _enumerationAlarm;

        /// <summary>
        /// Not a data member, so it is not serialized with the tag.
        /// </summary>
        bool _opt;

        #endregion

        #region constructor

        /// <summary>
        /// конструктор
        /// </summary>
        public TagNumeric(bool bInit) : base(bInit)
        {
            // With bInit false, InitLocal is skipped here; the deserialization path calls it from
            // Deserialized once the fields are restored.
            if (!bInit)
                return;

            InitLocal();
        }

        #endregion

        #region serialization

        /// <summary>
        /// Сериализация
        /// </summary>
        protected override void Serializing(StreamingContext context)
        {
            // The Lo and LoLo alarms get false as the second argument, while Hi and HiHi get true.
            if (this._limitAlarmLoLo == null)
                this._limitAlarmLoLo = new LimitAlarm(this, false, AlarmFields.LoLo, false);

            if (this._limitAlarmLo == null)
                this._limitAlarmLo = new LimitAlarm(this, false, AlarmFields.Lo, false);

            if (this._limitAlarmHi == null)
                this._limitAlarmHi = new LimitAlarm(this, true, AlarmFields.Hi, false);

            if (this._limitAlarmHiHi == null)
                this._limitAlarmHiHi = new LimitAlarm(this, true, AlarmFields.HiHi, false);

            if (this._deviationAlarm == null)
                this._deviationAlarm = new DeviationAlarm(this, false);

            if (this._freezeAlarm == null)
                this._freezeAlarm = new FreezeAlarm(this, false);

            if (this._watchdogAlarm == null)
                this._watchdogAlarm = new WatchDogAlarm(this, false);

            if (this._enumerationAlarm == null)
                this._enumerationAlarm = new EnumerationAlarm(this, false);

            // Outside runtime InitOptional runs here, and in runtime it runs in Deserialized.
            if (!ConfigSuite.RuntimeConfiguration.Program.IsRuntime)
                InitOptional(null);
        }

        /// <summary>
        /// Сериализация
        /// </summary>
        protected override void Deserialized(StreamingContext context)
        {
            // The base class restores its state first, so Type below reads the deserialized tag
            // type.
            base.Deserialized(context);

            // min value
            if (Type == EnumTagType.Integer)
            {
                // Example: an Integer tag whose stored minimum is a Float property is rebuilt as
                // an Integer property holding the value cast to int.
                if (this._minValue.Type == EnumTagType.Float)
                {
                    var ivalue = (int)this._minValue.ValueScript;
                    // The old property is disposed before the field is replaced, so the replaced
                    // instance is not left undisposed.
                    this._minValue.Dispose();
                    this._minValue = new TagProperty(this);
                    this._minValue.Init(Type, 0);
                    this._minValue.ValueInt = ivalue;
                }
            }

            // max value
            if (Type == EnumTagType.Integer)
            {
                if (this._maxValue.Type == EnumTagType.Float)
                {
                    var ivalue = (int)this._maxValue.ValueScript;
                    this._maxValue.Dispose();
                    this._maxValue = new TagProperty(this);
                    this._maxValue.Init(Type, 1);
                    this._maxValue.ValueInt = ivalue;
                }
            }

            // Only this alarm is created here if absent; the other alarm fields keep whatever the
            // stream held.
            if (this._enumerationAlarm == null)
                this._enumerationAlarm = new EnumerationAlarm(this, false);

            // Runs after the bounds are converted and the enumeration alarm exists, so it sees the
            // final field values.
            InitLocal();

            if (ConfigSuite.RuntimeConfiguration.Program.IsRuntime)
                InitOptional(null);
        }

        #endregion
    }
}
