/*
 * Runs an interval event's execution repeatedly on a thread-pool timer. The constructor picks one
 * of two start modes: start the timer at once with a 100 ms first delay, or, when the timestamp
 * must be aligned, run a background task that steps forward from the runtime date by whole
 * intervals past the current time, waits until then, and only then starts the timer. Stopping
 * disposes the timer and cancels the alignment task.
 */
using ConfigSuite.Internationalization;
using EventsEditor;
using EventsEditor.EventKernel;
using EventsEngine;
using Kernel.Security;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace IntervalEvents
{
    internal class IntervalTriggerEngine : AbstractEventEngine
    {
        private System.Threading.Timer _timer;
        private CancellationTokenSource _cancellationTokenSource;
        private CancellationToken _cancellationToken;

        public IntervalTriggerEngine(EventInterval e, EventsEditor.EventsDocument o, int snapshotID, bool bJustifyTimeStamp) : base(e, o, snapshotID)
        { 
            if (bJustifyTimeStamp)
            {
                _cancellationTokenSource = new CancellationTokenSource();
                _cancellationToken = _cancellationTokenSource.Token;
                // The alignment wait can last up to one interval, so it runs off the constructor's
                // thread.
                Task.Run(() => EngineMethodOnEditor(), _cancellationToken);
                return;
            }
            else
            {
                _timer = new System.Threading.Timer(TimerCallback_, this, new TimeSpan(0, 0, 0, 0, 100), ((EventInterval)_ev).IntervalTrigger);
            }          
         
        }

        private void EngineMethodOnRuntime()
        {
            try
            {
                var now = DateTime.Now;
                var t = EvEngine.RuntimeDate;
                // Example: runtime date 10:00, interval 15 min, now 10:20 gives t = 10:30; the
                // next loop then waits until 10:30.
                while (t < now)
                {
                    if (_cancellationToken.IsCancellationRequested) _cancellationToken.ThrowIfCancellationRequested();
                    t = t.AddTicks(((EventInterval)_ev).IntervalTrigger.Ticks);
                }
                while (t > now)
                {
                    if (_cancellationToken.IsCancellationRequested) _cancellationToken.ThrowIfCancellationRequested();
                    // Polling once per second keeps cancellation responsive, at the cost of
                    // starting the timer up to a second late.
                    Thread.Sleep(1000);
                    now = DateTime.Now;
                }
                _cancellationToken.ThrowIfCancellationRequested();
                //inicia o Engine que ocorre a cada X segundos adiantando o tempo para bater
                var timer = new System.Threading.Timer(TimerCallback_, this,
                    new TimeSpan(0, 0, 0, 0, 100), ((EventInterval)_ev).IntervalTrigger);
                _timer = timer;
                // Cancelling later also disposes this local timer, even if _timer has since been
                // cleared.
                _cancellationToken.Register(() => timer.Dispose());
            }
            catch (OperationCanceledException)
            {
                // Clearing the source makes a later StopTimer skip cancelling.
                _cancellationTokenSource = null;
            }

        }

        private void TimerCallback_(object e) //quando o tempo propriamente dito bate
        {
            // Ticks that arrive while read-only are dropped, not deferred.
            if (PermissionHandler.IsReadOnly())
                return;

            base.Execute();
        }


        public override string ReasonExecuted => StringTable.Trigger_Reason_Interval + ((EventInterval)_ev).IntervalTrigger.ToString();
        public EnumEventType GetEventType() => EnumEventType.Intervallic;

        public void StopTimer()
        {
            if (_timer != null)
            {
                _timer.Dispose();
                _timer = null;
            }
            if (_cancellationTokenSource != null)
                _cancellationTokenSource.Cancel();
        }

        public override void StopEngine()
        {
            StopTimer();
            base.StopEngine();
        }

        private void EngineMethodOnEditor()
        {
            EngineMethodOnRuntime();
        }
    }
}
