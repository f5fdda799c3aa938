/*
 * Brings the main runtime server up: it registers gRPC handlers for discrepant history, alarm and
 * event requests, pauses named engines, calls Run on each engine in _engines, initializes the web
 * API server and only then calls Unpause. After that it releases the running mutex if the caller
 * owns it and kills any uaPLUS processes under the shared process lock. It then optionally starts
 * OPC UA, starts the system-tag timer and publishes the redundancy master info. On Windows a
 * separate thread relaunches SVOPCServer.exe and waits up to two minutes on a named semaphore.
 */
using System;
using System.Threading;

using ConfigSuite.Internationalization;
using ConfigSuite.Configuration;
using ConfigSuite.ProjectSettings;
using Kernel.Engine;
using Kernel.ProjectInfo;
using Kernel.Helpers;
using Kernel.Tag;
using TunnelingEngine;
using AlarmsEngine;
using Kernel.Security;
using Editors.Controls;
using SimulationEngine;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using NSPlugin;
using RuleBasedSystemEngine;
using Kernel.AppClient;

namespace SharedRunTimeLibrary
{
    public partial class RunTimeManager
    {
        #region Private Methods

        /// <summary>
        /// owned says whether this thread holds _runningSignal; the viewer opens only when
        /// openViewer is true, isTestContext is false and the OS is Windows.
        /// </summary>
        private void MainServer_ApplicationStartup(bool owned, bool isTestContext = false, bool openViewer = true)
        {
            GrpcService.Services.MasterListenerService.RegisterOnGetDiscrepantHistory(this.GetDiscrepantHistory);
            GrpcService.Services.MasterListenerService.RegisterOnGetDiscrepantAlarm(this.GetDiscrepantAlarm);
            GrpcService.Services.MasterListenerService.RegisterOnGetDiscrepantEvent(this.GetDiscrepantEvent);

            Kernel.Security.PermissionHandler.IsInitializingTagManager = false;
            Editors.Controls.TagPickerFeeder.Instance.AddTagsToTagsPickerFeeder(Kernel.Tag.TagManager.Managers, null,null);

            // These pauses stay in force through every engine's Run and the web API init, because
            // the single Unpause call comes after both; PI is paused only when it is installed.
            AbstractEngine.Pause("Trigger");

            AbstractEngine.Pause("Tunneling");

            AbstractEngine.Pause("History");

            if (ConfigHelper.HasPIInstalled)
                AbstractEngine.Pause("PI");

            AbstractEngine.Pause("Driver");

            AbstractEngine.Pause("Database");

            AbstractEngine.Pause("Alarms");

            Editors.Controls.TagPickerFeeder.Instance.AddTagsToTagsPickerFeeder(Kernel.Tag.TagManager.Managers, null,null);
            SetSystemTags(false, false, false, false);

            // Each engine is started the same way, with EngType.LnxThreaded.
            foreach (IEngine engine in _engines)
                engine.Run(EngType.LnxThreaded);

            CheckAllEnginesStartedAsync();

            // SVOPCServer.exe and the msvcr100.dll its start copies exist only on Windows.
            if (ProjectSettingsHandler.AutomaticOPCServerInit && RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                StartPhiOPCServer();

            WebAppServerApi.WebApiServer.InitWebApiServer();

            AbstractEngine.Unpause();

            // ReleaseMutex throws if the calling thread does not own the mutex, so it runs only
            // when owned is true.
            if (owned)
                _runningSignal.ReleaseMutex();

            // The lock is shared with the OPC server thread, so killing uaPLUS cannot interleave
            // with killing or starting SVOPCServer.
            lock (ConfigSuite.RuntimeConfiguration.Program._processLock)
            {
                #region terminate uaPLUS

                // Kill can throw if a process exits between lookup and kill; the empty catch lets
                // startup go on.
                try
                {
                    Process[] myProcs = Process.GetProcessesByName("uaPLUS");

                    for (int i = 0; i < myProcs.Length; i++)
                        myProcs[i].Kill();
                }
                catch { }
                #endregion
            }

            if (ProjectSettingsHandler.UseOPCUA)
                SVOpcUAServer.Init();

            // timerTagsTime first fires after 500 ms and then every 1000 ms.
            m_timerSystemTags = new System.Threading.Timer(timerTagsTime, null, 500, 1000);

            SetSystemTags(true, false, false, true);

            Kernel.Helpers.RedundancyHelper.MasterInfo = new Kernel.ProjectInfo.MasterInfo(projectInfo, Kernel.Helpers.NetworkHelper.GetRedundancyLocalIp(), Convert.ToInt32(Kernel.Helpers.RedundancyHelper.RedundancyPort));

            Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Info, Kernel.Messages.RuntimeSource.System, StringTable.Runtime_Started);

            if (!isTestContext && openViewer)
            {
                if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                    OpenViewer();
            }
        }

        private static void StartPhiOPCServer()
        {
            // The new thread is a foreground thread, so the two-minute semaphore wait does not
            // block startup.
            new Thread(new ThreadStart(StartPhiOPCServerThread)).Start();
        }

        private static void StartPhiOPCServerThread()
        {
            lock (ConfigSuite.RuntimeConfiguration.Program._processLock)
            {
                #region terminate SVOpcServer
                try
                {
                    Process[] myProcs = Process.GetProcessesByName("SVOPCServer");

                    for (int i = 0; i < myProcs.Length; i++)
                        myProcs[i].Kill();
                }
                catch { }
                #endregion
            }

            #region copy dll msvcr100.dll
            String destMsvcr = Paths.FormPath(System.Environment.SystemDirectory, "msvcr100.dll");
            try
            {
                // The file is copied only when missing and never overwritten; copy failures are
                // ignored.
                if (!File.Exists(destMsvcr))
                    File.Copy(Paths.FormPath(Paths.InstallPath, "msvcr100.dll"), destMsvcr);
            }
            catch { }
            #endregion

            String destSvOpc = Paths.FormPath(Paths.InstallPath, "SVOPCServer.exe");

            if (File.Exists(destSvOpc))
            {
                ProcessStartInfo serverInfo = new ProcessStartInfo(destSvOpc);
                serverInfo.WindowStyle = ProcessWindowStyle.Hidden;
                serverInfo.CreateNoWindow = true;
                // WindowStyle takes effect only with UseShellExecute true, and CreateNoWindow is
                // ignored in that mode.
                serverInfo.UseShellExecute = true;
                // With an initial count of 0, WaitOne blocks until some process releases the
                // semaphore of this name or two minutes pass; if the name already exists, the
                // counts given here are ignored.
                Semaphore sem = new Semaphore(0, 1, "WaitPhiOpcServerStarted");
                lock (ConfigSuite.RuntimeConfiguration.Program._processLock)
                {
                    new Process { StartInfo = serverInfo }.Start();
                };
                sem.WaitOne(new TimeSpan(0, 2, 0));

                // The result of WaitOne is not checked, so a timeout continues exactly like a
                // signal.
                sem.Close();
                sem = null;
                GC.Collect(2);
            }
        }

        #endregion
    }
}
