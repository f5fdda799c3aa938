/*
 * Read-only record with order times, priority, message and group, exportable as CSV lines.
 */
using System;

namespace Kernel.Alarm
{
    public interface IOrderedAlarmEvent : IExportToCsv
    {
        DateTime OrderTime { get; }
        DateTime OnlineOrderTime { get; }
        int PriorityInt { get; }
        string MessageString { get; }
        string GroupString { get; }
    }
}
