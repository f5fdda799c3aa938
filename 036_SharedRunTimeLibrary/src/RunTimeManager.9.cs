/*
 * Switches this runtime between the active and standby roles of a redundant pair, and serves a
 * peer's requests for history, alarm and event data recorded in a time window.
 * ActivateRedundancyRuntime and DeactivateRedundancyRuntime are exact inverses: each unregisters
 * itself from MasterListenerService and registers the other, so the next signal always takes the
 * opposite transition. While standby, the three GetDiscrepant handlers are registered; while
 * active, settings and dynamic-tag change handlers are hooked instead. The GetDiscrepant methods
 * read engine records and copy them into new items keyed by tag or document name.
 */
using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Net.Sockets;

using ConfigSuite.ProjectSettings;
using ConfigSuite.Project;

using AlarmsEditor;
using AlarmsEditor.Util;


using Kernel.Tag;
using Kernel.Engine;
using Kernel.History;
using Kernel.Alarm;
using Kernel.Driver;
using Kernel.Variable;
using Kernel.Executable;
using Kernel.RuleBasedSystem;
using Kernel.Helpers;
using Kernel.ProjectInfo;
using Kernel.Licensing;
using Kernel.Recipe;
using Kernel.Report;
using Kernel.Events;
using Kernel.Tunneling;
using Kernel.Functions;
using Kernel.Opc.UA;
using Kernel.Opc.DaClient;

using LicenseControl;

using GrpcService.Services;

namespace SharedRunTimeLibrary
{
    public partial class RunTimeManager
    {

        #region MasterSide

        /// <summary>
        /// Runs when the listener signals activation. It also removes the discrepancy handlers, so
        /// this node stops answering those requests while active.
        /// </summary>
        private void ActivateRedundancyRuntime()
        {
            MasterListenerService.UnregisterOnActivateRuntime(ActivateRedundancyRuntime);
            MasterListenerService.RegisterOnDeactivateRuntime(DeactivateRedundancyRuntime);

            MasterListenerService.UnregisterOnGetDiscrepantHistory(GetDiscrepantHistory);
            MasterListenerService.UnregisterOnGetDiscrepantAlarm(GetDiscrepantAlarm);
            MasterListenerService.UnregisterOnGetDiscrepantEvent(GetDiscrepantEvent);

            // Hooks the settings and dynamic-tag events to their Redundant handlers.
            // DeactivateRedundancyRuntime unhooks the same four, so the two lists must be changed
            // together.
            ProjectSettingsHandler.RegisterSendToRedundant(ProjectSetting_SendToRedundant);
            TagManager.RegisterAddDynamicTagToRedundantEvent(AddDynamicTagRedundant);
            TagManager.RegisterClearDynamicTagToRedundantEvent(ClearDynamicTagRedundant);
            TagManager.RegisterRemoveDynamicTagToRedundantEvent(RemoveDynamicTagRedundant);

            // Records this machine's address as master and takes the project info held for the
            // master. Both statuses are set to Updating before FailoverApplicationStartup is
            // called, so they are already in place when it runs.
            RedundancyHelper.MasterInfo.MasterIP = GetLocalIP();
            projectInfo = RedundancyHelper.MasterInfo.ProjInfo;
            RedundancyHelper.ServerStatus = RedundancyHelper.StatusOfServer.Updating;
            RedundancyHelper.SetRedundancyServerStatusAndLog(RedundancyHelper.StatusOfRedundancy.Updating);
            FailoverApplicationStartup();
        }
        #endregion

        #region Slave Side

