using System;
using System.Data;
using System.Data.Odbc;
using System.Threading;
using MySqlConnector;

namespace Kernel.DataBaseHelper;

public partial class DatabaseManager
{
    public bool TryConnect(int tries = 1)
    {
        var connected = Connect(_connStrRelPathsResolved, _dbProvider);
        // tries counts attempts in total: 1 means one attempt with no wait, and 3 means up to
        // three attempts with two one-second waits between them.
        while (!connected && --tries != 0)
        {
            Thread.Sleep(1000);
            connected = Connect(_connStrRelPathsResolved, _dbProvider);
        }

        return connected;
    }

    public bool TryValidateConnection(int tries = 1)
    {
        var connected = ValidateConnection();
        while (!connected && --tries != 0)
        {
            Thread.Sleep(1000);
            connected = ValidateConnection();
        }

        return connected;
    }

    private bool ValidateConnection()
    {
        // Holding the lock keeps other threads from connecting or validating at the same time.
        lock (_databaseLock)
        {
            try
            {
                // The connection is opened, or reopened, before the test query, so a dropped
                // connection gets re-established here.
                if (!Connect(_connStrRelPathsResolved, _dbProvider)) return false;
                if (!IsConnected()) return false;
                var dbcmd = mDbConnection.CreateCommand();
                try
                {
                    dbcmd.CommandText = Command();
                    try
                    {
                        // Five seconds, so a hung server fails the check quickly.
                        dbcmd.CommandTimeout = 5;
                    }
                    catch
                    {
                        // not all Managed Data Access drivers support CommandTimeout
                    }

                    dbcmd.ExecuteScalar();
                }
                finally
                {
                    dbcmd?.Dispose();
                }

                OnConnectionValidated();
                return true;
            }
            catch (Exception e)
            {
                // Any failure, including a timeout of the test query, is logged and reported as
                // not connected.
                WriteException(e, null);
                return false;
            }
        }
    }

    /// <summary>
    /// Query used to check the connection; Oracle needs a FROM DUAL clause
    /// </summary>
    private string Command()
    {
        return IsOracle ? "SELECT 1 FROM DUAL" : "SELECT 1";
    }

    private bool IsConnected()
    {
        if (mDbConnection == null)
            return false;
        try
        {
            return mDbConnection.State == ConnectionState.Open;
        }
        catch (ObjectDisposedException)
        {
            // A disposed connection is dropped so that later checks return false without touching
            // it again.
            mDbConnection = null;
            return false;
        }
    }

    /// <summary>
    /// very important to close the database or else we buildup open connections which will crash the database
    /// </summary>
    private void DbCloseConnection()
    {
        // A local copy ensures that the object closed is the same one compared in the finally
        // block.
        var mDbConnection_ = mDbConnection;
        if (mDbConnection_ == null) return;
        try
        {
            mDbConnection_.Close();
            mDbConnection_.Dispose();
        }
        catch (ObjectDisposedException)
        {
            // already disposed, nothing to close
        }
        catch (Exception e)
        {
            LogException(e, null, null);
        }
        finally
        {
            // only clear if nobody replaced the connection meanwhile
            if (ReferenceEquals(mDbConnection, mDbConnection_)) mDbConnection = null;
        }
    }

    /// <summary>
    /// true if MySQL is used, directly or through an ODBC driver
    /// </summary>
    /// <returns></returns>
    public bool IsOdbcMySql()
    {
        return dataSource switch
        {
            _ when mDbConnection is MySqlConnection => true,
            "MySQL" => true,
            _ => IsSqlLite() ? false : IsOdbcDriver("myodbc") || IsOdbcDriver("maodbc")
        };
    }

    /// <summary>
    ///  true if SQLite or System.Data.SQLite
    /// </summary>
    /// <returns></returns>
    public bool IsSqlLite()
    {
        return _dbProvider == "System.Data.SQLite" || _dbProvider == "SQLite";
    }

    /// <summary>
    /// true if SQLite is reached through an ODBC driver
    /// </summary>
    /// <returns></returns>
    public bool IsOdbcSqlLite()
    {
        return IsSqlLite() ? false : IsOdbcDriver("sqlite");
    }

    /// <summary>
    /// true if an ODBC driver for SQL Server is used
    /// </summary>
    /// <returns></returns>
    public bool IsOdbcSqlServer()
    {
        return IsOdbcDriver("SQLSRV") || IsOdbcDriver("msodbcsql");
    }

    /// <summary>
    /// true if the ODBC driver name contains the given text
    /// </summary>
    /// <param name="driverName"></param>
    /// <returns></returns>
    private bool IsOdbcDriver(string driverName)
    {
        if (dataSource != "OdbcDsn")
            return false;

        if (!IsConnected())
        {
            Connect(_connStrRelPathsResolved, _dbProvider);
            // The one-second wait gives the new connection time before its Driver property is
            // read.
            Thread.Sleep(1000);
        }

        if (driverName == "myodbc" && mDbConnection is MySqlConnection)
            return true;

        var dbConnection = mDbConnection as OdbcConnection;
        if (dbConnection == null)
            return false;
        // The Contains match is ordinal, so the case must match exactly, as with "SQLSRV".
        return dbConnection.Driver == null ? false : dbConnection.Driver.Contains(driverName);
    }

    public bool IsMicrosoftAccess => dataSource == "MicrosoftAccess";

    public bool IsOracle => _dbProvider == "Oracle.ManagedDataAccess.Client";

    public bool IsSqlClient => _dbProvider == "System.Data.SqlClient";

    public bool IsPostgresSQL => _dbProvider == "Npgsql" || _dbProvider == "PostgresSQL";

    public string[] GetTables()
    {
        Connect(_connStrRelPathsResolved, _dbProvider);

        if (!IsConnected())
        {
            Thread.Sleep(1000);
        }

        if (!IsConnected())
        {
            // It returns an empty array rather than null when the connection still isn't open
            // after a one-second wait.
            return new string[0];
        }

        return GetTables(_dbProvider);
    }
}
