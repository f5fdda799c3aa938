/*
 * Switches this runtime between the active and standby roles of a redundant pair, and answers the
 * partner's requests for the history, alarms and events it missed. ActivateRedundancyRuntime and
 * DeactivateRedundancyRuntime each unregister their own master-listener callback and register the
 * other one, so the two calls alternate. Activation hooks project-setting and dynamic-tag
 * notifications so they are forwarded to the partner, then runs the failover startup. Deactivation
 * unhooks those notifications, stops the engines that are not communication engines and updates
 * the redundancy system tags. The three GetDiscrepant methods read the local history and alarm
 * engines over a time range and convert the records into the types returned to the caller.
 */
using System;
using System.Collections.Generic;
using Kernel;
using Kernel.Alarm;
using Kernel.Engine;
using Kernel.History;
using Kernel.Tag;
using HistoryEngine;
using AlarmsEngine;


namespace SharedRunTimeLibrary
{
    public partial class RunTimeManager
    {
        /// <summary>
        /// ServerStatus goes from Waiting to Switching to Running around
        /// FailoverApplicationStartup, so it reads Switching for the whole startup. If that call
        /// throws, the status stays Switching.
        /// </summary>
        private void ActivateRedundancyRuntime()
        {
            // Removing this handler first means this method is not called again by the listener
            // until deactivation registers it back.
            GrpcService.Services.MasterListenerService.UnregisterOnActivateRuntime(ActivateRedundancyRuntime);

            // The partner can request missed history, alarms and events while this runtime is active,
            // and after deactivation, when the master that took its role back asks for them.
            GrpcService.Services.MasterListenerService.RegisterOnDeactivateRuntime(DeactivateRedundancyRuntime);
            GrpcService.Services.MasterListenerService.RegisterOnGetDiscrepantHistory(GetDiscrepantHistory);
            GrpcService.Services.MasterListenerService.RegisterOnGetDiscrepantAlarm(GetDiscrepantAlarm);
            GrpcService.Services.MasterListenerService.RegisterOnGetDiscrepantEvent(GetDiscrepantEvent);
            // Setting changes and dynamic tag add, clear and remove events are forwarded to the
            // partner only while this runtime is active. Deactivation unregisters these same four
            // handlers.
            ConfigSuite.ProjectSettings.ProjectSettingsHandler.RegisterSendToRedundant(ProjectSetting_SendToRedundant);
            TagManager.RegisterAddDynamicTagToRedundantEvent(AddDynamicTagRedundant);
            TagManager.RegisterClearDynamicTagToRedundantEvent(ClearDynamicTagRedundant);
            TagManager.RegisterRemoveDynamicTagToRedundantEvent(RemoveDynamicTagRedundant);

            // While active, this runtime's own address is published as the master IP. Deactivation
            // puts the other server's address back.
            Kernel.Helpers.RedundancyHelper.MasterInfo.MasterIP = GetLocalIP();
            projectInfo = Kernel.Helpers.RedundancyHelper.MasterInfo.ProjInfo;
            Kernel.Helpers.RedundancyHelper.ServerStatus = Kernel.Helpers.RedundancyHelper.StatusOfServer.Waiting;

            //  esegui avvio applicazione standby
            Kernel.Helpers.RedundancyHelper.SetRedundancyServerStatusAndLog(Kernel.Helpers.RedundancyHelper.StatusOfRedundancy.StandBy);
            Kernel.Helpers.RedundancyHelper.ServerStatus = Kernel.Helpers.RedundancyHelper.StatusOfServer.Switching;
            FailoverApplicationStartup();
            Kernel.Helpers.RedundancyHelper.ServerStatus = Kernel.Helpers.RedundancyHelper.StatusOfServer.Running;
        }

