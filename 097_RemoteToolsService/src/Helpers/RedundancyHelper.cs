/*
 * Passes redundancy settings (port, logger path, projects path) through to static properties of
 * Kernel.Helpers.RedundancyHelper, so those values live there and are shared with every other
 * caller. Log messages are also handed to that kernel class. RunRedundancyRemote starts a runtime
 * process. On Linux it launches the install-path RunTimeLnx through bash with a redundancy-server
 * flag and prints a colored result. On other platforms it looks for RunTime.exe in a fixed order
 * of folders and starts the first one it finds with the current port. A static instance field with
 * accessors is also exposed.
 */
#region Usings

using Kernel.Helpers;
using System;

#endregion

namespace RemoteToolsService.Helpers
{
    public class RedundancyHelper
    {
        #region Constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        public RedundancyHelper()
        {
        }

        #endregion

        #region Methods

        #region Public Methods

        /// <summary>
        /// Gets server redundancy port
        /// </summary>
        /// <returns>Server redundancy port</returns>
        public static string GetRedundancyPort()
        {
            return Kernel.Helpers.RedundancyHelper.RedundancyPort;
        }

        /// <summary>
        /// Sets server redundancy port
        /// </summary>
        public static void SetRedundancyPort(string newValue)
        {
            Kernel.Helpers.RedundancyHelper.RedundancyPort = newValue;
        }

        /// <summary>
        /// Gets redundancy logger path
        /// </summary>
        /// <returns>Redundancy logger path</returns>
        public static string GetRedundancyLoggerPath()
        {
            return Kernel.Helpers.RedundancyHelper.RedundancyLoggerPath;
        }

        /// <summary>
        /// Sets redundancy logger path
        /// </summary>
        public static void SetRedundancyLoggerPath(string newValue)
        {
            Kernel.Helpers.RedundancyHelper.RedundancyLoggerPath = newValue;
        }

        /// <summary>
        /// Gets redundancy project path
        /// </summary>
        /// <returns>Redundancy project path</returns>
        public static string GetRedundancyProjectPath()
        {
            return Kernel.Helpers.RedundancyHelper.RedundancyProjectsPath;
        }

        /// <summary>
        /// Sets redundancy project path
        /// </summary>
        public static void SetRedundancyProjectPath(string newValue)
        {
            Kernel.Helpers.RedundancyHelper.RedundancyProjectsPath = newValue;
        }

        /// <summary>
        /// Executes redundancy server
        /// </summary>
        /// <returns>Operation result</returns>
        public static int RunRedundancyRemote()
        {
            string pathFolder;

            // The Linux branch always returns from inside its try/catch, so the folder search
            // below only runs on other platforms.
            if (System.Runtime.InteropServices.RuntimeInformation.IsOSPlatform(System.Runtime.InteropServices.OSPlatform.Linux))
            {
                string runtimePath;

                try
                {
                    runtimePath = Paths.AppendInstallPath("RunTimeLnx");

                    // An exception from this call, from building the command or from starting bash
                    // is caught below and reported as -1.
                    LinuxHelper.SetFileExecutablePermission(runtimePath);
                    
                    // Single quotes keep a path with spaces as one word inside the bash command,
                    // e.g. '/opt/My App/RunTimeLnx' IsRedundancyServer=true. The debug flag is
                    // appended only when Program.IsDebugContext is true.
                    string cmd = "'" + runtimePath + "' IsRedundancyServer=true";
                    if (Program.IsDebugContext)
                        cmd += $" IsDebugContext={Program.IsDebugContext}";

                    // The whole command goes to bash -c as one double-quoted argument. Start does
                    // not wait for it, so 0 means the process was launched, not that the server
                    // came up.
                    var startInfo = new System.Diagnostics.ProcessStartInfo("bash", "-c \"" + cmd + "\"");

                    var process = new System.Diagnostics.Process
                    {
                        StartInfo = startInfo
                    };

                    process.Start();

                    Console.ForegroundColor = ConsoleColor.Green;
                    Console.WriteLine("\n" + ConfigSuite.Internationalization.StringTable.RMT_Started_Successfully + "\n");
                    Console.ResetColor();

                    return 0;
                }
                catch (Exception exception)
                {
                    Console.ForegroundColor = ConsoleColor.Red;
                    // The failure text is used as a format string, with the exception message as
                    // its first argument.
                    Console.WriteLine(string.Format("\n" + ConfigSuite.Internationalization.StringTable.RMT_Started_Failed + "\n", exception.Message));
                    Console.ResetColor();

                    return -1;
                }
            }
            else // Windows and other
            {
                // On non-Linux platforms, the 32-bit Program Files folder is searched first.
                pathFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFilesX86);
            }

            // This relative stub uses the platform separator and is joined to each candidate
            // folder in turn.
            string runtimePathStub = $"QUAMELIN{System.IO.Path.DirectorySeparatorChar}Quamelin SmartView{System.IO.Path.DirectorySeparatorChar}Bin{System.IO.Path.DirectorySeparatorChar}RunTime.exe";

            pathFolder = System.IO.Path.Combine(pathFolder, runtimePathStub);

            // Search order is Program Files (x86), then Program Files, then the install path. The
            // first existing file is started and 0 is returned.
            if (runRuntime(pathFolder))
                return 0;

            pathFolder = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles), runtimePathStub);

            if (runRuntime(pathFolder))
                return 0;

            // This is the last candidate. If it is missing too, the method returns 3.
            pathFolder = Kernel.Helpers.Paths.AppendInstallPath("RunTime.exe");

            // Directly try to run it. If it does not work, return error
            return runRuntime(pathFolder) ? 0 : 3;
        }

        /// <summary>
        /// Appends the message to the kernel's redundancy log file.
        /// </summary>
        public static void SaveRedundancyLog(string message)
        {
            Kernel.Helpers.RedundancyHelper.WriteToRedundancyLogFile(message);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Calls the RunTime
        /// </summary>
        /// <param name="o">Input string</param>
        /// <returns>Operation result</returns>
        private static bool runRuntime(object o)
        {
            // Only existence is checked. An exception thrown by Process.Start is not caught here
            // or in RunRedundancyRemote, so it reaches the caller.
            if (System.IO.File.Exists((string)o))
            {
                // The arguments are an empty quoted string, false, and the current port. For
                // example, port "5000" gives  "" false 5000.
                System.Diagnostics.Process.Start((string)o, $" \"\" false {Kernel.Helpers.RedundancyHelper.RedundancyPort}");
                return true;
            }
            return false;
        }

        #endregion

        #endregion
        /// <summary>
        /// HasNoInstance reports whether this field is null, and GetInstance returns it unchanged,
        /// which may be null.
        /// </summary>
        internal static RedundancyHelper instance;

        internal static bool HasNoInstance()
        {
            return instance == null;
        }

        internal static RedundancyHelper GetInstance()
        {
            return instance;
        }
    }
}
