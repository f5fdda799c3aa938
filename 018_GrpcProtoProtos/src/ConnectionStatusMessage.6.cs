/*
 * Serializes a ConnectionStatusMessage into protobuf binary form through a buffer-based
 * WriteContext, as the IBufferMessage part of the message's partial class. InternalWriteTo goes
 * through the fields one at a time, with field numbers rising. For each one it writes a fixed tag
 * and then the value. A field still at its default (empty string, false or zero) is left out, so a
 * reader sees a missing field as that default. The one repeated field goes through its codec
 * partway through the sequence, and unknown fields are appended last.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  public sealed partial class ConnectionStatusMessage : pb::IMessage<ConnectionStatusMessage>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Writes straight into the caller's WriteContext, which is passed by ref so the buffer
    /// position it advances carries back to the caller. Each tag is the protobuf key (field number
    /// &lt;&lt; 3 | wire type), already varint-encoded into one or two bytes. The value writer that
    /// follows has to match that wire type, or readers will misparse every later field.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Strings are compared by length because proto3 treats the empty string as the default and
      // does not emit it, so a connection with no name sends no bytes for field 1.
      if (ConnectionName.Length != 0) {
        // 10 is (1 << 3) | 2: field 1, wire type 2 (length-delimited), so WriteString emits a
        // varint byte length and then the UTF-8 bytes.
        output.WriteRawTag(10);
        output.WriteString(ConnectionName);
      }
      // Field 2, tag 18 = (2 << 3) | 2, another length-delimited string skipped when empty.
      if (Role.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(Role);
      }
      if (Endpoint.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(Endpoint);
      }
      // Only true is written because false is the bool default, so a disconnected status adds
      // nothing to the output.
      if (Connected != false) {
        // 32 is (4 << 3) | 0: field 4 as a varint, and a true bool takes one byte of value 1.
        output.WriteRawTag(32);
        output.WriteBool(Connected);
      }
      if (Status.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(Status);
      }
      if (PublishedTagCount != 0) {
        output.WriteRawTag(48);
        // A negative int32 is sign-extended to 64 bits as a varint and takes ten bytes, while
        // small positive counts take one or two.
        output.WriteInt32(PublishedTagCount);
      }
      if (RemoteTagCount != 0) {
        output.WriteRawTag(56);
        output.WriteInt32(RemoteTagCount);
      }
      // A double that compares equal to 0D is skipped, and that includes negative zero. NaN
      // compares unequal to 0D, so it is written.
      if (PublishValuesPerSecond != 0D) {
        // 65 is (8 << 3) | 1: field 8, wire type 1, so WriteDouble emits eight little-endian bytes
        // whatever the value is.
        output.WriteRawTag(65);
        output.WriteDouble(PublishValuesPerSecond);
      }
      if (PublishBatchesPerSecond != 0D) {
        output.WriteRawTag(73);
        output.WriteDouble(PublishBatchesPerSecond);
      }
      if (SnapshotRequestsPerSecond != 0D) {
        output.WriteRawTag(81);
        output.WriteDouble(SnapshotRequestsPerSecond);
      }
      if (SnapshotValuesPerSecond != 0D) {
        output.WriteRawTag(89);
        output.WriteDouble(SnapshotValuesPerSecond);
      }
      if (TotalPublishValues != 0L) {
        // 96 is (12 << 3) | 0. An int64 count is a varint, so the byte count grows with the
        // magnitude and a total of 300 takes two bytes.
        output.WriteRawTag(96);
        output.WriteInt64(TotalPublishValues);
      }
      if (TotalPublishBatches != 0L) {
        output.WriteRawTag(104);
        output.WriteInt64(TotalPublishBatches);
      }
      if (TotalSnapshotRequests != 0L) {
        output.WriteRawTag(112);
        output.WriteInt64(TotalSnapshotRequests);
      }
      if (TotalSnapshotValues != 0L) {
        output.WriteRawTag(120);
        output.WriteInt64(TotalSnapshotValues);
      }
      if (AverageLatencyMs != 0D) {
        // From field 16 on, the key no longer fits in seven bits, so the tag takes two varint
        // bytes. 129 has its high bit set and gives low bits 1, and the next byte 1 adds 1 × 128,
        // so the key is 129 = (16 << 3) | 1: field 16, fixed 64-bit.
        output.WriteRawTag(129, 1);
        output.WriteDouble(AverageLatencyMs);
      }
      if (LastLatencyMs != 0D) {
        output.WriteRawTag(137, 1);
        output.WriteDouble(LastLatencyMs);
      }
      if (LastError.Length != 0) {
        // 146,1 decodes to 18 + 128 = 146 = (18 << 3) | 2, a length-delimited string for field 18.
        output.WriteRawTag(146, 1);
        output.WriteString(LastError);
      }
      if (LastErrorUtc.Length != 0) {
        output.WriteRawTag(154, 1);
        output.WriteString(LastErrorUtc);
      }
      if (ReconnectCount != 0) {
        output.WriteRawTag(160, 1);
        output.WriteInt32(ReconnectCount);
      }
      if (LastConnectedUtc.Length != 0) {
        output.WriteRawTag(170, 1);
        output.WriteString(LastConnectedUtc);
      }
      if (LastDisconnectedUtc.Length != 0) {
        output.WriteRawTag(178, 1);
        output.WriteString(LastDisconnectedUtc);
      }
      if (NextReconnectUtc.Length != 0) {
        output.WriteRawTag(186, 1);
        output.WriteString(NextReconnectUtc);
      }
      if (LastUpdateUtc.Length != 0) {
        output.WriteRawTag(194, 1);
        output.WriteString(LastUpdateUtc);
      }
      if (ApplicationName.Length != 0) {
        output.WriteRawTag(202, 1);
        output.WriteString(ApplicationName);
      }
      if (MachineName.Length != 0) {
        output.WriteRawTag(210, 1);
        output.WriteString(MachineName);
      }
      if (SkippedCyclesPerSecond != 0D) {
        output.WriteRawTag(217, 1);
        output.WriteDouble(SkippedCyclesPerSecond);
      }
      if (TotalSkippedCycles != 0L) {
        output.WriteRawTag(224, 1);
        output.WriteInt64(TotalSkippedCycles);
      }
      if (FailuresPerSecond != 0D) {
        output.WriteRawTag(233, 1);
        output.WriteDouble(FailuresPerSecond);
      }
      if (TotalFailures != 0L) {
        output.WriteRawTag(240, 1);
        output.WriteInt64(TotalFailures);
      }
      if (TimeoutsPerSecond != 0D) {
        output.WriteRawTag(249, 1);
        output.WriteDouble(TimeoutsPerSecond);
      }
      if (TotalTimeouts != 0L) {
        // 128,2 decodes to 0 + 2 × 128 = 256 = (32 << 3) | 0, so field 32 is a varint. It follows
        // field 31 (249,1 → 121 + 128 = 249 = (31 << 3) | 1), which keeps the numbers rising.
        output.WriteRawTag(128, 2);
        output.WriteInt64(TotalTimeouts);
      }
      if (AverageBatchSize != 0D) {
        output.WriteRawTag(137, 2);
        output.WriteDouble(AverageBatchSize);
      }
      if (LastBatchSize != 0) {
        // Batch sizes are int32 varints, and a zero batch size is left out just like a zero
        // counter.
        output.WriteRawTag(144, 2);
        output.WriteInt32(LastBatchSize);
      }
      if (MaxBatchSize != 0) {
        output.WriteRawTag(152, 2);
        output.WriteInt32(MaxBatchSize);
      }
      if (CurrentBackoffMs != 0) {
        output.WriteRawTag(160, 2);
        output.WriteInt32(CurrentBackoffMs);
      }
      if (DegradedReason.Length != 0) {
        output.WriteRawTag(170, 2);
        output.WriteString(DegradedReason);
      }
      if (EffectiveSnapshotPollIntervalMs != 0) {
        output.WriteRawTag(176, 2);
        output.WriteInt32(EffectiveSnapshotPollIntervalMs);
      }
      if (EffectiveWritePollIntervalMs != 0) {
        output.WriteRawTag(184, 2);
        output.WriteInt32(EffectiveWritePollIntervalMs);
      }
      if (LastCycleDurationMs != 0D) {
        output.WriteRawTag(193, 2);
        output.WriteDouble(LastCycleDurationMs);
      }
      if (PendingWriteCount != 0) {
        output.WriteRawTag(200, 2);
        output.WriteInt32(PendingWriteCount);
      }
      if (RejectedWriteCount != 0L) {
        output.WriteRawTag(208, 2);
        output.WriteInt64(RejectedWriteCount);
      }
      if (QueuedWriteCount != 0L) {
        output.WriteRawTag(216, 2);
        output.WriteInt64(QueuedWriteCount);
      }
      if (SentWriteCount != 0L) {
        output.WriteRawTag(224, 2);
        output.WriteInt64(SentWriteCount);
      }
      if (AcceptedWriteCount != 0L) {
        output.WriteRawTag(232, 2);
        output.WriteInt64(AcceptedWriteCount);
      }
      if (TimedOutWriteCount != 0L) {
        output.WriteRawTag(240, 2);
        output.WriteInt64(TimedOutWriteCount);
      }
      if (AppliedWriteCount != 0L) {
        output.WriteRawTag(248, 2);
        output.WriteInt64(AppliedWriteCount);
      }
      if (FailedWriteCount != 0L) {
        // 128,3 decodes to 3 × 128 = 384 = (48 << 3) | 0, field 48 as a varint.
        output.WriteRawTag(128, 3);
        output.WriteInt64(FailedWriteCount);
      }
      if (OldestPendingWriteAgeMs != 0D) {
        output.WriteRawTag(137, 3);
        output.WriteDouble(OldestPendingWriteAgeMs);
      }
      if (LastAcceptedWriteUtc.Length != 0) {
        output.WriteRawTag(146, 3);
        output.WriteString(LastAcceptedWriteUtc);
      }
      if (LastRejectedWriteUtc.Length != 0) {
        output.WriteRawTag(154, 3);
        output.WriteString(LastRejectedWriteUtc);
      }
      if (LastTimedOutWriteUtc.Length != 0) {
        output.WriteRawTag(162, 3);
        output.WriteString(LastTimedOutWriteUtc);
      }
      if (LastAppliedWriteUtc.Length != 0) {
        output.WriteRawTag(170, 3);
        output.WriteString(LastAppliedWriteUtc);
      }
      if (LastFailedWriteUtc.Length != 0) {
        output.WriteRawTag(178, 3);
        output.WriteString(LastFailedWriteUtc);
      }
      // The repeated entries go through _repeated_recentWrites_codec, which supplies their tag and
      // encoding. Each entry is written in list order, and an empty list writes no bytes. It comes
      // after field 54 (178,3 → 50 + 384 = 434 = (54 << 3) | 2) and before field 56 (next tag).
      recentWrites_.WriteTo(ref output, _repeated_recentWrites_codec);
      // 194,3 decodes to 66 + 384 = 450 = (56 << 3) | 2, a length-delimited string for field 56.
      if (LastConnectUtc.Length != 0) {
        output.WriteRawTag(194, 3);
        output.WriteString(LastConnectUtc);
      }
      if (LastDisconnectUtc.Length != 0) {
        output.WriteRawTag(202, 3);
        output.WriteString(LastDisconnectUtc);
      }
      if (LastBirthUtc.Length != 0) {
        output.WriteRawTag(210, 3);
        output.WriteString(LastBirthUtc);
      }
      if (LastDeathUtc.Length != 0) {
        output.WriteRawTag(218, 3);
        output.WriteString(LastDeathUtc);
      }
      if (LastRebirthUtc.Length != 0) {
        output.WriteRawTag(226, 3);
        output.WriteString(LastRebirthUtc);
      }
      if (CommandPublishCount != 0L) {
        output.WriteRawTag(232, 3);
        output.WriteInt64(CommandPublishCount);
      }
      if (CommandAckCount != 0L) {
        output.WriteRawTag(240, 3);
        output.WriteInt64(CommandAckCount);
      }
      if (AclRejectedWriteCount != 0L) {
        output.WriteRawTag(248, 3);
        output.WriteInt64(AclRejectedWriteCount);
      }
      if (AuditWriteCount != 0L) {
        // 128,4 decodes to 4 × 128 = 512 = (64 << 3) | 0, field 64 as a varint.
        output.WriteRawTag(128, 4);
        output.WriteInt64(AuditWriteCount);
      }
      if (EffectivePublishScanIntervalMs != 0) {
        output.WriteRawTag(136, 4);
        output.WriteInt32(EffectivePublishScanIntervalMs);
      }
      if (LastPublishScanDurationMs != 0D) {
        // 145,4 decodes to 17 + 512 = 529 = (66 << 3) | 1, a fixed 64-bit double for field 66.
        output.WriteRawTag(145, 4);
        output.WriteDouble(LastPublishScanDurationMs);
      }
      if (ProcessCpuPercent != 0D) {
        output.WriteRawTag(153, 4);
        output.WriteDouble(ProcessCpuPercent);
      }
      if (DiagnosticSummary.Length != 0) {
        output.WriteRawTag(162, 4);
        output.WriteString(DiagnosticSummary);
      }
      if (MqttMessagesPerSecond != 0D) {
        output.WriteRawTag(169, 4);
        output.WriteDouble(MqttMessagesPerSecond);
      }
      if (MqttBytesPerSecond != 0D) {
        output.WriteRawTag(177, 4);
        output.WriteDouble(MqttBytesPerSecond);
      }
      if (MqttIgnoredMessageCount != 0L) {
        output.WriteRawTag(184, 4);
        output.WriteInt64(MqttIgnoredMessageCount);
      }
      if (LastPublishSendDurationMs != 0D) {
        output.WriteRawTag(193, 4);
        output.WriteDouble(LastPublishSendDurationMs);
      }
      if (LastPublishSendBatchSize != 0) {
        output.WriteRawTag(200, 4);
        output.WriteInt32(LastPublishSendBatchSize);
      }
      if (LastSnapshotRequestedCount != 0) {
        output.WriteRawTag(208, 4);
        output.WriteInt32(LastSnapshotRequestedCount);
      }
      if (LastSnapshotReturnedCount != 0) {
        output.WriteRawTag(216, 4);
        output.WriteInt32(LastSnapshotReturnedCount);
      }
      if (LastSnapshotMissingCount != 0) {
        output.WriteRawTag(224, 4);
        output.WriteInt32(LastSnapshotMissingCount);
      }
      if (SnapshotCacheValueCount != 0) {
        output.WriteRawTag(232, 4);
        output.WriteInt32(SnapshotCacheValueCount);
      }
      if (LastSnapshotPollUtc.Length != 0) {
        // 242,4 decodes to 114 + 512 = 626 = (78 << 3) | 2, a string for field 78.
        output.WriteRawTag(242, 4);
        output.WriteString(LastSnapshotPollUtc);
      }
      if (LastSnapshotMissingSamples.Length != 0) {
        output.WriteRawTag(250, 4);
        output.WriteString(LastSnapshotMissingSamples);
      }
      if (MqttDataQueueDepth != 0) {
        // 128,5 decodes to 5 × 128 = 640 = (80 << 3) | 0, field 80 as a varint.
        output.WriteRawTag(128, 5);
        output.WriteInt32(MqttDataQueueDepth);
      }
      if (MqttControlQueueDepth != 0) {
        output.WriteRawTag(136, 5);
        output.WriteInt32(MqttControlQueueDepth);
      }
      if (MqttCoalescedDataValueCount != 0L) {
        output.WriteRawTag(144, 5);
        output.WriteInt64(MqttCoalescedDataValueCount);
      }
      if (MqttDroppedDataValueCount != 0L) {
        output.WriteRawTag(152, 5);
        output.WriteInt64(MqttDroppedDataValueCount);
      }
      if (MqttDataPublishLatencyMs != 0D) {
        // 161,5 decodes to 33 + 640 = 673 = (84 << 3) | 1, a fixed 64-bit double for field 84.
        output.WriteRawTag(161, 5);
        output.WriteDouble(MqttDataPublishLatencyMs);
      }
      if (MqttCommandPublishLatencyMs != 0D) {
        output.WriteRawTag(169, 5);
        output.WriteDouble(MqttCommandPublishLatencyMs);
      }
      if (MqttAckPublishLatencyMs != 0D) {
        output.WriteRawTag(177, 5);
        output.WriteDouble(MqttAckPublishLatencyMs);
      }
      if (MqttDataQoS != 0) {
        // The QoS values are plain int32 varints. A QoS of 0 is the default and is not written, so
        // readers see 0 when the field is absent.
        output.WriteRawTag(184, 5);
        output.WriteInt32(MqttDataQoS);
      }
      if (MqttCommandQoS != 0) {
        output.WriteRawTag(192, 5);
        output.WriteInt32(MqttCommandQoS);
      }
      if (MqttAckQoS != 0) {
        output.WriteRawTag(200, 5);
        output.WriteInt32(MqttAckQoS);
      }
      // Fields that were read in but are not part of this message's schema are kept in
      // _unknownFields and written back after the known fields, so passing a message through this
      // code does not drop data from newer senders. The field stays null when there was nothing
      // unknown, and then no bytes are added.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }
  }
}
