/*
 * Keeps one DatabaseManager per connection item in a shared static dictionary, created on first
 * request, and serves table reads through it. ReadTable gets the manager from GetDbManager, then
 * locks that manager while reading, so reads on one connection item run one at a time.
 */
using System.Collections.Generic;
using Kernel.DataBaseHelper;

namespace GrpcService.HelpersGrpc
{
    /// <summary>
    /// Handles every DB connection
    /// </summary>
    public class DbConnectionHelper
    {
        protected static DatabaseManager GetDbManager(string connItem)
        {
            if (_dbManagerList == null)
                _dbManagerList = new Dictionary<string, DatabaseManager>();

            // Locking the dictionary makes the check-and-add atomic, so concurrent first calls for
            // the same item share one manager instance.
            lock (_dbManagerList)
            {
                if (!_dbManagerList.ContainsKey(connItem))
                    _dbManagerList.Add(connItem, new DatabaseManager(connItem));

                return _dbManagerList[connItem];
            }
        }
        static Dictionary<string, DatabaseManager> _dbManagerList = new Dictionary<string, DatabaseManager>();

        /// <summary>
        /// Reads a full table, multiple columns
        /// </summary>
        public static List<List<object>> ReadTable(string connectionItem, string query = "", string tableName = "",
            string columns = "", string filter = "", int maxColumns = 0, string orderBy = "", bool formatDateTime = false, string dateTimeFields = "")
        {
            var dBManager = GetDbManager(connectionItem);
            if (dBManager != null)
            {
                lock (dBManager)
                {
                    // An empty or null query selects the table-based read; otherwise the raw query
                    // is used and tableName, columns, filter and orderBy are ignored.
                    if (string.IsNullOrEmpty(query))
                        return dBManager.ReadTable(tableName, columns, filter, maxColumns, orderBy);

                    return dBManager.ReadTable(query, maxColumns);
                }
            }

            return new List<List<object>>();
        }
    }
}
