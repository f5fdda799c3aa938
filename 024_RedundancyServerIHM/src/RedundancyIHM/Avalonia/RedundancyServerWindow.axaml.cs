/*
 * Runs a window that starts, watches and stops a separate runtime process acting as the redundancy
 * server, and shows its state and a log. The constructor reads command-line arguments, the Loaded
 * handler applies them to the settings properties and may start the runtime, and RunStop_Click
 * starts or stops it depending on IsRunning. StartRuntime starts two one-second timers:
 * GetServerStatus queries the client on a pool thread and stores the result in the static
 * serverStatus, while CheckStatus hands over to the UI thread, where TryCheckStatus turns that
 * value into LocalRedundancyStatus, control states and log lines. The static _runTime process
 * handle and the shared client are used by the start, stop and IsRunning code, and the settings
 * properties read and write the static RedundancyHelper values.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;
using Avalonia.Media;
using Avalonia.Platform.Storage;
using Avalonia.Threading;
using ConfigSuite;
using ConfigSuite.Configuration;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Kernel;
using Kernel.AppClient;
using Kernel.Helpers;
using Kernel.Messages;
using RedundancyIHM.Avalonia;
using RedundancyIHM.Avalonia.Classes;
using RedundancyIHM.Avalonia.Dialogs;
using Stopwatch = System.Diagnostics.Stopwatch;
using LogLevel = ConfigSuite.ProjectSettings.LogLevel;

namespace RedundancyIHM.Avalonia
{
    public partial class RedundancyServerWindow : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// Shared client created for the local address. ClientLocal recreates it whenever it is
        /// null, and StartRuntime closes and nulls it so that the next access builds a fresh one.
        /// </summary>
        private static MasterListenerClientHelper m_oClient = new MasterListenerClientHelper(NetworkHelper.LocalIPAddress);
        /// <summary>
        /// Fires CheckStatus every second once StartRuntime has run; replaced on each StartRuntime
        /// call.
        /// </summary>
        private System.Threading.Timer m_oTimerCheckStatus = null;
        /// <summary>
        /// Fires GetServerStatus every second once StartRuntime has run; it refreshes serverStatus,
        /// which CheckStatus then reads.
        /// </summary>
        private System.Threading.Timer m_oGetServerStatus = null;
        /// <summary>
        /// Stays null when the command line has no usable argument; ExecuteArgs creates it on the
        /// first one.
        /// </summary>
        private ArgumentsInfo _argumentsInfo;
        private RedundancyHelper.StatusOfRedundancy _status;
        /// <summary>
        /// Newest entries come first because SendLog inserts at index 0; the collection is bound to
        /// dgLogger in the constructor.
        /// </summary>
        public ObservableCollection<RedundancyLoggerItem> lLoggerItems { get; }
        /// <summary>
        /// UpdateProjectInfo checks the first server address against this list to decide which of
        /// the two rows is this machine.
        /// </summary>
        private List<string> localIps;
        /// <summary>
        /// Handle to the runtime process, shared by IsRunning, the start and stop paths and
        /// TryCheckStatus, which clears it once the process has exited.
        /// </summary>
        private static System.Diagnostics.Process _runTime = null;
        /// <summary>
        /// Last polled server state. It is written on a pool thread by GetServerStatus and read on
        /// the UI thread by TryCheckStatus.
        /// </summary>
        private static RedundancyHelper.StatusOfServer serverStatus;
        /// <summary>
        /// Port passed to the viewer. UpdateProjectInfo replaces it with the value reported by the
        /// client, or puts back 9002 when none can be parsed.
        /// </summary>
        int viewerPort = 9002;

        /// <summary>
        /// The order of steps matters: InitializeComponent must run first so the named controls
        /// exist, and lLoggerItems must be assigned before StartRuntime because StartRuntime logs
        /// through SendLog. localIps must also be filled before the first status tick reaches
        /// UpdateProjectInfo.
        /// </summary>
        public RedundancyServerWindow()
        {
            InitializeComponent();

            // Security. Make sure only one redundancy server IHM is running at any time.
            if (HasOtherRedundantServerRunning())
                Environment.Exit(0);

            // Loaded fires after the constructor returns, so the arguments parsed below are ready
            // when MainWindow_Loaded applies them.
            this.Loaded += new EventHandler<global::Avalonia.Interactivity.RoutedEventArgs>(MainWindow_Loaded);
            this.Closing += new EventHandler<WindowClosingEventArgs>(MainWindow_Closing);
            // Bindings in the view resolve against this window, and the SetChanged calls below
            // refresh them.
            this.DataContext = this;
            
            WindowStartupLocation = WindowStartupLocation.CenterScreen;

            // The argument list includes the program path; ExecuteArgs skips the entry ending in
            // RedundancyServerIHM.dll.
            ExecuteArgs(Environment.GetCommandLineArgs());

            // No poll has set LocalRedundancyStatus yet, so this uses the default value of the
            // _status field.
            UpdateButtons(LocalRedundancyStatus == RedundancyHelper.StatusOfRedundancy.StandBy);

            lLoggerItems = new ObservableCollection<RedundancyLoggerItem>();
            dgLogger.ItemsSource = lLoggerItems;

            localIps = NetworkHelper.GetLocalIpAddresses();

            // Attaches to a runtime that is already running by starting the polling timers,
            // without launching another process.
            if (IsRunning)
                StartRuntime();
        }

        /// <summary>
        /// Never returns null, because a missing client is rebuilt on the spot for the local
        /// address.
        /// </summary>
        public static MasterListenerClientHelper ClientLocal
        {
            get
            {
                if (m_oClient == null)
                    m_oClient = new MasterListenerClientHelper(NetworkHelper.LocalIPAddress);

                return m_oClient;
            }
        }
        /// <summary>
        /// Sorts arguments by form rather than by position. For example, the arguments "run",
        /// "5000", "projects", "logs" give Run true, Port "5000", ProjectPath "projects" and
        /// LogPath "logs". Every numeric argument overwrites Port, and non-numeric arguments after
        /// the second are ignored. If only the dll entry is present, _argumentsInfo stays null.
        /// </summary>
        private void ExecuteArgs(string[] args)
        {
            if (args == null || args.Length == 0)
                return;

            // Collect settings from command line
            for (int i = 0; i < args.Length; i++)
            {
                var arg = args[i];
                if (arg != null && !arg.EndsWith("RedundancyServerIHM.dll"))
                {
                    if (_argumentsInfo == null)
                        _argumentsInfo = new ArgumentsInfo();

                    // The match ignores case, so "RUN" also requests an automatic start.
                    if (arg.Equals("run", StringComparison.OrdinalIgnoreCase))
                    {
                        _argumentsInfo.Run = true;
                    }
                    else if (int.TryParse(arg, out int portValue))
                    {
                        // The port is kept as text; MainWindow_Loaded copies it into
                        // RedundancyPort as given.
                        _argumentsInfo.Port = arg;
                    }
                    else if (_argumentsInfo.ProjectPath == null)
                        _argumentsInfo.ProjectPath = arg;
                    else if (_argumentsInfo.LogPath == null)
                        _argumentsInfo.LogPath = arg;
                }
            }
        }
        /// <summary>
        /// The search also finds this process itself, so a count above one means another instance
        /// exists.
        /// </summary>
        private bool HasOtherRedundantServerRunning()
        {
            var lRedundancyProcesses = Process.GetProcessesByName("RedundancyServerIHM");
            return lRedundancyProcesses != null && lRedundancyProcesses.Length > 1;
        }
        /// <summary>
        /// Expects at least six elements. Elements 2 and 3 are the two server addresses, element 4
        /// is the viewer port and element 5 is a status value; with fewer elements nothing is
        /// changed. In StandBy the local row is blue and the other is light green. In Active the
        /// local row is light green, and the other row is blue when element 5 parses to 6 and red
        /// otherwise; for example, "3" or null gives red.
        /// </summary>
        private void UpdateProjectInfo(RedundancyHelper.StatusOfRedundancy status, object[] infos)
        {
            if (infos.Length > 5)
            {
                tbServer1.Text = infos[2]?.ToString();
                tbServer2.Text = infos[3]?.ToString();

                if (status == RedundancyHelper.StatusOfRedundancy.StandBy)
                {
                    if (localIps.Contains(tbServer1.Text))
                    {
                        elServer1.Fill = global::Avalonia.Media.Brushes.Blue;
                        elServer2.Fill = global::Avalonia.Media.Brushes.LightGreen;
                    }
                    else
                    {
                        elServer1.Fill = global::Avalonia.Media.Brushes.LightGreen;
                        elServer2.Fill = global::Avalonia.Media.Brushes.Blue;
                    }
                }
                else if (status == RedundancyHelper.StatusOfRedundancy.Active)
                {
                    if (localIps.Contains(tbServer1.Text))
                    {
                        elServer1.Fill = global::Avalonia.Media.Brushes.LightGreen;
                        elServer2.Fill = infos[5] != null && int.TryParse(infos[5].ToString(), out int value) && value == 6
                                         ? global::Avalonia.Media.Brushes.Blue
                                         : global::Avalonia.Media.Brushes.Red;
                    }
                    else
                    {
                        elServer1.Fill = infos[5] != null && int.TryParse(infos[5].ToString(), out int value) && value == 6
                                         ? global::Avalonia.Media.Brushes.Blue
                                         : global::Avalonia.Media.Brushes.Red;
                        elServer2.Fill = global::Avalonia.Media.Brushes.LightGreen;
                    }
                }

                // The download button is disabled only while the first row is shown red.
                if (elServer1.Fill == global::Avalonia.Media.Brushes.Red)
                    btnDownload.IsEnabled = false;
                else
                    btnDownload.IsEnabled = true;

                // The local viewerPort shadows the field, which is why the field is written
                // through this.
                if (infos[4] != null && int.TryParse(infos[4].ToString(), out int viewerPort))
                {
                    this.viewerPort = viewerPort;
                }
                else
                {
                    this.viewerPort = 9002;
                }
            }
        }
        /// <summary>
        /// Shows or hides the info grid and enables or disables the button panel together; true is
        /// passed for StandBy and Active.
        /// </summary>
        private void UpdateButtons(bool isEnabled)
        {
            if (isEnabled)
            {
                gridInfo.IsVisible = true;
                spButtons.IsEnabled = true;
            }
            else
            {
                gridInfo.IsVisible = false;
                spButtons.IsEnabled = false;
            }
        }
        /// <summary>
        /// Values from the command line take priority over the stored helper values. The IP
        /// addresses and last project always come from the helper. Assigning through the properties
        /// raises change notifications and, if a runtime is running, passes the paths on to the
        /// client.
        /// </summary>
        private void MainWindow_Loaded(object? sender, global::Avalonia.Interactivity.RoutedEventArgs e)
        {
            RedundancyPort = string.IsNullOrEmpty(_argumentsInfo?.Port)
                         ? RedundancyHelper.RedundancyPort
                         : _argumentsInfo.Port;

            RedundancyIP1 = RedundancyHelper.RedundancyIP1;
            RedundancyIP2 = RedundancyHelper.RedundancyIP2;
            RedundancyProjectsPath = string.IsNullOrEmpty(_argumentsInfo?.ProjectPath)
                         ? RedundancyHelper.RedundancyProjectsPath
                         : _argumentsInfo.ProjectPath;
            RedundancyLoggerPath = string.IsNullOrEmpty(_argumentsInfo?.LogPath)
                         ? RedundancyHelper.RedundancyLoggerPath
                         : _argumentsInfo.LogPath;
            RedundancyLastProject = RedundancyHelper.RedundancyLastProject;

            // Starts automatically only when "run" was given and no runtime is found. The null
            // sender and arguments are never read by RunStop_Click.
            if (_argumentsInfo != null && _argumentsInfo.Run && !IsRunning)
                RunStop_Click(null, null);
        }
        /// <summary>
        /// Paths and port are stored only when a project setting is loaded, and the port is stored
        /// only if it parses as a number.
        /// </summary>
        private void MainWindow_Closing(object? sender, CancelEventArgs e)
        {
            if (ProjectSettingsHandler.CurrentProjectSetting != null)
            {
                ProjectSettingsHandler.RedundancyProjectPath = RedundancyProjectsPath;
                ProjectSettingsHandler.RedundancyLoggerPath = RedundancyLoggerPath;
                if (int.TryParse(RedundancyPort, out int port))
                    ProjectSettingsHandler.RedundancyPort = port;
            }
        }
        /// <summary>
        /// On Windows, with no cached handle, the named mutex is checked: if this call creates it,
        /// no runtime holds it, so it is released and false is returned. Otherwise the method looks
        /// for a live RunTime or RunTime.vshost process and caches it. On Linux it scans RunTimeLnx
        /// processes every time and accepts one owned by root or by the current user; any exception
        /// gives false.
        /// </summary>
        public static bool IsRunning
        {
            get
            {
                if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                {
                    // Windows-specific logic
                    if (_runTime == null)
                    {
                        // The same mutex name is used by WaitForMutexToBeAcquired and
                        // StopWindowsProcessAsync. The using statement disposes this handle on
                        // every path.
                        using var mutex = new Mutex(true, "2B8997F1-23D0-4852-A968-340E2A9304DE", out bool createdNew);
                        if (createdNew)
                        {
                            // If mutex is created new, it means it's not running
                            mutex.ReleaseMutex();
                            return false;
                        }
                        else
                        {
                            // Sometimes application were started with Debugging so a RunTime.vshost is started instead
                            bool bSuccess = false;
                            string sProcessName = "RunTime";
                            // Trace: the first pass looks for "RunTime". If no such process
                            // exists, the inner branch checks "RunTime.vshost" right away and sets
                            // the name to null when that is also absent. If processes exist but
                            // all have exited, the line after this block switches the name to the
                            // next candidate, or to null, so the loop always ends.
                            while (!bSuccess && sProcessName != null)
                            {
                                Process[] lProcess = Process.GetProcessesByName(sProcessName);

                                if (lProcess.Length > 0)
                                {
                                    // Get the first by default
                                    foreach (Process p in lProcess)
                                    {
                                        if (!p.HasExited)
                                        {
                                            _runTime = p;
                                            bSuccess = true;
                                            break;
                                        }
                                    }
                                }
                                else if (sProcessName == "RunTime")
                                {
                                    // If we are checking RunTime and it is not started, we try to check RunTime.vshost
                                    sProcessName = "RunTime.vshost";
                                    lProcess = Process.GetProcessesByName(sProcessName);
                                    if (lProcess.Length > 0)
                                    {
                                        // Get the first by default
                                        foreach (Process p in lProcess)
                                        {
                                            if (!p.HasExited)
                                            {
                                                _runTime = p;
                                                bSuccess = true;
                                                break;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // RunTime and RunTime.vshost not started
                                        sProcessName = null!;
                                    }
                                }
                                if (!bSuccess && sProcessName != null)
                                    sProcessName = sProcessName == "RunTime" ? "RunTime.vshost" : null!;
                            }
                        }
                    }

                    // An exited cached handle makes this false without checking the mutex again;
                    // TryCheckStatus clears it later.
                    return _runTime != null && !_runTime.HasExited;
                }
                else
                {
                    // Linux-specific logic
                    var isRunning = false;

                    string? sProcessName = "RunTimeLnx";
                    try
                    {
                        var lProcess = Process.GetProcessesByName(sProcessName);
                        // The current user's real UID is read the same way as each process's UID
                        // below, so the two can be compared. If the Uid line is missing, ownUid is
                        // null and only root-owned processes match.
                        var ownUid = File.ReadAllText("/proc/self/status")
                                     .Split('\n')
                                     ?.FirstOrDefault(line => line.StartsWith("Uid:"))
                                     ?.Split('\t')[1];

                        foreach (Process p in lProcess)
                        {
                            if (!p.HasExited)
                            {
                                // The real UID is the first tab-separated field after "Uid:" in
                                // /proc/<pid>/status. A copy running as root (UID 0) or as the
                                // current user counts; the elevated killall used to stop it ends both.
                                var uid = File.ReadAllText($"/proc/{p.Id}/status")
                                          .Split('\n')
                                          ?.FirstOrDefault(line => line.StartsWith("Uid:"))
                                          ?.Split('\t')[1];

                                if (uid == "0" || (uid != null && uid == ownUid))
                                {
                                    _runTime = p;
                                    isRunning = true;
                                    break;
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // Ignore or log the exception
                    }

                    // Unlike the Windows branch, the answer here never depends on a cached handle,
                    // only on the scan just done.
                    return isRunning;
                }
            }
        }
        /// <summary>
        /// Runs on a timer thread; the work is posted to the UI thread because TryCheckStatus
        /// changes controls and the logger collection.
        /// </summary>
        private void CheckStatus(object param)
        {
            Dispatcher.UIThread.InvokeAsync(() =>
            {
                TryCheckStatus();
            });
        }
        /// <summary>
        /// Turns the polled serverStatus into a local state. Each branch returns early when eFlag
        /// already has the colour for its state, so logging and control changes happen only on a
        /// transition. In the Running branch the project info is refreshed before that check, so
        /// the server rows keep updating while active. Exceptions are swallowed, so a failing tick
        /// leaves the display unchanged.
        /// </summary>
        private void TryCheckStatus()
        {
            try
            {
                if (serverStatus == RedundancyHelper.StatusOfServer.NotAvailable
                 || serverStatus == RedundancyHelper.StatusOfServer.VersionConflit)
                {
                    // Dropping the exited handle lets the next IsRunning call check the mutex and
                    // processes again.
                    if (_runTime != null && _runTime.HasExited)
                        _runTime = null;   

                    if (eFlag.Fill == global::Avalonia.Media.Brushes.Red)
                        return;

                    // The version conflict and transition messages are logged only when leaving a
                    // non-stopped state.
                    if (LocalRedundancyStatus != RedundancyHelper.StatusOfRedundancy.Stopped)
                    {
                        if (serverStatus == RedundancyHelper.StatusOfServer.VersionConflit)
                            SendLog(StringTable.RedundancyServer_VersionConflit);

                        SendLog(string.Format(StringTable.RedundancyServer_StatusChange, RedundancyHelper.Localize(LocalRedundancyStatus.ToString()), RedundancyHelper.Localize(RedundancyHelper.StatusOfRedundancy.Stopped.ToString())));
                        SendLog(StringTable.RedundancyServer_Stopped);
                    }

                    // Stopped unlocks the path and port fields so they can be edited before the
                    // next run, and the button offers Run again.
                    LocalRedundancyStatus = RedundancyHelper.StatusOfRedundancy.Stopped;
                    UpdateButtons(false);

                    txtProjectPath.IsEnabled = true;
                    btnChangeProjectFolder.IsEnabled = true;
                    txtLoggerPath.IsEnabled = true;
                    btnChangeLoggerFolder.IsEnabled = true;
                    txtRedundancyPort.IsEnabled = true;
                    btnRunStop.Content = StringTable.RedundancyServer_btnRun;
                }
                else
                {
                    ClientLocal.HasMasterConfigured();

                    if (serverStatus == RedundancyHelper.StatusOfServer.StandBy)
                    {
                        if (eFlag.Fill == global::Avalonia.Media.Brushes.Blue)
                            return;

                        if (LocalRedundancyStatus != RedundancyHelper.StatusOfRedundancy.StandBy)
                        {
                            // Possible options
                            // Redundancy server is Stopped -> Stand By
                            // Redundancy server is Active -> Stand By
                            SendLog(string.Format(StringTable.RedundancyServer_StatusChange, RedundancyHelper.Localize(LocalRedundancyStatus.ToString()), RedundancyHelper.Localize(RedundancyHelper.StatusOfRedundancy.StandBy.ToString())));
                        }

                        // StandBy loads the project info only on the transition, because the early
                        // return above skips later ticks.
                        LocalRedundancyStatus = RedundancyHelper.StatusOfRedundancy.StandBy;
                        object[] lProjectInfo = ClientLocal.GetRunningProjectInfo();
                        
                        UpdateProjectInfo(LocalRedundancyStatus, lProjectInfo);
                        UpdateButtons(true);

                        // While standing by or active, the paths and port are locked because the
                        // runtime is using them.
                        txtProjectPath.IsEnabled = false;
                        btnChangeProjectFolder.IsEnabled = false;
                        txtLoggerPath.IsEnabled = false;
                        btnChangeLoggerFolder.IsEnabled = false;
                        txtRedundancyPort.IsEnabled = false;
                        btnRunStop.Content = StringTable.RedundancyServer_btnStop;
                    }
                    else if (serverStatus == RedundancyHelper.StatusOfServer.Running)
                    {
                        // Running maps to Active, and the server rows are refreshed on every tick
                        // before the early return below.
                        object[] lProjectInfo = ClientLocal.GetRunningProjectInfo();
                        UpdateProjectInfo(RedundancyHelper.StatusOfRedundancy.Active, lProjectInfo);

                        if (eFlag.Fill == global::Avalonia.Media.Brushes.LightGreen)
                            return;

                        if (LocalRedundancyStatus != RedundancyHelper.StatusOfRedundancy.Active)
                        {
                            // Possible options
                            // Redundancy server is Stopped -> Active
                            // Redundancy server is Stand By -> Active
                            SendLog(string.Format(StringTable.RedundancyServer_StatusChange, RedundancyHelper.Localize(LocalRedundancyStatus.ToString()), RedundancyHelper.Localize(RedundancyHelper.StatusOfRedundancy.Active.ToString())));
                        }

                        LocalRedundancyStatus = RedundancyHelper.StatusOfRedundancy.Active;
                        UpdateButtons(true);

                        txtProjectPath.IsEnabled = false;
                        btnChangeProjectFolder.IsEnabled = false;
                        txtLoggerPath.IsEnabled = false;
                        btnChangeLoggerFolder.IsEnabled = false;
                        txtRedundancyPort.IsEnabled = false;
                        btnRunStop.Content = StringTable.RedundancyServer_btnStop;
                    }
                    else if (serverStatus == RedundancyHelper.StatusOfServer.Waiting)
                    {
                        // Waiting makes the settings editable and hides the info grid, but the
                        // button still shows Stop because a runtime process exists.
                        if (eFlag.Fill == global::Avalonia.Media.Brushes.Yellow)
                            return;

                        if (LocalRedundancyStatus != RedundancyHelper.StatusOfRedundancy.Waiting)
                        {
                            // Possible options
                            // Redundancy server is Stopped -> Waiting
                            // Redundancy server is Active -> Waiting
                            SendLog(string.Format(StringTable.RedundancyServer_StatusChange, RedundancyHelper.Localize(LocalRedundancyStatus.ToString()), RedundancyHelper.Localize(RedundancyHelper.StatusOfRedundancy.Waiting.ToString())));
                        }

                        LocalRedundancyStatus = RedundancyHelper.StatusOfRedundancy.Waiting;
                        UpdateButtons(false);

                        txtProjectPath.IsEnabled = true;
                        btnChangeProjectFolder.IsEnabled = true;
                        txtLoggerPath.IsEnabled = true;
                        btnChangeLoggerFolder.IsEnabled = true;
                        txtRedundancyPort.IsEnabled = true;
                        btnRunStop.Content = StringTable.RedundancyServer_btnStop;
                    }
                }
            }
            catch (Exception)
            {
                // Nothing for now
            }
        }
        /// <summary>
        /// The query runs on a pool thread. A slow reply can outlast the one-second period, and
        /// ServerStatus then returns the stored value instead of starting a second query.
        /// </summary>
        private async void GetServerStatus(object param)
        {
            await Task.Run(() =>
            {
                serverStatus = ServerStatus();
            });
        }
        private static RedundancyHelper.StatusOfServer ServerStatus()
        {
            // The string literal is interned, so every call locks the same object. A call that
            // cannot enter the lock returns the last known status without waiting.
            if (Monitor.TryEnter("GetServerStatus"))
            {
                try
                {
                    return ClientLocal.ServerStatus(5000);
                }
                finally
                {
                    Monitor.Exit("GetServerStatus");
                }
            }
            else
                return serverStatus;
        }
        /// <summary>
        /// Chooses between start and stop from IsRunning at the moment of the click.
        /// </summary>
        private async void RunStop_Click(object? sender, RoutedEventArgs e)
        {
            if (IsRunning)
            {
                await StopRedundancyServerAsync();
                return;
            }

            await StartRedundancyServerAsync();
        }
        /// <summary>
        /// All work runs on the calling UI thread, and a completed task is returned. The steps run
        /// in this order: check the projects folder, locate the runtime, make it executable on
        /// Linux, start it, wait on the mutex, then start polling. Any exception, including a
        /// missing executable, ends up as a RedundancyServer_Failed line in the log.
        /// </summary>
        private System.Threading.Tasks.Task StartRedundancyServerAsync()
        {
            try
            {
                if (!EnsureRedundancyDirectoryExists())
                {
                    // Returns before the wait cursor is set; the finally block still restores the
                    // arrow cursor.
                    return System.Threading.Tasks.Task.CompletedTask;
                }
                this.Cursor = new global::Avalonia.Input.Cursor(global::Avalonia.Input.StandardCursorType.Wait);

                bool isLinux = RuntimeInformation.IsOSPlatform(OSPlatform.Linux);

                string? sProcessName = isLinux ? "RunTimeLnx" : "RunTime.exe";
                // Resolves to RunTimeLnx on Linux and RunTime.exe elsewhere, under the install
                // path.
                string runtimePath = Path.GetFullPath(Paths.AppendInstallPath(sProcessName));

                Console.WriteLine($"runtimePath: {runtimePath}");

                if (!File.Exists(runtimePath))
                {
                    string sMessage = string.Format(StringTable.FileNotFound, sProcessName);

                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, new MessageData(sMessage, ""));
                    // The catch below turns this into a log line, after the error has already gone
                    // to RuntimeLogger.
                    throw new DllNotFoundException(sMessage);
                }

                if (isLinux)
                {
                    LinuxHelper.SetFileExecutablePermission(runtimePath);
                }

                string arguments = GetProcessArguments(isLinux);
                // On Linux this returns only after the launched terminal process has exited.
                _runTime = StartRunTimeProcess(isLinux, runtimePath, arguments);
                // Requires _runTime to be set, because the wait loop reads HasExited on it.
                WaitForMutexToBeAcquired();
                // Resets the client and starts the polling timers for the newly started process.
                StartRuntime();
            }
            catch (Exception ex)
            {
                SendLog(string.Format(StringTable.RedundancyServer_Failed, ex.Message));
            }
            finally
            {
                this.Cursor = new global::Avalonia.Input.Cursor(global::Avalonia.Input.StandardCursorType.Arrow);
            }

            return System.Threading.Tasks.Task.CompletedTask;
        }
        /// <summary>
        /// Stops only after the user answers Yes; any other result leaves the runtime running.
        /// Windows stops the process through the mutex and process handle on a pool thread, while
        /// Linux ends it with killall on the calling thread.
        /// </summary>
        private async System.Threading.Tasks.Task StopRedundancyServerAsync()
        {
            try
            {
                // Show confirmation dialog before stopping
                var result = await CustomMessageBox.Show(
                    this,
                    StringTable.StopRedundancy,
                    StringTable.StopConfirmation,
                    CustomMessageBoxButton.YesNo,
                    CustomMessageBoxImage.Warning
                );

                if (result != CustomMessageBoxResult.Yes)
                {
                    return;
                }

                this.Cursor = new global::Avalonia.Input.Cursor(global::Avalonia.Input.StandardCursorType.Wait);

                if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                    await StopWindowsProcessAsync();
                else
                    StopLinuxProcess();
            }
            finally
            {
                this.Cursor = new global::Avalonia.Input.Cursor(global::Avalonia.Input.StandardCursorType.Arrow);
            }
        }
        /// <summary>
        /// Creates the projects folder if it is missing and checks again afterwards. A null or
        /// empty path makes CreateDirectory throw, which is caught and reported like any other
        /// failure, with two log lines and a result of false.
        /// </summary>
        private bool EnsureRedundancyDirectoryExists()
        {
            try
            {
                if (!Directory.Exists(RedundancyProjectsPath))
                {
                    Directory.CreateDirectory(RedundancyProjectsPath);
                    if (!Directory.Exists(RedundancyProjectsPath))
                    {
                        SendLog(StringTable.RedundancyServer_FolderNotCreated);
                        SendLog(StringTable.RedundancyServer_Stopped);
                        return false;
                    }
                }
                return true;
            }
            catch
            {
                SendLog(StringTable.RedundancyServer_FolderNotCreated);
                SendLog(StringTable.RedundancyServer_Stopped);
                return false;
            }
        }
        /// <summary>
        /// The Windows form is an empty quoted argument, then the quoted IsUnitTest value, then the
        /// port unquoted; a port of "5000" ends the string with " 5000". The port comes from
        /// RedundancyHelper, which the RedundancyPort property writes.
        /// </summary>
        private static string GetProcessArguments(bool isLinux)
        {
            return isLinux
                ? "IsRedundancyServer=true"
                : $"\"\" \"{ProjectSettingsHandler.IsUnitTest}\" {RedundancyHelper.RedundancyPort}";
        }
        /// <summary>
        /// On Linux, a terminal runs bash -c with the runtime and its arguments followed by exec
        /// bash, which leaves a shell open in the terminal after the runtime ends. Windows starts
        /// the executable directly. Exceptions are rethrown to the caller.
        /// </summary>
        private static Process StartRunTimeProcess(bool isLinux, string runtimePath, string arguments)
        {
            try
            {
                if (isLinux)
                {
                    string combinedArgs = $"{runtimePath} {arguments}";
                    string terminalPath = LinuxHelper.GetTerminalCommand();

                    var startInfo = new ProcessStartInfo
                    {
                        FileName = terminalPath,
                        Arguments = $"-- bash -c \"{combinedArgs}; exec bash\"",
                        UseShellExecute = false,
                        RedirectStandardOutput = true,
                        RedirectStandardError = true,
                    };

                    var process = new Process
                    {
                        StartInfo = startInfo,
                        EnableRaisingEvents = true
                    };

                    process.Start();
                    // Blocks the caller until the terminal process itself exits.
                    process.WaitForExit();

                    return process;
                }

                return Process.Start(runtimePath, arguments);
            }
            catch (Exception)
            {
                // A start failure is passed on to the caller.
                throw;
            }
        }
        /// <summary>
        /// Each round tries to take the named mutex for up to 100 ms. If it is free, the round
        /// releases it, sleeps 10 ms and tries again; if it cannot be taken, meaning another holder
        /// has it, the loop ends. The loop also ends when the process exits or after 100 rounds.
        /// </summary>
        private void WaitForMutexToBeAcquired()
        {
            using (var mutex = new Mutex(false, "2B8997F1-23D0-4852-A968-340E2A9304DE"))
            {
                for (int i = 0; i < 100 && !_runTime.HasExited; i++)
                {
                    if (!mutex.WaitOne(100))
                    {
                        break;
                    }

                    mutex.ReleaseMutex();
                    Thread.Sleep(10);
                }
            }
        }
        /// <summary>
        /// Runs on a pool thread. If the named mutex already existed, the process is killed at
        /// once. Otherwise this call created the mutex, tries to take it, waits for the process to
        /// exit, then asks it to close and kills it if it is still running. Every exception is
        /// swallowed.
        /// </summary>
        private static async Task StopWindowsProcessAsync()
        {
            await Task.Run(() =>
            {
                try
                {
                    if (_runTime != null && !_runTime.HasExited)
                    {
                        var attempts = 0;
                        var mutex = new Mutex(false, "2B8997F1-23D0-4852-A968-340E2A9304DE", out bool mutexIsNew);
                        try
                        {
                            if (!mutexIsNew)
                            {
                                _runTime.Kill();
                                return;
                            }

                            bool lockAcquired = false;
                            // Up to 20 attempts of at most 100 ms waiting plus a 100 ms sleep,
                            // about 4 seconds in total.
                            while (!lockAcquired && attempts < 20)
                            {
                                lockAcquired = mutex.WaitOne(100);
                                attempts++;
                                Thread.Sleep(100);
                            }

                            // Wait for the process to exit
                            attempts = 0;
                            // Polls once per second for up to 20 seconds before moving on to the
                            // close request.
                            while (!_runTime.HasExited && attempts < 20)
                            {
                                attempts++;
                                Thread.Sleep(1000);
                            }

                            // If the process has not exited, close main and wait until exit or kill   
                            if (!TryGracefulShutdownAsync())
                            {
                                _runTime.Kill();
                            }

                            // The mutex is released only when it was acquired, because releasing a
                            // mutex the thread does not own throws.
                            if (lockAcquired)
                            {
                                mutex.ReleaseMutex();
                            }
                        }
                        finally
                        {
                            mutex?.Dispose();
                        }
                    }
                }
                catch
                {
                    // Nothing for now
                }
            });
        }
        /// <summary>
        /// Runs synchronously despite its name. It sends a close request to the main window, then
        /// waits for up to ten one-second intervals. It returns true when the process has exited or
        /// no handle exists, for example when _runTime is null.
        /// </summary>
        private static bool TryGracefulShutdownAsync()
        {
            int attempts = 0;
            if (_runTime != null && !_runTime.HasExited)
            {
                // Send close signal
                _runTime.CloseMainWindow();
                while (!_runTime.HasExited && attempts < 10)
                {
                    attempts++;
                    _runTime.WaitForExit(1000);
                }
            }

            return _runTime?.HasExited ?? true;
        }
        private static void StopLinuxProcess()
        {
            // IsRunning recognises runtimes owned by root or by the current user, so killall runs
            // elevated through pkexec, which can prompt the user. Every RunTimeLnx process is ended.
            var startInfo = new ProcessStartInfo
            {
                FileName = @"pkexec",
                Arguments = "killall RunTimeLnx",
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };

            try
            {
                // Process.Start can return null, hence the null-conditional wait. The wait holds
                // the calling thread, which is the UI thread here, until pkexec finishes,
                // including any password prompt.
                var process = Process.Start(startInfo);
                process?.WaitForExit();
            }
            catch (Exception)
            {
                // Ignore or log the exception
            }
        }
        /// <summary>
        /// Publishes the port for the gRPC server if it is numeric, then replaces the client and
        /// both timers. Disposing the old timers first stops repeated starts from leaving extra
        /// callbacks running. Both timers first fire after one second.
        /// </summary>
        private void StartRuntime()
        {
            if (int.TryParse(RedundancyPort, out var redundancyPort))
            {
                SmartViewPorts.GrpcServerPort = redundancyPort;
            }

            // ClientLocal never returns null, so this always closes the current client. The
            // ClientLocal call two lines below then creates a fresh one.
            if (ClientLocal != null)
            {
                ClientLocal.Close();
                m_oClient = null;
            }

            m_oTimerCheckStatus?.Dispose();
            m_oTimerCheckStatus = new System.Threading.Timer(new TimerCallback(CheckStatus), null, 1000, 1000);
            m_oGetServerStatus?.Dispose();
            m_oGetServerStatus = new System.Threading.Timer(new TimerCallback(GetServerStatus), null, 1000, 1000);

            // Sends the current paths to the new client before the first status tick uses it.
            ClientLocal?.SetProjectsPath(RedundancyProjectsPath);
            ClientLocal?.SetLoggerPath(RedundancyLoggerPath);
            SendLog(StringTable.RedundancyServer_Started);
        }

        public event PropertyChangedEventHandler? PropertyChanged;

        /// <summary>
        /// Property changed event handler with multiple property names for notification
        /// </summary>
        /// <param name="_asPropertyNames"></param>
        void SetChanged(params string[] _asPropertyNames)
        {
            // Raises one event for each name passed, in the order given.
            if (PropertyChanged != null)
            {
                foreach (string sName in _asPropertyNames)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(sName));
                }
            }
        }

        #region Redundancy status

        /// <summary>
        /// Returns the local redundancy status as LocalRedundancyStatus
        /// </summary>
        public RedundancyHelper.StatusOfRedundancy LocalRedundancyStatus
        {
            get { return _status; }
            // Each name bound in the view is raised separately, including "Status", so every
            // dependent binding refreshes after a status change.
            protected set
            {
                _status = value;
                SetChanged("Status");
                SetChanged("Toggle");
                SetChanged("LocalRedundancyStatus");
                SetChanged("LocalRedundancyStatusString");
                SetChanged("LocalRedundancyStatusColor");
            }
        }

        /// <summary>
        /// Gets the status string the local redundancy status in local language
        /// </summary>
        public string LocalRedundancyStatusString
        {
            get
            {
                // Any value not listed falls back to the Stopped text.
                switch (LocalRedundancyStatus)
                {
                    case RedundancyHelper.StatusOfRedundancy.Stopped:
                        return StringTable.StatusOfRedundancy_Stopped;
                    case RedundancyHelper.StatusOfRedundancy.Waiting:
                        return StringTable.StatusOfRedundancy_Waiting;
                    case RedundancyHelper.StatusOfRedundancy.StandBy:
                        return StringTable.StatusOfRedundancy_StandBy;
                    case RedundancyHelper.StatusOfRedundancy.Active:
                        return StringTable.StatusOfRedundancy_Active;
                    default:
                        return StringTable.StatusOfRedundancy_Stopped;
                }
            }
        }

        /// <summary>
        /// Gets the color of the local redundancy status
        /// </summary>
        public global::Avalonia.Media.IBrush LocalRedundancyStatusColor
        {
            get
            {
                // These colours match those checked in TryCheckStatus and used in
                // UpdateProjectInfo: red stopped, yellow waiting, blue stand-by, light green
                // active; unlisted values give red.
                switch (LocalRedundancyStatus)
                {
                    case RedundancyHelper.StatusOfRedundancy.Stopped:
                        return global::Avalonia.Media.Brushes.Red;
                    case RedundancyHelper.StatusOfRedundancy.Waiting:
                        return global::Avalonia.Media.Brushes.Yellow;
                    case RedundancyHelper.StatusOfRedundancy.StandBy:
                        return global::Avalonia.Media.Brushes.Blue;
                    case RedundancyHelper.StatusOfRedundancy.Active:
                        return global::Avalonia.Media.Brushes.LightGreen;
                    default:
                        return global::Avalonia.Media.Brushes.Red;
                }
            }
        }

        /// <summary>
        /// Gets the toggle of the local redundancy status
        /// It's used by the toggle button in the GUI
        /// </summary>
        public bool Toggle
        {
            // True for every state except Stopped, including Waiting.
            get { return LocalRedundancyStatus != RedundancyHelper.StatusOfRedundancy.Stopped; }
        }
        #endregion

        #region Redundancy settings
        /// <summary>
        /// Gets or sets the common folder for the programs imported from Smart
        /// </summary>
        public string RedundancyProjectsPath
        {
            // Backed by the static RedundancyHelper value, so it is the same value that
            // IsRunning-dependent code and the closing handler read.
            get { return RedundancyHelper.RedundancyProjectsPath; }
            set
            {
                // A running runtime's client gets the new folder at once; otherwise StartRuntime
                // sends it later.
                RedundancyHelper.RedundancyProjectsPath = value; 
                
                if (IsRunning)
                    ClientLocal.SetProjectsPath(value);

                SetChanged("RedundancyProjectsPath");
            }
        }
        /// <summary>
        /// Gets or sets the path to store log file
        /// </summary>
        public string RedundancyLoggerPath
        {
            // Works like RedundancyProjectsPath: stored in the helper and sent to the client only
            // while a runtime is running.
            get { return RedundancyHelper.RedundancyLoggerPath; }
            set
            {
                RedundancyHelper.RedundancyLoggerPath = value;
                
                if (IsRunning)
                    ClientLocal.SetLoggerPath(value);

                SetChanged("RedundancyLoggerPath");
            }
        }
        /// <summary>
        /// Gets or sets the listening server port
        /// </summary>
        public string RedundancyPort
        {
            // Stored as text without checking; StartRuntime and the closing handler parse it and
            // skip it when it is not numeric.
            get { return RedundancyHelper.RedundancyPort; }
            set { 
                RedundancyHelper.RedundancyPort = value; 
                SetChanged("RedundancyPort"); 
            }
        }
        /// <summary>
        /// Gets or sets the IP address of the other redundancy server
        /// </summary>
        public string RedundancyIP1
        {
            get { return RedundancyHelper.RedundancyIP1; }
            set { 
                RedundancyHelper.RedundancyIP1 = value; 
                SetChanged("RedundancyIP1"); 
            }
        }
        /// <summary>
        /// Gets or sets the IP address of the local redundancy server
        /// </summary>
        public string RedundancyIP2
        {
            get { return RedundancyHelper.RedundancyIP2; }
            set { 
                RedundancyHelper.RedundancyIP2 = value; 
                SetChanged("RedundancyIP2"); 
            }
        }
        /// <summary>
        /// Gets or sets the last running project
        /// </summary>
        public string RedundancyLastProject
        {
            get { return RedundancyHelper.RedundancyLastProject; }
            set 
            {
                RedundancyHelper.RedundancyLastProject = value; 
                SetChanged("RedundancyLastProject"); 
            }
        }
        #endregion

        /// <summary>
        /// Event resquested folder selection
        /// </summary>
        private async void SelectFolder_Click(object? sender, RoutedEventArgs e)
        {
            // The button's Tag picks the target: "0" means the projects folder, and any other tag
            // starts from the logger folder. Only "1" assigns the logger path, and cancelling the
            // picker returns no folders, so nothing changes.
            if (sender is Button button)
            {
                var window = this.VisualRoot as Window;
                string? sFolder = string.Empty;
                string? whichType = button.Tag?.ToString();

                string? folder = whichType == "0" ? RedundancyProjectsPath : RedundancyLoggerPath;

                // Open system folder browser
                var folderPickerStart = await window.StorageProvider.TryGetFolderFromPathAsync(folder);             
                
                var folders = await window.StorageProvider.OpenFolderPickerAsync(new FolderPickerOpenOptions
                {
                    Title = whichType == "0" ? StringTable.Redundancy_ProjectFolder : StringTable.Redundancy_LoggerFolder,
                    AllowMultiple = false,
                    SuggestedStartLocation = folderPickerStart
                });

                if (folders.Count > 0)
                {
                    // LocalPath turns the picker's URI into a file system path before it is stored
                    // through the property setter.
                    sFolder = folders[0].Path.LocalPath;

                    switch (whichType)
                    {
                        case "0":
                            RedundancyProjectsPath = sFolder;
                            break;

                        case "1":
                            RedundancyLoggerPath = sFolder;
                            break;
                   }
                }
            }
        }

        public string ButtonContent
        {
            get 
            {
                // IsRunning is evaluated on every read, so on Linux each read scans the processes.
                if (IsRunning)
                    return StringTable.RedundancyServer_btnStop;
                else
                    return StringTable.RedundancyServer_btnRun;
            }
        }
        /// <summary>
        /// Sends log in the grid and in a file (if the logger path is not empty. Append to the file)
        /// </summary>
        /// <remarks>
        /// If the logger path is empty, the log is only sent on the grid.
        /// </remarks>
        public void SendLog(string msg)
        {
            // Must run on the UI thread because it changes the bound collection and reads the text
            // box. The log folder is taken from the text box's current text, not from
            // RedundancyLoggerPath. Every error is swallowed, so a failed file write still leaves
            // the entry in the grid.
            try
            {
                var item = new RedundancyLoggerItem(msg);
                lLoggerItems.Insert(0, item);

                if (!String.IsNullOrEmpty(txtLoggerPath.Text))
                {
                    // Check for each log file creation, because intialize step may have been done before available disk connexion (network lost)
                    if (!Directory.Exists(txtLoggerPath.Text))
                        Directory.CreateDirectory(txtLoggerPath.Text);

                    // FileMode.Append creates RedundancyLogger.txt when it does not exist, and
                    // each line holds one serialized entry.
                    using (FileStream stream = new FileStream(Paths.FormPath(txtLoggerPath.Text, "RedundancyLogger.txt"), FileMode.Append, FileAccess.Write))
                    {
                        using (var streamWriter = new StreamWriter(stream))
                        {
                            streamWriter.WriteLine(item.Serialize());
                        }
                    }
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Normal action to clear the grid table
        /// </summary>
        private void DataGridMenuContextClean_Click(object? sender, RoutedEventArgs e)
        {
            // Raz grid
            lLoggerItems.Clear();
        }
        /// <summary>
        /// On Linux it only shows a not-implemented message. Elsewhere it starts Viewer.exe for the
        /// server row shown light green, and if neither row is light green the row is chosen from
        /// the local status. The arguments are the address, the viewer port and "redundancy", for
        /// example the address followed by "9002 redundancy". Nothing happens if Viewer.exe is
        /// missing.
        /// </summary>
        private async void StartViewer_Click(object? sender, RoutedEventArgs e)
        {
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
            {
                var sMessage = string.Format(StringTable.NotImplemented_Linux, StringTable.Viewer_Tray_Label);
                await CustomMessageBox.Show(this, sMessage + ".");
            }
            else
            {
                // Start network viewer with the IP address of the active server
                var sViewer = Paths.AppendInstallPath("Viewer.exe");
                if (File.Exists(sViewer))
                {
                    string? viewerIp;
                    if (elServer1.Fill == global::Avalonia.Media.Brushes.LightGreen)
                        viewerIp = tbServer1.Text;
                    else if (elServer2.Fill == global::Avalonia.Media.Brushes.LightGreen)
                        viewerIp = tbServer2.Text;
                    else                        
                        viewerIp = LocalRedundancyStatus == RedundancyHelper.StatusOfRedundancy.Active ? tbServer2.Text : tbServer1.Text;

                    Process.Start(sViewer, viewerIp + " " + viewerPort.ToString() + " redundancy");
                }
            }
        }
        /// <summary>
        /// The button is enabled or disabled by UpdateProjectInfo according to the colour of the
        /// first server row.
        /// </summary>
        private void DownloadProject_Click(object? sender, RoutedEventArgs e)
        {
            ClientLocal.DownloadRedundancyProject();
        }
    }
}
