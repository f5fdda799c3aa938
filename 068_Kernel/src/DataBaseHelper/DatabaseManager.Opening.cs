/*
 * Opens the database connection on a background thread and records why opening failed.
 * OpenDatabase is called repeatedly: the first call starts a TimeoutCounter and a connect thread,
 * and later calls wait on that thread or give up once the counter times out. The fields _cnn,
 * _connectionThread, _timeoutCounter, LastConnectionFailureKind and ConnectionError are shared by
 * every method here. On failure the connection is closed, disposed unless it is SQLite, and set to
 * null. The counter and thread are then dropped so the next call starts a fresh attempt.
 */
using System;
using System.Data;
using System.Threading;
using Kernel.Helpers;

namespace Kernel.DataBaseHelper
{
    public partial class DatabaseManager
    {
        /// <summary>
        /// Returns true only when a usable open connection exists, or a connect thread started in
        /// this same call finishes within one second and reports success.
        /// </summary>
        bool OpenDatabase(string dbConnectionString, string dbConnectionType)
        {
            bool result = false;
            bool connected = false;

            try
            {
                if (_cnn != null)
                {
                    try
                    {
                        if (_cnn.State == ConnectionState.Open)
                        {
                            // An open connection is kept as is unless a failure is still recorded.
                            // If one is, the connection is discarded and a new connect attempt
                            // follows.
                            if (!CanRetryCachedConnectionFailure())
                                return true;
                            DiscardConnection();
                        }
                    }
                    catch (ObjectDisposedException)
                    {
                        _cnn = null;
                    }
                }

                if (string.IsNullOrEmpty(dbConnectionString))
                    return false;

                // With _tryConnect false, a recorded error stops every new attempt until
                // ClearConnectionFailure runs.
                if (!_tryConnect)
                {
                    if (IsConnectionReady() && !CanRetryCachedConnectionFailure())
                        return true;

                    // When _tryConnect is false, a recorded error blocks every new attempt until
                    // ClearConnectionFailure runs.
                    if (!string.IsNullOrEmpty(ConnectionError))
                        return false;
                }

                if (_timeoutCounter != null)
                {
                    // Once the counter has expired, the attempt is abandoned and the counter is
                    // dropped. The next call then creates a new counter and thread, which starts a
                    // fresh attempt.
                    if (_timeoutCounter.IsTimedOut)
                    {
                        LastConnectionFailureKind = DatabaseConnectionFailureKind.Timeout;
                        ConnectionError = ConfigSuite.Internationalization.StringTable.Database_Connection_Error_Timeout;
                        if (_connectionThread != null)
                        {
                            try
                            {
                                _connectionThread.Interrupt();
                            }
                            catch
                            {
                            }
                            _connectionThread = null;
                        }
                        _timeoutCounter = null;
                        return false;
                    }

                    // A thread from an earlier call is still running, so wait up to one more
                    // second for it. That thread writes to the earlier call's local, so this call
                    // still returns false even if it connects.
                    if (_connectionThread != null && _connectionThread.IsAlive)
                        _connectionThread.Join(1000);
                }
                else
                {
                    // The first call of an attempt starts the countdown from _commandTimeout.
                    _timeoutCounter = new TimeoutCounter(_commandTimeout, true);
                    _timeoutCounter.Reset();
                }

                // A finished thread is dropped so the block below starts a new one.
                if (_connectionThread != null && !_connectionThread.IsAlive)
                {
                    try
                    {
                        _connectionThread.Interrupt();
                    }
                    catch
                    {
                    }
                    _connectionThread = null;
                }

                if (_connectionThread == null)
                {
                    _connectionThread = new Thread(() => connected = ConnectInBackground(dbConnectionString, dbConnectionType));
                    _connectionThread.IsBackground = true;
                    _connectionThread.Start();
                    // Waits at most one second. If the thread is still working, connected stays
                    // false and the attempt goes on in later calls.
                    _connectionThread.Join(1000);
                }

                result = connected;
            }
            catch
            {
                // Any unexpected exception tears down the connection and records a generic
                // failure. Cleanup errors are swallowed so the method still returns false.
                try
                {
                    if (_cnn != null)
                    {
                        _cnn.Close();
                        if (!IsSqlLite())
                        {
                            _cnn.Dispose();
                        }
                        _cnn = null;
                    }
                    LastConnectionFailureKind = DatabaseConnectionFailureKind.Generic;
                    ConnectionError = ConfigSuite.Internationalization.StringTable.Database_Connection_Error;
                }
                catch
                {
                }
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Open database and wait until state of the connection is "Connected" or timeout reached
        /// </summary>
        /// <param name="timeout">Timeout time in ms</param>
        public void OpenWait(int timeout)
        {
            if (IsConnectionReady())
                return;

            int TumSüre = 100;
            // Number of 100 ms polls, for example 5000 ms gives 50 polls. A timeout below 100
            // gives 0, so the method never waits after the single open call.
            int sayac1 = timeout / TumSüre;
            int sayac2 = 0;

            OpenDatabase(_connStrRelPathsResolved, _dbProvider);

            sayac2 = 0;
            // Polling stops as soon as the connection leaves the Connecting state or _cnn becomes
            // null, even before the time runs out.
            while (!IsConnectionReady() && _cnn != null && _cnn.State == ConnectionState.Connecting && sayac2 < sayac1)
            {
                Thread.Sleep(TumSüre);
                sayac2++;
            }
        }

        /// <summary>
        /// Tears down the connection and records a timeout failure. It always returns false, which
        /// matches a failed open.
        /// </summary>
        bool TimeoutElapsed()
        {
            try
            {
                if (_cnn != null)
                {
                    try
                    {
                        // ConnectionState values above Connecting are Executing, Fetching and
                        // Broken, so those connections are closed too.
                        if (_cnn.State == ConnectionState.Open || _cnn.State > ConnectionState.Connecting)
                        {
                            _cnn.Close();
                        }
                    }

                    catch
                    {

                    }

                    try
                    {
                        // SQLite connections are closed but not disposed here, as in the other
                        // teardown paths.
                        if (!IsSqlLite())
                        {
                            _cnn.Dispose();
                        }
                    }

                    catch
                    {

                    }
                    _cnn = null;
                }
            }
            finally
            {
                LastConnectionFailureKind = DatabaseConnectionFailureKind.Timeout;

                _connectionThread = null;
                _timeoutCounter = null;

                ConnectionError = ConfigSuite.Internationalization.StringTable.Database_Connection_Error_Timeout;
            }
            return false;
        }

        bool HandleCommunicationException(Exception ex, string connectionError)
        {
            return HandleCommunicationException(ex, connectionError, ClassifyCommunicationFailure(ex));
        }

        /// <summary>
        /// Same teardown as TimeoutElapsed, but the caller supplies the failure kind and error
        /// text. Every exception is swallowed and the result is always false.
        /// </summary>
        bool HandleCommunicationException(Exception ex, string connectionError, DatabaseConnectionFailureKind failureKind)
        {
            try
            {
                if (_cnn != null)
                {
                    try
                    {
                        if (_cnn.State == ConnectionState.Open || _cnn.State > ConnectionState.Connecting)
                        {
                            _cnn.Close();
                        }
                    }
                    catch (ObjectDisposedException)
                    {
                    }
                    if (!IsSqlLite())
                    {
                        _cnn.Dispose();
                    }
                    _cnn = null;
                }
                LastConnectionFailureKind = failureKind;
                ConnectionError = connectionError;
                HandleSuppressedSqliteCorruption(ex, _dbProvider, _connection);
                _connectionThread = null;
                _timeoutCounter = null;
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Records a generic failure without touching the connection. The override text wins over
        /// the exception message, and the message wins over the default text. When an exception is
        /// given, the _existingTables cache is also cleared.
        /// </summary>
        void ReevleVelunicationFailure(Exception exception, string overrideError = null)
        {
            LastConnectionFailureKind = DatabaseConnectionFailureKind.Generic;
            if (!string.IsNullOrWhiteSpace(overrideError))
            {
                ConnectionError = overrideError;
            }
            else
            {
                ConnectionError = exception != null ? exception.Message : ConfigSuite.Internationalization.StringTable.Database_Connection_Error;
            }
            if (exception != null)
            {
                _existingTables?.Clear();
            }
        }

        /// <summary>
        /// Resetting both values lets OpenDatabase try again when _tryConnect is false.
        /// </summary>
        void ClearConnectionFailure()
        {
            LastConnectionFailureKind = DatabaseConnectionFailureKind.None;
            ConnectionError = null;
        }

        /// <summary>
        /// Checks the exception itself first, then its inner chain, and falls back to its
        /// description. Example: a wrapper classified as Generic whose inner exception is
        /// classified as Timeout gives Timeout. A null exception gives Generic.
        /// </summary>
        static DatabaseConnectionFailureKind ClassifyCommunicationFailure(Exception exception)
        {
            if (exception == null)
            {
                return DatabaseConnectionFailureKind.Generic;
            }

            DatabaseConnectionFailureKind failureKind = ClassifyCommunicationFailureByIdentity(exception);
            if (failureKind != DatabaseConnectionFailureKind.Generic)
            {
                return failureKind;
            }

            if (exception.InnerException != null)
            {
                // The recursive call walks the whole InnerException chain, not just one level.
                DatabaseConnectionFailureKind innerFailureKind = ClassifyCommunicationFailure(exception.InnerException);
                if (innerFailureKind != DatabaseConnectionFailureKind.Generic)
                {
                    return innerFailureKind;
                }
            }

            return ClassifyCommunicationFailureByDescription(DescribeFailure(exception));
        }

        static bool IsCommunicationFailureCached(DatabaseConnectionFailureKind failureKind)
        {
            return failureKind == DatabaseConnectionFailureKind.Timeout ||
                   failureKind == DatabaseConnectionFailureKind.ConnectionUnavailable;
        }

        /// <summary>
        /// True when a Timeout or ConnectionUnavailable failure is recorded, or any non-blank error
        /// text is set. OpenDatabase uses this to decide whether an existing open connection may be
        /// trusted.
        /// </summary>
        bool CanRetryCachedConnectionFailure()
        {
            if (IsCommunicationFailureCached(LastConnectionFailureKind))
            {
                return true;
            }

            return !string.IsNullOrWhiteSpace(ConnectionError);
        }
    }
}
