#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace GrpcProto.Protos {
  /// <summary>Code for service Services</summary>
  public abstract class Services
  {
    /// <summary>
    /// Joined with "RunService" this gives the wire path "/services.Services/RunService". Client
    /// and server must agree on it exactly, or the call fails as unimplemented.
    /// </summary>
    static readonly string __ServiceName = "services.Services";

    /// <summary>
    /// Picks a serialization path from the message's runtime type. Both paths finish the context
    /// exactly once.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static void __Helper_SerializeMessage(global::Google.Protobuf.IMessage message, grpc::SerializationContext context)
    {
      if (message is global::Google.Protobuf.IBufferMessage)
      {
        // The length must be set before the buffer writer is requested, so the size is computed up
        // front. If the written bytes differ from this count, the payload is malformed.
        context.SetPayloadLength(message.CalculateSize());
        global::Google.Protobuf.MessageExtensions.WriteTo(message, context.GetBufferWriter());
        context.Complete();
        // Returning here keeps Complete from being called a second time by the fallback below.
        return;
      }
      // Fallback for messages without buffer support: the whole message is copied into a new byte
      // array first.
      context.Complete(global::Google.Protobuf.MessageExtensions.ToByteArray(message));
    }

    /// <summary>
    /// The static generic class evaluates the type check once per message type, not on every call.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static class __Helper_MessageCache<T>
    {
      public static readonly bool IsBufferMessage = typeof(global::Google.Protobuf.IBufferMessage).IsAssignableFrom(typeof(T));
    }

    /// <summary>
    /// Mirrors the serializer's choice, so parsing uses the same capability test as writing.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static T __Helper_DeserializeMessage<T>(grpc::DeserializationContext context, global::Google.Protobuf.MessageParser<T> parser) where T : global::Google.Protobuf.IMessage<T>
    {
      if (__Helper_MessageCache<T>.IsBufferMessage)
      {
        // Parses straight from the received sequence without copying it.
        return parser.ParseFrom(context.PayloadAsReadOnlySequence());
      }
      // Copies the payload into a fresh array before parsing.
      return parser.ParseFrom(context.PayloadAsNewBuffer());
    }

    /// <summary>
    /// Request and reply share one serializer. Only the parser differs, so each direction yields
    /// the right type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RunServiceRequest> __Marshaller_services_RunServiceRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.RunServiceRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RunServiceReply> __Marshaller_services_RunServiceReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.RunServiceReply.Parser));

    /// <summary>
    /// Unary: exactly one request and one reply per call.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.RunServiceRequest, global::GrpcProto.Protos.RunServiceReply> __Method_RunService = new grpc::Method<global::GrpcProto.Protos.RunServiceRequest, global::GrpcProto.Protos.RunServiceReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RunService",
        __Marshaller_services_RunServiceRequest,
        __Marshaller_services_RunServiceReply);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      // Index 0 assumes this service is the first one declared in its proto file. Adding a service
      // ahead of it there would return the wrong descriptor.
      get { return global::GrpcProto.Protos.ServicesReflection.Descriptor.Services[0]; }
    }

    /// <summary>Base class for server-side implementations of Services</summary>
    [grpc::BindServiceMethod(typeof(Services), "BindService")]
    public abstract class ServicesBase
    {
      /// <summary>
      /// Get a reply indicating the service is successfully called.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.RunServiceReply> RunService(global::GrpcProto.Protos.RunServiceRequest request, grpc::ServerCallContext context)
      {
        // An implementation that does not override this answers every call with status
        // Unimplemented.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for Services</summary>
    public class ServicesClient : grpc::ClientBase<ServicesClient>
    {
      /// <summary>Creates a new client for Services</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public ServicesClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for Services that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public ServicesClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected ServicesClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected ServicesClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      /// <summary>
      /// Get a reply indicating the service is successfully called.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.RunServiceReply RunService(global::GrpcProto.Protos.RunServiceRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Null headers and deadline mean no metadata and no deadline. The default token never
        // cancels.
        return RunService(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Get a reply indicating the service is successfully called.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.RunServiceReply RunService(global::GrpcProto.Protos.RunServiceRequest request, grpc::CallOptions options)
      {
        // Blocks the calling thread until the reply arrives or the call fails. A failed call
        // surfaces as an RpcException. The null host lets the channel choose the target.
        return CallInvoker.BlockingUnaryCall(__Method_RunService, null, options, request);
      }
      /// <summary>
      /// Get a reply indicating the service is successfully called.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.RunServiceReply> RunServiceAsync(global::GrpcProto.Protos.RunServiceRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RunServiceAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Get a reply indicating the service is successfully called.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.RunServiceReply> RunServiceAsync(global::GrpcProto.Protos.RunServiceRequest request, grpc::CallOptions options)
      {
        // Returns at once. The reply, headers and status are read from the returned call object.
        return CallInvoker.AsyncUnaryCall(__Method_RunService, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected override ServicesClient NewInstance(ClientBaseConfiguration configuration)
      {
        // ClientBase calls this to build reconfigured copies of the client, so it must return this
        // concrete type.
        return new ServicesClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static grpc::ServerServiceDefinition BindService(ServicesBase serviceImpl)
    {
      // Needs a non-null implementation, because its RunService method is bound directly.
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_RunService, serviceImpl.RunService).Build();
    }

    /// <summary>Register a service implementation with a service binder.
    ///  Useful when customizing the service binding logic.
    ///  Note: this method is part of an experimental API that can change or be removed without any prior notice.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static void BindService(grpc::ServiceBinderBase serviceBinder, ServicesBase serviceImpl)
    {
      // A null implementation is passed on as a null handler instead of being dereferenced, so the
      // method can be registered without an instance.
      serviceBinder.AddMethod(__Method_RunService, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.RunServiceRequest, global::GrpcProto.Protos.RunServiceReply>(serviceImpl.RunService));
    }

  }
}
#endregion
