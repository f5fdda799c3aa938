/*
 * Routes table writes for database connections that have a second configured connection, and
 * tracks per-connection health to decide where writes and reads go. A write with a secondary is
 * first persisted in a local queue, then tried against the primary; repeated disconnect-like
 * failures switch the connection to failover, where writes are copied to the secondary and reads
 * are redirected there. A 15-second timer replays queued entries into the primary, deletes their
 * copies from the secondary and returns the connection to Primary once nothing is pending. State
 * is kept in static dictionaries keyed case-insensitively by connection name, and each health
 * record doubles as its own lock.
 */
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Kernel.Helpers;
using Kernel.Messages;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;

namespace Kernel.DataBaseHelper
{
    /// <summary>
    /// Coordinates store-and-forward writes for connections that have a configured secondary database.
    /// Writes that cannot reach the primary are queued locally, mirrored to the secondary while failover
    /// is active, and automatically replayed into the primary database after recovery.
    /// </summary>
    public static class DatabaseStoreForwardCoordinator
    {
        /// <summary>
        /// Two disconnect-like failures inside one cooldown window switch a connection to
        /// FailoverToSecondary. The first failure only marks it PrimaryUnhealthy.
        /// </summary>
        private const int DisconnectFailuresBeforeFailover = 2;
        /// <summary>
        /// Length of a failure window, measured from the window's first failure rather than
        /// sliding. Failures at t=0 s and t=12 s fall in one window and trigger failover. Failures
        /// at t=0 s and t=25 s do not: the second one opens a new window with a count of 1.
        /// </summary>
        private static readonly TimeSpan CooldownDuration = TimeSpan.FromSeconds(20);
        /// <summary>
        /// Persistent queue of pending writes under the project's StoreForward folder.
        /// LogHealthTransition logs the same path when recovery starts.
        /// </summary>
        private static readonly StoreForwardQueueStore QueueStore = new StoreForwardQueueStore(Paths.AppendProjectPath("StoreForward"));
        /// <summary>
        /// One cached manager per connection name, created on first use. Primary and secondary
        /// connections share this cache because PrimaryManager is used for both.
        /// </summary>
        private static readonly ConcurrentDictionary<string, DatabaseManager> DatabaseManagers = new ConcurrentDictionary<string, DatabaseManager>(StringComparer.InvariantCultureIgnoreCase);
        /// <summary>
        /// Health records are created lazily by GetOrAdd. Each record is also the Monitor lock for
        /// its own state changes.
        /// </summary>
        private static readonly ConcurrentDictionary<string, ConnectionHealthState> HealthStates = new ConcurrentDictionary<string, ConnectionHealthState>(StringComparer.InvariantCultureIgnoreCase);
        /// <summary>
        /// Used as a set of connections that have a probe running; the byte value carries no
        /// meaning.
        /// </summary>
        private static readonly ConcurrentDictionary<string, byte> ActiveProbes = new ConcurrentDictionary<string, byte>(StringComparer.InvariantCultureIgnoreCase);
        /// <summary>
        /// Number of live saves per primary connection that currently own a queued entry. Replay skips
        /// entries of such connections so one entry is never handled by both paths at once.
        /// </summary>
        private static readonly ConcurrentDictionary<string, int> LiveSaveCounts = new ConcurrentDictionary<string, int>(StringComparer.InvariantCultureIgnoreCase);
        /// <summary>
        /// Created by the static initializer, so replay starts once the class is first used. The
        /// first tick comes after 15 seconds and later ticks follow every 15 seconds. Ticks can
        /// overlap, which ReplayInProgress guards against.
        /// </summary>
        private static readonly Timer RecoveryProbeTimer = new Timer(ReplayPrimaryTimerCallback, null, TimeSpan.FromSeconds(15), TimeSpan.FromSeconds(15));
        /// <summary>
        /// 0/1 flag, set and cleared with Interlocked.Exchange, so at most one replay pass runs at
        /// a time.
        /// </summary>
        private static int ReplayInProgress;
        /// <summary>
        /// Incremented in RaiseStateChanged on every real transition, whether or not the event has
        /// subscribers.
        /// </summary>
        private static long StateChangeVersionValue;

        /// <summary>
        /// Fires every time a primary/secondary failover state actually changes.
        /// </summary>
        public static event EventHandler<DatabaseFailoverStateChangedEventArgs> StateChanged;

        /// <summary>
        /// Monotonically increasing counter for failover state changes. Useful for diagnostics and for caches
        /// that need to know that a primary/secondary state transition has happened.
        /// </summary>
        public static long StateChangeVersion
        {
            // Interlocked.Read keeps the 64-bit read atomic on 32-bit processes.
            get { return Interlocked.Read(ref StateChangeVersionValue); }
        }

