/*
 * Moves this runtime between the standby and active redundancy roles, forwards events to the peer
 * server while active, and arms a five-second check on whether the redundant peer is online.
 * StartRedundancyAlone is registered elsewhere as a handler and unregisters itself after its first
 * run. The redundancy status it sets is what gates OnSetEvent.
 */
using System;
using GrpcService.Services;
using Kernel.Alarm;
using Kernel.Clients;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Messages;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Kernel.Tag;
using System.Timers;
using TagsGroupEditor.Util;
using Timer = System.Timers.Timer;
using static Kernel.Helpers.RedundancyHelper;
using LogLevel = ConfigSuite.ProjectSettings.LogLevel;

namespace SharedRunTimeLibrary
{
    public partial class RunTimeManager
    {
        public void OnStandBy()
        {
            // The license is checked only on the first call; once _alreadyCheckedRedundancyLicense
            // is set at the end, later calls go straight to standby.
            bool needToRestart = _alreadyCheckedRedundancyLicense || CheckRedundancyLicense();
            if (!needToRestart)
                return;

            RedundancyHelper.ServerStatus = StatusOfServer.StandBy;
            RedundancyHelper.SetRedundancyServerStatusAndLog(StatusOfRedundancy.StandBy);
            // Only communication engines keep running in standby; every other engine is stopped.
            foreach (var engine in _engines)
            {
                // verify if is a communication engine
                if (IsCommunicationEngine(engine))
                    continue;

                // stop the other engines
                engine.Stop();
            }

            TagsGroupUtil.PopulateTagsGroupDic();

            CheckAllEnginesStartedAsync();

            // Set only after a successful pass, so a failed license check is retried on the next
            // call.
            _alreadyCheckedRedundancyLicense = true;
        }

        private void OnSetEvent(EventItem eventItem)
        {
            // Events go to the peer only while this server is the running side of a redundant
            // pair.
            if (!ProjectSettingsHandler.IsAppRedundant || RedundancyHelper.ServerStatus != StatusOfServer.Running)
                return;

            var alarm = new AlarmServiceClients(GetOtherServerIP());
            try
            {
                alarm.setEvent(eventItem);
            }
            finally
            {
                // Closed in finally, so the client is released even when setEvent throws.
                alarm.Close();
            }
        }

        public void StartRedundancyAlone()
        {
            RuntimeLogger.Log(LogLevel.MessageSeverity.Debug, RuntimeSource.Redundancy, StringTable.Redundancy_ServerOffline);

            Kernel.Tag.ITag systemTag = TagManager.GetSystemTag("RedundancyActivated");
            if (systemTag != null)
                systemTag.Value.Value = false;

            systemTag = TagManager.GetSystemTag("RedundancyActivatedTime");
            if (systemTag != null)
                systemTag.Value.Value = new DateTime(0);

            // Only a server still flagged as the redundancy server activates its runtime; clearing
            // the flag first keeps the activation from repeating.
            if (IsRedundancyServer)
            {
                IsRedundancyServer = false;

                ActivateRedundancyRuntime();

                string localIp = NetworkHelper.GetRedundancyLocalIp();

                systemTag = TagManager.GetSystemTag("ActiveMachine");
                if (systemTag != null)
                    systemTag.Value.Value = $"{localIp}/{Environment.MachineName}";

                systemTag = TagManager.GetSystemTag("MachineName");
                if (systemTag != null)
                    systemTag.Value.Value = $"{Environment.MachineName}";

                systemTag = TagManager.GetSystemTag("MachineIP");
                if (systemTag != null)
                    systemTag.Value.Value = $"{localIp}";

                systemTag = TagManager.GetSystemTag("ActivatedTime");
                if (systemTag != null)
                    systemTag.Value.Value = DateTime.Now;

                RedundancyHelper.ServerStatus = StatusOfServer.Running;
                RedundancyHelper.SetRedundancyServerStatusAndLog(StatusOfRedundancy.Active);

                RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.Redundancy, "Runtime activated with success.");
            }

            // Unregistering ensures this handler runs once per registration.
            MasterListenerService.UnRegisterStartSecondaryAloneHandler(StartRedundancyAlone);

            // Applied in both branches, so the server ends up Running and Active even when it was
            // not the redundancy server.
            RedundancyHelper.ServerStatus = StatusOfServer.Running;
            RedundancyHelper.SetRedundancyServerStatusAndLog(StatusOfRedundancy.Active);
        }

        private void EnableVerifyRedundancyTime()
        {
            if (ProjectSettingsHandler.CurrentProjectSetting == null || !ProjectSettingsHandler.CurrentProjectSetting.IsAppRedundant)
                return;

            // The timer and its Elapsed handler are created once, so repeated calls never attach
            // duplicate handlers.
            if (m_oVerifyRedundancyTimer == null)
            {
                m_oVerifyRedundancyTimer = new Timer(5000);
                m_oVerifyRedundancyTimer.Elapsed += VerifyRedundancyIsOnline;
            }
            m_oVerifyRedundancyTimer.Enabled = true;

            // starts the timer
            m_oVerifyRedundancyTimer.Start();
        }
    }
}
