/*
 * Sorts database connection exceptions into Timeout, ConnectionUnavailable or Generic kinds. It
 * checks provider-specific codes first (socket error, SQL Server number, PostgreSQL SqlState) and
 * otherwise falls back to case-insensitive substring matching on the message, with English and
 * Portuguese phrases. A separate check walks an exception chain to decide whether it reports a
 * missing table or object. Generic "does not exist" style wording counts only when the message
 * names one of the metadata objects derived from the caller's detail. The ConnectionError property
 * holds the latest error text and clears itself 10 seconds after a non-empty assignment, unless a
 * newer value has been assigned.
 */
using Npgsql;

using System;
using System.Data.Odbc;
using System.Data.SqlClient;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using MySqlConnector;
using Oracle.ManagedDataAccess.Client;

namespace Kernel.DataBaseHelper
{
    public partial class DatabaseManager
    {
        /// <summary>
        /// Inspects only the outermost exception, never its inner exceptions, and the order of
        /// checks decides the outcome: socket errors, then SQL Server, then Npgsql, then timeout
        /// exception types, then the message scan.
        /// </summary>
        private static DatabaseConnectionFailureKind ClassifyFailureKind(Exception error)
        {
            if (error is System.Net.Sockets.SocketException socket)
                return ClassifySocketFailureKind(socket);

            if (error is SqlException sqlServer)
            {
                // Only the listed numbers are mapped directly; any other number is classified by
                // scanning the exception's message, so an unlisted code still becomes Timeout if
                // its text contains "timeout".
                switch (sqlServer.Number)
                {
                    case -2:
                        return DatabaseConnectionFailureKind.Timeout;
                    case -1:
                    case 2:
                    case 53:
                    case 233:
                    case 10060:
                    case 10061:
                        return DatabaseConnectionFailureKind.ConnectionUnavailable;
                    default:
                        return ClassifyFailureKindFromMessage(sqlServer.Message);
                }
            }

            if (error is NpgsqlException postgreSQL)
            {
                // A PostgresException with SqlState 57014 is a Timeout; for any other state,
                // MessageText is scanned rather than Message.
                if (postgreSQL is PostgresException postgresError)
                {
                    if (string.Equals(postgresError.SqlState, "57014", StringComparison.Ordinal))
                        return DatabaseConnectionFailureKind.Timeout;

                    return ClassifyFailureKindFromMessage(postgresError.MessageText);
                }

                return ClassifyFailureKindFromMessage(postgreSQL.Message);
            }

            // ThreadInterruptedException is treated as a timeout, alongside TimeoutException.
            if (error is ThreadInterruptedException ||
                error is TimeoutException)
                return DatabaseConnectionFailureKind.Timeout;

            // Exceptions of any other type, including MySQL and Oracle ones, are classified by
            // their message text alone.
            return ClassifyFailureKindFromMessage(error.Message);
        }

        private static DatabaseConnectionFailureKind ClassifySocketFailureKind(System.Net.Sockets.SocketException socket)
        {
            // Codes not listed fall back to the message scan, so the socket's text can still yield
            // Timeout or ConnectionUnavailable.
            switch (socket.SocketErrorCode)
            {
                case System.Net.Sockets.SocketError.TimedOut:
                    return DatabaseConnectionFailureKind.Timeout;
                case System.Net.Sockets.SocketError.HostUnreachable:
                case System.Net.Sockets.SocketError.ConnectionRefused:
                case System.Net.Sockets.SocketError.ConnectionAborted:
                case System.Net.Sockets.SocketError.ConnectionReset:
                case System.Net.Sockets.SocketError.HostDown:
                case System.Net.Sockets.SocketError.NetworkDown:
                case System.Net.Sockets.SocketError.NetworkUnreachable:
                case System.Net.Sockets.SocketError.NotConnected:
                case System.Net.Sockets.SocketError.Shutdown:
                    return DatabaseConnectionFailureKind.ConnectionUnavailable;
                case System.Net.Sockets.SocketError.HostNotFound:
                    return DatabaseConnectionFailureKind.ConnectionUnavailable;
                default:
                    return ClassifyFailureKindFromMessage(socket.Message);
            }
        }

        /// <summary>
        /// Joins the messages of the exception and each inner exception, outermost first, with
        /// single spaces, skipping blank ones. For example, the chain "A" → "" → "B" gives "A B",
        /// and a null error gives an empty string.
        /// </summary>
        private static string CollectExceptionMessages(Exception error)
        {
            System.Text.StringBuilder messages = new System.Text.StringBuilder();
            Exception current = error;

            while (current != null)
            {
                if (!string.IsNullOrWhiteSpace(current.Message))
                {
                    if (messages.Length > 0)
                        messages.Append(" ");

                    messages.Append(current.Message);
                }

                current = current.InnerException;
            }

            return messages.ToString();
        }

