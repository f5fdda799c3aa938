/*
 * Queues threads that all run one ParameterizedThreadStart, each with its own parameter object,
 * then starts them in batches capped at the processor count. CreateThread only builds and stores
 * threads. Start launches every unstarted one, and when the running counter reaches the cap it
 * first joins all started threads. Join waits on every started thread and resets the counter, and
 * Dispose clears the stored state.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace Kernel.Helpers
{
    public class ThreadingManager : IDisposable
    {
        #region Private Fields

        /// <summary>
        /// Cap on threads started between joins, set to the logical processor count at
        /// construction.
        /// </summary>
        public readonly int MAX_THREAD_NUMBER;

        private string _threadName;
        private int _threadCounter = 0;

        private ParameterizedThreadStart _threadStart;

        /// <summary>
        /// Each thread is paired with the parameter object passed to it when it is started.
        /// </summary>
        private List<KeyValuePair<Thread, object>> _threadList;

        #endregion Private Fields

        #region Public Constructors

        public ThreadingManager(ParameterizedThreadStart start, string threadName = "Threading Manager Thread")
        {
            MAX_THREAD_NUMBER = Environment.ProcessorCount;
            _threadStart = start;
            _threadName = threadName;
            _threadList = new List<KeyValuePair<Thread, object>>();
        }

        #endregion Public Constructors

        #region Public Methods

        public void CreateThread(ApartmentState apartmentState = ApartmentState.MTA, ThreadPriority priority = ThreadPriority.Normal, object parameters = null)
        {
            Thread newThread = new Thread(_threadStart);
            newThread.SetApartmentState(apartmentState);
            newThread.Priority = priority;
            // The suffix is the list count before adding, so names run from 0 in creation order.
            newThread.Name = string.Format("{0} {1}", _threadName, _threadList.Count);
            _threadList.Add(new KeyValuePair<Thread, object>(newThread, parameters));
        }

        public void Start()
        {
            using (var enumerator = _threadList.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    if (enumerator.Current.Key.ThreadState != ThreadState.Unstarted) continue;
                    // With 4 processors, the fifth unstarted thread waits here until the first
                    // four end, then starts, and the counter counts again from 1.
                    if (_threadCounter == MAX_THREAD_NUMBER) Join();
                    {
                        enumerator.Current.Key.Start(enumerator.Current.Value);
                        _threadCounter++;
                    }
                }
            }
        }

        public void Join()
        {
            using (var enumerator = _threadList.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    // Finished threads are joined again too, which returns at once; the counter
                    // is reset once every started thread has ended.
                    if (enumerator.Current.Key.ThreadState == ThreadState.Unstarted) continue;
                    enumerator.Current.Key.Join();
                }
            }
            _threadCounter = 0;
        }

        public void Dispose()
        {
            _threadList.Clear();
            _threadList = null;
            _threadStart = null;
            _threadName = null;
        }

        #endregion Public Methods
    }
}
