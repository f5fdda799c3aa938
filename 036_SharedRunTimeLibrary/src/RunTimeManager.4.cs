using ConfigSuite.Configuration;
using ConfigSuite.Internationalization;
using ConfigSuite.Migrator;
using ConfigSuite.ProjectSettings;
using Editors.Controls;
using Editors.HomeEditor;
using EventManager.Clients;
using EventManager.Events.Entities;
using FunctionLibrary.New;
using GrpcService.Services;
using Kernel;
using Kernel.Acknowledge;
using Kernel.Auditing;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Library;
using Kernel.License;
using Kernel.Messages;
using Kernel.Messages.Saver;
using Kernel.ProjectInfo;
using Kernel.Recipe;
using Kernel.Security;
using Kernel.Tag;
using NSPlugin;
using ReportEngine.Configuration;
using Shared;
using System;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using WebAppServerApi;
using WPFHelpers;
using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;

namespace SharedRunTimeLibrary
{
    public partial class RunTimeManager
    {
        /// <summary>
        /// Timer callback. A sender whose text parses as "true" forces a shutdown and disposes the
        /// timer. Null or unparsable text counts as false.
        /// </summary>
        public void CheckLicenseCallback(object sender)
        {
            bool licenseNotValid = false;
            if (sender != null)
                bool.TryParse(sender.ToString(), out licenseNotValid);
            if (licenseNotValid)
            {
                LicenseShutDown();
                if (m_timerLicense != null)
                {
                    m_timerLicense.Dispose();
                    m_timerLicense = null;
                }
            }
            // The status is forced to Valid and the cache cleared so the check runs fresh. The
            // saved value is put back only while failures are still being tolerated.
            var licenseStatus = LicenseApi.LicenseStatus;
            LicenseApi.LicenseStatus = LicenseApi.Status.Valid;
            LicenseApi.ResetCache();

            if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
                LicenseControl.LicenseManager.CheckLicenseWaiting();
            else
                LicenseApi.CheckLicenseWaiting();

            if (!LicenseApi.CanExecuteQuamelinSmartView() || !LicenseApi.CheckLicenseVersion())
            {
                // Four consecutive failures are tolerated, and the fifth shuts the runtime down.
                // For example, tries 0 to 3 return early, and at 4 the shutdown runs. Any success
                // resets the count.
                if (licenseCheckTries < 4)
                {
                    LicenseApi.LicenseStatus = licenseStatus;
                    licenseCheckTries++;
                    return;
                }
                LicenseShutDown();
                return;
            }
            licenseCheckTries = 0;
        }

        private void LicenseShutDown()
        {
            // Invoke blocks the timer thread until MonitorLicense has run on the UI dispatcher.
            Application.Current.Dispatcher.Invoke(new Action(MonitorLicense));
        }

        public void KillRuntimeCallback(object sender)
        {
            KillRuntime(StringTable.Runtime_License_Changed, false, MessageSeverity.Critical);
        }

