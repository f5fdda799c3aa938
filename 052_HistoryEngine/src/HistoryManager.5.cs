/*
 * Buffers engineering-unit history samples in memory and drains them in batches to file or
 * database storage through background workers, and also serves cached per-day history reads. Two
 * buffer dictionaries alternate under the isRunning flag: WriteHistoryItemOnDisk adds to one while
 * WriteFiles flips the flag and drains the other, so producers and the drain work on different
 * dictionaries. A 60 second timer drives WriteFiles, and stopping the timer flushes the buffer
 * still being filled. Reads go through engItemsByTag, a cache keyed by tag name and then by
 * yyyyMMdd day string.
 */
#region references

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading;
using HistoryEditor;
using Kernel.Helpers;
using Kernel.History;
using Kernel.Messages;
using Kernel.Tag;
using Kernel.Tag.HistoryTags;
using WPFHelpers;
using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;

#endregion

namespace HistoryEngine
{
    /// <summary>
    ///     Handles the storing of Engineering Units values to disk and database.
    /// </summary>
    public partial class HistoryManager
    {
        #region Functions/Subroutines/Properties

        /// <summary>
        ///     Retrieves the historic data from file/database for a historic tag.
        /// </summary>
        /// <param name="tagName">The name of the historic tag.</param>
        /// <param name="day">The day.</param>
        public IList<HistoryEngItem> GetHistoryDataFromFile(string tagName, DateTime day)
        {
            // The cache is created on first use.
            if (engItemsByTag == null) engItemsByTag = new Dictionary<string, Dictionary<string, List<HistoryEngItem>>>();

            var activetag = TagManager.GetSystemTag("RuntimeActivatedTime");

            var dateFormatted = $"{day:yyyyMMdd}";

            // The whole cache for the tag is dropped when the requested day ends after the runtime
            // activation time. For a day starting at midnight D the end is D+1 minus one tick, so
            // any day still running at or after activation is reloaded instead of served from the
            // cache.
            if ((engItemsByTag.ContainsKey(tagName)) && (activetag != null))
            {
                var dayPlus = day.AddDays(1);
                if (dayPlus.AddTicks(-1) > activetag.Value.ValueDateTime) engItemsByTag.Remove(tagName);
            }

            if (engItemsByTag.ContainsKey(tagName))
            {
                var tagValue = engItemsByTag[tagName];

                if (tagValue.ContainsKey(dateFormatted))
                    return tagValue[dateFormatted];

                // Cache miss for this day: the configured HistoryType picks a file load or a
                // database query over the whole day. An unknown tag yields an empty list.
                var cfgHistoryItem = GetHistoryItem(tagName);
                var historyDataToCache = new List<HistoryEngItem>();
                if (cfgHistoryItem != null)
                    if (cfgHistoryItem.HistoryType == HistoryType.File)
                        historyDataToCache = LoadHistoryFromFile(tagName, day);
                    else
                        historyDataToCache = GetHistoryEngItemFromDatabase(cfgHistoryItem, day.Date,
                            day.Date.AddDays(1).AddTicks(-1));
                // Days in the future are cached only when they returned data, so an empty result
                // for a day not yet reached is fetched again on the next call.
                if ((day <= DateTime.Now) || (historyDataToCache.Count != 0))
                    tagValue.Add(dateFormatted, historyDataToCache);
                return historyDataToCache;
            }
            else
            {
                // First request for this tag: the day's result is cached here without the
                // future-day check used above.
                var tagContainer = new Dictionary<string, List<HistoryEngItem>>();
                var cfgHistoryItem = GetHistoryItem(tagName);
                var historyDataToCache = new List<HistoryEngItem>();
                if (cfgHistoryItem != null)
                    if (cfgHistoryItem.HistoryType == HistoryType.File)
                        historyDataToCache = LoadHistoryFromFile(tagName, day);
                    else
                        historyDataToCache = GetHistoryEngItemFromDatabase(cfgHistoryItem, day.Date,
                            day.Date.AddDays(1).AddTicks(-1));
                tagContainer.Add(dateFormatted, historyDataToCache);
                engItemsByTag.Add(tagName, tagContainer);
                return historyDataToCache;
            }
        }

        /// <summary>
        ///     Writes the history item on disk.
        /// </summary>
        /// <param name="confItem">The configuration item.</param>
        /// <param name="item">The Engineering Units item.</param>
        /// <remarks>
        ///     It will only be stored if the EvaluateSaveTrigger() of the configuration item returns true.
        /// </remarks>
        public void WriteHistoryItemOnDisk(HistoryItem confItem, HistoryEngItem item, string TagName)
        {
            // Nothing is buffered or locked when the save trigger says no.
            if (!confItem.EvaluateSaveTrigger()) return;

            WPFHelper.DoEvents();
            var createdNew = false;
            // The machine-wide named mutex is requested with initial ownership. If it already
            // existed, that ownership is not granted, so WaitOne blocks until it is acquired.
            var fileMutex = new Mutex(true, "MUTEX_KEYFILE", out createdNew);
            if (!createdNew) fileMutex.WaitOne();

            // The target path comes from the tag name and the item's timestamp, read as ticks, so
            // items are grouped per history item and then per file path.
            var fileDate = BuildHistoryFileName(TagName, new DateTime(item.Timestamp));
            var filePath = Paths.AppendProjectPath(HistoryFilesFolder) + Path.DirectorySeparatorChar + fileDate;

            try
            {
                // Writes go to whichever buffer WriteFiles is not draining. WriteFiles flips
                // isRunning first and then drains the other dictionary.
                var buffer = isRunning ? engItemsByItemSnapshot : engItemsByItem;
                var lockTaken = false;
                try
                {
                    Monitor.Enter(buffer, ref lockTaken);
                    if (buffer.ContainsKey(confItem))
                    {
                        if (buffer[confItem].ContainsKey(filePath))
                            buffer[confItem][filePath].Add(item);
                        else
                        {
                            buffer[confItem].Add(filePath, new List<HistoryEngItem>());
                            buffer[confItem][filePath].Add(item);
                        }
                    }
                    else
                    {
                        buffer.Add(confItem, new Dictionary<string, List<HistoryEngItem>>());
                        buffer[confItem].Add(filePath, new List<HistoryEngItem>());
                        buffer[confItem][filePath].Add(item);
                    }
                }
                finally
                {
                    if (lockTaken) Monitor.Exit(buffer);
                }

                // The item is stamped only after it has been buffered successfully.
                item.TimeFormatted = DateTime.Now;
            }
            catch (Exception e)
            {
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.HistoryFile, e);
            }
            finally
            {
                // Release and dispose run even when buffering throws, so the next writer waiting
                // on the mutex is not blocked.
                fileMutex.ReleaseMutex();
                fileMutex.Dispose();
            }
        }

