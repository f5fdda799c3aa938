/*
 * Tears down a runtime view that has been closed, for the owning graphics manager. It first checks
 * that the view is still in the manager's loaded-view list. It then releases the view's tabs and
 * engine registrations and unhooks document subscriptions. It picks a new active view, detaches
 * the view's event handlers and disposes it.
 */
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using ConfigSuite.RuntimeConfiguration;
using Editors;
using Graphics;
using Graphics.Objects;
using Kernel;
using Kernel.Helpers;
using Kernel.Messages;
using KernelClient;
using System;
using System.Linq;
using System.Windows;

namespace GraphicsEngine
{
    public partial class GraphicsManager
    {
        private sealed partial class DeferredViewAction
        {
            internal void CloseLoadedViews()
            {
                try
                {
                    GRuntimeView view = halveGeEKkr as GRuntimeView;
                    if (view != null)
                    {
                        // A view that is no longer in the list is left untouched, so a second call
                        // for the same view does nothing.
                        if (!Owner.LoadedViews.Contains(view))
                            return;

                        // Every other loaded view gets Tag set to true for the duration of the
                        // teardown; the loop near the end resets them all to null.
                        foreach (GRuntimeView loadedView in Owner.LoadedViews.ToList())
                        {
                            if (loadedView != view)
                                loadedView.Tag = true;
                        }

                        GDocument document = view.Document as GDocument;
                        GRuntimeView runtimeView = halveGeEKkr as GRuntimeView;
                        if (runtimeView != null)
                        {
                            GEngine kernelGEngine = GEngine as GEngine;
                            if (kernelGEngine != null)
                            {
                                kernelGEngine.CleanOpenedScreens(document);

                                // ToList takes a snapshot of the matching items, so the loop does
                                // not enumerate document.Items directly while DisposeGTab runs.
                                foreach (GTab observableGTab in document.Items.Where(gObject => gObject is GTab).ToList())
                                {
                                    UpdateGTabItems(observableGTab, GEngine, false, "", false);
                                    Owner.DisposeGTab(observableGTab);
                                }

                                // Tabs nested one level inside user objects are released the same
                                // way as top-level tabs; deeper nesting is not searched.
                                foreach (GUserObject userObject in document.Items.Where(gObject => gObject is GUserObject).ToList())
                                {
                                    foreach (GTab childGTab in userObject.Children.Where(child => child is GTab).ToList())
                                    {
                                        UpdateGTabItems(childGTab, GEngine, false, "", false);
                                        Owner.DisposeGTab(childGTab);
                                    }
                                }

                                // The engine registration for the view is removed only after all
                                // of its tabs have been processed.
                                kernelGEngine.RemoveGraphicsConfig(runtimeView);
                            }
                        }

                        // The view must leave LoadedViews before the active-view fallback below,
                        // or it could be chosen again as the active view.
                        Owner.LoadedViews.Remove(view);

                        if (view.Owner != null)
                            view.Owner.Activate();

                        // The false argument is passed to both SubscribeObjects and Subscribe,
                        // which here detach the document and its objects from the engine.
                        document.SubscribeObjects(GEngine, false);

                        var tgviewers = document.Items.Where(obj => obj is MultiTagViewer).ToList();
                        foreach (var obj in tgviewers)
                        {
                            ((GEngine)GEngine).UnhookUpdateMTVDynamic(obj as MultiTagViewer);
                        }

                        document.Subscribe(GEngine, false);

                        // Only the first MultiViewerController in the document is notified;
                        // FirstOrDefault yields null when there is none.
                        GViewElement viewerController = document.Items.Where(gObj => gObj is MultiViewerController).FirstOrDefault() as GViewElement;
                        if (viewerController != null)
                            viewerController.GRuntimeView_OnClose();

                        RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.INFORMATIVE, RuntimeSource.KERNEL, string.Format(StringTable.GraphicsManager_ScreenClosed, document.Name, NetworkHelper.LocalMachineName, NetworkHelper.LocalIPAddress, Program.RemotePort));

                        if (Owner.activeView == view)
                        {
                            // If the closed view was active, the first remaining view becomes
                            // active. With an empty list, the active view is cleared.
                            if (Owner.LoadedViews.Count != 0)
                                Owner.activeView = Owner.LoadedViews.ElementAt(0);
                            else
                                Owner.activeView = null;
                        }

                        foreach (GRuntimeView loadedView in Owner.LoadedViews.ToList())
                        {
                            loadedView.Tag = null;
                        }

                        // Handlers are removed before Dispose so the manager holds no references
                        // to the disposed view.
                        view.Closed -= Owner.OnViewClosed;
                        view.Closing -= Owner.OnRuntimeViewClosing;
                        view.Loaded -= Owner.OnViewLoaded;
                        view.Dispose();
                    }
                }
                catch (InvalidOperationException) // concurrent modification of collection while executing
                {
                }
            }
        }
    }
}
