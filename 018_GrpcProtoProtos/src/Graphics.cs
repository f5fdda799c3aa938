/*
 * Defines the client and server plumbing for a gRPC service named "graphics.Graphics", which has
 * four unary calls. Each call sends one request message and gets back one reply. Shared helpers
 * turn messages into bytes and back, and each message type gets a marshaller built on them. Each
 * marshaller pair goes into a Method descriptor together with the service and call names.
 * GraphicsClient sends calls through those descriptors. GraphicsBase is the class that server code
 * overrides, and BindService maps each descriptor to the overriding handler. Static initializers
 * run in textual order, so the service name and marshallers must stay above the Method fields that
 * read them, or those fields would capture nulls.
 */
#pragma warning disable 0414, 1591, 8981, 0612
#region Designer generated code

using grpc = global::Grpc.Core;

namespace GrpcProto.Protos {
  /// <summary>
  /// The Graphics service definition.
  /// </summary>
  public static class Graphics
  {
    /// <summary>
    /// Fully qualified service name that every Method descriptor shares. gRPC builds each call path
    /// from it plus the method name, for example "/graphics.Graphics/SaveGraphicAsHTML". Client and
    /// server must use the same string, or calls fail as unimplemented.
    /// </summary>
    static readonly string __ServiceName = "graphics.Graphics";

    /// <summary>
    /// Writes a message into the outgoing payload. Messages that implement IBufferMessage declare
    /// their exact size first and then write straight into the context's buffer writer, which
    /// avoids an intermediate array. Other messages are copied into a byte array, which is handed
    /// over in one Complete call.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static void __Helper_SerializeMessage(global::Google.Protobuf.IMessage message, grpc::SerializationContext context)
    {
      // The early return after Complete keeps the second Complete below from running, so the
      // context is finished exactly once.
      if (message is global::Google.Protobuf.IBufferMessage)
      {
        // The length must be set before writing so the buffer writer knows how many bytes to
        // expect. CalculateSize walks the message once for this.
        context.SetPayloadLength(message.CalculateSize());
        global::Google.Protobuf.MessageExtensions.WriteTo(message, context.GetBufferWriter());
        context.Complete();
        return;
      }
      context.Complete(global::Google.Protobuf.MessageExtensions.ToByteArray(message));
    }

    /// <summary>
    /// Holds a per-type flag in a static field of a generic class. The runtime creates one copy per
    /// closed type, so the reflection check runs once per message type, not on every call. For
    /// example, the first deserialization of SaveGraphicAsHTMLRequest computes the flag and later
    /// calls just read it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static class __Helper_MessageCache<T>
    {
      /// <summary>
      /// True when T can be assigned to IBufferMessage, meaning its parser can read a
      /// ReadOnlySequence directly.
      /// </summary>
      public static readonly bool IsBufferMessage = global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(global::Google.Protobuf.IBufferMessage)).IsAssignableFrom(typeof(T));
    }

    /// <summary>
    /// Reads an incoming payload into a message of type T using the parser supplied by the
    /// marshaller. The constraint ties the parser to the same type it returns.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static T __Helper_DeserializeMessage<T>(grpc::DeserializationContext context, global::Google.Protobuf.MessageParser<T> parser) where T : global::Google.Protobuf.IMessage<T>
    {
      // Picks the parsing path once per type through the cached flag instead of testing the type
      // on every message.
      if (__Helper_MessageCache<T>.IsBufferMessage)
      {
        // Parses from the payload as a sequence view, which avoids copying it into a new array.
        return parser.ParseFrom(context.PayloadAsReadOnlySequence());
      }
      // Fallback for messages without buffer support. PayloadAsNewBuffer allocates a fresh byte
      // array holding the whole payload, and the parser reads from that.
      return parser.ParseFrom(context.PayloadAsNewBuffer());
    }

    /// <summary>
    /// One marshaller per request and reply type, all built from the same two helpers. The lambda
    /// fixes the deserializer to the matching static Parser, so a mismatched type here would break
    /// parsing on the wire.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SaveGraphicAsHTMLRequest> __Marshaller_SaveGraphicAsHTMLRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SaveGraphicAsHTMLRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SaveGraphicAsHTMLReply> __Marshaller_SaveGraphicAsHTMLReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SaveGraphicAsHTMLReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SaveAllGraphicsAsHTMLRequest> __Marshaller_SaveAllGraphicsAsHTMLRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SaveAllGraphicsAsHTMLRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SaveAllGraphicsAsHTMLReply> __Marshaller_SaveAllGraphicsAsHTMLReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SaveAllGraphicsAsHTMLReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SaveTemplateAsHTMLRequest> __Marshaller_SaveTemplateAsHTMLRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SaveTemplateAsHTMLRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SaveTemplateAsHTMLReply> __Marshaller_SaveTemplateAsHTMLReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SaveTemplateAsHTMLReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SaveAllTemplatesAsHTMLRequest> __Marshaller_SaveAllTemplatesAsHTMLRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SaveAllTemplatesAsHTMLRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SaveAllTemplatesAsHTMLReply> __Marshaller_SaveAllTemplatesAsHTMLReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SaveAllTemplatesAsHTMLReply.Parser));