        /// <summary>
        /// Communication engines are stopped first. Then every callback that activation added is
        /// removed, and every one it removed is added back.
        /// </summary>
        private void DeactivateRedundancyRuntime()
        {
            foreach (var s in _engines)
            {
                // Only engines for which IsCommunicationEngine is true are stopped; the rest of
                // _engines keep running.
                if (IsCommunicationEngine(s))
                {
                    s.Stop();
                }
            }
            MasterListenerService.RegisterOnActivateRuntime(ActivateRedundancyRuntime);
            MasterListenerService.UnregisterOnDeactivateRuntime(DeactivateRedundancyRuntime);
            MasterListenerService.RegisterOnGetDiscrepantHistory(GetDiscrepantHistory);
            MasterListenerService.RegisterOnGetDiscrepantAlarm(GetDiscrepantAlarm);
            MasterListenerService.RegisterOnGetDiscrepantEvent(GetDiscrepantEvent);
            ProjectSettingsHandler.UnregisterSendToRedundant(ProjectSetting_SendToRedundant);
            TagManager.UnregisterAddDynamicTagToRedundantEvent(AddDynamicTagRedundant);
            TagManager.UnregisterClearDynamicTagToRedundantEvent(ClearDynamicTagRedundant);
            TagManager.UnregisterRemoveDynamicTagToRedundantEvent(RemoveDynamicTagRedundant);
            // The master address now points at the other server, and this node is flagged as the
            // redundancy server in Standby.
            RedundancyHelper.MasterInfo.MasterIP = GetOtherServerIP();
            RedundancyHelper.IsRedundancyServer = true;
            RedundancyHelper.ServerStatus = RedundancyHelper.StatusOfServer.Standby;
            RedundancyHelper.SetRedundancyServerStatusAndLog(RedundancyHelper.StatusOfRedundancy.Standby);
            // Each system tag is written only if GetSystemTag finds it, so a project lacking
            // either tag still deactivates without error.
            var redundancyActivated = TagManager.GetSystemTag("RedundancyActivated");
            if (redundancyActivated != null)
                redundancyActivated.Value.Value = true;
            var redundanctActivatedTime = TagManager.GetSystemTag("RedundancyActivatedTime");
            if (redundanctActivatedTime != null)
                redundanctActivatedTime.Value.Value = DateTime.Now;
            // Resetting the flag means the next code that reads it treats the redundancy licence
            // as not yet checked.
            _alreadyCheckedRedundancyLicense = false;
        }

        #endregion


        /// <summary>
        /// This method serves the redundant application just after the redundant application has been launched
        /// The redundant application asks if tags have modified history and get updatesss
        /// </summary>
        public Dictionary<string, List<Kernel.History.HistoryItem>> GetDiscrepantHistory(List<string> tagNames, DateTime startDate, DateTime endDate)
        {
            // Holds one list per tag returned by the history engine. If the engine returns
            // nothing, an empty dictionary is returned, not null.
            Dictionary<string, List<Kernel.History.HistoryItem>> _valueToReturn = new();//for each tag we create a new item
            var _tagMatchH = _historyEngine.getHistoryData(tagNames, startDate, endDate);

            if (_tagMatchH.Count > 0)
            {                
                foreach (var _pair in _tagMatchH)
                {                   
                    var _histList = new List<Kernel.History.HistoryItem>();

                    foreach (var item in _pair.Value)
                    {
                        // Each engine record is copied field by field into a new HistoryItem, with
                        // the timestamp taken from the record's TimeFormatted value.
                        HistoryItem _engItemTemp = new();
                        _engItemTemp.Value = item.Value;
                        _engItemTemp.Quality = item.Quality;
                        _engItemTemp.Timestamp = item.TimeFormatted;

                        _histList.Add(_engItemTemp);
                    }
                    _valueToReturn.Add(_pair.Key, _histList);
                }

                


            }

            return _valueToReturn;
        }


