/*
 * Runs an EventInterval by calling Execute on a System.Threading.Timer whose period is the
 * interval trigger and whose first tick comes after 100 ms. With useTask, a background task first
 * lines the start up with the schedule that EvEngine.RuntimeDate anchors. It waits until that time
 * and then creates the timer. StopEngine disposes any timer and cancels a task that is still
 * pending. Ticks do nothing while the permission handler reports read-only.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ConfigSuite.Internationalization;
using EventsEditor;
using EventsEditor.EventKernel;
using Kernel;
using Kernel.Engine;

namespace IntervalEngines
{
    internal class IntervalEventEngine : EventsEngine.AbstractEventEngine
    {
        /// <summary>
        /// Stays null on the task path until WaitAndStartTimer creates the timer.
        /// </summary>
        private object intervalTimer;
        private object cancellationSource;
        private CancellationToken cancellationToken;

        public IntervalEventEngine(EventInterval intervalEvent, EventsDocument document, int index, bool useTask)
          : base(intervalEvent, document, index)
        {
            if (useTask)
            {
                cancellationSource = (object)new CancellationTokenSource();
                cancellationToken = ((CancellationTokenSource)cancellationSource).Token;
                Task.Run(() => WaitAndStartTimer(), cancellationToken);
            }
            else
                this.intervalTimer = (object)new Timer(
              new TimerCallback(this.OnTimerTick), (object)this, new TimeSpan(0, 0, 0, 0, 100),
              ((EventInterval)this._ev).IntervalTrigger);
        }

        private void WaitAndStartTimer()
        {
            DateTime nextRun;
            DateTime now;

            try
            {
                now = DateTime.Now;
                nextRun = EventsEngine.EvEngine.RuntimeDate;
                // Steps forward in whole intervals until the schedule reaches the present. For
                // example, with RuntimeDate 10:00, an interval of 15 minutes and a current time of
                // 10:40, nextRun goes 10:15, 10:30, 10:45.
                while (nextRun < now)
                {
                    cancellationToken.ThrowIfCancellationRequested();
                    TimeSpan timeSpan = ((EventInterval)this._ev).IntervalTrigger;
                    nextRun = nextRun.AddTicks(timeSpan.Ticks);
                }
                // Polls once a second, so a cancellation is noticed within about a second and the
                // start lands within about a second of nextRun.
                while (nextRun > now)
                {
                    cancellationToken.ThrowIfCancellationRequested();
                    Thread.Sleep(1000);
                    now = DateTime.Now;
                }
                // This check stops a cancellation that came during the last sleep from still
                // creating a timer.
                cancellationToken.ThrowIfCancellationRequested();
                intervalTimer = (object)new Timer(new TimerCallback(OnTimerTick), (object)this, new TimeSpan(0, 0, 0, 0, 100), ((EventInterval)this._ev).IntervalTrigger);
            }
            catch (OperationCanceledException)
            {
                // Clearing the source here means a later StopTimers skips the Cancel call.
                cancellationSource = null;
                return;
            }
        }

        private void OnTimerTick(object state)
        {
            if (!Kernel.Security.PermissionHandler.IsReadOnly())
            {
                this.Execute();
            }
        }

        public EventsEditor.EnumEventType GetEngineType()
        {
            return EventsEditor.EnumEventType.Interval;
        }

        public override string ReasonExecuted
        {
            get
            {
                return StringTable.Trigger_Reason_Interval + ((EventInterval)this._ev).IntervalTrigger.ToString();
            }
        }

        /// <summary>
        /// Setting the field to null after Dispose lets repeated calls pass the null check and skip
        /// disposing again.
        /// </summary>
        public void StopTimers()
        {
            if (this.intervalTimer != null)
                ((Timer)this.intervalTimer).Dispose();
            this.intervalTimer = (object)null;
            if (this.cancellationSource == null)
                return;
            ((CancellationTokenSource)this.cancellationSource).Cancel();
        }

        public override void StopEngine()
        {
            base.StopEngine();
            this.StopTimers();
        }
    }
}