        /// <summary>
        /// Returns the current coordinator state for a primary connection.
        /// </summary>
        public static DatabaseFailoverState GetState(string primaryConnection)
        {
            // Blank names report Primary without creating a health record.
            if (string.IsNullOrWhiteSpace(primaryConnection))
                return DatabaseFailoverState.Primary;

            // An unknown connection gets a fresh record, so its state is the enum's default value
            // until a report changes it.
            return HealthStates.GetOrAdd(primaryConnection, new Func<string, ConnectionHealthState>((connection) => new ConnectionHealthState())).State;
        }

        /// <summary>
        /// Resolves the configured secondary connection for a primary connection.
        /// Empty means no store-forward secondary is configured.
        /// </summary>
        public static string GetSecondaryConnectionName(string primaryConnection)
        {
            // Returns empty unless both the primary and its named secondary exist in the project's
            // connection settings.
            if (string.IsNullOrWhiteSpace(primaryConnection))
                return string.Empty;

            List<string> connectionConfig;
            if (!ProjectSettingsHandler.DataBaseConnections.TryGetValue(primaryConnection, out connectionConfig))
                return string.Empty;

            // The raw settings list is normalized before the secondary name is read from it.
            connectionConfig = DbConnectionSettingsHelper.Normalize(connectionConfig);
            string secondaryConnection = DbConnectionSettingsHelper.GetSecondaryConnection(connectionConfig);

            // A secondary that names the primary itself, compared case-insensitively, counts as
            // none, which keeps a connection from failing over to itself.
            if (string.IsNullOrWhiteSpace(secondaryConnection) || secondaryConnection.Equals(primaryConnection, StringComparison.OrdinalIgnoreCase))
                return string.Empty;

            // A secondary that is named but has no connection settings of its own also disables
            // store-forward.
            return ProjectSettingsHandler.DataBaseConnections.ContainsKey(secondaryConnection)
                ? secondaryConnection
                : string.Empty;
        }

        /// <summary>
        /// Returns the connection that normal queries should use. When failover is active, this is the matching
        /// secondary connection; otherwise the original connection is returned.
        /// </summary>
        public static string GetEffectiveReadConnection(string primaryConnection)
        {
            // Without a secondary the name is returned unchanged, whatever the tracked state is.
            string secondaryConnection = GetSecondaryConnectionName(primaryConnection);
            if (string.IsNullOrWhiteSpace(secondaryConnection))
                return primaryConnection;

            // Only FailoverToSecondary redirects reads. PrimaryUnhealthy and RecoveringPrimary
            // still read from the primary.
            return GetState(primaryConnection) == DatabaseFailoverState.FailoverToSecondary
                ? secondaryConnection
                : primaryConnection;
        }

        /// <summary>
        /// Starts an asynchronous primary connection probe without running ping queries on the write path.
        /// </summary>
        public static void SchedulePrimaryProbe(string primaryConnection, string displayName = "")
        {
            // Connections without a usable secondary are never probed, since their health is not
            // tracked for failover.
            if (string.IsNullOrWhiteSpace(primaryConnection) || string.IsNullOrWhiteSpace(GetSecondaryConnectionName(primaryConnection)))
                return;

            // TryAdd fails while a probe for the same name (ignoring case) is still running, so a
            // connection has at most one probe in flight.
            if (!ActiveProbes.TryAdd(primaryConnection, 0))
                return;

            // The caller does not wait for the probe. Its outcome reaches the coordinator only
            // through the health reports inside ProbePrimaryConnection.
            Task.Run(() =>
            {
                try
                {
                    ProbePrimaryConnection(primaryConnection, displayName);
                }
                finally
                {
                    // The marker is removed in finally, so later probes can start even if this one
                    // throws.
                    byte ignored;
                    ActiveProbes.TryRemove(primaryConnection, out ignored);
                }
            });
        }

        /// <summary>
        /// Checks whether the primary database is reachable enough for normal reads. A success is reported to
        /// the store-forward coordinator; failure is reported through the same coordinator.
        /// </summary>
        public static bool ProbePrimaryConnection(string primaryConnection, string displayName = "")
        {
            if (string.IsNullOrWhiteSpace(primaryConnection))
                return false;

            // Uses the cached manager for this name, the same one that saves and replays use.
            DatabaseManager databaseManager = PrimaryManager(primaryConnection);
            if (databaseManager == null)
                return false;

            // On success, ReportConnectionSuccess resets the failure count. During failover it
            // moves the state to RecoveringPrimary or Primary, depending on the queue.
            if (databaseManager.TryValidateConnection(1))
            {
                ReportConnectionSuccess(primaryConnection);
                return true;
            }

            // The manager's error text and failure kind decide whether this failure counts toward
            // failover at all.
            ReportConnectionFailure(primaryConnection, GetConnectionError(databaseManager), databaseManager.LastConnectionFailureKind);
            return false;
        }

        /// <summary>
        /// Marks the primary database healthy without queueing anything.
        /// </summary>
        public static void ReportConnectionSuccess(string primaryConnection)
        {
            // Unlike failure reports, success is recorded even for connections without a
            // secondary; the state simply becomes Primary.
            ReportConnectionHealth(primaryConnection);
        }

