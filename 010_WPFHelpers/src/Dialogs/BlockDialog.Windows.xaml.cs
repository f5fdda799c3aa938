using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Threading;
using ConfigSuite.ProjectSettings;

namespace WPFHelpers.Dialogs;

/// <summary>
/// Dialog used when an user is blocked.
/// It blocks the authentication for the time defined in the
/// project settings, counting down this time and closing itself when it has expired.
/// </summary>
public partial class BlockDialog : Window
{
    readonly DispatcherTimer timer;     // Timer used for counting down the time left until the block expires
    TimeSpan remainingTime;             // Remaining time until block expires

    #region Creation and Destruction

    /// <summary>
    /// Create a new instance of this dialog, initializing all its components.
    /// </summary>
    public BlockDialog()
    {
        // One-second ticks; each tick takes exactly one second off the remaining time.
        timer = new() { Interval = TimeSpan.FromSeconds(1) };

        // Create and initialize components
        InitializeComponent();

        // Initialize the remaining time until block expires
        remainingTime = new TimeSpan(0, ProjectSettingsHandler.SecuritySettings.LoginBlockedTime, 0);
        tbTime.Text = remainingTime.ToString();

        // Starts the counter
        this.timer.Start();

        // Adds the event handlers
        this.Closing += new CancelEventHandler(BlockClosing);
        this.timer.Tick += new EventHandler(TimerTick);
    }

    #endregion

    #region Event Handlers

    // The dialog must not be closed via buttons or X.
    // It is closed only when the time has expired.
    void BlockClosing(object? sender, CancelEventArgs e)
    {
        // This cancels every close request, including this.Close(). The handler has to be detached
        // before the dialog can close itself.
        e.Cancel = true;
    }

    // Every second that the timer ticks, decrease remaining time by one second until it reaches zero.
    // When the remaining time is zero, close the dialog.
    void TimerTick(object? sender, EventArgs e)
    {
        // The tick that finds zero closes the dialog, so 5 minutes takes about 301 ticks. A zero
        // or negative setting closes on the first tick.
        if ((this.remainingTime.TotalSeconds > 0))
        {
            this.remainingTime = this.remainingTime.Add(new TimeSpan(0, 0, -1));
            this.tbTime.Text = this.remainingTime.ToString();
        }
        else
        {
            this.timer.Stop();
            // Removing a new delegate works because delegates compare equal by target and method.
            this.Closing -= new CancelEventHandler(BlockClosing);
            this.timer.Tick -= new EventHandler(TimerTick);
            this.Close();
        }
    }

    #endregion
}
