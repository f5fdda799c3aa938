/*
 * Connects the tree viewer to a remote gRPC server, disconnects it, and keeps the control's UI in
 * step with that connection. The connect button branches on the nullable connectionOverride. When
 * it is false, the handler reads the port and IP, closes the existing clients, and makes one
 * synchronous RefreshRemoteAddress attempt under a wait cursor. It then starts a timer that keeps
 * calling RefreshRemoteAddress. Any other value clears the tree and resets state.
 * ApplyConnectionState records a changed state and pushes the UI refresh onto the dispatcher
 * thread, while UpdateSystemTagList derives the three-state system-tags checkbox from the rows
 * shown.
 */
using Aga.Controls.Tree;
using ConfigSuite;
using ConfigSuite.Configuration;
using ConfigSuite.Internationalization;
using ConfigSuite.RuntimeConfiguration;
using Kernel;
using Kernel.Clients;
using Kernel.Helpers;
using Kernel.Tag;
using WPFHelpers;
using WPFHelpers.Converters;
using WPFHelpers.Dialogs;
using WPFHelpers.MockHelper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace DataTreeViewer
{
    public partial class DataWatcher : System.Windows.Controls.UserControl, IEventHandler
    {
        #region Handlers
        private void DisableSubtreeExpansion(object sender, RoutedEventArgs e)
        {
            this.tree.AllowAddSubtrExpansion = false;
        }

        private void EnableSubtreeExpansion(object sender, RoutedEventArgs e)
        {
            this.tree.AllowAddSubtrExpansion = true;
        }
        #endregion

        #region Private methods: Tree View
        private void UpdateSystemTagList()
        {
            // The checkbox is only recomputed while reconnecting.
            if (!this.isReconnecting)
            {
                return;
            }

            List<string> lSystemTags = ViewerTagManager.RetrieveTagsNameByManager("SystemTags".ToUpper(), false).ToList();
            string tag;
            int i;
            IEnumerator<string> enumerator;
            RowStruct row;
            if (lSystemTags != null)
            {
                if (lSystemTags.Count > 0)
                {
                    // Drops every fetched tag that matches a name in TagManager.ViewerSystemTags,
                    // ignoring case and any '@'. For example, with ["@A","B"] and viewer tag "a",
                    // "@A" becomes "a", is removed, and ["B"] is left.
                    enumerator = TagManager.ViewerSystemTags.GetEnumerator();
                    try
                    {
                        while (enumerator.MoveNext())
                        {
                            tag = enumerator.Current;
                            for (i = 0; i < lSystemTags.Count; i++)
                            {
                                if (lSystemTags[i].Replace("@", "").ToLower().Equals(tag.ToLower()))
                                {
                                    lSystemTags.RemoveAt(i);
                                    // Steps back after RemoveAt so the element shifted into slot i
                                    // is also checked.
                                    i--;
                                }
                            }
                        }
                    }
                    finally
                    {
                        // Disposing in finally mirrors what foreach would do.
                        enumerator.Dispose();
                    }

                    // Upper-casing matches the upper-cased row names collected below, so Intersect
                    // compares like with like.
                    for (i = 0; i < lSystemTags.Count; i++)
                    {
                        lSystemTags[i] = lSystemTags[i].ToUpper();
                    }

                    List<string> list = new List<string>();
                    for (i = 0; i < tree.Rows.Count; i++)
                    {
                        row = (RowStruct)tree.Rows[i].Tag;
                        string sManager = ViewerTagManager.GetManagerNameFromTagName(row.tagName);
                        if (sManager != null && sManager.ToUpper() == "SystemTags".ToUpper())
                        {
                            list.Add(row.tagName.ToUpper());
                        }
                    }

                    // True when every remaining system tag is among the rows, null (indeterminate)
                    // when only some are, and false when none are. With tags [A,B] and rows [A],
                    // the intersect [A] differs from [A,B] and the list has one entry, giving
                    // null. An empty remaining list always yields true.
                    if (list.Intersect(lSystemTags).OrderBy(name => name).SequenceEqual(lSystemTags.OrderBy(name => name)))
                    {
                        cbShowHideSystemTags.IsChecked = true;
                    }
                    else if (list.Count > 0)
                    {
                        cbShowHideSystemTags.IsChecked = null;
                    }
                    else
                    {
                        cbShowHideSystemTags.IsChecked = false;
                    }
                }
            }
        }
        #endregion

        #region Handlers
        private void OnColumnDragDelta(object sender, DragDeltaEventArgs e)
        {
            GridViewColumnHeader header = Mock.GetTemplatedParent(Mock.GetOriginalSource(e) as Thumb) as GridViewColumnHeader;
            // Drags that did not start on a column header's thumb are ignored.
            if (header == null)
            {
                return;
            }

            GridViewColumn col = Mock.GetColumn(header) as GridViewColumn;
            // Each drag step snaps the width back to a minimum: 145 for columns with a header, 27
            // for header-less columns.
            if (col.Header != null)
            {
                if (col.ActualWidth < 145)
                {
                    col.Width = 145;
                }
            }
            else
            {
                if (col.ActualWidth < 27)
                {
                    col.Width = 27;
                }
            }
        }

        private void OnTextBoxTextChanged(object sender, TextChangedEventArgs e)
        {
            (sender as TextBox).CaretIndex = (sender as TextBox).Text.Length;
            TextBox tb = sender as TextBox;
            // After the caret is moved to the end, scrolling to its right edge keeps the end of
            // the text visible.
            Rect r = tb.GetRectFromCharacterIndex(tb.CaretIndex);
            tb.ScrollToHorizontalOffset(r.Right);
        }
        #endregion

        #region Private methods: TreeView
        /// <summary>
        /// Called after a new port and address are set, before the next connection attempt.
        /// </summary>
        private void CloseClients()
        {
            HelpersServiceClients.Close();
            GrpcCertificateHelper.CloseGrpcChannel();
        }
        #endregion

        #region Private methods: refresh connection state
        private void ApplyConnectionState(bool state)
        {
            StateUpdater updater = new StateUpdater();
            updater.watcher = this;
            updater.isConnected = state;
            // An unchanged state returns early, so the UI is refreshed only on real transitions.
            if (updater.isConnected == connectionOverride)
            {
                return;
            }

            connectionOverride = updater.isConnected;
            // Invoke runs RefreshStatus on the UI thread and blocks the caller until it finishes.
            this.Dispatcher.Invoke(new Action(updater.RefreshStatus));
        }
        #endregion

        #region Handlers
        private void OnConnectClick(object sender, RoutedEventArgs e)
        {
            // Only false connects; true or null takes the disconnect path below.
            if (connectionOverride == false)
            {
                WasInterrupted = false;
                // The old timer is disposed so only one poller runs.
                if (redundancyTimer != null)
                {
                    redundancyTimer.Dispose();
                    redundancyTimer = null;
                }

                // An unparsable port leaves the port, IP and clients unchanged, but the connection
                // attempt below still runs.
                if (int.TryParse(ptbPort.Valor, out int port))
                {
                    SmartViewPorts.GrpcServerPort = port;

                    if (!string.IsNullOrEmpty(IpTextBox.Valor))
                    {
                        Program.RemoteIP = IpTextBox.Valor;
                    }
                    else
                    {
                        Program.RemoteIP = "localhost";
                    }

                    CloseClients();
                }

                // The previous cursor is restored even if RefreshRemoteAddress throws; such
                // exceptions are logged, not rethrown.
                Cursor previousCursor = Mouse.OverrideCursor;
                try
                {
                    Mouse.OverrideCursor = Cursors.Wait;
                    RefreshRemoteAddress(null);
                }
                catch (Exception ex)
                {
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.DataWatcher, "Data Watcher Connect -- ", ex);
                }
                finally
                {
                    Mouse.OverrideCursor = previousCursor;
                }

                // Polls with null state, first after 1000 ms and then every 750 ms.
                redundancyTimer = new Timer(new TimerCallback(RefreshRemoteAddress), null, 1000, 750);

                Thread.Sleep(600);

                // connectionOverride is read after the synchronous attempt and a 600 ms pause on
                // the UI thread.
                if (connectionOverride.Value)
                {
                    this.bLoadAllTags.IsEnabled = true;
                    return;
                }

                // On failure the error is shown, but the timer keeps polling.
                CustomMessageBox.Show(StringTable.Error_DW_IpOrPort, StringTable.Error_DW_IpOrPort_Title, MessageBoxButton.OK);
                return;
            }

            tree.CleanRows();
            Paths.Project = null;
            ApplyConnectionState(false);
            UpdateConnection(true, false);
            if (redundancyTimer != null)
            {
                // Change(-1,-1) suspends the timer without disposing it; the next connect disposes
                // it.
                redundancyTimer.Change(-1, -1);
            }

            // Forced to false even when it was null, so the next click takes the connect branch.
            connectionOverride = false;
            this.bLoadAllTags.IsEnabled = false;
        }
        #endregion
    }
}
