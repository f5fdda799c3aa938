/*
 * Suspends or resumes video players according to whether the screen hosting them is in the
 * foreground, and opens runtime document windows either by reusing a cached view or by loading the
 * graphic file. The video walk starts at ApplyVideoStateToDocument and recurses through user
 * objects, groupings, tabs and group screens, with two visited sets shared across the whole walk
 * so nothing is processed twice. Inside a tab control, only the selected tab of a foreground
 * screen counts as foreground. OpenDocumentWindow sets a wait cursor, tries the cache, then loads,
 * subscribes and initializes the document, places the window, hooks its events and registers it in
 * LoadedViews.
 */
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using ConfigSuite.RuntimeConfiguration;
using Editors;
using Graphics;
using Graphics.Helpers;
using Graphics.Objects;
using Graphics.Objects.Properties;
using Graphics.Objects.ScriptObjects;
using Kernel.Helpers;
using Kernel.Messages;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WPFHelpers.Utils;
using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;

namespace GraphicsEngine;

public partial class GraphicsManager
{
    /// <summary>
    /// Add returns false for a document already seen, so a document reachable by two routes, or
    /// through a cycle, is walked once. A null document or null Items ends the walk quietly.
    /// </summary>
    private static void ApplyVideoStateToDocument(GDocument? doc, bool isForegroundScreen, HashSet<GDocument> visitedDocuments, HashSet<IGraphicObject> visitedObjects)
    {
        if (doc == null || doc.Items == null || !visitedDocuments.Add(doc))
            return;

        foreach (var graphicObject in doc.Items)
            ApplyVideoStateToObject(graphicObject, isForegroundScreen, visitedDocuments, visitedObjects);
    }

    /// <summary>
    /// Type checks run in order and each matching branch returns, so an object is handled as the
    /// first type it matches. A user object or grouping with null Children falls through to the
    /// later checks instead.
    /// </summary>
    private static void ApplyVideoStateToObject(IGraphicObject? obj, bool isForegroundScreen, HashSet<GDocument> visitedDocuments, HashSet<IGraphicObject> visitedObjects)
    {
        if (obj == null || !visitedObjects.Add(obj))
            return;

        if (obj is GVideoPlayer mediaObject)
        {
            // The resume task is discarded, so the walk does not wait for it. Suspension runs
            // synchronously.
            if (isForegroundScreen)
                _ = mediaObject.ResumeForActiveHostAsync();
            else
                mediaObject.SuspendForInactiveHost();

            return;
        }

        if (obj is GUserObject userObject && userObject.Children != null)
        {
            foreach (IGraphicObject child in userObject.Children)
                ApplyVideoStateToObject(child, isForegroundScreen, visitedDocuments, visitedObjects);

            return;
        }

        if (obj is GGrouping grouping && grouping.Children != null)
        {
            foreach (IGraphicObject child in grouping.Children)
                ApplyVideoStateToObject(child, isForegroundScreen, visitedDocuments, visitedObjects);

            return;
        }

        if (obj is GTab tab)
        {
            ApplyVideoStateToTabs(tab, isForegroundScreen, visitedDocuments, visitedObjects);
            return;
        }

        if (obj is GGroupScreen groupScreen)
        {
            // GetDocumentFromContent yields null unless the content has the expected wrapper
            // shape, and in that case ApplyVideoStateToDocument returns at once.
            ApplyVideoStateToDocument(GetDocumentFromContent(groupScreen.ContentControl?.Content), isForegroundScreen, visitedDocuments, visitedObjects);
        }
    }

