// The delegates of the gRPC services, as the Windows twin of this part declares them (its Services/SupervisorExecutionService.cs);
// only those this part and its callers use.
using System;
using Kernel;
using Kernel.Alarm;
using Kernel.History;
using System.Collections.Generic;

namespace GrpcService.Services
{
    public delegate void ActivateRedundancyHandler();

    public delegate void ActivateRuntimeHandler();

    public delegate void DeactivateRedundancyHandler();

    public delegate void DeactivateRuntimeHandler();

    /// <summary>
    /// Each entry pairs a name with AlarmFields, and a List allows the same name more than once.
    /// </summary>
    public delegate Kernel.Alarm.AlarmHistItem[] GetAlarmHistoryHandlerItems(System.Collections.Generic.List<System.Tuple<string, Kernel.Alarm.AlarmFields>> itemsName, System.DateTime start, System.DateTime end, Kernel.Alarm.AlarmHistFilter alarmHistFilter);

    public delegate Dictionary<string, List<AlarmEngItem>> GetDiscrepantAlarmHandler(List<string> tagNames, DateTime startDate, DateTime endDate);

    /// <summary>
    /// Takes no tag list, unlike the alarm and history variants, so the date range is its only
    /// selector.
    /// </summary>
    public delegate List<EventEngItem> GetDiscrepantEventHandler(DateTime startDate, DateTime endDate);

    public delegate Dictionary<string, List<HistoryItem>> GetDiscrepantHistoryHandler(List<string> tagNames, DateTime startDate, DateTime endDate);

    public delegate Kernel.Alarm.EventItem[] GetEventsHandler(System.DateTime start, System.DateTime end, Kernel.Alarm.AlarmHistFilter eventHistFilter);

    public delegate System.DateTime GetFirstHistoricDateHandler(string tagName);

    // On Linux the history service and engine pass an interval and no bucket count.
    public delegate HistoryItem[] GetHistoryHandler(string tagName, DateTime start, DateTime end, long interval);

    public delegate System.DateTime GetOldestEventHandler();

    /// <summary>
    /// Unlike GetDiscrepantHistoryHandler, this returns one flat array for all requested tags, so
    /// the return type carries no per-tag grouping.
    /// </summary>
    public delegate HistoryItem[] GetTagsHistoryHandler(System.Collections.Generic.List<string> tagsName, DateTime start, DateTime end, long interval);

    public delegate void ProjectSavedHandler();

    public delegate void SetEventHandler(Kernel.Alarm.EventItem eventItem);

    public delegate void StandByHandler();

    public delegate void StartSecondaryAloneHandler();
}
