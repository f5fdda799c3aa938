/*
 * Prepares one page of a tab control for runtime display. InitTabItem builds the page content from
 * the tab configuration when the page is still empty, then takes the runtime document from the
 * page's scroll viewer. It subscribes the document and its objects to the engine, opens the chosen
 * initial screen of each group screen, refreshes the object tree and document tabs, and queues a
 * template notification. If the page has no document yet, it only hooks the scroll viewer's Loaded
 * event and stops. The document's IsCaching flag takes the argument's value while this runs and is
 * set back to false at the end.
 */
using System;
using System.Linq;
using System.Windows.Resources;
using Editors;
using System.IO;
using System.Windows.Markup;
using System.Windows.Controls;
using Kernel;
using Graphics;
using Graphics.Objects;
using Kernel.Engine;
using System.Windows;
using Kernel.Helpers;
using Graphics.Objects.Properties;
using WPFHelpers.Utils;

namespace GraphicsEngine
{   
    public partial class GraphicsManager
    {
        #region Engine Handle

        #region Methods

        public static void InitTabItem(TabControl tabControl, TabItem tabItem, bool executeOnOpen = true, bool isCaching = false)
        {
            TabRuntimeHandler document;
            bool hasContent;
            bool wasTabLoaded;
            bool isCacheEnabled;
            bool useReactivationLightScope;

            // Read before any loading, so it records whether the page already had content when
            // called, which marks a reactivation.
            hasContent = tabItem != null && tabItem.Content != null;
            wasTabLoaded = false;

            if (tabControl == null)
                return;

            if (tabItem == null || !tabControl.Items.Contains(tabItem))
                return;

            // Position of the page in the GTab's own item list, used to pick the matching
            // ColumnsFields entry; tabControl.Tag must be a GTab.
            int tabItemIndex = ((GTab)tabControl.Tag).m_oTab.Items.IndexOf(tabItem);

            // Content is loaded only when the page is empty and the configuration has column
            // fields; wasTabLoaded marks a fresh load, which rules out the light scope later.
            if ((ScrollViewer)tabItem.Content == null && ((GTab)tabControl.Tag).TabConfig.ColumnsFields.Count > 0)
            {
                LoadGTabItems((GTab)tabControl.Tag, engine, true, ((GTab)tabControl.Tag).TabConfig.ColumnsFields[tabItemIndex].Path, tabItemIndex);
                wasTabLoaded = true;
            }

            if ((ScrollViewer)tabItem.Content == null)
                return;

            ScrollViewer view = (ScrollViewer)tabItem.Content;
            document = new TabRuntimeHandler();
            document.TabView = view.Content as GTabRuntimeView;
            document.Document = null;

            if (document.TabView != null)
                document.Document = document.TabView.Document as GDocument;

            // The content holds no document yet, so the rest of the setup is left until the scroll
            // viewer raises Loaded.
            if (document.Document == null)
            {
                if (tabItem.Content is ScrollViewer)
                    ((ScrollViewer)tabItem.Content).Loaded += OnScrollViewerLoaded;
                return;
            }

            document.Document.IsCaching = isCaching;
            document.Document.Subscribe(engine, true);

            // The open action is queued under the document's full name.
            if (executeOnOpen)
                GEngineHelper.AddOnOpenActionToExecute(document.Document.FullName, document.OpenDocument);

            using (var item = document.Document.Items
                                              .Where(obj => obj is MultiTagViewer)
                                              .ToList().GetEnumerator())
            {
                while (item.MoveNext())
                {
                    var currItem = item.Current;
                    ((GEngine)engine).HookUpdateMTVDynamic(currItem as MultiTagViewer);
                }
            }

            GTab activeTab = tabControl.Tag as GTab;
            isCacheEnabled = activeTab != null && activeTab.Cache != null && activeTab.Cache.IsEnable.Value;
            // The light scope applies only to a page that already had content, was not just
            // loaded, and uses neither caching mode; for example hasContent true, wasTabLoaded
            // false, isCaching false and cache off gives true.
            useReactivationLightScope = hasContent && !wasTabLoaded && !isCaching && !isCacheEnabled;

            IDisposable reactivationLightScope = useReactivationLightScope
                ? ViewerRuntimeOptimizationContext.BeginGTabReactivationLightScope()
                : null;
            try
            {
                document.Document.SubscribeObjects(engine, true);
            }
            finally
            {
                // Disposed in finally, so the scope ends even if SubscribeObjects throws.
                if (reactivationLightScope != null)
                    reactivationLightScope.Dispose();
            }

            using (var item = document.Document.Items
                                              .OfType<GGroupScreen>()
                                              .ToList().GetEnumerator())
            {
                while (item.MoveNext())
                {
                    var currentScreen = item.Current;
                    // Group screens whose initial screen list is at index 0 are skipped.
                    if (((GPropCombo)currentScreen.InitialScreenList).SelectedIndex != 0)
                    {
                        string documentFullName = Kernel.Helpers.Paths.GetDocumentFullNameFromPath(currentScreen.ParentDocument.Path, currentScreen.ParentDocument.Editor.Path, currentScreen.ParentDocument.Editor.Extention);
                        var screenFileName = string.Empty;
                        // When the screen cannot be set, the file name that CanSetScreen fills
                        // through ref is passed to SetCrossReferenceGrid.
                        if (GGroupScreen.CanSetScreen(((GPropCombo)currentScreen.InitialScreenList).SelectedValue, documentFullName, currentScreen.ParentDocument, ref screenFileName))
                        {
                            // The screen's own caching flag is replaced for the open call and
                            // restored afterwards; pending engine actions then run after each
                            // screen opens.
                            bool isCachingDocuemnt = currentScreen.IsCaching;
                            currentScreen.IsCaching = isCaching;
                            GEngine.openGraphicInScreen(currentScreen, ((GPropCombo)currentScreen.InitialScreenList).SelectedValue); 
                            currentScreen.IsCaching = isCachingDocuemnt;
                            GEngineHelper.ExecutePendingActions();
                        }
                        else
                            currentScreen.SetCrossReferenceGrid(((GPropCombo)currentScreen.InitialScreenList).SelectedValue, screenFileName);
                    }
                }
            }

            foreach (var graphicObject in document.Document.Items)
                UpdateObjectTree(graphicObject, document.Document);

            ProcessDocumentTabs(document.Document, true);
            document.Document.IsCaching = false;

            // Posted at Loaded priority, so the notification runs later than this method, after
            // pending higher-priority dispatcher work.
            System.Windows.Threading.Dispatcher.CurrentDispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Loaded, new Action(document.NotifyTemplatesChanged));

            // Hooked on this path too, so the handler runs whenever the scroll viewer raises
            // Loaded.
            if (tabItem.Content is ScrollViewer)
                ((ScrollViewer)tabItem.Content).Loaded += OnScrollViewerLoaded;
        }
        #endregion

        #endregion
    }
}