        /// <summary>
        /// Marks the primary database unhealthy. The coordinator only fails over when the error looks like a
        /// disconnect/timeout condition, not for ordinary SQL/schema errors.
        /// </summary>
        public static void ReportConnectionFailure(string primaryConnection, string error, DatabaseConnectionFailureKind failureKind)
        {
            // Failures are dropped when the connection has no secondary or the error is not
            // disconnect-like; otherwise they count toward failover.
            UpdateHealthState(primaryConnection, error, failureKind);
        }

        /// <summary>
        /// Reports a read result so callbacks can let the coordinator influence health state without forcing
        /// every existing read method to return extra information. Only reads against the primary count.
        /// </summary>
        public static void ReportReadResult(string primaryConnection, string effectiveConnection, DatabaseManager databaseManager)
        {
            if (string.IsNullOrWhiteSpace(primaryConnection) || string.IsNullOrWhiteSpace(effectiveConnection) || databaseManager == null)
                return;

            // Reads that were already redirected to the secondary say nothing about the primary's
            // health and are ignored.
            if (!primaryConnection.Equals(effectiveConnection, StringComparison.InvariantCultureIgnoreCase))
                return;

            // An empty ConnectionError on the manager is read as a successful read.
            if (string.IsNullOrWhiteSpace(databaseManager.ConnectionError))
            {
                ReportConnectionSuccess(primaryConnection);
                return;
            }

            UpdateHealthState(primaryConnection, databaseManager.ConnectionError, databaseManager.LastConnectionFailureKind);
        }

        /// <summary>
        /// Returns true for failed primary reads that should be retried against the secondary database, which
        /// is only the case while failover is active.
        /// </summary>
        public static bool ShouldRetryReadOnSecondary(string primaryConnection, string effectiveConnection, DatabaseManager databaseManager)
        {
            if (string.IsNullOrWhiteSpace(primaryConnection) || string.IsNullOrWhiteSpace(effectiveConnection) || databaseManager == null)
                return false;

            if (!primaryConnection.Equals(effectiveConnection, StringComparison.InvariantCultureIgnoreCase))
                return false;

            // Without a secondary there is nothing to retry against.
            if (string.IsNullOrWhiteSpace(GetSecondaryConnectionName(primaryConnection)))
                return false;

            // A read that left no connection error on the manager did not fail and is not retried.
            if (string.IsNullOrWhiteSpace(databaseManager.ConnectionError))
                return false;

            // Because ReportReadResult may just have switched the state, calling it before this
            // check lets the failing read itself be retried.
            return GetState(primaryConnection) == DatabaseFailoverState.FailoverToSecondary;
        }

        /// <summary>
        /// Saves rows to the primary database when healthy. If the primary save fails because the primary is
        /// disconnected/unavailable, the same rows are written into that primary's configured secondary
        /// database and retained for replay. If failover is already active, the primary save is skipped and
        /// only the secondary is updated.
        /// </summary>
        public static DatabaseStoreForwardResult Save(string primaryConnection, string primaryTableName, List<List<DataBaseItems>> rows, IEnumerable<string> matchColumns, string displayName = "", bool tryConnect = true, string secondaryTableName = "")
        {
            // An empty result comes back for blank names or no rows: nothing is queued, saved or
            // reported.
            DatabaseStoreForwardResult result = new DatabaseStoreForwardResult();
            if (string.IsNullOrWhiteSpace(primaryConnection) || string.IsNullOrWhiteSpace(primaryTableName) || rows == null || rows.Count == 0)
                return result;

            string secondaryConnection = GetSecondaryConnectionName(primaryConnection);

            // No matching secondary configured. Keep the old direct behavior, but still report health.
            result.State = GetState(primaryConnection);
            if (string.IsNullOrWhiteSpace(secondaryConnection))
            {
                string primaryError;
                DatabaseConnectionFailureKind primaryKind;
                // The direct path does not filter out rows that already exist; the rows go
                // straight to the primary table.
                result.PrimarySaved = SavePart(primaryConnection, primaryTableName, rows, null, false, tryConnect, out primaryError, out primaryKind);
                result.PrimaryError = primaryError;
                if (result.PrimarySaved)
                    ReportConnectionSuccess(primaryConnection);
                else
                    UpdateHealthState(primaryConnection, primaryError, primaryKind);
                result.State = GetState(primaryConnection);
                return result;
            }

            // Primary and secondary tables share a name unless the caller gives a separate
            // secondary table.
            if (string.IsNullOrWhiteSpace(secondaryTableName))
                secondaryTableName = primaryTableName;
            // Incremented before the entry exists, so a replay pass starting now cannot pick up
            // this entry while the save is still working with it.
            LiveSaveCounts.AddOrUpdate(primaryConnection, 1, (key, count) => count + 1);
            try
            {
                // The rows are queued before any database write, so they stay available for replay
                // whatever the writes below do.
                StoreForwardQueueEntry queueEntry = QueueStore.Enqueue(primaryConnection, secondaryConnection, primaryTableName, secondaryTableName, displayName, rows, matchColumns);
                result.QueuedLocally = true;

                // During failover the entry is left in the queue; the replay timer later writes it
                // into the primary.
                if (GetState(primaryConnection) == DatabaseFailoverState.FailoverToSecondary)
                {
                    // Do not touch the primary while it is known to be unavailable. The entry is already queued.
                    MirrorQueueEntryToSecondary(queueEntry, rows, tryConnect, result);
                    result.State = GetState(primaryConnection);
                    return result;
                }

                string primarySaveError;
                DatabaseConnectionFailureKind primarySaveKind;
                // The live save does not filter existing rows. Only replay runs SavePart with the
                // filter flag set.
                result.PrimarySaved = SavePart(primaryConnection, primaryTableName, rows, null, false, tryConnect, out primarySaveError, out primarySaveKind);
                result.PrimaryError = primarySaveError;

                if (result.PrimarySaved)
                {
                    ReportConnectionSuccess(primaryConnection);
                    // A direct primary success needs no replay, so the queued copy is removed at
                    // once.
                    QueueStore.Delete(queueEntry);
                }
                else
                {
                    // The entry stays queued with the error recorded, so replay retries it even if
                    // this failure was not disconnect-like.
                    QueueStore.MarkError(queueEntry, primarySaveError);
                    UpdateHealthState(primaryConnection, primarySaveError, primarySaveKind);
                    // This failure may be the second one in the window and switch on failover. In
                    // that case the rows are copied to the secondary right away. After only one
                    // failure the state is PrimaryUnhealthy and nothing is mirrored yet.
                    if (GetState(primaryConnection) == DatabaseFailoverState.FailoverToSecondary)
                        MirrorQueueEntryToSecondary(queueEntry, rows, tryConnect, result);
                }

                result.State = GetState(primaryConnection);
                return result;
            }
            finally
            {
                // The decrement runs even when enqueueing throws. The count returns to 0 but the
                // key stays, and replay's liveSaves > 0 check allows for that.
                LiveSaveCounts.AddOrUpdate(primaryConnection, 0, (key, count) => count - 1);
            }
        }

