/*
 * Gives the generated request message a hash code built from its field values, a JSON text form
 * for debugging output, and binary serialization onto a protobuf output stream. These three
 * members share no state and need no particular call order; each reads the message's current field
 * values when called.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
using grpcCore = global::Grpc.Core;

namespace GrpcProto.Protos
{

    public sealed partial class UpdateRuntimeLoggerRequest : pb::IMessage<UpdateRuntimeLoggerRequest>
    {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override int GetHashCode() {
          // The hash starts at 1 and XORs in each field's own hash, so the result does not depend
          // on the order the fields are combined in. Two fields whose hashes are equal cancel each
          // other out, which can make different messages collide.
          int hash = 1;
          hash ^= LogLevel.GetHashCode();
          hash ^= SaveDumps.GetHashCode();
          hash ^= DaysToKeepDumpFiles.GetHashCode();
          hash ^= SaveRuntimeLogFiles.GetHashCode();
          hash ^= NumberOfRuntimeLogFilesToKeep.GetHashCode();
          hash ^= SourceAll.GetHashCode();
          hash ^= SourceAlarm.GetHashCode();
          hash ^= SourceAudit.GetHashCode();
          hash ^= SourceDatabase.GetHashCode();
          hash ^= SourceDriver.GetHashCode();
          hash ^= SourceDriverProtocolAnalyzer.GetHashCode();
          hash ^= SourceDriverRead.GetHashCode();
          hash ^= SourceDriverWrite.GetHashCode();
          hash ^= SourceGraphics.GetHashCode();
          hash ^= SourceHistory.GetHashCode();
          hash ^= SourceOPC.GetHashCode();
          hash ^= SourceOPCRead.GetHashCode();
          hash ^= SourceOPCWrite.GetHashCode();
          hash ^= SourceOPCHDA.GetHashCode();
          hash ^= SourceOpcUaClient.GetHashCode();
          hash ^= SourceOpcUaServer.GetHashCode();
          hash ^= SourceUserMessage.GetHashCode();
          hash ^= SourcePI.GetHashCode();
          hash ^= SourcePIRead.GetHashCode();
          hash ^= SourcePIWrite.GetHashCode();
          hash ^= SourceRecipe.GetHashCode();
          hash ^= SourceReport.GetHashCode();
          hash ^= SourceSecurity.GetHashCode();
          hash ^= SourceService.GetHashCode();
          hash ^= SourceSystem.GetHashCode();
          hash ^= SourceTags.GetHashCode();
          hash ^= SourceTrigger.GetHashCode();
          hash ^= SourceTunneling.GetHashCode();
          hash ^= SourceViewer.GetHashCode();
          hash ^= SourceVXL.GetHashCode();
          hash ^= SourceWeb.GetHashCode();
          hash ^= uGLvlHqbG3P.GetHashCode();
          hash ^= c3VvlkUnVIc.GetHashCode();
          hash ^= AllDrivers.GetHashCode();
          // The last field is a reference that can be null, so it is folded in only when set; a
          // null value leaves the hash unchanged instead of throwing.
          if (eh4vNj2BauT != null) {
            hash ^= eh4vNj2BauT.GetHashCode();
          }
          return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public override string ToString() {
          // The message is rendered as JSON through the protobuf library's diagnostic formatter,
          // so the text follows the field values rather than any custom layout.
          return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
        public void WriteTo(pb::CodedOutputStream output) {
          // The whole message is handed to the stream's raw-message writer, which encodes its
          // fields in protobuf binary form.
          output.WriteRawMessage(this);
        }

    }

}

#endregion Designer generated code
