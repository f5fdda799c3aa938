/*
 * Static entry points on SVApplications launch external programs and start, stop or restart named
 * engines. Run, StartEngine, StopEngine and RestartEngine first check
 * PermissionHandler.IsReadOnly(); if it is true, Run does nothing and the engine methods return
 * false. When ViewerTagManager.IsRunning is true, an engine name equal to "GRAPHICS" in any letter
 * case is handled here through Viewer.exe in the install folder, and other names go to
 * EngineClientHelper. Otherwise the matching AbstractEngine hook is called, and any exception is
 * logged and turned into false.
 */
using System;
using Kernel.Helpers;
using ZentaDex.Libs;
using System.Diagnostics;
using Kernel.Messages;
using Kernel.Tag;
using Kernel.Engine;
using Kernel.AppClient;
using ConfigSuite.RuntimeConfiguration;
using ConfigSuite.ProjectSettings.LogLevel;
using ConfigSuite.Internationalization;
using System.IO;
using Kernel.Security;

namespace ZentaDex.Libs
{
    [BriteDex]

    public abstract partial class SVApplications
    {
        public static event StopViewerHandler StopViewerEvent;
        public static event DisconnectViewerHandler DisconnectViewerEvent;

        public static void DisableSave()
        {
        }

        public static void EnableSave()
        {
        }

        /// <summary>
        /// Ejecuta un programa apartir de su ruta absoluta (Path).
        /// </summary>
        [DrasaLin("void Run(string path)", "ZentaDex_PHIApplication_Run1")]
        public static void Run(string path)
        {
            // Read-only mode turns the call into a silent no-op: nothing is launched and nothing
            // is logged.
            if (PermissionHandler.IsReadOnly())
            {
                return;
            }

            // The using block only releases this process object once Start returns, so the
            // launched program keeps running. With shell execute on, the path is handed to the
            // operating system shell to open.
            using (var process = new Process() { StartInfo = new ProcessStartInfo(path) { UseShellExecute = true, CreateNoWindow = true } })
                process.Start();
        }

        /// <summary>
        /// Ejecuta un programa apartir de su ruta absoluta (Path) adjuntandoles parámetros.
        /// </summary>
        [DrasaLin("void Run(string path, string parameters)", "ZentaDex_PHIApplication_Run2")]
        public static void Run(string path, string parameters)
        {
            if (PermissionHandler.IsReadOnly())
            {
                return;
            }

            Process run = new Process();

            run.StartInfo = new ProcessStartInfo(path) { UseShellExecute = true, CreateNoWindow = true };
            // The whole parameters string becomes the command line as given, so spaces or quotes
            // inside it are passed through unchanged.
            run.StartInfo.Arguments = parameters;
            run.Start();

        }

