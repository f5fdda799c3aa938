/*
 * Table-level helpers for DatabaseManager: listing tables through the provider's schema API,
 * dropping a table, probing whether a table exists, and adapting column and type names to the
 * target database. Known tables are cached in _existingTables, which CheckTableExists fills and
 * DropTable prunes. DropTable and CheckTableExists first call Connect with the stored connection
 * string and provider, wait one second if that fails, then lock on a connection string while
 * running SQL built from a name that IsSafeTableName accepted. GetTables uses whatever connection
 * _cnn already holds and returns an empty array instead of throwing.
 */
using System;
using System.Data;
using System.Threading;

namespace Kernel.DataBaseHelper
{
    public partial class DatabaseManager
    {
        public string[] GetTables(string provider)
        {
            // GetSchema is defined on DbConnection, so any other connection type yields an empty
            // list.
            if (!(_cnn is System.Data.Common.DbConnection dbCon))
            {
                return new string[] { };
            }
            try
            {
                lock (_cnn.ConnectionString)
                {
                    int i = 0;
                    string[] restrictions;
                    DataTable schema_table;
                    // Restrictions are positional filters for the "Tables" schema collection. For
                    // SqlClient the fourth slot, "BASE TABLE", leaves out views. MySQL also pins
                    // the second slot to the current database. The all-null arrays for ODBC and
                    // Oracle apply no filter.
                    switch (provider)
                    {
                        case "Odbc":
                        case "PostgresSQL":
                        case "System.Data.Odbc":
                            restrictions = new string[3];
                            break;
                        case "MySQL":
                            restrictions = new string[] { null, _cnn.Database, null, "BASE TABLE" };
                            break;
                        case "SqlClient":
                        case "System.Data.SqlClient":
                            restrictions = new string[] { null, null, null, "BASE TABLE" };
                            break;
                        case "OracleClient":
                        case "Oracle.ManagedDataAccess.Client":
                            restrictions = new string[2];
                            break;
                        default:
                            restrictions = new string[] { null, null, null, "TABLE" };
                            break;
                    }
                    // OleDb connections take the same restriction array through their own schema
                    // call.
                    if (_cnn is System.Data.OleDb.OleDbConnection con)
                    {
                        schema_table = con.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, restrictions);
                    }
                    else
                    {
                        schema_table = dbCon.GetSchema("Tables", restrictions);
                    }
                    // Names are copied in schema row order. A missing TABLE_NAME column throws,
                    // and the catch turns that into an empty result.
                    var tables = new string[schema_table.Rows.Count];
                    while (i < schema_table.Rows.Count)
                    {
                        tables[i] = schema_table.Rows[i]["TABLE_NAME"]?.ToString();
                        i++;
                    }
                    return tables;
                }
            }
            catch (Exception ex)
            {
                // Callers cannot tell a failure from a database with no tables, since both return
                // an empty array.
                LogException(ex);
                return new string[] { };
            }
        }


