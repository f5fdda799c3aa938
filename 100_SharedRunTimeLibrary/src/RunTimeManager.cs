/*
 * Starts the runtime process and sends it down one of three startup paths. RunApplication checks
 * permissions and single-instance mutexes, loads project info and settings, checks ports, starts
 * the gRPC and web API servers and builds the engine list. A dedicated redundancy server then
 * registers its listener handlers and stops in Waiting. A normal server initialises tags, checks
 * the licence, starts its timers and asks the peer through Client which role to take. It becomes
 * main (MainServer_ApplicationStartup) or stands by. State is shared through the static
 * RedundancyHelper, ProjectSettingsHandler and TagManager and through fields of this partial
 * class.
 */
using ConfigSuite.Configuration;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using ConfigSuite.RuntimeConfiguration;
using DatabaseEngine;
using GrpcService;
using GrpcService.Services;
using HistoryEngine;
using Kernel;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.License;
using Kernel.ProjectInfo;
using Kernel.Security;
using Kernel.Tag;
using LicenseControl;
using RecipeEditor.Utils;
using SharedRunTimeLibrary.Helpers;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using TagsGroupEditor.Util;
using static GrpcService.Services.MasterListenerService;
using static Kernel.Helpers.RedundancyHelper;
using static Kernel.Tag.TagManager;
using LogLevel = ConfigSuite.ProjectSettings.LogLevel;


namespace SharedRunTimeLibrary
{
    public partial class RunTimeManager
    {
        /// <summary>
        /// Sets up the whole runtime and returns when startup is done or has failed. The grpcPort
        /// argument is only a default, because a port in the project settings replaces it. Failures
        /// are reported through HandleErrorByOS or KillRuntime, which is usually followed by a
        /// return. The early checks (permission, admin rights, other runtimes, project file, mutex)
        /// run before any server, engine or timer is created.
        /// </summary>
        public void RunApplication(string projectPath, bool isTestContext, int grpcPort, bool IsRedundancyServer, bool IsDebugContext, bool openViewer, string[] args)
        {
            // Reused for both named mutexes. After the second one it means "this process still
            // owns _runningSignal". That is why the redundancy paths clear it after releasing, and
            // why it is passed on to MainServer_ApplicationStartup.
            bool createdNew = false;
            // Set only when this server takes the main role through SwitchOver at startup. It then
            // stops tag values being pushed to the peer and triggers the history and recipe file
            // sync near the end.
            bool switchedOver = false;
            System.Globalization.CultureInfo localCultureInfo;

            // The permission check runs only on Windows. Returning here leaves every status,
            // handler and field untouched.
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows) && !ProcessHelper.HasPermissionToRun(args))
                return;

            // Status is published before anything else, so a peer that queries this server sees
            // Starting. A peer running this same code waits on that value in its retry loop
            // further down.
            RedundancyHelper.ServerStatus = StatusOfServer.Starting;
            RedundancyHelper.RedundancyStatus = StatusOfRedundancy.Stopped;

            // Attached early so exceptions thrown anywhere in the rest of startup reach
            // CurrentDomain_UnhandledException.
            System.AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

            // Cached in a field. The role decision below calls NetworkHelper.GetLocalIpAddresses
            // again instead of reading this cache.
            localIps = NetworkHelper.GetLocalIpAddresses();

            // Every later project path is derived from Paths.Project, including the ProjectInfo
            // file and the existence check.
            Paths.Project = projectPath;

            // This value can be replaced by ProjectSettingsHandler.Port once the project settings
            // are loaded.
            ConfigSuite.Configuration.SmartViewPorts.GrpcServerPort = grpcPort;

            RedundancyHelper.IsRedundancyServer = IsRedundancyServer;

            // Skipped in a debug context. Unlike most failure paths, no return follows the
            // KillRuntime call.
            if (!IsDebugContext && !LinuxHelper.IsCurrentProcessAdmin())
                KillRuntime(ConfigSuite.Internationalization.StringTable.PrivilegesNonAdmin, false, LogLevel.MessageSeverity.Error);

