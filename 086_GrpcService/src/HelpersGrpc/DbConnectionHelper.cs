/*
 * Keeps one DatabaseManager per connection key in a shared static dictionary and reads tables
 * through it. ReadTable gets the manager from GetDbManager, then locks that manager, so concurrent
 * reads on one key run one at a time.
 */
using Kernel.DataBaseHelper;
using System.Collections.Generic;

namespace GrpcService.HelpersGrpc;

public class DbConnectionHelper
{
    private static Dictionary<string, Kernel.DataBaseHelper.DatabaseManager> _dbManagers;

    static DbConnectionHelper()
    {
        _dbManagers = new Dictionary<string, Kernel.DataBaseHelper.DatabaseManager>();
    }

    /// <summary>
    /// Creates the manager on the first request for a key; later calls with that key get the same
    /// instance.
    /// </summary>
    protected static Kernel.DataBaseHelper.DatabaseManager GetDbManager(string connItem)
    {
        if (_dbManagers == null)
            _dbManagers = new Dictionary<string, Kernel.DataBaseHelper.DatabaseManager>();

        var dbManagers = _dbManagers;

        Kernel.DataBaseHelper.DatabaseManager dbManager = default;
        Kernel.DataBaseHelper.DatabaseManager manager;

        // Lookup and insert share one lock, so two threads cannot both add a key and make Add
        // throw.
        lock (dbManagers)
        {
            if (_dbManagers.ContainsKey(connItem))
                manager = _dbManagers[connItem];
            else
            {
                dbManager = new Kernel.DataBaseHelper.DatabaseManager(connItem);
                _dbManagers.Add(connItem, dbManager);
                manager = dbManager;
            }
        }

        return manager;
    }

    public static List<List<object>> ReadTable(string connectionItem, string query = "",
        string tableName = "", string columns = "", string filter = "", int maxColumns = 0,
        string orderBy = "", bool formatDateTime = false, string dateTimeFields = "")
    {
        var dbManager = GetDbManager(connectionItem);
        List<List<object>> table;

        if (dbManager != null)
        {
            lock (dbManager)
            {
                // A null or empty query builds the read from tableName, columns, filter and
                // orderBy; otherwise those arguments are ignored.
                if (string.IsNullOrEmpty(query))
                    table = dbManager.ReadTable(tableName, columns, filter, maxColumns, orderBy);
                else
                    table = dbManager.ReadTable(query, maxColumns);
            }
        }
        else
            table = new List<List<object>>();

        return table;
    }
}
