using HistoryEditor;
using Kernel.DataBaseHelper;
using Kernel.Engine;
using Kernel.History;
using HistoryItem = HistoryEditor.HistoryItem;
using Kernel.Tag;
using System;
using System.Collections.Generic;
using System.Threading;

namespace HistoryEngine
{
#pragma warning disable CA1416 // Validate platform compatibility
    public partial class HistoryManager
    {
        #region Read and Write Methods


        #region Start and Stop


        /// <summary>
        /// This function will create the history from the specified document
        ///It will start a timer which can be stopped using the <see cref="StopTagFrequencyTimer"/> method.
        /// </summary>
        /// <param name="doc">Document to be logged by time frequency</param>
        /// <param name="engine">Engine passed to the timer thread</param>
        public void timerCreateByTagFrequency(HistoryDocument doc, IEngine engine)
        {
            // A document whose Enable does not parse as a boolean is still logged; only an
            // explicit false stops it.
            if (doc == null || (bool.TryParse(doc.Enable, out bool enable) && !enable))
                return;

            if (doc.Items.Count == 0)
                return;

            // If there is exact one Item and there is a TimeFrequency defined then its no error but could not be.
            if (doc.Items.Count == 1 && string.IsNullOrEmpty(doc.Items[0].Tag))
                return;

            // If there is no one Item and there is a TimeFrequency defined then its no error but could not be.
            // DefaultItem should always be there
            if (doc.DefaultItem == null)
                return;

            if (doc.DefaultItem.IsTimeFrequency)
            {
                if (string.IsNullOrEmpty(doc.DefaultItem.TimeFrequency)) return;
                // A frequency starting with '@' is not a number of seconds and is not handled by
                // this timer.
                if (doc.DefaultItem.TimeFrequency.StartsWith('@'))
                {
                    return;
                }

                if (!double.TryParse(doc.DefaultItem.TimeFrequency, out double document_time))
                    return;

                // Zero or negative intervals are rejected because they would give a start time
                // that never moves forward.
                if (document_time <= 0)
                    return;

                bool lockTaken = false;
                List<HistoryDocument> h = ActiveDocuments;
                try
                {
                    // The lock object is captured in h first, so Enter and Exit always use the
                    // same list even if ActiveDocuments is reassigned in between.
                    Monitor.Enter(h, ref lockTaken);

                    ActiveDocuments.Add(doc);
                    DateTime start_dt = DateTime.Now;
                    // Aligns the first tick to a whole second, then pushes it one interval ahead:
                    // at 10:00:00.250 with a 2 s interval, 2000 - 250 ms gives 10:00:02.000.
                    start_dt = start_dt.AddMilliseconds(document_time * 1000 - start_dt.Millisecond);
                    // The start can only fall behind the current time when the interval is shorter
                    // than the milliseconds already past the second, e.g. 0.1 s at .250, so one
                    // more interval is added in that case.
                    if (start_dt < DateTime.Now)
                        start_dt += TimeSpan.FromSeconds(document_time);
                    // Timestamps is appended together with ActiveDocuments under the same lock, so
                    // the two lists stay parallel by index.
                    Timestamps.Add(start_dt);

                    // Each item of a timed document adds one to FlushCount.
                    FlushCount += doc.Items.Count;
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(h);
                    }
                }

                // Called after the lock is released; a thread that is already running is reused
                // for the new document.
                StartTimerThread(engine);

                return;
            }
        }

        public void StartTimerThread(IEngine engine)
        {
            // Only one timer thread exists at a time; later calls return without starting another.
            if (WorkerThread != null)
                return;
            CancelSource = new CancellationTokenSource();
            WorkerThread = new Thread(new SaveWorker { Owner = this, Engine = engine, Token = CancelSource.Token }.RunPeriodicSave);
            WorkerThread.Priority = ThreadPriority.Highest;
            WorkerThread.Name = "History Manager Timer";
            // The token is taken before Start so the thread never sees a token from an earlier,
            // disposed source.
            CancelToken = CancelSource.Token;
            WorkerThread.Start();
        }

        /// <summary>
        /// Stops the timer thread that was started by <see cref="HistoryManager.timerCreateByTagFrequency(HistoryDocument, IEngine)"/> 
        /// </summary>
        public void StopTagFrequencyTimer()
        {
            if (WorkerThread != null && CancelSource != null)
            {
                // The thread is signalled and joined before the source is disposed, and the
                // reference is cleared so StartTimerThread can create a new thread afterwards.
                CancelSource.Cancel();
                if (WorkerThread != Thread.CurrentThread)
                    WorkerThread.Join();
                CancelSource.Dispose();
                CancelSource = null;
                WorkerThread = null;
            }
            else
                return;
        }
        #endregion

