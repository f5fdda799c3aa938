/*
 * Starts and stops the viewer's connection to the runtime. StartBackgroundTask brings services up
 * in a fixed order on a long-running task: dummy tag and tag subscriptions, the model assembly,
 * engines, the function-call parser, data stores, the logger, notifications and actions, then a
 * graphics pre-cache pass while the engines are paused. Cancellation is checked only between
 * steps, through the token of cancellationSource. Disconnect undoes this under a non-blocking lock
 * on the window, using the engines list the task stored. PreCacheProcessWindows fills the graphics
 * cache while watching a separate viewer process, and RegisterLanguageHandlers adds or removes the
 * language callbacks as a pair.
 */
#region Using directives

using ConfigSuite.Internationalization;
using ConfigSuite.RuntimeConfiguration;
using Editors.Controls;
using Kernel.AppClient;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Security;
using Kernel.Tag;
using LanguageEditor;
using ConfigSuite.ProjectSettings;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Interop;
using WPFHelpers;
using GraphicsEngine;
using System.Windows.Threading;
using Kernel.Clients;
using Graphics.Helpers;

#endregion

namespace Viewer
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// Runs the startup sequence off the UI thread; any exception ends it at the failing step,
        /// so every later step is skipped.
        /// </summary>
        private void StartBackgroundTask()
        {
            cancellationSource = new CancellationTokenSource();
            CancellationToken token = cancellationSource.Token;

            // The token passed to StartNew only stops the task from starting if it is already
            // cancelled; after that, cancellation works only through the IsCancellationRequested
            // checks between steps.
            BackgroundTask = Task.Factory.StartNew(() =>
            {
                try
                {
                    // With time at 0, each Thread.Sleep(time) only gives up the rest of the
                    // thread's time slice and adds no real delay.
                    int time = 0;
                    IList<Kernel.Engine.IEngine> engines = null;

                    //Step 01 Enable Dummy Tag
                    Kernel.Tag.TagManager.EnableDummyTag();

                    //Step 02 Subscribe
                    Kernel.Tag.ViewerTagManager.SubscribeAll();

                    //Step 03 Model
                    AssemblyHelper.Load(assemblyName: VConstants.MODEL_ASSEMBLY, throwError: false, withInfrastructure: false);

                    //Step 04 Engines
                    engines = Kernel.Engine.EngineManager.GetEngines();
                    // These static event subscriptions keep this window reachable from
                    // AbstractEngine until Disconnect removes them.
                    Kernel.Engine.AbstractEngine.StartEngine += RunMatchingEngine;
                    Kernel.Engine.AbstractEngine.StopEngine += StopMatchingEngine;

                    foreach (Kernel.Engine.IEngine engine in engines)
                    {
                        engine.Start();
                        Thread.Sleep(time);

                        if (token.IsCancellationRequested)
                        {
                            return;
                        }
                    }
                    // The field is set only after the start loop finishes, so a cancellation
                    // during that loop returns before Disconnect can see these engines.
                    this.engines = engines;

                    //Step 05 FunctionLibraryManager
                    FunctionLibrary.FunctionLibraryManager.RegisterParseUserFunctionCall(ParseFunctionCall);

                    //Step 06 DataStores
                    foreach (Kernel.DataStores.IDataStore dataStore in Kernel.DataStores.DataStoreManager.DataStores)
                    {
                        // Each data store gets CancellationToken.None, so its own start does not
                        // follow this task's token; cancellation is only checked between stores.
                        dataStore.Start(CancellationToken.None);
                        Thread.Sleep(time);

                        if (token.IsCancellationRequested)
                        {
                            return;
                        }
                    }

                    //Step 07 LoggerFileWriter
                    Kernel.Logger.LoggerFileWriter.Start();

                    //Step 08 NotificationManager
                    Kernel.Notifications.NotificationManager.Start();

                    //Step 09 ActionManager
                    Kernel.Actions.ActionManager.Start();

                    //Step 10 Cycle PreCache and LocalHistory
                    if (engines.Count > 0)
                    {
                        // Engines are paused while graphics are pre-cached and started again
                        // afterwards.
                        foreach (Kernel.Engine.IEngine engine in engines)
                        {
                            engine.Pause();
                            Thread.Sleep(time);

                            if (token.IsCancellationRequested)
                            {
                                return;
                            }
                        }
                        // The dictionary maps a window name to how many times it is cached; for
                        // example, an entry ("Main", 2) calls cacheGraphic twice. Unlike
                        // PreCacheProcessWindows, this loop does not wait for cacheFinished.
                        Dictionary<string, int> preCacheWindowNames = CacheWindowsHelper.GetPreCacheWindows();
                        if ((preCacheWindowNames != null) && (preCacheWindowNames.Count > 0))
                        {
                            foreach (KeyValuePair<string, int> kvp in preCacheWindowNames)
                            {
                                int number = kvp.Value;
                                for (int i = 0; i < number; i++)
                                {
                                    GEngine.cacheGraphic(kvp.Key);
                                    if (token.IsCancellationRequested)
                                    {
                                        return;
                                    }
                                }
                            }
                        }

                        foreach (Kernel.Engine.IEngine engine in engines)
                        {
                            engine.Start();
                            Thread.Sleep(time);

                            if (token.IsCancellationRequested)
                            {
                                return;
                            }
                        }
                    }
                }
                catch (System.Exception)
                {
                    LastError = null;
                }
                finally
                {
                    // A finally block also runs on the early returns after cancellation, so the
                    // cursor is reset whether startup completes, is cancelled or throws.
                    LastError = null;
                    UpdateCursor(false);
                }
            }, token, TaskCreationOptions.LongRunning,
            TaskScheduler.Default);

        }
        /// <summary>
        /// Registered in step 05 as the parse callback, it forwards each command to
        /// FunctionLibraryManager.ParseUserFunctionCall and returns that result unchanged.
        /// </summary>
        private string ParseFunctionCall(string command)
        {
            return FunctionLibrary.FunctionLibraryManager.ParseUserFunctionCall(command);
        }

        /// <summary>
        /// Shows splash progress for each window and blocks until each requested cache finishes. It
        /// returns as soon as the viewer process is found not running, leaving later windows
        /// uncached.
        /// </summary>
        private void PreCacheProcessWindows(Process viewer)
        {
            IDictionary<string, int> preCacheWindowNames = CacheWindowsHelper.GetPreCacheWindows();

            if (preCacheWindowNames != null)
            {
                if (preCacheWindowNames.Count > 0)
                {
                    UpdateSplashDescription(StringTable.Viewer_Splash_InitPreCaching);

                    int maxOuterNumber = preCacheWindowNames.Count;
                    int outerIterator = 0;

                    int time = 50;

                    foreach (KeyValuePair<string, int> kvp in preCacheWindowNames)
                    {
                        string windowName = kvp.Key;

                        int index = outerIterator + 1;
                        // The counter starts at 0 and index adds 1, so with three windows the
                        // second one shows " (2/3)".
                        string md =  " (" + index + "/" + maxOuterNumber + ")";

                        //Message
                        string message = string.Format(StringTable.PreCaching_Starting, windowName);

                        //Splash
                        splash.UpdateDescription(message + md);
                        if (!IsProcessRunning(viewer))
                        {
                            return;
                        }

                        int maxInnerNumber = kvp.Value;
                        int innerIterator = 0;

                        while (innerIterator < maxInnerNumber)
                        {
                            // Each request is followed by a wait loop: DoEvents keeps the UI
                            // responsive, and the process is polled every 50 ms until the graphics
                            // engine reports the window cached.
                            GEngine.cacheGraphic(windowName);
                            while (!GEngine.cacheFinished(windowName))
                            {
                                WPFHelper.DoEvents();
                                Thread.Sleep(time);
                                if (!IsProcessRunning(viewer))
                                {
                                    return;
                                }
                            }

                            innerIterator++;
                        }

                        message = string.Format(StringTable.PreCaching_Ending, windowName);
                        
                        //Splash
                        splash.UpdateDescription(message + md);
                        outerIterator++;
                        if (!IsProcessRunning(viewer))
                        {
                            return;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Closes the helper service clients first, then the AppClient helpers in the order
        /// written.
        /// </summary>
        private void CloseServiceClients()
        {
            //Close Helpers
            {
                Kernel.Clients.HelpersServiceClients.Close();
                Kernel.Helpers.Paths.FinalizeClient();
            }

            //Close AppClient clients
            {
                Kernel.AppClient.EngineClientHelper.Close();
                Kernel.AppClient.HistoryClientHelper.Close();
            }
            {
                Kernel.AppClient.RecipeClientHelper.Close();
                Kernel.AppClient.ReportsClientHelper.Close();
            }
            {
                Kernel.AppClient.RunServiceClientHelper.Close();
                Kernel.AppClient.DriversClientHelper.Close();
            }
        }
        /// <summary>
        /// Returns true only when the whole teardown finishes without an exception. When
        /// runtimeRunning is true it unsubscribes tags, shuts the viewer down and logs the
        /// disconnection; when false it cancels the startup task instead.
        /// </summary>
        public bool Disconnect(bool runtimeRunning = true)
        {
            bool result = false;

            // TryEnter does not block: a second Disconnect call made while one is running gets
            // false at once instead of waiting.
            if (Monitor.TryEnter(this))
            {
                try
                {
                    //Close Tag
                    Kernel.Tag.ViewerTagManager.Disconnecting();

                    CloseSplash();
                    Graphics.Helpers.CacheWindowsHelper.ClearCachedWindows();

                    if (runtimeRunning)
                    {
                        //Unsubscribe Tag
                        Kernel.Tag.ViewerTagManager.UnsubscribeAll();
                    }

                    //Close AppClient Subscriptions
                    Kernel.Clients.HelpersServiceClients.CloseCheckProjectSettingsChanged();
                    Kernel.AppClient.LoggerServiceClientHelper.CloseCheckLoggerInfoChanged();

                    if (runtimeRunning)
                    {
                        ShutdownViewer();
                    }
                    else
                    {
                        // Asks the startup task to stop at its next token check; Disconnect does
                        // not wait for the task to end.
                        cancellationSource.Cancel();
                    }

                    if (PollTimer != null)
                    {
                        // Nulling the field after Dispose makes any later Disconnect skip the
                        // timer.
                        PollTimer.Dispose();
                        PollTimer = null;
                    }

                    LanguageEditor.LanguageEditor.ResetLanguageDocument();
                    Kernel.AppClient.RStream.ClearImagesCache();

                    Kernel.Helpers.Paths.FinalizeCacheThread();
                    // Dispatcher.Invoke runs ResetDisconnectedView synchronously on the UI thread,
                    // whichever thread calls Disconnect.
                    Dispatcher.Invoke(new Action(ResetDisconnectedView));

                    IsBusy = false;
                    SetChanged("IsConnectedEnable");
                    SetChanged("ButtonContent");
                    UpdateCursor(true);

                    Kernel.Engine.AbstractEngine.StartEngine -= RunMatchingEngine;
                    Kernel.Engine.AbstractEngine.StopEngine -= StopMatchingEngine;

                    //Close Engines
                    if (engines != null)
                    {
                        // Stops engines from the front and removes each one, so the list is empty
                        // before the field is cleared.
                        while (engines.Count > 0)
                        {
                            engines[0].Stop();
                            engines.RemoveAt(0);
                        }
                    }
                    engines = null;

                    if (runtimeRunning)
                    {
                        // The log entry records this machine's name and IP address together with
                        // Port.
                        Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Info, Kernel.Messages.RuntimeSource.Viewer, String.Format(StringTable.RemoteViewer_Disconnected, NetworkHelper.LocalMachineName, NetworkHelper.LocalIPAddress, Port));
                    }

                    // Clears both runtime-mode flags so later code treats the application as
                    // neither runtime nor remote.
                    ConfigSuite.RuntimeConfiguration.Program.IsRuntime = false;
                    ConfigSuite.RuntimeConfiguration.Program.IsRemote = false;

                    // Detaches the handler that answers false while the viewer is connected.
                    Editors.Controls.TagPicker.CanCreateNewTag -= DenyNewTagCreation;
                    Kernel.Engine.AbstractEngine.StartEngine -= RunMatchingEngine;
                    Kernel.Engine.AbstractEngine.StopEngine -= StopMatchingEngine;

                    ConfigSuite.ProjectSettings.ProjectSettingsHandler.CloseProjectSettings(false);

                    Kernel.Tag.ViewerTagManager.StopRemote(runtimeRunning);
                    Kernel.Tag.TagManager.FinalizeDummyTag();

                    Editors.Controls.TagPickerFeeder.Dispose();

                    CloseServiceClients();

                    Kernel.Helpers.GrpcCertificateHelper.CloseGrpcChannel();

                    // Re-enables Task Manager and task switching through SecurityHandler.
                    Kernel.Security.SecurityHandler.EnableTaskManager(true);
                    Kernel.Security.SecurityHandler.EnableTaskSwitch(true);

                    //Close Custom Engines
                    BuildGraphicsMenu(false);
                    // The reference is dropped after the graphics menu is rebuilt with false.
                    m_graphicsEngine = null;

                    RegisterLanguageHandlers(false);

                    result = true;
                }
                catch (Exception)
                {
                    LastError = null;
                    result = false;
                }
                finally
                {
                    LastError = null;
                    UpdateCursor(false);
                    // Exit is reached only after a successful TryEnter, so every entry of the lock
                    // is released, even after an exception.
                    Monitor.Exit(this);
                }
            }
            else
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Adds or removes the four language callbacks as one set. Registering enables language
        /// only when a language document exists and has language enabled, then applies its
        /// ApplicationLanguage, or null when there is no document; removing disables language and
        /// applies an empty string.
        /// </summary>
        private void RegisterLanguageHandlers(bool register)
        {
            if (register)
            {
                LanguageDocument languageDocument = LanguageEditor.LanguageEditor.GetLanguageDocument();

                Kernel.Helpers.LanguageHelper.IsLanguageEnabled = languageDocument is null ? false : languageDocument.IsLanguageEnabled;

                Kernel.Helpers.LanguageHelper.RegisterGetLanguageValue(GetLanguageValue);
                Kernel.Helpers.LanguageHelper.RegisterGetSelectedLanguage(GetSelectedLanguage);
                Kernel.Helpers.LanguageHelper.RegisterSetSelectedLanguage(SetSelectedLanguage);
                Kernel.Helpers.LanguageHelper.RegisterGetLanguageTranslation(GetLanguageTranslation);

                string selectedLanguage = (languageDocument is not null ? languageDocument.ApplicationLanguage : null);
                ApplySelectedLanguage(selectedLanguage);
            }
            else
            {
                Kernel.Helpers.LanguageHelper.IsLanguageEnabled = false;

                Kernel.Helpers.LanguageHelper.UnregisterGetLanguageValue(GetLanguageValue);
                Kernel.Helpers.LanguageHelper.UnregisterGetSelectedLanguage(GetSelectedLanguage);
                Kernel.Helpers.LanguageHelper.UnregisterSetSelectedLanguage(SetSelectedLanguage);
                Kernel.Helpers.LanguageHelper.UnregisterGetLanguageTranslation(GetLanguageTranslation);

                ApplySelectedLanguage(string.Empty);
            }
        }

        /// <summary>
        /// Always returns false for TagPicker.CanCreateNewTag while this handler is attached.
        /// </summary>
        private bool DenyNewTagCreation()
        {
            return false;
        }
    }
}
