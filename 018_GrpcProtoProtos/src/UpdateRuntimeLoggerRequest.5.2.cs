/*
 * Merges data into an existing UpdateRuntimeLoggerRequest, either from another instance or from a
 * protobuf coded input stream. The instance merge copies a scalar only when the source holds a
 * non-default value: a nonzero number or a true flag. Because of that, a zero or false in the
 * source never clears what this message already holds. The two collections are combined through
 * Add rather than replaced, and unknown fields from both messages are kept. The stream overload
 * hands parsing to the stream, which reads into this same instance.
 */
using pb = global::Google.Protobuf;
using grpc=global::Grpc.Core;

namespace GrpcProto.Protos {
  public sealed partial class UpdateRuntimeLoggerRequest : pb::IMessage<UpdateRuntimeLoggerRequest>
  {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public void MergeFrom(UpdateRuntimeLoggerRequest other) {
          // A null source is a no-op rather than an error, so this message stays unchanged.
          if (other == null) {
              return;
          }
          // Zero is treated as unset here, so this.LogLevel of 3 merged with other.LogLevel of 0
          // stays 3.
          if (other.LogLevel != 0) {
              this.LogLevel = other.LogLevel;
          }
          // Booleans are copied only when true, so merging can turn a flag on but never off:
          // this.SaveDumps true merged with other.SaveDumps false stays true.
          if (other.SaveDumps) {
              this.SaveDumps = other.SaveDumps;
          }
          // As with LogLevel, a zero retention count in other leaves this message's count as it
          // was.
          if (other.DaysToKeepDumpFiles != 0) {
              this.DaysToKeepDumpFiles = other.DaysToKeepDumpFiles;
          }
          if (other.SaveRuntimeLogFiles) {
              this.SaveRuntimeLogFiles = other.SaveRuntimeLogFiles;
          }
          if (other.NumberOfRuntimeLogFilesToKeep != 0) {
              this.NumberOfRuntimeLogFilesToKeep = other.NumberOfRuntimeLogFilesToKeep;
          }
          // Each Source flag below follows the same true-only rule, so the enabled sources of both
          // messages add up.
          if (other.SourceAll) {
              this.SourceAll = other.SourceAll;
          }
          if (other.SourceAlarm) {
              this.SourceAlarm = other.SourceAlarm;
          }
          if (other.SourceAudit) {
              this.SourceAudit = other.SourceAudit;
          }
          if (other.SourceDatabase) {
              this.SourceDatabase = other.SourceDatabase;
          }
          if (other.SourceDriver) {
              this.SourceDriver = other.SourceDriver;
          }
          if (other.SourceDriverProtocolAnalyzer) {
              this.SourceDriverProtocolAnalyzer = other.SourceDriverProtocolAnalyzer;
          }
          if (other.SourceDriverRead) {
              this.SourceDriverRead = other.SourceDriverRead;
          }
          if (other.SourceDriverWrite) {
              this.SourceDriverWrite = other.SourceDriverWrite;
          }
          if (other.SourceGraphics) {
              this.SourceGraphics = other.SourceGraphics;
          }
          if (other.SourceHistory) {
              this.SourceHistory = other.SourceHistory;
          }
          if (other.SourceOPC) {
              this.SourceOPC = other.SourceOPC;
          }
          if (other.SourceOPCRead) {
              this.SourceOPCRead = other.SourceOPCRead;
          }
          if (other.SourceOPCWrite) {
              this.SourceOPCWrite = other.SourceOPCWrite;
          }
          if (other.SourceOPCHDA) {
              this.SourceOPCHDA = other.SourceOPCHDA;
          }
          if (other.SourceOpcUaClient) {
              this.SourceOpcUaClient = other.SourceOpcUaClient;
          }
          if (other.SourceOpcUaServer) {
              this.SourceOpcUaServer = other.SourceOpcUaServer;
          }
          if (other.SourceUserMessage) {
              this.SourceUserMessage = other.SourceUserMessage;
          }
          if (other.SourcePI) {
              this.SourcePI = other.SourcePI;
          }
          if (other.SourcePIRead) {
              this.SourcePIRead = other.SourcePIRead;
          }
          if (other.SourcePIWrite) {
              this.SourcePIWrite = other.SourcePIWrite;
          }
          if (other.SourceRecipe) {
              this.SourceRecipe = other.SourceRecipe;
          }
          if (other.SourceReport) {
              this.SourceReport = other.SourceReport;
          }
          if (other.SourceSecurity) {
              this.SourceSecurity = other.SourceSecurity;
          }
          if (other.SourceService) {
              this.SourceService = other.SourceService;
          }
          if (other.SourceSystem) {
              this.SourceSystem = other.SourceSystem;
          }
          if (other.SourceTags) {
              this.SourceTags = other.SourceTags;
          }
          if (other.SourceTrigger) {
              this.SourceTrigger = other.SourceTrigger;
          }
          if (other.SourceTunneling) {
              this.SourceTunneling = other.SourceTunneling;
          }
          if (other.SourceViewer) {
              this.SourceViewer = other.SourceViewer;
          }
          if (other.SourceVXL) {
              this.SourceVXL = other.SourceVXL;
          }
          if (other.SourceWeb) {
              this.SourceWeb = other.SourceWeb;
          }
          // Unlike the scalars, these two collections are not overwritten; other's entries are
          // added to this message's own.
          this.uGLvlHqbG3P.Add(other.uGLvlHqbG3P);
          this.c3VvlkUnVIc.Add(other.c3VvlkUnVIc);
          // AllDrivers keeps the true-only flag rule even though it comes after the collections.
          if (other.AllDrivers) {
              this.AllDrivers = other.AllDrivers;
          }
          // Unknown fields are combined, and the result is assigned back because
          // UnknownFieldSet.MergeFrom returns the set to keep.
          this.eh4vNj2BauT = pb::UnknownFieldSet.MergeFrom(this.eh4vNj2BauT, other.eh4vNj2BauT);
      }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // The stream reads fields into this existing instance, so values already set remain unless
      // the stream supplies new ones.
      input.ReadRawMessage(this);
    }
  }
}
