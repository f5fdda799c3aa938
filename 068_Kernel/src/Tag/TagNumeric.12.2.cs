using System;
using System.Collections.Generic;
using Kernel.Alarm;

namespace Kernel.Tag
{
    /// <summary>
    /// Implementazione della classe che definisce il Tag Analogico.
    /// Classe astratta da cui derivano i tag analogici.
    /// </summary>
    public abstract partial class TagNumeric : AbstractTag, Kernel.Tag.ITagNumeric
    {
        #region Property

        // In questa classe è presente l'implementazione degli allarmi:
        // - Fascia ALL (Limiti ALL) per i tag analogici (si specializzano in Limiti HH LL L H)
        // - Freez
        // - Watchdog
        private bool IsAnyAlarmActive()
        {
            // True if at least one of the eight alarms, null ones counting as inactive, is active,
            // acknowledged or not.
            if (IsAlarmActive(YamluSUcVI) ||
                IsAlarmActive(gkGlldI0nj) ||
                IsAlarmActive(aHVlB8lLoi) ||
                IsAlarmActive(M7alOmMo9M) ||
                IsAlarmActive(XFMl4atGVx) ||
                IsAlarmActive(dUslFjmOPQ) ||
                IsAlarmActive(AHAld1s9kD) ||
                IsAlarmActive(H0ZlVcss5O)
                )
                return true;

            return false;
        }

        /// <summary>
        /// Calcola se su almeno un allarme è presente uno stato di attivazione (senza ack).
        /// </summary>
        public void UpdateAlarmActive()
        {
            // With no active-alarm flag there is nothing to update, for example after Dispose has
            // set it to null.
            if (pwIlXhV5Lo == null)
                return;

            bool alarmActive = this.IsAnyAlarmActive();
            // The flag is written on every call, even when its value does not change.
            pwIlXhV5Lo.Value = alarmActive;
        }

        private bool IsAlarmActive(Alarm.AbstractAlarm alarm)
        {
            if (alarm != null)
            {
                // Only the two active states count; every other state, and a null alarm, gives
                // false.
                if (alarm.AlarmStateEnum == EnumAlarmState.ActiveUnack)
                    return true;
                else if (alarm.AlarmStateEnum == EnumAlarmState.ActiveAck)
                    return true;
            }
            return false;
        }

        #region Allarme Analogici

        /// <summary> Allarme Analogico Freezing, segnala se un valore non cambia </summary>
        public IFreezeAlarm FreezeAlarm { get { return dUslFjmOPQ; } }

        /// <summary> Allarme Watchdog, segnala il blocco comunicazione di un tag </summary>
        public IWatchDogAlarm WatchDogAlarm { get { return XFMl4atGVx; } }

        /// <summary> Allarme di Deviazione Analogico, segnala se un valore è al di fuori di un range </summary>
        public IDeviationAlarm DeviationAlarm { get { return AHAld1s9kD; } }

        /// <summary> Allarme Enumerativo, segnala il cambio stato di un enumeratore </summary>
        public IEnumerationAlarm EnumerationAlarm { get { return H0ZlVcss5O; } }

        #endregion //AlarmProperties

        #endregion //Property

        #region DataMemeberValueList

        /// <summary>
        /// Adds nothing to the base lists; it only forwards both lists unchanged.
        /// </summary>
        public override void feedRetentiveLists(List<ITagProperty> listValue, List<ITagProperty> listParam)
        {
            base.feedRetentiveLists(listValue, listParam);
        }

        #endregion //dataMemberList

        /// <summary>
        /// Only minimum, maximum and engineering units count as configuration parameters; every
        /// other property, including Value, does not. The check compares references, so a clone's
        /// own properties match only on the clone.
        /// </summary>
        protected override bool IsPropParam(ITagProperty prop)
        {
            if (prop == MinValue)
                return true;
            if (prop == MaxValue)
                return true;
            if (prop == EngUnits)
                return true;
            return false;
        }

        #region Metodi astratti e virtuali

