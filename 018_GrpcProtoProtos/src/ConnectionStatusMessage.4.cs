using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using Google.Protobuf;
using Google.Protobuf.Collections;

namespace GrpcProto.Protos;

public sealed partial class ConnectionStatusMessage : IMessage<ConnectionStatusMessage>, IMessage, IEquatable<ConnectionStatusMessage>, IDeepCloneable<ConnectionStatusMessage>, IBufferMessage
{
    [GeneratedCode("protoc", null)]
    [DebuggerNonUserCode]
    public bool Equals(ConnectionStatusMessage other)
    {
        if (other == null)
        {
            return false;
        }
        if (ReferenceEquals(other, this))
        {
            return true;
        }
        if (ConnectionName != other.ConnectionName) return false;
        if (Role != other.Role) return false;
        if (Endpoint != other.Endpoint) return false;
        if (Connected != other.Connected) return false;
        if (Status != other.Status) return false;
        if (PublishedTagCount != other.PublishedTagCount) return false;
        if (RemoteTagCount != other.RemoteTagCount) return false;
        if (!ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(PublishValuesPerSecond, other.PublishValuesPerSecond)) return false;
        if (LastConnectUtc != other.LastConnectUtc) return false;
        if (LastDisconnectUtc != other.LastDisconnectUtc) return false;
        if (LastDisconnectedUtc != other.LastDisconnectedUtc) return false;
        if (LastRebirthUtc != other.LastRebirthUtc) return false;
        if (CommandPublishCount != other.CommandPublishCount) return false;
        if (CommandAckCount != other.CommandAckCount) return false;
        if (AclRejectedWriteCount != other.AclRejectedWriteCount) return false;
        if (AuditWriteCount != other.AuditWriteCount) return false;
        if (EffectivePublishScanIntervalMs != other.EffectivePublishScanIntervalMs) return false;
        if (!ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(LastPublishScanDurationMs, other.LastPublishScanDurationMs)) return false;
        if (!ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(ProcessCpuPercent, other.ProcessCpuPercent)) return false;
        if (!ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(SnapshotValuesPerSecond, other.SnapshotValuesPerSecond)) return false;
        if (!ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(SnapshotRequestsPerSecond, other.SnapshotRequestsPerSecond)) return false;
        if (LastRejectedWriteUtc != other.LastRejectedWriteUtc) return false;
        if (LastTimedOutWriteUtc != other.LastTimedOutWriteUtc) return false;
        if (LastAppliedWriteUtc != other.LastAppliedWriteUtc) return false;
        if (LastFailedWriteUtc != other.LastFailedWriteUtc) return false;
        if (!RecentWrites.Equals(other.RecentWrites)) return false;
        if (LastBirthUtc != other.LastBirthUtc) return false;
        if (LastDeathUtc != other.LastDeathUtc) return false;
        if (LastErrorUtc != other.LastErrorUtc) return false;
        if (ReconnectCount != other.ReconnectCount) return false;
        if (LastConnectedUtc != other.LastConnectedUtc) return false;
        if (MqttCoalescedDataValueCount != other.MqttCoalescedDataValueCount) return false;
        if (MqttDroppedDataValueCount != other.MqttDroppedDataValueCount) return false;
        if (!ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(MqttDataPublishLatencyMs, other.MqttDataPublishLatencyMs)) return false;
        if (!ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(MqttCommandPublishLatencyMs, other.MqttCommandPublishLatencyMs)) return false;
        if (!ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(MqttAckPublishLatencyMs, other.MqttAckPublishLatencyMs)) return false;
        if (MqttDataQoS != other.MqttDataQoS) return false;
        if (MqttCommandQoS != other.MqttCommandQoS) return false;
        if (MqttAckQoS != other.MqttAckQoS) return false;
        if (MqttDataQueueDepth != other.MqttDataQueueDepth) return false;
        if (MqttControlQueueDepth != other.MqttControlQueueDepth) return false;
        if (SentWriteCount != other.SentWriteCount) return false;
        if (AcceptedWriteCount != other.AcceptedWriteCount) return false;
        if (TimedOutWriteCount != other.TimedOutWriteCount) return false;
        if (AppliedWriteCount != other.AppliedWriteCount) return false;
        if (FailedWriteCount != other.FailedWriteCount) return false;
        if (!ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(OldestPendingWriteAgeMs, other.OldestPendingWriteAgeMs)) return false;
        if (NextReconnectUtc != other.NextReconnectUtc) return false;
        if (ApplicationName != other.ApplicationName) return false;
        if (MachineName != other.MachineName) return false;
        if (LastBatchSize != other.LastBatchSize) return false;
        if (MaxBatchSize != other.MaxBatchSize) return false;
        if (CurrentBackoffMs != other.CurrentBackoffMs) return false;
        if (DegradedReason != other.DegradedReason) return false;
        if (EffectiveSnapshotPollIntervalMs != other.EffectiveSnapshotPollIntervalMs) return false;
        if (EffectiveWritePollIntervalMs != other.EffectiveWritePollIntervalMs) return false;
        if (!ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(LastCycleDurationMs, other.LastCycleDurationMs)) return false;
        if (PendingWriteCount != other.PendingWriteCount) return false;
        if (RejectedWriteCount != other.RejectedWriteCount) return false;
        if (QueuedWriteCount != other.QueuedWriteCount) return false;
        if (TotalPublishValues != other.TotalPublishValues) return false;
        if (TotalPublishBatches != other.TotalPublishBatches) return false;
        if (TotalSnapshotRequests != other.TotalSnapshotRequests) return false;
        if (TotalSnapshotValues != other.TotalSnapshotValues) return false;
        if (!ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(AverageLatencyMs, other.AverageLatencyMs)) return false;
        if (!ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(LastLatencyMs, other.LastLatencyMs)) return false;
        if (TotalSkippedCycles != other.TotalSkippedCycles) return false;
        if (!ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(FailuresPerSecond, other.FailuresPerSecond)) return false;
        if (TotalFailures != other.TotalFailures) return false;
        if (!ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(TimeoutsPerSecond, other.TimeoutsPerSecond)) return false;
        if (TotalTimeouts != other.TotalTimeouts) return false;
        if (!ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(AverageBatchSize, other.AverageBatchSize)) return false;
        if (LastUpdateUtc != other.LastUpdateUtc) return false;
        if (!ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(PublishBatchesPerSecond, other.PublishBatchesPerSecond)) return false;
        if (!ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(MqttMessagesPerSecond, other.MqttMessagesPerSecond)) return false;
        if (!ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(MqttBytesPerSecond, other.MqttBytesPerSecond)) return false;
        if (MqttIgnoredMessageCount != other.MqttIgnoredMessageCount) return false;
        if (!ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(LastPublishSendDurationMs, other.LastPublishSendDurationMs)) return false;
        if (LastPublishSendBatchSize != other.LastPublishSendBatchSize) return false;
        if (LastSnapshotRequestedCount != other.LastSnapshotRequestedCount) return false;
        if (LastSnapshotReturnedCount != other.LastSnapshotReturnedCount) return false;
        if (LastSnapshotMissingCount != other.LastSnapshotMissingCount) return false;
        if (SnapshotCacheValueCount != other.SnapshotCacheValueCount) return false;
        if (LastSnapshotPollUtc != other.LastSnapshotPollUtc) return false;
        if (LastSnapshotMissingSamples != other.LastSnapshotMissingSamples) return false;
        if (!ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(SkippedCyclesPerSecond, other.SkippedCyclesPerSecond)) return false;
        if (LastAcceptedWriteUtc != other.LastAcceptedWriteUtc) return false;
        if (LastError != other.LastError) return false;
        if (DiagnosticSummary != other.DiagnosticSummary) return false;
        return Equals(_unknownFields, other._unknownFields);
    }
}
