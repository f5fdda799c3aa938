#pragma warning disable 0414, 1591, 8981
#region Designer generated code

using grpc = global::Grpc.Core;

namespace GrpcProto.Protos {
  /// <summary>
  /// The audit service definition.
  /// </summary>
  public static class Audit
  {
    /// <summary>
    /// This name and "ReadAudit" together form the call path "/audit.Audit/ReadAudit", so client
    /// and server must agree on both strings or calls fail to match any method.
    /// </summary>
    static readonly string __ServiceName = "audit.Audit";

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static void __Helper_SerializeMessage(global::Google.Protobuf.IMessage message, grpc::SerializationContext context)
    {
      if (message is global::Google.Protobuf.IBufferMessage)
      {
        // The payload length must be set before writing to the buffer writer, which is sized from
        // this value.
        context.SetPayloadLength(message.CalculateSize());
        global::Google.Protobuf.MessageExtensions.WriteTo(message, context.GetBufferWriter());
        // Complete ends the payload. The early return keeps the fallback below from completing the
        // context a second time.
        context.Complete();
        return;
      }
      // Messages without IBufferMessage support are serialized into a new byte array instead of
      // directly into the buffer.
      context.Complete(global::Google.Protobuf.MessageExtensions.ToByteArray(message));
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static class __Helper_MessageCache<T>
    {
      /// <summary>
      /// Evaluated once per message type by the static generic class, so the reflection check does
      /// not run on every call.
      /// </summary>
      public static readonly bool IsBufferMessage = global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(global::Google.Protobuf.IBufferMessage)).IsAssignableFrom(typeof(T));
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static T __Helper_DeserializeMessage<T>(grpc::DeserializationContext context, global::Google.Protobuf.MessageParser<T> parser) where T : global::Google.Protobuf.IMessage<T>
    {
      if (__Helper_MessageCache<T>.IsBufferMessage)
      {
        // Buffer-aware messages parse straight from the received sequence without copying it.
        return parser.ParseFrom(context.PayloadAsReadOnlySequence());
      }
      // Otherwise the payload is first copied into a new contiguous buffer.
      return parser.ParseFrom(context.PayloadAsNewBuffer());
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadAuditRequest> __Marshaller_audit_ReadAuditRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ReadAuditRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadAuditReply> __Marshaller_audit_ReadAuditReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ReadAuditReply.Parser));

    /// <summary>
    /// Unary means exactly one request message and one reply message per call. Both marshallers
    /// above are wired in here.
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
      // This assumes Audit is the first service declared in the proto file's descriptor.
      get { return global::GrpcProto.Protos.AuditReflection.Descriptor.Services[0]; }
    }

    /// <summary>Base class for server-side implementations of Audit</summary>
    [grpc::BindServiceMethod(typeof(Audit), "BindService")]
    public abstract class AuditBase
    {
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.ReadAuditReply> ReadAudit(global::GrpcProto.Protos.ReadAuditRequest request, grpc::ServerCallContext context)
      {
        // Handlers that are not overridden answer with StatusCode.Unimplemented, which the client
        // receives as an RpcException.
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
      public virtual global::GrpcProto.Protos.ReadAuditReply ReadAudit(global::GrpcProto.Protos.ReadAuditRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // A null deadline means the call has no time limit, and the default token never cancels.
        return ReadAudit(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ReadAuditReply ReadAudit(global::GrpcProto.Protos.ReadAuditRequest request, grpc::CallOptions options)
      {
        // This blocks the calling thread until the reply arrives or the call fails. A null host
        // uses the channel's default.
        return CallInvoker.BlockingUnaryCall(__Method_ReadAudit, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ReadAuditReply> ReadAuditAsync(global::GrpcProto.Protos.ReadAuditRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ReadAuditAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ReadAuditReply> ReadAuditAsync(global::GrpcProto.Protos.ReadAuditRequest request, grpc::CallOptions options)
      {
        // This returns at once. Await the result or the response headers to observe failures.
        return CallInvoker.AsyncUnaryCall(__Method_ReadAudit, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected override AuditClient NewInstance(ClientBaseConfiguration configuration)
      {
        // ClientBase calls this to create configured copies of the client, for example when
        // interceptors are added.
        return new AuditClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static grpc::ServerServiceDefinition BindService(AuditBase serviceImpl)
    {
      // This binds the implementation's ReadAudit as the only handler for this service.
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
      // A null implementation still registers the method without a handler, which suits binders
      // that only need the method's metadata.
      serviceBinder.AddMethod(__Method_ReadAudit, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.ReadAuditRequest, global::GrpcProto.Protos.ReadAuditReply>(serviceImpl.ReadAudit));
    }

  }
}
#endregion
