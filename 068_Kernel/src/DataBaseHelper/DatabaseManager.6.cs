/*
 * Lists, drops and checks database tables over the shared connection held in jYqSqtw2XU, and
 * brackets identifiers. GetTables reads table names from provider schema metadata, or from
 * Oracle's ALL_TABLES filtered by the current user, and returns them sorted. DropTable and
 * CheckTableExists first call DUc9fxknyH and then test lcESmRBUgZ, retrying that test once after a
 * one-second wait. They keep fZcSycxQTQ in step with what they learn: CheckTableExists adds names
 * it has confirmed, and DropTable removes names it has dropped. Failures are passed to the error
 * handlers instead of being thrown.
 */
using EntryMachineHelper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Threading;
using Oracle.ManagedDataAccess.Client;

namespace Kernel.DataBaseHelper
{
    public partial class DatabaseManager
    {
        public string[] GetTables(string provider)
        {
            // Any other kind of connection object leaves nothing to query, so the result is an
            // empty array instead of null.
            DbConnection connection = jYqSqtw2XU as DbConnection;
            if (connection == null)
            {
                return Array.Empty<string>();
            }

            try
            {
                string connectionString = connection.ConnectionString;
                // Callers that lock the same connection-string instance cannot run schema reads at
                // the same time.
                lock (connectionString)
                {
                    string[] restrictions;
                    // The restrictions follow the provider argument, not the actual connection
                    // type. For example, "MySQL" gives {null, connection.Database, null, "BASE
                    // TABLE"}, which limits results to the connected database's base tables.
                    switch (provider)
                    {
                        case "SqlClient":
                        case "System.Data.SqlClient":
                            restrictions = new string[4] { null, null, null, "BASE TABLE" };
                            break;
                        case "MySQL":
                            restrictions = new string[4] { null, connection.Database, null, "BASE TABLE" };
                            break;
                        case "PostgresSQL":
                        case "Odbc":
                        case "System.Data.Odbc":
                            restrictions = new string[3];
                            break;
                        case "OracleClient":
                        case "Oracle.ManagedDataAccess.Client":
                            // Oracle connections take their own query path below, so no
                            // restriction array is needed.
                            restrictions = null;
                            break;
                        default:
                            // Unrecognised providers filter on the type value "TABLE", as OLE DB
                            // reports it.
                            restrictions = new string[4] { null, null, null, "TABLE" };
                            break;
                    }

                    DataTable dataTable = null;
                    if (connection is OleDbConnection oleDbConnection)
                    {
                        dataTable = oleDbConnection.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, restrictions);
                    }
                    else if (connection is OracleConnection oracleConnection)
                    {
                        // 分支Oracle代码，因为Oracle连接获取表名需要用户名过滤
                        string owner = null;
                        using (OracleCommand oracleCommand = oracleConnection.CreateCommand())
                        {
                            oracleCommand.CommandText = "SELECT USER FROM DUAL";
                            // The result is uppercased so it matches the OWNER values compared
                            // against it in ALL_TABLES.
                            owner = oracleCommand.ExecuteScalar()?.ToString()?.ToUpper();
                        }

                        // If no user name comes back, dataTable stays null and the method returns
                        // an empty array.
                        if (!string.IsNullOrEmpty(owner))
                        {
                            dataTable = new DataTable();
                            using (OracleCommand tableCommand = oracleConnection.CreateCommand())
                            {
                                tableCommand.CommandText = "SELECT TABLE_NAME FROM ALL_TABLES WHERE OWNER = :owner";
                                tableCommand.Parameters.Add(new OracleParameter("owner", owner));
                                new OracleDataAdapter(tableCommand).Fill(dataTable);
                            }
                        }
                    }
                    else
                    {
                        dataTable = connection.GetSchema("Tables", restrictions);
                    }

                    if (dataTable == null)
                    {
                        return Array.Empty<string>();
                    }

                    string[] array = new string[dataTable.Rows.Count];
                    for (int i = 0; i < dataTable.Rows.Count; i++)
                    {
                        // Every metadata shape read here must expose a TABLE_NAME column. The
                        // Oracle query selects exactly that column.
                        array[i] = dataTable.Rows[i]["TABLE_NAME"]?.ToString();
                    }

                    // The names are sorted so callers get a stable order whatever order the
                    // provider returns.
                    Array.Sort(array);
                    return array;
                }
            }
            catch (Exception ex)
            {
                // Errors are reported and turned into an empty list, so callers cannot tell a
                // failure apart from a database with no tables.
                hrO9OHndTs(ex, null, null);
                return Array.Empty<string>();
            }
        }

