/*
 * Serializes an UpdateRuntimeLoggerRequest to the protobuf wire format through the buffer-based
 * write path. InternalWriteTo writes each non-default scalar field as a tag followed by its value,
 * in ascending field-number order. It then writes the two repeated collections through their
 * codecs, then AllDrivers, then any preserved unknown fields. Fields left at 0 or false are
 * omitted, so a reader that finds no tag falls back to that same default.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {
  public sealed partial class UpdateRuntimeLoggerRequest : pb::IMessage<UpdateRuntimeLoggerRequest>
      , pb::IMessage
      , global::System.IEquatable<UpdateRuntimeLoggerRequest>
      , pb::IDeepCloneable<UpdateRuntimeLoggerRequest>
      , pb::IBufferMessage
   {
    /// <summary>
    /// Writes into a WriteContext that the caller passes by reference. No length prefix is written
    /// here, so the sizes of the fields written must agree with what the message reports as its
    /// size.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Proto3 style: a zero LogLevel is skipped entirely, so sending 0 and sending nothing look
      // the same to the receiver.
      if (LogLevel != 0) {
        // A tag is the field number shifted left by three, ORed with the wire type. Here 8 = (1 <<
        // 3) | 0, meaning field 1 as a varint.
        output.WriteRawTag(8);
        output.WriteInt32(LogLevel);
      }
      // Booleans are written only when true. Each later tag steps by 8 because the field number
      // rises by one and the wire type stays varint (0).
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
        // From field 16 on, the tag no longer fits in seven bits and takes two varint bytes. For
        // example, (16 << 3) = 128 is encoded as 128, 1.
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
        // In the two-byte form, the value is the first byte minus 128, plus the second byte times
        // 128. So 128, 2 gives 0 + 256 = 256, which is field 32.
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
      // The repeated fields are written by their codecs, which emit their own tags. An empty
      // collection adds no bytes.
      tagsFilter_.WriteTo(ref output, _repeated_tagsFilter_codec);
      drivers_.WriteTo(ref output, _repeated_drivers_codec);
      // 184, 2 decodes to 56 + 256 = 312, which is field 39 as a varint.
      if (AllDrivers != false) {
        output.WriteRawTag(184, 2);
        output.WriteBool(AllDrivers);
      }
      // Fields that were read earlier but are not known to this message are written back last, so
      // data passes through a parse-and-serialize round trip without loss.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }
  }
}

#endregion Designer generated code
