/*
 * Gives the protobuf logger-update request message value equality. Two instances are equal when
 * they match on every setting and source flag and on the remaining members. Checking stops at the
 * first member that differs, and a null or self argument is settled before any member is read.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  public sealed partial class UpdateRuntimeLoggerRequest : pb::IMessage<UpdateRuntimeLoggerRequest> {

    /// <summary>
    /// Implements the IEquatable&lt;T&gt; contract that IMessage&lt;T&gt; requires. Fields are
    /// compared in a fixed order and the method returns false at the first one that differs.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(UpdateRuntimeLoggerRequest other) {
      // A null argument is never equal, and no member of it is read.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      // If both references point to the same object, the method returns true without checking any
      // fields.
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // These members are compared with the != operator. For example, two requests that differ
      // only in SourceWeb pass every check through SourceVXL and then return false at SourceWeb.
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
      // These members are compared with their own Equals method instead of !=, so equality is
      // whatever that type defines.
      if(!oBxIqZIqbVQ.Equals(other.oBxIqZIqbVQ)) return false;
      if(!QqNIq3q8XGI.Equals(other.QqNIq3q8XGI)) return false;
      if (AllDrivers != other.AllDrivers) return false;
      if (SourceRuleBasedBasic != other.SourceRuleBasedBasic) return false;
      if (SourceRuleBasedAdvanced != other.SourceRuleBasedAdvanced) return false;
      if(!djwIqjGpCZJ.Equals(other.djwIqjGpCZJ)) return false;
      if (AllRbs != other.AllRbs) return false;
      // The static object.Equals accepts null on either side. Two nulls count as equal, a single
      // null counts as unequal, and otherwise the member's own Equals decides.
      return Equals(WFtIqDPhNsB, other.WFtIqDPhNsB);
    }
  }

}

#endregion Designer generated code
