/*
 * Gives the logger-update request message its value hash, its debug text and its binary
 * serialization, in the partial class that implements the protobuf message interfaces. GetHashCode
 * mixes in the same fields that decide equality. ToString and WriteTo hand the whole message to
 * the protobuf library's JSON formatter and output stream.
 */
namespace GrpcProto.Protos {
  public sealed partial class UpdateRuntimeLoggerRequest : global::Google.Protobuf.IMessage<UpdateRuntimeLoggerRequest>, global::Google.Protobuf.IMessage, global::System.IEquatable<UpdateRuntimeLoggerRequest>, global::Google.Protobuf.IDeepCloneable<UpdateRuntimeLoggerRequest>, global::Google.Protobuf.IBufferMessage {
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null), global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // The hash starts at 1, and each field is XORed in, so the order of the steps does not
      // change the result. For example, with only SaveDumps set to true, the hash is 1 ^
      // true.GetHashCode() = 1 ^ 1 = 0.
      int hash = 1;
      // Scalar fields are skipped when they hold their default of 0 or false, so a field set to
      // its default hashes the same as a field never set.
      if (LogLevel != 0) hash ^= LogLevel.GetHashCode();
      if (SaveDumps != false) hash ^= SaveDumps.GetHashCode();
      if (DaysToKeepDumpFiles != 0) hash ^= DaysToKeepDumpFiles.GetHashCode();
      if (SaveRuntimeLogFiles != false) hash ^= SaveRuntimeLogFiles.GetHashCode();
      if (NumberOfRuntimeLogFilesToKeep != 0) hash ^= NumberOfRuntimeLogFilesToKeep.GetHashCode();
      if (SourceAll != false) hash ^= SourceAll.GetHashCode();
      if (SourceAlarm != false) hash ^= SourceAlarm.GetHashCode();
      if (SourceAudit != false) hash ^= SourceAudit.GetHashCode();
      if (SourceDatabase != false) hash ^= SourceDatabase.GetHashCode();
      if (SourceDriver != false) hash ^= SourceDriver.GetHashCode();
      if (SourceDriverProtocolAnalyzer != false) hash ^= SourceDriverProtocolAnalyzer.GetHashCode();
      if (SourceDriverRead != false) hash ^= SourceDriverRead.GetHashCode();
      if (SourceDriverWrite != false) hash ^= SourceDriverWrite.GetHashCode();
      if (SourceGraphics != false) hash ^= SourceGraphics.GetHashCode();
      if (SourceHistory != false) hash ^= SourceHistory.GetHashCode();
      if (SourceOPC != false) hash ^= SourceOPC.GetHashCode();
      if (SourceOPCRead != false) hash ^= SourceOPCRead.GetHashCode();
      if (SourceOPCWrite != false) hash ^= SourceOPCWrite.GetHashCode();
      if (SourceOPCHDA != false) hash ^= SourceOPCHDA.GetHashCode();
      if (SourceOpcUaClient != false) hash ^= SourceOpcUaClient.GetHashCode();
      if (SourceOpcUaServer != false) hash ^= SourceOpcUaServer.GetHashCode();
      if (SourceUserMessage != false) hash ^= SourceUserMessage.GetHashCode();
      if (SourcePI != false) hash ^= SourcePI.GetHashCode();
      if (SourcePIRead != false) hash ^= SourcePIRead.GetHashCode();
      if (SourcePIWrite != false) hash ^= SourcePIWrite.GetHashCode();
      if (SourceRecipe != false) hash ^= SourceRecipe.GetHashCode();
      if (SourceReport != false) hash ^= SourceReport.GetHashCode();
      if (SourceSecurity != false) hash ^= SourceSecurity.GetHashCode();
      if (SourceService != false) hash ^= SourceService.GetHashCode();
      if (SourceSystem != false) hash ^= SourceSystem.GetHashCode();
      if (SourceTags != false) hash ^= SourceTags.GetHashCode();
      if (SourceTrigger != false) hash ^= SourceTrigger.GetHashCode();
      if (SourceTunneling != false) hash ^= SourceTunneling.GetHashCode();
      if (SourceViewer != false) hash ^= SourceViewer.GetHashCode();
      if (SourceVXL != false) hash ^= SourceVXL.GetHashCode();
      if (SourceWeb != false) hash ^= SourceWeb.GetHashCode();
      // These four members are read through their backing fields and are XORed in with no default
      // check, so each one must be non-null when the hash is taken.
      hash ^= tagsFilter_.GetHashCode();
      hash ^= driversConfigured_.GetHashCode();
      if (AllDrivers != false) hash ^= AllDrivers.GetHashCode();
      if (SourceRuleBasedBasic != false) hash ^= SourceRuleBasedBasic.GetHashCode();
      if (SourceRuleBasedAdvanced != false) hash ^= SourceRuleBasedAdvanced.GetHashCode();
      hash ^= rbsConfigured_.GetHashCode();
      if (AllRbs != false) hash ^= AllRbs.GetHashCode();
      if (SourceMachineLearning != false) hash ^= SourceMachineLearning.GetHashCode();
      hash ^= mlsConfigureds_.GetHashCode();
      if (AllMls != false) hash ^= AllMls.GetHashCode();
      if (SourceDataExchange != false) hash ^= SourceDataExchange.GetHashCode();
      // Unknown fields are only kept when parsed input had tags this schema does not define, so
      // they count toward the hash only when present.
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null), global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Renders the message as JSON text for logs and debugging, not as the binary wire form.
      return global::Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null), global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(global::Google.Protobuf.CodedOutputStream output) {
          // Writes the fields with no length prefix through the buffer-based write path that the
          // IBufferMessage interface provides, so the encoded bytes come from the message's own
          // internal writer.
          output.WriteRawMessage(this);
    }
  }
}
