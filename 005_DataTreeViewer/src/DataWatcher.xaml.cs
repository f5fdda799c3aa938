/*
 * A WPF user control that shows a tag tree and follows a remote runtime connection, switching to a
 * standby address when needed. The constructor builds the watcher engine and tree model, hooks
 * column and key handlers, and marks the shared runtime configuration as a remote DataWatcher.
 * UpdateConnection sets up the connected or disconnected state and, when connected, starts two
 * timers. One of them repeatedly calls RefreshRemoteAddress on a pool thread, which resolves the
 * active and standby addresses and uses the Dispatcher to rebuild the view on first connect or
 * after a drop. A lock-guarded flag keeps overlapping timer ticks from running the refresh at the
 * same time.
 */
using Aga.Controls.Tree;
using DataWatcherEngines;
using Kernel.Clients;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Security;
using Kernel.Tag;
using System;
using System.Diagnostics;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using WPFHelpers.Dialogs;

namespace DataTreeViewer
{
    [Serializable]
    public partial class DataWatcher : UserControl, IEventHandler
    {
        public TreeListItem selNode;

        public string tagFullName;

        private WatcherEngine tagEngine;
        private string hostSuffix;

        /// <summary>
        /// True after UpdateConnection reports a live connection and false after a loss;
        /// RefreshRemoteAddress uses it to tell a first connect apart from a dropped one.
        /// </summary>
        private bool isReconnecting;
        private Timer statusTimer;
        private Timer redundancyTimer;
        private string mutexName;

        private EngineInfo engineInfo;
        private string remoteIp;
        private string standByIp;
        private bool IsConnectedRemote;
        private bool IsLoading;
        private bool IsStarted;
        private bool WasInterrupted;
        private bool IsResolvingStandBy;
        /// <summary>
        /// Guards only the check-and-set of IsResolvingStandBy, so that two timer callbacks cannot
        /// both start a refresh.
        /// </summary>
        private readonly object resolveLock = new object();

        private static readonly byte[] keyMaterial;
        private static object syncLock;
        private static Process helperProcess;

        private bool alwaysOnTopEnabled;
        private string pendingMessage;
        private string lastTagName;
        private LoadPhase treeState;
        private bool? connectionOverride;

        public DataWatcher()
        {
            selNode = new TreeListItem();
            tagFullName = "";

            this.hostSuffix = "";
            this.mutexName = $"dataWatcherMutex_{Guid.Empty}";
            this.remoteIp = string.Empty;
            this.standByIp = string.Empty;
            pendingMessage = "";
            lastTagName = "";

            InitializeComponent();
            // Created after InitializeComponent with this control passed in as its IEventHandler,
            // then started with the default EngType value.
            tagEngine = new(this);
            tagEngine.Run(default(EngType));

            tree.Model = new TagTreeModel();
            
            // The true argument makes WPF deliver DragDelta from the column thumbs even when
            // another handler has already marked it handled.
            tree.AddHandler(Thumb.DragDeltaEvent, new DragDeltaEventHandler(OnColumnDragDelta), true);
            tree.AddHandler(Button.ClickEvent, new RoutedEventHandler(OnColumnHeaderClick));
            // PreviewKeyDown tunnels, so the tree sees the key before its child elements do.
            tree.AddHandler(PreviewKeyDownEvent, new KeyEventHandler(OnSpaceKeyRemoveItems));
            // These are static values in the process-wide runtime configuration, set before any
            // connection is made.
            ConfigSuite.RuntimeConfiguration.Program.IsDatawatcher = true;
            ConfigSuite.RuntimeConfiguration.Program.IsRuntime = true;
            ConfigSuite.RuntimeConfiguration.Program.IsRemote = true;
            hostSuffix += "@";
            if (Thread.CurrentThread.CurrentCulture.Name == "fr-FR" )
            {
                bCleanDataWatcher.FontSize = 9;
            }
            connectionOverride = false;
        }

        public string IP
        {
            // Reads the shared configuration, while the setter compares against the cached
            // remoteIp field, so the two can differ if the configuration is written elsewhere.
            get => ConfigSuite.RuntimeConfiguration.Program.RemoteIP;
            set
            {
                // Only a changed address writes the configuration and runs the UI update; Invoke
                // blocks the calling timer thread until the UI thread has run it.
                if (value != this.remoteIp)
                {
                    this.remoteIp = value;
                    ConfigSuite.RuntimeConfiguration.Program.RemoteIP = value;
                    Dispatcher.Invoke(new Action(HandleSmartViewPortReadOnlyMode));    
                }
            }
        }

        public string StandByIP
        {
            get => standByIp;
            set => standByIp = value;
        }

