using HistoryEditor;
using Kernel;
using Kernel.History;
using Kernel.Tag;
using Kernel.DataBaseHelper;
using System;
using System.Collections.Generic;
using System.Threading;

namespace HistoryEngine
{
    /// <summary>
    /// Specialized class to manage the history of the tags configured by the user.
    /// The object checks if the tag series needs to be updated and kwnos the correct tag series to add the new pushed value.
    /// </summary>
    public partial class HistoryManager
    {
        public void timerCreateByTagFrequency(HistoryDocument doc)
        {
            //Check if is enabled and items exist
            if (doc == null)
                return;
            // Only a value that parses as false disables the document. A missing or unparsable
            // Enable leaves it enabled.
            if (Boolean.TryParse(doc.Enable, out bool bEnable) && !bEnable)
                return;
            if (doc.Items.Count == 0)
                return;

            // A single item with no tag is treated as a template and never scheduled.
            if(doc.Items.Count == 1 && string.IsNullOrEmpty(doc.Items[0].Tag)) //Template
                return;

            //Check if Default Item is a valid Time Frequency related
            if (doc.DefaultItem == null)
                return;
            if (!doc.DefaultItem.IsTimeFrequency)
                return;

            if (string.IsNullOrEmpty(doc.DefaultItem.TimeFrequency))
                return;
            // Frequencies starting with '@' are not scheduled by this timer.
            if (doc.DefaultItem.TimeFrequency.StartsWith('@'))
                return;
            if (!double.TryParse(doc.DefaultItem.TimeFrequency, out double dTimeFrequency))
                return;
            if (dTimeFrequency <= 0)
                return;

            lock (ActiveDocuments)  //Avoid "Collection was modified; enumeration operation may not execute".
            {
                // The document and its first due time are added under the same lock, so both lists
                // grow together.
                ActiveDocuments.Add(doc);
                var lastTimerUpdate = DateTime.Now;
                // Aligns the first tick to a whole-second boundary plus one interval. For example,
                // at 10:00:00.250 with a 2 s frequency, 2000 - 250 = 1750 ms gives 10:00:02.000.
                lastTimerUpdate = lastTimerUpdate.AddMilliseconds(dTimeFrequency * 1000 - lastTimerUpdate.Millisecond);
                // With sub-second frequencies the aligned time can fall before now. For example,
                // 0.1 s at .250 gives .100, so one interval is added.
                if (lastTimerUpdate < DateTime.Now)
                    lastTimerUpdate += TimeSpan.FromSeconds(dTimeFrequency);
                Timestamps.Add(lastTimerUpdate);

                QueueVersion += doc.Items.Count;
            }
            // Called outside the lock. It only creates a thread when none exists, so repeated
            // documents share one worker.
            StartTimerThread();
        }

        public void StartTimerThread()
        {
            if (WorkerThread == null)
            {
                WorkerThread = new Thread(RunSaveWorker);
                // The token is created before Start so the worker sees it from its first run.
                CancelSource = new CancellationTokenSource();
                CancelToken = CancelSource.Token;
                WorkerThread.Priority = ThreadPriority.Highest;
                WorkerThread.Name = "History Manager Timer";
                WorkerThread.Start();
            }
        }

        public void StopTagFrequencyTimer()
        {
            if (WorkerThread != null)
            {
                if (CancelSource != null)
                {
                    // The thread is cancelled but not joined. Clearing the references lets a later
                    // StartTimerThread create a new worker.
                    CancelSource.Cancel();
                    CancelSource.Dispose();
                    CancelSource = null;
                    WorkerThread = null;
                }
            }
        }

        /// <summary>
        /// Writes every history item waiting in the queue
        /// </summary>
        private void DrainItemQueue()
        {
            while (LoadQueue.TryDequeue(out KeyValuePair<HistoryItem, Dictionary<string, List<HistoryEngItem>>> historyEngItem))
            {
                SaveHistoryItem(historyEngItem, true);
            }
            // Decremented once per drain, not once per dequeued item.
            PendingCount--;
        }

