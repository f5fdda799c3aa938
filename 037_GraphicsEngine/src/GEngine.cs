/*
 * Runs the runtime graphics on one engine thread, where static calls from elsewhere go through
 * static delegate fields that Starting binds to this instance. Whole-window open, close and cache
 * requests are added as RenderContext entries to a per-instance task list. ProcessTasks drains
 * that list first-in first-out into the GraphicsManager. Requests to open or close a graphic
 * inside a group screen run at once on the caller's thread and are not queued. In Threaded mode a
 * data thread wakes every RefreshRate milliseconds and marshals ProcessEvents and ProcessTasks
 * onto the engine thread's dispatcher. Starting must run before any static entry point does
 * anything, and Dispose sets the handlers, manager and task list back to null.
 */
using ConfigSuite.ProjectSettings;
using ConfigSuite.RuntimeConfiguration;

using Graphics.Helpers;
using Graphics.Objects;
using Graphics.Objects.Properties;

using WPFHelpers.Controls;

using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Logic;
using Kernel.Messages;
using Kernel.Security;

using Editors;
using Graphics;

using App.Graphics.GraphicChecks;
using App.Graphics.GraphicEvents;
using App.Graphics.GraphicNotices;
using App.Graphics.OpenEvents;
using App.Graphics.ScreenEvents;
using App.Graphics.ScreenTagEvents;
using App.Graphics.ScreenTags;
using App.Graphics.TagEvents;

using RenderState;

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

using IEvent = Kernel.Tag.IEvent;
using ConfigSuite.Internationalization;
using System.Threading;
using System.Threading.Tasks;
using WPFHelpers.Utils;

namespace GraphicsEngine
{
    /// <summary>
    /// The manager, handlers, configs and request flags are static, so whichever instance last ran
    /// Starting serves the static API. The task list, actualView and the initialized flag belong to
    /// each instance.
    /// </summary>
    public class GEngine : AbstractEngine, IGraphicsEngine
    {
        /// <summary>
        /// Gives the request flags known starting values before any instance exists: no pending
        /// multi-tag viewer update, an empty tag name, no idle logoff and no screen-tag refresh.
        /// </summary>
        static GEngine()
        {
            m_bUpdateMTVDynamic = false;
            m_sTagToUpdate = "";
            needLogoffIdleTime = false;
            sendUpdateMTV = false;
        }

        /// <summary>
        /// Registers GetScreen with GraphicsHelper so other code can resolve a window from a
        /// graphic name. Dispose unregisters the same method group.
        /// </summary>
        public GEngine() : base()
        {
            GraphicsHelper.RegisterGetScreen(this.GetScreen);
        }

        /// <summary>
        /// Relies on the static graphicsManager, which exists only after Starting has run. It
        /// passes false as the third argument, whereas the Cache task in ProcessTasks passes true.
        /// </summary>
        private System.Windows.Window GetScreen(string graphicName, Dictionary<string, string> tags)
        {
            return graphicsManager.GetGraphic(graphicName, tags, false);
        }

