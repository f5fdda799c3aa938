/*
 * Reads stored tag history and merges history files received from a redundant peer. Per-tag
 * history files hold length-prefixed protobuf HistoryEngItem records.
 * ProcessHistoryRedundancyFileMerge folds each ".HF_redundancy" file into its local counterpart,
 * and ReadHistoryFile reads a file back. Both build a named system mutex from the file path in the
 * same way, so they wait for each other on the same file. Database-backed tags are read through
 * DatabaseManager instances cached per connection string, either from one table per tag or from a
 * document's shared single table.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using HistoryEditor;
using Kernel;
using Kernel.DataBaseHelper;
using Kernel.History;
using DatabaseManager = Kernel.DataBaseHelper.DatabaseManager;
using Kernel.Helpers;
using Kernel.Tag;
using ProtoBuf;

namespace HistoryEngine
{
    public partial class HistoryManager
    {
        /// <summary>
        /// Looks for any remaining file pairs from redundancy that still need merging.
        /// </summary>
        public void ProcessHistoryRedundancyFileMerge()
        {
            // Only the top level of the history folder is scanned, and each redundancy file is
            // handled on its own, so a failure on one does not stop the rest.
            var files = Directory.GetFiles(Paths.HistoryPath);
            for (var i = 0; i < files.Length; i++)
            {
                var item = files[i];
                if (item.EndsWith(".HF_redundancy"))
                {
                    Mutex m = null;
                    FileStream fs = null;

                    try
                    {
                        //remote
                        List<HistoryEngItem> tempItems;
                        using (var fs2 = new FileStream(item, FileMode.Open, FileAccess.Read, FileShare.Read))
                        {
                            // The whole received file is read into memory and its stream closed
                            // before the local file is locked, so the received file is not held
                            // open during the merge.
                            tempItems = Enumerable.ToList(Serializer.DeserializeItems<HistoryEngItem>(fs2, PrefixStyle.Base128, 0));
                        }

                        //local queries
                        var localFileName = item.Substring(0, item.LastIndexOf("_"));

                        // The name is the path with directory separators turned into underscores
                        // and upper-cased, as ReadHistoryFile builds it. When the mutex already
                        // existed, initial ownership was not granted, so WaitOne blocks until the
                        // current holder releases it.
                        m = new Mutex(true, localFileName.Replace(Path.DirectorySeparatorChar.ToString(), "_").ToUpper(),
                            out var createdNew);
                        if (!createdNew)
                        {
                            //The mutex already exists, wait for it
                            m.WaitOne();
                        }

                        // A missing local file is created empty, so the merge then just writes the
                        // received items into it.
                        if (!File.Exists(localFileName))
                        {
                            File.Create(localFileName).Dispose();
                        }

                        fs = new FileStream(localFileName, FileMode.Open, FileAccess.ReadWrite, FileShare.Write);
                        var localItems = Enumerable.ToList(Serializer.DeserializeItems<HistoryEngItem>(fs, PrefixStyle.Base128, 0));
                        // Union keeps local items first and drops later items that compare equal
                        // under HistoryEngItem's equality.
                        var mergedItems = Enumerable.Union(localItems, tempItems);

                        // Sorting on UTC ticks puts items from both sides on one time base
                        // whatever the Kind of their stored timestamps.
                        var sortedItems = Enumerable.ToList(Enumerable.OrderBy(mergedItems, hi => hi.TimeFormatted.ToUniversalTime().Ticks));

                        // Truncating the already-read file also brings the position back to the
                        // start, so the sorted items replace the old content instead of being
                        // appended after it.
                        fs.SetLength(0);
                        fs.Flush();

                        foreach (var value in sortedItems){
                            Serializer.SerializeWithLengthPrefix(fs, value, PrefixStyle.Base128);
                        }

                        fs.Close();
                        fs.Dispose();

                        // The received file is deleted only after a successful rewrite; on any
                        // error it stays on disk and is tried again on the next call.
                        File.Delete(item);
                    }
                    catch
                    {
                        RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.History, "Redundancy - Error merging received history file");
                    }
                    finally
                    {
                        fs?.Dispose();
                        m?.ReleaseMutex();
                        m?.Dispose();
                    }
                }
            }

            // The folder is listed again so the flag is cleared only when no redundancy file
            // remains, counting files that failed above or arrived during the loop.
            var remainingFile = Array.Find(Directory.GetFiles(Paths.HistoryPath), f => f.EndsWith(".HF_redundancy"));
            if (remainingFile == null || remainingFile.Equals(""))
                RedundancyHelper.HasHFFileToProcess = false;
        }

     

        #region History data file methods

        /// <summary>
        /// Returns the HistoryItem for the given tag name
        /// </summary>
        /// <param name="tagName"> tag name </param>
        /// <returns> History Item, if found </returns>
        public HistoryEditor.HistoryItem GetHistoryItem(string tagName)
        {
            HistoryEditor.HistoryItem hItem = null;
            if (!String.IsNullOrEmpty(tagName))
            {
                // Keys are upper-cased tag names, so lookup ignores case; null or empty names and
                // unknown tags give null.
                HistoryItems.TryGetValue(tagName.ToUpper(), out hItem);
            }
            return hItem;
        }

        /// <summary>
        /// Gets historic items of a tag from the history file of a specific date
        /// </summary>
        /// <param name="tagName"></param>
        /// <param name="date"></param>
        /// <returns></returns>
        private List<HistoryEngItem> ReadHistoryFile(string tagName, DateTime date)
        {
            // returns the HistoryEngItem list for the given tag name and date
            var itemData = new List<HistoryEngItem>();
            // file path
            var file = Paths.AppendProjectPath(HistoryFilesFolder);
            // The path joins the project's history folder with a name built from tag and date;
            // when no such file exists an empty list is returned without taking the mutex.
            var nameFile = BuildFileName(tagName, date);
            var fullpath = file + Path.DirectorySeparatorChar + nameFile;
            //Mutex
            if (File.Exists(fullpath))
            {
                // get data from file
                Mutex m = null;
                FileStream sw = null;
                try
                {
                    // The name is upper-cased, as the merge builds it.
                    m = new Mutex(true, fullpath.Replace(Path.DirectorySeparatorChar.ToString(), "_").ToUpper(), out var createdNew);
                    if (!createdNew)
                    {
                        //The mutex already exists, wait for it
                        m.WaitOne();
                    }
                    
                    sw = new FileStream(fullpath, FileMode.Open, FileAccess.Read, FileShare.Read);
                    // Records are read until the stream ends, then each timestamp is converted to
                    // local time, whereas the merge orders them in UTC.
                    itemData = Enumerable.ToList(Serializer.DeserializeItems<HistoryEngItem>(sw, PrefixStyle.Base128, 0));
                    foreach(HistoryEngItem h in itemData){
                        h.TimeFormatted = h.TimeFormatted.ToLocalTime();    
                    }          
                }
                catch (Exception ex)
                {
                    // A read error is logged as a warning and the list is returned as it stood,
                    // empty if deserialization failed.
                    RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Warning, Kernel.Messages.RuntimeSource.History, "getHistoryDataFromFile -- ", ex);
                }
                finally
                {
                    if (sw != null && sw.CanRead)
                    {
                        sw.Close();
                        sw.Dispose();
                        sw = null;
                    }
                    if (m != null)
                    {
                        m.ReleaseMutex();
                        m.Dispose();
                        m = null;
                    }
                }
                
            }
            return itemData;
        }
        #endregion

        /// <summary>
        /// Converts raw records into Kernel history items carrying the given tag name. With
        /// interval &gt; 0 the first record is kept and each later one only if it is at least
        /// interval milliseconds after the last kept one: for interval 1000 and records at 0, 400,
        /// 1200, 1500 and 2300 ms, those at 0, 1200 and 2300 are kept. Zero or negative interval
        /// keeps every record; a null list gives an empty result.
        /// </summary>
        public List<Kernel.History.HistoryItem> ConvertItems(String tagName, List<HistoryEngItem> items, long interval)
        {
            List<Kernel.History.HistoryItem> result = new List<Kernel.History.HistoryItem>();
            if (items != null)
            {
                bool useNext = true;
                DateTime prev = new DateTime();
                foreach (var item in items)
                {
                    var currTs = item.TimeFormatted;
                    if (interval > 0)
                    {
                        if (useNext)
                        {
                            useNext = false;
                            prev = currTs;
                        }
                        else
                        {
                            if ((currTs - prev).TotalMilliseconds < interval)
                            {
                                continue;
                            }
                            else
                            {
                                prev = currTs;
                            }
                        }
                    }

                    Kernel.History.HistoryItem hitem = new Kernel.History.HistoryItem();
                    hitem.TagName = tagName;
                    hitem.Quality = item.Quality;
                    hitem.Timestamp = currTs;

                    var str = item.Value;

                    //Determine if the value needs to be converted to current culture
                    if (CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".")
                    {
                        if (str.Contains(","))
                        {
                            str = str.Replace(@",", ".");
                        }
                    }
                    else if (CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == "," && str.Contains("."))
                    {
                        str = str.Replace(@".", ",");
                    }

                    // A value that parses in the current culture is re-formatted through
                    // double.ToString; anything else, such as text, is passed on unchanged.
                    if (Double.TryParse(str, out var value))
                    {
                        hitem.Value = value.ToString();
                    }
                    else
                    {
                        hitem.Value = str;
                    }
                    result.Add(hitem);
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the cached DatabaseManager for a connection string, creating and caching one on
        /// first use; the dictionary itself is also created lazily. Blank connections give null,
        /// which callers treat as no data.
        /// </summary>
        private DatabaseManager GetDatabaseManager(string connection)
        {
            DatabaseManager db;
            if (string.IsNullOrWhiteSpace(connection))
            {
                return null;
            }

            if (DatabaseManagers == null)
            {
                DatabaseManagers = new ConcurrentDictionary<string, DatabaseManager>();
            }

            DatabaseManagers.TryGetValue(connection, out db);
            if (db == null)
            {
                db = new DatabaseManager(connection);
                DatabaseManagers.TryAdd(connection, db);
            }
            return db;
        }

        /// <summary>
        /// Gets the first record for a tag
        /// </summary>
        /// <param name="tagName"></param>
        /// <returns></returns>
        public DateTime GetFirstHistoricDate(String tagName)
        {
            // DateTime.Now is returned when the tag has no history item or no usable database.
            DateTime result = DateTime.Now;
            HistoryEditor.HistoryItem item = GetHistoryItem(tagName);
            if (item == null)
            {
                return result;
            }

            // HistoryType 0 is answered by SVHistory; any other type is read from the tag's own
            // table, named "hist_" + table name + "_" + the connection's suffix.
            if (item.HistoryType != 0)
            {
                var db = GetDatabaseManager(item.DatabaseConnection);
                if (db == null)
                {
                    return result;
                }

                string tableName = item.Tag;
                if (!DatabaseManager.ValidateTableName(tableName))
                {
                    tableName = DatabaseManager.TagNameToTableName(tableName);
                }

                string table_name = "hist_" + tableName + "_" + db.GetSuffix(item.DatabaseConnection);
                return db.GetFirstHistoricDate(table_name);
            }
            else
            {
                return ZentaDex.Libs.SVHistory.getFirstHistoricDate(tagName);
            }
        }

        /// <summary>
        /// Returns database history for a tag between start and end. A tag that names a history
        /// document is read from that document's shared table, where each row holds a timestamp
        /// plus a value column, and optionally a quality column, per tag. Other tags are read from
        /// their own "hist_" table. A document entry that is null, or whose column order cannot be
        /// built, gives an empty list.
        /// </summary>
        public List<Kernel.History.HistoryItem> GetHistoryItemFromDatabase(String tagName, List<string> allTags, string databaseConnection, DateTime start, DateTime end)
        {
            var db = GetDatabaseManager(databaseConnection);
            List<Kernel.History.HistoryItem> hItems = new List<Kernel.History.HistoryItem>();
            if (db == null)
            {
                return hItems;
            }

            HistoryDocument document = null;
            bool hasDocument = DocumentsByName.TryGetValue(tagName, out document);
            List<object[]> singleTableValues = null;
            if (hasDocument)
            {
                if (document == null)
                {
                    return hItems;
                }
                // The column order is built on demand by CheckSingleTable and checked again, since
                // it may still be empty afterwards.
                if (document.SingleTableColumnsOrder == null || document.SingleTableColumnsOrder.Count == 0)
                {
                    CheckSingleTable(document, false);
                }
                if (document.SingleTableColumnsOrder == null || document.SingleTableColumnsOrder.Count == 0)
                {
                    return hItems;
                }
                singleTableValues = db.GetHistSingleTableItems(document.TableName, start, end);
            }

            // Also reached when a document exists but the single-table query returned null, so the
            // tag falls back to a per-tag table.
            if (singleTableValues == null)
            {
                string originalTagName = tagName;
                if (!DatabaseManager.ValidateTableName(tagName))
                {
                    tagName = DatabaseManager.TagNameToTableName(tagName);
                }

                string table_name = "hist_" + tagName + "_" + db.GetSuffix(databaseConnection);

                // When the requested range ends within two minutes of now, samples not yet written
                // to the database are added as well. These are looked up by the original tag name
                // and carry it, as the stored items do.
                if (end.AddMinutes(2) > System.DateTime.Now)
                {
                    List<HistoryEngItem> temp = GetUnsavedHistories(originalTagName);
                    hItems.AddRange(ConvertItems(originalTagName, temp, 0));
                }

                // Unsaved samples come before stored ones; the two sets are not sorted or
                // de-duplicated against each other.
                hItems.AddRange(db.GetHistItems(table_name, originalTagName, start, end));
                return hItems;
            }

            if (singleTableValues.Count == 0)
            {
                return hItems;
            }

            int tsColumnIndex = -1;
            if (!document.SingleTableColumnsOrder.TryGetValue("ts", out tsColumnIndex) || tsColumnIndex < 0)
            {
                return hItems;
            }

            bool hasTsFormat = document.DefaultItem != null && document.DefaultItem.TsFormatIndex != 0;

            // Expected columns are the start and end dates, plus one value column per
            // item with a tag name, doubled when qualities are stored, plus one for the timestamp
            // format when set. For example, 3 items with quality and a format give 3*2+2+1 = 9
            // columns.
            int firstColumnsCount = document.Items.Count(x => !string.IsNullOrEmpty(x.TagName)) * (document.StoreQuality ? 2 : 1)
                                    + 2
                                    + (hasTsFormat ? 1 : 0);
            if (singleTableValues[0].Length < firstColumnsCount) //startdate, enddate, + values + qualities                                
            {
                return hItems;
            }

            // Without a tag list, only the requested name is resolved against the document's
            // items.
            if (allTags == null || allTags.Count == 0)
            {
                allTags = new List<string>() { tagName };
            }
            foreach (string subTagName in allTags)
            {
                HistoryEditor.HistoryItem historyItem = document.Items.FirstOrDefault(x => x.TagName == subTagName);
                IList<ITag> tags;
                if (historyItem == null)
                {
                    // A name that matches no item directly is accepted only if it ends in "]": for
                    // "Motor[2]" the text before the last "[", "Motor", is looked up instead.
                    if (string.IsNullOrEmpty(subTagName) || !subTagName.TrimEnd().EndsWith("]"))
                    {
                        continue;
                    }

                    int pos = subTagName.LastIndexOf("[");
                    if (pos >= 0)
                    {
                        string itemName = subTagName.Substring(0, pos);
                        historyItem = document.Items.FirstOrDefault(x => x.TagName == itemName);
                    }

                    if (historyItem == null)
                    {
                        continue;
                    }
                }
                // One item may expand to several tags; for a name containing "/", the second
                // "/"-separated segment becomes the output tag name.
                tags = TagManager.GetAllITags(historyItem.TagName, null);
                if (tags == null || tags.Count == 0)
                {
                    continue;
                }
                foreach (ITag tag in tags)
                {
                    string subitemtagName = tag.Name.ValueString.Contains('/') ? tag.Name.ValueString.Split('/')[1] : tag.Name.ValueString;
                    // Column names are lower-cased and suffixed "_value" and "_quality"; a tag
                    // lacking its value column, or its quality column when qualities are stored,
                    // is skipped.
                    string columnName = GetTableNameFromTag(tag.Name.ValueString).ToLower();
                    int tagIndex = -1;
                    if (!document.SingleTableColumnsOrder.TryGetValue(columnName + "_value", out tagIndex) || tagIndex < 0)
                    {
                        continue;
                    }

                    int tagQualityIndex = -1;
                    if (document.StoreQuality && 
                        (!document.SingleTableColumnsOrder.TryGetValue(columnName + "_quality", out tagQualityIndex) || tagQualityIndex < 0))
                    {
                        continue;
                    }

                    // One item is added per row for each tag, so results are grouped by tag in row
                    // order. A non-DateTime timestamp becomes the default DateTime, an absent or
                    // unparsable quality becomes Good, and a missing value becomes an empty
                    // string.
                    foreach (object[] values in singleTableValues)
                    {
                        hItems.Add(new Kernel.History.HistoryItem
                        {
                            TagName = subitemtagName,
                            Timestamp = values[tsColumnIndex] is DateTime ? (DateTime)values[tsColumnIndex] : new DateTime(),
                            Quality = document.StoreQuality && values.Length > tagQualityIndex && values[tagQualityIndex] != null && int.TryParse(values[tagQualityIndex].ToString(), out var quality) ? quality : (int)Kernel.Tag.EnumQuality.Good,
                            Value = values.Length > tagIndex && values[tagIndex] != null ? values[tagIndex].ToString() : ""
                        });
                    }
                }
            }

            return hItems;
        }

        //Get History itens from editor (saved tags)
        public List<HistoryEngItem> GetHistoryEngItemFromDatabase(HistoryEditor.HistoryItem item, DateTime start, DateTime end)
        {
            var db = GetDatabaseManager(item.DatabaseConnection);
            // The tag is always converted to a table name here, without the validity check or the
            // "hist_" prefix and suffix used above; a blank connection gives null rather than an
            // empty list.
            string table_name = DatabaseManager.TagNameToTableName(item.Tag);
            if (db == null)
            {
                return null;
            }

            return db.GetHistoryEngItem(table_name, start, end, true, true);
        }
    }
}
