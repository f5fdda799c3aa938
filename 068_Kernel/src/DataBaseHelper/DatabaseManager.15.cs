/*
 * Provides table and column maintenance for DatabaseManager across several database providers,
 * choosing each provider's path at run time from the provider string in LffS7Kjein, the type of
 * the connection in jYqSqtw2XU and IsSqlLite. DeleteColumn prepares the handler, waits for
 * readiness and confirms the table, then uses GetColumnsList to find the column's stored spelling
 * before it runs an ALTER TABLE with retries. DeleteColumn and GetColumnsList both lock on the
 * connection's connection string while they use the shared connection, and both skip their
 * database work when that connection is null, which is how Close leaves it. The suffix and
 * parameter helpers map a connection key or the provider string to settings or placeholder syntax.
 */
using ConfigSuite.ProjectSettings;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Threading;

#nullable disable
namespace Kernel.DataBaseHelper
{
    /// <summary>
    /// Defines the <see cref="DatabaseManager" />
    /// </summary>
    public partial class DatabaseManager
    {
        #region DataBaseHelper

        /// <summary>
        /// The ValidateTableName
        /// </summary>
        /// <param name="tableName">The tableName<see cref="string"/></param>
        /// <returns>The <see cref="bool"/></returns>
        public static bool ValidateTableName(string tableName)
        {
            // The result is simply whether the name matches the ValidPathSintax pattern; no other
            // check is applied.
            if (!Kernel.Helpers.RegularExpressions.ValidPathSintax.IsMatch(tableName))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The TagNameToTableName
        /// </summary>
        /// <param name="tagName">The tagName<see cref="string"/></param>
        /// <returns>The <see cref="string"/></returns>
        public static string TagNameToTableName(string tagName)
        {
            return tagName.Replace(" ", "")
                          .Replace('.', '_')
                          .Replace('[', '_')
                          .Replace(']', '_')
                          .Replace(',', '_');
        }

        #endregion DataBaseHelper



        /// <summary>
        /// Returns -1 when the database is not ready, the table is missing, the server is SQLite,
        /// there is no connection or an exception is recorded; returns 0 when the column is already
        /// absent; otherwise returns the provider's ExecuteNonQuery result.
        /// </summary>
        public int DeleteColumn(string tableName, string columnName)
        {
            int result = -1;
            try
            {
                // The handler is prepared before any readiness check, so each call starts from the
                // settings held in uElSOl65OZ and LffS7Kjein.
                InicializePublicDatabaseHandler(uElSOl65OZ, LffS7Kjein);

                // A not-ready database gets exactly one second of grace and one second check
                // before the method gives up with -1.
                if (!IsDatabaseReady())
                {
                    Thread.Sleep(1000);
                }

                if (!IsDatabaseReady())
                {
                    return result;
                }

                if (!CheckTableExists(tableName))
                    return result;

                // Check if the server is SQLite
                if (IsSqlLite())
                {
                    // The request is reported as an error and refused rather than attempted, since
                    // this path issues no SQLite DROP COLUMN.
                    Messages.SendErrorMessage(string.Format("SQLite does not support DROP COLUMN. Table: {0}, Column: {1}. Column will not be removed.", tableName, columnName), ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Messages.RuntimeSource.Database);
                    return -1;
                }

                // First check if the column exists
                bool columnExists = false;
                // Matching is case-insensitive: asking for "speed" when the table holds "Speed"
                // succeeds, and columnName is replaced with "Speed" so the ALTER statement uses
                // the stored spelling.
                foreach (string existingColumn in GetColumnsList(tableName))
                {
                    if (existingColumn.ToLower() == columnName.ToLower())
                    {
                        columnExists = true;
                        columnName = existingColumn; // Keep the original case                            
                        break;
                    }
                }

                if (!columnExists)
                {
                    // A missing column is treated as already deleted, so repeated calls for the
                    // same column return 0 instead of failing.
                    return 0; // Column doesn't exist, consider it already deleted
                }

                if (jYqSqtw2XU != null)
                {
                    string conn = jYqSqtw2XU.ConnectionString;
                    // Locking on the connection string serializes this statement with other code
                    // that locks the same string while using the shared connection.
                    lock (conn)
                    {
                        string commandText;
                        int internalCounter = 1;

                        System.Data.IDbCommand cmd = jYqSqtw2XU.CreateCommand();
                        do
                        {               
                            // The statement is built by concatenation with no parameters; Oracle
                            // gets no trailing semicolon while every other provider gets one.
                            commandText = "ALTER TABLE " + tableName + " DROP COLUMN " + columnName + (IsOracle ? "" : ";");                               
                        } while (false);

                        cmd.CommandText = commandText;

                        // Up to three attempts are made with 500 ms between them, so a statement
                        // that fails every time waits one second in total before the third failure
                        // is rethrown.
                        while (internalCounter <= 3)
                        {

                            try
                            {
                                result = cmd.ExecuteNonQuery();
                                break; // Exit loop on success
                            }
                            catch (Exception)
                            {
                                // Log the error
                                Messages.SendErrorMessage(string.Format("Couldn't drop column on {0} Attempt:{1}", tableName, internalCounter), ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Messages.RuntimeSource.System);

                                // Rethrow if maximum attempts are reached
                                if (internalCounter == 3)
                                {
                                    // The rethrown exception reaches the outer catch, where it is
                                    // recorded and the method returns -1.
                                    throw;
                                }

                                // Wait before retrying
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
            }
            catch (Exception ex)
            {
                ExceptionHandler.RecordException(ex);
            }

            return result;
        }

        /// <summary>
        /// Returns an empty list, not null, when there is no connection, the table has no columns
        /// or any step throws; exceptions are shown on the console and recorded.
        /// </summary>
        public List<string> GetColumnsList(string tableName)
        {
            List<string> columns = new List<string>();

            try
            {
                if (jYqSqtw2XU != null)
                {
                    lock (jYqSqtw2XU.ConnectionString)
                    {
                        if (jYqSqtw2XU is OleDbConnection oleDbConnection)
                        {
                            // The restriction array follows the OLE DB Columns order of catalog,
                            // schema, table and column, so only the table name filters the rows.
                            DataTable schemaTable = oleDbConnection.GetOleDbSchemaTable(OleDbSchemaGuid.Columns,
                                            new object[] { null, null, tableName, null });
                            if (schemaTable != null)
                            {
                                foreach (DataRow row in schemaTable.Rows)
                                {
                                    if (row["Column_Name"] != null)
                                    {
                                        columns.Add(row["Column_Name"].ToString());
                                    }
                                }
                            }
                        }
                        else
                        {
                            // ODBC connections are handled together with MySQL: both read column
                            // names from the result schema rather than from data rows.
                            bool odbcMySql = LffS7Kjein == "System.Data.Odbc";
                            System.Data.IDbCommand cmd = jYqSqtw2XU.CreateCommand();

                            if (LffS7Kjein == "Oracle.ManagedDataAccess.Client")
                            {
                                // Oracle compares upper-cased names so the lookup ignores case,
                                // and the table name is bound as a parameter rather than spliced
                                // in.
                                cmd.CommandText = "SELECT column_name FROM user_tab_cols WHERE UPPER(table_name) = UPPER (:tableName)";
                                AddTableNameParameter(cmd, "tableName", tableName);
                            }
                            else if (odbcMySql || LffS7Kjein == "MySQL")
                            {
                                // LIMIT 0 returns no rows but still exposes the result schema,
                                // which is read below to list the columns.
                                cmd.CommandText = string.Format("SELECT * FROM {0} LIMIT 0", tableName);
                            }
                            else if (IsSqlLite())
                            {
                                cmd.CommandText = string.Format("PRAGMA table_info({0})", tableName);
                            }
                            else
                            {
                                // The catch-all branch queries INFORMATION_SCHEMA with both sides
                                // lower-cased, so table name case does not affect the match.
                                cmd.CommandText = "SELECT column_name FROM INFORMATION_SCHEMA.COLUMNS WHERE LOWER(TABLE_NAME) = LOWER(@tableName)";
                                AddTableNameParameter(cmd, "@tableName", tableName);
                            }

                            using (System.Data.IDataReader reader = cmd.ExecuteReader())
                            {
                                if (odbcMySql || LffS7Kjein == "MySQL")
                                {
                                    // Each schema table row describes one result column, so its
                                    // ColumnName value is one column of the table.
                                    DataTable schemaTable = reader.GetSchemaTable();
                                    if (schemaTable != null)
                                    {
                                        for (int i = 0, addressesCount = schemaTable.Rows.Count; i < addressesCount; i++)
                                        {
                                            columns.Add(schemaTable.Rows[i]["ColumnName"].ToString());
                                        }
                                    }
                                }
                                else
                                {
                                    if (IsSqlLite())
                                    {
                                        while (reader.Read())
                                        {
                                            columns.Add(reader["name"].ToString());
                                        }
                                    }
                                    else
                                    {
                                        while (reader.Read())
                                        {
                                            // The queries in the Oracle and INFORMATION_SCHEMA
                                            // branches select a single column_name field, so index
                                            // 0 is the name.
                                            columns.Add(reader.GetString(0));
                                        }
                                    }
                                }
                            }

                            cmd.Dispose();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                XDevkit.ConsoleManager.Show(ex);
                ExceptionHandler.RecordException(ex);
            }

            return columns; // Return the columns list
        }

        /// <summary>
        /// Adds the table name as a command parameter
        /// </summary>
        /// <param name="cmd">The cmd<see cref="System.Data.IDbCommand"/></param>
        /// <param name="parameterName">The parameterName<see cref="string"/></param>
        /// <param name="tableName">The tableName<see cref="string"/></param>
        private static void AddTableNameParameter(System.Data.IDbCommand cmd, string parameterName, string tableName)
        {
            System.Data.IDbDataParameter parameter = cmd.CreateParameter();
            parameter.ParameterName = parameterName;
            // A null table name is sent as DBNull.Value, since a parameter value of null is not
            // accepted by ADO.NET as a database null.
            parameter.Value = (object)tableName ?? DBNull.Value;
            cmd.Parameters.Add(parameter);
        }

        /// <summary>
        /// The Close
        /// </summary>
        public void Close()
        {
            // Calling Close with no open connection does nothing, so repeated calls are harmless.
            if (jYqSqtw2XU == null)
                return;

            try
            {
                // For Npgsql the pool for this connection string is cleared first, so pooled
                // physical connections are released too.
                if (jYqSqtw2XU is Npgsql.NpgsqlConnection)
                    Npgsql.NpgsqlConnection.ClearPool(jYqSqtw2XU as Npgsql.NpgsqlConnection);//fix close issue
                jYqSqtw2XU.Close();
                // SQLite connections are closed but not disposed here; every other connection is
                // both closed and disposed.
                if (!IsSqlLite())
                {
                    jYqSqtw2XU.Dispose();
                }
            }
            catch (ObjectDisposedException)
            { }
            catch
            {

            }
            finally
            {
                // Any exception from closing is swallowed, and the field is cleared in finally so
                // the instance never keeps a half-closed connection.
                jYqSqtw2XU = null;
            }

        }


        /// <summary>
        /// The GetSuffix
        /// </summary>
        /// <returns>The <see cref="string"/></returns>
        public string GetSuffix()
        {
            return GetSuffixDatabaseConnection(DatabaseConnection);
        }

        /// <summary>
        /// The GetSuffix
        /// </summary>
        /// <param name="connection">The connection<see cref="string"/></param>
        /// <returns>The <see cref="string"/></returns>
        public string GetSuffix(string connection)
        {
            return GetSuffixDatabaseConnection(connection);
        }

        /// <summary>
        /// The GetSuffixDatabaseConnection
        /// </summary>
        /// <param name="connection">The connection<see cref="string"/></param>
        /// <returns>The <see cref="string"/></returns>
        public static string GetSuffixDatabaseConnection(string connection)
        {
            // Keys are scanned with an exact, case-sensitive comparison; the first equal key
            // decides the result.
            foreach (var dBNameKey in ProjectSettingsHandler.DataBaseConnections.Keys)
            {
                string dBConnKey = dBNameKey;

                if (dBConnKey == connection)
                {

                    // If the key vanishes between the scan and the lookup, an empty configuration
                    // list is passed on instead of null.
                    if (!ProjectSettingsHandler.DataBaseConnections.TryGetValue(dBConnKey, out List<string> dbConfig))
                        dbConfig = new List<string>();

                    return DbConnectionSettingsHelper.GetSuffix(dbConfig);
                }
            }

            // A connection name with no matching key yields an empty string.
            return "";
        }

        /// <summary>
        /// The GetParameterPrefix
        /// </summary>
        /// <returns>The <see cref="string"/></returns>
        private string GetParameterPrefix()
        {
            // Oracle uses ":", ODBC and MySQL use "?", and every other provider falls through to
            // "@".
            if (LffS7Kjein == "Oracle.ManagedDataAccess.Client")
            {
                return ":";
            }
            else if (LffS7Kjein == "System.Data.Odbc" || LffS7Kjein == "MySQL")
            {
                return "?";
            }
            else
            {
                IsSqlLite(); return "@";
            }
        }

        /// <summary>
        /// The GetParameterName
        /// </summary>
        /// <param name="name">The name<see cref="string"/></param>
        /// <returns>The <see cref="string"/></returns>
        private string GetParameterName(string name)
        {
            // For a name "id" this gives ":id" on Oracle, a bare positional "?" on ODBC, "@id" on
            // SQLite, "[id]" for a MicrosoftAccess data source and "@id" otherwise.
            if (LffS7Kjein == "Oracle.ManagedDataAccess.Client")
            {
                return ":" + name;
            }
            else if (LffS7Kjein == "System.Data.Odbc")
            {
                return "?";
            }
            else if (LffS7Kjein == "SQLite" || LffS7Kjein == "System.Data.SQLite")
            {
                return "@" + name;
            }
            else
            {
                // MySQL is not matched by an earlier branch, so unless the data source is
                // MicrosoftAccess it receives the "@" form.
                if (dataSource == "MicrosoftAccess")
                {
                    return "[" + name + "]";

                }
                return "@" + name;
            }
        }
    }
}
