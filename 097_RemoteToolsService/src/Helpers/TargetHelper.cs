/*
 * Installs two prerequisite runtimes and a main MSI package from folders beside the running
 * application, and reports machine details and install logs back to the caller. Install chooses an
 * architecture on Windows and hands the prerequisite commands to ExecuteExeSilent. It then waits
 * and runs the main package installer. Every installer is started by writing a command line to a
 * hidden cmd.exe's standard input. Each step finds its base folder through
 * GetInstallerDirectoryPath and writes logs into its InstallLogs subfolder, which GetLogs later
 * copies into a protobuf map keyed by file name.
 */
using Google.Protobuf.Collections;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;

namespace RemoteToolsService.Helpers
{
    public class TargetHelper
    {
        public static string GetPlatformInfo()
        {

            // Builds one line per property, each ending in "\n". Environment.Version is the
            // version of the running .NET runtime, not of the operating system.
            string result = "Version: " + Environment.Version.ToString() + "\n";
            result += "User Domain Name: " + Environment.UserDomainName + "\n";
            result += "Machine Name: " + Environment.MachineName + "\n";
            var os = Environment.OSVersion;
            result += "Operating System Version: " + os.VersionString + "\n";
            result += "Operating System Platform: " + os.Platform.ToString() + "\n";
            result += "User Name: " + Environment.UserName + "\n";

            return result;
        }
        private static string GetInstallerDirectoryPath()
        {
            string cwd = null;
            Assembly assembly = Assembly.GetEntryAssembly();
            if (assembly != null)
            {
                cwd = Path.GetDirectoryName(assembly.Location);
            }
            // The entry assembly can be null and its Location can be empty, as in single-file
            // apps; the fallback is then the application's base directory.
            if (string.IsNullOrEmpty(cwd))
            {
                // BaseDirectory normally ends with a separator. Trimming it matches the form
                // GetDirectoryName returns, so callers that append "\\RemoteInstaller" or a
                // separator do not produce a doubled one.
                return AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);
            }
            return cwd;
        }

        private static TargetHelper _PInstance;
        public TargetHelper()
        {
        }

        public static int Install(bool includePrerequisites)
        {
            // Nothing below assigns errorCode again, so Install returns 0 on every path. Installer
            // outcomes show up only in the log files.
            int errorCode = 0;
            // Determine OS
            // depending on thre OS, determine the command to install the package
            // get the path of the installer
            // Configure the startup arguments
            // Start the installation
            string installerDirectoryPath = GetInstallerDirectoryPath();


            if (includePrerequisites)
            {
                string runtimeInstallerArch = null;

                // Only Windows sets an architecture. On Linux or any other platform
                // runtimeInstallerArch stays null, so the prerequisite block below is skipped.
                if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                {
                    if (Environment.Is64BitOperatingSystem)
                    {
                        runtimeInstallerArch = "x64";
                    }
                    else
                    {
                        runtimeInstallerArch = "x86";
                    }
                }
                else if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
                {
                    Console.WriteLine("Linux OS installation not supported yet");
                }

                if (!string.IsNullOrEmpty(runtimeInstallerArch))
                {
                    string winDesktopRuntimeFilename = $"windowsdesktop-runtime-6.0.36-win-{runtimeInstallerArch}.exe";
                    // These folder paths are joined with literal backslashes, which is correct
                    // because this branch is reached only on Windows.
                    string winDesktopInstallerPath = $"{installerDirectoryPath}\\RemoteInstaller\\3. QUAMELIN SmartView Pre-requisites_WindowsdesktopRuntime_{runtimeInstallerArch}";

                    string vcRedistInstallerPath = $"{installerDirectoryPath}\\RemoteInstaller\\4. QUAMELIN SmartView Pre-requisites_VC_redist_{runtimeInstallerArch}";
                    string vcRedistRuntimeFilename = $"VC_redist.{runtimeInstallerArch}.exe";

            // Each key becomes a log file name in ExecuteExeSilent, so these produce
            // windowsDesktop.log and redist.log. The values are quoted full paths so that spaces
            // in the folder names survive cmd.exe parsing.
            Dictionary<string,string> commands = new Dictionary<string, string>() { 
                    {"windowsDesktop", '"' + winDesktopInstallerPath + Path.DirectorySeparatorChar + winDesktopRuntimeFilename + '"'},
                    {"redist", '"' + vcRedistInstallerPath + Path.DirectorySeparatorChar + vcRedistRuntimeFilename + '"'}
                };

                    ExecuteExeSilent(commands);
                }
            }
            // This wait and the main package install run whether or not prerequisites were
            // requested.
            Thread.Sleep(10000);
            ExecuteQuamelinSmartViewInstaller();
            return errorCode;
        }

