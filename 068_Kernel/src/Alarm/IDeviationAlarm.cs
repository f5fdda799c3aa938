using Kernel.Tag;
using System;

namespace Kernel.Alarm
{
    /// <summary>
    /// Also time-checked, so TimeCheck is a second entry point beside Check.
    /// </summary>
    public interface IDeviationAlarm : ITimeCheckedAlarm, IAlarm, ICloneable, IDisposable, IAlarmEnabled
    {
        /// <summary>
        /// Gets the variance property
        /// </summary>
        ITagProperty Variance { get; }

        /// <summary>
        /// Gets the time to level up property
        /// </summary>
        ITagProperty TimeToLevelUp { get; }

        /// <summary>
        /// Held as a tag property, like Variance and TimeToLevelUp.
        /// </summary>
        ITagProperty PropLastValidValue { get; }

        bool CanPush { get; set; }
    }
}
