/*
 * Keeps per-document "single table" history storage in step with each document's tags.
 * UnloadSingleTable drops a document from DocumentTags and documentsByName. CheckSingleTable
 * connects to the document's database, creates the table if it is absent, reconciles its columns
 * with the document's tag list, and records the resulting column positions on the document in
 * SingleTableColumnsOrder. FlushSingleTable builds a row from the document and passes it to
 * WriteSingleTable. WriteSingleTable locks on the document object, so two of its calls for the
 * same document never overlap; a call that finds the lock taken is skipped rather than queued.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Editors;
using Editors.Helpers;
using Editors.Serializers;
using Editors.SynopticPanels;
using GrpcService;
using HistoryEditor;
using Kernel;
using Kernel.DataBaseHelper;
using Kernel.Device;
using Kernel.Helpers;
using Kernel.ItemLists;
using Kernel.Messages;
using Kernel.Tag;
using WebAppServerApi;
using ILogger = Editors.ILogger;

namespace HistoryEngine
{
    public partial class HistoryManager
    {
        /// <summary>
        /// A null document or a null DocumentTags ends the method with no change, and so does a
        /// document not found among the DocumentTags keys; a null documentsByName stops it after
        /// the DocumentTags removal.
        /// </summary>
        public void UnloadSingleTable(HistoryDocument doc)
        {
            if (doc == null || DocumentTags == null)
            {
                return;
            }
            // Keys are matched with Equals, and the matching stored key is the one removed here
            // and compared against the documentsByName values below.
            var x = DocumentTags.Keys.FirstOrDefault(y => y.Equals(doc));
            if (x == null)
            {
                return;
            }
            if (DocumentTags.ContainsKey(x))
            {
                List<ITag> r;
                DocumentTags.TryRemove(x, out r);
            }
            if (documentsByName == null)
            {
                return;
            }
            // Matching entries are copied to a list first, so the removals act on a fixed set
            // rather than on the collection being enumerated.
            foreach (var i in documentsByName.Where(y => y.Value.Equals(x)).ToList())
            {
                if (!documentsByName.ContainsKey(i.Key))
                {
                    continue;
                }
                HistoryDocument removed;
                documentsByName.TryRemove(i.Key, out removed);
            }
        }

        /// <summary>
        /// Returns false as soon as any prerequisite is missing: a null document, no default item
        /// or connection string, no tag list, no database manager, a false save trigger when
        /// checkIsEnabled is set, a failed connection, or a failed table creation. Past that point
        /// the result is true only if every column change below succeeds.
        /// </summary>
        public bool CheckSingleTable(HistoryDocument doc, bool checkIsEnabled)
        {
            if (doc == null)
            {
                return false;
            }
            HistoryItem item = doc.DefaultItem;
            if (item == null || string.IsNullOrEmpty(item.DatabaseConnection))
            {
                return false;
            }
            string s = "";
            List<ITag> rtlist;
            if (!DocumentTags.TryGetValue(doc, out rtlist))
            {
                return false;
            }
            DatabaseManager db = GetDatabaseManager(item.DatabaseConnection);
            if (db == null)
            {
                return false;
            }
            if (checkIsEnabled && !doc.EvaluateSaveTrigger())
            {
                return false;
            }
            if (!db.TryConnect(10))
            {
                return false;
            }
            // A missing table is created from the column definitions that BuildDataBaseItems gives
            // for the document, and the creation is logged with the document and table names.
            if (!db.CheckTableExists(doc.TableName))
            {
                List<DataBaseItems> singletb = BuildDataBaseItems(doc);
                if (singletb == null)
                {
                    return false;
                }
                if (!db.CreateTable(doc.TableName, singletb))
                {
                    return false;
                }
                s = StringTable.History_SingleTable_CreateTable;
                s = string.Format(s, doc.Name, doc.TableName);
                RuntimeLogger.Log(MessageSeverity.ERROR, RuntimeSource.ENGINE, s);
            }
            bool res = true;
            // Column names are compared ignoring case, so "Pump1_Value" and "pump1_value" count as
            // the same existing column.
            var dicordercolumns = new Dictionary<string, string>(db.GetColumnsName(doc.TableName),
                StringComparer.InvariantCultureIgnoreCase);
            // A tsformatted column is added when a format index other than 0 is set. Its type is
            // VARCHAR(1000) on Oracle and ODBC MySQL, VARCHAR(MAX) on SqlClient, and plain VARCHAR
            // otherwise. Creation counts as success when CreateColumn returns -1.
            if (doc.DefaultItem != null && doc.DefaultItem.TsFormatTypeIndex != 0 &&
                !dicordercolumns.ContainsKey("tsformatted"))
            {
                var str = "VARCHAR";
                if (db.IsOracle)
                {
                    str += "(1000)";
                }
                else if (db.IsOdbcMySql())
                {
                    str += "(1000)";
                }
                else if (db.IsSqlClient)
                {
                    str += "(MAX)";
                }
                res &= db.CreateColumn(doc.TableName, "tsformatted", str) ==
                       -1;
            }
            var columnslist = new List<string>();
            // Each tag's column base is its ToTableName result in lower case; a tag whose base is
            // "Pump1" needs "pump1_value" and, when StoreQuality is set, "pump1_quality". Quality
            // columns are dropped when StoreQuality is off, and a deletion counts as success for
            // any return other than -1.
            foreach (var i in rtlist)
            {
                var namewodlocation = ToTableName(i.Name.ValueString);
                if (!dicordercolumns.ContainsKey(namewodlocation.ToLower() + "_value"))
                {
                    var datatype = "VARCHAR";
                    if (db.IsOracle)
                    {
                        datatype += "(1000)";
                    }
                    else if (db.IsOdbcMySql())
                    {
                        datatype += "(1000)";
                    }
                    else if (db.IsSqlClient)
                    {
                        datatype += "(MAX)";
                    }
                    res &= db.CreateColumn(doc.TableName, namewodlocation.ToLower() + "_value", datatype) ==
                           -1;
                }
                if (doc.StoreQuality)
                {
                    if (!dicordercolumns.ContainsKey(namewodlocation.ToLower() + "_quality"))
                    {
                        res &= db.CreateColumn(doc.TableName, namewodlocation.ToLower() + "_quality", "INTEGER") ==
                               -1;
                    }
                }
                else
                {
                    if (dicordercolumns.ContainsKey(namewodlocation.ToLower() + "_quality"))
                    {
                        res &= db.DeleteColumn(doc.TableName, namewodlocation.ToLower() + "_quality") != -1;
                    }
                }
                // The base name is kept with its original case, which is fine because the later
                // match ignores case.
                columnslist.Add(namewodlocation);
            }
            // Quality columns whose prefix before the last underscore matches no current tag are
            // deleted. For example, "oldtag_quality" yields "oldtag", and if no tag has that base
            // the column is dropped. The candidates come from the column snapshot taken before
            // this method made any changes.
            var cols = dicordercolumns.Keys
                .Where(DelegateCache.Instance.IsQualityColumn)
                .ToList();
            foreach (var name in cols)
            {
                var tag = name.Substring(0, name.LastIndexOf("_"));
                if (columnslist.FirstOrDefault(x =>
                        string.Equals(x, tag, StringComparison.InvariantCultureIgnoreCase)) != null)
                {
                    continue;
                }
                res &= db.DeleteColumn(doc.TableName, name) != -1;
            }
            // Positions are read again after the changes. For names that differ only by case, only
            // the first one seen is kept.
            var columnsorder = new Dictionary<string, int>(StringComparer.InvariantCultureIgnoreCase);
            foreach (var c in db.GetColumnsNameOrderByPostion(doc.TableName))
            {
                if (columnsorder.ContainsKey(c.Key))
                {
                    continue;
                }
                columnsorder.Add(c.Key, c.Value);
            }
            doc.SingleTableColumnsOrder = columnsorder;
            return res;
        }

        /// <summary>
        /// Writes one row into the document's table. A null row or a missing default item returns
        /// without writing or logging.
        /// </summary>
        private void WriteSingleTable(HistoryDocument c, List<DataBaseItems> content)
        {
            if (content == null || c.DefaultItem == null)
            {
                return;
            }
            var item = c.DefaultItem;
            Stopwatch sw = new Stopwatch();
            sw.Start();

            // If the previous write didn't concluded and we are trying to save new informations, skip this save (that informations will be lost) to prevent catastrophic failure in the software
            if (!Monitor.TryEnter(c))
            {
                string msg = "The single table write of the document '" + c.Name +
                             "' was skipped because its last write did not finished yet";

                RuntimeLogger.Log(MessageSeverity.ERROR, RuntimeSource.HISTORY, msg);
                return;
            }

            // The lock is released before this early return so that later writes of the document
            // are not blocked.
            var db = GetDatabaseManager(item.DatabaseConnection);
            if (db == null)
            {
                Monitor.Exit(c);
                return;
            }
            // SaveItem takes a list of rows, so the single row is wrapped. On failure the log
            // shows the database's connection error, or a generic connection message when that
            // error is empty.
            var valuecontent = new List<List<DataBaseItems>>();
            valuecontent.Add(content);
            if (db.SaveItem(c.TableName, valuecontent, "", "", true, false))
            {
                RuntimeLogger.Log(MessageSeverity.ERROR, RuntimeSource.ENGINE,
                    string.Format(StringTable.HistoryManager_DebugHistorySave_Database, c.Name));
            }
            else
            {
                RuntimeLogger.Log(MessageSeverity.WARNING, RuntimeSource.ENGINE,
                    string.Format(StringTable.HistoryManager_DebugHistorySave_Database_Error, c.Name,
                        string.IsNullOrEmpty(db.ConnectionError)
                            ? StringTable.Database_Connection_Error
                            : db.ConnectionError));
            }

            // Release mutex acess to allow future outtages to write this singletable
            Monitor.Exit(c);
            // The elapsed time counts from before the lock attempt, so it covers getting the
            // database manager as well as the save.
            string msg2 = "The single table write of the document '" + c.Name +
                          "' was concluded in " + sw.ElapsedMilliseconds + "ms";
            RuntimeLogger.Log(MessageSeverity.ERROR, RuntimeSource.HISTORY, msg2);
        }

        /// <summary>
        /// The row is built from the document's current state. A null result from
        /// BuildDataBaseItems makes WriteSingleTable return without writing.
        /// </summary>
        private void FlushSingleTable(HistoryDocument c)
        {
            if (c == null || c.DefaultItem == null)
            {
                return;
            }
            var store = BuildDataBaseItems(c);
            WriteSingleTable(c, store);
        }
    }
}
