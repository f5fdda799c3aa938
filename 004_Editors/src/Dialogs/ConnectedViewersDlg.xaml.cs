/*
 * Shows the viewers currently connected according to LicenseInfo.GetConnectedViewers and rereads
 * them every second. The constructor binds the grid to ViewerList, fills it once, then starts a
 * timer whose ticks repeat the refresh off the UI thread. Closing the window nulls the list and
 * stops and disposes the timer.
 */
using Editors;
using Kernel.ProjectInfo;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Timers;
using System.Windows;

namespace Editors.Dialogs
{
    /// <summary>
    /// Interaction logic for ConnectedViewersDlg.xaml.cs
    /// </summary>
    public partial class ConnectedViewersDlg : Window
    {
        ObservableCollection<ViewerInfo> ViewerList;
        private System.Timers.Timer RefreshTimer;

        public ConnectedViewersDlg()
        {
            InitializeComponent();

            ViewerList = new ObservableCollection<ViewerInfo>();
            gInfo.ItemsSource = ViewerList;

            // An interval of 1000 ms gives one refresh per second, and Elapsed fires on a
            // thread-pool thread.
            RefreshTimer = new System.Timers.Timer(1000);
            RefreshTimer.Elapsed += OnTimedEvent;

            // Filling the list before Start shows viewers at once instead of after the first tick.
            RefreshViewers();
            RefreshTimer.Start();
        }

        #region Private Methods/Events

        private void OnTimedEvent(Object source, ElapsedEventArgs e)
        {
            RefreshViewers();
        }

        private void RefreshViewers()
        {
            var res = LicenseInfo.GetConnectedViewers(false);

            List<ViewerInfo> newViewers = new List<ViewerInfo>();

            foreach (var v in res)
            {
                // Entries for which FromJson returns null are skipped.
                var info = ViewerInfo.FromJson(v);
                if (info != null)
                    newViewers.Add(info);
            }

            try
            {
                // The bound collection must change on the UI thread, so the parsed list is applied
                // through the Dispatcher.
                this.Dispatcher.Invoke(() =>
                {
                    // A tick that arrives after OnClosed finds the list null and changes nothing.
                    if (ViewerList == null)
                        return;

                    ViewerList.Clear();

                    foreach (var v in newViewers)
                        ViewerList.Add(v);
                });
            }
            catch (Exception e)
            {

            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        protected override void OnClosed(EventArgs e)
        {
            if (ViewerList != null)
            {
                ViewerList.Clear();
                ViewerList = null;
            }

            if (RefreshTimer != null)
            {
                RefreshTimer.Stop();
                RefreshTimer.Dispose();
            }

            base.OnClosed(e);

        }

        #endregion

    }
}
