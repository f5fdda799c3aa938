/*
 * Keeps, inside the process, a registry of client sessions, the namespace paths each session
 * publishes, the latest value per path, and two-way write traffic between requesters and path
 * owners. A client calls RegisterApplication for a session id, declares its paths through
 * RegisterPublishedTag, ReplacePublishedTags or SyncPublishedTags, and only then can PublishValue
 * store values for those paths. GetSnapshots reads those values back. RequestWrite queues a write
 * for the session that owns the path; that session drains it with DequeueWrites and reports back
 * through CompleteWrite, which routes the result to the requester's DequeueWriteResults queue.
 * Every public method except BrowseNamespace holds syncRoot while it reads or changes the shared
 * dictionaries.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using ConfigSuite.ProjectSettings;
using ServiceCommonTypes;
using ServiceCommonTypes.DataExchange;

namespace Kernel.DataExchange
{
    /// <summary>
    /// In-process implementation of the current-value broker contract.
    /// </summary>
    public sealed class InMemoryDataExchangeBroker : IDataExchangeBroker
    {
        /// <summary>
        /// Shared process-wide broker. The constructor is public, so any other instance keeps its
        /// own separate state.
        /// </summary>
        public static InMemoryDataExchangeBroker Instance { get; } = new InMemoryDataExchangeBroker();

        /// <summary>
        /// Guards every dictionary, the diagnostics queue and sequenceCounter below; each public
        /// method except BrowseNamespace takes it before touching them.
        /// </summary>
        private readonly object syncRoot = new();
        /// <summary>
        /// Session id to live session. Ids are compared case-insensitively, like every other key in
        /// this class.
        /// </summary>
        private readonly Dictionary<string, BrokerSession> sessionsById = new(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Despite the field name, this maps the "application|machine" key from BuildSessionKey to
        /// the session id. It is what lets a reconnect reuse an existing session.
        /// </summary>
        private readonly Dictionary<string, string> sessionKeyById = new(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Normalized namespace path to the descriptor stored for it.
        /// </summary>
        private readonly Dictionary<string, PublishedTagDescriptor> publishedTagsByPath = new(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Normalized path to the id of its single owning session. upsertPublishedTagCore and
        /// normalizeSetDescriptors refuse a path that another session already owns.
        /// </summary>
        private readonly Dictionary<string, string> publishedTagOwnerSessionIdByPath = new(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Latest published payload per path. Only PublishValue adds entries, and only for paths
        /// the publishing session owns.
        /// </summary>
        private readonly Dictionary<string, DataExchangeValuePayload> latestValuesByPath = new(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// First-in, first-out queue of write requests, keyed by the owning session that must carry
        /// them out.
        /// </summary>
        private readonly Dictionary<string, List<DataExchangeWriteRequest>> pendingWritesBySessionId = new(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Request id to the requester session that will receive the result. An entry exists only
        /// when the requester was registered at the time of RequestWrite.
        /// </summary>
        private readonly Dictionary<string, string> pendingWriteOwnerSessionIdByRequestId = new(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Completed write results waiting for their requester session to dequeue them.
        /// </summary>
        private readonly Dictionary<string, List<DataExchangeWriteResult>> writeResultsBySessionId = new(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Partial publish sets keyed by "sessionId:syncId", held until a call arrives with
        /// syncComplete set.
        /// </summary>
        private readonly Dictionary<string, PendingPublishSync> pendingPublishSyncsByKey = new(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Recent diagnostic messages. AddDiagnostic keeps at most 100 and drops the oldest first.
        /// </summary>
        private readonly Queue<string> diagnostics = new();
        private readonly NamespaceMetadataRegistry namespaceRegistry = new();
        private readonly DataExchangeRollingMetrics globalMetrics = new();
        /// <summary>
        /// Fallback sequence number for payloads that arrive without one. It is pre-incremented, so
        /// the first number assigned is 1.
        /// </summary>
        private long sequenceCounter;

        /// <summary>
        /// All state comes from the field initializers, so nothing is done here.
        /// </summary>
        public InMemoryDataExchangeBroker()
        {
        }

        /// <summary>
        /// Registers a remote broker session using a combined application/machine identity lookup.
        /// </summary>
        public string RegisterApplication(string applicationName, string machineName)
        {
            // Lookup and insert happen under the lock, so two concurrent registrations with the
            // same identity cannot create two sessions.
            lock (syncRoot)
            {
                // Names are trimmed and null becomes "", so " Mixer " and "Mixer" map to the same
                // session.
                string normalizedApplicationName = applicationName?.Trim() ?? "";
                string normalizedMachineName = machineName?.Trim() ?? "";
                // For example, "Mixer" and "PC1" give "Mixer|PC1". The dictionary ignores case, so
                // "mixer|pc1" finds the same session.
                string sessionKey = BuildSessionKey(normalizedApplicationName, normalizedMachineName);
                // A repeat registration returns the existing id and raises ConnectionCount. The
                // session is removed only after one DisconnectApplication per registration.
                if (sessionKeyById.TryGetValue(sessionKey, out string? existingSessionId))
                {
                    touchSession(existingSessionId);
                    BrokerSession existingSession = sessionsById[existingSessionId];
                    existingSession.ConnectionCount++;
                    return existingSessionId;
                }

                // A new 32-character hex id without dashes.
                string sessionId = Guid.NewGuid().ToString("N");
                sessionsById[sessionId] = new BrokerSession
                {
                    SessionId = sessionId,
                    ApplicationName = normalizedApplicationName,
                    MachineName = normalizedMachineName,
                    ConnectionCount = 1,
                    LastConnectedUtc = DateTime.UtcNow
                };
                sessionKeyById[sessionKey] = sessionId;
                AddDiagnostic($"broker connected: {normalizedApplicationName}@{normalizedMachineName}");
                return sessionId;
            }
        }

        /// <summary>
        /// Reference-counted release: each call undoes one RegisterApplication, and only the last
        /// one tears the session down along with everything it owns.
        /// </summary>
        public void DisconnectApplication(string sessionId)
        {
            // Unlike RegisterApplication, the id is not trimmed, so it must match the stored id
            // apart from case.
            string normalizedSessionId = sessionId;
            if (string.IsNullOrWhiteSpace(normalizedSessionId))
            {
                return;
            }

            lock (syncRoot)
            {
                if (!sessionsById.TryGetValue(normalizedSessionId, out BrokerSession? session))
                {
                    return;
                }

                // For example, a count of 2 drops to 1 and the session, its paths and its queues
                // all stay.
                if (session.ConnectionCount > 1)
                {
                    session.ConnectionCount--;
                    session.LastConnectedUtc = DateTime.UtcNow;
                    AddDiagnostic($"broker connection released: {session.ApplicationName}@{session.MachineName}");
                    return;
                }

                // SessionKey is rebuilt from the stored, already-trimmed names, so it matches the
                // key added at registration.
                sessionKeyById.Remove(session.SessionKey);
                AddDiagnostic($"broker disconnected: {session.ApplicationName}@{session.MachineName}");
                // Drops the session's paths, their latest values and registry nodes, and rejects the
                // writes queued to this session to their requesters.
                removeSessionTags(normalizedSessionId);
                pendingWritesBySessionId.Remove(normalizedSessionId);
                // Results that this session had not yet dequeued as a requester are discarded.
                writeResultsBySessionId.Remove(normalizedSessionId);

                // SyncPublishedTags builds sync keys as sessionId + ":" + syncId, so this prefix
                // match finds this session's unfinished publish sets.
                List<string> ownedSyncKeys = pendingPublishSyncsByKey.Keys
                    .Where(syncKey => syncKey.StartsWith(normalizedSessionId + ":", StringComparison.OrdinalIgnoreCase))
                    .ToList();
                foreach (string syncKey in ownedSyncKeys)
                {
                    pendingPublishSyncsByKey.Remove(syncKey);
                }

                // These are writes this session requested from other owners. With their routing
                // entries gone, a later CompleteWrite for them is only logged.
                List<string> ownedPendingRequestIds = pendingWriteOwnerSessionIdByRequestId
                    .Where(entry => string.Equals(entry.Value, normalizedSessionId, StringComparison.OrdinalIgnoreCase))
                    .Select(entry => entry.Key)
                    .ToList();
                foreach (string requestId in ownedPendingRequestIds)
                {
                    pendingWriteOwnerSessionIdByRequestId.Remove(requestId);
                }

                // The session is removed last; removeSessionTags above still needs it while it
                // works.
                sessionsById.Remove(normalizedSessionId);
            }
        }

        /// <summary>
        /// Registers or updates one published namespace path.
        /// </summary>
        public void RegisterPublishedTag(string sessionId, PublishedTagDescriptor descriptor)
        {
            // A blank session id or a null descriptor is ignored silently. An unregistered session
            // or an invalid path throws inside upsertPublishedTagCore.
            if (string.IsNullOrWhiteSpace(sessionId) || descriptor == null)
            {
                return;
            }

            lock (syncRoot)
            {
                // Adds a new path, or updates one this session already owns. Paths not named here
                // are left as they are.
                upsertPublishedTagCore(sessionId, descriptor);
            }
        }

        /// <summary>
        /// Attempts to replace the currently published tag namespace on the broker.
        /// </summary>
        public void ReplacePublishedTags(string sessionId, IReadOnlyCollection<PublishedTagDescriptor> descriptors)
        {
            if (string.IsNullOrWhiteSpace(sessionId))
            {
                return;
            }

            lock (syncRoot)
            {
                // Sessions that are not registered throw instead of being ignored, unlike the
                // blank-id case above.
                if (!sessionsById.ContainsKey(sessionId))
                {
                    throw new InvalidOperationException("Data Exchange session is not registered.");
                }

                // The whole set is checked before any change: an invalid path, a duplicate, or a
                // path owned by another session throws here, and the published set stays as it
                // was.
                List<PublishedTagDescriptor> normalizedDescriptors = normalizeSetDescriptors(sessionId, descriptors);
                // Paths this session owned but left out of the set are removed, and writes queued
                // for them are rejected.
                applyPublishedTagSetReplacement(sessionId, normalizedDescriptors);
                AddDiagnostic($"publish set replaced: {normalizedDescriptors.Count} tag(s)");
            }
        }

        /// <summary>
        /// Accumulates one publish set batch and applies the set once the sync is complete.
        /// </summary>
        public void SyncPublishedTags(string sessionId, string syncId, IReadOnlyCollection<PublishedTagDescriptor> descriptors, bool syncComplete)
        {
            if (string.IsNullOrWhiteSpace(sessionId))
            {
                return;
            }

            lock (syncRoot)
            {
                if (!sessionsById.ContainsKey(sessionId))
                {
                    throw new InvalidOperationException("Data Exchange session is not registered.");
                }

                // A blank syncId gets a fresh id, so later calls cannot add to that batch; it
                // takes effect only if this same call has syncComplete set.
                string normalizedSyncId = string.IsNullOrWhiteSpace(syncId)
                    ? Guid.NewGuid().ToString("N")
                    : syncId.Trim();
                // For example, session "ab12" with sync "s7" accumulates under "ab12:s7".
                string syncKey = sessionId + ":" + normalizedSyncId;
                if (!pendingPublishSyncsByKey.TryGetValue(syncKey, out PendingPublishSync? pendingSync))
                {
                    pendingSync = new PendingPublishSync();
                    pendingPublishSyncsByKey[syncKey] = pendingSync;
                }

                // Null descriptors are dropped here, but duplicates pile up across batches and
                // make normalizeSetDescriptors throw when the set is completed.
                pendingSync.Descriptors.AddRange((descriptors ?? Array.Empty<PublishedTagDescriptor>()).Where(descriptor => descriptor != null));
                pendingSync.LastUpdatedUtc = DateTime.UtcNow;
                // Incomplete batches leave the published set untouched.
                if (!syncComplete)
                {
                    return;
                }

                // Validation runs only on completion. If it throws, the remove below is skipped
                // and the accumulated batch stays under its key.
                List<PublishedTagDescriptor> normalizedDescriptors = normalizeSetDescriptors(sessionId, pendingSync.Descriptors);
                applyPublishedTagSetReplacement(sessionId, normalizedDescriptors);
                pendingPublishSyncsByKey.Remove(syncKey);
                AddDiagnostic($"publish set replaced: {normalizedDescriptors.Count} tag(s)");
            }
        }

        /// <summary>
        /// Publishes the latest value for one namespace path.
        /// </summary>
        public void PublishValue(string sessionId, DataExchangeValuePayload payload)
        {
            // Invalid input, unknown sessions and rejected paths all return without an exception;
            // only the last two leave a diagnostic.
            if (payload == null || string.IsNullOrWhiteSpace(sessionId))
            {
                return;
            }

            // Started before the lock, so the recorded latency includes any time spent waiting for
            // it.
            Stopwatch stopwatch = Stopwatch.StartNew();
            lock (syncRoot)
            {
                if (!sessionsById.TryGetValue(sessionId, out BrokerSession? session))
                {
                    return;
                }

                NamespacePathValidationResult validation = NamespacePathValidator.Validate(payload.NamespacePath);
                if (!validation.IsValid)
                {
                    AddDiagnostic("publish rejected: " + validation.ErrorMessage);
                    return;
                }

                string namespacePath = validation.NormalizedPath;
                // A session may publish only paths it has registered and owns; anything else is
                // rejected with a diagnostic.
                if (!publishedTagOwnerSessionIdByPath.TryGetValue(namespacePath, out string? ownerSessionId) ||
                    !string.Equals(ownerSessionId, sessionId, StringComparison.OrdinalIgnoreCase))
                {
                    AddDiagnostic($"publish rejected: '{namespacePath}' is not registered for this session.");
                    return;
                }

                touchSession(sessionId);
                // The caller's payload object itself is stored, with its path changed to the
                // normalized form. GetSnapshots therefore returns clones rather than this object.
                payload.NamespacePath = namespacePath;
                // A positive sequence number from the caller is kept; zero or a negative one is
                // replaced, for example with 1, 2, 3 on successive calls.
                if (payload.SequenceNumber <= 0)
                {
                    payload.SequenceNumber = ++sequenceCounter;
                }

                latestValuesByPath[payload.NamespacePath] = payload;
                // Keeps the browse registry's view of this path in step with the latest value.
                namespaceRegistry.Update(payload);
                // RecordPublishBatch calls the same method with the arguments the other way round,
                // (0, 1).
                session.Metrics.RecordPublish(1, 0);
                session.Metrics.RecordLatency(stopwatch.Elapsed);
                globalMetrics.RecordPublish(1, 0);
                globalMetrics.RecordLatency(stopwatch.Elapsed);
            }
        }

        /// <summary>
        /// The global metrics are updated even when the session id is blank or unknown; only the
        /// per-session metrics need a match.
        /// </summary>
        public void RecordPublishBatch(string sessionId, int valueCount = 0)
        {
            lock (syncRoot)
            {
                if (!string.IsNullOrWhiteSpace(sessionId) &&
                    sessionsById.TryGetValue(sessionId, out BrokerSession? session))
                {
                    session.Metrics.RecordPublish(0, 1);
                    session.Metrics.RecordBatch(valueCount);
                }

                globalMetrics.RecordPublish(0, 1);
                globalMetrics.RecordBatch(valueCount);
            }
        }

        public IReadOnlyList<NamespaceNodeMetadata> BrowseNamespace(string pathPrefix)
        {
            // Delegates straight to the namespace registry, which RegisterPublishedTag, the
            // replace paths and PublishValue keep up to date.
            return namespaceRegistry.Browse(pathPrefix);
        }

        /// <summary>
        /// Returns the latest values and descriptors for the requested namespace paths.
        /// </summary>
        public IReadOnlyList<DataExchangeValuePayload> GetSnapshots(string sessionId, IReadOnlyCollection<string> namespacePaths)
        {
            Stopwatch stopwatch = Stopwatch.StartNew();
            lock (syncRoot)
            {
                // An empty request returns before any session bookkeeping or metrics are recorded.
                if (namespacePaths == null || namespacePaths.Count == 0)
                {
                    return Array.Empty<DataExchangeValuePayload>();
                }

                BrokerSession? session = null;
                // A known caller's RequestedPaths is cleared and rebuilt from this request alone.
                // GetStatus counts these as remote tags and checks them for bad quality.
                if (!string.IsNullOrWhiteSpace(sessionId) && sessionsById.TryGetValue(sessionId, out session))
                {
                    session.LastConnectedUtc = DateTime.UtcNow;
                    session.RequestedPaths.Clear();
                }

                List<DataExchangeValuePayload> values = new();
                foreach (string namespacePath in namespacePaths)
                {
                    // Paths are normalized but not validated, so a malformed path just finds no
                    // entry and is left out.
                    string normalizedPath = NamespacePathValidator.NormalizePath(namespacePath);
                    if (session != null && !string.IsNullOrWhiteSpace(normalizedPath))
                    {
                        session.RequestedPaths.Add(normalizedPath);
                    }

                    // A stored value is returned as a clone, so the caller cannot change the
                    // broker's copy through the result.
                    if (latestValuesByPath.TryGetValue(normalizedPath, out DataExchangeValuePayload? storedValue))
                    {
                        values.Add(cloneValue(storedValue));
                        continue;
                    }

                    // A path that is declared but has never had a value gets a placeholder with
                    // HasValue false. Paths with neither a value nor a descriptor are omitted, so
                    // the result can be shorter than the request.
                    if (publishedTagsByPath.TryGetValue(normalizedPath, out PublishedTagDescriptor? descriptor))
                    {
                        values.Add(new DataExchangeValuePayload
                        {
                            NamespacePath = normalizedPath,
                            DataType = descriptor.DataType,
                            SourceApplicationName = descriptor.SourceApplicationName,
                            SourceMachineName = descriptor.SourceMachineName,
                            SourceTagName = descriptor.SourceTagName,
                            AccessMode = descriptor.AccessMode,
                            HasValue = false
                        });
                    }
                }

                if (session != null)
                {
                    // Counts one snapshot request along with the number of values returned. The
                    // batch size is the number of paths requested, so unknown paths count too.
                    session.Metrics.RecordSnapshot(1, values.Count);
                    session.Metrics.RecordBatch(namespacePaths.Count);
                    session.Metrics.RecordLatency(stopwatch.Elapsed);
                }

                globalMetrics.RecordSnapshot(1, values.Count);
                globalMetrics.RecordBatch(namespacePaths.Count);
                globalMetrics.RecordLatency(stopwatch.Elapsed);
                return values;
            }
        }

        /// <summary>
        /// Queues a write request for the source application that owns the requested namespace path.
        /// </summary>
        public DataExchangeWriteResult RequestWrite(DataExchangeWriteRequest request)
        {
            lock (syncRoot)
            {
                // Checks run in order: a path is given, the path is published, it is ReadWrite,
                // its owner is still registered, and the owner's queue has room. The first failure
                // returns a rejection without queuing anything.
                if (request == null || string.IsNullOrWhiteSpace(request.NamespacePath))
                {
                    // With a null request, the null RequestId becomes "" inside buildWriteResult.
                    return buildWriteResult(request?.RequestId, false, "Rejected", "NamespacePath is required.");
                }

                string normalizedPath = NamespacePathValidator.NormalizePath(request.NamespacePath);
                if (!publishedTagsByPath.TryGetValue(normalizedPath, out PublishedTagDescriptor? descriptor))
                {
                    return buildWriteResult(request.RequestId, false, "Rejected", $"NamespacePath '{normalizedPath}' is unavailable.");
                }

                if (descriptor.AccessMode != PublishAccess.ReadWrite)
                {
                    return buildWriteResult(request.RequestId, false, "Rejected", $"NamespacePath '{normalizedPath}' is read-only.");
                }

                if (!publishedTagOwnerSessionIdByPath.TryGetValue(normalizedPath, out string? sessionId) ||
                    !sessionsById.ContainsKey(sessionId))
                {
                    return buildWriteResult(request.RequestId, false, "Rejected", $"Source application for '{normalizedPath}' is unavailable.");
                }

                if (!pendingWritesBySessionId.TryGetValue(sessionId, out List<DataExchangeWriteRequest>? pendingWrites))
                {
                    pendingWrites = new List<DataExchangeWriteRequest>();
                    pendingWritesBySessionId[sessionId] = pendingWrites;
                }

                // The setting is clamped to at least 1; for example, 0 or -3 becomes a limit of
                // one queued write.
                int queueLimit = normalizePendingWriteLimit(ProjectSettingsHandler.DataExchangeMaxPendingWritesPerSession);
                // When the queue is full, the rejection is counted against the owner session,
                // whose queue is full, not against the requester.
                if (pendingWrites.Count >= queueLimit)
                {
                    if (sessionsById.TryGetValue(sessionId, out BrokerSession? ownerSession))
                    {
                        ownerSession.RejectedWriteCount++;
                    }

                    return new DataExchangeWriteResult
                    {
                        RequestId = request.RequestId,
                        Accepted = false,
                        State = "Rejected",
                        CompletedAtUtc = DateTime.UtcNow,
                        Message = $"Write queue for source application of '{normalizedPath}' is full."
                    };
                }

                touchSession(sessionId);
                // The caller's request object is changed and queued as it is, not copied.
                request.NamespacePath = normalizedPath;
                // A request without an id gets a new one, which is returned in the result so the
                // requester can match completions.
                if (string.IsNullOrWhiteSpace(request.RequestId))
                {
                    request.RequestId = Guid.NewGuid().ToString("N");
                }

                // Only a requester that is registered at this moment has its result routed back;
                // for any other, CompleteWrite only logs the outcome.
                if (!string.IsNullOrWhiteSpace(request.RequesterSessionId) &&
                    sessionsById.ContainsKey(request.RequesterSessionId))
                {
                    pendingWriteOwnerSessionIdByRequestId[request.RequestId] = request.RequesterSessionId;
                }

                pendingWrites.Add(request);
                AddDiagnostic($"write request sent: {normalizedPath}");
                // An accepted request gets a result with CompletedAtUtc null, because the owner
                // has not carried it out yet.
                return buildWriteResult(request.RequestId, true, "Accepted", "Write request accepted.");
            }
        }

        /// <summary>
        /// Dequeues a batch of queued write requests for one source application session.
        /// </summary>
        public IReadOnlyList<DataExchangeWriteRequest> DequeueWrites(string sessionId, int maxCount = 0)
        {
            lock (syncRoot)
            {
                // A poll by the owner also marks its session as recently active.
                touchSession(sessionId);
                if (!pendingWritesBySessionId.TryGetValue(sessionId, out List<DataExchangeWriteRequest>? pendingWrites) ||
                    pendingWrites.Count == 0)
                {
                    return Array.Empty<DataExchangeWriteRequest>();
                }

                // A positive maxCount wins. Otherwise the configured batch size is used, clamped
                // to at least 1.
                int batchSize = maxCount > 0
                    ? maxCount
                    : normalizeBatchSize(ProjectSettingsHandler.DataExchangeMaxWriteBatchSize);
                // For example, 5 queued writes with a batch size of 3 take 3 and leave 2 for the
                // next call.
                int takeCount = Math.Min(pendingWrites.Count, batchSize);
                // The returned batch holds new request objects copied from the queued ones.
                List<DataExchangeWriteRequest> batch = pendingWrites
                    .Take(takeCount)
                    .Select(item => new DataExchangeWriteRequest
                    {
                        RequestId = item.RequestId,
                        NamespacePath = item.NamespacePath,
                        RequestedValue = item.RequestedValue,
                        RequestedByApplicationName = item.RequestedByApplicationName,
                        RequestedByMachineName = item.RequestedByMachineName,
                        RequestedAtUtc = item.RequestedAtUtc,
                        SourceAddress = item.SourceAddress,
                        RequesterSessionId = item.RequesterSessionId,
                        RequesterConnectionName = item.RequesterConnectionName
                    })
                    .ToList();

                // The same number of items is removed from the front of the queue, so oldest-first
                // order holds across calls.
                pendingWrites.RemoveRange(0, takeCount);
                return batch;
            }
        }

        /// <summary>
        /// Stores one completed write result for a requester session.
        /// </summary>
        public void CompleteWrite(DataExchangeWriteResult result)
        {
            lock (syncRoot)
            {
                if (result == null || string.IsNullOrWhiteSpace(result.RequestId))
                {
                    return;
                }

                // Works on a copy, so the caller's result object is not changed.
                DataExchangeWriteResult duplicate = normalizeWriteResult(result);
                duplicate.State = DataExchangeWriteLifecycleStates.NormalizeFinalState(duplicate.State, duplicate.Accepted);
                // Accepted is derived again from the normalized state, so it agrees with State
                // whatever the caller sent.
                duplicate.Accepted = duplicate.State == "Accepted" || duplicate.State == "Applied";
                // A caller-supplied completion time is kept; otherwise the current time is used.
                duplicate.CompletedAtUtc = duplicate.CompletedAtUtc ?? DateTime.UtcNow;

                // Results are routed only through the request-id map. Ids with no entry are just
                // logged: a requester that was not registered, a repeat completion, or a requester
                // that has disconnected.
                if (pendingWriteOwnerSessionIdByRequestId.TryGetValue(duplicate.RequestId, out string? requesterSessionId))
                {
                    if (!writeResultsBySessionId.TryGetValue(requesterSessionId, out List<DataExchangeWriteResult>? writeResults))
                    {
                        writeResults = new List<DataExchangeWriteResult>();
                        writeResultsBySessionId[requesterSessionId] = writeResults;
                    }

                    writeResults.Add(duplicate);
                    // The entry is removed, so a second CompleteWrite for the same id is only
                    // logged.
                    pendingWriteOwnerSessionIdByRequestId.Remove(duplicate.RequestId);
                }

                AddDiagnostic(duplicate.Accepted
                    ? "write request " + duplicate.State.ToLowerInvariant() + ": " + duplicate.RequestId
                    : $"write request {duplicate.State.ToLowerInvariant()}: {duplicate.RequestId} - {duplicate.Message}");
            }
        }

        /// <summary>
        /// Dequeues a batch of write results for one requester application session.
        /// </summary>
        public IReadOnlyList<DataExchangeWriteResult> DequeueWriteResults(string sessionId, int maxCount = 0)
        {
            lock (syncRoot)
            {
                touchSession(sessionId);
                // Unlike DequeueWrites, a blank id is checked here and returns an empty list.
                if (string.IsNullOrWhiteSpace(sessionId) ||
                    !writeResultsBySessionId.TryGetValue(sessionId, out List<DataExchangeWriteResult>? writeResults) ||
                    writeResults.Count == 0)
                {
                    return Array.Empty<DataExchangeWriteResult>();
                }

                // Batch sizing works as in DequeueWrites: a positive maxCount, otherwise the
                // configured size clamped to at least 1.
                int batchSize = maxCount > 0
                    ? maxCount
                    : normalizeBatchSize(ProjectSettingsHandler.DataExchangeMaxWriteBatchSize);
                int takeCount = Math.Min(writeResults.Count, batchSize);
                List<DataExchangeWriteResult> batch = writeResults
                    .Take(takeCount)
                    .Select(normalizeWriteResult)
                    .ToList();

                writeResults.RemoveRange(0, takeCount);
                return batch;
            }
        }

        public BrokerStatusSnapshot GetStatus()
        {
            lock (syncRoot)
            {
                DataExchangeMetricCounters metrics = globalMetrics.GetSnapshot();
                // Built entirely under the lock, so the counts below agree with each other.
                // Connected is always true for the in-process broker.
                BrokerStatusSnapshot snapshot = new BrokerStatusSnapshot
                {
                    Connected = true,
                    PublishedTagCount = publishedTagsByPath.Count,
                    RemoteTagCount = sessionsById.Values.Sum(session => session.RequestedPaths.Count),
                    BadQualityRemoteTagCount = sessionsById.Values.Sum(countBadQualityRemoteTags),
                    PendingWriteCount = pendingWritesBySessionId.Sum(entry => entry.Value.Count),
                    LastUpdateUtc = latestValuesByPath.Count == 0
                        ? null
                        : latestValuesByPath.Values.Max(value => value.TimestampUtc),
                    Diagnostics = diagnostics.ToList(),
                    ActiveSessionCount = sessionsById.Count,
                    PublishValuesPerSecond = metrics.PublishValuesPerSecond,
                    PublishBatchesPerSecond = metrics.PublishBatchesPerSecond,
                    SnapshotRequestsPerSecond = metrics.SnapshotRequestsPerSecond,
                    SnapshotValuesPerSecond = metrics.SnapshotValuesPerSecond,
                    TotalPublishValues = metrics.TotalPublishValues,
                    TotalPublishBatches = metrics.TotalPublishBatches,
                    TotalSnapshotRequests = metrics.TotalSnapshotRequests,
                    TotalSnapshotValues = metrics.TotalSnapshotValues,
                    AverageLatencyMs = metrics.AverageLatencyMs,
                    LastLatencyMs = metrics.LastLatencyMs,
                    Connections = buildConnections()
                };
                return snapshot;
            }
        }

        /// <summary>
        /// One status row per live session, with its own rolling metrics and queue depth.
        /// </summary>
        private List<DataExchangeConnectionStatusSnapshot> buildConnections()
        {
            return sessionsById.Values
                .Select(session =>
                {
                    DataExchangeMetricCounters metrics = session.Metrics.GetSnapshot();
                    int pendingWriteCount = pendingWritesBySessionId.TryGetValue(session.SessionId, out List<DataExchangeWriteRequest>? pendingWrites)
                        ? pendingWrites.Count
                        : 0;
                    return new DataExchangeConnectionStatusSnapshot
                    {
                        ConnectionName = session.ApplicationName + "@" + session.MachineName,
                        Role = "BrokerSession",
                        Endpoint = "local broker",
                        Connected = true,
                        Status = "Connected",
                        PublishedTagCount = publishedTagOwnerSessionIdByPath.Count(entry => string.Equals(entry.Value, session.SessionId, StringComparison.OrdinalIgnoreCase)),
                        RemoteTagCount = session.RequestedPaths.Count,
                        PublishValuesPerSecond = metrics.PublishValuesPerSecond,
                        PublishBatchesPerSecond = metrics.PublishBatchesPerSecond,
                        SnapshotRequestsPerSecond = metrics.SnapshotRequestsPerSecond,
                        SnapshotValuesPerSecond = metrics.SnapshotValuesPerSecond,
                        TotalPublishValues = metrics.TotalPublishValues,
                        TotalPublishBatches = metrics.TotalPublishBatches,
                        TotalSnapshotRequests = metrics.TotalSnapshotRequests,
                        TotalSnapshotValues = metrics.TotalSnapshotValues,
                        AverageLatencyMs = metrics.AverageLatencyMs,
                        LastLatencyMs = metrics.LastLatencyMs,
                        SkippedCyclesPerSecond = metrics.SkippedCyclesPerSecond,
                        TotalSkippedCycles = metrics.TotalSkippedCycles,
                        FailuresPerSecond = metrics.FailuresPerSecond,
                        TotalFailures = metrics.TotalFailures,
                        TimeoutsPerSecond = metrics.TimeoutsPerSecond,
                        TotalTimeouts = metrics.TotalTimeouts,
                        AverageBatchSize = metrics.AverageBatchSize,
                        LastBatchSize = metrics.LastBatchSize,
                        MaxBatchSize = metrics.MaxBatchSize,
                        LastConnectedUtc = session.LastConnectedUtc,
                        LastUpdateUtc = session.LastConnectedUtc,
                        ApplicationName = session.ApplicationName,
                        MachineName = session.MachineName,
                        PendingWriteCount = pendingWriteCount,
                        RejectedWriteCount = session.RejectedWriteCount
                    };
                })
                .ToList();
        }

        /// <summary>
        /// Callers must hold syncRoot. The call throws for an unregistered session, an invalid
        /// path, or a path another session owns, and in each case nothing is changed.
        /// </summary>
        private void upsertPublishedTagCore(string sessionId, PublishedTagDescriptor descriptor)
        {
            if (!sessionsById.ContainsKey(sessionId))
            {
                throw new InvalidOperationException("Data Exchange session is not registered.");
            }

            PublishedTagDescriptor normalizedDescriptor = normalizeDescriptor(descriptor);
            string normalizedPath = normalizedDescriptor.NamespacePath;

            // If this session already owns the path, the descriptor is replaced; any latest value
            // already stored is kept.
            if (publishedTagOwnerSessionIdByPath.TryGetValue(normalizedPath, out string? existingOwnerSessionId))
            {
                if (!string.Equals(existingOwnerSessionId, sessionId, StringComparison.OrdinalIgnoreCase))
                {
                    throw new InvalidOperationException(NamespacePathValidator.BuildDuplicateMessage(normalizedPath));
                }
            }

            touchSession(sessionId);
            publishedTagsByPath[normalizedPath] = normalizedDescriptor;
            publishedTagOwnerSessionIdByPath[normalizedPath] = sessionId;
            namespaceRegistry.Register(normalizedDescriptor);
        }

        /// <summary>
        /// Validates a whole replacement set without changing any state. It returns the normalized
        /// descriptors, or throws at the first conflict.
        /// </summary>
        private List<PublishedTagDescriptor> normalizeSetDescriptors(string sessionId, IReadOnlyCollection<PublishedTagDescriptor> descriptors)
        {
            List<PublishedTagDescriptor> normalizedDescriptors = new List<PublishedTagDescriptor>();
            // Duplicates are checked after normalization and without regard to case, so two
            // entries that differ only in case conflict.
            HashSet<string> seenRequestedPaths = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (PublishedTagDescriptor descriptor in descriptors ?? Array.Empty<PublishedTagDescriptor>())
            {
                // Null entries and blank paths are skipped quietly, whereas normalizeDescriptor
                // would throw for them.
                if (descriptor == null || string.IsNullOrWhiteSpace(descriptor.NamespacePath))
                {
                    continue;
                }

                PublishedTagDescriptor normalizedDescriptor = normalizeDescriptor(descriptor);
                if (!seenRequestedPaths.Add(normalizedDescriptor.NamespacePath))
                {
                    throw new InvalidOperationException(NamespacePathValidator.BuildDuplicateMessage(normalizedDescriptor.NamespacePath));
                }

                // A path owned by another session throws; paths this session already owns may stay
                // in the set.
                if (publishedTagOwnerSessionIdByPath.TryGetValue(normalizedDescriptor.NamespacePath, out string? existingOwnerSessionId) &&
                    !string.Equals(existingOwnerSessionId, sessionId, StringComparison.OrdinalIgnoreCase))
                {
                    throw new InvalidOperationException(NamespacePathValidator.BuildDuplicateMessage(normalizedDescriptor.NamespacePath));
                }

                normalizedDescriptors.Add(normalizedDescriptor);
            }

            return normalizedDescriptors;
        }

        /// <summary>
        /// Returns a new descriptor with the validated, normalized path and null strings replaced
        /// by "". Later changes to the caller's descriptor therefore do not reach the broker.
        /// </summary>
        private static PublishedTagDescriptor normalizeDescriptor(PublishedTagDescriptor descriptor)
        {
            if (descriptor == null)
            {
                throw new ArgumentNullException(nameof(descriptor));
            }

            NamespacePathValidationResult pathValidation = NamespacePathValidator.Validate(descriptor.NamespacePath);
            if (!pathValidation.IsValid)
            {
                throw new ArgumentException(pathValidation.ErrorMessage, nameof(descriptor));
            }

            return new PublishedTagDescriptor
            {
                NamespacePath = pathValidation.NormalizedPath,
                SourceApplicationName = descriptor.SourceApplicationName ?? "",
                SourceMachineName = descriptor.SourceMachineName ?? "",
                SourceTagName = descriptor.SourceTagName ?? "",
                DataType = descriptor.DataType ?? "",
                AccessMode = descriptor.AccessMode,
                PublishOnChange = descriptor.PublishOnChange,
                PublishIntervalMs = descriptor.PublishIntervalMs,
                PublishDeadband = descriptor.PublishDeadband,
                PublishQuality = descriptor.PublishQuality,
                PublishTimestamp = descriptor.PublishTimestamp,
                Description = descriptor.Description ?? "",
                EngineeringUnit = descriptor.EngineeringUnit ?? "",
                NamespaceProfile = descriptor.NamespaceProfile ?? ""
            };
        }

        /// <summary>
        /// Callers must pass descriptors already checked by normalizeSetDescriptors. For example,
        /// if the session owns {A, B, C} and the new set is {B, D}, then A and C are removed, B is
        /// overwritten, and D is added.
        /// </summary>
        private void applyPublishedTagSetReplacement(string sessionId, IReadOnlyCollection<PublishedTagDescriptor> descriptors)
        {
            touchSession(sessionId);
            HashSet<string> requestedPaths = new(descriptors.Select(descriptor => descriptor.NamespacePath), StringComparer.OrdinalIgnoreCase);
            // The set of paths to remove is fully built before the loop below removes entries from
            // the owner map it was read from.
            HashSet<string> removedPaths = new(
                publishedTagOwnerSessionIdByPath
                    .Where(entry => string.Equals(entry.Value, sessionId, StringComparison.OrdinalIgnoreCase))
                    .Select(entry => entry.Key)
                    .ToList()
                    .Where(path => !requestedPaths.Contains(path)),
                StringComparer.OrdinalIgnoreCase);

            foreach (string removedPath in removedPaths)
            {
                publishedTagOwnerSessionIdByPath.Remove(removedPath);
                publishedTagsByPath.Remove(removedPath);
                // Removed paths also lose their latest value. Paths that are kept retain theirs.
                latestValuesByPath.Remove(removedPath);
                namespaceRegistry.Unregister(removedPath);
            }

            // Queued writes to the removed paths are rejected before the new set is registered.
            rejectPendingWritesForRemovedPaths(sessionId, removedPaths);

            foreach (PublishedTagDescriptor descriptor in descriptors)
            {
                publishedTagsByPath[descriptor.NamespacePath] = descriptor;
                publishedTagOwnerSessionIdByPath[descriptor.NamespacePath] = sessionId;
                namespaceRegistry.Register(descriptor);
            }
        }

        private void rejectPendingWritesForRemovedPaths(string sessionId, HashSet<string> removedPaths)
        {
            if (removedPaths == null || removedPaths.Count == 0)
            {
                return;
            }

            if (!pendingWritesBySessionId.TryGetValue(sessionId, out List<DataExchangeWriteRequest>? pendingWrites) ||
                pendingWrites.Count == 0)
            {
                return;
            }

            // The matches are copied to a list first, because the loop removes items from
            // pendingWrites as it goes.
            foreach (DataExchangeWriteRequest request in pendingWrites
                .Where(item => removedPaths.Contains(NamespacePathValidator.NormalizePath(item.NamespacePath)))
                .ToList())
            {
                pendingWrites.Remove(request);
                // A rejection reaches the requester only if its request id is in the routing map;
                // enqueueWriteResult drops it otherwise.
                enqueueWriteResult(new DataExchangeWriteResult
                {
                    RequestId = request.RequestId,
                    Accepted = false,
                    State = "Rejected",
                    CompletedAtUtc = DateTime.UtcNow,
                    NamespacePath = NamespacePathValidator.NormalizePath(request.NamespacePath),
                    Message = "NamespacePath is no longer published."
                });
            }
        }

        /// <summary>
        /// Files a result under its requester session, creating the list if needed, and clears the
        /// routing entry so the result is delivered only once.
        /// </summary>
        private void enqueueWriteResult(DataExchangeWriteResult result)
        {
            if (result == null || string.IsNullOrWhiteSpace(result.RequestId))
            {
                return;
            }

            if (!pendingWriteOwnerSessionIdByRequestId.TryGetValue(result.RequestId, out string? requesterSessionId))
            {
                return;
            }

            if (!writeResultsBySessionId.TryGetValue(requesterSessionId, out List<DataExchangeWriteResult>? writeResults))
            {
                writeResults = new List<DataExchangeWriteResult>();
                writeResultsBySessionId[requesterSessionId] = writeResults;
            }

            writeResults.Add(normalizeWriteResult(result));
            pendingWriteOwnerSessionIdByRequestId.Remove(result.RequestId);
        }

        /// <summary>
        /// Drops every path the session owns, along with its latest value and registry node,
        /// rejects writes to those paths back to their requesters, and then discards the session's
        /// whole write queue.
        /// </summary>
        private void removeSessionTags(string sessionId)
        {
            // The owned paths are copied to a list before the owner map is changed in the loop.
            List<string> ownedPaths = publishedTagOwnerSessionIdByPath
                .Where(entry => string.Equals(entry.Value, sessionId, StringComparison.OrdinalIgnoreCase))
                .Select(entry => entry.Key)
                .ToList();
            foreach (string namespacePath in ownedPaths)
            {
                publishedTagOwnerSessionIdByPath.Remove(namespacePath);
                publishedTagsByPath.Remove(namespacePath);
                latestValuesByPath.Remove(namespacePath);
                namespaceRegistry.Unregister(namespacePath);
            }

            rejectPendingWritesForRemovedPaths(sessionId, new HashSet<string>(ownedPaths, StringComparer.OrdinalIgnoreCase));
            pendingWritesBySessionId.Remove(sessionId);
        }

        private int countBadQualityRemoteTags(BrokerSession session)
        {
            // Counts the session's last-requested paths that isLatestValueStale reports as stale.
            return session.RequestedPaths.Count(isLatestValueStale);
        }

        /// <summary>
        /// A field-by-field copy, so callers receive a separate payload object.
        /// </summary>
        private static DataExchangeValuePayload cloneValue(DataExchangeValuePayload value)
        {
            return new DataExchangeValuePayload
            {
                NamespacePath = value.NamespacePath,
                Value = value.Value,
                DataType = value.DataType,
                Quality = value.Quality,
                QualityCode = value.QualityCode,
                TimestampUtc = value.TimestampUtc,
                SourceApplicationName = value.SourceApplicationName,
                SourceMachineName = value.SourceMachineName,
                SourceTagName = value.SourceTagName,
                AccessMode = value.AccessMode,
                SequenceNumber = value.SequenceNumber,
                HasValue = value.HasValue,
                SourceAddress = value.SourceAddress
            };
        }

        /// <summary>
        /// Accepted is taken from the normalized state. CompletedAtUtc stays null for accepted
        /// results, which are still pending, and is set to now for rejections.
        /// </summary>
        private static DataExchangeWriteResult buildWriteResult(string? requestId, bool accepted, string state, string message)
        {
            string normalizedState = DataExchangeWriteLifecycleStates.NormalizeFinalState(state, accepted);
            return new DataExchangeWriteResult
            {
                RequestId = requestId ?? "",
                Accepted = normalizedState == "Accepted" || normalizedState == "Applied",
                State = normalizedState,
                CompletedAtUtc = accepted ? null : DateTime.UtcNow,
                Message = message ?? ""
            };
        }

        /// <summary>
        /// A null input gives an empty result; otherwise the result is a field-by-field copy.
        /// </summary>
        private static DataExchangeWriteResult normalizeWriteResult(DataExchangeWriteResult result)
        {
            if (result == null)
            {
                return new DataExchangeWriteResult();
            }

            return new DataExchangeWriteResult
            {
                RequestId = result.RequestId,
                Accepted = result.Accepted,
                Message = result.Message,
                State = result.State,
                CompletedAtUtc = result.CompletedAtUtc,
                OwnerApplicationName = result.OwnerApplicationName,
                OwnerMachineName = result.OwnerMachineName,
                ErrorCode = result.ErrorCode,
                NamespacePath = result.NamespacePath
            };
        }

        private void AddDiagnostic(string message)
        {
            diagnostics.Enqueue(message);
            // Keeps at most 100 messages; adding a 101st drops the oldest.
            while (diagnostics.Count > 100)
            {
                diagnostics.Dequeue();
            }
        }

        /// <summary>
        /// Joins the two names with "|"; for example, "Mixer" and "PC1" give "Mixer|PC1".
        /// </summary>
        private static string BuildSessionKey(string applicationName, string machineName)
        {
            return applicationName + "|" + machineName;
        }

        /// <summary>
        /// Clamps to at least 1; for example, 0 becomes 1 and 250 stays 250.
        /// </summary>
        private static int normalizeBatchSize(int value)
        {
            return Math.Max(1, value);
        }

        private static int normalizePendingWriteLimit(int value)
        {
            return Math.Max(1, value);
        }

        /// <summary>
        /// Refreshes LastConnectedUtc; blank or unknown ids are ignored.
        /// </summary>
        private void touchSession(string sessionId)
        {
            if (!string.IsNullOrWhiteSpace(sessionId) &&
                sessionsById.TryGetValue(sessionId, out BrokerSession? session))
            {
                session.LastConnectedUtc = DateTime.UtcNow;
            }
        }

        /// <summary>
        /// A path counts as stale when it has no stored value or HasValue is false. Blank quality
        /// counts as good; otherwise only "Good", ignoring case, is not stale, so "good" passes and
        /// "Uncertain" is stale.
        /// </summary>
        private bool isLatestValueStale(string path)
        {
            if (!latestValuesByPath.TryGetValue(path, out DataExchangeValuePayload? value))
            {
                return true;
            }

            if (!value.HasValue)
            {
                return true;
            }

            if (string.IsNullOrWhiteSpace(value.Quality))
            {
                return false;
            }

            return !string.Equals(value.Quality, "Good", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Per-connection state. ConnectionCount is the number of RegisterApplication calls not yet
        /// matched by DisconnectApplication.
        /// </summary>
        private sealed class BrokerSession
        {
            public string SessionId { get; init; } = "";

            public string ApplicationName { get; init; } = "";

            public string MachineName { get; init; } = "";

            public int ConnectionCount { get; set; }

            public DateTime LastConnectedUtc { get; set; } = DateTime.UtcNow;

            /// <summary>
            /// Paths from this session's latest GetSnapshots call, replaced on each call.
            /// </summary>
            public HashSet<string> RequestedPaths { get; } = new(StringComparer.OrdinalIgnoreCase);

            public DataExchangeRollingMetrics Metrics { get; } = new();

            public long RejectedWriteCount { get; set; }

            /// <summary>
            /// Rebuilt from the stored names, so it matches the key used in sessionKeyById.
            /// </summary>
            public string SessionKey => BuildSessionKey(ApplicationName, MachineName);
        }

        /// <summary>
        /// A publish set being built up across SyncPublishedTags calls until syncComplete arrives.
        /// </summary>
        private sealed class PendingPublishSync
        {
            public List<PublishedTagDescriptor> Descriptors { get; } = new();

            public DateTime LastUpdatedUtc { get; set; } = DateTime.UtcNow;
        }
    }
}
