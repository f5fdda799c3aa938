/*
 * Starts the external OPC server, builds the tray icon and menu, and runs failover startup for the
 * runtime. The OPC server start copies a runtime DLL into the system directory if it is absent,
 * kills any running SVOPCServer processes, and launches a hidden new one. It then waits on a named
 * semaphore for up to two minutes. Failover startup kills uaPLUS processes and may initialise the
 * OPC UA server. It then registers discrepancy callbacks with MasterListenerService and runs every
 * non-communication engine as a viewer. Both methods kill processes while holding the shared lock
 * object from Program._processLock.
 */
using System;
using System.Buffers;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using ConfigSuite.Internationalization;
using ConfigSuite.RuntimeConfiguration;
using ConfigSuite.ProjectSettings;
using Kernel;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Messages;
using GrpcService.Services;
using Microsoft.Extensions.DependencyInjection;

namespace SharedRunTimeLibrary
{
    public partial class RunTimeManager
    {
        private static void StartPhiOPCServerThread()
        {
            // Initial count 0 and maximum 1, so WaitOne below blocks until some other holder of
            // this same name releases it.
            var mutex = new Semaphore(0, 1, "WaitPhiOpcServerStarted");
            var svOpcServerPath = "";
            var systemDirectoryMsvcr100 = Paths.FormPath(Environment.SystemDirectory, "msvcr100.dll");
            try
            {
                // Any copy failure is swallowed, such as having no write access to the system
                // directory, and startup continues.
                if (!File.Exists(systemDirectoryMsvcr100))
                    File.Copy(Paths.FormPath(Paths.InstallPath, "msvcr100.dll"), systemDirectoryMsvcr100);
            }
            catch { }
            svOpcServerPath = Paths.FormPath(Paths.InstallPath, "SVOPCServer.exe");
            // If the server executable is missing, the semaphore is closed and no process is
            // killed or started.
            if (!File.Exists(svOpcServerPath)) { mutex.Close(); return; }
            string programLock = ConfigSuite.RuntimeConfiguration.Program._processLock;
            // This lock object is also locked in FailoverApplicationStartup, so process killing
            // and starting in the two methods cannot overlap.
            lock (programLock)
            {
                try
                {
                    // Ucidjenje proces svimPhiOPCServer ako postoji.
                    Process[] processes = Process.GetProcessesByName("SVOPCServer");
                    if (processes.Length > 0)
                    {
                        foreach (Process process in processes)
                        {
                            // The catch sits outside the loop, so one failed Kill skips any
                            // remaining processes.
                            process.Kill();
                        }
                    }
                }
                catch { }
            }

            var startInfo = new ProcessStartInfo(svOpcServerPath);
            startInfo.WindowStyle = ProcessWindowStyle.Hidden;
            startInfo.UseShellExecute = true;
            startInfo.CreateNoWindow = true;
          
            lock (programLock)
            {
                // Disposing the Process only releases this handle; the started server keeps
                // running.
                using (var process = new Process())
                {
                    process.StartInfo = startInfo;
                    process.Start();
                }
            }

            // The result of WaitOne is ignored, so a timeout after two minutes continues exactly
            // like a signal.
            mutex.WaitOne(new TimeSpan(0, 2, 0));
            mutex.Close();
            mutex = null;
            GC.Collect();
        }

        private void CreateIcon()
        {
            m_oNotifyIcon = new NotifyIcon();
            m_oNotifyIcon.Text = StringTable.Runtime_Tray_Label;
            m_oNotifyIcon.Icon = global::WPFHelpers.Properties.Resources.Quamelin;
            
            m_oNotifyIcon.Visible = true;

            List<ToolStripItem> menuItems = new List<ToolStripItem>();

            var openViewer = new ToolStripMenuItem(StringTable.Runtime_ContextMenu_OpenViewer);
            openViewer.Click += OnOpenViewerClicked;
            // Checked once when the icon is built; the item stays disabled if Viewer.exe appears
            // later.
            openViewer.Enabled = File.Exists(Paths.AppendInstallPath("Viewer.exe"));
            menuItems.Add(openViewer);

            menuItems.Add(new ToolStripSeparator());

            var menuItem = new ToolStripMenuItem(StringTable.ConnectedViewers);
            menuItem.Click += OnConnectedViewersClicked;
            menuItems.Add(menuItem);

            menuItems.Add(new ToolStripSeparator());

            var close = new ToolStripMenuItem(StringTable.Runtime_Close);
            close.Click += OnShutdownRequested;
            menuItems.Add(close);

            ContextMenuStrip contextMenu = new ContextMenuStrip();
            contextMenu.Items.AddRange(menuItems.ToArray());

            m_oNotifyIcon.ContextMenuStrip = contextMenu;

            // Double-click goes to OnOpenViewerMenuClicked, a different handler from the menu
            // item's OnOpenViewerClicked.
            m_oNotifyIcon.DoubleClick += OnOpenViewerMenuClicked;
        }

        /// <summary>
        /// If Master is initially unavailable.
        /// </summary>
        private void FailoverApplicationStartup()
        {
            Program.IsRuntime = true;

            string programLock = ConfigSuite.RuntimeConfiguration.Program._processLock;
            lock (programLock)
            {
                try
                {
                    // Every uaPLUS process is killed under the shared process lock, and any
                    // failure is swallowed.
                    System.Diagnostics.Process[] processes = System.Diagnostics.Process.GetProcessesByName("uaPLUS");

                    if (processes.Length > 0)
                    {
                        foreach (System.Diagnostics.Process process in processes)
                        {
                            process.Kill();
                        }
                    }
                }
                catch { }
            }

            // OPC UA server
            if (ConfigSuite.ProjectSettings.ProjectSettingsHandler.UseOPCUA)
            {
                try
                {
                    // Init failures are swallowed, so startup continues without the OPC UA server.
                    NSPlugin.SVOpcUAServer.Init();
                }
                catch
                {
                }
            }

            RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.System, StringTable.Runtime_Started);

            // These callbacks let MasterListenerService reach this manager's discrepant event,
            // alarm and history lookups.
            GrpcService.Services.MasterListenerService.RegisterOnGetDiscrepantEvent(this.GetDiscrepantEvent);
            GrpcService.Services.MasterListenerService.RegisterOnGetDiscrepantAlarm(this.GetDiscrepantAlarm);
            GrpcService.Services.MasterListenerService.RegisterOnGetDiscrepantHistory(this.GetDiscrepantHistory);

            try
            {
                // Any exception here is ignored, and startup proceeds to the engines.
                Marshal.PrelinkAll(typeof(ServiceProviderServiceExtensions));
            }
            catch (Exception)
            {
            }

            foreach (IEngine visualEngine in _engines)
            {
                // Communication engines are skipped, and each other engine is run with
                // EngType.Viewer in _engines order.
                if (IsCommunicationEngine(visualEngine))
                    continue;
                
                visualEngine.Run(EngType.Viewer);
            }
        }
    }
}
