/*
 * Moves buffered tag history to storage along two paths. WriteHistoryItemOnDatabase takes one
 * history configuration with its per-path sample lists and turns each sample into a row of value,
 * quality, UTC ticks and optionally a formatted timestamp. It saves the rows per tag table while
 * holding a named mutex shared by all writers to the same connection. WriteDiscrepantItems hands a
 * snapshot to background workers in batches, counting them in Version, and ignores new calls until
 * OnWriteCompleted brings the count back to zero. Each worker groups items by tag and day and
 * passes them to WriteHistoryItemOnDisk, while GetUnsavedHistories reads samples still held in
 * ItemsToLoad and ItemsToUnload.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Kernel;
using Kernel.DataBaseHelper;
using Kernel.Helpers;
using Kernel.History;
using Kernel.Messages;
using Kernel.Tag;

namespace HistoryEngine
{
    /// <summary>
    /// Describes an instance of HistoryManager
    /// </summary>
    public partial class HistoryManager
    {
        /// <summary>
        /// Guards every change to Version, because increments happen on the calling thread and
        /// decrements in each worker's completion handler.
        /// </summary>
        private readonly object versionLock = new object();

        private void WriteHistoryItemOnDatabase(KeyValuePair<HistoryEditor.HistoryItem, Dictionary<string, List<HistoryEngItem>>> historyItem, bool isFileHistory)
        {
            // A redundant node writes nothing while it is standby or switching role in either
            // direction, so only a settled primary or a non-redundant application saves.
            if (ProjectSettingsHandler.IsAppRedundant)
            {
                if (RedundancyHelper.ServerStatus is RedundancyHelper.StatusOfServer.Standby
                    or RedundancyHelper.StatusOfServer.StandbyToPrimary or RedundancyHelper.StatusOfServer.PrimaryToStandby)
                    return;
            }

            Mutex mutex = null;
            // The mutex name comes from the connection string, so writers to the same database
            // take turns while writers to different ones can run in parallel; items without a
            // connection share one fallback name.
            var dbMutex = historyItem.Key != null && !string.IsNullOrEmpty(historyItem.Key.DatabaseConnection)
                ? historyItem.Key.DatabaseConnection : "MutextSaveDatabase";

            try
            {
                bool createNew;
                // With initiallyOwned true the caller owns the mutex only if this call created it;
                // otherwise it must wait on the next line to acquire it before writing.
                mutex = new Mutex(true, dbMutex.ToUpper().Replace(Path.DirectorySeparatorChar.ToString(), "_"), out createNew);
                if (!createNew)
                    mutex.WaitOne();

                // The timestamp format string is looked up once for all rows, from TagNames at the
                // configured index.
                var tsFomat = TagNames[historyItem.Key.TsFormatIndex];

                foreach (var tagHistoryDictionary in historyItem.Value)
                {
                    // Save on Database
                    if (string.IsNullOrEmpty(historyItem.Key.DatabaseConnection))
                    {
                        // The missing connection is checked per path entry, so the error is logged
                        // once for each entry of such an item.
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.HistoryManager,
                            string.Format(StringTable.History_NoDatabaseItem, historyItem.Key.TagName));
                        continue;
                    }

                    // The database manager is reused while the connection stays the same and is
                    // replaced only when an item targets another connection.
                    if (CurrentDatabaseManager == null || CurrentDatabaseManager.DatabaseConnection != historyItem.Key.DatabaseConnection)
                        CurrentDatabaseManager = GetDatabaseManager(historyItem.Key.DatabaseConnection);

                    var tsKeysValues = new List<List<DataBaseItems>>();

                    for (var index = 0; index < tagHistoryDictionary.Value.Count; index++)
                    {
                        var dataEntry = new List<DataBaseItems>();
                        var databaseValue = new DataBaseItems("tagValue", tagHistoryDictionary.Value[index].Value, "VARCHAR", DbType.String);
                        var databaseQuality = new DataBaseItems("quality", tagHistoryDictionary.Value[index].Quality, "INTEGER", DbType.Int32);
                        // The sample's ticks build a DateTime of unspecified kind, which
                        // ToUniversalTime treats as local time and shifts by the machine's offset
                        // before storing.
                        var tsUTCTicks = new DateTime(tagHistoryDictionary.Value[index].Timestamp).ToUniversalTime().Ticks;
                        var databaseTs = new DataBaseItems("ts", tsUTCTicks, "DECIMAL", DbType.Decimal);

                        dataEntry.Add(databaseValue);
                        dataEntry.Add(databaseQuality);
                        dataEntry.Add(databaseTs);

                        // TsFormatTypeIndex 0 adds no formatted column; 1 formats the UTC time;
                        // any other value converts to local time first, because ToLocalTime treats
                        // an unspecified-kind value as UTC. With it the row has four columns
                        // instead of three.
                        if (historyItem.Key.TsFormatTypeIndex != 0) 
                        {
                            var tsFormatted = (historyItem.Key.TsFormatTypeIndex == 1 ? 
                                new DateTime(tsUTCTicks) : new DateTime(tsUTCTicks).ToLocalTime()).ToString(tsFomat, CultureInfo.InvariantCulture);
                            var databaseTsFormatted = new DataBaseItems("tsFormatted", tsFormatted, "VARCHAR", DbType.String);
                            dataEntry.Add(databaseTsFormatted);
                        }

                        tsKeysValues.Add(dataEntry);

                        RuntimeLogger.Log(LogLevel.MessageSeverity.Information, RuntimeSource.HistoryManager,
                            string.Format(StringTable.HistoryManager_DebugLog, historyItem.Key.TagName, tagHistoryDictionary.Value[index].Value, tagHistoryDictionary.Value[index].Quality, tagHistoryDictionary.Value[index].TimeFormatted));
                    }

                    var tagTableName = historyItem.Key.TagName;
                    // A vector tag takes its table name from the path of the current entry rather
                    // than from its own tag name.
                    if (TagManager.GetRuntimeTagFromTagName(tagTableName) is AbstractVector)
                        tagTableName = ExtractTagFromPath(tagHistoryDictionary.Key);

                    // Names that fail validation are converted instead of rejected; the result is
                    // passed to SaveItem together with the hist_ prefix.
                    if (!DatabaseManager.ValidateTableName(tagTableName))
                        tagTableName = DatabaseManager.TagNameToTableName(tagTableName);

                    // A failed save is only logged and the rows are not kept here; the logged
                    // reason falls back to a generic message when the manager reports none.
                    if (CurrentDatabaseManager.SaveItem(tagTableName, tsKeysValues, "hist_", historyItem.Key.DatabaseConnection, true, isFileHistory))
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Information, RuntimeSource.HistoryManager,
                            string.Format(StringTable.HistoryManager_DebugHistorySave_Database, historyItem.Key.TagName));
                    else
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.HistoryManager,
                            string.Format(StringTable.HistoryManager_DebugHistorySave_Database_Error, historyItem.Key.TagName, 
                                string.IsNullOrEmpty(CurrentDatabaseManager.ConnectionError) ? StringTable.Database_Connection_Error : CurrentDatabaseManager.ConnectionError));
                }
            }
            catch (Exception ex)
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.HistoryManager, "WriteHistoryItemOnDatabase -- ", ex);
            }
            finally
            {
                // Releasing in finally frees the mutex after success and after logged exceptions,
                // so other writers to the same connection are not left waiting.
                mutex.ReleaseMutex();
                mutex.Dispose();
                mutex = null;
            }
        }

        /// <summary>
        /// Gets the unsaved histories.
        /// </summary>
        /// <param name="tagName">Name of the tag.</param>
        /// <returns>History Items</returns>
        public List<HistoryEngItem> GetUnsavedHistories(string tagName)
        {
            // Samples buffered in ItemsToLoad come first, followed by those in ItemsToUnload.
            var items = new List<HistoryEngItem>();
            items.AddRange(GetHistoriesForTag(ItemsToLoad, tagName));
            items.AddRange(GetHistoriesForTag(ItemsToUnload, tagName));
            
            return items;
        }

        private List<HistoryEngItem> GetHistoriesForTag(Dictionary<HistoryEditor.HistoryItem, Dictionary<string, List<HistoryEngItem>>> unsavedHistoryDictionary, string tagName)
        {
            if (unsavedHistoryDictionary.Count > 0)
            {
                foreach (var item in unsavedHistoryDictionary)
                {
                    // Tag names are compared without regard to case.
                    if (item.Key.TagName.ToUpper().Equals(tagName.ToUpper()))
                    {
                        foreach (var historyEntries in item.Value)
                        {
                            // Only the list of the first path entry of the first matching item is
                            // returned; further path entries of that item are not included.
                            return historyEntries.Value;
                        }
                    }
                }
            }

            // An empty dictionary or no match yields a new empty list rather than null.
            return new List<HistoryEngItem>();
        }

        /// <summary>
        ///   Saves list of HistoryItem to xml.
        /// </summary>
        /// <param name="items">List of HistoryItems to save.</param>
        public void WriteDiscrepantItems(Dictionary<string, HistoryItem[]> items)
        {
            // While a worker from an earlier call is still running, Version is above zero and the
            // call returns at once without writing the items passed in.
            if (Version > 0) return;
            
            try
            {
                // IsRunning flips on each accepted call and selects the buffer that is locked and
                // later cleared: ItemsToLoad when it turns true, ItemsToUnload when it turns
                // false.
                IsRunning = !IsRunning;
                if (!Directory.Exists(FolderPath))
                    Directory.CreateDirectory(FolderPath);

                var unsavedHistoryDictionary = IsRunning ? ItemsToLoad : ItemsToUnload;
                lock (unsavedHistoryDictionary)
                {
                    var itemsToWork = new Dictionary<string, List<HistoryItem>>();

                    foreach (var kvp in items)
                    {
                        itemsToWork.Add(kvp.Key, kvp.Value.ToList());

                        // A batch is dispatched once it holds more than 1000 tags, so full batches
                        // hold 1001; 2500 tags give workers with 1001, 1001 and, from the block
                        // below, 498 tags.
                        if (itemsToWork.Count <= 1000) continue;
                        // Version is raised before each worker starts; OnWriteCompleted decrements it
                        // when the worker finishes.
                        lock (versionLock) Version++;
                        Worker = new BackgroundWorker();
                        Worker.DoWork += WriteDiscrepantItemsWorker;
                        Worker.RunWorkerCompleted += OnWriteCompleted;
                        // The worker receives a copy because itemsToWork is cleared and refilled
                        // right after; the Worker field keeps only the latest instance.
                        Worker.RunWorkerAsync(new Dictionary<string, List<HistoryItem>>(itemsToWork));
                        itemsToWork.Clear();
                    }

                    if (itemsToWork.Count > 0)
                    {
                        lock (versionLock) Version++;
                        Worker = new BackgroundWorker();
                        Worker.DoWork += WriteDiscrepantItemsWorker;
                        Worker.RunWorkerCompleted += OnWriteCompleted;
                        Worker.RunWorkerAsync(new Dictionary<string, List<HistoryItem>>(itemsToWork));
                        itemsToWork.Clear();
                    }

                    // The selected buffer is emptied while still locked, after every batch has
                    // been handed off; the items argument itself is not changed.
                    unsavedHistoryDictionary.Clear();
                }
            }
            catch (Exception ex)
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.History, "WriteDiscrepantItems -- ", ex);
            }
        }

        private void OnWriteCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // When the last running worker brings Version to zero, WriteDiscrepantItems accepts
            // new calls again.
            lock (versionLock) Version--;
        }

        private string BuildDiscrepantFileName(string tagName, DateTime ts)
        {
            // Produces keys such as PUMP1_yyyyMMdd.HF, one per tag and calendar day; the worker
            // recovers the tag name from the text before the last underscore.
            return $"{tagName.ToUpper()}_{ts:yyyyMMdd}.{"HF"}";
        }

        private void WriteDiscrepantItemsWorker(object sender, DoWorkEventArgs e)
        {
            var newHistoryDictionary = new Dictionary<string, List<HistoryItem>>();
            // Samples of each tag are regrouped by day, so a tag whose samples span several days
            // yields several keys.
            foreach (var unsavedHistory in e.Argument as Dictionary<string, List<HistoryItem>>)
            {
                foreach (var item in unsavedHistory.Value)
                {
                    var discrepantTag = BuildDiscrepantFileName(unsavedHistory.Key, item.Timestamp);

                    if (!newHistoryDictionary.ContainsKey(discrepantTag))
                        newHistoryDictionary.Add(discrepantTag, new List<HistoryItem>());

                    newHistoryDictionary[discrepantTag].Add(item);
                }
            }

            foreach (var kvp in newHistoryDictionary)
            {
                // Cutting at the last underscore keeps underscores inside the tag name; the
                // recovered name is the uppercased one.
                var tagName = kvp.Key.Substring(0, kvp.Key.LastIndexOf('_'));
                var tag = TagManager.GetRuntimeTagFromTagName(tagName) as ITag;

                // Groups whose name no longer resolves to a runtime tag are skipped.
                if (tag is null)
                    continue;

                try
                {
                    foreach (var item in kvp.Value)
                    {
                        // Timestamp takes the raw ticks of the sample's DateTime, with no
                        // conversion to UTC.
                        var historyEngItem = new HistoryEngItem(tag)
                        {
                            Value = item.Value,
                            Quality = item.Quality,
                            Timestamp = item.Timestamp.Ticks
                        };

                        // When no entry exists for the uppercased name, historyItem stays null and
                        // is still passed on.
                        HistoryItems.TryGetValue(tagName.ToUpper(), out var historyItem);

                        WriteHistoryItemOnDisk(historyItem, historyEngItem, tagName);
                    }
                }
                catch (Exception ex)
                {
                    // An exception abandons only the rest of this tag-and-day group; the loop
                    // continues with the next one.
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.History, "WriteDiscrepantItemsWorker -- ", ex);
                }
            }
        }
    }
}