        /// <summary>
        /// Builds the engine state on the first call only. Later calls, such as those made by a
        /// restart, only write the two log lines.
        /// </summary>
        protected override void Starting()
        {
            RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.System, 
                    string.Format(StringTable.StartingGraphicsEngine, 
                        NetworkHelper.LocalMachineName,
                        NetworkHelper.LocalIPAddress,
                        Program.RemotePort));
            // The initialized flag is per instance, so a second GEngine would rebuild the static
            // manager, task list and handlers and point them at itself.
            if (!this.initialized)
            {
                graphicsManager = new GraphicsManager(this);
                tasks = new List<RenderContext>();
                openGraphicHandler = new OpenGraphicHandler(QueueOpenGraphic);
                closeGraphicHandler = new GraphicHandler(QueueCloseGraphic);
                cacheGraphicHandler = new GraphicCallback(QueueCacheGraphic);
                cacheFinishedHandler = new GraphicPredicate(IsCacheFinished);
                openInScreenHandler = new ScreenTagHandler(OpenInScreenWithDefaultTag);
                openInScreenWithTagHandler = new ScreenGraphicTagHandler(OpenInScreenWithTag);
                openInScreenWithTagsHandler = new GraphicTagsHandler(OpenInScreen);
                closeInScreenHandler = new ScreenHandler(CloseInScreen);
                graphicsConfigs = new Dictionary<Graphics.GRuntimeView, Dictionary<string, object>>();
                // Posted to the dispatcher of the thread running Starting, so it runs only once
                // that dispatcher pumps. In Threaded mode that happens after ThreadFunc reaches
                // Dispatcher.Run.
                Dispatcher.CurrentDispatcher.BeginInvoke((Action)(() =>
                {
                    if (ProjectSettingsHandler.IsUnitTest)
                    {
                        return;
                    }
                    // The first loaded view gets its config stored here because
                    // UpdateTaskbarAccess acts only on a LoadedViews[0] that already has an entry
                    // in graphicsConfigs.
                    if (graphicsManager.LoadedViews.Count > 0)
                    {
                        StoreGraphicsConfig(graphicsManager.LoadedViews.First());
                    }
                    UpdateTaskbarAccess(SecurityHandler.CanAccessTaskbar);
                }));
                this.initialized = true;
            }
            RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.System, 
                    string.Format(StringTable.StartedGraphicsEngine, 
                        NetworkHelper.LocalMachineName,
                        NetworkHelper.LocalIPAddress,
                        Program.RemotePort));
        }

        /// <summary>
        /// Open the initial runtime screen
        /// </summary>
        public void OpenInitialScreen()
        {
            // Only queues the request. The startup screen actually opens on the next ProcessTasks,
            // with no tags and the system-tray flag set to true.
            QueueOpenGraphic(graphicName: ProjectSettingsHandler.StartupScreen, tags: new Dictionary<string, string>(), isOpenedSystemTray: true);
        }

        /// <summary>
        /// Records the window style, window state and SizeToContent of a view, keyed by the view.
        /// If an entry already exists, it is removed and the method calls itself once to rebuild
        /// it; the second call ends because the key is gone. A view whose document is not a
        /// GDocument gets no entry. Any exception is logged and swallowed.
        /// </summary>
        private void StoreGraphicsConfig(GRuntimeView view)
        {
            try
            {
                if (graphicsConfigs.ContainsKey(view) == false)
                {
                    var document = (object)view.Document as GDocument;
                    if (document != null)
                    {
                        var graphicStyle = document.WindowStyle;
                        WindowStyle windowStyle;
                        // Maps the document's own style enum to the WPF WindowStyle. Any value
                        // without a case falls back to None, the same as an explicit None.
                        switch (graphicStyle)
                        {
                            case GraphicsDocProperty.GraphicWindowStyle.ToolWindow:
                                windowStyle = WindowStyle.ToolWindow;
                                break;
                            case GraphicsDocProperty.GraphicWindowStyle.SingleBorderWindow:
                                windowStyle = WindowStyle.SingleBorderWindow;
                                break;
                            case GraphicsDocProperty.GraphicWindowStyle.ThreeDBorderWindow:
                                windowStyle = WindowStyle.ThreeDBorderWindow;
                                break;
                            case GraphicsDocProperty.GraphicWindowStyle.None:
                                windowStyle = WindowStyle.None;
                                break;
                            default:
                                windowStyle = WindowStyle.None;
                                break;
                        }
                        // A view taller than the work area is recorded as Maximized whatever its
                        // own state is. For example, a height of 1200 against a work area of 1040
                        // gives Maximized, while 900 keeps view.WindowState.
                        var config = new Dictionary<string, object>
                        {
                            { "WindowStyle",  windowStyle},
                            { "WindowState", view.Height > SystemParameters.WorkArea.Height ? WindowState.Maximized : view.WindowState  },
                            { "SizeToContent", view.SizeToContent }
                        };
                        graphicsConfigs.Add(view, config);
                    }
                }
                else
                {
                    // Removing the entry first lets the recursive call take the add branch and
                    // rebuild it from the view's current values.
                    graphicsConfigs.Remove(view);
                    StoreGraphicsConfig(view);
                }
            }
            catch (Exception exception)
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.System, exception);
            }
        }

        /// <summary>
        /// Safe to call before Starting or after Dispose, when the dictionary is null, and for a
        /// view that has no entry.
        /// </summary>
        public void RemoveGraphicsConfig(Graphics.GRuntimeView view)
        {
            if (graphicsConfigs != null)
            {
                if (graphicsConfigs.ContainsKey(view))
                {
                    graphicsConfigs.Remove(view);
                }
            }
        }

        protected override void Reloading()
        {
            RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.System, string.Format(StringTable.ReloadingEngine,
                StringTable.Main_Graphics_Label));
            // The base reload is wrapped with the engine's own log messages, using the graphics
            // label as the engine name.
            base.Reloading();
            RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.System, string.Format(StringTable.ReloadedEngine,
                StringTable.Main_Graphics_Label));
        }

        /// <summary>
        /// Tears down in a set order. The open handler is cleared first so openGraphic turns into a
        /// no-op at once. Then come the restart hook, the manager, the stored configs with their
        /// views, the received events, pending tasks, the current view and the group-screen
        /// statics.
        /// </summary>
        public void Dispose()
        {
            openGraphicHandler = null;
            GraphicsHelper.UnregisterGetScreen(this.GetScreen);
            if (AbstractEngine.RestartEngine != null)
            {
                // After removing this handler the shared delegate is set to null, which also drops
                // every other subscriber.
                AbstractEngine.RestartEngine -= new RestartEngineDelegate(this.RestartEngineHandler);
                AbstractEngine.RestartEngine = null;
            }
            if (graphicsManager != null)
            {
                graphicsManager.Dispose();
            }
            if (graphicsConfigs != null)
            {
                // The enumerator only reads the dictionary; it is cleared after the loop, so no
                // entry is removed while the keys are being walked. Each view's config is emptied
                // and the view disposed.
                using (var keys = graphicsConfigs.Keys.GetEnumerator())
                {
                    while (keys.MoveNext())
                    {
                        var view = keys.Current;
                        graphicsConfigs[view].Clear();
                        view.Dispose();
                    }
                }
                graphicsConfigs.Clear();
                graphicsConfigs = null;
            }
            if (this._receivedEvents != null)
            {
                this._receivedEvents.Clear();
                this._receivedEvents = null;
            }
            // Pending open, close and cache requests are reset and dropped, not carried out.
            if (this.tasks != null)
            {
                foreach (RenderContext task in this.tasks)
                {
                    task.Reset();
                }
                this.tasks.Clear();
            }
            // The manager and handlers are static, so after this the static entry points return
            // early or do nothing. The exception is cacheFinished and cacheGraphic, which invoke
            // their handler without a null check and so must only be used between Starting and
            // Dispose.
            graphicsManager = null;
            openInScreenHandler = null;
            cacheFinishedHandler = null;
            cacheGraphicHandler = null;
            closeGraphicHandler = null;
            this.tasks = null;
            if (this.actualView != null)
            {
                this.actualView.Dispose();
            }
            this.actualView = null;
            closeInScreenHandler = null;
            openInScreenWithTagHandler = null;
            openInScreenWithTagsHandler = null;
            GGroupScreen.DisposeStaticProperties();
        }

        protected override void Stopping()
        {
            RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.System, 
                    string.Format(StringTable.StoppingGraphicsEngine, 
                        NetworkHelper.LocalMachineName,
                        NetworkHelper.LocalIPAddress,
                        Program.RemotePort));
            // The base stop is wrapped with log lines that name the local machine, its IP address
            // and the remote port.
            base.Stopping();
            RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.System, 
                    string.Format(StringTable.StoppedGraphicsEngine, 
                        NetworkHelper.LocalMachineName,
                        NetworkHelper.LocalIPAddress,
                        Program.RemotePort));
        }

        protected override string WatchedDirectory
        {
            get { return "Graphics"; }
        }

        /// <summary>
        /// Events whose Info or Handler belongs to a cached document, and events from a cached
        /// trend pen, are dropped before the base class sees them, so hidden pre-built screens do
        /// not react. Otherwise the base processes the event. After that, a property container in
        /// Info gets the event id through its own Handler.
        /// </summary>
        public override void OnEvent(IEvent ev)
        {
            if (IsCachedObject(ev.Info as AbstractGObject))
            {
                return;
            }
            if (IsCachedObject(ev.Handler as AbstractGObject))
            {
                return;
            }
            var pen = ev.Handler as Graphics.Objects.Trend.Pena;
            if (pen != null && pen.IsCached)
            {
                return;
            }
            base.OnEvent(ev);
            var container = ev.Info as AbstractPropertyContainer;
            if (container != null)
            {
                container.Handler(ev.Id);
            }
        }

        /// <summary>
        /// Returns true only for an object whose parent document has caching enabled or is shown in
        /// a GTabRuntimeView, and whose window counts as cached. A null object or a missing parent
        /// document gives false.
        /// </summary>
        private bool IsCachedObject(AbstractGObject graphicObject)
        {
            if (graphicObject is null) { return false; }

            var document = graphicObject.ParentDocument;
            if (document == null)
            {
                return false;
            }
            // For example, a document with caching disabled, shown in a plain GRuntimeView, gives
            // false without further checks.
            if (document.Cache.IsEnable.Value || document.Window is GTabRuntimeView)
            {
                // A document that has no window yet is looked up by name in CacheWindowsHelper,
                // where the Cache task in ProcessTasks registers pre-built windows.
                if (document.Window == null)
                {
                    return CacheWindowsHelper.IsWindowCached(((AbstractDocument)document).Name);
                }
                return document.Window.IsCached;
            }
            return false;
        }

        /// <summary>
        /// Queue the opening of a graphic
        /// </summary>
        private void QueueOpenGraphic(string graphicName, Dictionary<string, string> tags, bool isOpenedSystemTray)
        {
            if (this.tasks == null)
            {
                return;
            }

            List<RenderContext> queue = this.tasks;
            RenderContext task;
            // RenderContext is a value type here. The local starts from default, its fields are
            // set one by one, and a copy is added to the list. The system-tray flag is stored in
            // IsActive.
            task = default(RenderContext);
            task.Owner = RenderData.ShaderParams.Open;
            task.Label = graphicName;
            task.Options = tags;
            task.IsActive = isOpenedSystemTray;
            // The parent view is captured when the request is queued, not when ProcessTasks
            // handles it.
            task.view = this.actualView;
            queue.Add(task);
        }

        /// <summary>
        /// Wraps the single tag under the "_default_" key, the same key openGraphic uses for its
        /// single-tag overload.
        /// </summary>
        private void OpenInScreenWithDefaultTag(Graphics.Objects.GGroupScreen groupScreen, string graphicName, string tag)
        {
            Dictionary<string, string> tags;
            tags = new Dictionary<string, string>();
            tags.Add("_default_", tag);
            OpenInScreen(groupScreen, graphicName, tags);
        }

        /// <summary>
        /// Wraps the single tag under the caller's screen-tag name instead of "_default_".
        /// </summary>
        private void OpenInScreenWithTag(Graphics.Objects.GGroupScreen groupScreen, string graphicName, string screenTag, string tag)
        {
            Dictionary<string, string> tags;
            tags = new Dictionary<string, string>();
            tags.Add(screenTag, tag);
            OpenInScreen(groupScreen, graphicName, tags);
        }

        /// <summary>
        /// Shows a graphic inside a group screen and runs at once on the calling thread. It first
        /// tries to reuse a cached window. Otherwise it builds the document through DisplayView,
        /// checks that it matches the requested name, subscribes it and its objects, opens nested
        /// initial screens and tabs, and applies the tags. A screen that is pre-caching goes
        /// through the same build but skips the tags and the open actions.
        /// </summary>
        private void OpenInScreen(Graphics.Objects.GGroupScreen groupScreen, string graphicName, Dictionary<string, string> tags)
        {
            if (this.actualView != null)
            {
                // Keeps actualView.lOpenedScreens free of duplicates, in order of last opening: a
                // screen opened again is moved to the end.
                if (this.actualView.lOpenedScreens == null)
                {
                    this.actualView.lOpenedScreens = new List<Graphics.Objects.GGroupScreen>();
                }
                else if (this.actualView.lOpenedScreens.Contains(groupScreen))
                {
                    this.actualView.lOpenedScreens.Remove(groupScreen);
                }
                this.actualView.lOpenedScreens.Add(groupScreen);
            }
            Paths.ResetCache();
            var screen = groupScreen;
            if (screen != null && !screen.Disposed)
            {
                GDocument document;
                // A screen that is pre-caching skips the reuse attempt and only logs, then falls
                // through to the full build below.
                if (screen.IsCaching)
                {
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.Graphics, 
                        string.Format(StringTable.PreCaching_Screen_Starting, screen.Name.Text, graphicName));
                }
                else if (screen.Cache.IsEnable.Value)
                {
                    // Reuse needs a cached ScrollViewer holding a GTabRuntimeView with a
                    // GDocument. If any of these casts fails, the code falls through and builds
                    // the graphic anew.
                    var cachedWindow = screen.GetCachedWindow(graphicName);
                    var scrollViewer = cachedWindow as ScrollViewer;
                    if (scrollViewer != null)
                    {
                        var runtimeView = scrollViewer.Content as GTabRuntimeView;
                        if (runtimeView != null)
                        {
                            var cachedDocument = (object)runtimeView.Document as GDocument;
                            if (cachedDocument != null)
                            {
                                // The view is marked as not cached before anything else, so
                                // IsCachedObject stops filtering its events while the steps below
                                // raise them.
                                runtimeView.IsCached = false;
                                groupScreen.DisplayView(cachedDocument.FullNameDocument, cachedWindow);
                                cachedDocument.SetInitialScreenTags(tags);
                                cachedDocument.InitializeCacheFunctions();
                                // Tabs that cache themselves keep their state. Only tabs with
                                // caching disabled have their selected item initialized again.
                                var uncachedTabs = cachedDocument.Items.Where(item => item is GTab && !((GTab)item).Cache.IsEnable.Value);
                                if (uncachedTabs != null)
                                {
                                    foreach (GTab tab in uncachedTabs)
                                    {
                                        GraphicsManager.InitTabItem(tab.m_oTab, tab.m_oTab.SelectedItem as TabItem, true, false);
                                    }
                                }
                                // The open action is queued and then every pending action runs
                                // straight away, including any that nested opens left queued.
                                GEngineHelper.AddOnOpenActionToExecute(cachedDocument.FullName, () => cachedDocument.OnOpenGraphic());
                                GEngineHelper.ExecutePendingActions();
                                // Only an item whose exact type is GViewElement qualifies, not a
                                // subclass. Its while logic is reset and its timer restarted
                                // because a cached view keeps its old state.
                                var viewElement = cachedDocument.Items.FirstOrDefault(item => item.GetType().Equals(typeof(GViewElement))) as GViewElement;
                                if (viewElement != null)
                                {
                                    viewElement.InitOnWhile();
                                    viewElement.StartTimer();
                                }
                                cachedDocument.ExecuteTemplatesAllOnTagChanged();
                                return;
                            }
                        }
                    }
                }
                // DisplayView takes the name by ref, so graphicName may hold a different value
                // after this call. The checks below use that value.
                document = groupScreen.DisplayView(ref graphicName, this);
                if (document != null)
                {
                    if (groupScreen.Cache.IsEnable.Value)
                    {
                        // Caches the content only when the returned document matches the requested
                        // name, using the same test as the not-found check below, so a not-found
                        // page is never cached.
                        if (groupScreen.ContentControl != null && (document.Name == graphicName || document.FullName.EndsWith(graphicName.Replace("\\", "/"))))
                        {
                            screen.AddCachedWindow(graphicName, groupScreen.ContentControl.Content);
                        }
                    }
                    // A name matches either exactly or as the end of FullName once backslashes
                    // become slashes. For example, "Area\Pump" matches a FullName ending in
                    // "Area/Pump". If neither holds, a centred not-found text replaces the content
                    // and the method returns.
                    if (document.Name != graphicName && !document.FullName.EndsWith(graphicName.Replace("\\", "/")))
                    {
                        Graphics.Objects.GContentControl contentControl = groupScreen.ContentControl;
                        TextBlock notFoundText = new TextBlock
                        {
                            Text = string.Format(StringTable.GTab_NotFoundTab, graphicName)
                        };
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.System, string.Format(StringTable.GTab_NotFoundTab, graphicName));
                        contentControl.Content = notFoundText;
                        contentControl.SetValue(Control.VerticalContentAlignmentProperty, VerticalAlignment.Center);
                        contentControl.SetValue(Control.HorizontalContentAlignmentProperty, HorizontalAlignment.Center);
                        ((GTabRuntimeView)(object)document.Window).IsAdornerVisible = false;
                        return;
                    }
                    else
                    {
                        // The document's IsCaching is set only around the subscription calls, so
                        // it is already false again when the nested screens and tabs are opened.
                        if (screen.IsCaching)
                        {
                            document.IsCaching = true;
                        }
                        document.Subscribe(this, true);
                        List<IGraphicObject> groupScreens;
                        foreach (IGraphicObject viewer in document.Items.Where(item => item is MultiTagViewer).ToList())
                        {
                            // Every multi-tag viewer on the document gets the dynamic-update
                            // callback. The items are copied with ToList before the loop.
                            HookUpdateMTVDynamic(viewer as MultiTagViewer);
                        }
                        document.SubscribeObjects(this, true);
                        document.QueueDelayedViewerOpenSubscriptions();
                        if (screen.IsCaching)
                        {
                            document.IsCaching = false;
                        }
                        {
                            // Group screens are gathered from the document's items and from the
                            // direct children of user objects. An initial-screen index of 0 is
                            // skipped; any other index opens that option's graphic inside the
                            // nested screen.
                            groupScreens = document.Items.Where(item => item is GGroupScreen).ToList();
                            foreach (GUserObject userObject in document.Items.Where(item => item is GUserObject))
                            {
                                var children = userObject.Children.Where(item => item is GGroupScreen).ToList();
                                groupScreens.AddRange(children);
                            }
                            foreach (GGroupScreen innerScreen in groupScreens)
                            {
                                if (innerScreen.InitialScreenList.SelectedIndex != 0)
                                {
                                    OpenGroupInitialScreen(innerScreen, innerScreen.InitialScreenList.Options[innerScreen.InitialScreenList.SelectedIndex]);
                                }
                            }
                            // GetTabs also finds tabs nested in groupings and user objects at any
                            // depth.
                            foreach (GTab tab in GetTabs(document.Items))
                            {
                                GraphicsManager.UpdateGTabItems(tab, this, true, "", false);
                            }
                            if (screen.IsCaching)
                            {
                                RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.Graphics, string.Format(StringTable.PreCaching_Screen_Ending, screen.Name.Text, graphicName));
                            }
                            else
                            {
                                // Tags and open actions are applied only for a real open. A
                                // pre-cached document keeps them until the reuse path above runs.
                                document.SetInitialScreenTags(tags);
                                GEngineHelper.AddOnOpenActionToExecute(document.FullName, () => document.OnOpenGraphic());
                                GEngineHelper.ExecutePendingActions();
                            }
                        }
                        // The flag is read now, so the posted work uses the caching state at open
                        // time even if the screen's flag changes before it runs.
                        bool isNotCaching = !screen.IsCaching;
                        // The work is posted at Send priority to the window's own dispatcher when
                        // it has one, or else to the current thread's dispatcher. The adorner is
                        // hidden, and templates run only after rendering work already queued
                        // there.
                        if (document.Window is DispatcherObject)
                        {
                            (document.Window as DispatcherObject).Dispatcher.BeginInvoke((Action)(() =>
                            {
                                if (document.Window is IRuntimeView)
                                {
                                    (document.Window as IRuntimeView).IsAdornerVisible = false;
                                }
                                if (isNotCaching)
                                {
                                    document.ExecuteTemplatesAllOnTagChanged();
                                }
                            }), DispatcherPriority.Send);
                        }
                        else
                        {
                            Dispatcher.CurrentDispatcher.BeginInvoke((Action)(() =>
                            {
                                if (document.Window is IRuntimeView)
                                {
                                    (document.Window as IRuntimeView).IsAdornerVisible = false;
                                }
                                if (isNotCaching)
                                {
                                    document.ExecuteTemplatesAllOnTagChanged();
                                }
                            }), DispatcherPriority.Send);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Remove the group screens of a document from the opened screens
        /// </summary>
        /// <param name="doc">Graphic Document</param>
        public void CleanOpenedScreens(GDocument doc)
        {
            // Only the document's own Items are scanned. The recursion follows the runtime view
            // shown in each group screen. When the document has group screens, this requires
            // actualView to be set.
            if (doc != null)
            {
                // A snapshot of the items is taken so the document's collection can change without
                // breaking the loop.
                foreach (var oItem in doc.Items.ToList())
                {
                    if (oItem is GGroupScreen)
                    {
                        if (this.actualView.lOpenedScreens != null && this.actualView.lOpenedScreens.Contains(oItem as GGroupScreen))
                        {
                            this.actualView.lOpenedScreens.Remove(oItem as GGroupScreen);
                        }

                        if (((GGroupScreen)oItem).ContentControl != null &&
                            ((GGroupScreen)oItem).ContentControl.Content is ScrollViewer)
                        {
                            var gRuntime = ((ScrollViewer)((GGroupScreen)oItem).ContentControl.Content).Content as GTabRuntimeView;
                            if (gRuntime != null)
                            {
                                this.CleanOpenedScreens(gRuntime.Document as GDocument);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A lighter form of the build path in OpenInScreen for nested initial screens. It does no
        /// cache reuse, no name check, no tags and no tracking in lOpenedScreens. DisplayView must
        /// return a document here. The open action is only queued; the ExecutePendingActions call
        /// in the caller runs it.
        /// </summary>
        private void OpenGroupInitialScreen(Graphics.Objects.GGroupScreen groupScreen, string graphicName)
        {
            GDocument document;
            document = groupScreen.DisplayView(ref graphicName, this);
            document.Subscribe(this, true);
            GEngineHelper.AddOnOpenActionToExecute(document.FullName, () => document.OnOpenGraphic());
            document.SubscribeObjects(this, true);
            document.QueueDelayedViewerOpenSubscriptions();
            List<IGraphicObject> groupScreens = document.Items.Where(item => item is GGroupScreen).ToList();
            foreach (GUserObject userObject in document.Items.Where(item => item is GUserObject))
            {
                List<IGraphicObject> children = userObject.Children.Where(item => item is GGroupScreen).ToList();
                groupScreens.AddRange(children);
            }
            // Recurses for each nested screen with a non-zero initial-screen index, so chains of
            // nested group screens open depth first.
            foreach (Graphics.Objects.GGroupScreen innerScreen in groupScreens)
            {
                if (innerScreen.InitialScreenList.SelectedIndex != 0)
                {
                    OpenGroupInitialScreen(innerScreen, innerScreen.InitialScreenList.Options[innerScreen.InitialScreenList.SelectedIndex]);
                }
            }
            foreach (Graphics.Objects.GTab tab in GetTabs(document.Items))
            {
                GraphicsManager.UpdateGTabItems(tab, this, true, "", false);
            }
            // The adorner is hidden at once here, whereas OpenInScreen posts this step to a
            // dispatcher.
            if (document.Window is IRuntimeView)
            {
                ((IRuntimeView)document.Window).IsAdornerVisible = false;
            }
        }

        /// <summary>
        /// A cache request counts as finished when no Cache task with that exact, case-sensitive
        /// name is still queued. Because RenderContext is a value type, FirstOrDefault returns a
        /// default whose Label is null when there is no match. After Dispose, the null list gives
        /// false.
        /// </summary>
        private bool IsCacheFinished(string graphicName)
        {
            if (this.tasks == null)
            {
                return false;
            }

            // For example, after QueueCacheGraphic("Main") this finds the entry and returns false
            // until ProcessTasks removes it.
            RenderContext task = this.tasks.FirstOrDefault(item => item.Owner == RenderData.ShaderParams.Cache && item.Label == graphicName);
            return task.Label == null;
        }

        private void QueueCacheGraphic(string graphicName)
        {
            // Options stays null, so the Cache branch of ProcessTasks passes null tags to
            // GetGraphic, as InitialScreen also does.
            this.tasks.Add(new RenderContext()
            {
                Owner = RenderData.ShaderParams.Cache,
                Label = graphicName
            });
        }

        private void QueueCloseGraphic(string graphicName)
        {
            // Only the name is queued. ProcessTasks matches it against loaded views without regard
            // to case when removing stored configs.
            this.tasks.Add(new RenderContext()
            {
                Owner = RenderData.ShaderParams.Close,
                Label = graphicName
            });
        }

        /// <summary>
        /// Empties a group screen and runs at once on the calling thread. With caching enabled the
        /// document is kept for reuse by OpenInScreen, and only its objects are reset. Otherwise
        /// its tabs are disposed, its subscriptions removed and the document disposed.
        /// </summary>
        private void CloseInScreen(Graphics.Objects.GGroupScreen groupScreen)
        {
            Graphics.Objects.GGroupScreen screen;
            screen = groupScreen;
            if (screen != null)
            {
                // A cached view holding a GViewElement has every item reset to its initial values,
                // so that a later reuse starts from a clean state. Focus is first moved to the
                // scroll viewer.
                if (screen.Cache.IsEnable.Value && groupScreen.ContentControl != null)
                {
                    var scrollViewer = groupScreen.ContentControl.Content as ScrollViewer;
                    if (scrollViewer != null)
                    {
                        var runtimeView = scrollViewer.Content as GTabRuntimeView;
                        if (runtimeView != null)
                        {
                            var cachedDocument = (object)runtimeView.Document as GDocument;
                            if (cachedDocument != null && cachedDocument.Items.FirstOrDefault(item => item is Graphics.GViewElement) is Graphics.GViewElement)
                            {
                                scrollViewer.Focus();
                                foreach (IGraphicObject item in cachedDocument.Items)
                                {
                                    item.SetObjectInitValues();
                                }
                            }
                        }
                    }
                }
                string graphicName;
                graphicName = "";
                // DisplayView is called with an empty name. The document it returns is the one
                // torn down below.
                Graphics.GDocument document = screen.DisplayView(ref graphicName, this);
                if (screen.Cache.IsEnable.Value)
                {
                    return;
                }
                if (document != null)
                {
                    // Tabs are disposed from the document's direct items and from the direct
                    // children of user objects before the document itself goes.
                    foreach (GTab tab in document.Items.Where(item => item is GTab))
                    {
                        graphicsManager.DisposeGTab(tab);
                    }
                    foreach (GUserObject userObject in document.Items.Where(item => item is GUserObject))
                    {
                        foreach (GTab tab in userObject.Children.Where(item => item is GTab))
                        {
                            graphicsManager.DisposeGTab(tab);
                        }
                    }
                    // Object subscriptions are removed before the document's own subscription, and
                    // both before Dispose.
                    document.SubscribeObjects(this, false);
                    document.Subscribe(this, false);
                    document.Dispose();
                }
            }
        }

        #region Thread Methods

        /// <summary>
        /// Invokes the handler without a null check, so it must only be used between Starting and
        /// Dispose.
        /// </summary>
        public static bool cacheFinished(string sGraphic)
        {
            return cacheFinishedHandler.Invoke(sGraphic);
        }

        public static void cacheGraphic(string sGraphic)
        {
            cacheGraphicHandler.Invoke(sGraphic);
        }

        /// <summary>
        /// Open a graph
        /// </summary>
        public static void openGraphic(string sGraphic, bool isOpenedSystemTray = false)
        {
            // Opens with an empty tag set.
            openGraphic(sGraphic, new Dictionary<string, string>(), isOpenedSystemTray);
        }

        /// <summary>
        /// Open a graph
        /// </summary>
        public static void openGraphic(string sGraphic, string tag, bool isOpenedSystemTray = false)
        {
            var tags = new Dictionary<string, string>();
            // A single tag is passed under the "_default_" key.
            tags.Add("_default_", tag);
            openGraphic(sGraphic, tags, isOpenedSystemTray);
        }

        /// <summary>
        /// Open a graph
        /// </summary>
        public static void openGraphic(string sGraphic, Dictionary<string, string> tags, bool isOpenedSystemTray = false)
        {
            // A null or empty name, or a call made before Starting or after Dispose, does nothing.
            // Otherwise the open is only queued.
            if (!string.IsNullOrEmpty(sGraphic) && openGraphicHandler != null)
            {
                openGraphicHandler.Invoke(sGraphic, tags, isOpenedSystemTray);
            }
        }

        /// <summary>
        /// Open a graph
        /// </summary>
        public static void openGraphicInScreen(Graphics.Objects.GGroupScreen groupscreen, String sGraphic)
        {
            // An empty string becomes the "_default_" tag value. Unlike openGraphic and
            // closeGraphic, the in-screen variants run immediately on the caller's thread.
            openGraphicInScreen(groupscreen, sGraphic, "");
        }

        /// <summary>
        /// Open a graph in a GroupScreen by INDEX
        /// </summary>
        public static void openGraphicInScreen(Graphics.Objects.GGroupScreen groupscreen, String sGraphic, String sTag)
        {
            // Each guard returns quietly: an empty name, a null screen or an engine that has not
            // started is ignored without logging.
            if (string.IsNullOrEmpty(sGraphic))
            {
                return;
            }
            if (groupscreen == null)
            {
                return;
            }
            if (openInScreenHandler == null)
            {
                return;
            }
            openInScreenHandler.Invoke(groupscreen, sGraphic, sTag);
        }

        /// <summary>
        /// Open a graph in a GroupScreen by INDEX and with Init Tag
        /// </summary>
        public static void openGraphicInScreen(Graphics.Objects.GGroupScreen groupscreen, String sGraphic, String sScreenTag, string sTag)
        {
            // The same guards as the overload above, combined into one condition. The tag is
            // stored under sScreenTag.
            if (!string.IsNullOrEmpty(sGraphic) && groupscreen != null && openInScreenWithTagHandler != null)
            {
                openInScreenWithTagHandler.Invoke(groupscreen, sGraphic, sScreenTag, sTag);
            }
        }

        /// <summary>
        /// Open a graph in a GroupScreen by INDEX and with Tags
        /// </summary>
        public static void openGraphicInScreen(Graphics.Objects.GGroupScreen groupscreen, String sGraphic, Dictionary<string, string> tags)
        {
            // The caller's dictionary is passed on as is and later goes to SetInitialScreenTags.
            if (!string.IsNullOrEmpty(sGraphic) && groupscreen != null && openInScreenWithTagsHandler != null)
            {
                openInScreenWithTagsHandler.Invoke(groupscreen, sGraphic, tags);
            }
        }

        /// <summary>
        /// Open a graph in a GroupScreen by INDEX
        /// </summary>
        public void OpenGraphicInScreen(Object oGroupScreen, String sGraphic)
        {
            // An argument that is not a GGroupScreen is ignored silently.
            Graphics.Objects.GGroupScreen groupscreen;
            groupscreen = oGroupScreen as Graphics.Objects.GGroupScreen;
            if (groupscreen != null)
            {
                openGraphicInScreen(groupscreen, sGraphic);
            }
        }

        /// <summary>
        /// Close the open graph by GroupScreen index
        /// </summary>
        public void CloseGraphicInScreen(Object oGroupScreen)
        {
            // An argument that is not a GGroupScreen is ignored silently. A valid one is emptied
            // at once through closeGraphicInScreen.
            Graphics.Objects.GGroupScreen groupscreen;
            groupscreen = oGroupScreen as Graphics.Objects.GGroupScreen;
            if (groupscreen != null)
            {
                closeGraphicInScreen(groupscreen);
            }
        }

        /// <summary>
        /// Call that activates the logoff due to graphics inactivity
        /// </summary>
        public static void NeedLogoffIdleTime()
        {
            // Only sets a flag. The logoff itself happens on the engine thread at the next
            // ProcessTasks.
            needLogoffIdleTime = true;
        }

        private void LogoffIdleUser()
        {
            // After logging off, the edit, read-only and taskbar states are refreshed so every
            // loaded view reflects the new user's rights.
            SecurityHandler.logoff(StringTable.Audit_Logout_InativeTime, false);
            UpdateEditDoActionComponents();
            UpdateReadOnlyObjects();
            UpdateTaskbarAccess(SecurityHandler.CanAccessTaskbar);
        }

        public void UpdateScreenTagReferences()
        {
            foreach (var view in graphicsManager.LoadedViews)
            {
                view.UpdateScreenTagReference();
            }
        }

        /// <summary>
        /// Runs on the engine thread each cycle, called from ProcessEventsAndTasks. It handles
        /// pause state, idle logoff, the queued tasks, and any pending multi-tag viewer or
        /// screen-tag refresh, in that order.
        /// </summary>
        public override void ProcessTasks()
        {
            base.ProcessTasks();
            // Returns early when the pause state is anything other than Paused and this engine's
            // name is in the paused list.
            if (AbstractEngine.s_ePause != EnginePauseState.Paused && AbstractEngine.s_pausedEngines.Contains(this.EngineName))
            {
                return;
            }
            if (needLogoffIdleTime)
            {
                needLogoffIdleTime = false;
                this.LogoffIdleUser();
            }
            // The count is taken once and index 0 is always read and then removed, so tasks run
            // first in, first out. Tasks added during this loop wait for the next cycle. For
            // example, with three queued and one added while the first runs, three are handled
            // now.
            for (int index = 0, count = tasks.Count; index < count; index++)
            {
                var task = tasks[0];
                switch (task.Owner)
                {
                    case RenderData.ShaderParams.Open:
                        Paths.ResetCache();
                        // The open uses the options, system-tray flag and parent view captured at
                        // queue time. Afterwards the config of the last entry in LoadedViews is
                        // stored.
                        graphicsManager.OpenGraphic(task.Label, task.Options, task.IsActive, task.view);
                        if (graphicsManager.LoadedViews != null && graphicsManager.LoadedViews.Count > 0)
                        {
                            StoreGraphicsConfig(graphicsManager.LoadedViews.Last());
                        }
                        break;
                    case RenderData.ShaderParams.Close:
                        {
                            for (int viewIndex = 0; viewIndex < graphicsManager.LoadedViews.Count; viewIndex++)
                            {
                                // Only the first view whose document name matches, ignoring case,
                                // loses its stored config. The close itself goes to the manager by
                                // label.
                                if (graphicsManager.LoadedViews[viewIndex].Document.Name.ToUpper() == task.Label.ToUpper()
                                    && graphicsConfigs.ContainsKey(graphicsManager.LoadedViews[viewIndex]))
                                {
                                    graphicsConfigs.Remove(graphicsManager.LoadedViews[viewIndex]);
                                    break;
                                }
                            }
                            graphicsManager.CloseGraphic(task.Label);
                            break;
                        }
                    case RenderData.ShaderParams.Cache:
                        {
                            RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.Graphics, string.Format(StringTable.PreCaching_Starting, task.Label));
                            // The third argument is true here, unlike GetScreen. A window that was
                            // returned is registered under the label, which is where
                            // IsCachedObject later looks it up.
                            var window = graphicsManager.GetGraphic(task.Label, task.Options, true);
                            if (window != null)
                            {
                                Graphics.Helpers.CacheWindowsHelper.AddCachedWindow(task.Label, window);
                            }
                            RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.Graphics, string.Format(StringTable.PreCaching_Ending, task.Label));
                            break;
                        }
                }
                tasks.RemoveAt(0);
            }
            // A pending tag path is cut to its last segment before the update. For example,
            // "Area/Line1/Temp" becomes "Temp". Both request fields are then cleared.
            if (m_bUpdateMTVDynamic && string.IsNullOrEmpty(m_sTagToUpdate) == false)
            {
                string tagName = m_sTagToUpdate;
                if (tagName.Contains("/"))
                {
                    string[] parts = tagName.Split('/', StringSplitOptions.None);
                    tagName = parts[parts.Length - 1];
                }
                UpdateMTVDynamic(tagName);
                m_bUpdateMTVDynamic = false;
                m_sTagToUpdate = "";
            }
            if (sendUpdateMTV)
            {
                // Screen-tag references of every loaded view are refreshed before the flag is
                // cleared and the dynamic update is run.
                UpdateScreenTagReferences();
                sendUpdateMTV = false;
                UpdateMTVDynamic(true);
            }
        }

        public static void SendUpdateMTV()
        {
            // Only sets a flag. The next ProcessTasks on the engine thread carries out the
            // refresh.
            sendUpdateMTV = true;
        }
        
        /// <summary>
        /// Close the actual open graphic
        /// </summary>
        public static void closeGraphic()
        {
            if (graphicsManager == null)
            {
                return;
            }
            if (Kernel.Logic.LogicalUnit.CurrentExecutingUnit != null)
            {
                GViewElement viewElement = Kernel.Logic.LogicalUnit.CurrentExecutingUnit.Event.Info as GViewElement;
                if (viewElement != null)
                {
                    graphicsManager.CloseRuntimeView(viewElement);
                    return;
                }
                AbstractGObject graphicObject = Kernel.Logic.LogicalUnit.CurrentExecutingUnit.Event.Info as AbstractGObject;
                if (graphicObject != null)
                {
                    FrameworkElement element = graphicObject.Component;
                    // The walk follows FrameworkElement.Parent until it reaches a GRuntimeView or
                    // null. An object not hosted in one falls through to the name-based choice.
                    while (element != null && !(element is GRuntimeView))
                    {
                        element = element.Parent as FrameworkElement;
                    }
                    var runtimeView = element as GRuntimeView;
                    if (runtimeView != null)
                    {
                        graphicsManager.CloseRuntimeView(runtimeView);
                        return;
                    }
                }
            }
            string sGraphic;
            sGraphic = "";
            GEngine engine = (GEngine)graphicsManager.GetEngine;
            if (engine.actualView != null && engine.actualView.Document != null)
            {
                sGraphic = engine.actualView.Document.FullNameDocument;
            }
            // The current view's name is the default, but any active loaded view with a different
            // name replaces it, and the last such view wins. For example, with "Main" current and
            // an active "Alarm" loaded, "Alarm" is closed.
            foreach (GRuntimeView view in graphicsManager.LoadedViews)
            {
                if (view.IsActive && view.Document != null && view.Document.FullNameDocument != sGraphic)
                {
                    sGraphic = view.Document.FullNameDocument;
                }
            }
            closeGraphic(sGraphic);
        }

        /// <summary>
        /// Close an Open Graph with the name [sGraphic]
        /// </summary>
        public static void closeGraphic(string sGraphic)
        {
            // An empty name, for example when no view is current and none is active, does nothing.
            // Otherwise the close is queued.
            if (!string.IsNullOrEmpty(sGraphic))
            {
                if (closeGraphicHandler != null)
                {
                    closeGraphicHandler.Invoke(sGraphic);
                }
            }
        }

        /// <summary>
        /// Close the graph of a nested GroupScreen 
        /// </summary>
        public static void closeGraphicInScreen(Graphics.Objects.GGroupScreen groupscreen)
        {
            if (groupscreen != null)
            {
                // Runs CloseInScreen at once; unlike closeGraphic, it does not wait for
                // ProcessTasks.
                if (closeInScreenHandler != null)
                {
                    closeInScreenHandler.Invoke(groupscreen);
                }
            }
        }

        /// <summary>
        /// Close All Opened Graphics
        /// </summary>
        public static void closeAllGraphics()
        {
            if (graphicsManager != null)
            {
                // Only queues one close per view, so LoadedViews is not changed while it is being
                // walked. Each view's document must be a GDocument.
                foreach (var view in graphicsManager.LoadedViews)
                {
                    closeGraphic(((GDocument)view.Document).Name);
                }
            }
        }

        /// <summary>
        /// Disable all graphics
        /// </summary>
        public static void disableAllGraphics()
        {
            if (graphicsManager != null)
            {
                // Takes effect at once, with no queueing, on every loaded view.
                using (var views = graphicsManager.LoadedViews.GetEnumerator())
                {
                    while (views.MoveNext())
                    {
                        views.Current.IsEnabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// Enable all graphics
        /// </summary>
        public static void enableAllGraphics()
        {
            if (graphicsManager != null)
            {
                // Mirrors disableAllGraphics and sets IsEnabled back to true on every loaded view.
                using (var views = graphicsManager.LoadedViews.GetEnumerator())
                {
                    while (views.MoveNext())
                    {
                        views.Current.IsEnabled = true;
                    }
                }
            }
        }

        public static System.Windows.Window ActualView()
        {
            if (graphicsManager != null)
            {
                // Reads actualView from the engine the manager holds, not from an instance passed
                // in.
                return ((GEngine)graphicsManager.GetEngine).actualView;
            }
            return null;
        }

        public static System.Windows.Window InitialScreen()
        {
            if (graphicsManager != null)
            {
                // Loads the startup screen with null tags and the third argument false, as
                // GetScreen does.
                return graphicsManager.GetGraphic(ProjectSettingsHandler.StartupScreen, null, false);
            }
            return null;
        }

        public override string EngineName
        {
            // This name is looked up in the paused-engine list in ProcessTasks and used as the
            // thread name in Run.
            get { return "Graphics"; }
        }

        public static void UpdateTaskbarAccess(bool canAccessTaskbar)
        {
            if (graphicsManager != null)
            {
                if (graphicsManager.LoadedViews.Count > 0)
                {
                    // Only the first loaded view is touched, and only once its config is stored.
                    // The property is written only when the value actually changes.
                    if (graphicsConfigs.ContainsKey(graphicsManager.LoadedViews[0]))
                    {
                        GRuntimeView view = graphicsManager.LoadedViews[0];
                        if (view.HasAccessTaskBar != canAccessTaskbar)
                        {
                            view.HasAccessTaskBar = canAccessTaskbar;
                        }
                    }
                }
            }
        }

        public static void UpdateEditDoActionComponents()
        {
            if (graphicsManager != null)
            {
                // Every item of every loaded document refreshes its edit and action components.
                // Each view's document must be a GDocument.
                foreach (GRuntimeView view in graphicsManager.LoadedViews)
                {
                    foreach (var item in ((GDocument)view.Document).Items)
                    {
                        item.UpdateEditDoActionComponents();
                    }
                }
            }
        }

        public static void UpdateReadOnlyObjects()
        {
            if (graphicsManager != null)
            {
                foreach (GRuntimeView view in graphicsManager.LoadedViews)
                {
                    // Same walk as UpdateEditDoActionComponents, refreshing read-only state for
                    // every item.
                    foreach (IGraphicObject item in ((GDocument)view.Document).Items)
                    {
                        item.UpdateReadOnlyComponents();
                    }
                }
            }
        }

        public void HookUpdateMTVDynamic(MultiTagViewer multiTagViewer)
        {
            if (multiTagViewer != null)
            {
                // Registers the UpdateMTVDynamic overload that matches the viewer's callback type.
                // Unhooking must pass the same method group to remove it.
                multiTagViewer.RegisterOnUpdateMVTDynamic(UpdateMTVDynamic);
            }
        }

        public void UnhookUpdateMTVDynamic(MultiTagViewer multiTagViewer)
        {
            if (multiTagViewer != null)
            {
                multiTagViewer.UnregisterOnUpdateMVTDynamic(UpdateMTVDynamic);
            }
        }

        public static void UpdateMTVDynamic(bool needUpdate)
        {
            // Forwards with an empty tag name.
            UpdateMTVDynamic("", needUpdate);
        }

        public static void UpdateMTVDynamic(string tagName)
        {
            // Forwards with alwaysUpdate set to false.
            UpdateMTVDynamic(tagName, false);
        }

        public static void UpdateMTVDynamic(string tagName, bool alwaysUpdate)
        {
        }

        public static object GetMousePosition()
        {
            // Returns the mouse position relative to the current view as a boxed Point, or null
            // when there is no manager or no current view.
            return (graphicsManager != null) && (((GEngine)graphicsManager.GetEngine).actualView != null)
                ? (object)Mouse.GetPosition(((GEngine)graphicsManager.GetEngine).actualView)
                : null;
        }

        public static GDocument GetCurrentGraphic()
        {
            // Returns null at the first missing link: manager, current view, its document, or a
            // document that is not a GDocument.
            if (graphicsManager != null)
            {
                if (((GEngine)graphicsManager.GetEngine).actualView != null)
                {
                    if (((GEngine)graphicsManager.GetEngine).actualView.Document != null)
                    {
                        return ((GEngine)graphicsManager.GetEngine).actualView.Document as GDocument;
                    }
                }
            }
            return null;
        }

        public static List<GDocument> GetAllOpenedGDocument(string docName)
        {
            List<GDocument> gdocs = new List<GDocument>();

            // A blank name returns an empty list, never null.
            if (string.IsNullOrWhiteSpace(docName))
                return gdocs;

            // The extension check ignores case. The name is then cut at its first dot, so a name
            // given as Main plus the editor extension becomes Main.
            if (docName.ToLower().EndsWith("." + new GEditor().Extention))
                docName = docName.Substring(0, docName.IndexOf("."));

            if (graphicsManager != null && graphicsManager.LoadedViews != null)
            {
                foreach (var item in graphicsManager.LoadedViews)
                {
                    // Compares with FullNameDocument ignoring case, so one document open in
                    // several views yields several entries.
                    if (item != null && item.Document != null && item.Document.FullNameDocument.ToLower() == docName.ToLower())
                    {
                        gdocs.Add(item.Document as GDocument);
                    }
                }
            }

            return gdocs;
        }
        #endregion

        /// <summary>
        /// Body of the engine thread in Threaded mode. It sets the culture, runs Starting, starts
        /// the data thread and pumps the dispatcher until Stop shuts it down, then cleans up on
        /// this same thread.
        /// </summary>
        protected override void ThreadFunc(object param)
        {
            CultureInfo culture;
            culture = InternationalizationHelper.GetCulture();
            // Project date and time formats are applied to the culture only when both it and the
            // project settings exist. Each format is copied only when it is not empty.
            if (culture != null && ProjectSettingsHandler.CurrentProjectSetting != null)
            {
                if (!string.IsNullOrEmpty(ProjectSettingsHandler.DateSeparator))
                {
                    culture.DateTimeFormat.DateSeparator = ProjectSettingsHandler.DateSeparator;
                }
                if (!string.IsNullOrEmpty(ProjectSettingsHandler.DateFormat))
                {
                    culture.DateTimeFormat.ShortDatePattern = ProjectSettingsHandler.DateFormat;
                }

                if (!string.IsNullOrEmpty(ProjectSettingsHandler.TimeFormat))
                {
                    culture.DateTimeFormat.LongTimePattern = ProjectSettingsHandler.TimeFormat;
                }

                // Setting both cultures makes formatting and resources on the engine thread follow
                // the project settings.
                Thread.CurrentThread.CurrentUICulture = culture;
                Thread.CurrentThread.CurrentCulture = culture;
            }

            m_bIsRunning = true;
            m_bIsStarting = true;

            Starting();
            // Setting _started releases the wait loop in Run. Starting has run by then, but its
            // posted work has not.
            _started = true;

            dataThread = new Thread(DataThreadLoop);
            dataThread.Name = "GEngine DataThread";
            dataThread.Start();

            // Blocks until the dispatcher shuts down, which Stop triggers with InvokeShutdown.
            System.Windows.Threading.Dispatcher.Run();

            // Runs after the dispatcher ends: the data loop is told to stop, then Dispose and
            // Stopping run on the engine thread.
            stopRequested = true;
            dataThread = null;
            _started = false;
            Dispose();
            Stopping();
        }

        /// <summary>
        /// Polls until stopRequested is set. Each pass invokes ProcessEventsAndTasks on the engine
        /// thread's dispatcher at Send priority and waits for it to finish, then sleeps RefreshRate
        /// milliseconds. For example, a rate of 100 gives at most ten passes per second.
        /// </summary>
        private void DataThreadLoop(object state)
        {
            try
            {
                while (stopRequested == false)
                {
                    // When _thread is null or has no dispatcher, a pass only sleeps.
                    if (_thread != null)
                    {
                        if (System.Windows.Threading.Dispatcher.FromThread(_thread) != null)
                        {
                            System.Windows.Threading.Dispatcher.FromThread(_thread).Invoke((Action)(() => ProcessEventsAndTasks()), DispatcherPriority.Send);
                        }
                    }
                    System.Threading.Thread.Sleep(millisecondsTimeout: ProjectSettingsHandler.RefreshRate);
                }
            }
            catch (TaskCanceledException)
            {
            }
        }

        private void ProcessEventsAndTasks()
        {
            // Events are processed before queued tasks on each pass.
            ProcessEvents();
            ProcessTasks();
        }

        /// <summary>
        /// Returns true even when startup throws, because the exception is only logged. The mode is
        /// stored for Stop.
        /// </summary>
        [System.Runtime.Versioning.SupportedOSPlatform("Windows7.0")]
        public override bool Run(EngType type)
        {
            if (IsRunning)
            {
                return true;
            }
            try
            {
                switch (type)
                {
                    // In Timed mode the data thread is started before Starting runs on the
                    // caller's thread.
                    case EngType.Timed:
                        m_bIsRunning = true;
                        dataThread = new Thread(DataThreadLoop);
                        dataThread.Name = "GEngine DataThread";
                        dataThread.Start();
                        m_bIsStarting = true;
                        this.Starting();
                        break;
                    case EngType.Threaded:
                        m_bIsRunning = true;
                        _thread = new Thread(this.ThreadFunc);
                        _thread.Name = EngineName;
                        // A background thread does not keep the process alive.
                        _thread.IsBackground = true;
                        // Needed for DragDrop and some other OLE stuff
                        _thread.SetApartmentState(ApartmentState.STA);
                        _thread.Start();
                        // Waits in 100 ms steps until ThreadFunc has finished Starting, so callers
                        // get an initialized engine.
                        while (!_started)
                        {
                            System.Threading.Thread.Sleep(100);
                        }
                        break;
                    case EngType.Passive:
                        // Passive mode starts no thread. Starting runs on the caller's thread.
                        m_bIsStarting = true;
                        this.Starting();
                        break;
                }
                _type = type;
            }
            catch (Exception exception)
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.System, exception);
            }
            return true;
        }

        public override void Stop()
        {
            if (!base.IsRunning)
            {
                return;
            }
            // The cleanup chosen depends on the mode recorded by Run.
            switch (_type)
            {
                case EngType.Timed:
                    // Timed mode sets the flag that ends the data loop and drops the reference
                    // without joining the thread, then stops at once.
                    stopRequested = true;
                    dataThread = null;
                    this.Stopping();
                    break;
                case EngType.Threaded:
                    if (_thread != null)
                    {
                        Dispatcher dispatcher = Dispatcher.FromThread(_thread);
                        if (dispatcher != null)
                        {
                            // Makes Dispatcher.Run return in ThreadFunc, which then runs Dispose
                            // and Stopping on the engine thread. Stop does not wait for that.
                            dispatcher.InvokeShutdown();
                        }
                        _thread = null;
                        _started = false;
                    }
                    break;
                case EngType.Passive:
                    this.Stopping();
                    break;
            }

            m_bIsRunning = false;
        }

        #region static private

        /// <summary>
        /// Set in Starting to this instance's queue and in-screen methods and set back to null in
        /// Dispose. The static API calls through these delegates.
        /// </summary>
        private static OpenGraphicHandler openGraphicHandler;

        private static GraphicHandler closeGraphicHandler;

        private static GraphicCallback cacheGraphicHandler;

        private static GraphicPredicate cacheFinishedHandler;

        private static ScreenTagHandler openInScreenHandler;

        private static ScreenGraphicTagHandler openInScreenWithTagHandler;

        private static GraphicTagsHandler openInScreenWithTagsHandler;

        private static ScreenHandler closeInScreenHandler;

        /// <summary>
        /// Shared by all static members. It is null before Starting and after Dispose, and many
        /// static methods return early on that.
        /// </summary>
        private static GraphicsManager graphicsManager;

        /// <summary>
        /// Keyed by view. StoreGraphicsConfig writes entries; Close tasks and RemoveGraphicsConfig
        /// remove them. UpdateTaskbarAccess uses presence of an entry as its gate.
        /// </summary>
        private static Dictionary<GRuntimeView, Dictionary<string, object>> graphicsConfigs;

        /// <summary>
        /// Public request fields: other code sets the flag and a tag path, and the next
        /// ProcessTasks consumes both and clears them.
        /// </summary>
        public static bool m_bUpdateMTVDynamic;

        public static string m_sTagToUpdate;

        /// <summary>
        /// First-in first-out queue of pending open, close and cache requests. It is null before
        /// Starting and after Dispose.
        /// </summary>
        private List<RenderContext> tasks;

        /// <summary>
        /// Serves as the parent view for queued opens and holds the list of opened group screens.
        /// Dispose disposes it.
        /// </summary>
        public GRuntimeView actualView;

        /// <summary>
        /// Keeps Starting from rebuilding the manager and handlers on later calls.
        /// </summary>
        private bool initialized;

        /// <summary>
        /// Set by SendUpdateMTV and consumed by ProcessTasks.
        /// </summary>
        private static bool sendUpdateMTV;

        /// <summary>
        /// Set by NeedLogoffIdleTime and consumed by ProcessTasks.
        /// </summary>
        private static bool needLogoffIdleTime;

        private Thread dataThread;

        /// <summary>
        /// Ends DataThreadLoop once set. Both ThreadFunc and Stop set it.
        /// </summary>
        private bool stopRequested;

        /// <summary>
        /// Lazily yields every GTab depth first, in item order, and also descends into GUserObject
        /// and GGrouping children. Children are read only from those two types. The shared visited
        /// set makes an object reached twice yield nothing the second time.
        /// </summary>
        private static IEnumerable<GTab> GetTabs(
            IEnumerable<IGraphicObject> objects,
            HashSet<IGraphicObject> visited = null)
        {
            if (objects == null)
            {
                yield break;
            }
            if (visited == null)
            {
                visited = new HashSet<IGraphicObject>();
            }
            foreach (IGraphicObject item in objects)
            {
                // HashSet.Add returns false for an object already seen, so shared or cyclic
                // references cannot repeat tabs or recurse without end.
                if (item == null || !visited.Add(item))
                {
                    continue;
                }
                GTab tab = item as GTab;
                if (tab != null)
                {
                    yield return tab;
                }
                IEnumerable<IGraphicObject> children;
                GUserObject userObject = item as GUserObject;
                if (userObject != null)
                {
                    children = userObject.Children;
                }
                else
                {
                    GGrouping grouping = item as GGrouping;
                    children = grouping != null ? grouping.Children : null;
                }
                // An item without children passes null, which the guard at the top turns into an
                // empty sequence.
                foreach (GTab childTab in GetTabs(children, visited))
                {
                    yield return childTab;
                }
            }
        }

        #endregion
    }
}
