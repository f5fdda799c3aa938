/*
 * Keeps one ADO.NET connection to a history database and reads and writes tag-history tables whose
 * columns are id, tagValue, quality and ts, with ts stored as DateTime ticks. The constructor
 * finds the matching entry in ProjectSettingsHandler.DataBaseConnections and stores its name,
 * server and provider strings. DropTable, GetLastId, GetHistItems, GetHistoryEngItem and
 * GetFirstHistoricDate open the connection themselves. CreateTable, Read, ReadFirstHistoricDate
 * and RemoveItemByTimestamp use whatever connection is already open, and InsertItem opens one
 * through GetLastId. The provider string chooses the SQL form, the parameter prefix, the DbType of
 * ts and whether Close disposes the connection. Failures are logged and come back as -1, an empty
 * result or a default DateTime.
 */
using System;
using System.Collections.Generic;
using System.Data;

using ConfigSuite.ProjectSettings;
using Kernel.DataBaseHelper;
using Kernel.Helpers;
using LogLevel = ConfigSuite.ProjectSettings.LogLevel;

namespace Kernel.History;

public class DatabaseManager
{
    /// <summary>
    /// The single shared connection; Close sets it to null and IsConnected does the same when it
    /// finds it disposed, so the next OpenConnection builds a new one through DataProvider.
    /// </summary>
    IDbConnection conn;

    TimeoutCounter timeOut;

    public bool _isUndoRedo = false;
    private bool isDisconected = false;
    private int DESCONEXION_TIMEOUT = 10; // 10 seg.
    /// <summary>
    /// These three fields are filled only when the constructor finds a settings key equal to its
    /// argument; otherwise they stay null and the methods that check them return early.
    /// </summary>
    private string connProvider = null;
    private string dataBaseName = null;
    private string dataBaseServer = null;
    private bool isEncripted = false;

    static internal DatabaseManager instance;

    /// <summary>
    /// Walks every configured connection key and stops at the first key equal to conn; each
    /// settings list is read as [0] name, [1] server, [2] provider, [3] encryption flag.
    /// </summary>
    public DatabaseManager(string conn)
    {
        DESCONEXION_TIMEOUT = 10;
        foreach (var item in ProjectSettingsHandler.DataBaseConnections.Keys)
        {
            ProjectSettingsHandler.DataBaseConnections.TryGetValue(item, out List<string> listValues);
            if (listValues == null)
                listValues = new List<string>();

            // isEncripted is reassigned on every pass, so after the loop it holds the matching
            // entry's flag, or the last visited entry's flag when no key matches; text that
            // bool.TryParse cannot read gives false.
            if (listValues.Count > 3)
            {
                bool.TryParse(listValues[3], out isEncripted);
            }
            else
            {
                isEncripted = false;
            }

            if (conn == item)
            {
                if (ProjectSettingsHandler.DataBaseConnections.TryGetValue(item, out List<string> list))
                {
                    // Missing positions become empty strings, so a one-item list still sets
                    // dataBaseName while server and provider are left empty.
                    dataBaseName = list.Count > 0 ? list[0] : "";
                    dataBaseServer = list.Count > 1 ? list[1] : "";
                    connProvider = list.Count > 2 ? list[2] : "";
                }
                break;
            }
        }
    }

    /// <summary>
    /// An open connection is reused as it is; a null or empty connection string fails before the
    /// retry counter is touched.
    /// </summary>
    public bool OpenConnection(string _connString, string providerName)
    {
        if (IsConnected())
        {
            return true;
        }
        if (string.IsNullOrEmpty(_connString))
        {
            return false;
        }
        if (IsConnected() && !isDisconected)
        {
            return true;
        }

        // The counter starts on the first attempt that finds no open connection and is cleared
        // when a connection opens. Once it reports timed out, such attempts return false without
        // trying the provider again.
        if (timeOut == null)
            timeOut = new TimeoutCounter(DESCONEXION_TIMEOUT, false);
        else if (timeOut.IsTimedOut)
            return false;

        try
        {
            // DataProvider builds the provider-specific connection from providerName, and a null
            // result counts as a failed attempt.
            conn = DataProvider.GetDbConnection(providerName, _connString);
            if (conn == null)
            {
                return false;
            }
            conn.Open();
            isDisconected = false;
            // A successful open clears the counter, so a later failure starts a fresh timeout
            // window.
            timeOut = null;
            return true;
        }
        catch (Exception)
        {
            // Any exception from creating or opening is swallowed, and the counter left running
            // decides when later attempts stop.
            return false;
        }
    }


