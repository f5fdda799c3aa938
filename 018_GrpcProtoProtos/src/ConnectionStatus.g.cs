#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  #region Messages
  public sealed partial class ConnectionStatusMessage : pb::IMessage<ConnectionStatusMessage>
      , pb::IMessage
      , global::System.IEquatable<ConnectionStatusMessage>
      , pb::IDeepCloneable<ConnectionStatusMessage>
      , pb::IBufferMessage
  {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(ConnectionStatusMessage other) {
      if (other == null) {
        return;
      }
      if (other.ConnectionName.Length != 0) {
        ConnectionName = other.ConnectionName;
      }
      if (other.Role.Length != 0) {
        Role = other.Role;
      }
      if (other.Endpoint.Length != 0) {
        Endpoint = other.Endpoint;
      }
      if (other.Connected != false) {
        Connected = other.Connected;
      }
      if (other.Status.Length != 0) {
        Status = other.Status;
      }
      if (other.PublishedTagCount != 0) {
        PublishedTagCount = other.PublishedTagCount;
      }
      if (other.RemoteTagCount != 0) {
        RemoteTagCount = other.RemoteTagCount;
      }
      if (other.PublishValuesPerSecond != 0D) {
        PublishValuesPerSecond = other.PublishValuesPerSecond;
      }
      if (other.PublishBatchesPerSecond != 0D) {
        PublishBatchesPerSecond = other.PublishBatchesPerSecond;
      }
      if (other.SnapshotRequestsPerSecond != 0D) {
        SnapshotRequestsPerSecond = other.SnapshotRequestsPerSecond;
      }
      if (other.SnapshotValuesPerSecond != 0D) {
        SnapshotValuesPerSecond = other.SnapshotValuesPerSecond;
      }
      if (other.TotalPublishValues != 0L) {
        TotalPublishValues = other.TotalPublishValues;
      }
      if (other.TotalPublishBatches != 0L) {
        TotalPublishBatches = other.TotalPublishBatches;
      }
      if (other.TotalSnapshotRequests != 0L) {
        TotalSnapshotRequests = other.TotalSnapshotRequests;
      }
      if (other.TotalSnapshotValues != 0L) {
        TotalSnapshotValues = other.TotalSnapshotValues;
      }
      if (other.AverageLatencyMs != 0D) {
        AverageLatencyMs = other.AverageLatencyMs;
      }
      if (other.LastLatencyMs != 0D) {
        LastLatencyMs = other.LastLatencyMs;
      }
      if (other.LastError.Length != 0) {
        LastError = other.LastError;
      }
      if (other.LastErrorUtc.Length != 0) {
        LastErrorUtc = other.LastErrorUtc;
      }
      if (other.ReconnectCount != 0) {
        ReconnectCount = other.ReconnectCount;
      }
      if (other.LastConnectedUtc.Length != 0) {
        LastConnectedUtc = other.LastConnectedUtc;
      }
      if (other.LastDisconnectedUtc.Length != 0) {
        LastDisconnectedUtc = other.LastDisconnectedUtc;
      }
      if (other.NextReconnectUtc.Length != 0) {
        NextReconnectUtc = other.NextReconnectUtc;
      }
      if (other.LastUpdateUtc.Length != 0) {
        LastUpdateUtc = other.LastUpdateUtc;
      }
      if (other.ApplicationName.Length != 0) {
        ApplicationName = other.ApplicationName;
      }
      if (other.MachineName.Length != 0) {
        MachineName = other.MachineName;
      }
      if (other.SkippedCyclesPerSecond != 0D) {
        SkippedCyclesPerSecond = other.SkippedCyclesPerSecond;
      }
      if (other.TotalSkippedCycles != 0L) {
        TotalSkippedCycles = other.TotalSkippedCycles;
      }
      if (other.FailuresPerSecond != 0D) {
        FailuresPerSecond = other.FailuresPerSecond;
      }
      if (other.TotalFailures != 0L) {
        TotalFailures = other.TotalFailures;
      }
      if (other.TimeoutsPerSecond != 0D) {
        TimeoutsPerSecond = other.TimeoutsPerSecond;
      }
      if (other.TotalTimeouts != 0L) {
        TotalTimeouts = other.TotalTimeouts;
      }
      if (other.AverageBatchSize != 0D) {
        AverageBatchSize = other.AverageBatchSize;
      }
      if (other.LastBatchSize != 0) {
        LastBatchSize = other.LastBatchSize;
      }
      if (other.MaxBatchSize != 0) {
        MaxBatchSize = other.MaxBatchSize;
      }
      if (other.CurrentBackoffMs != 0) {
        CurrentBackoffMs = other.CurrentBackoffMs;
      }
      if (other.DegradedReason.Length != 0) {
        DegradedReason = other.DegradedReason;
      }
      if (other.EffectiveSnapshotPollIntervalMs != 0) {
        EffectiveSnapshotPollIntervalMs = other.EffectiveSnapshotPollIntervalMs;
      }
      if (other.EffectiveWritePollIntervalMs != 0) {
        EffectiveWritePollIntervalMs = other.EffectiveWritePollIntervalMs;
      }
      if (other.LastCycleDurationMs != 0D) {
        LastCycleDurationMs = other.LastCycleDurationMs;
      }
      if (other.PendingWriteCount != 0) {
        PendingWriteCount = other.PendingWriteCount;
      }
      if (other.RejectedWriteCount != 0L) {
        RejectedWriteCount = other.RejectedWriteCount;
      }
      if (other.QueuedWriteCount != 0L) {
        QueuedWriteCount = other.QueuedWriteCount;
      }
      if (other.SentWriteCount != 0L) {
        SentWriteCount = other.SentWriteCount;
      }
      if (other.AcceptedWriteCount != 0L) {
        AcceptedWriteCount = other.AcceptedWriteCount;
      }
      if (other.TimedOutWriteCount != 0L) {
        TimedOutWriteCount = other.TimedOutWriteCount;
      }
      if (other.AppliedWriteCount != 0L) {
        AppliedWriteCount = other.AppliedWriteCount;
      }
      if (other.FailedWriteCount != 0L) {
        FailedWriteCount = other.FailedWriteCount;
      }
      if (other.OldestPendingWriteAgeMs != 0D) {
        OldestPendingWriteAgeMs = other.OldestPendingWriteAgeMs;
      }
      if (other.LastAcceptedWriteUtc.Length != 0) {
        LastAcceptedWriteUtc = other.LastAcceptedWriteUtc;
      }
      if (other.LastRejectedWriteUtc.Length != 0) {
        LastRejectedWriteUtc = other.LastRejectedWriteUtc;
      }
      if (other.LastTimedOutWriteUtc.Length != 0) {
        LastTimedOutWriteUtc = other.LastTimedOutWriteUtc;
      }
      if (other.LastAppliedWriteUtc.Length != 0) {
        LastAppliedWriteUtc = other.LastAppliedWriteUtc;
      }
      if (other.LastFailedWriteUtc.Length != 0) {
        LastFailedWriteUtc = other.LastFailedWriteUtc;
      }
      recentWrites_.Add(other.recentWrites_);
      if (other.LastConnectUtc.Length != 0) {
        LastConnectUtc = other.LastConnectUtc;
      }
      if (other.LastDisconnectUtc.Length != 0) {
        LastDisconnectUtc = other.LastDisconnectUtc;
      }
      if (other.LastBirthUtc.Length != 0) {
        LastBirthUtc = other.LastBirthUtc;
      }
      if (other.LastDeathUtc.Length != 0) {
        LastDeathUtc = other.LastDeathUtc;
      }
      if (other.LastRebirthUtc.Length != 0) {
        LastRebirthUtc = other.LastRebirthUtc;
      }
      if (other.CommandPublishCount != 0L) {
        CommandPublishCount = other.CommandPublishCount;
      }
      if (other.CommandAckCount != 0L) {
        CommandAckCount = other.CommandAckCount;
      }
      if (other.AclRejectedWriteCount != 0L) {
        AclRejectedWriteCount = other.AclRejectedWriteCount;
      }
      if (other.AuditWriteCount != 0L) {
        AuditWriteCount = other.AuditWriteCount;
      }
      if (other.EffectivePublishScanIntervalMs != 0) {
        EffectivePublishScanIntervalMs = other.EffectivePublishScanIntervalMs;
      }
      if (other.LastPublishScanDurationMs != 0D) {
        LastPublishScanDurationMs = other.LastPublishScanDurationMs;
      }
      if (other.ProcessCpuPercent != 0D) {
        ProcessCpuPercent = other.ProcessCpuPercent;
      }
      if (other.DiagnosticSummary.Length != 0) {
        DiagnosticSummary = other.DiagnosticSummary;
      }
      if (other.MqttMessagesPerSecond != 0D) {
        MqttMessagesPerSecond = other.MqttMessagesPerSecond;
      }
      if (other.MqttBytesPerSecond != 0D) {
        MqttBytesPerSecond = other.MqttBytesPerSecond;
      }
      if (other.MqttIgnoredMessageCount != 0L) {
        MqttIgnoredMessageCount = other.MqttIgnoredMessageCount;
      }
      if (other.LastPublishSendDurationMs != 0D) {
        LastPublishSendDurationMs = other.LastPublishSendDurationMs;
      }
      if (other.LastPublishSendBatchSize != 0) {
        LastPublishSendBatchSize = other.LastPublishSendBatchSize;
      }
      if (other.LastSnapshotRequestedCount != 0) {
        LastSnapshotRequestedCount = other.LastSnapshotRequestedCount;
      }
      if (other.LastSnapshotReturnedCount != 0) {
        LastSnapshotReturnedCount = other.LastSnapshotReturnedCount;
      }
      if (other.LastSnapshotMissingCount != 0) {
        LastSnapshotMissingCount = other.LastSnapshotMissingCount;
      }
      if (other.SnapshotCacheValueCount != 0) {
        SnapshotCacheValueCount = other.SnapshotCacheValueCount;
      }
      if (other.LastSnapshotPollUtc.Length != 0) {
        LastSnapshotPollUtc = other.LastSnapshotPollUtc;
      }
      if (other.LastSnapshotMissingSamples.Length != 0) {
        LastSnapshotMissingSamples = other.LastSnapshotMissingSamples;
      }
      if (other.MqttDataQueueDepth != 0) {
        MqttDataQueueDepth = other.MqttDataQueueDepth;
      }
      if (other.MqttControlQueueDepth != 0) {
        MqttControlQueueDepth = other.MqttControlQueueDepth;
      }
      if (other.MqttCoalescedDataValueCount != 0L) {
        MqttCoalescedDataValueCount = other.MqttCoalescedDataValueCount;
      }
      if (other.MqttDroppedDataValueCount != 0L) {
        MqttDroppedDataValueCount = other.MqttDroppedDataValueCount;
      }
      if (other.MqttDataPublishLatencyMs != 0D) {
        MqttDataPublishLatencyMs = other.MqttDataPublishLatencyMs;
      }
      if (other.MqttCommandPublishLatencyMs != 0D) {
        MqttCommandPublishLatencyMs = other.MqttCommandPublishLatencyMs;
      }
      if (other.MqttAckPublishLatencyMs != 0D) {
        MqttAckPublishLatencyMs = other.MqttAckPublishLatencyMs;
      }
      if (other.MqttDataQoS != 0) {
        MqttDataQoS = other.MqttDataQoS;
      }
      if (other.MqttCommandQoS != 0) {
        MqttCommandQoS = other.MqttCommandQoS;
      }
      if (other.MqttAckQoS != 0) {
        MqttAckQoS = other.MqttAckQoS;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }
  }
  #endregion
}

#endregion