        /// <summary>
        /// Writes every database entry waiting in the queue
        /// </summary>
        private void DrainDatabaseQueue()
        {
            while (SaveQueue.TryDequeue(out (HistoryDocument doc, List<DataBaseItems> itemsToWrite) item))
            {
                HistoryDocument doc = item.doc;
                List<DataBaseItems> itemsToWrite = item.itemsToWrite;
                WriteSingleTable(doc, itemsToWrite);
            }
            // Decremented once per drain, not once per written table.
            ProcessedCount--;
        }
        
        /// <summary>
        /// Check if the tag verification is enabled and if the tag is monitored.
        /// </summary>
        /// <param name="sTag"></param>
        /// <returns>true if the tag verification is enabled and if the tag is mnitored and false otherwise</returns>
        public bool IsTagMonitored(string sTag)
        {
            // Keys are stored upper-cased, so lookups ignore case. A null tag throws.
            return HistoryItems.ContainsKey(sTag.ToUpper());
        }

        /// <summary>
        /// Updates the history items deadband
        /// </summary>
        /// <param name="dic">new values (tag and deadband)</param>
        public void UpdateTagsDeadband(Dictionary<string, double> dic)
        {
            foreach (KeyValuePair<string, double> keyValue in dic)
            {
                // Tags without a history item are ignored.
                if (HistoryItems.ContainsKey(keyValue.Key.ToUpper()))
                    HistoryItems[keyValue.Key.ToUpper()].TagChangeDeadBand = keyValue.Value;
            }
        }

        public void UpdateHistoryType(List<string> tags, bool isProperty, string connectionItem)
        {
            foreach (string tag in tags)
            {
                if (HistoryItems.ContainsKey(tag.ToUpper()))
                {
                    if (isProperty)
                    {
                        HistoryItems[tag.ToUpper()].HistoryType = CHistoryType.HISTORY_PROPERTY;
                    }
                    else
                    {
                        // The connection is only changed for database storage. Switching to
                        // property storage keeps the previous connection.
                        HistoryItems[tag.ToUpper()].HistoryType = CHistoryType.HISTORY_DB;
                        HistoryItems[tag.ToUpper()].DatabaseConnection = connectionItem;
                    }
                }
            }
        }


        public void UpdateHistorySettings(List<string> tags, bool neverDelete, int daysToKeep)
        {
            foreach (string tag in tags)
            {
                if (HistoryItems.ContainsKey(tag.ToUpper()))
                {
                    if (neverDelete)
                    {
                        HistoryItems[tag.ToUpper()].NeverDeleteHistory = true;
                    }
                    else
                    {
                        HistoryItems[tag.ToUpper()].NeverDeleteHistory = false;
                        // DaysToKeep is only updated when deletion is allowed. Otherwise the old
                        // value is kept.
                        HistoryItems[tag.ToUpper()].DaysToKeep = daysToKeep;
                    }
                }
            }
        }

        /// <summary>
        /// This Method is invoked every time the engine receives data.
        /// The method writes the new value of a monitored tag to its history.
        /// </summary>
        /// <param name="sTagName">Name of the tag changed</param>
        /// <param name="item">tag data</param>
        /// <param name="tryConnect">Indicates if the logic should try to connect to the tag</param>
        public void OnTagEvent(string sTagName, HistoryEngItem item, bool tryConnect)
        {
            // Captured before any lookup, so all entries of this event share the receipt time.
            DateTime dtNow = DateTime.Now;

            //Check if the tag has a valid history configuration (only the tags with history activated are monitored)
            if (!HistoryItems.TryGetValue(sTagName.ToUpper(), out HistoryItem historyItem))
                return;
            //Check if the tag has on tag changed definition (otherwise nothing is done)
            if (!historyItem.IsOnTagChanged)
                return;

            ITypeString value;
            
            //Request the tag to the engine to avoid to use an old tag object
            value = TagManager.GetRuntimeTagFromTagName(sTagName);

            // A scalar tag without a configured TagName is not written here. It falls through to
            // the vector check and then to the disk write with the passed item.
            if (value is ITag tag && !string.IsNullOrWhiteSpace(historyItem.TagName))
            {
                WriteSingleEntry(tag, historyItem, dtNow, true, tryConnect);
                return;
            }
            if (value is AbstractVector vector)
            {
                WriteVectorEntries(vector, historyItem, dtNow, true, tryConnect);
                return;
            }
            
            //Write the new value to the series
            WriteHistoryItemOnDisk(historyItem, item, sTagName.ToUpper());
        }
   }
}
