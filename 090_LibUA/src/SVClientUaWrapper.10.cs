/*
 * Runs a keep-alive loop as a resumable state machine driven by a five-second PeriodicTimer. On
 * each tick it runs ProcessClient for every index below ActiveClients.Count, on at most ten
 * parallel workers, and ignores any failure in that pass. It stops normally when the timer yields
 * no further tick, while a cancelled token ends it with an exception passed to Builder.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading.Tasks;
using System.Threading;
using LibUA;
using LibUA.Core;
using Kernel.Tag;
using System.Numerics;
using System.Diagnostics;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using System.Runtime.CompilerServices;

namespace LibUA
{
    public partial class SVClientUaWrapper
    {
        private partial struct KeepAliveStateMachine : IAsyncStateMachine
        {
            void IAsyncStateMachine.MoveNext()
            {
                int state = State;
                try
                {
                    ValueTaskAwaiter<bool> tickAwaiter = default(ValueTaskAwaiter<bool>);
                    // State 0 means resuming after a suspended tick wait; any other value is the
                    // first run, which creates the timer and takes the token source.
                    bool resuming = state == 0;
                    if (resuming)
                    {
                        tickAwaiter = awaiter;
                        awaiter = default(ValueTaskAwaiter<bool>);
                        State = -1;
                    }
                    else
                    {
                        KeepAliveTimer = new PeriodicTimer(TimeSpan.FromSeconds(5.0));
                        // If obj is not a CancellationTokenSource this is null, so the loop is
                        // skipped and the task completes at once without ever awaiting the timer.
                        cancellationSource = obj as CancellationTokenSource;
                    }
                    while (cancellationSource != null)
                    {
                        if (!resuming)
                        {
                            tickAwaiter = KeepAliveTimer.WaitForNextTickAsync(cancellationSource.Token).GetAwaiter();
                            if (!tickAwaiter.IsCompleted)
                            {
                                // The tick is still pending, so State 0 and the saved awaiter let
                                // the next MoveNext call continue at the resuming branch instead
                                // of starting over.
                                State = 0;
                                awaiter = tickAwaiter;
                                Builder.AwaitUnsafeOnCompleted(ref tickAwaiter, ref this);
                                return;
                            }
                        }
                        resuming = false;
                        // This is false once the timer is disposed, which ends the loop normally;
                        // a cancelled token makes GetResult throw instead, which reaches the outer
                        // catch.
                        if (!tickAwaiter.GetResult())
                        {
                            break;
                        }
                        try
                        {
                            // Count is read once per tick, so clients added during a pass wait for
                            // the next tick; worker exceptions are swallowed so the loop keeps
                            // running.
                            Parallel.For(0, ActiveClients.Count, new ParallelOptions { MaxDegreeOfParallelism = 10 },
                                DelegateCache.ItemAction ?? (DelegateCache.ItemAction = new Action<int>(DelegateCache.Shared.ProcessClient)));
                        }
                        catch
                        {
                        }
                    }
                }
                catch (Exception exception)
                {
                    State = -2;
                    cancellationSource = null;
                    Builder.SetException(exception);
                    return;
                }
                State = -2;
                cancellationSource = null;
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
