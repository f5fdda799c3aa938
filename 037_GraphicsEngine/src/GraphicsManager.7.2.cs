/*
 * Prepares the cache of a tab's runtime document and returns whether it did. The method walks from
 * the tab's content through a ScrollViewer and a GTabRuntimeView to its GDocument, and returns
 * false if any link is missing or the tab's cache is off. It then initializes cache functions on
 * that document and on the documents of nested cache-enabled tabs and group screens. Next it
 * queues and runs open actions, starts the first matching view element, and runs the templates'
 * tag-changed handlers.
 */
using Editors;
using Graphics;
using Graphics.Objects;
using System;
using System.Linq;
using System.Windows.Controls;
using WPFHelpers.Utils;

namespace GraphicsEngine
{
    public partial class GraphicsManager
    {
        private static bool TryInitializeTabCache(object c, object e)
        {
            DocumentContext context = new DocumentContext();

            // c must be a GTab and e a ContentControl, since the casts below throw on any other
            // type.
            if (c == null || e == null)
                return false;

            if (!((GTab)c).Cache.IsEnable.Value)
                return false;

            ScrollViewer scrollViewer_1 = ((ContentControl)e).Content as ScrollViewer;

            if (scrollViewer_1 == null)
                return false;

            GTabRuntimeView gTabRuntimeView = scrollViewer_1.Content as GTabRuntimeView;

            if (gTabRuntimeView == null)
                return false;

            IDocument document = gTabRuntimeView.Document;
            context.document = document as GDocument;

            if (context.document == null)
                return false;

            // The runtime view is marked as not cached before its document's caches are set up.
            gTabRuntimeView.IsCached = false;
            context.document.InitializeCacheFunctions();

            foreach (IGraphicObject graphicObject in context.document.Items)
            {
                var contenctControlLocker = graphicObject as GTab;

                // A nested tab counts only if its own cache is enabled and it has a tab control.
                if (contenctControlLocker != null && contenctControlLocker.Cache.IsEnable.Value && contenctControlLocker.m_oTab != null)
                {
                    var splittedTab = ((TabControl)contenctControlLocker.m_oTab).SelectedContent as ScrollViewer;

                    if (splittedTab != null && splittedTab.Content is GTabRuntimeView splittedView)
                    {
                        GDocument gDocument = splittedView.Document as GDocument;

                        if (gDocument != null)
                        {
                            gDocument.InitializeCacheFunctions();
                            // Skips the recursive tab update and the group-screen check for this
                            // item, because its document is already initialized.
                            continue;
                        }
                    }
                }

                UpdateTabsRecursive(graphicObject, context.document);

                var groupScreen = graphicObject as GGroupScreen;

                if (groupScreen == null)
                    continue;

                GContentControl contentControl = groupScreen.ContentControl;

                if (contentControl == null)
                    continue;

                ScrollViewer scrollViewer_2 = ((ContentControl)contentControl).Content as ScrollViewer;

                if (scrollViewer_2 == null)
                    continue;

                GTabRuntimeView groupRuntimeView = scrollViewer_2.Content as GTabRuntimeView;

                if (groupRuntimeView == null)
                    continue;

                GDocument gDocument_2 = groupRuntimeView.Document as GDocument;

                if (gDocument_2 != null)
                    gDocument_2.InitializeCacheFunctions();
            }

            // The open action is registered under the document's full name and then run at once by
            // the pending-action call.
            GEngineHelper.AddOnOpenActionToExecute(((AbstractDocument)context.document).FullName, new Action(context.OnOpenAction));
            GEngineHelper.ExecutePendingActions();

            // The as-cast gives null if the matched item is not a GViewElement, and the timer is
            // then not started.
            GViewElement viewElement = context.document.Items.FirstOrDefault<IGraphicObject>(PredicateCache.Instance.IsExactTypeMatch4) as GViewElement;

            if (viewElement != null)
            {
                viewElement.InitOnWhile();
                viewElement.StartTimer();
            }

            context.document.ExecuteTemplatesAllOnTagChanged();
            return true;
        }
    }
}
