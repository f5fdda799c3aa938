/*
 * Starts the runtime process and carries it to either a running main server or a waiting standby.
 * It first runs process-level checks: permissions, admin rights, whether another runtime is
 * running, whether the project file exists and two named mutexes. It then loads project settings,
 * checks the gRPC and web ports, shows a splash on a separate STA thread, starts the gRPC and web
 * API servers behind an optional login flow, and builds the engine list. A redundancy server stops
 * early in standby. A normal project applies its culture, initializes tags, validates the license,
 * arms its timers and agrees a redundancy role with the other server before the application
 * starts.
 */
#nullable disable
using AlarmsEngine;
using ConfigSuite.Configuration;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using ConfigSuite.RuntimeConfiguration;
using DatabaseEngine;
using EventsEngine;
using FunctionLibrary;
using GrpcService.Services;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.License;
using Kernel.Messages;
using Kernel.ProjectInfo;
using Kernel.Security;
using Kernel.Tag;
using LicenseControl;
using MigratorVersionHelper;
using OPCDAClientEngine;
using RecipeEditor.Utils;
using ReportEngine;
using SharedRunTimeLibrary.Helpers;
using SimulationEngine;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows;
using TagsGroupEditor.Util;
using TunnelingEngine;
using WPFHelpers.Dialogs;
using WPFHelpers.Utils;


using Engines = ScriptEngine;
using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;


namespace SharedRunTimeLibrary
{
    public partial class RunTimeManager
    {
        #region Public Functions

        /// <summary>
        /// Parameters: projectPath becomes Paths.Project. grpcPort is only a default that a
        /// project-configured port replaces. IsDebugContext skips the admin check. isTestContext
        /// skips the version migration check and the redundancy-server timers. openViewer is passed
        /// through to MainServer_ApplicationStartup. args is only used by the Windows permission
        /// check. Several early exits return without calling Application.Current.Shutdown, so the
        /// exit code is only set on the paths that call it explicitly.
        /// </summary>
        public void RunApplication(string projectPath, bool isTestContext, int grpcPort, bool IsRedundancyServer, bool IsDebugContext, bool openViewer, string[] args)
        {
            // Reused for both mutexes; after the wait loop it is true, meaning this call owns
            // _runningSignal, and it is flipped to false once that mutex is released so it is
            // never released twice.
            bool createdNew;
            // Becomes true only when this server takes over as main through SwitchOver; later it
            // suppresses pushing tag values to the other server and triggers the recipe file sync
            // instead.
            bool switchedOver;

            // Created before the permission checks but only started on its thread once the project
            // and ports have been validated.
            SplashContext splashContext = new SplashContext();
            splashContext.Owner = this;

            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                // Only checked on Windows; a refusal returns silently with no shutdown call and no
                // error message from this method.
                if (!ProcessHelper.HasPermissionToRun(args))
                    return;
            }

            // Both statuses start from a known state; each successful path ends by setting them to
            // either StandBy or Running/Active.
            RedundancyHelper.ServerStatus = RedundancyHelper.StatusOfServer.Initializing;
            RedundancyHelper.RedundancyStatus = RedundancyHelper.StatusOfRedundancy.None;

            // Subscribed before most startup work so that failures in the remaining steps reach
            // the handler.
            System.AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;

            localIps = NetworkHelper.GetLocalIpAddresses();
            Logger.RegisterOnAppCrash(AppCrashWindowExecute);

            Paths.Project = projectPath;
            SmartViewPorts.GrpcServerPort = grpcPort;
            RedundancyHelper.IsRedundancyServer = IsRedundancyServer;

            // Debug runs may proceed without admin rights; otherwise the runtime is killed with an
            // error-severity message.
            if (!IsDebugContext && !LinuxHelper.IsCurrentProcessAdmin())
                KillRuntime(StringTable.PrivilegesNonAdmin, false, MessageSeverity.Error);

