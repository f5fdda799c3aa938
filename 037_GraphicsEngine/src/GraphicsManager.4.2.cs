/*
 * Attaches and detaches the drawings shown inside the pages of a tab control. When a tab is
 * deactivated, the method walks its pages and nested tabs and unsubscribes each loaded document.
 * When a tab is activated, it checks each configured page against the drawing files on disk and
 * puts an error message in pages whose drawing is missing. It then initialises either every page,
 * when pre-caching is on, or only the selected page. It registers the selection-changed handler
 * once, so later page switches go through OnTabSelectionChanged.
 */
using System.Collections.Generic;
using System.Linq;
using Kernel.Engine;
using Graphics;
using Graphics.Objects;
using Kernel.Messages;
using ConfigSuite.ProjectSettings;
using ConfigSuite.Internationalization;
using Kernel.Helpers;
using Editors;
using System.Windows.Controls;
using System.Windows;

namespace GraphicsEngine
{
    public partial class GraphicsManager
    {
        #region Object Management


        /// <summary>
        /// The activate flag picks between the teardown branch and the load branch. DocName is a
        /// drawing path that must not be loaded into a page, and isCaching is passed on to
        /// InitTabItem.
        /// </summary>
        public static void UpdateGTabItems(GTab gTab, IEngine engine, bool activate, string DocName = "", bool isCaching = false)
        {
            // Teardown only touches pages whose content is a ScrollViewer holding a
            // GTabRuntimeView with a GDocument. Any other page is skipped.
            if (!activate)
            {
                foreach (object selectedTabItem in gTab.m_oTab.Items)
                {
                    TabItem tabItemSelected = selectedTabItem as TabItem;

                    if (tabItemSelected != null)
                    {
                        if (tabItemSelected.Content is ScrollViewer)
                        {
                            ScrollViewer scroll = (ScrollViewer)tabItemSelected.Content;
                            if (scroll.Content is GTabRuntimeView)
                            {
                                GTabRuntimeView view = scroll.Content as GTabRuntimeView;
                                GDocument doc = view.Document as GDocument;

                                if (doc != null)
                                {
                                    // Only the page on screen gets its view element closed. Hidden
                                    // pages are just unsubscribed below.
                                    if (gTab.m_oTab.SelectedItem == selectedTabItem)
                                    {
                                        // Only the first GViewElement in the document is closed.
                                        GViewElement viewElement = doc.Items.FirstOrDefault(c => c is GViewElement) as GViewElement;
                                        if (viewElement != null)
                                        {
                                            viewElement.GRuntimeView_OnClose();
                                        }
                                    }

                                    // Nested tabs, whether placed directly in the document or
                                    // inside a user object, are torn down recursively. The whole
                                    // tree is released, not just the top level.
                                    foreach (GTab childTab in doc.Items.Where(c => c is GTab))
                                    {
                                        UpdateGTabItems(childTab, engine, false, "", false);
                                    }

                                    foreach (GUserObject userObject in doc.Items.Where(c => c is GUserObject))
                                    {
                                        foreach (GTab childTab in userObject.Children.Where(c => c is GTab))
                                        {
                                            UpdateGTabItems(childTab, Engine, false, "", false);
                                        }
                                    }

                                    foreach (IGraphicObject viewer in doc.Items.Where(c => c is MultiTagViewer).ToList())
                                    {
                                        ((GEngine)Engine).UnhookUpdateMTVDynamic(viewer as Graphics.Objects.MultiTagViewer);
                                    }

                                    // Object-level subscriptions are removed first, then the
                                    // document's own subscription.
                                    doc.SubscribeObjects(engine, false);
                                    ((AbstractDocument)doc).Subscribe(engine, false);
                                }
                            }
                        }
                    }
                }

                // Teardown ends here, so nothing below runs when deactivating.
                return;
            }

            // n follows the position in ColumnsFields and is used as an index into the tab's
            // Items. Page order must match configuration order, and Items needs at least as many
            // entries as ColumnsFields.
            int n = 0;

            List<string> files = new List<string>();

            // Gathers every .gra path under the graphics folder and its subfolders. Configured
            // paths are matched against this list by exact string comparison.
            Paths.GetDocumentsWithSubFolders(Paths.GraphicsPath, files, "*.gra", "");

            foreach (GTabItem gtabItem in gTab.TabConfig.ColumnsFields)
            {
                // A page counts as valid only if its drawing exists and is not DocName. For
                // example, if DocName equals the second entry's path, that page falls into the
                // error branch below like a missing file.
                if (files.Contains(gtabItem.Path) && gtabItem.Path != DocName)
                {
                    ScrollViewer scrollViewer = new ScrollViewer();

                    if (gTab.HorizontalScroll.Value)
                    {
                        scrollViewer.HorizontalScrollBarVisibility = ScrollBarVisibility.Auto;
                    }
                    else
                    {
                        scrollViewer.HorizontalScrollBarVisibility = ScrollBarVisibility.Hidden;
                    }

                    if (gTab.VerticalScroll.Value)
                    {
                        scrollViewer.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
                    }
                    else
                    {
                        scrollViewer.VerticalScrollBarVisibility = ScrollBarVisibility.Hidden;
                    }
                }
                else
                {
                    // With n = 1, the second page gets the error content. Its header fills the
                    // not-found message.
                    TabItem tabItemCachedViewLoaded = (TabItem)gTab.m_oTab.Items[n];

                    TextBlock errorMessage = new TextBlock() { Text = string.Format(StringTable.GTab_NotFoundTab, tabItemCachedViewLoaded.Header) };

                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.GTabControl, errorMessage.Text);

                    ScrollViewer errorViewer = new ScrollViewer();
                    errorViewer.HorizontalScrollBarVisibility = ScrollBarVisibility.Hidden;
                    errorViewer.VerticalScrollBarVisibility = ScrollBarVisibility.Hidden;
                    errorViewer.Content = errorMessage;
                    errorViewer.SetValue(ScrollViewer.VerticalAlignmentProperty, VerticalAlignment.Center);
                    errorViewer.SetValue(ScrollViewer.HorizontalAlignmentProperty, HorizontalAlignment.Center);

                    tabItemCachedViewLoaded.Content = errorViewer;
                }

                n++;
            }

