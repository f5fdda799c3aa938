/*
 * Opens runtime graphic windows and prepares their objects. OpenView either revives a cached
 * window or builds a new one from a ".gra" document through a GEditor. A new document is
 * subscribed to the engine along with its objects, its tab trees are initialized, and its
 * initial-screen action is queued. The window then gets an owner and event handlers, and is
 * registered in LoadedViews and, if its cache property is enabled, in the window cache.
 * InitializeObjectTree walks tabs, user objects and groupings to set initial object values.
 * ApplyGroupScreen decides which screen a group screen shows, and the two event handlers activate
 * or traverse a window once it appears.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using ConfigSuite.ProjectSettings.LogLevel;
using ConfigSuite.RuntimeConfiguration;
using Editors;
using GUIEngine.DataType;
using Graphics;
using Graphics.Helpers;
using Graphics.Objects;
using Graphics.Objects.ExpressionHelpers;
using Graphics.Objects.Interfaces;
using Graphics.Objects.Properties;
using Graphics.Objects.ScriptObjects;
using Kernel;
using Kernel.DynamicProperties;
using Kernel.DynamicProperties.Types;
using Kernel.Exceptions;
using Kernel.Functions;
using Kernel.Helpers;
using Kernel.Logic;
using Kernel.Messages;
using Kernel.Types;
using Kernel.Types.ExpressionParser;
using WPFHelpers.Utils;

namespace GraphicsEngine
{
    public partial class GraphicsManager
    {
        #region Load View
        /// <summary>
        /// Recursive walk over one graphic object. A GTab is handled at its own level and is not
        /// searched for children. A GUserObject or GGrouping passes each child back into this
        /// method. Any other object type is ignored.
        /// </summary>
        private static void InitializeObjectTree(object obj)
        {
            GTab TabObj = obj as GTab;
            if (TabObj != null)
            {
                if (TabObj.m_oTab != null)
                {
                    // Every tab page is visited, not only the selected one. A page is initialized
                    // only when its content is a ScrollViewer holding a GTabRuntimeView whose
                    // document is a GDocument.
                    foreach (TabItem item in TabObj.m_oTab.Items)
                    {
                        ScrollViewer oSV = item.Content as ScrollViewer;
                        if (oSV != null)
                        {
                            GTabRuntimeView gTabView = oSV.Content as GTabRuntimeView;
                            if (gTabView != null)
                            {
                                GDocument gdoc = gTabView.Document as GDocument;
                                if (gdoc != null)
                                {
                                    gdoc.SetObjectsInitValues();
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                GUserObject UserObject = obj as GUserObject;

                if (UserObject != null)
                {
                    foreach (IGraphicObject item in UserObject.Children)
                    {
                        InitializeObjectTree(item);
                    }
                }
                else
                {
                    GGrouping GroupObject = obj as GGrouping;

                    if (GroupObject != null)
                    {
                        foreach (IGraphicObject item in GroupObject.Children)
                        {
                            InitializeObjectTree(item);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The casts are direct, so a sender that is not a GGroupScreen, or args that are not a
        /// GDocument, throw InvalidCastException. Nothing happens while the document is being built
        /// for the cache.
        /// </summary>
        private static void ApplyGroupScreen(object sender, object args)
        {
            GGroupScreen groupObject = (GGroupScreen)sender;
            GDocument doc = (GDocument)args;

            if (doc.IsCaching)
            {
                return;
            }

            string documentFullName;
            string initialScreenRefGrid;
            string selectedScreenPath = null;

            //Caso InitialScreen possua expressão, calcula a expressão
            ILogicalUnit initialScreenLogicExpr = groupObject.SelectedScreen.LogicalExpr;

            // The expression runs only when both the logical unit and its expression text exist,
            // and the resulting path is read from Expression after Execute.
            if (initialScreenLogicExpr != null && !string.IsNullOrEmpty(groupObject.SelectedScreen.Expr))
            {
                initialScreenLogicExpr.Execute(null);
                selectedScreenPath = groupObject.SelectedScreen.Expression;
            }

            //Caso a expressão não defina tela e a tag InitialScreenList esteja selecionada, busca a tela selecionada.
            if (string.IsNullOrEmpty(selectedScreenPath) && (groupObject.InitialScreenList as GPropCombo).SelectedIndex != 0)
            {
                // The combo is used only when the expression gave no path. Index 0 counts as no
                // selection, so picking entry 0 leaves the path empty and the method returns.
                selectedScreenPath = (groupObject.InitialScreenList as GPropCombo).SelectedValue;
            }

            if (string.IsNullOrEmpty(selectedScreenPath))
            {
                return;
            }

            // The document's full name is derived from its path with the editor's path and
            // extension, so CanSetScreen can compare it with the requested screen.
            documentFullName = Paths.GetDocumentFullNameFromPath(doc.Path, doc.Editor.Path, doc.Editor.Extention);
            initialScreenRefGrid = string.Empty;

            // CanSetScreen may fill initialScreenRefGrid through the ref parameter. On success the
            // screen opens inside the group and queued actions run. Otherwise the path and that
            // grid are handed to SetCrossReferenceGrid.
            if (GGroupScreen.CanSetScreen(selectedScreenPath, documentFullName, doc, ref initialScreenRefGrid))
            {
                GEngine.openGraphicInScreen(groupObject, selectedScreenPath);
                GEngineHelper.ExecutePendingActions();
            }
            else
            {
                groupObject.SetCrossReferenceGrid(selectedScreenPath, initialScreenRefGrid);
            }
        }

        /// <summary>
        /// Returns the window for the caller to show, or null when the path is empty, the file is
        /// missing, the document is not a GDocument, a single-window graphic is already open, a
        /// dialog was shown here, or privileges are lacking. When pForceCache is true, the cache
        /// lookup is skipped and every item tree is initialized under IsCaching. The initial-screen
        /// action and the open log entry are also left out in that case.
        /// </summary>
        private GRuntimeView OpenView(string pGraphicPath, bool pFirstView, bool pDialog, Dictionary<string,string> pInitScreens, bool pOwnerNull ,bool pForceCache)
        {
            // The previous cursor is saved so the finally block restores it on every return and on
            // exceptions.
            Cursor originalCursor = Mouse.OverrideCursor;

            Mouse.OverrideCursor = Cursors.Wait;

            try
            {
                if (string.IsNullOrEmpty(pGraphicPath))
                {
                    return null;
                }

                GPropCache CacheTypeProperty = null;

                if (!pForceCache)
                {
                    CacheTypeProperty = CacheWindowsHelper.GetCachedWindowProperty(pGraphicPath);

                    if (CacheTypeProperty != null && CacheTypeProperty.IsEnable.Value)
                    {
                        GRuntimeView cachedWindow = CacheWindowsHelper.GetCachedWindow(pGraphicPath);

                        if (cachedWindow != null)
                        {
                            cachedWindow.IsCached = false; // Para realizar ações de GraphicObjects que dependem de atualizações no IsCached 
                            cachedWindow.InitializeCacheFunctions();

                            // Only windows that start centered on their owner are re-centered,
                            // using the bounds of the engine's current view when that view is an
                            // IGWindow.
                            if (cachedWindow.WindowStartupLocation == WindowStartupLocation.CenterOwner)
                            {
                                GEngine engine = GetEngine as GEngine;

                                if (engine != null)
                                {
                                    IGWindow gWin = engine.actualView as IGWindow;
                                    if (gWin != null)
                                    {
                                        cachedWindow.CenterWindowOnOwner(gWin.Top, gWin.Left, gWin.Width, gWin.Height);
                                    }
                                }
                            }

                            IDocument cachedDocument = cachedWindow.Document;
                            GDocument cachedGraphic = cachedDocument as GDocument;
                            if (cachedGraphic != null)
                            {
                                // For a cache-enabled tab, only the currently selected page's
                                // document has its cache functions reinitialized. Every other item
                                // goes through UpdateTabsRecursive instead.
                                foreach (IGraphicObject graphicObject in cachedGraphic.Items)
                                {
                                    GTab tab = graphicObject as GTab;
                                    if (tab != null && tab.Cache.IsEnable.Value)
                                    {
                                        if (tab.m_oTab != null)
                                        {
                                            ScrollViewer oSV = tab.m_oTab.SelectedContent as ScrollViewer;
                                            if (oSV != null)
                                            {
                                                GTabRuntimeView gTabView = oSV.Content as GTabRuntimeView;
                                                if (gTabView != null)
                                                {
                                                    GDocument gdoc = gTabView.Document as GDocument;
                                                    if (gdoc != null)
                                                    {
                                                        gdoc.InitializeCacheFunctions();
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        UpdateTabsRecursive(graphicObject, cachedGraphic);
                                    }
                                }

                                cachedGraphic.InitializeCacheFunctions();

                                // Initial screen tags are set before the initial-screen action is
                                // queued, so SetInitialScreen runs with the tags passed in
                                // pInitScreens.
                                cachedGraphic.SetInitialScreenTags(pInitScreens);

                                //Expressão parametrizada de tela inicial
                                GEngineHelper.AddOnOpenActionToExecute(cachedGraphic.FullName, new System.Action(delegate { SetInitialScreen(cachedGraphic); }));
                                GEngineHelper.ExecutePendingActions();

                                // Only the first GViewElement in the document's items has its
                                // on-while logic and timer restarted.
                                GViewElement gViewEl = cachedGraphic.Items.FirstOrDefault(go => go is GViewElement) as GViewElement;

                                if (gViewEl != null)
                                {
                                    gViewEl.InitOnWhile();
                                    gViewEl.StartTimer();
                                }

                                cachedGraphic.ExecuteTemplatesAllOnTagChanged();
                            }

                            RuntimeLogger.Log(MessageSeverity.Information, RuntimeSource.Engine, string.Format(StringTable.GraphicsManager_ScreenOpened, pGraphicPath, NetworkHelper.LocalMachineName, NetworkHelper.LocalIPAddress, Program.RemotePort));
                            // The handler activates the window when it becomes visible and then
                            // detaches itself, so it runs once per reuse of the cached window.
                            cachedWindow.IsVisibleChanged += new DependencyPropertyChangedEventHandler(OnViewVisibilityChanged);   
                            return cachedWindow as GRuntimeView;
                        }
                    }
                }
                // Existence is checked with ".gra" appended, while CreateDocument receives the
                // path without the extension.
                string graphicFullPath = Paths.FormPath(Paths.GraphicsPath, pGraphicPath);
                
                if (!Paths.Exists(graphicFullPath + ".gra"))
                {
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Engine, String.Format(StringTable.MsgError_GraphicDoesntExist, pGraphicPath, NetworkHelper.LocalMachineName, NetworkHelper.LocalIPAddress, Program.RemotePort));

                    return null;
                }

                AbstractEditor graphic_editor = (new GEditor()) as AbstractEditor;

                IDocument graphicDocument = graphic_editor.CreateDocument(graphicFullPath);

                GDocument newView = graphicDocument as GDocument;

                if (newView == null)
                {
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Engine, String.Format(StringTable.MsgError_GraphicDoesntExist, pGraphicPath, NetworkHelper.LocalMachineName, NetworkHelper.LocalIPAddress, Program.RemotePort));
                    return null;
                }
                // For a single-window graphic, each loaded view's document name is compared with
                // the requested path. The first match is brought to the front and no new window is
                // created.
                if (newView.SingleWindow)
                {
                    GEditor graphic_edit = new GEditor();
                    foreach (var item in LoadedViews)
                    {
                        if(Paths.GetDocumentFullNameFromPath(item.Document.Path, graphic_edit.Path, graphic_edit.Extention) == pGraphicPath)
                        {
                            item.Activate();
                            return null;
                        }
                    }
                }

                GRuntimeView view = new GRuntimeView(newView);
                
                if (pForceCache)
                {
                    newView.IsCaching = true;
                }

                graphicDocument.Subscribe(_Engine, true);

                if (LanguageHelper.IsLanguageEnabled)
                {
                    view.Title = LanguageHelper.GetLanguageValue(newView.Title.Expression);
                }
                else
                {
                    view.Title = newView.Title.Expression;
                }

                // Every MultiTagViewer is hooked to the engine before the document's objects are
                // subscribed.
                foreach (IGraphicObject graphicEl in newView.Items.Where(item => item is MultiTagViewer).ToList())
                {
                    ((GEngine)_Engine).HookUpdateMTVDynamic(graphicEl as MultiTagViewer);
                }

                newView.SubscribeObjects(_Engine, true);

                // Every item passes through UpdateTabsRecursive. On a normal open, only
                // cache-enabled tabs also get InitializeObjectTree, while a forced cache build
                // initializes every item.
                foreach (IGraphicObject item in newView.Items)
                {
                    UpdateTabsRecursive(item, newView);

                    if (!pForceCache)
                    {
                        GTab tab = item as GTab;

                        if (tab == null || !tab.Cache.IsEnable.Value)
                        {
                            continue;
                        }
                    }

                    InitializeObjectTree(item);
                }

                if(pForceCache)
                {
                    newView.SetObjectsInitValues();
                    newView.IsCaching = false;
                }

                newView.SetInitialScreenTags(pInitScreens);

                if (!pForceCache)
                {
                    GEngineHelper.AddOnOpenActionToExecute(newView.FullName, new System.Action(delegate { SetInitialScreen(newView); }));
                }
                GEngineHelper.ExecutePendingActions();

                // BeginInvoke queues drop_completed on the current dispatcher at Send priority, so
                // it runs after this call has returned rather than inline.
                Dispatcher.CurrentDispatcher.BeginInvoke(new System.Action(delegate { drop_completed(newView, EventArgs.Empty); }), DispatcherPriority.Send);

                if (ProjectSettingsHandler.KioskMode && Program.IsRuntime)
                {
                    RegisterDisplayTypes();
                }

                // An owner-less request clears Owner. A first view, or having no active view,
                // makes this the active view without an owner. Otherwise the engine's current view
                // becomes the owner unless it is closing, and the owner is cleared if the engine
                // is not a GEngine.
                if (pOwnerNull)
                {
                    view.Owner = null;
                }
                else if (pFirstView || activeView == null)
                {
                    activeView = view;
                }
                else
                {
                    GEngine oGEngine = GetEngine as GEngine;

                    if (oGEngine != null)
                    {
                        if (oGEngine.actualView != null && !oGEngine.actualView.IsClosing)
                        {
                            view.Owner = (Window)((GEngine)GetEngine).actualView;
                        }
                    }
                    else
                    {
                        view.Owner = null;
                    }
                }

                view.Closed += new EventHandler(OnViewClosed);
                view.Closing += new CancelEventHandler(OnRuntimeViewClosing);
                view.GotFocus += new RoutedEventHandler(SetActualView);
                view.PreviewGotKeyboardFocus += new KeyboardFocusChangedEventHandler(SetActualView);
                // Adding the view here makes it visible to the single-window check of later calls.
                LoadedViews.Add(view);

                if (!pForceCache)
                {
                    RuntimeLogger.Log(MessageSeverity.Information, RuntimeSource.Engine, string.Format(StringTable.GraphicsManager_ScreenOpened, pGraphicPath, NetworkHelper.LocalMachineName, NetworkHelper.LocalIPAddress, Program.RemotePort));
                }

                // CacheTypeProperty is only looked up when pForceCache is false, so a forced cache
                // build never stores its window through this branch.
                if (CacheTypeProperty != null && CacheTypeProperty.IsEnable.Value)
                {
                    CacheWindowsHelper.AddCachedWindow(pGraphicPath,view);
                }

                // Non-dialog windows, and dialogs whose document did not subscribe, are returned
                // unshown. Subscribed dialogs are shown here and the method returns null.
                if (!pDialog || !newView.IsSubscribed)
                {
                    return view;
                }
                view.Loaded += new RoutedEventHandler(OnViewLoaded);

                //ON Graphic created but wasn't shown, we open it.
                view.ShowWindow();

                return null;
            }
            catch (InsufficientPrivilegeException)
            {
                // Missing privileges yield null. Other exceptions propagate after the finally
                // block restores the cursor.
                return null;
            }
            finally
            {
                Mouse.OverrideCursor = originalCursor;
            }
        }

        /// <summary>
        /// Ignores senders that are not GRuntimeView and changes that leave the window hidden.
        /// </summary>
        private void OnViewVisibilityChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            GRuntimeView graphicRuntimeView = sender as GRuntimeView;

            if (graphicRuntimeView == null)
            {
                return;
            }

            if (graphicRuntimeView.Visibility != System.Windows.Visibility.Visible)
            {
                return;
            }

            graphicRuntimeView.Activate();

            // Removing with a new delegate works because delegates with the same target and method
            // are equal, so the handler fires at most once per subscription.
            graphicRuntimeView.IsVisibleChanged -= new DependencyPropertyChangedEventHandler(OnViewVisibilityChanged);
            
        }

        private void OnViewLoaded(object sender, RoutedEventArgs e)
        {
            // Once the dialog window has loaded, its items are traversed, with the window as the
            // starting object.
            TraverseItems(sender);
        }

        #endregion
    }
}
