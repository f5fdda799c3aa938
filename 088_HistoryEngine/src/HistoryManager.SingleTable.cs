/*
 * Keeps a per-document history table in a server database in step with the document's tags, and
 * writes rows to it. UnloadSingleTable drops a document from the shared DocumentTags and
 * DocumentsByName dictionaries. CheckSingleTable reads that document's tag list from DocumentTags,
 * so the document must be registered there first. It connects, creates the table if it is missing,
 * adds value and quality columns for each tag, drops columns of tags that are gone, and stores the
 * column positions on the document. WriteSingleTable inserts one row from the caller while holding
 * a lock on the document.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using ConfigSuite.ProjectSettings.LogLevel;
using Editors;
using HistoryEditor;
using Kernel;
using Kernel.DataBaseHelper;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Tag;

namespace HistoryEngine
{
    public partial class HistoryManager
    {
        #region Single Table In Servers DB
        public void UnloadSingleTable (HistoryDocument doc)
        {
            if (doc == null)
                return;
            if (DocumentTags == null)
                return;
            // The match is on FullName rather than reference, so another instance with the same
            // full name unloads the stored one, and that stored key is used for the removals.
            HistoryDocument loaded = DocumentTags.Keys.FirstOrDefault(k => k.FullName == doc.FullName);
            if (loaded == null)
                return;
            if (DocumentTags.ContainsKey(loaded))
                DocumentTags.TryRemove(loaded, out List<ITag> tags);
            if (DocumentsByName != null)
            {
                // The matches are copied with ToList so entries can be removed while looping over
                // the copy; every name that maps to the document is removed.
                var items = DocumentsByName.Where(p => p.Value == loaded).ToList();
                foreach (var item in items)
                {
                    if (DocumentsByName.ContainsKey(item.Key))
                        DocumentsByName.TryRemove(item.Key, out HistoryDocument cdoc);
                }
            }
        }
        /// <summary>
        /// Create the table and necessary columns in the servers database.
        /// </summary>
        /// <param name="doc">The history document that contais the informations.</param>
        /// <param name="checkIsEnabled">Whether to check if the history is enabled.</param>
        public bool CheckSingleTable(HistoryDocument doc, bool checkIsEnabled)
        {
            HistoryItem dbitem;
            List<ITag> tags;
            if (doc == null)
                return false;
            if (doc.DefaultItem != null)
            {
                dbitem = doc.DefaultItem;
            }
            else
                return false;
            if (!string.IsNullOrEmpty(dbitem.DatabaseConnection))
            {
                // Without a registered tag list no columns can be derived, so the check fails.
                if (!DocumentTags.TryGetValue(doc, out tags))
                {
                    return false;
                }
            }
            else
                return false;
            DatabaseManager manager = GetDatabaseManager(dbitem.DatabaseConnection);
            if (manager == null)
                return false;
            if (checkIsEnabled)
            {
                if (!doc.EvaluateSaveTrigger())
                    return false;
            }
            // If no connection can be made, the schema is left untouched and the result is false.
            if (!manager.TryConnect(10))
                return false;
            if (!manager.CheckTableExists(doc.TableName))
            {
                List<DataBaseItems> ti = BuildDatabaseItems(doc);
                // When no items are built, the table is not created, but the column checks below
                // still run.
                if (ti != null)
                {
                    if (manager.CreateTable(doc.TableName, ti))
                    {
                        string message = string.Format(StringTable.History_SingleTable_CreateTable, doc.Name, doc.TableName);
                        RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.History, message);
                    }
                    else
                        return false;
                }
            }
            bool ret = true;
            // The lookup ignores case, so an existing "Pump1_Value" column satisfies a check for
            // "pump1_value".
            Dictionary<string, string> ExistingColumns = new Dictionary<string, string>(manager.GetColumnsName(doc.TableName), StringComparer.InvariantCultureIgnoreCase);
            List<string> tagsNames = new List<string>();

            // Oracle and ODBC MySQL get VARCHAR(1000), SqlClient gets VARCHAR(MAX), and any other
            // provider gets plain VARCHAR.
            String valueDataType = "VARCHAR";

            if (manager.IsOracle)
                valueDataType += "(1000)";
            else if (manager.IsOdbcMySql())
                valueDataType += "(1000)";
            else if (manager.IsSqlClient)
                valueDataType += "(MAX)";
            //Add tsformatted
            if (doc.DefaultItem != null && doc.DefaultItem.TsFormatTypeIndex != 0)
            {
                if (!ExistingColumns.ContainsKey("tsformatted"))
                    ret &= manager.CreateColumn(doc.TableName, "tsformatted", valueDataType) == -1 ? true : false;
            }
            foreach (ITag t in tags)
            {
                // For a tag that maps to "Pump1", the columns are pump1_value and, when quality is
                // stored, pump1_quality.
                string newColumnName = GetTableNameFromTag(t.Name.ValueString);

                if (!ExistingColumns.ContainsKey(newColumnName.ToLower() + "_value"))
                {
                    ret &= manager.CreateColumn(doc.TableName, newColumnName.ToLower() + "_value", valueDataType) == -1 ? true : false;
                }

                if (doc.StoreQuality)
                {
                    if (!ExistingColumns.ContainsKey(newColumnName.ToLower() + "_quality"))
                    {
                        ret &= manager.CreateColumn(doc.TableName, newColumnName.ToLower() + "_quality", "INTEGER") == -1 ? true : false;
                    }
                }
                else if (ExistingColumns.ContainsKey(newColumnName.ToLower() + "_quality"))
                {
                    // DeleteColumn counts any result other than -1 as success, the opposite test
                    // from CreateColumn.
                    ret &= manager.DeleteColumn(doc.TableName, newColumnName.ToLower() + "_quality") != -1 ? true : false;
                }

                tagsNames.Add(newColumnName);
            }
            // This list comes from the column names read before any columns were added. It holds
            // only the _value and _quality columns, so tsformatted is never dropped here.
            var RestOfColumn = ExistingColumns.Keys.Where(k => k.EndsWith("_value", StringComparison.InvariantCultureIgnoreCase)
                                                            || k.EndsWith("_quality", StringComparison.InvariantCultureIgnoreCase)).ToList();
            if (RestOfColumn != null)
            {
                foreach (string col in RestOfColumn)
                {
                    // The tag part is everything before the last underscore: "old_tag_value" gives
                    // "old_tag". The column is dropped if that matches no current tag, ignoring
                    // case.
                    string tagName = col.Substring(0, col.LastIndexOf("_"));
                    if (tagsNames.FirstOrDefault(n => string.Equals(n, tagName, StringComparison.InvariantCultureIgnoreCase)) == null)
                        ret &= manager.DeleteColumn(doc.TableName, col) != -1 ? true : false;
                }
            }

            Dictionary<string, int> positions = new Dictionary<string, int>(StringComparer.InvariantCultureIgnoreCase);
            // Positions are read again after the schema changes. If a name repeats, ignoring case,
            // the first position is kept.
            foreach (var col in manager.GetColumnsNameOrderByPostion(doc.TableName))
            {
                if (positions.ContainsKey(col.Key))
                    continue;
                else
                    positions.Add(col.Key, col.Value);
            }
            doc.SingleTableColumnsOrder = positions;
            return ret;
        }


        /// <summary>
        /// Save the query into database.
        /// </summary>
        /// <param name="document">The History Document that contains the database write infos.</param>
        /// <param name="databaseItems">The data base items for the query by column.</param>
        private void WriteSingleTable(HistoryDocument document, List<DataBaseItems> databaseItems)
        {
            if (databaseItems == null)
                return;
            if (document.DefaultItem == null)
                return;

            HistoryItem defaultItem = document.DefaultItem;

            Stopwatch sw = new Stopwatch();
            sw.Start();
            // TryEnter without a timeout returns at once. The document object itself is the lock,
            // so a second write for the same document is skipped and logged, not queued.
            if (!Monitor.TryEnter(document))
            {
                string err = string.Format("The single table write of the document '{0}' was skipped because its last write did not finished yet", document.Name);
                RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.Database, err);
                return;
            }
            var manager = GetDatabaseManager(defaultItem.DatabaseConnection);
            if (manager == null)
            {
                // The lock must be released here because the try/finally only covers the save.
                Monitor.Exit(document);
                return;
            }
            try
            {
                // SaveItem takes a batch of rows, so the single row is wrapped in an outer list.
                List<List<DataBaseItems>> itemsToInsert = new List<List<DataBaseItems>>() { databaseItems };
                if (manager.SaveItem(document.TableName, itemsToInsert, "", "", true, false))
                {
                    RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.History,
                        string.Format(StringTable.HistoryManager_DebugHistorySave_Database, document.Name));
                }
                else
                {
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.History,
                       string.Format(StringTable.HistoryManager_DebugHistorySave_Database_Error,
                       document.Name, string.IsNullOrEmpty(manager.ConnectionError) ? StringTable.Database_Connection_Error : manager.ConnectionError));
                }
            }
            finally
            {
                Monitor.Exit(document);
            }
            // Timing starts before the lock attempt, so it includes the manager lookup. Nothing is
            // logged on the early-return paths.
            string time = string.Format("The single table write of the document '{0}' was concluded in {1}ms", document.Name, sw.ElapsedMilliseconds);
            RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.Database, (time));

        }
        #endregion
    }
}
