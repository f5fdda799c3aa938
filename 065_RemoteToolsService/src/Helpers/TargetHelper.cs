/*
 * Installs prerequisite installers and a main MSI package by writing commands to hidden cmd.exe
 * sessions, reports host details, and gathers the install logs. Install picks an architecture
 * string, passes quoted installer paths to ExecuteExeSilent, and then always runs the package
 * installer method. Every installer writes its log to an InstallLogs folder beside the
 * application, located through GetAssemblyDirectoryPath. GetLogs later copies each file in that
 * folder into a protobuf map keyed by file name. Waiting relies on fixed sleeps plus polling of
 * the package log.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using Google.Protobuf;
using Google.Protobuf.Collections;

namespace RemoteToolsService.Helpers
{
    public class TargetHelper
    {
        /// <summary>
        /// Builds one string of six "Label: value" lines, each ending in "\n". Version is the
        /// version of the running .NET runtime.
        /// </summary>
        public static string GetPlatformInfo()
        {
            string sPlatformInfo = "Machine Name: " + Environment.MachineName + "\n";

            OperatingSystem peOS = Environment.OSVersion;

            sPlatformInfo += "Operating System Platform: " + peOS.Platform.ToString() + "\n";
            sPlatformInfo += "Operating System Version: " + peOS.VersionString + "\n";

            sPlatformInfo += "User Name: " + Environment.UserName + "\n";

            sPlatformInfo += "User Domain Name: " + Environment.UserDomainName + "\n";
            sPlatformInfo += "Version: " + Environment.Version + "\n";

            return sPlatformInfo;
        }

        /// <summary>
        /// Returns the folder that holds the running assembly; the installer and InstallLogs paths
        /// are built from it. The fallback trims the trailing separator so callers that append a
        /// separator don't produce a doubled one.
        /// </summary>
        private static string GetAssemblyDirectoryPath()
        {
            var oAssembly = System.Reflection.Assembly.GetExecutingAssembly();
            if (oAssembly != null)
            {
                string sAssemblyDirectoryPath = Path.GetDirectoryName(oAssembly.Location);
                if (!string.IsNullOrEmpty(sAssemblyDirectoryPath))
                {
                    return sAssemblyDirectoryPath;
                }
            }

            // Location is empty in single-file apps. This fallback uses the application's base
            // directory instead.
            return AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);
        }

        /// <summary>
        /// Runs the prerequisite installers only when asked and only on Windows or Linux, then
        /// always waits 10 seconds and runs the main package installer. The return value is always
        /// 0, since nothing changes iRetCode.
        /// </summary>
        public static int Install(bool includePrerequisites)
        {
            int iRetCode = 0;

            string? sOsArch = null;

            // On 64-bit Windows this gives "x64", so the runtime installer becomes
            // windowsdesktop-runtime-6.0.33-win-x64.exe and the redistributable becomes
            // VC_redist.x64.exe. On any other platform sOsArch stays null and the prerequisites
            // are skipped.
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                if (Environment.Is64BitOperatingSystem)
                {
                    sOsArch = "x64";
                }
                else
                {
                    sOsArch = "x86";
                }
            }
            else if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
            {
                sOsArch = "linux";
            }

            if (includePrerequisites == true && !string.IsNullOrEmpty(sOsArch))
            {
                string sAssemblyDirectoryPath = GetAssemblyDirectoryPath();

                //windowsDesktop
                string sWindowsDesktopFilePath = sAssemblyDirectoryPath + Path.DirectorySeparatorChar + "RemoteInstaller" + Path.DirectorySeparatorChar + "3. QUAMELIN SmartView Pre-requisites_WindowsdesktopRuntime_" + sOsArch;

                string sExeName = "windowsdesktop-runtime-6.0.33-win-" + sOsArch + ".exe";

                //vc
                string sRedistVCFilePath = sAssemblyDirectoryPath + Path.DirectorySeparatorChar + "RemoteInstaller" + Path.DirectorySeparatorChar + "4. QUAMELIN SmartView Pre-requisites_VC_redist_" + sOsArch;

                string sVCExeName = "VC_redist." + sOsArch + ".exe";

                // Keys become log file names in ExecuteExeSilent (windowsDesktop.log, redist.log).
                // Values are full installer paths wrapped in quotes so spaces in folder names
                // survive cmd parsing.
                Dictionary<string, string> runAsAdmin = new Dictionary<string, string>
                {
                    {
                        "windowsDesktop", string.Concat(new string[]
                        {
                            "\"",
                            sWindowsDesktopFilePath,
                            Path.DirectorySeparatorChar.ToString(),
                            sExeName,
                            "\""
                        })
                    },
                    {
                        "redist", string.Concat(new string[]
                        {
                            "\"",
                            sRedistVCFilePath,
                            Path.DirectorySeparatorChar.ToString(),
                            sVCExeName,
                            "\""
                        })
                    }
                };

                ExecuteExeSilent(runAsAdmin);
            }

            //need to wait and confirm all programs are installed
            Thread.Sleep(10000);

            // Runs whether or not prerequisites were installed.
            ExecuteQuamelinSmartViewInstaller();

            return iRetCode;
        }

        /// <summary>
        /// Starts one hidden cmd.exe with redirected input and writes one start command per entry.
        /// Each installer gets /quiet /norestart and a log path in InstallLogs built from its key;
        /// the folder is created if absent.
        /// </summary>
        public static void ExecuteExeSilent(Dictionary<String, String> commands)
        {
            ProcessStartInfo pStartInfo = new ProcessStartInfo()
            {
                FileName = "cmd.exe",
                RedirectStandardInput = true,
                UseShellExecute = false,
                CreateNoWindow = true
            };

            using Process pProcess = new System.Diagnostics.Process();
            pProcess.StartInfo = pStartInfo;

            pProcess.Start();

            string sAssemblyDirectoryPath = GetAssemblyDirectoryPath();

            string sLogsDirectoryPath = Path.Combine(sAssemblyDirectoryPath, "InstallLogs");

            if (!Directory.Exists(sLogsDirectoryPath)) { Directory.CreateDirectory(sLogsDirectoryPath); };

            foreach (KeyValuePair<string, string> oKVP in commands)
            {
                string sLogPath = "\"" + Path.Combine(sLogsDirectoryPath, oKVP.Key + ".log") + "\"";

                string sLogCommand = " /quiet /norestart /log " + sLogPath;

                // The empty quoted "" is the window-title argument of start; without it, the
                // quoted installer path would be taken as the title. /wait makes cmd block until
                // that installer exits before it reads the next line.
                string sCommand = "start \"\" /wait " + oKVP.Value + sLogCommand;

                // All commands go to one cmd session and run in the dictionary's enumeration
                // order, each waiting for its installer to finish.
                pProcess.StandardInput.WriteLine(sCommand);

                //need to wait for the program to finish installing
                Thread.Sleep(5000);
            }

            // Closing input lets cmd reach end of input and exit once the queued commands finish,
            // so WaitForExit returns.
            pProcess.StandardInput.Close();
            pProcess.WaitForExit();
        }

        /// <summary>
        /// Runs package.msi from the RemoteInstaller folder silently through cmd.exe, with its log
        /// in InstallLogs, then polls that log to decide when the install is over. It does not wait
        /// for the cmd process itself to exit.
        /// </summary>
        public static void ExecuteQuamelinSmartViewInstaller()
        {
            System.Console.WriteLine("Installing QUAMELIN SmartView");

            ProcessStartInfo pStartInfo = new ProcessStartInfo()
            {
                FileName = "cmd.exe",
                RedirectStandardInput = true,
                UseShellExecute = false,
                CreateNoWindow = true
            };

            string sLogName = "QuamelinSmartView.log";

            using Process pProcess = new System.Diagnostics.Process();
            pProcess.StartInfo = pStartInfo;

            pProcess.Start();

            string sAssemblyDirectoryPath = GetAssemblyDirectoryPath();

            string sLogsDirectoryPath = Path.Combine(sAssemblyDirectoryPath, "InstallLogs");

            if (!Directory.Exists(sLogsDirectoryPath)) { Directory.CreateDirectory(sLogsDirectoryPath); };

            string sLogPath = Path.Combine(sLogsDirectoryPath, sLogName);

            // The old log is deleted so the existence check and content scan below see only this
            // run's output.
            if (File.Exists(sLogPath)) { File.Delete(sLogPath); };

            string sRelativeLogPath = "\"" + sLogPath + "\"";

            //silent installation no need to hide console window
            string sQuamelinPackagePath = '"' + sAssemblyDirectoryPath + Path.DirectorySeparatorChar + "RemoteInstaller" + Path.DirectorySeparatorChar + "package.msi" + '"' + " /quiet /norestart /l " + sRelativeLogPath;

            pProcess.StandardInput.WriteLine(sQuamelinPackagePath);
            pProcess.StandardInput.Close();

            bool bRetry = true;

            int iCount = 0;
            // Gives the log up to four 5-second waits: iCount goes 0, 1, 2, 3 with a sleep each.
            // At 4 the method returns without printing the finished message.
            while (!File.Exists(sLogPath))
            {
                if (iCount > 3)
                {
                    return;
                }

                Thread.Sleep(5000);

                iCount++;
            }

            // Polls once a second with no limit on passes, ending when either line appears.
            // FileShare.ReadWrite lets the file be opened while the installer is still writing to
            // it.
            while (bRetry)
            {
                using (FileStream oFilestream = new FileStream(sLogPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    var streamReader = new StreamReader(oFilestream);

                    string sContent = streamReader.ReadToEnd();

                    // The whole log is read again on each pass, and the loop ends when this
                    // exact success line or the end-of-log marker appears.
                    if (sContent.Contains("Product: QUAMELIN SmartView -- Installation completed successfully."))
                    {
                        bRetry = false;
                    }
                    else if (sContent.Contains("=== Logging stopped"))
                    {
                        bRetry = false;
                    }
                    else
                    {
                        Thread.Sleep(1000);
                    }
                }
            }

            Console.WriteLine("Finished installing QUAMELIN SmartView");
        }

        /// <summary>
        /// Copies every file in InstallLogs into dicLogs and returns a status. It returns 1 when
        /// the folder is missing, 2 when it has no files, -1 when any read or add throws, and 0
        /// otherwise.
        /// </summary>
        public static int GetLogs(MapField<String, ByteString> dicLogs)
        {
            int iRetCode = 0;
            try
            {
                string sAssemblyDirectoryPath = GetAssemblyDirectoryPath();

                sAssemblyDirectoryPath = Path.Combine(sAssemblyDirectoryPath, "InstallLogs");

                if (!Directory.Exists(sAssemblyDirectoryPath)) { return 1; };

                string[]? sPaths = Directory.GetFiles(sAssemblyDirectoryPath);
                if (sPaths == null || sPaths.Length < 1) { return 2; };

                foreach (string sPath in sPaths)
                {
                    byte[] bytes = File.ReadAllBytes(sPath);

                    FileInfo oInfo = new FileInfo(sPath);

                    // Name already includes the extension, so "a.log" is stored under the key
                    // "a.log". File names within one folder are unique, so Add meets no
                    // duplicate key here.
                    dicLogs.Add(oInfo.Name, ByteString.CopyFrom(bytes));
                }
            }
            catch
            {
                // Entries added before the failure stay in dicLogs. If the caller's map already
                // held one of the names, MapField.Add throws and that case also ends here.
                iRetCode = -1;
            }

            return iRetCode;
        }
    }
}
