/*
 * Merges pending redundancy history files into their main history files, reads per-tag history
 * from local files or databases, and turns stored entries into display items. The merge and the
 * file loader both lock a history file through a named mutex built from its path with the same
 * naming rule, so two callers on the same path wait for each other. Database reads go through a
 * lazily built cache of DatabaseManager instances keyed by connection string.
 * GetHistoryItemFromDatabase reads either a single shared table described by a HistoryDocument or
 * a per-tag table, and for recent ranges it also adds entries from GetUnsavedHistories.
 * ConvertItems thins entries by a minimum time gap and normalizes decimal separators.
 */
namespace HistoryEngine
{
    using ConfigSuite.ProjectSettings;
    using HistoryEditor;
    using Kernel;
    using Kernel.DataBaseHelper;
    using Kernel.Helpers;
    using Kernel.History;
    using Kernel.Messages;
    using ZentaDex.Libs;
    using ProtoBuf;
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using HistoryItem = HistoryEditor.HistoryItem;
    using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;

    public partial class HistoryManager
    {
        /// <summary>
        /// Folds each redundancy file in the history folder into the history file it belongs to,
        /// and clears the pending flag once none remain.
        /// </summary>
        public void ProcessHistoryRedundancyFileMerge()
        {
            string[] files = Directory.GetFiles(Paths.HistoryPath);

            for (int i = 0; i < files.Length; i++)
            {
                string processingFile = files[i];

                // Only files ending in .HF_redundancy are merged. Every other file in the folder
                // is left alone.
                if (!processingFile.EndsWith(".HF_redundancy"))
                    continue;

                string actualFile = null;
                FileStream fs = null;
                Kernel.History.HistoryEngItem itemToWrite = null;
                Mutex mutex = null;
                try
                {
                    List<Kernel.History.HistoryEngItem> receivedHistoryData;
                    using (FileStream receivedStream = new FileStream(processingFile, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        // The whole sequence of Base128 length-prefixed items is read into a list,
                        // so the redundancy file is closed before the target file is locked.
                        receivedHistoryData = Serializer.DeserializeItems<Kernel.History.HistoryEngItem>(receivedStream, PrefixStyle.Base128, 0).ToList();
                        receivedStream.Close();
                        receivedStream.Dispose();
                    }

                    // The target path is the redundancy path cut at its last underscore, for
                    // example "Tank1.HF_redundancy" becomes "Tank1.HF".
                    actualFile = processingFile.Substring(0, processingFile.LastIndexOf("_"));

                    // Directory separators are replaced and the name is uppercased, so one path
                    // always maps to the same system-wide mutex name. The creator owns it at once;
                    // any other caller waits for it to be released.
                    mutex = new Mutex(true, actualFile.Replace(Path.DirectorySeparatorChar.ToString(), "_").ToUpper(), out bool createdNew);
                    if (createdNew == false)
                    {
                        mutex.WaitOne();
                    }

                    // An empty file is created first so the FileMode.Open below cannot fail on a
                    // missing target.
                    if (!File.Exists(actualFile))
                        File.Create(actualFile).Dispose();

                    fs = new FileStream(actualFile, FileMode.Open, FileAccess.ReadWrite, FileShare.Write);

                    // The existing items are read from the start of the file and combined with the
                    // received ones. Union drops items that compare equal under HistoryEngItem's
                    // equality.
                    IEnumerable<Kernel.History.HistoryEngItem> historyDataUPD = Serializer.DeserializeItems<Kernel.History.HistoryEngItem>(fs, PrefixStyle.Base128, 0).ToList().Union(receivedHistoryData);
                    // Sorting by Time keeps the rewritten file in chronological order whichever
                    // source an item came from.
                    List<Kernel.History.HistoryEngItem> historyDataFINAL = historyDataUPD.OrderBy(o => o.Time).ToList();

                    // The file is truncated and then fully rewritten with the merged list.
                    // Appending would duplicate the items that were already there.
                    fs.SetLength(0);
                    fs.Flush();
                    foreach (var item in historyDataFINAL)
                    {
                        itemToWrite = item;
                        Serializer.SerializeWithLengthPrefix<Kernel.History.HistoryEngItem>(fs, itemToWrite, PrefixStyle.Base128);
                    }

                    fs.Close();
                    fs.Dispose();
                    fs = null;

                    // The redundancy file is deleted only after a complete rewrite. After a
                    // failure it stays in place and is retried on the next call.
                    File.Delete(processingFile);
                }
                catch
                {
                    // The exception is swallowed, so the loop goes on with the next redundancy
                    // file.
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.HistoryLog, "Redundancy - Error merging received history file");
                }
                finally
                {
                    if (fs != null)
                        fs.Dispose();
                    // The release sits in finally so the lock is let go even when the merge fails.
                    if (mutex != null)
                        mutex.ReleaseMutex();
                }
            }

            // The folder is scanned again because files that failed to merge, or that arrived
            // during the loop, still count as pending.
            string remainingFile = Array.Find(Directory.GetFiles(Paths.HistoryPath), f => f.EndsWith(".HF_redundancy"));
            if (remainingFile == null || remainingFile.Equals(""))
                RedundancyHelper.HasHFFileToProcess = false;
        }
        /// <summary>
        /// Returns the configured history item for a tag, or null when the name is empty or
        /// unknown. The lookup key is the uppercased name.
        /// </summary>
        public HistoryItem GetHistoryItem(string tagName)
        {
            if (string.IsNullOrEmpty(tagName))
                return null;

            historyItems.TryGetValue(tagName.ToUpper(), out HistoryItem historyItem);

            return historyItem;
        }
        /// <summary>
        /// Reads the single history file that BuildHistoryFileName picks for the tag and the start
        /// time. Returns an empty list when that file does not exist.
        /// </summary>
        private List<Kernel.History.HistoryEngItem> LoadHistoryFromFile(string tagName, DateTime start)
        {

            List<Kernel.History.HistoryEngItem> items = new List<Kernel.History.HistoryEngItem>();
            var now = start;

            string path = Paths.AppendProjectPath(HistoryFilesFolder);
            string filename = BuildHistoryFileName(tagName, now);

            string actualFile = path + Path.DirectorySeparatorChar + filename;
            if (File.Exists(actualFile))
            {
                Mutex mutex = null;
                FileStream fs = null;
                try
                {
                    // Same mutex naming as the redundancy merge, so a read waits while a merge is
                    // rewriting the same path.
                    mutex = new Mutex(true, actualFile.Replace(Path.DirectorySeparatorChar.ToString(), "_").ToUpper(), out bool createdNew);
                    if (createdNew == false)
                    {
                        mutex.WaitOne();
                    }

                    fs = new FileStream(actualFile, FileMode.Open, FileAccess.Read, FileShare.Read);
                    items = Serializer.DeserializeItems<Kernel.History.HistoryEngItem>(fs, PrefixStyle.Base128, 0).ToList();
                    foreach (Kernel.History.HistoryEngItem item in items)
                        item.TimeFormatted = item.TimeFormatted.ToLocalTime();

                    return items;
                }
                catch (Exception e)
                {
                    // On error the list read so far is returned. If the read itself failed, that
                    // list is the empty one created above.
                    RuntimeLogger.Log(MessageSeverity.Severe, RuntimeSource.HistoryLog, "getHistoryDataFromFile -- ", e);
                    return items;
                }
                finally
                {
                    if (fs != null && fs.CanRead)
                    {
                        fs.Close();
                        fs.Dispose();
                        fs = null;
                    }

                    // Released in finally on every path, including the early return inside try.
                    mutex.ReleaseMutex();
                    mutex = null;
                }
            }
            return items;
        }
        /// <summary>
        /// Maps engine entries to display items for one tag. With interval &gt; 0, an entry is kept
        /// only when at least interval ms have passed since the last kept entry. For example, with
        /// interval 1000 and times 0, 400, 1100 and 1500 ms, only 0 and 1100 are kept. A null list
        /// gives an empty result.
        /// </summary>
        public List<Kernel.History.HistoryItem> ConvertItems(string tagName, List<Kernel.History.HistoryEngItem> items, long interval)
        {
            List<Kernel.History.HistoryItem> histItems = new List<Kernel.History.HistoryItem>();
            if (items != null)
            {
                bool first = true;
                DateTime intervalLastTimestamp = DateTime.MinValue;
                foreach (Kernel.History.HistoryEngItem item in items)
                {
                    DateTime itemTimestamp = item.TimeFormatted;
                    if (interval > 0)
                    {
                        if (first)
                        {
                            first = false;
                            intervalLastTimestamp = itemTimestamp;
                        }
                        else
                        {
                            double deltaTime = (itemTimestamp - intervalLastTimestamp).TotalMilliseconds;
                            if (deltaTime < interval)
                                continue;

                            intervalLastTimestamp = itemTimestamp;
                        }
                    }
                    Kernel.History.HistoryItem histItem = new Kernel.History.HistoryItem();
                    histItem.TagName = tagName;
                    histItem.Quality = item.Quality;
                    histItem.Timestamp = itemTimestamp;

                    // The value's separator is changed to match the current culture. Under ".",
                    // the value "3,5" becomes "3.5" and parses as 3.5. If parsing still fails, the
                    // normalized string is kept as it is.
                    string stringValue = item.Value;
                    if (CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".")
                    {
                        if (stringValue.Contains(","))
                            stringValue = stringValue.Replace(",", ".");
                    }
                    else if (CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ",")
                    {
                        if (stringValue.Contains("."))
                            stringValue = stringValue.Replace(".", ",");
                    }

                    if (Double.TryParse(stringValue, out double doubleValue))
                        histItem.Value = doubleValue.ToString();
                    else
                        histItem.Value = stringValue;
                    histItems.Add(histItem);
                }
            }
            return histItems;
        }
        /// <summary>
        /// Returns null for a blank connection string. Otherwise it reuses the cached manager for
        /// that connection or creates one and adds it to the cache.
        /// </summary>
        private DatabaseManager GetDatabaseManager(string databaseConnection)
        {
            if (string.IsNullOrWhiteSpace(databaseConnection) == true)
                return null;

            if (DatabaseManagersByConnection == null)
                DatabaseManagersByConnection = new ConcurrentDictionary<string, DatabaseManager>();

            if (!DatabaseManagersByConnection.TryGetValue(databaseConnection, out DatabaseManager dm))
            {
                dm = new DatabaseManager(databaseConnection);
                DatabaseManagersByConnection.TryAdd(databaseConnection, dm);
            }
            return dm;
        }
        /// <summary>
        /// Server items query their "hist_&lt;table&gt;_&lt;suffix&gt;" table, and all other types
        /// ask SVHistory. Unknown tags, and server items without a usable connection, get
        /// DateTime.Now.
        /// </summary>
        public DateTime GetFirstHistoricDate(string tagName)
        {
            HistoryItem history = GetHistoryItem(tagName);
            if(history != null)
            {
                if (history.HistoryType == HistoryType.Server)
                {
                    var db = GetDatabaseManager(history.DatabaseConnection);
                    if (db != null)
                    {
                        string table = history.Tag;
                        if (!DatabaseManager.ValidateTableName(table))
                            table = DatabaseManager.TagNameToTableName(table);

                        string tableName = "hist_" + table + "_" + db.GetSuffix(history.DatabaseConnection);
                        return db.GetFirstHistoricDate(tableName);
                    }
                }
                else
                {
                    return SVHistory.getFirstHistoricDate(tagName);
                }
            }
            return DateTime.Now;
        }
        /// <summary>
        /// Reads a tag's history from a database. A tag that has a HistoryDocument is read from
        /// that document's shared table, and every other tag from its own per-tag table.
        /// </summary>
        public List<Kernel.History.HistoryItem> GetHistoryItemFromDatabase(string tagName, List<string> allTags, string databaseConnection, DateTime start, DateTime end, double bucketsNumber)
        {
            DatabaseManager databaseConnector = GetDatabaseManager(databaseConnection);
            List<Kernel.History.HistoryItem> allItems = new List<Kernel.History.HistoryItem>();
            if (databaseConnector == null)
                return allItems;

            bool hasHistoryDocument = documentsByName.TryGetValue(tagName, out HistoryDocument historyDocument);

            List<object[]> dbItems = null;
            List<string> columns;
            if (hasHistoryDocument)
            {
                if (historyDocument == null)
                    return allItems;

                // CheckSingleTable is asked to fill in the column order. If the order is still
                // empty after that, no data can be mapped and an empty list is returned.
                if (historyDocument.SingleTableColumnsOrder == null || historyDocument.SingleTableColumnsOrder.Count == 0)
                    CheckSingleTable(historyDocument, false);

                if (historyDocument.SingleTableColumnsOrder == null || historyDocument.SingleTableColumnsOrder.Count == 0)
                    return allItems;

                if (allTags == null)
                    columns = new List<string>() { ToTableName(tagName) + "_Value" };
                else
                    columns = allTags.Select(n => ToTableName(n).ToLower() + "_Value").ToList();

                dbItems = databaseConnector.GetHistSingleTableItems(historyDocument.TableName, start, end, columns, bucketsNumber);
            }

            // dbItems is still null when the tag has no document or when the single-table query
            // returned null. Both cases fall back to the per-tag table.
            if (dbItems == null)
            {
                #region Multiple tables
                var tableName = tagName;
                if (!DatabaseManager.ValidateTableName(tableName))
                    tableName = DatabaseManager.TagNameToTableName(tableName);

                string table = "hist_" + tableName + "_" + databaseConnector.GetSuffix(databaseConnection);
                // When the range ends within two minutes of now, or later, unsaved entries are
                // added first without thinning so the newest values are included.
                if (end.AddMinutes(2) > DateTime.Now)
                {
                    List<Kernel.History.HistoryEngItem> unsavedHistData = GetUnsavedHistories(tagName);
                    allItems.AddRange(ConvertItems(tagName, unsavedHistData, 0));
                }

                columns = new List<string>() { "tagValue", "quality" };
                allItems.AddRange(databaseConnector.GetHistItems(table, tagName, start, end, columns, bucketsNumber));
                return allItems;
                #endregion
            }
            else
            {
                if (dbItems.Count == 0)
                    return allItems;

                // In chart mode (bucketsNumber > 0), rows are read with the timestamp in column 0
                // and each requested tag's value at its position in allTags plus 1. Outside chart
                // mode, positions come from SingleTableColumnsOrder, and a missing "ts" column
                // gives an empty result.
                bool isChart = bucketsNumber > 0;
                int index = isChart ? 0 : -1;
                if (!isChart && !historyDocument.SingleTableColumnsOrder.TryGetValue("ts", out index) || index < 0)
                    return allItems;

                bool hasFormatColumn = historyDocument.DefaultItem != null && historyDocument.DefaultItem.TsFormatIndex != 0;
                // Expected width: a value column per non-local item, doubled when quality is
                // stored, plus 2, plus 1 for a format column. For example, 3 items with quality
                // and a format column give 3*2+2+1 = 9. Shorter rows make the result empty.
                int tableColumCount = historyDocument.Items.Count(n => !n.IsLocal) * (historyDocument.StoreQuality ? 2 : 1) + 2 + (hasFormatColumn ? 1 : 0);

                if (!isChart && dbItems[0].Length < tableColumCount)
                    return allItems;

                if (allTags == null || allTags.Count == 0)
                    allTags = new List<string>() { tagName };

                foreach (var tag in allTags)
                {
                    HistoryItem hi = historyDocument.Items.FirstOrDefault(n => n.TagName == tag);
                    if (hi == null)
                    {
                        // A tag with no exact match is retried without a trailing index, so
                        // "Pump[3]" looks up "Pump". Tags that do not end in "]" are skipped.
                        if (string.IsNullOrEmpty(tag) || !tag.TrimEnd().EndsWith("]"))
                            continue;

                        int ind = tag.LastIndexOf("[");
                        if (ind >= 0)
                        {
                            string tmp = tag.Substring(0, ind);
                            hi = historyDocument.Items.FirstOrDefault(n => n.TagName == tmp);
                        }

                        if (hi == null)
                            continue;
                    }

                    var title = new List<Kernel.Tag.ITag>();
                    // The matched tag is expanded into all of its ITags, and each one adds one
                    // item per row. The displayed name is the part after the first '/', when there
                    // is one.
                    title = Kernel.Tag.TagManager.GetAllITags(hi.TagName, null);

                    if (title != null && title.Count > 0)
                    {
                        foreach (var item in title)
                        {
                            string itemName = item.Name.ValueString.Contains('/') ? item.Name.ValueString.Split('/')[1] : item.Name.ValueString;
                            string lowName = ToTableName(item.Name.ValueString).ToLower();
                            int valueIndex = isChart ? (allTags.IndexOf(tag) + 1) : -1;
                            if (isChart || historyDocument.SingleTableColumnsOrder.TryGetValue(lowName + "_value", out valueIndex))
                            {
                                if (valueIndex >= 0)
                                {
                                    int qualityIndex = -1;
                                    if (isChart || !historyDocument.StoreQuality || historyDocument.SingleTableColumnsOrder.TryGetValue(lowName + "_quality", out qualityIndex) && qualityIndex >= 0)
                                    {
                                        foreach (object[] item2 in dbItems)
                                        {
                                            // Quality falls back to 192 in chart mode, when
                                            // quality is not stored, or when the cell is missing
                                            // or not an integer. A missing value cell becomes "".
                                            allItems.Add(new Kernel.History.HistoryItem()
                                            {
                                                TagName = itemName,
                                                Timestamp = item2[index] is DateTime ? (DateTime)item2[index] : new DateTime(),
                                                Quality = (!isChart && historyDocument.StoreQuality && item2.Length > qualityIndex && item2[qualityIndex] != null && int.TryParse(item2[qualityIndex].ToString(), out int quality)) ? quality : (int)192,
                                                Value = (item2.Length > valueIndex && item2[valueIndex] != null) ? item2[valueIndex].ToString() : ""
                                            });
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                return allItems;
            }

        }
        /// <summary>
        /// Unlike the other database readers here, this one returns null rather than an empty list
        /// when no manager exists for the item's connection.
        /// </summary>
        public List<Kernel.History.HistoryEngItem> GetHistoryEngItemFromDatabase(HistoryItem item, DateTime start, DateTime end)
        {
            DatabaseManager databaseConnector = GetDatabaseManager(item.DatabaseConnection);
            string tableName = DatabaseManager.TagNameToTableName(item.Tag);
            if (databaseConnector == null)
                return null;

            return databaseConnector.GetHistoryEngItem(tableName, start, end, true, true);
        }
    }
}