        public static void ExecuteExeSilent(Dictionary<string, string> commands)
        {
            ProcessStartInfo pro = new ProcessStartInfo()
            {
                FileName = "cmd.exe",
                RedirectStandardInput = true,
                UseShellExecute = false,
                CreateNoWindow = true
            };
            using Process p = new Process();
            p.StartInfo = pro;
            p.Start();

            string remoteInstallerBasePath = GetInstallerDirectoryPath();
            string logDirectoryPath = Path.Combine(remoteInstallerBasePath, "InstallLogs");
            if (!Directory.Exists(logDirectoryPath)) Directory.CreateDirectory(logDirectoryPath);

            foreach (var command in commands) 
            {
                // The log path is quoted because the base directory may contain spaces.
                string logPath = "\"" + Path.Combine(logDirectoryPath, command.Key + ".log") + "\"";
                var arg = " /quiet /norestart /log " + logPath;
                // The empty "" is needed because start treats its first quoted argument as a
                // window title. Without it, the quoted installer path would be taken as the title
                // and nothing would run. For example, a key of "redist" yields `start "" /wait
                // "<path>\VC_redist.x64.exe" /quiet /norestart /log "<logs>\redist.log"`.
                var toRun = "start \"\" /wait " + command.Value + arg;

                // All commands go to one cmd.exe instance. Each command waits for its installer,
                // and this method returns after cmd.exe has run them all.
                p.StandardInput.WriteLine(toRun);
                Thread.Sleep(5000);
            }

            // Closing standard input gives cmd.exe end of input, so it exits after the queued
            // commands. Without this, WaitForExit would block indefinitely.
            p.StandardInput.Close();
            p.WaitForExit();
        }

        public static void ExecuteQuamelinSmartViewInstaller()
        {
            // create install logs dir if it does not exist
            // check if previous log exists and remove it
            // start install in background while polling the logs

            string logFile = "QuamelinSmartView.log";

            ProcessStartInfo pro = new ProcessStartInfo()
            {
                FileName = "cmd.exe",
                RedirectStandardInput = true,
                UseShellExecute = false,
                CreateNoWindow = true
            };
            using Process p = new Process();
            p.StartInfo = pro;
            p.Start();

            string remoteInstallerBasePath = GetInstallerDirectoryPath();

            string logDirectoryPath = Path.Combine(remoteInstallerBasePath, "InstallLogs");
            if (!Directory.Exists(logDirectoryPath)) Directory.CreateDirectory(logDirectoryPath);

            string logPath = Path.Combine(logDirectoryPath, logFile);
            // A log left from an earlier run is deleted, so the polls below react only to this
            // run's output.
            if (File.Exists(logPath)) File.Delete(logPath);

            Console.WriteLine("Installing QUAMELIN SmartView");
            try
            {
                // The installer writes to the same absolute logPath that the poll below reads.
                var relPath = $"\"{logPath}\"";
                // The command line is the quoted package.msi path followed by Windows Installer
                // switches, and cmd.exe opens the file through its association. No start /wait is
                // used, so completion is detected by polling the log instead.
                var smartViewDir = $"\"{remoteInstallerBasePath}{Path.DirectorySeparatorChar}RemoteInstaller{Path.DirectorySeparatorChar}package.msi\" /quiet /norestart /l {relPath}";
                p.StandardInput.WriteLine(smartViewDir);
                // Closing input lets cmd.exe exit after this single command, while the installer
                // itself keeps running.
                p.StandardInput.Close();

                int counter = 0;
                while (!File.Exists(logPath))
                {
                    // This gives up once four 5-second waits have passed without the log appearing
                    // (counter 0 through 4, about 20 seconds). The finally block still prints its
                    // message on this return.
                    if (counter > 3) return;
                    Thread.Sleep(5000);
                    counter++;
                }

                bool found = true;
                // This loop has no timeout. It ends when the success line or the end-of-log marker
                // appears, or reading the log throws.
                while (found != false)
                {
                    // FileShare.ReadWrite allows opening the log while the installer still holds
                    // it open for writing. Each pass reopens the file and reads it from the start.
                    using (FileStream fs = new FileStream(logPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    using (StreamReader sr = new StreamReader(fs))
                    {
                        string content = sr.ReadToEnd();
                        if (content.Contains("Product: QUAMELIN SmartView -- Installation completed successfully.")) break;
                        // "=== Logging stopped" also ends the wait when the install did not report
                        // success, so reaching finally does not mean the install succeeded.
                        if (content.Contains("=== Logging stopped")) break;
                    }
                    Thread.Sleep(1000);
                }
            }
            catch (Exception)
            {
                return;
            }
            finally
            {
                Console.WriteLine("Finished installing QUAMELIN SmartView");

            }
        }

        /// <summary>
        /// Return codes: 0 if files were copied, 1 if InstallLogs is missing, 2 if it is empty, and
        /// -1 if reading or adding any file throws. On -1, entries added before the failure stay in
        /// dicLogs.
        /// </summary>
        public static int GetLogs(MapField<string, Google.Protobuf.ByteString> dicLogs)
        {
            int errorCode = 0;
            try
            {
                string cwd = GetInstallerDirectoryPath();
                string remoteInstallerBasePath = Path.Combine(cwd, "InstallLogs");

                if (!Directory.Exists(remoteInstallerBasePath))
                {
                    errorCode = 1;
                }
                else
                {
                    string[] files = Directory.GetFiles(remoteInstallerBasePath);
                    if (files != null && files.Length > 0)
                    {
                        foreach (var file in files)
                        {
                            byte[] bytes = File.ReadAllBytes(file);
                            var info = new FileInfo(file);
                            // Name already includes the extension, so "QuamelinSmartView.log" is
                            // the key.
                            dicLogs.Add(info.Name, Google.Protobuf.ByteString.CopyFrom(bytes));
                        }
                        errorCode = 0;

                    }
                    else
                    {
                        //there are no files in the installation log folder
                        return 2;
                    }
                }
            }
            catch
            {
                errorCode = -1;
            }
            return errorCode;
        }
    }
}
