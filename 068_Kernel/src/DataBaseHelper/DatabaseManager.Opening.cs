using System;
using System.Data;
using System.Threading;
using Kernel.Helpers;

namespace Kernel.DataBaseHelper
{
    public partial class DatabaseManager
    {
        /// <summary>
        /// Returns true only when the background connect finished within the 1000 ms join of this
        /// call. A call that finds a worker still running returns false even if that worker later
        /// succeeds, so callers should check IsConnectionReady.
        /// </summary>
        bool OpenDatabase(string dbConnectionString, string dbConnectionType)
        {
            bool result = false;
            bool connected = false;

            try
            {
                if (jYqSqtw2XU != null)
                {
                    try
                    {
                        if (jYqSqtw2XU.State == ConnectionState.Open)
                        {
                            // An open connection is reused unless a failure is recorded. In that
                            // case it is discarded and a fresh attempt follows.
                            if (!CanRetryCachedConnectionFailure())
                                return true;
                            DiscardConnection();
                        }
                    }
                    catch (ObjectDisposedException)
                    {
                        // A disposed connection is dropped so the code below treats it as absent.
                        jYqSqtw2XU = null;
                    }
                }

                if (string.IsNullOrEmpty(dbConnectionString))
                    return false;

                if (!d0QS2UbS88)
                {
                    if (IsConnectionReady() && !CanRetryCachedConnectionFailure())
                        return true;

                    // When d0QS2UbS88 is false, a recorded error blocks every new attempt until
                    // ClearConnectionFailure runs.
                    if (!string.IsNullOrEmpty(ConnectionError))
                        return false;
                }

                if (hYbSJmvomS != null)
                {
                    // Once the counter from the first attempt expires, the worker is abandoned and
                    // the timeout is recorded. The next call starts over with a new counter.
                    if (hYbSJmvomS.IsTimedOut)
                    {
                        LastConnectionFailureKind = DatabaseConnectionFailureKind.Timeout;
                        ConnectionError = ConfigSuite.Internationalization.StringTable.Database_Connection_Error_Timeout;
                        if (G06SLJ2yTg != null)
                        {
                            try
                            {
                                G06SLJ2yTg.Interrupt();
                            }
                            catch
                            {
                            }
                            G06SLJ2yTg = null;
                        }
                        hYbSJmvomS = null;
                        return false;
                    }

                    // A worker from an earlier call is still connecting, so this call waits at
                    // most another second for it.
                    if (G06SLJ2yTg != null && G06SLJ2yTg.IsAlive)
                        G06SLJ2yTg.Join(1000);
                }
                else
                {
                    hYbSJmvomS = new TimeoutCounter(BwNSeMK0bU, true);
                    hYbSJmvomS.Reset();
                }

                // A finished worker is dropped here so the block below can start a new one.
                if (G06SLJ2yTg != null && !G06SLJ2yTg.IsAlive)
                {
                    try
                    {
                        G06SLJ2yTg.Interrupt();
                    }
                    catch
                    {
                    }
                    G06SLJ2yTg = null;
                }

                if (G06SLJ2yTg == null)
                {
                    // connected is local to this call, so only a worker started here can set this
                    // call's result.
                    G06SLJ2yTg = new Thread(() => connected = ConnectInBackground(dbConnectionString, dbConnectionType));
                    G06SLJ2yTg.IsBackground = true;
                    G06SLJ2yTg.Start();
                    G06SLJ2yTg.Join(1000);
                }

                result = connected;
            }
            catch
            {
                try
                {
                    if (jYqSqtw2XU != null)
                    {
                        jYqSqtw2XU.Close();
                        // SQLite connections are closed but not disposed, here and in the failure
                        // handlers below.
                        if (!IsSqlLite())
                        {
                            jYqSqtw2XU.Dispose();
                        }
                        jYqSqtw2XU = null;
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
            // The wait is split into 100 ms polls. For example, 2500 ms gives 25 polls, and a
            // timeout under 100 gives none.
            int sayac1 = timeout / TumSüre;
            int sayac2 = 0;

            OpenDatabase(uElSOl65OZ, LffS7Kjein);

            sayac2 = 0;
            // Polling stops early once the connection is dropped or leaves the Connecting state.
            while (!IsConnectionReady() && jYqSqtw2XU != null && jYqSqtw2XU.State == ConnectionState.Connecting && sayac2 < sayac1)
            {
                Thread.Sleep(TumSüre);
                sayac2++;
            }
        }

        /// <summary>
        /// Always returns false, so a connect path can return its result directly.
        /// </summary>
        bool TimeoutElapsed()
        {
            try
            {
                if (jYqSqtw2XU != null)
                {
                    try
                    {
                        if (jYqSqtw2XU.State == ConnectionState.Open || jYqSqtw2XU.State > ConnectionState.Connecting)
                        {
                            jYqSqtw2XU.Close();
                        }
                    }

                    catch
                    {

                    }

                    try
                    {
                        if (!IsSqlLite())
                        {
                            jYqSqtw2XU.Dispose();
                        }
                    }

                    catch
                    {

                    }
                    jYqSqtw2XU = null;
                }
            }
            finally
            {
                LastConnectionFailureKind = DatabaseConnectionFailureKind.Timeout;

                G06SLJ2yTg = null;
                hYbSJmvomS = null;

                ConnectionError = ConfigSuite.Internationalization.StringTable.Database_Connection_Error_Timeout;
            }
            return false;
        }

        bool HandleCommunicationException(Exception ex, string connectionError)
        {
            return HandleCommunicationException(ex, connectionError, ClassifyCommunicationFailure(ex));
        }

        /// <summary>
        /// Always returns false, and any exception during cleanup is swallowed.
        /// </summary>
        bool HandleCommunicationException(Exception ex, string connectionError, DatabaseConnectionFailureKind failureKind)
        {
            try
            {
                if (jYqSqtw2XU != null)
                {
                    try
                    {
                        if (jYqSqtw2XU.State == ConnectionState.Open || jYqSqtw2XU.State > ConnectionState.Connecting)
                        {
                            jYqSqtw2XU.Close();
                        }
                    }
                    catch (ObjectDisposedException)
                    {
                    }
                    if (!IsSqlLite())
                    {
                        jYqSqtw2XU.Dispose();
                    }
                    jYqSqtw2XU = null;
                }
                LastConnectionFailureKind = failureKind;
                ConnectionError = connectionError;
                HandleSuppressedSqliteCorruption(ex, LffS7Kjein, Dx7S1K6hr1);
                G06SLJ2yTg = null;
                hYbSJmvomS = null;
            }
            catch
            {
            }
            return false;
        }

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
                // Runs only when an exception is given; an override message alone leaves it
                // untouched.
                fZcSycxQTQ?.Clear();
            }
        }

        void ClearConnectionFailure()
        {
            LastConnectionFailureKind = DatabaseConnectionFailureKind.None;
            ConnectionError = null;
        }

        /// <summary>
        /// Checks the exception's own identity first, then the inner chain recursively, and the
        /// outer exception's description last.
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
            // Only these two kinds count as cached communication failures.
            return failureKind == DatabaseConnectionFailureKind.Timeout ||
                   failureKind == DatabaseConnectionFailureKind.ConnectionUnavailable;
        }

        bool CanRetryCachedConnectionFailure()
        {
            if (IsCommunicationFailureCached(LastConnectionFailureKind))
            {
                return true;
            }

            // Any recorded error text also permits a retry, so a Generic failure with a message
            // counts too.
            return !string.IsNullOrWhiteSpace(ConnectionError);
        }
    }
}
