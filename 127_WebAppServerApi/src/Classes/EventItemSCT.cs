using System;

namespace ServiceCommonTypes.Alarm
{
    /// <summary>
    /// An alarm event as the service layer hands it on (time, priority, message, group), the form
    /// WebApiServer accepts beside Kernel.Alarm.EventItem when an event is set. Written from its callers
    /// (WebApiServer.SetEventAlarmEventItemSCT), in the namespace they import.
    /// </summary>
    public class EventItemSCT
    {
        public DateTime OrderTime { get; set; }

        public int Priority { get; set; }

        public string Message { get; set; }

        public string Group { get; set; }
    }
}
