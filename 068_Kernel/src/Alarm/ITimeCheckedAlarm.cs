/*
 * Alarm that also exposes a TimeCheck call, separate from Check.
 */
using Kernel.Tag;
using System;

namespace Kernel.Alarm
{
    public interface ITimeCheckedAlarm : IAlarm, ICloneable, IDisposable
    {
        void TimeCheck();
    }
}
