/*
 * Serializes an UpdateRuntimeLoggerRequest into protobuf wire format through a WriteContext, as
 * the buffer-based half of a partial message class. Each scalar field is written as a fixed tag
 * followed by its value, but only when the value differs from its default, so an all-default
 * message produces no bytes apart from any retained unknown fields. Repeated fields are handed to
 * their codecs at their place in the sequence. Unknown fields captured while parsing are appended
 * last, so they survive a parse-and-write round trip.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  public sealed partial class UpdateRuntimeLoggerRequest : pb::IMessage<UpdateRuntimeLoggerRequest>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Fields are written in ascending tag order, so a given message state always produces the same
    /// byte sequence.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Proto3 omits default values: a LogLevel of 0 writes no bytes, and a reader that finds the
      // field absent yields 0 again, so the value still round-trips.
      if (LogLevel != 0) {
        // Tag 8 is (field 1 << 3) | wire type 0 (varint), so LogLevel = 3 encodes as the two bytes
        // 8, 3; WriteInt32 sign-extends negative values, so a negative level takes ten varint
        // bytes.
        output.WriteRawTag(8);
        output.WriteInt32(LogLevel);
      }
      // Booleans are written only when true, each as a varint tag followed by a single byte of 1;
      // tag 16 is field 2, wire type varint.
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
        // From field 16 onward the tag needs two varint bytes: (16 << 3) = 128 becomes a low byte
        // of 0 with the continuation bit set (128), followed by a high byte of 1.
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
        // Field 32 gives (32 << 3) = 256, which encodes as 128 then 2, so from here the second tag
        // byte is 2.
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
      // Repeated fields are written by their static codecs, which emit their own tags and write
      // nothing for an empty list; calling them here, between SourceWeb and AllDrivers, keeps the
      // output in field order.
      tagsFilter_.WriteTo(ref output, _repeated_tagsFilter_codec);
      driversConfigured_.WriteTo(ref output, _repeated_driversConfigured_codec);
      if (AllDrivers != false) {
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
      // Like the other repeated fields, rbsConfigured_ is placed between the scalar tags around it
      // so the overall order is kept.
      rbsConfigured_.WriteTo(ref output, _repeated_rbsConfigured_codec);
      if (AllRbs != false) {
        output.WriteRawTag(216, 2);
        output.WriteBool(AllRbs);
      }
      if (SourceMachineLearning != false) {
        output.WriteRawTag(224, 2);
        output.WriteBool(SourceMachineLearning);
      }
      mlsConfigureds_.WriteTo(ref output, _repeated_mlsConfigureds_codec);
      if (AllMls != false) {
        output.WriteRawTag(240, 2);
        output.WriteBool(AllMls);
      }
      if (SourceDataExchange != false) {
        output.WriteRawTag(248, 2);
        output.WriteBool(SourceDataExchange);
      }
      // Unknown fields retained during parsing go after all known fields; the null check covers
      // messages that never received any unknown data.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }
  }
}

#endregion
