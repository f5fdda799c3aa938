/*
 * Prepares a tab page's runtime document when the tab is opened and tears its subscriptions down
 * when it is closed. InitTabItem loads the page content on first use if it is not yet a
 * ScrollViewer. It then subscribes the document and its objects to LELvm6oNASG, queues on-open
 * actions, and hooks MultiTagViewer updates. It also opens initial screens inside group screens
 * and defers a template refresh until the UI is loaded. UnsubscribeTabItem records the last
 * selected index, closes a view element, and undoes the subscriptions and hooks in roughly reverse
 * order.
 */
using Editors;
using Graphics;
using Graphics.Objects;
using Graphics.Objects.Properties;
using Helpers;
using Kernel;
using Kernel.Engine;
using Kernel.Helpers;
using System;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Threading;
using WPFHelpers.Utils;

namespace GraphicsEngine
{
    public partial class GraphicsManager
    {
        public static void InitTabItem(TabControl tabControl, TabItem tabItem, bool executeOnOpen = true, bool isCaching = false)
        {
            // Null arguments, or a tab that no longer belongs to the control, end the call with no
            // effect.
            if (tabControl == null || tabItem == null || !tabControl.Items.Contains(tabItem))
                return;
            // The tab's position picks its ColumnsFields entry, so ColumnsFields needs an entry at
            // this index whenever it is non-empty.
            int index = ((GTab)tabControl.Tag).m_oTab.Items.IndexOf(tabItem);
            // Content that is not yet a ScrollViewer has not been built, so the page is loaded
            // from the path configured for this tab.
            if (tabItem.Content as ScrollViewer == null && ((GTab)tabControl.Tag).TabConfig.ColumnsFields.Count > 0)
            {
                string path = ((GTab)tabControl.Tag).TabConfig.ColumnsFields[index].Path;

                LoadGTabItems((GTab)tabControl.Tag, LELvm6oNASG, true, path, index);
            }

            // If loading still produced no ScrollViewer, there is no document to initialise.
            if (tabItem.Content as ScrollViewer == null)
                return;

            TabContext context = new TabContext();
            context.runtimeView = ((ScrollViewer)tabItem.Content).Content as GTabRuntimeView;
            context.document = null;
            if (context.runtimeView != null)
                context.document = context.runtimeView.Document as GDocument;

            if (context.document != null)
            {
                // The caching flag applies only while the document is being set up; it is set back
                // to false near the end regardless of the argument.
                context.document.IsCaching = isCaching;
                ((AbstractDocument)context.document).Subscribe(LELvm6oNASG, true);

                if (executeOnOpen)
                {
                    // The on-open action is queued under the document's full name rather than run
                    // immediately.
                    GEngineHelper.AddOnOpenActionToExecute(((AbstractDocument)context.document).FullName, new Action(context.ExecuteOnOpen));
                }

                foreach (IGraphicObject go in context.document.Items.Where(p => p is MultiTagViewer).ToList())
                    ((GEngine)LELvm6oNASG).HookUpdateMTVDynamic(go as MultiTagViewer);

                context.document.SubscribeObjects(LELvm6oNASG, true);

                foreach (IGraphicObject item in context.document.Items.Where(p => p.Type == GraphicElementType.GroupScreen).ToList())
                {
                    GGroupScreen groupScreen = (GGroupScreen)item;
                    // A group screen whose initial-screen combo is at index 0 is left unopened.
                    if ((groupScreen.InitialScreenList as GPropCombo).SelectedIndex == 0)
                        continue;

                    string fullName = Paths.GetDocumentFullNameFromPath(groupScreen.ParentDocument.Path, groupScreen.ParentDocument.Editor.Path, groupScreen.ParentDocument.Editor.Extention);
                    string help = String.Empty;
                    if (GGroupScreen.CanSetScreen((groupScreen.InitialScreenList as GPropCombo).SelectedValue, fullName, groupScreen.ParentDocument, ref help))
                    {
                        // The group screen's own caching flag is saved and restored so that only
                        // this open uses the caller's flag.
                        bool bPrev = groupScreen.IsCaching;
                        groupScreen.IsCaching = isCaching;
                        GEngine.openGraphicInScreen(groupScreen, (groupScreen.InitialScreenList as GPropCombo).SelectedValue);
                        groupScreen.IsCaching = bPrev;
                        // Pending actions run after each screen opens, including on-open actions
                        // queued by that screen.
                        GEngineHelper.ExecutePendingActions();
                    }
                    else
                    {
                        // When the screen cannot be set, the reason returned in help is shown in a
                        // cross-reference grid instead.
                        groupScreen.SetCrossReferenceGrid((groupScreen.InitialScreenList as GPropCombo).SelectedValue, help);
                    }
                }

                foreach (IGraphicObject item in context.document.Items)
                    UpdateTabsRecursive(item, context.document);

                ApplyToDocumentObjects(context.document, true);
                context.document.IsCaching = false;
                // The refresh is queued at Loaded priority, so it runs after the tab's visual tree
                // is loaded.
                Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Loaded, new Action(context.RefreshTabTemplates));
            }

            if (tabItem.Content is ScrollViewer)
                ((ScrollViewer)tabItem.Content).Loaded += new System.Windows.RoutedEventHandler(OnScrollViewerLoaded);
        }

        /// <summary>
        /// c is treated as the tab control and e as the tab item; either being null makes this a
        /// no-op.
        /// </summary>
        private static void UnsubscribeTabItem(object c, object e)
        {
            if (c == null || e == null)
                return;

            ScrollViewer content = ((ContentControl)e).Content as ScrollViewer;
            if (content == null)
                return;
            // The call proceeds if the control has no items or still contains this tab.
            if (!((ItemsControl)c).Items.IsEmpty && !((ItemsControl)c).Items.Contains(e))
                return;

            GTab oTab = 
                (c as System.Windows.FrameworkElement).Tag as GTab;
            // The closing tab's position is remembered; IndexOf yields -1 when the tab is absent.
            if (oTab != null)
                oTab.m_iLastSelectedIndex = oTab.m_oTab.Items.IndexOf(e);

            if (content.Content == null)
                return;

            GDocument doc = null;
            GTabRuntimeView runtimeView = content.Content as GTabRuntimeView;
            if (runtimeView != null)
                doc = runtimeView.Document as GDocument;
            else
                doc = null;

            if (doc == null)
                return;

            // Only the first GViewElement found is closed, because the loop breaks after it.
            foreach (IGraphicObject go in doc.Items)
            {
                GViewElement view = go as GViewElement;
                if (view != null)
                {
                    view.GRuntimeView_OnClose();
                    break;
                }
            }

            // Objects are unsubscribed before the document, the reverse of the order used when the
            // tab is opened.
            doc.SubscribeObjects(LELvm6oNASG, false);
            foreach(IGraphicObject go in doc.Items.Where(p=> p is MultiTagViewer).ToList())
                ((GEngine)LELvm6oNASG).UnhookUpdateMTVDynamic(go as MultiTagViewer);
            ((AbstractDocument)doc).Subscribe(LELvm6oNASG, false);
            ApplyToDocumentObjects(doc, false);
        }
    }
}