        /// <summary>
        /// Returns true when the engine was started or handed off, and false when the session is
        /// read-only or the start failed.
        /// </summary>
        [DrasaLin("bool StartEngine(string engine)", "ZentaDex_PHIApplication_StartEngine")]
        public static bool StartEngine(string engine)
        {
            if (PermissionHandler.IsReadOnly())
            {
                return false;
            }

            if (ViewerTagManager.IsRunning)
            {
                // ToUpper makes the match case-insensitive, so "graphics" and "Graphics" both take
                // this branch.
                if (engine.ToUpper() == "GRAPHICS")
                {
                    if (File.Exists(Paths.AppendInstallPath("Viewer.exe")))
                    {
                        // With a current project setting, Viewer.exe gets three space-separated
                        // arguments: the remote IP, the project port and the word true. Without
                        // one, it is started with no arguments.
                        if (ConfigSuite.ProjectSettings.ProjectSettingsHandler.CurrentProjectSetting is object)
                        {
                            Process.Start(Paths.AppendInstallPath("Viewer.exe"), Program.RemoteIP + " " + ConfigSuite.ProjectSettings.ProjectSettingsHandler.Port.ToString() + " true");
                        }
                        else
                        {
                            Process.Start(Paths.AppendInstallPath("Viewer.exe"));
                        }

                        RuntimeLogger.Log(MessageSeverity.Info, RuntimeSource.Tags, string.Format(StringTable.StartedEngine, "Graphics"));

                        return true;
                    }
                }

                // This is also reached for "GRAPHICS" when Viewer.exe is missing from the install
                // folder, so the engine client helper gets the request.
                return EngineClientHelper.StartEngine(engine);
            }
            else
            {
                try
                {
                    // Only an exception from this call makes the result false; a normal return
                    // counts as success.
                    AbstractEngine.OnStartEngine(engine);
                }
                catch (Exception ex)
                {
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.System, ex);
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Same permission check and branching as StartEngine, but for graphics no process is ended
        /// here.
        /// </summary>
        [DrasaLin("bool StopEngine(string engine)", "ZentaDex_PHIApplication_StopEngine")]
        public static bool StopEngine(string engine)
        {
            if (PermissionHandler.IsReadOnly())
            {
                return false;
            }

            if (ViewerTagManager.IsRunning)
            {
                if (engine.ToUpper() == "GRAPHICS")
                {
                    if (File.Exists(Paths.AppendInstallPath("Viewer.exe")))
                    {
                        RuntimeLogger.Log(MessageSeverity.Info, RuntimeSource.Tags, string.Format(StringTable.StoppedEngine, "Graphics"));
                        // Stopping graphics only sets Program.StopViewer and reports success right
                        // away.
                        Program.StopViewer = true;

                        return true;
                    }
                }

                return EngineClientHelper.StopEngine(engine);
            }
            else
            {
                try
                {
                    AbstractEngine.OnStopEngine(engine);
                    // Success is returned from inside the try, so the false below is reached only
                    // after an exception has been logged.
                    return true;
                }
                catch (Exception ex)
                {
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.System, ex);
                }
                return false;
            }
        }

        /// <summary>
        /// This method has no read-only check. It starts DataWatcher.exe with the arguments
        /// "localhost" and the project port, separated by a space.
        /// </summary>
        [DrasaLin("void OpenDataWatcher()", "ZentaDex_PHIApplication_OpenDataWatcher")]
        public static void OpenDataWatcher()
        {
            if (File.Exists(Paths.AppendInstallPath("DataWatcher.exe")))
            {
                Process.Start(Paths.AppendInstallPath("DataWatcher.exe"), "localhost " + ConfigSuite.ProjectSettings.ProjectSettingsHandler.Port.ToString());
            }
            else
            {
                // A missing executable is logged at Info level, and the method returns without
                // throwing.
                RuntimeLogger.Log(MessageSeverity.Info, new MessageData(string.Format(StringTable.FileNotFound, "DataWatcher.exe"), ""));
            }
        }

        [DrasaLin("void SetDecimalNumbers(int iValue)", "ZentaDex_PHIApplication_SetDecimalNumbers")]
        public static void SetDecimalNumbers(int iValue)
        {
            // Only 0 to 8 inclusive are accepted: 8 is stored, while 9 or -1 logs an error and
            // leaves the current decimal count unchanged.
            if (iValue < 0 || iValue > 8)
            {
                RuntimeLogger.Log(MessageSeverity.Error, new MessageData(StringTable.DecimalValidation_Error, ""));
                return;
            }

            ConfigSuite.ProjectSettings.ProjectSettingsHandler.Decimals = iValue;
        }

        /// <summary>
        /// Returns true when the restart was done or handed off, and false when the session is
        /// read-only or the restart failed.
        /// </summary>
        [DrasaLin("bool RestartEngine(string engine)", "ZentaDex_PHIApplication_RestartEngine")]
        public static bool RestartEngine(string engine)
        {
            if (PermissionHandler.IsReadOnly())
            {
                return false;
            }

            if (ViewerTagManager.IsRunning)
            {
                if (engine.ToUpper() == "GRAPHICS")
                {
                    if (File.Exists(Paths.AppendInstallPath("Viewer.exe")))
                    {
                        if (ConfigSuite.ProjectSettings.ProjectSettingsHandler.CurrentProjectSetting is object)
                        {
                            Process.Start(Paths.AppendInstallPath("Viewer.exe"), Program.RemoteIP + " " + ConfigSuite.ProjectSettings.ProjectSettingsHandler.Port.ToString() + " true");
                        }
                        else
                        {
                            Process.Start(Paths.AppendInstallPath("Viewer.exe"));
                        }

                        RuntimeLogger.Log(MessageSeverity.Info, RuntimeSource.Tags, string.Format(StringTable.RestartedEngine, "Graphics"));
                        // Viewer.exe is launched first and Program.StopViewer is set afterwards,
                        // in this order, within the same call.
                        Program.StopViewer = true;
                        return true;
                    }
                }

                // Non-graphics engines, and graphics when Viewer.exe is absent, are restarted
                // through the engine client helper, whose result is returned as is.
                return EngineClientHelper.RestartEngine(engine);
            }
            else
            {
                try
                {
                    AbstractEngine.OnRestartEngine(engine);
                }
                catch (Exception ex)
                {
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.System, ex);
                    return false;
                }

                return true;
            }
        }
    }

}