        /// <summary>
        /// Returns a recovered primary connection to Primary. The replay timer calls this once no queued
        /// entries remain for the connection.
        /// </summary>
        public static void CompleteRecovery(string primaryConnection)
        {
            if (string.IsNullOrWhiteSpace(primaryConnection))
                return;

            // Same lazy record and lock object that UpdateHealthState and ReportConnectionHealth
            // use, so the three never change one connection's state at the same time.
            ConnectionHealthState healthState = HealthStates.GetOrAdd(primaryConnection, new Func<string, ConnectionHealthState>((connection) => new ConnectionHealthState()));
            bool lockTaken = false;
            try
            {
                Monitor.Enter(healthState, ref lockTaken);
                // The state is reset only from RecoveringPrimary. The caller decides that no entries remain
                // before calling this.
                if (healthState.State != DatabaseFailoverState.RecoveringPrimary)
                    return;
                // Always RecoveringPrimary here because of the check above. It is kept so the
                // transition can be logged and raised.
                DatabaseFailoverState oldState = healthState.State;
                healthState.State = DatabaseFailoverState.Primary;
                healthState.SuccessiveFailureCount = 0;
                // MinValue marks the failure window as closed, so the next failure opens a new
                // one.
                healthState.FailureWindowStartedAt = DateTime.MinValue;
                LogHealthTransition(primaryConnection, oldState, healthState.State, string.Empty);
            }
            finally
            {
                if (lockTaken)
                    Monitor.Exit(healthState);
            }
        }

