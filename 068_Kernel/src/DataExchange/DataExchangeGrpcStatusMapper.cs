/*
 * Converts data-exchange status and write results between the service's own snapshot types and the
 * gRPC message types, in both directions. ToReply and FromReply carry a broker status snapshot,
 * its per-connection entries and each connection's recent write events. The four pairs of write
 * methods carry one write outcome through a write reply, a write result message and a
 * complete-write request. Going out, null strings become empty text and timestamps become
 * round-trip UTC text through ToUtcText; coming in, ParseUtc turns that text back into nullable
 * UTC times, and empty text gives null. Each write mapping normalizes the state first and then
 * derives the accepted flag from it through the private Accepted helper, and the class holds no
 * fields, so its methods can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GrpcProto.Protos;
using ServiceCommonTypes.DataExchange;

namespace Kernel.DataExchange
{
    /// <summary>
    /// Declared abstract and built only from static methods, so it is used through the type name
    /// and keeps no state between calls.
    /// </summary>
    public abstract class DataExchangeGrpcStatusMapper
    {
        /// <summary>
        /// Builds the outgoing status reply field by field. Counters, rates and latencies are
        /// copied unchanged, each string falls back to empty text, and each nullable timestamp
        /// passes through ToUtcText. The snapshot passed in is only read, never changed.
        /// </summary>
        public static GetStatusReply ToReply(BrokerStatusSnapshot status)
        {
            // Swapping a null snapshot for a default-constructed one lets every later member
            // access run without its own null check. A missing status then yields a reply built
            // from those defaults.
            status = status ?? new BrokerStatusSnapshot();

            var reply = new GetStatusReply
            {
                Connected = status.Connected,
                PublishedTagCount = status.PublishedTagCount,
                RemoteTagCount = status.RemoteTagCount,
                BadQualityRemoteTagCount = status.BadQualityRemoteTagCount,
                PendingWriteCount = status.PendingWriteCount,
                LastUpdateUtc = ToUtcText(status.LastUpdateUtc),
                ActiveSessionCount = status.ActiveSessionCount,
                PublishValuesPerSecond = status.PublishValuesPerSecond,
                PublishBatchesPerSecond = status.PublishBatchesPerSecond,
                SnapshotRequestsPerSecond = status.SnapshotRequestsPerSecond,
                SnapshotValuesPerSecond = status.SnapshotValuesPerSecond,
                TotalPublishValues = status.TotalPublishValues,
                TotalPublishBatches = status.TotalPublishBatches,
                TotalSnapshotRequests = status.TotalSnapshotRequests,
                TotalSnapshotValues = status.TotalSnapshotValues,
                AverageLatencyMs = status.AverageLatencyMs,
                LastLatencyMs = status.LastLatencyMs
            };

            // The reply's repeated fields are filled with AddRange rather than assigned. A null
            // diagnostics list is treated as empty, so the reply carries zero diagnostics.
            reply.Diagnostics.AddRange(status.Diagnostics ?? Enumerable.Empty<string>());
            // Produces one connection message per connection snapshot, in the same order. Every
            // string falls back to empty text and every timestamp goes through ToUtcText, so an
            // unset time, such as a connection that has never failed, arrives as an empty
            // LastErrorUtc. Inside each connection, a null RecentWrites list counts as empty. A
            // null event entry is replaced by a default event before mapping, so it still appears
            // in the message and is mapped like any other event.
            reply.Connections.AddRange((status.Connections ?? Enumerable.Empty<DataExchangeConnectionStatusSnapshot>())
                .Select(c => new ConnectionStatusMessage
                {
                    ConnectionName = c.ConnectionName ?? "",
                    Role = c.Role ?? "",
                    Endpoint = c.Endpoint ?? "",
                    Connected = c.Connected,
                    Status = c.Status ?? "",
                    PublishedTagCount = c.PublishedTagCount,
                    RemoteTagCount = c.RemoteTagCount,
                    PublishValuesPerSecond = c.PublishValuesPerSecond,
                    PublishBatchesPerSecond = c.PublishBatchesPerSecond,
                    SnapshotRequestsPerSecond = c.SnapshotRequestsPerSecond,
                    SnapshotValuesPerSecond = c.SnapshotValuesPerSecond,
                    TotalPublishValues = c.TotalPublishValues,
                    TotalPublishBatches = c.TotalPublishBatches,
                    TotalSnapshotRequests = c.TotalSnapshotRequests,
                    TotalSnapshotValues = c.TotalSnapshotValues,
                    AverageLatencyMs = c.AverageLatencyMs,
                    LastLatencyMs = c.LastLatencyMs,
                    LastError = c.LastError ?? "",
                    LastErrorUtc = ToUtcText(c.LastErrorUtc),
                    ReconnectCount = c.ReconnectCount,
                    LastConnectedUtc = ToUtcText(c.LastConnectedUtc),
                    LastDisconnectedUtc = ToUtcText(c.LastDisconnectedUtc),
                    NextReconnectUtc = ToUtcText(c.NextReconnectUtc),
                    LastUpdateUtc = ToUtcText(c.LastUpdateUtc),
                    ApplicationName = c.ApplicationName ?? "",
                    MachineName = c.MachineName ?? "",
                    SkippedCyclesPerSecond = c.SkippedCyclesPerSecond,
                    TotalSkippedCycles = c.TotalSkippedCycles,
                    FailuresPerSecond = c.FailuresPerSecond,
                    TotalFailures = c.TotalFailures,
                    TimeoutsPerSecond = c.TimeoutsPerSecond,
                    TotalTimeouts = c.TotalTimeouts,
                    AverageBatchSize = c.AverageBatchSize,
                    LastBatchSize = c.LastBatchSize,
                    MaxBatchSize = c.MaxBatchSize,
                    CurrentBackoffMs = c.CurrentBackoffMs,
                    DegradedReason = c.DegradedReason ?? "",
                    EffectiveSnapshotPollIntervalMs = c.EffectiveSnapshotPollIntervalMs,
                    EffectiveWritePollIntervalMs = c.EffectiveWritePollIntervalMs,
                    LastCycleDurationMs = c.LastCycleDurationMs,
                    PendingWriteCount = c.PendingWriteCount,
                    RejectedWriteCount = c.RejectedWriteCount,
                    QueuedWriteCount = c.QueuedWriteCount,
                    SentWriteCount = c.SentWriteCount,
                    AcceptedWriteCount = c.AcceptedWriteCount,
                    TimedOutWriteCount = c.TimedOutWriteCount,
                    AppliedWriteCount = c.AppliedWriteCount,
                    FailedWriteCount = c.FailedWriteCount,
                    OldestPendingWriteAgeMs = c.OldestPendingWriteAgeMs,
                    LastAcceptedWriteUtc = ToUtcText(c.LastAcceptedWriteUtc),
                    LastRejectedWriteUtc = ToUtcText(c.LastRejectedWriteUtc),
                    LastTimedOutWriteUtc = ToUtcText(c.LastTimedOutWriteUtc),
                    LastAppliedWriteUtc = ToUtcText(c.LastAppliedWriteUtc),
                    LastFailedWriteUtc = ToUtcText(c.LastFailedWriteUtc),
                    LastConnectUtc = ToUtcText(c.LastConnectUtc),
                    LastDisconnectUtc = ToUtcText(c.LastDisconnectUtc),
                    LastBirthUtc = ToUtcText(c.LastBirthUtc),
                    LastDeathUtc = ToUtcText(c.LastDeathUtc),
                    LastRebirthUtc = ToUtcText(c.LastRebirthUtc),
                    CommandPublishCount = c.CommandPublishCount,
                    CommandAckCount = c.CommandAckCount,
                    AclRejectedWriteCount = c.AclRejectedWriteCount,
                    AuditWriteCount = c.AuditWriteCount,
                    EffectivePublishScanIntervalMs = c.EffectivePublishScanIntervalMs,
                    LastPublishScanDurationMs = c.LastPublishScanDurationMs,
                    ProcessCpuPercent = c.ProcessCpuPercent,
                    DiagnosticSummary = c.DiagnosticSummary ?? "",
                    MqttMessagesPerSecond = c.MqttMessagesPerSecond,
                    MqttBytesPerSecond = c.MqttBytesPerSecond,
                    MqttIgnoredMessageCount = c.MqttIgnoredMessageCount,
                    LastPublishSendDurationMs = c.LastPublishSendDurationMs,
                    LastPublishSendBatchSize = c.LastPublishSendBatchSize,
                    LastSnapshotRequestedCount = c.LastSnapshotRequestedCount,
                    LastSnapshotReturnedCount = c.LastSnapshotReturnedCount,
                    LastSnapshotMissingCount = c.LastSnapshotMissingCount,
                    SnapshotCacheValueCount = c.SnapshotCacheValueCount,
                    LastSnapshotPollUtc = ToUtcText(c.LastSnapshotPollUtc),
                    LastSnapshotMissingSamples = c.LastSnapshotMissingSamples ?? "",
                    MqttDataQueueDepth = c.MqttDataQueueDepth,
                    MqttControlQueueDepth = c.MqttControlQueueDepth,
                    MqttCoalescedDataValueCount = c.MqttCoalescedDataValueCount,
                    MqttDroppedDataValueCount = c.MqttDroppedDataValueCount,
                    MqttDataPublishLatencyMs = c.MqttDataPublishLatencyMs,
                    MqttCommandPublishLatencyMs = c.MqttCommandPublishLatencyMs,
                    MqttAckPublishLatencyMs = c.MqttAckPublishLatencyMs,
                    MqttDataQoS = c.MqttDataQoS,
                    MqttCommandQoS = c.MqttCommandQoS,
                    MqttAckQoS = c.MqttAckQoS,
                    RecentWrites = { (c.RecentWrites ?? Enumerable.Empty<DataExchangeWriteEventSnapshot>()).Select(e => e ?? new DataExchangeWriteEventSnapshot()).Select(e => new DataExchangeWriteEventMessage
                    {
                        RequestId = e.RequestId ?? "",
                        TagName = e.TagName ?? "",
                        NamespacePath = e.NamespacePath ?? "",
                        ConnectionName = e.ConnectionName ?? "",
                        State = e.State ?? "",
                        QueuedUtc = ToUtcText(e.QueuedUtc),
                        SentUtc = ToUtcText(e.SentUtc),
                        CompletedUtc = ToUtcText(e.CompletedUtc),
                        LatencyMs = e.LatencyMs,
                        Message = e.Message ?? ""
                    }) }
                }));
            // Returns the fully built reply; nothing else is kept.
            return reply;
        }

        /// <summary>
        /// Reverses ToReply by building a snapshot from a received reply. Each timestamp text is
        /// parsed back through ParseUtc, so a LastErrorUtc that left ToReply as empty text returns
        /// here as null, and absence survives the round trip. Connection-level strings are copied
        /// as received, while each write event's strings fall back to empty text.
        /// </summary>
        public static BrokerStatusSnapshot FromReply(GetStatusReply reply)
        {
            // A missing reply is reported as a disconnected broker instead of raising an error.
            // All other fields keep the snapshot's defaults.
            if (reply == null)
                return new BrokerStatusSnapshot { Connected = false };

            // Diagnostics, Connections and each RecentWrites list are materialized with ToList, so
            // the snapshot owns its lists and does not hold a lazy query over the reply. A null
            // entry in RecentWrites becomes a default event with no fields set.
            return new BrokerStatusSnapshot
            {
                Connected = reply.Connected,
                PublishedTagCount = reply.PublishedTagCount,
                RemoteTagCount = reply.RemoteTagCount,
                BadQualityRemoteTagCount = reply.BadQualityRemoteTagCount,
                PendingWriteCount = reply.PendingWriteCount,
                LastUpdateUtc = ParseUtc(reply.LastUpdateUtc),
                Diagnostics = reply.Diagnostics.ToList(),
                ActiveSessionCount = reply.ActiveSessionCount,
                PublishValuesPerSecond = reply.PublishValuesPerSecond,
                PublishBatchesPerSecond = reply.PublishBatchesPerSecond,
                SnapshotRequestsPerSecond = reply.SnapshotRequestsPerSecond,
                SnapshotValuesPerSecond = reply.SnapshotValuesPerSecond,
                TotalPublishValues = reply.TotalPublishValues,
                TotalPublishBatches = reply.TotalPublishBatches,
                TotalSnapshotRequests = reply.TotalSnapshotRequests,
                TotalSnapshotValues = reply.TotalSnapshotValues,
                AverageLatencyMs = reply.AverageLatencyMs,
                LastLatencyMs = reply.LastLatencyMs,
                Connections = reply.Connections.Select(c => new DataExchangeConnectionStatusSnapshot
                {
                    ConnectionName = c.ConnectionName,
                    Role = c.Role,
                    Endpoint = c.Endpoint,
                    Connected = c.Connected,
                    Status = c.Status,
                    PublishedTagCount = c.PublishedTagCount,
                    RemoteTagCount = c.RemoteTagCount,
                    PublishValuesPerSecond = c.PublishValuesPerSecond,
                    PublishBatchesPerSecond = c.PublishBatchesPerSecond,
                    SnapshotRequestsPerSecond = c.SnapshotRequestsPerSecond,
                    SnapshotValuesPerSecond = c.SnapshotValuesPerSecond,
                    TotalPublishValues = c.TotalPublishValues,
                    TotalPublishBatches = c.TotalPublishBatches,
                    TotalSnapshotRequests = c.TotalSnapshotRequests,
                    TotalSnapshotValues = c.TotalSnapshotValues,
                    AverageLatencyMs = c.AverageLatencyMs,
                    LastLatencyMs = c.LastLatencyMs,
                    LastError = c.LastError,
                    LastErrorUtc = ParseUtc(c.LastErrorUtc),
                    ReconnectCount = c.ReconnectCount,
                    LastConnectedUtc = ParseUtc(c.LastConnectedUtc),
                    LastDisconnectedUtc = ParseUtc(c.LastDisconnectedUtc),
                    NextReconnectUtc = ParseUtc(c.NextReconnectUtc),
                    LastUpdateUtc = ParseUtc(c.LastUpdateUtc),
                    ApplicationName = c.ApplicationName,
                    MachineName = c.MachineName,
                    SkippedCyclesPerSecond = c.SkippedCyclesPerSecond,
                    TotalSkippedCycles = c.TotalSkippedCycles,
                    FailuresPerSecond = c.FailuresPerSecond,
                    TotalFailures = c.TotalFailures,
                    TimeoutsPerSecond = c.TimeoutsPerSecond,
                    TotalTimeouts = c.TotalTimeouts,
                    AverageBatchSize = c.AverageBatchSize,
                    LastBatchSize = c.LastBatchSize,
                    MaxBatchSize = c.MaxBatchSize,
                    CurrentBackoffMs = c.CurrentBackoffMs,
                    DegradedReason = c.DegradedReason,
                    EffectiveSnapshotPollIntervalMs = c.EffectiveSnapshotPollIntervalMs,
                    EffectiveWritePollIntervalMs = c.EffectiveWritePollIntervalMs,
                    LastCycleDurationMs = c.LastCycleDurationMs,
                    PendingWriteCount = c.PendingWriteCount,
                    RejectedWriteCount = c.RejectedWriteCount,
                    QueuedWriteCount = c.QueuedWriteCount,
                    SentWriteCount = c.SentWriteCount,
                    AcceptedWriteCount = c.AcceptedWriteCount,
                    TimedOutWriteCount = c.TimedOutWriteCount,
                    AppliedWriteCount = c.AppliedWriteCount,
                    FailedWriteCount = c.FailedWriteCount,
                    OldestPendingWriteAgeMs = c.OldestPendingWriteAgeMs,
                    LastAcceptedWriteUtc = ParseUtc(c.LastAcceptedWriteUtc),
                    LastRejectedWriteUtc = ParseUtc(c.LastRejectedWriteUtc),
                    LastTimedOutWriteUtc = ParseUtc(c.LastTimedOutWriteUtc),
                    LastAppliedWriteUtc = ParseUtc(c.LastAppliedWriteUtc),
                    LastFailedWriteUtc = ParseUtc(c.LastFailedWriteUtc),
                    LastConnectUtc = ParseUtc(c.LastConnectUtc),
                    LastDisconnectUtc = ParseUtc(c.LastDisconnectUtc),
                    LastBirthUtc = ParseUtc(c.LastBirthUtc),
                    LastDeathUtc = ParseUtc(c.LastDeathUtc),
                    LastRebirthUtc = ParseUtc(c.LastRebirthUtc),
                    CommandPublishCount = c.CommandPublishCount,
                    CommandAckCount = c.CommandAckCount,
                    AclRejectedWriteCount = c.AclRejectedWriteCount,
                    AuditWriteCount = c.AuditWriteCount,
                    EffectivePublishScanIntervalMs = c.EffectivePublishScanIntervalMs,
                    LastPublishScanDurationMs = c.LastPublishScanDurationMs,
                    ProcessCpuPercent = c.ProcessCpuPercent,
                    DiagnosticSummary = c.DiagnosticSummary,
                    MqttMessagesPerSecond = c.MqttMessagesPerSecond,
                    MqttBytesPerSecond = c.MqttBytesPerSecond,
                    MqttIgnoredMessageCount = c.MqttIgnoredMessageCount,
                    LastPublishSendDurationMs = c.LastPublishSendDurationMs,
                    LastPublishSendBatchSize = c.LastPublishSendBatchSize,
                    LastSnapshotRequestedCount = c.LastSnapshotRequestedCount,
                    LastSnapshotReturnedCount = c.LastSnapshotReturnedCount,
                    LastSnapshotMissingCount = c.LastSnapshotMissingCount,
                    SnapshotCacheValueCount = c.SnapshotCacheValueCount,
                    LastSnapshotPollUtc = ParseUtc(c.LastSnapshotPollUtc),
                    LastSnapshotMissingSamples = c.LastSnapshotMissingSamples,
                    MqttDataQueueDepth = c.MqttDataQueueDepth,
                    MqttControlQueueDepth = c.MqttControlQueueDepth,
                    MqttCoalescedDataValueCount = c.MqttCoalescedDataValueCount,
                    MqttDroppedDataValueCount = c.MqttDroppedDataValueCount,
                    MqttDataPublishLatencyMs = c.MqttDataPublishLatencyMs,
                    MqttCommandPublishLatencyMs = c.MqttCommandPublishLatencyMs,
                    MqttAckPublishLatencyMs = c.MqttAckPublishLatencyMs,
                    MqttDataQoS = c.MqttDataQoS,
                    MqttCommandQoS = c.MqttCommandQoS,
                    MqttAckQoS = c.MqttAckQoS,
                    RecentWrites = c.RecentWrites.Select(e => e == null ? new DataExchangeWriteEventSnapshot() : new DataExchangeWriteEventSnapshot
                    {
                        RequestId = e.RequestId ?? "",
                        TagName = e.TagName ?? "",
                        NamespacePath = e.NamespacePath ?? "",
                        ConnectionName = e.ConnectionName ?? "",
                        State = e.State ?? "",
                        QueuedUtc = ParseUtc(e.QueuedUtc),
                        SentUtc = ParseUtc(e.SentUtc),
                        CompletedUtc = ParseUtc(e.CompletedUtc),
                        LatencyMs = e.LatencyMs,
                        Message = e.Message ?? ""
                    }).ToList()
                }).ToList()
            };
        }

        /// <summary>
        /// Maps a write outcome to the write reply. The normalized state both fills State and
        /// decides Accepted, so the state and flag agree by the rules in Accepted.
        /// </summary>
        public static DataExchangeWriteReply ToWriteReply(DataExchangeWriteResult result)
        {
            // A null result is replaced by a default one, so a reply is still produced and still
            // goes through normalization.
            result = result ?? new DataExchangeWriteResult();
            // This line must run before the initializer, because Accepted reads the normalized
            // state rather than result.State.
            var state = DataExchangeWriteLifecycleStates.NormalizeFinalState(result.State, result.Accepted);
            return new DataExchangeWriteReply
            {
                RequestId = result.RequestId ?? "",
                Accepted = Accepted(state, result.Accepted),
                Message = result.Message ?? "",
                State = state,
                CompletedAtUtc = ToUtcText(result.CompletedAtUtc),
                OwnerApplicationName = result.OwnerApplicationName ?? "",
                OwnerMachineName = result.OwnerMachineName ?? "",
                ErrorCode = result.ErrorCode ?? ""
            };
        }

        /// <summary>
        /// The inverse of ToWriteReply, used on the receiving side. It normalizes the reply's state
        /// with its accepted flag, derives Accepted again from that state, and parses
        /// CompletedAtUtc, where empty text gives null.
        /// </summary>
        public static DataExchangeWriteResult FromWriteReply(DataExchangeWriteReply reply)
        {
            // Unlike the To methods, a null input here returns a bare default result with no
            // normalization.
            if (reply == null)
                return new DataExchangeWriteResult();

            // Normalizing again on receipt puts a state that came over the wire through the same
            // rules as on the sending side before Accepted is derived.
            var state = DataExchangeWriteLifecycleStates.NormalizeFinalState(reply.State, reply.Accepted);
            return new DataExchangeWriteResult
            {
                RequestId = reply.RequestId ?? "",
                Accepted = Accepted(state, reply.Accepted),
                Message = reply.Message ?? "",
                State = state,
                CompletedAtUtc = ParseUtc(reply.CompletedAtUtc),
                OwnerApplicationName = reply.OwnerApplicationName ?? "",
                OwnerMachineName = reply.OwnerMachineName ?? "",
                ErrorCode = reply.ErrorCode ?? ""
            };
        }

        /// <summary>
        /// Performs the same mapping as ToWriteReply but targets the write result message. The four
        /// To/From pairs share one shape, so keeping them in step means editing each of them when a
        /// field changes.
        /// </summary>
        public static DataExchangeWriteResultMessage ToWriteResultMessage(DataExchangeWriteResult result)
        {
            result = result ?? new DataExchangeWriteResult();
            var state = DataExchangeWriteLifecycleStates.NormalizeFinalState(result.State, result.Accepted);
            return new DataExchangeWriteResultMessage
            {
                RequestId = result.RequestId ?? "",
                Accepted = Accepted(state, result.Accepted),
                Message = result.Message ?? "",
                State = state,
                CompletedAtUtc = ToUtcText(result.CompletedAtUtc),
                OwnerApplicationName = result.OwnerApplicationName ?? "",
                OwnerMachineName = result.OwnerMachineName ?? "",
                ErrorCode = result.ErrorCode ?? ""
            };
        }

        /// <summary>
        /// Reads a write result message back, with the same null handling, normalization and
        /// timestamp parsing as FromWriteReply.
        /// </summary>
        public static DataExchangeWriteResult FromWriteResultMessage(DataExchangeWriteResultMessage message)
        {
            if (message == null)
                return new DataExchangeWriteResult();

            var state = DataExchangeWriteLifecycleStates.NormalizeFinalState(message.State, message.Accepted);
            return new DataExchangeWriteResult
            {
                RequestId = message.RequestId ?? "",
                Accepted = Accepted(state, message.Accepted),
                Message = message.Message ?? "",
                State = state,
                CompletedAtUtc = ParseUtc(message.CompletedAtUtc),
                OwnerApplicationName = message.OwnerApplicationName ?? "",
                OwnerMachineName = message.OwnerMachineName ?? "",
                ErrorCode = message.ErrorCode ?? ""
            };
        }

        /// <summary>
        /// Builds the complete-write request from a result, with the same null replacement,
        /// normalization and empty-string defaults as ToWriteReply.
        /// </summary>
        public static CompleteWriteRequest ToCompleteWriteRequest(DataExchangeWriteResult result)
        {
            result = result ?? new DataExchangeWriteResult();
            var state = DataExchangeWriteLifecycleStates.NormalizeFinalState(result.State, result.Accepted);
            return new CompleteWriteRequest
            {
                RequestId = result.RequestId ?? "",
                Accepted = Accepted(state, result.Accepted),
                Message = result.Message ?? "",
                State = state,
                CompletedAtUtc = ToUtcText(result.CompletedAtUtc),
                OwnerApplicationName = result.OwnerApplicationName ?? "",
                OwnerMachineName = result.OwnerMachineName ?? "",
                ErrorCode = result.ErrorCode ?? ""
            };
        }

        /// <summary>
        /// Turns a received complete-write request into a result. A null request gives a default
        /// result; otherwise the state is normalized, Accepted is derived again and CompletedAtUtc
        /// is parsed.
        /// </summary>
        public static DataExchangeWriteResult FromCompleteWriteRequest(CompleteWriteRequest request)
        {
            if (request == null)
                return new DataExchangeWriteResult();

            var state = DataExchangeWriteLifecycleStates.NormalizeFinalState(request.State, request.Accepted);
            return new DataExchangeWriteResult
            {
                RequestId = request.RequestId ?? "",
                Accepted = Accepted(state, request.Accepted),
                Message = request.Message ?? "",
                State = state,
                CompletedAtUtc = ParseUtc(request.CompletedAtUtc),
                OwnerApplicationName = request.OwnerApplicationName ?? "",
                OwnerMachineName = request.OwnerMachineName ?? "",
                ErrorCode = request.ErrorCode ?? ""
            };
        }

        /// <summary>
        /// Formats an optional time as round-trip UTC text. Empty text stands for no value, so
        /// absence can travel as an ordinary string field.
        /// </summary>
        private static string ToUtcText(DateTime? value)
        {
            // A null value maps to empty text, which ParseUtc turns back into null.
            if (!value.HasValue)
                return "";

            var dt = value.Value;
            // The minimum and maximum DateTime values are treated as unset. They produce empty
            // text and come back from ParseUtc as null rather than as a date.
            if (dt == DateTime.MinValue || dt == DateTime.MaxValue)
                return "";

            try
            {
                // ToUniversalTime converts a Local value, treats an Unspecified value as local
                // time, and leaves a Utc value as it is. The "O" format then writes ISO 8601 text
                // with seven fractional digits and a trailing Z, using the invariant culture so
                // the output does not depend on the machine's locale.
                return dt.ToUniversalTime().ToString("O", System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (ArgumentOutOfRangeException)
            {
                // An out-of-range failure while converting or formatting is reported as an unset
                // time instead of reaching the caller.
                return "";
            }
        }

        /// <summary>
        /// Parses text written by ToUtcText, or any other text DateTime can read, into a UTC time.
        /// Null, empty or unreadable text yields null instead of an exception.
        /// </summary>
        private static DateTime? ParseUtc(string value)
        {
            DateTime parsed;
            // RoundtripKind keeps text with a trailing Z as a Utc value, which ToUniversalTime
            // leaves unchanged. Text with an offset is read as local time and then converted, so a
            // clock time of 10:00 with an offset of +02:00 comes out as 08:00 UTC. Text with no
            // zone is Unspecified and is treated as local before conversion.
            return DateTime.TryParse(value, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.RoundtripKind, out parsed)
                ? parsed.ToUniversalTime()
                : (DateTime?)null;
        }

        /// <summary>
        /// Decides the accepted flag from the normalized state, comparing names without regard to
        /// case. It falls back to the incoming flag only when the state is none of the five listed
        /// names. For example, "applied" with a false flag gives true, "TimedOut" with a true flag
        /// gives false, and an empty state with a true flag stays true.
        /// </summary>
        private static bool Accepted(string state, bool accepted)
        {
            // A failed state yields false whatever flag was passed in.
            if (string.Equals(state, "Failed", StringComparison.OrdinalIgnoreCase))
                return false;

            // Accepted and Applied both count as accepted, even if the incoming flag was false.
            if (string.Equals(state, "Accepted", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(state, "Applied", StringComparison.OrdinalIgnoreCase))
                return true;

            // Rejected and TimedOut count as not accepted, even if the incoming flag was true.
            if (string.Equals(state, "Rejected", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(state, "TimedOut", StringComparison.OrdinalIgnoreCase))
                return false;

            // Any other state, including null or empty, leaves the decision to the flag that
            // travelled with it.
            return accepted;
        }
    }
}