            //chequea que no este corriendo ya otro Quamelin SmartView runtime
            if (LinuxHelper.HasOthersRunTimeRunning())
                KillRuntime(ConfigSuite.Internationalization.StringTable.Runtime_Error_AlreadyRunning_Msg, false, LogLevel.MessageSeverity.Error);

            //start garbage collector
            m_tGarbageCollector = new Timer(GarbageCollectorTimer, null, 5000, 5000);

            // AssemblyResolve fires only when the default loader cannot find an assembly.
            // Registering it before any engine is constructed lets the handler supply those
            // assemblies.
            System.AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(WPFHelpers.Utils.Events.currentDomain_AssemblyResolve);

            // A dedicated redundancy server receives its project from the master later, so only a
            // normal server needs the project file to exist now.
            if (!RedundancyHelper.IsRedundancyServer && !File.Exists(Paths.Project))
            {
                HandleErrorByOS(ConfigSuite.Internationalization.StringTable.Runtime_Error_ProjectNotFound_Msg, ConfigSuite.Internationalization.StringTable.Runtime_Error_ProjectNotFound_Title, false);

                return;
            }

            // The named mutex is created already owned. createdNew is false when another process
            // already holds this name, and a second instance stops here. The field is cleared so
            // this process keeps no reference to a mutex it does not own.
            _singleInstance = new Mutex(true, "FC2D50D3-44E9-4a94-B84A-C32AD9FD2154", out createdNew);

            if (!createdNew)
            {
                HandleErrorByOS(ConfigSuite.Internationalization.StringTable.Runtime_Error_AlreadyRunning_Msg, "QUAMELIN SmartView", false);

                _singleInstance = null;

                return;
            }

            // If the mutex already exists, WaitOne blocks until it is acquired and returns true,
            // so the loop ends after one wait. A Mutex has thread affinity, so the releases later
            // in this method must run on this same thread.
            _runningSignal = new Mutex(true, "2B8997F1-23D0-4852-A968-340E2A9304DE", out createdNew);

            while (!createdNew)
                createdNew = _runningSignal.WaitOne();

            // Initialised before PermissionHandler.CanStartApp is asked after the gRPC server
            // starts.
            SecurityHandler.init();

            ConfigSuite.RuntimeConfiguration.Program.IsRuntime = true;

            if (!RedundancyHelper.IsRedundancyServer)
            {
                // Only a normal server loads project info. For example, a project at dir/app.prj
                // reads dir/ProjectInfo/ProjectInfo.proj.
                projectInfo = new ProjectInfo();

                var projFile = Path.Combine(Path.GetDirectoryName(Paths.Project), Path.Combine("ProjectInfo", "ProjectInfo.proj"));

                projectInfo.Open(projFile);

                // Published statically so other components can read the loaded project info.
                ProjectInfo.Info = projectInfo;

                // A failed settings initialisation is only logged, with the hash-mismatch message,
                // and startup goes on.
                if (!ProjectSettingsHandler.initProjectSettings(Paths.Project))
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.System, ConfigSuite.Internationalization.StringTable.Error_HashDoesntMatch_DlgMsg);