        private static DatabaseConnectionFailureKind ClassifyFailureKindFromMessage(string message)
        {
            // A null message becomes empty and, matching no marker, yields Generic.
            string normalized = message ?? string.Empty;
            string[] timeoutMarkers =
            {
                "timeout",
                "timed out",
                "time-out",
                "operation has timed out",
                "connect timeout",
                "connection timeout",
                "ora-12170",
                "tempo limite"
            };

            string[] connectionMarkers =
            {
                "network-related",
                "instance-specific",
                "server was not found",
                "not accessible",
                "could not open a connection",
                "unable to connect",
                "unable to open database file",
                "connection refused",
                "actively refused",
                "target machine actively refused",
                "failed to connect",
                "connection attempt failed",
                "could not connect",
                "could not translate host name",
                "no such host",
                "host not found",
                "network is unreachable",
                "no route to host",
                "server is not available",
                "server closed the connection unexpectedly",
                "connection is broken",
                "exception while reading from stream",
                "end of stream",
                "transport connection",
                "tns:no listener",
                "ora-12514",
                "ora-12541",
                "ora-12545",
                "ora-12154",
                "recovery is not possible",
                "attempted to recover the connection",
                "all attempts failed",
                "erro relacionado a rede",
                "erro relacionado à rede",
                "nao estava acessivel",
                "não estava acessível",
                "nao foi encontrado",
                "não foi encontrado",
                "conexao recusada",
                "conexão recusada",
                "nao foi possivel estabelecer",
                "não foi possível estabelecer"
            };

            // Timeout markers are checked before connection markers, so a message containing both
            // "connection refused" and "timed out" is classified as Timeout. Matching is an
            // ordinal, case-insensitive substring search.
            if (timeoutMarkers.Any(marker => normalized.IndexOf(marker, StringComparison.OrdinalIgnoreCase) >= 0))
                return DatabaseConnectionFailureKind.Timeout;

            if (connectionMarkers.Any(marker => normalized.IndexOf(marker, StringComparison.OrdinalIgnoreCase) >= 0))
                return DatabaseConnectionFailureKind.ConnectionUnavailable;

            return DatabaseConnectionFailureKind.Generic;
        }

        /// <summary>
        /// Returns true at the first exception in the chain that reports a missing object, either
        /// by provider code or by message marker. When detail is null, the generic markers can
        /// never match.
        /// </summary>
        private static bool IsExpectedMetadataUnavailabilityException(Exception error, string detail = null)
        {
            Exception current = error;
            while (current != null)
            {
                if (current is SqlException sqlServer && sqlServer.Number == 208)
                    return true;

                if (current is MySqlException mySql && mySql.Number == 1146)
                    return true;

                if (current is OracleException oracle && oracle.Number == 942)
                    return true;

                if (current is PostgresException postgres &&
                    string.Equals(postgres.SqlState, "42P01", StringComparison.Ordinal))
                    return true;

                string message = current.Message ?? string.Empty;
                string[] missingObjectMarkers =
                {
                    "42p01",
                    "undefined table",
                    "no such table",
                    "ora-00942",
                    "base table or view not found",
                    "cannot find the input table or query"
                };

                if (missingObjectMarkers.Any(marker => message.IndexOf(marker, StringComparison.OrdinalIgnoreCase) >= 0))
                    return true;

                string[] genericMissingObjectMarkers =
                {
                    "invalid object name",
                    "cannot find the object",
                    "does not exist"
                };

                // Phrases such as "Invalid object name" are too broad on their own. They count
                // only when the message also names an object from detail, so "Invalid object name
                // 'X'" is true only if X is among those names.
                if (genericMissingObjectMarkers.Any(marker => message.IndexOf(marker, StringComparison.OrdinalIgnoreCase) >= 0) &&
                    IsMissingConfigurationMetadataObject(message, detail))
                    return true;

                current = current.InnerException;
            }

            return false;
        }

        /// <summary>
        /// Returns false for a blank message or a blank detail. Otherwise it reports whether any
        /// non-blank name produced by GetMetadataObjectNames(detail) appears in the message,
        /// compared culture-invariantly and ignoring case.
        /// </summary>
        private static bool IsMissingConfigurationMetadataObject(string message, string detail)
        {
            if (string.IsNullOrWhiteSpace(message))
                return false;

            if (string.IsNullOrWhiteSpace(detail))
                return false;

            foreach (string objectName in GetMetadataObjectNames(detail))
            {
                if (!string.IsNullOrWhiteSpace(objectName) &&
                    message.IndexOf(objectName, StringComparison.InvariantCultureIgnoreCase) >= 0)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Guards _connectionError and connectionErrorVersion together, so an assignment and a
        /// delayed reset cannot interleave.
        /// </summary>
        private readonly object connectionErrorSync = new object();
        /// <summary>
        /// Incremented on every assignment, including null or empty ones, so each pending reset can
        /// tell whether its value has since been replaced.
        /// </summary>
        private int connectionErrorVersion;

        public String ConnectionError
        {
            get
            {
                // Read without taking the lock.
                return _connectionError;
            }

            set
            {
                int version;
                lock (connectionErrorSync)
                {
                    _connectionError = value;
                    // The version is captured inside the lock, so the continuation compares
                    // against exactly this assignment's number.
                    version = ++connectionErrorVersion;
                }

                if (!string.IsNullOrEmpty(value))
                {
                    // Only a non-empty value schedules the reset, 10000 ms later. Assigning null
                    // or empty schedules nothing and keeps no timer. A later assignment cancels
                    // the reset of an earlier one.
                    Task.Delay(10000).ContinueWith(x =>
                    {
                        lock (connectionErrorSync)
                        {
                            // Example: "A" is set at 0 s (version 1) and "B" at 4 s (version 2).
                            // At 10 s the first continuation sees 2 ≠ 1 and leaves "B", which is
                            // then cleared at 14 s.
                            if (connectionErrorVersion == version)
                                _connectionError = null;
                        }
                    });
                }
            }
        }
    }
}