            if (LinuxHelper.HasOthersRunTimeRunning())
                KillRuntime(StringTable.Runtime_Error_AlreadyRunning_Msg, false, MessageSeverity.Error);

            // Fires GarbageCollectorTimer every 5000 ms, first after 5000 ms, for the life of the
            // process.
            m_tGarbageCollector = new System.Threading.Timer(GarbageCollectorTimer, null, 5000, 5000);

            try
            {
                // The second argument is true when PROCESSOR_ARCHITECTURE equals "x86"; if that
                // variable is absent, Equals is called on null and throws, and the catch records
                // PI-SDK as not installed.
                ConfigHelper.HasPIInstalled = WPFHelpers.WPFHelper.IsProgramInstalled("PI-SDK", Environment.GetEnvironmentVariable("PROCESSOR_ARCHITECTURE").Equals("x86"));
            }
            catch (Exception)
            {
                ConfigHelper.HasPIInstalled = false;
            }

            switchedOver = false;

            System.AppDomain.CurrentDomain.AssemblyResolve += Events.currentDomain_AssemblyResolve;

            // A redundancy server may start without a local project file; a normal runtime with a
            // missing project shows the error and exits with code 2.
            if (!RedundancyHelper.IsRedundancyServer && !File.Exists(Paths.Project))
            {
                HandleErrorByOS(StringTable.Runtime_Error_ProjectNotFound_Msg, StringTable.Runtime_Error_ProjectNotFound_Title, false);
                Application.Current.Shutdown(2);
                return;
            }

            // Selects the companion executable by role; the standby branch below switches it to
            // the redundancy executable again if this server ends up in standby.
            if (RedundancyHelper.IsRedundancyServer)
                m_sSuitePath = Paths.AppendInstallPath("RedundancyServerIHM.exe");
            else
                m_sSuitePath = Paths.AppendInstallPath("Suite.exe");

            // If temp cleanup fails, the method returns without any shutdown call.
            if (!WPFHelpers.ConfigurationHelper.CleanTemps(true))
                return;

            createdNew = false;
            // The constructor requests initial ownership; createdNew comes back false when another
            // process already created this name, which ends startup with exit code 3.
            _singleInstance = new Mutex(true, "FC2D50D3-44E9-4a94-B84A-C32AD9FD2154", out createdNew);

            if (!createdNew)
            {
                HandleErrorByOS(StringTable.Runtime_Error_AlreadyRunning_Msg, "QUAMELIN SmartView", false);
                Application.Current.Shutdown(3);
                _singleInstance = null;
                return;
            }

            // WaitOne blocks until any other owner releases the mutex and returns true once it is
            // acquired, so the loop exits with this call owning the mutex.
            _runningSignal = new Mutex(true, "2B8997F1-23D0-4852-A968-340E2A9304DE", out createdNew);

            while (!createdNew)
                createdNew = _runningSignal.WaitOne();

            SecurityHandler.init();
            Program.IsRuntime = true;

            if (!RedundancyHelper.IsRedundancyServer)
            {
                // Project metadata is read from ProjectInfo/ProjectInfo.proj in the project's
                // folder and published through ProjectInfo.Info for other components.
                projectInfo = new ProjectInfo();
                string projectInfoPath = Path.Combine(Path.GetDirectoryName(Paths.Project), Path.Combine("ProjectInfo", "ProjectInfo.proj"));
                projectInfo.Open(projectInfoPath);
                ProjectInfo.Info = projectInfo;

                // A failed settings load is only logged and shown in a dialog; startup continues
                // with whatever settings state remains.
                if (!ProjectSettingsHandler.initProjectSettings(Paths.Project))
                {
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Synchronizer, StringTable.Error_HashDoesntMatch_DlgMsg);
                    CustomMessageBox.Show(StringTable.Error_HashDoesntMatch_DlgMsg, StringTable.Error_HashDoesntMatch_DlgTitle, MessageBoxButton.OK);
                }

