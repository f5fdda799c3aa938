/*
 * Queues threads that all run one shared start delegate with their own parameter, then starts them
 * in batches capped at the processor count. CreateThread only builds and records each thread;
 * Start launches the unstarted ones, and whenever the running count reaches the cap it calls Join
 * to wait for every started thread and reset the count before continuing.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace Kernel.Helpers
{
    public class ThreadingManager : IDisposable
    {
        public readonly int MAX_THREAD_NUMBER = 0;
        private string threadName = null;
        /// <summary>
        /// Counts threads started since the last Join.
        /// </summary>
        private int currentThreadInUse = 0;
        private ParameterizedThreadStart start = null;
        private List<KeyValuePair<Thread, object>> threads = null;

        public ThreadingManager(ParameterizedThreadStart start, string threadName = "Threading Manager Thread")
        {
            MAX_THREAD_NUMBER = Environment.ProcessorCount;
            this.threadName = threadName;
            threads = new List<KeyValuePair<Thread, object>>();

            this.start = start;
        }

        public void CreateThread(ApartmentState apartmentState = ApartmentState.MTA,
            ThreadPriority priority = ThreadPriority.Normal, object parameters = null)
        {
            var thread = new Thread(start);

            // Apartment state must be set before the thread starts (Windows only: elsewhere it throws).
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                thread.SetApartmentState(apartmentState);
            thread.Priority = priority;
            // The suffix is the list count before adding, so the first thread is named "Threading
            // Manager Thread 0".
            thread.Name = string.Format("{0} {1}", this.threadName, threads.Count);
            threads.Add(new KeyValuePair<Thread, object>(thread, parameters));
        }

        public void Start()
        {
            foreach (KeyValuePair<Thread, object> pair in threads)
            {
                // Only unstarted threads are launched, so calling Start again starts just the
                // threads created since.
                if (pair.Key.ThreadState == System.Threading.ThreadState.Unstarted)
                {
                    // With 4 processors and 6 threads, 4 start, Join waits for them and resets the
                    // count, then the remaining 2 start.
                    if (currentThreadInUse == MAX_THREAD_NUMBER)
                        Join();

                    pair.Key.Start(pair.Value);
                    currentThreadInUse++;
                }
            }
        }

        public void Join()
        {
            foreach (KeyValuePair<Thread, object> pair in threads)
            {
                // Unstarted threads are skipped; already-finished threads return from Join
                // immediately.
                if (pair.Key.ThreadState == System.Threading.ThreadState.Unstarted)
                    continue;

                pair.Key.Join();
            }

            // Every started thread has now finished, so none are in use.
            currentThreadInUse = 0;
        }
        
        public void Dispose()
        {
            // Dispose only drops references; it neither waits for nor stops running threads.
            threads.Clear();
            threads = null;
            start = null;
            threadName = null;
        }

    }
}