        private void DeactivateRedundancyRuntime()
        {
            // This mirrors activation: it drops its own handler and re-arms
            // ActivateRedundancyRuntime, so the next activate request can bring this runtime up
            // again.
            GrpcService.Services.MasterListenerService.UnregisterOnDeactivateRuntime(DeactivateRedundancyRuntime);
          
            GrpcService.Services.MasterListenerService.RegisterOnActivateRuntime(ActivateRedundancyRuntime);
            GrpcService.Services.MasterListenerService.RegisterOnGetDiscrepantHistory(GetDiscrepantHistory);
            GrpcService.Services.MasterListenerService.RegisterOnGetDiscrepantAlarm(GetDiscrepantAlarm);
            GrpcService.Services.MasterListenerService.RegisterOnGetDiscrepantEvent(GetDiscrepantEvent);
            // Forwarding of settings and dynamic tags stops here, because this runtime no longer
            // holds the master role.
            ConfigSuite.ProjectSettings.ProjectSettingsHandler.UnregisterSendToRedundant(ProjectSetting_SendToRedundant);
            TagManager.UnregisterAddDynamicTagToRedundantEvent(AddDynamicTagRedundant);
            TagManager.UnregisterClearDynamicTagToRedundantEvent(ClearDynamicTagRedundant);
            TagManager.UnregisterRemoveDynamicTagToRedundantEvent(RemoveDynamicTagRedundant);

            Kernel.Helpers.RedundancyHelper.MasterInfo.MasterIP = GetOtherServerIP();
            // Only deactivation sets this flag; activation leaves it as it is.
            Kernel.Helpers.RedundancyHelper.IsRedundancyServer = true;
            Kernel.Helpers.RedundancyHelper.ServerStatus = Kernel.Helpers.RedundancyHelper.StatusOfServer.Switching;

            // When _engines is null, no engine is stopped. Otherwise each engine that
            // IsCommunicationEngine rejects is stopped in list order.
            if (_engines != null)
            {
                foreach (IEngine engine in _engines)
                {
                    // Don't Shutdown protocol and communication
                    if (IsCommunicationEngine(engine))
                        continue;
                    engine.Stop();                    
                }
            }
            // System tags are looked up by name and either one may be missing, in which case it is
            // skipped. When present, RedundancyActivated becomes false and RedundancyActivatedTime
            // records the local time of this switch.
            ITag redundancyActivatedTag = TagManager.GetSystemTag("RedundancyActivated");
            if (redundancyActivatedTag != null)
                redundancyActivatedTag.Value.Value = false;

            ITag TimeStampRedundancyActivatedTag = TagManager.GetSystemTag("RedundancyActivatedTime");
            if (TimeStampRedundancyActivatedTag != null)
                TimeStampRedundancyActivatedTag.Value.Value = DateTime.Now;

            _alreadyCheckedRedundancyLicense = false;

            // StandBy is set only after the engines are stopped and the tags are updated.
            Kernel.Helpers.RedundancyHelper.ServerStatus = Kernel.Helpers.RedundancyHelper.StatusOfServer.StandBy;
        }


        /// <summary>
        /// Reads all requested tags for the range in one call to the history engine. It copies each
        /// record's value, quality and formatted time into a HistoryItem, keeping the order the
        /// engine returned. Tags the engine returns no entry for are absent from the result.
        /// </summary>
        public Dictionary<string, List<HistoryItem>> GetDiscrepantHistory(List<string> tagNames, DateTime startDate, DateTime endDate)
        {
            Dictionary<string, List<HistoryItem>> result = new Dictionary<string, List<HistoryItem>>();

            Dictionary<string, IEnumerable<HistoryEngItem>> discResults = _historyEngine.getHistoryData(tagNames, startDate, endDate);

            foreach (KeyValuePair<string, IEnumerable<HistoryEngItem>> item in discResults)
            {
                List<HistoryItem> discTagHist = new List<HistoryItem>();
                foreach (HistoryEngItem histItem in item.Value)
                {
                    HistoryItem historyItem = new HistoryItem();
                    historyItem.Value = histItem.Value;
                    historyItem.Quality = histItem.Quality;
                    historyItem.Timestamp = histItem.TimeFormatted;
                    discTagHist.Add(historyItem);
                }
                // Keys come from the engine's dictionary, so they are unique and Add cannot meet a
                // duplicate.
                result.Add(item.Key, discTagHist);
            }
            return result;
        }

