using ConfigSuite.ProjectSettings;
using Kernel;
using Kernel.Helpers;
using Kernel.History;
using HistoryItem = HistoryEditor.HistoryItem;
using Kernel.Messages;
using Kernel.Tag;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.IO;
using System.Threading;
using HistoryEditor;
using Mutex = System.Threading.Mutex;

namespace HistoryEngine
{
    /// <summary>
	/// Allows you to handle the history database and the history in the memory.
	/// </summary>
	public partial class HistoryManager
    {
        #region Methods

        /// <summary>
        /// Returns a list of HistoryDataItem from a storedTag for a particular date.
        /// </summary>
        /// <param name="tagName">Name of the tag to be considered.</param>
        /// <param name="day">The requested date.</param>
        /// <returns>History dataItems.</returns>
        public IList<HistoryEngItem> GetHistoryDataFromFile(string tagName, DateTime day)
        {
            // If the dictionary has not been initialized yet, initialize it
            if (this.EngItemsByDocument == null)
            {
                this.EngItemsByDocument = new Dictionary<string, Dictionary<string, List<HistoryEngItem>>>();
            }

            // Identify if the current runtime was started before or after the required day
            ITag runtimeTag = TagManager.GetSystemTag("RuntimeActivatedTime");
            // The day key is formatted as yyyyMMdd, so a request for the 5th of March of any year
            // becomes a key such as "...0305" and the time of day is ignored.
            string dayString = $"{day:yyyyMMdd}";

            // If the tag time dictionary already contains the requested tag name, check the runtime
            if (this.EngItemsByDocument.ContainsKey(tagName) && runtimeTag != null)
            {
                // If the runtime was started after the requested date, remove the data
                DateTime requestedDateEnd = day.AddDays(1);
                // The cache for this tag is dropped whenever the requested day ends after the
                // runtime was activated, because that day may still be receiving values; this
                // removes every cached day of the tag, not only the requested one.
                if (requestedDateEnd.AddTicks(-1) > runtimeTag.Value.ValueDateTime)
                {
                    this.EngItemsByDocument.Remove(tagName);
                }
            }

            if (this.EngItemsByDocument.ContainsKey(tagName))
            {
                // History for that tag has already been retrieved
                Dictionary<string, List<HistoryEngItem>> dic = this.EngItemsByDocument[tagName];
                if (dic.ContainsKey(dayString))
                {
                    // Return the precalculated values
                    return dic[dayString];
                }

                // First request for that day
                HistoryItem item = this.GetHistoryItem(tagName);
                List<HistoryEngItem> resultListDate = new List<HistoryEngItem>();
                // If no history configuration exists for the tag, an empty list is returned and
                // cached under this day.
                if (item != null)
                {
                    // If the history type corresponds to a disk item, get the items from the file
                    if (item.HistoryType == 0)
                    {
                        resultListDate = this.ReadHistoryFile(tagName, day);
                    }
                    else
                    {
                        // The database range covers the whole calendar day, from midnight to one
                        // tick before the next midnight.
                        resultListDate = this.GetHistoryEngItemFromDatabase(item, day.Date, day.Date.AddDays(1).AddTicks(-1));
                    }
                }

                // A future day with no values is not cached, so a later request reads it again
                // once data exists; past days are cached even when empty.
                if (day <= DateTime.Now || resultListDate.Count != 0)
                {
                    dic.Add(dayString, resultListDate);
                }

                return resultListDate;
            }
            else
            {
                // First request for that tag: add a new entry in the time dictionary
                Dictionary<string, List<HistoryEngItem>> newDictionary = new Dictionary<string, List<HistoryEngItem>>();
                HistoryItem item = this.GetHistoryItem(tagName);
                List<HistoryEngItem> resultListDate = new List<HistoryEngItem>();
                if (item != null)
                {
                    // If the history type corresponds to a disk item, get the items from the file
                    if (item.HistoryType == 0)
                    {
                        resultListDate = this.ReadHistoryFile(tagName, day);
                    }
                    else
                    {
                        resultListDate = this.GetHistoryEngItemFromDatabase(item, day.Date, day.Date.AddDays(1).AddTicks(-1));
                    }
                }

                // Unlike the branch above, the first day requested for a tag is always cached,
                // even when it lies in the future and is empty.
                newDictionary.Add(dayString, resultListDate);
                this.EngItemsByDocument.Add(tagName, newDictionary);
                return resultListDate;
            }
        }