    /// <summary>
    /// A null tab or tab control, or null Items, leaves every video under this tab untouched.
    /// </summary>
    private static void ApplyVideoStateToTabs(GTab tab, bool isForegroundScreen, HashSet<GDocument> visitedDocuments, HashSet<IGraphicObject> visitedObjects)
    {
        if (tab?.m_oTab?.Items == null)
            return;

        foreach (object item in tab.m_oTab.Items)
        {
            // Entries that are not TabItem are skipped.
            if (item is not TabItem tabItem)
                continue;

            GDocument? tabDocument = GetTabDocument(tabItem);
            // Example: a foreground screen with three tabs and the second selected resumes videos
            // in tab 2 and suspends them in tabs 1 and 3. On a background screen, all three get
            // false.
            bool isSelectedTab = isForegroundScreen && ReferenceEquals(tab.m_oTab.SelectedItem, tabItem);
            ApplyVideoStateToDocument(tabDocument, isSelectedTab, visitedDocuments, visitedObjects);
        }
    }

    private static GDocument? GetTabDocument(TabItem? tabItem)
    {
        object? content = tabItem?.Content;
        return GetDocumentFromContent(content);
    }

    /// <summary>
    /// Unwraps ScrollViewer, then GTabRuntimeView, then Document. Any other shape, including a
    /// document that is not a GDocument, gives null.
    /// </summary>
    private static GDocument? GetDocumentFromContent(object? content)
    {
        if (content is not ScrollViewer scrollViewer)
            return null;

        GTabRuntimeView? tabView = scrollViewer.Content as GTabRuntimeView;
        return tabView?.Document as GDocument;
    }

    /// <summary>
    /// Returns true only when the view exists, its dispatcher has not begun shutting down, and the
    /// calling thread owns that dispatcher. Any exception thrown by these checks counts as false.
    /// </summary>
    private static bool CanAccessDispatcher(GRuntimeView? view)
    {
        try
        {
            if (view == null)
                return false;

            if (view.Dispatcher.HasShutdownStarted || view.Dispatcher.HasShutdownFinished)
                return false;

            return view.Dispatcher.CheckAccess();
        }
        catch
        {
            // Ignore expected access/disposal races while validating cached views.
            return false;
        }
    }

    /// <summary>
    /// Nothing happens while the document is still caching.
    /// </summary>
    private static void InitializeGroupScreen(GGroupScreen? gGroupScreen, GDocument gRuntimeView)
    {
        if (gRuntimeView.IsCaching || gGroupScreen == null)
        {
            return;
        }

        string? screenExpression = null;
        // Index 0 of the initial screen list means no explicit choice, so the selected screen's
        // expression is used as a fallback.
        if (gGroupScreen.InitialScreenList is not null && gGroupScreen.InitialScreenList.SelectedIndex != 0)
        {
            screenExpression = gGroupScreen.InitialScreenList.SelectedValue;
        }

        if (string.IsNullOrEmpty(screenExpression) && gGroupScreen.SelectedScreen != null
            && gGroupScreen.SelectedScreen.LogicalExpr != null && !string.IsNullOrEmpty(gGroupScreen.SelectedScreen.Expr))
        {
            var si_scrgGraphic = gGroupScreen.SelectedScreen;
            // The logical expression is executed before Expression is read, so the value read is
            // whatever the screen holds after that execution.
            si_scrgGraphic.LogicalExpr.Execute(null);
            screenExpression = si_scrgGraphic.Expression;
        }

        if (string.IsNullOrEmpty(screenExpression))
        {
            return;
        }

        string docPath = Paths.GetDocumentFullNameFromPath(gRuntimeView.Path, gRuntimeView.Editor.Path, gRuntimeView.Editor.Extention);
        string grouping = string.Empty;
        // CanSetScreen can fill grouping through the ref parameter. When it refuses, the group
        // screen shows a cross-reference grid for that expression and grouping instead of opening
        // the screen.
        if (!GGroupScreen.CanSetScreen(screenExpression, docPath, gRuntimeView, ref grouping))
        {
            gGroupScreen.SetCrossReferenceGrid(screenExpression, grouping);
            return;
        }

        // Open a screen using the GEngine
        GEngine.openGraphicInScreen(gGroupScreen, screenExpression);
        // Actions queued by opening the screen are flushed right away.
        GEngineHelper.ExecutePendingActions();
    }

