/*
 * Turns unhandled WPF exceptions into a crash report on disk and a modal crash window on the UI
 * thread, optionally shutting the application down afterwards. The dispatcher handler builds a
 * MessageData through CreateCrashMessage and passes it to ShowCrash. ShowCrash writes the report
 * through Logger, falls back to a plain-text emergency log when no path comes back, applies an
 * optional pause, then marshals the window onto the dispatcher. Two static flags, set with
 * Interlocked, are shared process-wide: one allows a single crash window at a time, the other lets
 * shutdown be requested once. Every emergency write swallows its own exceptions.
 */
using System;
using System.IO;
using System.Threading;
using ConfigSuite;
using Kernel;
using Kernel.Helpers;
using Kernel.Messages;
using System.Windows;
using System.Windows.Threading;

namespace WPFHelpers
{
    /// <summary>
    /// Shared top-level crash handling for WPF apps.
    /// Owns the process coordination and emergency persistence so every app shows
    /// the danger window and writes the same crash artifacts.
    /// </summary>
    public abstract class WpfCrashWindowService
    {
        /// <summary>
        /// Set to 1 while a crash window is pending or open. It goes back to 0 when that window
        /// closes, or when no window can be shown. While it is 1, later crashes are still written
        /// to disk but get no window of their own.
        /// </summary>
        private static int _isCrashHandling;
        /// <summary>
        /// Never reset, so at most one shutdown request is made per process.
        /// </summary>
        private static int _isShuttingDown;

        /// <summary>
        /// A blank origin becomes "UnhandledException", and a null exception produces an "Unknown
        /// crash" message. Severity is always Error. A runtime source, when given, also tags the
        /// message as Runtime with a matching reference.
        /// </summary>
        public static MessageData CreateCrashMessage(Exception exception, string origin, RuntimeSource? runtimeSource = null)
        {
            MessageData message = exception != null
                ? new MessageData(exception, string.IsNullOrWhiteSpace(origin) ? "UnhandledException" : origin)
                : new MessageData("Unknown crash", string.IsNullOrWhiteSpace(origin) ? "UnhandledException" : origin);
            message.m_Severity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error;

            if (runtimeSource.HasValue)
            {
                message.m_Type = MessageType.Runtime;
                message.m_Reference = new RuntimeReference
                {
                    Source = runtimeSource.Value
                };
            }

            return message;
        }

        /// <summary>
        /// Unlike ShowCrash, this defaults to shutting the app down once the window closes.
        /// </summary>
        public static void HandleDispatcherUnhandledException(
            DispatcherUnhandledExceptionEventArgs args,
            AppCrashWindow.CrashAppName appName,
            string processName,
            string emergencyCrashLogPath,
            RuntimeSource? runtimeSource = null,
            Window owner = null,
            bool shutdownAfterClose = true)
        {
            if (args == null)
            {
                return;
            }

            // Marking the exception handled keeps WPF from propagating it further, so the crash
            // window and shutdown policy decide what happens next.
            args.Handled = true;
            ShowCrash(CreateCrashMessage(args.Exception, "Application.DispatcherUnhandledException", runtimeSource), appName, processName, emergencyCrashLogPath, owner, shutdownAfterClose);
        }

