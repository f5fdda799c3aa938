using ConfigSuite.ProjectSettings;
using ConfigSuite.ProjectSettings.LogLevel;

using Kernel;
using Kernel.AppClient;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Security;
using Kernel.Tag;

using System;
using System.Diagnostics;
using System.IO;

using ConfigSuite.Internationalization;
using ConfigSuite.RuntimeConfiguration;

namespace ZentaDex.Libs
{
    /// <summary>
    /// Class for applications
    /// </summary>
    [BriteDex]
	public abstract partial class SVApplications
	{
		/// <summary>
		/// These events let a viewer host perform the actual stop or disconnect. The script calls
		/// return false until a handler subscribes.
		/// </summary>
		public delegate bool DisconnectViewerHandler();
		public delegate bool StopViewerHandler();
		public static event StopViewerHandler StopViewerEvent;
		public static event DisconnectViewerHandler DisconnectViewerEvent;

        /// <summary>
        /// Disable save of data
        /// </summary>
		public static void DisableSave()
		{

		}

        /// <summary>
        /// Enable save of data
        /// </summary>
        public static void EnableSave()
		{

		}

        /// <summary>
        /// Run the command 
        /// </summary>
        /// <param name="path">Command</param>
        [DrasaLin("void Run(string path)", "ZentaDex_PHIApplication_Run1")]
		public static void Run(string path)
		{
            // Read-only users are refused silently: no process is started and nothing is logged.
            if (!PermissionHandler.IsReadOnly())
            {
                Process processes = new Process();
                // Shell execution lets path name a document or URL opened by its associated
                // program, not only an executable.
                processes.StartInfo = new ProcessStartInfo(path)
                {
                    UseShellExecute = true,
                    CreateNoWindow = true
                };
                processes.Start();
                processes.Dispose();
            }
		}

        /// <summary>
        /// Run the command with parameters
        /// </summary>
        /// <param name="path">Command</param>
        /// <param name="parameters">Command parameters</param>
        [DrasaLin("void Run(string path, string parameters)", "ZentaDex_PHIApplication_Run2")]
		public static void Run(string path, string parameters)
		{
			if(PermissionHandler.IsReadOnly())
			{
				return;
			}
			else
			{
				Process processes = new Process();
				processes.StartInfo = new ProcessStartInfo(path)
				{
					UseShellExecute = true,
					CreateNoWindow = true
				};
				// Parameters are passed as one string and are not split or quoted here.
				processes.StartInfo.Arguments = parameters;
				processes.Start();
			}
		}

