/*
 * Tears down a runtime view when it closes. CloseView takes the view from State and returns early
 * if State is not a view, the view is not loaded, or trackedViews already holds it. Otherwise it
 * notifies the document's first view element and removes the document's tabs and graphics config.
 * It then drops the view from LoadedViews, unsubscribes the document, picks a new active view,
 * detaches the manager's handlers and disposes the view.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using Editors;

using Graphics;
using Graphics.Objects;

using Kernel;
using Kernel.Helpers;
using ConfigSuite.ProjectSettings;
using ConfigSuite.RuntimeConfiguration;
using WPFHelpers.Collections; 

using ConfigSuite.Internationalization;

using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;

namespace GraphicsEngine
{

    public partial class GraphicsManager
    {
		private sealed partial class ViewCloseContext
		{
			internal void CloseView()
			{
				GRuntimeView closingView = null;
				try
				{
					GRuntimeView view = this.State as GRuntimeView;
					if (view == null)
					{
						return;
					}
					if (!Manager.LoadedViews.Contains(view))
					{
						return;
					}
					// If Add returns false, a close of this view is already under way, so this
					// call does nothing; the entry is removed again in the outer finally.
					if (!Manager.trackedViews.Add(view))
					{
						return;
					}
					// closingView is set only after the guard passes, so the outer finally removes
					// only the entry this call added.
					closingView = view;
					foreach (GRuntimeView v in Manager.LoadedViews.ToList())
					{
						if (v != view)
						{
							v.Tag = true;
						}
					}
					GDocument doc = view.Document as GDocument;
					// The teardown sits in a finally, so it still runs if the element's close
					// handler throws.
					try
					{
						GViewElement element = doc.Items.OfType<GViewElement>().FirstOrDefault();
						if (element != null)
						{
							element.GRuntimeView_OnClose();
						}
					}
					finally
					{
						GRuntimeView closedView = this.State as GRuntimeView;
						if (closedView != null)
						{
							GEngine geng = engine as GEngine;
							if (geng != null)
							{
								geng.CleanOpenedScreens(doc);
								// ToList takes a snapshot, so the loop can dispose tabs without
								// walking the live collection.
								foreach (GTab gtab in doc.Items.Where((IGraphicObject i) => i is GTab).ToList())
								{
									GraphicsManager.UpdateGTabItems(gtab, engine, false, "", false);
									Manager.DisposeGTab(gtab);
								}
								foreach (GUserObject userObject in doc.Items.Where((IGraphicObject i) => i is GUserObject).ToList())
								{
									foreach (GTab gtab in userObject.Children.Where((IGraphicObject i) => i is GTab).ToList())
									{
										GraphicsManager.UpdateGTabItems(gtab, engine, false, "", false);
										Manager.DisposeGTab(gtab);
									}
								}
								geng.RemoveGraphicsConfig(closedView);
							}
						}
						lock (Manager.LoadedViews)
						{
							Manager.LoadedViews.Remove(view);
						}
						if (view.Owner != null)
						{
							view.Owner.Activate();
						}
						doc.SubscribeObjects(engine, false);
						doc.Items.Where((IGraphicObject i) => i is MultiTagViewer).ToList().ForEach(delegate (IGraphicObject item)
						{
							((GEngine)engine).UnhookUpdateMTVDynamic(item as MultiTagViewer);
						});
						doc.Subscribe(engine, false);
						RuntimeLogger.Log(MessageSeverity.Debug, Kernel.Messages.RuntimeSource.Graphics, string.Format(StringTable.GraphicsManager_ScreenClosed, doc.Name, NetworkHelper.LocalMachineName, NetworkHelper.LocalIPAddress, ConfigSuite.RuntimeConfiguration.Program.RemotePort));
						// If the closing view was active, the first remaining view becomes active,
						// or null if none are left.
						if (Manager.activeView == this.State)
						{
							if (Manager.LoadedViews.Count == 0)
							{
								Manager.activeView = null;
							} else
							{
								Manager.activeView = Manager.LoadedViews.ElementAt(0);
							}
						}
						foreach (GRuntimeView v in Manager.LoadedViews.ToList())
						{
							v.Tag = null;
						}
						// Handlers are detached before Dispose so the manager no longer receives
						// events from the disposed view.
						view.Closed -= Manager.OnViewClosed;
						view.Closing -= Manager.OnViewClosing;
						view.Loaded -= Manager.OnViewLoaded;
						view.GotFocus -= Manager.OnViewActivated;
						view.PreviewGotKeyboardFocus -= Manager.OnViewActivated;
						view.Dispose();
					}
				} catch (InvalidOperationException)
				{
				} finally {
					if (closingView != null)
					{
						Manager.trackedViews.Remove(closingView);
					}
				}
			}
			internal static bool HasNoInstance()
			{
				return Instance == null;
			}
			internal static ViewCloseContext GetInstance()
			{
				return Instance;
			}
		}

		private static class HandlerCache
		{
			public static System.Windows.RoutedEventHandler CachedFocusHandler;

			public static System.Windows.Controls.SelectionChangedEventHandler CachedSelectionHandler;
		}
	}
}
