/*
 * Runs one redundancy check per timer tick. It polls the peer server's status into the shared
 * RedundancyHelper state and compares it with this node's own status and flags. Depending on the
 * result, this node does one of three things: it claims the master role and seeds the peer with
 * project, tags, settings and recipes; it takes over as the active runtime; or it deactivates
 * itself so the configured main server wins. UpdateRedundancyStatus runs at the end of each tick
 * that completes without an exception. A non-blocking lock makes sure that at most one tick does
 * this work at a time.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace SharedRunTimeLibrary
{
    public partial class RunTimeManager
    {
        /// <summary>
        /// Matches the System.Timers elapsed signature. The sender and event arguments are not
        /// used, and all inputs come from shared helper state and project settings.
        /// </summary>
        private void VerifyRedundancyIsOnline(object sender, System.Timers.ElapsedEventArgs e)
        {
            // TryEnter does not wait. If a previous tick is still busy with remote calls or
            // sleeps, this tick is dropped rather than queued. The return happens before the try
            // block, so the finally never calls Exit on a lock this thread does not hold.
            if (!Monitor.TryEnter(lockVerifyRedundant))
                return;

            try
            {
                // Captured once at the start of the tick. Both not-initialized paths write this
                // value to RedundancyActivatedTime, so the tag records when the tick began rather
                // than the time after the remote calls.
                DateTime dtStart = DateTime.Now;
                Kernel.Tag.ITag currentTagValue;

                // A single poll with the argument 10000. The result is stored in shared
                // RedundancyHelper state, and every branch below reads that stored value, not a
                // fresh one, except the Stopped branch, which polls again.
                Kernel.Helpers.RedundancyHelper.OtherServerStatus = Client.ServerStatus(10000d);

                // Pending project transfers are only attempted while the peer answers as Online or
                // Standby. Otherwise the flags stay set until a later tick.
                if (Kernel.Helpers.RedundancyHelper.OtherServerStatus == Kernel.Helpers.RedundancyHelper.StatusOfServer.Online || Kernel.Helpers.RedundancyHelper.OtherServerStatus == Kernel.Helpers.RedundancyHelper.StatusOfServer.Standby)
                {
                    if (Kernel.Helpers.RedundancyHelper.RequestRedundancyProject)
                    {
                        // The flag is cleared before the call, so the request is made once even if
                        // the call throws. The exception is logged below and is not retried.
                        Kernel.Helpers.RedundancyHelper.RequestRedundancyProject = false;
                        Client.RequestRedundancyProject();
                    }
                    if (Kernel.Helpers.RedundancyHelper.NeedToSendRedundancyProject)
                    {
                        Kernel.Helpers.RedundancyHelper.NeedToSendRedundancyProject = false;
                        Kernel.Helpers.ProjectHelper.SendRedundancyProject();
                    }
                }

                // The peer is reachable but not yet initialized, so this node marks redundancy as
                // active. A node that is not already the redundancy server then decides, from the
                // peer's master record, whether to claim the master role.
                if (Kernel.Helpers.RedundancyHelper.OtherServerStatus == Kernel.Helpers.RedundancyHelper.StatusOfServer.ServerNotInitialized)
                {
                    currentTagValue = Kernel.Tag.TagManager.GetSystemTag("RedundancyActivated");
                    if (currentTagValue != null)
                    {
                        currentTagValue.Value.Value = true;
                    }

                    currentTagValue = Kernel.Tag.TagManager.GetSystemTag("RedundancyActivatedTime");
                    if (currentTagValue != null)
                    {
                        currentTagValue.Value.Value = dtStart;
                    }

                    if (!Kernel.Helpers.RedundancyHelper.IsRedundancyServer)
                    {
                        // Only the Key of the returned pair, the master project id, is used here.
                        // The int Value is ignored.
                        KeyValuePair<System.Guid, int> masterServerValues = Client.HasMasterConfigured();
                        string ipServerForConnect = "";

                        // Any DefaultMainServer value other than "Server 1" or "Server 2" leaves
                        // this empty. The hand-off checks below then stay false, and this node
                        // remains master after claiming.
                        if (ConfigSuite.ProjectSettings.ProjectSettingsHandler.CurrentProjectSetting.DefaultMainServer == "Server 1")
                            ipServerForConnect = ConfigSuite.ProjectSettings.ProjectSettingsHandler.CurrentProjectSetting.Server1;
                        else if (ConfigSuite.ProjectSettings.ProjectSettingsHandler.CurrentProjectSetting.DefaultMainServer == "Server 2")
                            ipServerForConnect = ConfigSuite.ProjectSettings.ProjectSettingsHandler.CurrentProjectSetting.Server2;

                        Guid masterProjectId = masterServerValues.Key;

                        // An empty master id means no master is registered, so this node registers
                        // itself and pushes its whole state to the peer.
                        if (masterProjectId.CompareTo(Guid.Empty) == 0)
                        {
                            string serverIp;
                            // If the configured main server's IP belongs to this machine, that IP
                            // is advertised. Otherwise the helper's redundancy IP is used.
                            if (localIps.Contains(ipServerForConnect))
                                serverIp = ipServerForConnect;
                            else
                                serverIp = Kernel.Helpers.NetworkHelper.GetRedundancyLocalIp();

                            // On a claim, the project name and project file go out first, then the
                            // master registration, then the tag values, settings, proprietary file
                            // info and recipe files.
                            Client.SetProjectName(Kernel.Helpers.Paths.ProjectFile);
                            Kernel.Helpers.ProjectHelper.SendRedundancyProject();
                            // If RedundancyPort is not a number, int.Parse throws. The catch below
                            // logs it, and the rest of this tick, including
                            // UpdateRedundancyStatus, is skipped.
                            Client.SetMasterServer(projectInfo, serverIp, int.Parse(Kernel.Helpers.RedundancyHelper.RedundancyPort));

                            SendTagValues();
                            Client.SendProjectSettings();
                            Client.GetProprietaryFilesInfo();

                            var recipesFiles = RecipeEditor.Utils.RecipeUtil.GetRecipesFilesToSync();
                            SyncronizeRecipeFiles(projectInfo, recipesFiles, true);

                            // After seeding the peer, this node hands over if the configured main
                            // server is another machine. Example: DefaultMainServer is "Server 2"
                            // and Server2 is not a local IP, so this node becomes the redundancy
                            // server and deactivates its runtime.
                            if (ipServerForConnect != "" && !localIps.Contains(ipServerForConnect))
                            {
                                Kernel.Helpers.RedundancyHelper.IsRedundancyServer = true;
                                DeactivateRedundancyRuntime();
                            }
                        }
                        else if (masterProjectId.CompareTo(projectInfo.ProjectID) == 0)
                        {
                            // The registered master is already this project. The node re-registers
                            // with the helper's redundancy IP, never the configured one, and does
                            // not resend the project name or project file.
                            Client.SetMasterServer(projectInfo, Kernel.Helpers.NetworkHelper.GetRedundancyLocalIp(), int.Parse(Kernel.Helpers.RedundancyHelper.RedundancyPort));

                            currentTagValue = Kernel.Tag.TagManager.GetSystemTag("RedundancyActivated");
                            if (currentTagValue != null)
                            {
                                currentTagValue.Value.Value = true;
                            }

                            currentTagValue = Kernel.Tag.TagManager.GetSystemTag("RedundancyActivatedTime");
                            if (currentTagValue != null)
                            {
                                currentTagValue.Value.Value = dtStart;
                            }

                            SendTagValues();
                            Client.SendProjectSettings();
                            Client.GetProprietaryFilesInfo();

                            var recipesFiles = RecipeEditor.Utils.RecipeUtil.GetRecipesFilesToSync();
                            SyncronizeRecipeFiles(projectInfo, recipesFiles, true);

                            // Same hand-off rule as in the claim path above.
                            if (ipServerForConnect != "" && !localIps.Contains(ipServerForConnect))
                            {
                                Kernel.Helpers.RedundancyHelper.IsRedundancyServer = true;
                                DeactivateRedundancyRuntime();
                            }
                        }
                        else
                        {
                            // A different project holds the master role, so this node clears its
                            // redundancy-server flag and stores the Suite.exe path under the
                            // install folder in m_sSuitePath.
                            Kernel.Helpers.RedundancyHelper.IsRedundancyServer = false;
                            m_sSuitePath = Kernel.Helpers.Paths.AppendInstallPath("Suite.exe");
                        }
                    }
                }
                else if (Kernel.Helpers.RedundancyHelper.OtherServerStatus == Kernel.Helpers.RedundancyHelper.StatusOfServer.Stopped && Kernel.Helpers.RedundancyHelper.ServerStatus == Kernel.Helpers.RedundancyHelper.StatusOfServer.Standby)
                {
                    // The peer reported Stopped while this node is on standby. Failover happens
                    // only if the peer is still Stopped after up to two more polls 500 ms apart.
                    // If the second poll returns something else, the third is skipped and the
                    // check below fails.
                    Thread.Sleep(500);
                    Kernel.Helpers.RedundancyHelper.OtherServerStatus = Client.ServerStatus(10000d);
                    if (Kernel.Helpers.RedundancyHelper.OtherServerStatus == Kernel.Helpers.RedundancyHelper.StatusOfServer.Stopped)
                    {
                        Thread.Sleep(500);
                        Kernel.Helpers.RedundancyHelper.OtherServerStatus = Client.ServerStatus(10000d);
                    }

                    if (Kernel.Helpers.RedundancyHelper.OtherServerStatus == Kernel.Helpers.RedundancyHelper.StatusOfServer.Stopped)
                    {
                        // The peer is confirmed stopped. The activation tags are reset: the flag
                        // to false and the time to new DateTime(0), which equals
                        // DateTime.MinValue.
                        Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Warning, Kernel.Messages.RuntimeSource.Redundancy, ConfigSuite.Internationalization.StringTable.Redundancy_ServerOffline);

                        currentTagValue = Kernel.Tag.TagManager.GetSystemTag("RedundancyActivated");
                        if (currentTagValue != null)
                        {
                            currentTagValue.Value.Value = false;
                        }

                        currentTagValue = Kernel.Tag.TagManager.GetSystemTag("RedundancyActivatedTime");
                        if (currentTagValue != null)
                        {
                            currentTagValue.Value.Value = new DateTime(0);
                        }

                        // Only the redundancy server takes over. Its flag is cleared before
                        // ActivateRedundancyRuntime is called.
                        if (Kernel.Helpers.RedundancyHelper.IsRedundancyServer)
                        {
                            Kernel.Helpers.RedundancyHelper.IsRedundancyServer = false;
                            ActivateRedundancyRuntime();

                            // ActiveMachine is written as "<redundancy IP>/<machine name>".
                            // MachineName and MachineIP receive the two parts separately.
                            currentTagValue = Kernel.Tag.TagManager.GetSystemTag("ActiveMachine");
                            string currentMachineIp = Kernel.Helpers.NetworkHelper.GetRedundancyLocalIp();
                            if (currentTagValue != null)
                            {
                                currentTagValue.Value.Value = $"{currentMachineIp}/{Environment.MachineName}";
                            }

                            currentTagValue = Kernel.Tag.TagManager.GetSystemTag("MachineName");
                            if (currentTagValue != null)
                            {
                                currentTagValue.Value.Value = $"{Environment.MachineName}";
                            }

                            currentTagValue = Kernel.Tag.TagManager.GetSystemTag("MachineIP");
                            if (currentTagValue != null)
                            {
                                currentTagValue.Value.Value = $"{currentMachineIp}";
                            }

                            currentTagValue = Kernel.Tag.TagManager.GetSystemTag("ActivatedTime");
                            if (currentTagValue != null)
                            {
                                currentTagValue.Value.Value = DateTime.Now;
                            }

                            // The old timer is disposed before it is replaced, so only one timer
                            // keeps firing timerTagsTime.
                            if (m_timerSystemTags != null)
                            {
                                m_timerSystemTags.Dispose();
                            }

                            // This System.Threading.Timer first fires after 500 ms and then every
                            // 1000 ms, with null state.
                            m_timerSystemTags = new Timer(timerTagsTime, null, 500, 1000);

                            // The status is set to Online only after activation and the tag
                            // updates. Later ticks branch on this value.
                            Kernel.Helpers.RedundancyHelper.ServerStatus = Kernel.Helpers.RedundancyHelper.StatusOfServer.Online;
                            Kernel.Helpers.RedundancyHelper.SetRedundancyServerStatusAndLog(Kernel.Helpers.RedundancyHelper.StatusOfRedundancy.RuntimeActivated);

                            Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Lvl3, Kernel.Messages.RuntimeSource.Redundancy, "Runtime activated with success.");
                        }
                    }
                }
                else if (Kernel.Helpers.RedundancyHelper.OtherServerStatus == Kernel.Helpers.RedundancyHelper.StatusOfServer.Online && Kernel.Helpers.RedundancyHelper.ServerStatus == Kernel.Helpers.RedundancyHelper.StatusOfServer.Online)
                {
                    // Both nodes report Online. The node that is not the configured main
                    // deactivates, and "None" counts as Server 1 being main. Example:
                    // DefaultMainServer is "None" and Server2 is a local address, so this node
                    // deactivates. Local addresses are read fresh here instead of from localIps.
                    bool deactivate = false;

                    if (ConfigSuite.ProjectSettings.ProjectSettingsHandler.CurrentProjectSetting.DefaultMainServer == "Server 1" || ConfigSuite.ProjectSettings.ProjectSettingsHandler.CurrentProjectSetting.DefaultMainServer == "None")
                    {
                        if (Kernel.Helpers.NetworkHelper.GetLocalIpAddresses().Contains(ConfigSuite.ProjectSettings.ProjectSettingsHandler.CurrentProjectSetting.Server2))
                            deactivate = true;
                    }
                    else if (ConfigSuite.ProjectSettings.ProjectSettingsHandler.CurrentProjectSetting.DefaultMainServer == "Server 2")
                    {
                        if (Kernel.Helpers.NetworkHelper.GetLocalIpAddresses().Contains(ConfigSuite.ProjectSettings.ProjectSettingsHandler.CurrentProjectSetting.Server1))
                            deactivate = true;
                    }

                    // Only the runtime is deactivated here. IsRedundancyServer and ServerStatus
                    // are not changed in this branch.
                    if (deactivate)
                        DeactivateRedundancyRuntime();
                }
                else if (Kernel.Helpers.RedundancyHelper.OtherServerStatus == Kernel.Helpers.RedundancyHelper.StatusOfServer.Standby && Kernel.Helpers.RedundancyHelper.ServerStatus == Kernel.Helpers.RedundancyHelper.StatusOfServer.Standby)
                {
                    // Both nodes report Standby. Only the redundancy server considers taking over,
                    // and only if its cached localIps contains the configured main server's IP:
                    // Server1 for "Server 1" or "None", Server2 for "Server 2".
                    if (Kernel.Helpers.RedundancyHelper.IsRedundancyServer)
                    {
                        bool isMainServer = false;

                        if (ConfigSuite.ProjectSettings.ProjectSettingsHandler.CurrentProjectSetting.DefaultMainServer == "Server 1" || ConfigSuite.ProjectSettings.ProjectSettingsHandler.CurrentProjectSetting.DefaultMainServer == "None")
                        {
                            if (localIps.Contains(ConfigSuite.ProjectSettings.ProjectSettingsHandler.CurrentProjectSetting.Server1))
                                isMainServer = true;
                        }
                        else if (ConfigSuite.ProjectSettings.ProjectSettingsHandler.CurrentProjectSetting.DefaultMainServer == "Server 2")
                        {
                            if (localIps.Contains(ConfigSuite.ProjectSettings.ProjectSettingsHandler.CurrentProjectSetting.Server2))
                                isMainServer = true;
                        }

                        if (isMainServer)
                        {
                            // After the switch-over warning, this runs the same activation steps
                            // as the stopped-peer failover above: reset tags, activate the
                            // runtime, write machine tags, restart the timer, then go Online.
                            Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Warning, Kernel.Messages.RuntimeSource.System, ConfigSuite.Internationalization.StringTable.Redundancy_SwitchingOverServer2);

                            currentTagValue = Kernel.Tag.TagManager.GetSystemTag("RedundancyActivated");
                            if (currentTagValue != null)
                            {
                                currentTagValue.Value.Value = false;
                            }

                            currentTagValue = Kernel.Tag.TagManager.GetSystemTag("RedundancyActivatedTime");
                            if (currentTagValue != null)
                            {
                                currentTagValue.Value.Value = new DateTime(0);
                            }

                            if (Kernel.Helpers.RedundancyHelper.IsRedundancyServer)
                            {
                                Kernel.Helpers.RedundancyHelper.IsRedundancyServer = false;
                                ActivateRedundancyRuntime();

                                currentTagValue = Kernel.Tag.TagManager.GetSystemTag("ActiveMachine");
                                string currentMachineIp = Kernel.Helpers.NetworkHelper.GetRedundancyLocalIp();
                                if (currentTagValue != null)
                                {
                                    currentTagValue.Value.Value = $"{currentMachineIp}/{Environment.MachineName}";
                                }

                                currentTagValue = Kernel.Tag.TagManager.GetSystemTag("MachineName");
                                if (currentTagValue != null)
                                {
                                    currentTagValue.Value.Value = $"{Environment.MachineName}";
                                }

                                currentTagValue = Kernel.Tag.TagManager.GetSystemTag("MachineIP");
                                if (currentTagValue != null)
                                {
                                    currentTagValue.Value.Value = $"{currentMachineIp}";
                                }

                                currentTagValue = Kernel.Tag.TagManager.GetSystemTag("ActivatedTime");
                                if (currentTagValue != null)
                                {
                                    currentTagValue.Value.Value = DateTime.Now;
                                }

                                if (m_timerSystemTags != null)
                                {
                                    m_timerSystemTags.Dispose();
                                }

                                m_timerSystemTags = new Timer(timerTagsTime, null, 500, 1000);

                                Kernel.Helpers.RedundancyHelper.ServerStatus = Kernel.Helpers.RedundancyHelper.StatusOfServer.Online;
                                Kernel.Helpers.RedundancyHelper.SetRedundancyServerStatusAndLog(Kernel.Helpers.RedundancyHelper.StatusOfRedundancy.RuntimeActivated);

                                Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Lvl3, Kernel.Messages.RuntimeSource.Redundancy, "Runtime activated with success.");
                            }
                        }
                    }
                }

                // Runs after every branch, but is skipped if anything above throws. Exceptions are
                // logged and not rethrown so the timer keeps ticking.
                UpdateRedundancyStatus();
            }
            catch (Exception ex)
            {
                // The full exception text is logged at Warning level. This covers failed remote
                // calls, parse errors and errors from the helpers called above.
                Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Warning, Kernel.Messages.RuntimeSource.Redundancy, ex.ToString());
            }
            finally
            {
                // Releases the lock taken by TryEnter, so the next tick can run even after an
                // exception.
                Monitor.Exit(lockVerifyRedundant);
            }
        }
    }
}