        /// <summary>
		/// Writes an item on a disk file.
		/// </summary>
		/// <param name="item">The item is a structure that contains the item.</param>
        public void WriteHistoryItemOnDisk(HistoryItem confItem, HistoryEngItem item, string TagName)
        {
            // Items that fail the configured save trigger are dropped before any lock or file path
            // is touched.
            if (!confItem.EvaluateSaveTrigger())
                return; // trigger not satisfied, do not save

            // A named mutex is shared by every process on the machine that opens the same name, so
            // writers in other processes are serialized too.
            bool createdNew = false;
            if (this.WriteMutex == null)
                this.WriteMutex = new Mutex(true, "MUTEX_KEYFILE", out createdNew);

            if (!createdNew)
            {
                this.WriteMutex.WaitOne();
            }

            try
            {
                // The target file is chosen from the item's own timestamp, so items queued together
                // may go to different daily files.
                string filePath = Paths.AppendProjectPath(HistoryFilesFolder) + Path.DirectorySeparatorChar + this.BuildFileName(TagName, new DateTime(item.Timestamp));

                // Create a local reference to use depending on the WritersUseReadyBuffer value
                Dictionary<HistoryItem, Dictionary<string, List<HistoryEngItem>>> localReference;

                // Writers use the buffer that the flush is not draining; WriteFiles flips
                // WritersUseReadyBuffer, so the two buffers alternate between being filled and being written.
                if (this.WritersUseReadyBuffer)
                {
                    localReference = this.ReadyEngItems;
                }
                else
                {
                    localReference = this.PendingEngItems;
                }

                // The same lock is taken by WriteFiles while it copies and clears this buffer, so
                // an item is never added halfway through a drain.
                lock (localReference)
                {
                    if (localReference.ContainsKey(confItem))
                    {
                        if (localReference[confItem].ContainsKey(filePath))
                        {
                            localReference[confItem][filePath].Add(item);
                        }
                        else
                        {
                            localReference[confItem].Add(filePath, new List<HistoryEngItem>());
                            localReference[confItem][filePath].Add(item);
                        }
                    }
                    else
                    {
                        localReference.Add(confItem, new Dictionary<string, List<HistoryEngItem>>());
                        localReference[confItem].Add(filePath, new List<HistoryEngItem>());
                        localReference[confItem][filePath].Add(item);
                    }
                }

                // This runs after the item is queued, not after it reaches the file.
                item.TimeFormatted = DateTime.Now;
            }
            catch(Exception ex)
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.Debug, RuntimeSource.History, ex);
            }
            finally
            {
                this.WriteMutex.ReleaseMutex();
            }
        }

        /// <summary>
		/// Starts a timer to write to file every 1 minute.
		/// </summary>
		public void StartWriteFilesTimer()
        {
            if (this.FlushTimer == null)
            {
                // The first flush fires one minute after start and then every minute.
                this.FlushTimer = new Timer(this.WriteFiles, null, 60000, 60000);
            }
            else
            {
                // Stopping first flushes anything queued before the timer is replaced.
                this.StopWriteFilesTimer();
                this.FlushTimer = new Timer(this.WriteFiles, null, 60000, 60000);
            }
        }

        /// <summary>
		/// Stops the timer to write to file every 1 minute.
		/// </summary>
        public void StopWriteFilesTimer()
        {
            if (this.FlushTimer != null)
            {
                Dictionary<HistoryItem, Dictionary<string, List<HistoryEngItem>>> current;
                if (this.WritersUseReadyBuffer)
                {
                    current = this.ReadyEngItems;
                }
                else
                {
                    current = this.PendingEngItems;
                }

                // Only the buffer currently receiving writes is checked before the final flush.
                if (current.Count > 0)
                {
                    this.WriteFiles(null);
                }

                this.FlushTimer.Dispose();
                this.FlushTimer = null;
            }

            // The pending buffer is processed synchronously on the calling thread.
            this.ProcessSaveBatch(this, new DoWorkEventArgs(this.PendingEngItems));
        }

        /// <summary>
        /// Writes items on files.
        /// </summary>
        /// <param name="sender">Sender.</param>
        public void WriteFiles(object sender)
        {
            // A flush is skipped entirely while RunningFileWriters is positive; it only falls back
            // as background workers complete.
            if (this.RunningFileWriters > 0)
            {
                return;
            }

            try
            {
                // Flipping the flag redirects new writes to the other buffer before this one is
                // drained.
                this.WritersUseReadyBuffer = !this.WritersUseReadyBuffer;
                Dictionary<HistoryItem, Dictionary<string, List<HistoryEngItem>>> res;
                if (!this.WritersUseReadyBuffer)
                {
                    res = this.ReadyEngItems;
                }
                else
                {
                    res = this.PendingEngItems;
                }

                if (res.Count > 0)
                {
                    lock (res)
                    {
                        Dictionary<HistoryItem, Dictionary<string, List<HistoryEngItem>>> local = new Dictionary<HistoryItem, Dictionary<string, List<HistoryEngItem>>>();
                        foreach (KeyValuePair<HistoryItem, Dictionary<string, List<HistoryEngItem>>> k in res)
                        {
                            // Each entry holds all queued files for one history configuration, so
                            // a batch is counted in configurations, not in items.
                            local.Add(k.Key ,k.Value);

                            // A batch is handed off once it exceeds 1000 entries, so full batches
                            // hold 1001 configurations.
                            if (local.Count > 1000)
                            {
                                this.HistoryWorker = new BackgroundWorker();
                                this.HistoryWorker.DoWork += this.ProcessSaveBatch;
                                this.HistoryWorker.RunWorkerCompleted += this.OnWriteCompleted;

                                // The worker receives a copy of the batch dictionary, so clearing
                                // the local one does not empty it; the inner per-file dictionaries
                                // are still the same objects.
                                Interlocked.Increment(ref this.RunningFileWriters);
                                this.HistoryWorker.RunWorkerAsync(new Dictionary<HistoryItem, Dictionary<string, List<HistoryEngItem>>>(local));

                                local.Clear();
                            }
                        }

                        if (local.Count > 0)
                        {
                            this.HistoryWorker = new BackgroundWorker();
                            this.HistoryWorker.DoWork += this.ProcessSaveBatch;
                            this.HistoryWorker.RunWorkerCompleted += this.OnWriteCompleted;

                            Interlocked.Increment(ref this.RunningFileWriters);
                            this.HistoryWorker.RunWorkerAsync(new Dictionary<HistoryItem, Dictionary<string, List<HistoryEngItem>>>(local));

                            local.Clear();
                        }

                        // The buffer is emptied while still locked, after every batch has been
                        // handed to a worker.
                        res.Clear();
                    }
                }
            }
            catch (Exception ex)
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.History, ex);
            }
        }

        /// <summary>
        /// Decreases the write worker count.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event arguments.</param>
        private void OnWriteCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Called on the worker's completion, one per batch started in WriteFiles.
            Interlocked.Decrement(ref this.RunningFileWriters);
        }
        #endregion Methods
    }
}
