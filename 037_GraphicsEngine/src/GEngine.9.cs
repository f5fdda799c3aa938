/*
 * Sets up and tears down a WPF graphics engine. The constructor registers a screen lookup with
 * GraphicsHelper. Starting builds the graphics manager, page list, handler delegates and
 * view-state map on the first start only, and Dispose releases them and unregisters the lookup.
 * SaveWindowState records each view's window style, window state and sizing in viewStates, keyed
 * by view. Most of this state is held in static fields, so every GEngine shares it.
 */
using Graphics;
using Kernel.Engine;
using Kernel.Helpers;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using Window = System.Windows.Window;
using ConfigSuite;
using Kernel.Messages;
using System;
using System.Collections.Generic;
using ConfigSuite.ProjectSettings;
using WPFHelpers.Controls;
using Graphics.Objects;
using Graphics.Objects.Properties;
using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;

namespace GraphicsEngine
{
    /// <summary>
    /// Engine for starting WPF screens
    /// </summary>
    public partial class GEngine : AbstractEngine, IGraphicsEngine
    {
        public GEngine()
        {
            // Dispose unregisters this same method, so the lookup stays available to
            // GraphicsHelper for as long as the engine is alive.
            GraphicsHelper.RegisterGetScreen(GetScreenWindow);
        }

        private Window GetScreenWindow(string graphic, Dictionary<string, string> parameters)
        {
            // This depends on Starting having created graphicsManager, which is null before the
            // first start and after Dispose.
            return graphicsManager.GetGraphic(graphic, parameters, false);
        }

        protected override void Starting()
        {
            RuntimeLogger.Log(MessageSeverity.Critical, RuntimeSource.GraphicsEngine, string.Format(ConfigSuite.Internationalization.StringTable.StartingGraphicsEngine, NetworkHelper.LocalMachineName, NetworkHelper.LocalIPAddress, RuntimeConfiguration.Program.RemotePort));

            // While isStarted is true, later Starting calls skip this block and keep the existing
            // manager, pages, delegates and saved view states.
            if (!isStarted)
            {
                graphicsManager = new GraphicsManager(this);
                pages = new List<GraphicTask>();

                // The handlers are stored in static fields but bound to this instance's methods,
                // so they keep this engine reachable until Dispose clears them.
                openGraphicHandler = new OpenGraphicDelegate(RegisterCommand);
                actionRouter = new CloseGraphicAction(AddGroupEntry);
                cacheGraphicHandler = new CacheGraphicDelegate(AddPageEntry);
                cacheFinishedHandler = new CacheFinishedDelegate(HasPage);
                openGraphicInScreenHandler = new OpenGraphicInScreenDelegate(OpenGraphicInScreen);
                openGraphicInScreenTagHandler = new OpenGraphicInScreenTagDelegate(OpenScreenWithArgument);
                openGraphicInScreenTagsHandler = new OpenGraphicInScreenTagsDelegate(DisplayScreen);
                closeGraphicInScreenHandler = new CloseGroupScreenAction(ShowGroupScreenView);

                viewStates = new Dictionary<GRuntimeView, Dictionary<string, object>>();
            }

            // BeginInvoke only queues RefreshTaskbarAccess on the calling thread's dispatcher, so
            // it runs after Starting returns and after isStarted has been set.
            Dispatcher.CurrentDispatcher.BeginInvoke(new Action(RefreshTaskbarAccess));
            isStarted = true;

            RuntimeLogger.Log(MessageSeverity.Critical, RuntimeSource.GraphicsEngine, string.Format(ConfigSuite.Internationalization.StringTable.StartedGraphicsEngine, NetworkHelper.LocalMachineName, NetworkHelper.LocalIPAddress, RuntimeConfiguration.Program.RemotePort));
        }

        public void OpenInitialScreen()
        {
            // Opens the configured startup screen with no parameters; the third argument is true
            // here, unlike GetScreenWindow, which passes false to GetGraphic.
            RegisterCommand(ProjectSettingsHandler.StartupScreen, new Dictionary<string, string>(), true);
        }

        private void SaveWindowState(GRuntimeView view)
        {
            try
            {
                // Removing any earlier entry first lets the Add below succeed, because
                // Dictionary.Add throws when the key is already present.
                if (viewStates.ContainsKey(view))
                    viewStates.Remove(view);

                // None is kept when the document is not a GDocument or its style matches none of
                // the cases.
                WindowStyle disableBorder = WindowStyle.None;

                if (view.Document is GDocument graphic)
                {
                    switch (graphic.WindowStyle)
                    {
                        case GraphicsDocProperty.GraphicWindowStyle.None:
                            disableBorder = WindowStyle.None;
                            break;
                        case GraphicsDocProperty.GraphicWindowStyle.ToolWindow:
                            disableBorder = WindowStyle.ToolWindow;
                            break;
                        case GraphicsDocProperty.GraphicWindowStyle.SingleBorderWindow:
                            disableBorder = WindowStyle.SingleBorderWindow;
                            break;
                        case GraphicsDocProperty.GraphicWindowStyle.ThreeDBorderWindow:
                            disableBorder = WindowStyle.ThreeDBorderWindow;
                            break;
                    }
                }

                // The stored keys are plain strings ("WindowStyle", "WindowState",
                // "SizeToContent"), so any code that reads these entries must use the same
                // spelling.
                var props = new Dictionary<string, object>() { { "WindowStyle", disableBorder } };

                // A view taller than the work area is saved as maximized; for example, a height of
                // 1100 against a work-area height of 1040 stores Maximized, and otherwise the
                // view's current state is stored.
                props.Add("WindowState", view.Height > SystemParameters.WorkArea.Height ? WindowState.Maximized : view.WindowState);
                props.Add("SizeToContent", view.SizeToContent);

                viewStates.Add(view, props);
            }
            catch (Exception ex)
            {
                // The error is logged and swallowed, so a failure after the Remove leaves the view
                // with no saved state.
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.GraphicsEngine, ex);
            }
        }