        #region Timer Event
        /// <summary>
        /// Saves all queued history items
        /// </summary>
        private void FlushItemQueue()
        {
            while (PendingEngItemQueue.TryDequeue(out KeyValuePair<HistoryItem, Dictionary<string, List<HistoryEngItem>>> tmpResult))
                SaveHistoryItem(tmpResult, true);
            // Called once per worker run, so the counter drops by one per flush and not per item.
            lock (_workerCountLock)
                ActiveWorkers--;
        }

        /// <summary>
        /// Writes all queued database bulks
        /// </summary>
        private void FlushDatabaseQueue()
        {
            while (PendingDatabaseWrites.TryDequeue(out var tmpResult))
            {
                (HistoryDocument hd, List<DataBaseItems>) item = tmpResult;

                WriteSingleTable(item.Item1, item.Item2);
            }
            lock (_workerCountLock)
                ProcessedCount--;
        }

        #endregion

        #endregion

        #region Helper Methods
        /// <summary>
        /// Is the tag monitored?
        /// </summary>
        /// <param name="sTag">Tag name (case insensitive)</param>
        /// <returns>True if tag is being monitored, false if tag is not being monitored</returns>
        public bool IsTagMonitored(string sTag)
        {
            // HistoryItems keys are stored upper case, so every lookup upper-cases the name first.
            return HistoryItems.ContainsKey(sTag.ToUpper());
        }

        /// <summary>
        /// Updates the tag's deadband
        /// </summary>
        /// <param name="dic">dictionary to update tag values</param>
        public void UpdateTagsDeadband(Dictionary<string, double> dic)
        {
            foreach (KeyValuePair<string, double> kvp in dic)
            {
                // Tags that are not monitored are skipped without error.
                if (HistoryItems.ContainsKey(kvp.Key.ToUpper()))
                    HistoryItems[kvp.Key.ToUpper()].TagChangeDeadBand = kvp.Value;
            }
        }

        /// <summary>
        /// Updates the tags's history type
        /// </summary>
        /// <param name="tags">List of tags included in the update</param>
        /// <param name="isProperty">is a property</param>
        /// <param name="connectionItem">database name the tag's objec reside in</param>
        public void UpdateHistoryType(List<string> tags, bool isProperty, string connectionItem)
        {
            foreach (string key in tags)
            {
                if (HistoryItems.ContainsKey(key.ToUpper()))
                {
                    // Property tags are written to file and keep their current database
                    // connection.
                    if (isProperty)
                        HistoryItems[key.ToUpper()].HistoryType = 0;
                    else
                    {
                        HistoryItems[key.ToUpper()].HistoryType = 1;
                        HistoryItems[key.ToUpper()].DatabaseConnection = connectionItem;
                    }
                }
            }
        }
        /// <summary>
        /// Updates the tags's history settings
        /// </summary>
        /// <param name="tags">List of tags to be updated</param>
        /// <param name="neverDelete">neverDelete setting for the historized records</param>
        /// <param name="daysToKeep">daysToKeep setting for the historized records</param>
        public void UpdateHistorySettings(List<string> tags, bool neverDelete, int daysToKeep)
        {
            foreach (string key in tags)
            {
                if (HistoryItems.ContainsKey(key.ToUpper()))
                {
                    // DaysToKeep is left as it is when neverDelete is set.
                    if (neverDelete)
                        HistoryItems[key.ToUpper()].NeverDeleteHistory = true;
                    else
                    {
                        HistoryItems[key.ToUpper()].NeverDeleteHistory = false;
                        HistoryItems[key.ToUpper()].DaysToKeep = daysToKeep;
                    }
                }
            }
        }
        #endregion


        #region Event Methods

        /// <summary>
        /// Called when a tag value changes
        /// </summary>
        /// <param name="sTagName">Tag name (case insensitive)</param>
        /// <param name="item">Changed value</param>
        /// <param name="tryConnect">Try to connect when writing</param>
        public void OnTagEvent(string sTagName, HistoryEngItem item, bool tryConnect)
        {
            // The time is taken before the lookups so the record keeps the moment the event
            // arrived.
            DateTime timestamp = DateTime.Now;
            HistoryItem historyItem;
            if (!HistoryItems.TryGetValue(sTagName.ToUpper(), out historyItem))
                return;
            if (!historyItem.IsOnTagChanged)
                return;
            ITypeString runtimeTag = TagManager.GetRuntimeTagFromTagName(sTagName);
            // Tags with an empty TagName in their history item, and runtime objects that are
            // neither ITag nor AbstractVector, fall through to the disk write with the value
            // passed in.
            if (runtimeTag is ITag && !string.IsNullOrWhiteSpace(historyItem.TagName))
            {
                WriteHistoryEntry(runtimeTag as ITag, historyItem, timestamp, true, tryConnect);
                return;
            }
            if (runtimeTag is AbstractVector)
            {
                WriteVectorHistory(runtimeTag as AbstractVector, historyItem, timestamp, true, tryConnect);
                return;
            }
            // Write data
            WriteHistoryItemOnDisk(historyItem, item, sTagName.ToUpper());
        }

        #endregion

    }
}
