/*
 * Waits 300 ms and then applies a grid row update on the view's UI thread, as the resumable body
 * of an async method on DriverView. MoveNext runs once to start, and again if the delay was still
 * pending. State 0 marks a pending delay, -1 running and -2 finished. Builder receives either
 * completion or the exception.
 */
using Editors;
using Kernel.Helpers.Drivers;
using OPCDAClientEditor;
using OPCHDAClientEditor;
using OPCUAClientEditor;
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using WPFHelpers;
using Timer = System.Timers.Timer;

namespace DriverEditor
{
    /// <summary>
    /// Interaction logic for DriverView.xaml
    /// </summary>
    public partial class DriverView : ICommunicationView
    {
        private partial struct DelayedRefreshStateMachine : IAsyncStateMachine
        {
            void IAsyncStateMachine.MoveNext()
            {
                int a;
                DriverView e;
                TaskAwaiter i;
                try
                {
                    a = State;
                    e = Owner;
                    // Any state other than 0 is the first entry, so the row data is copied into a
                    // new GridRowUpdate that outlives the suspension.
                    if (a != 0)
                    {
                        Closure = new GridRowUpdate();
                        Closure.Row = row;
                        Closure.Item = item;
                        Closure.Value = value;
                        Closure.View = Owner;
                        Closure.Index = index;
                        Closure.IsInitializing = isInitializing;
                        i = Task.Delay(300).GetAwaiter();
                        // While the delay is unfinished, the state and awaiter are stored and the
                        // method returns; the builder calls MoveNext again once 300 ms pass.
                        if (!i.IsCompleted)
                        {
                            State = 0;
                            Awaiter = i;
                            Builder.AwaitUnsafeOnCompleted(ref i, ref this);
                            return;
                        }
                    }
                    else
                    {
                        // On resuming, the stored awaiter is taken back and cleared.
                        a = (State = -1);
                        i = Awaiter;
                        Awaiter = default(TaskAwaiter);
                    }

                    i.GetResult();
                    // Dispatcher.Invoke runs the update synchronously on the view's UI thread,
                    // because the delay may complete on another thread.
                    e.Dispatcher.Invoke(Closure.InvokeUpdate);
                }
                catch (Exception exception)
                {
                    // Any failure, including one from the update itself, ends the machine and is
                    // passed to the awaiting task instead of being thrown here.
                    State = -2;
                    Closure = null;
                    Builder.SetException(exception);
                    return;
                }

                State = -2;
                Closure = null;
                Builder.SetResult();
            }

            [DebuggerHidden]
            void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
            {
                Builder.SetStateMachine(stateMachine);
            }
        }
    }
}