        /// <summary>
        /// Metodo di rilascio di un oggetto che ha l'interfaccia IDisposable.
        /// </summary>
        public override void Dispose(bool disposing)
        {
            // Dispose runs once; later calls return here, before base.Dispose, so the base is also
            // released only once.
            if (this.pi3l2m64to)
                return;

            if (disposing)
            {
                // Rimuovo il riferimento dagli allarmi.
                if (Value != null)
                    Value.UnregisterOnChanging(ValueChanging);

                if (_maxValue != null)
                {
                    _maxValue.UnregisterOnChanging(MinMaxValueChanging);
                    _maxValue.Dispose();
                    this._maxValue = null;
                }
                if (_minValue != null)
                {
                    _minValue.UnregisterOnChanging(MinMaxValueChanging);
                    _minValue.Dispose();
                    this._minValue = null;
                }
                if (this.QovlmSKjLm != null)
                {
                    this.QovlmSKjLm.Dispose();
                    this.QovlmSKjLm = null;
                }

                // SetPoint
                if (vABlZy3mVL != null)
                {
                    vABlZy3mVL.Dispose();
                    this.vABlZy3mVL = null;
                }

                // Elimino gli allarmi avanzati.
                if (this.YamluSUcVI != null)
                {
                    this.YamluSUcVI.Dispose();
                    this.YamluSUcVI = null;
                }
                if (this.gkGlldI0nj != null)
                {
                    this.gkGlldI0nj.Dispose();
                    this.gkGlldI0nj = null;
                }
                if (this.aHVlB8lLoi != null)
                {
                    this.aHVlB8lLoi.Dispose();
                    this.aHVlB8lLoi = null;
                }
                if (this.M7alOmMo9M != null)
                {
                    this.M7alOmMo9M.Dispose();
                    this.M7alOmMo9M = null;
                }

                // Elimino gli allarmi.
                if (this.AHAld1s9kD != null)
                {
                    this.AHAld1s9kD.Dispose();
                    this.AHAld1s9kD = null;
                }
                if (this.XFMl4atGVx != null)
                {
                    this.XFMl4atGVx.Dispose();
                    this.XFMl4atGVx = null;
                }
                if (this.dUslFjmOPQ != null)
                {
                    this.dUslFjmOPQ.Dispose();
                    this.dUslFjmOPQ = null;
                }
                if (this.H0ZlVcss5O != null)
                {
                    this.H0ZlVcss5O.Dispose();
                    this.H0ZlVcss5O = null;
                }

                // The active-alarm flag is released last, after every alarm it summarises has been
                // disposed.
                if (this.pwIlXhV5Lo != null)
                {
                    this.pwIlXhV5Lo.UnregisterOnChanging(AlarmActiveChanging);
                    this.pwIlXhV5Lo.Dispose();
                    this.pwIlXhV5Lo = null;
                }
            }

            // Per ultimo richiamo il padre.
            base.Dispose(disposing);

            // The flag is set only after base.Dispose returns, so if the base throws, a later call
            // repeats the release.
            this.pi3l2m64to = true;
        }

        #endregion // Metodi astratti

        #region ICloneable Members

        public override object Clone()
        {
            // base.Clone() must return a TagNumeric: a derived type that returns anything else
            // leaves copy null and the next line throws.
            TagNumeric copy = base.Clone() as TagNumeric;

            // Each property is cloned with the copy as owner, so the clone never shares property
            // instances with the source. These four are cloned without null checks, so Clone after
            // Dispose, which nulls them, throws.
            copy._minValue = _minValue.Clone(copy) as TagProperty;
            copy._maxValue = _maxValue.Clone(copy) as TagProperty;

            copy.QovlmSKjLm = QovlmSKjLm.Clone(copy) as TagProperty;
            copy.vABlZy3mVL = vABlZy3mVL.Clone(copy) as TagProperty;

            // Alarms are optional: a missing one stays missing on the copy instead of being shared
            // with the source.
            if (YamluSUcVI != null)
                copy.YamluSUcVI = YamluSUcVI.Clone(copy) as LimitAlarm;
            if (gkGlldI0nj != null)
                copy.gkGlldI0nj = gkGlldI0nj.Clone(copy) as LimitAlarm;
            if (aHVlB8lLoi != null)
                copy.aHVlB8lLoi = aHVlB8lLoi.Clone(copy) as LimitAlarm;
            if (M7alOmMo9M != null)
                copy.M7alOmMo9M = M7alOmMo9M.Clone(copy) as LimitAlarm;

            if (XFMl4atGVx != null)
                copy.XFMl4atGVx = XFMl4atGVx.Clone(copy) as WatchDogAlarm;
            if (dUslFjmOPQ != null)
                copy.dUslFjmOPQ = dUslFjmOPQ.Clone(copy) as FreezeAlarm;
            if (AHAld1s9kD != null)
                copy.AHAld1s9kD = AHAld1s9kD.Clone(copy) as DeviationAlarm;
            if (this.H0ZlVcss5O != null)
                copy.H0ZlVcss5O = H0ZlVcss5O.Clone(copy) as EnumerationAlarm;

            return copy;
        }

        #endregion//ICloneable
    }
}
