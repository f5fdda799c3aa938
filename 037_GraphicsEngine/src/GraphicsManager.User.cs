/*
 * Activates a cached tab by finding the runtime document shown inside its TabItem and preparing it
 * and any nested documents for display. It unwraps the tab's ScrollViewer, runtime view and
 * GDocument, and returns false as soon as one of these is missing. It then initializes cache
 * functions on the main document and on documents nested in cached tabs or group screens, and
 * updates the object tree for other items. Finally it runs the queued open action, starts the
 * first view element's timer and fires the templates' tag-changed handlers.
 */
using Graphics;
using Graphics.Objects;
using System.Linq;
using System.Windows.Controls;
using WPFHelpers.Utils;

namespace GraphicsEngine
{
    public partial class GraphicsManager
    {
        private static bool TryActivateTab(GTab p_oTab, TabItem tabItem)
        {
            DocumentState state = new DocumentState();
            GTabRuntimeView tabView;
            GViewElement GraphicTimer;

            if (p_oTab == null) return false;
            if (tabItem == null) return false;
            if (!p_oTab.Cache.IsEnable.Value) return false;

            var scrollViewer = tabItem.Content as ScrollViewer;
            if (scrollViewer == null) return false;

            tabView = scrollViewer.Content as GTabRuntimeView;
            if (tabView == null) return false;

            state.Document = tabView.Document as GDocument;
            if (state.Document == null) return false;

            tabView.IsCached = false;
            state.Document.InitializeCacheFunctions();

            GDocument doc;
            GTab l_oTab;
            GGroupScreen l_oGroupScreen;
            GContentControl l_oContent;

            // 扫描文档中的图形对象
            foreach (IGraphicObject cur in state.Document.Items)
            {
                l_oTab = cur as GTab;
                // A nested cached tab whose selected content resolves to a document only has that
                // document's cache functions initialized, and UpdateObjectTree is skipped for it.
                // Any other item falls through to the tree update.
                if (l_oTab != null && l_oTab.Cache.IsEnable.Value && l_oTab.m_oTab != null)
                {
                    scrollViewer = ((TabControl)l_oTab.m_oTab).SelectedContent as ScrollViewer;
                    if (scrollViewer != null && scrollViewer.Content is GTabRuntimeView)
                    {
                        doc = (scrollViewer.Content as GTabRuntimeView).Document as GDocument;
                        if (doc != null)
                        {
                            doc.InitializeCacheFunctions();
                            continue;
                        }
                    }
                }

                UpdateObjectTree(cur, state.Document);

                // For a group screen, the ContentControl, ScrollViewer, runtime view and document
                // are unwrapped in turn, and a missing link skips only that item.
                l_oGroupScreen = cur as GGroupScreen;
                if (l_oGroupScreen == null)
                {
                    continue;
                }

                l_oContent = l_oGroupScreen.ContentControl;
                if (l_oContent == null)
                {
                    continue;
                }

                scrollViewer = l_oContent.Content as ScrollViewer;
                if (scrollViewer == null)
                {
                    continue;
                }

                tabView = scrollViewer.Content as GTabRuntimeView;
                if (tabView == null)
                {
                    continue;
                }

                doc = tabView.Document as GDocument;
                if (doc != null)
                {
                    doc.InitializeCacheFunctions();
                }
            }

            // The open action is queued under the document's FullName and then run at once by
            // ExecutePendingActions.
            WPFHelpers.Utils.GEngineHelper.AddOnOpenActionToExecute(((Editors.AbstractDocument)state.Document).FullName, state.OpenGraphicView);
            WPFHelpers.Utils.GEngineHelper.ExecutePendingActions();

            // Only the first GViewElement in Items gets its timer started, and a document with
            // none skips this step.
            GraphicTimer = state.Document.Items.FirstOrDefault(i => i is GViewElement) as GViewElement;
            if (GraphicTimer != null)
            {
                GraphicTimer.InitOnWhile();
                GraphicTimer.StartTimer();
            }

            state.Document.ExecuteTemplatesAllOnTagChanged();
            return true;
        }
    }
}