        /// <summary>
        /// Starts the specified name of the engine ("Alarms", "Driver", "DataLogs", "Events", "Graphics", "Web", "OPCUA", "Tags", "OPCDA", "Simulator", "Language", "TCPUtility", "Graphics|Viewer|Server", "Graphics|Viewer|Server_Windowed" (Value of viewer in ProjectSettings.cfg). Only 1 instance of the Viewer must be running when trying to
        /// start the Graphics Engine. If Viewer is not being started on the local machine, you can create a shortcut on the 
        /// remote machine to start it using parameters. Ex: "Viewer 10.172.21.132 15234." The server must be running <b>before</b> trying to start 
        /// the Viewer.
        /// </summary>
        /// <param name="engine">Engine to start</param>
        /// <returns>True if successfully started</returns>
        [DrasaLin("bool StartEngine(string engine)", "ZentaDex_PHIApplication_StartEngine")]
		public static bool StartEngine(string engine)
		{
			if(PermissionHandler.IsReadOnly())
			{
				return false;
			}

            // IsRunning selects the client path, where requests go through EngineClientHelper.
            // Otherwise the engine is handled in this process through AbstractEngine.
            if (ViewerTagManager.IsRunning)
            {
                // On the client, "Graphics" (in any letter case) is handled by launching the local
                // Viewer.exe instead of being forwarded. If the executable is absent, the name is
                // forwarded like any other engine.
                if (engine.ToUpper() == "GRAPHICS" && File.Exists(Paths.AppendInstallPath("Viewer.exe")))
                {
                    if (ProjectSettingsHandler.CurrentProjectSetting != null)
                    {
                        Process.Start(Paths.AppendInstallPath("Viewer.exe"), ConfigSuite.RuntimeConfiguration.Program.RemoteIP + " " + ProjectSettingsHandler.Port + " " + "true");
                    }
                    else
                    {
                        Process.Start(Paths.AppendInstallPath("Viewer.exe"));
                    }
                    RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.Graphics, string.Format(StringTable.StartedEngine, "Graphics"));
                    // True only means the process was launched; the viewer's own start-up is not
                    // awaited.
                    return true;
                }
                else
                {
                    return EngineClientHelper.StartEngine(engine);
                }
            }
            else
            {
                try
                {
                    // Engine failures are logged under the script source and returned as false
                    // instead of propagating into the calling script.
                    AbstractEngine.OnStartEngine(engine);
                }
                catch (Exception ex)
                {
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.PhiScript, ex);
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Stops the specified name of the engine ("Alarms", "Driver", "DataLogs", "Events"; "Graphics", "Web", "OPCUA", "Tags", "OPCDA", "Simulator", "Language", "TCPUtility", "Graphics|Viewer|Server", "Graphics|Viewer|Server_Windowed". 'Server' is the value of graphics 
        /// in ProjectSettings.cfg. You must use value corresponding to 'EnabledEngines' in ProjectSettings.cfg). When stopping the graphics engine on 
        /// the client, in this case "Viewer", the viewer will only stop the screen management, but the 
        /// runtime will continue running. Once started, screen management will resume, and any 
        /// navigator linkings that have been made will be disabled. 
        /// </summary>
        /// <param name="engine">Engine to stop</param>
        /// <returns>True if successfully stopped</returns>
        [DrasaLin("bool StopEngine(string engine)", "ZentaDex_PHIApplication_StopEngine")]
		public static bool StopEngine(string engine)
		{
			if(PermissionHandler.IsReadOnly())
			{
				return false;
			}

			if(ViewerTagManager.IsRunning)
			{
				// On the client, stopping Graphics only sets the StopViewer flag. True means the
				// flag was set, not that the viewer has already stopped.
				if(engine.ToUpper() == "GRAPHICS" && File.Exists(Paths.AppendInstallPath("Viewer.exe")))
				{
					RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.Graphics, string.Format(StringTable.StoppedEngine, "Graphics"));
					ConfigSuite.RuntimeConfiguration.Program.StopViewer = true;
					return true;
				}
				return EngineClientHelper.StopEngine(engine);
			}
			else
			{
				try
				{
					AbstractEngine.OnStopEngine(engine);
				}
				catch (Exception ex)
				{
					RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.PhiScript, ex);
					return false;
				}
			}
			return true;
		}

        /// <summary>
        /// Opens the data watcher.
        /// </summary>
        [DrasaLin("void OpenDataWatcher()", "ZentaDex_PHIApplication_OpenDataWatcher")]
		public static void OpenDataWatcher()
		{
			// A missing executable is logged as a warning and the call returns without throwing.
			if(!File.Exists(Paths.AppendInstallPath("DataWatcher.exe")))
			{
				RuntimeLogger.Log(MessageSeverity.Warning, new MessageData(string.Format(StringTable.FileNotFound, "DataWatcher.exe"), ""));
				return;
			}
			// DataWatcher always connects to localhost on the project port, e.g. "localhost
			// 15234", even when this process is a client.
			Process.Start(Paths.AppendInstallPath("DataWatcher.exe"), "localhost " + ProjectSettingsHandler.Port);
		}

        /// <summary>
        /// Set decimal values for the current project.
        /// </summary>
        /// <param name="iValue">Value between 0 and 8.</param>
        [DrasaLin("void SetDecimalNumbers(int iValue)", "ZentaDex_PHIApplication_SetDecimalNumbers")]
		public static void SetDecimalNumbers(int iValue)
		{
			if(PermissionHandler.IsReadOnly())
			{
				return;
			}

			// Accepted range is 0 to 8 inclusive. Out-of-range values are logged and leave the
			// current setting unchanged.
			if(iValue > 8 || iValue < 0)
			{
				RuntimeLogger.Log(MessageSeverity.Error, new MessageData(StringTable.DecimalValidation_Error, ""));
				return;
			}
			else
			{
				ProjectSettingsHandler.Decimals = iValue;
			}
		}

