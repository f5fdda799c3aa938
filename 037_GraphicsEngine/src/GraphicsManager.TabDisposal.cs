/*
 * Handles teardown of a GTab's tab pages and switching between them. DisposeGTab walks each
 * TabItem through its ScrollViewer to its GTabRuntimeView, recurses into nested GTab items, and
 * then disposes that view. OnTabSelectionChanged reads the GTab from the TabControl's Tag and
 * first handles the page being left. That page is either cached, when the GTab's cache is enabled,
 * or passed to HandleTabSelectionChanged. It then activates or initializes the page being entered,
 * calling ProcessDocument with false for the old page and true for the new one.
 */
using Flowchart.Objects;
using Graphics;
using Graphics.Objects;
using Kernel;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Serialization;
using Timer = System.Timers.Timer;

namespace GraphicsEngine;

public partial class GraphicsManager
{
    public void DisposeGTab(GTab gTab)
    {
        try
        {
            if (gTab != null)
            {
                if (gTab.m_oTab != null)
                {
                    foreach (var item in gTab.m_oTab.Items)
                    {
                        var tabitem = item as TabItem;
                        if (tabitem == null)
                            continue;

                        ScrollViewer scrollViewer = tabitem.Content as ScrollViewer;
                        if (scrollViewer == null)
                            continue;

                        GTabRuntimeView gRuntimeView = scrollViewer.Content as GTabRuntimeView;
                        if (gRuntimeView == null)
                            continue;

                        var gDocument = gRuntimeView.Document as GDocument;

                        if (gDocument != null && gDocument.Items != null)
                        {
                            // Items that are DiagramEditor or FlowchartEditor but not GTab become
                            // null under the cast below, and DisposeGTab returns at its first null
                            // check without doing anything for them.
                            var gTabItems = gDocument.Items.Where(r =>
                                r is GTab || r is DiagramEditor || r is FlowchartEditor);

                            foreach (var graphicObject in gTabItems)
                            {
                                DisposeGTab(graphicObject as GTab);
                            }
                        }

                        // Nested tabs found in this page's document are disposed before this view,
                        // so inner runtime views go first.
                        gRuntimeView.Dispose();
                    }
                }
            }
        }
        catch
        {
            // An exception from any page ends the loop, so later pages are not disposed, and the
            // caller is not told.
            ;//IGNORE
        }
    }

    private static void OnTabSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        var tabControl = sender as TabControl;
        if (tabControl == null)
            return;

        var gTab = tabControl.Tag as GTab;
        if (gTab == null)
            return;

        // While the GTab is resetting its cache, every selection change is ignored, including the
        // ProcessDocument calls below.
        if (gTab.ResetingCache)
        {
            return;
        }

        if (e.RemovedItems.Count > 0)
        {
            // Only the first removed item is looked at.
            TabItem itemRemoved = e.RemovedItems[0] as TabItem;

            if (itemRemoved != null)
            {
                // The leaving page's document is processed with false before deciding whether to
                // cache or tear it down.
                ProcessDocument(GetTabDocument(itemRemoved), false);

                bool isCached = false;

                if (gTab.Cache != null && gTab.Cache.IsEnable.Value)
                {
                    ScrollViewer removedScrollViewer = itemRemoved.Content as ScrollViewer;

                    if (removedScrollViewer != null)
                    {
                        GTabRuntimeView runtimeView = removedScrollViewer.Content as GTabRuntimeView;
                        if (runtimeView != null)
                        {
                            var document = runtimeView.Document as GDocument;

                            if (document != null)
                            {
                                // The view is marked cached and its items are reset in place. View
                                // elements get their close hook, and trends and video players get
                                // their init values. Other item types are left untouched.
                                runtimeView.IsCached = true;

                                foreach (var graphicObject in document.Items)
                                {
                                    GViewElement viewElement = graphicObject as GViewElement;
                                    if (viewElement != null)
                                    {
                                        viewElement.GRuntimeView_OnClose();
                                    }
                                    else
                                    {
                                        GTrend trend = graphicObject as GTrend;

                                        if (trend != null)
                                        {
                                            trend.SetObjectInitValues();
                                        }
                                        else
                                        {
                                            GVideoPlayer videoplayer =
                                                graphicObject as GVideoPlayer;

                                            if (videoplayer != null)
                                            {
                                                videoplayer.SetObjectInitValues();
                                            }
                                        }
                                    }
                                }

                                // Cache functions are paused only after every item has been reset,
                                // and then the cached view takes focus.
                                document.PauseCacheFunctions();

                                runtimeView.Focus();
                                isCached = true;
                            }
                        }
                    }
                }

                // Only a page that was not cached goes through HandleTabSelectionChanged. A cached
                // page keeps its runtime view, which is not disposed here.
                if (!isCached)
                    HandleTabSelectionChanged(e.OriginalSource as TabControl, itemRemoved);
            }
        }

        if (e.AddedItems.Count <= 0)
            return;

        TabItem itemAdded = e.AddedItems[0] as TabItem;
        if (itemAdded == null)
            return;

        // When activation fails, the page is built by InitTabItem. With caching enabled and a
        // GDocument view now present, activation is tried once more, and the result of that second
        // try is not checked.
        if (!TryActivateTab(gTab, itemAdded))
        {
            InitTabItem(e.OriginalSource as TabControl, itemAdded, true, false);

            if (gTab.Cache.IsEnable.Value)
            {
                ScrollViewer addedScrollViewer = itemAdded.Content as ScrollViewer;

                if (addedScrollViewer != null)
                {
                    GTabRuntimeView addedRuntimeView = addedScrollViewer.Content as GTabRuntimeView;
                    if (addedRuntimeView != null && addedRuntimeView.Document is GDocument)
                    {
                        TryActivateTab(gTab, itemAdded);
                    }
                }
            }
        }

        // The entered page's document is processed with true last, after activation or
        // initialization.
        ProcessDocument(GetTabDocument(itemAdded), true);
    }
}
