/*
 * Runs an EventInterval definition on a periodic System.Threading.Timer. Without useTask the timer
 * starts at once. With useTask a background task first aligns to the engine's RuntimeDate by whole
 * intervals and only then starts the timer. Each tick executes the event unless the permission
 * handler reports read-only. StopEngine stops the base engine, then StopTimer disposes the timer
 * and cancels the task.
 */
using Kernel.Engine;
using EventsEditor;
using EventsEditor.EventKernel;
using EventsEngine;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace IntervalEngines
{
    internal class IntervalEventEngine : AbstractEventEngine
    {
        /// <summary>
        /// Holds the Timer as object; null before the aligned task creates it and after StopTimer.
        /// </summary>
        private object intervalTimer;
        /// <summary>
        /// Set only in task mode; cleared when the task observes cancellation.
        /// </summary>
        private object cancellationSource;
        private System.Threading.CancellationToken cancellationToken;
        public IntervalEventEngine(EventInterval intervalEvent, EventsEditor.EventsDocument document, int index, bool useTask) : base(intervalEvent, document, index) 
        {
            if (useTask)
            {
                cancellationSource = new CancellationTokenSource();

               cancellationToken = ((CancellationTokenSource)cancellationSource).Token;
                // If the token is cancelled before the task starts, the task never runs.
                Task.Run(() => IntervalTrigger(), cancellationToken);
            }
            else
            {
                // First tick after 100 ms, then every IntervalTrigger.
                intervalTimer = new System.Threading.Timer(new TimerCallback(IntervalEngineTimerTask), this, new TimeSpan(0, 0, 0, 0, 100), ((EventInterval)Ev).IntervalTrigger);
            }
        }

        private void IntervalTrigger()
        {
            try
            {
                DateTime startTime = EventsEngine.EvEngine.RuntimeDate;
                DateTime nowTime = DateTime.Now;

                // Steps forward to the first boundary not before now, e.g. RuntimeDate 10:00,
                // interval 15 min, now 10:40 gives 10:15, 10:30, then 10:45.
                while (startTime < nowTime)
                {
                    startTime = startTime.AddTicks(((EventInterval)Ev).IntervalTrigger.Ticks);
                    cancellationToken.ThrowIfCancellationRequested();
                }

                // Polls once a second, so the timer starts up to about a second after the
                // boundary.
                while (startTime > nowTime)
                {
                    cancellationToken.ThrowIfCancellationRequested();
                    Thread.Sleep(1000);
                    nowTime = DateTime.Now;
                }

                System.Threading.Timer alignedTimer = new System.Threading.Timer(new TimerCallback(IntervalEngineTimerTask), this, new TimeSpan(0, 0, 0, 0, 100), ((EventInterval)Ev).IntervalTrigger);
                intervalTimer = alignedTimer;
                // A stop arriving at any point, even before this line, disposes the timer.
                cancellationToken.Register(() => alignedTimer.Dispose());
            }
            catch (OperationCanceledException)
            {
                // Cleared so a later StopTimer skips Cancel.
                cancellationSource = null;
            }
        }

        private void IntervalEngineTimerTask(object state)
        {
            // Ticks during read-only are skipped, not queued.
            if (!Kernel.Security.PermissionHandler.IsReadOnly())
            {
                base.Execute();
            }
        }

        /// <summary>
        /// Get the type of event trigger engine
        /// </summary>
        public EventsEditor.EnumEventType GetEventType()
        {
            return EnumEventType.Interval;
        }

        /// <summary>
        /// Guess executed reason
        /// </summary>
        public override string ReasonExecuted
        {
            get { return ConfigSuite.Internationalization.StringTable.Trigger_Reason_Interval + ((EventInterval)Ev).IntervalTrigger.ToString(); }
        }

        public void StopTimer()
        {
            if (intervalTimer != null)
            {
                ((System.Threading.Timer)intervalTimer).Dispose();
                intervalTimer = null;
            }

            // Cancel makes the waiting task throw OperationCanceledException, or runs the
            // registered Dispose if the aligned timer already exists.
            if (cancellationSource != null)
            {
                ((CancellationTokenSource)cancellationSource).Cancel();
            }
        }

        public override void StopEngine()
        {
            base.StopEngine();

            this.StopTimer();
        }
    }
}
