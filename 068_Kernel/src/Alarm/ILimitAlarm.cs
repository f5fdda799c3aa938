/*
 * Limit alarm contract: an enabled-aware alarm with limit and hysteresis tag properties, plus
 * CanPush.
 */
using Kernel.Tag;
using System;

namespace Kernel.Alarm
{
    public interface ILimitAlarm : IAlarm, ICloneable, IDisposable, IAlarmEnabled
    {
        ITagProperty Limit { get; }
        ITagProperty Hysteresis { get; }
        bool CanPush { get; set; }
    }
}
