/*
 * Enumeration alarm contract: an enabled-aware alarm with a CanPush flag and a name.
 */
using Kernel.Tag;
using System;

namespace Kernel.Alarm
{
    public interface IEnumerationAlarm : IAlarm, ICloneable, IDisposable, IAlarmEnabled
    {
        bool CanPush { get; set; }

        /// <summary>
        /// Gets the name property
        /// </summary>
        ITagProperty Name { get; }

        /// <summary>
        /// Settable string counterpart of the Name tag property.
        /// </summary>
        string NameString { get; set; }
    }
}