                RedundancyHelper.MasterInfo = new MasterInfo(projectInfo, GetLocalIP(), Convert.ToInt32(RedundancyHelper.RedundancyPort));

                // The version migration check is skipped under tests.
                if (!isTestContext)
                    new Migrator(null).CheckVersions();
            }

            if (ProjectSettingsHandler.CurrentProjectSetting != null)
            {
                // A port stored in the project settings overrides the grpcPort argument before the
                // port is checked and the server started.
                if (ProjectSettingsHandler.Port.HasValue)
                    SmartViewPorts.GrpcServerPort = ProjectSettingsHandler.Port.Value;

                // Both ports are probed before either server starts; if one is busy, the method
                // reports it and returns without shutting the application down.
                if (IsPortInUse(SmartViewPorts.GrpcServerPort, false))
                {
                    HandleErrorByOS(string.Format(StringTable.ViewPort_PortAreadyInUse, SmartViewPorts.GrpcServerPort), StringTable.VXLView_ServerPortFieldName, true);
                    return;
                }

                if (IsPortInUse(ProjectSettingsHandler.WebPort, true))
                {
                    HandleErrorByOS(string.Format(StringTable.WebPort_PortAreadyInUse, ProjectSettingsHandler.WebPort), StringTable.VXLView_ServerPortFieldName, true);
                    return;
                }

                // When the project is redundant, this waits while the other server reports
                // Starting: one initial query plus at most 5 retries, 1 s apart. Each query passes
                // 10000d to ServerStatus. The result is not kept; the status is queried again
                // later for the real decision.
                if (ProjectSettingsHandler.IsAppRedundant)
                {
                    RedundancyHelper.StatusOfServer otherServerStatus = Client.ServerStatus(10000d);

                    for (int attempt = 0; attempt < 5; attempt++)
                    {
                        if (otherServerStatus != RedundancyHelper.StatusOfServer.Starting)
                            break;

                        Thread.Sleep(1000);
                        otherServerStatus = Client.ServerStatus(10000d);
                    }
                }
            }

            splashContext.splashDispatcherSignal = new ManualResetEvent(false);
            splashContext.splashDispatcher = null;
            // The splash window runs on its own STA thread, which WPF requires for UI. WaitOne
            // holds this thread until the splash thread signals, because later steps use
            // splashDispatcher.
            threadSplash = new Thread(new ThreadStart(splashContext.RunSplashThread));
            threadSplash.SetApartmentState(ApartmentState.STA);
            threadSplash.Start();
            splashContext.splashDispatcherSignal.WaitOne();

            // Function library compilation happens before the gRPC server starts.
            FunctionLibraryManager.CheckAndCompile();
            StartGrpcServer();

            // When the app cannot start with the current permissions, the login UI runs
            // synchronously on the splash dispatcher through Invoke. If the flow sets stopRuntime,
            // the splash dispatcher is shut down, the app exits with code 5 and the running mutex
            // is released.
            if (!PermissionHandler.CanStartApp())
            {
                LoginFlow loginFlow = new LoginFlow();
                loginFlow.SplashThread = splashContext;

                UpdateSplash(100, StringTable.RuntimeSplash_Finishing);
                LicenseInfo.NumberOfViewers = 0;

                loginFlow.stopRuntime = false;
                loginFlow.SplashThread.splashDispatcher.Invoke(new Action(loginFlow.RunLoginFlow));

                if (loginFlow.stopRuntime)
                {
                    loginFlow.SplashThread.splashDispatcher.InvokeShutdown();
                    Application.Current.Shutdown(5);
                    _runningSignal.ReleaseMutex();
                    return;
                }
            }

            StartWebApiServer();

            // Engine start and stop events are hooked before any engine is created.
            AbstractEngine.StartEngine += StartEngineHandler;
            AbstractEngine.StopEngine += StopEngineHandler;
            AbstractEngine.StopApp += StopAppHandler;

