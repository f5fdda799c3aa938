/*
 * Writes rows of DataBaseItems into database tables and handles table upkeep: checking that a
 * table exists, renaming, creating and truncating it. Table names are built as prefix plus name
 * plus an underscore and a value from GetSuffix. Each public operation locks on the resolved
 * connection string, connects through Connect, and checks IsItConnected before touching _cnn. The
 * maintenance methods close the connection when done, while the save paths leave it open for the
 * next call. Table names that are put directly into SQL text are first checked by IsSafeTableName.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Odbc;
using Newtonsoft.Json;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Drawing.Printing;
using System.Globalization;
using System.Linq;
using System.Threading;
using Npgsql;
using MySqlConnector;
using ConfigSuite.ProjectSettings;
using GrpcProto;
using Kernel.Alarm;
using Kernel.Helpers;
using NpgsqlTypes;
using LogLevel = ConfigSuite.ProjectSettings.LogLevel;
namespace Kernel.DataBaseHelper;


public partial class DatabaseManager
{
    #region Private Methods

    /// <summary>
    /// Reads a connect timeout in seconds from an ODBC-style key=value list and stores it in
    /// _commandTimeout as milliseconds. For example, "Server=x;Connect Timeout=30" sets 30000. If
    /// several timeout keys appear, the last valid one wins, and zero, negative or non-numeric
    /// values are skipped.
    /// </summary>
    private void ParseConnectionInformation(string connectionString)
    {
        // Every accepted key contains "Timeout", so a string without that word cannot match
        // anything. In that case _commandTimeout keeps its current value.
        if (string.IsNullOrEmpty(connectionString) ||
            connectionString.IndexOf("Timeout", StringComparison.InvariantCultureIgnoreCase) == -1)
        {
            return;
        }

        var splitedConnectionString = connectionString.Split(';');

        for (var j = 0; j < splitedConnectionString.Length; j++)
        {
            // The split is limited to two parts, so a value that itself contains '=' stays whole.
            var itemSplit = (splitedConnectionString[j]?.Trim() ?? string.Empty).Split(new[] { '=' }, 2);

            if (itemSplit.Length != 2)
            {
                continue;
            }

            var key = itemSplit[0].Trim();

            if (!key.Equals("Connect Timeout", StringComparison.InvariantCultureIgnoreCase) &&
                !key.Equals("Connection Timeout", StringComparison.InvariantCultureIgnoreCase) &&
                !key.Equals("Timeout", StringComparison.InvariantCultureIgnoreCase))
            {
                continue;
            }

            if (int.TryParse(itemSplit[1].Trim(), NumberStyles.Integer,
                    CultureInfo.InvariantCulture, out var timeout) && timeout > 0)
            {
                _commandTimeout = timeout * 1000;
            }
        }
    }

    /// <summary>
    /// Rejects empty names and any name containing separators, quotes, whitespace or SQL comment
    /// markers. "Log_A" passes, while "Log A" and "Log;A" fail.
    /// </summary>
    private static bool IsSafeTableName(string tableName)
    {
        return !string.IsNullOrEmpty(tableName) &&
               tableName.IndexOfAny(new[] { ';', '\'', '"', '`', ' ', '\t', '\r', '\n' }) < 0 &&
               !tableName.Contains("--") && !tableName.Contains("/*");
    }

    #endregion

    #region Public Methods

    /// <summary>
    ///     Save item in database
    /// </summary>
    /// <param name="tagName"></param>
    /// <param name="item"></param>
    /// <param name="prefix"></param>
    /// <param name="databaseName"></param>
    /// <returns></returns>
    public bool SaveItem(string tagName, List<DataBaseItems> item, string prefix, string databaseName)
    {
        // The lock below uses _connStrRelPathsResolved as its object, so a null value must be
        // turned away before locking.
        if (string.IsNullOrEmpty(_dbProvider) || _connStrRelPathsResolved == null)
        {
            return false;
        }

        lock (_connStrRelPathsResolved)
        {
            // Connects only when needed and tries once, with no wait before giving up.
            if (!IsItConnected())
            {
                Connect(_connStrRelPathsResolved, _dbProvider);

                if (!IsItConnected())
                {
                    return false;
                }
            }

            // With prefix "T_", tag "Temp" and a databaseName whose GetSuffix gives "S1", the
            // table is "T_Temp_S1". With an empty databaseName it is just "T_Temp".
            var splittedTagName =
                prefix + tagName + (string.IsNullOrEmpty(databaseName) ? "" : "_" + GetSuffix(databaseName));
            var registeredRows = InsertItem(splittedTagName, item);

            // Only -1 from InsertItem counts as failure, so zero rows written still returns true.
            return registeredRows != -1;
        }
    }

    public bool SaveItem(string tagName, List<List<DataBaseItems>> items, string prefix, string databaseName,
        bool insertTogether = false, bool tryConnect = true)
    {
        if (string.IsNullOrEmpty(_connStrRelPathsResolved) || string.IsNullOrEmpty(_dbProvider))
        {
            return false;
        }

        lock (_connStrRelPathsResolved)
        {
            if (!IsItConnected())
            {
                // With tryConnect, a failed Connect is followed by a one-second wait before the
                // final check. No second Connect is made. Without tryConnect, Connect is called
                // once and checked straight away.
                if (tryConnect)
                {
                    Connect(_connStrRelPathsResolved, _dbProvider);

                    if (!IsItConnected())
                    {
                        Thread.Sleep(1000);
                    }
                }
                else
                {
                    Connect(_connStrRelPathsResolved, _dbProvider);
                }

                if (!IsItConnected())
                {
                    return false;
                }
            }

            var splittedTagName =
                prefix + tagName + (string.IsNullOrEmpty(databaseName) ? "" : "_" + GetSuffix(databaseName));

            // Passes lockConnection false because this method already holds the lock on
            // _connStrRelPathsResolved.
            var registeredRows =
                SaveRowsToTable(splittedTagName, items, insertTogether, tryConnect, false);

            return registeredRows;
        }
    }

    /// <summary>
    /// Writes every inner list as one row, either row by row or in batches. Returns false on an
    /// empty or null list, missing settings, no connection, or the first failed insert.
    /// </summary>
    public bool SaveRowsToTable(string tableName, List<List<DataBaseItems>> items, bool insertTogether = false,
        bool tryConnect = true, bool lockConnection = true)
    {
        if (string.IsNullOrEmpty(tableName) || items is null || items.Count == 0 ||
            string.IsNullOrEmpty(_connStrRelPathsResolved) || string.IsNullOrEmpty(_dbProvider))
        {
            return false;
        }

        // Callers that do not already hold the lock get it here, and the method then runs itself
        // again with lockConnection false so the lock is not taken twice.
        if (lockConnection)
        {
            lock (_connStrRelPathsResolved)
            {
                return SaveRowsToTable(tableName, items, insertTogether, tryConnect, false);
            }
        }

        if (!IsItConnected())
        {
            if (tryConnect)
            {
                Connect(_connStrRelPathsResolved, _dbProvider);

                if (!IsItConnected())
                {
                    Thread.Sleep(1000);
                }
            }
            else
            {
                Connect(_connStrRelPathsResolved, _dbProvider);
            }

            if (!IsItConnected())
            {
                return false;
            }
        }

        if (insertTogether)
        {
            // All rows are handed to InsertItems in one call, and its -1 result marks failure.
            var registeredRows = InsertItems(tableName, items, 149);
            return registeredRows != -1;
        }

        // Stops at the first row whose insert returns -1, and the rows after it are not attempted.
        foreach (var list in items)
        {
            var registeredRows = InsertItem(tableName, list);
            if (registeredRows == -1)
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    ///     Check if there is a tabe in database
    /// </summary>
    /// <param name="prefix"></param>
    /// <param name="name"></param>
    /// <returns></returns>
    public bool HasTable(string prefix, string name)
    {
        // Stays false when the settings check fails, when no connection is made, or when any
        // exception is thrown.
        var hasTable = false;

        if (_connStrRelPathsResolved != null && (!string.IsNullOrEmpty(_connStrRelPathsResolved) || !string.IsNullOrEmpty(_dbProvider)))
            lock (_connStrRelPathsResolved)
            {
                try
                {
                    // Connect is called on every check, even if a connection is already open.
                    Connect(_connStrRelPathsResolved, _dbProvider);

                    if (!IsItConnected())
                    {
                        Thread.Sleep(1000);
                    }

                    if (IsItConnected())
                    {
                        // The suffix comes from _connection, not from a caller argument.
                        var localPrefix = prefix + name + "_" + GetSuffix(_connection);
                        hasTable = CheckTableExists(localPrefix);
                    }
                }
                catch
                {
                    // ignored
                }
            }

        return hasTable;
    }

    /// <summary>
    ///     Method to split a list into smaller sublists of a specified size.
    /// </summary>
    /// <param name="listToBeSplited">The original list to be split into smaller sublists.</param>
    /// <param name="nSize">The desired size of each sublist (default: 149).</param>
    /// <returns>
    ///     A list of sublists containing the split elements from the original list.
    /// </returns>
    public static List<List<Tuple<string, AlarmFields>>>
        SplitList(List<Tuple<string, AlarmFields>> listToBeSplited, int nSize = 149)
    {
        // Slices the list into chunks of nSize in order. With 300 items and nSize 149 the chunks
        // hold 149, 149 and 2 items, and an empty input gives an empty result.
        var list = new List<List<Tuple<string, AlarmFields>>>();

        for (var i = 0; i < listToBeSplited.Count; i += nSize)
        {
            list.Add(listToBeSplited.GetRange(i, Math.Min(nSize, listToBeSplited.Count - i)));
        }

        return list;
    }

    /// <summary>
    ///     Rename tables in SQL server, PostgreSQL and SqlLite
    /// </summary>
    /// <param name="prefix"></param>
    /// <param name="name"></param>
    /// <param name="newSufix"></param>
    public void RenameTable(string prefix, string name, string newSufix)
    {
        if (_connStrRelPathsResolved == null || (string.IsNullOrEmpty(_connStrRelPathsResolved) && string.IsNullOrEmpty(_dbProvider)))
        {
            return;
        }

        lock (_connStrRelPathsResolved)
        {
            try
            {
                Connect(_connStrRelPathsResolved, _dbProvider);

                if (!IsItConnected())
                {
                    Thread.Sleep(1000);
                }

                if (IsItConnected())
                {
                    // The new name adds "_" and newSufix to the current name. With current name
                    // "P_N_S" and newSufix "old", it becomes "P_N_S_old".
                    var tableName = prefix + name + "_" + GetSuffix(_connection);
                    var newTableName = tableName + "_" + newSufix;

                    if (IsSafeTableName(tableName) && IsSafeTableName(newTableName))
                    {
                        using var command = _cnn.CreateCommand();
                        string cmdText;

                        // PostgreSQL and SQLite use ALTER TABLE RENAME. Any other provider uses
                        // the SQL Server sp_rename procedure with quoted names.
                        if (_cnn is NpgsqlConnection)
                        {
                            cmdText = $"ALTER TABLE {tableName} RENAME TO {newTableName}";
                        }
                        else if (IsSqlLite())
                        {
                            cmdText = $"ALTER TABLE {tableName} RENAME TO {newTableName}";
                        }
                        else
                        {
                            cmdText = $"EXEC sp_rename '{tableName}', '{newTableName}'";
                        }

                        command.CommandText = cmdText;
                        command.ExecuteNonQuery();
                        command.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so the connection is still closed below.
                LogException(ex, null, null);
            }

            // After a rename the connection is always closed and set to null, so the next
            // operation has to connect again. SQLite connections are closed but not disposed.
            if (_cnn != null)
            {
                _cnn.Close();

                if (!IsSqlLite())
                {
                    _cnn.Dispose();
                }

                _cnn = null;
            }
        }
    }

    /// <summary>
    ///     Create table in database
    /// </summary>
    /// <param name="item"></param>
    /// <param name="prefix"></param>
    /// <param name="databaseConnection"></param>
    public void CreateTable(List<DataBaseItems> item, string prefix, string databaseConnection)
    {
        if (_connStrRelPathsResolved == null || (string.IsNullOrEmpty(_connStrRelPathsResolved) && string.IsNullOrEmpty(_dbProvider)))
        {
            return;
        }

        lock (_connStrRelPathsResolved)
        {
            Connect(_connStrRelPathsResolved, _dbProvider);

            if (!IsItConnected())
            {
                Thread.Sleep(1000);
            }

            if (!IsItConnected())
            {
                return;
            }

            // The name here is only prefix, "_" and the suffix taken from databaseConnection, with
            // no tag name between them.
            var splittedTagName = prefix + "_" + GetSuffix(databaseConnection);

            // Creates the table only when it is missing, so calling this again for an existing
            // table changes nothing.
            if (!CheckTableExists(splittedTagName))
            {
                CreateTable(splittedTagName, item);
            }
            _cnn.Close();
            _cnn.Dispose();
        }
    }

    /// <summary>
    ///     Method to truncate a table in database
    /// </summary>
    /// <param name="tableName"></param>
    public void TruncateTable(string tableName)
    {
        if (_connStrRelPathsResolved == null || (string.IsNullOrEmpty(_connStrRelPathsResolved) && string.IsNullOrEmpty(_dbProvider)))
        {
            return;
        }

        lock (_connStrRelPathsResolved)
        {
            try
            {
                Connect(_connStrRelPathsResolved, _dbProvider);

                if (!IsItConnected())
                {
                    Thread.Sleep(1000);
                }

                // The table name goes straight into the TRUNCATE text, so an unsafe name makes the
                // method skip the command without raising an error.
                if (IsItConnected() && IsSafeTableName(tableName))
                {
                    using var command = _cnn.CreateCommand();
                    var cmdText = $"TRUNCATE TABLE {tableName}";
                    command.CommandText = cmdText;
                    command.ExecuteNonQuery();
                    command.Dispose();
                }
            }
            catch (Exception ex)
            {
                // Failures are logged through Logger instead of LogException, and the connection
                // is closed and disposed either way.
                Logger.Log(LogLevel.MessageSeverity.Error, ex);
            }

            _cnn?.Close();
            _cnn?.Dispose();
        }
    }

    #endregion

    #region Properties
    /// <summary>
    /// Exposes _lastFailureKind to callers. The setter is private, so only this class can change
    /// the value.
    /// </summary>
    public DatabaseConnectionFailureKind LastConnectionFailureKind
    {
        get => _lastFailureKind;
        private set => _lastFailureKind = value;
    }

    #endregion
}
