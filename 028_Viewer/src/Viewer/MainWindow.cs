/*
 * Connects the viewer to the runtime in stages. An optional splash screen reports progress. A
 * connection check and a connect attempt gate everything else. After that the tag manager,
 * graphics engines, logging, timers and language handlers are set up in that order. Between stages
 * the optional rtProcess is checked through IsProcessRunning, so setup stops quietly and closes
 * the splash once that process has exited. The splash field is shared by the helper methods, which
 * all accept a null splash, so Connect works with or without one. Any exception shows its message
 * on the splash for three seconds and is logged, not rethrown.
 */
using ConfigSuite;
using ConfigSuite.Configuration;
using ConfigSuite.Internationalization;
using ConfigSuite.RuntimeConfiguration;
using Editors.Controls;
using GraphicsEngine;
using Kernel;
using Kernel.AppClient;
using Kernel.Clients;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.ProjectInfo;
using Kernel.Security;
using Kernel.Tag;
using Viewer.Splash;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using WPFHelpers.Dialogs;
using Kernel.Messages;
using ConfigSuite.ProjectSettings;

namespace Viewer
{
    public partial class MainWindow : Window, INotifyPropertyChanged
    {
        #region Methods
        #region Public
        /// <summary>
        /// Connects to the Runtime.
        /// </summary>
        public void Connect(bool showSplash = false, Process rtProcess = null)
        {
            try
            {
                // When no splash is requested, any splash left open by an earlier call is closed,
                // so the progress updates below do nothing.
                if (showSplash)
                {
                    splash = new SplashHelper();
                    splash.Start(StringTable.Viewer_Splash_InitConnection);
                }
                else
                {
                    CloseSplash();
                }

                SmartViewPorts.GrpcServerPort = Port;

                UpdateSplashDescription(StringTable.Viewer_Splash_TryConnecting);

                Exception connectionError = TagsClientEngine.CanConnectError();
                // A failed check only stops the connect when RedundancyHelper returns no
                // redundancy info. With such info, the code goes on to ConnectToRuntime despite
                // the error.
                if (connectionError != null && string.IsNullOrEmpty(RedundancyHelper.GetRedundancyInfo()))
                {
                    UpdateSplashDescription(StringTable.Viewer_Splash_ErrorOnConnection);
                    CloseSplash();

                    // If no process named "RunTime" exists, the failure ends here with no dump
                    // file and no message box.
                    if (Process.GetProcessesByName("RunTime").Length == 0)
                    {
                        return;
                    }

                    Logger.LogDumpFile(connectionError, "TagsClientEngine.CanConnect");

                    string message = connectionError.Message;
                    // Long messages are shortened for the message box. If the text contains ",
                    // DebugException=\"", everything from that marker on is cut. Otherwise the
                    // first 275 characters are kept. For example, a 400-character message without
                    // the marker shows its first 275 characters followed by "[...]".
                    if (message.Length > 275)
                    {
                        if (message.Contains(", DebugException=\""))
                        {
                            message = message.Substring(0, message.IndexOf(", DebugException=\"")) + "[...]";
                        }
                        else
                        {
                            message = message.Substring(0, 275) + "[...]";
                        }
                    }

                    CustomMessageBox.Show(string.Format(StringTable.Viewer_FailedConnectionError, message));
                    return;
                }

                if (!ConnectToRuntime())
                {
                    UpdateSplashDescription(StringTable.Viewer_FailedConnection);
                    CloseSplash();
                    return;
                }

                UpdateSplashDescription(StringTable.Viewer_Splash_RuntimeConnected);

                #region DataDictionary
                // Connection settings are saved only after a successful connect, and only while
                // rtProcess is still running.
                if (SaveConfiguration)
                {
                    if (!IsProcessRunning(rtProcess))
                    {
                        return;
                    }

                    UpdateSplashDescription(StringTable.Viewer_Splash_SaveIpPort);
                    SaveConnectionSettings();
                }
                #endregion

                UpdateCursor(true);

                LicenseInfo.LicenseSerialNumber = HelpersServiceClients.GetLicenseSerialNumber();
                ConfigSuite.RuntimeConfiguration.Program.AbortAllGraphicsThreads = false;

                if (!IsProcessRunning(rtProcess))
                {
                    return;
                }

                EnsureProjectFiles();

                // RunMatchingEngine and StopMatchingEngine are hooked to the static engine events
                // before any engine is run below.
                AbstractEngine.StartEngine += new StartEngineDelegate(RunMatchingEngine);
                AbstractEngine.StopEngine += new StopEngineDelegate(StopMatchingEngine);

                #region Tag manager config
                ConfigSuite.RuntimeConfiguration.Program.IsRuntime = true;
                ConfigSuite.RuntimeConfiguration.Program.IsRemote = true;
                TagManager.CreateDummyTag();

                // The flag is set only while ViewerTagManager.Init runs and is cleared after Init
                // returns, before the security state is read.
                PermissionHandler.IsInitializingTagManager = true;

                UpdateSplashDescription(StringTable.Viewer_Splash_InitTagManager);

                if (!IsProcessRunning(rtProcess))
                {
                    return;
                }

                ViewerTagManager.Init(TagEventType.Asynchronous);

                PermissionHandler.IsInitializingTagManager = false;
                PermissionHandler.IsSecurityOff(true);
                #endregion

                // If the viewer count check fails, a warning is shown and Disconnect(true) undoes
                // the connection just made.
                if (!ViewerTagManager.CheckNumberOfViewers())
                {
                    CustomMessageBox.Show(StringTable.Runtime_license_error_viewers, StringTable.Error, MessageBoxButton.OK, MessageBoxImage.Warning);
                    Disconnect(true);
                    return;
                }

                TagPickerFeeder.Instance.AddTagsToTagsPickerFeeder(TagManager.Managers, null, null);
                Editors.Controls.TagPicker.CanCreateNewTag += DenyNewTagCreation;

                #region initilization
                // Graphics processing is held paused while the new GEngine is created and the
                // engines are started, and it resumes at Unpause.
                AbstractEngine.Pause("Graphics");

                UpdateSplashDescription(StringTable.Viewer_Splash_InitGraphicsEngine);

                if (!IsProcessRunning(rtProcess))
                {
                    return;
                }

                m_graphicsEngine = new GEngine();

                // The engines list persists across calls. It is created when first needed, the new
                // GEngine is appended, and every engine in the list is then run threaded.
                if (engines == null)
                {
                    engines = new List<IEngine>();
                }
                engines.Add(m_graphicsEngine);

                foreach (IEngine engine in engines)
                {
                    engine.Run(EngType.Threaded);
                }

                AbstractEngine.Unpause();
                #endregion

                #region logger
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Info, RuntimeSource.Viewer, string.Format(StringTable.RemoteViewer_Connected, NetworkHelper.LocalMachineName, NetworkHelper.LocalIPAddress, Port));

                HelpersServiceClients.CheckProjectSettingsChanged();

                //Our initial check is to make sure the Logger Service is online. This is important during sync moves for URSes where the Viewer doesn't have time to connect, 
                //and wouldn't get the logger info from the logger service. This startup check catches that.
                LoggerServiceClientHelper.CheckLoggerInfoChanged();
                #endregion

                BuildGraphicsMenu(true);

                UpdateCursor(false);

                Thread.Sleep(1000);

                // IsBusy takes the tag manager's connection state after a one-second wait.
                IsBusy = ViewerTagManager.IsConnected;

                // Any keep-alive timer is disposed once connected. The pending-disconnection poll
                // timer is created only if none exists; it fires immediately and then every 1000
                // ms.
                if (keepAliveTimer != null)
                {
                    keepAliveTimer.Dispose();
                    keepAliveTimer = null;
                }

                if (PollTimer == null)
                {
                    PollTimer = new Timer(new TimerCallback(timerCheckingPendingDisconnection_Elapsed), null, 0, 1000);
                }

                GEngine.UpdateEditDoActionComponents();

                GEngine.UpdateReadOnlyObjects();

                RegisterLanguageHandlers(true);

                StartBackgroundTask();

                if (!IsProcessRunning(rtProcess))
                {
                    return;
                }

                // Process windows are pre-cached only if rtProcess is still alive, and the splash
                // is closed as the final step.
                PreCacheProcessWindows(rtProcess);

                CloseSplash();
            }
            catch (Exception ex)
            {
                // The error text replaces the splash description and stays visible for three
                // seconds before the splash closes and the error is logged.
                UpdateSplashDescription(ex.Message);
                Thread.Sleep(3000);
                CloseSplash();
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Info, Kernel.Messages.RuntimeSource.Viewer, String.Format(StringTable.Viewer_Connect_Exception, ex.Message));
                return;
            }
        }

        private void UpdateSplashDescription(string description)
        {
            if (splash != null)
            {
                splash.UpdateDescription(description);
            }
        }

        private void CloseSplash()
        {
            // The splash is closed and cleared only while it is running. A splash that is not
            // running keeps its reference, so later updates still reach it.
            if (splash != null && splash.IsRunning)
            {
                splash.Close();
                splash = null;
            }
        }

        /// <summary>
        /// A null process counts as running, so callers that pass no rtProcess never stop early. An
        /// exited process closes the splash and returns false.
        /// </summary>
        private bool IsProcessRunning(Process proc)
        {
            if (proc != null)
            {
                if (proc.HasExited)
                {
                    CloseSplash();

                    return false;
                }
            }

            return true;
        }
        #endregion
        #endregion
    }
}