            // Alarm set events are only forwarded when redundancy is involved, either as a
            // redundant app or as the redundancy server.
            if (ProjectSettingsHandler.IsAppRedundant || RedundancyHelper.IsRedundancyServer)
                AlarmsService.RegisterOnSetEvent(OnSetEvent);

            // Engines are appended in a fixed order, and that order is also the order in which
            // their tag listeners are added below; the history and alarm engines are also kept in
            // their own fields.
            UpdateSplash(5, string.Format(StringTable.RuntimeSplash_StartingEngines, "Tunneling"));
            _engines.Add(new TunEngine());

            UpdateSplash(5, string.Format(StringTable.RuntimeSplash_StartingEngines, "History"));
            _historyEngine = new HistoryEngine.HistoryEngine();
            _engines.Add(_historyEngine);

            UpdateSplash(5, string.Format(StringTable.RuntimeSplash_StartingEngines, "Alarms"));
            _alarmEngine = new AEngine();
            _engines.Add(_alarmEngine);

            UpdateSplash(5, string.Format(StringTable.RuntimeSplash_StartingEngines, "Service"));
            _engines.Add(new Engines.SEngine());

            UpdateSplash(5, string.Format(StringTable.RuntimeSplash_StartingEngines, "Simulation"));
            _engines.Add(new SimEngine());

            UpdateSplash(5, string.Format(StringTable.RuntimeSplash_StartingEngines, "OPC Client"));
            _engines.Add(new OPCDAEngine());

            UpdateSplash(5, string.Format(StringTable.RuntimeSplash_StartingEngines, "OPC UA Client"));
            _engines.Add(new OPCUAClientEngine.OPCUAClientEngine());

            UpdateSplash(5, string.Format(StringTable.RuntimeSplash_StartingEngines, "Database"));
            _engines.Add(new DBEngine());

            UpdateSplash(5, string.Format(StringTable.RuntimeSplash_StartingEngines, "Trigger"));
            _engines.Add(new EvEngine());

            UpdateSplash(5, string.Format(StringTable.RuntimeSplash_StartingEngines, "Report"));
            _engines.Add(new RepEngine());

            UpdateSplash(5, string.Format(StringTable.RuntimeSplash_StartingEngines, "Driver"));
            _engines.Add(new DriverEngine.DriverEngine());

            UpdateSplash(5, string.Format(StringTable.RuntimeSplash_StartingEngines, "Recipe"));
            _engines.Add(new RecipeEngine.RecipeEngine());

            UpdateSplash(5, string.Format(StringTable.RuntimeSplash_StartingEngines, "Rule Based System"));
            _engines.Add(new RuleBasedSystemEngine.RuleBasedSystemEngine());

            UpdateSplash(5, string.Format(StringTable.RuntimeSplash_StartingEngines, "Rule Based Advanced System"));
            _engines.Add(new RuleBasedSystemAdvancedEngine.RuleBasedSystemAdvancedEngine());

            UpdateSplash(10, StringTable.RuntimeSplash_InitializingTags);

            // Only engines that listen for tag manager changes register their ListenerRule, and on
            // a normal runtime this happens before TagManager.Init.
            foreach (IEngine engine in _engines)
            {
                if (engine.ListensTagManagerChanges)
                    TagManager.AddListener(engine.ListenerRule);
            }

