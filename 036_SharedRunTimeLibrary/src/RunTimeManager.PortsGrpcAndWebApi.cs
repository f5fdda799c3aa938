using AlarmsEngine;
using ConfigSuite;
using FunctionLibrary;
using DatabaseEngine;
using GrpcService;
using HistoryEngine;
using Kernel;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.ProjectInfo;
using Kernel.Tag;
using OPCUAClientEngine;
using RecipeEngine;
#if WINDOWS
using ReportEngine;
#endif
using RuleBasedSystemEngine;
using ScriptEngine;
using SimulationEngine;
using TunnelingEngine;
#if WINDOWS
using VXLEngine;
#endif
using WebAppServerApi;
#if WINDOWS
using WPFHelpers.Dialogs;
#endif
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading;
#if WINDOWS
using System.Windows;
#endif
#if WINDOWS
using MessageBox = System.Windows.MessageBox;
using MessageBoxButton = System.Windows.MessageBoxButton;
using MessageBoxResult = System.Windows.MessageBoxResult;
using MessageBoxImage = System.Windows.MessageBoxImage;
using System.Windows.Threading;
using System.Windows.Automation;
#endif
#if WINDOWS
using RunTime;
#endif
using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;

namespace SharedRunTimeLibrary
{
    public partial class RunTimeManager
    {
        public  static string ConsoleReadPassword()
        {
            
            // The newest character sits on top of the stack, so Reverse restores typing order.
            // Pushing 'a', 'b', 'c' returns "abc".
            Stack<char> password = new Stack<char>();
            ConsoleKeyInfo consoleKeyInfo;
            // The start position is kept so each '*' is drawn at column cursorX plus its index,
            // next to the prompt.
            int cursorX = Console.CursorLeft;
            int cursorY = Console.CursorTop;
            
            do
            {
                consoleKeyInfo = Console.ReadKey(true);
                if (consoleKeyInfo.Key != ConsoleKey.Backspace)
                {
                    // Control characters, including the '\r' from Enter, are never stored.
                    if (!char.IsControl(consoleKeyInfo.KeyChar))
                    {
                        password.Push(consoleKeyInfo.KeyChar);
                        Console.SetCursorPosition(cursorX + password.Count - 1, cursorY);
                        Console.Write('*');
                    }
                }
                else if (password.Count > 0)
                {
                    password.Pop();
                    // The last '*' is blanked and the cursor moves back onto that cell, ready for
                    // the next key.
                    Console.SetCursorPosition(cursorX + password.Count, cursorY);
                    Console.Write(" ");
                    Console.SetCursorPosition(cursorX + password.Count, cursorY);
                }
            }
            while (consoleKeyInfo.Key != ConsoleKey.Enter);
            Console.WriteLine();
            return new string(password.Reverse().ToArray());
        }
       
