/*
 * Process utilities: finding a process by name fragment, stopping the RunTime executable from the
 * install folder, detecting administrator rights per platform and relaunching the current
 * executable elevated. HasPermissionToRun combines them: it returns true for an administrator,
 * otherwise it relaunches elevated and exits, except on Windows when RunAsAdmin.config sets
 * RunAsAdmin to false. Elevation uses the runas verb on Windows and pkexec inside a terminal
 * elsewhere. Exceptions in stopping, relaunching and config reading are swallowed, so callers get
 * no error signal.
 */
using System;
using System.IO;
using ConfigSuite;
using Kernel.Security;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Text.RegularExpressions;
using System.Xml;

namespace Kernel.Helpers;

public class ProcessHelper
{
    /// <summary>
    /// Case-sensitive substring match on ProcessName, so "explorer" also matches any name
    /// containing it; returns at the first hit.
    /// </summary>
    public static bool IsProcessRuning(string processName)
    {
        var processes = Process.GetProcesses();
        for (var i = 0; i < processes.Length; i++)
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
            Process? runtime = null;

            // Takes the lock object of RuntimeConfiguration.Program, so this runs exclusively with
            // other code locking the same object.
            lock (ConfigSuite.RuntimeConfiguration.Program._processLock)
            {
                try
                {
                    var processesOpened = Process.GetProcessesByName("RunTime");

                    foreach (var process in processesOpened)
                    {
                        if (process.HasExited)
                        {
                            continue;
                        }

                        try
                        {
                            // Only a process started from the install folder's RunTime.exe counts;
                            // if several match, the last one found wins. Reading MainModule can
                            // throw for inaccessible processes, which are skipped.
                            if (process.MainModule.FileName.Equals(Paths.AppendInstallPath("RunTime.exe")))
                            {
                                runtime = process;
                            }
                        }
                        catch
                        {
                        }
                    }

                    // With no matching process, task switching and Task Manager settings are left
                    // untouched.
                    if (runtime is null)
                    {
                        return;
                    }

                    // Both are re-enabled before the close attempt, so they stay enabled even if
                    // closing or killing later fails.
                    SecurityHandler.EnableTaskSwitch(true);
                    SecurityHandler.EnableTaskManager(true);

                    // Starts the shell from %windir% only when no process name contains
                    // "explorer".
                    if (!IsProcessRuning("explorer"))
                    {
                        Process.Start(
                            Path.Combine(Environment.GetEnvironmentVariable("windir"), "explorer.exe"));
                    }

                    // Asks the main window to close, then polls 10 times at 200 ms (about 2
                    // seconds) before forcing termination.
                    runtime.CloseMainWindow();
                    var attempt = 0;
                    while (!runtime.HasExited && attempt < 10)
                    {
                        attempt++;
                        runtime.WaitForExit(200);
                    }

                    if (!runtime.HasExited)
                    {
                        runtime.Kill();
                    }
                }
                catch
                {
                }
            }
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Windows checks the Administrator role, Linux defers to LinuxHelper; other platforms and any
    /// exception yield defaultAsAdmin.
    /// </summary>
    public static bool IsCurrentProcessAdmin(bool defaultAsAdmin = false)
    {
        var isAdmin = false;

        try
        {
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                var principal = new WindowsPrincipal(WindowsIdentity.GetCurrent());
                isAdmin = principal.IsInRole(WindowsBuiltInRole.Administrator);
            }
            else
            {
                if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
                {
                    isAdmin = LinuxHelper.IsCurrentProcessAdmin();
                }
                else
                {
                    isAdmin = defaultAsAdmin;
                }
            }
        }
        catch
        {
            isAdmin = defaultAsAdmin;
        }

        return isAdmin;
    }

    public static void RelaunchAsAdministrator(string[] args)
    {
        if (OperatingSystem.IsWindows())
        {
            RelaunchProcessAsAdministratorOnWindows(args);
        }
        else
        {
            // Every non-Windows platform takes this path; args are passed on single-quoted.
            RelaunchProcessAsAdministratorOnLinux(args);
        }
    }