        /// <summary>
        ///     Creates a 60 second timer that calls WriteFiles().
        /// </summary>
        public void StartWriteFilesTimer()
        {
            if (frequencyTimer != null) StopWriteFilesTimer();
            // First tick after 60 seconds, then every 60 seconds, on a thread-pool thread.
            frequencyTimer = new Timer(WriteFiles, null, 60000, 60000);
        }

        /// <summary>
        ///     Stops the timer that calls WriteFiles().
        /// </summary>
        public void StopWriteFilesTimer()
        {
            if (frequencyTimer != null)
            {
                // This is the buffer that is currently being filled. WriteFiles flips isRunning
                // and drains exactly this one, so buffered items are flushed before the timer goes
                // away.
                var buffer = isRunning ? engItemsByItemSnapshot : engItemsByItem;
                if (buffer.Count > 0)
                    WriteFiles(null);

                frequencyTimer.Dispose();
                frequencyTimer = null;
            }

            // Runs synchronously on engItemsByItem whether or not a timer existed.
            PrepareHistoryBatches(this, new DoWorkEventArgs(engItemsByItem));
        }

        /// <summary>
        ///     Writes the history items stored in the file/table buffer to the file/database.
        /// </summary>
        /// <param name="sender">Parameter needed for the delegate structure</param>
        public void WriteFiles(object sender)
        {
            // Skips the whole cycle while batches from earlier runs are still counted as pending,
            // which the completion handler below decrements.
            if (pendingWorkerCount > 0) return;
            try
            {
                // After the flip, writers move to the other buffer. If the drained buffer is
                // empty, the method returns but the flag stays flipped.
                isRunning = !isRunning;

                var tableBufferTemp = isRunning ? engItemsByItem : engItemsByItemSnapshot;
                if (tableBufferTemp.Count <= 0) return;

                var lockCookie = false;
                try
                {
                    Monitor.Enter(tableBufferTemp, ref lockCookie);

                    var fileBufferTemp = new Dictionary<HistoryItem, Dictionary<string, List<HistoryEngItem>>>();
                    // Entries are split into batches. A batch is sent once it holds more than 1000
                    // entries, so 2500 history items give batches of 1001, 1001 and 498.
                    foreach (var item in tableBufferTemp)
                    {
                        fileBufferTemp.Add(item.Key, item.Value);
                        if (fileBufferTemp.Count > 1000)
                        {
                            backgroundWorker = new BackgroundWorker();
                            backgroundWorker.DoWork += PrepareHistoryBatches;
                            backgroundWorker.RunWorkerCompleted += workerWriteHistoryItems_RunWorkerCompleted;
                            // Each worker gets its own copy of the batch dictionary, so clearing
                            // fileBufferTemp afterwards does not affect it. The inner dictionaries
                            // are shared by reference.
                            backgroundWorker.RunWorkerAsync(new Dictionary<HistoryItem,
                                Dictionary<string, List<HistoryEngItem>>>(fileBufferTemp));
                            fileBufferTemp.Clear();
                        }
                    }

                    if (fileBufferTemp.Count > 0)
                    {
                        backgroundWorker = new BackgroundWorker();
                        backgroundWorker.DoWork += PrepareHistoryBatches;
                        backgroundWorker.RunWorkerCompleted += workerWriteHistoryItems_RunWorkerCompleted;
                        backgroundWorker.RunWorkerAsync(new Dictionary<HistoryItem,
                            Dictionary<string, List<HistoryEngItem>>>(fileBufferTemp));
                        fileBufferTemp.Clear();
                    }

                    // Only the outer dictionary is emptied. The workers still hold the per-file
                    // lists through their copies.
                    tableBufferTemp.Clear();
                }
                finally
                {
                    if (lockCookie) Monitor.Exit(tableBufferTemp);
                }
            }
            catch (Exception e)
            {
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History, e);
            }
        }

        /// <summary>
        /// Completion handler for every batch worker started by WriteFiles. It lowers the pending
        /// count that WriteFiles checks before each cycle.
        /// </summary>
        private void workerWriteHistoryItems_RunWorkerCompleted(object sender,
            RunWorkerCompletedEventArgs e)
        {
            pendingWorkerCount--;
        }
        #endregion
    }
}