            // Redundancy-server path: it registers master-listener callbacks, releases the running
            // mutex, starts the mutex-check and system-tag timers (1 s period, first after 500 ms,
            // skipped under tests), loads license information by OS and enters StandBy. It returns
            // before tag initialization and the license checks.
            if (RedundancyHelper.IsRedundancyServer)
            {
                UpdateSplash(5, StringTable.RuntimeSplash_LoadingRedundancyServer);

                MasterListenerService.RegisterOnActivateRuntime(ActivateRedundancyRuntime);
                MasterListenerService.UnregisterOnDeactivateRuntime(DeactivateRedundancyRuntime);
                MasterListenerService.RegisterOnProjectSaved(ProjectSaved);
                MasterListenerService.RegisterOnStandBy(OnStandBy);
                MasterListenerService.RegisterStartSecondaryAloneHandler(StartRedundancyAlone);

                RedundancyHelper.RedundancyProjectsPath = RedundancyConfigHelper.RedundancyProjectsPath;
                RedundancyHelper.RedundancyLoggerPath = RedundancyConfigHelper.RedundancyLoggerPath;

                Application.Current.Dispatcher.ShutdownStarted += Dispatcher_ShutdownStarted;
                CreateIcon();

                // createdNew is true here because the wait loop only exits once the mutex is
                // owned; clearing it afterwards prevents a second release.
                if (createdNew)
                {
                    _runningSignal.ReleaseMutex();
                    createdNew = false;
                }

                UpdateSplash(99, StringTable.RuntimeSplash_Finishing);

                if (!isTestContext)
                {
                    m_timerStop = new System.Threading.Timer(checkOnMutex, null, 500, 1000);
                    m_timerSystemTags = new System.Threading.Timer(timerTagsTime, null, 500, 1000);
                }

                if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
                    LicenseManager.CanRunSmartViewRuntime();
                else
                    LicenseApi.FillLicenseInformations();

                RuntimeLogger.Log(MessageSeverity.Information, RuntimeSource.System, StringTable.Runtime_Started);
                RuntimeLogger.Log(MessageSeverity.Information, RuntimeSource.Synchronizer, StringTable.RedundancyServer_Started);

                CloseSplash();

                RedundancyHelper.ServerStatus = RedundancyHelper.StatusOfServer.StandBy;
                RedundancyHelper.SetRedundancyServerStatusAndLog(RedundancyHelper.StatusOfRedundancy.StandBy);

                UpdateSplash(100, StringTable.RedundancyServer_Waiting);
                return;
            }

            // The current culture is cloned so it can be modified. Each non-empty project setting
            // replaces the short date pattern, the date separator or the long time pattern, for
            // example a DateFormat of "dd/MM/yyyy". The result applies to this thread's UI and
            // formatting cultures only.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture.Clone() as CultureInfo;

            if (culture != null)
            {
                if (!string.IsNullOrEmpty(ProjectSettingsHandler.DateFormat))
                    culture.DateTimeFormat.ShortDatePattern = ProjectSettingsHandler.DateFormat;

                if (!string.IsNullOrEmpty(ProjectSettingsHandler.DateSeparator))
                    culture.DateTimeFormat.DateSeparator = ProjectSettingsHandler.DateSeparator;

                if (!string.IsNullOrEmpty(ProjectSettingsHandler.TimeFormat))
                    culture.DateTimeFormat.LongTimePattern = ProjectSettingsHandler.TimeFormat;

                Thread.CurrentThread.CurrentUICulture = culture;
                Thread.CurrentThread.CurrentCulture = culture;
            }

            UpdateSplash(5, StringTable.RuntimeSplash_CheckingLicenseTags);

            // The flag is raised only for the duration of TagManager.Init.
            PermissionHandler.IsInitializingTagManager = true;
            TagManager.Init(false, isTestContext);
            PermissionHandler.IsInitializingTagManager = false;

            // System tags are created only when no "SystemTags" manager exists after
            // initialization.
            if (TagManager.GetManager("SystemTags", false) == null)
                TagManager.CreateSystemTags();

            string licenseMessage = "";

            // Each license check writes its reason into licenseMessage through ref; the first
            // failure is shown and startup stops without a shutdown call.
            if (!CheckLicense(ref licenseMessage))
            {
                HandleErrorByOS(licenseMessage, StringTable.Runtime_Error_LicenseError_Title, false);
                return;
            }

