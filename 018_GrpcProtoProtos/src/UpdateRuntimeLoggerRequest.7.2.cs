/*
 * Merges a second UpdateRuntimeLoggerRequest into this one, either from another instance or by
 * parsing a coded stream. The instance overload copies only those scalar fields of `other` that
 * hold a non-default value, so zero and false never overwrite existing settings. The three
 * repeated collections are appended to, and unknown fields are merged. The stream overload hands
 * the parsing to Google.Protobuf's buffer-based reader, which writes the values it reads into this
 * same object.
 */
#pragma warning disable 1591, 0612, 3021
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
    public void MergeFrom(UpdateRuntimeLoggerRequest other) {
      // A null source makes the merge a no-op rather than throwing.
      if (other == null) {
        return;
      }
      // Scalars follow proto3 merge rules: a value of zero counts as "unset" and is skipped. For
      // example, merging LogLevel 0 into a request holding 3 keeps 3.
      if (other.LogLevel != 0) {
        LogLevel = other.LogLevel;
      }
      // Booleans are copied only when true, so a merge can switch a flag on but can never switch
      // it off. For example, this.SaveDumps true merged with other.SaveDumps false stays true.
      if (other.SaveDumps) {
        SaveDumps = other.SaveDumps;
      }
      // With these rules, a request cannot use a merge to reset a count to 0. For example, 7
      // merged with 0 stays 7, while 7 merged with 14 becomes 14.
      if (other.DaysToKeepDumpFiles != 0) {
        DaysToKeepDumpFiles = other.DaysToKeepDumpFiles;
      }
      if (other.SaveRuntimeLogFiles) {
        SaveRuntimeLogFiles = other.SaveRuntimeLogFiles;
      }
      if (other.NumberOfRuntimeLogFilesToKeep != 0) {
        NumberOfRuntimeLogFilesToKeep = other.NumberOfRuntimeLogFilesToKeep;
      }
      if (other.SourceAll) {
        SourceAll = other.SourceAll;
      }
      if (other.SourceAlarm) {
        SourceAlarm = other.SourceAlarm;
      }
      if (other.SourceAudit) {
        SourceAudit = other.SourceAudit;
      }
      if (other.SourceDatabase) {
        SourceDatabase = other.SourceDatabase;
      }
      if (other.SourceDriver) {
        SourceDriver = other.SourceDriver;
      }
      if (other.SourceDriverProtocolAnalyzer) {
        SourceDriverProtocolAnalyzer = other.SourceDriverProtocolAnalyzer;
      }
      if (other.SourceDriverRead) {
        SourceDriverRead = other.SourceDriverRead;
      }
      if (other.SourceDriverWrite) {
        SourceDriverWrite = other.SourceDriverWrite;
      }
      if (other.SourceGraphics) {
        SourceGraphics = other.SourceGraphics;
      }
      if (other.SourceHistory) {
        SourceHistory = other.SourceHistory;
      }
      if (other.SourceOPC) {
        SourceOPC = other.SourceOPC;
      }
      if (other.SourceOPCRead) {
        SourceOPCRead = other.SourceOPCRead;
      }
      if (other.SourceOPCWrite) {
        SourceOPCWrite = other.SourceOPCWrite;
      }
      if (other.SourceOPCHDA) {
        SourceOPCHDA = other.SourceOPCHDA;
      }
      if (other.SourceOpcUaClient) {
        SourceOpcUaClient = other.SourceOpcUaClient;
      }
      if (other.SourceOpcUaServer) {
        SourceOpcUaServer = other.SourceOpcUaServer;
      }
      if (other.SourceUserMessage) {
        SourceUserMessage = other.SourceUserMessage;
      }
      if (other.SourcePI) {
        SourcePI = other.SourcePI;
      }
      if (other.SourcePIRead) {
        SourcePIRead = other.SourcePIRead;
      }
      if (other.SourcePIWrite) {
        SourcePIWrite = other.SourcePIWrite;
      }
      if (other.SourceRecipe) {
        SourceRecipe = other.SourceRecipe;
      }
      if (other.SourceReport) {
        SourceReport = other.SourceReport;
      }
      if (other.SourceSecurity) {
        SourceSecurity = other.SourceSecurity;
      }
      if (other.SourceService) {
        SourceService = other.SourceService;
      }
      if (other.SourceSystem) {
        SourceSystem = other.SourceSystem;
      }
      if (other.SourceTags) {
        SourceTags = other.SourceTags;
      }
      if (other.SourceTrigger) {
        SourceTrigger = other.SourceTrigger;
      }
      if (other.SourceTunneling) {
        SourceTunneling = other.SourceTunneling;
      }
      if (other.SourceViewer) {
        SourceViewer = other.SourceViewer;
      }
      if (other.SourceVXL) {
        SourceVXL = other.SourceVXL;
      }
      if (other.SourceWeb) {
        SourceWeb = other.SourceWeb;
      }
      // Add appends every element of the source collection after the existing ones, keeping order
      // and duplicates, so merging the same request twice doubles these lists.
      oBxIqZIqbVQ.Add(other.oBxIqZIqbVQ);
      QqNIq3q8XGI.Add(other.QqNIq3q8XGI);
      if (other.AllDrivers) {
        AllDrivers = other.AllDrivers;
      }
      if (other.SourceRuleBasedBasic) {
        SourceRuleBasedBasic = other.SourceRuleBasedBasic;
      }
      if (other.SourceRuleBasedAdvanced) {
        SourceRuleBasedAdvanced = other.SourceRuleBasedAdvanced;
      }
      djwIqjGpCZJ.Add(other.djwIqjGpCZJ);
      if (other.AllRbs) {
        AllRbs = other.AllRbs;
      }
      // The result is reassigned because UnknownFieldSet.MergeFrom returns the set that holds the
      // combined fields, which need not be the instance passed in.
      WFtIqDPhNsB = pb::UnknownFieldSet.MergeFrom(WFtIqDPhNsB, other.WFtIqDPhNsB);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // ReadRawMessage parses fields straight into this instance, so the values it reads are
      // merged with the current contents, as in the overload above, instead of replacing the
      // message.
      input.ReadRawMessage(this);
    }
  }

}

#endregion
