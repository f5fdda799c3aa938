/*
 * Runs the runtime process for a project. It can start as the active main server or as a standby
 * redundancy server that waits for the other node. Startup reads the command-line arguments, holds
 * two named mutexes, checks ports, login permission and licence, then builds `_engines`, registers
 * tag listeners and either runs the engines or waits for the other node. While running, timers and
 * a background thread refresh clock system tags, recheck the licence, collect garbage and poll the
 * other server through the static `Client`. That polling can switch this node between active and
 * standby and push tag values, settings, history, alarm, event and recipe files. Application_Exit
 * is the single shutdown path; KillRuntime runs it and then ends the process.
 */
using AlarmsEditor;
using AlarmsEditor.Util;
using ConfigSuite.Configuration;
using ConfigSuite.ProjectSettings;
using ConfigSuite.RuntimeConfiguration;
using Editors;
using Editors.Controls;
using GrpcService.Services;
using Kernel;
using Kernel.AppClient;
using Kernel.Clients;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.License;
using Kernel.Messages;
using Kernel.ProjectInfo;
using Kernel.Security;
using Kernel.Tag;
using MigratorVersionHelper;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Windows;
using static Kernel.Helpers.RedundancyHelper;
using SystemForms = System.Windows.Forms;
using Timer = System.Threading.Timer;
using WPFHelpers;
using WPFHelpers.Dialogs;
using System.Windows.Controls;
using System.Windows.Threading;
using WPFHelpers.Utils;
using FunctionLibrary;
using System.ComponentModel;
using TagsGroupEditor.Util;
using RecipeEditor.Utils;
using NSPlugin;
using System.Diagnostics.CodeAnalysis;
using Kernel.Alarm;

namespace RunTime {
	/// <summary>
	/// Interaction logic for App.xaml
	/// </summary>
	public partial class App : Application {

		#region Attributes

		/// <summary>
		/// Exit code handed to Shutdown when login fails or the logged-in user still lacks
		/// permission to start the application.
		/// </summary>
		public const Int32 ERROR_INSUFFICIENT_PRIVILEGES = 5;
		/// <summary>
		/// Engines in creation order. Application_Exit stops them from last to first,
		/// StartEngineHandler and StopEngineHandler find them by name, and CheckAllEnginesStarted
		/// polls every entry until each reports Started.
		/// </summary>
		IList<IEngine> _engines;
		/// <summary>
		/// Created initially owned at startup. If another process already owns it, startup shows an
		/// error and shuts down with exit code 3. Application_Exit waits up to 10 s for it and then
		/// releases it.
		/// </summary>
		System.Threading.Mutex _singleInstance = null;
		/// <summary>
		/// Owned by this process while startup runs, then released. From then on checkOnMutex tries
		/// to take it every second, and another holder is read as a request to shut down.
		/// </summary>
		System.Threading.Mutex _runningSignal = null;
		/// <summary>
		/// Splash window. It is created on its own STA thread, so UpdateSplash and CloseSplash
		/// reach it through its dispatcher. Until InitSplash assigns it, both calls do nothing.
		/// </summary>
		WPFHelpers.Splash.SplashScreen spl = null;
		Thread threadSplash;
		/// <summary>
		/// Thread running UpdateSystemTagsLoop. Every starter checks it for null, so at most one
		/// loop runs. Dispatcher_ShutdownStarted and Application_Exit cancel it and set it back to
		/// null.
		/// </summary>
		Thread updateSystemTagsThread { get; set; }
		CancellationToken updateSystemTagsCancellationToken;
		CancellationTokenSource updateSystemTagsCancellationTokenSource;
		/// <summary>
		/// Runs checkOnMutex every second, starting 500 ms after it is created.
		/// </summary>
		Timer m_timerStop;
		/// <summary>
		/// Runs VerifyClientsAlive every second on the main-server path.
		/// </summary>
		Timer m_timerClientsAlive;
		/// <summary>
		/// Runs a full garbage collection every 5 s from the start of Application_Startup.
		/// </summary>
		Timer m_tGarbageCollector;
		/// <summary>
		/// Licence recheck timer. Its state object is false for an activated licence and true for a
		/// trial, and CheckLicenseCallback reads that flag to decide whether to shut down at once.
		/// </summary>
		Timer m_timerLicense;
		SystemForms.NotifyIcon m_oNotifyIcon;
		/// <summary>
		/// Built once, when the type is first used, from the other server's address as
		/// MasterListenerClientHelper resolves it at that moment. Every call to the other node goes
		/// through this instance.
		/// </summary>
		static private MasterListenerClientHelper Client = new MasterListenerClientHelper(MasterListenerClientHelper.GetOtherServerIP());
		/// <summary>
		/// Project metadata loaded beside the project file on the main-server path.
		/// ActivateRedundancyRuntime replaces it with the one held in RedundancyHelper.MasterInfo
		/// when a standby node takes over.
		/// </summary>
		private ProjectInfo projectInfo = null;
		private HistoryEngine.HistoryEngine _historyEngine;
		private AlarmsEngine.AEngine _alarmEngine;
		/// <summary>
		/// Polls the other server every 5 s through VerifyRedundancyIsOnline.
		/// EnableVerifyRedundancyTime creates it lazily and only for redundant projects.
		/// </summary>
		private System.Timers.Timer m_oVerifyRedundancyTimer = null;
		/// <summary>
		/// Path of the executable matching the current role: RedundancyServerIHM.exe while this
		/// node is a redundancy server, Suite.exe otherwise. It is reassigned wherever the role
		/// flips.
		/// </summary>
		private String m_sSuitePath;
		private byte[] _buffer;
		/// <summary>
		/// Seconds counter. SetSystemTags adds one on each per-second call and publishes it in the
		/// RuntimeActiveTime tag.
		/// </summary>
		private int ActiveRuntimeTime;
		/// <summary>
		/// Starts true and is overwritten by CheckLicense from the licence type. The main-server
		/// path stops when it is still true, so a licence type of "RED" cannot run there.
		/// </summary>
		private bool IsRedundancyLicense = true;
		/// <summary>
		/// Counts failed periodic rechecks in a row. Tries 0 through 3 restore the previous status
		/// and count up, so the fifth consecutive failure calls LicenseShutDown. Any success resets
		/// it to 0.
		/// </summary>
		private int licenseCheckTries = 0;
		/// <summary>
		/// Taken with Monitor.TryEnter, so a System.Timers tick that fires while the previous poll
		/// is still talking to the other server is skipped instead of queued.
		/// </summary>
		private object lockVerifyRedundant = new object();
		/// <summary>
		/// Time returned by the other server when SwitchOver stops its redundancy server.
		/// </summary>
		private DateTime dtActivateRedundancyTime = new DateTime();
		/// <summary>
		/// One-shot timer armed by worker_DoWork while memory use stays above 95 %. It fires
		/// ShutdownApp after timeToCloseApp.
		/// </summary>
		private System.Threading.Timer Clock = null;
		/// <summary>
		/// 3 600 000 ms, which is one hour of continuous high memory use before ShutdownApp runs.
		/// </summary>
		private int timeToCloseApp = 3600000;
		/// <summary>
		/// Process ids of every viewer started by OpenViewer, whether at startup or from the tray.
		/// </summary>
		private List<int> pIds = new List<int>();
		/// <summary>
		/// Set at the end of Application_Exit. It makes repeated calls, from the dispatcher
		/// shutdown and from KillRuntime, return immediately.
		/// </summary>
		private bool alreadyExit = false;

		#endregion Attributes

		#region Constructor

		/// <summary>
		/// Culture is applied here, before any window or message is created, so StringTable texts
		/// and number and date formats follow the configured language from the first dialog on.
		/// </summary>
		public App() {
			_engines = new List<IEngine>();
			_buffer = new byte[4095];

			CultureInfo culture = ConfigSuite.Internationalization.InternationalizationHelper.GetCulture();
			ConfigSuite.Internationalization.StringTable.Culture = culture;
			Thread.CurrentThread.CurrentUICulture = culture;
			Thread.CurrentThread.CurrentCulture = culture;
		}

		#endregion Constructor

		#region Events

		private void Application_Startup(object sender, StartupEventArgs e) {
			// When ProcessHelper rejects the arguments, the handler returns before any status,
			// mutex, timer or engine is set up.
			if (!ProcessHelper.HasPermissionToRun(e.Args))
				return;

			// Both statuses start as Starting and Stopped, and startup moves them to their final values.
			RedundancyHelper.ServerStatus = StatusOfServer.Starting;
			RedundancyHelper.RedundancyStatus = StatusOfRedundancy.Stopped;

			// Exceptions from any thread are only logged here. CurrentDomain_UnhandledException
			// does not keep the process alive.
			AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
			Logger.RegisterOnAppCrash(AppCrashWindowExecute);

			// Named semaphore created by the process that launched this one with args[1] = true.
			// It is released on the early-exit paths below and once startup completes, so the
			// launcher stops waiting.
			System.Threading.Semaphore waitRuntime = null;
			bool hasWaitRuntime = false;
			bool startTest_OpenViewer = true;
			// Argument layout: args[0] is the project path, args[1] is the wait flag, and args[2]
			// is parsed here as a bool that controls opening the viewer. When args[0] is empty,
			// args[2] is read a second time as an int gRPC port. For example ["", "false", "5001"]
			// makes a redundancy server on port 5001 and leaves startTest_OpenViewer at its
			// default of true, because "5001" fails the bool parse.
			if (e.Args.Length >= 2) {
				bool.TryParse(e.Args[1], out hasWaitRuntime);
				if (hasWaitRuntime == true) {
					try {
						waitRuntime = System.Threading.Semaphore.OpenExisting("WaitSuiteRuntimeStarted".ToString());
					} catch {
						CustomMessageBox.Show("Semaphore not found...");
					}
				}

				if(e.Args.Length > 2) {
					bool.TryParse(e.Args[2], out startTest_OpenViewer);
				}
			}

			// First collection after 5 s, then every 5 s until Application_Exit disposes the
			// timer.
			m_tGarbageCollector = new Timer(new TimerCallback(GarbageCollectorTimer), null, 5000, 5000);

			try {
				// A missing PROCESSOR_ARCHITECTURE variable makes ToString throw, and that lands
				// in the catch, which records the program as not installed.
				ConfigHelper.HasPIInstalled = WPFHelper.IsProgramInstalled("PI-SDK", Environment.GetEnvironmentVariable("PROCESSOR_ARCHITECTURE").ToString().Equals("x86"));
			} catch(Exception) {
				ConfigHelper.HasPIInstalled = false;
			}

			Boolean verifyViewer = false;
			bool ownsMutex;
			// Reset so the role comes only from the arguments below: no arguments or an empty
			// project path means redundancy server, and any other value is a project path that
			// must exist.
			RedundancyHelper.IsRedundancyServer = false;

			// Hooked before any engine type is constructed, so their assemblies can be resolved
			// through Events.currentDomain_AssemblyResolve.
			AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(Events.currentDomain_AssemblyResolve);
			if (e.Args.Length == 0) {
				RedundancyHelper.IsRedundancyServer = true;
			} else if (String.IsNullOrEmpty(e.Args[0])) {
				RedundancyHelper.IsRedundancyServer = true;
				int GrpcServerPort = 0;
				if (e.Args.Length > 2 && Int32.TryParse(e.Args[2], out GrpcServerPort)) {
					ConfigSuite.Configuration.SmartViewPorts.GrpcServerPort = GrpcServerPort;
				}
			} else {
				// A missing project file frees the launcher, reports the error and shuts down with
				// exit code 2.
				bool fileExists = File.Exists(e.Args[0]);
				if (!fileExists) {
					if (waitRuntime != null)
						waitRuntime.Release();   
					
					CustomMessageBox.Show(ConfigSuite.Internationalization.StringTable.Runtime_Error_ProjectNotFound_Msg, ConfigSuite.Internationalization.StringTable.Runtime_Error_ProjectNotFound_Title);

					RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.System, ConfigSuite.Internationalization.StringTable.Runtime_Error_ProjectNotFound_Msg);
					Application.Current.Shutdown(2);
					return;
				}
			}

			if (RedundancyHelper.IsRedundancyServer)
				m_sSuitePath = Paths.AppendInstallPath("RedundancyServerIHM.exe");
			else
				m_sSuitePath = Paths.AppendInstallPath("Suite.exe");

			// When temporary files cannot be cleaned, startup stops here after freeing the
			// launcher, without calling Shutdown.
			if (ConfigurationHelper.CleanTemps(true)==false) {
				if (waitRuntime != null) {
					waitRuntime.Release();
				}
				return;
			}

			// A redundancy server started without arguments gets an empty project path. The real
			// project arrives later from the other node.
			if (e.Args.Length == 0 || e.Args[0] == null)
				Paths.Project = "";
			else {
				Paths.Project = e.Args[0];
			}

			// A fixed machine-wide mutex name makes a second runtime on the same machine fail
			// here, whatever project it was given.
			_singleInstance = new System.Threading.Mutex(true, "FC2D50D3-44E9-4a94-B84A-C32AD9FD2154", out ownsMutex);
			if (!ownsMutex) {
				if (waitRuntime != null) {
					waitRuntime.Release();
				}
				CustomMessageBox.Show(ConfigSuite.Internationalization.StringTable.Runtime_Error_AlreadyRunning_Msg, "QUAMELIN SmartView", MessageBoxButton.OK, MessageBoxImage.Error);
				RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.System, ConfigSuite.Internationalization.StringTable.Runtime_Error_AlreadyRunning_Msg);
				Application.Current.Shutdown(3);
				_singleInstance = null;
				return;
			}

			// If another holder already has the running signal, WaitOne blocks until it is
			// released. An abandoned mutex makes WaitOne throw instead of returning.
			_runningSignal = new System.Threading.Mutex(true, "2B8997F1-23D0-4852-A968-340E2A9304DE", out ownsMutex);
			while(ownsMutex == false) {
				ownsMutex = _runningSignal.WaitOne();
			}
			SecurityHandler.init();

			Program.IsRuntime = true;

			// The main server reads ProjectInfo from a ProjectInfo folder next to the project
			// file. For example, the project path C:\P\a.prj becomes
			// C:\P\ProjectInfo\ProjectInfo.proj. A path with no backslash gives LastIndexOf -1, so
			// the folder name is used relative to the current directory.
			if (RedundancyHelper.IsRedundancyServer == false) {
				projectInfo = new ProjectInfo();
				String name = Paths.Project.Substring(0, Paths.Project.LastIndexOf('\\') + 1).ToString()
					+ "ProjectInfo\\ProjectInfo.proj";

				projectInfo.Open(name);
				ProjectInfo.Info = projectInfo;
				// A hash mismatch is shown to the user, but startup carries on with the loaded
				// settings.
				if (!ProjectSettingsHandler.initProjectSettings(Paths.Project)) {
					CustomMessageBox.Show(ConfigSuite.Internationalization.StringTable.Error_HashDoesntMatch_DlgMsg, ConfigSuite.Internationalization.StringTable.Error_HashDoesntMatch_DlgTitle,
						MessageBoxButton.OK);
				}
				// This first MasterInfo uses getLocalIP. MainServer_ApplicationStartup later
				// rebuilds it with NetworkHelper.GetRedundancyLocalIp.
				RedundancyHelper.MasterInfo = new MasterInfo(projectInfo, getLocalIP(), Convert.ToInt32(RedundancyHelper.RedundancyPort));
				
				// The version migrator runs only for interactive starts. Runs launched with the
				// wait flag skip it.
				if (!hasWaitRuntime) {
					Migrator m = new Migrator(null);
					m.CheckVersions();
				}
			}

			if (ProjectSettingsHandler.CurrentProjectSetting != null) {
				// A project-level port overrides the default, or the one taken from args[2].
				// Without one, SmartViewPorts keeps its current value.
				if (ProjectSettingsHandler.Port != null && ProjectSettingsHandler.Port.HasValue) {
					SmartViewPorts.GrpcServerPort = (int)ProjectSettingsHandler.Port;
				}

				// A busy gRPC port ends the process through KillRuntime, so the return below only
				// runs if KillRuntime throws.
				if (IsPortInUse(SmartViewPorts.GrpcServerPort)) {
					CustomMessageBox.Show(string.Format(ConfigSuite.Internationalization.StringTable.ViewPort_PortAreadyInUse, SmartViewPorts.GrpcServerPort), ConfigSuite.Internationalization.StringTable.VXLView_ServerPortFieldName);
					KillRuntime(string.Format(ConfigSuite.Internationalization.StringTable.ViewPort_PortAreadyInUse, SmartViewPorts.GrpcServerPort), false);
					return;
				}

				// The web port check passes isWeb = true. A leftover process named RunTime holding
				// that port is killed and the port is treated as free.
				if (IsPortInUse(ProjectSettingsHandler.WebPort, true)) {
					CustomMessageBox.Show(string.Format(ConfigSuite.Internationalization.StringTable.WebPort_PortAreadyInUse, ProjectSettingsHandler.WebPort), ConfigSuite.Internationalization.StringTable.VXLView_ServerPortFieldName);
					KillRuntime(string.Format(ConfigSuite.Internationalization.StringTable.WebPort_PortAreadyInUse, ProjectSettingsHandler.WebPort), false);
					return;
				}

				if (ProjectSettingsHandler.IsAppRedundant) {
					// Waits in 1-second steps, at most five, while the status read above is
					// StandBy.
					StatusOfServer status = Client.ServerStatus(1000); // 1 segundo de espera;
					for (int i = 0; i < 5; i++) {
						if (status != StatusOfServer.StandBy)
							break;
						Thread.Sleep(1000);
					}
				}
			}

