using Kernel.Tag;
using System;

namespace Kernel.Alarm
{
    public interface IValueAlarm : IAlarm, ICloneable, IDisposable
    {
        /// <summary>
        /// Gets the TagProperty value
        /// </summary>
        object Value { get; set; }
    }
}