    /// <summary>
    /// Returns null for an empty path, a missing file, a file that does not load as a GDocument, a
    /// single-window document that is already open, a window shown in the foreground here, or an
    /// InsufficientPrivilegeException. A reused cached view is returned even though it is never
    /// shown here; otherwise the new, unshown view is returned.
    /// </summary>
    private GRuntimeView? OpenDocumentWindow(string path, bool isTab, bool openInForeground, Dictionary<string, string>? initialScreenTags, bool keepWindowsCache, bool isCaching, GRuntimeView? gViewOwner = null)
    {
        // The previous cursor is restored in finally, so every exit, including an exception, puts
        // it back.
        System.Windows.Input.Cursor currentCursor = System.Windows.Input.Mouse.OverrideCursor;
        System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
        try
        {
            if (String.IsNullOrEmpty(path))
                return null;

            GPropCache vpc = null;
            // The cache lookup applies only to normal opens. vpc stays null while caching, which
            // also skips the AddCachedWindow step near the end.
            if (!isCaching)
            {
                vpc = CacheWindowsHelper.GetCachedWindowProperty(path);

                if (vpc != null && vpc.IsEnable.Value)
                {
                    GRuntimeView cachedView = CacheWindowsHelper.GetCachedWindow(path);
                    // A cached view whose dispatcher cannot be reached from this thread is
                    // dropped. The file is then loaded fresh, and because vpc is still set, the
                    // new view replaces the cache entry.
                    if (!CanAccessDispatcher(cachedView))
                        cachedView = null;

                    if (cachedView != null)
                    {
                        GEngine? xengine = this.GetEngine as GEngine;
                        // Marks the view as live again and rebinds its cache functions to the
                        // current active view. When its startup location is CenterOwner, it is
                        // recentered over that view.
                        cachedView.IsCached = false;
                        cachedView.InitializeCacheFunctions(xengine?.actualView);
                        IGWindow? owner;
                        if (cachedView.WindowStartupLocation == WindowStartupLocation.CenterOwner && xengine != null
                        && (owner = xengine.actualView) != null)
                            cachedView.CenterWindowOnOwner(owner.Top, owner.Left, owner.Width, owner.Height);

                        IDocument xdoc = cachedView.Document;
                        var gdoc = xdoc as GDocument;

                        if (gdoc != null)   // Campos Sobrescritos en Views Cacheadas
                        {
                            foreach (IGraphicObject gobj in gdoc.Items)
                            {
                                GTab? gTab = gobj as GTab;
                                // For cached tabs, only the document of the currently selected tab
                                // has its cache functions reinitialized. Non-cached tabs and all
                                // other objects are refreshed through UpdateObjectTree.
                                if (gTab != null && gTab.Cache.IsEnable.Value)
                                {
                                    if (gTab.m_oTab != null)
                                    {
                                        ScrollViewer? sv = gTab.m_oTab.SelectedContent as ScrollViewer;
                                        if (sv != null)
                                        {
                                            GTabRuntimeView gtrv = sv.Content as GTabRuntimeView;
                                            if (gtrv != null)
                                            {
                                                GDocument gdocTab = gtrv.Document as GDocument;
                                                if (gdocTab != null)
                                                {
                                                    gdocTab.InitializeCacheFunctions();
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    UpdateObjectTree(gobj, gdoc);
                                }
                            }
                            gdoc.InitializeCacheFunctions();

                            gdoc.SetInitialScreenTags(initialScreenTags);

                            // OnWindowOpen templates are queued under the document's full name and
                            // run by the flush on the next line.
                            GEngineHelper.AddOnOpenActionToExecute(gdoc.FullName, () => gdoc.ExecuteTemplatesAllOnWindowOpen());

                            GEngineHelper.ExecutePendingActions();

                            // The first GViewElement among the top-level items acts as the initial
                            // timer and is restarted each time the cached view is reused.
                            var timerInicial = gdoc.Items.FirstOrDefault(go => go is GViewElement) as GViewElement;
                            if (timerInicial != null)
                            {
                                timerInicial.InitOnWhile();
                                timerInicial.StartTimer();
                            }

                            gdoc.ExecuteTemplatesAllOnTagChanged();
                        }

                        RuntimeLogger.Log(MessageSeverity.Debug, RuntimeSource.Graphics, string.Format(StringTable.GraphicsManager_ScreenOpened,
                            path, NetworkHelper.LocalMachineName, NetworkHelper.LocalIPAddress, Program.RemotePort));

                        cachedView.IsVisibleChanged += IsVisibleChanged;

                        return cachedView;
                    }
                }
            }

            string fullPath = Paths.FormPath(Paths.GraphicsPath, path);
            // The path is joined to the graphics folder, and existence is checked with the .gra
            // extension added.
            if (!Paths.Exists(fullPath + ".gra"))
            {
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Graphics, String.Format(StringTable.MsgError_GraphicDoesntExist,
                    path, NetworkHelper.LocalMachineName, NetworkHelper.LocalIPAddress, Program.RemotePort));
                return null;
            }

            GRuntimeView runtimeView;
            IDocument? iDoc = new GEditor().CreateDocument(fullPath);
            GDocument? gDoc = iDoc as GDocument;
            if (gDoc == null)
            {
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Graphics, String.Format(StringTable.MsgError_GraphicDoesntExist,
                    path, NetworkHelper.LocalMachineName, NetworkHelper.LocalIPAddress, Program.RemotePort));
                return null;
            }

            //Validar si Ya te está Mostrando el Document Actual
            if (gDoc.SingleWindow)
            {
                // For single-window documents, a loaded view whose document name matches the path
                // exactly is activated, and no new view is created.
                GEditor xGedt = new GEditor();
                foreach (var grv in LoadedViews)
                {
                    if (Paths.GetDocumentFullNameFromPath(grv.Document.Path, xGedt.Path, xGedt.Extention) == path)
                    {
                        grv.Activate();
                        return null;
                    }
                }
            }

            runtimeView = new GRuntimeView(gDoc);

            if (isCaching)
            {
                // IsCaching stays on through subscription and object setup, and is cleared only
                // after SetObjectsInitValues below.
                gDoc.IsCaching = true;
            }

            gDoc.Subscribe(engine, true);

            if (Kernel.Helpers.LanguageHelper.IsLanguageEnabled)
            {
                runtimeView.Title = Kernel.Helpers.LanguageHelper.GetLanguageValue(gDoc.Title.Expression);
            }
            else
            {
                runtimeView.Title = gDoc.Title.Expression;
            }

            // Only MultiTagViewers with Dynamic set are hooked to the engine's dynamic update.
            List<IGraphicObject> mtvs = gDoc.Items.Where(o => o is MultiTagViewer && ((MultiTagViewer)o).Dynamic == true).ToList();
            foreach (var v in mtvs)
            {
                ((GEngine)engine).HookUpdateMTVDynamic(v as MultiTagViewer);
            }

            gDoc.SubscribeObjects(engine, true);

            foreach (IGraphicObject gobj in gDoc.Items)
            {
                UpdateObjectTree(gobj, gDoc);

                // On a normal open, only tabs with caching enabled get ResetObjectInitValues;
                // while caching, every top-level object does.
                if (!isCaching)
                {
                    GTab? gTab = gobj as GTab;
                    //if it is a non cached tab we skip it, otherwise we continue to load it.
                    if (gTab == null || !gTab.Cache.IsEnable.Value)
                    {
                        continue;
                    }
                }
                ResetObjectInitValues(gobj);
            }

            if (isCaching)
            {
                gDoc.SetObjectsInitValues();
                gDoc.IsCaching = false;
            }

            gDoc.SetInitialScreenTags(initialScreenTags);
            if (!isCaching)
            {
                // OnWindowOpen templates are queued only for normal opens; caching opens skip
                // them.
                GEngineHelper.AddOnOpenActionToExecute(gDoc.FullName, () => gDoc.ExecuteTemplatesAllOnWindowOpen());
            }

            //This is to execute all actions related to one document and wait until they're done
            GEngineHelper.ExecutePendingActions();

            // Tag-changed templates are posted to the current dispatcher at Send priority, so they
            // run from the queue after this call rather than inline.
            System.Windows.Threading.Dispatcher.CurrentDispatcher.BeginInvoke(new System.Action(() =>
            {
                gDoc.ExecuteTemplatesAllOnTagChanged();
            }), System.Windows.Threading.DispatcherPriority.Send);

            if (ConfigSuite.ProjectSettings.ProjectSettingsHandler.KioskMode && Program.IsRuntime)
            {
                ConfigureKioskTextInputs();
            }

            // keepWindowsCache opens the view with no owner. Otherwise, a tab or the first view
            // becomes activeView without openWindow. Any other view is owned by gViewOwner or by
            // the engine's active view, gets no openWindow call if that view is closing, and opens
            // with no owner when there is no active view.
            if (keepWindowsCache)
            {
                openWindow(runtimeView, null);
            }
            else
            {
                if (isTab || activeView == null)
                {
                    activeView = runtimeView;
                }
                else
                {
                    GEngine? xengine = this.GetEngine as GEngine;
                    if (xengine != null && xengine.actualView != null)
                    {
                        if (!xengine.actualView.IsClosing)
                        {
                            if (gViewOwner != null)
                            {
                                openWindow(runtimeView, gViewOwner);
                            }
                            else if (xengine.actualView != null)
                            {
                                openWindow(runtimeView, xengine.actualView);
                            }
                        }
                    }
                    else
                    {
                        openWindow(runtimeView, null);
                    }
                }
            }
            // These handlers are attached to every newly created view, whichever placement branch
            // ran.
            runtimeView.Closed += OnViewClosed;
            runtimeView.Closing += OnViewClosing;
            runtimeView.GotFocus += OnViewActivated;
            runtimeView.PreviewGotKeyboardFocus += OnViewActivated;

            // LoadedViews is added to under a lock.
            lock (LoadedViews)
            {
                LoadedViews.Add(runtimeView);
            }

            if (!isCaching)
            {
                RuntimeLogger.Log(MessageSeverity.Debug, RuntimeSource.Graphics, String.Format(StringTable.GraphicsManager_ScreenOpened,
                    path, NetworkHelper.LocalMachineName, NetworkHelper.LocalIPAddress, Program.RemotePort));
            }

            // A fresh view is stored in the cache when the cache property is enabled.
            if (vpc != null && vpc.IsEnable.Value)
            {
                CacheWindowsHelper.AddCachedWindow(path, runtimeView);
            }

            //If the document has been subscribed we show it, otherwise we don't.
            if (openInForeground && gDoc.IsSubscribed)
            {
                // The view is shown only when it is in the foreground and the document subscribed
                // successfully. Loaded is hooked before ShowWindow so the handler sees this
                // showing, and the method then returns null instead of the view.
                runtimeView.Loaded += OnViewLoaded;
                runtimeView.ShowWindow();
                gDoc.QueueDelayedViewerOpenSubscriptions();
                return null;
            }

            // A view that is not shown still has its delayed viewer subscriptions queued and is
            // returned to the caller.
            gDoc.QueueDelayedViewerOpenSubscriptions();
            return runtimeView;
        }
        catch (Kernel.Exceptions.InsufficientPrivilegeException)
        {
            return null;
        }
        finally
        {
            System.Windows.Input.Mouse.OverrideCursor = currentCursor;
        }
    }

    /// <summary>
    /// A window counts as open when it is not null, is not a GRuntimeView that is closing, and has
    /// a PresentationSource, meaning it is still attached to a presentation surface.
    /// </summary>
    private static bool IsWindowOpen(Window? w)
    {
        if (w is GRuntimeView gRuntimeView && gRuntimeView.IsClosing)
            return false;

        return w != null && PresentationSource.FromVisual(w) != null;
    }
}
