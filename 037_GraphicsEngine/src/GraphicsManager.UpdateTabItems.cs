/*
 * Opens or closes the contents of a graphics tab control described by a GTab. On activation, each
 * configured tab item is checked against the graphics documents collected from the graphics
 * folder, and a tab that fails the check gets a centered not-found message and a logged warning.
 * Then either every tab is initialized up front, when caching is on with option index 1, or only
 * the selected tab, once the control is loaded or its parent document caches. On deactivation,
 * every tab hosting a runtime document is torn down recursively through nested GTabs, including
 * those inside user objects. Both paths end by registering the selection-changed handler if it is
 * missing.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Graphics;
using Graphics.Objects;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Messages;

namespace GraphicsEngine
{
    public partial class GraphicsManager
    {
        /// <summary>
        /// Apri o attiva la scheda aggiornandola in base al suo contenuto
        /// </summary>
        public static void UpdateGTabItems( GTab gTab, IEngine engine, bool activate, string DocName = "", bool isCaching = false )
        {
            if (activate)
            {
                // index pairs each GTabItem in ColumnsFields with the TabItem at the same position
                // in m_oTab.Items, so both collections are read in the same order and Items[index]
                // must exist whenever the else branch runs.
                int index = 0;
                List<string> documentMissedList = new List<string>();
                // The helper is given the graphics path, the "*.gra" pattern and the list to fill;
                // entries are later compared to tabItem.Path by exact string match.
                Kernel.Helpers.Paths.GetDocumentsWithSubFolders(Kernel.Helpers.Paths.GraphicsPath, documentMissedList, "*.gra", "");

                foreach (GTabItem tabItem in (System.Collections.ObjectModel.Collection<GTabItem>)gTab.TabConfig.ColumnsFields)
                {
                    // A path equal to DocName takes the else branch even when it is listed: with
                    // DocName "Main" and a tab path "Main", that tab gets the not-found message.
                    // The default empty DocName only matches an empty path.
                    if (documentMissedList.Contains(tabItem.Path) && tabItem.Path != DocName)
                    {
                        // Scrollbar visibility follows the GTab flags: Auto when VerticalScroll or
                        // HorizontalScroll is true, Hidden when false.
                        ScrollViewer scr = new ScrollViewer();
                        if (gTab.VerticalScroll.Value)
                        {
                            scr.VerticalScrollBarVisibility = System.Windows.Controls.ScrollBarVisibility.Auto;
                        }
                        else
                        {
                            scr.VerticalScrollBarVisibility = System.Windows.Controls.ScrollBarVisibility.Hidden;
                        }
                        if (gTab.HorizontalScroll.Value)
                        {
                            scr.HorizontalScrollBarVisibility = System.Windows.Controls.ScrollBarVisibility.Auto;
                        }
                        else
                        {
                            scr.HorizontalScrollBarVisibility = System.Windows.Controls.ScrollBarVisibility.Hidden;
                        }
                    }
                    else
                    {
                        // The direct cast throws if the item at this position is not a TabItem;
                        // its previous content is replaced by the message view.
                        TabItem notFoundTab = (TabItem)gTab.m_oTab.Items[index];
                        System.Windows.Controls.TextBlock sourceBlock = new System.Windows.Controls.TextBlock();
                        sourceBlock.Text = string.Format(StringTable.GTab_NotFoundTab, tabItem.Path);
                        RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Warning, RuntimeSource.Graphics, sourceBlock.Text);
                        ScrollViewer source = new ScrollViewer();
                        source.HorizontalScrollBarVisibility = System.Windows.Controls.ScrollBarVisibility.Hidden;
                        source.VerticalScrollBarVisibility = System.Windows.Controls.ScrollBarVisibility.Hidden;
                        source.Content = (object)sourceBlock;
                        source.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                        source.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                        notFoundTab.Content = (object)source;
                    }
                    index++;
                }

                TabControl tabControl = gTab.Component as TabControl;
                if (tabControl != null)
                {
                    // IsCaching stays true for the whole pre-caching loop and is reset after it.
                    if (gTab.Cache.IsEnable.Value && gTab.Cache.Options.SelectedIndex == 1)
                    {
                        gTab.IsCaching = true;
                        for (int i = 0; i < tabControl.Items.Count; i++)
                        {
                            TabItem cachedTab = tabControl.Items[i] as TabItem;
                            if (cachedTab == null)
                                continue;
                            string startMsg = null;
                            // Tabs beyond the configured list still get initialized below, but
                            // with startMsg null they are not logged.
                            if (((System.Collections.ObjectModel.Collection<GTabItem>)gTab.TabConfig.ColumnsFields).Count > i)
                                startMsg = ((System.Collections.ObjectModel.Collection<GTabItem>)gTab.TabConfig.ColumnsFields)[i].Path;
                            if (!string.IsNullOrEmpty(startMsg))
                            {
                                Kernel.Helpers.RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.Graphics, string.Format(StringTable.PreCaching_Tab_Ending, gTab.Name.Text, startMsg));
                            }
                            // Each tab is passed false with the caller's isCaching, unlike the
                            // single selected-tab call below, which passes true and false.
                            InitTabItem(tabControl, cachedTab, false, isCaching);
                            if (!string.IsNullOrEmpty(startMsg))
                            {
                                Kernel.Helpers.RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.Graphics, string.Format(StringTable.PreCaching_Tab_Ending, gTab.Name.Text, startMsg));
                            }
                        }
                        gTab.IsCaching = false;
                    }
                    else if (gTab.m_oTab.IsLoaded || (gTab.ParentDocument != null && gTab.ParentDocument.Cache.IsEnable.Value))
                    {
                        // Nothing is initialized when neither condition holds; SelectedItem yields
                        // null here if nothing is selected.
                        InitTabItem(tabControl, tabControl.SelectedItem as TabItem, true, false);
                    }
                }
            }
            else
            {
                foreach (object obj in (System.Collections.IEnumerable)gTab.m_oTab.Items)
                {
                    // Only tabs wrapping a GTabRuntimeView with a GDocument match, so not-found
                    // tabs whose ScrollViewer holds a TextBlock are skipped.
                    if (obj is TabItem selected && ((ContentControl)selected).Content is ScrollViewer source && source.Content is GTabRuntimeView && (source.Content as GTabRuntimeView).Document is GDocument selected_view_document)
                    {
                        if ((object)gTab.m_oTab.SelectedItem == obj)
                        {
                            // The exact type comparison ignores subclasses of GViewElement, and
                            // only the first match in the selected tab is closed.
                            GViewElement graphElement = selected_view_document.Items.FirstOrDefault(c => c.GetType() == typeof(GViewElement)) as GViewElement;
                            graphElement?.GRuntimeView_OnClose();
                        }
                        foreach (GTab childTab in selected_view_document.Items.Where(c => c is GTab))
                            UpdateGTabItems(childTab, engine, false, "", false);
                        foreach (GUserObject userObject in selected_view_document.Items.Where(c => c is GUserObject))
                        {
                            foreach (GTab childTab in userObject.Children.Where(c => c is GTab))
                                UpdateGTabItems(childTab, GraphicsManager.engine, false, "", false);
                        }
                        // ToList takes a snapshot of the viewers before unhooking; the cast throws
                        // if the static engine is not a GEngine.
                        foreach (IGraphicObject graphicObject in selected_view_document.Items.Where(c => c is Graphics.Objects.MultiTagViewer).ToList())
                            ((GEngine)GraphicsManager.engine).UnhookUpdateMTVDynamic(graphicObject as Graphics.Objects.MultiTagViewer);
                        // Both subscription calls receive false and run only after nested tabs and
                        // viewers are handled, objects first and then the document.
                        selected_view_document.SubscribeObjects(engine, false);
                        selected_view_document.Subscribe(engine, false);
                    }
                }
            }
            // This runs on both branches; the check keeps repeated calls from adding
            // OnTabSelectionChanged more than once.
            if (!gTab.IsSelectionChangedRegistered())
                gTab.RegisterGTabSelectionChanged(OnTabSelectionChanged);
        }
    }
}