			// WPF windows need an STA thread with its own dispatcher. The 50 ms sleep gives
			// InitSplash time to assign spl, and until then UpdateSplash calls do nothing.
			threadSplash = new Thread(InitSplash);
			threadSplash.SetApartmentState(ApartmentState.STA);
			threadSplash.Start();
			Thread.Sleep(50);

			// User functions are compiled before the gRPC server starts, which is before any
			// client request or engine can call them.
			FunctionLibraryManager.CheckAndCompile();
			// The gRPC server has to be running before the login check, because the web API is
			// only started after a successful check.
			StartGrpcServer();
			// The user is checked twice: once before the login dialog and once after it closes
			// with true. A cancelled dialog or a user still without permission frees the launcher,
			// asks WPF to shut down with code 5, releases the running signal and closes the
			// splash.
			if (!PermissionHandler.CanStartApp()) {
				UpdateSplash(100d, ConfigSuite.Internationalization.StringTable.RuntimeSplash_Finishing);
				LicenseInfo.NumberOfViewers = 0;
				Window login = new LoginDialog() {
					WindowStartupLocation = WindowStartupLocation.CenterScreen
				};
				bool? loginResult = login.ShowDialog();
				if (loginResult != null && loginResult.Value) {
					if (!PermissionHandler.CanStartApp()) {
						if (waitRuntime != null)
							waitRuntime.Release();
						Application.Current.Shutdown(ERROR_INSUFFICIENT_PRIVILEGES);
						_runningSignal.ReleaseMutex();
						CloseSplash();
						CustomMessageBox.Show(ConfigSuite.Internationalization.StringTable.Runtime_Error_InsufficientPrivileges_Msg,
							ConfigSuite.Internationalization.StringTable.Runtime_Error_InsufficientPrivileges_Title);
						RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.System, ConfigSuite.Internationalization.StringTable.Runtime_Error_InsufficientPrivileges_Msg);
						return;
					}
				}
				else {
					if (waitRuntime != null)
						waitRuntime.Release();
					Application.Current.Shutdown(ERROR_INSUFFICIENT_PRIVILEGES);
					_runningSignal.ReleaseMutex();
					CloseSplash();
					CustomMessageBox.Show(ConfigSuite.Internationalization.StringTable.Runtime_Error_InsufficientPrivileges_Msg,
						ConfigSuite.Internationalization.StringTable.Runtime_Error_InsufficientPrivileges_Title);
					RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.System, ConfigSuite.Internationalization.StringTable.Runtime_Error_InsufficientPrivileges_Msg);
					return;
				}
			}

			StartWebApiServer();

			// Static AbstractEngine events route start, stop and quit requests raised by name from
			// engine code to this instance's handlers.
			AbstractEngine.StartEngine += StartEngineHandler;
			AbstractEngine.StopEngine += StopEngineHandler;
			AbstractEngine.StopApp += StopAppHandler;
			// Alarm events are mirrored to the other node only when redundancy is involved.
			// OnSetEvent also checks that this node is the running one.
			if (ProjectSettingsHandler.IsAppRedundant || RedundancyHelper.IsRedundancyServer) {
				AlarmsService.RegisterOnSetEvent(OnSetEvent);
			}

			// The order of the list matters: Application_Exit stops engines in reverse, so Rule
			// Based System stops first and Tunneling last. Fifteen engines at 5 each plus 10 for
			// tags bring the splash bar to 85.
			UpdateSplash(5, String.Format(ConfigSuite.Internationalization.StringTable.RuntimeSplash_StartingEngines, "Tunneling"));
			this._engines.Add(new TunnelingEngine.TunEngine());

			UpdateSplash(5, String.Format(ConfigSuite.Internationalization.StringTable.RuntimeSplash_StartingEngines, "History"));
			_historyEngine = new HistoryEngine.HistoryEngine();
			this._engines.Add(_historyEngine);

			UpdateSplash(5, String.Format(ConfigSuite.Internationalization.StringTable.RuntimeSplash_StartingEngines, "Service"));
			this._engines.Add(new ScriptEngine.SEngine());

			UpdateSplash(5, String.Format(ConfigSuite.Internationalization.StringTable.RuntimeSplash_StartingEngines, "Simulation"));
			this._engines.Add(new SimulationEngine.SimEngine());

			UpdateSplash(5, String.Format(ConfigSuite.Internationalization.StringTable.RuntimeSplash_StartingEngines, "OPC Client"));
			this._engines.Add(new OPCDAClientEngine.OPCDAEngine());

			UpdateSplash(5, String.Format(ConfigSuite.Internationalization.StringTable.RuntimeSplash_StartingEngines, "OPC HDA Client"));
			this._engines.Add(new OPCHDAClientEngine.OPCHDAEngine());

			UpdateSplash(5, String.Format(ConfigSuite.Internationalization.StringTable.RuntimeSplash_StartingEngines, "OPC UA Client"));
			this._engines.Add(new OPCUAClientEngine.OPCUAClientEngine());

			UpdateSplash(5, String.Format(ConfigSuite.Internationalization.StringTable.RuntimeSplash_StartingEngines, "Driver"));
			this._engines.Add(new DriverEngine.DriverEngine());

			UpdateSplash(5, String.Format(ConfigSuite.Internationalization.StringTable.RuntimeSplash_StartingEngines, "Database"));
			this._engines.Add(new DatabaseEngine.DBEngine());

			UpdateSplash(5, String.Format(ConfigSuite.Internationalization.StringTable.RuntimeSplash_StartingEngines, "VXL"));
			this._engines.Add(new VXLEngine.VXLEngine());

			UpdateSplash(5, String.Format(ConfigSuite.Internationalization.StringTable.RuntimeSplash_StartingEngines, "Trigger"));
			this._engines.Add(new EventsEngine.EvEngine());

			UpdateSplash(5, String.Format(ConfigSuite.Internationalization.StringTable.RuntimeSplash_StartingEngines, "Alarms"));
			this._alarmEngine = new AlarmsEngine.AEngine();
			this._engines.Add(this._alarmEngine);

			UpdateSplash(5, String.Format(ConfigSuite.Internationalization.StringTable.RuntimeSplash_StartingEngines, "Report"));
			this._engines.Add(new ReportEngine.RepEngine());

			UpdateSplash(5, String.Format(ConfigSuite.Internationalization.StringTable.RuntimeSplash_StartingEngines, "Recipe"));
			this._engines.Add(new RecipeEngine.RecipeEngine());

			UpdateSplash(5, String.Format(ConfigSuite.Internationalization.StringTable.RuntimeSplash_StartingEngines, "Rule Based System"));
			this._engines.Add(new RuleBasedSystemEngine.RuleBasedSystemEngine());

			UpdateSplash(10, ConfigSuite.Internationalization.StringTable.RuntimeSplash_InitializingTags);
			// Listener rules are registered before TagManager.Init on the main-server path, so
			// listening engines see the tags as they are loaded.
			foreach (IEngine oEngine in _engines) {
				if (oEngine.ListensTagManagerChanges)
					TagManager.AddListener(oEngine.ListenerRule);
			}

			// Standby start: the engines are created but none is run and tags are not initialised
			// here. The node only registers master-listener callbacks so that the other server can
			// activate it, push a saved project or put it on standby.
			if (RedundancyHelper.IsRedundancyServer) {
				UpdateSplash(5, ConfigSuite.Internationalization.StringTable.RuntimeSplash_LoadingRedundancyServer);

				if (waitRuntime!=null) {
					waitRuntime.Release();
				}

				MasterListenerService.RegisterOnActivateRuntime(ActivateRedundancyRuntime);
				// While standby, the deactivate callback stays removed. ActivateRedundancyRuntime
				// adds it and DeactivateRedundancyRuntime takes it away again.
				MasterListenerService.UnregisterOnDeactivateRuntime(DeactivateRedundancyRuntime);
				MasterListenerService.RegisterOnProjectSaved(ProjectSaved);
				MasterListenerService.RegisterOnStandBy(OnStandBy);
				MasterListenerService.RegisterStartSecondaryAloneHandler(StartRedundancyAlone);

				// Closing the WPF dispatcher, for example from checkOnMutex, runs
				// Dispatcher_ShutdownStarted and through it the shared exit sequence.
				this.Dispatcher.ShutdownStarted += new EventHandler(Dispatcher_ShutdownStarted);
				CreateIcon();

				if (ownsMutex) {
					_runningSignal.ReleaseMutex();
					ownsMutex = false;
				}

				UpdateSplash(100d, ConfigSuite.Internationalization.StringTable.RuntimeSplash_Finishing);
				// A run launched with the wait flag gets neither the mutex watch nor the
				// per-second tag loop.
				if (!hasWaitRuntime) {
					m_timerStop = new System.Threading.Timer(new TimerCallback(checkOnMutex), null, 500, 1000);

					if (updateSystemTagsThread == null) {
						updateSystemTagsCancellationTokenSource = new CancellationTokenSource();
						updateSystemTagsCancellationToken = updateSystemTagsCancellationTokenSource.Token;

						updateSystemTagsThread = new Thread(() => UpdateSystemTagsLoop());
						updateSystemTagsThread.Name = "Update System Tags";
						updateSystemTagsThread.Start();
					}
				}

				LicenseApi.FillLicenseInformations();
				RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.System, ConfigSuite.Internationalization.StringTable.Runtime_Started);
				CloseSplash();
				// The node ends as Waiting with redundancy StandBy. VerifyRedundancyIsOnline on
				// the active node reacts to Waiting by pairing with it.
				RedundancyHelper.ServerStatus = StatusOfServer.Waiting;
				RedundancyHelper.SetRedundancyServerStatusAndLog(StatusOfRedundancy.StandBy);
			}
			else {
				// The current culture is cloned because a thread culture may be read-only. The
				// copy takes the project's date pattern, separator and time pattern, and an empty
				// setting keeps the culture's own value.
				System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture.Clone() as CultureInfo;
				if (culture != null) {
					if (!string.IsNullOrEmpty(ProjectSettingsHandler.DateFormat))
						culture.DateTimeFormat.ShortDatePattern = ProjectSettingsHandler.DateFormat;
					if (!string.IsNullOrEmpty(ProjectSettingsHandler.DateSeparator))
						culture.DateTimeFormat.DateSeparator = ProjectSettingsHandler.DateSeparator;
					if (!string.IsNullOrEmpty(ProjectSettingsHandler.TimeFormat))
						culture.DateTimeFormat.LongTimePattern = ProjectSettingsHandler.TimeFormat;
					
					Thread.CurrentThread.CurrentUICulture = culture;
					Thread.CurrentThread.CurrentCulture = culture;
				}

				UpdateSplash(5, ConfigSuite.Internationalization.StringTable.RuntimeSplash_CheckingLicenseTags);

				// IsInitializingTagManager is raised only around Init, so permission checks that
				// read it behave differently only while tags are loading.
				PermissionHandler.IsInitializingTagManager = true;
				TagManager.Init(false, hasWaitRuntime);
				PermissionHandler.IsInitializingTagManager = false;

				// Projects without a SystemTags manager get one created, so the many GetSystemTag
				// calls below can find clock and redundancy tags.
				var systemTags = TagManager.GetManager("SystemTags", false);
				if (systemTags == null)
					TagManager.CreateSystemTags();

				String strErro = "";
				if (!CheckLicense(ref strErro)) {
					CustomMessageBox.Show(strErro, ConfigSuite.Internationalization.StringTable.Runtime_Error_LicenseError_Title);
					KillRuntime(strErro, true);
					return;
				}

				// An invalid licence offers to open LicenseRegister.exe with the quoted project
				// path. The runtime is then killed whichever button is pressed.
				if (!LicenseApi.CanExecuteQuamelinSmartView()) {
					var result = CustomMessageBox.Show(ConfigSuite.Internationalization.StringTable.License_Invalid, ConfigSuite.Internationalization.StringTable.Runtime_Error_LicenseError_Title, MessageBoxButton.YesNo);
					if (result == MessageBoxResult.Yes && File.Exists(Paths.AppendInstallPath("LicenseRegister.exe")))
					{
						Process.Start(Paths.AppendInstallPath("LicenseRegister.exe"), $"\"{Paths.Project}\"");
					}

					KillRuntime(ConfigSuite.Internationalization.StringTable.License_NotValid_Anymore, true);
					return;
				}

				if (IsRedundancyLicense && !RedundancyHelper.IsRedundancyServer) {
					CustomMessageBox.Show(ConfigSuite.Internationalization.StringTable.License_Redundancy_Error, ConfigSuite.Internationalization.StringTable.Runtime_Error_LicenseError_Title);
					KillRuntime(ConfigSuite.Internationalization.StringTable.License_Redundancy_Error, true);
					return;
				}

				// Trial licences are checked again at the moment of expiry and then every 5
				// minutes.
				if (LicenseApi.LicenseStatus == LicenseApi.Status.Activated) {
					// An activated licence passes false, so CheckLicenseCallback only rechecks every 5
					// minutes and never shuts down straight away.
					m_timerLicense = new System.Threading.Timer(new TimerCallback(CheckLicenseCallback), false, 5 * 60 * 1000, 5 * 60 * 1000);
				}
				else if ((LicenseApi.LicenseStatus == LicenseApi.Status.Trial || LicenseApi.LicenseStatus == LicenseApi.Status.FirstTrial) && LicenseApi.ExpirationDate.HasValue) {
					DateTime dtExpiration = LicenseApi.ExpirationDate.Value;
					TimeSpan tsTimeToExpired = dtExpiration.Subtract(DateTime.Now);

					// Timer due times must fit in an Int32, which is about 24.8 days. For an
					// expiry 40 days away, WaitLicenseCallback runs after about 24.8 days, re-arms
					// for the remaining 15.2 days and then hands over to CheckLicenseCallback.
					if (tsTimeToExpired.TotalMilliseconds > Int32.MaxValue) {
						m_timerLicense = new System.Threading.Timer(new TimerCallback(WaitLicenseCallback), true, Int32.MaxValue, 5 * 60 * 1000);
					} else {
						m_timerLicense = new System.Threading.Timer(new TimerCallback(CheckLicenseCallback), true, (int)tsTimeToExpired.TotalMilliseconds, 5 * 60 * 1000);
					}
				}

				//Populate Tags Group
				TagsGroupUtil.PopulateTagsGroupDic();

				if (ProjectSettingsHandler.AuditEnabled) {
					AuditHelper.TryAddAuditDatabase();
				}


				// First check runs at once (due time 0) and then every second.
				m_timerClientsAlive = new System.Threading.Timer(new TimerCallback(VerifyClientsAlive), null, 0, 1000);

				UpdateSplash(5, ConfigSuite.Internationalization.StringTable.RuntimeSplash_LoadingRedundancyServer);
				// A 1-second probe of the other server. Its result chooses the redundancy branch
				// below and is also read by the forwarding callbacks.
				OtherServerStatus = Client.ServerStatus(1000); // 1 segundo de espera;

				if (ProjectSettingsHandler.CurrentProjectSetting != null 
					&& ProjectSettingsHandler.CurrentProjectSetting.IsAppRedundant) {
					// Settings changes and dynamic tag changes are forwarded to the other node
					// from now on. The callbacks themselves send only while the other node is
					// StandBy.
					ProjectSettingsHandler.RegisterSendToRedundant(ProjectSetting_SendToRedundant);
					TagManager.RegisterAddDynamicTagToRedundantEvent(AddDynamicTagRedundant);
					TagManager.RegisterClearDynamicTagToRedundantEvent(ClearDynamicTagRedundant);
					TagManager.RegisterRemoveDynamicTagToRedundantEvent(RemoveDynamicTagRedundant);

					if (OtherServerStatus != StatusOfServer.NotAvailable) {
						// The Guid key identifies the project the other node has as master.
						// Guid.Empty means no master, and this node becomes master: it sets the
						// master, sends its project, then sets the master again with the same
						// arguments once the project has been sent.
						KeyValuePair<Guid, int> resultHasMaster = Client.HasMasterConfigured();
						if (resultHasMaster.Key.CompareTo(System.Guid.Empty) == 0) {
							Client.SetMasterServer(projectInfo, NetworkHelper.GetRedundancyLocalIp(),
								Int32.Parse(RedundancyHelper.RedundancyPort));
							Client.SetProjectName(Paths.ProjectFile);
							ProjectHelper.SendRedundancyProject();
							Client.SetMasterServer(projectInfo, NetworkHelper.GetRedundancyLocalIp(),
								Int32.Parse(RedundancyHelper.RedundancyPort));

							var tagSystem = TagManager.GetSystemTag("RedundancyActivated");
							if (tagSystem != null) {
								tagSystem.Value.Value = true;
							}

							EnableVerifyRedundancyTime();
						} else if (resultHasMaster.Key.CompareTo(projectInfo.ProjectID) == 0) {
							var tagSystem = TagManager.GetSystemTag("RedundancyActivated");
							if (tagSystem != null) {
								tagSystem.Value.Value = true;
							}

							string defaultMainServer = string.Empty;
							// Only the exact strings "Server 1" and "Server 2" pick an address.
							// Any other value leaves an empty string, no local address matches it,
							// and this node goes standby.
							if (ProjectSettingsHandler.CurrentProjectSetting.DefaultMainServer == "Server 1") {
								defaultMainServer = ProjectSettingsHandler.CurrentProjectSetting.Server1;
							} else if (ProjectSettingsHandler.CurrentProjectSetting.DefaultMainServer == "Server 2") {
								defaultMainServer = ProjectSettingsHandler.CurrentProjectSetting.Server2;
							}

							List<string> localIps = NetworkHelper.GetLocalIpAddresses();
							if (localIps.Contains(defaultMainServer)) {
								RedundancyHelper.ServerStatus = StatusOfServer.Switching;
								SwitchOver(projectInfo, true);
								verifyViewer = true;

								EnableVerifyRedundancyTime();
							} else {
								if (waitRuntime != null) {
									waitRuntime.Release();
								}

								RedundancyHelper.ServerStatus = StatusOfServer.Waiting;
								RedundancyHelper.SetRedundancyServerStatusAndLog(StatusOfRedundancy.StandBy);
								RedundancyHelper.IsRedundancyServer = true;
								// The master is the other configured address: when the local
								// addresses include Server1 the master is Server2, otherwise it is
								// Server1.
								RedundancyHelper.MasterInfo.MasterIP = localIps.Contains(ProjectSettingsHandler.CurrentProjectSetting.Server1) ? ProjectSettingsHandler.CurrentProjectSetting.Server2 : ProjectSettingsHandler.CurrentProjectSetting.Server1;
								m_sSuitePath = Paths.AppendInstallPath("RedundancyServerIHM.exe");

								MasterListenerService.RegisterOnActivateRuntime(ActivateRedundancyRuntime);
								MasterListenerService.UnregisterOnDeactivateRuntime(DeactivateRedundancyRuntime);
								MasterListenerService.RegisterOnProjectSaved(ProjectSaved);
								MasterListenerService.RegisterOnStandBy(OnStandBy);

								UpdateSplash(100d, ConfigSuite.Internationalization.StringTable.RuntimeSplash_Finishing);
								this.Dispatcher.ShutdownStarted += new EventHandler(Dispatcher_ShutdownStarted);
								CreateIcon();
								if (ownsMutex) {
									_runningSignal.ReleaseMutex();
									ownsMutex = false;
								}

								RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.System, ConfigSuite.Internationalization.StringTable.Runtime_Started);
								SetSystemTags(false, false, true, false);
								CloseSplash();
								EnableVerifyRedundancyTime();
								// Returning here skips MainServer_ApplicationStartup, so on this
								// branch no engine runs until OnStandBy or an activation callback
								// runs them.
								return;
							}
						} else {
							if (CustomMessageBox.Show("Main and redundancy server projects are different. Do you want to force redundancy with this project?", 
								"Different Projects", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes) {

								// Forcing redundancy passes sameProject = false, so
								// StopRedundancyServer receives true.
								SwitchOver(projectInfo, false);
								EnableVerifyRedundancyTime();

								var tagSystem = TagManager.GetSystemTag("RedundancyActivated");
								if (tagSystem != null) {
									tagSystem.Value.Value = true;
								}
							} else {
								// Refusing keeps this node as a standalone main server.
								RedundancyHelper.IsRedundancyServer = false;
								m_sSuitePath = Paths.AppendInstallPath("Suite.exe");
							}
						}
					} else {
						// The other server is unreachable here. Starting the poll lets
						// VerifyRedundancyIsOnline pair with it once it appears in the Waiting
						// state.
						if (OtherServerStatus != StatusOfServer.Running) {
							EnableVerifyRedundancyTime();

							RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.System, ConfigSuite.Internationalization.StringTable.Redundancy_Failed);
						}
					}
				}

				UpdateSplash(10, ConfigSuite.Internationalization.StringTable.RuntimeSplash_StartingApplication);
				// ownsMutex is still true on this path, so MainServer_ApplicationStartup releases
				// the running signal.
				MainServer_ApplicationStartup(ownsMutex, hasWaitRuntime, startTest_OpenViewer);
				// A node that did not take over pushes its tag values and settings so that the
				// reachable peer mirrors it.
				if (OtherServerStatus != StatusOfServer.NotAvailable && !verifyViewer && RedundancyHelper.ServerStatus == StatusOfServer.Running) {
					SendTagValues();
					Client.SendProjectSettings();
				}
				// After a takeover this node pulls what the previous active node recorded. Passing
				// false selects the download branch of each sync method.
				if (verifyViewer && !RedundancyHelper.IsRedundancyServer) {
					UpdateSplash(5, ConfigSuite.Internationalization.StringTable.RuntimeSplash_Finishing);
					Dictionary<String, Int64> otherInfo = MasterListenerService.GetPrioritaryInfo(PrioritaryTypesEnum.History);
					Dictionary<String, Int64> otherInfoAlarms = MasterListenerService.GetPrioritaryInfo(PrioritaryTypesEnum.Alarm);
					Dictionary<String, Int64> otherInfoEvents = MasterListenerService.GetPrioritaryInfo(PrioritaryTypesEnum.Event);
					SyncronizeHistoryFiles(projectInfo, otherInfo, false);
					SyncronizeAlarmHistoryFiles(projectInfo, otherInfoAlarms, false);
					SyncronizeEventsHistoryFiles(projectInfo, otherInfoEvents, false);

					var filesCopy = RecipeUtil.GetRecipesFilesToSync();
					SyncronizeRecipeFiles(projectInfo, filesCopy, false);
				}

				UpdateSplash(100d, ConfigSuite.Internationalization.StringTable.RuntimeSplash_Finishing);

				if (waitRuntime != null)
					waitRuntime.Release();

				// Final state for the main-server path, set whichever redundancy branch ran above.
				RedundancyHelper.ServerStatus = StatusOfServer.Running;
				RedundancyHelper.SetRedundancyServerStatusAndLog(StatusOfRedundancy.Active);

				CloseSplash();
			}
		}

		private bool IsPortInUse(int port, bool isWeb = false) {
			try {
				using (var p = new Process {
					StartInfo = new ProcessStartInfo {
						Arguments = "-a -n -o",
						FileName = "netstat.exe",
						UseShellExecute = false,
						CreateNoWindow = true,
						WindowStyle = ProcessWindowStyle.Hidden,
						RedirectStandardInput = true,
						RedirectStandardOutput = true,
						RedirectStandardError = true
					}
				}) {

					p.Start();
					var OutPut = p.StandardOutput.ReadToEnd() + p.StandardError.ReadToEnd();
					var Cols = 0;
					var Ports = "";

					//parse OutPut
					string[] Out = Regex.Split(OutPut, "\r\n");
					foreach (string Line in Out) {
						var CurLine = Regex.Split(Line, @"\s+");
						Cols = CurLine.Length;
						if (Cols > 5) {
							if (CurLine[1]=="UDP" || CurLine[1]=="TCP") {
								if (!CurLine[5].Equals("0")) {
									Ports = Regex.Replace(CurLine[2], @"\[(.*?)\]", "1.1.1.1").Split(':')[1].Replace(" ", "");
									if (port.ToString() == Ports) {
										// check if process is runtime
										int pid = 0;
										// Only for the web port: a holder process named RunTime is
										// killed and the port is reported free. That clears a
										// runtime left over from an earlier run.
										if(isWeb && Int32.TryParse(CurLine[Cols-1], out pid)) {
											using(var p2 = Process.GetProcessById(pid)) {
												if(p2.ProcessName.Equals("RunTime")) {
													p2.Kill();
													p2.Close();
													return false;
												}
											}
										}
										
										return true;
									}
								}
							}
						}
					}
				}
			} catch { }
			return false;
		}

		private void GrpcServerThread() {
			// Main blocks for the whole life of the server, which is why it runs on its own
			// thread. Application_Exit stops it through StopServer.
			GrpcService.Program.Main(new string[] { });
		}

		private void StartGrpcServer() {
			Thread grpcServerThread = new Thread(GrpcServerThread);
			grpcServerThread.Start();
		}

		private void StartWebApiServer() {
			Thread webApiServerThread = new Thread(WebApiServerThread);
			webApiServerThread.Start();
		}

		private void WebApiServerThread() {
			// Same pattern as the gRPC server, and WebAppServerApi.Program.StopServer ends it
			// during exit.
			WebAppServerApi.Program.Main(new string[] { });
		}

		private void StartDriversEngines() {
			String dir = Paths.DriverConfigPath;

			if (Directory.Exists(dir)) {
				String[] files = Directory.GetFiles(dir, "*.xml");
				foreach (String file in files) {
					String driverConfigName = Path.GetFileNameWithoutExtension(file);
					String driverEngineName = "Driver" + driverConfigName + "Engine";

					String driverPath = Paths.AppendInstallPath(driverEngineName + ".dll");

					if (File.Exists(driverPath)) {
						Assembly assembly = Assembly.LoadFile(driverPath);
						Type type = assembly.GetType(driverEngineName + "." + driverEngineName);
						IEngine iEngine = Activator.CreateInstance(type) as IEngine;

						if (iEngine != null) {
							_engines.Add(iEngine);
						}
					}
				}
			}
		}
		#region Splash

		/// <summary>
		/// The caller sleeps 20 ms and then queues the update without waiting for it. The increment
		/// is added to the bar's current value, so calls add up, and the 100 passed at the end adds
		/// to whatever has already been reached.
		/// </summary>
		private void UpdateSplash(double increment, string description) {
			if (spl != null) {
				Thread.Sleep(20);
				this.spl.Dispatcher.BeginInvoke(new Action(() => {
					this.spl.SetPBIncrementValue(this.spl.GetPBIncrementValue() + increment);
					this.spl.SetTbTextValue(description);
					WPFHelper.DoEvents();
				}));
			}
		}

		/// <summary>
		/// Setting DialogResult ends the ShowDialog call in InitSplash, which lets the splash
		/// thread finish. Before InitSplash has assigned spl, the call does nothing.
		/// </summary>
		private void CloseSplash() {
			if (spl != null) {
				this.spl.Dispatcher.BeginInvoke(new Action(() => {
					spl.DialogResult = true;
					spl.Close();
				}));
			}
		}

		/// <summary>
		/// Runs on the splash thread. The splash is shown modally there, so it keeps that thread's
		/// dispatcher running until CloseSplash ends it through DialogResult.
		/// </summary>
		private void InitSplash() {
			// spl is assigned before ShowDialog blocks, so from here on UpdateSplash and
			// CloseSplash can reach the window.
			spl = new WPFHelpers.Splash.SplashScreen() {
				WindowStartupLocation = WindowStartupLocation.CenterScreen
			};
			spl.ShowDialog();
		}

		#endregion Splash

		/// <summary>
		/// The licence is read, awaited and expanded before the checks. A version mismatch or a tag
		/// count above the licensed number fails with a message in error. For example, 5001 tags
		/// against a licence of 5000 fails. A licence type of "ENG" passes but starts the two-hour
		/// shutdown thread.
		/// </summary>
		private Boolean CheckLicense(ref String error) {
			LicenseApi.ReadLicenseActivationCode();
			LicenseApi.CheckLicenseWaiting();
			LicenseApi.FillLicenseInformations();

			if (!LicenseApi.CheckLicenseVersion()) {
				error = ConfigSuite.Internationalization.StringTable.Runtime_license_error_version;
				return false;
			}

			if (TagManager.findNumberOfTags() > LicenseInfo.NumberOfTags) {
				error = ConfigSuite.Internationalization.StringTable.Runtime_license_error;
				return false;
			}

			if (LicenseInfo.LicenseType == "ENG") {
				Thread killRuntimeThread = new Thread(KillRuntimeThread);
				killRuntimeThread.Start();
			}

			IsRedundancyLicense = LicenseInfo.LicenseType == "RED";

			return true;
		}

		/// <summary>
		/// Disposes the timer that just fired and computes the remaining time again. It chains
		/// waits of up to Int32.MaxValue ms until the expiry fits, then switches to
		/// CheckLicenseCallback with the shutdown flag set. ExpirationDate is read without a check
		/// because the timer is only armed when it had a value.
		/// </summary>
		public void WaitLicenseCallback(Object sender) {
			m_timerLicense.Dispose();

			var dtExpiration = LicenseApi.ExpirationDate.Value;
			var tsTimeToExpired = dtExpiration.Subtract(DateTime.Now);

			if (tsTimeToExpired.TotalMilliseconds > Int32.MaxValue) {
				m_timerLicense = new System.Threading.Timer(new TimerCallback(WaitLicenseCallback), true, Int32.MaxValue, 5 * 60 * 1000);
			} else {
				m_timerLicense = new System.Threading.Timer(new TimerCallback(CheckLicenseCallback), true, (int)tsTimeToExpired.TotalMilliseconds, 5 * 60 * 1000);
			}
		}

		/// <summary>
		/// The timer state arrives boxed and is parsed from its string form, so true (the trial
		/// path) shuts down at once. Any other state only rechecks.
		/// </summary>
		public void CheckLicenseCallback(Object sender) {
			//Verifica as licenças novamente.
			Boolean bThrowException = false;

			if (sender != null) {
				Boolean.TryParse(sender.ToString(), out bThrowException);
			}

			if (bThrowException) {
				LicenseShutDown();
				if (m_timerLicense != null) {
					m_timerLicense.Dispose();
					m_timerLicense = null;
				}
			}

			// The status is saved before being reset to None so that a failed recheck can put it
			// back and the runtime keeps running through up to four failures.
			LicenseApi.Status status = LicenseApi.LicenseStatus;
			LicenseApi.LicenseStatus = LicenseApi.Status.None;
			LicenseApi.ResetCache();

			LicenseApi.CheckLicenseWaiting();

			if (!LicenseApi.CanExecuteQuamelinSmartView() || !LicenseApi.CheckLicenseVersion()) {
				if (licenseCheckTries < 4) {
					LicenseApi.LicenseStatus = status;
					licenseCheckTries += 1;
				}
				else {
					LicenseShutDown();
				}
			} else {
				licenseCheckTries = 0;
			}
		}

		/// <summary>
		/// Runs on the UI thread. The 60-second timer kills the runtime even if nobody dismisses
		/// the modal message box, and dismissing the box kills it right away.
		/// </summary>
		private void LicenseShutDown() {
			this.Dispatcher.Invoke(new Action(() => {
				Timer killTimer = new Timer(KillRuntimeCallback, null, 60000, 60000);

				var licenseExpirationMessage = ConfigSuite.Internationalization.StringTable.License_NotValid_Anymore;
				CustomMessageBox.Show(licenseExpirationMessage,
					"QUAMELIN SmartView", MessageBoxButton.OK, MessageBoxImage.Warning);

				KillRuntime(ConfigSuite.Internationalization.StringTable.Runtime_License_Changed, false);
			}));
		}

		public void KillRuntimeCallback(Object sender) {
			KillRuntime(ConfigSuite.Internationalization.StringTable.Runtime_License_Changed, false);
		}

		/// <summary>
		/// Sleeps 119 minutes, logs a one-minute warning, sleeps 60 s and kills the runtime, 120
		/// minutes after the licence check.
		/// </summary>
		private void KillRuntimeThread() {
			int minutes = 120;

			RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.System, string.Format(ConfigSuite.Internationalization.StringTable.LicenseEngineering_Runtime_Warning, minutes));

			Thread.Sleep((minutes - 1) * 60 * 1000);

			RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.System, ConfigSuite.Internationalization.StringTable.LicenseEngineering_Runtime_OneMinute);

			Thread.Sleep(60000);

			String logMessage = string.Format(ConfigSuite.Internationalization.StringTable.LicenseEngineering_Runtime_Shutdown, minutes);

			KillRuntime(logMessage, false);
		}

		/// <summary>
		/// Runs on whatever thread calls it. The 500 ms pauses let the splash close and the log
		/// write before Application_Exit runs directly. Environment.Exit then ends the process with
		/// code 0 whatever the reason.
		/// </summary>
		private void KillRuntime(String message, bool closeSplash,
			LogLevel.MessageSeverity severity = LogLevel.MessageSeverity.Error) {

			if (closeSplash) 
				CloseSplash();

			Thread.Sleep(500);

			RuntimeLogger.Log(severity, RuntimeSource.System, message);

			Application_Exit(null, null);
			Thread.Sleep(500);
			Environment.Exit(0);
		}

		private void GarbageCollectorTimer(Object param) {
			GC.Collect();
		}

		/// <summary>
		/// Registered with Logger at startup. It shows a modal crash window for the logged message.
		/// </summary>
		private void AppCrashWindowExecute(Kernel.Messages.MessageData msg) {
			AppCrashWindow appCrashWindow = new AppCrashWindow(msg, AppCrashWindow.CrashAppName.Runtime);
			appCrashWindow.ShowDialog();
		}

		/// <summary>
		/// Non-Exception objects thrown from other languages are not logged.
		/// </summary>
		private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e) {
			if(e.ExceptionObject is Exception) {
				RuntimeLogger.Log(LogLevel.MessageSeverity.CriticalError, RuntimeSource.System, (Exception)e.ExceptionObject);
			}
		}

		/// <summary>
		/// Start of the main server once tags and licence are ready. Data providers for the other
		/// node are registered first, the listed engines are paused, every engine is run threaded,
		/// and Unpause follows once the OPC and web API servers are set up.
		/// </summary>
		private void MainServer_ApplicationStartup(Boolean owned, bool isTestContext = false, bool openViewer = true) {
			MasterListenerService.RegisterOnGetDiscrepantHistory(GetDiscrepantHistory);
			MasterListenerService.RegisterOnGetDiscrepantAlarm(GetDiscrepantAlarm);
			MasterListenerService.RegisterOnGetDiscrepantEvent(GetDiscrepantEvent);

			// The flag is cleared again in case anything raised it between Init and here.
			PermissionHandler.IsInitializingTagManager = false;
			TagPickerFeeder.Instance.AddTagsToTagsPickerFeeder(TagManager.Managers);
			TagPicker.CanCreateNewTag += TagPicker_CanCreateNewTag;

			AbstractEngine.Pause("Trigger");
			AbstractEngine.Pause("Tunneling");
			AbstractEngine.Pause("History");
			AbstractEngine.Pause("OPC Client");
			if (ConfigHelper.HasPIInstalled) {
				AbstractEngine.Pause("PI");
			}
			AbstractEngine.Pause("Driver");
			AbstractEngine.Pause("Database");
			AbstractEngine.Pause("Alarms");
			AbstractEngine.Pause("Report");

			TagPickerFeeder.Instance.AddTagsToTagsPickerFeeder(TagManager.Managers);
			// Removing before adding keeps the handler attached once, even though it was already
			// added above.
			TagPicker.CanCreateNewTag -= TagPicker_CanCreateNewTag;
			TagPicker.CanCreateNewTag += TagPicker_CanCreateNewTag;

			// With all flags false, the machine identity tags are written and, for redundant
			// projects, mirrored to the other server.
			SetSystemTags(false, false, false, false);

			foreach(IEngine engine in _engines) {
				engine.Run(EngType.Threaded);
			}

			// Not awaited: a pool thread polls every engine until all report Started.
			CheckAllEnginesStartedAsync();

			if (ProjectSettingsHandler.AutomaticOPCServerInit) {
				StartPhiOPCServer();
			}

			WebAppServerApi.WebApiServer.InitWebApiServer();

			AbstractEngine.Unpause();

			this.Dispatcher.ShutdownStarted += new EventHandler(Dispatcher_ShutdownStarted);
			CreateIcon();

			// The running signal is released only after every engine has been started and the tray
			// icon created.
			if (owned) {
				_runningSignal.ReleaseMutex();
				owned = false;
			}


			// Any process with the given name is killed under Program._processLock, and failures
			// are ignored.
			lock (Program._processLock) {
				try {
					Process[] processes = Process.GetProcessesByName("uaPLUS");
					if (processes.Length != 0) {
						foreach (Process proc in processes)
							proc.Kill();
					}
				} catch { }
			}


			if (ProjectSettingsHandler.UseOPCUA) {
				SVOpcUAServer.Init();
			}

			// A test-context run gets no mutex watch, performance worker or per-second tag loop.
			if (isTestContext == false) {
				m_timerStop = new System.Threading.Timer(new TimerCallback(checkOnMutex), null, 500, 1000);

				// The performance worker is started at ApplicationIdle, so it only begins after
				// the dispatcher has drained the startup work.
				this.Dispatcher.BeginInvoke(new Action(() => {
					PerformanceInfo.Initialize();
					BackgroundWorker worker = new BackgroundWorker();
					worker.DoWork += worker_DoWork;
					worker.RunWorkerAsync();
				}), DispatcherPriority.ApplicationIdle);

				if (updateSystemTagsThread == null) {
					updateSystemTagsCancellationTokenSource = new CancellationTokenSource();
					updateSystemTagsCancellationToken = updateSystemTagsCancellationTokenSource.Token;

					updateSystemTagsThread = new Thread(() => UpdateSystemTagsLoop());
					updateSystemTagsThread.Name = "Update System Tags";
					updateSystemTagsThread.Start();
				}
			}

			// Rebuilt with the redundancy address so that MasterInfo advertises the interface used
			// between the two nodes.
			RedundancyHelper.MasterInfo = new MasterInfo(projectInfo, NetworkHelper.GetRedundancyLocalIp(), Convert.ToInt32(RedundancyHelper.RedundancyPort));

			RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.System, ConfigSuite.Internationalization.StringTable.Runtime_Started);

			// The viewer opens only outside test context, when args[2] did not disable it, and
			// when CrossPlataformHelper reports Windows.
			if(!isTestContext && openViewer && CrossPlataformHelper.IsRuntimeWindows(true)) {
				OpenViewer();
			}
		}

		private static void StartPhiOPCServer() {
		}

		private static void StartPhiOPCServerThread() {
			string processLock = Program._processLock;
			lock (processLock) {
				try {
					Process[] processes = Process.GetProcessesByName("SVOPCServer");
					if (processes.Length != 0) {
						foreach (Process proc in processes)
							proc.Kill();
					}
				} catch { }
			}

			String path_msvcr = Paths.FormPath(System.Environment.SystemDirectory, "msvcr100.dll");
			if (!File.Exists(path_msvcr)) {
				File.Copy(Paths.FormPath(Paths.InstallPath, "msvcr100.dll"), path_msvcr);
			}

			String fileName = "";
			fileName = Paths.FormPath(Paths.InstallPath, "SVOPCServer.exe");

			if (File.Exists(fileName)) {
				System.Diagnostics.ProcessStartInfo PhiInfo = new System.Diagnostics.ProcessStartInfo(fileName);
				PhiInfo.WindowStyle = ProcessWindowStyle.Hidden;
				PhiInfo.UseShellExecute = true;
				PhiInfo.CreateNoWindow = true;

				Semaphore waitOpcServerStarted = new Semaphore(0, 1, "WaitPhiOpcServerStarted");

				lock (Program._processLock) {
					System.Diagnostics.Process PhiProc = new System.Diagnostics.Process() { StartInfo = PhiInfo };
					PhiProc.Start();
				}

				waitOpcServerStarted.WaitOne(new TimeSpan(0, 2, 0));
				waitOpcServerStarted.Close();
				waitOpcServerStarted = null;
				GC.Collect(2);
			}
		}

		/// <summary>
		/// Builds the tray icon. "Open viewer" is enabled only if Viewer.exe existed when the icon
		/// was built, while a double-click always calls OpenViewer, which logs a missing viewer.
		/// "Close" asks PermissionHandler first.
		/// </summary>
		private void CreateIcon() {

			m_oNotifyIcon = new SystemForms.NotifyIcon {
				Text = ConfigSuite.Internationalization.StringTable.Runtime_Tray_Label,
				Icon = WPFHelpers.Properties.Resources.Quamelin,
				Visible = true
			};

			// Icon Menu
			List<SystemForms.ToolStripItem> menuItems = new List<SystemForms.ToolStripItem>();

			var menuItem = new SystemForms.ToolStripMenuItem(ConfigSuite.Internationalization.StringTable.Runtime_ContextMenu_OpenViewer);
			menuItem.Click += FastConf_Click;

			FileInfo f = new FileInfo(Paths.AppendInstallPath("Viewer.exe"));
			menuItem.Enabled = f.Exists;
			menuItems.Add(menuItem);

			m_oNotifyIcon.DoubleClick += FastConfDoubleClick;

			menuItems.Add(new SystemForms.ToolStripSeparator());

			SystemForms.ToolStripMenuItem closeApp = new SystemForms.ToolStripMenuItem(ConfigSuite.Internationalization.StringTable.Runtime_Close);
			closeApp.Click += closeApp_Click;
			menuItems.Add(closeApp);

			SystemForms.ContextMenuStrip notifyIconMenu = new SystemForms.ContextMenuStrip();
			notifyIconMenu.Items.AddRange(menuItems.ToArray());
			m_oNotifyIcon.ContextMenuStrip = notifyIconMenu;
		}

		/// <summary>
		/// Runs when a standby node becomes active. Non-communication engines are already running
		/// from OnStandBy, so only the communication engines start here. ActivateRedundancyRuntime
		/// removed the discrepant-data providers just before, and they are registered again here.
		/// </summary>
		private void FailoverApplicationStartup() {
			MasterListenerService.RegisterOnGetDiscrepantHistory(GetDiscrepantHistory);
			MasterListenerService.RegisterOnGetDiscrepantAlarm(GetDiscrepantAlarm);
			MasterListenerService.RegisterOnGetDiscrepantEvent(GetDiscrepantEvent);

			// Binds the P/Invoke entry points of the type RunTimeManager names up front, and a failure is ignored.
			Type handle = typeof(Microsoft.Extensions.DependencyInjection.ServiceProviderServiceExtensions);
			try {
				Marshal.PrelinkAll(handle);
			} catch (Exception) {
			}

			// IsCommunicationEngine selects the same six engine types that
			// DeactivateRedundancyRuntime later stops.
			foreach (IEngine engine in _engines) {
				if (IsCommunicationEngine(engine)) {
					engine.Run(EngType.Threaded);
				}
			}

			Program.IsRuntime = true;

			lock (Program._processLock) {
				try {
					Process[] processes = Process.GetProcessesByName("uaPLUS");
					if (processes.Length != 0) {
						foreach (Process proc in processes)
							proc.Kill();
					}
				} catch { }
			}

			// With OPC UA enabled, the helper executable is started again after the kill above. A
			// missing executable shows an error and returns before the started message is logged.
			if (ProjectSettingsHandler.UseOPCUA) {
				String path_uaPlus = "";
				path_uaPlus = Paths.FormPath(Paths.InstallPath, "uaPLUS.Net4.exe");
				if (!File.Exists(path_uaPlus)) {
					CustomMessageBox.Show(String.Format(ConfigSuite.Internationalization.StringTable.uaPlusError, path_uaPlus));
					return;
				}

				System.Diagnostics.ProcessStartInfo uaPlusInfo = new System.Diagnostics.ProcessStartInfo(path_uaPlus);
				uaPlusInfo.WindowStyle = ProcessWindowStyle.Hidden;
				uaPlusInfo.UseShellExecute = true;
				uaPlusInfo.CreateNoWindow = true;

				lock (Program._processLock) {
					System.Diagnostics.Process uaPlusProc = new System.Diagnostics.Process() { StartInfo = uaPlusInfo };
					uaPlusProc.Start();
				}
			}

			RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.System, ConfigSuite.Internationalization.StringTable.Runtime_Started);
		}

		/// <summary>
		/// These six engine types only run on the active node. Every other engine also runs on
		/// standby.
		/// </summary>
		private Boolean IsCommunicationEngine(IEngine engine) {
			if (engine is SimulationEngine.SimEngine
				|| engine is OPCDAClientEngine.OPCDAEngine
				|| engine is OPCUAClientEngine.OPCUAClientEngine
				|| engine is DriverEngine.DriverEngine
				|| engine is DatabaseEngine.DBEngine
				|| engine is VXLEngine.VXLEngine) {
				return true;
			}
			return false;
		}
		/// <summary>
		/// Called when the other node pushes a saved project to this standby node. Tags are
		/// reloaded, the installed check and tag picker are refreshed, the performance worker
		/// starts again at idle priority, the web API server is finalised, and the project-saved
		/// system tags are written.
		/// </summary>
		public void ProjectSaved() {
			EnableVerifyRedundancyTime();
			PermissionHandler.IsInitializingTagManager = true;
			TagManager.Init(false, true);
			PermissionHandler.IsInitializingTagManager = false;

			try {
				ConfigHelper.HasPIInstalled = WPFHelper.IsProgramInstalled("PI-SDK", Environment.GetEnvironmentVariable("PROCESSOR_ARCHITECTURE").ToString().Equals("x86"));
			} catch (Exception) {
				ConfigHelper.HasPIInstalled = false;
			}

			TagPickerFeeder.Instance.AddTagsToTagsPickerFeeder(TagManager.Managers);
			TagPicker.CanCreateNewTag += TagPicker_CanCreateNewTag;

			MasterListenerService.RegisterOnActivateRedundancy(LoadRedundancyHistory);
			MasterListenerService.UnregisterOnActivateRedundancy(UnloadRedundancyHistory);

			this.Dispatcher.BeginInvoke(new Action(() => {
				PerformanceInfo.Initialize();
				BackgroundWorker worker = new BackgroundWorker();
				worker.DoWork += worker_DoWork;
				worker.RunWorkerAsync();
			}), DispatcherPriority.ApplicationIdle);

			WebAppServerApi.WebApiServer.FinalizeWebApiServer();
			SetSystemTags(false, true, false, false);
		}

		/// <summary>
		/// A version mismatch with the other server leaves this node in VersionConflit and starts no engines.
		/// </summary>
		public void OnStandBy() {
			String version = Client.GetServerVersion();
			// An empty or missing version from the other server leaves status and engines
			// untouched.
			if (!String.IsNullOrEmpty(version)) {
				if (version != ConfigSuite.Configuration.Version.PhiSuiteVersion) {
					RedundancyHelper.ServerStatus = StatusOfServer.VersionConflit;
					RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.System,
						ConfigSuite.Internationalization.StringTable.Runtime_RedundancyVersionConflit);
				}
				else {
					RedundancyHelper.ServerStatus = StatusOfServer.StandBy;
					RedundancyHelper.SetRedundancyServerStatusAndLog(StatusOfRedundancy.StandBy);

					// Only non-communication engines run on standby, so history, alarms and the
					// like stay current. Field communication stays with the active node until
					// failover.
					foreach(IEngine engine in _engines) {
						if(!IsCommunicationEngine(engine)) {
							engine.Run(EngType.Threaded);
						}
					}

					TagsGroupUtil.PopulateTagsGroupDic();
					CheckAllEnginesStartedAsync();
				}
			}
		}

		/// <summary>
		/// Each event goes to the other server over a new client that is closed right after the
		/// call. Only the running node of a redundant project forwards events.
		/// </summary>
		void OnSetEvent(EventItem eventItem) {
			if (ProjectSettingsHandler.IsAppRedundant && RedundancyHelper.ServerStatus == StatusOfServer.Running) {
				AlarmServiceClients alarmClient = new AlarmServiceClients(GetOtherServerIP());
				alarmClient.setEvent(eventItem);
				alarmClient.Close();
			}
		}

		/// <summary>
		/// async void, so callers continue immediately, and exceptions from the polling task are
		/// not observed here.
		/// </summary>
		async private void CheckAllEnginesStartedAsync() {
			await Task.Run(() => CheckAllEnginesStarted());
		}

		/// <summary>
		/// Publishes the current result in AbstractEngine.AllEnginesStarted on every pass, every 10
		/// ms. An engine that never reports Started keeps the loop polling.
		/// </summary>
		private void CheckAllEnginesStarted() {
			bool allStarted = false;
			while(!allStarted) {
				allStarted = true;
				foreach(IEngine engine in _engines) {
					if(!engine.Started) {
						allStarted = false;
						break;
					}
				}
				AbstractEngine.AllEnginesStarted = allStarted;
				Thread.Sleep(10);
			}
		}

		/// <summary>
		/// Called once when told to run alone. Redundancy tags are cleared (activation time set to
		/// zero ticks), a standby node activates itself and writes its machine tags, and the
		/// handler unregisters itself. Both roles end as Running with redundancy Active.
		/// </summary>
		public void StartRedundancyAlone() {
			RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.System, ConfigSuite.Internationalization.StringTable.Redundancy_ServerOffline);

			var tagRedundancyActivate = TagManager.GetSystemTag("RedundancyActivated");
			if (tagRedundancyActivate != null)
				tagRedundancyActivate.Value.Value = false;
			tagRedundancyActivate = TagManager.GetSystemTag("RedundancyActivatedTime");
			if (tagRedundancyActivate != null)
				tagRedundancyActivate.Value.Value = new DateTime(0);

			if (RedundancyHelper.IsRedundancyServer) {
				RedundancyHelper.IsRedundancyServer = false;
				ActivateRedundancyRuntime();

				var machineIP = NetworkHelper.GetRedundancyLocalIp();
				tagRedundancyActivate = TagManager.GetSystemTag("ActiveMachine");
				if (tagRedundancyActivate != null) {
					tagRedundancyActivate.Value.Value = $"{machineIP}/{Environment.MachineName}";
				}
				tagRedundancyActivate = TagManager.GetSystemTag("MachineName");
				if (tagRedundancyActivate != null) {
					tagRedundancyActivate.Value.Value = $"{Environment.MachineName}";
				}
				tagRedundancyActivate = TagManager.GetSystemTag("MachineIP");
				if (tagRedundancyActivate != null) {
					tagRedundancyActivate.Value.Value = $"{machineIP}";
				}
				tagRedundancyActivate = TagManager.GetSystemTag("ActivatedTime");
				if (tagRedundancyActivate != null) {
					tagRedundancyActivate.Value.Value = DateTime.Now;
				}

				RedundancyHelper.ServerStatus = StatusOfServer.Running;
				RedundancyHelper.SetRedundancyServerStatusAndLog(StatusOfRedundancy.Active);
				RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.System, "Runtime activated with success.");
			}

			MasterListenerService.UnRegisterStartSecondaryAloneHandler(StartRedundancyAlone);
			RedundancyHelper.ServerStatus = StatusOfServer.Running;
			RedundancyHelper.SetRedundancyServerStatusAndLog(StatusOfRedundancy.Active);
		}

		/// <summary>
		/// Only redundant projects are polled. The timer is created once with a 5000 ms interval,
		/// and later calls just turn it back on.
		/// </summary>
		private void EnableVerifyRedundancyTime() {
			if (ProjectSettingsHandler.CurrentProjectSetting != null && ProjectSettingsHandler.CurrentProjectSetting.IsAppRedundant) {
				if (m_oVerifyRedundancyTimer == null) {
					m_oVerifyRedundancyTimer = new System.Timers.Timer(5000);
					m_oVerifyRedundancyTimer.Elapsed += new ElapsedEventHandler(VerifyRedundancyIsOnline);
				}

				m_oVerifyRedundancyTimer.Enabled = true;
				m_oVerifyRedundancyTimer.Start();
			}
		}

		/// <summary>
		/// Runs on a pool thread every 5 s. If the other node is Waiting, this node pairs with it.
		/// If it stays unreachable while this node is StandBy, this node takes over. If both are
		/// Running, the node that is not the default main server steps down. The pending project
		/// request and project send flags are handled whenever the other node answers as Running or
		/// StandBy.
		/// </summary>
		private void VerifyRedundancyIsOnline(object sender, ElapsedEventArgs e) {
			if (Monitor.TryEnter(lockVerifyRedundant)) {
				try {
					DateTime dtNow = DateTime.Now;
					OtherServerStatus = Client.ServerStatus(1000);

					if (OtherServerStatus == StatusOfServer.Running || OtherServerStatus == StatusOfServer.StandBy) {
						// RequestRedundancyProject and NeedToSendRedundancyProject are
						// RedundancyHelper statics. Each is cleared before its call, so a failed
						// call is not retried.
						if (RequestRedundancyProject) {
							RequestRedundancyProject = false;
							Client.RequestRedundancyProject();
						}

						if (NeedToSendRedundancyProject) {
							NeedToSendRedundancyProject = false;
							ProjectHelper.SendRedundancyProject();
						}
					}

					if (OtherServerStatus == StatusOfServer.Waiting) {
						ITag tag = TagManager.GetSystemTag("RedundancyActivated");
						if (tag != null) {
							tag.Value.Value = true;
						}

						tag = TagManager.GetSystemTag("RedundancyActivatedTime");
						if (tag != null) {
							tag.Value.Value = dtNow;
						}

						// Only the main node drives pairing. The history, alarm and event uploads
						// send only entries newer than the other node's latest timestamp for each
						// file.
						if (!RedundancyHelper.IsRedundancyServer) {
							var resultHasMaster = Client.HasMasterConfigured();
							if (resultHasMaster.Key.CompareTo(System.Guid.Empty) == 0) {
								string defaultMainServer = string.Empty;
								if (ProjectSettingsHandler.CurrentProjectSetting.DefaultMainServer == "Server 1") {
									defaultMainServer = ProjectSettingsHandler.CurrentProjectSetting.Server1;
								} else if (ProjectSettingsHandler.CurrentProjectSetting.DefaultMainServer == "Server 2") {
									defaultMainServer = ProjectSettingsHandler.CurrentProjectSetting.Server2;
								}

								List<string> localIps = NetworkHelper.GetLocalIpAddresses();
								// An empty default main server also pairs. For example, with
								// DefaultMainServer set to "None", the pairing address comes from
								// GetRedundancyLocalIp instead of a configured server.
								if (defaultMainServer == string.Empty || localIps.Contains(defaultMainServer)) {
									var serverIP = localIps.Contains(defaultMainServer) ? defaultMainServer : NetworkHelper.GetRedundancyLocalIp();
									Client.SetProjectName(Paths.ProjectFile);
									ProjectHelper.SendRedundancyProject();
									Client.SetMasterServer(projectInfo, serverIP,
										Int32.Parse(RedundancyHelper.RedundancyPort));
									SendTagValues();
									Client.SendProjectSettings();

									ProprietaryInfo otherInfo = Client.GetProprietaryFilesInfo();
									if (ContainsHistoryFiles(projectInfo)) {
										SyncronizeHistoryFiles(projectInfo, otherInfo.Histories, true);
									}
									if (ContainsAlarmsHistoryFiles()) {
										SyncronizeAlarmHistoryFiles(projectInfo, otherInfo.Alarms, true);
									}
									if (ContainsEventsHistoryFiles()) {
										SyncronizeEventsHistoryFiles(projectInfo, otherInfo.Events, true);
									}

									var filesCopy = RecipeUtil.GetRecipesFilesToSync();
									SyncronizeRecipeFiles(projectInfo, filesCopy, true);
								}
							}
							else if (resultHasMaster.Key.CompareTo(projectInfo.ProjectID) == 0) {
								Client.SetMasterServer(projectInfo, NetworkHelper.GetRedundancyLocalIp(),
									Int32.Parse(RedundancyHelper.RedundancyPort));
								tag = TagManager.GetSystemTag("RedundancyActivated");
								if (tag != null) {
									tag.Value.Value = true;
								}

								tag = TagManager.GetSystemTag("RedundancyActivatedTime");
								if (tag != null) {
									tag.Value.Value = dtNow;
								}

								SendTagValues();
								Client.SendProjectSettings();

								ProprietaryInfo otherInfo = Client.GetProprietaryFilesInfo();
								if (ContainsHistoryFiles(projectInfo)) {
									SyncronizeHistoryFiles(projectInfo, otherInfo.Histories, true);
								}
								if (ContainsAlarmsHistoryFiles()) {
									SyncronizeAlarmHistoryFiles(projectInfo, otherInfo.Alarms, true);
								}
								if (ContainsEventsHistoryFiles()) {
									SyncronizeEventsHistoryFiles(projectInfo, otherInfo.Events, true);
								}

								var filesCopy = RecipeUtil.GetRecipesFilesToSync();
								SyncronizeRecipeFiles(projectInfo, filesCopy, true);
							}
							else {
								// The peer masters another project, so this node stays a plain
								// main server.
								RedundancyHelper.IsRedundancyServer = false;
								m_sSuitePath = Paths.AppendInstallPath("Suite.exe");
							}
						}
					}
					else if (OtherServerStatus == StatusOfServer.NotAvailable && RedundancyHelper.ServerStatus == StatusOfServer.StandBy) {
						// Three probes 500 ms apart must all fail before a standby node treats the
						// other node as gone.
						Thread.Sleep(500);
						OtherServerStatus = Client.ServerStatus(1000);
						if (OtherServerStatus == StatusOfServer.NotAvailable) {
							Thread.Sleep(500);
							OtherServerStatus = Client.ServerStatus(1000);
						}

						if (OtherServerStatus == StatusOfServer.NotAvailable) {
							RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.System, ConfigSuite.Internationalization.StringTable.Redundancy_ServerOffline);

							ITag tagRedundancyActivate = TagManager.GetSystemTag("RedundancyActivated");
							if (tagRedundancyActivate != null)
								tagRedundancyActivate.Value.Value = false;
							tagRedundancyActivate = TagManager.GetSystemTag("RedundancyActivatedTime");
							if (tagRedundancyActivate != null)
								tagRedundancyActivate.Value.Value = new DateTime(0);

							if (RedundancyHelper.IsRedundancyServer) {
								RedundancyHelper.IsRedundancyServer = false;
								ActivateRedundancyRuntime();

								tagRedundancyActivate = TagManager.GetSystemTag("ActiveMachine");
								var machineIP = NetworkHelper.GetRedundancyLocalIp();
								if (tagRedundancyActivate != null) {
									tagRedundancyActivate.Value.Value = $"{machineIP}/{Environment.MachineName}";
								}
								tagRedundancyActivate = TagManager.GetSystemTag("MachineName");
								if (tagRedundancyActivate != null) {
									tagRedundancyActivate.Value.Value = $"{Environment.MachineName}";
								}
								tagRedundancyActivate = TagManager.GetSystemTag("MachineIP");
								if (tagRedundancyActivate != null) {
									tagRedundancyActivate.Value.Value = $"{machineIP}";
								}
								tagRedundancyActivate = TagManager.GetSystemTag("ActivatedTime");
								if (tagRedundancyActivate != null) {
									tagRedundancyActivate.Value.Value = DateTime.Now;
								}

								// A standby node started with the wait flag has no tag loop yet,
								// so one is started on takeover.
								if (updateSystemTagsThread == null) {
									updateSystemTagsCancellationTokenSource = new CancellationTokenSource();
									updateSystemTagsCancellationToken = updateSystemTagsCancellationTokenSource.Token;

									updateSystemTagsThread = new Thread(() => UpdateSystemTagsLoop());
									updateSystemTagsThread.Name = "Update System Tags";
									updateSystemTagsThread.Start();
								}

								RedundancyHelper.ServerStatus = StatusOfServer.Running;
								RedundancyHelper.SetRedundancyServerStatusAndLog(StatusOfRedundancy.Active);
								RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.System, "Runtime activated with success.");
							}
						}
					}
					else if (OtherServerStatus == StatusOfServer.Running && RedundancyHelper.ServerStatus == StatusOfServer.Running) {
						// Split brain: "Server 1" and "None" keep Server1 active, so the node
						// holding Server2's address deactivates. "Server 2" does the reverse.
						if (ProjectSettingsHandler.CurrentProjectSetting.DefaultMainServer == "Server 1"
							|| ProjectSettingsHandler.CurrentProjectSetting.DefaultMainServer == "None") {
							if (NetworkHelper.GetLocalIpAddresses().Contains(
								ProjectSettingsHandler.CurrentProjectSetting.Server2)) {
								DeactivateRedundancyRuntime();
							}
						} else if (ProjectSettingsHandler.CurrentProjectSetting.DefaultMainServer == "Server 2") {
							if (NetworkHelper.GetLocalIpAddresses().Contains(
								ProjectSettingsHandler.CurrentProjectSetting.Server1)) {
								DeactivateRedundancyRuntime();
							}
						}
					}
				} catch (Exception ex) {
					// Any failure in a poll is logged as a warning and the next tick tries again.
					RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.Redundancy, ex.ToString());
				} finally {
					Monitor.Exit(lockVerifyRedundant);
				}
			}
		}

		/// <summary>
		/// Becoming active swaps callbacks: stop waiting for activation, accept deactivation, stop
		/// serving discrepant data to the peer, and forward settings and dynamic tags. projectInfo
		/// is taken from MasterInfo because a redundancy server may have started without a project.
		/// </summary>
		private void ActivateRedundancyRuntime() {
			MasterListenerService.UnregisterOnActivateRuntime(ActivateRedundancyRuntime);
			MasterListenerService.RegisterOnDeactivateRuntime(DeactivateRedundancyRuntime);
			MasterListenerService.UnregisterOnGetDiscrepantHistory(GetDiscrepantHistory);
			MasterListenerService.UnregisterOnGetDiscrepantAlarm(GetDiscrepantAlarm);
			MasterListenerService.UnregisterOnGetDiscrepantEvent(GetDiscrepantEvent);

			ProjectSettingsHandler.RegisterSendToRedundant(ProjectSetting_SendToRedundant);
			TagManager.RegisterAddDynamicTagToRedundantEvent(AddDynamicTagRedundant);
			TagManager.RegisterClearDynamicTagToRedundantEvent(ClearDynamicTagRedundant);
			TagManager.RegisterRemoveDynamicTagToRedundantEvent(RemoveDynamicTagRedundant);

			RedundancyHelper.MasterInfo.MasterIP = getLocalIP();
			projectInfo = RedundancyHelper.MasterInfo.ProjInfo;
			RedundancyHelper.ServerStatus = StatusOfServer.Running;
			RedundancyHelper.SetRedundancyServerStatusAndLog(StatusOfRedundancy.Active);
			FailoverApplicationStartup();
		}

		/// <summary>
		/// Stepping down stops only the communication engines, so the others keep running as on any
		/// standby node. The callbacks go back to the standby set, and MasterIP points at the other
		/// server.
		/// </summary>
		private void DeactivateRedundancyRuntime() {
			foreach (IEngine engine in _engines) {
				if (IsCommunicationEngine(engine)) {
					engine.Stop();
				}
			}

			MasterListenerService.RegisterOnActivateRuntime(ActivateRedundancyRuntime);
			MasterListenerService.UnregisterOnDeactivateRuntime(DeactivateRedundancyRuntime);
			MasterListenerService.RegisterOnGetDiscrepantHistory(GetDiscrepantHistory);
			MasterListenerService.RegisterOnGetDiscrepantAlarm(GetDiscrepantAlarm);
			MasterListenerService.RegisterOnGetDiscrepantEvent(GetDiscrepantEvent);

			ProjectSettingsHandler.UnregisterSendToRedundant(ProjectSetting_SendToRedundant);
			TagManager.UnregisterAddDynamicTagToRedundantEvent(AddDynamicTagRedundant);
			TagManager.UnregisterClearDynamicTagToRedundantEvent(ClearDynamicTagRedundant);
			TagManager.UnregisterRemoveDynamicTagToRedundantEvent(RemoveDynamicTagRedundant);

			RedundancyHelper.MasterInfo.MasterIP = GetOtherServerIP();
			RedundancyHelper.IsRedundancyServer = true;
			RedundancyHelper.ServerStatus = StatusOfServer.StandBy;
			RedundancyHelper.SetRedundancyServerStatusAndLog(StatusOfRedundancy.StandBy);

			ITag tag = TagManager.GetSystemTag("RedundancyActivated");
			if (tag != null) {
				tag.Value.Value = true;
			}

			tag = TagManager.GetSystemTag("RedundancyActivatedTime");
			if (tag != null) {
				tag.Value.Value = DateTime.Now;
			}
		}

		/// <summary>
		/// Converts engine items per tag into transfer items, using TimeFormatted as the timestamp.
		/// The tag names and keys follow whatever getHistoryData returns.
		/// </summary>
		public Dictionary<String, List<Kernel.History.HistoryItem>> GetDiscrepantHistory(List<String> tagNames, DateTime startDate, DateTime endDate) {
			Dictionary<String, List<Kernel.History.HistoryItem>> historyData = new Dictionary<string, List<Kernel.History.HistoryItem>>();

			Dictionary<String, IEnumerable<Kernel.History.HistoryEngItem>> historyEngData = _historyEngine.getHistoryData(tagNames,
				startDate, endDate);
			foreach (KeyValuePair<String, IEnumerable<Kernel.History.HistoryEngItem>> hist in historyEngData) {
				List<Kernel.History.HistoryItem> itemList = new List<Kernel.History.HistoryItem>();

				foreach (Kernel.History.HistoryEngItem item in hist.Value) {
					Kernel.History.HistoryItem itemHist = new Kernel.History.HistoryItem();
					itemHist.Value = item.Value;
					itemHist.Quality = item.Quality;
					itemHist.Timestamp = item.TimeFormatted;

					itemList.Add(itemHist);
				}

				historyData.Add(hist.Key, itemList);
			}

			return historyData;
		}

		/// <summary>
		/// Faz a associação de tags com seus respectivos alarmes. O objetivo é retornar os alarmes de 
		/// acordo com a tag e o tipo de alarme.
		/// </summary>
		/// <param name="docNames">Lista de documentos a serem pesquisados alarmesSistema/Processo/MapaAlarmes</param>
		/// <param name="startDate">Data Início</param>
		/// <param name="endDate">Data Fim</param>
		/// <returns></returns>
		public Dictionary<String, List<Kernel.Alarm.AlarmEngItem>> GetDiscrepantAlarm(List<String> docNames, DateTime startDate, DateTime endDate) {
			Dictionary<String, List<Kernel.Alarm.AlarmEngItem>> alarmData = new Dictionary<string, List<Kernel.Alarm.AlarmEngItem>>();

			foreach (string docName in docNames) {
				AlarmsEditor.ADocument document = AlarmsUtil.GetAlarmDocument(docName);
				// Upper-case tag name mapped to the alarm fields checked for that tag.
				// Dictionary.Add throws if a document lists the same tag twice.
				Dictionary<string, List<Kernel.Alarm.AlarmFields>> fieldDic = new Dictionary<string, List<Kernel.Alarm.AlarmFields>>();
				if (document != null) {
					List<Kernel.Alarm.AlarmFields> ListAlarmFields = new List<Kernel.Alarm.AlarmFields>();
					foreach (AlarmItem alarmItem in document.Alarms) {
						if (alarmItem.Tag != null) {
							fieldDic.Add(alarmItem.Tag.ToUpper(), ListAlarmFields);

							if (AlarmUtils.IsChecked(alarmItem.Fields, Kernel.Alarm.AlarmFields.LoLo))
								ListAlarmFields.Add(Kernel.Alarm.AlarmFields.LoLo);
							if (AlarmUtils.IsChecked(alarmItem.Fields, Kernel.Alarm.AlarmFields.Lo))
								ListAlarmFields.Add(Kernel.Alarm.AlarmFields.Lo);
							if (AlarmUtils.IsChecked(alarmItem.Fields, Kernel.Alarm.AlarmFields.Hi))
								ListAlarmFields.Add(Kernel.Alarm.AlarmFields.Hi);
							if (AlarmUtils.IsChecked(alarmItem.Fields, Kernel.Alarm.AlarmFields.HiHi))
								ListAlarmFields.Add(Kernel.Alarm.AlarmFields.HiHi);
							if (AlarmUtils.IsChecked(alarmItem.Fields, Kernel.Alarm.AlarmFields.Deviation))
								ListAlarmFields.Add(Kernel.Alarm.AlarmFields.Deviation);
							if (AlarmUtils.IsChecked(alarmItem.Fields, Kernel.Alarm.AlarmFields.Freeze))
								ListAlarmFields.Add(Kernel.Alarm.AlarmFields.Freeze);
							if (AlarmUtils.IsChecked(alarmItem.Fields, Kernel.Alarm.AlarmFields.WatchDog))
								ListAlarmFields.Add(Kernel.Alarm.AlarmFields.WatchDog);
							if (AlarmUtils.IsChecked(alarmItem.Fields, Kernel.Alarm.AlarmFields.True))
								ListAlarmFields.Add(Kernel.Alarm.AlarmFields.True);
							if (AlarmUtils.IsChecked(alarmItem.Fields, Kernel.Alarm.AlarmFields.False))
								ListAlarmFields.Add(Kernel.Alarm.AlarmFields.False);
						}
					}
				}

				List<Kernel.Alarm.AlarmHistItem> historyData = new List<Kernel.Alarm.AlarmHistItem>();
				// A document that cannot be found still gets a lookup, with an empty field map.
				_alarmEngine.getAlarmDataFromFile(docName, fieldDic, startDate, endDate, historyData, null);

				List<Kernel.Alarm.AlarmEngItem> alarmEngData = new List<Kernel.Alarm.AlarmEngItem>();
				foreach (Kernel.Alarm.AlarmHistItem item in historyData) {
					Kernel.Alarm.AlarmEngItem alarmItem = new Kernel.Alarm.AlarmEngItem(item);
					alarmEngData.Add(alarmItem);
				}

				// A document name passed twice has its items appended under one key.
				if (!alarmData.ContainsKey(docName))
					alarmData.Add(docName, alarmEngData);
				else
					alarmData[docName].AddRange(alarmEngData);
			}

			return alarmData;
		}

		/// <summary>
		/// Wraps every user event the alarm engine returns for the range. A null filter is passed
		/// through.
		/// </summary>
		public List<Kernel.Alarm.EventEngItem> GetDiscrepantEvent(DateTime startDate, DateTime endDate) {
			List<Kernel.Alarm.EventEngItem> eventData = new List<Kernel.Alarm.EventEngItem>();

			List<Kernel.Alarm.EventItem> userEventList = _alarmEngine.GetEvents(startDate, endDate, null).ToList();
			foreach (var userEvent in userEventList) {
				Kernel.Alarm.EventEngItem eventItem = new Kernel.Alarm.EventEngItem(userEvent);
				eventData.Add(eventItem);
			}

			return eventData;
		}

		/// <summary>
		/// Builds one map per tag from full tag name to property name and string value, and sends
		/// it in a single ProcessTagValues call. The two activation-time tags are skipped so that
		/// each node keeps its own.
		/// </summary>
		private void SendTagValues() {
			Dictionary<String, Dictionary<String, String>> allTagValues = new Dictionary<string, Dictionary<string, string>>();

			var tags = TagManager.RetrieveAllTags(true);
			foreach (var itag in tags) {
				if ((string)itag.Name.Value == "SystemTags/RuntimeActivatedTime" || (string)itag.Name.Value == "SystemTags/ActivatedTime")
					continue;

				Dictionary<String, String> tagValue = new Dictionary<String, String>();

				List<string> listPropertyName = new ObjectReflector(itag).GetPropertyNames();

				// Numeric tags add seven alarm kinds and boolean tags add two, under keys such as
				// "HI.STATE" or "TRUE.ACKTIME". Other tag kinds send only reflected properties.
				if (itag is ITagNumeric) {
					ITagNumeric itagNumeric = (ITagNumeric)itag;

					Dictionary<String, String> propToSend = GetAlarmProps(itagNumeric, "LOLO");
					if (propToSend != null) {
						foreach (KeyValuePair<String, String> item in propToSend)
							tagValue.Add(item.Key, item.Value);
					}

					propToSend = GetAlarmProps(itagNumeric, "LO");
					if (propToSend != null) {
						foreach (KeyValuePair<String, String> item in propToSend)
							tagValue.Add(item.Key, item.Value);
					}

					propToSend = GetAlarmProps(itagNumeric, "HI");
					if (propToSend != null) {
						foreach (KeyValuePair<String, String> item in propToSend)
							tagValue.Add(item.Key, item.Value);
					}

					propToSend = GetAlarmProps(itagNumeric, "HIHI");
					if (propToSend != null) {
						foreach (KeyValuePair<String, String> item in propToSend)
							tagValue.Add(item.Key, item.Value);
					}

					propToSend = GetAlarmProps(itagNumeric, "DEVIATION");
					if (propToSend != null) {
						foreach (KeyValuePair<String, String> item in propToSend)
							tagValue.Add(item.Key, item.Value);
					}

					propToSend = GetAlarmProps(itagNumeric, "FREEZE");
					if (propToSend != null) {
						foreach (KeyValuePair<String, String> item in propToSend)
							tagValue.Add(item.Key, item.Value);
					}

					propToSend = GetAlarmProps(itagNumeric, "WATCHDOG");
					if (propToSend != null) {
						foreach (KeyValuePair<String, String> item in propToSend)
							tagValue.Add(item.Key, item.Value);
					}
				} else if (itag is ITagBool) {
					ITagBool itagBool = (ITagBool)itag;

					Dictionary<String, String> propToSend = GetAlarmProps(itagBool, "TRUE");
					if (propToSend != null) {
						foreach (KeyValuePair<String, String> item in propToSend)
							tagValue.Add(item.Key, item.Value);
					}

					propToSend = GetAlarmProps(itagBool, "FALSE");
					if (propToSend != null) {
						foreach (KeyValuePair<String, String> item in propToSend)
							tagValue.Add(item.Key, item.Value);
					}
				}

				// A property name that the tag cannot index (index -1) is left out.
				foreach (string propertyName in listPropertyName) {
					var propertyIndex = itag.GetPropertyIndex(propertyName);
					if (propertyIndex != -1) {
						var property = itag.GetProperty(propertyIndex);
						if (property != null) {
							Object value = property.Value;
							tagValue.Add(propertyName, Convert.ToString(value));
						}
					}
				}

				allTagValues.Add((string)itag.Name.Value, tagValue);
			}

			Client.ProcessTagValues(allTagValues);
		}

		/// <summary>
		/// Collects state, start, return and ack properties for one alarm kind. For example, ("HI"
		/// on a numeric tag) gives the keys HI.STATE, HI.STARTTIME, HI.RETURNTIME and HI.ACKTIME.
		/// The numeric switch upper-cases the type, but the boolean switch compares it as given, so
		/// only "TRUE" and "FALSE" match there. An empty type or a tag of another kind gives an
		/// empty map.
		/// </summary>
		private Dictionary<String, String> GetAlarmProps(Kernel.Tag.ITag itag, String type) {
			Dictionary<String, String> props = new Dictionary<String, String>();

			if (!String.IsNullOrEmpty(type)) {
				Kernel.Tag.ITagProperty stat = null;
				Kernel.Tag.ITagProperty oc = null;
				Kernel.Tag.ITagProperty fc = null;
				Kernel.Tag.ITagProperty ac = null;

				Kernel.Tag.ITagNumeric itagNum = itag as Kernel.Tag.ITagNumeric;
				if (itagNum != null) {
					switch (type.ToUpper()) {
						case "LOLO":
							stat = itagNum.LimitAlarmLoLo.AlarmState;
							oc = itagNum.LimitAlarmLoLo.StartTime;
							fc = itagNum.LimitAlarmLoLo.ReturnTime;
							ac = itagNum.LimitAlarmLoLo.AckTime;
							break;
						case "LO":
							stat = itagNum.LimitAlarmLo.AlarmState;
							oc = itagNum.LimitAlarmLo.StartTime;
							fc = itagNum.LimitAlarmLo.ReturnTime;
							ac = itagNum.LimitAlarmLo.AckTime;
							break;
						case "HI":
							stat = itagNum.LimitAlarmHi.AlarmState;
							oc = itagNum.LimitAlarmHi.StartTime;
							fc = itagNum.LimitAlarmHi.ReturnTime;
							ac = itagNum.LimitAlarmHi.AckTime;
							break;
						case "HIHI":
							stat = itagNum.LimitAlarmHiHi.AlarmState;
							oc = itagNum.LimitAlarmHiHi.StartTime;
							fc = itagNum.LimitAlarmHiHi.ReturnTime;
							ac = itagNum.LimitAlarmHiHi.AckTime;
							break;
						case "DEVIATION":
							stat = itagNum.DeviationAlarm.AlarmState;
							oc = itagNum.DeviationAlarm.StartTime;
							fc = itagNum.DeviationAlarm.ReturnTime;
							ac = itagNum.DeviationAlarm.AckTime;
							break;
						case "FREEZE":
							stat = itagNum.FreezeAlarm.AlarmState;
							oc = itagNum.FreezeAlarm.StartTime;
							fc = itagNum.FreezeAlarm.ReturnTime;
							ac = itagNum.FreezeAlarm.AckTime;
							break;
						case "WATCHDOG":
							stat = itagNum.WatchDogAlarm.AlarmState;
							oc = itagNum.WatchDogAlarm.StartTime;
							fc = itagNum.WatchDogAlarm.ReturnTime;
							ac = itagNum.WatchDogAlarm.AckTime;
							break;
					}
				}
				else {
					Kernel.Tag.ITagBool itagBool = itag as Kernel.Tag.ITagBool;
					if (itagBool != null) {
						switch (type) {
							case "TRUE":
								stat = itagBool.BooleanAlarm.AlarmState;
								oc = itagBool.BooleanAlarm.StartTime;
								fc = itagBool.BooleanAlarm.ReturnTime;
								ac = itagBool.BooleanAlarm.AckTime;
								break;
							case "FALSE":
								stat = itagBool.BooleanAlarmFalse.AlarmState;
								oc = itagBool.BooleanAlarmFalse.StartTime;
								fc = itagBool.BooleanAlarmFalse.ReturnTime;
								ac = itagBool.BooleanAlarmFalse.AckTime;
								break;
						}
					}
				}

				if (stat != null) {
					props.Add(type.ToUpper() + ".STATE", Convert.ToString(stat));
				}
				if (oc != null) {
					props.Add(type.ToUpper() + ".STARTTIME", Convert.ToString(oc));
				}
				if (fc != null) {
					props.Add(type.ToUpper() + ".RETURNTIME", Convert.ToString(fc));
				}
				if (ac != null) {
					props.Add(type.ToUpper() + ".ACKTIME", Convert.ToString(ac));
				}
			}

			return props;
		}

		/// <summary>
		/// Dynamic tag and settings changes are forwarded only while the other server reports
		/// StandBy.
		/// </summary>
		private void AddDynamicTagRedundant(String tagName, Dictionary<String, object> properties) {
			if (OtherServerStatus == StatusOfServer.StandBy) {
				Client.AddDynamicTag(tagName, properties);
			}
		}

		private void ClearDynamicTagRedundant(String tagName) {
			if (OtherServerStatus == StatusOfServer.StandBy) {
				Client.ClearDynamicTag(tagName);
			}
		}

		private void RemoveDynamicTagRedundant(String tagName, int index) {
			if (OtherServerStatus == StatusOfServer.StandBy) {
				Client.RemoveDynamicTag(tagName, index);
			}
		}

		private void ProjectSetting_SendToRedundant() {
			if (OtherServerStatus == StatusOfServer.StandBy) {
				Client.SendProjectSettings();
			}
		}

		private void LoadRedundancyHistory() {
		}

		private void UnloadRedundancyHistory() {
		}

		#region Synchronize History Data

		/// <summary>
		/// True when any .HF file exists anywhere under the project's History folder.
		/// </summary>
		private Boolean ContainsHistoryFiles(ProjectInfo _proj) {
			String dir = Paths.AppendProjectPath("History");
			if (!Directory.Exists(dir))
				return false;
			DirectoryInfo di = new DirectoryInfo(dir);
			var files = di.GetFiles("*.HF", SearchOption.AllDirectories);
			return files.ToList().Count() > 0;
		}

		/// <summary>
		/// Guarded by the named mutex "MUTEX_KEYFILE", which the alarm and event sync also use.
		/// Upload sends each .HF file, trimmed to entries newer than the peer's timestamp when the
		/// peer reported one. Download registers the item callback and asks for the files in dic.
		/// </summary>
		private void SyncronizeHistoryFiles(ProjectInfo _proj, Dictionary<String, Int64> dic, Boolean sendToRedundant) {
			//Mutex file
			System.Threading.Mutex mutex;
			bool newMutex;
			mutex = new System.Threading.Mutex(true, "MUTEX_KEYFILE", out newMutex);
			// The constructor grants ownership only when it creates the mutex, so an existing one
			// has to be waited on.
			if (!newMutex)
				mutex.WaitOne();
			if (sendToRedundant) {
				RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.History, ConfigSuite.Internationalization.StringTable.Redundancy_HistorySynchro_M_R);

				if (Directory.Exists(Paths.AppendProjectPath("History"))) {
					try {
						DirectoryInfo di = new DirectoryInfo(Paths.AppendProjectPath("History"));
						var files = di.GetFiles("*.HF", SearchOption.AllDirectories);

						foreach (var file in files.ToList()) {
							FileStream fs = file.Open(FileMode.Open, FileAccess.Read);

							string fileName = file.Name;
							// The lookup key is the part before the first underscore. For example,
							// "Tank_A.HF" becomes "Tank", while "Tank.HF" keeps its extension.
							if (fileName.Contains("_"))
								fileName = fileName.Split("_")[0];

							string newFile = file.FullName + "_red";
							try {
								Int64 oldValue;
								if (dic != null && dic.TryGetValue(fileName, out oldValue)) {
									List<Kernel.History.HistoryEngItem> allList = ProtoBuf.Serializer.DeserializeItems<Kernel.History.HistoryEngItem>(fs, ProtoBuf.PrefixStyle.Base128, 0).ToList();
									List<Kernel.History.HistoryEngItem> newHistory = new List<Kernel.History.HistoryEngItem>();

									foreach (var item in allList) {
										if (item.Timestamp > oldValue)
											newHistory.Add(item);
									}

									// Nothing newer than the peer's copy means the file is
									// skipped. The finally block still closes the stream and
									// removes the temporary file.
									if (newHistory.Count == 0)
										continue;

									using (FileStream newFs = new FileStream(newFile, FileMode.Append, FileAccess.Write)) {
										foreach(var item in newHistory) {
											ProtoBuf.Serializer.SerializeWithLengthPrefix(newFs, item, ProtoBuf.PrefixStyle.Base128);
										}
									}

									fs.Close();
									fs.Dispose();
									fs = new FileStream(newFile, FileMode.Open, FileAccess.Read);
								}

								string fileNameToReceive = Path.GetFileName(file.FullName);
								// Fixed 16 384-byte chunks. For example, 40 000 bytes go out as
								// two full chunks and a final 7 232-byte chunk, and a length that
								// is an exact multiple ends with an empty chunk.
								long total = fs.Length / 16384;
								long restante = fs.Length % 16384;
								int i = 0;
								int tam = 0;

								for (i = 0, tam = 0; i < total; i++) {
									var bytes = new Byte[16384];
									fs.Read(bytes, tam, 16384);
									Client.UploadHistoryFile(_proj.ProjectName, fileNameToReceive, bytes);
								}

								var b = new Byte[restante];
								fs.Read(b, 0, (Int32)restante);
								Client.UploadHistoryFile(_proj.ProjectName, fileNameToReceive, b);

							} catch (Exception ex) {
								RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.History, ex.Message);
							} finally {
								if (fs != null) {
									fs.Close();
									fs.Dispose();
									fs = null;
								}

								if (File.Exists(newFile))
									File.Delete(newFile);
							}
						}
					} catch (Exception) {

					}
				}
			} else {
				RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.History, ConfigSuite.Internationalization.StringTable.Redundancy_HistorySynchro_R_M);

				// No download happens when the peer reports nothing. The mutex is then released by
				// the common release below.
				if (dic.Count > 0) {
					try {
						Client.RegisterOnProcessHistItemRedundancyEvent(ProcessDownloadHistoryRedundancy);
						Client.DownloadHistoryFiles(dic);
					} finally {
						// The mutex is nulled after release so the common release at the end is
						// skipped.
						mutex.ReleaseMutex();
						mutex = null;
					}
				}
			}

			if (mutex != null) {
				mutex.ReleaseMutex();
				mutex = null;
			}

			RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.History, ConfigSuite.Internationalization.StringTable.Redundancy_HistorySynchronized);
		}

		/// <summary>
		/// Items received from the peer are merged, then written out to the history files at once.
		/// </summary>
		private void ProcessDownloadHistoryRedundancy(Dictionary<String, Kernel.History.HistoryItem[]> historyItems) {
			_historyEngine.Manager.WriteDiscrepantItems(historyItems);
			_historyEngine.Manager.WriteFiles(null);
		}

		/// <summary>
		/// Alarm history lives in .ALR files under AlarmsPath, searched recursively.
		/// </summary>
		private Boolean ContainsAlarmsHistoryFiles() {
			String dir = Paths.AlarmsPath;
			if (!Directory.Exists(dir))
				return false;
			DirectoryInfo di = new DirectoryInfo(dir);
			var files = di.GetFiles("*.ALR", SearchOption.AllDirectories);
			return files.ToList().Count() > 0;

		}

		/// <summary>
		/// Same flow as the history sync, for alarm lines. Entries without a tag name are dropped,
		/// and OrderTime ticks are compared with the peer's value. The mutex is taken only when
		/// uploading and the folder exists.
		/// </summary>
		private void SyncronizeAlarmHistoryFiles(ProjectInfo _proj, Dictionary<String, Int64> dic, Boolean sendToRedudant) {
			if (sendToRedudant) {
				RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.Alarm, ConfigSuite.Internationalization.StringTable.Redundancy_AlarmHistorySynchro_M_R);

				if (Directory.Exists(Paths.AlarmsPath)) {
					//Mutex file
					System.Threading.Mutex mutex;
					bool newMutex;
					mutex = new System.Threading.Mutex(true, "MUTEX_KEYFILE", out newMutex);
					if (!newMutex)
						mutex.WaitOne();

					try {
						DirectoryInfo di = new DirectoryInfo(Paths.AlarmsPath);
						var files = di.GetFiles("*.ALR", SearchOption.AllDirectories);

						foreach (var file in files.ToList()) {
							FileStream fs = file.Open(FileMode.Open, FileAccess.Read);

							string fileName = file.Name;
							if (fileName.Contains("_"))
								fileName = fileName.Split("_")[0];

							string newFile = file.FullName + "_red";
							try {
							Int64 oldValue;
							if (dic != null && dic.TryGetValue(fileName, out oldValue)) {
								List<Kernel.Alarm.AlarmEngItem> newHistory = new List<Kernel.Alarm.AlarmEngItem>();

								using (StreamReader sw = new StreamReader(fs)) {
									while (!sw.EndOfStream) {
										Kernel.Alarm.AlarmEngItem alarmHItem = Kernel.Alarm.AlarmEngItem.Deserialize(sw.ReadLine());
										if (alarmHItem != null && !String.IsNullOrEmpty(alarmHItem.TagName)) {
											if (alarmHItem.OrderTime.Ticks > oldValue)
												newHistory.Add(alarmHItem);
										}
									}
								}

								// No newer lines means the file is skipped. The finally block
								// still releases the stream and deletes the temporary file.
								if (newHistory.Count == 0)
									continue;

								using (StreamWriter fw = new StreamWriter(newFile)) {
									foreach (var item in newHistory) {
										fw.WriteLine(item.Serialize());
									}
								}

								fs.Close();
								fs.Dispose();
								fs = new FileStream(newFile, FileMode.Open, FileAccess.Read);
							}

							string fileNameToReceive = Path.GetFileName(file.FullName);
							long total = fs.Length / 16384;
							long restante = fs.Length % 16384;
							int i = 0;
							int tam = 0;

							for (i = 0, tam = 0; i < total; i++) {
								var bytes = new Byte[16384];
								fs.Read(bytes, tam, 16384);
								Client.UploadAlarmHistoryFile(_proj.ProjectName, fileNameToReceive, bytes);
							}

							var b = new Byte[restante];
							fs.Read(b, 0, (Int32)restante);
							Client.UploadAlarmHistoryFile(_proj.ProjectName, fileNameToReceive, b);
							} catch (Exception ex) {
								RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Alarm, ex.Message);
							} finally {
							fs.Close();
							fs.Dispose();
							fs = null;

							if (File.Exists(newFile))
								File.Delete(newFile);
							}
						}
					} catch (Exception ex) {
						RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Alarm, ex.Message);
					} finally {
						// Released in the outer finally, so a failure while listing files cannot
						// keep the mutex held.
						mutex.ReleaseMutex();
						mutex = null;
					}
				}
			} else {
				RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.History, ConfigSuite.Internationalization.StringTable.Redundancy_AlarmHistorySynchro_R_M);
				// Downloading takes no file mutex here.
				if (dic.Count > 0) {
					Client.RegisterOnProcessAlarmItemRedundancyEvent(ProcessDownloadAlarmRedundancy);
					Client.DownloadAlarmFiles(dic);
				}
			}

			RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.History, ConfigSuite.Internationalization.StringTable.Redundancy_AlarmHistorySynchronized);
		}

		private void ProcessDownloadAlarmRedundancy(Dictionary<String, Kernel.Alarm.AlarmEngItem[]> alarmsItems) {
			_alarmEngine.AlarmManager.WriteDiscrepantItems(alarmsItems);
		}

		private Boolean ContainsEventsHistoryFiles() {
			String dir = Paths.AlarmsPath;
			if (!Directory.Exists(dir))
				return false;
			DirectoryInfo di = new DirectoryInfo(dir);
			var files = di.GetFiles("*.EV", SearchOption.AllDirectories);
			return files.ToList().Count() > 0;
		}

		/// <summary>
		/// Event-file version of the same sync. When uploading, the mutex is taken even if the
		/// alarms folder is missing and released at the end. A failing file ends the loop for the
		/// remaining files, and the outer catch swallows the exception.
		/// </summary>
		private void SyncronizeEventsHistoryFiles(ProjectInfo _proj, Dictionary<String, Int64> dic, Boolean sendToRedudant) {
			System.Threading.Mutex mutex = null;

			if (sendToRedudant) {
				RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.Alarm, ConfigSuite.Internationalization.StringTable.Redundancy_EventHistorySynchro_M_R);
				//Mutex file
				bool newMutex;
				mutex = new System.Threading.Mutex(true, "MUTEX_KEYFILE", out newMutex);
				if (!newMutex)
					mutex.WaitOne();

				if (Directory.Exists(Paths.AlarmsPath)) {
					try {
						DirectoryInfo di = new DirectoryInfo(Paths.AlarmsPath);
						var files = di.GetFiles("*.EV", SearchOption.AllDirectories);

						foreach (var file in files.ToList()) {
							FileStream fs = file.Open(FileMode.Open, FileAccess.Read);

							string fileName = file.Name;
							if (fileName.Contains("_"))
								fileName = fileName.Split("_")[0];

							string newFile = file.FullName + "_red";
							try {
							Int64 oldValue;
							if (dic != null && dic.TryGetValue(fileName, out oldValue)) {
								List<Kernel.Alarm.EventEngItem> newHistory = new List<Kernel.Alarm.EventEngItem>();

								using (StreamReader sw = new StreamReader(fs)) {
									while (!sw.EndOfStream) {
										Kernel.Alarm.EventEngItem alarmHItem = Kernel.Alarm.EventEngItem.Deserialize(sw.ReadLine());
										if (alarmHItem != null) {
											// Only events newer than the peer's latest OrderTime
											// ticks for this file are kept.
											if (alarmHItem.OrderTime.Ticks > oldValue) {
												newHistory.Add(alarmHItem);
											}
										}
									}
								}

								if (newHistory.Count == 0)
									continue;

								using (StreamWriter fw = new StreamWriter(newFile)) {
									foreach (var item in newHistory) {
										fw.WriteLine(item.Serialize());
									}
								}

								fs.Close();
								fs.Dispose();
								fs = new FileStream(newFile, FileMode.Open, FileAccess.Read);
							}

							string fileNameToReceive = Path.GetFileName(file.FullName);
							long total = fs.Length / 16384;
							long restante = fs.Length % 16384;
							int i = 0;
							int tam = 0;

							for (i = 0, tam = 0; i < total; i++) {
								var bytes = new Byte[16384];
								fs.Read(bytes, tam, 16384);
								Client.UploadEventHistoryFile(_proj.ProjectName, fileNameToReceive, bytes);
							}

							var b = new Byte[restante];
							fs.Read(b, 0, (Int32)restante);
							Client.UploadEventHistoryFile(_proj.ProjectName, fileNameToReceive, b);
							} finally {
							fs.Close();
							fs.Dispose();
							fs = null;

							if (File.Exists(newFile))
								File.Delete(newFile);
							}
						}
					} catch (Exception) { }
				}
			} else {
				RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.History, ConfigSuite.Internationalization.StringTable.Redundancy_EventHistorySynchro_R_M);

				if (dic.Count > 0) {
					Client.RegisterOnProcessEventItemRedundancyEvent(ProcessDownloadEventRedundancy);
					Client.DownloadEventFiles(dic);
				}
			}

			if (mutex != null) {
				mutex.ReleaseMutex();
				mutex = null;
			}

			RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.History, ConfigSuite.Internationalization.StringTable.Redundancy_EventHistorySynchronized);
		}

		private void ProcessDownloadEventRedundancy(List<Kernel.Alarm.EventEngItem> eventItems) {
			_alarmEngine.EventsManager.WriteDiscrepantItems(eventItems);
		}

		/// <summary>
		/// A null or empty list returns before logging or taking "MUTEX_RECIPE", which is a
		/// separate lock from the history files. Uploads name each file by its full local path, and
		/// a failing file is skipped silently.
		/// </summary>
		private void SyncronizeRecipeFiles(ProjectInfo _proj, List<String> paths, Boolean sendToRedundant) {
			if (paths == null || paths.Count == 0)
				return;

			RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.History, ConfigSuite.Internationalization.StringTable.Redundancy_HistorySynchro_M_R);

			//Mutex file
			System.Threading.Mutex mutex;
			bool newMutex;
			mutex = new System.Threading.Mutex(true, "MUTEX_RECIPE", out newMutex);
			if (!newMutex)
				mutex.WaitOne();

			if (sendToRedundant) {
				RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.Recipe, ConfigSuite.Internationalization.StringTable.Redundancy_RecipeSynchro_M_R);
				foreach (var path in paths) {
					if (File.Exists(path)) {
						using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read)) {
							try {
								long total = fs.Length / 16384;
								long restante = fs.Length % 16384;
								int i = 0;
								int tam = 0;

								for (i = 0, tam = 0; i < total; i++) {
									var bytes = new Byte[16384];
									fs.Read(bytes, tam, 16384);
									Client.UploadRecipeFile(_proj.ProjectName, path, bytes);
								}

								var b = new Byte[restante];
								fs.Read(b, 0, (Int32)restante);
								Client.UploadRecipeFile(_proj.ProjectName, path, b);
							} catch (Exception) {

							}
						}
					}
				}
			} else {
				RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.Recipe, ConfigSuite.Internationalization.StringTable.Redundancy_RecipeSynchro_R_M);
				try {
					// The mutex is released in finally and nulled, so the release further down
					// only runs on the upload branch.
					Client.DownloadRecipeFiles(paths);
				} finally {
					mutex.ReleaseMutex();
					mutex = null;
				}
			}

			RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.History, ConfigSuite.Internationalization.StringTable.Redundancy_HistorySynchronized);

			if (mutex != null) {
				mutex.ReleaseMutex();
				mutex = null;
			}

			RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.Recipe, ConfigSuite.Internationalization.StringTable.Redundancy_RecipeSynchronized);
		}

		#endregion Synchronize History Data

		private void GetTagValues() {
			Dictionary<String, Dictionary<String, String>> allTagValues = Client.SendTagValues();
			if (allTagValues != null) {
				foreach (KeyValuePair<String, Dictionary<String, String>> item in allTagValues) {
					try {
						if (item.Key != null) {
							var tag = TagManager.GetRuntimeTagFromTagName("@" + item.Key.Substring(item.Key.LastIndexOf('/') + 1)) as ITag;
							if (tag != null && !TagManager.IsDummyTag(tag) && item.Value != null) {
								foreach (KeyValuePair<String, String> prop in item.Value) {
									var propertyIndex = tag.GetPropertyIndex(prop.Key);
									var property = tag.GetProperty(propertyIndex);
									if (property != null) {
										property.Value = prop.Value;
									}
								}
							}
						}
					} catch { }
				}
			}
		}

		/// <summary>
		/// Takes over from the peer. The peer's redundancy server is stopped, with true passed when
		/// the projects differ, then its tag values and settings are pulled. The master is set to
		/// Server1, or to this machine's address when Server1 is empty, and this node's activation
		/// and identity tags are written.
		/// </summary>
		private void SwitchOver(ProjectInfo proj, Boolean sameProject) {
			ITag iTag = null;

			dtActivateRedundancyTime = Client.StopRedundancyServer(!sameProject);
			GetTagValues();
			Client.GetProjectSettings();

			String machineIP = NetworkHelper.GetRedundancyLocalIp();
			Client.SetMasterServer(proj, String.IsNullOrEmpty(ProjectSettingsHandler.CurrentProjectSetting.Server1) ? machineIP : ProjectSettingsHandler.CurrentProjectSetting.Server1, Int32.Parse(RedundancyHelper.RedundancyPort));

			DateTime now = DateTime.Now;

			iTag = TagManager.GetSystemTag("RedundancyActivated");
			if (iTag != null) {
				iTag.Value.Value = true;
			}

			iTag = TagManager.GetSystemTag("RedundancyActivatedTime");
			if (iTag != null) {
				iTag.Value.Value = now;
			}

			iTag = TagManager.GetSystemTag("ActiveMachine");
			if (iTag != null) {
				iTag.Value.Value = $"{machineIP}/{Environment.MachineName}";
			}
			iTag = TagManager.GetSystemTag("MachineName");
			if (iTag != null) {
				iTag.Value.Value = $"{Environment.MachineName}";
			}
			iTag = TagManager.GetSystemTag("MachineIP");
			if (iTag != null) {
				iTag.Value.Value = $"{machineIP}";
			}

			RedundancyHelper.IsRedundancyServer = false;
		}

		/// <summary>
		/// Loops once a second while ConfigHelper's flags allow it. Memory strictly above 95 % arms
		/// the one-hour Clock once, and any reading at or below 95 % disarms it, so only an hour of
		/// continuous high use lets it fire.
		/// </summary>
		private void worker_DoWork(object sender, DoWorkEventArgs e) {
			while (ConfigHelper.threadState && !ConfigHelper.threadStateMessage) {
				PerformanceInfo.GetCpuUsage();

				if (PerformanceInfo.GetMemoryOccupiedPercent() > 95) {
					if (Clock == null) {
						Clock = new System.Threading.Timer(ShutdownApp);
						Clock.Change(this.timeToCloseApp, Timeout.Infinite);
					}
				} else {
					if (Clock != null) {
						Clock.Dispose();
						Clock = null;
					}
				}
				Thread.Sleep(1000);
			}
		}

		/// <summary>
		/// Runs on the UI thread, drops the timer and logs a resource warning without stopping the
		/// runtime. A later reading above 95 % arms a new hour.
		/// </summary>
		private void ShutdownApp(Object state) {
			this.Dispatcher.BeginInvoke(new Action(() => {
				if (Clock != null) {
					Clock.Dispose();
					Clock = null;
				}

				RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.System, ConfigSuite.Internationalization.StringTable.SystemResourceMsg);
			}));
		}

		private void OpenViewer() {
			try {
				String viewerPath = Paths.AppendInstallPath("Viewer.exe");
				if (File.Exists(viewerPath)) {
					if (ProjectSettingsHandler.CurrentProjectSetting != null) {
						RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.System, ConfigSuite.Internationalization.StringTable.Viewer_OpenWithProject);
						pIds.Add(Process.Start(viewerPath, "127.0.0.1 " + ProjectSettingsHandler.Port.ToString() + " true").Id);
					} else {
						RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.System, ConfigSuite.Internationalization.StringTable.Viewer_OpenWithoutProject);
						pIds.Add(Process.Start(viewerPath, getLocalIP()).Id);
					}
				} else {
					RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.System, ConfigSuite.Internationalization.StringTable.Viewer_NotExist);
				}
			} catch (Exception e) {
				string logMessage = String.Format(ConfigSuite.Internationalization.StringTable.OpenViewer_Crash, e.Message);

				CloseSplash();

				CustomMessageBox.Show(logMessage,
					ConfigSuite.Internationalization.StringTable.Error,
					MessageBoxButton.OK, MessageBoxImage.Error);

				KillRuntime(logMessage, false);
			}
		}

		/// <summary>
		/// Returns the last address in the DNS host entry, of whichever address family it is, or
		/// loopback when there is none.
		/// </summary>
		private String getLocalIP() {
			var host = Dns.GetHostEntry(Dns.GetHostName());
			var addresses = host.AddressList;
			if (addresses.Length > 0) {
				return addresses[addresses.Length - 1].ToString();
			} else {
				return "127.0.0.1";
			}
		}

		/// <summary>
		/// The runtime tag picker never allows creating new tags.
		/// </summary>
		private bool TagPicker_CanCreateNewTag() {
			return false;
		}

		private string LogicalHelper_UserFunctionCallEvent(String code) {
			return FunctionLibraryManager.ParseUserFunctionCall(code);
		}

		#region onClickSystemTray

		private void FastConf_Click(object sender, EventArgs ev) {
			OpenViewer();
		}

		private void FastConfDoubleClick(object sender, EventArgs ev) {
			OpenViewer();
		}

		private void closeApp_Click(object sender, EventArgs ev) {
			// Only users allowed to shut down can close from the tray, and the exit is logged at
			// Info level.
			if (PermissionHandler.CanShutdownApp()) {
				KillRuntime(ConfigSuite.Internationalization.StringTable.Runtime_Closed_SystemTray, true,
						LogLevel.MessageSeverity.Info);
			}
		}
		#endregion

		#region ProgramStoped

		/// <summary>
		/// The stop timer and the system-tag thread are ended before the shared exit sequence.
		/// Casting e yields null here, and Application_Exit does not use it.
		/// </summary>
		private void Dispatcher_ShutdownStarted(object sender, EventArgs e) {
			if (m_timerStop != null) {
				m_timerStop.Dispose();
				m_timerStop = null;
			}

			if (updateSystemTagsThread != null) {
				updateSystemTagsCancellationTokenSource.Cancel();
				updateSystemTagsCancellationTokenSource.Dispose();
				updateSystemTagsCancellationTokenSource = null;
				updateSystemTagsThread = null;
			}

			Application_Exit(sender, e as ExitEventArgs);
		}

		/// <summary>
		/// Being able to take the running signal within 100 ms means nobody else holds it, and it
		/// is released at once. Failing means another holder, and the dispatcher is shut down when
		/// there are no project settings or the user may shut down.
		/// </summary>
		private void checkOnMutex(Object param) {
			if (_runningSignal.WaitOne(100)) {
				_runningSignal.ReleaseMutex();
				return;
			}
			else {
				bool isOnRedundant = ProjectSettingsHandler.CurrentProjectSetting != null;
				if (!isOnRedundant || (isOnRedundant && PermissionHandler.CanShutdownApp())) {
					this.Dispatcher.InvokeShutdown();
				}
			}
		}

		#endregion

		private void VerifyClientsAlive(Object param) {
			LicenseInfo.tryRemoveViewerConnected();
		}

		/// <summary>
		/// First aligns to a second boundary. At 400 ms past the second it waits 1010 − 400 = 610
		/// ms, waking about 10 ms into the next second. Within the first 150 ms it starts at once.
		/// Then each pass targets the previous deadline plus one second, and a deadline already
		/// missed resets to now instead of firing a burst to catch up.
		/// </summary>
		private void UpdateSystemTagsLoop() {
			int miliseconds = DateTime.Now.Millisecond;
			if(miliseconds > 150) {
				if(updateSystemTagsCancellationToken.WaitHandle.WaitOne(1010 - miliseconds)) {
					return;
				}
			}

			DateTime date = DateTime.Now;
			while(true) {
				date += TimeSpan.FromSeconds(1);
				SetSystemTags(true, false, false, false);

				var timeout = (int)(date - DateTime.Now).TotalMilliseconds;
				if(updateSystemTagsCancellationToken.IsCancellationRequested) {
					return;
				}

				if(timeout > 0) {
					if(!updateSystemTagsCancellationToken.WaitHandle.WaitOne((Int32)timeout)) {
						continue;
					} else {
						return;
					}
				} else {
					date = DateTime.Now;
				}
			}
		}

		/// <summary>
		/// Shared by KillRuntime and Dispatcher_ShutdownStarted. Retentive values are saved, the
		/// cache thread ends, timers and the tray icon are disposed, engines stop in reverse order,
		/// mutexes are released, helper processes are killed, task manager and task switching are
		/// enabled again, and after a 1-second pause the gRPC and web API servers stop.
		/// </summary>
		private void Application_Exit(object sender, ExitEventArgs e) {
			if(alreadyExit) {
				return;
			}
			try {
				// Retentive tag values are saved first, before any engine or server is stopped. Steps
				// that may fail run on their own, so a failure is logged and the others still run.
				RunExitStep(() => TagManager.SaveRetentive(true, true));
				RunExitStep(() => Paths.FinalizeCacheThread());

				if (m_timerStop != null) {
					m_timerStop.Dispose();
					m_timerStop = null;
				}

				if (updateSystemTagsThread != null) {
					updateSystemTagsCancellationTokenSource.Cancel();
					updateSystemTagsCancellationTokenSource.Dispose();
					updateSystemTagsCancellationTokenSource = null;
					updateSystemTagsThread = null;
				}

				if (m_timerClientsAlive != null) {
					m_timerClientsAlive.Dispose();
					m_timerClientsAlive = null;
				}

				if (m_timerLicense != null) {
					m_timerLicense.Dispose();
					m_timerLicense = null;
				}

				if (m_tGarbageCollector != null) {
					m_tGarbageCollector.Dispose();
					m_tGarbageCollector = null;
				}

				if (m_oNotifyIcon != null) {
					m_oNotifyIcon.Dispose();
				}

				RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.System, ConfigSuite.Internationalization.StringTable.Runtime_Exiting);

				int i = this._engines.Count;
				while (i > 0) {
					i--;
					// The lambda captures i, and RunExitStep invokes it before i changes, so each
					// step stops the intended engine.
					RunExitStep(() => this._engines[i].Stop());
				}

				RunExitStep(() => {
					// Released only if it can be taken within 1 ms, since another holder of the
					// signal is left alone.
					if (_runningSignal != null && _runningSignal.WaitOne(1))
						_runningSignal.ReleaseMutex();
				});

				RunExitStep(() => {
					// Waits up to 10 s, so a single-instance mutex held by another thread is
					// released once that thread lets go.
					if (_singleInstance != null && _singleInstance.WaitOne(10000))
						_singleInstance.ReleaseMutex();
				});

				lock (Program._processLock) {
					try {
						Process[] processes = Process.GetProcessesByName("uaPLUS");
						if (processes.Length != 0) {
							foreach (Process proc in processes)
								proc.Kill();
						}
					} catch { }
				}
				RunExitStep(() => SecurityHandler.EnableTaskManager(true));
				RunExitStep(() => SecurityHandler.EnableTaskSwitch(true));
				RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.System, ConfigSuite.Internationalization.StringTable.Runtime_Exited);
				Thread.Sleep(1000);
				RunExitStep(() => GrpcService.Program.StopServer());
				RunExitStep(() => WebAppServerApi.Program.StopServer());
			}
			catch (Exception ex) {
				RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.System, ex.ToString());
			}
			// Set only after the whole shutdown sequence has run. Exceptions inside it are
			// logged so this flag is always reached.
			alreadyExit = true;
		}

		/// <summary>
		/// Runs one exit step and logs its exception, so the remaining steps still run.
		/// </summary>
		private void RunExitStep(Action step) {
			try {
				step();
			} catch (Exception ex) {
				RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.System, ex.ToString());
			}
		}

		/// <summary>
		/// True when every engine other than the OPC DA engine reports not running, and also when
		/// the list is empty.
		/// </summary>
		public Boolean CanKillRuntime {
			get {
				Boolean killRuntime = true;

				foreach (IEngine engine in _engines) {
					if (engine is OPCDAClientEngine.OPCDAEngine)
						continue;
					else if (engine.IsRunning) {
						killRuntime = false;
						break;
					}
				}

				return killRuntime;
			}
		}

		/// <summary>
		/// The first engine whose EngineName or TrueEngineName matches is run threaded. An unknown
		/// name is only logged.
		/// </summary>
		private void StartEngineHandler(String engine) {
			IEngine iEngine = _engines.FirstOrDefault(oEngine =>
				oEngine.EngineName == engine ||
				oEngine.TrueEngineName == engine);

			if (iEngine != null) {
				iEngine.Run(EngType.Threaded);
			} else {
				RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.System, String.Format(ConfigSuite.Internationalization.StringTable.RuntimeApp_StartUnknownEngine, engine));
			}
		}

		/// <summary>
		/// Same lookup as StartEngineHandler, but it stops the engine.
		/// </summary>
		private void StopEngineHandler(String engine) {
			IEngine iEngine = _engines.FirstOrDefault(oEngine =>
				oEngine.EngineName == engine ||
				oEngine.TrueEngineName == engine);

			if (iEngine != null) {
				iEngine.Stop();
			} else {
				RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.System, String.Format(ConfigSuite.Internationalization.StringTable.RuntimeApp_StopUnknownEngine, engine));
			}
		}

		private void StopAppHandler(String message) {
			// Invoke blocks the requesting engine thread while the UI thread runs KillRuntime,
			// which ends the process.
			this.Dispatcher.Invoke((ThreadStart)delegate () {
				KillRuntime(message, false, LogLevel.MessageSeverity.Info);
			});
		}

		/// <summary>
		/// The other server is Server2 when this machine has Server1's address and Server1
		/// otherwise. Missing settings or any failure give an empty string.
		/// </summary>
		public static string GetOtherServerIP() {
			try {
				if (ProjectSettingsHandler.CurrentProjectSetting == null)
					return "";

				if (NetworkHelper.GetLocalIpAddresses().Contains(ProjectSettingsHandler.CurrentProjectSetting.Server1)) {
					return ProjectSettingsHandler.CurrentProjectSetting.Server2;
				}

				return ProjectSettingsHandler.CurrentProjectSetting.Server1;
			} catch {
				return "";
			}
		}

		/// <summary>
		/// The per-second loop passes timerTagsTime = true, which updates only clock tags and the
		/// active-time counter. The other flags pick which identity and activation tags a startup
		/// or project save writes. With every flag false, machine tags are set and mirrored to a
		/// redundant peer.
		/// </summary>
		private void SetSystemTags(Boolean timerTagsTime, Boolean projectSaved, Boolean appStartup, Boolean msAppStartup) {
			DateTime date = DateTime.Now;

			ITag tag;

			if (!timerTagsTime) {
				tag = TagManager.GetSystemTag("ExecutingProject");
				if (tag != null) {
					tag.Value.Value = ProjectInfo.Info.ProjectName;
				}

				if (!projectSaved && !appStartup) {
					tag = TagManager.GetSystemTag("ActiveMachine");
					if (tag != null) {
						tag.Value.Value = $"{NetworkHelper.GetRedundancyLocalIp()}/{Environment.MachineName}";
						if (ProjectSettingsHandler.CurrentProjectSetting != null && ProjectSettingsHandler.CurrentProjectSetting.IsAppRedundant) {
							Client.SynchronizeTagValue((string)tag.Name.Value, 0, tag.Value.Value.ToString(), System.DateTime.Now);
						}
					}
					tag = TagManager.GetSystemTag("MachineName");
					if (tag != null) {
						tag.Value.Value = $"{Environment.MachineName}";
						if (ProjectSettingsHandler.CurrentProjectSetting != null && ProjectSettingsHandler.CurrentProjectSetting.IsAppRedundant) {
							Client.SynchronizeTagValue((string)tag.Name.Value, 0, tag.Value.Value.ToString(), System.DateTime.Now);
						}
					}
					tag = TagManager.GetSystemTag("MachineIP");
					if (tag != null) {
						tag.Value.Value = $"{NetworkHelper.GetRedundancyLocalIp()}";
						if (ProjectSettingsHandler.CurrentProjectSetting != null && ProjectSettingsHandler.CurrentProjectSetting.IsAppRedundant) {
							Client.SynchronizeTagValue((string)tag.Name.Value, 0, tag.Value.Value.ToString(), System.DateTime.Now);
						}
					}
					tag = TagManager.GetSystemTag("ActivatedTime");
					if (tag != null) {
						tag.Value.Value = date.ToString(
							ProjectSettingsHandler.DateTimeFormatWithSeparator);
					}
				}

				tag = TagManager.GetSystemTag("RuntimeActivatedTime");
				if (tag != null) {
					tag.Value.Value = date.ToString(ProjectSettingsHandler.DateTimeFormatWithSeparator);
				}

				if (projectSaved) {
					tag = TagManager.GetSystemTag("RedundancyActivated");
					if (tag.Value.ValueBool) {
						tag.Value.Value = true;
					}
				}

				if (projectSaved | appStartup) {
					tag = TagManager.GetSystemTag("RedundancyActivatedTime");
					if (tag != null) {
						tag.Value.Value = date.ToString(ProjectSettingsHandler.DateTimeFormatWithSeparator);
					}
				}

				if (msAppStartup) {
					tag = TagManager.GetSystemTag("RedundancyActivated");
					if (tag.Value.ValueBool) {
						tag = TagManager.GetSystemTag("RedundancyActivatedTime");
						if (tag != null) {
							tag.Value.Value = date.ToString(ProjectSettingsHandler.DateTimeFormatWithSeparator);
						}
					}
				}
			}

			tag = TagManager.GetSystemTag("Hour24");
			if (tag != null) {
				tag.Value.Value = date.Hour.ToString().PadLeft(2, '0');
			}

			tag = TagManager.GetSystemTag("Hour");
			if (tag != null) {
				// 12-hour clock: 0 → "12", 12 → "12", 13 → "01".
				tag.Value.Value = (date.Hour > 12 ? date.Hour - 12 : date.Hour == 0 ? 12 : date.Hour).ToString().PadLeft(2, '0');
			}

			tag = TagManager.GetSystemTag("Minute");
			if (tag != null) {
				tag.Value.Value = date.ToString("mm");
			}

			tag = TagManager.GetSystemTag("Second");
			if (tag != null) {
				tag.Value.Value = date.ToString("ss");
			}

			tag = TagManager.GetSystemTag("Time");
			if (tag != null) {
				tag.Value.Value = date.ToString(ProjectSettingsHandler.TimeFormat);
			}

			tag = TagManager.GetSystemTag("Day");
			if (tag != null) {
				tag.Value.Value = date.ToString("dd");
			}

			tag = TagManager.GetSystemTag("DateTime");
			if (tag != null) {
				tag.Value.Value = date.ToString(ProjectSettingsHandler.DateTimeFormatWithSeparator);
			}

			tag = TagManager.GetSystemTag("Month");
			if (tag != null) {
				tag.Value.Value = date.ToString("MM");
			}

			tag = TagManager.GetSystemTag("Year");
			if (tag != null) {
				tag.Value.Value = date.ToString(ProjectSettingsHandler.YearFormat);
			}

			tag = TagManager.GetSystemTag("Date");
			if (tag != null) {
				tag.Value.Value = DateTime.Today.ToString(
					ProjectSettingsHandler.DateFormatWithSeparator);
			}

			tag = TagManager.GetSystemTag("DayOfWeek");
			if (tag != null) {
				tag.Value.Value = date.DayOfWeek;
			}

			tag = TagManager.GetSystemTag("RuntimeActiveTime");
			if (tag != null) {
				if (timerTagsTime) {
					ActiveRuntimeTime++;
				}

				// At startup the tag shows 0, but the counter itself keeps its value.
				if (appStartup) {
					tag.Value.Value = 0;
				}
				else {
					tag.Value.Value = ActiveRuntimeTime;
				}
			}

			if (!timerTagsTime) {
				var culture = ConfigSuite.Internationalization.InternationalizationHelper.GetCulture();
				tag = TagManager.GetSystemTag("QUAMELINSmartViewVersion");
				// The version tag keeps its previous value when no version is configured.
				if (!string.IsNullOrEmpty(ProjectSettingsHandler.PHISuiteVersion))
					tag.Value.Value = ProjectSettingsHandler.PHISuiteVersion;
			}
		}
		#endregion

		/// <summary>
		/// The exception is only logged. Handled is left false, so WPF's default handling still
		/// applies.
		/// </summary>
		private void Application_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e) {
			RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.System, e.Exception);
		}
	}
}
