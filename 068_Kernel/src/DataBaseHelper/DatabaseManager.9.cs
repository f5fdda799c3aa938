/*
 * Runs four operations for DatabaseManager on the shared connection jYqSqtw2XU: inserting a
 * goal-path step row, deleting goal-history rows older than a tick value, running a scalar query,
 * and reporting whether a table has a given column. The first three call
 * OpenConnection(uElSOl65OZ, LffS7Kjein). If the connection is not alive they wait one second, and
 * they give up if it is still not alive or jYqSqtw2XU is null. Every method then locks with
 * Monitor on the string object read from jYqSqtw2XU.ConnectionString and releases it in a finally
 * block, so callers holding the same string object take turns. Exceptions are logged or reported
 * and become a fixed return value instead of being thrown.
 */
using System;
using System.Threading;
using ConfigSuite;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data.Odbc;
using MySqlConnector;
using Npgsql;
using Kernel.Helpers;
using Kernel.Messages;
namespace Kernel.DataBaseHelper
{
    public partial class DatabaseManager
    {
        /// <summary>
        /// Returns the affected-row count from ExecuteNonQuery, normally 1 for the single row. It
        /// returns -1 when the connection cannot be used or an exception was logged.
        /// </summary>
        public int InsertGoalPath(string table,
                                         int historyId,
                                         int stepOrder,
                                         string stepType,
                                         string stepDescription,
                                         string nextStep,
                                         string fact)
        {
            int result = -1;
            string strLocalConnectionString="";
            bool lockTaken = false;
            try
            {
                OpenConnection(uElSOl65OZ, LffS7Kjein);
                if (!ConnectionIsAlive())
                {
                    // The connection gets one retry after a one-second pause, and the calling
                    // thread is blocked for that second.
                    Thread.Sleep(1000);
                }
                // If the connection is still not usable, the method returns -1 without building a
                // command.
                if (!ConnectionIsAlive() || jYqSqtw2XU == null)
                {
                    return result;
                }
                // The connection string is read once and kept in a local, because the exact object
                // passed to Monitor.Enter must also be passed to Monitor.Exit.
                strLocalConnectionString = jYqSqtw2XU.ConnectionString; ;
                lockTaken = false;
                try
                {
                    // Monitor.Enter sets lockTaken to true only once the lock is held, so the
                    // finally block releases only a lock this call owns.
                    Monitor.Enter(strLocalConnectionString, ref lockTaken);
                    var cmd = jYqSqtw2XU.CreateCommand();
                    // For Access, the query uses positional ? placeholders, bracketed column names
                    // and the table name passed through FormatTableName. Other providers get named
                    // placeholders from getDbParamName and the table name unchanged.
                    var query = IsMicrosoftAccess ? string.Format("INSERT INTO {0} ([historyId], [stepOrder], [stepType], [stepDescription], [nextStep], [fact]) VALUES (?, ?, ?, ?, ?, ?)", FormatTableName(table))
                       : string.Format("INSERT INTO {0} (historyId, stepOrder, stepType, stepDescription, nextStep, fact) VALUES ({1}, {2}, {3}, {4}, {5}, {6})"
                       , table,getDbParamName("historyId"), getDbParamName("stepOrder"), getDbParamName("stepType"), getDbParamName("stepDescription"), getDbParamName("nextStep"), getDbParamName("fact"));

                    // Positional placeholders bind by order, so these parameters are added in the
                    // same order as the column list: historyId, stepOrder, stepType,
                    // stepDescription, nextStep, fact. In the named branch, GetDbParamString()
                    // plus the column name must equal what getDbParamName produced for the
                    // provider to bind them.
                    IDbDataParameter param0 = cmd.CreateParameter();
                    param0.DbType = DbType.Int32;
                    param0.ParameterName = GetDbParamString() + "historyId";
                    param0.Value = historyId;
                    cmd.Parameters.Add(param0);
                    IDbDataParameter param1 = cmd.CreateParameter();
                    param1.DbType = DbType.Int32;
                    param1.ParameterName = GetDbParamString() + "stepOrder";
                    param1.Value = stepOrder;
                    cmd.Parameters.Add(param1);
                    IDbDataParameter param2 = cmd.CreateParameter();
                    param2.DbType = DbType.String;
                    param2.ParameterName = GetDbParamString() + "stepType";
                    param2.Value = stepType;
                    cmd.Parameters.Add(param2);
                    IDbDataParameter param3 = cmd.CreateParameter();
                    param3.DbType = DbType.String;
                    param3.ParameterName = GetDbParamString() + "stepDescription";
                    param3.Value = stepDescription;
                    cmd.Parameters.Add(param3);
                    IDbDataParameter param4 = cmd.CreateParameter();
                    param4.DbType = DbType.String;
                    param4.ParameterName = GetDbParamString() + "nextStep";
                    param4.Value = nextStep;
                    cmd.Parameters.Add(param4);
                    IDbDataParameter param5 = cmd.CreateParameter();
                    param5.DbType = DbType.String;
                    param5.ParameterName = GetDbParamString() + "fact";
                    param5.Value = fact;
                    cmd.Parameters.Add(param5);
                    cmd.CommandText = query;
                    result = cmd.ExecuteNonQuery();
                    cmd.Dispose();

                }
                finally
                {
                    // Exit is skipped when Enter never acquired the lock, for example if it threw.
                    if (lockTaken)
                    {
                        Monitor.Exit(strLocalConnectionString);
                    }
                }

            }
            catch (Exception ex) { LogException(ex, null, null); }
            // Gives -1 on every early or failed path, otherwise the count set by ExecuteNonQuery.
            return result;
        }
        /// <summary>
        /// Deletes rows whose ticks column is strictly less than timestamp and returns how many
        /// were removed, or -1. For example, with timestamp 1000 a row with ticks 999 is deleted
        /// and a row with ticks 1000 is kept.
        /// </summary>
        public int RemoveGoalHistoryByTimestamp(string tableName, long timestamp)
        {
            int result = -1;
            string strLocalConnectionString;
            bool lockTaken = false;

            try
            {
                OpenConnection(uElSOl65OZ, LffS7Kjein);
                if (!ConnectionIsAlive())
                {
                    Thread.Sleep(1000);
                }
                if (!ConnectionIsAlive() || jYqSqtw2XU == null)
                {
                    return result;
                }
                strLocalConnectionString = jYqSqtw2XU.ConnectionString; ;
                // The do/while(false) runs its body exactly once.
                do
                {
                    lockTaken = false;
                    try
                    {
                        Monitor.Enter(strLocalConnectionString, ref lockTaken);
                        var cmd = jYqSqtw2XU.CreateCommand();
                        // Both tableName and the numeric timestamp are written directly into the
                        // SQL text rather than bound as parameters.
                        var query = string.Format("DELETE FROM {0} WHERE ticks < {1} ", tableName, timestamp);
                        cmd.CommandText = query;
                        result = cmd.ExecuteNonQuery();
                        cmd.Dispose();
                    }
                    finally
                    { if (lockTaken) { Monitor.Exit(strLocalConnectionString); } else { } }
                } while (false);
            }
            catch (Exception ex) { Logger.Log(ProjectSettings.LogLevel.MessageSeverity.Error, ex); }
            return result;
        }
        /// <summary>
        /// Runs the caller's query text with ExecuteScalar and returns the first column of the
        /// first row as a string.
        /// </summary>
        public string ExecuteQuery(string query, RuntimeSource runtimeSource)
        {
            object result = null;
            string strLocalConnectionString;
            bool lockTaken = false;

            try
            {
                OpenConnection(uElSOl65OZ, LffS7Kjein);
                if (!ConnectionIsAlive())
                {
                    Thread.Sleep(1000);
                }
                if (!ConnectionIsAlive() || jYqSqtw2XU == null)
                {
                    return "";
                }
                strLocalConnectionString = jYqSqtw2XU.ConnectionString; ;
                do
                {
                    lockTaken = false;
                    try
                    {
                        Monitor.Enter(strLocalConnectionString, ref lockTaken);
                        do
                        {
                            var cmd = jYqSqtw2XU.CreateCommand();
                            cmd.CommandText = query;
                            result = cmd.ExecuteScalar();
                            cmd.Dispose();
                        }
                        while (false);
                    }
                    finally
                    { if (lockTaken) { Monitor.Exit(strLocalConnectionString); } else { } }
                } while (false);
            }
            catch (Exception ex)
            {
                // The error is logged against runtimeSource, and execution then falls through with
                // result still null, so the caller gets "".
                RuntimeLogger.Log(ProjectSettings.LogLevel.MessageSeverity.Error, runtimeSource, ex);
            }
            // An empty string is returned when the connection was unusable, the query produced no
            // row, or it failed. A database NULL comes back as DBNull, whose ToString is also "",
            // so callers cannot tell these cases apart.
            if (result == null)
            {
                return "";
            }
            return result.ToString();
        }
        /// <summary>
        /// Unlike the other methods, this one does not call OpenConnection and uses jYqSqtw2XU in
        /// whatever state it is in. Every branch compares column names case-insensitively.
        /// </summary>
        public bool CheckColumnExists(string tableName, string columnName)
        {
            bool result = false;
            string strLocalConnectionString;
            bool lockTaken = false;

            try {
                if (jYqSqtw2XU == null)
                {
                    // Unable to verify if "columnName" exists since have no connection
                    result = true;
                    return result;
                }
                strLocalConnectionString = jYqSqtw2XU.ConnectionString;
                lockTaken = false;
                try
                {
                    Monitor.Enter(strLocalConnectionString, ref lockTaken);
                    // OLE DB connections read the provider's column schema, restricted to
                    // tableName. The restriction array's four slots are catalog, schema, table and
                    // column.
                    OleDbConnection oleDbConnection = jYqSqtw2XU as OleDbConnection;
                    if (oleDbConnection != null)
                    {
                        DataTable dataTable = oleDbConnection.GetOleDbSchemaTable(OleDbSchemaGuid.Columns, new object[]
                    {
                    null,
                    null,
                    tableName,
                    null
                    });
                        if (dataTable != null)
                        {
                            foreach (DataRow dataRow in dataTable.Rows)
                            {
                                if (dataRow["Column_Name"] == null)
                                {
                                    continue;
                                }
                                if (dataRow["Column_Name"].ToString().ToLower() == columnName.ToLower())
                                {
                                    result = true;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // A missing schema table counts as the column being absent.
                            result = false;
                        }
                    }
                    else
                    {
                        IDbCommand cmd = jYqSqtw2XU.CreateCommand();
                        bool bExists;
                        int numberOfColumns;
                        int itr;
                        if (cmd is OdbcCommand)
                        {
                            cmd.CommandText = string.Format("SELECT * FROM {0} LIMIT 0", tableName);
                        }
                        else if (LffS7Kjein == "Oracle.ManagedDataAccess.Client")
                        {
                            // Single quotes are doubled so a name containing an apostrophe stays
                            // inside its literal. LOWER on both sides makes the match
                            // case-insensitive.
                            cmd.CommandText = string.Format(
                                "SELECT 1 FROM USER_TAB_COLUMNS WHERE LOWER(TABLE_NAME) = LOWER('{0}') AND LOWER(COLUMN_NAME) = LOWER('{1}')",
                                tableName?.Replace("'", "''"), columnName?.Replace("'", "''"));
                        }
                        else if (IsSqlLite())
                        {
                            cmd.CommandText = string.Format("PRAGMA table_info({0})", tableName);
                        }
                        else
                        {
                            // Here both names are lowered in C# before they are inserted and
                            // compared against LOWER of the stored values. INFORMATION_SCHEMA is
                            // not filtered by schema, so a same-named table in any schema the
                            // query can see also counts.
                            cmd.CommandText = string.Format("SELECT 1 FROM INFORMATION_SCHEMA.COLUMNS WHERE LOWER(TABLE_NAME) = '{0}' AND LOWER(COLUMN_NAME) = '{1}'", tableName.ToLower().Replace("'", "''"), columnName.ToLower().Replace("'", "''"));
                        }
                        // GetSchemaTable returns one row per result column, with that column's
                        // name in ColumnName, even though LIMIT 0 returns no data rows.
                        if (cmd is OdbcCommand)
                        {
                            bExists = false;
                            var reader = cmd.ExecuteReader();
                            var dataTable = reader.GetSchemaTable();
                            if (dataTable == null)
                            {
                                bExists = false;
                            }
                            else
                            {
                                itr = 0;
                                // For example, a table with columns Id and Name gives two schema
                                // rows. A columnName of "name" matches at itr 1, so the loop stops
                                // with bExists true.
                                numberOfColumns = dataTable.Rows.Count;
                                while (itr < numberOfColumns)
                                {
                                    if (dataTable.Rows[itr]["ColumnName"].ToString().ToLower() == columnName.ToLower())
                                    {
                                        {
                                            bExists = true;
                                            break;
                                        }
                                    }
                                    itr++;
                                }
                            }
                            reader.Close();
                        }
                        else
                        {
                            if (IsSqlLite())
                            {
                                bool found = false;
                                var reader = cmd.ExecuteReader();
                                while (reader.Read())
                                {
                                    if (reader["name"].ToString().ToLower() == columnName.ToLower())
                                    {
                                        found = true;
                                        break;
                                    }
                                }
                                reader.Close();
                                bExists = found;
                            }
                            else
                            {
                                // The Oracle and INFORMATION_SCHEMA queries select 1 for each
                                // match, so ExecuteScalar returns null when no row matched and a
                                // value when one did.
                                var ch = cmd.ExecuteScalar();
                                bExists = ch != null; ;
                            }
                        }
                        cmd.Dispose();
                        result = bExists;
                    }
                }
                finally
                { if (lockTaken) { Monitor.Exit(strLocalConnectionString); } else { } }

            }
            catch (Exception ex)
            {
                // Any failure, such as a missing table under ODBC or SQLite, is reported and
                // treated as the column being absent.
                ReportException(ex, null);
                result = false;
            }
            return result;
        }
    }
}
