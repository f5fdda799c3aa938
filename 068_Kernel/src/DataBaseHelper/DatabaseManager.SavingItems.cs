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

    private void ParseConnectionInformation(string connectionString)
    {
        // Every accepted key contains "Timeout", so a string without that word cannot match
        // anything. In that case BwNSeMK0bU keeps its current value.
        if (string.IsNullOrEmpty(connectionString) ||
            connectionString.IndexOf("Timeout", StringComparison.InvariantCultureIgnoreCase) == -1)
        {
            return;
        }

        var splitedConnectionString = connectionString.Split(';');

        for (var j = 0; j < splitedConnectionString.Length; j++)
        {
            // Splits on the first '=' only, so a value that contains '=' stays whole.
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

            // Zero, negative or non-numeric values are ignored and leave the earlier value in
            // place.
            if (int.TryParse(itemSplit[1].Trim(), NumberStyles.Integer,
                    CultureInfo.InvariantCulture, out var timeout) && timeout > 0)
            {
                // The value is read in seconds and stored multiplied by 1000, so "Connect
                // Timeout=30" gives 30000. If several timeout keys appear, the last valid one
                // wins.
                BwNSeMK0bU = timeout * 1000;
            }
        }
    }

    /// <summary>
    /// Table names are pasted straight into SQL text by RenameTable and TruncateTable. This check
    /// rejects separators, quotes, whitespace and comment openers, and callers silently skip any
    /// name that fails it.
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
        if (string.IsNullOrEmpty(LffS7Kjein) || uElSOl65OZ == null)
        {
            return false;
        }

        lock (uElSOl65OZ)
        {
            if (!IsItConnected())
            {
                Connect(uElSOl65OZ, LffS7Kjein);

                if (!IsItConnected())
                {
                    return false;
                }
            }

            // The table name is prefix plus tag, with "_" and the suffix added only when
            // databaseName is given. For example, prefix "P", tag "Pump1" and an empty
            // databaseName give "PPump1".
            var splittedTagName =
                prefix + tagName + (string.IsNullOrEmpty(databaseName) ? "" : "_" + GetSuffix(databaseName));
            var registeredRows = InsertItem(splittedTagName, item);

            // InsertItem reports failure as -1. Any other count, including 0, counts as success.
            return registeredRows != -1;
        }
    }

    public bool SaveItem(string tagName, List<List<DataBaseItems>> items, string prefix, string databaseName,
        bool insertTogether = false, bool tryConnect = true)
    {
        if (string.IsNullOrEmpty(uElSOl65OZ) || string.IsNullOrEmpty(LffS7Kjein))
        {
            return false;
        }

        lock (uElSOl65OZ)
        {
            if (!IsItConnected())
            {
                if (tryConnect)
                {
                    Connect(uElSOl65OZ, LffS7Kjein);

                    if (!IsItConnected())
                    {
                        // With tryConnect, waits one second before the final connection check.
                        // Otherwise that check follows at once.
                        Thread.Sleep(1000);
                    }
                }
                else
                {
                    Connect(uElSOl65OZ, LffS7Kjein);
                }

                if (!IsItConnected())
                {
                    return false;
                }
            }

            var splittedTagName =
                prefix + tagName + (string.IsNullOrEmpty(databaseName) ? "" : "_" + GetSuffix(databaseName));

            // Passes lockConnection false because this method already holds the lock on
            // uElSOl65OZ.
            var registeredRows =
                SaveRowsToTable(splittedTagName, items, insertTogether, tryConnect, false);

            return registeredRows;
        }
    }

    public bool SaveRowsToTable(string tableName, List<List<DataBaseItems>> items, bool insertTogether = false,
        bool tryConnect = true, bool lockConnection = true)
    {
        if (string.IsNullOrEmpty(tableName) || items is null || items.Count == 0 ||
            string.IsNullOrEmpty(uElSOl65OZ) || string.IsNullOrEmpty(LffS7Kjein))
        {
            return false;
        }

        // The public call takes the lock once, then re-enters with lockConnection false so the
        // body runs only while the lock is held.
        if (lockConnection)
        {
            lock (uElSOl65OZ)
            {
                return SaveRowsToTable(tableName, items, insertTogether, tryConnect, false);
            }
        }

        if (!IsItConnected())
        {
            if (tryConnect)
            {
                Connect(uElSOl65OZ, LffS7Kjein);

                if (!IsItConnected())
                {
                    Thread.Sleep(1000);
                }
            }
            else
            {
                Connect(uElSOl65OZ, LffS7Kjein);
            }

            if (!IsItConnected())
            {
                return false;
            }
        }

        if (insertTogether)
        {
            // Uses the same 149 as the SplitList default.
            var registeredRows = InsertItems(tableName, items, 149);
            return registeredRows != -1;
        }

        // Each row list is inserted separately. Returns false at the first failure without
        // inserting the remaining lists.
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
        var hasTable = false;

        if (uElSOl65OZ != null && (!string.IsNullOrEmpty(uElSOl65OZ) || !string.IsNullOrEmpty(LffS7Kjein)))
            lock (uElSOl65OZ)
            {
                // Any exception leaves hasTable false.
                try
                {
                    Connect(uElSOl65OZ, LffS7Kjein);

                    if (!IsItConnected())
                    {
                        Thread.Sleep(1000);
                    }

                    if (IsItConnected())
                    {
                        // The suffix comes from Dx7S1K6hr1, not from a caller argument.
                        var localPrefix = prefix + name + "_" + GetSuffix(Dx7S1K6hr1);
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
        // An empty input gives an empty result. The last chunk may be shorter: 300 items with
        // nSize 149 give 149, 149 and 2. nSize must be above zero, since 0 never advances i.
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
        if (uElSOl65OZ == null || (string.IsNullOrEmpty(uElSOl65OZ) && string.IsNullOrEmpty(LffS7Kjein)))
        {
            return;
        }

        lock (uElSOl65OZ)
        {
            try
            {
                Connect(uElSOl65OZ, LffS7Kjein);

                if (!IsItConnected())
                {
                    Thread.Sleep(1000);
                }

                if (IsItConnected())
                {
                    var tableName = prefix + name + "_" + GetSuffix(Dx7S1K6hr1);
                    // The new name keeps the old one and appends "_" + newSufix, so "PPump1_A"
                    // with "old" becomes "PPump1_A_old".
                    var newTableName = tableName + "_" + newSufix;

                    if (IsSafeTableName(tableName) && IsSafeTableName(newTableName))
                    {
                        using var command = jYqSqtw2XU.CreateCommand();
                        string cmdText;

                        // PostgreSQL and SQLite share the same ALTER TABLE syntax. All other
                        // connections go through sp_rename.
                        if (jYqSqtw2XU is NpgsqlConnection)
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
                LogException(ex, null, null);
            }

            // The connection is closed and set to null after every rename, so the next call
            // reconnects. A SQLite connection is closed but not disposed.
            if (jYqSqtw2XU != null)
            {
                jYqSqtw2XU.Close();

                if (!IsSqlLite())
                {
                    jYqSqtw2XU.Dispose();
                }

                jYqSqtw2XU = null;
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
        if (uElSOl65OZ == null || (string.IsNullOrEmpty(uElSOl65OZ) && string.IsNullOrEmpty(LffS7Kjein)))
        {
            return;
        }

        lock (uElSOl65OZ)
        {
            Connect(uElSOl65OZ, LffS7Kjein);

            if (!IsItConnected())
            {
                Thread.Sleep(1000);
            }

            if (!IsItConnected())
            {
                return;
            }

            var splittedTagName = prefix + "_" + GetSuffix(databaseConnection);

            // Creates the table only when it is absent, so repeated calls leave an existing table
            // untouched.
            if (!CheckTableExists(splittedTagName))
            {
                CreateTable(splittedTagName, item);
            }
            jYqSqtw2XU.Close();
            jYqSqtw2XU.Dispose();
        }
    }

    /// <summary>
    ///     Method to truncate a table in database
    /// </summary>
    /// <param name="tableName"></param>
    public void TruncateTable(string tableName)
    {
        if (uElSOl65OZ == null || (string.IsNullOrEmpty(uElSOl65OZ) && string.IsNullOrEmpty(LffS7Kjein)))
        {
            return;
        }

        lock (uElSOl65OZ)
        {
            try
            {
                Connect(uElSOl65OZ, LffS7Kjein);

                if (!IsItConnected())
                {
                    Thread.Sleep(1000);
                }

                if (IsItConnected() && IsSafeTableName(tableName))
                {
                    using var command = jYqSqtw2XU.CreateCommand();
                    var cmdText = $"TRUNCATE TABLE {tableName}";
                    command.CommandText = cmdText;
                    command.ExecuteNonQuery();
                    command.Dispose();
                }
            }
            catch (Exception ex)
            {
                Logger.Log(LogLevel.MessageSeverity.Error, ex);
            }

            jYqSqtw2XU?.Close();
            jYqSqtw2XU?.Dispose();
        }
    }

    #endregion

    #region Properties
    public DatabaseConnectionFailureKind LastConnectionFailureKind
    {
        get => aK8StPdvRX;
        private set => aK8StPdvRX = value;
    }

    #endregion
}
