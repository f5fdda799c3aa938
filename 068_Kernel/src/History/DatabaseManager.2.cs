using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;
using ConfigSuite.ProjectSettings;
using Kernel.DataBaseHelper;
using Kernel.Helpers;

namespace Kernel.History
{
    /// <summary>
    /// Stores the history of one series per table, with columns id, tagValue, quality and ts.
    /// Timestamps are stored as DateTime ticks in a DECIMAL column. Read, ReadFirstHistoricDate,
    /// CreateTable, RemoveItemByTimestamp and InsertItem use the current connection as they find
    /// it. The Get... methods and DropTable open it themselves.
    /// </summary>
    public class DatabaseManager
    {
        private IDbConnection dbConnection;
        private TimeoutCounter timeoutCounter;
        public bool _isUndoRedo = false;

        private bool disposed = false;
        private const int TimeOut = 10;


        /// <summary>
        /// The currently selected provider
        /// </summary>
        private string _provider;

        /// <summary>
        /// The connection string for the selected provider
        /// </summary>
        private string _connString;

        /// <summary>
        /// The asmebly name for the provider
        /// </summary>
        private string _assemblyName;

        /// <summary>
        /// Indicates whether the connection string is valid
        /// </summary>
        private bool _connStringIsValid;

        /// <summary>
        /// Public constructor.
        /// </summary>
        public DatabaseManager(string conn)
        {
            // Looks up the connection entry by name. If no key matches, every setting stays null
            // and the later open calls return false.
            foreach (string s in ProjectSettingsHandler.DataBaseConnections.Keys)
            {
                List<String> c;

                if (conn.Equals(s))
                {
                    c = new List<string>();
                    if (ProjectSettingsHandler.DataBaseConnections.TryGetValue(s, out c))
                    {
                        // Handle the case in which we don't have any values available... it may throw an exception or something....
                        _connString = c.Count > 0 ? c[0] : "";
                        _provider = c.Count > 1 ? c[1] : "";
                        _assemblyName = c.Count > 2 ? c[2] : "";
                        // The flag stays false when it is absent or is not "true" or "false".
                        bool.TryParse(c.Count > 3 ? c[3] : "", out _connStringIsValid);
                    }
                }
            }
        }

