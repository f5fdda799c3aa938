/*
 * Static process helpers that find processes by name, shut down the installed RunTime executable
 * and restore the desktop shell, and check for and obtain administrator rights. HasPermissionToRun
 * drives elevation. It asks IsCurrentProcessAdmin and, when elevation is needed, calls
 * RelaunchAsAdministrator and then ends the current process. The Windows relaunch builds its
 * command line from the given arguments through JoinArgs. The Linux relaunch rebuilds it from the
 * process's own arguments, quoted by QuoteForShell. StopRuntime coordinates with other code
 * through the shared Program._processLock and swallows every error.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Text.RegularExpressions;
using System.Xml;
using ConfigSuite.RuntimeConfiguration;
using Kernel.Management;
using Kernel.Security;

namespace Kernel.Helpers
{
    public class ProcessHelper
    {
        /// <summary>
        /// Matches any running process whose name contains processName as an ordinal,
        /// case-sensitive substring, so "explorer" also matches a longer name containing it. It
        /// returns on the first hit.
        /// </summary>
        public static bool IsProcessRuning(string processName)
        {
            Process[] processes = Process.GetProcesses();
            for (int i = 0; i < processes.Length; i++)
            {
                if (processes[i].ProcessName.Contains(processName))
                {
                    return true;
                }
            }
            return false;
        }

        public static void StopRuntime()
        {
            try
            {
                string s = Program._processLock;

                // Locking on the shared Program._processLock keeps this shutdown from overlapping
                // other code that takes the same lock object.
                lock (s)
                {
                    Process process = null;

                    try
                    {
                        Process[] processes = Process.GetProcessesByName("RunTime");

                        if (processes.Length > 0)
                        {
                            for (int j = 0; j < processes.Length; j++)
                            {
                                Process candidate = processes[j];

                                // Only a process started from the install path counts, so an
                                // unrelated RunTime elsewhere is left alone. A process whose
                                // MainModule cannot be read is skipped.
                                try
                                {
                                    if (!candidate.HasExited && candidate.MainModule.FileName.Equals(Paths.AppendInstallPath("RunTime.exe")))
                                    {
                                        process = candidate;
                                        break;
                                    }
                                }
                                catch
                                {
                                }
                            }
                        }
                        else
                        {
                            process = null;
                        }

                        if (process != null)
                        {
                            // The main window is asked to close first, and the loop then polls
                            // before it resorts to Kill.
                            process.CloseMainWindow();

                            int i = 0;

                            while (!process.HasExited)
                            {
                                // Each pass waits 200 ms, so i reaches 10 after about two seconds.
                                // The next check then kills the process if it is still running.
                                if (i >= 10)
                                {
                                    process.Kill();
                                    break;
                                }
                                else
                                {
                                    process.WaitForExit(200);

                                    i++;
                                }
                            }
                        }

                        // This runs even when no matching RunTime was found, so the shell is
                        // restored on every call that gets this far without an exception.
                        SecurityHandler.EnableTaskManager(true);

                        // If no explorer process is running, task switching is re-enabled and
                        // explorer.exe is started from the windir directory.
                        if (!ProcessHelper.IsProcessRuning("explorer"))
                        {
                            SecurityHandler.EnableTaskSwitch(true);
                            Process.Start(Path.Combine(Environment.GetEnvironmentVariable("windir"), "explorer.exe"));
                        }
                    }
                    catch
                    {
                        // Ignore
                    }
                }
            }
            catch (Exception)
            {
                // Ignore
            }
        }

        /// <summary>
        /// Any exception, and any platform other than Windows or Linux, yields defaultAsAdmin, so
        /// the caller decides whether an unknown answer counts as elevated.
        /// </summary>
        public static bool IsCurrentProcessAdmin(bool defaultAsAdmin = false)
        {
            try
            {
                if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                {
                    return new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator);
                }
                else if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
                {
                    return LinuxHelper.IsCurrentProcessAdmin();
                }
                else
                {
                    return defaultAsAdmin;
                }
            }
            catch
            {
                return defaultAsAdmin;
            }
        }

        /// <summary>
        /// Only the Windows path uses args. On other platforms the Linux path rebuilds the command
        /// line from the process itself.
        /// </summary>
        public static void RelaunchAsAdministrator(string[] args)
        {
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                RelaunchAsAdministrator_Windows(args);
            }
            else
            {
                RelaunchAsAdministrator_Linux();
            }
        }

        private static void RelaunchAsAdministrator_Windows(object obj)
        {
            string args = JoinArgs(obj);

            string exePath = Process.GetCurrentProcess().MainModule.FileName;

            // With UseShellExecute and the runas verb, the shell asks for elevation. If the user
            // declines, Process.Start throws, the exception is swallowed and nothing is started.
            ProcessStartInfo proc = new ProcessStartInfo
            {
                FileName = exePath,
                UseShellExecute = true,
                Arguments = args,
                Verb = "runas"
            };

            try
            {
                Process.Start(proc);
            }
            catch
            {
                // Ignore
            }
        }

        private static void RelaunchAsAdministrator_Linux()
        {
            string runtimePath = Environment.ProcessPath;

            // DISPLAY and XAUTHORITY are passed explicitly through env so the elevated process can
            // reach the user's X display. Unset values fall back to :0 and the profile's
            // .Xauthority file.
            string? display = Environment.GetEnvironmentVariable("DISPLAY");

            if (display == null)
            {
                display = ":0";
            }

            string? xauthority = Environment.GetEnvironmentVariable("XAUTHORITY");

            if (xauthority == null)
            {
                xauthority = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".Xauthority");
            }

            string linuxTerminal = LinuxHelper.GetTerminalCommand();

            // Each piece is single-quoted by QuoteForShell so bash treats it as one word even if
            // it holds spaces.
            string commandString = $"pkexec env {QuoteForShell($"DISPLAY={display}")} {QuoteForShell($"XAUTHORITY={xauthority}")} {QuoteForShell(runtimePath)}";

            string[] originalArgs = Environment.GetCommandLineArgs();
            // Index 0 of GetCommandLineArgs is the program itself, already present as runtimePath,
            // so copying starts at 1.
            for (int i = 1; i < originalArgs.Length; i++)
            {
                commandString += " " + QuoteForShell(originalArgs[i]);
            }

            var proc = new ProcessStartInfo
            {
                FileName = linuxTerminal,
                Arguments = $"-- bash -c \"{commandString}; exec bash\"",
                UseShellExecute = false,
                RedirectStandardOutput = false,
                RedirectStandardError = false,
                WindowStyle = ProcessWindowStyle.Minimized,
                CreateNoWindow = true
            };

            try
            {
                Process proc2 = Process.Start(proc);

                proc2.WaitForExit();
            }
            catch
            {
                // Ignore
            }
        }

        /// <summary>
        /// Wraps the value in single quotes and closes, escapes and reopens the quoting around each
        /// embedded quote, so it's becomes 'it'\''s'. Null gives an empty string.
        /// </summary>
        private static string QuoteForShell(string value)
        {
            if (value == null)
            {
                return "";
            }

            return "'" + value.Replace("'", "'\\''") + "'";
        }

        private static string JoinArgs(object obj)
        {
            if (obj == null)
            {
                return "";
            }

            // obj must be a string[], and any other type throws InvalidCastException here.
            // Arguments without a space or quote are joined unchanged.
            string[] args = (string[])obj;

            for (int i = 0; i < args.Length; i++)
            {
                if (args[i].Contains(" ") || args[i].Contains("\""))
                {
                    // An argument holding a space or a quote is wrapped in quotes with inner
                    // quotes escaped, e.g. a"b c becomes "a\"b c".
                    // Backslashes before a quote or at the end are doubled so they stay literal.
                    string escaped = Regex.Replace(args[i], @"(\\*)""", @"$1$1\""");
                    // Trailing backslashes are doubled because the closing quote follows them.
                    // C:\my dir\ becomes "C:\my dir\\", which the Windows command-line parser
                    // reads back as C:\my dir\.
                    escaped = Regex.Replace(escaped, @"(\\+)$", "$1$1");
                    args[i] = $"\"{escaped}\"";
                }
            }

            return string.Join(" ", args);
        }

        /// <summary>
        /// Returns true when this process may go on. Otherwise it relaunches elevated and
        /// terminates the current process with exit code 0.
        /// </summary>
        public static bool HasPermissionToRun(string[] args)
        {
            if (IsCurrentProcessAdmin())
            {
                return true;
            }

            // On Linux a non-admin process is always relaunched through pkexec, without consulting
            // RunAsAdmin.config.
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
            {
                // Relaunch with admin privileges
                RelaunchAsAdministrator(args);
                Environment.Exit(0);
                return false;
            }

            // Elevation is required by default. Only a readable RunAsAdmin.config whose RunAsAdmin
            // setting parses as false turns it off. A missing file, node or attribute, or an
            // unparsable value, leaves it true.
            bool runAsAdmin = true;

            string configPath = Paths.AppendInstallPath("RunAsAdmin.config");

            if (File.Exists(configPath))
            {
                try
                {
                    XmlDocument xml = new XmlDocument();
                    // With XmlResolver cleared, Load does not fetch external DTDs or entities
                    // referenced by the file.
                    xml.XmlResolver = null;
                    xml.Load(configPath);

                    runAsAdmin = bool.Parse(xml.SelectSingleNode("//setting[@name='RunAsAdmin']").Attributes["value"].Value);
                }
                catch
                {
                    // Ignore
                }
            }

            if (runAsAdmin)
            {
                // Relaunch with admin privileges
                RelaunchAsAdministrator(args);
                Environment.Exit(0);
                return false;
            }

            return true;
        }
    }
}