        private void ForceRedundancyConfiguration(Kernel.ProjectInfo.ProjectInfo projectInfo)
        {
            SwitchOver(projectInfo, false);
            Client.SetProjectName(Paths.ProjectFile);
            ProjectHelper.SendRedundancyProject();
            EnableVerifyRedundancyTime();
            ITag redundancyActivatedTag = TagManager.GetSystemTag("RedundancyActivated");
            // If the system tag is missing, the switchover is still done but the flag is not set.
            if (redundancyActivatedTag == null) return;
            redundancyActivatedTag.Value.Value = true;
        }

#if WINDOWS
        private void HandleWindowsRedundancyConfiguration(Kernel.ProjectInfo.ProjectInfo projectInfo)
        {
            if (CustomMessageBox.Show("Main and redundancy server projects are different. Do you want to force redundancy with this project?",
                "Different Projects", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
            {
                ForceRedundancyConfiguration(projectInfo);
                return;
            }

            // On "No", this instance stops acting as the redundancy server, and the suite path
            // points to Suite.exe in the install folder.
            RedundancyHelper.IsRedundancyServer = false;
            m_sSuitePath = Paths.AppendInstallPath(@"Suite.exe");
        }
#endif

        /// <summary>
        /// Every platform other than Windows takes the Linux path.
        /// </summary>
        private bool IsPortInUse(int port, bool isWeb = false)
        {
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                return IsPortInUseWindows(port, isWeb);
            }
            else
            {
                return IsPortInUseLinux(port, isWeb);
            }
        }

        private bool IsPortInUseWindows(int port, bool isWeb = false)
        {
            try
            {
                using (Process p = new Process())
                {
                    ProcessStartInfo ps = new ProcessStartInfo();
                    ps.Arguments = "-a -n -o";
                    ps.FileName = "netstat.exe";
                    ps.UseShellExecute = false;
                    ps.CreateNoWindow = true;
                    ps.WindowStyle = ProcessWindowStyle.Hidden;
                    ps.RedirectStandardInput = true;
                    ps.RedirectStandardOutput = true;
                    ps.RedirectStandardError = true;

                    p.StartInfo = ps;
                    p.Start();

                    // netstat -a -n -o prints rows with leading spaces, so segments[0] is empty,
                    // [1] is the protocol, [2] the local address and the last field the owning
                    // PID. Stdout and stderr are read as one text and split on CRLF.
                    string[] lines = Regex.Split(p.StandardOutput.ReadToEnd() + p.StandardError.ReadToEnd(), "\r\n");
                    for (int ix = 0; ix < lines.Length; ix++)
                    {
                        string[] segments = Regex.Split(lines[ix], @"\s+");
                        if (segments.Length > 5)
                        {
                            if (segments[1].Equals("TCP") || segments[1].Equals("UDP"))
                            {
                                // Rows whose sixth field is "0" are skipped and never count as a
                                // match.
                                if (segments[5].Equals("0"))
                                {
                                    continue;
                                }
                                string lipFrag = Regex.Replace(segments[2], @"\[(.*?)\]", "1.1.1.1");
                                string localPortFoundStr = lipFrag.Split(':')[1].Replace(" ", ""); ;
                                if (port.ToString() == localPortFoundStr)
                                {
                                    // Without isWeb, any match means the port is taken. With
                                    // isWeb, a process named "RunTime" that owns the port is
                                    // killed and the port is reported free. Any other owner, or an
                                    // unparsable PID, reports it as taken.
                                    if (!isWeb) return true;

                                    int pid;
                                    if (int.TryParse(segments[segments.Length - 1], out pid))
                                    {
                                        var process = Process.GetProcessById(pid);
                                        try
                                        {
                                            if (process.ProcessName.Equals("RunTime"))
                                            {
                                                process.Kill();
                                                process.Close();
                                                return false; // return immediately
                                            }
                                        }
                                        finally
                                        {
                                            // Runs on every path, including after Close and when
                                            // the name check throws.
                                            process?.Dispose();
                                        }
                                    }
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            catch { }
            // Any exception inside the try, and a port with no matching row, both end here and
            // report the port as free.
            return false;
        }
        /// <summary>
        /// Only active TCP listeners are checked. With isWeb, another process whose name contains
        /// "RunTimeLnx" and that holds the listener's socket is killed and the port is reported
        /// free. Any other owner reports the port as taken.
        /// </summary>
        private bool IsPortInUseLinux(int port, bool isWeb = false)
        {
            try
            {
                IPGlobalProperties ipGlobalProperties = IPGlobalProperties.GetIPGlobalProperties();
                IPEndPoint[] listeners = ipGlobalProperties.GetActiveTcpListeners();
                for (int j = 0; j < listeners.Length; j++)
                {
                    if (listeners[j].Port != port) continue;
                    if (!isWeb) return true;
                    // The listening sockets on this port, as "socket:[inode]": rows of /proc/net/tcp
                    // and tcp6 whose local port (hex) matches and whose state is 0A (listen).
                    var sockets = new HashSet<string>(new[] { "/proc/net/tcp", "/proc/net/tcp6" }.Where(System.IO.File.Exists)
                        .SelectMany(f => System.IO.File.ReadAllLines(f).Skip(1))
                        .Select(l => l.Split(' ', StringSplitOptions.RemoveEmptyEntries))
                        .Where(s => s.Length > 9 && s[3] == "0A" && s[1].EndsWith(":" + port.ToString("X4")))
                        .Select(s => "socket:[" + s[9] + "]"));
                    var processlist = System.Diagnostics.Process.GetProcesses();
                    for (int i = 0; i < processlist.Length; i++)
                    {
                        Process pp = processlist[i];
                        if (pp.Id == Environment.ProcessId || !pp.ProcessName.Contains("RunTimeLnx")) continue;
                        bool ownsPort;
                        try { ownsPort = System.IO.Directory.GetFiles("/proc/" + pp.Id + "/fd").Any(fd => sockets.Contains(new System.IO.FileInfo(fd).LinkTarget ?? "")); }
                        catch { ownsPort = false; }
                        if (ownsPort)
                        {
                            pp.Kill();
                            pp.Close();
                            return false;
                        }
                    }
                    return true;
                }
            }
            catch (Exception e) { RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.System, "An messageError occurred while checking for port usage."); }
            return false;
        }

        private void GrpcServerThread()
        {
            GrpcService.Program.Main(new string[0]);
        }
        /// <summary>
        /// Threads made this way are foreground threads, so a running server keeps the process
        /// alive.
        /// </summary>
        private void StartGrpcServer()
        {
            (new Thread(GrpcServerThread)).Start();
        }
        private void StartWebApiServer()
        {
            (new Thread(WebApiServerThread)).Start();
        }

        private void WebApiServerThread()
        {
            WebAppServerApi.Program.Main(new string[0]);
        }
    }
}
