/*
 * Keeps a numeric tag's optional alarms in serialized private fields: four limit alarms, a
 * watchdog, a freeze, a deviation and an enumeration alarm. It exposes four of them as read-only
 * properties and copies them all onto a clone in initClone. The ProtoInclude attributes register
 * TagDiscrete and TagFloat as protobuf subtypes under field numbers 1007 and 1008.
 */
using System.Drawing.Design;
using System.Runtime.Serialization;
using ProtoBuf;
using Kernel.Alarm;
using Kernel.Alarm.Message;
using Message;

namespace Kernel.Tag
{
    [ProtoInclude(1007, typeof(TagDiscrete))]
    [ProtoInclude(1008, typeof(TagFloat))]
    public abstract partial class TagNumeric : AbstractTag, Tag.ITagNumeric
    {
        /// <summary>
        /// Each of these properties returns its backing field directly, so it yields null while
        /// that alarm is not set.
        /// </summary>
        public Alarm.IDeviationAlarm DeviationAlarm { get => this.deviationAlarm; }

        public Alarm.IWatchDogAlarm WatchDogAlarm { get => this.watchDogAlarm; }

        public Alarm.IFreezeAlarm FreezeAlarm { get => this.freezeAlarm; }

        public Alarm.IEnumerationAlarm EnumerationAlarm { get => this.enumerationAlarm; }

        #region Аварии

        /// <summary>
        /// A null alarm field means that alarm is absent; initClone skips null fields rather than
        /// creating one.
        /// </summary>
        [DataMember(Name = "LimitAlarmLoLo", Order = 16)]
        private LimitAlarm limitAlarmLoLo = null;

        /// <summary>
        /// Alarm LimitAlarm LO
        /// </summary>
        [DataMember(Name = "LimitAlarmLo", Order = 32)]
private LimitAlarm limitAlarmLo = null;
        /// <summary>
        /// Alarm WatchdogAlarm
        /// </summary>
        [DataMember(Name = "WatchdogAlarm", Order = 33)]
        private WatchDogAlarm watchDogAlarm = null;
        /// <summary>
        /// Alarm FreezeAlarm
        /// </summary>
        [DataMember(Name = "FreezeAlarm", Order = 34)]
        private FreezeAlarm freezeAlarm = null;
        /// <summary>
        /// Alarm DeviationAlarm
        /// </summary>
        [DataMember(Name = "DeviationAlarm", Order = 35)]
        private DeviationAlarm deviationAlarm = null;
        /// <summary>
        /// Alarm LimitAlarm hi
        /// </summary>
        [DataMember(Name = "LimitAlarmHi", Order = 36)]
private LimitAlarm limitAlarmHi = null;
        /// <summary>
        /// Alarm LimitAlarm hihi
        /// </summary>
        [DataMember(Name = "LimitAlarmHiHi", Order = 37)]
        private LimitAlarm limitAlarmHiHi = null;

        /// <summary>
        /// Alarm EnumerationAlarm 
        /// </summary>
        [DataMember(Name = "EnumerationAlarm", Order = 39)]
        private EnumerationAlarm enumerationAlarm = null;

        #endregion  
        /// <summary>
        /// Expects an already created target and fills in its alarms. Each alarm is cloned with ret
        /// as its argument. A null source alarm leaves ret's field as it was. The as casts give
        /// null if Clone returns another type.
        /// </summary>
        public object initClone(TagNumeric ret)
        {
            if (limitAlarmLoLo != null)
                ret.limitAlarmLoLo = limitAlarmLoLo.Clone(ret) as LimitAlarm;
            if (limitAlarmLo != null)
                ret.limitAlarmLo = limitAlarmLo.Clone(ret) as LimitAlarm;
            if (watchDogAlarm != null)
                ret.watchDogAlarm = watchDogAlarm.Clone(ret) as WatchDogAlarm;
            if (freezeAlarm != null)
                ret.freezeAlarm = freezeAlarm.Clone(ret) as FreezeAlarm;
            if (deviationAlarm != null)
                ret.deviationAlarm = deviationAlarm.Clone(ret) as DeviationAlarm;
            if (limitAlarmHi != null)
                ret.limitAlarmHi = limitAlarmHi.Clone(ret) as LimitAlarm;
            if (limitAlarmHiHi != null)
                ret.limitAlarmHiHi = limitAlarmHiHi.Clone(ret) as LimitAlarm;
            if (enumerationAlarm != null)
                ret.enumerationAlarm = enumerationAlarm.Clone(ret) as EnumerationAlarm;
            // Returns the same instance that was passed in, typed as object.
            return ret;
        }
    }
}
