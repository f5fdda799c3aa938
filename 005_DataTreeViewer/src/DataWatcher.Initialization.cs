/*
 * Connects the data watcher to the tag manager and can switch its remote address to a standby
 * address. Initialization blocks the calling thread and retries tag manager setup every second
 * until a probe tag resolves. It then shows the engineering login only when the project settings
 * report engineering access. Standby resolution moves StandByIP into IP and clears it, so each
 * standby address is tried once.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using Kernel.Tag;
using ConfigSuite.ProjectSettings;
using ServiceCommonTypes;
using System.Runtime.CompilerServices;
using System.Threading;
using Kernel.Security;
using Kernel.Helpers;
using Kernel.Messages;
using Editors.Controls;

namespace DataTreeViewer
{
    public partial class DataWatcher : UserControl, IEventHandler
    {
        /// <summary>
        /// Clears IsResolvingStandBy whatever the outcome, so a skipped or failed attempt does not
        /// leave the flag set.
        /// </summary>
        private bool CompleteStandByResolve()
        {
            bool resolved = ResolveStandByIp();
            IsResolvingStandBy = false;
            return resolved;
        }

        private bool ResolveStandByIp()
        {
            if (string.IsNullOrEmpty(StandByIP))
            {
                return false;
            }

            IP = StandByIP;
            // Clearing the standby address makes a second call return false at the empty check
            // instead of retrying the same address.
            StandByIP = string.Empty;
            Thread.Sleep(500);
            RefreshRemoteAddress(null);

            if (!IsConnectedRemote)
            {
                return false;
            }

            IsResolvingStandBy = false;
            return true;
        }

        /// <summary>
        /// Returns true without a dialog when engineering access is off. Otherwise a null or false
        /// dialog result yields false.
        /// </summary>
        private bool RequestEngineeringAccess()
        {
            if (!ProjectSettingsHandler.HasEngineeringAccess)
            {
                return true;
            }

            bool? loginResult = new EngineeringLogin().ShowDialog();
            return loginResult.HasValue && loginResult.Value;
        }

        /// <summary>
        /// The state parameter gives this method the TimerCallback shape. Waiting for finalizers is
        /// skipped under unit tests, but the collection always runs.
        /// </summary>
        private void ForceMemoryCleanup(object state)
        {
            if (!ProjectSettingsHandler.IsUnitTest)
            {
                GC.WaitForPendingFinalizers();
            }
            GC.Collect();
        }

        private void InitializeDataWatcher()
        {
            // Guards against re-entry. The finally block resets IsStarted, so a later call can
            // initialize again.
            if (IsStarted)
            {
                return;
            }

            WasInterrupted = true;
            isReconnecting = true;
            IsLoading = true;
            IsStarted = true;

            try
            {
                tree.IsEnabled = false;

                ITagProperty tagProperty = null;
                ViewerTagManager.StopRemote(true);
                PermissionHandler.IsInitializingTagManager = true;

                // The loop has no retry limit and exits only when the probe tag resolves.
                // Exceptions are logged and retried, so an unreachable manager holds this thread
                // here.
                while (tagProperty == null)
                {
                    try
                    {
                        Thread.Sleep(1000);
                        CloseClients();
                        ViewerTagManager.Init(default(TagEventType));
                        tagProperty = ViewerTagManager.GetTagProperty("second;0", false);
                    }
                    catch (Exception ex)
                    {
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.DataWatcher, "Cannot initialize Data Watcher -- ", ex);
                    }
                }

                PermissionHandler.IsInitializingTagManager = false;

                if (RequestEngineeringAccess())
                {
                    ApplyConnectionState(IsConnectedRemote);
                    base.IsEnabled = true;
                    RefreshTagTree();
                }
                else
                {
                    // When the login is refused, the rows are still refreshed but the control
                    // stays disabled.
                    RefreshTagRows();
                    base.IsEnabled = false;
                }

                tree.IsEnabled = true;
                bLoadAllTags.IsEnabled = true;
                UpdateConnection(true, IsConnectedRemote);
                cbShowHideSystemTags.IsEnabled = true;
            }
            catch (Exception ex)
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.DataWatcher, "Cannot initialize Data Watcher -- ", ex);
            }
            finally
            {
                IsLoading = false;
                IsStarted = false;
            }
        }
    }
}
