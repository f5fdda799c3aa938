/*
 * Opens a database connection through the provider factory and stores the outcome in the manager's
 * shared connection fields. It returns whether the open succeeded. Each exception type goes to its
 * own handler, and that handler's return value becomes the method's result.
 */
using ConfigSuite.Internationalization;

using MySqlConnector;

using Npgsql;

using System;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.Odbc;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Threading;

namespace Kernel.DataBaseHelper
{
    public partial class DatabaseManager
    {
        private bool TryOpenConnection(string provider, string connectionString)
        {
            var connected = false;
            try
            {
                connection = DataProvider.GetDbConnection(provider, connectionString);
                if (connection != null)
                {
                    connection.Open();
                    connectionLost = false;
                    LastConnectionFailureKind = DatabaseConnectionFailureKind.None;
                    ConnectionError = null;
                    connected = true;
                }

                // This is cleared even when the factory returned null, so a null connection yields
                // false with no stored exception.
                lastConnectionException = null;
            }
            catch (OdbcException odbcException)
            {
                connected = HandleConnectionException(odbcException, odbcException.Message);
            }
            catch (NotImplementedException notImplementedException)
            {
                connected = HandleConnectionException(notImplementedException, notImplementedException.Message);
            }
            catch (ThreadInterruptedException)
            {
                // An interrupted thread skips classification and message handling, and its own
                // handler decides the result.
                connected = HandleConnectionInterrupted();
            }
            catch (Exception ex)
            {
                var failureKind = ClassifyConnectionFailure(ex);
                // Only the Generic kind is given the localized table message; every other kind
                // keeps the exception's own text.
                var message = failureKind == DatabaseConnectionFailureKind.Generic
                    ? StringTable.Database_Connection_Error
                    : ex.Message;
                connected = HandleConnectionFailure(ex, message, failureKind);
            }

            return connected;
        }
    }
}
