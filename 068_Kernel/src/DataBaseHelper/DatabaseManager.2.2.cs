using System;
using System.Data;

using Kernel.Helpers;
using System.Threading;
using System.Data.OleDb;
using System.Data.Odbc;
using System.Net.Sockets;
using Oracle.ManagedDataAccess.Client;
using Npgsql;
using System.Data.SqlClient;
using MySqlConnector;
using Kernel.EnlaceAPI;

using System.Text.RegularExpressions;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;

namespace Kernel.DataBaseHelper
{
    #region DatabaseManager

    public partial class DatabaseManager
    {
        #region Public methods

        /// <summary>
        /// Método utilizado por el modulo del portal para eliminar todos los elementos de una tabla
        /// por medio de código SQL
        /// </summary>
        /// <param name="tableName">Receives tableName</param>
        public void TruncateTable(string tableName)
        {
            // Nothing is done when both the connection string and the provider are empty.
            if (string.IsNullOrEmpty(AnnJOU2DI1) && string.IsNullOrEmpty(dhwJXrf4VZ))
                return;

            // Calls are serialized on the connection string instance.
            lock (AnnJOU2DI1)
            {
                try
                {
                    DbConnect(AnnJOU2DI1, dhwJXrf4VZ);
                    if (!DbIsConnected())
                        Thread.Sleep(1000);

                    // The table name is inserted directly into the SQL text, so only word
                    // characters, dots, brackets, double quotes and backticks are accepted. A null
                    // or non-matching name skips the statement silently.
                    if (DbIsConnected() && Regex.IsMatch(tableName ?? string.Empty, @"^[\w\.\[\]""`]+$"))
                    {
                        using (IDbCommand command = JL7J4KF9cK.CreateCommand())
                        {
                            string sql = string.Format("TRUNCATE TABLE {0}", tableName);
                            command.CommandText = sql;
                            command.ExecuteNonQuery();
                            command.Dispose();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors are logged and not rethrown, so callers cannot tell whether the table
                    // was emptied.
                    Logger.Log(LogLevel.MessageSeverity.Error, ex);
                }

                // The connection is closed and disposed after every call, whether or not the
                // truncate succeeded, so later calls must reconnect.
                JL7J4KF9cK?.Close();
                JL7J4KF9cK?.Dispose();
            }
        }

        /// <summary>
        /// Método utilizado para hacer las conexiones a bases de datos
        /// </summary>
        /// <param name="connectionString">Connection string to assign to database connection provider</param>
        /// <param name="providerSource">Database Connection Driver String</param>
        /// <returns></returns>
        private bool DbConnect(string connectionString, string providerSource)
        {
            bool valReturn = false;
            bj tOut = new bj();
            tOut.nBP3dVv7OV = connectionString;
            tOut.DjA3FMB4wG = providerSource;
            tOut.m6I34n5nkX = this;
            try
            {
                if (!string.IsNullOrEmpty(tOut.nBP3dVv7OV))
                {
                    if (!EbcJd0H3Tp)
                    {
                        // Unless EbcJd0H3Tp is set, an existing open connection is reused, and a
                        // recorded ConnectionError blocks any new attempt until the error is
                        // cleared after its delay.
                        if (DbIsConnected() || !string.IsNullOrEmpty(ConnectionError))
                            return DbIsConnected();
                    }

                    if (nUrJFf5oDo != null)
                    {
                        if (nUrJFf5oDo.IsTimedOut)
                        {
                            // Once the timeout counter has expired, the pending attempt is
                            // abandoned: its thread is interrupted and the counter dropped, so the
                            // next call starts a fresh counter.
                            ConnectionError = StringTable.Database_Connection_Error_Timeout;
                            if (zEMJpnAMjb != null)
                            {
                                zEMJpnAMjb.Interrupt();
                                zEMJpnAMjb = null;
                            }
                            nUrJFf5oDo = null;
                            return false;
                        }

                        // A connection attempt is still running within the timeout window, so wait
                        // up to one second more for it before deciding whether to start another.
                        if (zEMJpnAMjb != null && zEMJpnAMjb.IsAlive)
                            zEMJpnAMjb.Join(1000);
                    }
                    else
                    {
                        // The timeout counter is created only when no attempt is pending, so
                        // repeated calls share one timeout window built from gLPJBFol52.
                        nUrJFf5oDo = new TimeoutCounter(gLPJBFol52, true);
                        nUrJFf5oDo.Reset();
                    }

                    // A finished worker thread is discarded here so that a new attempt can be
                    // started below.
                    if (zEMJpnAMjb != null && !zEMJpnAMjb.IsAlive)
                    {
                        zEMJpnAMjb.Interrupt();
                        zEMJpnAMjb = null;
                    }

                    tOut.jsO3BtlF5c = false;
                    if (zEMJpnAMjb == null)
                    {
                        // The connection is opened on a separate thread and joined for at most one
                        // second; the result is whatever tOut.jsO3BtlF5c holds after that wait, so
                        // a slow open reports false now and is picked up by a later call.
                        zEMJpnAMjb = new Thread(tOut.tTC3lttEXm);
                        zEMJpnAMjb.Start();
                        zEMJpnAMjb.Join(1000);
                    }
                    valReturn = tOut.jsO3BtlF5c;
                }
                else
                    valReturn = false;
            }
            catch
            {
                // Any failure while starting the attempt drops the connection and records a
                // generic error, which also blocks reconnection until the error clears.
                try
                {
                    if (JL7J4KF9cK != null)
                    {
                        JL7J4KF9cK.Close();
                        JL7J4KF9cK.Dispose();
                        JL7J4KF9cK = null;
                    }
                    ConnectionError = StringTable.Database_Connection_Error;
                }
                catch
                {
                }
                valReturn = false;
            }

            return valReturn;
        }

        /// <summary>
        /// This method is invoked in case of Connection Rejected to provide more info the exception that show the MessageBox a final result
        /// </summary>
        /// <param name="ex">Exception that caused the rejected connection</param>
        /// <param name="connectionStringSource">Connection string that rejected by the database provider</param>
        /// <returns></returns>
        private bool DbConnectCatch(Exception ex, string connectionStringSource)
        {
            try
            {
                if (JL7J4KF9cK != null)
                {
                    // Close is called only for states above Connecting; the connection is disposed
                    // either way.
                    if ((int)JL7J4KF9cK.State > (int)ConnectionState.Connecting)
                        JL7J4KF9cK.Close();

                    JL7J4KF9cK.Dispose();
                    JL7J4KF9cK = null;
                }
                ConnectionError = connectionStringSource;
                // Clearing the thread and counter after recording the error lets the next attempt,
                // once the error has cleared, start from scratch.
                KiwrPfCBlM(ex);
                zEMJpnAMjb = null;
                nUrJFf5oDo = null;
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Esta propiedad retorna el error de conexión de base de datos cuando sucede
        /// </summary>
        public string ConnectionError
        {
            get
            {
                return FWfJZa6aEW;
            }
            set
            {
                FWfJZa6aEW = value;
                // A non-empty error schedules tNmJMMURHS after ten seconds, so a failed connection
                // blocks retries for at least that long. Every non-empty assignment schedules its
                // own callback.
                if (!string.IsNullOrEmpty(FWfJZa6aEW))
                    System.Threading.Tasks.Task.Delay(10000).ContinueWith(tNmJMMURHS);
            }
        }

        /// <summary>
        /// Método utilizado para reconfigurar el estado de conexión de la clase de gestión de
        /// bases de datos, con los parámetros indicados.
        /// </summary>
        /// <param name="tries">Número de reintentos de conexión</param>
        /// <returns>Retorna verdadero si la conexión fue establecida.</returns>
        public bool TryConnect(int tries = 1)
        {
            bool connected = false;
            while (true)
            {
                // Each try waits up to about one second inside DbConnect, plus one second between
                // tries. Example: tries = 3 that all fail takes roughly five seconds. A value of
                // zero or less still makes one attempt.
                connected = DbConnect(AnnJOU2DI1, dhwJXrf4VZ);
                
                if (connected)
                    break;
                else if (--tries <= 0)
                    break;
                else
                    Thread.Sleep(1000);
            }
            return connected;
        }

        private bool DbIsConnected()
        {
            if (JL7J4KF9cK == null)
                return false;

            if (JL7J4KF9cK.State != ConnectionState.Open)
                return false;
            else
                return true;
        }

        #endregion Public methods

        #region Métodos y propiedades de conveniencia

        /// <summary>
        /// Permite saber si el driver para conexiones es del tipo OdbcMySQL
        /// </summary>
        /// <returns>Retorna verdadero para indicarme si es este driver de conexión</returns>
        public bool IsOdbcMySql()
        {
            if (JL7J4KF9cK is MySqlConnection)
                return true;

            // Besides the connection type, the configured data source name "MySQL" also counts as
            // MySQL.
            if (dataSource == "MySQL")
                return true;

            return CheckOdbcDriver("myodbc");
        }
        public bool IsOdbcSqlLite()
        {
            return CheckOdbcDriver("sqlite");
        }

        public bool IsOdbcSqlServer()
        {
            if (CheckOdbcDriver("SQLSRV"))
                return true;

            return CheckOdbcDriver("msodbcsql");
        }

        /// <summary>
        /// Verifica que el driver hace uso de un proveedor (ej. msodbcsql o MySQL) establecido
        /// </summary>
        /// <param name="providerString">String Key del proveedor a verificar</param>
        /// <returns>Si el driver del proveedor de la conexión coincide con la cadena de comparación</returns>
        private bool CheckOdbcDriver(string providerString)
        {
            // Driver names are checked only for ODBC DSN sources. Checking connects first and may
            // block for about two seconds.
            if (dataSource != "OdbcDsn")
                return false;

            if (!this.DbIsConnected())
            {
                DbConnect(AnnJOU2DI1, dhwJXrf4VZ);
                Thread.Sleep(1000);
            }

            if (providerString == "myodbc" && this.JL7J4KF9cK is MySqlConnection)
                return true;

            System.Data.Odbc.OdbcConnection conn = this.JL7J4KF9cK as OdbcConnection;
            if (conn == null)
                return false;

            if (conn.Driver == null)
                return false;

            // The match is case-sensitive and looks for the text anywhere in the driver name.
            return conn.Driver.Contains(providerString);
        }

        /// <summary>
        /// Permite saber si el driver para conexiones es del tipo MicrosoftAccess
        /// </summary>
        /// <returns>Retorna verdadero para indicarme si es este driver de conexión</returns>
        public bool IsMicrosoftAccess
        {
            get
            {
                return (dataSource == "MicrosoftAccess");
            }
        }

        /// <summary>
        /// Permite saber si el driver para conexiones es del tipo Oracle
        /// </summary>
        /// <returns>Retorna verdadero para indicarme si es este driver de conexión</returns>
        public bool IsOracle
        {
            get
            {
                return (dhwJXrf4VZ == "Oracle.ManagedDataAccess.Client");
            }
        }

        /// <summary>
        /// Permite saber si el proveedor de la conexión es el nativo de SqlClient
        /// </summary>
        /// <returns>Retorna verdadero para indicarme si es este proveedor</returns>
        public bool IsSqlClient
        {
            get
            {
                return (dhwJXrf4VZ == "System.Data.SqlClient");
            }
        }

        /// <summary>
        /// Permite saber si el proveedor de la conexión es el de PostgresSQL
        /// </summary>
        /// <returns>Retorna verdadero para indicarme si es este proveedor</returns>
        public bool IsPostgresSQL
        {
            get
            {
                return (dhwJXrf4VZ == "PostgresSQL");
            }
        }

        /// <summary>
        /// Método para obtener la lista de tablas de la base de datos conectada
        /// </summary>
        /// <returns>
        /// Retorna un arreglo de cadenas con las tablas que
        /// contiene la base de datos
        /// </returns>
        public string[] GetTables()
        {
            // A second one-second wait gives the background connect thread time to finish. If the
            // connection is still not open, an empty array is returned rather than null.
            DbConnect(AnnJOU2DI1, dhwJXrf4VZ);
            if (!DbIsConnected())
                Thread.Sleep(1000);

            if (DbIsConnected())
                return GetTables(dhwJXrf4VZ);

            return new string[0];
        }

        #endregion
    }

    #endregion
}
