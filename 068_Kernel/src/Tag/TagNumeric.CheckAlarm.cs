namespace Kernel.Tag
{
    /// <summary>
    /// Class derived from AbstractTag grouping common attributes for all commun Tag Property
    /// </summary>
    public abstract partial class TagNumeric : AbstractTag, Kernel.Tag.ITagNumeric
    {
    /// <summary>
    ///     Inicia o controle de alarmes
    /// </summary>
    /// <param name="prop">Propriedade da tag em questão</param>
    public override void CheckAlarm(ITagProperty prop)
    {
        // Each alarm block returns once its property matches, so one change recalculates at most
        // one alarm, checked in this order: LoLo, Lo, watchdog, freeze, deviation, Hi, HiHi,
        // enumeration. A property matched by none of them falls through to the base handling.
        if (_limitAlarmLoLo is not null)
            if (prop == _limitAlarmLoLo.Limit || prop == _limitAlarmLoLo.IsEnabled)
            {
                // The alarm's limits are refreshed before the enabled test, so the new setting is
                // kept whether the alarm is enabled or not.
                _limitAlarmLoLo.updateLimits();
                if (_limitAlarmLoLo.IsEnabled.ValueBool)
                {
                    _limitAlarmLoLo.Check();
                }
                else if (_limitAlarmLoLo.LastAlarmState is not null)
                {
                    // Disabled alarm: the stored state is flipped between LL and L, based on the
                    // last state. Any last state other than LL, L included, gives LL.
                    if (_limitAlarmLoLo.LastAlarmState.ValueInt == (int)Alarm.EnumAlarmState.ReturnedUnack)
                    {
                        _limitAlarmLoLo.AlarmState.ValueInt = (int)Alarm.EnumAlarmState.ActiveAck;
                    }
                    else
                    {
                        // Only LL is compared here, so a last state outside LL and L is also
                        // turned into LL.
                        _limitAlarmLoLo.AlarmState.ValueInt = (int)Alarm.EnumAlarmState.ReturnedUnack;
                    }
                }

                return;
            }

        if (_limitAlarmLo is not null)
            if (prop == _limitAlarmLo.Limit || prop == _limitAlarmLo.IsEnabled)
            {
                _limitAlarmLo.updateLimits();
                if (_limitAlarmLo.IsEnabled.ValueBool)
                {
                    _limitAlarmLo.Check();
                }
                else if (_limitAlarmLo.LastAlarmState is not null)
                {
                    if (_limitAlarmLo.LastAlarmState.ValueInt == (int)Alarm.EnumAlarmState.ReturnedUnack)
                    {
                        _limitAlarmLo.AlarmState.ValueInt = (int)Alarm.EnumAlarmState.ActiveAck;
                    }
                    else
                    {
                        _limitAlarmLo.AlarmState.ValueInt = (int)Alarm.EnumAlarmState.ReturnedUnack;
                    }
                }

                return;
            }

        if (_watchDogAlarm is not null)
            if (prop == _watchDogAlarm.Time || prop == _watchDogAlarm.IsEnabled)
            {
                // Watchdog settings are refreshed from its Time before the enabled test.
                _watchDogAlarm.updateWatchDog();
                if (_watchDogAlarm.IsEnabled.ValueBool)
                {
                    _watchDogAlarm.Check();
                }
                else if (_watchDogAlarm.LastAlarmState is not null)
                {
                    // Same LL/L toggle as the limit alarms, using the watchdog's own state values.
                    if (_watchDogAlarm.LastAlarmState.ValueInt == (int)Alarm.EnumAlarmState.ReturnedUnack)
                    {
                        _watchDogAlarm.AlarmState.ValueInt = (int)Alarm.EnumAlarmState.ActiveAck;
                    }
                    else
                    {
                        _watchDogAlarm.AlarmState.ValueInt = (int)Alarm.EnumAlarmState.ReturnedUnack;
                    }
                }

                return;
            }

        if (_freezeAlarm is not null)
            if (prop == _freezeAlarm.DeadBand || prop == _freezeAlarm.Time || prop == _freezeAlarm.IsEnabled)
            {
                // Freeze depends on both DeadBand and Time, so a change to either one refreshes
                // and re-checks it.
                _freezeAlarm.updateFreeze();
                if (_freezeAlarm.IsEnabled.ValueBool)
                {
                    _freezeAlarm.Check();
                }
                else if (_freezeAlarm.LastAlarmState is not null)
                {
                    if (_freezeAlarm.LastAlarmState.ValueInt == (int)Alarm.EnumAlarmState.ReturnedUnack)
                    {
                        _freezeAlarm.AlarmState.ValueInt = (int)Alarm.EnumAlarmState.ActiveAck;
                    }
                    else
                    {
                        _freezeAlarm.AlarmState.ValueInt = (int)Alarm.EnumAlarmState.ReturnedUnack;
                    }
                }

                return;
            }

        if (_deviationAlarm is not null)
            if (prop == _deviationAlarm.Variance || prop == _deviationAlarm.TimeToLevelUp || prop == _deviationAlarm.IsEnabled)
            {
                // Deviation reacts to Variance and TimeToLevelUp as well as its switch.
                _deviationAlarm.updateDeviation();
                if (_deviationAlarm.IsEnabled.ValueBool)
                {
                    _deviationAlarm.Check();
                }
                else if (_deviationAlarm.LastAlarmState is not null)
                {
                    if (_deviationAlarm.LastAlarmState.ValueInt == (int)Alarm.EnumAlarmState.ReturnedUnack)
                    {
                        _deviationAlarm.AlarmState.ValueInt = (int)Alarm.EnumAlarmState.ActiveAck;
                    }
                    else
                    {
                        _deviationAlarm.AlarmState.ValueInt = (int)Alarm.EnumAlarmState.ReturnedUnack;
                    }
                }

                return;
            }

        if (_limitAlarmHi is not null)
            if (prop == _limitAlarmHi.Limit || prop == _limitAlarmHi.IsEnabled)
            {
                // Hi and HiHi are handled after deviation, but each responds only to its own Limit
                // and IsEnabled. Moving blocks around only matters if two alarms share a property.
                _limitAlarmHi.updateLimits();
                if (_limitAlarmHi.IsEnabled.ValueBool)
                {
                    _limitAlarmHi.Check();
                }
                else if (_limitAlarmHi.LastAlarmState is not null)
                {
                    if (_limitAlarmHi.LastAlarmState.ValueInt == (int)Alarm.EnumAlarmState.ReturnedUnack)
                    {
                        _limitAlarmHi.AlarmState.ValueInt = (int)Alarm.EnumAlarmState.ActiveAck;
                    }
                    else
                    {
                        _limitAlarmHi.AlarmState.ValueInt = (int)Alarm.EnumAlarmState.ReturnedUnack;
                    }
                }

                return;
            }

        if (_limitAlarmHiHi is not null)
            if (prop == _limitAlarmHiHi.Limit || prop == _limitAlarmHiHi.IsEnabled)
            {
                _limitAlarmHiHi.updateLimits();
                if (_limitAlarmHiHi.IsEnabled.ValueBool)
                {
                    _limitAlarmHiHi.Check();
                }
                else if (_limitAlarmHiHi.LastAlarmState is not null)
                {
                    if (_limitAlarmHiHi.LastAlarmState.ValueInt == (int)Alarm.EnumAlarmState.ReturnedUnack)
                    {
                        _limitAlarmHiHi.AlarmState.ValueInt = (int)Alarm.EnumAlarmState.ActiveAck;
                    }
                    else
                    {
                        _limitAlarmHiHi.AlarmState.ValueInt = (int)Alarm.EnumAlarmState.ReturnedUnack;
                    }
                }

                return;
            }

        if (_enumerationAlarm is not null)
            if (prop == _enumerationAlarm.Name || prop == _enumerationAlarm.IsEnabled)
            {
                // The enumeration alarm recalculates when its Name changes, not on a limit.
                _enumerationAlarm.UpdateEnumeration();
                if (_enumerationAlarm.IsEnabled.ValueBool)
                {
                    _enumerationAlarm.Check();
                }
                else if (_enumerationAlarm.LastAlarmState is not null)
                {
                    if (_enumerationAlarm.LastAlarmState.ValueInt == (int)Alarm.EnumAlarmState.ReturnedUnack)
                    {
                        _enumerationAlarm.AlarmState.ValueInt = (int)Alarm.EnumAlarmState.ActiveAck;
                    }
                    else
                    {
                        _enumerationAlarm.AlarmState.ValueInt = (int)Alarm.EnumAlarmState.ReturnedUnack;
                    }
                }

                return;
            }

        // Reached only when the property belongs to none of the alarms, or when every alarm is
        // null.
        base.CheckAlarm(prop);
    }
    }
}
