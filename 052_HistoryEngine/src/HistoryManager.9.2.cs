/*
 * Keeps one wide database table per history document, where each save adds a row holding a UTC
 * tick timestamp, an optional formatted timestamp, and one value column per tag, plus a quality
 * column per tag when enabled. CheckSingleTable prepares the table before writing. It reuses or
 * replaces the cached CurrentDatabaseManager, creates a missing table from the same column list a
 * row write uses, and adds or drops columns so they match the document's current tags. It then
 * stores the column positions on the document. SaveSingleTable builds a row with
 * BuildSingleTableItems and passes it to WriteSingleTable, which lets only one write per document
 * run at a time. GetSingleTableDocument looks documents up by name in DocumentsByName.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Threading;
using ConfigSuite.Internationalization;
using Kernel.DataBaseHelper;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Tag;
using HistoryEditor;
using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;

namespace HistoryEngine
{
    /// <summary>
    /// Class that manages history documents
    /// </summary>
    public partial class HistoryManager
    {
        /// <summary>
        /// Check if table is ready to be written on
        /// </summary>
        /// <param name="doc">Document</param>
        /// <param name="checkIsEnabled">Flag value that represent whether check the isEnabled property, if the single table document is enabled.</param>
        /// <returns>True if every column change on the table succeeded</returns>
        public bool CheckSingleTable(HistoryDocument doc, bool checkIsEnabled)
        {
            // The null-conditional read lets a null document reach the explicit check below
            // instead of throwing here.
            HistoryItem defaultItem = doc?.DefaultItem;
            List<ITag> tags;
            int numTags = 0;
            List<string> existingColumnNames;
            List<DataBaseItems> columns = null;
            string intervalCreateTableString;
            Dictionary<string, string> allCurrentColumns;
            if (doc is null)
            {
                return false;
            }
            if (defaultItem is null || string.IsNullOrEmpty(defaultItem.DatabaseConnection))
            {
                return false;
            }
            // A document with no entry in DocumentTags is treated as not ready, so no schema work
            // is attempted for it.
            if (!DocumentTags.TryGetValue(doc, out tags))
            {
                return false;
            }
            // The cached manager is replaced only when the connection string differs, so
            // consecutive checks of documents that share a connection reuse it.
            if (CurrentDatabaseManager is null ||
                CurrentDatabaseManager.DatabaseConnection != defaultItem.DatabaseConnection)
            {
                CurrentDatabaseManager = GetDatabaseManager(defaultItem.DatabaseConnection);
            }
            // The save-trigger check runs after the manager is chosen, so a disabled document
            // still switches CurrentDatabaseManager to its connection.
            if (checkIsEnabled && !doc.EvaluateSaveTrigger())
            {
                return false;
            }
            // A failed connection returns false before any table or column is touched.
            if (!CurrentDatabaseManager.TryConnect(10))
            {
                return false;
            }
            // A missing table is created from the row layout itself: ts, the optional tsFormatted
            // column, then the Value and optional Quality column for each tag. This keeps the
            // schema in step with what WriteSingleTable later inserts.
            if (!CurrentDatabaseManager.CheckTableExists(doc.TableName))
            {
                columns = BuildSingleTableItems(doc);
                if (columns != null)
                {
                    if (!CurrentDatabaseManager.CreateTable(doc.TableName, columns))
                    {
                        return false;
                    }
                    string msg = string.Format(
                        StringTable.History_SingleTable_CreateTable,
                        doc.Name,
                        doc.TableName);
                    RuntimeLogger.Log(MessageSeverity.Debug,
                        RuntimeSource.Interfaces,
                        msg);
                }
            }

            // Keys are compared ignoring case because the row builder uses names such as
            // "tsFormatted" and "_Value" while the checks below use lowercase.
            allCurrentColumns = new Dictionary<string, string>(
                CurrentDatabaseManager.GetColumnsName(doc.TableName),
                StringComparer.InvariantCultureIgnoreCase);

            // numTags counts failed schema changes, not tags. Here a failed tsformatted column
            // adds one to it.
            if (doc.DefaultItem != null &&
                doc.DefaultItem.TsFormatTypeIndex != 0 &&
                !allCurrentColumns.ContainsKey("tsformatted"))
            {
                // The column length depends on the provider: Oracle and ODBC MySQL get
                // VARCHAR(1000), SQL Server gets VARCHAR(MAX), and any other provider gets plain
                // VARCHAR.
                intervalCreateTableString = "VARCHAR";
                if (CurrentDatabaseManager.IsOracle || CurrentDatabaseManager.IsOdbcMySql())
                {
                    intervalCreateTableString += "(1000)";
                }
                else if (CurrentDatabaseManager.IsSqlClient)
                {
                    intervalCreateTableString += "(MAX)";
                }
                numTags += CurrentDatabaseManager.CreateColumn(doc.TableName, "tsformatted", intervalCreateTableString) == -1 ? 1 : 0;
            }

            existingColumnNames = new List<string>();

            // Each tag needs a lowercase value column, for example "pump1_value" for a tag whose
            // table name is "Pump1". Its "pump1_quality" column is added when StoreQuality is on
            // and dropped when it is off.
            foreach (var item in tags)
            {
                string columnName = GetTableNameFromTag(item.Name.ValueString);
                if (!allCurrentColumns.ContainsKey($"{columnName.ToLower()}_value"))
                {
                    string dataTypeName = "VARCHAR";
                    if (CurrentDatabaseManager.IsOracle || CurrentDatabaseManager.IsOdbcMySql())
                    {
                        dataTypeName += "(1000)";
                    }
                    else if (CurrentDatabaseManager.IsSqlClient)
                    {
                        dataTypeName += "(MAX)";
                    }
                    if (CurrentDatabaseManager.CreateColumn(doc.TableName, $"{columnName.ToLower()}_value", dataTypeName) == -1)
                    {
                        numTags++;
                    }
                }
                if (doc.StoreQuality)
                {
                    if (!allCurrentColumns.ContainsKey($"{columnName.ToLower()}_quality") &&
                        CurrentDatabaseManager.CreateColumn(doc.TableName, $"{columnName.ToLower()}_quality", "INTEGER") == -1)
                    {
                        numTags++;
                    }
                }
                else if (allCurrentColumns.ContainsKey($"{columnName.ToLower()}_quality") &&
                         CurrentDatabaseManager.DeleteColumn(doc.TableName, $"{columnName.ToLower()}_quality") == -1)
                {
                    numTags++;
                }
                // The base names gathered here decide which existing tag columns survive the sweep
                // below.
                existingColumnNames.Add(columnName);
            }

            // Any column ending in _value or _quality counts as a tag column. Its tag name is the
            // text before the last underscore, so "pump_1_quality" maps to "pump_1". Columns whose
            // tag is no longer in the document are deleted. The snapshot was taken before this
            // method's changes.
            List<string> tagColumns = allCurrentColumns.Keys
                .Where(columnName => columnName.EndsWith("_quality", StringComparison.OrdinalIgnoreCase) ||
                                     columnName.EndsWith("_value", StringComparison.OrdinalIgnoreCase))
                .ToList();

            foreach (string columnName in tagColumns)
            {
                string tagColumnName = columnName.Substring(0, columnName.LastIndexOf("_"));
                if (existingColumnNames.FirstOrDefault(name => string.Equals(name, tagColumnName, StringComparison.OrdinalIgnoreCase)) is null &&
                    CurrentDatabaseManager.DeleteColumn(doc.TableName, columnName) == -1)
                {
                    numTags++;
                }
            }

            // When two reported names differ only in case, the first position reported wins.
            var columnsOrder = new Dictionary<string, int>(StringComparer.InvariantCultureIgnoreCase);
            var columnIndexes = CurrentDatabaseManager.GetColumnsNameOrderByPostion(doc.TableName);
            foreach (var keyPair in columnIndexes)
            {
                if (!columnsOrder.ContainsKey(keyPair.Key))
                {
                    columnsOrder.Add(keyPair.Key, keyPair.Value);
                }
            }
            doc.SingleTableColumnsOrder = columnsOrder;
            // Returns true only if every create or delete succeeded. Changes made before a failure
            // stay in place.
            return numTags == 0;
        }

        /// <summary>
        /// Saves the specified item in the database
        /// </summary>
        /// <param name="document">Document</param>
        /// <param name="items">Database items</param>
        void WriteSingleTable(HistoryDocument document, List<DataBaseItems> items)
        {
            if (items is null || document.DefaultItem is null)
            {
                return;
            }
            HistoryItem defaultItem = document.DefaultItem;
            // Timing starts before the lock attempt, so the logged duration covers the whole
            // write, including the save call.
            Stopwatch saveTime = new Stopwatch();
            saveTime.Start();
            // TryEnter without a timeout returns at once. If the same document is still being
            // written on another thread, this row is dropped and logged instead of queued.
            if (!Monitor.TryEnter(document))
            {
                string messageError = $"The single table write of the document '{document.Name}' was skipped because its last write did not finished yet";
                RuntimeLogger.Log(MessageSeverity.Debug, RuntimeSource.HistoryManager, messageError);
                return;
            }
            // The manager is obtained for this document's own connection rather than taken from
            // CurrentDatabaseManager, which CheckSingleTable may have switched to another
            // document's connection.
            var manager = GetDatabaseManager(defaultItem.DatabaseConnection);
            // SaveItem takes a list of rows, so the single row is wrapped in an outer list.
            var table = new List<List<DataBaseItems>> { items };
            var success = manager.SaveItem(document.TableName, table, "", "", true, false);
            if (success)
            {
                RuntimeLogger.Log(MessageSeverity.Debug,
                    RuntimeSource.Interfaces,
                    string.Format(StringTable.HistoryManager_DebugHistorySave_Database, document.Name));
            }
            else
            {
                // When the manager reports no connection error text, the generic connection error
                // message is logged instead.
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Interfaces,
                    string.Format(StringTable.HistoryManager_DebugHistorySave_Database_Error,
                                    document.Name,
                                    string.IsNullOrEmpty(manager.ConnectionError) ? StringTable.Database_Connection_Error : manager.ConnectionError));
            }
            Monitor.Exit(document);
            string debugMessage = $"The single table write of the document '{document.Name}' was concluded in {saveTime.ElapsedMilliseconds}ms";
            RuntimeLogger.Log(MessageSeverity.Debug, RuntimeSource.HistoryManager, debugMessage);
        }

        /// <summary>
        /// Saves the document single table.
        /// </summary>
        /// <param name="document">Document</param>
        void SaveSingleTable(HistoryDocument document)
        {
            if (document == null ||
                document.DefaultItem == null)
                return;

            // The row is rebuilt at save time, so its timestamp and tag values reflect the moment
            // of the save.
            WriteSingleTable(document, BuildSingleTableItems(document));
        }

        /// <summary>
        /// Gets the database items.
        /// Recall that the item[0] is the TS column.
        /// </summary>
        /// <returns>The database items.</returns>
        /// <param name="document">Document</param>
        List<DataBaseItems> BuildSingleTableItems(HistoryDocument document)
        {
            HistoryItem defaultItem = document.DefaultItem;
            if (defaultItem == null)
            {
                return null;
            }
            List<DataBaseItems> dataBaseItems = new List<DataBaseItems>();
            // The ts column holds UTC ticks as DECIMAL, and this row item is always placed first.
            DateTime currentDateTime = DateTime.Now;
            var tsColumn = new DataBaseItems("ts", currentDateTime.ToUniversalTime().Ticks, "DECIMAL", DbType.Decimal);
            dataBaseItems.Add(tsColumn);
            // A TsFormatTypeIndex of 0 leaves out the formatted column. A value of 1 formats UTC
            // time, and any other nonzero value formats local time, using the format string in
            // TagNames at TsFormatIndex.
            if (defaultItem.TsFormatTypeIndex != 0)
            {
                string format = TagNames[defaultItem.TsFormatIndex];
                DateTime dateTime = defaultItem.TsFormatTypeIndex == 1 ?
                                    new DateTime(currentDateTime.ToUniversalTime().Ticks, DateTimeKind.Unspecified) :
                                    new DateTime(currentDateTime.Ticks, DateTimeKind.Unspecified);
                string ts = dateTime.ToString(format, CultureInfo.InvariantCulture);
                var tsColumnFormatted = new DataBaseItems("tsFormatted", ts, "VARCHAR", DbType.String);
                dataBaseItems.Add(tsColumnFormatted);
            }
            // A document with no registered tags still gets a row holding only its timestamp
            // columns.
            if (!DocumentTags.TryGetValue(document, out List<ITag> value))
            {
                return dataBaseItems;
            }
            foreach (ITag item in value)
            {
                string columnName = GetTableNameFromTag(item.Name.ValueString);
                // Boolean tags are written as "1" or "0". Every other tag is written as its string
                // value, so all value columns are VARCHAR.
                string valueText = item is ITagBool ? (item.Value.ValueBool ? 1 : 0).ToString() : item.Value.ValueString;
                DataBaseItems itemValue = new DataBaseItems(columnName + "_Value", valueText, "VARCHAR", DbType.String);
                dataBaseItems.Add(itemValue);
                if (document.StoreQuality)
                {
                    // Quality is stored as its integer value only when the document stores
                    // quality, which matches the columns CheckSingleTable keeps.
                    int valueInt = item.Quality.ValueInt;
                    var itemQuality = new DataBaseItems(columnName + "_Quality", valueInt, "INTEGER", DbType.Int32);
                    dataBaseItems.Add(itemQuality);
                }
            }
            return dataBaseItems;
        }

        /// <summary>
        /// Gets the single table document.
        /// </summary>
        /// <returns>The single table document.</returns>
        /// <param name="tagName">Tag name.</param>
        public HistoryDocument GetSingleTableDocument(string tagName)
        {
            HistoryDocument res;
            // A null or empty name returns null before the dictionary is consulted.
            if (string.IsNullOrEmpty(tagName))
                return null;
            if (DocumentsByName.TryGetValue(tagName, out res))
                return res;
            else
                return null;
        }
    }
}