    /// <summary>
    /// Describes the SaveGraphicAsHTML call as unary: one request and one reply. It joins the
    /// service name, the call name and its two marshallers. Both the client and the server binding
    /// use this object, so they agree on path and encoding.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.SaveGraphicAsHTMLRequest, global::GrpcProto.Protos.SaveGraphicAsHTMLReply> __Method_SaveGraphicAsHTML = new grpc::Method<global::GrpcProto.Protos.SaveGraphicAsHTMLRequest, global::GrpcProto.Protos.SaveGraphicAsHTMLReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SaveGraphicAsHTML",
        __Marshaller_SaveGraphicAsHTMLRequest,
        __Marshaller_SaveGraphicAsHTMLReply);

    /// <summary>
    /// Same shape as the other descriptors, for SaveAllGraphicsAsHTML. The call name string must
    /// match the name registered on the server.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.SaveAllGraphicsAsHTMLRequest, global::GrpcProto.Protos.SaveAllGraphicsAsHTMLReply> __Method_SaveAllGraphicsAsHTML = new grpc::Method<global::GrpcProto.Protos.SaveAllGraphicsAsHTMLRequest, global::GrpcProto.Protos.SaveAllGraphicsAsHTMLReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SaveAllGraphicsAsHTML",
        __Marshaller_SaveAllGraphicsAsHTMLRequest,
        __Marshaller_SaveAllGraphicsAsHTMLReply);

    /// <summary>
    /// Unary descriptor for SaveTemplateAsHTML, built on the template request and reply
    /// marshallers.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.SaveTemplateAsHTMLRequest, global::GrpcProto.Protos.SaveTemplateAsHTMLReply> __Method_SaveTemplateAsHTML = new grpc::Method<global::GrpcProto.Protos.SaveTemplateAsHTMLRequest, global::GrpcProto.Protos.SaveTemplateAsHTMLReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SaveTemplateAsHTML",
        __Marshaller_SaveTemplateAsHTMLRequest,
        __Marshaller_SaveTemplateAsHTMLReply);

    /// <summary>
    /// Unary descriptor for SaveAllTemplatesAsHTML. It is the last Method field, so all marshallers
    /// above are set by the time it is built.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.SaveAllTemplatesAsHTMLRequest, global::GrpcProto.Protos.SaveAllTemplatesAsHTMLReply> __Method_SaveAllTemplatesAsHTML = new grpc::Method<global::GrpcProto.Protos.SaveAllTemplatesAsHTMLRequest, global::GrpcProto.Protos.SaveAllTemplatesAsHTMLReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SaveAllTemplatesAsHTML",
        __Marshaller_SaveAllTemplatesAsHTMLRequest,
        __Marshaller_SaveAllTemplatesAsHTMLReply);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      // Takes the first service listed in the reflected file descriptor. This depends on the
      // Graphics service being at index 0 of that file.
      get { return global::GrpcProto.Protos.GraphicsReflection.Descriptor.Services[0]; }
    }

    /// <summary>Base class for server-side implementations of Graphics</summary>
    [grpc::BindServiceMethod(typeof(Graphics), "BindService")]
    public abstract class GraphicsBase
    {
      /// <summary>
      /// Default handler that server code overrides to serve SaveGraphicAsHTML. If it is not
      /// overridden, the call fails with StatusCode.Unimplemented and an empty detail string, which
      /// the client sees as an RpcException.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.SaveGraphicAsHTMLReply> SaveGraphicAsHTML(global::GrpcProto.Protos.SaveGraphicAsHTMLRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Override point for SaveAllGraphicsAsHTML. Without an override the client gets an
      /// Unimplemented status.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.SaveAllGraphicsAsHTMLReply> SaveAllGraphicsAsHTML(global::GrpcProto.Protos.SaveAllGraphicsAsHTMLRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Override point for SaveTemplateAsHTML. It behaves the same way as the other defaults when
      /// left as is.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.SaveTemplateAsHTMLReply> SaveTemplateAsHTML(global::GrpcProto.Protos.SaveTemplateAsHTMLRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Override point for SaveAllTemplatesAsHTML. Like the others, it returns a Task so an
      /// override can work asynchronously.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.SaveAllTemplatesAsHTMLReply> SaveAllTemplatesAsHTML(global::GrpcProto.Protos.SaveAllTemplatesAsHTMLRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for Graphics</summary>
    public class GraphicsClient : grpc::ClientBase<GraphicsClient>
    {
      /// <summary>Creates a new client for Graphics</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public GraphicsClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for Graphics that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public GraphicsClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected GraphicsClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected GraphicsClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      /// <summary>
      /// Convenience overload that packs headers, deadline and cancellation token into a
      /// CallOptions and forwards to the options overload. All three parameters default, so callers
      /// may pass only the request.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SaveGraphicAsHTMLReply SaveGraphicAsHTML(global::GrpcProto.Protos.SaveGraphicAsHTMLRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SaveGraphicAsHTML(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SaveGraphicAsHTMLReply SaveGraphicAsHTML(global::GrpcProto.Protos.SaveGraphicAsHTMLRequest request, grpc::CallOptions options)
      {
        // Sends the request and blocks the calling thread until the reply arrives. A non-OK status
        // comes back as an RpcException. The host argument is passed as null.
        return CallInvoker.BlockingUnaryCall(__Method_SaveGraphicAsHTML, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SaveGraphicAsHTMLReply> SaveGraphicAsHTMLAsync(global::GrpcProto.Protos.SaveGraphicAsHTMLRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Async counterpart of the convenience overload. It builds CallOptions the same way and
        // forwards to the options overload.
        return SaveGraphicAsHTMLAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SaveGraphicAsHTMLReply> SaveGraphicAsHTMLAsync(global::GrpcProto.Protos.SaveGraphicAsHTMLRequest request, grpc::CallOptions options)
      {
        // Starts the call and returns at once. The AsyncUnaryCall gives the reply when awaited,
        // and response headers and status are also read through it.
        return CallInvoker.AsyncUnaryCall(__Method_SaveGraphicAsHTML, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SaveAllGraphicsAsHTMLReply SaveAllGraphicsAsHTML(global::GrpcProto.Protos.SaveAllGraphicsAsHTMLRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Forwards to the blocking SaveAllGraphicsAsHTML overload with the given headers, deadline
        // and token.
        return SaveAllGraphicsAsHTML(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SaveAllGraphicsAsHTMLReply SaveAllGraphicsAsHTML(global::GrpcProto.Protos.SaveAllGraphicsAsHTMLRequest request, grpc::CallOptions options)
      {
        // Blocking unary call through the SaveAllGraphicsAsHTML descriptor. It returns the parsed
        // reply.
        return CallInvoker.BlockingUnaryCall(__Method_SaveAllGraphicsAsHTML, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SaveAllGraphicsAsHTMLReply> SaveAllGraphicsAsHTMLAsync(global::GrpcProto.Protos.SaveAllGraphicsAsHTMLRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Packs the loose call settings into CallOptions for the async SaveAllGraphicsAsHTML call.
        return SaveAllGraphicsAsHTMLAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SaveAllGraphicsAsHTMLReply> SaveAllGraphicsAsHTMLAsync(global::GrpcProto.Protos.SaveAllGraphicsAsHTMLRequest request, grpc::CallOptions options)
      {
        // Non-blocking SaveAllGraphicsAsHTML call. Errors surface when the result is awaited.
        return CallInvoker.AsyncUnaryCall(__Method_SaveAllGraphicsAsHTML, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SaveTemplateAsHTMLReply SaveTemplateAsHTML(global::GrpcProto.Protos.SaveTemplateAsHTMLRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Convenience overload for SaveTemplateAsHTML that forwards to the CallOptions version.
        return SaveTemplateAsHTML(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SaveTemplateAsHTMLReply SaveTemplateAsHTML(global::GrpcProto.Protos.SaveTemplateAsHTMLRequest request, grpc::CallOptions options)
      {
        // Blocks until the SaveTemplateAsHTML reply arrives or the call fails with an
        // RpcException.
        return CallInvoker.BlockingUnaryCall(__Method_SaveTemplateAsHTML, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SaveTemplateAsHTMLReply> SaveTemplateAsHTMLAsync(global::GrpcProto.Protos.SaveTemplateAsHTMLRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Async convenience overload for SaveTemplateAsHTML that forwards to the CallOptions
        // version.
        return SaveTemplateAsHTMLAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SaveTemplateAsHTMLReply> SaveTemplateAsHTMLAsync(global::GrpcProto.Protos.SaveTemplateAsHTMLRequest request, grpc::CallOptions options)
      {
        // Starts SaveTemplateAsHTML without blocking and returns the call handle.
        return CallInvoker.AsyncUnaryCall(__Method_SaveTemplateAsHTML, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SaveAllTemplatesAsHTMLReply SaveAllTemplatesAsHTML(global::GrpcProto.Protos.SaveAllTemplatesAsHTMLRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Convenience overload for SaveAllTemplatesAsHTML that builds CallOptions from its
        // parameters.
        return SaveAllTemplatesAsHTML(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SaveAllTemplatesAsHTMLReply SaveAllTemplatesAsHTML(global::GrpcProto.Protos.SaveAllTemplatesAsHTMLRequest request, grpc::CallOptions options)
      {
        // Blocking SaveAllTemplatesAsHTML call through the shared call invoker.
        return CallInvoker.BlockingUnaryCall(__Method_SaveAllTemplatesAsHTML, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SaveAllTemplatesAsHTMLReply> SaveAllTemplatesAsHTMLAsync(global::GrpcProto.Protos.SaveAllTemplatesAsHTMLRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Async convenience overload for SaveAllTemplatesAsHTML.
        return SaveAllTemplatesAsHTMLAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SaveAllTemplatesAsHTMLReply> SaveAllTemplatesAsHTMLAsync(global::GrpcProto.Protos.SaveAllTemplatesAsHTMLRequest request, grpc::CallOptions options)
      {
        // Starts SaveAllTemplatesAsHTML asynchronously. Awaiting the returned call gives the reply
        // or throws RpcException.
        return CallInvoker.AsyncUnaryCall(__Method_SaveAllTemplatesAsHTML, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected override GraphicsClient NewInstance(ClientBaseConfiguration configuration)
      {
        // ClientBase calls this to make a copy of the client with changed configuration. Returning
        // this concrete type keeps the copies typed as GraphicsClient.
        return new GraphicsClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static grpc::ServerServiceDefinition BindService(GraphicsBase serviceImpl)
    {
      // Builds a server definition that maps each of the four descriptors to the matching method
      // on serviceImpl. The method groups are turned into delegates here, so serviceImpl must not
      // be null in this overload.
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_SaveGraphicAsHTML, serviceImpl.SaveGraphicAsHTML)
          .AddMethod(__Method_SaveAllGraphicsAsHTML, serviceImpl.SaveAllGraphicsAsHTML)
          .AddMethod(__Method_SaveTemplateAsHTML, serviceImpl.SaveTemplateAsHTML)
          .AddMethod(__Method_SaveAllTemplatesAsHTML, serviceImpl.SaveAllTemplatesAsHTML).Build();
    }

    /// <summary>Register service method with a service binder with or without implementation. Useful when customizing the service binding logic.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static void BindService(grpc::ServiceBinderBase serviceBinder, GraphicsBase serviceImpl)
    {
      // Registers each call with the binder. When serviceImpl is null, the descriptor is still
      // added but with a null handler, so a binder can list the methods without an implementation.
      // The BindServiceMethod attribute on GraphicsBase names this BindService method for binding.
      serviceBinder.AddMethod(__Method_SaveGraphicAsHTML, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.SaveGraphicAsHTMLRequest, global::GrpcProto.Protos.SaveGraphicAsHTMLReply>(serviceImpl.SaveGraphicAsHTML));
      // Same null-handling pattern for SaveAllGraphicsAsHTML.
      serviceBinder.AddMethod(__Method_SaveAllGraphicsAsHTML, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.SaveAllGraphicsAsHTMLRequest, global::GrpcProto.Protos.SaveAllGraphicsAsHTMLReply>(serviceImpl.SaveAllGraphicsAsHTML));
      // Registers SaveTemplateAsHTML, with a null handler when there is no implementation.
      serviceBinder.AddMethod(__Method_SaveTemplateAsHTML, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.SaveTemplateAsHTMLRequest, global::GrpcProto.Protos.SaveTemplateAsHTMLReply>(serviceImpl.SaveTemplateAsHTML));
      // Registers SaveAllTemplatesAsHTML, the last of the four calls.
      serviceBinder.AddMethod(__Method_SaveAllTemplatesAsHTML, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.SaveAllTemplatesAsHTMLRequest, global::GrpcProto.Protos.SaveAllTemplatesAsHTMLReply>(serviceImpl.SaveAllTemplatesAsHTML));
    }

  }
}
#endregion
