/*
 * Serializes an UpdateRuntimeLoggerRequest to the protobuf wire format through the buffer-based
 * WriteContext path. Each scalar field is written as a tag followed by its value, and only when it
 * differs from its proto3 default. The repeated fields are written through their codecs, and any
 * unknown fields kept from parsing are appended at the end.
 */
using pb = global::Google.Protobuf;

namespace GrpcProto.Protos {
  public sealed partial class UpdateRuntimeLoggerRequest : pb::IMessage<UpdateRuntimeLoggerRequest>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Fields are written in ascending field-number order, so the repeated collections are placed
    /// between the scalar fields they fall between. Output from this method is meant to be read
    /// back by the same message's parser.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Proto3 implicit presence: a zero value is skipped entirely, and a reader then sees the
      // default 0, so "unset" and "0" cannot be told apart on the wire.
      if (LogLevel != 0) {
        // A tag is (field number << 3) | wire type, so 8 is field 1 with wire type 0 (varint).
        output.WriteRawTag(8);
        // WriteInt32 encodes a negative LogLevel as a full ten-byte varint, as protobuf does for
        // int32.
        output.WriteInt32(LogLevel);
      }
      // Booleans follow the same rule: false is never written, only true goes out as a one-byte
      // varint.
      if (SaveDumps != false) {
        output.WriteRawTag(16);
        output.WriteBool(SaveDumps);
      }
      if (DaysToKeepDumpFiles != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(DaysToKeepDumpFiles);
      }
      if (SaveRuntimeLogFiles != false) {
        output.WriteRawTag(32);
        output.WriteBool(SaveRuntimeLogFiles);
      }
      if (NumberOfRuntimeLogFilesToKeep != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(NumberOfRuntimeLogFilesToKeep);
      }
      if (SourceAll != false) {
        output.WriteRawTag(48);
        output.WriteBool(SourceAll);
      }
      if (SourceAlarm != false) {
        output.WriteRawTag(56);
        output.WriteBool(SourceAlarm);
      }
      if (SourceAudit != false) {
        output.WriteRawTag(64);
        output.WriteBool(SourceAudit);
      }
      if (SourceDatabase != false) {
        output.WriteRawTag(72);
        output.WriteBool(SourceDatabase);
      }
      if (SourceDriver != false) {
        output.WriteRawTag(80);
        output.WriteBool(SourceDriver);
      }
      if (SourceDriverProtocolAnalyzer != false) {
        output.WriteRawTag(88);
        output.WriteBool(SourceDriverProtocolAnalyzer);
      }
      if (SourceDriverRead != false) {
        output.WriteRawTag(96);
        output.WriteBool(SourceDriverRead);
      }
      if (SourceDriverWrite != false) {
        output.WriteRawTag(104);
        output.WriteBool(SourceDriverWrite);
      }
      if (SourceGraphics != false) {
        output.WriteRawTag(112);
        output.WriteBool(SourceGraphics);
      }
      if (SourceHistory != false) {
        output.WriteRawTag(120);
        output.WriteBool(SourceHistory);
      }
      if (SourceOPC != false) {
        // From field 16 upward the tag no longer fits in seven bits, so it takes two varint bytes:
        // 128,1 decodes as 0 + 1×128 = 128, which is field 16 with wire type 0.
        output.WriteRawTag(128, 1);
        output.WriteBool(SourceOPC);
      }
      if (SourceOPCRead != false) {
        output.WriteRawTag(136, 1);
        output.WriteBool(SourceOPCRead);
      }
      if (SourceOPCWrite != false) {
        output.WriteRawTag(144, 1);
        output.WriteBool(SourceOPCWrite);
      }
      if (SourceOPCHDA != false) {
        output.WriteRawTag(152, 1);
        output.WriteBool(SourceOPCHDA);
      }
      if (SourceOpcUaClient != false) {
        output.WriteRawTag(160, 1);
        output.WriteBool(SourceOpcUaClient);
      }
      if (SourceOpcUaServer != false) {
        output.WriteRawTag(168, 1);
        output.WriteBool(SourceOpcUaServer);
      }
      if (SourceUserMessage != false) {
        output.WriteRawTag(176, 1);
        output.WriteBool(SourceUserMessage);
      }
      if (SourcePI != false) {
        output.WriteRawTag(184, 1);
        output.WriteBool(SourcePI);
      }
      if (SourcePIRead != false) {
        output.WriteRawTag(192, 1);
        output.WriteBool(SourcePIRead);
      }
      if (SourcePIWrite != false) {
        output.WriteRawTag(200, 1);
        output.WriteBool(SourcePIWrite);
      }
      if (SourceRecipe != false) {
        output.WriteRawTag(208, 1);
        output.WriteBool(SourceRecipe);
      }
      if (SourceReport != false) {
        output.WriteRawTag(216, 1);
        output.WriteBool(SourceReport);
      }
      if (SourceSecurity != false) {
        output.WriteRawTag(224, 1);
        output.WriteBool(SourceSecurity);
      }
      if (SourceService != false) {
        output.WriteRawTag(232, 1);
        output.WriteBool(SourceService);
      }
      if (SourceSystem != false) {
        output.WriteRawTag(240, 1);
        output.WriteBool(SourceSystem);
      }
      if (SourceTags != false) {
        output.WriteRawTag(248, 1);
        output.WriteBool(SourceTags);
      }
      if (SourceTrigger != false) {
        // The second tag byte steps to 2 once the value reaches 256: 128,2 decodes as 0 + 2×128 =
        // 256, which is field 32.
        output.WriteRawTag(128, 2);
        output.WriteBool(SourceTrigger);
      }
      if (SourceTunneling != false) {
        output.WriteRawTag(136, 2);
        output.WriteBool(SourceTunneling);
      }
      if (SourceViewer != false) {
        output.WriteRawTag(144, 2);
        output.WriteBool(SourceViewer);
      }
      if (SourceVXL != false) {
        output.WriteRawTag(152, 2);
        output.WriteBool(SourceVXL);
      }
      if (SourceWeb != false) {
        output.WriteRawTag(160, 2);
        output.WriteBool(SourceWeb);
      }
      // The repeated fields take their tags and element encoding from their static codecs, and an
      // empty collection writes nothing.
      tagsFilter_.WriteTo(ref output, _repeated_tagsFilter_codec);
      driversConfigured_.WriteTo(ref output, _repeated_driversConfigured_codec);
      if (AllDrivers != false) {
        // 184,2 decodes as 56 + 256 = 312, which is field 39 with wire type 0.
        output.WriteRawTag(184, 2);
        output.WriteBool(AllDrivers);
      }
      if (SourceRuleBasedBasic != false) {
        output.WriteRawTag(192, 2);
        output.WriteBool(SourceRuleBasedBasic);
      }
      if (SourceRuleBasedAdvanced != false) {
        output.WriteRawTag(200, 2);
        output.WriteBool(SourceRuleBasedAdvanced);
      }
      // Written between field 41 and AllRbs, field 43 (216,2 → 88 + 256 = 344), which keeps the
      // ascending order.
      rbsConfigured_.WriteTo(ref output, _repeated_rbsConfigured_codec);
      if (AllRbs != false) {
        output.WriteRawTag(216, 2);
        output.WriteBool(AllRbs);
      }
      // Unknown fields hold data read from input that this message's parser did not recognize.
      // They are written last so that a parse followed by a write does not drop them.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }
  }
}