        /// <summary>
        /// Restarts the specified name of the engine ("Alarms", "Driver", "DataLogs", "Events", "Graphics", "Web", "OPCUA", "Tags", "OPCDA", "Simulator", "Language", "TCPUtility", "Graphics|Viewer|Server", "Graphics|Viewer|Server_Windowed". 'Server' is the value of graphics in ProjectSettings.cfg).
        /// You must use value corresponding to 'EnabledEngines' in ProjectSettings.cfg.
        /// </summary>
        /// <param name="engine">Engine to restart</param>
        /// <returns>True if successful</returns>
        [DrasaLin("bool RestartEngine(string engine)", "ZentaDex_PHIApplication_RestartEngine")]
		public static bool RestartEngine(string engine)
		{
			if(PermissionHandler.IsReadOnly())
			{
				return false;
			}

			if(ViewerTagManager.IsRunning)
			{
				// The name check and the file check are split here, but the outcome matches
				// StartEngine: without Viewer.exe the request is forwarded.
				if(engine.ToUpper() == "GRAPHICS")
				{
					if(File.Exists(Paths.AppendInstallPath("Viewer.exe")))
					{
                        if (ProjectSettingsHandler.CurrentProjectSetting != null)
						{
							Process.Start(Paths.AppendInstallPath("Viewer.exe"), ConfigSuite.RuntimeConfiguration.Program.RemoteIP + " " + ProjectSettingsHandler.Port + " " + "true");
						}
						else
						{
							Process.Start(Paths.AppendInstallPath("Viewer.exe"));
						}
						RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.Graphics, string.Format(StringTable.RestartedEngine, "Graphics"));
                        ConfigSuite.RuntimeConfiguration.Program.StopViewer = true;
                        return true;
					}
					else
					{
						return EngineClientHelper.RestartEngine(engine);
					}
				}
				else
				{
					return EngineClientHelper.RestartEngine(engine);
				}
			}
			else
			{
				try
				{
					AbstractEngine.OnRestartEngine(engine);
				}
				catch (Exception ex)
				{
					RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.PhiScript, ex);
					return false;
				}
			}

			return true;
		}

        /// <summary>
        /// Stop the application. Can stop the server or viewer.
        /// </summary>
        /// <returns>True if successful.</returns>
        [DrasaLin("bool StopApp()", "ZentaDex_PHIApplication_StopApp")]
		public static bool StopApp()
		{
			if(PermissionHandler.IsReadOnly())
			{
				return false;
			}

			// Shutdown needs the separate shutdown permission as well as a user who is not
			// read-only.
			if(!PermissionHandler.CanShutdownApp())
			{
				return false;
			}

			if(ViewerTagManager.IsRunning)
			{
				return EngineClientHelper.StopApp();
			}
			else
			{
				// The local path always reports true because no exception is caught here.
				AbstractEngine.OnStopApp(StringTable.SVApplication_StopApp_Message);
				return true;
			}
		}

        /// <summary>
        /// Stops the viewer.
        /// </summary>
        /// <returns>True if successful</returns>
        [DrasaLin("bool StopViewer()", "ZentaDex_PHIApplication_StopViewer")]
		public static bool StopViewer()
		{
			if(PermissionHandler.IsReadOnly())
			{
				return false;
			}

			// With several subscribed handlers, the value returned is that of the last handler
			// invoked.
			if(SVApplications.StopViewerEvent != null)
			{
				return SVApplications.StopViewerEvent();
			}
			return false;
		}

        /// <summary>
        /// Disconnect the stopviewer thread from the app and close the application.
        /// </summary>
        /// <returns>True if successful</returns>
        [DrasaLin("bool DisconnectViewer()", "ZentaDex_PHIApplication_DisconnectViewer")]
		public static bool DisconnectViewer()
		{
			if(PermissionHandler.IsReadOnly())
			{
				return false;
			}

			// With several subscribed handlers, the value returned is that of the last handler
			// invoked.
			if(SVApplications.DisconnectViewerEvent != null)
			{
				return SVApplications.DisconnectViewerEvent();
			}
			return false;
		}

        /// <summary>
        /// Calls the Pause function in all active engines except for the Web and Language engine.
        /// </summary>
        /// <returns>True if successfuly</returns>
        [DrasaLin("bool PauseEngines()", "ZentaDex_PHIApplication_PauseEngines")]
		public static bool PauseEngines()
		{
			if(PermissionHandler.IsReadOnly())
			{
				return false;
			}

			if(ViewerTagManager.IsRunning)
			{
                return EngineClientHelper.PauseEngines();
            }
			else
			{
				try
				{
					// Pause acts on the engines of this process in one call, and any exception
					// fails the whole request.
					AbstractEngine.Pause();
				}
				catch (Exception ex)
				{
					RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.PhiScript, ex);
					return false;
				}
			}

			return true;
		}
	}
}
