/*
 * Describes a unary gRPC service named graphics.Graphics with four operations, and provides both
 * sides of it: a server base class whose handlers reject calls until a subclass overrides them,
 * and a client that sends calls through its CallInvoker. Shared static helpers turn each protobuf
 * request and reply into payload bytes and back, and those helpers are wrapped in marshallers and
 * then in one Method descriptor per operation. On the client side, each call passes its request
 * and the matching Method to the invoker, which serializes with the request marshaller and decodes
 * the reply with the reply marshaller. On the server side, BindService maps each Method to a
 * handler on a GraphicsBase instance. Static fields initialize in textual order, so the service
 * name and marshallers must stay above the Method fields that read them, or those fields would
 * capture null.
 */
#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace GrpcProto.Protos {
  public static partial class Graphics
  {
    /// <summary>
    /// Service part of every call path. For example, SaveGraphicAsHTML travels as
    /// /graphics.Graphics/SaveGraphicAsHTML, so client and server must use the same value or calls
    /// fail with Unimplemented.
    /// </summary>
    static readonly string __ServiceName = "graphics.Graphics";

    /// <summary>
    /// Serializer shared by all eight marshallers. Messages implementing IBufferMessage are sized
    /// first and then written straight into the context's buffer writer. Any other message is
    /// encoded into a new byte array and handed over whole.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static void __Helper_SerializeMessage(global::Google.Protobuf.IMessage message, grpc::SerializationContext context)
    {
      if (message is global::Google.Protobuf.IBufferMessage)
      {
        // CalculateSize gives the exact encoded length, and it is declared before any bytes are
        // written, so the context knows the payload size before the writer fills it.
        context.SetPayloadLength(message.CalculateSize());
        global::Google.Protobuf.MessageExtensions.WriteTo(message, context.GetBufferWriter());
        // Complete with no argument finishes a payload that was written through the buffer writer.
        // The return keeps the byte-array path below from completing the same context a second
        // time.
        context.Complete();
        return;
      }
      // Fallback for messages without buffer support. ToByteArray builds the full encoding, and
      // Complete takes it as the whole payload in one step.
      context.Complete(global::Google.Protobuf.MessageExtensions.ToByteArray(message));
    }

    /// <summary>
    /// Generic static holder, so the reflection check runs once per message type T, when that
    /// closed type is first used, instead of on every incoming message.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static class __Helper_MessageCache<T>
    {
      /// <summary>
      /// True when T implements IBufferMessage. It is checked through TypeInfo.IsAssignableFrom, so
      /// it reflects what the message class actually implements.
      /// </summary>
      public static readonly bool IsBufferMessage = global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(global::Google.Protobuf.IBufferMessage)).IsAssignableFrom(typeof(T));
    }

    /// <summary>
    /// Parses an incoming payload with the parser passed by a marshaller's lambda, choosing the
    /// read path from the cached flag for T. A payload that is not valid protobuf for T makes
    /// ParseFrom throw.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static T __Helper_DeserializeMessage<T>(grpc::DeserializationContext context, global::Google.Protobuf.MessageParser<T> parser) where T : global::Google.Protobuf.IMessage<T>
    {
      if (__Helper_MessageCache<T>.IsBufferMessage)
      {
        // Buffer-capable types parse directly from the payload as a read-only sequence, with no
        // copy into one contiguous array.
        return parser.ParseFrom(context.PayloadAsReadOnlySequence());
      }
      // Other types get the payload as a newly allocated byte array and parse from that.
      return parser.ParseFrom(context.PayloadAsNewBuffer());
    }

    /// <summary>
    /// Each marshaller pairs the shared serializer with a lambda that deserializes through the
    /// message type's static Parser. There is one marshaller per request type and one per reply
    /// type, and the client serializes with the request marshallers while the server deserializes
    /// with them.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SaveGraphicAsHTMLRequest> __Marshaller_graphics_SaveGraphicAsHTMLRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SaveGraphicAsHTMLRequest.Parser));
    /// <summary>
    /// Reply marshallers work in the opposite direction: the server serializes replies with them
    /// and the client decodes replies with them.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SaveGraphicAsHTMLReply> __Marshaller_graphics_SaveGraphicAsHTMLReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SaveGraphicAsHTMLReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SaveAllGraphicsAsHTMLRequest> __Marshaller_graphics_SaveAllGraphicsAsHTMLRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SaveAllGraphicsAsHTMLRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SaveAllGraphicsAsHTMLReply> __Marshaller_graphics_SaveAllGraphicsAsHTMLReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SaveAllGraphicsAsHTMLReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SaveTemplateAsHTMLRequest> __Marshaller_graphics_SaveTemplateAsHTMLRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SaveTemplateAsHTMLRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SaveTemplateAsHTMLReply> __Marshaller_graphics_SaveTemplateAsHTMLReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SaveTemplateAsHTMLReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SaveAllTemplatesAsHTMLRequest> __Marshaller_graphics_SaveAllTemplatesAsHTMLRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SaveAllTemplatesAsHTMLRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SaveAllTemplatesAsHTMLReply> __Marshaller_graphics_SaveAllTemplatesAsHTMLReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SaveAllTemplatesAsHTMLReply.Parser));

    /// <summary>
    /// Unary descriptor for SaveGraphicAsHTML, meaning exactly one request and one reply. The same
    /// instance is used by the client stubs and by both BindService overloads, so renaming the
    /// operation string here changes the call path on both sides.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.SaveGraphicAsHTMLRequest, global::GrpcProto.Protos.SaveGraphicAsHTMLReply> __Method_SaveGraphicAsHTML = new grpc::Method<global::GrpcProto.Protos.SaveGraphicAsHTMLRequest, global::GrpcProto.Protos.SaveGraphicAsHTMLReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SaveGraphicAsHTML",
        __Marshaller_graphics_SaveGraphicAsHTMLRequest,
        __Marshaller_graphics_SaveGraphicAsHTMLReply);

    /// <summary>
    /// Same shape for SaveAllGraphicsAsHTML. The string is matched against the incoming path, so it
    /// must equal the name the other side uses.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.SaveAllGraphicsAsHTMLRequest, global::GrpcProto.Protos.SaveAllGraphicsAsHTMLReply> __Method_SaveAllGraphicsAsHTML = new grpc::Method<global::GrpcProto.Protos.SaveAllGraphicsAsHTMLRequest, global::GrpcProto.Protos.SaveAllGraphicsAsHTMLReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SaveAllGraphicsAsHTML",
        __Marshaller_graphics_SaveAllGraphicsAsHTMLRequest,
        __Marshaller_graphics_SaveAllGraphicsAsHTMLReply);

    /// <summary>
    /// Descriptor for SaveTemplateAsHTML, built from the template request and reply marshallers
    /// above.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.SaveTemplateAsHTMLRequest, global::GrpcProto.Protos.SaveTemplateAsHTMLReply> __Method_SaveTemplateAsHTML = new grpc::Method<global::GrpcProto.Protos.SaveTemplateAsHTMLRequest, global::GrpcProto.Protos.SaveTemplateAsHTMLReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SaveTemplateAsHTML",
        __Marshaller_graphics_SaveTemplateAsHTMLRequest,
        __Marshaller_graphics_SaveTemplateAsHTMLReply);

    /// <summary>
    /// Descriptor for SaveAllTemplatesAsHTML. Swapping marshallers between descriptors would make
    /// payloads decode as the wrong message type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.SaveAllTemplatesAsHTMLRequest, global::GrpcProto.Protos.SaveAllTemplatesAsHTMLReply> __Method_SaveAllTemplatesAsHTML = new grpc::Method<global::GrpcProto.Protos.SaveAllTemplatesAsHTMLRequest, global::GrpcProto.Protos.SaveAllTemplatesAsHTMLReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SaveAllTemplatesAsHTML",
        __Marshaller_graphics_SaveAllTemplatesAsHTMLRequest,
        __Marshaller_graphics_SaveAllTemplatesAsHTMLReply);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      // Reads the first service in the file descriptor held by GraphicsReflection. This relies on
      // Graphics being at index 0 of that file's service list.
      get { return global::GrpcProto.Protos.GraphicsReflection.Descriptor.Services[0]; }
    }

    /// <summary>Base class for server-side implementations of Graphics</summary>
    [grpc::BindServiceMethod(typeof(Graphics), "BindService")]
    public abstract partial class GraphicsBase
    {
      /// <summary>
      /// Default handler for SaveGraphicAsHTML. A subclass overrides it to return the reply task.
      /// If it is not overridden, every call ends with status Unimplemented and an empty detail
      /// string, which a GraphicsClient caller receives as an RpcException.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.SaveGraphicAsHTMLReply> SaveGraphicAsHTML(global::GrpcProto.Protos.SaveGraphicAsHTMLRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Same default for SaveAllGraphicsAsHTML: without an override, the call fails with
      /// Unimplemented instead of returning a reply.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.SaveAllGraphicsAsHTMLReply> SaveAllGraphicsAsHTML(global::GrpcProto.Protos.SaveAllGraphicsAsHTMLRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Default for SaveTemplateAsHTML, failing with Unimplemented until it is overridden.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.SaveTemplateAsHTMLReply> SaveTemplateAsHTML(global::GrpcProto.Protos.SaveTemplateAsHTMLRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Default for SaveAllTemplatesAsHTML. Overriding only some of the four handlers leaves the
      /// others answering Unimplemented.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.SaveAllTemplatesAsHTMLReply> SaveAllTemplatesAsHTML(global::GrpcProto.Protos.SaveAllTemplatesAsHTMLRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for Graphics</summary>
    public partial class GraphicsClient : grpc::ClientBase<GraphicsClient>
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
      /// Blocking convenience overload. It packs the optional headers, deadline and cancellation
      /// token into CallOptions and defers to the overload below. A null deadline sets no deadline,
      /// and the default token never cancels.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SaveGraphicAsHTMLReply SaveGraphicAsHTML(global::GrpcProto.Protos.SaveGraphicAsHTMLRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SaveGraphicAsHTML(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SaveGraphicAsHTMLReply SaveGraphicAsHTML(global::GrpcProto.Protos.SaveGraphicAsHTMLRequest request, grpc::CallOptions options)
      {
        // Waits on the calling thread until the reply arrives. The null host argument leaves the
        // target to the channel or invoker. A non-OK status, including a passed deadline or a
        // cancellation, surfaces as an RpcException.
        return CallInvoker.BlockingUnaryCall(__Method_SaveGraphicAsHTML, null, options, request);
      }
      /// <summary>
      /// Async form of the same call. The returned AsyncUnaryCall can be awaited for the reply and
      /// also exposes the response headers, status and trailers.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SaveGraphicAsHTMLReply> SaveGraphicAsHTMLAsync(global::GrpcProto.Protos.SaveGraphicAsHTMLRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SaveGraphicAsHTMLAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SaveGraphicAsHTMLReply> SaveGraphicAsHTMLAsync(global::GrpcProto.Protos.SaveGraphicAsHTMLRequest request, grpc::CallOptions options)
      {
        // Starts the call without blocking the caller. Errors are raised when the reply is
        // awaited, not when this method returns.
        return CallInvoker.AsyncUnaryCall(__Method_SaveGraphicAsHTML, null, options, request);
      }
      /// <summary>
      /// SaveAllGraphicsAsHTML follows the same four-overload pattern: a blocking form and an async
      /// form, each with a convenience overload that builds CallOptions.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SaveAllGraphicsAsHTMLReply SaveAllGraphicsAsHTML(global::GrpcProto.Protos.SaveAllGraphicsAsHTMLRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SaveAllGraphicsAsHTML(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SaveAllGraphicsAsHTMLReply SaveAllGraphicsAsHTML(global::GrpcProto.Protos.SaveAllGraphicsAsHTMLRequest request, grpc::CallOptions options)
      {
        // Blocking call routed through the SaveAllGraphicsAsHTML descriptor, so the request is
        // encoded with its request marshaller.
        return CallInvoker.BlockingUnaryCall(__Method_SaveAllGraphicsAsHTML, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SaveAllGraphicsAsHTMLReply> SaveAllGraphicsAsHTMLAsync(global::GrpcProto.Protos.SaveAllGraphicsAsHTMLRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SaveAllGraphicsAsHTMLAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SaveAllGraphicsAsHTMLReply> SaveAllGraphicsAsHTMLAsync(global::GrpcProto.Protos.SaveAllGraphicsAsHTMLRequest request, grpc::CallOptions options)
      {
        // Non-blocking start of the SaveAllGraphicsAsHTML call, using the same descriptor as the
        // blocking overload.
        return CallInvoker.AsyncUnaryCall(__Method_SaveAllGraphicsAsHTML, null, options, request);
      }
      /// <summary>
      /// Convenience overload for SaveTemplateAsHTML. The parameter defaults match the other
      /// operations.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SaveTemplateAsHTMLReply SaveTemplateAsHTML(global::GrpcProto.Protos.SaveTemplateAsHTMLRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SaveTemplateAsHTML(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SaveTemplateAsHTMLReply SaveTemplateAsHTML(global::GrpcProto.Protos.SaveTemplateAsHTMLRequest request, grpc::CallOptions options)
      {
        // Blocks until the SaveTemplateAsHTML reply is decoded or the call fails.
        return CallInvoker.BlockingUnaryCall(__Method_SaveTemplateAsHTML, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SaveTemplateAsHTMLReply> SaveTemplateAsHTMLAsync(global::GrpcProto.Protos.SaveTemplateAsHTMLRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SaveTemplateAsHTMLAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SaveTemplateAsHTMLReply> SaveTemplateAsHTMLAsync(global::GrpcProto.Protos.SaveTemplateAsHTMLRequest request, grpc::CallOptions options)
      {
        // Async SaveTemplateAsHTML call. Awaiting the result yields the decoded reply.
        return CallInvoker.AsyncUnaryCall(__Method_SaveTemplateAsHTML, null, options, request);
      }
      /// <summary>
      /// Convenience overload for SaveAllTemplatesAsHTML that builds CallOptions from its optional
      /// arguments.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SaveAllTemplatesAsHTMLReply SaveAllTemplatesAsHTML(global::GrpcProto.Protos.SaveAllTemplatesAsHTMLRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SaveAllTemplatesAsHTML(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SaveAllTemplatesAsHTMLReply SaveAllTemplatesAsHTML(global::GrpcProto.Protos.SaveAllTemplatesAsHTMLRequest request, grpc::CallOptions options)
      {
        // Blocking SaveAllTemplatesAsHTML call through the shared invoker.
        return CallInvoker.BlockingUnaryCall(__Method_SaveAllTemplatesAsHTML, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SaveAllTemplatesAsHTMLReply> SaveAllTemplatesAsHTMLAsync(global::GrpcProto.Protos.SaveAllTemplatesAsHTMLRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SaveAllTemplatesAsHTMLAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SaveAllTemplatesAsHTMLReply> SaveAllTemplatesAsHTMLAsync(global::GrpcProto.Protos.SaveAllTemplatesAsHTMLRequest request, grpc::CallOptions options)
      {
        // Async SaveAllTemplatesAsHTML call, the last of the four client operations.
        return CallInvoker.AsyncUnaryCall(__Method_SaveAllTemplatesAsHTML, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected override GraphicsClient NewInstance(ClientBaseConfiguration configuration)
      {
        // ClientBase calls this when it needs a copy of the client with new configuration, so the
        // copy stays a GraphicsClient with all of these stubs.
        return new GraphicsClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static grpc::ServerServiceDefinition BindService(GraphicsBase serviceImpl)
    {
      // Builds a definition that maps each of the four Method descriptors to the matching handler
      // on serviceImpl, ready to register with a server. Handlers that are not overridden still
      // answer Unimplemented. A null serviceImpl fails here as soon as its first method is read.
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_SaveGraphicAsHTML, serviceImpl.SaveGraphicAsHTML)
          .AddMethod(__Method_SaveAllGraphicsAsHTML, serviceImpl.SaveAllGraphicsAsHTML)
          .AddMethod(__Method_SaveTemplateAsHTML, serviceImpl.SaveTemplateAsHTML)
          .AddMethod(__Method_SaveAllTemplatesAsHTML, serviceImpl.SaveAllTemplatesAsHTML).Build();
    }

    /// <summary>Register service method implementations with a service binder. Useful when customizing the service binding logic.
    /// Note: this method is part of an experimental API that can change or be removed without any prior notice.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static void BindService(grpc::ServiceBinderBase serviceBinder, GraphicsBase serviceImpl)
    {
      // Unlike the builder overload, this one accepts a null serviceImpl and passes null handlers,
      // so the binder still receives all four Method descriptors without an implementation.
      // Otherwise, each handler is wrapped explicitly as a UnaryServerMethod delegate.
      serviceBinder.AddMethod(__Method_SaveGraphicAsHTML, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.SaveGraphicAsHTMLRequest, global::GrpcProto.Protos.SaveGraphicAsHTMLReply>(serviceImpl.SaveGraphicAsHTML));
      serviceBinder.AddMethod(__Method_SaveAllGraphicsAsHTML, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.SaveAllGraphicsAsHTMLRequest, global::GrpcProto.Protos.SaveAllGraphicsAsHTMLReply>(serviceImpl.SaveAllGraphicsAsHTML));
      serviceBinder.AddMethod(__Method_SaveTemplateAsHTML, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.SaveTemplateAsHTMLRequest, global::GrpcProto.Protos.SaveTemplateAsHTMLReply>(serviceImpl.SaveTemplateAsHTML));
      // Uses the same registration order and the same descriptors as the builder overload above,
      // so a new operation needs an entry in both overloads.
      serviceBinder.AddMethod(__Method_SaveAllTemplatesAsHTML, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.SaveAllTemplatesAsHTMLRequest, global::GrpcProto.Protos.SaveAllTemplatesAsHTMLReply>(serviceImpl.SaveAllTemplatesAsHTML));
    }

  }
}
#endregion
