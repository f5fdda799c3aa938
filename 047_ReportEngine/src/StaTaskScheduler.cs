using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace ReportEngine
{
    /// <summary>
    /// Runs its tasks on a fixed number of background STA threads, which WPF documents and windows
    /// need (RepEngine builds each triggered report on one).
    /// </summary>
    public sealed class StaTaskScheduler : TaskScheduler
    {
        private readonly BlockingCollection<Task> tasks = new BlockingCollection<Task>();
        private readonly List<Thread> threads;

        public StaTaskScheduler(int numberOfThreads)
        {
            threads = Enumerable.Range(0, numberOfThreads).Select(i =>
            {
                var thread = new Thread(() =>
                {
                    foreach (Task task in tasks.GetConsumingEnumerable())
                        TryExecuteTask(task);
                });
                thread.IsBackground = true;
                thread.SetApartmentState(ApartmentState.STA);
                thread.Start();
                return thread;
            }).ToList();
        }

        public override int MaximumConcurrencyLevel => threads.Count;

        protected override void QueueTask(Task task)
        {
            tasks.Add(task);
        }

        protected override IEnumerable<Task> GetScheduledTasks()
        {
            return tasks.ToArray();
        }

        /// <summary>
        /// A task runs inline only on an STA thread.
        /// </summary>
        protected override bool TryExecuteTaskInline(Task task, bool taskWasPreviouslyQueued)
        {
            return Thread.CurrentThread.GetApartmentState() == ApartmentState.STA && TryExecuteTask(task);
        }
    }
}
