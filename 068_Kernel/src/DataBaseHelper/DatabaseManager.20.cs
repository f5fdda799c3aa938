/*
 * Opens a database connection by configuration name and uses it to insert rows, check for tables,
 * rename tables and create tables. The constructor looks the name up in the project's connection
 * settings and stores the connection string, data source and catalog, and reads a connect timeout
 * from the string. Every public method opens the connection through OpenConnection and builds a
 * table name from a prefix, a name and GetSuffix of a connection or database name. SaveItem,
 * HasTable and RenameTable lock on the stored connection string while they use the shared
 * connection. RenameTable and CreateTable close and dispose that connection when they finish.
 */
using ConfigSuite;
using ConfigSuite.ProjectSettings;
using Kernel.Alarm;
using Kernel.DayFileHelper;
using Kernel.DebugAndMessages;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.SPCChart;
using MySqlConnector;
using Npgsql;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
namespace Kernel.DataBaseHelper
{
    public partial class DatabaseManager
    {
        #region HIre is Dunamic

        /// <summary>
        /// Shared by all methods here; RenameTable and CreateTable close and dispose it at their
        /// end, so the next call must go through OpenConnection again.
        /// </summary>
        IDbConnection connection;
        TimeoutCounter timeoutCounter;
        public bool _isUndoRedo = false;

        private bool _run;
        /// <summary>
        /// Holds seconds times 1000; ProcConnectTimeout overwrites this default of 60000 when the
        /// connection string carries a "Connect Timeout" value.
        /// </summary>
        private int commandTimeout = 60000;
        /// <summary>
        /// Holds the connection string from the settings and also serves as the lock object for
        /// SaveItem, HasTable and RenameTable.
        /// </summary>
        private string _listLock;
        public string dataSource;
        private string _dataSourceUserDefined;
        private string _initialCatalog;
        HashSet<string> _addedTables;
        /// <summary>
        /// Set only at the end of the constructor, so it stays null when the name is empty or not
        /// found in the settings.
        /// </summary>
        readonly string _databaseConnection;
        Thread workerThread;
        static DatabaseManager instance;
        #endregion HIre is Dunamic

        /// <summary>
        /// Returns the configuration name given to the constructor, or null if construction
        /// returned early.
        /// </summary>
        public string DatabaseConnection => _databaseConnection;
        /// <summary>
        /// Leaves the connection string, data source and catalog unset when conn is empty or not a
        /// configured name, so the methods below then return early.
        /// </summary>
        public DatabaseManager(string conn)
        {
            _addedTables = new HashSet<string>();

            if (this._addedTables != null)
                this._addedTables.Clear();

            if (string.IsNullOrEmpty(conn)) return;

            string connName = "";

            // The match uses string.Equals, so it is ordinal and case-sensitive; "Main" does not
            // find a key "main".
            foreach (string csKey in ProjectSettingsHandler.DataBaseConnections.Keys)
            {
                if (conn.Equals(csKey))
                {
                    connName = csKey;
                    break;
                }
            }

            if (string.IsNullOrEmpty(connName))
            {
                return;
            }

            List<string> conStr;
            if (ProjectSettingsHandler.DataBaseConnections.TryGetValue(connName, out conStr))
            {
                // The settings list is read by position: connection string, then data source, then
                // catalog; a missing position becomes an empty string.
                this._listLock = conStr.Count > 0 ? conStr[0] : "";
                dataSource = conStr.Count > 1 ? conStr[1] : "";
                _initialCatalog = conStr.Count > 2 ? conStr[2] : "";

                ProcConnectTimeout(_listLock);
            }

            _databaseConnection = conn;
        }

