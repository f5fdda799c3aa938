/*
 * Runs a background loop that processes events and then tasks on a cycle of about 100 ms, until
 * the shared exit source is cancelled.
 */
namespace HistoryEngine
{
    using Kernel.Engine;
    using System.Diagnostics;
    using System.Threading;
    using System.Threading.Tasks;
    using Kernel;
    public partial class HistoryEngine : AbstractEngine
    {
        protected override void OnBeginJob()
        {
            // Both checks and the wait read this one cancellation source, so a single cancel stops
            // the loop at its next check.
            var cancellationSource = _exitEvent;
            Task.Factory.StartNew(() =>
            {
                var stopwatch = Stopwatch.StartNew();
                while (true)
                {
                    ProcessEvents();

                    if (cancellationSource.IsCancellationRequested)
                    {
                        break;
                    }

                    ProcessTasks();

                    if (cancellationSource.IsCancellationRequested)
                    {
                        break;
                    }

                    // Waits only for what is left of 100 ms, so 30 ms of work gives a 70 ms wait.
                    // Work taking 100 ms or more skips the wait.
                    var waitTime = 100 - (int)stopwatch.ElapsedMilliseconds;
                    if (waitTime > 0)
                    {
                        var cancellationToken = cancellationSource.Token;
                        // The wait returns true as soon as cancellation is signalled, which ends
                        // the loop without waiting out the rest.
                        if (cancellationToken.WaitHandle.WaitOne(waitTime))
                        {
                            break;
                        }
                    }

                    stopwatch.Restart();
                }
            });
        }
    }
}
