#pragma warning disable 0414, 1591, 1998
#region Designer generated code
using grpc = global::Grpc.Core;

namespace GrpcProto.Protos {
  public static class Audit
  {
    /// <summary>
    /// Combined with the method name, this forms the call path "/audit.Audit/ReadAudit". It must
    /// match the package and service names in the schema, or clients cannot reach the method.
    /// </summary>
    static readonly string __ServiceName = "audit.Audit";

    static byte[] __Helper_SerializeMessage(global::Google.Protobuf.IMessage message)
    {
      return global::Google.Protobuf.MessageExtensions.ToByteArray(message);
    }

    /// <summary>
    /// Each marshaller pairs serialization with the message parser. If the incoming bytes are
    /// malformed, parsing fails the call before the handler runs.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadAuditRequest> __Marshaller_audit_ReadAuditRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.ReadAuditRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadAuditReply> __Marshaller_audit_ReadAuditReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.ReadAuditReply.Parser.ParseFrom);

    /// <summary>
    /// ServerStreaming means one request yields many ReadAuditReply batches. The handler writes
    /// each batch to responseStream instead of returning a value.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.ReadAuditRequest, global::GrpcProto.Protos.ReadAuditReply> __Method_ReadAudit = new grpc::Method<global::GrpcProto.Protos.ReadAuditRequest, global::GrpcProto.Protos.ReadAuditReply>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "ReadAudit",
        __Marshaller_audit_ReadAuditRequest,
        __Marshaller_audit_ReadAuditReply);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      // Index 0 holds only while the schema declares exactly this one service.
      get { return global::GrpcProto.Protos.AuditReflection.Descriptor.Services[0]; }
    }

    /// <summary>
    /// Base class for server-side implementations of Audit
    /// </summary>
    [grpc::BindServiceMethod(typeof(Audit), nameof(BindService))]
    public abstract class AuditBase
    {
      /// <summary>
      /// Client requests to read audit trail records
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="responseStream">Used for sending responses back to the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>A task indicating completion of the handler.</returns>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public abstract global::System.Threading.Tasks.Task ReadAudit(global::GrpcProto.Protos.ReadAuditRequest request, grpc::IServerStreamWriter<global::GrpcProto.Protos.ReadAuditReply> responseStream, grpc::ServerCallContext context);
    }


    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    public static grpc::ServerServiceDefinition BindService(AuditBase serviceImpl)
    {
      // serviceImpl must not be null. Every incoming call is routed to its ReadAudit override.
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_ReadAudit, serviceImpl.ReadAudit).Build();
    }
  }
}
#endregion
