/*
 * Decodes the protobuf wire form of a runtime-logger update request into this message. The
 * decoding loop reads one tag at a time and picks a branch by its value. It assigns scalar ints
 * and bools to their properties, appends string and message entries to the two repeated lists
 * through the static codecs, and keeps any other tag as an unknown field. Because it merges,
 * values already on the instance stay unless the input carries the same field again.
 */
using pb = global::Google.Protobuf;
using pc = global::Google.Protobuf.Collections;
using pr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;

namespace GrpcProto.Protos
{
  public sealed partial class UpdateRuntimeLoggerRequest : pb::IMessage<UpdateRuntimeLoggerRequest>, pb::IBufferMessage
  {
    /// <summary>
    /// Shared parser whose factory makes a fresh empty instance for each parse, so decoding starts
    /// from default values rather than merging into an existing object.
    /// </summary>
    private static readonly pb::MessageParser<UpdateRuntimeLoggerRequest> _parser
        = new pb::MessageParser<UpdateRuntimeLoggerRequest>(() => new UpdateRuntimeLoggerRequest());

    /// <summary>
    /// Tag 298 is (field 37 &lt;&lt; 3) | 2, which is field 37 with the length-delimited wire type.
    /// Each occurrence on the wire adds one string to the filter list.
    /// </summary>
    private static readonly pb::FieldCodec<string> _repeated_tagsFilter_codec
        = pb::FieldCodec.ForString(298);
    /// <summary>
    /// Tag 306 is (38 &lt;&lt; 3) | 2. Each length-delimited entry is parsed into a new
    /// DriverConfigureds by that type's own parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::GrpcProto.Protos.DriverConfigureds> _repeated_driverConfigureds_codec
        = pb::FieldCodec.ForMessage(306, global::GrpcProto.Protos.DriverConfigureds.Parser);
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 when the input is used up, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Unmatched tags are kept in _unknownFields instead of being dropped, so data from
            // fields this type does not declare is not lost. This also catches a known field
            // number sent with an unexpected wire type, because its tag then differs from the case
            // label.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          // Each case label is (field number << 3) | wire type. Here 8 = (1 << 3) | 0 means field
          // 1 sent as a varint. The bool and int fields follow in steps of 8 up to 288, which is
          // field 36.
          case 8:
            {
              LogLevel = input.ReadInt32();
            }
            break;
          case 16:
            {
              SaveDumps = input.ReadBool();
            }
            break;
          case 24:
            {
              DaysToKeepDumpFiles = input.ReadInt32();
            }
            break;
          case 32:
            {
              SaveRuntimeLogFiles = input.ReadBool();
            }
            break;
          case 40:
            {
              NumberOfRuntimeLogFilesToKeep = input.ReadInt32();
            }
            break;
          case 48:
            {
              SourceAll = input.ReadBool();
            }
            break;
          case 56:
            {
              SourceAlarm = input.ReadBool();
            }
            break;
          case 64:
            {
              SourceAudit = input.ReadBool();
            }
            break;
          case 72:
            {
              SourceDatabase = input.ReadBool();
            }
            break;
          case 80:
            {
              SourceDriver = input.ReadBool();
            }
            break;
          case 88:
            {
              SourceDriverProtocolAnalyzer = input.ReadBool();
            }
            break;
          case 96:
            {
              SourceDriverRead = input.ReadBool();
            }
            break;
          case 104:
            {
              SourceDriverWrite = input.ReadBool();
            }
            break;
          case 112:
            {
              SourceGraphics = input.ReadBool();
            }
            break;
          case 120:
            {
              SourceHistory = input.ReadBool();
            }
            break;
          case 128:
            {
              SourceOPC = input.ReadBool();
            }
            break;
          case 136:
            {
              SourceOPCRead = input.ReadBool();
            }
            break;
          case 144:
            {
              SourceOPCWrite = input.ReadBool();
            }
            break;
          case 152:
            {
              SourceOPCHDA = input.ReadBool();
            }
            break;
          case 160:
            {
              SourceOpcUaClient = input.ReadBool();
            }
            break;
          case 168:
            {
              SourceOpcUaServer = input.ReadBool();
            }
            break;
          case 176:
            {
              SourceUserMessage = input.ReadBool();
            }
            break;
          case 184:
            {
              SourcePI = input.ReadBool();
            }
            break;
          case 192:
            {
              SourcePIRead = input.ReadBool();
            }
            break;
          case 200:
            {
              SourcePIWrite = input.ReadBool();
            }
            break;
          case 208:
            {
              SourceRecipe = input.ReadBool();
            }
            break;
          case 216:
            {
              SourceReport = input.ReadBool();
            }
            break;
          case 224:
            {
              SourceSecurity = input.ReadBool();
            }
            break;
          case 232:
            {
              SourceService = input.ReadBool();
            }
            break;
          case 240:
            {
              SourceSystem = input.ReadBool();
            }
            break;
          case 248:
            {
              SourceTags = input.ReadBool();
            }
            break;
          case 256:
            {
              SourceTrigger = input.ReadBool();
            }
            break;
          case 264:
            {
              SourceTunneling = input.ReadBool();
            }
            break;
          case 272:
            {
              SourceViewer = input.ReadBool();
            }
            break;
          case 280:
            {
              SourceVXL = input.ReadBool();
            }
            break;
          case 288:
            {
              SourceWeb = input.ReadBool();
            }
            break;
          case 298:
            {
              // AddEntriesFrom reads one entry per occurrence of the tag and appends it, so
              // entries from repeated or merged inputs accumulate in wire order.
              tagsFilter_.AddEntriesFrom(ref input, _repeated_tagsFilter_codec);
            }
            break;
          case 306:
            {
              // As with the filter list, each occurrence of this tag appends one more decoded
              // message to the list.
              driverConfigureds_.AddEntriesFrom(ref input, _repeated_driverConfigureds_codec);
            }
            break;
          case 312:
            {
              // 312 = (39 << 3) | 0, so field 39 is a varint read as a bool.
              AllDrivers = input.ReadBool();
            }
            break;
        }
      }
    }
  }
}
