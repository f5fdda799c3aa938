/*
 * Computes how many bytes this request takes in protobuf wire format, so a caller can size a
 * buffer before writing it. A scalar field adds its tag size plus its value size only when it
 * differs from its default of zero or false, which follows proto3's rule that default values are
 * not written. Several other members add sizes reported by their own CalculateSize calls.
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
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    if (LogLevel != 0) {
      // The leading 1 is the one-byte tag, and ComputeInt32Size gives the varint length of the
      // value. So a LogLevel of 5 adds 1 + 1 = 2 bytes, while a negative value is sign-extended to
      // 10 bytes and adds 11.
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(LogLevel);
    }
    if (SaveDumps != false) {
      // A true bool is written as one varint byte after its one-byte tag, giving 2.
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
      // From here on the field numbers are above 15, so each tag varint needs two bytes and each
      // bool that is set costs 3.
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
    // These lines add whatever size the named object computes for the member passed to it; this
    // method adds that result without checking it.
    size += AdDFWNZETiu.CalculateSize(ho6FWkBQ3yy);
    size += OjvFWp1ktFY.CalculateSize(KaTFWiRx07W);
    if (AllDrivers != false) {
      size += 2 + 1;
    }
    if (SourceRuleBasedBasic != false) {
      size += 2 + 1;
    }
    if (SourceRuleBasedAdvanced != false) {
      size += 2 + 1;
    }
    size += XcvFWckshjc.CalculateSize(fGtFWxrPTcY);
    if (AllRbs != false) {
      size += 2 + 1;
    }
    if (SourceMachineLearning != false) {
      size += 2 + 1;
    }
    size += BmUFWdqpQ6n.CalculateSize(HMIFW6Ch3d5);
    if (AllMls != false) {
      size += 2 + 1;
    }
    if (SourceDataExchange != false) {
      size += 2 + 1;
    }
    // This member adds its own computed size only when it is not null; a null value adds nothing.
    if (JCYFWMTqHjv != null) {
      size += JCYFWMTqHjv.CalculateSize();
    }
    return size;
  }
}
#endregion

}
#endregion Designer generated code
