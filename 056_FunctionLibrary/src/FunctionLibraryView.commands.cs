/*
 * Reports undo/redo availability, drives two dispatcher timers and dispatches menu commands for
 * this view. Undo and Redo run directly; other commands, outside unit tests, run
 * CommandContext.SelectItem on a thread-pool task. That task's cancellation source is kept in the
 * shared CompiledFunctions map, keyed by this view's hash code, and any earlier source under that
 * key is cancelled first. The menu-command timer's tick raises the static progress-bar event and
 * clears the stored source.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Threading;
using Kernel;
using System.Threading;
using Threading;
using static FunctionLibrary.FunctionLibraryManager;
using static FunctionLibrary.FunctionLibraryView;

namespace FunctionLibrary
{
    public partial class FunctionLibraryView : Editors.IView
    {
        public int UndoCount
        {
            get
            {
                // A true dialogResult counts as one undo step whatever the editor holds, just as a
                // false one counts as one redo step below.
                if (dialogResult is true)
                    return 1;
                 
                return textEditor.CanUndo ? 1 : 0;
            }
        }

        public int RedoCount
        {
            get { return dialogResult is false ? 1 : textEditor.CanRedo ? 1 : 0; }
        }

        private void InitValidationTimer()
        {
            // Stopping the old timer first keeps a replaced timer from ticking alongside the new
            // one.
            foldingTimer?.Stop();

            foldingTimer = new DispatcherTimer();

            ScriptValidationResult.Visibility = Visibility.Visible;
            txtValidationResult.Visibility = Visibility.Visible;

            // start update every n seconds
            foldingTimer.Interval = TimeSpan.FromMilliseconds(5000);

            foldingTimer.Start();

            // The handler is attached after Start, which still catches the first tick because it
            // fires only after 5 seconds.
            foldingTimer.Tick += timer_Tick;
        }

        private void InitMenuCommandTimer()
        {
            menuCommandTimer?.Stop();

            menuCommandTimer = new DispatcherTimer();

            // start update every n seconds
            menuCommandTimer.Interval = TimeSpan.FromMilliseconds(100);

            menuCommandTimer.Start();

            menuCommandTimer.Tick += timer_TickMenuCommand;
        }

        public void timer_TickMenuCommand(object sender, EventArgs e)
        {
            RaiseUpdateValidatingProgressBar();

            if (FunctionLibraryManager.CompiledFunctions.ContainsKey(GetHashCode()))
            {
                FunctionLibraryManager.CompiledFunctions[GetHashCode()].CancellationSource = null;
                FunctionLibraryManager.CompiledFunctions[GetHashCode()].ContinueOnCapturedContext = true;
            }

            // Stopping here makes this timer one-shot, so it fires once, about 100 ms after each
            // InitMenuCommandTimer call.
            menuCommandTimer?.Stop();
        }

        public static event UpdateValidatingProgressBarHandler UpdateValidatingProgressBarEvent
        {
            add { progressBarUpdater += value; }
            remove { progressBarUpdater -= value; }
        }

        private static void RaiseUpdateValidatingProgressBar()
        {
            // With no subscribers this does nothing; subscribers receive an empty text, 0 and
            // true.
            if (progressBarUpdater != null)
                progressBarUpdater("", 0, true);
        }

        public void MenuCommand(string cmd)
        {
            System.Threading.CancellationToken ct;

            var context = new CommandContext();
            context.View = this;
            context.SelectedName = cmd;

            // Undo and Redo return before the dispatcher is set or any task or cancellation source
            // is created.
            if (context.SelectedName == "Undo")
            {
                Undo();
                return;
            }

            if (context.SelectedName == "Redo")
            {
                Redo();
                return;
            }

            WPFHelpers.Utils.UIHelper.AuxDispatcher = Dispatcher;

            // Under unit tests the command runs synchronously on the calling thread, with no task
            // or map entry.
            if (ConfigSuite.ProjectSettings.ProjectSettingsHandler.IsUnitTest)
            {
                HandleCommand(context.SelectedName);
                return;
            }

            if (FunctionLibraryManager.CompiledFunctions.ContainsKey(GetHashCode()))
            {
                cancellationTokenSource = (CancellationTokenSource) FunctionLibraryManager.CompiledFunctions[GetHashCode()].CancellationSource;

                if (cancellationTokenSource != null)
                {
                    cancellationTokenSource.Cancel();

                    // Blocks the calling thread for 100 ms after cancelling the previous source.
                    System.Threading.Thread.Sleep(100);
                }

                cancellationTokenSource = new System.Threading.CancellationTokenSource();
            }
            else
            {
                cancellationTokenSource = new System.Threading.CancellationTokenSource();

                // The key is GetHashCode, so views with equal hash codes share one entry.
                FunctionLibraryManager.CompiledFunctions.Add(GetHashCode(), new AwaitContinuation(cancellationTokenSource, true));
            }

            ct = cancellationTokenSource.Token;

            // The token only stops the task if cancelled before it starts; SelectItem itself is
            // not given the token.
            Task.Run(new Action(context.SelectItem), ct);

            if (FunctionLibraryManager.CompiledFunctions.ContainsKey(GetHashCode()))
            {
                // Storing the current source lets the next MenuCommand call cancel it.
                FunctionLibraryManager.CompiledFunctions[GetHashCode()].CancellationSource = cancellationTokenSource;
            }
        }
    }
}
