/*
 * Starts the tree viewer application. The constructor sets the culture. Startup checks run
 * permission, reads an optional host and port, loads project data from the runtime and then opens
 * the main window. With two or more arguments the window opens in remote mode against the given
 * host; otherwise it opens as a tree view. Closing that window ends the process, and crash hooks
 * are attached only after the window is shown.
 */
using ConfigSuite.ProjectSettings;
using ConfigSuite.RuntimeConfiguration;
using DataTreeViewer;
using Kernel.Clients;
using Kernel.Helpers;
using Kernel.Messages;
using System;
using System.Globalization;
using System.Windows;
using WPFHelpers;
using static WPFHelpers.AppCrashWindow;

namespace DataTreeViewer
{
    public partial class App : Application
    {
        public App()
        {
            // The culture goes on the string table and the current thread in the constructor, so
            // it is in place before the Startup handler builds any window.
            CultureInfo ci = ConfigSuite.Internationalization.InternationalizationHelper.GetCulture();
            ConfigSuite.Internationalization.StringTable.Culture = ci;
            System.Threading.Thread.CurrentThread.CurrentCulture = ci;
            System.Threading.Thread.CurrentThread.CurrentUICulture = ci;
        }

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            bool _isTreeView = false;
            bool _tveConfigCreated = false;

            // Without permission the handler returns early, so no window is created and no crash
            // handlers are registered.
            if (!Kernel.Helpers.ProcessHelper.HasPermissionToRun(e.Args))
            {
                return;
            }

            _isTreeView = true;

            if (e.Args.Length > 1)
            {
                // Get the host
                string host = e.Args[0];

                // Now get the port
                int validatedPort;
                // A non-numeric port keeps the configured gRPC port; for example, arguments "hostA
                // abc" keep the old port but still set the remote host.
                if (!int.TryParse(e.Args[1], out validatedPort))
                {
                    validatedPort = ConfigSuite.Configuration.SmartViewPorts.GrpcServerPort;
                }
                ConfigSuite.Configuration.SmartViewPorts.GrpcServerPort = validatedPort;
                Program.RemoteIP = host;
                // Passing a host and port switches the window out of tree-view mode.
                _isTreeView = false;
            }

            _tveConfigCreated = loadFromRuntime();

            MainWindow window = new MainWindow(_isTreeView, _tveConfigCreated);

            // WPF sets the first window created on the UI thread as Application.MainWindow, so
            // this refers to the window built just above.
            this.MainWindow.Closed += new EventHandler(this.MainWindow_Closed);

            WPFHelpers.ConfigurationHelper.SetWindowImage(window, "DataWatcher");

            this.MainWindow.Show();

            Logger.RegisterOnAppCrash(AppCrashMethod);

            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
        }

        /// <summary>
        /// Returns false with no runtime connection or no project file, and true otherwise, even if
        /// project settings fail to load; the result is passed to the main window.
        /// </summary>
        private bool loadFromRuntime()
        {
            if (!HelpersServiceClients.HasRuntimeConnection())
                return false;

            // Update the LocalIP if redundancy is defined in the project
            RedundancyHelper.SetRemoteIPBasedOnRedundancy();

            Paths.ProjectPath = HelpersServiceClients.GetAppPath();

            Paths.ProjectFile = HelpersServiceClients.GetProjectFile();

            CultureInfo culture = ConfigSuite.Internationalization.StringTable.Culture;

            if (string.IsNullOrEmpty(Paths.ProjectFile))
                return false;

            // Update the project settings in its runtime singleton 
            if (!ProjectSettingsHandler.initProjectSettings(Paths.Project))
            {
                // A failed settings check only shows a message, and loading goes on.
                WPFHelpers.Dialogs.CustomMessageBox.Show(ConfigSuite.Internationalization.StringTable.Error_HashDoesntMatch_DlgMsg, ConfigSuite.Internationalization.StringTable.Error_HashDoesntMatch_DlgTitle, MessageBoxButton.OK);
            }

            // Update the culture with the configured one
            if (culture != null)
            {
                // Without project settings the culture's date and time patterns stay unchanged.
                if (ProjectSettingsHandler.CurrentProjectSetting == null)
                    return true;

                // Dates
                if (!string.IsNullOrEmpty(ProjectSettingsHandler.DateFormat))
                    culture.DateTimeFormat.ShortDatePattern = ProjectSettingsHandler.DateFormat;

                if (!string.IsNullOrEmpty(ProjectSettingsHandler.DateSeparator))
                    culture.DateTimeFormat.DateSeparator = ProjectSettingsHandler.DateSeparator;

                // Hours
                if (!string.IsNullOrEmpty(ProjectSettingsHandler.TimeFormat))
                    culture.DateTimeFormat.LongTimePattern = ProjectSettingsHandler.TimeFormat;
            }

            return true;
        }

        void MainWindow_Closed(object sender, EventArgs e)
        {
            App.Current.Shutdown();

            // Kill ends the process at once after the shutdown request.
            var result = System.Diagnostics.Process.GetCurrentProcess();
            result.Kill();
        }

        void AppCrashMethod(MessageData errMsg)
        {
            AppCrashWindow window = new AppCrashWindow(errMsg, CrashAppName.DataWatcher);
            window.ShowDialog();
        }

        void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // Logs only when a project file is known and the thrown object is an Exception.
            if (!string.IsNullOrEmpty(Paths.ProjectFile) && e.ExceptionObject is Exception)
                RuntimeLogger.Log(LogLevel.MessageSeverity.CriticalError, RuntimeSource.DataWatcher, (Exception)e.ExceptionObject);
        }
    }
}