    /// <summary>
    /// Reports true only for a non-null connection whose State is Open; broken, closed or
    /// connecting states all count as not connected.
    /// </summary>
    private bool IsConnected()
    {
        if (conn == null)
        {
            return false;
        }
        try
        {
            if (conn.State == ConnectionState.Open)
            {
                return true;
            }
        }
        catch (ObjectDisposedException)
        {
            // A disposed connection is dropped here so OpenConnection does not keep reusing a dead
            // object.
            conn = null;
            return false;
        }
        return false;
    }

    //Return Name of tables
    public string[] GetTables(string provider)
    {
        string[] restrictions = null;

        // The is-not pattern is also true when conn is null, so with no connection this returns an
        // empty array without querying.
        if (this.conn is not System.Data.Common.DbConnection)
        {
            return Array.Empty<string>();
        }

        try
        {
            switch (provider)
            {
                case "OracleClient":
                case "System.Data.OracleClient":
                    restrictions = new string[2];
                    break;
                case "Odbc":
                case "System.Data.Odbc":
                case "PostgresSQL":
                    restrictions = new string[3];
                    break;
                case "SqlClient":
                case "System.Data.SqlClient":
                    // In the "Tables" schema collection the fourth restriction filters the table
                    // type, keeping base tables and leaving out views and system tables for this
                    // provider.
                    restrictions = [null, null, null, "BASE TABLE"];
                    break;
                case "MySQL":
                    // MySQL also restricts the second position to the current database, so only
                    // tables of the connected schema are listed.
                    restrictions = [null, this.conn.Database, null, "BASE TABLE"];
                    break;
                case "SQLite":
                case "System.Data.SQLite":
                    restrictions = [null, null, null, "table"];
                    break;
                default:
                    restrictions = [null, null, null, "TABLE"];
                    break;
            }

            // Oracle and ODBC arrays hold only nulls, so for them GetSchema applies no filtering
            // at all.
            DataTable tables = ((System.Data.Common.DbConnection)this.conn).GetSchema("Tables", restrictions);

            string[] tableNames = new string[tables.Rows.Count];

            for (int i = 0; i < tables.Rows.Count; i++)
            {
                tableNames[i] = (string)tables.Rows[i]["TABLE_NAME"];
            }

            return tableNames;
        }
        catch (Exception ex)
        {
            // Any failure, including a TABLE_NAME value that is not a string, turns the whole
            // result into an empty array.
            Logger.Log(LogLevel.MessageSeverity.Error, ex);
            return [];
        }
    }

    public void DropTable(string tableName)
    {
        // Returns only when both name and provider are missing; if just one is set, OpenConnection
        // decides.
        if (string.IsNullOrEmpty(dataBaseName) && string.IsNullOrEmpty(connProvider))
        {
            return;
        }
        if (!OpenConnection(this.dataBaseName, this.connProvider))
        {
            return;
        }
        try
        {

            IDbCommand cmd = conn.CreateCommand();

            string query = string.Format("DROP TABLE {0}", tableName);

            cmd.CommandText = query;

            cmd.ExecuteNonQuery();
            cmd.Dispose();
        }
        catch (Exception ex)
        {
            Logger.Log(LogLevel.MessageSeverity.Error, ex);
        }
        // The connection is closed after the drop whether or not it succeeded, for every provider.
        Close();
    }

    /// <summary>
    /// Requires an open connection; with conn null the NullReferenceException is caught and logged,
    /// and -1 is returned.
    /// </summary>
    public int CreateTable(string tableName)
    {
        int rowsAffected = -1;

        try
        {
            IDbCommand cmd = conn.CreateCommand();
            string query;
            // SQLite gets an AUTOINCREMENT key and INTEGER ts; other providers get CHAR(255)
            // values and DECIMAL ts, which is why ts parameters elsewhere use Int64 for SQLite and
            // Decimal for the rest.
            if (IsSQLite())
            {
                query = string.Format("CREATE TABLE {0} (id INTEGER PRIMARY KEY AUTOINCREMENT, tagValue TEXT, quality INTEGER, ts INTEGER)", tableName);
            }
            else
            {
                query = string.Format("CREATE TABLE {0} (id INTEGER PRIMARY KEY, tagValue CHAR(255), quality INTEGER, ts DECIMAL)", tableName);
            }

            cmd.CommandText = query;

            rowsAffected = cmd.ExecuteNonQuery();

            cmd.Dispose();
        }
        catch (Exception ex)
        {
            Logger.Log(LogLevel.MessageSeverity.Error, ex);
        }
        return rowsAffected;

    }

