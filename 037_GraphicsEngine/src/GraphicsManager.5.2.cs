/*
 * Fills one page of a GTab control at runtime with a graphics document that is loaded by name. It
 * first walks up the visual tree to check whether a runtime view of the same document already
 * encloses the tab. If the name is among the .gra documents found under the graphics path and
 * there is no such enclosing view, it builds the document through a GEditor and updates the tabs
 * nested in it. The document view is then placed in a scroll viewer as the page content. Otherwise
 * it logs an error and shows the same message as centred, wrapped text in that page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using ConfigSuite.Internationalization;
using Editors;
using Graphics;
using Graphics.Objects;
using Kernel.Helpers;
using Kernel.Messages;
using System.Windows.Media;
using ConfigSuite.ProjectSettings;

namespace GraphicsEngine
{
    public partial class GraphicsManager
    {
        public static void LoadGTabItems(GTab gTab,
                                         Kernel.Engine.IEngine engine,
                                         bool activate,
                                         string DocName = "",
                                         int nIndex = 0)
        {
            // Set when the requested document already contains this tab, so loading it again would
            // nest the document inside itself.
            bool recursive = false;

            if (!string.IsNullOrEmpty(DocName))
            {
                // Climbs every ancestor up to the root without stopping early, and checks whether
                // any of them is a runtime view of this same document.
                for (object? o = VisualTreeHelper.GetParent((DependencyObject)gTab.Component); null != o; o = VisualTreeHelper.GetParent(o as DependencyObject))
                {
                    var runtimeView = o as GTabRuntimeView;

                    if (null != runtimeView &&
                        runtimeView.Document.Name == DocName)
                        recursive = true;
                }
            }

            List<string> documents = new List<string>();
            // Gathers the known document names, including those in subfolders, so the requested
            // name can be checked for an exact match before loading.
            Paths.GetDocumentsWithSubFolders(Paths.GraphicsPath, documents, "*.gra", "");

            if (documents.Contains(DocName) && !recursive)
            {
                GDocument? gDoc;
                int selected = 0;

                {
                    AbstractEditor editor = new GEditor();
                    gDoc = editor.CreateDocument(Paths.FormPath(Paths.GraphicsPath, DocName)) as GDocument;
                }

                // selected stays 0 when the tab is missing or its SelectedIndex is 0 or -1. The
                // view is marked active when nIndex equals selected: nIndex 2 with SelectedIndex 2
                // gives true, and with SelectedIndex -1 only page 0 counts as active.
                if (null != gTab &&
                    null != gTab.m_oTab &&
                    0 < gTab.m_oTab.SelectedIndex)
                    selected = gTab.m_oTab.SelectedIndex;

                var runtimeView1 = new GTabRuntimeView(gDoc, gTab!.m_oTab, nIndex == selected);

                // With caching on, each video player in the document has its on-load handler
                // removed.
                if (gTab.IsCaching)
                    foreach (IGraphicObject obj in gDoc!.Items.Where((x) => x is GVideoPlayer))
                        (obj as GVideoPlayer)!.RemoveOnLoadEventHandler();

                // Nested tabs are filled too, both top-level ones and those found among
                // user-object children, so their pages load along with this document.
                foreach (IGraphicObject gCompObj in gDoc!.Items.Where((prop) => prop is GTab))
                    UpdateGTabItems((GTab)gCompObj, engine, true, "", false);

                foreach (IGraphicObject userObj in gDoc.Items.Where((prop) => prop is GUserObject))
                    foreach (IGraphicObject childObj in ((GUserObject)userObj).Children.Where((prop) => prop is GTab))
                        UpdateGTabItems((GTab)childObj, LELvm6oNASG, true, "", false);

                // nIndex must be a valid position in the tab's item list.
                var tabItem = (gTab.m_oTab.Items[nIndex] as TabItem)!;

                ScrollViewer scrollViewer = new ScrollViewer();

                if (gTab.HorizontalScroll!.Value)
                    scrollViewer.HorizontalScrollBarVisibility = ScrollBarVisibility.Auto;
                else
                    scrollViewer.HorizontalScrollBarVisibility = ScrollBarVisibility.Hidden;

                if (gTab.VerticalScroll!.Value)
                    scrollViewer.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
                else
                    scrollViewer.VerticalScrollBarVisibility = ScrollBarVisibility.Hidden;

                // The view keeps a reference back to its page, and the scroll viewer becomes that
                // page's content.
                scrollViewer.Content = runtimeView1;
                runtimeView1.TabItem = tabItem;
                tabItem.Content = scrollViewer;

                return;
            }
            else
            {
                string errorMessage;
                var tabItem1 = (gTab.m_oTab.Items[nIndex] as TabItem)!;

                // The message names the missing tab header, or names the document for a
                // self-reference.
                if (!recursive)
                    errorMessage = string.Format(StringTable.GTab_NotFoundTab, tabItem1.Header);
                else
                    errorMessage = string.Format(StringTable.DisplayCrossReference_GGroupScreen, DocName);

                var textBlock = new TextBlock { Text = errorMessage };

                textBlock.TextWrapping = TextWrapping.Wrap;
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.ERROR,
                                  RuntimeSource.RUNTIMEGRAPHICS,
                                  textBlock.Text);

                var scrollViewer1 = new ScrollViewer();
                scrollViewer1.HorizontalScrollBarVisibility = ScrollBarVisibility.Hidden;
                scrollViewer1.VerticalScrollBarVisibility = ScrollBarVisibility.Hidden;
                scrollViewer1.Content = textBlock;

                scrollViewer1.SetValue(FrameworkElement.VerticalAlignmentProperty, VerticalAlignment.Center);
                scrollViewer1.SetValue(FrameworkElement.HorizontalAlignmentProperty, HorizontalAlignment.Center);
                tabItem1.Content = scrollViewer1;

                // Matching the page width gives the wrapped text a bound to wrap against.
                textBlock.Width = tabItem1.Width;

                return;
            }
        }
    }
}