        /// <summary>
        /// For each document name, this builds a map from upper-cased tag to the alarm levels
        /// checked on that tag's alarms. It then asks the alarm engine for that document's recorded
        /// alarms in the range and wraps each record in an AlarmEngItem.
        /// </summary>
        public Dictionary<string, List<AlarmEngItem>> GetDiscrepantAlarm(List<string> docNames, DateTime startDate, DateTime endDate)
        {
            Dictionary<string, List<AlarmEngItem>> result = new Dictionary<string, List<AlarmEngItem>>();
            foreach (string docName in docNames)
            {
                AlarmsEditor.ADocument doc = AlarmsEditor.Util.AlarmsUtil.GetAlarmDocument(docName);
                Dictionary<string, List<Kernel.Alarm.AlarmFields>> currentTags = new Dictionary<string, List<Kernel.Alarm.AlarmFields>>();
                // A document that cannot be found leaves the map empty. The engine is still
                // queried with that empty map, and the name still gets an entry in the result.
                if (doc != null)
                {
                    // Each tag key in that document has its own list of fields.
                    foreach (var item in doc.Alarms)
                    {
                        // Alarms with no tag add nothing to the map.
                        if (item.Tag != null)
                        {
                            // Tags are keyed in upper case, so alarms whose tags differ only
                            // in case share one list of fields.
                            List<Kernel.Alarm.AlarmFields> selectedFields;
                            if (!currentTags.TryGetValue(item.Tag.ToUpper(), out selectedFields))
                            {
                                selectedFields = new List<Kernel.Alarm.AlarmFields>();
                                currentTags.Add(item.Tag.ToUpper(), selectedFields);
                            }
                            // The checks run in a fixed order, LoLo through False, so an alarm
                            // with Hi and LoLo checked adds LoLo and then Hi. Two alarms on the
                            // same tag append to one list, so a level checked on both appears in
                            // it twice.
                            if (Kernel.Alarm.AlarmUtils.IsChecked(item.Fields, Kernel.Alarm.AlarmFields.LoLo))
                                selectedFields.Add(Kernel.Alarm.AlarmFields.LoLo);
                            if (Kernel.Alarm.AlarmUtils.IsChecked(item.Fields, Kernel.Alarm.AlarmFields.Lo))
                                selectedFields.Add(Kernel.Alarm.AlarmFields.Lo);
                            if (Kernel.Alarm.AlarmUtils.IsChecked(item.Fields, Kernel.Alarm.AlarmFields.Hi))
                                selectedFields.Add(Kernel.Alarm.AlarmFields.Hi);
                            if (Kernel.Alarm.AlarmUtils.IsChecked(item.Fields, Kernel.Alarm.AlarmFields.HiHi))
                                selectedFields.Add(Kernel.Alarm.AlarmFields.HiHi);
                            if (Kernel.Alarm.AlarmUtils.IsChecked(item.Fields, Kernel.Alarm.AlarmFields.Deviation))
                                selectedFields.Add(Kernel.Alarm.AlarmFields.Deviation);
                            if (Kernel.Alarm.AlarmUtils.IsChecked(item.Fields, Kernel.Alarm.AlarmFields.Freeze))
                                selectedFields.Add(Kernel.Alarm.AlarmFields.Freeze);
                            if (Kernel.Alarm.AlarmUtils.IsChecked(item.Fields, Kernel.Alarm.AlarmFields.WatchDog))
                                selectedFields.Add(Kernel.Alarm.AlarmFields.WatchDog);
                            if (Kernel.Alarm.AlarmUtils.IsChecked(item.Fields, Kernel.Alarm.AlarmFields.True))
                                selectedFields.Add(Kernel.Alarm.AlarmFields.True);
                            if (Kernel.Alarm.AlarmUtils.IsChecked(item.Fields, Kernel.Alarm.AlarmFields.False))
                                selectedFields.Add(Kernel.Alarm.AlarmFields.False);
                        }
                    }
                }


                List<Kernel.Alarm.AlarmHistItem> rec = new List<Kernel.Alarm.AlarmHistItem>();
                // The engine fills rec in place; the last argument is passed as null.
                _alarmEngine.getAlarmDataFromFile(docName, currentTags, startDate, endDate, rec, null);
                List<AlarmEngItem> alarms = new List<AlarmEngItem>();
                foreach (Kernel.Alarm.AlarmHistItem rec1 in rec)
                {
                    AlarmEngItem item = new AlarmEngItem(rec1);
                    alarms.Add(item);
                }

                // A name listed twice in docNames is processed twice. Its second batch is appended
                // to the first list, so those records appear twice under that key.
                if (!result.ContainsKey(docName))
                {
                    result.Add(docName, alarms);
                }
                else
                {
                    result[docName].AddRange(alarms);
                }
            }

            return result;
        }

        /// <summary>
        /// Reads every event in the range from the alarm engine, passing null as the third
        /// argument. Each event is wrapped in an EventEngItem in the order returned, and an empty
        /// range gives an empty list.
        /// </summary>
        public List<EventEngItem> GetDiscrepantEvent(DateTime startDate, DateTime endDate)
        {
            List<Kernel.Alarm.EventEngItem> result = new List<Kernel.Alarm.EventEngItem>();
            IEnumerable<Kernel.Alarm.EventItem> evts = _alarmEngine.GetEvents(startDate, endDate,null);

            foreach (Kernel.Alarm.EventItem rec in evts)
            {
                EventEngItem evt = new EventEngItem(rec);
                result.Add(evt);
            }
            return result;
        }
    }
}
