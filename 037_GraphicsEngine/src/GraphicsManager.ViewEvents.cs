/*
 * Event handlers for the runtime views that the graphics manager creates. When a view is loaded,
 * its document's group boxes, tabs and group screens are initialised, and nested views are handled
 * by recursion. When a view closes, the outcome depends on the document's cache setting. If
 * caching is off, the view's owned windows are closed and the close goes ahead. If caching is on,
 * the close is cancelled and the view and its objects are reset to their initial values and marked
 * as cached. Activation and visibility handlers keep the engine's current view up to date, and
 * each one-shot handler detaches itself after its first use.
 */
using ConfigSuite;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings.LogLevel;
using Editors;
using Graphics;
using Graphics.Objects;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Messages;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WPFHelpers.Utils;

namespace GraphicsEngine
{
    public partial class GraphicsManager
    {
        /// <summary>
        /// Activates a GRuntimeView the first time it becomes visible. Senders of any other type,
        /// and changes to a non-visible state, are ignored.
        /// </summary>
        private void IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            GRuntimeView view = null;
            if (sender is GRuntimeView gv)
                view = gv;

            if (view != null && view.Visibility == Visibility.Visible)
            {
                view.Activate();
                // Detaching here makes the handler one-shot, so a view that is hidden and shown
                // again is not reactivated by this handler.
                view.IsVisibleChanged -= IsVisibleChanged;
            }
        }

        private void OnViewLoaded(object sender, RoutedEventArgs e)
        {
            InitializeViewObjects(sender);
        }

        /// <summary>
        /// Detaches itself before running the pending actions, so each ScrollViewer triggers
        /// GEngineHelper.ExecutePendingActions at most once from its Loaded event.
        /// </summary>
        private static void OnScrollViewerLoaded(object sender, RoutedEventArgs e)
        {
            if (sender is ScrollViewer sw)
            {
                sw.Loaded -= OnScrollViewerLoaded;
                GEngineHelper.ExecutePendingActions();
            }
        }

        /// <summary>
        /// Walks the document's items. For tabs and group screens whose content is a ScrollViewer,
        /// it recurses on that ScrollViewer's content, so nested views get the same treatment. Any
        /// argument that is neither GRuntimeView nor GTabRuntimeView yields no document, which ends
        /// the recursion.
        /// </summary>
        private void InitializeViewObjects(object view)
        {
            GDocument document = null;
            if (view is GRuntimeView rv)
                document = rv.Document as GDocument;
            else if (view is GTabRuntimeView tc)
                document = tc.Document as GDocument;

            if (document != null)
            {
                IEnumerator<IGraphicObject> enumerator = document.Items.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        IGraphicObject current = enumerator.Current;

                        if (current is GGroupbox groupbox)
                            groupbox.UpdateBorders();
                        else if (current is GTab groupLabel)
                        {
                            TabControl tabControl = groupLabel.Component as TabControl;

                            if (tabControl != null)
                            {
                                var tabEnumerator = ((System.Collections.IEnumerable)tabControl.Items).GetEnumerator();
                                try
                                {
                                    while (tabEnumerator.MoveNext())
                                    {
                                        // This direct cast throws InvalidCastException if the tab
                                        // control holds an item that is not a TabItem.
                                        TabItem tabItem = (TabItem)tabEnumerator.Current;
                                        if (tabItem.Content is ScrollViewer sv2)
                                            InitializeViewObjects(sv2.Content);
                                    }
                                }
                                finally
                                {
                                    if (tabEnumerator is IDisposable disposable2)
                                        disposable2.Dispose();
                                }
                            }
                        }
                        else if (current is GGroupScreen groupScreen)
                        {
                            GContentControl innerContentControl = groupScreen.ContentControl;

                            if (innerContentControl.Content is ScrollViewer sv)
                                InitializeViewObjects(sv.Content);
                        }
                    }
                }
                finally
                {
                    if (enumerator != null)
                        enumerator.Dispose();
                }
            }
        }

        /// <summary>
        /// Returns at once if an earlier handler already cancelled the close.
        /// </summary>
        private void OnViewClosing(object sender, CancelEventArgs e)
        {
            if (e.Cancel)
                return;

            try
            {
                GRuntimeView active = sender as GRuntimeView;

                if (active == null)
                    return;

                GDocument document = active.Document as GDocument;

                if (document == null)
                    return;

                if (!document.Cache.IsEnable.Value)
                {
                    //Verify and close child windows
                    if (active.OwnedWindows != null)
                    {
                        foreach (Window ow in active.OwnedWindows)
                        {
                            ow.Owner = null;
                            ow.Close();
                        }
                    }

                    return;
                }

                // Cancelling keeps the window alive. The steps below restore its initial values
                // and set IsCached, so a later close of the same view returns early at the check
                // below.
                e.Cancel = true;

                // Views already cached, or for which Add on trackedViews returns false, are
                // skipped. The finally below removes the entry, so it lasts only while this close
                // is being handled.
                if (active.IsCached || !trackedViews.Add(active))
                    return;

                try
                {
                    // Focus is cleared and then moved to the view and its content before the close
                    // callback and the reset run, so no inner control keeps keyboard focus.
                    Keyboard.ClearFocus();
                    active.Focus();

                    FrameworkElement element = active.Content as FrameworkElement;

                    if (element != null)
                        element.Focus();

                    try
                    {
                        // Only the first GViewElement in the document receives
                        // GRuntimeView_OnClose. The finally block makes sure the reset, the cached
                        // flag and the log entry still happen if that callback throws.
                        GViewElement view = document.Items.OfType<GViewElement>().FirstOrDefault();

                        view?.GRuntimeView_OnClose();
                    }
                    finally
                    {
                        active.SetWindowInitValues();

                        document.SetObjectsInitValues();

                        active.IsCached = true;

                        RuntimeLogger.Log(MessageSeverity.Debug, RuntimeSource.Graphics, string.Format(StringTable.GraphicsManager_ScreenClosed, document.Name, NetworkHelper.LocalMachineName, NetworkHelper.LocalIPAddress, RuntimeConfiguration.Program.RemotePort));

                        // Activates and focuses the owner window so it takes over from the view
                        // being closed.
                        if (active.Owner != null)
                        {
                            active.Owner.Activate();
                            active.Owner.Focus();
                        }
                    }
                }
                finally
                {
                    trackedViews.Remove(active);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged at Error severity and swallowed. e.Cancel keeps whatever
                // value it had when the throw occurred.
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Graphics, ex);
            }
        }

        /// <summary>
        /// Records the most recently activated GRuntimeView as the engine's actualView. The
        /// comparison skips the write when that view is already current.
        /// </summary>
        private void OnViewActivated(object sender, RoutedEventArgs e)
        {
            if (sender is GRuntimeView view && ((GEngine)engine).actualView != view)
                ((GEngine)engine).actualView = view;
        }
    }
}