    /// <summary>
    /// Returns the largest id in the table, or -1 when there is no settings entry, the connection
    /// cannot open, the table is empty or the query fails.
    /// </summary>
    public int GetLastId(string tableName)
    {
        int count = -1;
        if (string.IsNullOrEmpty(dataBaseName) && string.IsNullOrEmpty(connProvider))
        {
            return -1;
        }
        if (!OpenConnection(dataBaseName, connProvider))
        {
            return -1;
        }

        IDbCommand cmd = null;
        IDataReader reader = null;

        try
        {
            cmd = conn.CreateCommand();

            string query = string.Format("SELECT max(id) FROM {0}", tableName);


            cmd.CommandText = query;
            reader = cmd.ExecuteReader();

            object value = null;

            if (reader.Read())
            {
                value = reader.GetValue(0);
            }

            reader.Close();
            reader.Dispose();
            cmd.Dispose();

            // On an empty table max(id) yields DBNull, so count stays -1; when max(id) is 41,
            // ToString gives "41" and 41 is returned.
            if (value != null && !(value is System.DBNull))
            {
                int.TryParse(value.ToString(), out count);
            }

            return count;
        }
        catch (Exception ex)
        {
            Logger.Log(LogLevel.MessageSeverity.Error, ex);
        }
        finally
        {
            if (reader != null)
            {
                reader.Close();
                reader.Dispose();
                reader = null;
            }
            if (cmd != null)
            {
                cmd.Dispose();
                cmd = null;
            }
        }
        return -1;
    }

    /// <summary>
    /// Reads the whole row range with ts converted to DateTime; the casts expect quality as int and
    /// ts as DateTime, which Read always produces.
    /// </summary>
    public List<HistoryItem> GetHistItems(string tableName, DateTime start, DateTime end)
    {
        List<HistoryItem> results = [];
        if (this.OpenConnection(this.dataBaseName, this.connProvider))
        {
            foreach (var row in Read(tableName, start, end, true))
            {
                HistoryItem item = new HistoryItem
                {
                    Value = row[1].ToString(),
                    Quality = (int)row[2],
                    Timestamp = (DateTime)row[3]
                };
                results.Add(item);
            }

            // SQLite connections are kept open after reading, while other providers are closed and
            // rebuilt on the next call.
            if (!this.IsSQLite())
            {
                this.Close();
            }
        }

        return results;
    }

    /// <summary>
    /// Same as GetHistItems except ts stays raw ticks as a long, because Read is called with
    /// tsAsDate false.
    /// </summary>
    public List<HistoryEngItem> GetHistoryEngItem(string tableName, DateTime start, DateTime end)
    {
        List<HistoryEngItem> results = new List<HistoryEngItem>();
        if (this.OpenConnection(this.dataBaseName, this.connProvider))
        {
            foreach (var row in Read(tableName, start, end, false))
            {
                HistoryEngItem item = new HistoryEngItem
                {
                    Value = row[1].ToString(),
                    Quality = (int)row[2],
                    Timestamp = (long)row[3]
                };
                results.Add(item);
            }

            if (!this.IsSQLite())
            {
                this.Close();
            }
        }

        return results;
    }