        public void RemoveGraphicsConfig(GRuntimeView view)
        {
            // The null check lets this run before Starting or after Dispose without error.
            if (viewStates != null && viewStates.ContainsKey(view))
                viewStates.Remove(view);
        }

        protected override void Reloading()
        {
            RuntimeLogger.Log(MessageSeverity.Critical, RuntimeSource.GraphicsEngine, string.Format(ConfigSuite.Internationalization.StringTable.ReloadingEngine, ConfigSuite.Internationalization.StringTable.Main_Graphics_Label));
            base.Reloading();
            RuntimeLogger.Log(MessageSeverity.Critical, RuntimeSource.GraphicsEngine, string.Format(ConfigSuite.Internationalization.StringTable.ReloadedEngine, ConfigSuite.Internationalization.StringTable.Main_Graphics_Label));
        }

        /// <summary>
        /// Dispose releases the manager first, then the pages, the saved views, the current view
        /// and the received events, and then clears the static handlers.
        /// </summary>
        public void Dispose()
        {
            if (graphicsManager != null)
            {
                graphicsManager.Dispose();
                graphicsManager = null;
            }

            if (pages != null)
            {
                foreach (GraphicTask item in pages)
                    item.Dispose();

                pages.Clear();
                pages = null;
            }

            if (viewStates != null)
            {
                // Clearing the inner dictionaries does not modify the outer one, so enumerating
                // its keys stays valid, and each saved view is disposed here.
                foreach (var view in viewStates.Keys)
                {
                    viewStates[view].Clear();
                    view.Dispose();
                }

                viewStates.Clear();
                viewStates = null;
            }

            if (actualView != null)
            {
                actualView.Dispose();
                actualView = null;
            }

            if (_receivedEvents != null)
            {
                _receivedEvents.Clear();
                _receivedEvents = null;
            }

            // Static state on GGroupScreen would otherwise outlive this engine.
            Graphics.Objects.GGroupScreen.DisposeStaticProperties();

            openGraphicHandler = null;
            actionRouter = null;
            cacheGraphicHandler = null;
            cacheFinishedHandler = null;
            openGraphicInScreenHandler = null;
            openGraphicInScreenTagHandler = null;
            openGraphicInScreenTagsHandler = null;
            closeGraphicInScreenHandler = null;

            // This must pass the same method as the constructor did for the registration to be
            // matched and removed.
            GraphicsHelper.UnregisterGetScreen(GetScreenWindow);
            // After this handler is detached, the static RestartEngine is also set to null, which
            // drops every subscriber and not only this engine's handler.
            RestartEngine -= RestartEngineHandler;

            Kernel.Engine.AbstractEngine.RestartEngine = null;
        }

        protected override void Stopping()
        {
            RuntimeLogger.Log(MessageSeverity.Critical, RuntimeSource.GraphicsEngine, string.Format(ConfigSuite.Internationalization.StringTable.StoppingGraphicsEngine, NetworkHelper.LocalMachineName, NetworkHelper.LocalIPAddress, RuntimeConfiguration.Program.RemotePort));
            base.Stopping();
            RuntimeLogger.Log(MessageSeverity.Critical, RuntimeSource.GraphicsEngine, string.Format(ConfigSuite.Internationalization.StringTable.StoppedGraphicsEngine, NetworkHelper.LocalMachineName, NetworkHelper.LocalIPAddress, RuntimeConfiguration.Program.RemotePort));
        }

        /// <summary>
        /// This is a fixed folder name reported to the base engine.
        /// </summary>
        protected override string WatchedDirectory
        {
            get { return "Graphics"; }
        }

        /// <summary>
        /// These static fields are shared by every GEngine and are reassigned only in Starting's
        /// one-time block.
        /// </summary>
        private static OpenGraphicDelegate openGraphicHandler;
        private static CloseGraphicAction actionRouter;
        private static CacheGraphicDelegate cacheGraphicHandler;
        private static CacheFinishedDelegate cacheFinishedHandler;
        private static OpenGraphicInScreenDelegate openGraphicInScreenHandler;
        private static OpenGraphicInScreenTagDelegate openGraphicInScreenTagHandler;
        private static OpenGraphicInScreenTagsDelegate openGraphicInScreenTagsHandler;
        private static CloseGroupScreenAction closeGraphicInScreenHandler;
        private static GraphicsManager graphicsManager;
        /// <summary>
        /// Views are used as keys by reference, so entries are found or removed only for the same
        /// view object.
        /// </summary>
        private static Dictionary<Graphics.GRuntimeView, Dictionary<string, object>> viewStates;

        public static bool m_bUpdateMTVDynamic;
        public static string m_sTagToUpdate;

        private List<GraphicTask> pages;
        public Graphics.GRuntimeView actualView = null;

        private bool isStarted;
        private static bool isInitialized;
        private static bool isPaused;
        private Thread dataThread;
        private bool isWatcherActive;

        internal static GEngine Instance;
    }
}