            if (!CheckLicenseNumberOfTags(ref licenseMessage))
            {
                HandleErrorByOS(licenseMessage, StringTable.Runtime_Error_LicenseError_Title, false);
                return;
            }

            // On an invalid license, the user may launch the registration tool with the quoted
            // project path when it exists; the runtime is then killed at critical severity
            // regardless of the answer.
            if (!LicenseApi.CanExecuteQuamelinSmartView())
            {
                if (CustomMessageBox.Show(StringTable.License_Invalid, StringTable.Runtime_Error_LicenseError_Title, MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                {
                    if (File.Exists(Paths.AppendInstallPath("LicenseRegister.exe")))
                        Process.Start(Paths.AppendInstallPath("LicenseRegister.exe"), "\"" + Paths.Project + "\"");
                }

                KillRuntime(StringTable.License_NotValid_Anymore, true, MessageSeverity.Critical);
                return;
            }

            // The redundancy-server path has already returned, so IsRedundancyServer is false here
            // and a redundancy license alone rejects this start.
            if (IsRedundancyLicense && !RedundancyHelper.IsRedundancyServer)
            {
                HandleErrorByOS(StringTable.License_Redundancy_Error, StringTable.Runtime_Error_LicenseError_Title, false);
                return;
            }

            // A valid license is rechecked every 300000 ms (5 min), first after 5 min. A demo or
            // temporary license with an expiry first fires at the expiry time. For example, 2 h
            // away gives a due time of 7200000 ms, then every 5 min. A due time above int.MaxValue
            // ms (about 24.8 days) cannot be given to the timer, so WaitLicenseCallback is
            // scheduled at int.MaxValue instead.
            if (LicenseApi.LicenseStatus == LicenseApi.Status.Valid)
            {
                m_timerLicense = new System.Threading.Timer(CheckLicenseCallback, false, 300000, 300000);
            }
            else if ((LicenseApi.LicenseStatus == LicenseApi.Status.Demo || LicenseApi.LicenseStatus == LicenseApi.Status.Temporary) && LicenseApi.ExpirationDate.HasValue)
            {
                DateTime expirationDate = LicenseApi.ExpirationDate.Value;
                TimeSpan timeToExpire = expirationDate.Subtract(DateTime.Now);

                if (timeToExpire.TotalMilliseconds > int.MaxValue)
                    m_timerLicense = new System.Threading.Timer(WaitLicenseCallback, true, int.MaxValue, 300000);
                else
                    m_timerLicense = new System.Threading.Timer(CheckLicenseCallback, true, (int)timeToExpire.TotalMilliseconds, 300000);
            }

            TagsGroupUtil.PopulateTagsGroupDic();

            if (ProjectSettingsHandler.AuditEnabled)
                AuditHelper.TryAddAuditDatabase();

            // Client liveness is checked every second starting immediately; client connections are
            // checked every 60 s, first after 60 s.
            m_timerClientsAlive = new System.Threading.Timer(VerifyClientsAlive, null, 0, 1000);
            m_timerClientsConnected = new System.Threading.Timer(CheckClientsConnected, null, 60000, 60000);

            UpdateSplash(5, StringTable.RuntimeSplash_LoadingRedundancyServer);
            // This status drives the redundancy decision below and the tag push after application
            // startup.
            RedundancyHelper.OtherServerStatus = Client.ServerStatus(10000d);

            if (ProjectSettingsHandler.CurrentProjectSetting != null && ProjectSettingsHandler.CurrentProjectSetting.IsAppRedundant)
            {
                // Redundant projects forward settings changes and dynamic tag additions, removals
                // and clears to the other server.
                ProjectSettingsHandler.RegisterSendToRedundant(ProjectSetting_SendToRedundant);
                TagManager.RegisterAddDynamicTagToRedundantEvent(AddDynamicTagRedundant);
                TagManager.RegisterClearDynamicTagToRedundantEvent(ClearDynamicTagRedundant);
                TagManager.RegisterRemoveDynamicTagToRedundantEvent(RemoveDynamicTagRedundant);

                // With the other server offline, this one runs alone with verification enabled. It
                // flags RedundancyWrongIps when neither Server1 nor Server2 is one of the local
                // addresses.
                if (RedundancyHelper.OtherServerStatus == RedundancyHelper.StatusOfServer.Offline)
                {
                    if (RedundancyHelper.OtherServerStatus != RedundancyHelper.StatusOfServer.Running)
                    {
                        EnableVerifyRedundancyTime();
                        RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.System, StringTable.Redundancy_Failed);

                        List<string> localAddresses = NetworkHelper.GetLocalIpAddresses();

                        if (!localAddresses.Contains(ProjectSettingsHandler.Server1) && !localAddresses.Contains(ProjectSettingsHandler.Server2))
                        {
                            ProjectSettingsHandler.RedundancyWrongIps = true;
                            RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.System, StringTable.Redundancy_Error_NoLocalIp);
                        }
                    }
                }
                else
                {
                    // The key is the project ID the other server holds as master; Guid.Empty means
                    // no master is configured yet.
                    KeyValuePair<Guid, int> masterConfig = Client.HasMasterConfigured();
                    Guid masterProjectId = masterConfig.Key;

                    if (masterProjectId.CompareTo(Guid.Empty) == 0)
                    {
                        // With no master configured, this server claims the role. It registers as
                        // master, sends its project name and project, registers as master again,
                        // and then sets RedundancyActivated to true.
                        Client.SetMasterServer(projectInfo, NetworkHelper.GetRedundancyLocalIp(), int.Parse(RedundancyHelper.RedundancyPort));
                        Client.SetProjectName(Paths.ProjectFile);
                        ProjectHelper.SendRedundancyProject();
                        Client.SetMasterServer(projectInfo, NetworkHelper.GetRedundancyLocalIp(), int.Parse(RedundancyHelper.RedundancyPort));

                        ITag activatedTag = TagManager.GetSystemTag("RedundancyActivated");
                        if (activatedTag != null)
                            activatedTag.Value.Value = true;

                        EnableVerifyRedundancyTime();
                    }
                    else if (masterProjectId.CompareTo(projectInfo.ProjectID) == 0)
                    {
                        // The other server already holds this same project. Its DefaultMainServer
                        // setting picks Server1 or Server2 as the main IP, and any other value
                        // leaves the IP empty.
                        ITag activatedTag = TagManager.GetSystemTag("RedundancyActivated");
                        if (activatedTag != null)
                            activatedTag.Value.Value = true;

                        string mainServerIp = "";

                        if (ProjectSettingsHandler.CurrentProjectSetting.DefaultMainServer == "Server 1")
                            mainServerIp = ProjectSettingsHandler.CurrentProjectSetting.Server1;
                        else if (ProjectSettingsHandler.CurrentProjectSetting.DefaultMainServer == "Server 2")
                            mainServerIp = ProjectSettingsHandler.CurrentProjectSetting.Server2;

                        List<string> localIpAddresses = NetworkHelper.GetLocalIpAddresses();

                        // If the configured main IP is local, this server switches over to become
                        // main and records switchedOver for the steps after application startup.
                        if (localIpAddresses.Contains(mainServerIp))
                        {
                            RedundancyHelper.ServerStatus = RedundancyHelper.StatusOfServer.SwitchingOver;
                            SwitchOver(projectInfo, true);
                            switchedOver = true;
                            EnableVerifyRedundancyTime();
                        }
                        else
                        {
                            // Otherwise this server goes to standby. It acts as the redundancy
                            // server when no main IP is configured or when the other server is
                            // already Running.
                            RedundancyHelper.ServerStatus = RedundancyHelper.StatusOfServer.StandBy;
                            RedundancyHelper.SetRedundancyServerStatusAndLog(RedundancyHelper.StatusOfRedundancy.StandBy);

                            if (string.IsNullOrEmpty(mainServerIp))
                            {
                                RedundancyHelper.IsRedundancyServer = true;
                            }
                            else
                            {
                                RedundancyHelper.OtherServerStatus = Client.ServerStatus(10000d);

                                if (RedundancyHelper.OtherServerStatus == RedundancyHelper.StatusOfServer.Running)
                                    RedundancyHelper.IsRedundancyServer = true;
                            }

                            // The master IP is whichever configured server is not local: if the
                            // local addresses include Server1, the master is Server2, otherwise
                            // Server1.
                            RedundancyHelper.MasterInfo.MasterIP = localIpAddresses.Contains(ProjectSettingsHandler.CurrentProjectSetting.Server1)
                                ? ProjectSettingsHandler.CurrentProjectSetting.Server2
                                : ProjectSettingsHandler.CurrentProjectSetting.Server1;

                            m_sSuitePath = Paths.AppendInstallPath("RedundancyServerIHM.exe");

                            MasterListenerService.RegisterOnActivateRuntime(ActivateRedundancyRuntime);
                            MasterListenerService.UnregisterOnDeactivateRuntime(DeactivateRedundancyRuntime);
                            MasterListenerService.RegisterOnProjectSaved(ProjectSaved);
                            MasterListenerService.RegisterOnStandBy(OnStandBy);

                            UpdateSplash(100, StringTable.RuntimeSplash_Finishing);

                            Application.Current.Dispatcher.ShutdownStarted += Dispatcher_ShutdownStarted;
                            CreateIcon();

                            // As on the redundancy-server path, the running mutex is released
                            // once, and createdNew records the release before the method returns
                            // in standby.
                            if (createdNew)
                            {
                                _runningSignal.ReleaseMutex();
                                createdNew = false;
                            }

                            RuntimeLogger.Log(MessageSeverity.Information, RuntimeSource.System, StringTable.Runtime_Started);
                            SetSystemTags(false, false, true, false);
                            EnableVerifyRedundancyTime();
                            CloseSplash();
                            return;
                        }
                    }
                    else
                    {
                        // The other server holds a different project as master, and the Windows
                        // redundancy configuration handler takes over.
                        HandleWindowsRedundancyConfiguration(projectInfo);
                    }
                }
            }

