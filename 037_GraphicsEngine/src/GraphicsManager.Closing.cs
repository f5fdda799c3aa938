/*
 * Closes runtime graphic views and releases the manager's view state. Views are closed either by
 * the view element their document holds or by a graphic path. Dispose unhooks every open view's
 * event handlers and disposes each view before the view list and active view are dropped.
 */
using ConfigSuite.ProjectSettings;
using System;
using System.Collections.Generic;
using System.Linq;
using Kernel.Engine;
using Graphics;
using ConfigSuite.RuntimeConfiguration;
using System.Windows;
using Kernel.Messages;
using WPFHelpers;
using System.Windows.Media.Animation;
using Editors;
using ConfigSuite.Internationalization;
using Kernel.Helpers;
using System.Windows.Forms;
using Graphics.Objects;

namespace GraphicsEngine
{
    public partial class GraphicsManager
    {
        #region Create/Destroy

        public void CloseRuntimeView(GViewElement gViewElement)
        {
            // Stays null when no open view's document holds the given element, and is then passed
            // on unchanged.
            GRuntimeView c = null;
            foreach (GRuntimeView g in openViews)
            {
                GDocument gdoc = g.Document as GDocument;
                if (gdoc == null) continue;
                // Only the first GViewElement in each document is compared, by reference.
                GViewElement viewElement = gdoc.Items.FirstOrDefault(obj => obj is GViewElement) as GViewElement;
                if (viewElement == null) continue;
                if (viewElement == gViewElement) { c = g; break; }
            }
            CloseRuntimeView(c);
        }

        public void CloseGraphic(string sGraphic)
        {
            if (string.IsNullOrEmpty(sGraphic)) return;
            List<GRuntimeView> list = new List<GRuntimeView>();
            foreach (var c in LoadedViews)
            {
                // Both sides are normalised to forward slashes before the case-insensitive
                // comparison, so "a\\b" matches "a/b".
                string s = Kernel.Helpers.Paths.GetParcialPath(c.Document.FullName);
                if (!string.IsNullOrEmpty(s)) s = s.Replace("\t", "/");
                if (s.Equals(sGraphic.Replace("\\", "/"), StringComparison.CurrentCultureIgnoreCase)) list.Add(c);
            }

            // Matches are gathered first and closed in a second pass, so Close runs only after
            // enumerating LoadedViews has finished.
            foreach (var c in list)
            {
                c.Close();
                // One info entry is logged per closed view.
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Info, RuntimeSource.Graphics, string.Format(StringTable.GraphicsManager_ScreenClosed, sGraphic, NetworkHelper.LocalMachineName, NetworkHelper.LocalIPAddress, Program.RemotePort));
            }
        }

        private void OnViewClosed(object obj, EventArgs e)
        {
            Window w = obj as Window;
            Action a = delegate ()
            {
                w.Close();
            };

            // The close is queued at ApplicationIdle priority, so it runs after pending dispatcher
            // work.
            System.Windows.Threading.Dispatcher.CurrentDispatcher.BeginInvoke(a, System.Windows.Threading.DispatcherPriority.ApplicationIdle);
        }

        public void Dispose()
        {
            try
            {
                if (openViews != null)
                {
                    lock (openViews)
                    {
                        foreach (GRuntimeView d in openViews)
                        {
                            // Handlers are removed before Dispose so no closing or focus callbacks
                            // reach this manager during teardown.
                            d.Closed -= OnViewClosed; d.Closing -= OnViewClosing; d.Loaded -= OnViewLoaded; d.GotFocus -= OnViewActivated; d.PreviewGotKeyboardFocus -= OnViewActivated;
                            d.Dispose();
                        }
                        openViews.Clear();
                    }
                    openViews = null;
                }

                if (activeView != null) { activeView.Dispose(); activeView = null; }
                engine = null;
            }
            catch
            {
            }
        }

        #endregion
    }
}
