/*
 * Decides whether two UpdateRuntimeLoggerRequest messages hold the same values. It compares a
 * logging level, the dump and runtime log file retention settings, and a long run of per-source
 * switches, one at a time. The comparison stops at the first difference, so two messages that
 * agree on most properties cost the most to compare. Null and identity cases are settled before
 * any property is read.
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
      #pragma warning restore 0612, 1591
  {
    /// <summary>
    /// Returns true only when every property checked below matches. A null argument gives false,
    /// and the same instance gives true without comparing anything.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(UpdateRuntimeLoggerRequest other) {
      // This check comes first so that the property reads below never dereference a null other.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      // When an instance is compared with itself, the method returns here and skips all property
      // comparisons.
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Reordering these checks changes only which mismatch ends the method, not the result it
      // returns.
      if (LogLevel != other.LogLevel) return false;
      if (SaveDumps != other.SaveDumps) return false;
      if (DaysToKeepDumpFiles != other.DaysToKeepDumpFiles) return false;
      if (SaveRuntimeLogFiles != other.SaveRuntimeLogFiles) return false;
      if (NumberOfRuntimeLogFilesToKeep != other.NumberOfRuntimeLogFilesToKeep) return false;
      if (SourceAll != other.SourceAll) return false;
      if (SourceAlarm != other.SourceAlarm) return false;
      if (SourceAudit != other.SourceAudit) return false;
      if (SourceDatabase != other.SourceDatabase) return false;
      if (SourceDriver != other.SourceDriver) return false;
      if (SourceDriverProtocolAnalyzer != other.SourceDriverProtocolAnalyzer) return false;
      if (SourceDriverRead != other.SourceDriverRead) return false;
      if (SourceDriverWrite != other.SourceDriverWrite) return false;
      if (SourceGraphics != other.SourceGraphics) return false;
      if (SourceHistory != other.SourceHistory) return false;
      if (SourceOPC != other.SourceOPC) return false;
      if (SourceOPCRead != other.SourceOPCRead) return false;
      if (SourceOPCWrite != other.SourceOPCWrite) return false;
      if (SourceOPCHDA != other.SourceOPCHDA) return false;
      if (SourceOpcUaClient != other.SourceOpcUaClient) return false;
      if (SourceOpcUaServer != other.SourceOpcUaServer) return false;
      if (SourceUserMessage != other.SourceUserMessage) return false;
      if (SourcePI != other.SourcePI) return false;
      if (SourcePIRead != other.SourcePIRead) return false;
      if (SourcePIWrite != other.SourcePIWrite) return false;
      if (SourceRecipe != other.SourceRecipe) return false;
      if (SourceReport != other.SourceReport) return false;
      if (SourceSecurity != other.SourceSecurity) return false;
      if (SourceService != other.SourceService) return false;
      if (SourceSystem != other.SourceSystem) return false;
      if (SourceTags != other.SourceTags) return false;
      if (SourceTrigger != other.SourceTrigger) return false;
      if (SourceTunneling != other.SourceTunneling) return false;
      if (SourceViewer != other.SourceViewer) return false;
      if (SourceVXL != other.SourceVXL) return false;
      if (SourceWeb != other.SourceWeb) return false;
      // AdDFWNZETiu, OjvFWp1ktFY, XcvFWckshjc and BmUFWdqpQ6n go through their own Equals method
      // instead of !=, so the outcome depends on how their types define equality.
      if (!AdDFWNZETiu.Equals(other.AdDFWNZETiu)) return false;
      if (!OjvFWp1ktFY.Equals(other.OjvFWp1ktFY)) return false;
      if (AllDrivers != other.AllDrivers) return false;
      if (SourceRuleBasedBasic != other.SourceRuleBasedBasic) return false;
      if (SourceRuleBasedAdvanced != other.SourceRuleBasedAdvanced) return false;
      if (!XcvFWckshjc.Equals(other.XcvFWckshjc)) return false;
      if (AllRbs != other.AllRbs) return false;
      if (SourceMachineLearning != other.SourceMachineLearning) return false;
      if (!BmUFWdqpQ6n.Equals(other.BmUFWdqpQ6n)) return false;
      if (AllMls != other.AllMls) return false;
      if (SourceDataExchange != other.SourceDataExchange) return false;
      // The static object.Equals returns true when both sides are null and false when only one is;
      // otherwise it defers to the instance Equals. For example, a null JCYFWMTqHjv on both
      // messages gives true, while a value set on this message and null on other gives false.
      return Equals(JCYFWMTqHjv, other.JCYFWMTqHjv);
    }
  }
}

#endregion Designer generated code
