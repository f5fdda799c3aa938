/*
 * Runs on each timer tick to poll the peer server's status and decide, from the peer's state and
 * this server's state, whether to exchange project data, push tag values and files, step down or
 * take over as the running server. A Monitor guard makes overlapping ticks skip instead of queue.
 * Shared static flags in RedundancyHelper carry the statuses and pending requests between ticks,
 * and localIps, projectInfo and m_timerSystemTags are instance state shared with the rest of the
 * class. Each tick ends with UpdateRedundancyStatus unless an exception cuts it short.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Tag;
using Kernel.AppClient;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using LogLevel = ConfigSuite.ProjectSettings.LogLevel;

namespace SharedRunTimeLibrary
{
    public partial class RunTimeManager
    {
        #region Redundancy
        /// <summary>
        /// Elapsed handler; a System.Timers.Timer can raise it again while an earlier call is still
        /// running, which is why the lock below is needed.
        /// </summary>
        private void VerifyRedundancyIsOnline(System.Object sender, System.Timers.ElapsedEventArgs e)
        {
            // TryEnter without a timeout returns false at once if another tick holds the lock, so
            // that tick is dropped rather than run twice in parallel.
            if (!Monitor.TryEnter(lockVerifyRedundant))
                return;

            // Any exception ends the tick and is logged, and the lock is still released in finally.
            // A failed exchange is simply retried on the next elapsed event.
            try
            {
                // Captured once so every "RedundancyActivatedTime" write in this tick gets the
                // same timestamp.
                DateTime now = DateTime.Now;
                Kernel.Tag.ITag activeTag;

                // The peer's status is stored in the shared RedundancyHelper.OtherServerStatus,
                // and all branches below read it from there.
                RedundancyHelper.OtherServerStatus = Client.ServerStatus(10000d);
                if (RedundancyHelper.OtherServerStatus == RedundancyHelper.StatusOfServer.Running || RedundancyHelper.OtherServerStatus == RedundancyHelper.StatusOfServer.StandBy)
                {
                    //Need to resend project to client
                    if (RedundancyHelper.RequestRedundancyProject)
                    {
                        // The flag is cleared before the call, so if the call throws, the request
                        // is not repeated on later ticks unless something sets the flag again.
                        RedundancyHelper.RequestRedundancyProject = false;
                        Client.RequestRedundancyProject();
                    }
                    if (RedundancyHelper.NeedToSendRedundancyProject)
                    {
                        // Same pattern as above: a failed send is not retried automatically.
                        RedundancyHelper.NeedToSendRedundancyProject = false;
                        ProjectHelper.SendRedundancyProject();
                    }
                }

                // This is a new if, not an else-if of the block above, so a Running or StandBy
                // peer still falls through to the later else-if branches.
                if (RedundancyHelper.OtherServerStatus == RedundancyHelper.StatusOfServer.Waiting)
                {
                    // These activation tags are written before the master check and written again
                    // after SetMasterServer.
                    activeTag = TagManager.GetSystemTag("RedundancyActivated");
                    if (activeTag != null)
                        activeTag.Value.Value = true;

                    activeTag = TagManager.GetSystemTag("RedundancyActivatedTime");
                    if (activeTag != null)
                        activeTag.Value.Value = now;

                    // Only a server not currently marked as the redundancy server pushes its state
                    // to a waiting peer.
                    if (!RedundancyHelper.IsRedundancyServer)
                    {
                        // An empty Guid key means the peer has no master configured and takes the
                        // else branch that sends the whole project.
                        KeyValuePair<Guid, int> masterInfo = Client.HasMasterConfigured();
                        string ip2 = "";
                        // ip2 holds the address of the configured default main server. Any other
                        // DefaultMainServer value, including "None", leaves it empty and skips the
                        // demotion step further down.
                        if (ConfigSuite.ProjectSettings.ProjectSettingsHandler.CurrentProjectSetting.DefaultMainServer == "Server 1")
                            ip2 = ConfigSuite.ProjectSettings.ProjectSettingsHandler.CurrentProjectSetting.Server1;
                        else if (ConfigSuite.ProjectSettings.ProjectSettingsHandler.CurrentProjectSetting.DefaultMainServer == "Server 2")
                            ip2 = ConfigSuite.ProjectSettings.ProjectSettingsHandler.CurrentProjectSetting.Server2;

                        if (masterInfo.Key.CompareTo(Guid.Empty) != 0)
                        {
                            // The peer's master has the same project ID as ours, so this server
                            // re-registers as master and resynchronizes without resending the
                            // project.
                            if (masterInfo.Key.CompareTo(projectInfo.ProjectID) == 0)
                            {
                                // Int32.Parse throws on a non-numeric RedundancyPort. That
                                // exception is logged by the catch, and nothing is synced for
                                // the whole tick.
                                Client.SetMasterServer(projectInfo, NetworkHelper.GetRedundancyLocalIp(), Int32.Parse(RedundancyHelper.RedundancyPort));

                                activeTag = TagManager.GetSystemTag("RedundancyActivated");
                                if (activeTag != null)
                                    activeTag.Value.Value = true;

                                activeTag = TagManager.GetSystemTag("RedundancyActivatedTime");
                                if (activeTag != null)
                                    activeTag.Value.Value = now;

                                // Tag values and project settings go out before the file
                                // synchronization that follows.
                                SendTagValues();
                                Client.SendProjectSettings();

                                //Get all history files changed/downloaded/updated on the other server
                                Kernel.AppClient.ProprietaryInfo infoFiles = Client.GetProprietaryFilesInfo();
                                // Each file group is synchronized only if the local project has
                                // files of that kind, using the lists the peer reported in
                                // infoFiles.
                                if (ContainsHistoryFiles(projectInfo))
                                {
                                    SyncronizeHistoryFiles(projectInfo, infoFiles.Histories, true);
                                }

                                if (ContainsAlarmsHistoryFiles())
                                {
                                    SyncronizeAlarmHistoryFiles(projectInfo, infoFiles.Alarms, true);
                                }

                                if (ContainsEventsHistoryFiles())
                                {
                                    SyncronizeEventsHistoryFiles(projectInfo, infoFiles.Events, true);
                                }

                                // Recipe files are synchronized unconditionally, even when the
                                // returned list is empty.
                                List<string> recipeFiles = RecipeEditor.Utils.RecipeUtil.GetRecipesFilesToSync();
                                SyncronizeRecipeFiles(projectInfo, recipeFiles, true);

                                // Example: DefaultMainServer is "Server 1" and Server1 is the
                                // other machine's address, so localIps lacks ip2. This server
                                // hands its state over first, then marks itself as the redundancy
                                // server and deactivates.
                                if (ip2 != "")
                                {
                                    if (!localIps.Contains(ip2))
                                    {
                                        RedundancyHelper.IsRedundancyServer = true;
                                        DeactivateRedundancyRuntime();
                                    }
                                }
                            }
                            else
                            {
                                // The peer's master belongs to another project, so this server
                                // stops treating itself as the redundancy server and sets
                                // m_sSuitePath.
                                RedundancyHelper.IsRedundancyServer = false;
                                m_sSuitePath = Paths.AppendInstallPath("Suite.exe");
                            }
                        }
                        else
                        {
                            // The default main address is used as the master address when it
                            // belongs to this machine; otherwise the local redundancy IP is used.
                            string masterIp = localIps.Contains(ip2) ? ip2 : NetworkHelper.GetRedundancyLocalIp();
                            // The project name and the project are sent before SetMasterServer,
                            // which gives the peer the project before it is told who is master.
                            Client.SetProjectName(Paths.ProjectFile);
                            ProjectHelper.SendRedundancyProject();
                            Client.SetMasterServer(projectInfo, masterIp, Int32.Parse(RedundancyHelper.RedundancyPort));
                            SendTagValues();
                            Client.SendProjectSettings();

                            //Get all history files changed/downloaded/updated on the other server
                            Kernel.AppClient.ProprietaryInfo infoFiles = Client.GetProprietaryFilesInfo();
                            if (ContainsHistoryFiles(projectInfo))
                            {
                                SyncronizeHistoryFiles(projectInfo, infoFiles.Histories, true);
                            }

                            if (ContainsAlarmsHistoryFiles())
                            {
                                SyncronizeAlarmHistoryFiles(projectInfo, infoFiles.Alarms, true);
                            }

                            if (ContainsEventsHistoryFiles())
                            {
                                SyncronizeEventsHistoryFiles(projectInfo, infoFiles.Events, true);
                            }

                            List<string> recipeFiles = RecipeEditor.Utils.RecipeUtil.GetRecipesFilesToSync();
                            SyncronizeRecipeFiles(projectInfo, recipeFiles, true);

                            // Same demotion rule as in the matching-project branch above.
                            if (ip2 != "")
                            {
                                if (!localIps.Contains(ip2))
                                {
                                    RedundancyHelper.IsRedundancyServer = true;
                                    DeactivateRedundancyRuntime();
                                }
                            }
                        }
                    }
                }
                else if (RedundancyHelper.OtherServerStatus == RedundancyHelper.StatusOfServer.NotAvailable && RedundancyHelper.ServerStatus == RedundancyHelper.StatusOfServer.StandBy)
                {
                    // Up to three status queries in total, with 500 ms sleeps between them. The
                    // timer thread is blocked, and the lock held, for at least one second before a
                    // takeover.
                    Thread.Sleep(500);
                    RedundancyHelper.OtherServerStatus = Client.ServerStatus(10000d);
                    if (RedundancyHelper.OtherServerStatus == RedundancyHelper.StatusOfServer.NotAvailable)
                    {
                        Thread.Sleep(500);
                        RedundancyHelper.OtherServerStatus = Client.ServerStatus(10000d);
                    }

                    if (RedundancyHelper.OtherServerStatus == RedundancyHelper.StatusOfServer.NotAvailable)
                    {
                        // The warning is logged whether or not this server takes over.
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.System, StringTable.Redundancy_ServerOffline);

                        // Both activation tags are reset; new DateTime(0) is DateTime.MinValue,
                        // zero ticks.
                        activeTag = TagManager.GetSystemTag("RedundancyActivated");
                        if (activeTag != null)
                            activeTag.Value.Value = false;

                        activeTag = TagManager.GetSystemTag("RedundancyActivatedTime");
                        if (activeTag != null)
                            activeTag.Value.Value = new DateTime(0);

                        // Only the redundancy server takes over; a standby server not marked as
                        // redundancy server only resets the tags.
                        if (RedundancyHelper.IsRedundancyServer)
                        {
                            RedundancyHelper.IsRedundancyServer = false;
                            ActivateRedundancyRuntime();

                            // The identity tags record this machine as active, in the form
                            // "ip/machine name" for ActiveMachine.
                            activeTag = TagManager.GetSystemTag("ActiveMachine");
                            string ip = NetworkHelper.GetRedundancyLocalIp();
                            if (activeTag != null)
                                activeTag.Value.Value = string.Format("{0}/{1}", ip, System.Environment.MachineName);

                            activeTag = TagManager.GetSystemTag("MachineName");
                            if (activeTag != null)
                                activeTag.Value.Value = string.Format("{0}", System.Environment.MachineName);

                            activeTag = TagManager.GetSystemTag("MachineIP");
                            if (activeTag != null)
                                activeTag.Value.Value = string.Format("{0}", ip);

                            activeTag = TagManager.GetSystemTag("ActivatedTime");
                            if (activeTag != null)
                                activeTag.Value.Value = DateTime.Now;

                            // The previous timer is disposed first so two timers never both run
                            // timerTagsTime. The new one fires after 500 ms and then every 1000
                            // ms.
                            if (m_timerSystemTags != null)
                                m_timerSystemTags.Dispose();
                            m_timerSystemTags = new System.Threading.Timer(new TimerCallback(timerTagsTime), null, 500, 1000);

                            // The local status is set to Running before the redundancy status is
                            // logged as Active, so later ticks see this server as running.
                            RedundancyHelper.ServerStatus = RedundancyHelper.StatusOfServer.Running;
                            RedundancyHelper.SetRedundancyServerStatusAndLog(RedundancyHelper.StatusOfRedundancy.Active);
                            RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.System, "Runtime activated with success.");
                        }
                    }
                }
                else if (RedundancyHelper.OtherServerStatus == RedundancyHelper.StatusOfServer.Running && RedundancyHelper.ServerStatus == RedundancyHelper.StatusOfServer.Running)
                {
                    // Both servers are running. The server whose own addresses include the
                    // non-default server's configured address deactivates. "None" is treated the
                    // same as "Server 1".
                    bool deactivate = false;
                    if (ConfigSuite.ProjectSettings.ProjectSettingsHandler.CurrentProjectSetting.DefaultMainServer == "Server 1" || ConfigSuite.ProjectSettings.ProjectSettingsHandler.CurrentProjectSetting.DefaultMainServer == "None")
                    {
                        // Reads the machine's addresses fresh here, while the standby branch below
                        // uses the cached localIps.
                        if (NetworkHelper.GetLocalIpAddresses().Contains(ProjectSettingsHandler.CurrentProjectSetting.Server2))
                            deactivate = true;
                    }
                    else if (ConfigSuite.ProjectSettings.ProjectSettingsHandler.CurrentProjectSetting.DefaultMainServer == "Server 2")
                    {
                        if (NetworkHelper.GetLocalIpAddresses().Contains(ProjectSettingsHandler.CurrentProjectSetting.Server1))
                            deactivate = true;
                    }

                    if (deactivate)
                        DeactivateRedundancyRuntime();
                }
                else if (RedundancyHelper.OtherServerStatus == RedundancyHelper.StatusOfServer.StandBy && RedundancyHelper.ServerStatus == RedundancyHelper.StatusOfServer.StandBy)
                {
                    // Both servers are on standby. The redundancy server takes over only when one
                    // of its local addresses is the default main server's address.
                    if (RedundancyHelper.IsRedundancyServer)
                    {
                        bool switchOver = false;
                        if (ConfigSuite.ProjectSettings.ProjectSettingsHandler.CurrentProjectSetting.DefaultMainServer == "Server 1" || ConfigSuite.ProjectSettings.ProjectSettingsHandler.CurrentProjectSetting.DefaultMainServer == "None")
                        {
                            if (localIps.Contains(ProjectSettingsHandler.CurrentProjectSetting.Server1))
                                switchOver = true;
                        }
                        else if (ConfigSuite.ProjectSettings.ProjectSettingsHandler.CurrentProjectSetting.DefaultMainServer == "Server 2")
                        {
                            if (localIps.Contains(ProjectSettingsHandler.CurrentProjectSetting.Server2))
                                switchOver = true;
                        }

                        if (switchOver)
                        {
                            // Logs the switch-over before tags and state change.
                            RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.Redundancy, StringTable.Redundancy_SwitchingOverServer2);

                            activeTag = TagManager.GetSystemTag("RedundancyActivated");
                            if (activeTag != null)
                                activeTag.Value.Value = false;

                            activeTag = TagManager.GetSystemTag("RedundancyActivatedTime");
                            if (activeTag != null)
                                activeTag.Value.Value = new DateTime(0);

                            if (RedundancyHelper.IsRedundancyServer)
                            {
                                RedundancyHelper.IsRedundancyServer = false;
                                // Same activation sequence as the peer-offline branch: identity
                                // tags, a new system-tags timer, then the status change to
                                // Running.
                                ActivateRedundancyRuntime();

                                activeTag = TagManager.GetSystemTag("ActiveMachine");
                                string ip = NetworkHelper.GetRedundancyLocalIp();
                                if (activeTag != null)
                                    activeTag.Value.Value = string.Format("{0}/{1}", ip, System.Environment.MachineName);

                                activeTag = TagManager.GetSystemTag("MachineName");
                                if (activeTag != null)
                                    activeTag.Value.Value = string.Format("{0}", System.Environment.MachineName);

                                activeTag = TagManager.GetSystemTag("MachineIP");
                                if (activeTag != null)
                                    activeTag.Value.Value = string.Format("{0}", ip);

                                activeTag = TagManager.GetSystemTag("ActivatedTime");
                                if (activeTag != null)
                                    activeTag.Value.Value = DateTime.Now;

                                if (m_timerSystemTags != null)
                                    m_timerSystemTags.Dispose();
                                m_timerSystemTags = new System.Threading.Timer(new TimerCallback(timerTagsTime), null, 500, 1000);

                                RedundancyHelper.ServerStatus = RedundancyHelper.StatusOfServer.Running;
                                RedundancyHelper.SetRedundancyServerStatusAndLog(RedundancyHelper.StatusOfRedundancy.Active);
                                RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.System, "Runtime activated with success.");
                            }
                        }
                    }
                }

                // Runs after whichever branch was taken, including when none matched.
                UpdateRedundancyStatus();
            }
            catch (System.Exception ex)
            {
                // The full exception text is logged at Warning level under the Redundancy source.
                RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.Redundancy, ex.ToString());
            }
            finally
            {
                // Released only on the path where TryEnter succeeded, since a failed TryEnter
                // returns before the try block.
                Monitor.Exit(lockVerifyRedundant);
            }
        }
        #endregion
    }
}
