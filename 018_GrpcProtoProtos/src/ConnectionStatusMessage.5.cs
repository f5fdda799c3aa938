/*
 * Computes a hash code for a connection status message by folding the hash of each field that
 * differs from its default into a running value that starts at 1, combined with XOR. Integer, long
 * and string fields use their own GetHashCode, while double fields go through the protobuf bitwise
 * double comparer. The method only reads fields and writes nothing. Because XOR ignores order, the
 * field sequence below can be rearranged without changing the result.
 */
using Google.Protobuf;
using System;
using Google.Protobuf.Collections;
using pb = global::Google.Protobuf;

namespace GrpcProto.Protos {
  public sealed partial class ConnectionStatusMessage : pb::IMessage<ConnectionStatusMessage>, pb::IMessage, global::System.IEquatable<ConnectionStatusMessage>, pb::IDeepCloneable<ConnectionStatusMessage>, pb::IBufferMessage {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public override int GetHashCode() {
        // The seed 1 is the result for a message whose fields are all at their defaults and whose
        // backing fields hash to zero, because every check below skips default values and leaves
        // the hash untouched.
        int hash = 1;
        // XOR folding means equal contributions cancel each other. For example, int.GetHashCode
        // returns the value itself, so RemoteTagCount = 3 and PublishedTagCount = 3 give 1 ^ 3 ^ 3
        // = 1, the same hash as both being zero.
        if (RemoteTagCount != 0) hash ^= RemoteTagCount.GetHashCode();
        if (PublishedTagCount != 0) hash ^= PublishedTagCount.GetHashCode();
        // Doubles are hashed by bit pattern, so NaN is not equal to 0D, passes the check and gets
        // a stable hash. Negative zero compares equal to 0D, so it is skipped in the same way as
        // positive zero.
        if (PublishValuesPerSecond != 0D) hash ^= ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(PublishValuesPerSecond);
        if (PublishBatchesPerSecond != 0D) hash ^= ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(PublishBatchesPerSecond);
        if (SkippedCyclesPerSecond != 0D) hash ^= ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(SkippedCyclesPerSecond);
        if (SnapshotRequestsPerSecond != 0D) hash ^= ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(SnapshotRequestsPerSecond);
        if (SnapshotValuesPerSecond != 0D) hash ^= ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(SnapshotValuesPerSecond);
        if (TimeoutsPerSecond != 0D) hash ^= ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(TimeoutsPerSecond);
        if (FailuresPerSecond != 0D) hash ^= ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(FailuresPerSecond);
        if (AverageBatchSize != 0D) hash ^= ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(AverageBatchSize);
        if (AverageLatencyMs != 0D) hash ^= ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(AverageLatencyMs);
        if (LastLatencyMs != 0D) hash ^= ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(LastLatencyMs);
        if (MqttMessagesPerSecond != 0D) hash ^= ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(MqttMessagesPerSecond);
        if (MqttBytesPerSecond != 0D) hash ^= ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(MqttBytesPerSecond);
        if (MqttAckPublishLatencyMs != 0D) hash ^= ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(MqttAckPublishLatencyMs);
        if (MqttCommandPublishLatencyMs != 0D) hash ^= ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(MqttCommandPublishLatencyMs);
        if (MqttDataPublishLatencyMs != 0D) hash ^= ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(MqttDataPublishLatencyMs);
        // A long hash combines the low and high 32 bits with XOR. For example, 1L contributes 1,
        // and a value with identical halves contributes 0, leaving the hash unchanged.
        if (TotalPublishValues != 0L) hash ^= TotalPublishValues.GetHashCode();
        if (TotalPublishBatches != 0L) hash ^= TotalPublishBatches.GetHashCode();
        if (TotalSkippedCycles != 0L) hash ^= TotalSkippedCycles.GetHashCode();
        if (TotalSnapshotRequests != 0L) hash ^= TotalSnapshotRequests.GetHashCode();
        if (TotalSnapshotValues != 0L) hash ^= TotalSnapshotValues.GetHashCode();
        if (TotalTimeouts != 0L) hash ^= TotalTimeouts.GetHashCode();
        if (TotalFailures != 0L) hash ^= TotalFailures.GetHashCode();
        if (SentWriteCount != 0L) hash ^= SentWriteCount.GetHashCode();
        if (FailedWriteCount != 0L) hash ^= FailedWriteCount.GetHashCode();
        if (AcceptedWriteCount != 0L) hash ^= AcceptedWriteCount.GetHashCode();
        if (RejectedWriteCount != 0L) hash ^= RejectedWriteCount.GetHashCode();
        if (TimedOutWriteCount != 0L) hash ^= TimedOutWriteCount.GetHashCode();
        if (AppliedWriteCount != 0L) hash ^= AppliedWriteCount.GetHashCode();
        if (AclRejectedWriteCount != 0L) hash ^= AclRejectedWriteCount.GetHashCode();
        if (QueuedWriteCount != 0L) hash ^= QueuedWriteCount.GetHashCode();
        // Counters stored as 32-bit values are compared against the int literal 0, and 64-bit
        // totals are compared against 0L. Both follow the same skip-on-default rule.
        if (PendingWriteCount != 0) hash ^= PendingWriteCount.GetHashCode();
        if (OldestPendingWriteAgeMs != 0D) hash ^= ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(OldestPendingWriteAgeMs);
        if (LastSnapshotMissingCount != 0) hash ^= LastSnapshotMissingCount.GetHashCode();
        if (CommandPublishCount != 0L) hash ^= CommandPublishCount.GetHashCode();
        if (CommandAckCount != 0L) hash ^= CommandAckCount.GetHashCode();
        if (AuditWriteCount != 0L) hash ^= AuditWriteCount.GetHashCode();
        if (MqttDataQoS != 0) hash ^= MqttDataQoS.GetHashCode();
        if (MqttAckQoS != 0) hash ^= MqttAckQoS.GetHashCode();
        if (MqttCommandQoS != 0) hash ^= MqttCommandQoS.GetHashCode();
        if (MqttIgnoredMessageCount != 0L) hash ^= MqttIgnoredMessageCount.GetHashCode();
        if (MqttDroppedDataValueCount != 0L) hash ^= MqttDroppedDataValueCount.GetHashCode();
        if (MqttCoalescedDataValueCount != 0L) hash ^= MqttCoalescedDataValueCount.GetHashCode();
        if (MqttDataQueueDepth != 0) hash ^= MqttDataQueueDepth.GetHashCode();
        if (MqttControlQueueDepth != 0) hash ^= MqttControlQueueDepth.GetHashCode();
        if (LastBatchSize != 0) hash ^= LastBatchSize.GetHashCode();
        if (MaxBatchSize != 0) hash ^= MaxBatchSize.GetHashCode();
        if (LastPublishSendDurationMs != 0D) hash ^= ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(LastPublishSendDurationMs);
        if (LastPublishScanDurationMs != 0D) hash ^= ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(LastPublishScanDurationMs);
        if (LastPublishSendBatchSize != 0) hash ^= LastPublishSendBatchSize.GetHashCode();
        if (LastSnapshotRequestedCount != 0) hash ^= LastSnapshotRequestedCount.GetHashCode();
        if (ProcessCpuPercent != 0D) hash ^= ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(ProcessCpuPercent);
        // The effective interval fields are integers, so they hash to their own values. For
        // example, an interval of 1000 XORs 1000 into the hash.
        if (EffectivePublishScanIntervalMs != 0) hash ^= EffectivePublishScanIntervalMs.GetHashCode();
        if (EffectiveSnapshotPollIntervalMs != 0) hash ^= EffectiveSnapshotPollIntervalMs.GetHashCode();
        if (EffectiveWritePollIntervalMs != 0) hash ^= EffectiveWritePollIntervalMs.GetHashCode();
        if (LastCycleDurationMs != 0D) hash ^= ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(LastCycleDurationMs);
        if (ReconnectCount != 0) hash ^= ReconnectCount.GetHashCode();
        if (CurrentBackoffMs != 0) hash ^= CurrentBackoffMs.GetHashCode();
        if (LastSnapshotReturnedCount != 0) hash ^= LastSnapshotReturnedCount.GetHashCode();
        if (SnapshotCacheValueCount != 0) hash ^= SnapshotCacheValueCount.GetHashCode();
        // Strings are skipped when empty, so an empty string and an unset string hash the same
        // way. String hashes can differ between process runs on current .NET, so the result is not
        // suitable as a persisted or cross-process key.
        if (MachineName.Length != 0) hash ^= MachineName.GetHashCode();
        if (ApplicationName.Length != 0) hash ^= ApplicationName.GetHashCode();
        if (ConnectionName.Length != 0) hash ^= ConnectionName.GetHashCode();
        if (Role.Length != 0) hash ^= Role.GetHashCode();
        if (Endpoint.Length != 0) hash ^= Endpoint.GetHashCode();
        if (Status.Length != 0) hash ^= Status.GetHashCode();
        // true.GetHashCode() is 1. If Connected is the only non-default field, the result is 1 ^ 1
        // = 0.
        if (Connected != false) hash ^= Connected.GetHashCode();
        // The timestamp fields here are strings, so they hash by text. Two messages with the same
        // instant written in different formats will produce different hashes.
        if (LastUpdateUtc.Length != 0) hash ^= LastUpdateUtc.GetHashCode();
        if (LastBirthUtc.Length != 0) hash ^= LastBirthUtc.GetHashCode();
        if (LastRebirthUtc.Length != 0) hash ^= LastRebirthUtc.GetHashCode();
        if (LastConnectUtc.Length != 0) hash ^= LastConnectUtc.GetHashCode();
        if (LastDeathUtc.Length != 0) hash ^= LastDeathUtc.GetHashCode();
        if (LastDisconnectUtc.Length != 0) hash ^= LastDisconnectUtc.GetHashCode();
        if (LastErrorUtc.Length != 0) hash ^= LastErrorUtc.GetHashCode();
        if (DiagnosticSummary.Length != 0) hash ^= DiagnosticSummary.GetHashCode();
        if (DegradedReason.Length != 0) hash ^= DegradedReason.GetHashCode();
        if (NextReconnectUtc.Length != 0) hash ^= NextReconnectUtc.GetHashCode();
        if (LastConnectedUtc.Length != 0) hash ^= LastConnectedUtc.GetHashCode();
        if (LastDisconnectedUtc.Length != 0) hash ^= LastDisconnectedUtc.GetHashCode();
        if (LastSnapshotPollUtc.Length != 0) hash ^= LastSnapshotPollUtc.GetHashCode();
        if (LastSnapshotMissingSamples.Length != 0) hash ^= LastSnapshotMissingSamples.GetHashCode();
        if (LastAcceptedWriteUtc.Length != 0) hash ^= LastAcceptedWriteUtc.GetHashCode();
        if (LastRejectedWriteUtc.Length != 0) hash ^= LastRejectedWriteUtc.GetHashCode();
        if (LastTimedOutWriteUtc.Length != 0) hash ^= LastTimedOutWriteUtc.GetHashCode();
        if (LastFailedWriteUtc.Length != 0) hash ^= LastFailedWriteUtc.GetHashCode();
        if (LastAppliedWriteUtc.Length != 0) hash ^= LastAppliedWriteUtc.GetHashCode();
        if (LastError.Length != 0) hash ^= LastError.GetHashCode();
        // This backing field is hashed on every call with no default or null check. It must
        // therefore be non-null whenever GetHashCode runs, and its own hash is folded in even when
        // it holds nothing.
        hash ^= recentWrites_.GetHashCode();
        // This nested field is only hashed when it is set. An absent value contributes nothing,
        // and a present one adds whatever its own GetHashCode returns.
        if (statusDetails_ != null) hash ^= statusDetails_.GetHashCode();
        // Because XOR can cancel, distinct messages may share a hash. Callers that use this as a
        // dictionary key still depend on an equality check to tell such messages apart.
        return hash;
      }
  }
}
