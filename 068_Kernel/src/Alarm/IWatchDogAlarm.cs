using Kernel.Tag;
using System;

namespace Kernel.Alarm
{
    public interface IWatchDogAlarm : ITimeCheckedAlarm, IAlarm, ICloneable, IDisposable, IAlarmEnabled
    {
        /// <summary>
        ///  Gets the time property
        /// </summary>
        ITagProperty Time { get; }
        /// <summary>
        /// The watchdog's own CanPush. IFreezeAlarm inherits it from here.
        /// </summary>
        bool CanPush { get; set; }
    }
}
