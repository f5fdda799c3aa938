/*
 * Turns a provider name and connection string into an IDbConnection. GetDbConnection builds
 * Oracle, MySQL and PostgreSQL connections directly by name. Any other name goes to
 * GetDbProviderFactory, which registers a few known factories on first use. When no connection
 * results, GetDbConnection falls back to an OleDb connection.
 */
using ConfigSuite.Internationalization;
using System;
using System.Data;
using System.Data.Common;
using System.Runtime.InteropServices;

namespace Kernel.DataBaseHelper
{
    public partial class DatabaseManager
    {
    }

    public class DataProvider
    {
        /// <summary>
        /// providerName must not be null, because .Equals is called on it. For example, "MySQL"
        /// yields a MySqlConnection without any factory lookup, while an unknown name such as "Foo"
        /// gets a null factory and ends in the OleDb fallback.
        /// </summary>
        public static IDbConnection GetDbConnection(string providerName, string connString)
        {
            IDbConnection connObj = null;
            DbProviderFactory dbProvider = null;
            if (providerName.Equals("Oracle.ManagedDataAccess.Client"))
            {
                connObj = new Oracle.ManagedDataAccess.Client.OracleConnection(connString);

            }
            else if (providerName.Equals("MySQL"))
            {
                connObj = new MySqlConnector.MySqlConnection(connString);
            }
            else if (providerName.Equals("PostgresSQL"))
            {
                connObj = new Npgsql.NpgsqlConnection(connString);
            }
            else
            {
                // The direct cases use their own literal names, so "PostgresSQL" and "MySQL" never
                // go through the factory registry.
                dbProvider = GetDbProviderFactory(providerName);
                if (dbProvider != null)
                {
                    connObj = dbProvider.CreateConnection();
                    // CreateConnection returns a connection with no connection string, so it is
                    // set here.
                    connObj.ConnectionString = connString;
                }
            }
            // This also catches a factory whose CreateConnection returned null.
            if (connObj == null)
            {
                connObj = new System.Data.OleDb.OleDbConnection(connString);
            }
            return connObj;
        }

        /// <summary>
        /// An already-registered name is returned at once. Otherwise one of four known names is
        /// registered with its singleton instance and looked up again, and any other name returns
        /// null.
        /// </summary>
        public static DbProviderFactory GetDbProviderFactory(string providerName)
        {
            DbProviderFactory dbProvider = null;
            if (!DbProviderFactories.TryGetFactory(providerName, out dbProvider))
            {
                switch (providerName)
                {
                    case "System.Data.Odbc":
                        DbProviderFactories.RegisterFactory("System.Data.Odbc", System.Data.Odbc.OdbcFactory.Instance);
                        DbProviderFactories.TryGetFactory(providerName, out dbProvider);
                        break;
                    case "System.Data.SqlClient":
                        DbProviderFactories.RegisterFactory("System.Data.SqlClient", System.Data.SqlClient.SqlClientFactory.Instance);
                        DbProviderFactories.TryGetFactory(providerName, out dbProvider);
                        break;
                    case "Oracle.ManagedDataAccess.Client":
                        DbProviderFactories.RegisterFactory("Oracle.ManagedDataAccess.Client", Oracle.ManagedDataAccess.Client.OracleClientFactory.Instance);
                        DbProviderFactories.TryGetFactory(providerName, out dbProvider);
                        break;
                    case "System.Data.OleDb":
                        // On Linux this throws rather than returning null, so GetDbConnection with
                        // "System.Data.OleDb" throws there instead of reaching its OleDb fallback.
                        if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
                        {
                            throw new NotImplementedException(string.Format(StringTable.NotImplemented_Linux, "OLEDB provider"));
                        }
                        else
                        {
                            DbProviderFactories.RegisterFactory("System.Data.OleDb", System.Data.OleDb.OleDbFactory.Instance);
                            DbProviderFactories.TryGetFactory(providerName, out dbProvider);
                        }
                        break;
                    default:
                        break;

                }
            }
            return dbProvider;
        }

    }
}
