#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace GrpcProto.Protos {
  /// <summary>
  /// Static container for the service name, marshallers, descriptors, client, server base and
  /// binding methods; it holds no instance state, and all of its static fields are initialized
  /// once, the first time the type is used.
  /// </summary>
  public static class Engines
  {
    /// <summary>
    /// Service name shared by all six Method descriptors; gRPC joins it with each method name into
    /// a path such as /engines.Engines/StartEngine, so changing it breaks calls between peers that
    /// still use the old name.
    /// </summary>
    static readonly string __ServiceName = "engines.Engines";

    /// <summary>
    /// Serializer shared by all twelve marshallers; it takes a buffer-writer path or a byte-array
    /// path depending on whether the runtime message type implements IBufferMessage.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static void __Helper_SerializeMessage(global::Google.Protobuf.IMessage message, grpc::SerializationContext context)
    {
      // Messages implementing IBufferMessage can be written straight into the transport's buffer
      // writer, with no intermediate array.
      if (message is global::Google.Protobuf.IBufferMessage)
      {
        // Declares the exact byte count before writing, so the buffer writer obtained on the next
        // line can be sized for the whole message.
        context.SetPayloadLength(message.CalculateSize());
        // Serializes the message directly into the context's IBufferWriter<byte>.
        global::Google.Protobuf.MessageExtensions.WriteTo(message, context.GetBufferWriter());
        // Complete with no argument marks the bytes already written as the whole payload; the
        // return that follows keeps the fallback below from completing the same context a second
        // time.
        context.Complete();
        return;
      }
      // Fallback for messages without buffer support: serializes into a new byte array and passes
      // that array to the context as the complete payload.
      context.Complete(global::Google.Protobuf.MessageExtensions.ToByteArray(message));
    }

    /// <summary>
    /// Per-type cache: each closed generic type, such as
    /// __Helper_MessageCache&lt;StartEngineRequest&gt;, gets its own static field, so the
    /// reflection check runs once per message type instead of on every call.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static class __Helper_MessageCache<T>
    {
      /// <summary>
      /// True when T can be assigned to IBufferMessage, meaning T implements that interface; the
      /// result is fixed for the lifetime of the process.
      /// </summary>
      public static readonly bool IsBufferMessage = global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(global::Google.Protobuf.IBufferMessage)).IsAssignableFrom(typeof(T));
    }

    /// <summary>
    /// Deserializer shared by all twelve marshallers; the parser argument fixes the concrete
    /// message type, and the cached flag for T chooses between parsing the payload in place and
    /// copying it first.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static T __Helper_DeserializeMessage<T>(grpc::DeserializationContext context, global::Google.Protobuf.MessageParser<T> parser) where T : global::Google.Protobuf.IMessage<T>
    {
      // Reads the flag from the per-type cache, so no reflection happens on this hot path.
      if (__Helper_MessageCache<T>.IsBufferMessage)
      {
        // Buffer-aware messages parse directly from the ReadOnlySequence<byte>, which may span
        // several segments, without copying the payload.
        return parser.ParseFrom(context.PayloadAsReadOnlySequence());
      }
      // Other messages get the payload copied into a new byte array, costing one allocation the
      // size of the message before parsing.
      return parser.ParseFrom(context.PayloadAsNewBuffer());
    }

    /// <summary>
    /// Each marshaller pairs the shared serializer with a lambda that passes that message type's
    /// own Parser to the shared deserializer; this pair serves the StartEngine request.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.StartEngineRequest> __Marshaller_engines_StartEngineRequest = grpc::Marshallers.Create<global::GrpcProto.Protos.StartEngineRequest>(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.StartEngineRequest.Parser));
    /// <summary>
    /// Reply marshaller for StartEngine; the same pattern repeats for every request and reply type
    /// below.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.StartEngineReply> __Marshaller_engines_StartEngineReply = grpc::Marshallers.Create<global::GrpcProto.Protos.StartEngineReply>(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.StartEngineReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.StopEngineRequest> __Marshaller_engines_StopEngineRequest = grpc::Marshallers.Create<global::GrpcProto.Protos.StopEngineRequest>(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.StopEngineRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.StopEngineReply> __Marshaller_engines_StopEngineReply = grpc::Marshallers.Create<global::GrpcProto.Protos.StopEngineReply>(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.StopEngineReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RestartEngineRequest> __Marshaller_engines_RestartEngineRequest = grpc::Marshallers.Create<global::GrpcProto.Protos.RestartEngineRequest>(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.RestartEngineRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RestartEngineReply> __Marshaller_engines_RestartEngineReply = grpc::Marshallers.Create<global::GrpcProto.Protos.RestartEngineReply>(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.RestartEngineReply.Parser));
    /// <summary>
    /// StopApp marshallers follow the same shape; a new message type needs its own field here
    /// before any descriptor can refer to it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.StopAppRequest> __Marshaller_engines_StopAppRequest = grpc::Marshallers.Create<global::GrpcProto.Protos.StopAppRequest>(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.StopAppRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.StopAppReply> __Marshaller_engines_StopAppReply = grpc::Marshallers.Create<global::GrpcProto.Protos.StopAppReply>(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.StopAppReply.Parser));
    /// <summary>
    /// The PauseEngines and UnpauseEngines types carry a plural name, and the marshallers keep that
    /// spelling because they refer to those types directly.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.PauseEnginesRequest> __Marshaller_engines_PauseEnginesRequest = grpc::Marshallers.Create<global::GrpcProto.Protos.PauseEnginesRequest>(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.PauseEnginesRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.PauseEnginesReply> __Marshaller_engines_PauseEnginesReply = grpc::Marshallers.Create<global::GrpcProto.Protos.PauseEnginesReply>(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.PauseEnginesReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.UnpauseEnginesRequest> __Marshaller_engines_UnpauseEnginesRequest = grpc::Marshallers.Create<global::GrpcProto.Protos.UnpauseEnginesRequest>(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.UnpauseEnginesRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.UnpauseEnginesReply> __Marshaller_engines_UnpauseEnginesReply = grpc::Marshallers.Create<global::GrpcProto.Protos.UnpauseEnginesReply>(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.UnpauseEnginesReply.Parser));

    /// <summary>
    /// Unary descriptor for StartEngine, one request in and one reply out. Static initializers run
    /// in textual order, so __ServiceName and the marshaller fields above must stay declared before
    /// these descriptors, or the descriptors would be built from null values.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.StartEngineRequest, global::GrpcProto.Protos.StartEngineReply> __Method_StartEngine = new grpc::Method<global::GrpcProto.Protos.StartEngineRequest, global::GrpcProto.Protos.StartEngineReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "StartEngine",
        __Marshaller_engines_StartEngineRequest,
        __Marshaller_engines_StartEngineReply);

    /// <summary>
    /// The literal "StopEngine" must match the method name the server registers exactly, since
    /// routing uses the full path string and not the C# field name.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.StopEngineRequest, global::GrpcProto.Protos.StopEngineReply> __Method_StopEngine = new grpc::Method<global::GrpcProto.Protos.StopEngineRequest, global::GrpcProto.Protos.StopEngineReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "StopEngine",
        __Marshaller_engines_StopEngineRequest,
        __Marshaller_engines_StopEngineReply);

    /// <summary>
    /// RestartEngine descriptor, built like the two above from the shared service name and its own
    /// marshaller pair.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.RestartEngineRequest, global::GrpcProto.Protos.RestartEngineReply> __Method_RestartEngine = new grpc::Method<global::GrpcProto.Protos.RestartEngineRequest, global::GrpcProto.Protos.RestartEngineReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RestartEngine",
        __Marshaller_engines_RestartEngineRequest,
        __Marshaller_engines_RestartEngineReply);

    /// <summary>
    /// StopApp descriptor; its full path is /engines.Engines/StopApp.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.StopAppRequest, global::GrpcProto.Protos.StopAppReply> __Method_StopApp = new grpc::Method<global::GrpcProto.Protos.StopAppRequest, global::GrpcProto.Protos.StopAppReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "StopApp",
        __Marshaller_engines_StopAppRequest,
        __Marshaller_engines_StopAppReply);

    /// <summary>
    /// PauseEngines descriptor, likewise unary.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.PauseEnginesRequest, global::GrpcProto.Protos.PauseEnginesReply> __Method_PauseEngines = new grpc::Method<global::GrpcProto.Protos.PauseEnginesRequest, global::GrpcProto.Protos.PauseEnginesReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "PauseEngines",
        __Marshaller_engines_PauseEnginesRequest,
        __Marshaller_engines_PauseEnginesReply);

    /// <summary>
    /// UnpauseEngines descriptor, the last of the six that both the client and the binding methods
    /// refer to.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.UnpauseEnginesRequest, global::GrpcProto.Protos.UnpauseEnginesReply> __Method_UnpauseEngines = new grpc::Method<global::GrpcProto.Protos.UnpauseEnginesRequest, global::GrpcProto.Protos.UnpauseEnginesReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "UnpauseEngines",
        __Marshaller_engines_UnpauseEnginesRequest,
        __Marshaller_engines_UnpauseEnginesReply);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      // Index 0 selects the first service declared in the reflection descriptor, so this returns
      // the Engines service only while it remains first there.
      get { return global::GrpcProto.Protos.EnginesReflection.Descriptor.Services[0]; }
    }

    /// <summary>Base class for server-side implementations of Engines</summary>
    [grpc::BindServiceMethod(typeof(Engines), "BindService")]
    public abstract class EnginesBase
    {
      /// <summary>
      /// Default handler: a subclass that does not override it makes the call fail with status
      /// Unimplemented and an empty detail string, which the client receives as an RpcException
      /// carrying that status.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.StartEngineReply> StartEngine(global::GrpcProto.Protos.StartEngineRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Same default as StartEngine; override it to serve StopEngine.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.StopEngineReply> StopEngine(global::GrpcProto.Protos.StopEngineRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Same default; override it to serve RestartEngine.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.RestartEngineReply> RestartEngine(global::GrpcProto.Protos.RestartEngineRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Same default; override it to serve StopApp.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.StopAppReply> StopApp(global::GrpcProto.Protos.StopAppRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Same default; override it to serve PauseEngines.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.PauseEnginesReply> PauseEngines(global::GrpcProto.Protos.PauseEnginesRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Same default; override it to serve UnpauseEngines. A server may override any subset of the
      /// six methods.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.UnpauseEnginesReply> UnpauseEngines(global::GrpcProto.Protos.UnpauseEnginesRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for Engines</summary>
    public class EnginesClient : grpc::ClientBase<EnginesClient>
    {
      /// <summary>Creates a new client for Engines</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public EnginesClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for Engines that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public EnginesClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected EnginesClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected EnginesClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      /// <summary>
      /// Convenience overload: null headers, no deadline and a token that never cancels are the
      /// defaults; all three are folded into one CallOptions and passed to the overload below.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.StartEngineReply StartEngine(global::GrpcProto.Protos.StartEngineRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Building CallOptions here means a subclass overriding only the CallOptions overload
        // still intercepts calls made through this one.
        return StartEngine(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking StartEngine: the calling thread waits until the reply arrives or the call fails,
      /// and failures surface as RpcException.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.StartEngineReply StartEngine(global::GrpcProto.Protos.StartEngineRequest request, grpc::CallOptions options)
      {
        // Null is the host argument, leaving the target of the channel or invoker in effect.
        return CallInvoker.BlockingUnaryCall(__Method_StartEngine, null, options, request);
      }
      /// <summary>
      /// Asynchronous overload with the same defaults as the blocking one; it forwards to the
      /// CallOptions overload below.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.StartEngineReply> StartEngineAsync(global::GrpcProto.Protos.StartEngineRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return StartEngineAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Returns at once with an AsyncUnaryCall whose ResponseAsync completes with the reply or
      /// faults with RpcException; disposing the call before it finishes cancels it.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.StartEngineReply> StartEngineAsync(global::GrpcProto.Protos.StartEngineRequest request, grpc::CallOptions options)
      {
        // Uses the same descriptor as the blocking path, so both paths send identical paths and
        // bytes.
        return CallInvoker.AsyncUnaryCall(__Method_StartEngine, null, options, request);
      }
      /// <summary>
      /// StopEngine overloads repeat the StartEngine pattern: two convenience forms fold arguments
      /// into CallOptions, and two forms invoke the descriptor blocking or asynchronously.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.StopEngineReply StopEngine(global::GrpcProto.Protos.StopEngineRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return StopEngine(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.StopEngineReply StopEngine(global::GrpcProto.Protos.StopEngineRequest request, grpc::CallOptions options)
      {
        // Blocks until the StopEngine reply arrives or the call fails.
        return CallInvoker.BlockingUnaryCall(__Method_StopEngine, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.StopEngineReply> StopEngineAsync(global::GrpcProto.Protos.StopEngineRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return StopEngineAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.StopEngineReply> StopEngineAsync(global::GrpcProto.Protos.StopEngineRequest request, grpc::CallOptions options)
      {
        // Asynchronous StopEngine through the same descriptor.
        return CallInvoker.AsyncUnaryCall(__Method_StopEngine, null, options, request);
      }
      /// <summary>
      /// RestartEngine overloads, same four-method pattern.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.RestartEngineReply RestartEngine(global::GrpcProto.Protos.RestartEngineRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RestartEngine(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.RestartEngineReply RestartEngine(global::GrpcProto.Protos.RestartEngineRequest request, grpc::CallOptions options)
      {
        // Blocking RestartEngine call.
        return CallInvoker.BlockingUnaryCall(__Method_RestartEngine, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.RestartEngineReply> RestartEngineAsync(global::GrpcProto.Protos.RestartEngineRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RestartEngineAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.RestartEngineReply> RestartEngineAsync(global::GrpcProto.Protos.RestartEngineRequest request, grpc::CallOptions options)
      {
        // Asynchronous RestartEngine call.
        return CallInvoker.AsyncUnaryCall(__Method_RestartEngine, null, options, request);
      }
      /// <summary>
      /// StopApp overloads, same pattern; all of them are virtual so a test double built with the
      /// protected parameterless constructor can override them without a channel.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.StopAppReply StopApp(global::GrpcProto.Protos.StopAppRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return StopApp(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.StopAppReply StopApp(global::GrpcProto.Protos.StopAppRequest request, grpc::CallOptions options)
      {
        // Blocking StopApp call.
        return CallInvoker.BlockingUnaryCall(__Method_StopApp, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.StopAppReply> StopAppAsync(global::GrpcProto.Protos.StopAppRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return StopAppAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.StopAppReply> StopAppAsync(global::GrpcProto.Protos.StopAppRequest request, grpc::CallOptions options)
      {
        // Asynchronous StopApp call.
        return CallInvoker.AsyncUnaryCall(__Method_StopApp, null, options, request);
      }
      /// <summary>
      /// PauseEngines overloads, same pattern.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.PauseEnginesReply PauseEngines(global::GrpcProto.Protos.PauseEnginesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return PauseEngines(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.PauseEnginesReply PauseEngines(global::GrpcProto.Protos.PauseEnginesRequest request, grpc::CallOptions options)
      {
        // Blocking PauseEngines call.
        return CallInvoker.BlockingUnaryCall(__Method_PauseEngines, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.PauseEnginesReply> PauseEnginesAsync(global::GrpcProto.Protos.PauseEnginesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return PauseEnginesAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.PauseEnginesReply> PauseEnginesAsync(global::GrpcProto.Protos.PauseEnginesRequest request, grpc::CallOptions options)
      {
        // Asynchronous PauseEngines call.
        return CallInvoker.AsyncUnaryCall(__Method_PauseEngines, null, options, request);
      }
      /// <summary>
      /// UnpauseEngines overloads, same pattern.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.UnpauseEnginesReply UnpauseEngines(global::GrpcProto.Protos.UnpauseEnginesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return UnpauseEngines(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.UnpauseEnginesReply UnpauseEngines(global::GrpcProto.Protos.UnpauseEnginesRequest request, grpc::CallOptions options)
      {
        // Blocking UnpauseEngines call.
        return CallInvoker.BlockingUnaryCall(__Method_UnpauseEngines, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.UnpauseEnginesReply> UnpauseEnginesAsync(global::GrpcProto.Protos.UnpauseEnginesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return UnpauseEnginesAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.UnpauseEnginesReply> UnpauseEnginesAsync(global::GrpcProto.Protos.UnpauseEnginesRequest request, grpc::CallOptions options)
      {
        // Asynchronous UnpauseEngines call.
        return CallInvoker.AsyncUnaryCall(__Method_UnpauseEngines, null, options, request);
      }
      /// <summary>
      /// ClientBase&lt;T&gt; calls this when it creates a copy of the client with altered
      /// configuration; returning an EnginesClient keeps the copy's type, so its typed methods
      /// remain available.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected override EnginesClient NewInstance(ClientBaseConfiguration configuration)
      {
        // Uses the protected configuration constructor, which passes the configuration straight to
        // ClientBase.
        return new EnginesClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static grpc::ServerServiceDefinition BindService(EnginesBase serviceImpl)
    {
      // Registers each descriptor with the matching virtual method as a unary handler and builds
      // the definition; methods left without an override are still registered and answer
      // Unimplemented. This overload has no null check, so serviceImpl must not be null.
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_StartEngine, serviceImpl.StartEngine)
          .AddMethod(__Method_StopEngine, serviceImpl.StopEngine)
          .AddMethod(__Method_RestartEngine, serviceImpl.RestartEngine)
          .AddMethod(__Method_StopApp, serviceImpl.StopApp)
          .AddMethod(__Method_PauseEngines, serviceImpl.PauseEngines)
          .AddMethod(__Method_UnpauseEngines, serviceImpl.UnpauseEngines).Build();
    }

    /// <summary>Register service method with a service binder with or without implementation. Useful when customizing the service binding logic.
    /// Note: this method is part of an experimental API that can change or be removed without any prior notice.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static void BindService(grpc::ServiceBinderBase serviceBinder, EnginesBase serviceImpl)
    {
      // When serviceImpl is null, each descriptor is registered with a null handler, so the binder
      // learns the method names and marshallers without any implementation behind them.
      serviceBinder.AddMethod(__Method_StartEngine, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.StartEngineRequest, global::GrpcProto.Protos.StartEngineReply>(serviceImpl.StartEngine));
      // Same null-or-delegate choice for StopEngine; each delegate binds to the virtual method, so
      // an override in the subclass is what runs.
      serviceBinder.AddMethod(__Method_StopEngine, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.StopEngineRequest, global::GrpcProto.Protos.StopEngineReply>(serviceImpl.StopEngine));
      // RestartEngine binding, same rule.
      serviceBinder.AddMethod(__Method_RestartEngine, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.RestartEngineRequest, global::GrpcProto.Protos.RestartEngineReply>(serviceImpl.RestartEngine));
      // StopApp binding, same rule.
      serviceBinder.AddMethod(__Method_StopApp, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.StopAppRequest, global::GrpcProto.Protos.StopAppReply>(serviceImpl.StopApp));
      // PauseEngines binding, same rule.
      serviceBinder.AddMethod(__Method_PauseEngines, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.PauseEnginesRequest, global::GrpcProto.Protos.PauseEnginesReply>(serviceImpl.PauseEngines));
      // UnpauseEngines binding; all six descriptors are added in the same order as in the builder
      // overload above.
      serviceBinder.AddMethod(__Method_UnpauseEngines, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.UnpauseEnginesRequest, global::GrpcProto.Protos.UnpauseEnginesReply>(serviceImpl.UnpauseEngines));
    }

  }
}
#endregion
#pragma warning restore 0414, 1591
