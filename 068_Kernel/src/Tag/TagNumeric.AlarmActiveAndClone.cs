/*
 * Part of the numeric tag class. It keeps a boolean alarm-active property in step with the tag's
 * eight optional alarms: watchdog, freeze, deviation, enumeration, and the four limit alarms. It
 * also exposes four of those alarms read-only and marks MinValue, MaxValue and EngUnits as
 * parametrization properties. Dispose detaches the handlers this tag registered, disposes the
 * properties and alarms it owns, and nulls them. Clone and initClone copy the alarms bound to a
 * new owner tag, and Clone also copies the four core properties.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using Kernel.Tag;
using Kernel.Alarm;
using ProtoBuf;

namespace Kernel.Tag
{
    /// <summary>
    /// definizione di un Tag di tipo Numerico abstract (Float o Int32)
    /// </summary>
    public abstract partial class TagNumeric : AbstractTag, ITagNumeric
    {
        /// <summary>
        /// Walks the alarms in a fixed order: watchdog, freeze, deviation, enumeration, LoLo, Lo,
        /// Hi, HiHi. It stops at the first one that IsAlarmActive accepts and whose state is
        /// ActiveAck or ActiveUnack. IsAlarmActive already returns true only for those two states,
        /// so the result is true as soon as any non-null alarm is active. For example, with the
        /// watchdog null and the freeze alarm in ActiveUnack, the freeze branch sets true and no
        /// later alarm is examined.
        /// </summary>
        private bool HasActiveAlarm()
        {
            // Starts false, so a tag with no alarms, or with every alarm null, reports no active
            // alarm.
            bool hasActiveAlarm = false;

            if (IsAlarmActive(_watchDogAlarm) && _watchDogAlarm.AlarmStateEnum == Alarm.EnumAlarmState.ActiveAck)
            {
                hasActiveAlarm = true;
            }
            else if (IsAlarmActive(_watchDogAlarm) && _watchDogAlarm.AlarmStateEnum == Alarm.EnumAlarmState.ActiveUnack)
            {
                hasActiveAlarm = true;
            }
            // verifica se allarme di freeze è attivo e acked
            else if (IsAlarmActive(_freezeAlarm) && _freezeAlarm.AlarmStateEnum == Alarm.EnumAlarmState.ActiveAck)
            {
                hasActiveAlarm = true;
            }
            // verifica se allarme di freeze è attivo e unacked
            else if (IsAlarmActive(_freezeAlarm) && _freezeAlarm.AlarmStateEnum == Alarm.EnumAlarmState.ActiveUnack)
            {
                hasActiveAlarm = true;
            }
            // verifica se allarme di deviazione è attivo e acked
            else if (IsAlarmActive(_deviationAlarm) && _deviationAlarm.AlarmStateEnum == Alarm.EnumAlarmState.ActiveAck)
            {
                hasActiveAlarm = true;
            }
            // verifica se allarme di deviazione è attivo e unacked
            else if (IsAlarmActive(_deviationAlarm) && _deviationAlarm.AlarmStateEnum == Alarm.EnumAlarmState.ActiveUnack)
            {
                hasActiveAlarm = true;
            }
            // verifica se allarme di enumerazione è attivo e acked
            else if (IsAlarmActive(_enumerationAlarm) && _enumerationAlarm.AlarmStateEnum == Alarm.EnumAlarmState.ActiveAck)
            {
                hasActiveAlarm = true;
            }
            // verifica se allarme di enumerazione è attivo e unacked
            else if (IsAlarmActive(_enumerationAlarm) && _enumerationAlarm.AlarmStateEnum == Alarm.EnumAlarmState.ActiveUnack)
            {
                hasActiveAlarm = true;
            }
            // verifica se allarme BLL è attivo e acked
            else if (IsAlarmActive(_limitAlarmLoLo) && _limitAlarmLoLo.AlarmStateEnum == Alarm.EnumAlarmState.ActiveAck)
            {
                hasActiveAlarm = true;
            }
            // verifica se allarme BLL è attivo e unacked
            else if (IsAlarmActive(_limitAlarmLoLo) && _limitAlarmLoLo.AlarmStateEnum == Alarm.EnumAlarmState.ActiveUnack)
            {
                hasActiveAlarm = true;
            }
            // verifica se allarme BL è attivo e acked
            else if (IsAlarmActive(_limitAlarmLo) && _limitAlarmLo.AlarmStateEnum == Alarm.EnumAlarmState.ActiveAck)
            {
                hasActiveAlarm = true;
            }
            // verifica se allarme BL è attivo e unacked
            else if (IsAlarmActive(_limitAlarmLo) && _limitAlarmLo.AlarmStateEnum == Alarm.EnumAlarmState.ActiveUnack)
            {
                hasActiveAlarm = true;
            }
            // verifica se allarme RL è attivo e acked
            else if (IsAlarmActive(_limitAlarmHi) && _limitAlarmHi.AlarmStateEnum == Alarm.EnumAlarmState.ActiveAck)
            {
                hasActiveAlarm = true;
            }
            // verifica se allarme RL è attivo e unacked
            else if (IsAlarmActive(_limitAlarmHi) && _limitAlarmHi.AlarmStateEnum == Alarm.EnumAlarmState.ActiveUnack)
            {
                hasActiveAlarm = true;
            }
            // verifica se allarme RLL è attivo e acked
            else if (IsAlarmActive(_limitAlarmHiHi) && _limitAlarmHiHi.AlarmStateEnum == Alarm.EnumAlarmState.ActiveAck)
            {
                hasActiveAlarm = true;
            }
            // verifica se allarme RLL è attivo e unacked
            else if (IsAlarmActive(_limitAlarmHiHi) && _limitAlarmHiHi.AlarmStateEnum == Alarm.EnumAlarmState.ActiveUnack)
            {
                hasActiveAlarm = true;
            }

            // False only when every alarm is null or in a state other than ActiveAck or
            // ActiveUnack.
            return hasActiveAlarm;
        }
        /// <summary>
        /// Recomputes the flag from the current alarm states each time it runs and writes it into
        /// the AlarmActive property. If that property is null, for instance after Dispose, the call
        /// does nothing.
        /// </summary>
        public void UpdateAlarmActive()
        {
            if (_alarmActive != null)
            {
                //Guardo se esistono allarmi attivi per valorizzare la proprietà AlarmActive
                bool hasActiveAlarm = HasActiveAlarm();
                _alarmActive.Value = hasActiveAlarm;
            }
        }
        /// <summary>
        /// Null-tolerant test used by HasActiveAlarm. A missing alarm counts as inactive, and any
        /// state besides ActiveUnack or ActiveAck returns false.
        /// </summary>
        private bool IsAlarmActive(AbstractAlarm alarm)
        {
            if (alarm == null)
            {
                return false;
            }
            if (alarm.AlarmStateEnum == Alarm.EnumAlarmState.ActiveUnack)
            {
                return true;
            }
            return alarm.AlarmStateEnum == Alarm.EnumAlarmState.ActiveAck;
        }
        /// <summary>
        /// Returns null when the tag has no deviation alarm or has been disposed. The same holds
        /// for the three getters below.
        /// </summary>
        public IDeviationAlarm DeviationAlarm
        {
            get { return _deviationAlarm; }
        }
        public IWatchDogAlarm WatchDogAlarm
        {
            get { return _watchDogAlarm; }
        }
        public IFreezeAlarm FreezeAlarm
        {
            get { return _freezeAlarm; }
        }
        public IEnumerationAlarm EnumerationAlarm
        {
            get { return _enumerationAlarm; }
        }

        /// <summary>
        /// Copia i valori per i tag retentive
        /// </summary>
        /// <param name="listValue">Lista dei valori retentive</param>
        /// <param name="listParam">Lista dei parametri retentive</param>
        public override void feedRetentiveLists(List<ITagProperty> listValue, List<ITagProperty> listParam)
        {
            // Adds nothing for numeric tags. The base implementation alone decides what goes into
            // the value and parameter lists.
            base.feedRetentiveLists(listValue, listParam);
        }
        /// <summary>
        /// Indica se la proprietà prop è una proprietà di parametrizzazione
        /// </summary>
        protected override bool IsPropParam(ITagProperty prop)
        {
            // Compares by identity against this tag's own property objects. A property of another
            // tag with equal content is not a parameter. SetPoint and Value are not parameters
            // either.
            return  (prop == MinValue) || (prop == MaxValue) || (prop == EngUnits);
        }
        /// <summary>
        /// The _disposed guard makes a second call a no-op. Owned objects are released only when
        /// disposing is true, but base.Dispose runs in both cases.
        /// </summary>
        public override void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    if (Value != null)
                    {
                        // Value is only detached from ValueChanging here. It is neither disposed
                        // nor set to null by this method.
                        Value.UnregisterOnChanging( new PropertyChangingHandler(this.ValueChanging));
                    }
                    if (_maxValue != null)
                    {
                        // The handler is removed before disposal, so the property being torn down
                        // is no longer wired to this tag. Nulling the field afterwards makes the
                        // later null checks treat it as absent.
                        _maxValue.UnregisterOnChanging( new PropertyChangingHandler(this.MinMaxValueChanging));
                        _maxValue.Dispose();
                        _maxValue = null;
                    }
                    if (_minValue != null)
                    {
                        _minValue.UnregisterOnChanging( new PropertyChangingHandler(this.MinMaxValueChanging));
                        _minValue.Dispose();
                        _minValue = null;
                    }
                    if (_engUnits != null)
                    {
                        _engUnits.Dispose();
                        _engUnits = null;
                    }
                    if (_setPoint != null)
                    {
                        _setPoint.Dispose();
                        _setPoint = null;
                    }
                    // Alarms are disposed and nulled one by one. After this, HasActiveAlarm would
                    // see every alarm as null.
                    if (_limitAlarmHi != null)
                    {
                        _limitAlarmHi.Dispose();
                        _limitAlarmHi = null;
                    }
                    if (_limitAlarmHiHi != null)
                    {
                        _limitAlarmHiHi.Dispose();
                        _limitAlarmHiHi = null;
                    }
                    if (_limitAlarmLoLo != null)
                    {
                        _limitAlarmLoLo.Dispose();
                        _limitAlarmLoLo = null;
                    }
                    if (_limitAlarmLo != null)
                    {
                        _limitAlarmLo.Dispose();
                        _limitAlarmLo = null;
                    }
                    if (_deviationAlarm != null)
                    {
                        _deviationAlarm.Dispose();
                        _deviationAlarm = null;
                    }
                    if (_watchDogAlarm != null)
                    {
                        _watchDogAlarm.Dispose();
                        _watchDogAlarm = null;
                    }
                    if (_freezeAlarm != null)
                    {
                        _freezeAlarm.Dispose();
                        _freezeAlarm = null;
                    }
                    if (_enumerationAlarm != null)
                    {
                        _enumerationAlarm.Dispose();
                        _enumerationAlarm = null;
                    }
                    if (_alarmActive != null)
                    {
                        // Once _alarmActive is null, UpdateAlarmActive becomes a no-op for this
                        // instance.
                        _alarmActive.UnregisterOnChanging( new PropertyChangingHandler(this.AlarmActiveChanging));
                        _alarmActive.Dispose();
                        _alarmActive = null;
                    }
                }
                base.Dispose(disposing);
                // Set only after base.Dispose returns, so the guard above blocks any later call.
                _disposed = true;
            }
        }

        public override object Clone()
        {
            // If base.Clone returns something that is not a TagNumeric, the cast yields null and
            // the next line throws NullReferenceException.
            TagNumeric ret = base.Clone() as TagNumeric;
            // Each property is cloned with the new tag as its owner, so the copy belongs to ret
            // rather than to this tag. These four are cloned without null checks, so Clone must
            // not be called after Dispose has nulled them.
            ret._minValue = _minValue.Clone(ret) as TagProperty;
            ret._maxValue = _maxValue.Clone(ret) as TagProperty;
            ret._engUnits = _engUnits.Clone(ret) as TagProperty;
            ret._setPoint = _setPoint.Clone(ret) as TagProperty;

            // Only alarms that exist are cloned. For a null alarm, the copy's field is left as
            // base.Clone set it.
            if (_limitAlarmHi != null)
            {
                ret._limitAlarmHi = _limitAlarmHi.Clone(ret) as LimitAlarm;
            }

            if (_limitAlarmHiHi != null)
            {
                ret._limitAlarmHiHi = _limitAlarmHiHi.Clone(ret) as LimitAlarm;
            }

            if (_limitAlarmLoLo != null)
            {
                ret._limitAlarmLoLo = _limitAlarmLoLo.Clone(ret) as LimitAlarm;
            }

            if (_limitAlarmLo != null)
            {
                ret._limitAlarmLo = _limitAlarmLo.Clone(ret) as LimitAlarm;
            }

            if (_deviationAlarm != null)
            {
                ret._deviationAlarm = _deviationAlarm.Clone(ret) as DeviationAlarm;
            }

            if (_freezeAlarm != null)
            {
                ret._freezeAlarm = _freezeAlarm.Clone(ret) as FreezeAlarm;
            }

            if (_watchDogAlarm != null)
            {
                ret._watchDogAlarm = _watchDogAlarm.Clone(ret) as WatchDogAlarm;
            }

            if (_enumerationAlarm != null)
            {
                ret._enumerationAlarm = _enumerationAlarm.Clone(ret) as EnumerationAlarm;
            }

            // Returned as object to match the overridden signature. Callers cast it back to the
            // concrete tag type.
            return ret;
        }

        /// <summary>
        /// Does the same alarm copying as Clone, but into a tag the caller has already created. It
        /// calls neither base.Clone nor clones MinValue, MaxValue, EngUnits or SetPoint, so ret
        /// must already hold suitable values for those. Clone does not call this method.
        /// </summary>
        public object initClone(TagNumeric ret)
        {
            // Each existing alarm is cloned with ret as owner. For a null alarm, ret's field is
            // left unchanged.
            if (_limitAlarmHi != null)
            {
                ret._limitAlarmHi = _limitAlarmHi.Clone(ret) as LimitAlarm;
            }

            if (_limitAlarmHiHi != null)
            {
                ret._limitAlarmHiHi = _limitAlarmHiHi.Clone(ret) as LimitAlarm;
            }

            if (_limitAlarmLoLo != null)
            {
                ret._limitAlarmLoLo = _limitAlarmLoLo.Clone(ret) as LimitAlarm;
            }

            if (_limitAlarmLo != null)
            {
                ret._limitAlarmLo = _limitAlarmLo.Clone(ret) as LimitAlarm;
            }

            if (_deviationAlarm != null)
            {
                ret._deviationAlarm = _deviationAlarm.Clone(ret) as DeviationAlarm;
            }

            if (_freezeAlarm != null)
            {
                ret._freezeAlarm = _freezeAlarm.Clone(ret) as FreezeAlarm;
            }

            if (_watchDogAlarm != null)
            {
                ret._watchDogAlarm = _watchDogAlarm.Clone(ret) as WatchDogAlarm;
            }

            if (_enumerationAlarm != null)
            {
                ret._enumerationAlarm = _enumerationAlarm.Clone(ret) as EnumerationAlarm;
            }

            // Returns the same instance that was passed in, now carrying the cloned alarms.
            return ret;
        }
    }
}
