/*
 * Gives a logging-settings request message its hash code, its diagnostic text and its write to a
 * protobuf output stream. GetHashCode combines the message's field values into one integer.
 * ToString renders the message as JSON through the protobuf formatter. WriteTo serializes the
 * message through the buffer-message interface the class declares.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
namespace GrpcProto.Protos {

  public sealed partial class UpdateRuntimeLoggerRequest : pb::IMessage<UpdateRuntimeLoggerRequest>
  #pragma warning disable CS0612, CS1591, CS3021, CS8981
      , pb::IBufferMessage
  #pragma warning restore CS0612, CS1591, CS3021, CS8981
  {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // The hash starts at 1 and each field's hash is XORed in. A true bool hashes to 1, so each
      // set flag only flips the low bit. For example, SaveDumps and SourceAll both true take the
      // hash from 1 to 0 and back to 1.
      int hash = 1;
      // Numeric and bool fields are folded in only when they differ from zero or false. A field
      // left at its default therefore adds nothing to the hash.
      if (LogLevel != 0) hash ^= LogLevel.GetHashCode();
      if (SaveDumps) hash ^= SaveDumps.GetHashCode();
      if (DaysToKeepDumpFiles != 0) hash ^= DaysToKeepDumpFiles.GetHashCode();
      if (SaveRuntimeLogFiles) hash ^= SaveRuntimeLogFiles.GetHashCode();
      if (NumberOfRuntimeLogFilesToKeep != 0) hash ^= NumberOfRuntimeLogFilesToKeep.GetHashCode();
      if (SourceAll) hash ^= SourceAll.GetHashCode();
      if (SourceAlarm) hash ^= SourceAlarm.GetHashCode();
      if (SourceAudit) hash ^= SourceAudit.GetHashCode();
      if (SourceDatabase) hash ^= SourceDatabase.GetHashCode();
      if (SourceDriver) hash ^= SourceDriver.GetHashCode();
      if (SourceDriverProtocolAnalyzer) hash ^= SourceDriverProtocolAnalyzer.GetHashCode();
      if (SourceDriverRead) hash ^= SourceDriverRead.GetHashCode();
      if (SourceDriverWrite) hash ^= SourceDriverWrite.GetHashCode();
      if (SourceGraphics) hash ^= SourceGraphics.GetHashCode();
      if (SourceHistory) hash ^= SourceHistory.GetHashCode();
      if (SourceOPC) hash ^= SourceOPC.GetHashCode();
      if (SourceOPCRead) hash ^= SourceOPCRead.GetHashCode();
      if (SourceOPCWrite) hash ^= SourceOPCWrite.GetHashCode();
      if (SourceOPCHDA) hash ^= SourceOPCHDA.GetHashCode();
      if (SourceOpcUaClient) hash ^= SourceOpcUaClient.GetHashCode();
      if (SourceOpcUaServer) hash ^= SourceOpcUaServer.GetHashCode();
      if (SourceUserMessage) hash ^= SourceUserMessage.GetHashCode();
      if (SourcePI) hash ^= SourcePI.GetHashCode();
      if (SourcePIRead) hash ^= SourcePIRead.GetHashCode();
      if (SourcePIWrite) hash ^= SourcePIWrite.GetHashCode();
      if (SourceRecipe) hash ^= SourceRecipe.GetHashCode();
      if (SourceReport) hash ^= SourceReport.GetHashCode();
      if (SourceSecurity) hash ^= SourceSecurity.GetHashCode();
      if (SourceService) hash ^= SourceService.GetHashCode();
      if (SourceSystem) hash ^= SourceSystem.GetHashCode();
      if (SourceTags) hash ^= SourceTags.GetHashCode();
      if (SourceTrigger) hash ^= SourceTrigger.GetHashCode();
      if (SourceTunneling) hash ^= SourceTunneling.GetHashCode();
      if (SourceViewer) hash ^= SourceViewer.GetHashCode();
      if (SourceVXL) hash ^= SourceVXL.GetHashCode();
      if (SourceWeb) hash ^= SourceWeb.GetHashCode();
      // These three values are XORed in with no default check, so their hash counts whatever their
      // value.
      hash ^= oBxIqZIqbVQ.GetHashCode();
      hash ^= QqNIq3q8XGI.GetHashCode();
      if (AllDrivers) hash ^= AllDrivers.GetHashCode();
      if (SourceRuleBasedBasic) hash ^= SourceRuleBasedBasic.GetHashCode();
      if (SourceRuleBasedAdvanced) hash ^= SourceRuleBasedAdvanced.GetHashCode();
      hash ^= djwIqjGpCZJ.GetHashCode();
      if (AllRbs) hash ^= AllRbs.GetHashCode();
      // This field is hashed only when it is non-null. When it is null the hash is left unchanged.
      if (WFtIqDPhNsB != null) {
        hash ^= WFtIqDPhNsB.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      // Renders the message as JSON text through the protobuf diagnostic formatter, for logging
      // and debugging output.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // Hands the message to the stream, which writes its fields through the IBufferMessage
      // serialization this class implements.
      output.WriteRawMessage(this);
    }
  }
}

#endregion