        public void DropTable(string tableName)
        {
            // There is nothing to connect with when both values are empty, so the method returns
            // without dropping anything.
            if (string.IsNullOrEmpty(uElSOl65OZ) && string.IsNullOrEmpty(LffS7Kjein))
            {
                return;
            }
            if (!IsSafeTableName(tableName))
            {
                return;
            }
            DUc9fxknyH(uElSOl65OZ, LffS7Kjein);
            // The connection is tested twice with a one-second pause between the tests. If the
            // second test fails, the drop is skipped silently.
            if (!lcESmRBUgZ())
            {
                Thread.Sleep(1000);
            }
            if (!lcESmRBUgZ())
            {
                return;
            }
            string connectionStr = uElSOl65OZ;
            bool acquired = false;
            try
            {
                Monitor.Enter(connectionStr, ref acquired);
                try
                {
                    IDbCommand dbCommand = jYqSqtw2XU.CreateCommand();
                    // The name is inserted as it is, without brackets, so it must already have
                    // passed IsSafeTableName above.
                    dbCommand.CommandText = string.Format("DROP TABLE {0}", tableName);
                    dbCommand.ExecuteNonQuery();
                    dbCommand.Dispose();
                    // Removal repeats until Contains is false, so no copy of the name is left in
                    // fZcSycxQTQ.
                    while (fZcSycxQTQ.Contains(tableName))
                    {
                        fZcSycxQTQ.Remove(tableName);
                    }
                }
                catch (Exception ex)
                {
                    hrO9OHndTs(ex, null, null);
                }
                // The connection is closed and disposed even when the drop failed. Later calls
                // rely on DUc9fxknyH to set it up again.
                jYqSqtw2XU.Close();
                jYqSqtw2XU.Dispose();
            }
            finally
            {
                if (acquired)
                {
                    Monitor.Exit(connectionStr);
                }
            }
        }

        public bool CheckTableExists(string tableName)
        {
            if (!IsSafeTableName(tableName))
            {
                return false;
            }
            // The cached answer is used only while the connection tests healthy and no connection
            // error or failure kind is recorded. Otherwise the database is queried again.
            if (fZcSycxQTQ.Contains(tableName) && lcESmRBUgZ() && string.IsNullOrWhiteSpace(ConnectionError) && LastConnectionFailureKind == ConnectionFailureKind.NoFailure)
            {
                return true;
            }
            try
            {
                DUc9fxknyH(uElSOl65OZ, LffS7Kjein);
                if (!lcESmRBUgZ())
                {
                    Thread.Sleep(1000);
                }
                if (!lcESmRBUgZ())
                {
                    return false;
                }
                string connectionString = jYqSqtw2XU.ConnectionString;
                bool acquired = false;
                try
                {
                    Monitor.Enter(connectionString, ref acquired);
                    using (IDbCommand dbCommand = jYqSqtw2XU.CreateCommand())
                    {
                        // The query proves the table exists only by running without an exception.
                        // Its count is never read.
                        dbCommand.CommandText = string.Format("SELECT COUNT(*) FROM {0}", tableName);
                        dbCommand.ExecuteNonQuery();
                    }
                    fZcSycxQTQ.Add(tableName);
                }
                finally
                {
                    if (acquired)
                    {
                        Monitor.Exit(connectionString);
                    }
                }
                // yXO94JedjC runs after a successful check, and also after a failure that
                // oVg9KnM0dB accepts.
                yXO94JedjC();
                return true;
            }
            catch (Exception ex)
            {
                // oVg9KnM0dB receives the exception and table name. When it returns false, the
                // error goes to DTH9B0fjHJ.
                if (!oVg9KnM0dB(ex, tableName))
                {
                    DTH9B0fjHJ(ex, null);
                }
                else
                {
                    yXO94JedjC();
                }
                // Any failure removes the name, so the next call will query again instead of
                // taking the cached path.
                fZcSycxQTQ.Remove(tableName);
                return false;
            }
        }

        private static string QuoteIdentifier(string c)
        {
            // Empty values and names that already start with '[' are returned unchanged. Otherwise
            // the name is wrapped in brackets and each ']' is doubled, so "a]b" becomes "[a]]b]".
            if (string.IsNullOrEmpty(c) || c[0] == '[')
            {
                return c;
            }
            return "[" + c.Replace("]", "]]") + "]";
        }
    }
}