            TabControl tabControl = gTab.Component as TabControl;

            if (tabControl != null)
            {
                // Pre-caching applies only when the cache is enabled and option index 1 is chosen.
                // IsCaching stays true while every page is initialised and is reset afterwards.
                if (gTab.Cache.IsEnable.Value && gTab.Cache.Options.SelectedIndex == 1)
                {
                    gTab.IsCaching = true;

                    for (int i = 0; i < tabControl.Items.Count; i++)
                    {
                        TabItem tabItem = tabControl.Items[i] as TabItem;

                        if (tabItem == null)
                            continue;

                        // Extra pages beyond the configured entries get null here, so they are
                        // initialised without the debug log lines.
                        string alreadyCachedDrawing = gTab.TabConfig.ColumnsFields.Count > i ? gTab.TabConfig.ColumnsFields[i].Path : null;

                        if (!string.IsNullOrEmpty(alreadyCachedDrawing))
                        {
                            RuntimeLogger.Log(LogLevel.MessageSeverity.Debug, RuntimeSource.GEngine, string.Format(StringTable.PreCaching_Tab_Ending, gTab.Name.Text, alreadyCachedDrawing));
                        }

                        // Each page is initialised with false for the third argument, while the
                        // selected-page path below passes true.
                        InitTabItem(tabControl, tabItem, false, isCaching);

                        if (!string.IsNullOrEmpty(alreadyCachedDrawing))
                        {
                            RuntimeLogger.Log(LogLevel.MessageSeverity.Debug, RuntimeSource.GEngine, string.Format(StringTable.PreCaching_Tab_Ending, gTab.Name.Text, alreadyCachedDrawing));
                        }
                    }

                    gTab.IsCaching = false;
                }
                else if (gTab.m_oTab.IsLoaded || (gTab.ParentDocument != null && gTab.ParentDocument.Cache.IsEnable.Value))
                {
                    // Without pre-caching, only the selected page is built. This happens when the
                    // control is loaded or the parent document caches. Other pages are left to
                    // OnTabSelectionChanged.
                    InitTabItem(tabControl, tabControl.SelectedItem as TabItem, true, false);
                }
            }

            // The check prevents attaching the handler twice when the tab is activated repeatedly.
            if (!gTab.IsSelectionChangedRegistered())
            {
                gTab.RegisterGTabSelectionChanged(new SelectionChangedEventHandler(OnTabSelectionChanged));
            }
        }
        #endregion
    }
}