        private static void ReplayPrimaryTimerCallback(object state)
        {
            // A tick that finds a pass still running returns at once instead of replaying the same
            // entries twice.
            if (Interlocked.Exchange(ref ReplayInProgress, 1) == 1)
                return;

            try
            {
                // Snapshot the files first so the replay loop never mutates a list that is still being enumerated.
                List<StoreForwardQueueEntry> entries = QueueStore.GetEntries().ToList();
                // Entries of every connection are processed in one pass, including entries queued
                // during PrimaryUnhealthy and never mirrored.
                foreach (StoreForwardQueueEntry queueEntry in entries)
                {
                    int liveSaves;
                    // An entry whose connection has a save in progress is skipped for this pass
                    // and retried on a later tick.
                    if (LiveSaveCounts.TryGetValue(queueEntry.PrimaryConnection, out liveSaves) && liveSaves > 0)
                        continue;

                    List<List<DataBaseItems>> rows = QueueStore.ReadDataRows(queueEntry);
                    string error;
                    DatabaseConnectionFailureKind failureKind;
                    // The filter flag is set and tryConnect is true. Rows whose match-column
                    // values already exist in the primary are dropped first, so a retried entry
                    // does not write them again. When all rows are dropped, SavePart reports
                    // success without writing.
                    if (!SavePart(queueEntry.PrimaryConnection, queueEntry.PrimaryTableName, rows, queueEntry.MatchColumns, true, true, out error, out failureKind))
                    {
                        QueueStore.MarkError(queueEntry, error);
                        // Failures during replay count toward failover like live failures, so
                        // replay alone can move a connection into failover.
                        UpdateHealthState(queueEntry.PrimaryConnection, error, failureKind);
                        if (GetState(queueEntry.PrimaryConnection) == DatabaseFailoverState.FailoverToSecondary)
                            MirrorQueueEntryToSecondary(queueEntry, rows, true, null);
                        continue;
                    }

                    // The entry is still in the queue at this point, so a connection in failover
                    // moves to RecoveringPrimary, not Primary.
                    ReportConnectionSuccess(queueEntry.PrimaryConnection);

                    string cleanupError;
                    // The entry has already reached the primary. If removing its copy from the
                    // secondary fails, the entry is kept and the whole entry is tried again on a
                    // later pass, where match-column filtering avoids writing its rows twice.
                    if (!TryCompleteSecondaryCleanup(queueEntry, rows, out cleanupError))
                    {
                        QueueStore.MarkError(queueEntry, cleanupError);
                        RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.Database, string.Format(StringTable.DatabaseStoreForward_PrimaryReplayCleanupPending, queueEntry.DisplayName, queueEntry.SecondaryConnection, cleanupError));
                        continue;
                    }

                    // The entry is deleted only after the primary write and any secondary cleanup
                    // have both succeeded.
                    QueueStore.Delete(queueEntry);
                }

                // Only connections seen in this pass's snapshot are checked for recovery.
                IEnumerable<string> primaryConnections = entries
                    .Select(entry => entry.PrimaryConnection)
                    .Distinct(StringComparer.InvariantCultureIgnoreCase);

                foreach (string primaryConnection in primaryConnections)
                {
                    // Connections in any other state keep their state here. Reaching Primary from
                    // failover always goes through RecoveringPrimary and this check.
                    if (GetState(primaryConnection) != DatabaseFailoverState.RecoveringPrimary)
                        continue;

                    // Recovery is complete once every queued entry for this connection has been replayed.
                    if (!QueueStore.HasPendingEntries(primaryConnection))
                        CompleteRecovery(primaryConnection);
                }
            }
            finally
            {
                // Cleared in finally, so an exception in one pass does not stop all later ticks.
                Interlocked.Exchange(ref ReplayInProgress, 0);
            }
        }

