/*
 * Licence re-check, shutdown and process-level handlers of RunTimeManager, shared by the Linux build (100) and the
 * Windows copy (036). Moved from 036 RunTimeManager.4.cs (CheckLicenseCallback .. CurrentDomain_UnhandledException)
 * and RunTimeManager.16.cs (MonitorLicense); the dialog lines stay for the Windows build under #if WINDOWS.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using ConfigSuite.Internationalization;
using Kernel.Helpers;
using Kernel.License;
using Kernel.Messages;
#if WINDOWS
using System.Windows;
using WPFHelpers.Dialogs;
#endif
using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;

namespace SharedRunTimeLibrary
{
    public partial class RunTimeManager
    {
        /// <summary>
        /// Timer callback. A sender whose text parses as "true" forces a shutdown and disposes the
        /// timer. Null or unparsable text counts as false.
        /// </summary>
        public void CheckLicenseCallback(object sender)
        {
            bool licenseNotValid = false;
            if (sender != null)
                bool.TryParse(sender.ToString(), out licenseNotValid);
            if (licenseNotValid)
            {
                LicenseShutDown();
                if (m_timerLicense != null)
                {
                    m_timerLicense.Dispose();
                    m_timerLicense = null;
                }
            }
            // The status is forced to Valid and the cache cleared so the check runs fresh. The
            // saved value is put back only while failures are still being tolerated.
            var licenseStatus = LicenseApi.LicenseStatus;
            LicenseApi.LicenseStatus = LicenseApi.Status.Activated;
            LicenseApi.ResetCache();

            if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
                LicenseControl.LicenseManager.CheckLicenseWaiting();
            else
                LicenseApi.CheckLicenseWaiting();

            if (!LicenseApi.CanExecuteQuamelinSmartView() || !LicenseApi.CheckLicenseVersion())
            {
                // Four consecutive failures are tolerated, and the fifth shuts the runtime down.
                // For example, tries 0 to 3 return early, and at 4 the shutdown runs. Any success
                // resets the count.
                if (licenseCheckTries < 4)
                {
                    LicenseApi.LicenseStatus = licenseStatus;
                    licenseCheckTries++;
                    return;
                }
                LicenseShutDown();
                return;
            }
            licenseCheckTries = 0;
        }

        private void LicenseShutDown()
        {
            // Invoke blocks the timer thread until MonitorLicense has run on the UI dispatcher.
#if WINDOWS
            Application.Current.Dispatcher.Invoke(new Action(MonitorLicense));
#else
            MonitorLicense();
#endif
        }

        public void KillRuntimeCallback(object sender)
        {
            KillRuntime(StringTable.Runtime_License_Changed, false, MessageSeverity.CriticalError);
        }

        private void KillRuntimeAfter2hoursThread()
        {
            var seconds = 120;
            RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.System, string.Format(StringTable.LicenseEngineeringOrFirstTrial_Runtime_Warning, seconds));
            // The value 120 is used as minutes here. (120 - 1) * 60 * 1000 = 7,140,000 ms, so the
            // warnings come at 119 minutes and the stop at 120.
            Thread.Sleep((seconds - 1) * 60 * 1000);
            RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.System, StringTable.LicenseEngineeringOrFirstTrial_Runtime_OneMinute);
            Thread.Sleep(60000);
            KillRuntime(string.Format(StringTable.LicenseEngineeringOrFirstTrial_Runtime_Shutdown, seconds), false, MessageSeverity.Error);
        }

        private void KillRuntime(string message, bool closeSplash, MessageSeverity severity = MessageSeverity.Error)
        {
            if (closeSplash)
                CloseSplash();
            Thread.Sleep(500);
            if (!string.IsNullOrEmpty(message))
            {
                RuntimeLogger.Log(severity, RuntimeSource.System, message);
            }
            Application_Exit();
            Thread.Sleep(500);

            // Ends the process even if foreground threads are still running. The exit code is 0 on
            // every path.
            Environment.Exit(0);
        }

        private void GarbageCollectorTimer(object param)
        {
            GC.Collect();
        }

        private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // Objects thrown that are not Exception instances are not logged.
            if (e.ExceptionObject is Exception)
            {
                RuntimeLogger.Log(MessageSeverity.CriticalError, RuntimeSource.System, (Exception)e.ExceptionObject);
            }
        }

        private void MonitorLicense()
        {
            // 60 * 1000 = 60000 ms, one minute before the first callback.
            int millisecondsUntilTardy = 60 * 1000;
            int millisecondsLater = 60 * 1000;
            // The timer calls KillRuntimeCallback after 60 s and then every 60 s. It starts before
            // the modal warning, so the callback runs even while that box waits for the user.
            new Timer(KillRuntimeCallback, null, millisecondsUntilTardy, millisecondsLater);
#if WINDOWS
            CustomMessageBox.Show(StringTable.License_NotValid_Anymore, "QUAMELIN SmartView", MessageBoxButton.OK, MessageBoxImage.Warning);
#endif
            // This runs only after the user dismisses the warning.
            KillRuntime(StringTable.Runtime_License_Changed, false, MessageSeverity.Info);
        }
    }
}
