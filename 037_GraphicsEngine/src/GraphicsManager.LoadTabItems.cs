/*
 * Fills one page of a GTab with the graphics document named by DocName, or with a message if it
 * can't be shown. The page's ancestors in the visual tree are walked to find a cross reference,
 * and the name is checked against the .gra files under the graphics path. A missing or
 * cross-referenced document gets a logged warning and a centred, wrapped text. Otherwise the
 * document is created through a GEditor, wrapped in a GTabRuntimeView and a ScrollViewer, and
 * placed in the TabItem at nIndex. Nested GTabs, both direct and inside user objects, are
 * refreshed through UpdateGTabItems.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Graphics;
using Graphics.Objects;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings.LogLevel;
using Editors;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Messages;

namespace GraphicsEngine
{
    public partial class GraphicsManager
    {
        public static void LoadGTabItems(GTab gTab, IEngine engine, bool activate, string DocName = "", int nIndex = 0 )
        {
            GDocument document = null;
            GTabRuntimeView oView = null;
            TabItem tabItem = null;
            bool crossReference = false;

            if (!String.IsNullOrEmpty(DocName))
            {
                // A document already displayed by a parent view would be a cross reference
                object parent = VisualTreeHelper.GetParent((DependencyObject)gTab.Component);
                // The walk goes all the way to the root, so a match at any level of nesting marks
                // the reference, not just the nearest parent view.
                while (parent != null)
                {
                    GTabRuntimeView parentView = parent as GTabRuntimeView;
                    if (parentView != null && parentView.Document.Name == DocName)
                        crossReference = true;

                    parent = VisualTreeHelper.GetParent(parent as DependencyObject);
                }
            }

            List<string> docsFound = new List<string>();
            Paths.GetDocumentsWithSubFolders(Paths.GraphicsPath, docsFound, "*.gra", "");

            // An unknown name and a cross reference both end here, and neither builds a view, so a
            // document can never be loaded inside its own display.
            if (!docsFound.Contains(DocName) || crossReference)
            {
                tabItem = (TabItem)gTab.m_oTab.Items[nIndex];

                string strError;
                if (crossReference)
                    strError = String.Format(StringTable.DisplayCrossReference_GGroupScreen, DocName);
                else
                    strError = String.Format(StringTable.GTab_NotFoundTab, tabItem.Header);

                TextBlock oText = new TextBlock() { Text = strError };
                oText.TextWrapping = TextWrapping.Wrap;
                Kernel.Helpers.RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.Graphics, oText.Text);

                ScrollViewer errorViewer = new ScrollViewer();
                errorViewer.HorizontalScrollBarVisibility = ScrollBarVisibility.Hidden;
                errorViewer.VerticalScrollBarVisibility = ScrollBarVisibility.Hidden;
                errorViewer.Content = oText;
                errorViewer.VerticalAlignment = VerticalAlignment.Center;
                errorViewer.HorizontalAlignment = HorizontalAlignment.Center;
                tabItem.Content = errorViewer;
                // Fixing the text to the tab's width makes the wrapping break lines at the tab's
                // edge instead of letting the text grow sideways.
                oText.Width = tabItem.Width;
                return;
            }

            String strDocPath = Paths.FormPath(Paths.GraphicsPath, DocName);
            document = ((AbstractEditor)new GEditor()).CreateDocument(strDocPath) as GDocument;

            // A SelectedIndex of 0 or -1 leaves selectedIndex at 0. For example, with no page
            // selected (-1), page 0 still counts as selected.
            int selectedIndex = 0;
            if (gTab != null && gTab.m_oTab != null && gTab.m_oTab.SelectedIndex > 0)
                selectedIndex = gTab.m_oTab.SelectedIndex;
            bool isSelected = nIndex == selectedIndex;

            oView = new GTabRuntimeView(document, gTab.m_oTab, isSelected);

            // On a caching tab, every page is built up front, so the on-load handler of each video
            // player is removed here.
            if (gTab.IsCaching)
            {
                var videoItems = document.Items.Where(item => item is GVideoPlayer);
                foreach (GVideoPlayer oVideo in videoItems)
                {
                    oVideo.RemoveOnLoadEventHandler();
                }
            }

            // Each nested tab gets its own pages loaded as soon as this document is built.
            var tabItems = document.Items.Where(item => item is GTab);
            foreach (GTab oSubTab in tabItems)
            {
                UpdateGTabItems(oSubTab, engine, true, "", false);
            }

            // Tabs that sit one level down, inside user objects, are refreshed too, using the
            // manager's static engine.
            var docItems = document.Items.Where(item => item is GUserObject);
            foreach (GUserObject oSubObject in docItems)
            {
                var oSubTabs = oSubObject.Children.Where(item => item is GTab);
                foreach (GTab oSubTab in oSubTabs)
                {
                    UpdateGTabItems(oSubTab, GraphicsManager.engine, true, "", false);
                }
            }

            // Cached pages that aren't currently shown are processed now with false, and the
            // selected page is not.
            if (gTab.IsCaching && !isSelected)
                ProcessDocument(document, false);

            tabItem = (TabItem)gTab.m_oTab.Items[nIndex];
            ScrollViewer scrollViewer = new ScrollViewer();

            // Each scroll bar is set to Auto only when its setting is exactly true, and is hidden
            // otherwise.
            if (gTab.VerticalScroll.Value == true)
                scrollViewer.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
            else
                scrollViewer.VerticalScrollBarVisibility = ScrollBarVisibility.Hidden;

            if (gTab.HorizontalScroll.Value == true)
                scrollViewer.HorizontalScrollBarVisibility = ScrollBarVisibility.Auto;
            else
                scrollViewer.HorizontalScrollBarVisibility = ScrollBarVisibility.Hidden;

            // The view keeps a link back to its TabItem before the ScrollViewer becomes the tab's
            // content.
            scrollViewer.Content = oView;
            oView.TabItem = tabItem;
            tabItem.Content = scrollViewer;
        }
    }
}