    /// <summary>
    /// The runas verb with UseShellExecute requests UAC elevation; if the prompt is refused, Start
    /// throws and the failure is ignored. The caller is not made to wait.
    /// </summary>
    private static void RelaunchProcessAsAdministratorOnWindows(string[] args)
    {
        var exePath = Process.GetCurrentProcess().MainModule.FileName;
        var arguments = ConvertArgs(args);

        var startInfo = new ProcessStartInfo
        {
            FileName = exePath,
            UseShellExecute = true,
            Arguments = arguments,
            Verb = "runas"
        };

        try
        {
            Process.Start(startInfo);
        }
        catch
        {
        }
    }

    /// <summary>
    /// DISPLAY and XAUTHORITY are passed through env so the elevated process can reach the user's X
    /// session, defaulting to ":0" and ~/.Xauthority.
    /// </summary>
    private static void RelaunchProcessAsAdministratorOnLinux(string[] args)
    {
        var exePath = Environment.ProcessPath;

        var display = Environment.GetEnvironmentVariable("DISPLAY") ?? ":0";
        var xauthority = Environment.GetEnvironmentVariable("XAUTHORITY") ??
                         Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".Xauthority");

        var cmd = $"pkexec env DISPLAY={QuoteForShell(display)} XAUTHORITY={QuoteForShell(xauthority)} {QuoteForShell(exePath)}";
        foreach (var arg in args ?? [])
            cmd += " " + QuoteForShell(arg);

        var terminal = LinuxHelper.GetTerminalCommand();
        // The command runs through bash -c inside the terminal, and the trailing exec bash keeps a
        // shell open after it finishes; WaitForExit blocks until the terminal process ends.
        var argsTerminal = $"-- bash -c \"{cmd}; exec bash\"";
        var terminalPsi = new ProcessStartInfo
        {
            FileName = terminal,
            Arguments = argsTerminal,
            UseShellExecute = false,
            RedirectStandardOutput = false,
            RedirectStandardError = false,
            WindowStyle = ProcessWindowStyle.Minimized,
            CreateNoWindow = true
        };

        try
        {
            Process.Start(terminalPsi).WaitForExit();
        }
        catch
        {
        }
    }

    private static string QuoteForShell(string? value)
    {
        // Wraps in single quotes and rewrites each embedded quote as '\'' ; for example it's
        // becomes 'it'\''s'.
        return "'" + (value ?? string.Empty).Replace("'", "'\\''") + "'";
    }

    /// <summary>
    /// Rewrites the caller's array in place. Only arguments with a space or double quote are
    /// changed: backslashes before a quote are doubled and the quote escaped, trailing backslashes
    /// doubled, then the whole is quoted; say "hi" becomes "say \"hi\"". A null array gives an
    /// empty string.
    /// </summary>
    private static string ConvertArgs(string[] c)
    {
        var arguments = "";

        if (c is not null)
        {
            for (var i = 0; i < c.Length; i++)
            {
                if (c[i].Contains(" ") || c[i].Contains("\""))
                {
                    var escaped = Regex.Replace(c[i], @"(\\*)""", @"$1$1\""");
                    escaped = Regex.Replace(escaped, @"(\\+)$", "$1$1");
                    c[i] = "\"" + escaped + "\"";
                }
            }

            arguments = string.Join(' ', c);
        }

        return arguments;
    }

    public static bool HasPermissionToRun(string[] args)
    {
        if (IsCurrentProcessAdmin())
        {
            return true;
        }

        // On Linux a non-administrator always relaunches and exits, whatever the config says.
        if (OperatingSystem.IsLinux())
        {
            RelaunchAsAdministrator(args);
            Environment.Exit(0);
            return false;
        }

        // Defaults to requiring elevation; a missing file or any load or parse failure keeps that
        // default.
        var runPermission = true;
        var runAsAdminConfigPath = Paths.AppendInstallPath("RunAsAdmin.config");

        if (File.Exists(runAsAdminConfigPath))
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(runAsAdminConfigPath);
                runPermission = bool.Parse(doc.SelectSingleNode("//setting[@name='RunAsAdmin']")
                    .Attributes["value"].Value);
            }
            catch
            {
            }
        }

        // RunAsAdmin set to false lets the process continue without elevation.
        if (!runPermission)
        {
            return true;
        }

        RelaunchAsAdministrator(args);
        // Exit ends the process, so the return below is reached only if Exit does not terminate
        // it.
        Environment.Exit(0);
        return false;
    }
}
