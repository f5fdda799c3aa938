/*
 * Passes redundancy settings (port, logger path, projects path) and log writes through to the
 * kernel redundancy helper, and starts a runtime executable as a redundancy server. On Linux the
 * install-folder runtime is made executable and run through bash, which returns 0 on launch or -1
 * if any step throws. On other platforms up to three runtime paths are probed in a fixed order.
 * The first one that exists is launched with the current redundancy port, giving 0, or 3 if none
 * is found.
 */
namespace RemoteToolsService.Helpers
{
    #region Using Directives

    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Runtime.InteropServices;
    using Kernel.Helpers;
    using ConfigSuite.Internationalization;

    #endregion

    public class RedundancyHelper
    {
        #region Public Methods

        public static string GetRedundancyPort()
        {
            return Kernel.Helpers.RedundancyHelper.RedundancyPort;
        }

        public static void SetRedundancyPort(string newValue)
        {
            Kernel.Helpers.RedundancyHelper.RedundancyPort = newValue;
        }

        public static string GetRedundancyLoggerPath()
        {
            return Kernel.Helpers.RedundancyHelper.RedundancyLoggerPath;
        }

        public static void SetRedundancyLoggerPath(string newValue)
        {
            Kernel.Helpers.RedundancyHelper.RedundancyLoggerPath = newValue;
        }

        public static string GetRedundancyProjectPath()
        {
            return Kernel.Helpers.RedundancyHelper.RedundancyProjectsPath;
        }

        public static void SetRedundancyProjectPath(string newValue)
        {
            Kernel.Helpers.RedundancyHelper.RedundancyProjectsPath = newValue;
        }

        public static int RunRedundancyRemote()
        {
            var argument = "";
            var errorCode = 0;

            //Linux
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
            {
                try
                {
                    var runTimeLinuxPath = Paths.AppendInstallPath("RunTimeLnx");

                    // The file must be executable before bash can run it directly by path.
                    LinuxHelper.SetFileExecutablePermission(runTimeLinuxPath);

                    // Single quotes keep an install path containing spaces as one word inside the
                    // double-quoted bash -c string built below.
                    argument = $"'{runTimeLinuxPath}' IsRedundancyServer=true";

                    if (Context.Instance.IsDebugContext)
                    {
                        // Only appended when the flag is true, so the value written is always
                        // True.
                        argument += $" IsDebugContext={Context.Instance.IsDebugContext}";
                    }

                    ProcessStartInfo startInfo = new ("bash", "-c \""+argument+"\"");

                    var p = new Process();
                    p.StartInfo = startInfo;

                    // The process is not awaited, so the success message only means the launch
                    // call returned without throwing.
                    p.Start();

                    Console.ForegroundColor = ConsoleColor.Green;
                    Console.WriteLine("\n" + StringTable.RMT_Started_Successfully + "\n");
                    Console.ResetColor();
                }
                catch (Exception ex)
                {
                    Console.ForegroundColor = ConsoleColor.Red;
                    // The localized failure text is used as a format string, with the exception
                    // message as its first argument.
                    Console.WriteLine(string.Format("\n" + StringTable.RMT_Started_Failed + "\n", ex.Message));
                    Console.ResetColor();
                    errorCode = -1;
                }

                return errorCode;
            }

            // Relative path, combined below with each Program Files folder in turn.
            var commandValue = "QUAMELIN" + Path.DirectorySeparatorChar + "Quamelin SmartView" +
                               Path.DirectorySeparatorChar + "Bin" + Path.DirectorySeparatorChar + "RunTime.exe";

            var programFilesFolder = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86);
            var programFilesX86Path = Path.Combine(programFilesFolder, commandValue);

            // The first existing candidate is launched, and no later one is tried: x86 Program
            // Files, then Program Files, then the install folder.
            if (ExistWith(programFilesX86Path))
            {
                return 0;
            }

            programFilesFolder = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
            var programFilesX64Path = Path.Combine(programFilesFolder, commandValue);

            if (ExistWith(programFilesX64Path))
            {
                return 0;
            }

            var programPath = Paths.AppendInstallPath("RunTime.exe");

            if (ExistWith(programPath))
            {
                return 0;
            }

            // 3 signals that none of the three candidate executables exists.
            return 3;
        }

        /// <summary>
        /// Despite its name, this launches the file when it exists, passing an empty quoted string,
        /// false, and the redundancy port; a non-string argument throws on the cast.
        /// </summary>
        private static bool ExistWith(object o)
        {
            if (File.Exists((string) o))
            {
                Process.Start((string) o, " \"\" false " + Kernel.Helpers.RedundancyHelper.RedundancyPort);
                return true;
            }
            else
            {
                return false;
            }
        }

        public static void SaveRedundancyLog(string message)
        {
            Kernel.Helpers.RedundancyHelper.WriteToRedundancyLogFile(message);
        }
        #endregion
    }
}
