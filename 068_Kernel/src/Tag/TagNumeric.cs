/*
 * Holds the shared state of numeric tags: min, max and engineering-unit properties, a set point
 * and several alarms, all serialized by data contract and protobuf, with TagInteger and TagFloat
 * as the protobuf subtypes. Before serialization, each alarm field that is still null is filled
 * with a new alarm, so the written form always carries all eight. After deserialization, an
 * integer tag has any float min or max rebuilt as an integer property. The missing enumeration
 * alarm is then restored and InitLocal runs. InitOptional(null) runs on serialization outside
 * runtime and on deserialization inside it.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Kernel.Alarm;
using ConfigSuite.RuntimeConfiguration;
using ProtoBuf;

namespace Kernel.Tag
{
    [DataContract(Name = "TagNumeric", Namespace = "Kernel.Tag")]
    [ProtoInclude(1007, typeof(TagInteger))]
    [ProtoInclude(1008, typeof(TagFloat))]
    public abstract partial class TagNumeric : AbstractTag, ITagNumeric
    {
        #region Constructor

        /// <summary>
        /// InitLocal runs only when bInit is true; deserialized instances reach it through
        /// Deserialized instead.
        /// </summary>
        public TagNumeric(bool bInit)
            : base(bInit)
        {
            if (bInit)
            {
                InitLocal();
            }
        }

        #endregion //Constructor

        #region Alarms

        /// <summary>
        /// Order values fix the position of each field in the contract, so LoLo at 16 comes before
        /// the other alarm fields at 32 to 39.
        /// </summary>
        [DataMember(Name = "LimitAlarmLoLo", Order = 16)]
        private LimitAlarm _limitAlarmLoLo;

        [DataMember(Name = "LimitAlarmLo", Order = 32)]
        private LimitAlarm _limitAlarmLo;

        [DataMember(Name = "WatchdogAlarm", Order = 33)]
        private WatchDogAlarm _watchDogAlarm;

        [DataMember(Name = "FreezeAlarm", Order = 34)]
        private FreezeAlarm _freezeAlarm;

        [DataMember(Name = "DeviationAlarm", Order = 35)]
        private DeviationAlarm _deviationAlarm;

        [DataMember(Name = "LimitAlarmHi", Order = 36)]
        private LimitAlarm _limitAlarmHi;

        [DataMember(Name = "LimitAlarmHiHi", Order = 37)]
        private LimitAlarm _limitAlarmHiHi;

        [DataMember(Name = "SetPoint", Order = 38)]
        private TagProperty _setPoint;

        [DataMember(Name = "EnumerationAlarm", Order = 39)]
        private EnumerationAlarm _enumerationAlarm;

        #endregion //Alarms


        #region Serialization Event

        protected override void Serializing(StreamingContext context)
        {
            // The second constructor argument is false for LoLo and Lo and true for Hi and HiHi.
            if (_limitAlarmLoLo == null)
                _limitAlarmLoLo = new LimitAlarm(this, false, AlarmFields.LoLo, false);

            if (_limitAlarmLo == null)
                _limitAlarmLo = new LimitAlarm(this, false, AlarmFields.Lo, false);

            if(_limitAlarmHi == null)
                _limitAlarmHi = new LimitAlarm(this, true, AlarmFields.Hi, false);
            
            if(_limitAlarmHiHi == null)
                _limitAlarmHiHi = new LimitAlarm(this, true, AlarmFields.HiHi, false);

            if(_deviationAlarm == null)
                _deviationAlarm = new DeviationAlarm(this, false);

            if (_freezeAlarm == null)
                _freezeAlarm = new FreezeAlarm(this, false);

            if (_watchDogAlarm == null)
                _watchDogAlarm = new WatchDogAlarm(this, false);

            if (_enumerationAlarm == null)
                _enumerationAlarm = new EnumerationAlarm(this, false);

            // This runs InitOptional only outside runtime, the reverse of the check in
            // Deserialized.
            if (!Program.IsRuntime)
            {
                InitOptional(null);
            }
        }

        protected override void Deserialized(StreamingContext context)
        {
            base.Deserialized(context);

            // A float-typed min or max on an integer tag is read, cast to int, and written into a
            // fresh integer property.
            if (Type == EnumTagType.Integer)
            {
                if (_minValue.Type == EnumTagType.Float)
                {
                    int nMin = (int)_minValue.ValueScript;
                    // The old property is disposed before its field is replaced.
                    _minValue.Dispose();
                    _minValue = null;
                    _minValue = new TagProperty(this);
                    // Init gets 0 here and 1 for the max property.
                    _minValue.Init(Type, 0);
                    _minValue.ValueInt = nMin;
                }

                if (_maxValue.Type == EnumTagType.Float)
                {
                    int nMax = (int)_maxValue.ValueScript;
                    _maxValue.Dispose();
                    _maxValue = null;
                    _maxValue = new TagProperty(this);
                    _maxValue.Init(Type, 1);
                    _maxValue.ValueInt = nMax;
                }
            }

            // Only the enumeration alarm is recreated here when null; the other alarms are left as
            // read.
            if (_enumerationAlarm == null)
                _enumerationAlarm = new EnumerationAlarm(this, false);

            // InitLocal runs after the min and max conversion, so it sees the integer properties.
            InitLocal();

            if (Program.IsRuntime)
            {
                InitOptional(null);
            }
        }

        #endregion //Serialization Event

        #region Protected Fields

        [DataMember(Name = "MinValue", Order = 11)]
        protected TagProperty _minValue;

        [DataMember(Name = "MaxValue", Order = 12)]
        protected TagProperty _maxValue;

        #endregion //Protected Fields
        #region Private Fields
        [DataMember(Name = "EngUnits", Order = 15)]
        private TagProperty _engUnits;

        private ITagProperty _pursuitMV;

        /// <summary>
        /// Static, so one value is shared by every TagNumeric instance.
        /// </summary>
        private static TagNumeric g_manipulatededValue = null;

        private bool _manipulatedValueFlag = false;

        private bool _disposed;

        ITagProperty _alarmActive = null;

        #endregion //Private Fields
    }
}
