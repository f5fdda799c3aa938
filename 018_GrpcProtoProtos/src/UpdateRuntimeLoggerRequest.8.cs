/*
 * Reads a binary protobuf stream into an UpdateRuntimeLoggerRequest. The data covers a log level,
 * settings for keeping dump and log files, many per-source boolean switches and three repeated
 * lists. The loop pulls one tag at a time from the ParseContext and dispatches on it. Each case
 * either decodes a value through the matching property setter or appends to a repeated field, and
 * unrecognized tags are kept aside. Because this merges, values already on the message stay unless
 * the stream carries the same field again.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  #region Messages
  public sealed partial class UpdateRuntimeLoggerRequest : pb::IMessage<UpdateRuntimeLoggerRequest>, pb::IMessage, global::System.IEquatable<UpdateRuntimeLoggerRequest>, pb::IDeepCloneable<UpdateRuntimeLoggerRequest>, pb::IBufferMessage {
    /// <summary>
    /// Buffer-based merge entry point: it keeps consuming the context until no further tag is
    /// reported.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 once the input is exhausted, which ends the loop. Each tag is the field
      // number times 8 plus the wire type, so 8 is field 1 encoded as a varint.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Unrecognized tags go here, including a known field arriving with a different wire
            // type, since the switch matches the whole tag. They are stored in _unknownFields so
            // they survive re-serialization instead of being dropped.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            // For scalar fields a later occurrence overwrites an earlier one, so the last value in
            // the stream wins.
            LogLevel = input.ReadInt32();
            break;
          }
          case 16: {
            SaveDumps = input.ReadBool();
            break;
          }
          case 24: {
            DaysToKeepDumpFiles = input.ReadInt32();
            break;
          }
          case 32: {
            SaveRuntimeLogFiles = input.ReadBool();
            break;
          }
          case 40: {
            NumberOfRuntimeLogFilesToKeep = input.ReadInt32();
            break;
          }
          case 48: {
            SourceAll = input.ReadBool();
            break;
          }
          case 56: {
            SourceAlarm = input.ReadBool();
            break;
          }
          case 64: {
            SourceAudit = input.ReadBool();
            break;
          }
          case 72: {
            SourceDatabase = input.ReadBool();
            break;
          }
          case 80: {
            SourceDriver = input.ReadBool();
            break;
          }
          case 88: {
            SourceDriverProtocolAnalyzer = input.ReadBool();
            break;
          }
          case 96: {
            SourceDriverRead = input.ReadBool();
            break;
          }
          case 104: {
            SourceDriverWrite = input.ReadBool();
            break;
          }
          case 112: {
            SourceGraphics = input.ReadBool();
            break;
          }
          case 120: {
            SourceHistory = input.ReadBool();
            break;
          }
          case 128: {
            SourceOPC = input.ReadBool();
            break;
          }
          case 136: {
            SourceOPCRead = input.ReadBool();
            break;
          }
          case 144: {
            SourceOPCWrite = input.ReadBool();
            break;
          }
          case 152: {
            SourceOPCHDA = input.ReadBool();
            break;
          }
          case 160: {
            SourceOpcUaClient = input.ReadBool();
            break;
          }
          case 168: {
            SourceOpcUaServer = input.ReadBool();
            break;
          }
          case 176: {
            SourceUserMessage = input.ReadBool();
            break;
          }
          case 184: {
            SourcePI = input.ReadBool();
            break;
          }
          case 192: {
            SourcePIRead = input.ReadBool();
            break;
          }
          case 200: {
            SourcePIWrite = input.ReadBool();
            break;
          }
          case 208: {
            SourceRecipe = input.ReadBool();
            break;
          }
          case 216: {
            SourceReport = input.ReadBool();
            break;
          }
          case 224: {
            SourceSecurity = input.ReadBool();
            break;
          }
          case 232: {
            SourceService = input.ReadBool();
            break;
          }
          case 240: {
            SourceSystem = input.ReadBool();
            break;
          }
          case 248: {
            SourceTags = input.ReadBool();
            break;
          }
          // Field 32 gives 32 × 8 + 0 = 256. Tags from field 16 upward take two bytes on the wire
          // but arrive here already decoded to a single number.
          case 256: {
            SourceTrigger = input.ReadBool();
            break;
          }
          case 264: {
            SourceTunneling = input.ReadBool();
            break;
          }
          case 272: {
            SourceViewer = input.ReadBool();
            break;
          }
          case 280: {
            SourceVXL = input.ReadBool();
            break;
          }
          case 288: {
            SourceWeb = input.ReadBool();
            break;
          }
          // 298 is field 37 with wire type 2 (37 × 8 + 2), a length-delimited record. Entries are
          // appended to tagsFilter_ through its codec, so repeated occurrences accumulate rather
          // than replace.
          case 298: {
            tagsFilter_.AddEntriesFrom(ref input, _repeated_tagsFilter_codec);
            break;
          }
          case 306: {
            driversConfigured_.AddEntriesFrom(ref input, _repeated_driversConfigured_codec);
            break;
          }
          // 312 is field 39 as a varint, following the two length-delimited list fields 37 and 38.
          case 312: {
            AllDrivers = input.ReadBool();
            break;
          }
          case 320: {
            SourceRuleBasedBasic = input.ReadBool();
            break;
          }
          case 328: {
            SourceRuleBasedAdvanced = input.ReadBool();
            break;
          }
          // 338 is field 42 with wire type 2 (42 × 8 + 2); its entries are appended to
          // rbsConfigured_ the same way as the other lists.
          case 338: {
            rbsConfigured_.AddEntriesFrom(ref input, _repeated_rbsConfigured_codec);
            break;
          }
          // 344 is field 43 (43 × 8), the highest tag handled; anything beyond it falls to the
          // default branch.
          case 344: {
            AllRbs = input.ReadBool();
            break;
          }
        }
      }
    }
  }
  #endregion

}

#endregion Designer generated code
