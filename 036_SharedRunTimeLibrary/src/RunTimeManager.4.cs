/*
 * Runs the runtime server's startup: it registers discrepancy callbacks, pauses the named engines,
 * runs every engine in _engines, then unpauses once the OPC and web API servers are set up. It
 * then releases the startup mutex if this call owns it and starts the mutex-check and system-tag
 * timers. Last, it publishes redundancy master info, logs the start and may open the viewer.
 */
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
        /// ShowDialog is modal, so the caller blocks until the crash window closes.
        /// </summary>
        private void AppCrashWindowExecute(MessageData msg)
        {
            var runtimeErrorWindow = new AppCrashWindow(msg, AppCrashWindow.CrashAppName.RunTimeViewer);
            runtimeErrorWindow.ShowDialog();
        }

        private void MainServer_ApplicationStartup(bool owned, bool isTestContext = false, bool openViewer = true)
        {
            MasterListenerService.RegisterOnGetDiscrepantHistory(GetDiscrepantHistory);
            MasterListenerService.RegisterOnGetDiscrepantAlarm(GetDiscrepantAlarm);
            MasterListenerService.RegisterOnGetDiscrepantEvent(GetDiscrepantEvent);

            PermissionHandler.IsInitializingTagManager = false;

            TagPickerFeeder.Instance.AddTagsToTagsPickerFeeder(TagManager.Managers);

            TagPicker.CanCreateNewTag += TagPicker_CanCreateNewTag;

            // These engines stay paused while all engines start and the servers initialise, until
            // Unpause further down; PI is paused only when installed.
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

            Editors.Controls.TagPicker.CanCreateNewTag -= TagPicker_CanCreateNewTag;
            Editors.Controls.TagPicker.CanCreateNewTag += TagPicker_CanCreateNewTag;

            SetSystemTags(false, false, false, false);

            foreach (var eng in _engines)
            {
                eng.Run(EngType.Runtime);
            }

            // The start check is not awaited, so startup continues while it runs.
            CheckAllEnginesStartedAsync();

            if (ProjectSettingsHandler.AutomaticOPCServerInit)
            {
                StartPhiOPCServer();
            }

            WebApiServer.InitWebApiServer();

            // Unpause comes only after the engines run and the OPC and web API servers are
            // initialised.
            AbstractEngine.Unpause();

            Application.Current.Dispatcher.ShutdownStarted += Dispatcher_ShutdownStarted;

            CreateIcon();

            // The mutex is released only when this call acquired it.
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
                // Both timers first fire after 500 ms and then every 1000 ms; in a test context
                // neither the mutex check nor background init is started.
                m_timerStop = new System.Threading.Timer(checkOnMutex, null, 500, 1000);

                // ApplicationIdle priority defers background init until the dispatcher has
                // finished its pending higher-priority work.
                Application.Current.Dispatcher.BeginInvoke(new Action(StartBackgroundInit), DispatcherPriority.ApplicationIdle);
            }

            // Unlike the mutex timer, the system-tag timer also runs in a test context.
            m_timerSystemTags = new System.Threading.Timer(timerTagsTime, null, 500, 1000);

            SetSystemTags(true, false, false, true);

            RedundancyHelper.MasterInfo = new MasterInfo(projectInfo, NetworkHelper.GetRedundancyLocalIp(), Convert.ToInt32(RedundancyHelper.RedundancyPort));

            RuntimeLogger.Log(MessageSeverity.Info, RuntimeSource.Launcher, StringTable.Runtime_Started);

            // The viewer opens only outside tests, when openViewer is true and on Windows; with
            // bool operands, & gives the same result as &&.
            if (!isTestContext & openViewer && RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                OpenViewer();
            }
        }

        /// <summary>
        /// Starting the OPC server on its own thread keeps startup from waiting for it.
        /// </summary>
        private static void StartPhiOPCServer()
        {
            new Thread(StartPhiOPCServerThread).Start();
        }
    }
}
