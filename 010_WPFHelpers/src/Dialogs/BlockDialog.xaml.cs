/*
 * Shows a lockout window that the user cannot close and that counts down from the configured login
 * block time. The constructor sets the remaining time from the security settings in minutes and
 * starts a one-second DispatcherTimer. Each tick takes one second off the time and shows it. A
 * Closing handler cancels every close request. The handler is removed only when the time has run
 * out, and then the window closes itself.
 */
using System;
using System.Linq;

using System.Windows;
using System.Windows.Controls;
using ConfigSuite.Internationalization;
using ConfigSuite.Log;
using ConfigSuite.ProjectSettings;

using System.Windows.Forms;

namespace WPFHelpers.Dialogs
{
    /// <summary>
    /// Interaktionslogik für BlockDialog.xaml
    /// </summary>
    public partial class BlockDialog : Window
    {
        private readonly System.Windows.Threading.DispatcherTimer timerClose;
        TimeSpan blockedTime;
        public BlockDialog()
        {
            InitializeComponent();
            // This must be registered before the window can be shown, so that no close request
            // gets through before the countdown ends.
            this.Closing += new System.ComponentModel.CancelEventHandler(BlockDialog_Closing);

            // initialize timer
            blockedTime = new TimeSpan(0, ProjectSettingsHandler.SecuritySettings.LoginBlockedTime, 0);
            // TimeSpan.ToString gives hh:mm:ss, so a 2-minute block shows 00:02:00 at first.
            tbTime.Text = blockedTime.ToString();

            timerClose = new System.Windows.Threading.DispatcherTimer();
            timerClose.Tick += new EventHandler(closeFormEvent);
            timerClose.Interval = TimeSpan.FromSeconds(1);
            timerClose.Start();
        }

        void BlockDialog_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // This also cancels the window's own Close call, which is why the tick handler removes
            // this handler before it closes the window.
            e.Cancel = true; // only allow closing from timer
        }

        /// <summary>
        /// Event to close this window after specific time
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void closeFormEvent(object sender, EventArgs e)
        {
            // The window closes on the tick after the display reaches 00:00:00. A 2-minute block
            // counts down over 120 ticks and closes on the 121st. A zero or negative setting
            // closes the window on the first tick.
            if (blockedTime.TotalSeconds <= 0)
            {
                timerClose.Tick -= new EventHandler(closeFormEvent);
                timerClose.Stop();
                // Without this line the Close call below would be cancelled and the window would
                // stay open.
                this.Closing -= new System.ComponentModel.CancelEventHandler(BlockDialog_Closing);
                this.Close();
                return;
            }
            blockedTime = blockedTime.Add(new TimeSpan(0, 0, -1));
            tbTime.Text = blockedTime.ToString();
        }
    }
}
