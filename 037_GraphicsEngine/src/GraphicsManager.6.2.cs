/*
 * Tears down and switches the runtime views shown inside the pages of a graphics tab control. Each
 * page holds a ScrollViewer whose content is a GTabRuntimeView, and that view's GDocument may hold
 * further GTab objects. DisposeGTab follows that chain and recurses into nested tabs before
 * disposing each view. OnTabSelectionChanged runs when the selected page changes. It either keeps
 * the page being left alive as a cached view or unsubscribes it, and then initializes the page
 * being entered, going through TryInitializeTabCache when the tab's cache is enabled.
 */
using Graphics;
using Graphics.Elements;
using Graphics.Objects;
using Graphics.Projects;
using HMI.CtxClasses;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace GraphicsEngine;

public partial class GraphicsManager
{
    /// <summary>
    /// Walks every page of gTab's TabControl and disposes each page's runtime view; pages whose
    /// content does not match the ScrollViewer and GTabRuntimeView shape are skipped. Any exception
    /// is caught and dropped, so a failure partway leaves the remaining pages undisposed.
    /// </summary>
    public void DisposeGTab(GTab gTab)
    {
        try
        {
            if (gTab != null)
            {
                if (gTab.m_oTab != null)
                {
                    foreach (object tabObject in gTab.m_oTab.Items)
                    {
                        TabItem tabItem = tabObject as TabItem;
                        if (tabItem != null)
                        {
                            var scrollViewer = tabItem.Content as ScrollViewer;
                            if (scrollViewer != null)
                            {
                                GTabRuntimeView runtimeView = scrollViewer.Content as GTabRuntimeView;
                                if (runtimeView != null)
                                {
                                    var gDocument = runtimeView.Document as GDocument;
                                    if (gDocument != null)
                                    {
                                        if (gDocument.Items != null)
                                        {
                                            // Nested tabs are disposed depth-first, before their
                                            // host view. For example, a tab placed on a page of
                                            // another tab has its own pages' views disposed before
                                            // the outer page's view.
                                            foreach (GTab item in gDocument.Items.Where((IGraphicObject x) => x is GTab))
                                            {
                                                DisposeGTab(item);
                                            }
                                        }
                                    }
                                    // The view is disposed even when it has no GDocument or the
                                    // document has no items.
                                    runtimeView.Dispose();
                                }
                            }
                        }
                    }
                }
            }
        }
        catch (Exception e)
        {
        }
    }

    /// <summary>
    /// Selection handler for a TabControl whose Tag is its owning GTab; any other sender is
    /// ignored. The event argument is cast to SelectionChangedEventArgs and RoutedEventArgs.
    /// </summary>
    private static void OnTabSelectionChanged(object sender, object e)
    {
        TabControl tabControl = null;
        GTab gtab = null;
        TabItem oTab = null;
        ScrollViewer scrollViewerOld = null;
        GTabRuntimeView frameworkElementOld = null;
        GDocument GDOld = null;
        GTabRuntimeView selectedRuntime = null;
        TabItem newTabItem = null;
        ScrollViewer scrollViewerNew = null;
        GTabRuntimeView frameworkElementNew = null;
        tabControl = sender as TabControl;
        if ((object)tabControl != null)
        {
            gtab = tabControl.Tag as GTab;
            if ((object)gtab != null)
            {
                // While the tab is resetting its cache, selection changes are ignored completely:
                // the old page is not cached or unsubscribed, and the new one is not initialized.
                if (gtab.ResetingCache)
                    return;

                // Only the first removed item is handled.
                if (((SelectionChangedEventArgs)e).RemovedItems.Count > 0)
                {
                    oTab = ((SelectionChangedEventArgs)e).RemovedItems[0] as TabItem;
                    if (oTab != null)
                    {
                        // GDOld is set only when the cache exists and is enabled. With the cache
                        // disabled, GDOld stays null and the page being left is unsubscribed
                        // instead of cached.
                        if (gtab.Cache != null && gtab.Cache.IsEnable.Value)
                        {
                            scrollViewerOld = ((ContentControl)oTab).Content as ScrollViewer;
                            if ((object)scrollViewerOld != null)
                            {
                                frameworkElementOld = ((ContentControl)scrollViewerOld).Content as GTabRuntimeView;
                                if ((object)frameworkElementOld != null)
                                {
                                    GDOld = frameworkElementOld.Document as GDocument;
                                }
                            }
                        }
                        if ((object)GDOld != null)
                        {
                            selectedRuntime = frameworkElementOld;
                            // The view being left is flagged as cached and kept, not torn down.
                            selectedRuntime.IsCached = true;
                            // Each element of the cached page is reset. GViewElement items get
                            // their close handler, while GTrend and GVideoPlayer items are reset
                            // to their initial values. Other item types are left as they are.
                            foreach (var item4 in GDOld.Items)
                            {
                                GViewElement obj = item4 as GViewElement;
                                if (obj != null)
                                {
                                    obj.GRuntimeView_OnClose();
                                }
                                else
                                {
                                    Graphics.Objects.GTrend gTrend = item4 as Graphics.Objects.GTrend;
                                    if (gTrend != null)
                                    {
                                        ((AbstractGObject)gTrend).SetObjectInitValues();
                                    }
                                    else
                                    {
                                        GVideoPlayer gVideoPlayer = item4 as GVideoPlayer;
                                        if (gVideoPlayer != null)
                                            ((AbstractGObject)gVideoPlayer).SetObjectInitValues();
                                    }
                                }
                            }
                            selectedRuntime.Focus();
                        }
                        else
                        {
                            // The TabControl is taken from OriginalSource rather than sender. If
                            // OriginalSource is not a TabControl, null is passed.
                            UnsubscribeTabItem(((RoutedEventArgs)e).OriginalSource as TabControl, oTab);
                        }
                    }
                }
                if (((SelectionChangedEventArgs)e).AddedItems.Count > 0)
                {
                    newTabItem = ((SelectionChangedEventArgs)e).AddedItems[0] as TabItem;
                    if ((object)newTabItem != null)
                    {
                        // When TryInitializeTabCache reports true, the new page has been handled
                        // and InitTabItem is skipped.
                        if (TryInitializeTabCache(gtab, newTabItem))
                            return;
                        InitTabItem(((RoutedEventArgs)e).OriginalSource as TabControl, newTabItem, true, false);
                        // With caching disabled, the plain InitTabItem call is the whole setup for
                        // the new page.
                        if (gtab.Cache.IsEnable.Value == false)
                        {
                            return;
                        }
                        scrollViewerNew = ((ContentControl)newTabItem).Content as ScrollViewer;
                        if ((object)scrollViewerNew != null)
                        {
                            frameworkElementNew = ((ContentControl)scrollViewerNew).Content as GTabRuntimeView;
                            if ((object)frameworkElementNew != null && frameworkElementNew.Document is GDocument)
                            {
                                // Cache setup is tried a second time, now that InitTabItem has
                                // built the page's runtime view; its result is not used.
                                TryInitializeTabCache(gtab, newTabItem);
                            }
                        }
                    }
                }
            }
        }
    }
}