        /// <summary>
        /// This method asks from master application if alarm tags in alarm documents have been modified within held duration in history alarm of master 
        /// </summary>
        public Dictionary<string, List<Kernel.Alarm.AlarmEngItem>> GetDiscrepantAlarm(List<string> docNames, DateTime startDate, DateTime endDate)
        {

            // Maps each requested document name to the historical alarms read for it between
            // startDate and endDate.
            Dictionary<string, List<Kernel.Alarm.AlarmEngItem>> _alarmDictionary = new Dictionary<string, List<Kernel.Alarm.AlarmEngItem>>();

            foreach (var document in docNames)//document we get the docname
            {
                // If no document is found under this name, _tagFields stays empty. The file is
                // still read below, so the name still gets an entry in the result.
                ADocument _adoc = Util.AlarmsUtil.GetAlarmDocument(document);
                Dictionary<string, List<Kernel.Alarm.AlarmFields>> _tagFields = new Dictionary<string, List<Kernel.Alarm.AlarmFields>>();



                if (_adoc != null)
                {
                    foreach (var alarmItem in _adoc.Alarms)
                    {
                        if (alarmItem.Tag != null)
                        {
                            // Keys are upper-cased, so alarms on the same tag, whatever its
                            // casing, share one list of fields.
                            List<Kernel.Alarm.AlarmFields> EnumAfFields;
                            if (!_tagFields.TryGetValue(alarmItem.Tag.ToUpper(), out EnumAfFields))
                            {
                                EnumAfFields = new List<Kernel.Alarm.AlarmFields>();
                                _tagFields.Add(alarmItem.Tag.ToUpper(), EnumAfFields);//here we add pair of a tag name(key), EnumAlFields(value) to the dictionary
                            }


                            // The nine field checks run in a fixed order, and each alarm on a tag
                            // appends its own checked fields. A field set on two alarms therefore
                            // appears twice: alarms on Tank1 and tank1, both with RISING, give key
                            // TANK1 with [RISING, RISING].
                            if (Kernel.Alarm.AlarmUtils.IsChecked(alarmItem.Fields, Kernel.Alarm.AlarmFields.RISING))
                                EnumAfFields.Add(Kernel.Alarm.AlarmFields.RISING);

                            if (Kernel.Alarm.AlarmUtils.IsChecked(alarmItem.Fields, Kernel.Alarm.AlarmFields.FALLING))
                                EnumAfFields.Add(Kernel.Alarm.AlarmFields.FALLING);

                            if (Kernel.Alarm.AlarmUtils.IsChecked(alarmItem.Fields, Kernel.Alarm.AlarmFields.HIGH_HIGH))
                                EnumAfFields.Add(Kernel.Alarm.AlarmFields.HIGH_HIGH);

                            if (Kernel.Alarm.AlarmUtils.IsChecked(alarmItem.Fields, Kernel.Alarm.AlarmFields.HIGH))
                                EnumAfFields.Add(Kernel.Alarm.AlarmFields.HIGH);

                            if (Kernel.Alarm.AlarmUtils.IsChecked(alarmItem.Fields, Kernel.Alarm.AlarmFields.DEADBAND_FACTOR))
                                EnumAfFields.Add(Kernel.Alarm.AlarmFields.DEADBAND_FACTOR);

                            if (Kernel.Alarm.AlarmUtils.IsChecked(alarmItem.Fields, Kernel.Alarm.AlarmFields.DELAY_FACTOR))
                                EnumAfFields.Add(Kernel.Alarm.AlarmFields.DELAY_FACTOR);

                            if (Kernel.Alarm.AlarmUtils.IsChecked(alarmItem.Fields, Kernel.Alarm.AlarmFields.COUNT_PRIORITY))
                                EnumAfFields.Add(Kernel.Alarm.AlarmFields.COUNT_PRIORITY);

                            if (Kernel.Alarm.AlarmUtils.IsChecked(alarmItem.Fields, Kernel.Alarm.AlarmFields.DEVIATION_VALUE))
                                EnumAfFields.Add(Kernel.Alarm.AlarmFields.DEVIATION_VALUE);

                            if (Kernel.Alarm.AlarmUtils.IsChecked(alarmItem.Fields, Kernel.Alarm.AlarmFields.DISTURBANCE))
                                EnumAfFields.Add(Kernel.Alarm.AlarmFields.DISTURBANCE);

                        }
                    }
                }
                // getAlarmDataFromFile fills this list in place; the method builds its result only
                // from what that call adds.
                var _histAlarms = new List<AlarmHistItem>();//out param -we need alarmsHistItem, (file,_Tagname,_starndEnd,_histAlarms)

                _alarmEngine.getAlarmDataFromFile(document, _tagFields, startDate, endDate, _histAlarms, null);


                var _alarmList = new List<Kernel.Alarm.AlarmEngItem>();

                foreach (var alarms in _histAlarms)
                {
                    Kernel.Alarm.AlarmEngItem _newAlarm = new(alarms);
                    _alarmList.Add(_newAlarm);//here we add those extracted alarms to alarm list
                }

                // A name repeated in docNames is read again, and its alarms are appended to the
                // existing entry. For example, docNames [A, A] yields one key A holding both
                // reads.
                if (!_alarmDictionary.ContainsKey(document))
                {
                    _alarmDictionary.Add(document, _alarmList);//here we add a pair of <document name(document Key), corresponding alarm list(AlarmNewItem)>
                }
                else
                {
                    _alarmDictionary[document].AddRange(_alarmList); //Suppose: For a particular key in our list, if there are corresponding multiple list of values, then using we get the corresponding List of Values, and multiple values can be added
                }

            }
            return _alarmDictionary;
        }

        /// <summary>
        /// Returns each event the alarm engine reports between the two dates, wrapped in a new
        /// EventEngItem, with null passed as the last argument. An empty engine result gives an
        /// empty list.
        /// </summary>
        public List<EventEngItem> GetDiscrepantEvent(DateTime startDate, DateTime endDate)
        {
            List<EventEngItem> _eventsList = new();
            var _getData = _alarmEngine.GetEvents(startDate, endDate, null);//get events from alarm engine  start,end,_filterByDoc
            foreach (EventItem item in _getData)
            {
                EventEngItem _newEvent = new(item);//have to create a new event
                _eventsList.Add(_newEvent);
            }
            return _eventsList;
        }


    }
}
