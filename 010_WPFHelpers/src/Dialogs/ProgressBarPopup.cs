/*
 * Runs a progress dialog on its own STA thread and lets code on another thread drive it through
 * static methods. Start closes any earlier popup, then starts a thread that builds the dialog and
 * keeps calling ShowDialog while the shared window field is set. It then waits up to 100 ms and
 * calls WPFHelper.DoEvents. The update methods run their changes through the dialog's Dispatcher
 * and check the field again inside, because Close or the Closed handler can clear it in the
 * meantime. Close ends the modal loop by setting DialogResult, clears both fields and interrupts
 * the thread.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Threading;

namespace WPFHelpers.Dialogs
{
    public abstract class ProgressBarPopup
    {
        /// <summary>
        /// Shared by all callers, so only one popup exists at a time; each Start replaces both
        /// fields.
        /// </summary>
        private static Thread progressThread;
        /// <summary>
        /// Created on progressThread, so under WPF thread affinity it belongs to that thread's
        /// Dispatcher.
        /// </summary>
        private static ProgressBarPopupDialog progressWindow;

        /// <summary>
        /// Stays false until the new thread has assigned progressWindow, which can take longer than
        /// the Join(100) in Start; update calls made before then return without effect.
        /// </summary>
        public static bool IsRunning => progressThread != null && progressWindow != null;

        /// <summary>
        /// Returns 0 when no popup exists, which looks the same as a real minimum of 0.
        /// </summary>
        public static double GetMinimum()
        {
            if (progressWindow == null)
            {
                return 0;
            }

            return progressWindow.Minimum;
        }

        public static void SetMinimum(double value)
        {
            if (!IsRunning)
                return;

            progressWindow.Minimum = value;
            WPFHelper.DoEvents();
        }

        public static double GetMaximum()
        {
            if (progressWindow == null)
            {
                return 0;
            }

            return progressWindow.Maximum;
        }
        public static void SetMaximum(double value)
        {
            if (!IsRunning)
                return;

            progressWindow.Maximum = value;
            WPFHelper.DoEvents();
        }

        public static void SimpleIteration()
        {
            if (!IsRunning)
                return;

            // Invoke blocks the caller until the lambda has run on the dialog thread; the inner
            // null check covers a Close that ran after the IsRunning test.
            progressWindow.Dispatcher.Invoke(() =>
            {
                if (progressWindow == null)
                {
                    return;
                }

                progressWindow.Value += 1;
                progressWindow.UpdateLayout();
            });
        }

        public static void IncrementProgress(double increment, string description)
        {
            if (!IsRunning)
                return;

            progressWindow.Dispatcher.Invoke(() =>
            {
                if (progressWindow == null)
                    return;

                // Adds to the current value, unlike Update, which sets it; for example, Value 3
                // with increment 2 becomes 5.
                progressWindow.Value += increment;
                // A null description blanks the message instead of keeping the old one.
                progressWindow.CurrentMessage = description ?? "";
                progressWindow.UpdateLayout();
            });

            WPFHelper.DoEvents();
        }

        public static void Update(double progress, string description = null)
        {
            if (!IsRunning)
            {
                return;
            }

            // Runs only if the field was cleared after the IsRunning check while the thread is
            // still alive; it pumps events until a window appears or the thread ends.
            while (progressWindow == null && progressThread?.IsAlive == true)
                WPFHelper.DoEvents();

            // Takes a local copy so the null test and the Invoke target are the same object even
            // if another thread clears the field.
            ProgressBarPopupDialog dialog = progressWindow;
            if (dialog != null)
                dialog.Dispatcher.Invoke(() =>
                {
                    if (progressWindow == null)
                        return;
                    progressWindow.Value = progress;
                    progressWindow.UpdateLayout();
                    progressWindow.CurrentMessage = description ?? "";
                });
        }

        public static void UpdateDescription(string description)
        {
            if (!IsRunning)
                return;

            progressWindow.Dispatcher.Invoke(() =>
            {
                if (progressWindow == null)
                    return;
                progressWindow.CurrentMessage = description ?? "";
                progressWindow.UpdateLayout();
            });

            WPFHelper.DoEvents();
        }

        public static void Start()
        {
            // Closing first keeps a second popup thread from running beside an old one.
            Close();
            progressThread = new Thread(() =>
            {
                // Built inside the new thread so the window uses that thread's Dispatcher.
                progressWindow = new ProgressBarPopupDialog();

                // The handler clears the field, which ends the ShowDialog loop below.
                progressWindow.Closed += ProgressWindow_Closed;

                progressWindow?.UpdateLayout();
                // ShowDialog blocks until the window closes; the loop returns as soon as the field
                // is null.
                while (true)
                {
                    ProgressBarPopupDialog dialog = progressWindow;
                    if (dialog == null)
                        return;

                    dialog.ShowDialog();
                }
            });
            // WPF windows need a single-threaded apartment thread.
            progressThread.SetApartmentState(ApartmentState.STA);
            progressThread.Start();
            // The thread stays inside ShowDialog, so this Join usually just waits the full 100 ms
            // for the window to be created.
            progressThread.Join(100);
            WPFHelper.DoEvents();
        }

        public static void Start(double maximum)
        {
            Close();
            progressThread = new Thread(() =>
            {
                progressWindow = new ProgressBarPopupDialog(maximum);

                progressWindow.Closed += ProgressWindow_Closed;

                progressWindow.UpdateLayout();
                while (true)
                {
                    ProgressBarPopupDialog dialog = progressWindow;
                    if (dialog == null)
                        return;

                    dialog.ShowDialog();
                }
            });
            progressThread.SetApartmentState(ApartmentState.STA);
            progressThread.Start();
            progressThread.Join(100);
            WPFHelper.DoEvents();
        }

        public static void Start(double minimum, double maximum)
        {
            Close();
            progressThread = new Thread(() =>
            {
                progressWindow = new ProgressBarPopupDialog(minimum, maximum);

                progressWindow.Closed += ProgressWindow_Closed;

                progressWindow.UpdateLayout();
                while (true)
                {
                    ProgressBarPopupDialog dialog = progressWindow;
                    if (dialog == null)
                        return;

                    dialog.ShowDialog();
                }
            });

            progressThread.SetApartmentState(ApartmentState.STA);
            progressThread.Start();
            progressThread.Join(100);
            WPFHelper.DoEvents();
        }

        public static void Start(string caption)
        {
            // A range of 0 to 0 with the indeterminate flag gives a captioned popup that shows no
            // measurable progress.
            Start(caption, 0, 0, true);
        }

        public static void Start(string caption, double minimum, double maximum, bool isIndeterminate = false)
        {
            Close();
            progressThread = new Thread(() =>
            {
                progressWindow = new ProgressBarPopupDialog(caption, minimum, maximum, isIndeterminate);

                progressWindow.Closed += ProgressWindow_Closed;

                progressWindow.UpdateLayout();
                while (true)
                {
                    ProgressBarPopupDialog dialog = progressWindow;
                    if (dialog == null)
                        return;

                    dialog.ShowDialog();
                }
            });

            progressThread.SetApartmentState(ApartmentState.STA);
            progressThread.Start();
            progressThread.Join(100);
            WPFHelper.DoEvents();
        }

        public static void Close()
        {
            ProgressBarPopupDialog dialog = progressWindow;
            if (dialog != null)
            {
                dialog.Dispatcher.Invoke(() =>
                {
                    // Setting DialogResult on a window shown with ShowDialog closes it, so
                    // ShowDialog returns and Closed fires on the dialog thread.
                    progressWindow.DialogResult = true;
                });

                WPFHelper.DoEvents();
            }

            // Cleared here as well, so IsRunning turns false at once, before the dialog thread has
            // finished.
            progressWindow = null;
            if (progressThread != null)
                progressThread.Interrupt();
            progressThread = null;
        }

        private static void ProgressWindow_Closed(object sender, EventArgs e)
        {
            // Runs on the dialog thread when the window closes; the null field makes the
            // ShowDialog loop return, which ends the thread.
            progressWindow = null;
        }
    }
}
