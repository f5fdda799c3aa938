/*
 * Decides whether two update-runtime-logger requests carry the same settings by comparing them
 * member by member and returning false at the first mismatch. The log level, dump and log-file
 * retention, the Source properties and AllDrivers are compared with !=. uGLvlHqbG3P and
 * c3VvlkUnVIc use their own Equals, and eh4vNj2BauT comes last through the static object Equals.
 */
namespace GrpcProto.Protos
{
  /// <summary>
  ///
  /// Update Runtime Logger - Request
  ///
  /// </summary>
  public sealed partial class UpdateRuntimeLoggerRequest : global::Google.Protobuf.IMessage<UpdateRuntimeLoggerRequest>, global::Google.Protobuf.IBufferMessage
  {
      /// <summary>
      /// Returns false for null and true for the same instance. Otherwise it returns true only if
      /// every listed member matches; the order of checks only affects how soon a mismatch returns.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
      public bool Equals(UpdateRuntimeLoggerRequest other)
      {
        // A null argument is never equal, which also keeps the member reads below from touching a
        // null other.
        if (ReferenceEquals(other, null))
        {
          return false;
        }
        // The same instance is equal to itself, so no members need to be visited.
        if (ReferenceEquals(other, this))
        {
          return true;
        }
        // A single differing member is enough: two requests alike except for LogLevel return false
        // here.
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
        // These use the members' instance Equals, so equality is whatever those types define
        // rather than the != operator.
        if (!uGLvlHqbG3P.Equals(other.uGLvlHqbG3P)) return false;
        if (!c3VvlkUnVIc.Equals(other.c3VvlkUnVIc)) return false;
        if (AllDrivers != other.AllDrivers) return false;
        // object.Equals is true when both are null, false when only one is, and otherwise defers
        // to the first argument's Equals.
        return Equals(eh4vNj2BauT, other.eh4vNj2BauT);
      }
  }
}