    /// <summary>
    /// Needs an open connection. A null start or end leaves that bound off, and with both null
    /// every row is returned; any failure yields the rows read so far, or an empty list.
    /// </summary>
    public List<object[]> Read(string tableName, DateTime? start, DateTime? end, bool tsAsDate)
    {
        List<object[]> values = new List<object[]>();
        IDbCommand cmd = null;
        IDataReader reader = null;
        try
        {

            cmd = conn.CreateCommand();

            string query = string.Format("SELECT * FROM {0}", tableName);
            // The WHERE keyword is added only when at least one bound exists, and " and " only
            // when both do, so the text stays valid in all four cases.
            bool addWhere = start != null || end != null;
            if (addWhere)
            {
                query += " WHERE ";
                if (start.HasValue)
                {
                    string nombrec = GetParameterName("startDate");
                    query += "ts >= " + nombrec;
                    IDbDataParameter parameter = cmd.CreateParameter();

                    parameter.DbType = IsSQLite() ? DbType.Int64 : DbType.Decimal;

                    parameter.ParameterName = nombrec;
                    // Bounds are compared as ticks; a start ten million ticks past
                    // DateTime.MinValue matches rows whose ts is at least 10000000, one second
                    // later.
                    parameter.Value = start.Value.Ticks;
                    cmd.Parameters.Add(parameter);
                }
                if (end.HasValue)
                {
                    if (start.HasValue)
                    {
                        query += " and ";
                    }
                    string nombrec = GetParameterName("endDate");
                    query += "ts <= " + nombrec;
                    IDbDataParameter parameter = cmd.CreateParameter();

                    parameter.DbType = IsSQLite() ? DbType.Int64 : DbType.Decimal;

                    parameter.ParameterName = nombrec;
                    parameter.Value = end.Value.Ticks;
                    cmd.Parameters.Add(parameter);
                }
            }

            cmd.CommandText = query;
            reader = cmd.ExecuteReader();
            while (reader.Read())
            {
                // Columns are read by position, so the table must keep the order id, tagValue,
                // quality, ts from CreateTable; ts goes through Convert.ToInt64 because it may
                // come back as DECIMAL.
                int id = reader.GetInt32(0);
                string val = reader.GetString(1);
                int quality = reader.GetInt32(2);
                long ts = Convert.ToInt64(reader.GetValue(3));
                object[] row = new object[]
                {
                    id,
                    val,
                    quality,
                    tsAsDate ? new DateTime(ts) : ts
                };
                values.Add(row);
            }
            reader.Close();
            reader.Dispose();
            cmd.Dispose();
        }
        catch (Exception ex)
        {
            Logger.Log(LogLevel.MessageSeverity.Error, ex);
        }
        finally
        {
            if (reader != null)
            {
                reader.Close();
                reader.Dispose();
                reader = null;
            }
            if (cmd != null)
            {
                cmd.Dispose();
                cmd = null;
            }
        }

        return values;
    }

    /// <summary>
    /// Needs an open connection; sorts ts ascending and takes the first row to get the oldest
    /// timestamp.
    /// </summary>
    public DateTime ReadFirstHistoricDate(string tableName)
    {
        IDbCommand cmd = null;
        IDataReader reader = null;
        try
        {

            cmd = conn.CreateCommand();

            string query;

            // The provider string picks how to limit the result to one row: TOP for SQL Server,
            // rownum for the Oracle managed client, LIMIT for SQLite and PostgresSQL.
            switch (this.connProvider)
            {
                case "System.Data.SqlClient":
                    query = string.Format("SELECT TOP 1 ts FROM {0} ORDER BY ts", tableName);
                    break;
                case "Oracle.ManagedDataAccess.Client":
                    query = string.Format("SELECT ts FROM {0} WHERE rownum = 1 ORDER BY ts", tableName);
                    break;
                case "SQLite":
                case "System.Data.SQLite":
                    query = string.Format("SELECT ts FROM {0} ORDER BY ts LIMIT 1", tableName);
                    break;
                default:
                    // Any other provider gets the TOP form.
                    if (this.connProvider == "PostgresSQL")
                    {
                        query = string.Format("SELECT ts FROM {0} ORDER BY ts LIMIT 1", tableName);
                    }
                    else
                    {
                        query = string.Format("SELECT TOP 1 ts FROM {0} ORDER BY ts", tableName);
                    }

                    break;
            }

            cmd.CommandText = query;
            reader = cmd.ExecuteReader();
            // The stored ticks become a DateTime; an ts of 0 would give DateTime.MinValue, the
            // same value returned when nothing is found.
            if (reader.Read())
            {
                long temp = Convert.ToInt64(reader.GetValue(0));
                DateTime returnROW = new DateTime(temp);
                reader.Close();
                reader.Dispose();
                cmd.Dispose();
                cmd = null;
                return returnROW;
            }


            reader.Close();
            reader.Dispose();
            cmd.Dispose();
            reader = null;
        }
        catch (Exception ex)
        {
            Logger.Log(LogLevel.MessageSeverity.Error, ex);
        }
        finally
        {
            if (reader != null)
            {
                reader.Close();
                reader.Dispose();
                reader = null;
            }
            if (cmd != null)
            {
                cmd.Dispose();
                cmd = null;
            }
        }

        // An empty table and a failed query both end up here with default(DateTime).
        return new DateTime();

    }

    /// <summary>
    /// Opens the connection first and returns default(DateTime) if it cannot, so callers see the
    /// same value for no connection and no rows.
    /// </summary>
    public DateTime GetFirstHistoricDate(string tableName)
    {
        if (!OpenConnection(dataBaseName, connProvider))
        {
            return new DateTime();
        }
        return ReadFirstHistoricDate(tableName);
    }

