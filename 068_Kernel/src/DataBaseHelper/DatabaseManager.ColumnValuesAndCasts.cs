/*
 * Reads row counts and single-column values from a table over the shared connection, picks an
 * ADO.NET provider factory, and builds provider-specific SQL expressions that cast a column. Each
 * read method follows the same sequence: setInfo, Connect with one retry after a one-second pause,
 * a lock on the resolved connection string, the query, and then closing and disposing the
 * connection so the next call reconnects. Failures are logged through WriteLog and become 0 or a
 * possibly partial list instead of an exception. The cast builders pick a SQL dialect by testing
 * provider flags in a fixed order, and the first match wins.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using MySqlConnector;
using System.Data.Common;
using System.Data.SQLite;
using System.Data.OleDb;
using System.Data.Odbc;
using Npgsql;
using Oracle.ManagedDataAccess.Client;

namespace Kernel.DataBaseHelper
{
    public partial class DatabaseManager
    {
        /// <summary>
        /// Counts the rows of table with SELECT COUNT(*). The table name is inserted into the SQL
        /// text verbatim, so it must already be a valid identifier. Returns 0 when no connection
        /// info is set, when both connect attempts fail, or when the query throws.
        /// </summary>
        public int GetRowCounts(string table)
        {
            //تعداد سطر درون جدول را بر میگرداند

            if (!String.IsNullOrEmpty(_connStrRelPathsResolved) || !String.IsNullOrEmpty(_dbProvider))
            {
                setInfo(_connStrRelPathsResolved, _dbProvider);

                // If the first Connect fails, waits one second and lets the second Connect below
                // decide. A second failure skips the query.
                if (!Connect())
                    System.Threading.Thread.Sleep(1000);

                if (Connect())
                {
                    // Serializes on the resolved connection-string object, which the other read
                    // methods here also lock before using the connection.
                    lock (_connStrRelPathsResolved)
                    {
                        try
                        {
                            IDbCommand command = _cnn.CreateCommand();
                            string count = "SELECT COUNT(*) FROM " + table;
                            command.CommandText = count;
                            object res = command.ExecuteScalar();

                            command.Dispose();

                            // Convert.ToInt32 accepts either the Int32 or the Int64 that different
                            // providers return for COUNT(*). A count above int.MaxValue throws
                            // OverflowException, which is logged and yields 0.
                            return Convert.ToInt32(res);
                        }
                        catch (Exception e1)
                        {
                            WriteLog(e1, null, null);
                        }
                        finally
                        {
                            // This finally block runs even after the return above, so the
                            // connection is closed and disposed after every query attempt. The
                            // next call reopens it through Connect.
                            _cnn.Close();
                            _cnn.Dispose();
                        }
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Returns the values of one column in reader order, with database NULLs as DBNull.Value.
        /// An empty list can mean no connection info, no connection or an empty table. After an
        /// exception, the list holds the rows read before it.
        /// </summary>
        public List<object> GetColumnValues(string columnName, string table)
        {
            List<object> col1 = new List<object>();

            if (!String.IsNullOrEmpty(_connStrRelPathsResolved) || !String.IsNullOrEmpty(_dbProvider))
            {
                setInfo(_connStrRelPathsResolved, _dbProvider);

                if (!Connect())
                    System.Threading.Thread.Sleep(1000);

                if (Connect())
                {
                    lock (_connStrRelPathsResolved)
                    {
                        try
                        {
                            IDbCommand command = _cnn.CreateCommand();
                            string sql = "SELECT " + columnName + " FROM " + table;
                            command.CommandText = sql;
                            IDataReader reader = command.ExecuteReader();
                            while (reader.Read())
                            {
                                col1.Add(reader.GetValue(0));
                            }
                        }
                        catch(Exception e1)
                        {
                            WriteLog(e1, null, null);
                        }
                        // These lines sit after a catch that swallows exceptions, so they run on
                        // both the success and the failure paths.
                        _cnn.Close();
                        _cnn.Dispose();
                    }
                }
            }

            return col1;
            //اطلاعات یک ستون داخل یک جدول را تحویل می گیرد
        }

        /// <summary>
        /// Works like GetColumnValues, except that the column is first passed through
        /// GetProviderSpecificColumnExact before it goes into the SELECT.
        /// </summary>
        public List<object> GetColumnValuesExact(string columnName, string table)
        {
            List<object> result = new List<object>();

            if (!string.IsNullOrEmpty(_connStrRelPathsResolved) || !string.IsNullOrEmpty(_dbProvider))
            {
                setInfo(_connStrRelPathsResolved, _dbProvider);

                if (!Connect())
                    System.Threading.Thread.Sleep(1000);

                if (Connect())
                {
                    lock (_connStrRelPathsResolved)
                    {
                        try
                        {
                            IDbCommand command = _cnn.CreateCommand();
                            string sql = "SELECT " + GetProviderSpecificColumnExact(columnName) + " FROM " + table;
                            command.CommandText = sql;
                            IDataReader reader = command.ExecuteReader();
                            while (reader.Read())
                                result.Add(reader.GetValue(0));
                        }
                        catch (Exception ex)
                        {
                            WriteLog(ex, null, null);
                        }

                        _cnn.Close();
                        _cnn.Dispose();
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Tests the provider flags in order and returns the factory of the first match, or null
        /// when none matches. The "System.Data.Odbc" test comes before the MySQL test, so such a
        /// connection gets OdbcFactory even when IsOdbcMySql would be true.
        /// </summary>
        public DbProviderFactory GetDbProviderFactory()
        {
            if (IsPostgresSQL)
                return NpgsqlFactory.Instance;
            else if (IsSqlClient)
                return SqlClientFactory.Instance;
            else if (IsMicrosoftAccess)
                return OleDbFactory.Instance;
            else if (IsOracle)
                return OracleClientFactory.Instance;
            else if (_dbProvider == "System.Data.Odbc")
                return OdbcFactory.Instance;
            else if (IsSqlLite())
                return SQLiteFactory.Instance;
            else if ((_cnn is MySqlConnector.MySqlConnection) || IsOdbcMySql())
                return MySqlConnectorFactory.Instance;
            else
                return null;
        }

        /// <summary>
        /// Both variables come from the same GetProviderSpecificColumn call, so for Boolean and
        /// Single the alias equals the formatted column. Other types return the formatted column
        /// with no cast or alias.
        /// </summary>
        public string CastColumn(DbType type, string column)
        {
            string providerSpecificColumn = GetProviderSpecificColumn(column);
            string dbText = GetProviderSpecificColumn(column);

            switch (type)
            {
                case DbType.Boolean:
                    return BuildBooleanCast(providerSpecificColumn, dbText);

                case DbType.Single:
                    return BuildSingleCast(providerSpecificColumn, dbText);

                default:
                    return providerSpecificColumn;
            }
        }

        /// <summary>
        /// A null or blank alias falls back to the column name, and both pass through
        /// GetProviderSpecificColumnExact. For example, DbType.Single with column "Speed" and no
        /// alias gives BuildSingleCast(exact("Speed"), exact("Speed")).
        /// </summary>
        public string CastColumnExact(DbType type, string column, string alias = null)
        {

            string providerSpecificColumnExact = GetProviderSpecificColumnExact(column);

            string aliasExact = GetProviderSpecificColumnExact(string.IsNullOrWhiteSpace(alias) ? column : alias);
            switch (type)
            {
                case DbType.Boolean:
                    return BuildBooleanCast(providerSpecificColumnExact, aliasExact);
                case DbType.Single:
                    return BuildSingleCast(providerSpecificColumnExact, aliasExact);
                default:
                    return providerSpecificColumnExact;
            }

        }

        /// <summary>
        /// Builds a select-list expression that turns a column into a float. After trimming and
        /// case folding, true/t/yes/y becomes 1 and false/f/no/n becomes 0. Any other value has its
        /// commas replaced by dots and is cast to the provider's real type.
        /// </summary>
        private string BuildSingleCast(string column, string alias)
        {
            // For example, " Yes " trims and folds to "yes" and yields 1, while "3,5" becomes
            // "3.5" and casts to 3.5. Access and Oracle produce '1' or '0' as text before the
            // final conversion. When no provider test matches, the bare column is returned with no
            // alias.
            return
                IsPostgresSQL ?
                    "CASE WHEN LOWER(TRIM(" + column + "::TEXT)) IN ('true','t','yes','y') THEN 1 WHEN LOWER(TRIM(" + column + "::TEXT)) IN ('false','f','no','n') THEN 0 ELSE CAST(REPLACE(" + column + "::TEXT, ',', '.') AS REAL) END AS " + alias :
                IsSqlClient || IsOdbcSqlServer() ?
                    "CASE WHEN LOWER(LTRIM(RTRIM(CAST(" + column + " AS NVARCHAR(100))))) IN ('true','t','yes','y') THEN 1 WHEN LOWER(LTRIM(RTRIM(CAST(" + column + " AS NVARCHAR(100))))) IN ('false','f','no','n') THEN 0 ELSE CAST(REPLACE(CAST(" + column + " AS NVARCHAR(100)), ',', '.') AS REAL) END AS " + alias :
                IsMicrosoftAccess ?
                    "CDbl(IIF(UCase(Trim(CStr(" + column + "))) IN ('TRUE','T','YES','Y'), '1', IIF(UCase(Trim(CStr(" + column + "))) IN ('FALSE','F','NO','N'), '0', REPLACE(CStr(" + column + "), ',', '.')))) AS " + alias :
                IsOracle ?
                    "CAST(CASE WHEN UPPER(TRIM(CAST(" + column + " AS VARCHAR2(4000)))) IN ('TRUE','T','YES','Y') THEN '1' WHEN UPPER(TRIM(CAST(" + column + " AS VARCHAR2(4000)))) IN ('FALSE','F','NO','N') THEN '0' ELSE REPLACE(CAST(" + column + " AS VARCHAR2(4000)), ',', '.') END AS BINARY_FLOAT) AS " + alias :
                IsSqlLite() || IsOdbcSqlLite() ?
                    "CASE WHEN LOWER(TRIM(CAST(" + column + " AS TEXT))) IN ('true','t','yes','y') THEN 1 WHEN LOWER(TRIM(CAST(" + column + " AS TEXT))) IN ('false','f','no','n') THEN 0 ELSE CAST(REPLACE(CAST(" + column + " AS TEXT), ',', '.') AS REAL) END AS " + alias :
                (_cnn is MySqlConnector.MySqlConnection) || IsOdbcMySql() ?
                    "CASE WHEN LOWER(TRIM(CAST(" + column + " AS CHAR))) IN ('true','t','yes','y') THEN 1 WHEN LOWER(TRIM(CAST(" + column + " AS CHAR))) IN ('false','f','no','n') THEN 0 ELSE CAST(REPLACE(CAST(" + column + " AS CHAR), ',', '.') AS FLOAT) END AS " + alias :
                    column;
        }

    }
}