                // MasterInfo describes this server to the redundancy peer. The standby path below
                // later overwrites its MasterIP.
                RedundancyHelper.MasterInfo = new MasterInfo(projectInfo, GetLocalIP(), Convert.ToInt32(RedundancyHelper.RedundancyPort));
            }

            // Runs only when project settings were loaded. This method does not call
            // initProjectSettings for a dedicated redundancy server.
            if (ProjectSettingsHandler.CurrentProjectSetting != null)
            {
                if (ProjectSettingsHandler.Port.HasValue)
                    ConfigSuite.Configuration.SmartViewPorts.GrpcServerPort = ProjectSettingsHandler.Port.Value;

                // The gRPC port is checked first and the web port second. The error message shows
                // the port actually used, which may be the settings override rather than the
                // argument.
                if (IsPortInUse(ConfigSuite.Configuration.SmartViewPorts.GrpcServerPort, false))
                {
                    HandleErrorByOS(string.Format(ConfigSuite.Internationalization.StringTable.ViewPort_PortAreadyInUse, ConfigSuite.Configuration.SmartViewPorts.GrpcServerPort), ConfigSuite.Internationalization.StringTable.VXLView_ServerPortFieldName, true);
                    return;
                }

                if (IsPortInUse(ProjectSettingsHandler.WebPort, true))
                {
                    HandleErrorByOS(string.Format(ConfigSuite.Internationalization.StringTable.WebPort_PortAreadyInUse, ProjectSettingsHandler.WebPort), ConfigSuite.Internationalization.StringTable.VXLView_ServerPortFieldName, true);
                    return;
                }

                // Delays startup while the peer reports Starting. There is one query plus at most
                // five more, one second apart. The peer's status is read again before the role is
                // decided.
                if (ProjectSettingsHandler.IsAppRedundant)
                {
                    StatusOfServer otherStatus = Client.ServerStatus(10000d);

                    int iTry = 0;

                    while ((iTry < 5) && (otherStatus == StatusOfServer.Starting))
                    {
                        System.Threading.Thread.Sleep(1000);

                        iTry += 1;
                        otherStatus = Client.ServerStatus(10000d);
                    }
                }
            }

            // Runs before any engine is constructed or started.
            FunctionLibrary.FunctionLibraryManager.CheckAndCompile();

            // The gRPC server is up before the permission check, so a run refused there has
            // already started it. The web API server and the engines are not reached in that case.
            StartGrpcServer();

            if (!PermissionHandler.CanStartApp())
            {
                // The splash is moved to its finishing state before the runtime is killed.
                UpdateSplash(100, ConfigSuite.Internationalization.StringTable.RuntimeSplash_Finishing);

                KillRuntime(ConfigSuite.Internationalization.StringTable.Runtime_Error_InsufficientPrivileges_Msg, true, LogLevel.MessageSeverity.CriticalError);

                return;
            }

            StartWebApiServer();

            // Engines raise these static events to ask the runtime to start or stop an engine or
            // to stop the application.
            AbstractEngine.StartEngine += new StartEngineDelegate(StartEngineHandler);
            AbstractEngine.StopEngine += new StopEngineDelegate(StopEngineHandler);
            AbstractEngine.StopApp += new StopAppDelegate(StopAppHandler);

            // Alarm set events are forwarded only when redundancy is involved, either as a
            // redundant project or as a dedicated redundancy server.
            if (ProjectSettingsHandler.IsAppRedundant || RedundancyHelper.IsRedundancyServer)
                GrpcService.Services.AlarmsService.RegisterOnSetEvent(new SetEventHandler(OnSetEvent));

            UpdateSplash(5, string.Format(ConfigSuite.Internationalization.StringTable.RuntimeSplash_StartingEngines, "Tunneling"));
            // Engines are appended in a fixed order, and the listener loop below walks them in
            // that order. The history and alarm engines are also kept in fields for direct access.
            _engines.Add(new TunnelingEngine.TunEngine());

            UpdateSplash(5, string.Format(ConfigSuite.Internationalization.StringTable.RuntimeSplash_StartingEngines, "History"));
            _historyEngine = new HistoryEngine.HistoryEngine();
            _engines.Add(_historyEngine);

            UpdateSplash(5, string.Format(ConfigSuite.Internationalization.StringTable.RuntimeSplash_StartingEngines, "Alarms"));
            _alarmEngine = new AlarmsEngine.AEngine();
            _engines.Add(_alarmEngine);

            UpdateSplash(5, string.Format(ConfigSuite.Internationalization.StringTable.RuntimeSplash_StartingEngines, "Service"));
            _engines.Add(new ScriptEngine.SEngine());

            UpdateSplash(5, string.Format(ConfigSuite.Internationalization.StringTable.RuntimeSplash_StartingEngines, "Simulation"));
            _engines.Add(new SimulationEngine.SimEngine());

            UpdateSplash(5, string.Format(ConfigSuite.Internationalization.StringTable.RuntimeSplash_StartingEngines, "OPC UA Client"));
            _engines.Add(new OPCUAClientEngine.OPCUAClientEngine());

            UpdateSplash(5, string.Format(ConfigSuite.Internationalization.StringTable.RuntimeSplash_StartingEngines, "Database"));
            _engines.Add(new DBEngine());

            UpdateSplash(5, string.Format(ConfigSuite.Internationalization.StringTable.RuntimeSplash_StartingEngines, "Trigger"));
            _engines.Add(new EventsEngine.EvEngine());

            UpdateSplash(5, string.Format(ConfigSuite.Internationalization.StringTable.RuntimeSplash_StartingEngines, "Driver"));
            _engines.Add(new DriverEngine.DriverEngine());

            UpdateSplash(5, string.Format(ConfigSuite.Internationalization.StringTable.RuntimeSplash_StartingEngines, "Recipe"));
            _engines.Add(new RecipeEngine.RecipeEngine());

            UpdateSplash(5, string.Format(ConfigSuite.Internationalization.StringTable.RuntimeSplash_StartingEngines, "Rule Based System"));
            _engines.Add(new RuleBasedSystemEngine.RuleBasedSystemEngine());

            UpdateSplash(5, string.Format(ConfigSuite.Internationalization.StringTable.RuntimeSplash_StartingEngines, "Rule Based Advanced System"));
            _engines.Add(new RuleBasedSystemAdvancedEngine.RuleBasedSystemAdvancedEngine());

            UpdateSplash(10, ConfigSuite.Internationalization.StringTable.RuntimeSplash_InitializingTags);

            // Only engines with ListensTagManagerChanges set register their ListenerRule. This
            // happens before TagManager.Init runs in the normal path.
            foreach (IEngine engine in _engines)
            {
                if (engine.ListensTagManagerChanges)
                    TagManager.AddListener(engine.ListenerRule);
            }

            // A dedicated redundancy server registers for activation and project events, answers
            // Waiting (the master's check then sends it its project) and returns. Project loading, tag
            // initialisation and licence checks run only when it is activated.
            if (RedundancyHelper.IsRedundancyServer)
            {
                //update splash
                UpdateSplash(5, ConfigSuite.Internationalization.StringTable.RuntimeSplash_LoadingRedundancyServer);

                // Same registrations as in the standby branch further down. Activation later runs
                // the project loading that this branch skips.
                GrpcService.Services.MasterListenerService.RegisterOnActivateRuntime(new ActivateRuntimeHandler(ActivateRedundancyRuntime));
                GrpcService.Services.MasterListenerService.UnregisterOnDeactivateRuntime(new DeactivateRuntimeHandler(DeactivateRedundancyRuntime));

                GrpcService.Services.MasterListenerService.RegisterOnProjectSaved(new ProjectSavedHandler(ProjectSaved));
                GrpcService.Services.MasterListenerService.RegisterOnStandBy(new StandByHandler(OnStandBy));

                GrpcService.Services.MasterListenerService.RegisterStartSecondaryAloneHandler(new StartSecondaryAloneHandler(StartRedundancyAlone));

                // Copies the folder paths where received projects and logs are kept.
                RedundancyHelper.RedundancyProjectsPath = SharedRunTimeLibrary.Helpers.RedundancyConfigHelper.RedundancyProjectsPath;
                RedundancyHelper.RedundancyLoggerPath = SharedRunTimeLibrary.Helpers.RedundancyConfigHelper.RedundancyLoggerPath;

                // This branch returns without MainServer_ApplicationStartup, so the running mutex
                // is released here. createdNew is cleared so the flag no longer claims ownership.
                if (createdNew)
                {
                    _runningSignal.ReleaseMutex();

                    createdNew = false;
                }

                UpdateSplash(99, ConfigSuite.Internationalization.StringTable.RuntimeSplash_Finishing);

                // Mutex and system-tag timers start only outside tests. Each first fires after 500
                // ms and then every 1000 ms.
                if (!isTestContext)
                {
                    m_timerStop = new Timer(checkOnMutex, null, 500, 1000);
                    m_timerSystemTags = new Timer(timerTagsTime, null, 500, 1000);
                }

                // Reads licence information without running the licence checks of the normal path,
                // which this branch never reaches.
                if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
                    LicenseControl.LicenseManager.CanRunSmartViewRuntime();
                else
                    LicenseApi.FillLicenseInformations();

                RuntimeLogger.Log(LogLevel.MessageSeverity.Info, Kernel.Messages.RuntimeSource.System, ConfigSuite.Internationalization.StringTable.Runtime_Started);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Info, Kernel.Messages.RuntimeSource.System, ConfigSuite.Internationalization.StringTable.RedundancyServer_Started);

                // The server status becomes Waiting and the redundancy status StandBy. The master
                // reads these before it sends a project.
                RedundancyHelper.ServerStatus = StatusOfServer.Waiting;

                RedundancyHelper.SetRedundancyServerStatusAndLog(StatusOfRedundancy.StandBy);

                UpdateSplash(100, ConfigSuite.Internationalization.StringTable.RedundancyServer_Waiting);

                return;
            }

            // The current culture is cloned because the thread's culture may be read-only, while a
            // clone can be changed.
            localCultureInfo = System.Threading.Thread.CurrentThread.CurrentCulture.Clone() as CultureInfo;

            if (localCultureInfo != null)
            {
                // Empty settings leave the matching culture value as it was. Only this thread's
                // culture and UI culture change.
                if (!string.IsNullOrEmpty(ProjectSettingsHandler.DateFormat))
                    localCultureInfo.DateTimeFormat.ShortDatePattern = ProjectSettingsHandler.DateFormat;

                if (!string.IsNullOrEmpty(ProjectSettingsHandler.DateSeparator))
                    localCultureInfo.DateTimeFormat.DateSeparator = ProjectSettingsHandler.DateSeparator;

                if (!string.IsNullOrEmpty(ProjectSettingsHandler.TimeFormat))
                    localCultureInfo.DateTimeFormat.LongTimePattern = ProjectSettingsHandler.TimeFormat;

                System.Threading.Thread.CurrentThread.CurrentUICulture = localCultureInfo;
                System.Threading.Thread.CurrentThread.CurrentCulture = localCultureInfo;
            }

            //update splash
            UpdateSplash(5, ConfigSuite.Internationalization.StringTable.RuntimeSplash_CheckingLicenseTags);

            // The flag is raised only while TagManager.Init runs, so PermissionHandler can tell
            // initialisation apart from normal tag access.
            PermissionHandler.IsInitializingTagManager = true;

            TagManager.Init(false, isTestContext);

            PermissionHandler.IsInitializingTagManager = false;

            // Creates the system tags if the project has no "SystemTags" manager. Later lookups
            // such as "RedundancyActivated" depend on them.
            if (TagManager.GetManager("SystemTags", false) == null)
                TagManager.CreateSystemTags();

            // Filled by the licence checks through ref and shown as the error text when one of
            // them fails.
            string errorMsg = "";

            if (!CheckLicense(ref errorMsg))
            {
                HandleErrorByOS(errorMsg, ConfigSuite.Internationalization.StringTable.Runtime_Error_LicenseError_Title, false);
                return;
            }

            // The tag-count check needs TagManager.Init to have run first.
            if (!CheckLicenseNumberOfTags(ref errorMsg))
            {
                HandleErrorByOS(errorMsg, ConfigSuite.Internationalization.StringTable.Runtime_Error_LicenseError_Title, false);
                return;
            }

            if (!LicenseApi.CanExecuteQuamelinSmartView())
            {
                KillRuntime(ConfigSuite.Internationalization.StringTable.License_NotValid_Anymore, true, LogLevel.MessageSeverity.CriticalError);
                return;
            }

            //Se define si la licencia es de redundancia o si el Projecto es redundante
            if (IsRedundancyLicense && !RedundancyHelper.IsRedundancyServer)
            {
                HandleErrorByOS(ConfigSuite.Internationalization.StringTable.License_Redundancy_Error, ConfigSuite.Internationalization.StringTable.Runtime_Error_LicenseError_Title, false);

                return;
            }

            // An activated licence is checked every 300000 ms (five minutes), first after five
            // minutes. A trial checks at its expiry. A Timer due time is capped at int.MaxValue ms
            // (about 24.8 days). For example, expiry in 10 days is 864,000,000 ms, which fits, so
            // CheckLicenseCallback is scheduled. Expiry in 30 days is 2,592,000,000 ms, which does
            // not fit, so WaitLicenseCallback fires at the cap instead.
            if (LicenseApi.LicenseStatus == LicenseApi.Status.Activated)
            {
                m_timerLicense = new Timer(CheckLicenseCallback, false, 300000, 300000);
            }
            else if (((LicenseApi.LicenseStatus == LicenseApi.Status.Trial) || (LicenseApi.LicenseStatus == LicenseApi.Status.FirstTrial)) && LicenseApi.ExpirationDate.HasValue)
            {
                DateTime limitDate = LicenseApi.ExpirationDate.Value;

                var diffDate = limitDate.Subtract(DateTime.Now);

                if (diffDate.TotalMilliseconds > int.MaxValue)
                    m_timerLicense = new Timer(WaitLicenseCallback, true, int.MaxValue, 300000);
                else
                    m_timerLicense = new Timer(CheckLicenseCallback, true, (int)diffDate.TotalMilliseconds, 300000);
            }

            // Builds the tag-group dictionary after the tags exist.
            TagsGroupUtil.PopulateTagsGroupDic();

            // The audit database is added only when auditing is enabled in the settings.
            if (ProjectSettingsHandler.AuditEnabled)
                AuditHelper.TryAddAuditDatabase();

            // Client liveness is checked every second starting now. Connected clients are checked
            // every 60 s, first after 60 s.
            m_timerClientsAlive = new Timer(VerifyClientsAlive, null, 0, 1000);

            m_timerClientsConnected = new Timer(CheckClientsConnected, null, 60000, 60000);

            //update splash
            UpdateSplash(5, ConfigSuite.Internationalization.StringTable.RuntimeSplash_LoadingRedundancyServer);

            // A fresh status is read here, after the earlier wait loop, and it drives the
            // redundancy decision below.
            RedundancyHelper.OtherServerStatus = Client.ServerStatus(10000d);

            if ((ProjectSettingsHandler.CurrentProjectSetting != null) && ProjectSettingsHandler.CurrentProjectSetting.IsAppRedundant)
            {
                // Settings changes and dynamic tag changes are forwarded to the redundant peer
                // through these handlers.
                ConfigSuite.ProjectSettings.ProjectSettingsHandler.RegisterSendToRedundant(new ProjectSettingsHandler.SendToRedundantHandler(ProjectSetting_SendToRedundant));

                TagManager.RegisterAddDynamicTagToRedundantEvent(new TagManager.AddDynamicTagToRedundant(AddDynamicTagRedundant));
                TagManager.RegisterClearDynamicTagToRedundantEvent(new TagManager.ClearDynamicTagToRedundant(ClearDynamicTagRedundant));
                TagManager.RegisterRemoveDynamicTagToRedundantEvent(new TagManager.RemoveDynamicTagToRedundant(RemoveDynamicTagRedundant));

                // With no peer, this server starts as main. If neither Server1 nor Server2 is a
                // local address, RedundancyWrongIps is set and an error is logged.
                if (RedundancyHelper.OtherServerStatus == StatusOfServer.NotAvailable)
                {
                    if (RedundancyHelper.OtherServerStatus != StatusOfServer.Running)
                    {
                        EnableVerifyRedundancyTime();

                        RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, Kernel.Messages.RuntimeSource.System, ConfigSuite.Internationalization.StringTable.Redundancy_Failed);

                        var addresses = NetworkHelper.GetLocalIpAddresses();

                        if (!addresses.Contains(ProjectSettingsHandler.Server1) && !addresses.Contains(ProjectSettingsHandler.Server2))
                        {
                            ProjectSettingsHandler.RedundancyWrongIps = true;

                            RuntimeLogger.Log(LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.System, ConfigSuite.Internationalization.StringTable.Redundancy_Error_NoLocalIp);
                        }
                    }
                }
                else
                {
                    // An empty Guid means the peer has no master yet, so this server becomes
                    // master. It sends its identity, project name and project, and sets
                    // RedundancyActivated to true.
                    KeyValuePair<Guid, int> masterServerInfo = Client.HasMasterConfigured();

                    if (masterServerInfo.Key.CompareTo(Guid.Empty) == 0)
                    {
                        Client.SetMasterServer(projectInfo, NetworkHelper.GetRedundancyLocalIp(), int.Parse(RedundancyHelper.RedundancyPort));

                        Client.SetProjectName(Paths.ProjectFile);

                        ProjectHelper.SendRedundancyProject();

                        Client.SetMasterServer(projectInfo, NetworkHelper.GetRedundancyLocalIp(), int.Parse(RedundancyHelper.RedundancyPort));

                        ITag redundancyTag = TagManager.GetSystemTag("RedundancyActivated");

                        if (redundancyTag != null)
                            redundancyTag.Value.Value = true;

                        EnableVerifyRedundancyTime();
                    }
                    else if (masterServerInfo.Key.CompareTo(projectInfo.ProjectID) != 0)
                    {
                        // The peer is bound to a different project ID, so the redundancy
                        // configuration is forced onto it.
                        ForceRedundancyConfiguration(projectInfo);
                    }
                    else
                    {
                        // The peer already has this project as master, so DefaultMainServer
                        // decides the role.
                        ITag redundancyTag = TagManager.GetSystemTag("RedundancyActivated");

                        if (redundancyTag != null)
                            redundancyTag.Value.Value = true;

                        string test = "";

                        // "Server 1" and "Server 2" map to their addresses, and any other value
                        // leaves test empty. For example, "Server 2" with Server2 as a local
                        // address makes this server switch over and become main.
                        if (ProjectSettingsHandler.CurrentProjectSetting.DefaultMainServer == "Server 1")
                            test = ProjectSettingsHandler.CurrentProjectSetting.Server1;
                        else if (ProjectSettingsHandler.CurrentProjectSetting.DefaultMainServer == "Server 2")
                            test = ProjectSettingsHandler.CurrentProjectSetting.Server2;

                        var localAddresses = NetworkHelper.GetLocalIpAddresses();

                        if (localAddresses.Contains(test))
                        {
                            RedundancyHelper.ServerStatus = StatusOfServer.Switching;

                            SwitchOver(projectInfo, true);

                            switchedOver = true;

                            EnableVerifyRedundancyTime();
                        }
                        else
                        {
                            // This server stands by. It counts as a redundancy server when no
                            // default main server is set or when the peer reports Running.
                            RedundancyHelper.ServerStatus = StatusOfServer.StandBy;

                            RedundancyHelper.SetRedundancyServerStatusAndLog(StatusOfRedundancy.StandBy);

                            if (string.IsNullOrEmpty(test))
                            {
                                RedundancyHelper.IsRedundancyServer = true;
                            }
                            else
                            {
                                RedundancyHelper.OtherServerStatus = Client.ServerStatus(10000d);

                                if (RedundancyHelper.OtherServerStatus == StatusOfServer.Running)
                                    RedundancyHelper.IsRedundancyServer = true;
                            }

                            // MasterIP becomes the other configured address: Server2 if Server1 is
                            // local, otherwise Server1.
                            RedundancyHelper.MasterInfo.MasterIP = localAddresses.Contains(ProjectSettingsHandler.CurrentProjectSetting.Server1) ? ProjectSettingsHandler.CurrentProjectSetting.Server2 : ProjectSettingsHandler.CurrentProjectSetting.Server1;

                            m_sSuitePath = Paths.AppendInstallPath("RedundancyServerIHM.exe");

                            // Registers the same activation and project handlers as a dedicated
                            // redundancy server.
                            GrpcService.Services.MasterListenerService.RegisterOnActivateRuntime(new ActivateRuntimeHandler(ActivateRedundancyRuntime));
                            GrpcService.Services.MasterListenerService.UnregisterOnDeactivateRuntime(new DeactivateRuntimeHandler(DeactivateRedundancyRuntime));

                            GrpcService.Services.MasterListenerService.RegisterOnProjectSaved(new ProjectSavedHandler(ProjectSaved));
                            GrpcService.Services.MasterListenerService.RegisterOnStandBy(new StandByHandler(OnStandBy));

                            UpdateSplash(100, ConfigSuite.Internationalization.StringTable.RuntimeSplash_Finishing);

                            // Standby returns without MainServer_ApplicationStartup, so the
                            // running mutex is released here, on the thread that acquired it.
                            if (createdNew)
                            {
                                _runningSignal.ReleaseMutex();

                                createdNew = false;
                            }

                            RuntimeLogger.Log(LogLevel.MessageSeverity.Info, Kernel.Messages.RuntimeSource.System, ConfigSuite.Internationalization.StringTable.Runtime_Started);

                            SetSystemTags(false, false, true, false);

                            EnableVerifyRedundancyTime();

                            return;
                        }
                    }
                }
            }

            //update splash
            UpdateSplash(10, ConfigSuite.Internationalization.StringTable.RuntimeSplash_StartingApplication);

            // createdNew tells the startup whether this process still owns the running mutex.
            MainServer_ApplicationStartup(createdNew, isTestContext, openViewer);

            // Tag values and project settings are pushed only when the peer is reachable, no
            // switchover happened and this server is Running.
            if ((RedundancyHelper.OtherServerStatus != StatusOfServer.NotAvailable) && !switchedOver && (RedundancyHelper.ServerStatus == StatusOfServer.Running))
            {
                SendTagValues();

                Client.SendProjectSettings();
            }

            // After a switchover this server pulls state instead. It syncs history, alarm and
            // event history files using the peer's priority info, and then recipe files.
            if (switchedOver && !RedundancyHelper.IsRedundancyServer)
            {
                //update splash
                UpdateSplash(5, ConfigSuite.Internationalization.StringTable.RuntimeSplash_Finishing);

                var historyInfo = GrpcService.Services.MasterListenerService.GetPrioritaryInfo(PrioritaryTypesEnum.History);
                var alarmHistoryInfo = GrpcService.Services.MasterListenerService.GetPrioritaryInfo(PrioritaryTypesEnum.Alarm);
                var eventsHistoryInfo = GrpcService.Services.MasterListenerService.GetPrioritaryInfo(PrioritaryTypesEnum.Event);

                SyncronizeHistoryFiles(projectInfo, historyInfo, false);
                SyncronizeAlarmHistoryFiles(projectInfo, alarmHistoryInfo, false);
                SyncronizeEventsHistoryFiles(projectInfo, eventsHistoryInfo, false);

                var recipeFiles = RecipeUtil.GetRecipesFilesToSync();

                SyncronizeRecipeFiles(projectInfo, recipeFiles, false);
            }

            //update splash
            UpdateSplash(100, ConfigSuite.Internationalization.StringTable.RuntimeSplash_Finishing);

            // Only the paths that reach this point, main or switched-over, end as Running and
            // Active. The standby and dedicated-server paths returned earlier.
            RedundancyHelper.ServerStatus = StatusOfServer.Running;

            RedundancyHelper.SetRedundancyServerStatusAndLog(StatusOfRedundancy.Active);
        }
    }
}