        private void KillRuntimeAfter2hoursThread()
        {
            var seconds = 120;
            RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.Launcher, string.Format(StringTable.LicenseEngineeringOrFirstTrial_Runtime_Warning, seconds));
            // The value 120 is used as minutes here. (120 - 1) * 60 * 1000 = 7,140,000 ms, so the
            // warnings come at 119 minutes and the stop at 120.
            Thread.Sleep((seconds - 1) * 60 * 1000);
            RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.Launcher, StringTable.LicenseEngineeringOrFirstTrial_Runtime_OneMinute);
            Thread.Sleep(60000);
            KillRuntime(string.Format(StringTable.LicenseEngineeringOrFirstTrial_Runtime_Shutdown, seconds), false, MessageSeverity.Error);
        }

        private void KillRuntime(string message, bool closeSplash, MessageSeverity severity = MessageSeverity.Error)
        {
            if (closeSplash)
                CloseSplash();
            Thread.Sleep(500);
            if (!string.IsNullOrEmpty(message))
            {
                RuntimeLogger.Log(severity, RuntimeSource.Launcher, message);
            }
            Application_Exit();
            Thread.Sleep(500);

            // Ends the process even if foreground threads are still running. The exit code is 0 on
            // every path.
            Environment.Exit(0);
        }

        private void GarbageCollectorTimer(object param)
        {
            GC.Collect();
        }

        private void AppCrashWindowExecute(MessageData msg)
        {
            var runtimeErrorWindow = new AppCrashWindow(msg, AppCrashWindow.CrashAppName.RunTimeViewer);
            runtimeErrorWindow.ShowDialog();
        }

        private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // Objects thrown that are not Exception instances are not logged.
            if (e.ExceptionObject is Exception)
            {
                RuntimeLogger.Log(MessageSeverity.Critical, RuntimeSource.Launcher, (Exception)e.ExceptionObject);
            }
        }

        private void MainServer_ApplicationStartup(bool owned, bool isTestContext = false, bool openViewer = true)
        {
            MasterListenerService.RegisterOnGetDiscrepantHistory(GetDiscrepantHistory);
            MasterListenerService.RegisterOnGetDiscrepantAlarm(GetDiscrepantAlarm);
            MasterListenerService.RegisterOnGetDiscrepantEvent(GetDiscrepantEvent);

            PermissionHandler.IsInitializingTagManager = false;

            TagPickerFeeder.Instance.AddTagsToTagsPickerFeeder(TagManager.Managers);

            TagPicker.CanCreateNewTag += TagPicker_CanCreateNewTag;

            AbstractEngine.Pause("Trigger");
            AbstractEngine.Pause("Tunneling");
            AbstractEngine.Pause("History");
            AbstractEngine.Pause("OPC Client");
            if (ConfigHelper.HasPIInstalled)
            {
                AbstractEngine.Pause("PI");
            }
            AbstractEngine.Pause("Driver");
            AbstractEngine.Pause("Database");
            AbstractEngine.Pause("Alarms");
            AbstractEngine.Pause("Report");

            TagPickerFeeder.Instance.AddTagsToTagsPickerFeeder(TagManager.Managers);

            Editors.Controls.TagPicker.CanCreateNewTag += TagPicker_CanCreateNewTag;

            SetSystemTags(false, false, false, false);

            foreach (var eng in _engines)
            {
                eng.Run(EngType.Runtime);
            }

            CheckAllEnginesStartedAsync();

            if (ProjectSettingsHandler.AutomaticOPCServerInit)
            {
                StartPhiOPCServer();
            }

            WebApiServer.InitWebApiServer();

            AbstractEngine.Unpause();

            Application.Current.Dispatcher.ShutdownStarted += Dispatcher_ShutdownStarted;

            CreateIcon();

            if (owned)
            {
                _runningSignal.ReleaseMutex();
                owned = false;
            }

            if (ProjectSettingsHandler.UseOPCUA)
            {
                SVOpcUAServer.Init();
            }

            if (!isTestContext)
            {
                // Both timers first fire after 500 ms, then every second. The mutex check is
                // skipped in test context.
                m_timerStop = new System.Threading.Timer(checkOnMutex, null, 500, 1000);

                // ApplicationIdle defers background init until the dispatcher has finished
                // higher-priority work.
                Application.Current.Dispatcher.BeginInvoke(new Action(StartBackgroundInit), DispatcherPriority.ApplicationIdle);
            }

            m_timerSystemTags = new System.Threading.Timer(timerTagsTime, null, 500, 1000);

            SetSystemTags(true, false, false, true);

            RedundancyHelper.MasterInfo = new MasterInfo(projectInfo, NetworkHelper.GetRedundancyLocalIp(), Convert.ToInt32(RedundancyHelper.RedundancyPort));

            RuntimeLogger.Log(MessageSeverity.Info, RuntimeSource.Launcher, StringTable.Runtime_Started);

            // The viewer opens only on Windows and never in test context.
            if (!isTestContext & openViewer && RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                OpenViewer();
            }
        }

        private static void StartPhiOPCServer()
        {
            // A new Thread is foreground by default, so it keeps the process alive until it ends
            // or Environment.Exit is called.
            new Thread(StartPhiOPCServerThread).Start();
        }
    }
}
