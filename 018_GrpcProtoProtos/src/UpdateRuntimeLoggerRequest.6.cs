/*
 * Reads the wire form of an UpdateRuntimeLoggerRequest and merges it into this instance, one field
 * at a time. Each tag is the field number shifted left by three, combined with the wire type, so
 * each case picks the field to set. Scalar fields are assigned, so the last value seen wins. The
 * four repeated fields are appended through their codecs instead. Tags the switch does not know
 * are kept as unknown fields rather than dropped.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

#region Messages
public sealed partial class UpdateRuntimeLoggerRequest : pb::IMessage<UpdateRuntimeLoggerRequest>
    , pb::IBufferMessage
{
  /// <summary>
  /// The ParseContext is passed by ref, so every read advances the shared position, and each case
  /// must consume exactly its own field's bytes before the next ReadTag.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag returns 0 once the input is exhausted, which ends the loop, and no field has tag 0.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // An unrecognized tag's payload is stored and the returned set is assigned back, so
          // fields from a newer schema survive a parse and re-serialize round trip instead of
          // being skipped.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        // Tag 8 is field 1 with wire type 0 (varint): (1 << 3) | 0 = 8. Every case below follows
        // the same rule, with tags stepping by 8 per field number.
        case 8: {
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
        // Tag 128 is field 16, varint. From here on, tags no longer fit in seven bits, so each tag
        // takes two varint bytes on the wire.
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
        // Tag 298 is field 37 with wire type 2 (length-delimited): 37 * 8 + 2 = 298.
        // AddEntriesFrom appends to drivers_, so merging into a populated message adds entries
        // rather than replacing them.
        case 298: {
          drivers_.AddEntriesFrom(ref input, _repeated_drivers_codec);
          break;
        }
        // Tag 306 is field 38, length-delimited, and is appended through its own codec just like
        // drivers_.
        case 306: {
          driversConfigured_.AddEntriesFrom(ref input, _repeated_driversConfigured_codec);
          break;
        }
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
        // Tag 338 is field 42, length-delimited: 42 * 8 + 2 = 338. Entries are appended to
        // rbsConfigured_.
        case 338: {
          rbsConfigured_.AddEntriesFrom(ref input, _repeated_rbsConfigured_codec);
          break;
        }
        case 344: {
          AllRbs = input.ReadBool();
          break;
        }
        case 352: {
          SourceMachineLearning = input.ReadBool();
          break;
        }
        // Tag 362 is field 45, length-delimited: 45 * 8 + 2 = 362. Entries are appended to
        // mlsConfigureds_.
        case 362: {
          mlsConfigureds_.AddEntriesFrom(ref input, _repeated_mlsConfigureds_codec);
          break;
        }
        case 368: {
          AllMls = input.ReadBool();
          break;
        }
        // Tag 376 is field 47, varint: 47 * 8 + 0 = 376. It is the highest field number this
        // switch recognizes.
        case 376: {
          SourceDataExchange = input.ReadBool();
          break;
        }
      }
    }
  }
}

#endregion

}

#endregion
