using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Kernel.Helpers;
using Kernel.Messages;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
#if WINDOWS
using WPFHelpers.Dialogs;
#endif
using LogLevel = ConfigSuite.ProjectSettings.LogLevel;

namespace SharedRunTimeLibrary
{
    public partial class RunTimeManager
    {
        private void OpenViewer()
        {
            string strError = "";
            List<int> openViewers = new List<int>();
            // This loop body runs at most once: every path ends in a break, so the break
            // statements just act as early exits.
            while (true)
            {
                try
                {
                    string viewerPath = Paths.AppendInstallPath("Viewer.exe");

                    // A missing viewer only logs a warning and returns, and the runtime keeps
                    // going.
                    if (!File.Exists(viewerPath))
                    {
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.Tags, StringTable.Viewer_NotExist);
                        break;
                    }

                    if (ProjectSettingsHandler.CurrentProjectSetting == null)
                    {
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.Tags, StringTable.Viewer_OpenWithoutProject);
                        using (Process viewer = Process.Start(viewerPath, GetLocalIP())) openViewers.Add(viewer.Id);
                    }
                    else
                    {
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.Tags, StringTable.Viewer_OpenWithProject);
                        // With a project loaded, the viewer connects over loopback to the project
                        // port.
                        using (Process viewer = Process.Start(viewerPath, $"127.0.0.1 {ProjectSettingsHandler.Port} true")) openViewers.Add(viewer.Id);
                    }
                }
                catch (Exception ex)
                {
                    strError = string.Format(StringTable.OpenViewer_Crash, ex.Message);

                    // The splash is closed and the error shown before the runtime is shut down.
                    CloseSplash();

#if WINDOWS
                    CustomMessageBox.Show(strError, StringTable.Error, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
#endif

                    KillRuntime(strError, false, LogLevel.MessageSeverity.Warning);
                }

                break;
            }
        }

        public static string GetLocalIP()
        {
            try
            {
                var host = Dns.GetHostEntry(Dns.GetHostName());
                
                // Takes the last IPv4 entry the DNS lookup returns; if there is none, or the
                // lookup throws, the loopback address is returned.
                var targetIP = host.AddressList.LastOrDefault(ip => ip.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork);
                
                return targetIP?.ToString() ?? "127.0.0.1";
            }
            catch
            {
                return "127.0.0.1";
            }
        }

        public static string GetOtherServerIP()
        {
            try
            {
                if (ProjectSettingsHandler.CurrentProjectSetting == null)
                    return string.Empty;

                var myIPs = NetworkHelper.GetLocalIpAddresses();

                // caso eu seja o server 1, retorna o IP do server 2
                ProjectSettings projectSettings = ProjectSettingsHandler.CurrentProjectSetting;
                // Any machine that does not list Server1 among its local addresses gets Server1
                // back, including when it matches neither server.
                return myIPs.Contains(projectSettings.Server1) ? projectSettings.Server2 : projectSettings.Server1;
            }
            catch { }
            return string.Empty;
        }
    }
}