        public void UpdateConnection(bool showConnection, bool hasConnection)
        {
            // In the disconnected branch below, the panel is made visible again whatever this
            // argument was.
            if (showConnection == false)
                spConnection.Visibility = Visibility.Collapsed;
            else
                spConnection.Visibility = Visibility.Visible;

            IsConnectedRemote = hasConnection;
            if (IsConnectedRemote)
            {
                isReconnecting = true;
                cbShowHideSystemTags.IsEnabled = true;
                PermissionHandler.IsInitializingTagManager = true;
                ViewerTagManager.Init(Kernel.Tag.TagEventType.Asynchronous);
                PermissionHandler.IsInitializingTagManager = false;
                // Old timers are disposed before new ones are created, so repeated connected calls
                // never leave duplicate callbacks running.
                statusTimer?.Dispose();
                redundancyTimer?.Dispose();
                // The cleanup timer first fires after 10 s and then every 5 s; the address refresh
                // first fires after 1 s and then every 750 ms.
                statusTimer = new Timer(ForceMemoryCleanup, null, 10000, 5000);
                redundancyTimer = new Timer(RefreshRemoteAddress, null, 1000, 750);
            }
            else
            {
                isReconnecting = false;
                bLoadAllTags.IsEnabled = false;
                cbShowHideSystemTags.IsEnabled = false;
                // Pauses the refresh timer without disposing it; the next connected call disposes
                // it and creates a new one.
                redundancyTimer?.Change(Timeout.Infinite, Timeout.Infinite);
                spConnection.Visibility = Visibility.Visible;
            }

            // If access is refused, the whole control is disabled, though its fields have already
            // been updated.
            if (!RequestEngineeringAccess())
                IsEnabled = false;

            ptbPort.Valor = ConfigSuite.Configuration.SmartViewPorts.GrpcServerPort.ToString();

            // A null or empty configured address is shown as "localhost".
            if (string.IsNullOrEmpty(ConfigSuite.RuntimeConfiguration.Program.RemoteIP))
                IpTextBox.Valor = "localhost";
            else
                IpTextBox.Valor = ConfigSuite.RuntimeConfiguration.Program.RemoteIP;
        }

        private void RefreshRemoteAddress(object state)
        {
            lock (resolveLock)
            {
                // A tick that arrives while another refresh is still running returns at once.
                if (IsResolvingStandBy)
                    return;
                IsResolvingStandBy = true;
            }

            try
            {
                IsResolvingStandBy = true;

                if (HelpersServiceClients.HasRuntimeConnection())
                {
                    (string, string) findNewIp = RedundancyHelper.SetRemoteIPBasedOnRedundancy();
                    IP = findNewIp.Item1;
                    StandByIP = findNewIp.Item2;
                    Paths.ProjectPath = HelpersServiceClients.GetAppPath();
                    Paths.ProjectFile = HelpersServiceClients.GetProjectFile();

                    // On failure the message is shown, but the connection is still marked as
                    // established.
                    if (!ConfigSuite.ProjectSettings.ProjectSettingsHandler.initProjectSettings(Paths.Project))
                    {
                        CustomMessageBox.Show(
                                       ConfigSuite.Internationalization.StringTable.Error_HashDoesntMatch_DlgMsg,
                                       ConfigSuite.Internationalization.StringTable.Error_HashDoesntMatch_DlgTitle,
                                       MessageBoxButton.OK);
                    }
                    IsConnectedRemote = true;
                }
                else
                {
                    IsConnectedRemote = CompleteStandByResolve();
                }

                // While a load is in progress, only the connection state is applied and the view
                // is not rebuilt.
                if (IsLoading)
                {
                    ApplyConnectionState(IsConnectedRemote);
                    IsResolvingStandBy = false;
                    return;
                }

                ApplyConnectionState(IsConnectedRemote);

                // First connect: the view is initialized on the UI thread. After
                // UpdateConnection(true, true) sets isReconnecting, a tick where both the runtime
                // check and the standby resolve fail takes the second branch, which closes the
                // clients and rebuilds the view.
                if (IsConnectedRemote && !isReconnecting && !WasInterrupted)
                {
                    this.Dispatcher.Invoke(new Action(InitializeDataWatcher));
                }
                else if (!IsConnectedRemote && isReconnecting)
                {
                    IsLoading = true;
                    isReconnecting = false;
                    WasInterrupted = false;
                    CloseClients();
                    this.Dispatcher.Invoke(new Action(InitializeDataWatcher));
                }

                ApplyConnectionState(IsConnectedRemote);
            }
            finally
            {
                // Runs even if an exception is thrown, so later ticks are not locked out.
                IsResolvingStandBy = false;
                ApplyConnectionState(IsConnectedRemote);
            }
        }
    }
}
