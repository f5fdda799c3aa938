#pragma warning disable 0414, 1591, 8981
#region Designer generated code

using grpc = global::Grpc.Core;

namespace GrpcProto.Protos {
  /// <summary>
  /// The audit service definition.
  /// </summary>
  public abstract class Audit
  {
    /// <summary>
    /// Joined with the method name to form the call path "/audit.Audit/ReadAudit", so it must match
    /// the package and service name the server registers.
    /// </summary>
    static readonly string __ServiceName = "audit.Audit";

    /// <summary>
    /// Buffer-capable messages are written straight into the transport's buffer, with no
    /// intermediate byte array.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static void __Helper_SerializeMessage(global::Google.Protobuf.IMessage message, grpc::SerializationContext context)
    {
      if (message is global::Google.Protobuf.IBufferMessage)
      {
        // The payload length has to be set before anything is written to the buffer writer.
        context.SetPayloadLength(message.CalculateSize());
        global::Google.Protobuf.MessageExtensions.WriteTo(message, context.GetBufferWriter());
        context.Complete();
        return;
      }
      // Messages without buffer support are serialized to a byte array and handed over in one
      // step.
      context.Complete(global::Google.Protobuf.MessageExtensions.ToByteArray(message));
    }

    /// <summary>
    /// The static generic class runs the reflection check once per message type, not on every
    /// deserialization.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static class __Helper_MessageCache<T>
    {
      public static readonly bool IsBufferMessage = global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(global::Google.Protobuf.IBufferMessage)).IsAssignableFrom(typeof(T));
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static T __Helper_DeserializeMessage<T>(grpc::DeserializationContext context, global::Google.Protobuf.MessageParser<T> parser) where T : global::Google.Protobuf.IMessage<T>
    {
      if (__Helper_MessageCache<T>.IsBufferMessage)
      {
        // Parsing from the read-only sequence avoids copying the payload; the fallback below
        // copies it into a new array.
        return parser.ParseFrom(context.PayloadAsReadOnlySequence());
      }
      return parser.ParseFrom(context.PayloadAsNewBuffer());
    }

    /// <summary>
    /// Both marshallers share one serializer; only deserialization needs the type's own parser.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadAuditRequest> __Marshaller_audit_ReadAuditRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ReadAuditRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadAuditReply> __Marshaller_audit_ReadAuditReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ReadAuditReply.Parser));

    /// <summary>
    /// Unary means exactly one request and one reply per call.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.ReadAuditRequest, global::GrpcProto.Protos.ReadAuditReply> __Method_ReadAudit = new grpc::Method<global::GrpcProto.Protos.ReadAuditRequest, global::GrpcProto.Protos.ReadAuditReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ReadAudit",
        __Marshaller_audit_ReadAuditRequest,
        __Marshaller_audit_ReadAuditReply);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      // Index 0 holds only while Audit is the first service declared in the proto file; declaring
      // another service ahead of it would make this return the wrong descriptor.
      get { return global::GrpcProto.Protos.AuditReflection.Descriptor.Services[0]; }
    }

    /// <summary>Base class for server-side implementations of Audit</summary>
    [grpc::BindServiceMethod(typeof(Audit), "BindService")]
    public abstract class AuditBase
    {
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.ReadAuditReply> ReadAudit(global::GrpcProto.Protos.ReadAuditRequest request, grpc::ServerCallContext context)
      {
        // Servers that do not override this answer every call with StatusCode.Unimplemented.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for Audit</summary>
    public class AuditClient : grpc::ClientBase<AuditClient>
    {
      /// <summary>Creates a new client for Audit</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public AuditClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for Audit that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public AuditClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected AuditClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected AuditClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ReadAuditReply ReadAudit(global::GrpcProto.Protos.ReadAuditRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default)
      {
        // A null deadline means the call has no time limit.
        return ReadAudit(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ReadAuditReply ReadAudit(global::GrpcProto.Protos.ReadAuditRequest request, grpc::CallOptions options)
      {
        // Blocks the calling thread until the reply arrives; a non-OK status is thrown as
        // RpcException.
        return CallInvoker.BlockingUnaryCall(__Method_ReadAudit, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ReadAuditReply> ReadAuditAsync(global::GrpcProto.Protos.ReadAuditRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default)
      {
        return ReadAuditAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ReadAuditReply> ReadAuditAsync(global::GrpcProto.Protos.ReadAuditRequest request, grpc::CallOptions options)
      {
        // Returns at once; awaiting the result yields the reply or throws RpcException.
        return CallInvoker.AsyncUnaryCall(__Method_ReadAudit, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected override AuditClient NewInstance(ClientBaseConfiguration configuration)
      {
        // ClientBase uses this to build reconfigured copies of the client, so it must return this
        // same type.
        return new AuditClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static grpc::ServerServiceDefinition BindService(AuditBase serviceImpl)
    {
      // Here serviceImpl must not be null, because a delegate is bound to it directly.
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_ReadAudit, serviceImpl.ReadAudit).Build();
    }

    /// <summary>Register service method with a service binder with or without implementation. Useful when customizing the service binding logic.
    /// Note: this method is part of an experimental API that can change or be removed without any prior notice.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static void BindService(grpc::ServiceBinderBase serviceBinder, AuditBase serviceImpl)
    {
      // A null implementation is allowed, so the method can be registered without a handler.
      serviceBinder.AddMethod(__Method_ReadAudit, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.ReadAuditRequest, global::GrpcProto.Protos.ReadAuditReply>(serviceImpl.ReadAudit));
    }

  }
}
#endregion