        /// <summary>
        /// Opens a connection using the specified connection string
        /// </summary>
        /// <param name="_connString">The connection string to use</param>
        /// <returns>True if the connection was opened, false otherwise</returns>
        public bool OpenConnection(string _connString, string providerName)
        {
            if (string.IsNullOrEmpty(_connString))
                return false;

            // An open connection is reused as it is, so the string and provider arguments are
            // ignored in that case.
            if (IsConnect() && !disposed)
                return true;

            // The counter starts on the first attempt that finds no open connection and is
            // cleared when a connection opens. Once it reports a timeout, every later attempt
            // returns false without trying to connect again.
            if (timeoutCounter == null)
                timeoutCounter = new TimeoutCounter(TimeOut, false);
            else if (timeoutCounter.IsTimedOut)
                return false;

            bool result;
            try
            {
                // Any failure from the factory or from Open is reported only as false. The
                // exception is not logged.
                dbConnection = DataProvider.GetDbConnection(providerName, _connString);

                if (dbConnection != null)
                {
                    // create the connection and open it
                    dbConnection.Open();
                    disposed = false;
                    timeoutCounter = null;
                    result = true;
                }
                else
                {
                    result = false;
                }
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }

        private bool IsConnect()
        {
            if (dbConnection != null)
                return dbConnection.State == ConnectionState.Open;
            else
                return false;
        }

        public string[] GetTables(string provider)
        {
            if (!(dbConnection is DbConnection))
                return new string[0];

            string[] tables;
            try
            {
                DataTable tblSchema;
                string[] values;
                // GetSchema takes its "Tables" restrictions by position: catalog, schema, table
                // name, table type. A null entry means no filter. MySQL is limited to the current
                // database. Most providers are limited to base tables, so views are left out.
                switch (provider)
                {
                    case "Odbc":
                    case "System.Data.Odbc":
                    case "PostgresSQL":
                        values = new string[3];
                        break;
                    case "OracleClient":
                    case "System.Data.OracleClient":
                        values = new string[2];
                        break;
                    case "MySQL":
                        values = new string[] { null, dbConnection.Database, null, "BASE TABLE" };
                        break;
                    case "SqlClient":
                    case "System.Data.SqlClient":
                        values = new string[] { null, null, null, "BASE TABLE" };
                        break;
                    case "OleDb":
                    case "System.Data.OleDb":
                    default:
                        values = new string[] { null, null, null, "TABLE" };
                        break;
                }

                tblSchema = ((DbConnection)dbConnection).GetSchema("Tables", values);
                tables = new string[tblSchema.Rows.Count];
                for (int indx = 0; indx < tblSchema.Rows.Count; indx++)
                {
                    // Returns an empty array when there is no connection or the schema query
                    // fails.
                    tables[indx] = (string)tblSchema.Rows[indx]["TABLE_NAME"];
                }
            }
            catch (Exception e)
            {
                Logger.Log(LogLevel.MessageSeverity.Information, e);
                tables = new string[0];
            }
            return tables;
        }

        /// <summary>
        /// Deletes the table from the currently selected database
        /// </summary>
        /// <param name="tableName">The name of the table to delete</param>
        public void DropTable(string tableName)
        {
            // Only gives up when both settings are empty. If just one is set, the open attempt
            // decides.
            if (string.IsNullOrEmpty(_connString) && string.IsNullOrEmpty(_assemblyName))
                return;
            if (OpenConnection(_connString, _assemblyName))
            {
                try
                {
                    IDbCommand cmd;

                    cmd = dbConnection.CreateCommand();
                    string q = string.Format("DROP TABLE {0}", tableName);

                    cmd.CommandText = q;
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();
                }
                catch (Exception e)
                {
                    Logger.Log(LogLevel.MessageSeverity.Information, e);
                }
                // The connection is closed after the drop, so the next caller opens a new one.
                dbConnection.Close();
                dbConnection.Dispose();
            }
        }

        /// <summary>
        /// Creates a new table in the database if the table tableName does not exist
        /// </summary>
        /// <param name="tableName">The name of the table to create</param>
        public int CreateTable(String tableName)
        {
            int result = -1;
            try
            {
                IDbCommand cmd;

                cmd = dbConnection.CreateCommand();
                // The id is not generated by the database. InsertItem computes it, and ts holds
                // ticks.
                const string cd = @"id INTEGER PRIMARY KEY, tagValue CHAR(255), quality INTEGER, ts DECIMAL";
                string q = string.Format("CREATE TABLE {0} ({1})", tableName, cd);
                cmd.CommandText = q;
                result = cmd.ExecuteNonQuery();
                cmd.Dispose();
            }
            catch (Exception e)
            {
                Logger.Log(LogLevel.MessageSeverity.Information, e);
            }

            // The result is -1 when the statement throws.
            return result;
        }

        /// <summary>
        /// Reads the last id number in the specified table
        /// </summary>
        /// <param name="tableName">The table to get the last id from</param>
        /// <returns></returns>
        public int GetLastId(string tableName)
        {
            int id = -1;
            if (string.IsNullOrEmpty(_connString) && string.IsNullOrEmpty(_assemblyName))
                return id;

            // Opens the connection if needed but leaves it open, because InsertItem goes on to use
            // it.
            if (OpenConnection(_connString, _assemblyName))
            {
                IDbCommand cmd = null;
                IDataReader reader = null;
                try
                {
                    cmd = dbConnection.CreateCommand();
                    // max(id) on an empty table gives DBNull, so the result stays -1. InsertItem
                    // then uses id 0.
                    string q = string.Format("SELECT max(id) FROM {0}", tableName);
                    cmd.CommandText = q;
                    reader = cmd.ExecuteReader();
                    if (reader.Read())
                    {
                        object o = reader.GetValue(0);
                        if (!(o is DBNull))
                        {
                            int.TryParse(o.ToString(), out id);
                        }
                    }
                    reader.Close();
                    reader.Dispose();
                    cmd.Dispose();
                }
                catch (Exception e)
                {
                    Logger.Log(LogLevel.MessageSeverity.Information, e);
                }
                finally
                {
                    // Releases the reader and command when the try block stops before its own
                    // cleanup.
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
            }

            return id;
        }

        /// <summary>
        /// Reads the items of the specified table in the given time range, with the timestamp as date
        /// </summary>
        /// <param name="tableName">The table name</param>
        /// <param name="start">The start of the time range</param>
        /// <param name="end">The end of the time range</param>
        /// <returns>The items read</returns>
        public List<HistoryItem> GetHistItems(string tableName, DateTime start, DateTime end)
        {
            List<HistoryItem> items = new List<HistoryItem>();
            if (OpenConnection(_connString, _assemblyName))
            {
                // Read is called with tsAsDate true, so row[3] holds a DateTime, which the cast
                // relies on.
                foreach (object[] row in Read(tableName, start, end, true))
                {
                    HistoryItem item = new HistoryItem();
                    item.Value = row[1].ToString();
                    item.Quality = (int)row[2];
                    item.Timestamp = (DateTime)row[3];
                    items.Add(item);
                }
                // The connection is closed after each read. The next call reopens it, within the
                // reconnect timeout.
                dbConnection.Close();
                dbConnection.Dispose();
            }
            return items;
        }

        /// <summary>
        /// Reads the items of the specified table in the given time range, with the timestamp as ticks
        /// </summary>
        /// <param name="tableName">The table name</param>
        /// <param name="start">The start of the time range</param>
        /// <param name="end">The end of the time range</param>
        /// <returns>The items read</returns>
        public List<HistoryEngItem> GetHistoryEngItem(string tableName, DateTime start, DateTime end)
        {
            List<HistoryEngItem> items = new List<HistoryEngItem>();
            if (OpenConnection(_connString, _assemblyName))
            {
                // Read is called with tsAsDate false, so row[3] holds a long tick count.
                foreach (object[] row in Read(tableName, start, end, false))
                {
                    HistoryEngItem item = new HistoryEngItem();
                    item.Value = row[1].ToString();
                    item.Quality = (int)row[2];
                    item.Timestamp = (long)row[3];
                    items.Add(item);
                }
                dbConnection.Close();
                dbConnection.Dispose();
            }
            return items;
        }

        /// <summary>
        /// Reads the rows of the specified table, optionally limited to a time range
        /// </summary>
        /// <param name="tableName">The table name</param>
        /// <param name="start">The optional start of the time range</param>
        /// <param name="end">The optional end of the time range</param>
        /// <param name="tsAsDate">True to return the timestamp as date, false to return it as ticks</param>
        /// <returns>The rows read</returns>
        public List<object[]> Read(string tableName, DateTime? start, DateTime? end, bool tsAsDate)
        {
            List<object[]> rows = new List<object[]>();
            IDbCommand cmd = null;
            IDataReader reader = null;
            try
            {
                cmd = dbConnection.CreateCommand();
                string q = string.Format("SELECT * FROM {0}", tableName);
                // Both bounds are inclusive and compared against ticks. For example, 2024-01-01
                // 00:00 is compared as 638396640000000000. With no bounds, the whole table is
                // returned.
                if (start.HasValue || end.HasValue)
                {
                    q += " WHERE ";
                    if (start.HasValue)
                    {
                        string startName = ParameterStatement("startDate");
                        q = q + "ts >= " + startName;
                        IDbDataParameter startParam = cmd.CreateParameter();
                        startParam.DbType = DbType.Decimal;
                        startParam.ParameterName = startName;
                        startParam.Value = start.Value.Ticks;
                        // With ODBC every placeholder is "?", which binds by position. The start
                        // parameter must therefore be added before the end parameter, in the same
                        // order as in the text.
                        cmd.Parameters.Add(startParam);
                    }
                    if (end.HasValue)
                    {
                        if (start.HasValue)
                        {
                            q += " and ";
                        }
                        string endName = ParameterStatement("endDate");
                        q = q + "ts <= " + endName;
                        IDbDataParameter endParam = cmd.CreateParameter();
                        endParam.DbType = DbType.Decimal;
                        endParam.ParameterName = endName;
                        endParam.Value = end.Value.Ticks;
                        cmd.Parameters.Add(endParam);
                    }
                }
                cmd.CommandText = q;
                reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    int id = reader.GetInt32(0);
                    string value = reader.GetString(1);
                    int quality = reader.GetInt32(2);
                    decimal ts = reader.GetDecimal(3);
                    object[] row = new object[4];
                    row[0] = id;
                    row[1] = value;
                    row[2] = quality;
                    long ticks;
                    // The decimal is read as text and parsed into a long. A value with a
                    // fractional part, such as "5.5", or one outside the long range, fails to
                    // parse, and its row is left out of the result.
                    if (long.TryParse(ts.ToString(), out ticks))
                    {
                        if (tsAsDate)
                        {
                            row[3] = new DateTime(ticks);
                        }
                        else
                        {
                            row[3] = ticks;
                        }
                        rows.Add(row);
                    }
                }
                reader.Close();
                reader.Dispose();
                cmd.Dispose();
            }
            catch (Exception e)
            {
                Logger.Log(LogLevel.MessageSeverity.Information, e);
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
            // After an exception, the rows read so far are still returned.
            return rows;
        }

        /// <summary>
        /// Reads the oldest timestamp in the specified table
        /// </summary>
        /// <param name="tableName">The table name</param>
        /// <returns>The oldest timestamp, or the default date if none was found</returns>
        public DateTime ReadFirstHistoricDate(string tableName)
        {
            DateTime result = default(DateTime);
            IDbCommand cmd = null;
            IDataReader reader = null;
            try
            {
                cmd = dbConnection.CreateCommand();
                // The oldest entry is the one with the smallest ts. This form of the query assumes
                // a dialect that supports TOP.
                string q = string.Format("SELECT TOP 1 ts FROM {0} ORDER BY ts", tableName);
                cmd.CommandText = q;
                reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    decimal ts = reader.GetDecimal(0);
                    long ticks;
                    if (long.TryParse(ts.ToString(), out ticks))
                    {
                        // An empty table, an unparsable value or an error all leave
                        // DateTime.MinValue, the default.
                        result = new DateTime(ticks);
                    }
                }
                reader.Close();
                reader.Dispose();
                cmd.Dispose();
            }
            catch (Exception e)
            {
                Logger.Log(LogLevel.MessageSeverity.Information, e);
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
            return result;
        }

        /// <summary>
        /// Opens the connection and reads the oldest timestamp in the specified table
        /// </summary>
        /// <param name="tableName">The table name</param>
        /// <returns>The oldest timestamp, or the default date if none was found</returns>
        public DateTime GetFirstHistoricDate(string tableName)
        {
            // The connection is left open after this read.
            if (OpenConnection(_connString, _assemblyName))
                return ReadFirstHistoricDate(tableName);
            return default(DateTime);
        }

        public int RemoveItemByTimestamp(string tableName, long timestamp)
        {
            int result = -1;
            try
            {
                IDbCommand cmd;

                cmd = dbConnection.CreateCommand();
                // The cutoff is in ticks and is strict, so an entry stamped exactly at the cutoff
                // is kept. The value is placed directly into the text as a number, not as a
                // parameter.
                string q = string.Format("DELETE FROM {0} WHERE ts < {1}", tableName, timestamp);
                cmd.CommandText = q;
                result = cmd.ExecuteNonQuery();
                cmd.Dispose();
            }
            catch (Exception e)
            {
                Logger.Log(LogLevel.MessageSeverity.Information, e);
            }
            // Returns the number of rows deleted, or -1 on error.
            return result;
        }

        /// <summary>
        /// Inserts a new row into the specified table
        /// </summary>
        /// <param name="tableName">The table to insert into</param>
        /// <param name="item">The status item to insert</param>
        /// <returns>The number of rows inserted</returns>
        public int InsertItem(string tableName, HistoryEngItem item)
        {
            int numRecords = -1;
            try
            {
                // The next id is max(id)+1 in the same table. Two inserts running at the same time
                // could read the same maximum. If the max query fails, the id becomes 0.
                int id = GetLastId(tableName) + 1;
                IDbCommand cmd = dbConnection.CreateCommand();
                const string valName = @"tagValue";
                const string qualName = @"quality";
                const string tsName = @"ts";
                // The placeholders appear in the order id, value, quality, ts. The parameters
                // below are added in that same order, which positional ODBC binding depends on.
                string insertCmd = "INSERT INTO " + tableName + " (id, tagValue, quality, ts) Values (" + ParameterStatement("id") + ", " + ParameterStatement(valName) + ", " +
                                   ParameterStatement(qualName) + ", " + ParameterStatement(tsName) + ");";
                cmd.CommandText = insertCmd;

                IDbDataParameter idParam = cmd.CreateParameter();
                idParam.DbType = DbType.Int32;
                idParam.ParameterName = ParameterStatement("id");
                idParam.Value = id;
                cmd.Parameters.Add(idParam);

                IDbDataParameter valParam = cmd.CreateParameter();
                valParam.DbType = DbType.String;
                valParam.ParameterName = ParameterStatement(valName);
                valParam.Value = item.Value;
                cmd.Parameters.Add(valParam);

                IDbDataParameter qualParam = cmd.CreateParameter();
                qualParam.DbType = DbType.Int32;
                qualParam.ParameterName = ParameterStatement(qualName);
                qualParam.Value = item.Quality;
                cmd.Parameters.Add(qualParam);

                IDbDataParameter tsParam = cmd.CreateParameter();
                tsParam.DbType = DbType.Decimal;
                tsParam.ParameterName = ParameterStatement(tsName);
                // The tick count is bound as a decimal to match the DECIMAL column.
                tsParam.Value = item.Timestamp;
                cmd.Parameters.Add(tsParam);

                // execute
                numRecords = cmd.ExecuteNonQuery();
                cmd.Dispose();
            }
            catch (Exception e)
            {
                Logger.Log(LogLevel.MessageSeverity.Information, e);
            }
            return numRecords;
        }

        /// <summary>
        /// Closes the connection and deallocates resources
        /// </summary>
        public void Close()
        {
            if (dbConnection != null)
            {
                dbConnection.Close();
                dbConnection.Dispose();
                // Clearing the field makes IsConnect false, so the next open creates a new
                // connection.
                dbConnection = null;
            }
        }

        /// <summary>
        /// Get the parameter statement based on the database that is used
        /// </summary>
        /// <param name="c">Character to be used as a parameter</param>
        /// <returns>A string that represents the parameter statement</returns>
        private string ParameterStatement(string c)
        {
            // The placeholder style depends on the assembly name: ":name" for the Oracle managed
            // client, a bare "?" for ODBC, and "@name" for everything else. The same string is
            // used both in the command text and as the parameter name.
            switch (_assemblyName)
            {
                case "Oracle.ManagedDataAccess.Client":
                    return ":" + c;

                case "System.Data.Odbc":
                    return "?";

                default:
                    return "@" + c;
            }
        }
    }
}
