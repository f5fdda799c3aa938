/*
 * Handles runtime UI events and the small jobs they trigger: setting redundancy system tags,
 * opening the viewer and connected-viewers windows, shutting down the runtime, stopping the clock
 * and starting background initialization. Menu and button handlers only forward to OpenViewer,
 * OpenConnectedViewersDlg or KillRuntime. The nested classes each hold the fields one callback
 * needs, such as an engine name to match, a shutdown message, or the splash thread's dispatcher.
 * SplashContext starts the splash thread's dispatcher first. LoginFlow and ProgressUpdater then
 * use the splash screen and dispatcher it set up.
 */
using System;
using ConfigSuite;
using Kernel;
using Kernel.Security;
using FunctionLibrary;
using WPFHelpers;
using Kernel.Engine;
using Kernel.Tag;
using Kernel.SystemTags;
using Kernel.Common;
using Kernel.Messages;
using ConfigSuite.Graphics.Object;
using ConfigSuite.ProjectSettings;
using ConfigSuite.Graphics.Visualization;
using Editors.Dialogs;
using System.Threading;
using System.ComponentModel;
using System.Windows.Threading;
using Editors.Applications;
using System.Windows;
using WebAppServerApi;
using System.Linq.Expressions;
using System.Windows.Shell;
using Kernel.AppClient;
using System.Net;
using System.Diagnostics;
using System.Net.Sockets;
using Microsoft.Win32;
using ConfigSuite.Internationalization;
using WPFHelpers.Dialogs;
using Kernel.Helpers;
using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;


namespace SharedRunTimeLibrary
{
    public partial class RunTimeManager
    {
        /// <summary>
        /// The argument is cast to string, so a non-string value throws InvalidCastException. If no
        /// system tag has that name, nothing is written.
        /// </summary>
        private static void UpdateRedundancySystemTag(object tagName, int value)
        {
            ITag tag = TagManager.GetSystemTag((string)tagName);
            if (tag != null)
                tag.Value.Value = value;
        }

        public void OpenConnectedViewersDlg()
        {
            ConnectedViewersDlg dlg = new ConnectedViewersDlg();
            dlg.Show();
        }
        /// <summary>
        /// Runs once, before the type is first used, so the shared Client always points at the
        /// address returned by GetOtherServerIP.
        /// </summary>
        static RunTimeManager()
        {
            Client = new MasterListenerClientHelper(MasterListenerClientHelper.GetOtherServerIP());
        }
        /// <summary>
        /// DialogResult is set to true before Close, so a caller waiting on the splash dialog gets
        /// a true result.
        /// </summary>
        private void CloseSplash2()
        {
            splashScreen.DialogResult = true;

            splashScreen.Close();
        }

        /// <summary>
        /// PerformanceInfo is initialized on the calling thread before worker_DoWork starts on the
        /// worker. No completion or progress handler is attached, so the worker reports nothing
        /// back.
        /// </summary>
        private void StartBackgroundInit()
        {
            PerformanceInfo.Initialize();
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += worker_DoWork;
            worker.RunWorkerAsync();
        }

        private void OnOpenViewerClicked(object s, System.EventArgs ev)
        {
            OpenViewer();
        }

        private void OnOpenViewerMenuClicked(object s, System.EventArgs ev)
        {
            OpenViewer();
        }

        private void OnConnectedViewersClicked(object s, System.EventArgs ev)
        {
            OpenConnectedViewersDlg();
        }

        /// <summary>
        /// Without shutdown permission the request is dropped with no message. With it, the runtime
        /// is killed with no message at Info severity.
        /// </summary>
        private void OnShutdownRequested(object s, System.EventArgs ev)
        {
            if (!PermissionHandler.CanShutdownApp())
                return;

            KillRuntime(null, false, MessageSeverity.Info);
        }

        private void RequestEngineCheck()
        {
            CheckAllEnginesStarted();
        }

        /// <summary>
        /// Clock is nulled after disposal, so a repeated call skips the dispose. The log entry is
        /// still written on every call.
        /// </summary>
        private void StopClock()
        {
            if (Clock != null)
            {
                Clock.Dispose();
                Clock = null;
            }
            RuntimeLogger.Log(MessageSeverity.Debug, RuntimeSource.UI, StringTable.SystemResourceMsg);
        }

        [Serializable]
        private sealed class IPv4Filter
        {
            public static readonly IPv4Filter Instance = new IPv4Filter();
            public static Func<IPAddress, bool> IpFilter;

