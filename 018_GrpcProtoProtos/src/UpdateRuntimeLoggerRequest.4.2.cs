/*
 * Computes how many bytes an UpdateRuntimeLoggerRequest takes in protobuf wire format by adding up
 * tag bytes and value bytes field by field. Any field still at its default (zero or false) is
 * skipped and adds nothing, as in proto3 encoding.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  #region Messages
  public sealed partial class UpdateRuntimeLoggerRequest : pb::IMessage<UpdateRuntimeLoggerRequest> {

    /// <summary>
    /// The result is the tag bytes plus the encoded value bytes of each set field; for example,
    /// LogLevel = 3 and SaveDumps = true give (1+1) + (1+1) = 4 bytes.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (LogLevel != 0) {
        // ComputeInt32Size returns the varint length: 1 byte for 0 to 127, more bytes for larger
        // values, and 10 bytes for any negative value because negatives are sign-extended.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(LogLevel);
      }
      if (SaveDumps != false) {
        // A bool is a single varint byte, so each true flag costs one tag byte plus one value
        // byte.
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
        // From this field on, the tag takes two bytes, because field numbers of 16 and above do
        // not fit in a one-byte tag.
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
      // These two terms are added with no default check, so any skipping of empty values is left
      // to the called CalculateSize.
      size += uGLvlHqbG3P.CalculateSize(uJxvlvp4BNA);
      size += c3VvlkUnVIc.CalculateSize(ScovltcgdDd);
      if (AllDrivers != false) {
        size += 2 + 1;
      }
      // This member adds bytes only when it is non-null, and its own CalculateSize supplies the
      // count.
      if (eh4vNj2BauT != null) {
        size += eh4vNj2BauT.CalculateSize();
      }
      return size;
    }
  }

  #endregion

}

#endregion Designer generated code
