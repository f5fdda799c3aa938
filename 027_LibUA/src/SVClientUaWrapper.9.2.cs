using System;
using System.Threading;
using System.Threading.Tasks;


namespace LibUA
{
    public partial class SVClientUaWrapper
    {
        /// <summary>
        /// Periodic loop: every 5 seconds, process each registered instance until the token source is cancelled
        /// </summary>
        /// <param name="obj">the CancellationTokenSource that stops the loop</param>
        public static async Task ConnectAsync(object obj)
        {
            //timer ticking every 5 seconds
            KeepAliveTimer = new PeriodicTimer(TimeSpan.FromSeconds(5));

            //nothing to do without a token source
            CancellationTokenSource cts = obj as CancellationTokenSource;
            // Without a token source the loop could never be stopped, so nothing runs, though the
            // timer has already been created and assigned.
            if (cts == null) { return; }

            //waiting before next pass
            while (await KeepAliveTimer.WaitForNextTickAsync(cts.Token))
            {
                // A failing pass is swallowed, so the loop keeps ticking; Parallel.For reports
                // errors as AggregateException.
                try
                {
                    // Cancellation during the wait throws out of WaitForNextTickAsync; this check
                    // covers cancellation that lands just after a tick.
                    if (cts.Token.IsCancellationRequested) { break; }
                    // Count is read once per pass, with at most 10 indices running at once.
                    Parallel.For(0, Instances.Count, new ParallelOptions { MaxDegreeOfParallelism = 10 }, CallbackHolder.Instance.ReleaseSlot);
                }

                catch { }
            }
        }
    }
}