            /// <summary>
            /// True only for InterNetwork, so IPv6 addresses give false.
            /// </summary>
            internal bool IsIPv4(IPAddress ip)
            {
                return ip.AddressFamily == AddressFamily.InterNetwork;
            }
        }

        private sealed class EngineMatcher
        {
            public string engine;

            /// <summary>
            /// An engine matches when either its EngineName or its TrueEngineName equals the stored
            /// name. The comparison is ordinal and case-sensitive.
            /// </summary>
            internal bool MatchesEngine(IEngine oEngine)
            {
                if (oEngine.EngineName == engine)
                    return true;
                return oEngine.TrueEngineName == engine;
            }
        }

        private sealed class EngineNameMatcher
        {
            public string engine;

            internal bool MatchesEngineName(IEngine oEngine)
            {
                if (oEngine.EngineName == engine)
                    return true;
                return oEngine.TrueEngineName == engine;
            }
        }

        private sealed class AppStopper
        {
            public RunTimeManager Owner;
            public string message;

            /// <summary>
            /// Unlike the user shutdown in OnShutdownRequested, this passes the stored message at
            /// Error severity.
            /// </summary>
            internal void ShutdownRuntime()
            {
                Owner.KillRuntime(message, false, MessageSeverity.Error);
            }
        }

        private sealed class ErrorDialog
        {
            public string message;
            public string title;

            internal MessageBoxResult ShowMessage()
            {
                return CustomMessageBox.Show(message, title);
            }
        }

        private sealed class SplashContext
        {
            public Dispatcher splashDispatcher;
            public ManualResetEvent splashDispatcherSignal;
            public RunTimeManager Owner;

            /// <summary>
            /// The dispatcher is stored and the signal set before InitSplash, so a thread waiting
            /// on the signal can read splashDispatcher at once. Dispatcher.Run then blocks and
            /// pumps this thread's messages until the dispatcher shuts down.
            /// </summary>
            internal void RunSplashThread()
            {
                splashDispatcher = Dispatcher.CurrentDispatcher;
                splashDispatcherSignal.Set();
                Owner.InitSplash();
                Dispatcher.Run();
            }
        }

        private sealed class LoginFlow
        {
            public bool stopRuntime;
            public RunTimeManager.SplashContext SplashThread;

            /// <summary>
            /// Returns early only if the dialog returns true and CanStartApp passes. A cancelled
            /// dialog (null or false) or missing permission shows the error on the splash
            /// dispatcher, logs it, closes the splash and sets stopRuntime for the caller.
            /// </summary>
            internal void RunLoginFlow()
            {
                bool? dialogResult = null;

                LoginDialog loginDlg = new LoginDialog(null, false, false, null, null, null, "");
                loginDlg.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
                loginDlg.Owner = SplashThread.Owner.splashScreen;
                dialogResult = loginDlg.ShowDialog();
                if (dialogResult.HasValue && dialogResult.Value)
                {
                    if (PermissionHandler.CanStartApp())
                        return;
                }
                CustomMessageBox.Show(SplashThread.splashDispatcher, SplashThread.Owner.splashScreen,
                    StringTable.Runtime_Error_InsufficientPrivileges_Msg,
                    StringTable.Runtime_Error_InsufficientPrivileges_Title, MessageBoxButton.OK, MessageBoxImage.Error);
                RuntimeLogger.Log(MessageSeverity.Info, RuntimeSource.UI, StringTable.Runtime_Error_InsufficientPrivileges_Msg);
                SplashThread.Owner.splashScreen.DialogResult = true;
                SplashThread.Owner.splashScreen.Close();
                stopRuntime = true;
            }
        }

        private sealed class ProgressUpdater
        {
            public RunTimeManager Owner;
            public double increment;
            public string description;

            /// <summary>
            /// Adds increment to the current bar value: a current value of 40 with an increment of
            /// 10 gives 50. DoEvents then processes pending UI work so the bar and text redraw
            /// before returning.
            /// </summary>
            internal void UpdateProgress()
            {
                double finalValue = 0;

                finalValue = Owner.splashScreen.GetPBIncrementValue() + increment;
                Owner.splashScreen.SetPBIncrementValue(finalValue);
                Owner.splashScreen.SetTbTextValue(description);
                WPFHelpers.WPFHelper.DoEvents();
            }
        }
    }
}
