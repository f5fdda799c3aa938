/*
 * Merges settings from another UpdateRuntimeLoggerRequest, or from an encoded protobuf input
 * stream, into an existing instance. The typed overload copies each scalar field only when the
 * source holds a non-default value. It combines the list-valued fields through Add and folds the
 * unknown fields together, so this instance keeps its own settings wherever the source leaves them
 * at defaults. The stream overload hands the instance to the protobuf input stream, which does the
 * parsing. Both overloads change the receiving instance in place.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {
  #region Messages

  /// <summary>
  /// Update runtime logger request message
  /// </summary>
  public sealed partial class UpdateRuntimeLoggerRequest : pb::IMessage<UpdateRuntimeLoggerRequest>
      , pb::IBufferMessage {

    /// <summary>
    /// Merges the given message into this one.
    /// </summary>
    /// <param name="other">The message to merge into this one.</param>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(UpdateRuntimeLoggerRequest other) {
      // A null source counts as nothing to merge, so this instance stays unchanged and no
      // exception is thrown.
      if (other == null) {
        return;
      }
      // Proto3 scalars carry no presence flag, so zero counts as unset and is skipped. With
      // LogLevel 3 here, a source LogLevel of 0 leaves 3, while a source value of 5 overwrites it
      // with 5.
      if (other.LogLevel != 0) {
        LogLevel = other.LogLevel;
      }
      // Under the same rule a merge can turn a flag on but never off: a source SaveDumps of false
      // leaves a true value here untouched.
      if (other.SaveDumps != false) {
        SaveDumps = other.SaveDumps;
      }
      // A source DaysToKeepDumpFiles of 0 cannot reset a nonzero value already held here; only a
      // nonzero source value replaces it.
      if (other.DaysToKeepDumpFiles != 0) {
        DaysToKeepDumpFiles = other.DaysToKeepDumpFiles;
      }
      if (other.SaveRuntimeLogFiles != false) {
        SaveRuntimeLogFiles = other.SaveRuntimeLogFiles;
      }
      if (other.NumberOfRuntimeLogFilesToKeep != 0) {
        NumberOfRuntimeLogFilesToKeep = other.NumberOfRuntimeLogFilesToKeep;
      }
      // Each Source flag is merged on its own with the skip-if-false test, and SourceAll neither
      // sets nor clears the individual source flags.
      if (other.SourceAll != false) {
        SourceAll = other.SourceAll;
      }
      if (other.SourceAlarm != false) {
        SourceAlarm = other.SourceAlarm;
      }
      if (other.SourceAudit != false) {
        SourceAudit = other.SourceAudit;
      }
      if (other.SourceDatabase != false) {
        SourceDatabase = other.SourceDatabase;
      }
      if (other.SourceDriver != false) {
        SourceDriver = other.SourceDriver;
      }
      if (other.SourceDriverProtocolAnalyzer != false) {
        SourceDriverProtocolAnalyzer = other.SourceDriverProtocolAnalyzer;
      }
      if (other.SourceDriverRead != false) {
        SourceDriverRead = other.SourceDriverRead;
      }
      if (other.SourceDriverWrite != false) {
        SourceDriverWrite = other.SourceDriverWrite;
      }
      if (other.SourceGraphics != false) {
        SourceGraphics = other.SourceGraphics;
      }
      if (other.SourceHistory != false) {
        SourceHistory = other.SourceHistory;
      }
      if (other.SourceOPC != false) {
        SourceOPC = other.SourceOPC;
      }
      if (other.SourceOPCRead != false) {
        SourceOPCRead = other.SourceOPCRead;
      }
      if (other.SourceOPCWrite != false) {
        SourceOPCWrite = other.SourceOPCWrite;
      }
      if (other.SourceOPCHDA != false) {
        SourceOPCHDA = other.SourceOPCHDA;
      }
      if (other.SourceOpcUaClient != false) {
        SourceOpcUaClient = other.SourceOpcUaClient;
      }
      if (other.SourceOpcUaServer != false) {
        SourceOpcUaServer = other.SourceOpcUaServer;
      }
      if (other.SourceUserMessage != false) {
        SourceUserMessage = other.SourceUserMessage;
      }
      if (other.SourcePI != false) {
        SourcePI = other.SourcePI;
      }
      if (other.SourcePIRead != false) {
        SourcePIRead = other.SourcePIRead;
      }
      if (other.SourcePIWrite != false) {
        SourcePIWrite = other.SourcePIWrite;
      }
      if (other.SourceRecipe != false) {
        SourceRecipe = other.SourceRecipe;
      }
      if (other.SourceReport != false) {
        SourceReport = other.SourceReport;
      }
      if (other.SourceSecurity != false) {
        SourceSecurity = other.SourceSecurity;
      }
      if (other.SourceService != false) {
        SourceService = other.SourceService;
      }
      if (other.SourceSystem != false) {
        SourceSystem = other.SourceSystem;
      }
      if (other.SourceTags != false) {
        SourceTags = other.SourceTags;
      }
      if (other.SourceTrigger != false) {
        SourceTrigger = other.SourceTrigger;
      }
      if (other.SourceTunneling != false) {
        SourceTunneling = other.SourceTunneling;
      }
      if (other.SourceViewer != false) {
        SourceViewer = other.SourceViewer;
      }
      if (other.SourceVXL != false) {
        SourceVXL = other.SourceVXL;
      }
      if (other.SourceWeb != false) {
        SourceWeb = other.SourceWeb;
      }
      // List fields skip the default test and are combined through Add with the source's whole
      // collection rather than being replaced by it.
      AdDFWNZETiu.Add(other.AdDFWNZETiu);
      OjvFWp1ktFY.Add(other.OjvFWp1ktFY);
      // AllDrivers is merged separately from the list above it, using the same skip-if-false test
      // as the other flags.
      if (other.AllDrivers != false) {
        AllDrivers = other.AllDrivers;
      }
      if (other.SourceRuleBasedBasic != false) {
        SourceRuleBasedBasic = other.SourceRuleBasedBasic;
      }
      if (other.SourceRuleBasedAdvanced != false) {
        SourceRuleBasedAdvanced = other.SourceRuleBasedAdvanced;
      }
      XcvFWckshjc.Add(other.XcvFWckshjc);
      if (other.AllRbs != false) {
        AllRbs = other.AllRbs;
      }
      if (other.SourceMachineLearning != false) {
        SourceMachineLearning = other.SourceMachineLearning;
      }
      BmUFWdqpQ6n.Add(other.BmUFWdqpQ6n);
      if (other.AllMls != false) {
        AllMls = other.AllMls;
      }
      if (other.SourceDataExchange != false) {
        SourceDataExchange = other.SourceDataExchange;
      }
      // The unknown-field set in JCYFWMTqHjv is merged with the source's, and the result is
      // assigned back because the static UnknownFieldSet.MergeFrom returns the set to keep.
      JCYFWMTqHjv = pb::UnknownFieldSet.MergeFrom(JCYFWMTqHjv, other.JCYFWMTqHjv);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // The stream reads the encoded fields and merges them into this instance through the
      // IBufferMessage interface the class implements, so no parsing happens in this method.
      input.ReadRawMessage(this);
    }
  }
  #endregion

}

#endregion Designer generated code
