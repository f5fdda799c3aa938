// The constructor, fields, properties and helpers the MainWindow pieces use but no piece declares, written from
// their call sites (Connect, Disconnect, the ping monitor, the graphics and resolution menus, EnsureProjectFiles).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using ConfigSuite.Configuration;
using ConfigSuite.Internationalization;
using ConfigSuite.RuntimeConfiguration;
using ConnectionLost;
using GraphicsEngine;
using Kernel.Clients;
using Kernel.Engine;
using Kernel.Helpers;
using Viewer.Splash;

namespace Viewer
{
    public partial class MainWindow : Window, INotifyPropertyChanged
    {
        private PropertyChangedEventHandler propertyChangedHandler;

        private SplashHelper splash;

        private GEngine m_graphicsEngine;

        private IList<IEngine> engines;

        /// <summary>
        /// While the connection is lost: tries every 5 s to reach the runtime again.
        /// </summary>
        private System.Threading.Timer keepAliveTimer;

        /// <summary>
        /// While connected: looks every second for a disconnection the runtime asked for (Program.StopViewer).
        /// </summary>
        private System.Threading.Timer PollTimer;

        /// <summary>
        /// The start-up task (StartBackgroundTask) and its cancellation.
        /// </summary>
        private CancellationTokenSource cancellationSource;

        private Task BackgroundTask;

        /// <summary>
        /// The ping monitor (MonitorViewerPing) and the time of its last successful ping.
        /// </summary>
        private CancellationTokenSource cts = new CancellationTokenSource();

        private DateTime startTimer;

        private string LastError;

        private bool isBusy;

        private NotifyIcon trayIcon;

        private ToolStripMenuItem graphicsMenuItem;

        private ToolStripMenuItem resolutionMenuItem;

        /// <summary>
        /// The checked entry of the resolution menu.
        /// </summary>
        private ToolStripMenuItem checkedResolutionItem;

        /// <summary>
        /// The window sizes offered in the resolution menu besides the project's own and its scaling size.
        /// </summary>
        private static readonly Size[] WindowSizeEntries =
        {
            new Size(800, 600), new Size(1024, 768), new Size(1280, 1024), new Size(1366, 768), new Size(1920, 1080)
        };

        private string selectedLanguage;

        public MainWindow()
        {
            InitializeComponent();
            DataContext = this;
            Port = SmartViewPorts.GrpcServerPort;
            string ip = Config.GetConfigurationValue("ViewerIP");
            if (!string.IsNullOrEmpty(ip))
            {
                MainIP = ip;
            }
            if (int.TryParse(Config.GetConfigurationValue("ViewerPort"), out int port))
            {
                Port = port;
            }
            CreateTrayIcon();
        }

        public string MainIP
        {
            get { return Program.RemoteIP; }
            set { Program.RemoteIP = value; }
        }

        public int Port { get; set; }

        /// <summary>
        /// Keep the address and port for the next start.
        /// </summary>
        public bool SaveConfiguration { get; set; }

        /// <summary>
        /// Download the project's screens again, whatever the last download.
        /// </summary>
        public bool ForceDownload { get; set; }

        /// <summary>
        /// True while connected to a runtime.
        /// </summary>
        public bool IsBusy
        {
            get { return isBusy; }
            set
            {
                isBusy = value;
                SetChanged("IsBusy");
                SetChanged("IsConnectedEnable");
                SetChanged("ButtonContent");
            }
        }

        public bool IsConnectedEnable => !IsBusy;

        public string ButtonContent => IsBusy ? StringTable.Viewer_Disconnect : StringTable.Viewer_Connect;

        private void OnConnectClick(object sender, RoutedEventArgs e)
        {
            if (IsBusy)
            {
                Disconnect();
            }
            else
            {
                Connect(true);
            }
        }

        /// <summary>
        /// Reaches the runtime at MainIP:Port and starts watching its ping.
        /// </summary>
        private bool ConnectToRuntime()
        {
            Program.RemotePort = Port;
            if (!TagsClientEngine.CanConnect())
            {
                return false;
            }
            cts = new CancellationTokenSource();
            CancellationToken token = cts.Token;
            Task.Factory.StartNew(() => MonitorViewerPing(token), token, TaskCreationOptions.LongRunning, TaskScheduler.Default);
            return true;
        }

