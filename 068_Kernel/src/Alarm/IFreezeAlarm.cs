/*
 * Freeze alarm contract: a watchdog alarm that adds a dead-band property.
 */
using Kernel.Tag;
using System;

namespace Kernel.Alarm
{
    public interface IFreezeAlarm : IWatchDogAlarm, ITimeCheckedAlarm, IAlarm, ICloneable, IDisposable, IAlarmEnabled
    {
        ITagProperty DeadBand { get; }
    }
}
