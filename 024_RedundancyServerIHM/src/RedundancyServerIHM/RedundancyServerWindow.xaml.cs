/*
 * Runs a WPF window that starts, stops and watches a separate redundancy runtime process and shows
 * its state. Two thread-pool timers work together. One polls the local listener client off the UI
 * thread and stores the server status in a static field. The other moves to the dispatcher,
 * redraws the status ellipses, locks or unlocks the settings controls and logs each status change.
 * A named mutex shared with the runtime tells whether it is running, and the stop path waits on
 * it; the process handle is cached statically. Log lines go to the grid and to a text file.
 */
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Kernel.AppClient;
using Kernel.Helpers;
using Kernel.Messages;
using Microsoft.Win32;
using Ookii.Dialogs.Wpf;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace RedundancyServerIHM
{
  /// <summary>
  /// Logique d'interaction pour RedundancyServerWindow.xaml
  /// </summary>
  public partial class RedundancyServerWindow : Window, INotifyPropertyChanged
  {
    #region Donnees Membres
    /// <summary>
    /// Calls RefreshTimerCallback every second so the display is redrawn from serverStatus;
    /// StartMonitoring disposes and replaces it.
    /// </summary>
    private Timer refreshTimer;
    /// <summary>
    /// Calls GetServerStatus every second; its result lands in serverStatus, which RefreshDisplay
    /// reads on the next refresh tick.
    /// </summary>
    private Timer serverStatusTimer;
    /// <summary>
    /// Bound to the log grid; SendLog inserts at index 0, so the newest line is shown first.
    /// </summary>
    private ObservableCollection<RedundancyLoggerItem> loggerItems = new ObservableCollection<RedundancyLoggerItem>();
    /// <summary>
    /// Shared client to the local listener; StartMonitoring sets it to null and the ClientLocal
    /// getter then builds a new one on next access.
    /// </summary>
    private static MasterListenerClientHelper clientLocal = new MasterListenerClientHelper(NetworkHelper.LocalIPAddress);
    /// <summary>
    /// Port handed to the viewer; UpdateServerFlags replaces it with result[4] when that parses,
    /// otherwise resets it to 9000.
    /// </summary>
    private int viewerPort = 9000;
    /// <summary>
    /// UpdateServerFlags compares the server 1 address with this list to decide which ellipse
    /// stands for this machine.
    /// </summary>
    private List<string> localIpAddresses;
    /// <summary>
    /// Cached runtime handle shared by IsRunning, RefreshDisplay and BtnRunStop_Click; once set to
    /// null, the next IsRunning call searches the processes again.
    /// </summary>
    private static Process runtimeProcess;
    /// <summary>
    /// Written by the background task started in GetServerStatus and read on the UI thread by
    /// RefreshDisplay; static so QueryServerStatus can return the last value when it skips a query.
    /// </summary>
    private static Kernel.Helpers.RedundancyHelper.StatusOfServer serverStatus;
    private Kernel.Helpers.RedundancyHelper.StatusOfRedundancy status;
    #endregion

    #region Constructeur
    public RedundancyServerWindow()
    {
      InitializeComponent();

      // Ends the whole process before any timer or mutex is touched when another copy of this
      // executable is found.
      if (IsAnotherInstanceRunning())
        Environment.Exit(0);

      Loaded += new RoutedEventHandler(Window_Loaded);
      Closing += new CancelEventHandler(Window_Closing);

      Uri iconUri = new Uri("pack://application:,,,/Images/adisralogo.png", UriKind.RelativeOrAbsolute);
      Icon = BitmapFrame.Create(iconUri);

      dgLogger.ItemsSource = loggerItems;

      // status has not been assigned yet here, so the info panel follows the field's default value
      // until the first refresh changes it.
      ShowRedundancyInfo(status == RedundancyHelper.StatusOfRedundancy.Active);

      // When a runtime was already running as the window opened, monitoring attaches to it without
      // starting a new process.
      if (IsRunning)
        StartMonitoring();

      localIpAddresses = NetworkHelper.GetLocalIpAddresses();
    }
    #endregion

    #region Proprietes
    public static MasterListenerClientHelper ClientLocal
    {
      get
      {
        // Rebuilds the client after StartMonitoring has nulled the field, so callers of this
        // getter always receive an instance.
        if (clientLocal == null)
          clientLocal = new MasterListenerClientHelper(NetworkHelper.LocalIPAddress);

        return clientLocal;
      }
    }

    /// <summary>
    /// Indique si le runtime de la redondance est en cours d'execution
    /// </summary>
    public static bool IsRunning
    {
      get
      {
        // The slow search below runs only while no handle is cached; after that the answer comes
        // from the cached process alone.
        if (runtimeProcess == null)
        {
          bool createdNew;
          using Mutex mutex = new Mutex(true, "2B8997F1-23D0-4852-A968-340E2A9304DE", out createdNew);

          // Asking for ownership and creating the mutex means no runtime holds it, so it is
          // released at once and nothing is reported as running.
          if (createdNew)
          {
            mutex.ReleaseMutex();
            return false;
          }

          string processName = "RunTime";

          while (runtimeProcess == null && processName != null)
          {
            foreach (Process process in Process.GetProcessesByName(processName))
            {
              // A process only counts if its executable path equals the file in the install
              // folder, so a same-named program elsewhere is ignored.
              if (!process.HasExited && process.MainModule.FileName.Equals(Paths.AppendInstallPath(processName + ".exe")))
              {
                runtimeProcess = process;
                break;
              }
            }

            // Tries "RunTime" first, then "RunTime.vshost", then null, which ends the loop.
            processName = processName == "RunTime" ? "RunTime.vshost" : null;
          }

          if (runtimeProcess == null)
            return false;
        }

        // A cached handle whose process has exited makes this false, but the handle stays cached
        // until RefreshDisplay or the stop path clears it.
        return !runtimeProcess.HasExited;
      }
    }

    public string ButtonContent
    {
      get
      {
        return IsRunning ? StringTable.RedundancyServer_btnStop : StringTable.RedundancyServer_btnRun;
      }
    }
    #endregion

    #region Methodes
    /// <summary>
    /// Permet de savoir si une autre instance de l'application est en cours d'execution
    /// </summary>
    /// <returns>
    /// true : une autre instance est en cours d'execution
    /// false : aucune autre instance
    /// </returns>
    private bool IsAnotherInstanceRunning()
    {
      // The list includes the current process, so a length above one means another copy is
      // running; a null result counts as no other copy.
      Process[] processes = Process.GetProcessesByName("RedundancyServerIHM");

      if (processes == null)
        return false;

      return processes.Length > 1;
    }

    private void UpdateServerFlags(RedundancyHelper.StatusOfRedundancy redundancyStatus, object[] result)
    {
      // Needs at least six entries: index 2 and 3 are the server addresses, 4 the viewer port and
      // 5 the peer's flag.
      if (result.Length <= 5)
        return;

      tbServer1.Text = result[2]?.ToString();
      tbServer2.Text = result[3]?.ToString();

      // In Active the local server is drawn blue and the peer light green; in StandBy the local
      // server is light green and the peer is blue only when its flag parses to 6.
      if (redundancyStatus == RedundancyHelper.StatusOfRedundancy.Active)
      {
        if (localIpAddresses.Contains(tbServer1.Text))
        {
          elServer1.Fill = Brushes.Blue;
          elServer2.Fill = Brushes.LightGreen;
        }
        else
        {
          elServer1.Fill = Brushes.LightGreen;
          elServer2.Fill = Brushes.Blue;
        }
      }
      else if (redundancyStatus == RedundancyHelper.StatusOfRedundancy.StandBy)
      {
        if (localIpAddresses.Contains(tbServer1.Text))
        {
          elServer1.Fill = Brushes.LightGreen;
          // Example: StandBy with server 1 local and result[5] "6" gives a blue server 2; "3", a
          // non-number or null gives red.
          elServer2.Fill = result[5] != null && int.TryParse(result[5].ToString(), out int server2Flag) ? server2Flag == 6 ? Brushes.Blue : Brushes.Red : Brushes.Red;
        }
        else
        {
          elServer1.Fill = result[5] != null && int.TryParse(result[5].ToString(), out int server1Flag) ? server1Flag == 6 ? Brushes.Blue : Brushes.Red : Brushes.Red;
          elServer2.Fill = Brushes.LightGreen;
        }
      }

      // Compares against the shared Brushes instance; the first ellipse turns red only in the
      // StandBy branch, when server 1 is the peer and its flag is not 6.
      btnDownload.IsEnabled = !(elServer1.Fill == Brushes.Red);

      if (result[4] != null && int.TryParse(result[4].ToString(), out int port))
        viewerPort = port;
      else
        viewerPort = 9000;
    }

    private void ShowRedundancyInfo(bool visible)
    {
      if (visible)
      {
        // The info grid and the button panel are always shown or hidden together.
        gridInfo.Visibility = Visibility.Visible;

        spButtons.IsEnabled = true;
      }
      else
      {
        gridInfo.Visibility = Visibility.Collapsed;

        spButtons.IsEnabled = false;
      }
    }

    private void Window_Loaded(object sender, RoutedEventArgs e)
    {
      // Assigning through the property setters raises PropertyChanged so the bindings pick up the
      // helper's values; the path setters also send them to the client when a runtime is running.
      RedundancyPort = RedundancyHelper.RedundancyPort;
      RedundancyIP1 = RedundancyHelper.RedundancyIP1;
      RedundancyIP2 = RedundancyHelper.RedundancyIP2;
      RedundancyProjectsPath = RedundancyHelper.RedundancyProjectsPath;
      RedundancyLoggerPath = RedundancyHelper.RedundancyLoggerPath;
      RedundancyLastProject = RedundancyHelper.RedundancyLastProject;
    }

    private void Window_Closing(object sender, CancelEventArgs e)
    {
      // Nothing is saved while no project setting is loaded.
      if (!(ProjectSettingsHandler.CurrentProjectSetting != null))
        return;

      ProjectSettingsHandler.RedundancyProjectPath = RedundancyProjectsPath;

      ProjectSettingsHandler.RedundancyLoggerPath = RedundancyLoggerPath;

      // A port that doesn't parse as an integer is left unsaved and the previous saved port stays.
      if (int.TryParse(RedundancyPort, out int port))
        ProjectSettingsHandler.RedundancyPort = port;
    }

    private void RefreshTimerCallback(object state)
    {
      // Timer callbacks run on a thread-pool thread, so the redraw is queued on the dispatcher
      // that owns the controls.
      Dispatcher.BeginInvoke(new Action(RefreshDisplay));
    }

    private void RefreshDisplay()
    {
      try
      {
        // Each case returns early when eFlag already has its colour, so logging and control
        // changes happen only on a change of state.
        switch (serverStatus)
        {
          case RedundancyHelper.StatusOfServer.NotAvailable:
          case RedundancyHelper.StatusOfServer.VersionConflit:
            // While the cached process is still alive, an unavailable or conflicting status is
            // ignored; once it has exited the handle is cleared.
            if (runtimeProcess != null)
            {
              if (runtimeProcess.HasExited == false)
                return;

              runtimeProcess = null;
            }

            if (eFlag.Fill == Brushes.Red)
              return;

            eFlag.Fill = Brushes.Red;
            eFlag.ToolTip = StringTable.RedundancyServer_Stopped;

            // The change is logged only when leaving a non-stopped state, so a window that starts
            // out stopped adds no log line.
            if (Status != RedundancyHelper.StatusOfRedundancy.Stopped)
            {
              if (serverStatus == RedundancyHelper.StatusOfServer.VersionConflit)
                SendLog(StringTable.RedundancyServer_VersionConflit);

              SendLog(string.Format(StringTable.RedundancyServer_StatusChange, RedundancyHelper.Localize(Status.ToString()), RedundancyHelper.Localize(RedundancyHelper.StatusOfRedundancy.Stopped.ToString())));
              SendLog(StringTable.RedundancyServer_Stopped);
            }

            Status = RedundancyHelper.StatusOfRedundancy.Stopped;
            ShowRedundancyInfo(false);
            txtProjectPath.IsEnabled = true;
            btnChangeProjectFolder.IsEnabled = true;
            txtLoggerPath.IsEnabled = true;
            btnChangeLoggerFolder.IsEnabled = true;
            txtRedundancyPort.IsEnabled = true;
            btnRunStop.Content = StringTable.RedundancyServer_btnRun;
            break;

          // A running server is shown as the Active redundancy state with a blue flag.
          case RedundancyHelper.StatusOfServer.Running:
            {
              if (eFlag.Fill == Brushes.Blue)
                return;

              eFlag.Fill = Brushes.Blue;
              eFlag.ToolTip = string.Format(StringTable.RedundancyServer_StandBy, ClientLocal.GetRunningProjectName());

              if (Status != RedundancyHelper.StatusOfRedundancy.Active)
                SendLog(string.Format(StringTable.RedundancyServer_StatusChange, RedundancyHelper.Localize(Status.ToString()), RedundancyHelper.Localize(RedundancyHelper.StatusOfRedundancy.Active.ToString())));

              Status = RedundancyHelper.StatusOfRedundancy.Active;
              // Fetched once, at the change into Active, because the early return above skips
              // every later tick while the flag stays blue.
              object[] result = ClientLocal.GetRunningProjectInfo();

              UpdateServerFlags(Status, result);
              ShowRedundancyInfo(true);
              txtProjectPath.IsEnabled = false;
              btnChangeProjectFolder.IsEnabled = false;
              txtLoggerPath.IsEnabled = false;
              btnChangeLoggerFolder.IsEnabled = false;
              txtRedundancyPort.IsEnabled = false;
              btnRunStop.Content = StringTable.RedundancyServer_btnStop;
              break;
            }

          case RedundancyHelper.StatusOfServer.StandBy:
            {
              // Fetched before the colour check, so the peer ellipses keep updating on every
              // StandBy tick, not only at the change.
              object[] result = ClientLocal.GetRunningProjectInfo();

              UpdateServerFlags(RedundancyHelper.StatusOfRedundancy.StandBy, result);

              if (eFlag.Fill == Brushes.LightGreen)
                return;

              eFlag.Fill = Brushes.LightGreen;
              eFlag.ToolTip = string.Format(StringTable.RedundancyServer_StandBy, ClientLocal.GetRunningProjectName());

              if (Status != RedundancyHelper.StatusOfRedundancy.StandBy)
                SendLog(string.Format(StringTable.RedundancyServer_StatusChange, RedundancyHelper.Localize(Status.ToString()), RedundancyHelper.Localize(RedundancyHelper.StatusOfRedundancy.StandBy.ToString())));

              Status = RedundancyHelper.StatusOfRedundancy.StandBy;
              ShowRedundancyInfo(true);
              txtProjectPath.IsEnabled = false;
              btnChangeProjectFolder.IsEnabled = false;
              txtLoggerPath.IsEnabled = false;
              btnChangeLoggerFolder.IsEnabled = false;
              txtRedundancyPort.IsEnabled = false;
              btnRunStop.Content = StringTable.RedundancyServer_btnStop;
              break;
            }

          case RedundancyHelper.StatusOfServer.Waiting:
            if (eFlag.Fill == Brushes.Yellow)
              return;

            eFlag.Fill = Brushes.Yellow;
            eFlag.ToolTip = StringTable.RedundancyServer_Waiting;

            if (Status != RedundancyHelper.StatusOfRedundancy.Waiting)
              SendLog(string.Format(StringTable.RedundancyServer_StatusChange, RedundancyHelper.Localize(Status.ToString()), RedundancyHelper.Localize(RedundancyHelper.StatusOfRedundancy.Waiting.ToString())));

            Status = RedundancyHelper.StatusOfRedundancy.Waiting;
            ShowRedundancyInfo(false);
            txtProjectPath.IsEnabled = true;
            btnChangeProjectFolder.IsEnabled = true;
            txtLoggerPath.IsEnabled = true;
            btnChangeLoggerFolder.IsEnabled = true;
            txtRedundancyPort.IsEnabled = true;
            // Waiting leaves the settings editable but the button still offers Stop.
            btnRunStop.Content = StringTable.RedundancyServer_btnStop;
            break;
        }
      }
      catch (Exception)
      { }
    }

    private async void GetServerStatus(Object param)
    {
      // Used as a timer callback; the query runs on a task so the timer thread doesn't block, and
      // the result is written straight into the static field.
      await Task.Run(() => serverStatus = QueryServerStatus());
    }

    private static RedundancyHelper.StatusOfServer QueryServerStatus()
    {
      // Doesn't wait for the lock: if an earlier query still holds it, the last stored status is
      // returned, so slow queries never pile up.
      if (!Monitor.TryEnter("GetServerStatus"))
        return serverStatus;

      try
      {
        return ClientLocal.ServerStatus(1000);
      }
      finally
      {
        Monitor.Exit("GetServerStatus");
      }
    }

    private void BtnRunStop_Click(object sender, RoutedEventArgs e)
    {
      if (IsRunning)
      {
        try
        {
          // Stops only after the user answers Yes.
          if (WPFHelpers.MockHelper.Mock.notification.Show(StringTable.StopRedundancy, StringTable.StopConfirmation, MessageBoxButton.YesNo, MessageBoxImage.Warning) != MessageBoxResult.Yes)
            return;

          System.Windows.Input.Mouse.SetCursor(System.Windows.Input.Cursors.Wait);

          if (runtimeProcess != null && !runtimeProcess.HasExited)
          {
            int count = 0;
            bool mutexAcquired = false;
            bool createdNew;

            // Opened without ownership; if this call created the mutex, no runtime holds it and
            // the wait below is skipped.
            Mutex mutex = new Mutex(false, "2B8997F1-23D0-4852-A968-340E2A9304DE", out createdNew);

            if (!createdNew)
            {
              // Up to 20 tries of a 100 ms wait plus 100 ms sleep, about four seconds; getting the
              // mutex means the runtime let it go.
              while (!mutexAcquired && count < 20)
              {
                mutexAcquired = mutex.WaitOne(100);
                count++;
                Thread.Sleep(100);
              }

              if (mutexAcquired)
              {
                count = 0;
                // After the runtime releases the mutex, its process gets up to 20 seconds to exit.
                while (!runtimeProcess.HasExited && count < 20)
                {
                  count++;
                  Thread.Sleep(1000);
                }
              }
            }

            // count carries over from the loops above; example: after 20 failed mutex tries it is
            // 20, so this loop is skipped and the check below runs at once.
            while (!runtimeProcess.HasExited && count < 10)
            {
              count++;
              runtimeProcess.WaitForExit(1000);
            }

            // A process still alive is searched for again by name and install path, asked to close
            // its main window, given up to 10 seconds, then killed.
            if (!runtimeProcess.HasExited)
            {
              runtimeProcess = null;

              bool found = false;
              string processName = "RunTime";

              while (!found && processName != null)
              {
                foreach (Process process in Process.GetProcessesByName(processName))
                {
                  if (!process.HasExited && process.MainModule.FileName.Equals(Paths.AppendInstallPath(processName + ".exe")))
                  {
                    runtimeProcess = process;
                    found = true;
                    break;
                  }
                }

                processName = processName == "RunTime" ? "RunTime.vshost" : null;
              }

              if (runtimeProcess != null)
              {
                count = 0;
                runtimeProcess.CloseMainWindow();

                while (!runtimeProcess.HasExited && count < 10)
                {
                  count++;
                  runtimeProcess.WaitForExit(1000);
                }

                if (!runtimeProcess.HasExited)
                  runtimeProcess.Kill();
              }
            }

            // Releasing is done only when the mutex was taken, since a thread that doesn't own a
            // mutex can't release it.
            if (mutexAcquired)
              mutex.ReleaseMutex();

            mutex.Close();
            mutex.Dispose();
          }

          // Cleared so the next IsRunning call searches the processes afresh.
          runtimeProcess = null;
        }
        finally
        {
          System.Windows.Input.Mouse.SetCursor(System.Windows.Input.Cursors.Arrow);
        }
      }
      else
      {
        try
        {
          // Checked again because the state may have changed between the first test and this
          // branch.
          if (IsRunning)
            return;

          try
          {
            // If the projects folder can't be created, or creating it throws, the failure is
            // logged and nothing is started.
            if (!Directory.Exists(RedundancyProjectsPath))
            {
              Directory.CreateDirectory(RedundancyProjectsPath);

              if (!Directory.Exists(RedundancyProjectsPath))
              {
                SendLog(StringTable.RedundancyServer_FolderNotCreated);
                SendLog(StringTable.RedundancyServer_Stopped);
                return;
              }
            }
          }
          catch
          {
            SendLog(StringTable.RedundancyServer_FolderNotCreated);
            SendLog(StringTable.RedundancyServer_Stopped);
            return;
          }

          System.Windows.Input.Mouse.SetCursor(System.Windows.Input.Cursors.Wait);

          if (!File.Exists(Paths.AppendInstallPath("RunTime.exe")))
          {
            RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.CriticalError, new MessageData(string.Format(StringTable.FileNotFound, "RunTime.exe"), ""));
          }
          else
          {
            // Example: IsUnitTest false and port "5000" give the arguments "" "False" 5000.
            string arguments = string.Concat(new string[]
            {
              "\"\" \"",
              ProjectSettingsHandler.IsUnitTest.ToString(),
              "\" ",
              RedundancyHelper.RedundancyPort
            });
            runtimeProcess = Process.Start(Paths.AppendInstallPath("RunTime.exe"), arguments);
          }

          // Up to 100 passes: each waits 100 ms for the mutex and stops when the runtime exits or
          // the wait fails, which means the runtime now owns it; otherwise it releases and retries
          // after 10 ms.
          Mutex mutex = new Mutex(false, "2B8997F1-23D0-4852-A968-340E2A9304DE");

          for (int count = 0; count < 100; count++)
          {
            if (runtimeProcess.HasExited || !mutex.WaitOne(100))
              break;

            mutex.ReleaseMutex();
            Thread.Sleep(10);
          }

          // Monitoring starts even if the loop above ran out of passes.
          StartMonitoring();
        }
        catch (Exception ex)
        {
          // Any exception on the start path ends up as one log line with its message.
          SendLog(string.Format(StringTable.RedundancyServer_Failed, ex.Message));
        }
        finally
        {
          System.Windows.Input.Mouse.SetCursor(System.Windows.Input.Cursors.Arrow);
        }
      }
    }

    private void StartMonitoring()
    {
      int grpcPort;

      // The gRPC port is set only when the port text parses; otherwise the previous value stays.
      if (int.TryParse(RedundancyPort, out grpcPort))
      {
        ConfigSuite.Configuration.SmartViewPorts.GrpcServerPort = grpcPort;
      }

      // Reading ClientLocal here creates a client if none exists, so Close always has an instance;
      // nulling the field makes the calls below use a fresh connection.
      if (ClientLocal != null)
      {
        ClientLocal.Close();

        clientLocal = null;
      }

      if (refreshTimer != null)
      {
        refreshTimer.Dispose();
      }

      // The old timers are disposed first so only one pair ticks; both first fire after one second
      // and then every second.
      refreshTimer = new Timer(new TimerCallback(RefreshTimerCallback), null, 1000, 1000);

      if (serverStatusTimer != null)
      {
        serverStatusTimer.Dispose();
      }

      serverStatusTimer = new Timer(new TimerCallback(GetServerStatus), null, 1000, 1000);

      ClientLocal.SetProjectsPath(RedundancyProjectsPath);

      ClientLocal.SetLoggerPath(RedundancyLoggerPath);

      SendLog(StringTable.RedundancyServer_Started);
    }

    /// <summary>
    /// Status de la redondance
    /// </summary>
    public RedundancyHelper.StatusOfRedundancy Status
    {
      get
      {
        return this.status;
      }
      // Raises Toggle as well, because Toggle is computed from the same field and has no setter of
      // its own.
      protected set
      {
        this.status = value;

        OnPropertyChanged("Status");
        OnPropertyChanged("Toggle");
      }
    }

    /// <summary>
    /// Gets a value indicating whether the redundancy manager is started
    /// </summary>
    public bool Toggle
    {
      get
      {
        // True for every state except Stopped, including Waiting.
        return status != RedundancyHelper.StatusOfRedundancy.Stopped;
      }
    }

    public String RedundancyProjectsPath
    {
      get => RedundancyHelper.RedundancyProjectsPath;

      // The value lives only in the helper's static property; it is sent to the runtime right away
      // only while one is running.
      set
      {
        RedundancyHelper.RedundancyProjectsPath = value;

        if (IsRunning)
        {
          ClientLocal.SetProjectsPath(value);
        }

        OnPropertyChanged("RedundancyProjectsPath");
      }
    }

    public String RedundancyLoggerPath
    {
      get => RedundancyHelper.RedundancyLoggerPath;

      set
      {
        RedundancyHelper.RedundancyLoggerPath = value;

        if (IsRunning)
        {
          ClientLocal.SetLoggerPath(value);
        }

        OnPropertyChanged("RedundancyLoggerPath");
      }
    }

    public String RedundancyPort
    {
      get
      {
        return RedundancyHelper.RedundancyPort;
      }
      // A new port isn't sent to a running runtime; it takes effect at the next start, through the
      // process arguments and StartMonitoring.
      set
      {
        RedundancyHelper.RedundancyPort = value;
        OnPropertyChanged("RedundancyPort");
      }
    }

    public String RedundancyIP1
    {
      get
      {
        return RedundancyHelper.RedundancyIP1;
      }
      set
      {
        RedundancyHelper.RedundancyIP1 = value;

        OnPropertyChanged("RedundancyIP1");
      }
    }

    public String RedundancyIP2
    {
      get
      {
        return RedundancyHelper.RedundancyIP2;
      }
      set
      {
        RedundancyHelper.RedundancyIP2 = value;

        OnPropertyChanged("RedundancyIP2");
      }
    }

    public String RedundancyLastProject
    {
      get
      {
        return RedundancyHelper.RedundancyLastProject;
      }
      set
      {
        RedundancyHelper.RedundancyLastProject = value;

        OnPropertyChanged("RedundancyLastProject");
      }
    }

    private void BtnChangeFolder_Click(Object sender, RoutedEventArgs e)
    {
      Button button = sender as Button;

      if (button == null)
      {
        return;
      }

      if (!VistaFolderBrowserDialog.IsVistaFolderDialogSupported)
        return;

      VistaFolderBrowserDialog vistaFolderBrowserDialog = new VistaFolderBrowserDialog();

      // The button's Tag picks the target: "0" for the projects folder, "1" for the logger folder;
      // any other tag returns before the dialog opens.
      string btnName = button.Tag.ToString();

      if (btnName == "0")
      {
        vistaFolderBrowserDialog.SelectedPath = RedundancyProjectsPath;
      }
      else if (btnName == "1")
      {
        vistaFolderBrowserDialog.SelectedPath = RedundancyLoggerPath;
      }
      else
      {
        return;
      }

      // A cancelled or closed dialog gives false or no value, and both leave the paths unchanged.
      Nullable<bool> vistaFolderBrowserDialogResult = vistaFolderBrowserDialog.ShowDialog();

      if (!vistaFolderBrowserDialogResult.HasValue)
      {
        return;
      }

      if (!vistaFolderBrowserDialogResult.Value)
      {
        return;
      }

      btnName = button.Tag.ToString();

      if (btnName == "0")
      {
        // Goes through the property setter, so the path reaches the running client and the binding
        // updates.
        RedundancyProjectsPath = vistaFolderBrowserDialog.SelectedPath;
      }
      else if (btnName == "1")
      {
        RedundancyLoggerPath = vistaFolderBrowserDialog.SelectedPath;
      }
    }

    /// <summary>
    /// Adds the message to the grid, then appends its serialized form to RedundancyLogger.txt in
    /// the folder typed in the logger text box, creating the folder if needed. An empty text box
    /// skips the file, and any error is ignored so logging never breaks its caller. Callers in this
    /// class run on the UI thread, as the collection change requires.
    /// </summary>
    public void SendLog(String msg)
    {
      try
      {
        RedundancyLoggerItem redundancyLoggerItem = new RedundancyLoggerItem(msg);
        loggerItems.Insert(0, redundancyLoggerItem);

        if (!string.IsNullOrEmpty(txtLoggerPath.Text))
        {
          if (!Directory.Exists(txtLoggerPath.Text))
          {
            Directory.CreateDirectory(txtLoggerPath.Text);
          }

          using (FileStream fileStream = new FileStream(Paths.FormPath(txtLoggerPath.Text, "RedundancyLogger.txt"), FileMode.Append, FileAccess.Write))
          {
            using (StreamWriter streamWriter = new StreamWriter(fileStream))
            {
              streamWriter.WriteLine(redundancyLoggerItem.Serialize());
            }
          }
        }
      }
      catch
      { }
    }

    private void MenuClearLog_Click(object sender, RoutedEventArgs e)
    {
      loggerItems.Clear();
    }
    #endregion

    #region INotifyPropertyChanged Members
    public event PropertyChangedEventHandler PropertyChanged;

    private void OnPropertyChanged(params String[] propertyNames)
    {
      // The handler is copied first so it can't become null between the check and the calls; each
      // name passed raises its own event.
      PropertyChangedEventHandler handler = PropertyChanged;

      if (handler == null)
        return;

      foreach (String propertyName in propertyNames)
        handler(this, new PropertyChangedEventArgs(propertyName));
    }
    #endregion

    #region Evenement
    private void BtnViewer_Click(object sender, RoutedEventArgs e)
    {
      String clientIP;

      String viewerPath = Paths.AppendInstallPath("Viewer.exe");

      if (!File.Exists(viewerPath))
        return;

      // Connects to the server whose ellipse is light green, which is the peer in Active and the
      // local server in StandBy. When neither is light green, it uses server 2 in StandBy and
      // server 1 otherwise.
      if (elServer1.Fill == Brushes.LightGreen)
      {
        clientIP = tbServer1.Text;
      }
      else if (elServer2.Fill == Brushes.LightGreen)
      {
        clientIP = tbServer2.Text;
      }
      else if (Status == RedundancyHelper.StatusOfRedundancy.StandBy)
      {
        clientIP = tbServer2.Text;
      }
      else
      {
        clientIP = tbServer1.Text;
      }

      // Viewer arguments are the address, the port from UpdateServerFlags and the word
      // "redundancy".
      Process.Start(viewerPath, clientIP + " " + viewerPort.ToString() + " redundancy");
    }

    private void BtnDownload_Click(object sender, RoutedEventArgs e)
    {
      // The local client does the work; this handler adds no checks of its own.
      ClientLocal.DownloadRedundancyProject();
    }
    #endregion
  }
}