            UpdateSplash(10, StringTable.RuntimeSplash_StartingApplication);
            // createdNew is passed on still true on this path, so ownership of the running mutex
            // stays with the application startup.
            MainServer_ApplicationStartup(createdNew, isTestContext, openViewer);

            // Current tag values and project settings are pushed to the other server only when it
            // is reachable, this server did not switch over, and the status is Running.
            if (RedundancyHelper.OtherServerStatus != RedundancyHelper.StatusOfServer.Offline && !switchedOver && RedundancyHelper.ServerStatus == RedundancyHelper.StatusOfServer.Running)
            {
                SendTagValues();
                Client.SendProjectSettings();
            }

            // After a switchover, the recipe files reported by RecipeUtil are synchronized through
            // SyncronizeRecipeFiles.
            if (switchedOver && !RedundancyHelper.IsRedundancyServer)
            {
                UpdateSplash(5, StringTable.RuntimeSplash_Finishing);
                List<string> recipeFiles = RecipeUtil.GetRecipesFilesToSync();
                SyncronizeRecipeFiles(projectInfo, recipeFiles, false);
            }

            UpdateSplash(100, StringTable.RuntimeSplash_Finishing);

            // The normal path always ends with this server Running and redundancy Active before
            // the splash closes.
            RedundancyHelper.ServerStatus = RedundancyHelper.StatusOfServer.Running;
            RedundancyHelper.SetRedundancyServerStatusAndLog(RedundancyHelper.StatusOfRedundancy.Active);

            CloseSplash();
        }

        #endregion
    }
}