        /// <summary>
        /// Returns the saved report path, or an empty string for a null message. The path is blank
        /// when Logger could not write the report.
        /// </summary>
        public static string ShowCrash(
            MessageData message,
            AppCrashWindow.CrashAppName appName,
            string processName,
            string emergencyCrashLogPath,
            Window owner = null,
            bool shutdownAfterClose = false)
        {
            if (message == null)
            {
                return string.Empty;
            }

            string savedCrashReportPath = Logger.TryWriteCrashReport(message, processName, emergencyCrashLogPath);
            // A blank path means the report was not written, so the message fields are kept in the
            // emergency log instead.
            if (string.IsNullOrWhiteSpace(savedCrashReportPath))
            {
                WriteEmergencyMessage(emergencyCrashLogPath, "CrashReportWriteFailed", processName, message);
            }

            // Runs on the calling thread before any window appears, so that thread is blocked for
            // the pause.
            PauseIfRequested();

            // The window is shown even when the report write failed; the possibly blank path is
            // passed on as is.
            ShowCrashWindow(message, appName, processName, emergencyCrashLogPath, savedCrashReportPath, owner, shutdownAfterClose);

            return savedCrashReportPath;
        }
        private static void ShowCrashWindow(MessageData message, AppCrashWindow.CrashAppName appName, string processName, string emergencyCrashLogPath, string savedCrashReportPath, Window owner, bool shutdownAfterClose)
        {
            // Exchange returns the previous value, so only the first caller proceeds. ShowDialog
            // runs a nested message loop, so a crash raised while the dialog is open re-enters
            // here and returns without opening a second window.
            if (Interlocked.Exchange(ref _isCrashHandling, 1) != 0)
            {
                return;
            }

            Application application = Application.Current;
            Dispatcher dispatcher = application?.Dispatcher;
            if (dispatcher == null || dispatcher.HasShutdownStarted || dispatcher.HasShutdownFinished)
            {
                // No window will open and later close to clear the flag, so it is cleared here.
                Interlocked.Exchange(ref _isCrashHandling, 0);
                return;
            }

            Action showWindow = () =>
            {
                try
                {
                    AppCrashWindow crashWindow = new AppCrashWindow(message, appName, savedCrashReportPath);
                    ConfigureCrashWindow(crashWindow, owner);
                    // Subscribed before ShowDialog so the flag is cleared, and shutdown requested,
                    // as soon as the user closes the dialog.
                    crashWindow.Closed += (sender, args) =>
                    {
                        Interlocked.Exchange(ref _isCrashHandling, 0);

                        if (shutdownAfterClose)
                        {
                            RequestShutdown();
                        }
                    };
                    crashWindow.ShowDialog();
                }
                catch (Exception ex)
                {
                    // Covers failures in construction, configuration or ShowDialog itself; the
                    // flag is cleared here because no Closed event will fire.
                    Interlocked.Exchange(ref _isCrashHandling, 0);
                    WriteEmergencyException(emergencyCrashLogPath, "ShowCrashWindowFailed", processName, ex);

                    if (shutdownAfterClose)
                    {
                        RequestShutdown();
                    }
                }
            };

            try
            {
                // On the UI thread the window is shown directly. From any other thread, Invoke at
                // Send priority runs it synchronously and blocks the caller until the dialog
                // closes.
                if (dispatcher.CheckAccess())
                {
                    showWindow();
                }
                else
                {
                    dispatcher.Invoke(showWindow, DispatcherPriority.Send);
                }
            }
            catch (Exception ex)
            {
                // Reached when dispatching the window to the UI thread fails; the flag is cleared
                // and the failure is logged.
                Interlocked.Exchange(ref _isCrashHandling, 0);
                WriteEmergencyException(emergencyCrashLogPath, "CrashWindowDispatchFailed", processName, ex);

                if (shutdownAfterClose)
                {
                    RequestShutdown();
                }
            }
        }
        /// <summary>
        /// A missing owner falls back to the application's main window. The crash window is
        /// attached only to a window that is loaded, visible and not itself, and is then centred on
        /// it; otherwise it stays centred on the screen.
        /// </summary>
        private static void ConfigureCrashWindow(AppCrashWindow crashWindow, Window owner)
        {
            crashWindow.ShowActivated = true;
            crashWindow.Topmost = true;
            crashWindow.WindowStartupLocation = WindowStartupLocation.CenterScreen;

            Window ownerWindow = owner;
            if (ownerWindow == null)
            {
                Application application = Application.Current;
                ownerWindow = application?.MainWindow;
            }

            if (ownerWindow != null && ownerWindow != crashWindow)
            {
                try
                {
                    if (ownerWindow.IsLoaded && ownerWindow.IsVisible)
                    {
                        crashWindow.Owner = ownerWindow;
                        crashWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                    }
                }
                catch
                {
                    // If reading the owner's state or assigning it throws, the window falls back
                    // to screen centring.
                    crashWindow.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                }
            }

            // Activation is requested on both Loaded and ContentRendered, raising the window again
            // after its first render.
            crashWindow.Loaded += (sender, args) =>
            {
                BringToFront(crashWindow);
            };
            crashWindow.ContentRendered += (sender, args) =>
            {
                BringToFront(crashWindow);
            };
        }
        private static void BringToFront(Window window)
        {
            try
            {
                window.Topmost = true;
                window.ShowActivated = true;
                window.Activate();
                window.Focus();
            }
            catch
            {
                // Best effort only
            }
        }
        /// <summary>
        /// On the UI thread Shutdown runs at once; otherwise it is queued at Background priority,
        /// behind higher-priority pending work. An early return still leaves the flag set.
        /// </summary>
        private static void RequestShutdown()
        {
            if (Interlocked.Exchange(ref _isShuttingDown, 1) != 0)
            {
                return;
            }

            Application application = System.Windows.Application.Current;
            if (application == null)
            {
                return;
            }

            try
            {
                Dispatcher dispatcher = application.Dispatcher;
                if (dispatcher == null || dispatcher.HasShutdownStarted || dispatcher.HasShutdownFinished)
                {
                    return;
                }

                if (dispatcher.CheckAccess())
                {
                    application.Shutdown();

                    return;
                }

                dispatcher.BeginInvoke(new Action(application.Shutdown), DispatcherPriority.Background);
            }
            catch
            {
                // Best effort only
            }
        }
        /// <summary>
        /// For example, "600" sleeps 300 seconds after clamping, "20" sleeps 20, and an unset,
        /// non-numeric, zero or negative value means no pause.
        /// </summary>
        private static void PauseIfRequested()
        {
            string value = Environment.GetEnvironmentVariable("QUAMELIN_CRASH_PAUSE_SECONDS");
            if (!int.TryParse(value, out int seconds) || seconds <= 0)
            {
                return;
            }

            seconds = Math.Min(seconds, 300);
            Thread.Sleep(TimeSpan.FromSeconds(seconds));
        }
        private static void WriteEmergencyException(string logPath, string origin, string processName, Exception exception)
        {
            try
            {
                AppendEmergencyLog(logPath, origin, processName, exception != null ? exception.ToString() : null);
            }
            catch
            {
                // Best effort only
            }
        }
        private static void WriteEmergencyMessage(string logPath, string origin, string processName, MessageData message)
        {
            try
            {
                // For a null message each line keeps only its label, since concatenating null
                // yields the label alone.
                string[] lines =
                {
                    "Message: " + (message?.m_sMessage),
                    "ExceptionMessage: " + (message?.m_sExceptionMessage),
                    "ExceptionStackTrace: " + (message?.m_sExceptionStackTrace)
                };
                string detail = string.Join(Environment.NewLine, lines);
                AppendEmergencyLog(logPath, origin, processName, detail);
            }
            catch
            {
                // Best effort only
            }
        }
        /// <summary>
        /// A blank path falls back to WpfEmergencyCrash.txt in the application base directory. Any
        /// missing directory is created, and each call appends one block: a timestamp header, the
        /// origin, the process, the detail and a closing separator.
        /// </summary>
        private static void AppendEmergencyLog(string logPath, string origin, string processName, string detail)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(logPath))
                {
                    logPath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WpfEmergencyCrash.txt");
                }

                string directory = System.IO.Path.GetDirectoryName(logPath);
                if (!string.IsNullOrWhiteSpace(directory))
                {
                    System.IO.Directory.CreateDirectory(directory);
                }

                string[] lines =
                {
                    "------------------------------- " + DateTime.Now.ToString("yyyy/MM/dd - HH:mm:ss") + " -------------------------------",
                    "Origin: " + origin ?? string.Empty,
                    "Process: " + processName ?? string.Empty,
                    detail ?? string.Empty,
                    "-------------------------------------------------------------------------------------",
                    string.Empty
                };

                // Creates the file if it does not exist, otherwise appends to it.
                File.AppendAllLines(logPath, lines);
            }
            catch
            {
                // Best effort only
            }
        }
    }
}