        private void SaveConnectionSettings()
        {
            Config.SetConfigurationValue("ViewerIP", MainIP);
            Config.SetConfigurationValue("ViewerPort", Port.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// The time the screens of the remote project were last downloaded (default: never).
        /// </summary>
        private DateTime ReadLastDownload(string projectFile)
        {
            DateTime.TryParse(Config.GetConfigurationValue("LastDownload_" + projectFile), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out DateTime lastDownload);
            return lastDownload;
        }

        private void SaveProjectConfig(string projectFile, DateTime downloadTime)
        {
            Config.SetConfigurationValue("LastDownload_" + projectFile, downloadTime.ToString("o", CultureInfo.InvariantCulture));
        }

        private void UpdateCursor(bool wait)
        {
            Dispatcher.BeginInvoke(new Action(() => Mouse.OverrideCursor = wait ? System.Windows.Input.Cursors.Wait : null));
        }

        /// <summary>
        /// Disconnects when the runtime asked the viewer to stop (Program.StopViewer).
        /// </summary>
        private void timerCheckingPendingDisconnection_Elapsed(object state)
        {
            if (Program.StopViewer)
            {
                Program.StopViewer = false;
                Dispatcher.BeginInvoke(new Action(() => Disconnect()));
            }
        }

        /// <summary>
        /// The runtime has not answered the ping for a minute: disconnect, then try to reach it again until it
        /// answers (reconnect) or the user cancels.
        /// </summary>
        private void OnPingTimeout()
        {
            cts.Cancel();
            Dispatcher.BeginInvoke(new Action(() =>
            {
                Disconnect(false);
                ConnectionLostWindow lostWindow = new ConnectionLostWindow();
                lostWindow.Closed += (sender, e) =>
                {
                    keepAliveTimer?.Dispose();
                    keepAliveTimer = null;
                };
                keepAliveTimer = new System.Threading.Timer(state =>
                {
                    if (IsServerReachable())
                    {
                        Dispatcher.BeginInvoke(new Action(() =>
                        {
                            if (lostWindow.IsVisible)
                            {
                                lostWindow.Close();
                                Connect(true);
                            }
                        }));
                    }
                }, null, 5000, 5000);
                lostWindow.Show();
            }));
        }

        /// <summary>
        /// After a disconnection the window is shown again for the next connection.
        /// </summary>
        private void ResetDisconnectedView()
        {
            Show();
            Activate();
        }

        private void CreateTrayIcon()
        {
            trayIcon = new NotifyIcon
            {
                Text = StringTable.Viewer_Tray_Label,
                Icon = WPFHelpers.Properties.Resources.Quamelin,
                ContextMenuStrip = new ContextMenuStrip(),
                Visible = true
            };
            ToolStripMenuItem show = new ToolStripMenuItem(StringTable.Viewer_Title);
            show.Click += (sender, e) => ResetDisconnectedView();
            ToolStripMenuItem close = new ToolStripMenuItem(StringTable.Main_Menu_Exit_Title);
            close.Click += (sender, e) =>
            {
                if (IsBusy)
                {
                    Disconnect();
                }
                trayIcon.Dispose();
                System.Windows.Application.Current.Shutdown();
            };
            trayIcon.ContextMenuStrip.Items.Add(show);
            trayIcon.ContextMenuStrip.Items.Add(new ToolStripSeparator());
            trayIcon.ContextMenuStrip.Items.Add(close);
            trayIcon.DoubleClick += (sender, e) => ResetDisconnectedView();
        }

        /// <summary>
        /// Adds to the graphics menu the entry that opens the screen document.
        /// </summary>
        private void AddGraphicsMenuItem(ToolStripMenuItem graphicsItem, string document)
        {
            ToolStripMenuItem item = new ToolStripMenuItem(document);
            item.Click += (sender, e) => OpenGraphic(document);
            graphicsItem.DropDownItems.Add(item);
        }

        /// <summary>
        /// Puts the graphics menu and the resolution menu at the top of the tray menu while connected, and takes
        /// them away otherwise.
        /// </summary>
        private void UpdateTrayMenus(ToolStripMenuItem graphicsItem, bool showGraphics)
        {
            ToolStripItemCollection items = trayIcon.ContextMenuStrip.Items;
            if (graphicsMenuItem != null)
            {
                items.Remove(graphicsMenuItem);
                graphicsMenuItem = null;
            }
            if (resolutionMenuItem != null)
            {
                items.Remove(resolutionMenuItem);
                resolutionMenuItem = null;
            }
            if (showGraphics && graphicsItem != null)
            {
                graphicsMenuItem = graphicsItem;
                items.Insert(0, graphicsMenuItem);
                resolutionMenuItem = BuildResolutionMenu();
                if (resolutionMenuItem != null)
                {
                    items.Insert(1, resolutionMenuItem);
                }
            }
        }

        private string GetLanguageValue(string key)
        {
            Dictionary<string, string> dictionary = LanguageEditor.LanguageEditor.GetLanguageDocument()?.GetLanguageDictionary(selectedLanguage);
            return key != null && dictionary != null && dictionary.TryGetValue(key, out string value) && !string.IsNullOrEmpty(value) ? value : key;
        }

        private string GetSelectedLanguage()
        {
            return selectedLanguage;
        }

        private void SetSelectedLanguage(string language)
        {
            ApplySelectedLanguage(language);
        }

        private string GetLanguageTranslation(string text, string targetLanguage, string sourceLanguage)
        {
            LanguageEditor.LanguageDocument document = LanguageEditor.LanguageEditor.GetLanguageDocument();
            return document != null ? document.GetTranslation(text, targetLanguage, sourceLanguage) : text;
        }

        /// <summary>
        /// The screens show their texts in this language from now on.
        /// </summary>
        private void ApplySelectedLanguage(string language)
        {
            selectedLanguage = language;
            LanguageHelper.UpdateGraphicsOpened();
        }
    }
}
