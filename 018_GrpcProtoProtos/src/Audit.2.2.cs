/*
 * Wires one unary gRPC call, ReadAudit on the service "audit.Audit", between client and server
 * code. Marshallers turn ReadAuditRequest and ReadAuditReply into bytes and back, and one shared
 * Method descriptor bundles the call's name, kind and marshallers. On the server, BindService
 * routes incoming calls to an AuditBase override. On the client, AuditClient sends the same
 * descriptor through its CallInvoker. Static fields are initialised in textual order, so the
 * service name and marshallers must stay declared above the Method that uses them.
 */
#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace GrpcProto.Protos {
  public static partial class Audit
  {
    /// <summary>
    /// Paired with the method name "ReadAudit", this forms the call path "/audit.Audit/ReadAudit".
    /// Client and server must agree on it exactly.
    /// </summary>
    static readonly string __ServiceName = "audit.Audit";

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static void __Helper_SerializeMessage(global::Google.Protobuf.IMessage message, grpc::SerializationContext context)
    {
      // Messages that implement IBufferMessage are written straight into the transport's buffer,
      // which avoids an intermediate byte array.
      if (message is global::Google.Protobuf.IBufferMessage)
      {
        // The payload length has to be set before GetBufferWriter is used. Complete() with no
        // arguments then marks the buffered write as finished.
        context.SetPayloadLength(message.CalculateSize());
        global::Google.Protobuf.MessageExtensions.WriteTo(message, context.GetBufferWriter());
        context.Complete();
        return;
      }
      // Messages without buffer support are serialised to a new array and handed over whole. This
      // path costs one extra copy per message.
      context.Complete(global::Google.Protobuf.MessageExtensions.ToByteArray(message));
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static class __Helper_MessageCache<T>
    {
      /// <summary>
      /// Being a static field of a generic class, this reflection check runs once per message type
      /// T, not once per call.
      /// </summary>
      public static readonly bool IsBufferMessage = global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(global::Google.Protobuf.IBufferMessage)).IsAssignableFrom(typeof(T));
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static T __Helper_DeserializeMessage<T>(grpc::DeserializationContext context, global::Google.Protobuf.MessageParser<T> parser) where T : global::Google.Protobuf.IMessage<T>
    {
      if (__Helper_MessageCache<T>.IsBufferMessage)
      {
        // Buffer-aware parsers read the payload in place as a ReadOnlySequence. Other parsers get
        // a contiguous copy from PayloadAsNewBuffer.
        return parser.ParseFrom(context.PayloadAsReadOnlySequence());
      }
      return parser.ParseFrom(context.PayloadAsNewBuffer());
    }

    /// <summary>
    /// Each marshaller pairs the shared serializer with its own type's parser. Both are referenced
    /// by __Method_ReadAudit below, so they must be initialised first or the Method would capture
    /// null.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadAuditRequest> __Marshaller_audit_ReadAuditRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ReadAuditRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadAuditReply> __Marshaller_audit_ReadAuditReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ReadAuditReply.Parser));

    /// <summary>
    /// Unary means exactly one request and one reply per call. Both the client and the server
    /// binding use this same instance.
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
      // Takes the first service listed in the proto file's reflection descriptor.
      get { return global::GrpcProto.Protos.AuditReflection.Descriptor.Services[0]; }
    }

    /// <summary>Base class for server-side implementations of Audit</summary>
    [grpc::BindServiceMethod(typeof(Audit), "BindService")]
    public abstract partial class AuditBase
    {
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.ReadAuditReply> ReadAudit(global::GrpcProto.Protos.ReadAuditRequest request, grpc::ServerCallContext context)
      {
        // Any subclass that does not override ReadAudit answers every call with status
        // Unimplemented and an empty detail string.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for Audit</summary>
    public partial class AuditClient : grpc::ClientBase<AuditClient>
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
        // Packs the optional headers, deadline and cancellation token into CallOptions and
        // forwards them to the overload below. A null deadline means no deadline is set.
        return ReadAudit(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ReadAuditReply ReadAudit(global::GrpcProto.Protos.ReadAuditRequest request, grpc::CallOptions options)
      {
        // Blocks the calling thread until the reply arrives or the call fails. A failed call
        // surfaces as an RpcException. Passing null for the host applies no host override.
        return CallInvoker.BlockingUnaryCall(__Method_ReadAudit, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ReadAuditReply> ReadAuditAsync(global::GrpcProto.Protos.ReadAuditRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Same packing as the blocking form, but it returns at once instead of waiting.
        return ReadAuditAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ReadAuditReply> ReadAuditAsync(global::GrpcProto.Protos.ReadAuditRequest request, grpc::CallOptions options)
      {
        // The returned AsyncUnaryCall exposes the reply, the response headers and the final status
        // as awaitable results.
        return CallInvoker.AsyncUnaryCall(__Method_ReadAudit, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected override AuditClient NewInstance(ClientBaseConfiguration configuration)
      {
        // Lets ClientBase build a fresh client from a changed configuration while keeping this
        // concrete type.
        return new AuditClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static grpc::ServerServiceDefinition BindService(AuditBase serviceImpl)
    {
      // Builds a definition containing only ReadAudit, with the implementation's override as its
      // handler. This form suits servers that take a ServerServiceDefinition.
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
      // A null implementation still registers the method, with a null handler. This lets a binder
      // learn the method's name and marshallers without holding a service instance.
      serviceBinder.AddMethod(__Method_ReadAudit, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.ReadAuditRequest, global::GrpcProto.Protos.ReadAuditReply>(serviceImpl.ReadAudit));
    }

  }
}
#endregion
