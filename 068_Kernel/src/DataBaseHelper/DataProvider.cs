/*
 * Turns a provider name into an ADO.NET connection or provider factory for that database.
 * GetDbConnection builds a concrete connection for the names it knows and passes any other name to
 * GetDbProviderFactory. That method returns a built-in factory or one registered with
 * DbProviderFactories. When neither method yields a connection, an OleDbConnection built on the
 * same connection string is returned.
 */
using ConfigSuite;
using ConfigSuite.Internationalization;
using System;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data.SQLite;
using System.Runtime.InteropServices;

namespace Kernel.DataBaseHelper
{
    public class DataProvider
    {
        /// <summary>
        /// Returns a specific Ado.Net provider based on the fprovider type.
        /// </summary>
        public static IDbConnection GetDbConnection(string providerName, string connString)
        {
            IDbConnection connection = null;
            DbProviderFactory factory = null;

            // Matching is exact and case-sensitive, so a name such as "sqlite" skips these cases
            // and goes through the generic factory lookup instead.
            switch (providerName)
            {
                case "System.Data.SqlClient":
                case "SqlClient":
                case "MicrosoftSqlServer":
                    connection = new SqlConnection(connString);
                    break;

                case "System.Data.SQLite":
                case "SQLite":
                    connection = new SQLiteConnection(connString);
                    break;

                case "MySQL":
                    // Use MySqlConnector as the fprovider
                    connection = new MySqlConnector.MySqlConnection(connString);
                    break;

                case "PostgresSQL":
                case "Npgsql":
                    connection = new Npgsql.NpgsqlConnection(connString);
                    break;

                // use ODP.net as the provider
                case "Oracle.ManagedDataAccess.Client":
                    connection = new Oracle.ManagedDataAccess.Client.OracleConnection(connString);
                    break;

                // Names like "System.Data.Odbc" get their connection from a factory here. For
                // "System.Data.OleDb" on Linux, GetDbProviderFactory throws
                // NotImplementedException instead of returning null, so the OleDb fallback below
                // is never reached.
                default:
                    // try for generic providers
                    factory = GetDbProviderFactory(providerName);

                    if (factory != null)
                    {
                        connection = factory.CreateConnection();
                        connection.ConnectionString = connString;
                    }
                    break;
            }

            // A null connection means no case matched and no factory was found, e.g. the name
            // "Foo". The caller then gets an OleDbConnection rather than null.
            if (connection == null)
                connection = new OleDbConnection(connString);
            return connection;
        }

        /// <summary>
        /// Returns a DbProviderFactory for the specified fprovider of the current machine
        /// </summary>
        public static DbProviderFactory GetDbProviderFactory(string providerName)
        {
            // Note : On RedHat, "DbProviderFactories.TryGetFactory(String)" has no effect whatsoever..
            DbProviderFactory factory;

            // Lists the same names as GetDbConnection plus Odbc and OleDb. It returns each
            // library's shared factory instance, so no registration is needed for these names.
            switch (providerName)
            {
                case "System.Data.SqlClient":
                case "SqlClient":
                case "MicrosoftSqlServer":
                    return SqlClientFactory.Instance;

                case "Npgsql":
                case "PostgresSQL":
                    return Npgsql.NpgsqlFactory.Instance;

                case "MySQL":
                    return MySqlConnector.MySqlConnectorFactory.Instance;

                case "System.Data.SQLite":
                case "SQLite":
                    return System.Data.SQLite.SQLiteFactory.Instance;

                case "System.Data.Odbc":
                    return System.Data.Odbc.OdbcFactory.Instance;

                case "System.Data.OleDb":
                    // OLE DB is rejected on Linux with a localized message, before OleDbFactory is
                    // touched.
                    if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
                    {
                        throw new NotImplementedException(String.Format(StringTable.NotImplemented_Linux, "OLEDB provider"));
                    }

                    return System.Data.OleDb.OleDbFactory.Instance;

                case "Oracle.ManagedDataAccess.Client":
                    return Oracle.ManagedDataAccess.Client.OracleClientFactory.Instance;
            }

            // ok, not found then get a BCL factory
            if (DbProviderFactories.TryGetFactory(providerName, out factory))
                return factory;

            // Null tells GetDbConnection to fall back to an OleDbConnection.
            return null;
        }
    }
}