        /// <summary>
        /// A call with a single argument, such as OnErrorRecordDatabase(ex), binds here and not to
        /// the overload below, because C# prefers the candidate that needs no default arguments;
        /// the object must be an Exception.
        /// </summary>
        private static void OnErrorRecordDatabase(object c)
        {
            if (RuntimeConfiguration.Program.IsRuntime)
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Database, (Exception)c);
                return;
            }
            else
            {
                Logger.Log(LogLevel.MessageSeverity.Error, (Exception)c);
                return;
            }
        }

        /// <summary>
        /// Reached when a severity or source is passed; the object must be a string.
        /// </summary>
        private static void OnErrorRecordDatabase(object c, LogLevel.MessageSeverity level = LogLevel.MessageSeverity.Error, RuntimeSource source = RuntimeSource.Database)
        {
            if (RuntimeConfiguration.Program.IsRuntime)
            {
                RuntimeLogger.Log(level, source, (string)c);
                return;
            }
            else
            {
                Logger.Log(level, (string)c);
                return;
            }
        }

        /// <summary>
        /// Finds each "Connect Timeout=N" segment and stores N*1000; for "Server=a;Connect
        /// Timeout=30" commandTimeout becomes 30000, and a value that does not parse leaves it
        /// unchanged.
        /// </summary>
        private void ProcConnectTimeout(string str)
        {
            if (string.IsNullOrEmpty(str) || str.IndexOf("Connect Timeout") == -1)
                return;

            int ms;
            string[] keys = str.Split(';');
            for (int index = 0; index < keys.Length; index++)
            {
                if (keys[index].StartsWith("Connect Timeout"))
                {
                    if (int.TryParse(keys[index].Split('=').Last(), out ms))
                    {
                        commandTimeout = ms * 1000;
                    }
                }
            }
        }

        /// <summary>
        /// SaveItem
        /// </summary>
        /// <param name="tagName">tagName</param>
        /// <param name="item">item</param>
        /// <param name="prefix">prefix</param>
        /// <param name="databaseName"></param>
        /// <returns></returns>
        public bool SaveItem(string tagName, List<DataBaseItems> item, string prefix, string databaseName)
        {
            // Tries to open the connection once, with no wait, when it is closed.
            if (string.IsNullOrEmpty(_initialCatalog))
                return false;

            bool ret = false;

            lock (_listLock)
            {
                if (!IsOpen())
                {
                    OpenConnection(_listLock, _initialCatalog);
                    if (!IsOpen())
                    {
                        return false;
                    }
                }

                // With prefix "T_", tagName "Temp" and databaseName "Main" the table is "T_Temp_"
                // plus GetSuffix("Main"); an empty databaseName gives just "T_Temp".
                string newPrefix = prefix + tagName + (string.IsNullOrEmpty(databaseName) ? "" : "_" + GetSuffix(databaseName));

                InsertItem(newPrefix, item);
                // True means the connection was open and InsertItem returned without throwing.
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// SaveItem
        /// </summary>
        /// <param name="tagName">tagName</param>
        /// <param name="items">items</param>
        /// <param name="prefix">prefix</param>
        /// <param name="databaseName"></param>
        /// <param name="insertTogether">Insert all items together</param>
        /// <param name="tryConnect">Try to connect if not connected</param>
        /// <returns></returns>
        public bool SaveItem(string tagName, List<List<DataBaseItems>> items, string prefix, string databaseName, bool insertTogether = false, bool tryConnect = true)
        {
            if (string.IsNullOrEmpty(_listLock) || string.IsNullOrEmpty(_initialCatalog))
                return false;

            bool ret = false;

            lock (_listLock)
            {
                if (!IsOpen())
                {
                    // With tryConnect the method waits one second after a failed open before the
                    // final IsOpen check; without it a single open attempt decides at once.
                    if (tryConnect)
                    {
                        OpenConnection(_listLock, _initialCatalog);
                        if (!IsOpen())
                        {
                            Thread.Sleep(1000);
                        }
                    }
                    else
                        OpenConnection(_listLock, _initialCatalog);

                    if (!IsOpen())
                    {
                        return false;
                    }
                }

                string newPrefix = prefix + tagName + (string.IsNullOrEmpty(databaseName) ? "" : "_" + GetSuffix(databaseName));

                if (insertTogether)
                {
                    // Passed to InsertItems as its size argument, the same as the default chunk
                    // size of SplitList.
                    const int MAX_NSIZE = 149;
                    InsertItems(newPrefix, items, MAX_NSIZE);
                }
                else
                {
                    // Without insertTogether each inner list is written by its own InsertItem
                    // call.
                    foreach (List<DataBaseItems> item in items)
                    {
                        InsertItem(newPrefix, item);
                    }
                }
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// HasTable
        /// </summary>
        /// <param name="prefix">prefix</param>
        /// <param name="name">name</param>
        /// <returns></returns>
        public bool HasTable(string prefix, string name)
        {
            string tblName;
            bool bResult = false;

            // Returns early only when both the connection string and the catalog are empty.
            if (string.IsNullOrEmpty(_listLock) && string.IsNullOrEmpty(_initialCatalog))
                return false;

            var _initialCatalogLock = _listLock;

            lock (_initialCatalogLock)
            {
                // Every exception is swallowed here, so a failure while opening or checking reads
                // as "table missing".
                try
                {
                    // Called even when the connection is already open.
                    OpenConnection(_listLock, _initialCatalog);
                    if (!IsOpen())
                    {
                        Thread.Sleep(1000);
                    }
                    if (IsOpen())
                    {
                        // The suffix comes from the configuration name given to the constructor,
                        // not from a caller argument.
                        tblName = prefix + name + "_" + GetSuffix(_databaseConnection);

                        bResult = CheckTableExists(tblName);
                    }
                }
                catch
                {
                }
            }

            return bResult;
        }


        /// <summary>
        /// SplitList
        /// </summary>
        /// <param name="listToBeSplited">listToBeSplited</param>
        /// <param name="nSize"></param>
        /// <returns></returns>
        public static List<List<Tuple<string, AlarmFields>>> SplitList(List<Tuple<string, AlarmFields>> listToBeSplited, int nSize = 149)
        {
            // Cuts the list into consecutive chunks of nSize; 300 items with nSize 149 give chunks
            // of 149, 149 and 2, and an empty list gives no chunks. nSize must be positive for the
            // loop to advance.
            List<List<Tuple<string, AlarmFields>>> list = new List<List<Tuple<string, AlarmFields>>>();
            for (int i = 0; i < listToBeSplited.Count; i += nSize)
            {
                list.Add(listToBeSplited.GetRange(i, Math.Min(nSize, listToBeSplited.Count - i)));
            }

            return list;
        }

        /// <summary>
        /// RenameTable
        /// </summary>
        /// <param name="prefix">prefix</param>
        /// <param name="name">name</param>
        /// <param name="newSufix">newSufix</param>
        public void RenameTable(string prefix, string name, string newSufix)
        {
            // Returns early only when both the connection string and the catalog are empty.
            if (string.IsNullOrEmpty(_listLock) && string.IsNullOrEmpty(_initialCatalog))
                return;

            var lObj = _listLock;

            lock (lObj)
            {
                try
                {
                    OpenConnection(_listLock, _initialCatalog);
                    if (!IsOpen())
                    {
                        Thread.Sleep(1000);
                    }
                    if (IsOpen())
                    {
                        string tableName = prefix + name + "_" + GetSuffix(_databaseConnection);
                        // With table "T_Temp_X" and newSufix "old" the new name is "T_Temp_X_old".
                        string newTableName = tableName + "_" + newSufix;
                        bool isNpgsql = connection is NpgsqlConnection;

                        // On PostgreSQL both names are formatted straight into the SQL text, so
                        // any name that is not plain is logged and no command runs.
                        if (isNpgsql && (!IsPlainTableName(tableName) || !IsPlainTableName(newTableName)))
                        {
                            OnErrorRecordDatabase("Invalid table name: " + newTableName, LogLevel.MessageSeverity.Error, RuntimeSource.Database);
                        }
                        else
                        {
                            IDbCommand cmd = connection.CreateCommand();

                            string query;
                            if (isNpgsql)
                            {
                                query = string.Format("ALTER TABLE {0} RENAME TO {1}", tableName, newTableName);
                            }
                            else
                            {
                                // Every other connection type goes through SQL Server's sp_rename,
                                // with both names sent as parameters instead of SQL text.
                                query = "EXEC sp_rename @objname, @newname";
                                AddRenameParameter(cmd, "@objname", tableName);
                                AddRenameParameter(cmd, "@newname", newTableName);
                            }

                            cmd.CommandText = query;
                            cmd.ExecuteNonQuery();
                            cmd.Dispose();
                        }
                    }
                }
                catch (Exception ex)
                {
                    OnErrorRecordDatabase(ex);
                }

                // Runs after both success and a logged exception, still inside the lock.
                connection.Close();
                connection.Dispose();
            }
        }

        private static bool IsPlainTableName(string tableName)
        {
            // Accepts only word characters (letters, digits, underscore) and dots; "T_Temp_1"
            // passes, "T Temp" and "a;b" fail.
            return !string.IsNullOrEmpty(tableName) && Regex.IsMatch(tableName, @"^[\w.]+$");
        }

        private static void AddRenameParameter(IDbCommand cmd, string parameterName, object value)
        {
            // Creates the parameter through the command itself, so the same code serves any
            // ADO.NET provider.
            IDbDataParameter parameter = cmd.CreateParameter();
            parameter.ParameterName = parameterName;
            parameter.Value = value;
            cmd.Parameters.Add(parameter);
        }

        /// <summary>
        /// CreateTable
        /// </summary>
        /// <param name="item">item</param>
        /// <param name="prefix">prefix</param>
        /// <param name="databaseConnection">databaseConnection</param>
        public void CreateTable(List<DataBaseItems> item, string prefix, string databaseConnection)
        {
            // Takes no lock, unlike the methods above, and returns without work only when both the
            // connection string and the catalog are empty.
            if (string.IsNullOrEmpty(_listLock) && string.IsNullOrEmpty(_initialCatalog))
                return;

            OpenConnection(_listLock, _initialCatalog);
            if (!IsOpen())
            {
                Thread.Sleep(1000);
            }
            if (!IsOpen())
            {
                return;
            }

            // The name is prefix, "_" and GetSuffix(databaseConnection), with no tag name in
            // between as SaveItem builds it.
            string tableName = prefix + "_" + GetSuffix(databaseConnection);

            if (!CheckTableExists(tableName))
            {
                // An existing table is left as it is; only a missing one is created from the item
                // columns.
                CreateTable(tableName, item);
            }

            connection.Close();
            connection.Dispose();
        }
    }
}
