/*
 * Computes how many bytes an UpdateRuntimeLoggerRequest takes in protobuf wire format. It adds tag
 * and value bytes for each field that differs from its default, and adds whatever the other
 * members' own CalculateSize calls report. A writer can use the result to size a buffer or a
 * length prefix before encoding.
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
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public int CalculateSize() {
    // Fields holding zero or false are skipped, as proto3 leaves defaults off the wire, so a
    // message with every field at default sizes to 0.
    int size = 0;
    if (LogLevel != 0) {
      // One tag byte plus a varint; LogLevel 3 gives 1 + 1 = 2, while a negative value takes 10
      // varint bytes, giving 11.
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(LogLevel);
    }
    if (SaveDumps != false) {
      // A true bool costs one tag byte and one value byte.
      size += 1 + 1;
    }
    if (DaysToKeepDumpFiles != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(DaysToKeepDumpFiles);
    }
    if (SaveRuntimeLogFiles != false) {
      size += 1 + 1;
    }
    if (NumberOfRuntimeLogFilesToKeep != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(NumberOfRuntimeLogFilesToKeep);
    }
    if (SourceAll != false) {
      size += 1 + 1;
    }
    if (SourceAlarm != false) {
      size += 1 + 1;
    }
    if (SourceAudit != false) {
      size += 1 + 1;
    }
    if (SourceDatabase != false) {
      size += 1 + 1;
    }
    if (SourceDriver != false) {
      size += 1 + 1;
    }
    if (SourceDriverProtocolAnalyzer != false) {
      size += 1 + 1;
    }
    if (SourceDriverRead != false) {
      size += 1 + 1;
    }
    if (SourceDriverWrite != false) {
      size += 1 + 1;
    }
    if (SourceGraphics != false) {
      size += 1 + 1;
    }
    if (SourceHistory != false) {
      size += 1 + 1;
    }
    if (SourceOPC != false) {
      // Tags take two bytes from here on, because field numbers of 16 and above do not fit in a
      // one-byte tag varint, so each true flag costs 3 bytes.
      size += 2 + 1;
    }
    if (SourceOPCRead != false) {
      size += 2 + 1;
    }
    if (SourceOPCWrite != false) {
      size += 2 + 1;
    }
    if (SourceOPCHDA != false) {
      size += 2 + 1;
    }
    if (SourceOpcUaClient != false) {
      size += 2 + 1;
    }
    if (SourceOpcUaServer != false) {
      size += 2 + 1;
    }
    if (SourceUserMessage != false) {
      size += 2 + 1;
    }
    if (SourcePI != false) {
      size += 2 + 1;
    }
    if (SourcePIRead != false) {
      size += 2 + 1;
    }
    if (SourcePIWrite != false) {
      size += 2 + 1;
    }
    if (SourceRecipe != false) {
      size += 2 + 1;
    }
    if (SourceReport != false) {
      size += 2 + 1;
    }
    if (SourceSecurity != false) {
      size += 2 + 1;
    }
    if (SourceService != false) {
      size += 2 + 1;
    }
    if (SourceSystem != false) {
      size += 2 + 1;
    }
    if (SourceTags != false) {
      size += 2 + 1;
    }
    if (SourceTrigger != false) {
      size += 2 + 1;
    }
    if (SourceTunneling != false) {
      size += 2 + 1;
    }
    if (SourceViewer != false) {
      size += 2 + 1;
    }
    if (SourceVXL != false) {
      size += 2 + 1;
    }
    if (SourceWeb != false) {
      size += 2 + 1;
    }
    // No default check is made here, so the CalculateSize call alone decides what an empty value
    // adds.
    size += oBxIqZIqbVQ.CalculateSize(SRjIqsSVKhh);
    size += QqNIq3q8XGI.CalculateSize(Il6Iq8LwkJn);
    if (AllDrivers != false) {
      size += 2 + 1;
    }
    if (SourceRuleBasedBasic != false) {
      size += 2 + 1;
    }
    if (SourceRuleBasedAdvanced != false) {
      size += 2 + 1;
    }
    // Same as above: the call's result is added unconditionally.
    size += djwIqjGpCZJ.CalculateSize(aHcIq6fNhBR);
    if (AllRbs != false) {
      size += 2 + 1;
    }
    // A null reference adds nothing; otherwise its own reported size is added as is.
    if (WFtIqDPhNsB != null) {
      size += WFtIqDPhNsB.CalculateSize();
    }
    // The total is a plain int sum with no overflow check.
    return size;
  }
}

}

#endregion
