/*
 * Applies the configured culture in the constructor and, at startup, attaches crash handling only
 * if the process has permission to run with its arguments. Crashes reported by the logger open a
 * modal crash window, and unhandled domain exceptions go to the runtime log.
 */
using System;
using System.Threading;
using System.Windows;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings.LogLevel;
using Kernel.Helpers;
using Kernel.Messages;
using WPFHelpers;

namespace RedundancyServerIHM
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        #region Constructors

        /// <summary>
        /// The constructor of the class.
        /// </summary>
        public App()
        {
            // The same culture drives the string table and both thread cultures, so localized text
            // and formatting agree on this thread.
            var culture = InternationalizationHelper.GetCulture();
            StringTable.Culture = culture;
            Thread.CurrentThread.CurrentCulture = culture;
            Thread.CurrentThread.CurrentUICulture = culture;
        }

        #endregion
        #region Methods Declaration

        private void Application_Startup(object            sender, StartupEventArgs e)
        {
            // When permission is refused, no crash handlers are attached.
            if (ProcessHelper.HasPermissionToRun(e.Args))
            {
                Logger.RegisterOnAppCrash(AppCrash);
                AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;                
            }
        }

        private void AppCrash(MessageData message)
        {
            // ShowDialog blocks until the user closes the crash window.
            new AppCrashWindow(message, AppCrashWindow.CrashAppName.RedundancyIHM).ShowDialog();
        }

        private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // Thrown objects that are not Exceptions are skipped, because the logger call takes an
            // Exception.
            if (e.ExceptionObject is Exception)
            {
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.RedundancyIHM, (Exception)e.ExceptionObject);
            }
        }

        #endregion
    }

}
