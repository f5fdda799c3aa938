/*
 * Sets up the history engine's caches and prepares database writes and table checks for history
 * documents. The instance constructor creates per-manager lookups: documents by name
 * (case-insensitive), tags per document, database managers per connection and item maps. The
 * static constructor creates queues and counters shared by all instances. BuildDataBaseItems turns
 * a document's current tag values into column/value pairs stamped with one timestamp.
 * CheckOneTablePerTag connects to the document's database and makes sure each table named by
 * GetDatabaseTables exists, and GetDatabaseTables and GetProprietaryFiles both start from the
 * names produced by GetAllTagsNames.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using HistoryEditor;
using Kernel.DataBaseHelper;
using Kernel.History;
using Kernel.Helpers;
using Kernel.Tag;

namespace HistoryEngine
{
    public partial class HistoryManager
    {

        public HistoryManager()
        {
            historyItems = new Dictionary<string, HistoryItem>();
            DocumentTags = new ConcurrentDictionary<HistoryDocument, List<ITag>>();
            // OrdinalIgnoreCase makes GetSingleTableDocument and IsSingleTable match names
            // regardless of case, so "Tank1" and "TANK1" resolve to the same document.
            documentsByName = new ConcurrentDictionary<string, HistoryDocument>(StringComparer.OrdinalIgnoreCase);
            DatabaseManagersByConnection = new ConcurrentDictionary<string, DatabaseManager>();
            m_timedHistoryItems = new Dictionary<string, HistoryItem>();
            documents = new List<HistoryDocument>();

            KeyPrefix = Paths.HistoryPath;

            engItemsByItem = new Dictionary<HistoryItem, Dictionary<string, List<HistoryEngItem>>>();

            engItemsByItemSnapshot = new Dictionary<HistoryItem, Dictionary<string, List<HistoryEngItem>>>();
            engItemsByTag = new Dictionary<string, Dictionary<string, List<HistoryEngItem>>>();

            // BuildDataBaseItems picks one of these format strings by DefaultItem.TsFormatIndex:
            // index 0 gives a 24-hour time with milliseconds, and index 1 gives a 12-hour time
            // with an AM/PM designator.
            excludedTags = new[] { "yyyy-MM-dd HH:mm:ss.fff", "yyyy-MM-dd hh:mm:ss.fff tt" };
        }

        /// <summary>
        /// Runs once per application domain before the class is first used, so every HistoryManager
        /// instance shares these queues and counters.
        /// </summary>
        static HistoryManager()
        {
            activeDocuments = new List<HistoryDocument>();
            timerTimestamps = new List<DateTime>();
            pendingTagWrites = 0;
            activeTimerCount = 0;
            engItemQueue = new ConcurrentQueue<KeyValuePair<HistoryItem, Dictionary<string, List<HistoryEngItem>>>>();
            dataBaseItemQueue = new ConcurrentQueue<(HistoryDocument, List<DataBaseItems>)>();
            totalItemCount = 0;
        }

        #region private method

        /// <summary>
        /// This method returns a list that contains an item that represents the columns that it is necessary to create
        /// in the database, if these do not already exist
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        private List<DataBaseItems> BuildDataBaseItems(HistoryDocument doc)
        {
            var defaultItem = doc.DefaultItem;

            // Without a default item there is no timestamp configuration, so the caller gets null
            // rather than an empty list.
            if (defaultItem is null)
            {
                return null;
            }

            List<DataBaseItems> items = new List<DataBaseItems>();

            // The clock is read once so that "ts" and "tsFormatted" describe the same instant.
            var now = DateTime.Now;

            // The timestamp column always comes first and holds UTC ticks as a DECIMAL.
            DataBaseItems timestampItem = new DataBaseItems("ts",
                now.ToUniversalTime().Ticks, "DECIMAL", DbType.Decimal);
            items.Add(timestampItem);

            // A TsFormatTypeIndex of 0 adds no formatted column. A value of 1 formats UTC time,
            // and any other non-zero value formats local time.
            if (defaultItem.TsFormatTypeIndex != 0)
            {
                var format = excludedTags[defaultItem.TsFormatIndex];
                var timestamp = defaultItem.TsFormatTypeIndex == 1
                    ? new DateTime(now.ToUniversalTime().Ticks)
                    : new DateTime(now.Ticks);
                var formattedTimestamp = timestamp.ToString(format, System.Globalization.CultureInfo.InvariantCulture);
                DataBaseItems formattedItem = new DataBaseItems("tsFormatted", formattedTimestamp, "VARCHAR", DbType.String);
                items.Add(formattedItem);
            }

            // A document with no registered tags still gets its timestamp columns, so a row can be
            // written with only ts and tsFormatted.
            if (!DocumentTags.TryGetValue(doc, out var tags))
            {
                return items;
            }

            foreach (ITag tag in tags)
            {
                var tableName = ToTableName(tag.Name.ValueString);

                // Boolean tags are stored as "1" or "0", and every other tag uses its value
                // string. All values go into VARCHAR columns whose names end in "_Value".
                var value = tag is ITagBool ? tag.Value.ValueBool ? 1.ToString() : 0.ToString() : tag.Value.ValueString;
                DataBaseItems valueItem = new DataBaseItems(tableName + "_Value", value, "VARCHAR", DbType.String);
                items.Add(valueItem);

                // The "_Quality" integer column is added only when the document stores quality,
                // which keeps the column set in line with that setting.
                if (doc.StoreQuality)
                {
                    var quality = tag.Quality.ValueInt;
                    DataBaseItems qualityItem = new DataBaseItems(tableName + "_Quality", quality, "INTEGER", DbType.Int32);
                    items.Add(qualityItem);
                }
            }

            return items;
        }

        /// <summary>
        /// If the name contains '/', only the second segment is kept: "Group/Pump" becomes "Pump",
        /// and "a/b/c" becomes "b". The result is then converted by
        /// DatabaseManager.TagNameToTableName. The casts require name to be a string.
        /// </summary>
        private static string ToTableName(object name)
        {
            if (((string)name).Contains('/'))
            {
                name = ((string)name).Split('/')[1];
            }

            return DatabaseManager.TagNameToTableName((string)name);
        }

        /// <summary>
        /// Delegates to the document write queue processor.
        /// </summary>
        private void ResetTableCache()
        {
            ProcessDocumentWriteQueue();
        }

        /// <summary>
        /// Delegates to the tag write queue processor.
        /// </summary>
        private void FlushPendingHistory()
        {
            ProcessTagWriteQueue();
        }

        #endregion

        #region public method

        public HistoryDocument GetSingleTableDocument(string tagName)
        {
            // Returns null for a null or empty name, or when no document is registered under it.
            if (string.IsNullOrEmpty(tagName))
            {
                return null;
            }

            if (documentsByName.TryGetValue(tagName, out var document))
            {
                return document;
            }

            return null;
        }

        public bool IsSingleTable(string tagName)
        {
            if (string.IsNullOrEmpty(tagName))
            {
                return false;
            }

            return documentsByName is not null && documentsByName.ContainsKey(tagName);
        }

        /// <summary>
        /// This method checks that the database of the document can be reached. If so, it creates the missing tables
        /// connected to the document and, when a formatted timestamp is configured, the missing formatted timestamp column.
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public bool CheckOneTablePerTag(HistoryDocument doc)
        {
            // Fails when the document, its default item or its database connection is missing.
            if (doc?.DefaultItem is not { } defaultItem || defaultItem.DatabaseConnection is null)
            {
                return false;
            }

            var databaseManager = GetDatabaseManager(defaultItem.DatabaseConnection);
            // Returns false when no manager exists for the connection or the connection attempt
            // fails, and touches no table in that case.
            if (databaseManager is null || !databaseManager.TryConnect(10))
            {
                return false;
            }

            // These default columns are used only for tables that have to be created. They include
            // the formatted timestamp column when a format is configured.
            var defaultItems = databaseManager.GetDefaultDataBaseItems(doc.DefaultItem.TsFormatTypeIndex != 0);
            var tables = GetDatabaseTables(doc);

            var success = true;

            foreach (var table in tables)
            {
                var tableReady = databaseManager.CheckTableExists(table);

                if (!tableReady)
                {
                    tableReady = databaseManager.CreateTable(table, defaultItems);
                }

                // Existing column names go into a case-insensitive dictionary, so the
                // "tsformatted" column created below is recognised as "tsFormatted" on later
                // checks.
                if (tableReady && doc.DefaultItem.TsFormatTypeIndex != 0 &&
                    !new Dictionary<string, string>(databaseManager.GetColumnsName(table), StringComparer.InvariantCultureIgnoreCase)
                        .ContainsKey("tsFormatted"))
                {
                    var columnType = "VARCHAR";

                    // The VARCHAR length depends on the provider: 1000 for Oracle and ODBC MySQL,
                    // MAX for SQL Server, and no length for any other provider.
                    if (databaseManager.IsOracle || databaseManager.IsOdbcMySql())
                    {
                        columnType += "(1000)";
                    }
                    else if (databaseManager.IsSqlClient)
                    {
                        columnType += "(MAX)";
                    }

                    // Column creation counts as a success only when CreateColumn returns -1.
                    success &= databaseManager.CreateColumn(table, "tsformatted", columnType) == -1;
                }

                // One missing table that cannot be created makes the whole result false, but the
                // loop still goes on to check the remaining tables.
                success &= tableReady;
            }

            return success;
        }

        /// <summary>
        /// This method extracts from the historyDocument passed as a parameter the name of all the tags that it contains and
        /// constructs a list containing it. A particular case is represented by the Tag Array, in this case the Tag element
        /// is not a single tag but contains all the tags of the array. In this case each of those tags is added
        /// to the list by its table name.
        /// </summary>
        /// <param name="historyDocument"></param>
        /// <returns></returns>
        public List<string> GetAllTagsNames(HistoryDocument historyDocument)
        {
            var tagList = new List<string>();

            foreach (var item in historyDocument.Items)
            {
                // Blank tag names, names that do not resolve to a runtime tag, and dummy tags
                // produce no entry.
                if (string.IsNullOrWhiteSpace(item.Tag))
                {
                    continue;
                }

                var tag = TagManager.GetRuntimeTagFromTagName(item.Tag);
                if (tag is null || TagManager.IsDummyTag(tag))
                {
                    continue;
                }

                // An array tag contributes one entry per element that is an ITag, converted to a
                // table name from its atomic name. A plain tag is added by its item name
                // unchanged.
                if (tag is AbstractVector vector)
                {
                    foreach (AbstractTypeString subTag in vector.GetTags())
                    {
                        if (subTag is ITag t)
                        {
                            tagList.Add(ToTableName(t.AtomicName));
                        }
                    }

                    continue;
                }

                if (tag is ITag)
                {
                    tagList.Add(item.Tag);
                }
            }

            return tagList;
        }

        /// <summary>
        /// The method gets the name of the tables which the document tags are saved to.
        /// </summary>
        /// <param name="historyDocument"></param>
        /// <returns></returns>
        public List<string> GetDatabaseTables(HistoryDocument historyDocument)
        {
            // A single-table document, or one with no database connection, maps to exactly one
            // table: its own TableName.
            if (historyDocument.DefaultItem.DatabaseConnection is null || historyDocument.IsSingleTable)
            {
                return new List<string> { historyDocument.TableName };
            }

            var databaseManager = TryGetDocumentDatabaseManager(historyDocument);
            // If no database manager is found, the namer's suffix stays null.
            var tableNamer = new HistoryFileNamer { suffix = databaseManager?.GetSuffix() };

            return GetAllTagsNames(historyDocument).Select(tableNamer.BuildFileName).ToList();
        }

        /// <summary>
        /// This method returns the database manager instance of the database connection of the current document.
        /// </summary>
        /// <param name="historyDocument"></param>
        /// <returns></returns>
        public DatabaseManager TryGetDocumentDatabaseManager(HistoryDocument historyDocument)
        {
            return GetDatabaseManager(historyDocument.DefaultItem.DatabaseConnection);
        }

        public List<string> GetProprietaryFiles(HistoryDocument historyDocument)
        {
            // Each tag name is upper-cased and given the .HF extension inside the project-relative
            // HistoryFilesFolder. For example, "Pump" becomes PUMP.HF.
            return GetAllTagsNames(historyDocument).Select(tagName => Path.Combine(Paths.AppendProjectPath(HistoryFilesFolder), $"{tagName.ToUpper()}.HF")).ToList();
        }

        #endregion
    }
}