        private static void MirrorQueueEntryToSecondary(StoreForwardQueueEntry queueEntry, List<List<DataBaseItems>> rows, bool tryConnect, DatabaseStoreForwardResult result)
        {
            // The mirrored flag keeps the same rows from being written to the secondary more than
            // once, however often failover paths reach this entry.
            if (queueEntry == null || queueEntry.IsSecondaryMirrored || string.IsNullOrWhiteSpace(queueEntry.SecondaryConnection))
                return;

            string secondaryError;
            DatabaseConnectionFailureKind ignoredSecondaryKind;
            // Runs without the filter flag. The failure kind is thrown away, so secondary failures
            // never change any connection's health state.
            if (SavePart(queueEntry.SecondaryConnection, queueEntry.SecondaryTableName, rows, null, false, tryConnect, out secondaryError, out ignoredSecondaryKind))
            {
                // The mirrored mark is what later makes TryCompleteSecondaryCleanup delete these
                // rows from the secondary.
                QueueStore.MarkSecondaryMirrored(queueEntry, string.Empty);
                RuntimeLogger.Log(MessageSeverity.Info, RuntimeSource.Database, string.Format(StringTable.DatabaseStoreForward_MirroredToSecondary, queueEntry.DisplayName, queueEntry.SecondaryConnection));
                // The result is null when replay calls this, so only live saves report secondary
                // success or error to callers.
                if (result != null)
                    result.SecondarySaved = true;
                return;
            }

            // The entry stays unmirrored, so a later failover save or replay pass can try the copy
            // again.
            QueueStore.MarkError(queueEntry, secondaryError);
            RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.Database, string.Format(StringTable.DatabaseStoreForward_SecondaryHandlingFailed, queueEntry.SecondaryConnection, queueEntry.DisplayName, secondaryError));
            if (result != null)
                result.SecondaryError = secondaryError;
        }

        private static bool TryCompleteSecondaryCleanup(StoreForwardQueueEntry queueEntry, List<List<DataBaseItems>> rows, out string error)
        {
            error = string.Empty;

            // Entries never copied to the secondary have nothing to remove and count as cleaned.
            if (queueEntry == null || !queueEntry.IsSecondaryMirrored || string.IsNullOrWhiteSpace(queueEntry.SecondaryConnection))
                return true;

            // The secondary's manager comes from the same cache as primary managers.
            DatabaseManager secondaryManager = PrimaryManager(queueEntry.SecondaryConnection);
            if (secondaryManager == null)
            {
                error = StringTable.Database_Connection_Error;
                return false;
            }

            // Rows are found for deletion by the entry's match columns in the secondary table.
            if (secondaryManager.DeleteRows(queueEntry.SecondaryTableName, rows, queueEntry.MatchColumns))
            {
                RuntimeLogger.Log(MessageSeverity.Info, RuntimeSource.Database, string.Format(StringTable.DatabaseStoreForward_SecondaryCleanupRemoved, queueEntry.DisplayName, queueEntry.SecondaryConnection));
                return true;
            }

            error = GetConnectionError(secondaryManager);
            return false;
        }

        private static bool SavePart(string connection, string tableName, List<List<DataBaseItems>> rows, IEnumerable<string> matchColumns, bool ensureSchema, bool tryConnect, out string error, out DatabaseConnectionFailureKind failureKind)
        {
            // Defaults to a generic failure, so each early return below reports a connection error
            // with the Generic kind.
            error = StringTable.Database_Connection_Error;
            failureKind = DatabaseConnectionFailureKind.Generic;

            if (string.IsNullOrWhiteSpace(connection) || string.IsNullOrWhiteSpace(tableName) || rows == null || rows.Count == 0)
                return false;

            DatabaseManager databaseManager = PrimaryManager(connection);
            if (databaseManager == null)
                return false;

            // Columns are ensured from the first row only, so the schema step assumes every row
            // carries the same columns. A missing table fails here and is not created.
            if (!EnsureTableSchema(databaseManager, tableName, rows[0]))
            {
                error = GetConnectionError(databaseManager);
                failureKind = databaseManager.LastConnectionFailureKind;
                return false;
            }

            // The flag is named ensureSchema, but it only turns on filtering of rows that already
            // exist. The schema step above runs in every case.
            if (ensureSchema)
                rows = FilterExistingRows(databaseManager, tableName, rows, matchColumns);

            // Reached only when filtering removed every row. This is treated as a success with no
            // error.
            if (rows.Count == 0)
            {
                error = string.Empty;
                return true;
            }

            bool primarySaved = databaseManager.SaveRowsToTable(tableName, rows, true, tryConnect, true);
            // On success the error is cleared and the kind set to None; on failure both come from
            // the manager.
            error = primarySaved ? string.Empty : GetConnectionError(databaseManager);
            failureKind = primarySaved ? DatabaseConnectionFailureKind.None : databaseManager.LastConnectionFailureKind;
            return primarySaved;
        }

        private static DatabaseManager PrimaryManager(string connection)
        {
            if (string.IsNullOrWhiteSpace(connection))
                return null;

            // One manager per name, matched case-insensitively, created on first request.
            return DatabaseManagers.GetOrAdd(connection, new Func<string, DatabaseManager>((item) => new DatabaseManager(item)));
        }

        // Keeps tables identical for reads/writes by creating any columns that the grouped payload introduced.
        private static bool EnsureTableSchema(DatabaseManager databaseManager, string tableName, List<DataBaseItems> row)
        {
            if (databaseManager == null || string.IsNullOrWhiteSpace(tableName) || row == null)
                return false;

            if (!databaseManager.CheckTableExists(tableName))
                return false;

            // The column list is copied with a case-insensitive comparer, so a payload column that
            // differs only in case from an existing one is not created again.
            Dictionary<string, string> columns = new Dictionary<string, string>(databaseManager.GetColumnsName(tableName), StringComparer.InvariantCultureIgnoreCase);
            // An empty column list is a failure only when the manager also reports an error.
            // Otherwise every payload column is treated as missing and created.
            if (row.Count > 0 && columns.Count == 0 && (databaseManager.LastConnectionFailureKind != DatabaseConnectionFailureKind.None || !string.IsNullOrWhiteSpace(databaseManager.ConnectionError)))
                return false;

            foreach (DataBaseItems item in row)
            {
                if (columns.ContainsKey(item.ColumnName))
                    continue;

                string typeName = item.ColumnType;
                // VARCHAR gets a size by provider. Oracle and ODBC MySQL get VARCHAR(1000), SQL
                // Client gets VARCHAR(MAX), and other providers keep plain VARCHAR. Other types
                // pass through unchanged.
                if (typeName == "VARCHAR")
                {
                    if (databaseManager.IsOracle || databaseManager.IsOdbcMySql())
                        typeName += "(1000)";
                    else if (databaseManager.IsSqlClient)
                        typeName += "(MAX)";
                }

                // int.MinValue from CreateColumn means failure. Columns created before the failing
                // one stay in place.
                if (databaseManager.CreateColumn(tableName, item.ColumnName, typeName, true) == int.MinValue)
                    return false;
            }

            return true;
        }

        private static List<List<DataBaseItems>> FilterExistingRows(DatabaseManager databaseManager, string tableName, List<List<DataBaseItems>> rows, IEnumerable<string> matchColumns)
        {
            List<List<DataBaseItems>> result = new List<List<DataBaseItems>>();
            // A null list yields an empty result instead of throwing.
            foreach (List<DataBaseItems> row in rows ?? new List<List<DataBaseItems>>())
            {
                List<DataBaseItems> matchValues = MatchValues(row, matchColumns);
                // Rows that yield no match values, because no match columns were given or none
                // appear in the row, are always kept.
                if (matchValues.Count > 0 && databaseManager.RowExists(tableName, matchValues))
                    continue;

                result.Add(row);
            }
            return result;
        }

        private static List<DataBaseItems> MatchValues(List<DataBaseItems> row, IEnumerable<string> matchColumns)
        {
            List<DataBaseItems> result = new List<DataBaseItems>();
            if (row == null || matchColumns == null)
                return result;

            foreach (string column in matchColumns)
            {
                // Column names match case-insensitively, and match columns missing from the row
                // are skipped. With match columns Id and Ts, a row holding Id and Value yields
                // only the Id item.
                DataBaseItems item = row.FirstOrDefault(candidate => candidate.ColumnName.Equals(column, StringComparison.OrdinalIgnoreCase));
                if (item != null)
                    result.Add(new DataBaseItems(item.ColumnName, item.ColumnValue, item.ColumnType, item.DbType, false, false));
            }

            return result;
        }

        private static string GetConnectionError(DatabaseManager databaseManager)
        {
            // Falls back to the generic connection error when the manager is null or has an empty
            // error.
            return databaseManager == null || string.IsNullOrWhiteSpace(databaseManager.ConnectionError)
                ? StringTable.Database_Connection_Error
                : databaseManager.ConnectionError;
        }

        private static void UpdateHealthState(string primaryConnection, string error, DatabaseConnectionFailureKind failureKind)
        {
            if (string.IsNullOrWhiteSpace(primaryConnection))
                return;

            // Connections without a secondary get no health tracking for failures, so failures
            // alone never move them out of their state.
            if (string.IsNullOrWhiteSpace(GetSecondaryConnectionName(primaryConnection)))
                return;

            ConnectionHealthState healthState = HealthStates.GetOrAdd(primaryConnection, new Func<string, ConnectionHealthState>((connection) => new ConnectionHealthState()));
            bool lockTaken = false;
            try
            {
                Monitor.Enter(healthState, ref lockTaken);
                // Non-disconnect failures leave the state, the count and the window untouched.
                // They neither count toward failover nor reset progress toward it.
                if (!IsDisconnectLikeFailure(error, failureKind))
                    return;

                DatabaseFailoverState oldState = healthState.State;
                DateTime now = DateTime.UtcNow;
                // A window that is closed or older than CooldownDuration is restarted, and this
                // failure counts as the first of the new window.
                if (healthState.FailureWindowStartedAt == DateTime.MinValue || now - healthState.FailureWindowStartedAt > CooldownDuration)
                {
                    healthState.FailureWindowStartedAt = now;
                    healthState.SuccessiveFailureCount = 0;
                }

                healthState.SuccessiveFailureCount += 1;

                // A connection already in failover whose window expired stays in
                // FailoverToSecondary. From RecoveringPrimary, a single disconnect-like failure
                // drops it to PrimaryUnhealthy, so reads return to the primary until a second
                // failure arrives.
                if (healthState.SuccessiveFailureCount >= DisconnectFailuresBeforeFailover)
                    healthState.State = DatabaseFailoverState.FailoverToSecondary;
                else if (healthState.State != DatabaseFailoverState.FailoverToSecondary)
                    healthState.State = DatabaseFailoverState.PrimaryUnhealthy;

                // The error text goes into the log only when the state actually changed.
                LogHealthTransition(primaryConnection, oldState, healthState.State, error);
            }
            finally
            {
                if (lockTaken)
                    Monitor.Exit(healthState);
            }
        }

        private static void ReportConnectionHealth(string primaryConnection)
        {
            if (string.IsNullOrWhiteSpace(primaryConnection))
                return;

            // Unlike UpdateHealthState, this does not require a secondary, so a success for any
            // named connection creates a record.
            ConnectionHealthState healthState = HealthStates.GetOrAdd(primaryConnection, new Func<string, ConnectionHealthState>((connection) => new ConnectionHealthState()));
            bool lockTaken = false;
            try
            {
                Monitor.Enter(healthState, ref lockTaken);
                DatabaseFailoverState oldState = healthState.State;

                // A successful connection while failover or recovery is active only indicates that primary is
                // reachable again. Stay in RecoveringPrimary while queued entries for this connection remain;
                // the background replay loop moves it to Primary once they are gone.
                if (healthState.State == DatabaseFailoverState.FailoverToSecondary || healthState.State == DatabaseFailoverState.RecoveringPrimary)
                    healthState.State = QueueStore.HasPendingEntries(primaryConnection) ? DatabaseFailoverState.RecoveringPrimary : DatabaseFailoverState.Primary;
                else
                    healthState.State = DatabaseFailoverState.Primary;

                // Any success ends the failure window, so a later failure starts counting from one
                // again.
                healthState.SuccessiveFailureCount = 0;
                healthState.FailureWindowStartedAt = DateTime.MinValue;

                LogHealthTransition(primaryConnection, oldState, healthState.State, string.Empty);
            }
            finally
            {
                if (lockTaken)
                    Monitor.Exit(healthState);
            }
        }

        // Only connection/availability problems count. SQL, schema, constraint, and other
        // ordinary database errors should not force a full failover.
        private static bool IsDisconnectLikeFailure(string error, DatabaseConnectionFailureKind failureKind)
        {
            // Timeout and ConnectionUnavailable count whatever the error text says. Any other kind
            // counts only if its text looks like a timeout.
            if (failureKind == DatabaseConnectionFailureKind.Timeout)
                return true;

            if (failureKind == DatabaseConnectionFailureKind.ConnectionUnavailable)
                return true;

            return IsTimeoutLikeFailure(error);
        }

        private static bool IsTimeoutLikeFailure(string error)
        {
            if (string.IsNullOrWhiteSpace(error))
                return false;

            // Case-insensitive substring checks, so text such as "Connection Timeout Expired" or
            // "operation timed out" counts as disconnect-like.
            return error.Equals(StringTable.Database_Connection_Error_Timeout, StringComparison.InvariantCultureIgnoreCase)
                || error.IndexOf("timeout", StringComparison.InvariantCultureIgnoreCase) >= 0
                || error.IndexOf("timed out", StringComparison.InvariantCultureIgnoreCase) >= 0;
        }

        // Writes only the intentional state transitions to the application log. Individual deferred queue rows
        // still log separately, but failover/recovery visibility is valuable for diagnostics.
        private static void LogHealthTransition(string primaryConnection, DatabaseFailoverState oldState, DatabaseFailoverState newState, string error)
        {
            // Repeated reports of the same state are neither logged nor raised, so
            // StateChangeVersion counts only real transitions.
            if (oldState == newState)
                return;

            // The secondary name is resolved here only for the failover message.
            string secondaryConnection = GetSecondaryConnectionName(primaryConnection);
            switch (newState)
            {
                case DatabaseFailoverState.PrimaryUnhealthy:
                    RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.Database, string.Format(StringTable.DatabaseStoreForward_PrimaryUnhealthy, primaryConnection, error));
                    break;
                case DatabaseFailoverState.FailoverToSecondary:
                    RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.Database, string.Format(StringTable.DatabaseStoreForward_FailoverActivated, primaryConnection, secondaryConnection, error));
                    break;
                case DatabaseFailoverState.RecoveringPrimary:
                    RuntimeLogger.Log(MessageSeverity.Info, RuntimeSource.Database, string.Format(StringTable.DatabaseStoreForward_PrimaryRecoveredReplay, primaryConnection, Paths.AppendProjectPath("StoreForward")));
                    break;
                case DatabaseFailoverState.Primary:
                    RuntimeLogger.Log(MessageSeverity.Info, RuntimeSource.Database, string.Format(StringTable.DatabaseStoreForward_PrimaryResumed, primaryConnection));
                    break;
            }

            // Every caller holds the health record's lock at this point, so subscribers run while
            // that connection's state is locked.
            RaiseStateChanged(primaryConnection, oldState, newState);
        }

        // Announces a state transition outside the coordinator without letting a subscriber exception break
        // store-forward health tracking. The event is intentionally coarse: receivers should re-read the
        // coordinator state rather than infer primary/secondary membership from the connection name alone.
        private static void RaiseStateChanged(string primaryConnection, DatabaseFailoverState oldState, DatabaseFailoverState newState)
        {
            // The version is bumped before the subscriber check, so it rises even when nobody
            // listens.
            Interlocked.Increment(ref StateChangeVersionValue);
            // Copying the delegate to a local keeps a subscriber that unsubscribes between the
            // null check and the call from causing a null invocation.
            EventHandler<DatabaseFailoverStateChangedEventArgs> handler = StateChanged;
            if (handler == null)
                return;

            try
            {
                // The sender is null because the coordinator is static. Receivers get the
                // connection name and both states.
                handler(null, new DatabaseFailoverStateChangedEventArgs
                {
                    PrimaryConnection = primaryConnection ?? string.Empty,
                    PreviousState = oldState,
                    CurrentState = newState,
                    OccurredAtUtc = DateTime.UtcNow
                });
            }
            catch (Exception ex)
            {
                // A throwing subscriber is logged at Error level and does not reach the caller;
                // state tracking continues.
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Database, string.Format(StringTable.DatabaseStoreForward_StateNotificationFailed, primaryConnection, ex.Message));
            }
        }

        /// <summary>
        /// Mutable per-connection health record. Every change to it is made while holding a Monitor
        /// lock on the record itself.
        /// </summary>
        private sealed class ConnectionHealthState
        {
            public DatabaseFailoverState State { get; set; }

            public int SuccessiveFailureCount { get; set; }

            /// <summary>
            /// MinValue means no failure window is open.
            /// </summary>
            public DateTime FailureWindowStartedAt { get; set; } = DateTime.MinValue;
        }
    }
}
