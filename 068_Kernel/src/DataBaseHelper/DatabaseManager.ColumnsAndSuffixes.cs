/*
 * Column-level schema work for the shared connection: listing a table's columns (names only, names
 * with types, or names with their positions), adding and dropping columns, closing the connection,
 * and looking up connection suffixes. Each public operation first opens or checks the connection
 * through a helper, waits one second once if it is still closed, and then locks on the
 * `_cnn.ConnectionString` string instance before creating commands on `_cnn`. The SQL or schema
 * call is chosen from `_dbProvider`, `dataSource` or the command type. Options are an OleDb schema
 * rowset, the schema table of a query that returns no rows (or one row for Access), or catalog
 * views such as INFORMATION_SCHEMA or Oracle's user views. `ALTER TABLE` statements are retried up
 * to three times with a 500 ms pause. Exceptions in the public operations are caught and logged,
 * and the caller gets a sentinel or whatever was collected so far.
 */
using ConfigSuite.ProjectSettings;
using static Kernel.Helpers.RegularExpressions;
using Npgsql;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data.Odbc;
using System.Text;
using System.Threading;
using LogLevel = ConfigSuite.ProjectSettings.LogLevel;

namespace Kernel.DataBaseHelper
{
    public partial class DatabaseManager
    {
        /// <summary>
        /// Drops a column after matching its name without regard to case. Returns -1 when the
        /// connection stays closed, the table name fails validation, the table is missing, or the
        /// drop fails three times. Returns 0 when no such column exists. Otherwise returns the
        /// value `ExecuteNonQuery` reports for the `ALTER` statement.
        /// </summary>
        public int DeleteColumn(string tableName, string columnName)
        {
            int result = -1;
            string query;
            int trysNumber = 1;
            try
            {
                // If the first attempt leaves the connection closed, the method waits one second
                // and checks once more below before giving up with -1.
                OpenIfIsPosibleYCreateCommand(_connStrRelPathsResolved, _dbProvider);
                if (!IsOpenConnection())
                {
                    Thread.Sleep(1000);
                }
                // The table name is concatenated straight into the DDL text, so it must pass the
                // name pattern first.
                if (!ValidateTableName(tableName)) return result;
                if (!IsOpenConnection() || !CheckTableExists(tableName)) return result;
                bool exist = false;
                List<string> list = GetDataTableColumns(tableName);
                // Compares lower-cased names and then adopts the casing reported by the database.
                // For example, a request for "temp" against a stored "Temp" drops "Temp".
                foreach (string item in list)
                {
                    if (item.ToLower() == columnName.ToLower())
                    {
                        columnName = item;
                        exist = true;
                        break;
                    }
                }
                // Returns 0, not -1, so callers can tell "nothing to drop" from "could not run".
                if (!exist) return 0;
                //Create command and execute
                if (_cnn != null)
                {
                    // Locks on the same connection-string instance that the other methods here
                    // lock on. `lockTaken` makes the `finally` block release the monitor only if
                    // it was actually acquired.
                    object lockobject = _cnn.ConnectionString;
                    bool lockTaken = false;
                    try
                    {
                        Monitor.Enter(lockobject, ref lockTaken);
                        // Oracle gets the statement without a trailing semicolon; every other
                        // provider gets one.
                        query = "ALTER TABLE " + tableName + " DROP COLUMN " + columnName + ((IsOracle) ? "" : ";");
                        // The loop leaves on the first successful execution. Attempts 1 and 2 log
                        // a warning and sleep 500 ms; a failure on attempt 3 is rethrown to the
                        // outer catch, leaving the result at -1.
                        do
                        {
                            try
                            {
                                using (IDbCommand queryCommand = _cnn.CreateCommand())
                                {
                                    queryCommand.CommandText = query;
                                    result = queryCommand.ExecuteNonQuery();
                                    break;
                                }
                            }
                            catch (Exception)
                            {
                                Log(string.Format("Couldn't drop column on {0} Attempt:{1}", tableName, trysNumber), LogLevel.MessageSeverity.Warning, Kernel.Messages.RuntimeSource.System);
                                if (trysNumber == 3) throw;
                                Thread.Sleep(500);
                            }
                            // Reached only after a failed attempt, because a success breaks out
                            // before this line.
                            trysNumber++;
                        } while (true);
                    }
                    finally
                    {
                        if (lockTaken)
                        {
                            Monitor.Exit(lockobject);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Catches the rethrown third failure as well as failures in the lookup steps; in
                // both cases the method returns the current result.
                LogException(ex);
            }
            return result;
        }

        /// <summary>
        /// Returns the datatable columns for the specified table.
        /// Depends on the datasource and the different ways to get the columns of each database.
        /// </summary>
        /// <param name="tableName">Datatable Name</param>
        /// <returns>List of table columns</returns>
        private List<string> GetDataTableColumns(string tableName)
        {
            // Starts empty, and stays empty when there is no connection, the name is rejected on
            // the MySQL/ODBC path, or any exception is logged.
            List<string> list = new List<string>();
            try
            {
                if (_cnn != null)
                {
                    // Uses the same lock object as `DeleteColumn`. Monitor locks are re-entrant,
                    // so a caller that already holds this lock on the same thread is not blocked.
                    lock (_cnn.ConnectionString)
                    {
                        if (_cnn is OleDbConnection connection)
                        {
                            // The restriction array follows the OleDb Columns rowset order
                            // (catalog, schema, table, column), so only the table name filters the
                            // result.
                            DataTable oleDbSchemaTable = connection.GetOleDbSchemaTable(OleDbSchemaGuid.Columns, new object[]
                            {
                                null,
                                null,
                                tableName,
                                null
                            });
                            if (oleDbSchemaTable != null)
                            {
                                foreach (DataRow dataRow in oleDbSchemaTable.Rows)
                                {
                                    if (dataRow["Column_Name"] != null)
                                    {
                                        list.Add(dataRow["Column_Name"].ToString());
                                    }
                                }
                            }
                        }
                        else
                        {
                            // ODBC and MySQL share one path: the table name goes into a zero-row
                            // SELECT, and the names are read from the reader's schema table
                            // instead of from rows.
                            bool flag = _dbProvider == "System.Data.Odbc";
                            IDbCommand dbCommand = _cnn.CreateCommand();
                            try
                            {
                            //Different way to get the columns of the table for each database.
                            if (_dbProvider == "Oracle.ManagedDataAccess.Client")
                            {
                                // The table name is bound as a parameter, and both sides are
                                // upper-cased so the match ignores case.
                                dbCommand.CommandText = string.Format("SELECT column_name FROM user_tab_cols WHERE UPPER(table_name) = UPPER ({0})", AddTableNameParameter(dbCommand, tableName));
                            }
                            //Special case to get MySql table columns from odbc connector and mysql connector
                            else if (flag || _dbProvider == "MySQL")
                            {
                                // This path embeds the table name in the SQL text, so a name that
                                // fails validation returns the empty list without querying.
                                if (!ValidateTableName(tableName))
                                {
                                    dbCommand.Dispose();
                                    return list;
                                }
                                // `LIMIT 0` returns no rows, but the reader still describes every
                                // column of the table.
                                dbCommand.CommandText = string.Format("SELECT * FROM {0} LIMIT 0", tableName);
                            }
                            else dbCommand.CommandText = string.Format("SELECT column_name FROM INFORMATION_SCHEMA.COLUMNS WHERE LOWER(TABLE_NAME) = LOWER({0})", AddTableNameParameter(dbCommand, tableName));
                            // Reading must use the same provider test as the query choice above,
                            // because only the catalog queries return one column name per row.
                            using (IDataReader dataReader = dbCommand.ExecuteReader())
                            {
                                //Some drivers can read columns names directly from a schema table function
                                if (flag || _dbProvider == "MySQL")
                                {
                                    DataTable schemaTable = dataReader.GetSchemaTable();
                                    if (schemaTable != null)
                                    {
                                        int count = schemaTable.Rows.Count;
                                        for (int i = 0; i < count; i++)
                                        {
                                            list.Add(schemaTable.Rows[i]["ColumnName"].ToString());
                                        }
                                    }
                                }
                                else
                                {
                                    while (dataReader.Read())
                                    {
                                        // Column 0 is `column_name` in both the Oracle and the
                                        // INFORMATION_SCHEMA queries.
                                        list.Add(dataReader.GetString(0));
                                    }
                                }
                            }
                            }
                            finally
                            {
                                // Runs on every exit from the inner `try`, including the early
                                // return after a failed validation.
                                dbCommand.Dispose();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex);
            }
            return list;
        }

        /// <summary>
        /// Adds the table name as a parameter of the command and returns its placeholder for the query text.
        /// </summary>
        private string AddTableNameParameter(IDbCommand command, string tableName)
        {
            // Binding is positional for OleDb and ODBC commands and whenever the provider symbol
            // is "?". In that case the parameter stays unnamed and the placeholder is "?", so each
            // query must add its parameters in the order they appear. Otherwise the placeholder is
            // the symbol plus "tableName": ":tableName" for Oracle and "@tableName" for the rest.
            // A null name is bound as an empty string.
            bool positional = command is OleDbCommand || command is System.Data.Odbc.OdbcCommand || GetValueSimbol() == "?";
            IDbDataParameter parameter = command.CreateParameter();
            if (!positional) parameter.ParameterName = "tableName";
            parameter.Value = tableName ?? string.Empty;
            command.Parameters.Add(parameter);
            return positional ? "?" : GetValueSimbol() + "tableName";
        }

        /// <summary>
        /// Tests the name against the shared `ValidPathSintax` pattern. Callers use this test
        /// before concatenating a table name into SQL text.
        /// </summary>
        public static bool ValidateTableName(string tableName)
        {
            if (!ValidPathSintax.IsMatch(tableName))
            {
                return false;
            }
            return true;
        }

        public static string TagNameToTableName(string tagName)
        {
            return tagName.Replace(" ", "").Replace('.', '_').Replace('[', '_').Replace(']', '_').Replace(',', '_');
        }

        /// <summary>
        /// For Npgsql, the connection is disposed and then its pool is cleared, so pooled physical
        /// connections for that connection string are dropped too. Other providers are just closed.
        /// Any exception, including one from a null `_cnn`, is ignored.
        /// </summary>
        public void Close()
        {
            try
            {
                if (_cnn is NpgsqlConnection)
                {
                    _cnn.Dispose();
                    NpgsqlConnection.ClearPool(_cnn as NpgsqlConnection);
                }
                else _cnn.Close();
            }
            catch { }
            // Afterwards the field is always null, so the next operation must open a new
            // connection through the open helpers.
            if (_cnn != null)
            {
                _cnn = null;
            }
        }


        /// <summary>
        /// Function to get the suffix string of the database connection, ex : Datasource = database \r\n UID = xx//__suffix__//
        public string GetSuffix()
        {
            // Looks up the suffix for this manager's own `DatabaseConnection` value.
            return GetSuffixDatabaseConnection(DatabaseConnection);
        }

        /// <summary>
        /// Function to get the suffix string of the database connection, ex : Datasource = database \r\n UID = xx//__suffix__//
        public string GetSuffix(string connection)
        {
            return GetSuffixDatabaseConnection(connection);
        }

        /// <summary>
        /// Function to get the suffix string of the database connection, ex : Datasource = database \r\n UID = xx//__suffix__//
        public static string GetSuffixDatabaseConnection(string connection)
        {
            // Scans the configured connection keys for an exact, case-sensitive match and returns
            // the fifth element (index 4) of the stored list. Returns an empty string when no key
            // matches.
            foreach (string connect_str in ProjectSettingsHandler.DataBaseConnections.Keys)
            {
                if (connect_str == connection)
                {
                    if (ProjectSettingsHandler.DataBaseConnections.TryGetValue(connect_str, out var list)) return list[4];
                    else return "";
                }
            }
            return "";
        }

        /// <summary>
        /// Get the symbol of the database connector to insert into a column or a condition.
        /// </summary>
        /// <returns></returns>
        private string GetValueSimbol()
        {
            // Gives the parameter marker for the provider: ":" for Oracle, "?" for MySQL and ODBC,
            // and "@" otherwise. `AddTableNameParameter` uses it as either a name prefix or a
            // positional marker.
            if (_dbProvider == "Oracle.ManagedDataAccess.Client")
            {
                return ":";
            }
            if (_dbProvider == "MySQL")
            {
                return "?";
            }
            if (_dbProvider == "System.Data.Odbc")
            {
                return "?";
            }
            return "@";
        }

        private string CheckColumnName(string columnName)
        {
            if (_dbProvider == "Oracle.ManagedDataAccess.Client")
            {
                return ":" + columnName;
            }
            if (_dbProvider == "System.Data.Odbc")
            {
                return "?";
            }
            if (_dbProvider == "MySQL")
            {
                return "?";
            }
            if (dataSource == "MicrosoftAccess")
            {
                return "[" + columnName + "]";
            }
            return "@" + columnName;
        }

        /// <summary>
        /// Gets a dictionary of column names and their data types
        /// </summary>
        /// <param name="tableName">Table name</param>
        /// <returns>Dictionary of column names and data types</returns>
        public Dictionary<string, string> GetColumnsName(string tableName)
        {
            // Maps each column name to a type string. The result is empty when the connection
            // stays closed after the one-second retry. After an error it holds whatever was read
            // before the failure.
            Dictionary<string, string> columnsName = new Dictionary<string, string>();
            CheckConnectionString(_connStrRelPathsResolved, _dbProvider);
            if (!IsOpen())
            {
                Thread.Sleep(1000);
            }

            if (!IsOpen())
            {
                return columnsName;
            }

            IDbCommand command = null;
            IDataReader reader = null;
            try
            {
                if (_cnn != null)
                {
                    lock (_cnn.ConnectionString)
                    {
                        command = _cnn.CreateCommand();
                        // The query shape is chosen from the data source name and the command
                        // type. ODBC connections to SQL Server fall through to the
                        // INFORMATION_SCHEMA query rather than the zero-row SELECT.
                        bool msAccess = (dataSource == "MicrosoftAccess");
                        bool oracle = (dataSource == "Oracle");
                        bool odbc = (command is OdbcCommand);

                        string selectString;
                        if (odbc && !IsOdbcSqlServer())
                        {
                            // ODBC SELECT
                            selectString = string.Format("SELECT * FROM {0} LIMIT 0", tableName);
                        }
                        else if (msAccess)
                        {
                            // MS ACCESS SELECT
                            selectString = string.Format("SELECT TOP 1 * FROM {0}", tableName);
                        }
                        else if (oracle)
                        {
                            // ORACLE SELECT - Get column info from system table
                            selectString = string.Format("SELECT COLUMN_NAME, DATA_TYPE FROM USER_TAB_COLUMNS WHERE LOWER(TABLE_NAME) = LOWER('{0}')", tableName?.Replace("'", "''"));
                        }
                        else if (IsSqlLite())
                        {
                            // SQLITE SELECT - Use PRAGMA table_info for better type information
                            selectString = string.Format("PRAGMA table_info({0})", tableName);
                        }
                        else
                        {
                            // MYSQL AND SQL SERVER SELECT
                            selectString = string.Format("SELECT COLUMN_NAME, DATA_TYPE FROM INFORMATION_SCHEMA.COLUMNS WHERE LOWER(TABLE_NAME) = LOWER('{0}')", tableName?.Replace("'", "''"));
                        }

                        // On the Oracle and INFORMATION_SCHEMA paths, the name is inside a quoted
                        // literal with its single quotes doubled, so "O'Brien" becomes 'O''Brien'.
                        // The other paths insert the name unchanged.
                        command.CommandText = selectString;
                        reader = command.ExecuteReader();

                        if (msAccess || (odbc && !IsOdbcSqlServer()))
                        {
                            DataTable schema = reader.GetSchemaTable();

                            if (schema != null)
                            {
                                int rowsCount = schema.Rows.Count;

                                for (int i = 0; i < rowsCount; i++)
                                {
                                    // `Dictionary.Add` throws on a repeated column name. The catch
                                    // then handles it, and the method returns the entries added so
                                    // far.
                                    columnsName.Add(schema.Rows[i]["ColumnName"].ToString(), schema.Rows[i]["DataType"].ToString());
                                }
                            }
                        }
                        else
                        {
                            if (IsSqlLite())
                            {
                                // SQLITE - PRAGMA table_info returns: cid, name, type, notnull, dflt_value, pk
                                while (reader.Read())
                                {
                                    columnsName.Add(((IDataRecord)reader)["name"].ToString(), ((IDataRecord)reader)["type"].ToString());
                                }
                            }
                            else
                            {
                                // ORACLE: USER_TAB_COLUMNS also returns COLUMN_NAME, DATA_TYPE
                                while (reader.Read())
                                {
                                    // Oracle and INFORMATION_SCHEMA both return the name in column
                                    // 0 and the type in column 1, so one loop serves both.
                                    columnsName.Add(reader.GetString(0), reader.GetString(1));
                                }
                            }
                        }

                        // The down state is reset only after a complete successful read. The
                        // reader and command are disposed here and again in the `finally` block.
                        ResetDatabaseDownState();
                        reader.Dispose();
                        command.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                // When the database-down handler accepts the exception, the state is reset and the
                // partial dictionary is returned without logging.
                if (HandleDatabaseDownException(ex, tableName))
                {
                    ResetDatabaseDownState();
                    return columnsName;
                }

                LogException(ex);
                LogException(ex);
            }
            finally
            {
                // Runs on every exit, including the early returns, so the reader and command are
                // released even after a failure.
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                }

                if (command != null)
                {
                    command.Dispose();
                }
            }

            return columnsName;
        }

        /// <summary>
        /// Gets a dictionary of column name with index in a database table, ordred by its position.
        /// </summary>
        /// <param name="tableName">The Table name</param>
        /// <returns>Dictionary with columnname and column index</returns>
        public Dictionary<string, int> GetColumnsNameOrderByPostion(string tableName)
        {
            // Maps each column name to a zero-based position taken from the order of arrival. For
            // example, columns A, B and C give A=0, B=1 and C=2.
            Dictionary<string, int> columns = new Dictionary<string, int>();
            OpenIfIsPosibleYCreateCommand(_connStrRelPathsResolved, _dbProvider);
            //Create command and execute
            if (!IsOpenConnection())
            {
                // One retry after a one-second wait. If the connection is still closed, the empty
                // dictionary is returned.
                Thread.Sleep(1000);
            }
            if (IsOpenConnection())
            {
                IDbCommand myCommand = null;
                IDataReader reader = null;
                try
                {
                    if (_cnn != null)
                    {
                        lock (_cnn.ConnectionString)
                        {
                            myCommand = _cnn.CreateCommand();
                            bool MicrosoftAccess = dataSource == "MicrosoftAccess";
                            bool Oracle = dataSource == "Oracle";
                            bool IsOdbc = myCommand is System.Data.Odbc.OdbcCommand;
                            // Access and ODBC embed the table name in the SQL text, so they
                            // validate it first. An invalid name returns the empty dictionary, and
                            // the `finally` block still disposes the command.
                            if (MicrosoftAccess || IsOdbc)
                            {
                                if (!ValidateTableName(tableName)) return columns;
                                //In microsoft access, when getting schema table it will contains a column called cloumn ordinal with the column position
                                //ODBC copy local doens't work if not return 0 rows.
                                myCommand.CommandText = string.Format("SELECT * FROM {0} LIMIT 0", tableName);
                            }
                            else if (Oracle)
                            {
                                // `ORDER BY COLUMN_ID`, like `ORDINAL_POSITION` below, makes the
                                // row order match the table's column order, which the position
                                // numbering depends on.
                                myCommand.CommandText = string.Format("SELECT COLUMN_NAME FROM USER_TAB_COLUMNS WHERE LOWER(TABLE_NAME) = LOWER({0}) ORDER BY COLUMN_ID", AddTableNameParameter(myCommand, tableName));
                            }
                            else myCommand.CommandText = string.Format("SELECT COLUMN_NAME FROM INFORMATION_SCHEMA.COLUMNS WHERE LOWER(TABLE_NAME) = LOWER({0}) ORDER BY ORDINAL_POSITION", AddTableNameParameter(myCommand, tableName));
                            reader = myCommand.ExecuteReader();
                            //[f89002] 26/06/2018 ODBC copy local doesn't work with sql querys, only get blank table, convert to SchemaTable function
                            if (MicrosoftAccess || IsOdbc)
                            {
                                // Schema-table rows are listed in column order, so they give
                                // positions without any `ORDER BY`.
                                DataTable schemaTable = reader.GetSchemaTable();
                                if (schemaTable != null)
                                {
                                    var len = schemaTable.Rows.Count;
                                    for (int i = 0; i < len; i++)
                                    {
                                        // The position is `columns.Count` before the add. A
                                        // repeated name throws, and the remaining columns are left
                                        // out.
                                        columns.Add(schemaTable.Rows[i]["ColumnName"].ToString(), columns.Count);
                                    }
                                }
                            }
                            else
                            {
                                while (reader.Read())
                                {
                                    columns.Add(reader.GetString(0), columns.Count);
                                }
                                reader.Dispose();
                                myCommand.Dispose();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Failures are logged, and the dictionary collected so far is returned.
                    LogException(ex);
                }
                finally
                {
                    if (reader != null)
                    {
                        reader.Close();
                        reader.Dispose();
                        reader = null;
                    }
                    if (myCommand != null)
                    {
                        myCommand.Dispose();
                        myCommand = null;
                    }
                }
            }
            return columns;
        }

        /// <summary>
        /// Adds a column, returning `int.MinValue` when the database is not ready, the table is
        /// missing, there is no connection, or all attempts fail. Returns 0 when the column already
        /// exists. Otherwise returns the value from `ExecuteNonQuery`. Passing `checkExistence`
        /// false skips both the table check and the column check.
        /// </summary>
        public int CreateColumn(string tableName, string columnName, string dataType, bool checkExistence = true)
        {
            int result = int.MinValue;
            try
            {
                // Initializes the handler, then waits one second once if the database is not ready
                // before giving up.
                InicializePublicDatabaseHandler(_connStrRelPathsResolved, _dbProvider);

                if (!IsDatabaseReady())
                {
                    Thread.Sleep(1000);
                }

                if (!IsDatabaseReady())
                {
                    return result;
                }

                if (checkExistence)
                {
                    if (!CheckTableExists(tableName))
                    {
                        return result;
                    }

                    // The name comparison ignores case under invariant culture. When the column is
                    // found, the connection is closed before returning 0.
                    if (GetColumnsList(tableName).Contains(columnName, StringComparer.InvariantCultureIgnoreCase))
                    {
                        DbCloseConnection();
                        return 0; //already exists
                    }
                }

                if (_cnn != null)
                {
                    string conn = _cnn.ConnectionString;
                    lock (conn)
                    {
                        System.Data.IDbCommand cmd = _cnn.CreateCommand();
                        // The table name, column name and data type are concatenated as given, for
                        // example "ALTER TABLE Data ADD Temp FLOAT;". Oracle gets no trailing
                        // semicolon.
                        cmd.CommandText = "ALTER TABLE " + tableName + " ADD " + columnName + " " + dataType + (_dbProvider == "Oracle.ManagedDataAccess.Client" ? "" : ";");

                        int internalCounter = 1;

                        // At most three attempts. Failures 1 and 2 are logged at Error level and
                        // followed by a 500 ms sleep; failure 3 is rethrown to the outer catch,
                        // leaving the result at `int.MinValue`.
                        while (internalCounter <= 3)
                        {
                            try
                            {
                                result = cmd.ExecuteNonQuery();
                                break;
                            }
                            catch (Exception)
                            {
                                // Rethrow if maximum attempts are reached
                                if (internalCounter == 3)
                                {
                                    throw;
                                }

                                // Log the error and wait before retrying
                                Log(string.Format("Couldn't create column on {0} Attempt:{1}", tableName, internalCounter), ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Messages.RuntimeSource.System);
                                System.Threading.Thread.Sleep(500);
                            }

                            // Increment the counter
                            internalCounter++;
                        }
                        cmd.Dispose();
                    }
                }
                else
                {
                    return result;
                }

                // Any value other than the sentinel means the statement ran, whatever count the
                // provider reports for DDL. Only in that case is the connection closed here.
                if (result != int.MinValue)
                {
                    DbCloseConnection();
                }
            }
            catch (Exception ex)
            {
                // Catches the rethrown third failure and any error from the readiness or existence
                // checks, then returns the current result.
                LogException(ex);
            }

            return result;
        }
    }
}
