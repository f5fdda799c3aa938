/*
 * Handles load, layout, close and activation events for runtime screens. When a scroll viewer
 * loads, it unhooks itself and runs the engine's pending actions. Item traversal walks a
 * document's objects, refreshing group box borders and descending into scroll viewers held by
 * group screens and tab items. Closing a view with caching enabled resets it and cancels the
 * close; otherwise its owned windows are closed with it.
 */
using ConfigSuite;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings.LogLevel;
using Graphics;
using Graphics.Objects;
using Kernel.Helpers;
using Kernel.Messages;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using WPFHelpers.Utils;

namespace GraphicsEngine
{
	public partial class GraphicsManager
	{
		private static void OnScrollViewerLoaded(object sender, object e)
		{
			if (sender is ScrollViewer scrollView)
			{
				// Unsubscribing makes each viewer trigger this handler once, but pending actions
				// still run for any sender type.
				scrollView.Loaded -= OnScrollViewerLoaded;
			}
			GEngineHelper.ExecutePendingActions();
		}

		void TraverseItems(object c)
		{
			GDocument gdoc = null;
			if (c is GRuntimeView)
				gdoc = ((GRuntimeView)c).Document as GDocument;
			else if (c is GTabRuntimeView)
				gdoc = ((GTabRuntimeView)c).Document as GDocument;

			// Content that is neither view type, such as a plain control inside a scroll viewer,
			// ends the recursion here.
			if (gdoc == null)
				return;

			foreach (IGraphicObject o in gdoc.Items)
			{
				if (o is GGroupbox)
				{
					((GGroupbox)o).UpdateBorders();
					continue;
				}

				if (o is GGroupScreen)
				{
					ContentControl cc = ((GGroupScreen)o).ContentControl;
					if (cc.Content is ScrollViewer)
					{
						// Recursion reaches nested screens only when the scroll viewer's content
						// is itself a runtime view.
						TraverseItems(((ScrollViewer)cc.Content).Content);
					}
					continue;
				}

				else if (o is GTab t)
				{
					var tabC = t.Component as System.Windows.Controls.TabControl;
					if (tabC != null)
					{
						foreach (TabItem item in tabC.Items)
						{
							if (item.Content is ScrollViewer)
							{
								TraverseItems(((ScrollViewer)item.Content).Content);
							}
						}
					}
				}
			}
		}

		void OnRuntimeViewClosing(object sender, CancelEventArgs e)
		{
			if (sender is GRuntimeView gView)
			{
				// Any exception is logged; if one occurs before the cancel below, the window
				// closes normally.
				try
				{
					if (gView.Document is not GDocument gdoc) return;
					bool cache = gdoc.Cache.IsEnable.Value;
					if (cache)
					{
						// Clearing and moving keyboard focus runs before the init values are
						// restored.
						System.Windows.Input.Keyboard.ClearFocus();
						gView.Focus();
						if (gView.Content is FrameworkElement content)
							content.Focus();

						gView.SetWindowInitValues();
						gdoc.SetObjectsInitValues();
						gView.IsCached = true;

						// Only the first item matching the predicate is checked, and it gets the
						// close notification only if it is a GViewElement.
						if (gdoc.Items.FirstOrDefault(PredicateCache.Instance.IsExactTypeMatch2) is GViewElement viewElement)
							viewElement.GRuntimeView_OnClose();

						RuntimeLogger.Log(MessageSeverity.Normal, RuntimeSource.GraphicsEngine,
							string.Format(StringTable.GraphicsManager_ScreenClosed, gdoc.Name, NetworkHelper.LocalMachineName,
							NetworkHelper.LocalIPAddress, RuntimeConfiguration.Program.RemotePort));

						// restore focus to owner
						if (gView.Owner != null)
						{
							gView.Owner.Activate();
							gView.Owner.Focus();
						}

						// Cancelling keeps the cached window alive, and the logged message records
						// it as closed.
						e.Cancel = true;
					}
					else if (gView.OwnedWindows != null)
					{
						// Without caching the view really closes, so each owned window is detached
						// and closed explicitly.
						foreach (Window w in gView.OwnedWindows)
						{
							w.Owner = null;
							w.Close();
						}
					}
				}
				catch (System.Exception ex)
				{
					RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.GraphicsEngine, ex);
				}
			}
		}

		private void SetActualView(object c, RoutedEventArgs e)
		{
			// The engine's current view is written only when it differs from the sender.
			if (c is GRuntimeView view && ((GEngine)LELvm6oNASG).actualView != view)
			{
				((GEngine)LELvm6oNASG).actualView = view;
			}
		}
	}
}
