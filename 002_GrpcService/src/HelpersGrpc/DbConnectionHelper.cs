/*
 * Reads table data through one cached DatabaseManager per connection key. ReadTable asks
 * DatabaseStoreForwardCoordinator which connection to read from, runs either a table read or a raw
 * query on that manager under a lock, and reports the outcome back. If the read came back empty
 * and the coordinator allows a retry, it asks again for the connection, because the report may
 * have changed the answer, and repeats the same read on that manager. The static dictionary is
 * shared by every caller in the process.
 */
using Kernel.DataBaseHelper;
using System.Collections.Generic;
using System.Runtime;

namespace GrpcService.HelpersGrpc
{
    public class DbConnectionHelper
    {
        public DbConnectionHelper()
        {

        }

        /// <summary>
        /// Keyed by the exact connection string passed in, so there is one DatabaseManager per
        /// distinct key for the life of the process. Entries are only ever added, never removed.
        /// </summary>
        private static Dictionary<string, DatabaseManager> m_dbManager = new Dictionary<string, DatabaseManager>();
        /// <summary>
        /// Returns the cached manager for connItem, or creates and stores one on first use. The
        /// dictionary lock keeps two threads from both adding the same key, which would make
        /// Dictionary.Add throw.
        /// </summary>
        protected static DatabaseManager GetDbManager(string connItem)
        {
            lock (m_dbManager)
            {
                if (m_dbManager.ContainsKey(connItem))
                {
                    return m_dbManager[connItem];
                }
                else
                {
                    DatabaseManager ret = new DatabaseManager(connItem);
                    m_dbManager.Add(connItem, ret);
                    return ret;
                }
            }
        }

        /// <summary>
        /// A null or empty query selects the tableName/columns/filter/orderBy overload. Any other
        /// query is run as raw SQL with maxColumns.
        /// </summary>
        public static List<List<dynamic>> ReadTable(string connectionItem, string query = "", string tableName = "",
            string columns = "", string filter = "", int maxColumns = 0, string orderBy = "", bool formatDateTime = false, string dateTimeFields = "")
        {
            List<List<dynamic>> datalist;
            string effectiveConnection = DatabaseStoreForwardCoordinator.GetEffectiveReadConnection(connectionItem);
            DatabaseManager dbManager = GetDbManager(effectiveConnection);
            if (dbManager != null)
            {
                // The same manager instance is shared by every caller with this key, so locking it
                // serializes reads on that connection.
                lock (dbManager)
                {
                    if (string.IsNullOrEmpty(query))
                    {
                        datalist = dbManager.ReadTable(tableName, columns, filter, maxColumns, orderBy);
                    }
                    else
                    {
                        datalist = dbManager.ReadTable(query, maxColumns, false, "");
                    }
                }
                // The report gets both the requested key and the key actually used, and it comes
                // before the retry check so that check sees this outcome.
                DatabaseStoreForwardCoordinator.ReportReadResult(connectionItem, effectiveConnection, dbManager);
                // A retry happens only when the read returned null or zero rows and the
                // coordinator agrees. If the fallback manager is null, the empty first result is
                // returned.
                if ((datalist == null || datalist.Count == 0) && DatabaseStoreForwardCoordinator.ShouldRetryReadOnSecondary(connectionItem, effectiveConnection, dbManager))
                {
                    string fallbackConnection = DatabaseStoreForwardCoordinator.GetEffectiveReadConnection(connectionItem);
                    DatabaseManager fallbackManager = GetDbManager(fallbackConnection);
                    if (fallbackManager != null)
                    {
                        lock (fallbackManager)
                        {
                            if (string.IsNullOrEmpty(query))
                            {
                                datalist = fallbackManager.ReadTable(tableName, columns, filter, maxColumns, orderBy);
                            }
                            else
                            {
                                datalist = fallbackManager.ReadTable(query, maxColumns, false, "");
                            }
                        }
                    }
                }
            }
            else
            {
                // Callers get an empty list rather than null in this branch.
                datalist = new List<List<dynamic>>();
            }
            return datalist;
        }
    }
}
