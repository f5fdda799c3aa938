/*
 * Decodes protobuf wire data from a ParseContext into the fields of ConnectionStatusMessage. The
 * loop reads one tag at a time and dispatches on it. Each tag is (field number << 3) | wire type,
 * so a case value fixes both the field and how its payload is read. Scalar fields are simply
 * assigned, so when a field appears twice the later value wins. The repeated recentWrites_ field
 * is appended to instead. Tags with no case are kept in unknownFields rather than dropped.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;

namespace GrpcProto.Protos {

#region Messages
public sealed partial class ConnectionStatusMessage : pb::IMessage<ConnectionStatusMessage>
    , pb::IBufferMessage
{
  /// <summary>
  /// This is an explicit interface implementation, so it is reachable only through
  /// pb::IBufferMessage. It merges into the current instance without clearing it first, so any
  /// field absent from the input keeps whatever value it already had.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag returns 0 once the input, or the current length limit, is used up, and that is the
    // only way this loop ends normally.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        // The default case also catches a known field number that arrives with a different wire
        // type. For example, field 1 sent as a varint has tag 8, not 10, so it is stored as
        // unknown instead of being read as ConnectionName.
        default:
          unknownFields = pb::UnknownFieldSet.MergeFieldFrom(unknownFields, ref input);
          break;
        // 10 = (1 << 3) | 2, which is field 1 as a length-delimited payload. ReadString decodes
        // that payload as UTF-8.
        case 10: {
          ConnectionName = input.ReadString();
          break;
        }
        case 18: {
          Role = input.ReadString();
          break;
        }
        case 26: {
          Endpoint = input.ReadString();
          break;
        }
        // 32 = (4 << 3) | 0, a varint. ReadBool turns any non-zero varint into true.
        case 32: {
          Connected = input.ReadBool();
          break;
        }
        case 42: {
          Status = input.ReadString();
          break;
        }
        // 48 = (6 << 3) | 0. ReadInt32 reads a varint and keeps its low 32 bits, so a negative
        // int32 arrives as a ten-byte varint.
        case 48: {
          PublishedTagCount = input.ReadInt32();
          break;
        }
        case 56: {
          RemoteTagCount = input.ReadInt32();
          break;
        }
        // 65 = (8 << 3) | 1, wire type 1, which is a fixed 8-byte little-endian value. ReadDouble
        // reinterprets those bytes as a double.
        case 65: {
          PublishValuesPerSecond = input.ReadDouble();
          break;
        }
        case 73: {
          PublishBatchesPerSecond = input.ReadDouble();
          break;
        }
        case 81: {
          SnapshotRequestsPerSecond = input.ReadDouble();
          break;
        }
        case 89: {
          SnapshotValuesPerSecond = input.ReadDouble();
          break;
        }
        // 96 = (12 << 3) | 0. The int64 counters from here on are read as plain varints, so the
        // full 64-bit range comes through unchanged.
        case 96: {
          TotalPublishValues = input.ReadInt64();
          break;
        }
        case 104: {
          TotalPublishBatches = input.ReadInt64();
          break;
        }
        case 112: {
          TotalSnapshotRequests = input.ReadInt64();
          break;
        }
        case 120: {
          TotalSnapshotValues = input.ReadInt64();
          break;
        }
        // 129 = (16 << 3) | 1. From field 16 onward the tag no longer fits in one varint byte and
        // takes two bytes on the wire. ReadTag returns the decoded number, so the case values stay
        // plain integers.
        case 129: {
          AverageLatencyMs = input.ReadDouble();
          break;
        }
        case 137: {
          LastLatencyMs = input.ReadDouble();
          break;
        }
        // 146 = (18 << 3) | 2. This and every field whose name ends in Utc is read as a plain
        // string, so no date parsing or validation happens during decoding.
        case 146: {
          LastError = input.ReadString();
          break;
        }
        case 154: {
          LastErrorUtc = input.ReadString();
          break;
        }
        case 160: {
          ReconnectCount = input.ReadInt32();
          break;
        }
        case 170: {
          LastConnectedUtc = input.ReadString();
          break;
        }
        case 178: {
          LastDisconnectedUtc = input.ReadString();
          break;
        }
        case 186: {
          NextReconnectUtc = input.ReadString();
          break;
        }
        case 194: {
          LastUpdateUtc = input.ReadString();
          break;
        }
        case 202: {
          ApplicationName = input.ReadString();
          break;
        }
        case 210: {
          MachineName = input.ReadString();
          break;
        }
        case 217: {
          SkippedCyclesPerSecond = input.ReadDouble();
          break;
        }
        case 224: {
          TotalSkippedCycles = input.ReadInt64();
          break;
        }
        case 233: {
          FailuresPerSecond = input.ReadDouble();
          break;
        }
        case 240: {
          TotalFailures = input.ReadInt64();
          break;
        }
        case 249: {
          TimeoutsPerSecond = input.ReadDouble();
          break;
        }
        case 256: {
          TotalTimeouts = input.ReadInt64();
          break;
        }
        case 265: {
          AverageBatchSize = input.ReadDouble();
          break;
        }
        case 272: {
          LastBatchSize = input.ReadInt32();
          break;
        }
        case 280: {
          MaxBatchSize = input.ReadInt32();
          break;
        }
        case 288: {
          CurrentBackoffMs = input.ReadInt32();
          break;
        }
        case 298: {
          DegradedReason = input.ReadString();
          break;
        }
        case 304: {
          EffectiveSnapshotPollIntervalMs = input.ReadInt32();
          break;
        }
        case 312: {
          EffectiveWritePollIntervalMs = input.ReadInt32();
          break;
        }
        case 321: {
          LastCycleDurationMs = input.ReadDouble();
          break;
        }
        case 328: {
          PendingWriteCount = input.ReadInt32();
          break;
        }
        case 336: {
          RejectedWriteCount = input.ReadInt64();
          break;
        }
        case 344: {
          QueuedWriteCount = input.ReadInt64();
          break;
        }
        case 352: {
          SentWriteCount = input.ReadInt64();
          break;
        }
        case 360: {
          AcceptedWriteCount = input.ReadInt64();
          break;
        }
        case 368: {
          TimedOutWriteCount = input.ReadInt64();
          break;
        }
        case 376: {
          AppliedWriteCount = input.ReadInt64();
          break;
        }
        case 384: {
          FailedWriteCount = input.ReadInt64();
          break;
        }
        // 393 = (49 << 3) | 1, another fixed 8-byte double.
        case 393: {
          OldestPendingWriteAgeMs = input.ReadDouble();
          break;
        }
        case 402: {
          LastAcceptedWriteUtc = input.ReadString();
          break;
        }
        case 410: {
          LastRejectedWriteUtc = input.ReadString();
          break;
        }
        case 418: {
          LastTimedOutWriteUtc = input.ReadString();
          break;
        }
        case 426: {
          LastAppliedWriteUtc = input.ReadString();
          break;
        }
        case 434: {
          LastFailedWriteUtc = input.ReadString();
          break;
        }
        case 442: {
          // 442 = (55 << 3) | 2. Each occurrence of this tag carries one encoded entry,
          // and the codec decodes that entry and adds it to recentWrites_. A message with several
          // recent writes therefore repeats this tag.
          recentWrites_.AddEntriesFrom(ref input, _repeated_recentWrites_codec);
          // The codec is shared across calls. Entries are only added here, so merging twice
          // accumulates recent writes instead of replacing them.
          break;
        }
        case 450: {
          LastConnectUtc = input.ReadString();
          break;
        }
        case 458: {
          LastDisconnectUtc = input.ReadString();
          break;
        }
        case 466: {
          LastBirthUtc = input.ReadString();
          break;
        }
        case 474: {
          LastDeathUtc = input.ReadString();
          break;
        }
        case 482: {
          LastRebirthUtc = input.ReadString();
          break;
        }
        case 488: {
          CommandPublishCount = input.ReadInt64();
          break;
        }
        case 496: {
          CommandAckCount = input.ReadInt64();
          break;
        }
        case 504: {
          AclRejectedWriteCount = input.ReadInt64();
          break;
        }
        // 512 = (64 << 3) | 0, a varint-encoded int64.
        case 512: {
          AuditWriteCount = input.ReadInt64();
          break;
        }
        case 520: {
          EffectivePublishScanIntervalMs = input.ReadInt32();
          break;
        }
        case 529: {
          LastPublishScanDurationMs = input.ReadDouble();
          break;
        }
        case 537: {
          ProcessCpuPercent = input.ReadDouble();
          break;
        }
        // 546 = (68 << 3) | 2, a length-delimited string. Its content is stored as-is, without
        // being split or parsed.
        case 546: {
          DiagnosticSummary = input.ReadString();
          break;
        }
        case 553: {
          MqttMessagesPerSecond = input.ReadDouble();
          break;
        }
        case 561: {
          MqttBytesPerSecond = input.ReadDouble();
          break;
        }
        case 568: {
          MqttIgnoredMessageCount = input.ReadInt64();
          break;
        }
        case 577: {
          LastPublishSendDurationMs = input.ReadDouble();
          break;
        }
        case 584: {
          LastPublishSendBatchSize = input.ReadInt32();
          break;
        }
        case 592: {
          LastSnapshotRequestedCount = input.ReadInt32();
          break;
        }
        case 600: {
          LastSnapshotReturnedCount = input.ReadInt32();
          break;
        }
        case 608: {
          LastSnapshotMissingCount = input.ReadInt32();
          break;
        }
        case 616: {
          SnapshotCacheValueCount = input.ReadInt32();
          break;
        }
        case 626: {
          LastSnapshotPollUtc = input.ReadString();
          break;
        }
        case 634: {
          LastSnapshotMissingSamples = input.ReadString();
          break;
        }
        case 640: {
          MqttDataQueueDepth = input.ReadInt32();
          break;
        }
        case 648: {
          MqttControlQueueDepth = input.ReadInt32();
          break;
        }
        case 656: {
          MqttCoalescedDataValueCount = input.ReadInt64();
          break;
        }
        case 664: {
          MqttDroppedDataValueCount = input.ReadInt64();
          break;
        }
        case 673: {
          MqttDataPublishLatencyMs = input.ReadDouble();
          break;
        }
        case 681: {
          MqttCommandPublishLatencyMs = input.ReadDouble();
          break;
        }
        case 689: {
          MqttAckPublishLatencyMs = input.ReadDouble();
          break;
        }
        // 696 = (87 << 3) | 0. Any int32 is accepted here, since no range check is applied to this
        // field or the two after it.
        case 696: {
          MqttDataQoS = input.ReadInt32();
          break;
        }
        case 704: {
          MqttCommandQoS = input.ReadInt32();
          break;
        }
        // 712 = (89 << 3) | 0 is the highest tag handled. A field number above 89 goes to the
        // default case and ends up in unknownFields.
        case 712: {
          MqttAckQoS = input.ReadInt32();
          break;
        }
      }
    }
  }
}
#endregion

}

#endregion Designer generated code