    /// <summary>
    /// Needs an open connection; deletes rows with ts strictly below the given ticks, so a row
    /// exactly at timestamp stays, and returns -1 on failure.
    /// </summary>
    public int RemoveItemByTimestamp(string tableName, long timestamp)
    {
        int rowsAffected = -1;

        try
        {
            IDbCommand cmd = conn.CreateCommand();

            // The timestamp is a long written straight into the SQL text, so no parameter naming
            // or DbType choice is needed here.
            string query = string.Format("DELETE FROM {0} WHERE ts < {1}", tableName, timestamp);
            cmd.CommandText = query;

            rowsAffected = cmd.ExecuteNonQuery();

            cmd.Dispose();
        }
        catch (Exception ex)
        {
            Logger.Log(LogLevel.MessageSeverity.Error, ex);
        }
        return rowsAffected;
    }

    /// <summary>
    /// Builds the new id as the table's largest id plus one; GetLastId also opens the connection
    /// that the insert then uses.
    /// </summary>
    public int InsertItem(string tableName, HistoryEngItem item)
    {
        int rowsAffected = -1;
        try
        {
            // With max(id) 41 the new row gets 42; an empty table gives -1 + 1 = 0; if GetLastId
            // fails, -1 also gives 0.
            int id = GetLastId(tableName) + 1;

            IDbCommand cmd = conn.CreateCommand();

            string nombrec = GetParameterName("id");
            IDbDataParameter parameterId = cmd.CreateParameter();
            parameterId.DbType = DbType.Int32;
            parameterId.ParameterName = nombrec;
            parameterId.Value = id;
            cmd.Parameters.Add(parameterId);

            string nombrec2 = GetParameterName("tagValue");
            IDbDataParameter parameterValue = cmd.CreateParameter();
            parameterValue.DbType = DbType.String;
            parameterValue.ParameterName = nombrec2;
            parameterValue.Value = item.Value;
            cmd.Parameters.Add(parameterValue);

            string nombrec3 = GetParameterName("quality");
            IDbDataParameter parameterQuality = cmd.CreateParameter();
            parameterQuality.DbType = DbType.Int32;
            parameterQuality.ParameterName = nombrec3;
            parameterQuality.Value = item.Quality;
            cmd.Parameters.Add(parameterQuality);

            string nombrec4 = GetParameterName("ts");
            IDbDataParameter parameterTS = cmd.CreateParameter();
            // The ts DbType follows the column type CreateTable chose for this provider.
            parameterTS.DbType = IsSQLite() ? DbType.Int64 : DbType.Decimal;
            parameterTS.ParameterName = nombrec4;
            parameterTS.Value = item.Timestamp;
            cmd.Parameters.Add(parameterTS);

            // Placeholders are listed in the same order the parameters were added, which matters
            // for ODBC, where every placeholder is a positional "?".
            cmd.CommandText = "INSERT INTO " + tableName + " (id, tagValue, quality, ts) Values (" + nombrec + ", " + nombrec2 + ", " + nombrec3 + ", " + nombrec4 + ");";
            rowsAffected = cmd.ExecuteNonQuery();

            cmd.Dispose();
        }
        catch (Exception ex)
        {
            Logger.Log(LogLevel.MessageSeverity.Error, ex);

        }
        return rowsAffected;
    }

    /// <summary>
    /// Safe to call with no connection; afterwards conn is always null, so the next open goes back
    /// through DataProvider.
    /// </summary>
    public void Close()
    {
        if (conn == null)
        {
            return;
        }
        try
        {
            conn.Close();
            // SQLite connections are only closed, not disposed, and all other providers are
            // disposed too.
            if (!IsSQLite())
            {
                conn.Dispose();
            }
        }
        catch (System.ObjectDisposedException)
        {
            //Exception when closing connection after connection is disposed
        }
        finally
        {
            conn = null;
        }
    }

    /// <summary>
    /// Only the two SQLite provider strings count; the match is exact and case-sensitive.
    /// </summary>
    private bool IsSQLite()
    {
        return this.connProvider switch
        {
            "System.Data.SQLite" or "SQLite"
            => true,
            _ => false
        };
    }

    private string GetParameterName(string c)
    {
        return this.connProvider switch
        {
            "Oracle.ManagedDataAccess.Client"
            => ":" + c,
            "System.Data.Odbc"
            => "?",
            _ => "@" + c,
        };
    }
}