        public void DropTable(string tableName)
        {
            // A rejected name returns silently, with no exception and no log entry.
            if (!IsSafeTableName(tableName))
            {
                return;
            }
            if (!string.IsNullOrEmpty(_connStrRelPathsResolved) || !string.IsNullOrEmpty(_dbProvider))
            {
                Connect(_connStrRelPathsResolved, _dbProvider);
                // There is no second Connect call. The one-second sleep only gives the first
                // attempt time before the check that follows.
                if (!IsConnected())
                {
                    System.Threading.Thread.Sleep(1000);
                }
            }
            if (!IsConnected())
            {
                return;
            }
            string cs = _connStrRelPathsResolved;
            var lockTaken = false;
            try
            {
                // Using the ref overload means Monitor.Exit in the finally block runs only when
                // the lock was actually taken.
                Monitor.Enter(cs, ref lockTaken);
                try
                {
                    var cmd = _cnn.CreateCommand();
                    // The table name is inserted into the SQL verbatim; names that
                    // IsSafeTableName refuses were turned away above.
                    string sql = string.Format("DROP TABLE {0}", tableName);
                    cmd.CommandText = sql;
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();
                    // The cache entry is removed only after the DROP succeeds. If it throws, the
                    // catch logs the error and leaves the cache unchanged.
                    if(_existingTables.Contains(tableName))
                    { 
                    _existingTables.Remove(tableName);
                    }
                }
                catch (Exception ex)
                {
                    LogException(ex);
                }
                // The connection is closed and disposed whether or not the DROP worked, so the
                // next operation has to connect again.
                _cnn.Close();
                _cnn.Dispose();
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(cs);
                }
            }
        }

        public bool CheckTableExists(string tableName)
        {
            if (!IsSafeTableName(tableName))
            {
                return false;
            }
            // A cached name returns true without touching the database.
            if (_existingTables.Contains(tableName))
            {
                return true;
            }
            else
            {
                try
                {
                    string cs;
                    var lockTaken = false;
                    Connect(_connStrRelPathsResolved, _dbProvider);
                    if (!IsConnected())
                    {
                        System.Threading.Thread.Sleep(1000);
                    }
                    if (IsConnected() && _cnn != null)
                    {
                        cs = _cnn.ConnectionString;
                        lockTaken = false;
                        try
                        {
                            Monitor.Enter(cs, ref lockTaken);
                            using (var cmd = _cnn.CreateCommand())
                            {
                                // The probe relies on COUNT(*) throwing when the table does not
                                // exist. The count is discarded, and the outer catch maps the
                                // exception to false.
                                cmd.CommandText = string.Format("SELECT COUNT(*) FROM {0}", tableName);
                                cmd.ExecuteNonQuery();
                            }
                            // A name is cached only after the probe query has succeeded.
                            _existingTables.Add(tableName);
                        }
                        finally
                        {
                            if (lockTaken)
                            {
                                Monitor.Exit(cs);
                            }
                        }
                    }
                    return true;
                }
                catch
                {
                    return false;
                }
            }
        }

        private string MakeColumnName(string columnName)
        {
            // A null name becomes an empty string rather than an exception.
            if (columnName == null)
            {
                return "";
            }
            if (dataSource == "MicrosoftAccess")
            {
                // Access names are bracketed, so "Order Date" becomes "[Order Date]".
                return "[" + columnName + "]";
            }
            else
            {
                // Under Oracle, "comment" in any letter case is renamed to "commentary".
                if (columnName.ToUpper() == "COMMENT" && IsOracle)
                    return "commentary";
                return columnName;
            }
        }

        private string CorrectDataType(string dataType)
        {
            // Matching is exact and case-sensitive, so "decimal" passes through unchanged. For
            // example, "VARCHAR" with provider "System.Data.SqlClient" becomes "VARCHAR(MAX)".
            switch (dataType)
            {
                case "DECIMAL":

                    if (_dbProvider == "MySQL")
                        return "DECIMAL(20,0)";
                    if (_dbProvider == "System.Data.Odbc")
                        return "DECIMAL(20,0)";
                    return dataType;
                case "VARCHAR":
                    // IsOracle is tested before any provider string, so its VARCHAR2(1000) mapping
                    // takes precedence over the provider checks below.
                    if (IsOracle)
                        return "VARCHAR2(1000)";
                    if (_dbProvider == "System.Data.SqlClient")
                        return "VARCHAR(MAX)";
                    if (_dbProvider == "Oracle.ManagedDataAccess.Client")
                        return "VARCHAR(1000)";
                    if (_dbProvider == "System.Data.Odbc")
                        return "TEXT";
                    if (_dbProvider == "MySQL")
                        return "TEXT";
                    return dataType;
                // Any type other than DECIMAL and VARCHAR is returned as given.
                default:
                    return dataType;
            }
        }
    }
}
