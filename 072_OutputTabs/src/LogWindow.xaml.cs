/*
 * A DataGrid-based log view that shows runtime log entries from one observable queue, with a
 * second concurrent queue holding entries that arrive before they are shown. The constructor binds
 * the grid to the display queue, hooks setup and edit/key handlers, and picks a culture for
 * timestamps. Log level is stored in the shared project settings, and changing it notifies both
 * bindings and a static runtime-logger event. RegisterStaticEvents and UnregisterStaticEvents
 * connect the instance to settings-start and runtime-message notifications and must be called as a
 * pair.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.ComponentModel;
using System.Collections.Concurrent;
using System.Threading;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Input;
using ConfigSuite.ProjectSettings;
using WPFHelpers.Utils;
using WPFHelpers.Controls;
using Kernel.Messages;

namespace OutputTabs
{
	public partial class LogWindow : DataGridFix, INotifyPropertyChanged
    {
        #region Class Member Declarations
        /// <summary>
        /// Entries currently displayed; it is the grid's ItemsSource, so its change notifications
        /// update the view.
        /// </summary>
        private ObservableConcurrentQueue<LogDataSet> logEntries;
        /// <summary>
        /// Entries that have been received but not yet shown; HasItemsToShow reports whether this
        /// queue holds anything.
        /// </summary>
        private ConcurrentQueue<LogDataSet> incomingQueue;
        private string remoteIpValue;
        /// <summary>
        /// Culture used for date and time text; starts as the thread's culture and may be replaced
        /// in the constructor.
        /// </summary>
        private CultureInfo culture;
        private bool changeFlag;
        #endregion

        public LogWindow()
		{
			// The culture is captured before InitializeComponent so it is set before the grid is
			// bound and its controls load.
			culture = Thread.CurrentThread.CurrentCulture;
			logEntries = new ObservableConcurrentQueue<LogDataSet>();
            incomingQueue = new ConcurrentQueue<LogDataSet>();

            InitializeComponent();
            this.BorderBrush = Brushes.Transparent;
            this.GridLinesVisibility = DataGridGridLinesVisibility.Vertical;

            chkSaveDumpFiles.Loaded += new RoutedEventHandler(CheckBoxLoad);			
            txtDaysToKeepDumpFiles.Loaded += new RoutedEventHandler(TextBoxLoad);            
            chkSaveRuntimeLogFiles.Loaded += new RoutedEventHandler(CheckBoxLoad);			
            txtNumberOfRuntimeLogFilesToKeep.Loaded += new RoutedEventHandler(TextBoxLoad);            
            // Every edit attempt on a row goes to CancelBeginEdit.
            BeginningEdit += new EventHandler<DataGridBeginningEditEventArgs>(CancelBeginEdit);
            Grid.PreviewKeyDown += new KeyEventHandler(DataGridKeyDown);

            var itemSourceList = CollectionViewSource.GetDefaultView(logEntries);
            ItemsSource = logEntries;			
			// A date/time format containing "tt" uses an AM/PM designator, so en-US is chosen to
			// format it. For example, "hh:mm:ss tt" switches to en-US, while "HH:mm:ss" keeps the
			// thread culture.
			if(ProjectSettingsHandler.CurrentProjectSetting != null)
			{
				if (ProjectSettingsHandler.DateTimeFormatWithSeparator.IndexOf("tt", 0, ProjectSettingsHandler.DateTimeFormatWithSeparator.Length) != -1)
				{
					culture = CultureInfo.CreateSpecificCulture("en-US");
				}
			}
		}

        public bool HasItemsToShow()
        {
            return incomingQueue.Count > 0;
        }

        #region Properties

        public string RemoteIp
        {
            get
            {
                return remoteIpValue;
            }
            set
            {
                remoteIpValue = value;
            }
        }
        #endregion

        #region Events and delegates

        public static event UpdateRuntimeLoggerDelegate UpdateRuntimeLoggerEvent;
        /// <summary>
        /// Any existing subscription with the same method is removed first, so registering the same
        /// handler method again leaves one subscription for it, not two.
        /// </summary>
        public static void RegisterUpdateRuntimeLoggerEvent(UpdateRuntimeLoggerDelegate handler)
        {
            if (UpdateRuntimeLoggerEvent != null)
            {
                UnregisterUpdateRuntimeLoggerEvent(handler);
            }
            UpdateRuntimeLoggerEvent += handler;
        }
        /// <summary>
        /// Matching compares only the delegate's Method and ignores its target. Subscriptions from
        /// other instances that use the same method are therefore removed as well.
        /// </summary>
        public static void UnregisterUpdateRuntimeLoggerEvent(UpdateRuntimeLoggerDelegate handler)
        {
            if (UpdateRuntimeLoggerEvent != null)
            {
                Delegate[] invocationList = UpdateRuntimeLoggerEvent.GetInvocationList();
                for (int i = 0; i < invocationList.Length; i++)
                {
                    Delegate d = invocationList[i];
                    if (d.Method == handler.Method)
                    {
                        UpdateRuntimeLoggerEvent -= (UpdateRuntimeLoggerDelegate)d;
                    }
                }
            }
        }

        static PauseChanged pauseChangedHandler;

        public ConfigSuite.ProjectSettings.LogLevel.MessageSeverity LogLevel
        {
            get
            {
                return ProjectSettingsHandler.LogLevel;
            }
            // The new level is written to the shared project settings, so it applies to every
            // LogWindow. Subscribers to the static event are then told to reload it.
            set
            {
                ProjectSettingsHandler.LogLevel = value;
                SetChanged("LogLevel");
                // The event is copied to a local first so it cannot become null between the check
                // and the call.
                var l = UpdateRuntimeLoggerEvent;
                if (l != null)
                {
                    l();
                }
            }
        }

        #endregion

        /// <summary>
        /// Raises change notifications for each source filter property, IsPaused and SourceWeb.
        /// This makes bindings read their values again after a project switch.
        /// </summary>
        public void ProjectChanged()
        {
            SetChanged("SourceViewer");
            SetChanged("SourceTags");
            SetChanged("SourceUserMessage");
            SetChanged("SourceTrigger");
            SetChanged("SourceDriverRead");
            SetChanged("SourceDriverWrite");
            SetChanged("SourceDriverProtocolAnalyzer");
            SetChanged("SourceDriverAll");
            SetChanged("SourceDriver");
            SetChanged("SourcePIWrite");
            SetChanged("SourcePIRead");
            SetChanged("SourcePI");
            SetChanged("SourceRecipe");
            SetChanged("SourceHistory");
            SetChanged("SourceReport");
            SetChanged("SourceOPCHDA");
            SetChanged("SourceService");
            SetChanged("SourceSystem");
            SetChanged("SourceAlarm");
            SetChanged("SourceTunneling");
            SetChanged("SourceSecurity");
            SetChanged("SourceGraphics");
            SetChanged("SourceVXL");
            SetChanged("SourceDatabase");
            SetChanged("SourceOPCWrite");
            SetChanged("SourceOPCRead");
            SetChanged("SourceAudit");
            SetChanged("SourceOpcUaServer");
            SetChanged("SourceOpcUaClient");
            SetChanged("SourceOPC");
            SetChanged("SourceAll");

            SetChanged("IsPaused");
            SetChanged("SourceWeb");
        }

        /// <summary>
        /// Each call here adds a subscription, so it should be matched by one
        /// UnregisterStaticEvents call, for example when the window is closed.
        /// </summary>
        public void RegisterStaticEvents()
        {
            ProjectSettingsHandler.RegisterProjectSettingsStarted(new ProjectSettingsStartedHandler(LoadSettings));
            MessageData.RegisterOnRuntimeMessage(new MessageData.RuntimeMessage(OnMessageReceived));
        }

        public void UnregisterStaticEvents()
        {
            // New delegates for the same methods on this instance are passed, so removing them
            // depends on the handlers' delegate equality matching the ones that were registered.
            ProjectSettingsHandler.UnregisterProjectSettingsStarted(new ProjectSettingsStartedHandler(LoadSettings));
            MessageData.UnregisterOnRuntimeMessage(new MessageData.RuntimeMessage(OnMessageReceived));
        }
    }
}
