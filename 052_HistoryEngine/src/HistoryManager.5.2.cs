/*
 * Reads stored history for tags and queues new history records for later writing.
 * GetHistoryItemFromDatabase reads either a document's shared single table, mapping each requested
 * tag to its value and quality columns, or a per-tag table merged with unsaved in-memory records.
 * GetHistoryDataFromFile serves one day of engineering items from a cache that is filled by file
 * reads or by GetHistoryEngItemFromDatabase. WriteHistoryItemOnDisk only queues an item, under a
 * named mutex and a lock, into ItemsToUnload or ItemsToLoad depending on IsRunning; a one-minute
 * FlushTimer calls WriteFiles, and stopping it flushes the active queue first. The database reads
 * share CurrentDatabaseManager, which is replaced whenever the requested connection differs.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using ConfigSuite.ProjectSettings;
using HistoryEditor;
using Kernel;
using Kernel.DataBaseHelper;
using Kernel.Helpers;
using Kernel.History;
using Kernel.Messages;
using Kernel.Tag;
using WPFHelpers;
using HistoryItem = HistoryEditor.HistoryItem;

namespace HistoryEngine
{
    public partial class HistoryManager
    {

        #region Members

        /// <summary>
        /// Returns records for tagName between start and end. When tagName names a document in
        /// DocumentsByName, each row of its single table becomes one record per raw tag of each tag
        /// in allTags. Otherwise, or when the single-table query returns null, records come from
        /// the tag's own table. A failed check returns whatever was gathered so far.
        /// </summary>
        public List<Kernel.History.HistoryItem> GetHistoryItemFromDatabase(string tagName,
          List<string> allTags, string databaseConnection, DateTime start, DateTime end)
        {
            // The shared manager is rebuilt only when missing or bound to another connection, so
            // repeated calls on one connection reuse it.
            if (CurrentDatabaseManager == null || CurrentDatabaseManager.DatabaseConnection != databaseConnection)
            {
                CurrentDatabaseManager = GetDatabaseManager(databaseConnection);
            }

            var itemToWrite = new List<Kernel.History.HistoryItem>();

            // Sused to determine whether the command should retrieve data from a single table or a tag-specific table
            var isSingleTable = DocumentsByName.TryGetValue(tagName, out var historyDocument);

            List<object[]> items = null;    // used for a single-table data
            if (isSingleTable)
            {
                if (historyDocument == null)
                {
                    return itemToWrite;
                }

                // Column order is built lazily, and CheckSingleTable gets one chance to fill it
                // before the next check gives up.
                if (historyDocument.SingleTableColumnsOrder == null || historyDocument.SingleTableColumnsOrder.Count == 0)
                {
                    CheckSingleTable(historyDocument);
                }

                // if still no columns order, there is no data to fetch or the single table structure does not match the History configured
                if (historyDocument.SingleTableColumnsOrder == null || historyDocument.SingleTableColumnsOrder.Count == 0)
                {
                    return itemToWrite;
                }

                // A null result is not treated as empty: it falls through to the per-tag table
                // path below. An empty list ends the call with no records.
                items = CurrentDatabaseManager.GetHistSingleTableItems(historyDocument.TableName, start, end);
            }

            if (items == null)
            {
                // tableName keeps the original name for the query. tagName is replaced by its
                // table-safe form only when ValidateTableName rejects it, and that form names the
                // physical table and the unsaved-history lookup.
                string tableName = tagName;
                if (!DatabaseManager.ValidateTableName(tagName))
                    tagName = DatabaseManager.TagNameToTableName(tagName);

                string historyTableName = "hist_" + tagName + "_" + CurrentDatabaseManager.GetSuffix(databaseConnection);

                // If the requested time range was within two minutes of the current time, data was fetched also (if there) from the in-memory cache
                if (end.AddMinutes(2) > DateTime.Now)
                {
                    var tagHistory = GetUnsavedHistories(tagName);
                    itemToWrite.AddRange(ConvertItems(tagName, tagHistory));
                }

                // Data is fetched from the database
                itemToWrite.AddRange(CurrentDatabaseManager.GetHistItems(historyTableName, tableName, start, end));

                return itemToWrite;
            }

            if (items.Count == 0)
            {
                return itemToWrite; // no data!
            }

            int tsColumnIdx = -1;
            // The "ts" column is required because every record takes its timestamp from it.
            if (!historyDocument.SingleTableColumnsOrder.TryGetValue("ts", out tsColumnIdx)
                || tsColumnIdx < 0)
            {
                return itemToWrite; // no ts column... no data
            }

            bool tsClient = historyDocument.DefaultItem != null && historyDocument.DefaultItem.TsFormatIndex != 0;

            // Example: 3 items with tag names, StoreQuality on and a client timestamp column give
            // 3*2+2+1 = 9. A first row with fewer than 9 values means the table does not match the
            // configuration, and nothing is returned. Only the first row is checked.
            int expectedColmuns =
                (historyDocument.Items.Count(il => !string.IsNullOrEmpty(il.TagName)) * (historyDocument.StoreQuality ? 2 : 1)) // values, quality columns
                + 2    // fixed columns
                + (tsClient ? 1 : 0); // "ts-client" column, if relevant
            if (items[0].Length < expectedColmuns)
            {
                return itemToWrite; // table structure is not up to date
            }

            // With no tag list, the requested tag itself is the only one resolved.
            if (allTags == null || allTags.Count == 0)
            {
                allTags = new List<string>() { tagName };
            }

            foreach (string currentTag in allTags)
            {
                // An exact name match is tried first. Failing that, a name ending in "]" is
                // treated as an indexed element and its base name is looked up, so "Pump[2]"
                // resolves to the item "Pump". A tag that still fails ends the loop, returning
                // only records built for earlier tags.
                var historyElement = historyDocument.Items.FirstOrDefault(a => a.TagName == currentTag);
                if (historyElement == null)
                {
                    if (string.IsNullOrEmpty(currentTag) || !currentTag.TrimEnd().EndsWith("]"))
                    {
                        return itemToWrite; // no item of the History documrnt
                    }

                    int idx = currentTag.LastIndexOf("[");
                    if (idx >= 0)
                    {
                        string rawTagName = currentTag.Substring(0, idx);
                        historyElement = historyDocument.Items.FirstOrDefault(a => a.TagName == rawTagName);
                    }

                    if (historyElement == null)
                    {
                        return itemToWrite; // no item for the requested tag is present
                    }
                }

                // One configured item can expand to several raw tags, each with its own value
                // column, plus a quality column when quality is stored, named from its lowercased
                // safe table name.
                var rawTags = TagManager.GetAllITags(historyElement.TagName);
                if (rawTags == null || rawTags.Count == 0)
                {
                    return itemToWrite; // no raw tags... can't retrieve columns index
                }

                foreach (ITag rawTag in rawTags)
                {
                    // When the raw name contains '/', the record's tag name is its second segment,
                    // so "A/B/C" gives "B"; otherwise it is the full name.
                    string rawTagNameOnTable = rawTag.Name.ValueString.Contains('/') ? rawTag.Name.ValueString.Split('/')[1] : rawTag.Name.ValueString;
                    string rawTagSafeName = GetTableNameFromTag(rawTag.Name.ValueString).ToLower();

                    int valueColumnIdx = -1;
                    // A raw tag missing a required column is skipped rather than ending the call.
                    if (!historyDocument.SingleTableColumnsOrder.TryGetValue(rawTagSafeName + "_value", out valueColumnIdx) || valueColumnIdx < 0)
                    {
                        continue;   // column not found for current tag
                    }

                    int qualityColumnIdx = -1;
                    if (historyDocument.StoreQuality && (!historyDocument.SingleTableColumnsOrder.TryGetValue(rawTagSafeName + "_quality", out qualityColumnIdx) || qualityColumnIdx < 0))
                    {
                        continue;   // column not found for current tag
                    }

                    // Every row yields one record per matched raw tag, so 10 rows and 2 raw tags
                    // give 20 records. The timestamp falls back to DateTime.MinValue when the cell
                    // is not a DateTime. Quality falls back to 192 when it is not stored, missing
                    // or not an integer. The value falls back to an empty string.
                    foreach (var itemValues in items)
                    {
                        itemToWrite.Add(new Kernel.History.HistoryItem()
                        {
                            TagName = rawTagNameOnTable,
                            Timestamp = itemValues[tsColumnIdx] is DateTime ? (DateTime)itemValues[tsColumnIdx] : DateTime.MinValue,
                            Quality = historyDocument.StoreQuality && itemValues.Length > qualityColumnIdx && itemValues[qualityColumnIdx] != null && int.TryParse(itemValues[qualityColumnIdx].ToString(), out var q) ? q : 192,
                            Value = itemValues.Length > valueColumnIdx && itemValues[valueColumnIdx] != null ? itemValues[valueColumnIdx].ToString() : ""
                        });
                    }
                }
            }

            return itemToWrite;
        }

        /// <summary>
        ///  Method that Gets History Engineering Items from database for a single tag
        /// </summary>
        /// <param name="item"></param>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        public List<HistoryEngItem> GetHistoryEngItemFromDatabase(HistoryItem item, DateTime start, DateTime end)
        {
            if (CurrentDatabaseManager == null || CurrentDatabaseManager.DatabaseConnection != item.DatabaseConnection)
            {
                CurrentDatabaseManager = GetDatabaseManager(item.DatabaseConnection);
            }

            // Unlike the per-tag path above, the tag is always converted with TagNameToTableName,
            // even if it is already a valid table name.
            var tagName = DatabaseManager.TagNameToTableName(item.Tag);
            var itms = CurrentDatabaseManager.GetHistoryEngItem(tagName, start, end, true);
            return itms;
        }

        /// <summary>
        /// Gets the History Eng Items of a tag for the given day, from file or database, using a cache
        /// </summary>
        /// <param name="tagName"></param>
        /// <param name="day"></param>
        /// <returns></returns>
        public IList<HistoryEngItem> GetHistoryDataFromFile(string tagName, DateTime day)
        {
            // The cache maps a tag name to a map from an eight-digit year-month-day key to that
            // day's items, and is created on first use.
            if (CachedEngineItems == null)
            {
                CachedEngineItems = new Dictionary<string, Dictionary<string, List<HistoryEngItem>>>();
            }

            var activatedTime = TagManager.GetSystemTag("RuntimeActivatedTime");
            string requestedKey = string.Format("{0:yyyyMMdd}", day);

            //if day contains today's date, we force the parsing of the file again to obtain the most updated items.
            if (CachedEngineItems.ContainsKey(tagName) && activatedTime != null)
            {
                // If the last tick of the requested day falls after RuntimeActivatedTime, the
                // tag's whole entry, all days included, is dropped and the day is read again.
                // Example: activated at 08:00 today, a request for today compares 23:59:59.9999999
                // with 08:00 and reloads; a day that ended before activation keeps its cached
                // items.
                DateTime endOfDay = day.AddDays(1);
                if (endOfDay.AddTicks(-1) > activatedTime.Value.ValueDateTime)
                {
                    CachedEngineItems.Remove(tagName);
                }
            }


            if (CachedEngineItems.ContainsKey(tagName))
            {
                var dictionaryValue = CachedEngineItems[tagName];
                if (dictionaryValue.ContainsKey(requestedKey))
                {
                    return dictionaryValue[requestedKey];
                }
                else
                {
                    // On a miss, the day is read from file when HistoryType is 0, otherwise from
                    // the database from day.Date to the day's last tick. An unknown tag gives an
                    // empty list.
                    HistoryItem item = GetHistoryItem(tagName);
                    List<HistoryEngItem> listToInsert = new List<HistoryEngItem>();
                    if (item != null)
                    {
                        if (item.HistoryType == 0)
                        {
                            listToInsert = ReadHistoryEngItems(tagName, day);
                        }
                        else
                            listToInsert = GetHistoryEngItemFromDatabase(item, day.Date, day.Date.AddDays(1).AddTicks(-1));
                    }

                    // The result is cached unless the day lies in the future and nothing was
                    // found, so such days are read again later. The branch for an uncached tag
                    // below stores its result without this check.
                    if (!(day > DateTime.Now) || listToInsert.Count != 0)
                    {
                        dictionaryValue.Add(requestedKey, listToInsert);
                    }
                    return listToInsert;
                }
            }
            else
            {
                Dictionary<string, List<HistoryEngItem>> dictionaryValue = new Dictionary<string, List<HistoryEngItem>>();
                HistoryItem item = GetHistoryItem(tagName);
                var items = new List<HistoryEngItem>();
                if (item != null)
                {
                    if (item.HistoryType == 0)
                    {
                        items = ReadHistoryEngItems(tagName, day);
                    }
                    else
                        items = GetHistoryEngItemFromDatabase(item, day.Date, day.Date.AddDays(1).AddTicks(-1));
                }

                dictionaryValue.Add(requestedKey, items);

                CachedEngineItems.Add(tagName, dictionaryValue);
                return items;
            }
        }

        /// <summary>
        /// Function that writes to file an HistoryEngItem
        /// </summary>
        /// <param name="confItem"></param>
        /// <param name="item"></param>
        /// <param name="TagName"></param>
        public void WriteHistoryItemOnDisk(HistoryItem confItem, HistoryEngItem item, string TagName)
        {
            // The item is not written here but queued for WriteFiles, and only when the
            // configuration item's save trigger allows it; otherwise it is dropped silently.
            if (!confItem.EvaluateSaveTrigger())
            {
                return;
            }

            WPFHelper.DoEvents();

            // The named mutex is created once with initial ownership. createNewDictionary is true
            // only when that call created it and already owns it, so WaitOne is skipped. Later
            // calls, or a mutex of that name that already existed, leave the flag false, and the
            // thread waits. The finally block releases it on every path.
            bool createNewDictionary = false;
            if (FileMutex == null)
                FileMutex = new Mutex(true, "MUTEX_KEYFILE", out createNewDictionary);
            if (!createNewDictionary)
            {
                FileMutex.WaitOne();
            }

            // item.Timestamp is read as ticks, so the target file follows the record's own time,
            // not the current time.
            string fileName = BuildDiscrepantFileName(TagName, new DateTime(item.Timestamp));
            string keyfilePath = string.Concat(Paths.AppendProjectPath(HistoryFilesFolder), Path.DirectorySeparatorChar, fileName);

            try
            {
                Dictionary<HistoryItem, Dictionary<string, List<HistoryEngItem>>> currentDictionary;

                // While running, items go to ItemsToUnload, otherwise to ItemsToLoad, and
                // StopWriteFilesTimer makes the same choice when flushing. The lock guards the
                // nested maps, keyed by configuration item and then file path.
                currentDictionary = IsRunning ? ItemsToUnload : ItemsToLoad;

                lock (currentDictionary)
                {
                    if (!currentDictionary.ContainsKey(confItem))
                    {
                        currentDictionary.Add(confItem, new Dictionary<string, List<HistoryEngItem>>());
                        currentDictionary[confItem].Add(keyfilePath, new List<HistoryEngItem>());
                        currentDictionary[confItem][keyfilePath].Add(item);
                    }

                    else
                    {
                        if (!currentDictionary[confItem].ContainsKey(keyfilePath))
                        {
                            currentDictionary[confItem].Add(keyfilePath, new List<HistoryEngItem>());
                            currentDictionary[confItem][keyfilePath].Add(item);
                        }
                        else
                        {
                            currentDictionary[confItem][keyfilePath].Add(item);
                        }
                    }
                }

                // Stamped only after queuing succeeds; an exception skips it and is logged
                // instead.
                item.TimeFormatted = DateTime.Now;
            }
            catch (Exception ex)
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.History, ex);
            }
            finally
            {
                FileMutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// Starts the write files timer.
        /// </summary>
        public void StartWriteFilesTimer()
        {
            if (FlushTimer != null)
            {
                StopWriteFilesTimer();
            }
            // The first flush comes one minute after start and then every minute. An existing
            // timer is stopped first, which flushes its pending items.
            FlushTimer = new Timer(new TimerCallback(WriteFiles), null, 60000, 60000);
        }

        /// <summary>
        /// Stops the write files timer.
        /// </summary>
        public void StopWriteFilesTimer()
        {
            if (FlushTimer != null)
            {
                // WriteFiles runs once, synchronously, when the active queue holds items, and only
                // then is the timer disposed.
                var pendingItems = IsRunning ? ItemsToUnload : ItemsToLoad;
                if (pendingItems.Count > 0)
                {
                    WriteFiles(null);
                }

                FlushTimer.Dispose();
                FlushTimer = null;
            }

            // ProcessHistoryWork runs with ItemsToLoad on every call, even when no timer existed.
            // It therefore also runs whenever StartWriteFilesTimer replaces a running timer.
            ProcessHistoryWork(this, new System.ComponentModel.DoWorkEventArgs(ItemsToLoad));

        }

        #endregion Methods
    }
}
