/*
 * Boolean alarm contract: an enabled-aware alarm that adds a settable CanPush flag.
 */
using Kernel.Tag;
using System;

namespace Kernel.Alarm
{
    public interface IBooleanAlarm : IAlarm, ICloneable, IDisposable, IAlarmEnabled
    {
        bool CanPush { get; set; }
    }
}
