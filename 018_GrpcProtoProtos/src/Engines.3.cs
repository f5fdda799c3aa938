#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace GrpcProto.Protos {
  /// <summary>
  /// Engines defines all the gRPC calls to manage the Starview engines and apps
  /// </summary>
  public static class Engines
  {
    /// <summary>
    /// The full method path is "/" + this name + "/" + the method name, e.g.
    /// "/engines.Engines/StartEngine". Client and server match calls on that exact string, so
    /// changing it on one side only makes every call fail as unimplemented.
    /// </summary>
    static readonly string __ServiceName = "engines.Engines";

    /// <summary>
    /// Writes one message into the outgoing frame. Each path ends with exactly one Complete call
    /// and returns right after it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static void __Helper_SerializeMessage(global::Google.Protobuf.IMessage message, grpc::SerializationContext context)
    {
      // Messages that implement IBufferMessage are written straight into the transport's buffer,
      // with no array in between. The payload length must be set before the buffer writer is
      // fetched and filled.
      if (message is global::Google.Protobuf.IBufferMessage)
      {
        context.SetPayloadLength(message.CalculateSize());
        global::Google.Protobuf.MessageExtensions.WriteTo(message, context.GetBufferWriter());
        // Complete with no argument signals that the payload was already written through the
        // buffer writer.
        context.Complete();
        return;
      }
      // This is the fallback for messages without buffer support. The whole message is copied into
      // a new byte array and handed over in one piece, which costs one allocation per message.
      context.Complete(global::Google.Protobuf.MessageExtensions.ToByteArray(message));
    }

    /// <summary>
    /// Holds one flag per closed generic type. The static initializer computes it once, so the
    /// reflection check does not run on every deserialization.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static class __Helper_MessageCache<T>
    {
      /// <summary>
      /// True when T implements IBufferMessage. It is evaluated once per T, when the nested class
      /// is first used.
      /// </summary>
      public static readonly bool IsBufferMessage = global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(global::Google.Protobuf.IBufferMessage)).IsAssignableFrom(typeof(T));
    }

    /// <summary>
    /// Parses one received payload with the given parser. T must be the type that parser produces;
    /// each marshaller below pairs them by construction.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static T __Helper_DeserializeMessage<T>(grpc::DeserializationContext context, global::Google.Protobuf.MessageParser<T> parser) where T : global::Google.Protobuf.IMessage<T>
    {
      // Buffer-capable messages parse directly from the received sequence without copying it.
      // Other messages need a contiguous array, so PayloadAsNewBuffer copies the payload into a
      // new one. Malformed bytes make ParseFrom throw, and the call fails.
      if (__Helper_MessageCache<T>.IsBufferMessage)
      {
        return parser.ParseFrom(context.PayloadAsReadOnlySequence());
      }
      return parser.ParseFrom(context.PayloadAsNewBuffer());
    }

    /// <summary>
    /// Each marshaller pairs the shared serializer with the parser of one message type. A request
    /// or reply marshaller built from the wrong Parser would read the payload as a different
    /// message.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.StartEngineRequest> __Marshaller_engines_StartEngineRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.StartEngineRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.StartEngineReply> __Marshaller_engines_StartEngineReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.StartEngineReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.StopEngineRequest> __Marshaller_engines_StopEngineRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.StopEngineRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.StopEngineReply> __Marshaller_engines_StopEngineReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.StopEngineReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RestartEngineRequest> __Marshaller_engines_RestartEngineRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.RestartEngineRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RestartEngineReply> __Marshaller_engines_RestartEngineReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.RestartEngineReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.StopAppRequest> __Marshaller_engines_StopAppRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.StopAppRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.StopAppReply> __Marshaller_engines_StopAppReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.StopAppReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.PauseEnginesRequest> __Marshaller_engines_PauseEnginesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.PauseEnginesRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.PauseEnginesReply> __Marshaller_engines_PauseEnginesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.PauseEnginesReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.UnpauseEnginesRequest> __Marshaller_engines_UnpauseEnginesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.UnpauseEnginesRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.UnpauseEnginesReply> __Marshaller_engines_UnpauseEnginesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.UnpauseEnginesReply.Parser));

    /// <summary>
    /// A unary call sends one request and gets one reply. The method name joins __ServiceName to
    /// form the path the server routes on. The request marshaller comes before the reply
    /// marshaller, matching the order of the generic arguments.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.StartEngineRequest, global::GrpcProto.Protos.StartEngineReply> __Method_StartEngine = new grpc::Method<global::GrpcProto.Protos.StartEngineRequest, global::GrpcProto.Protos.StartEngineReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "StartEngine",
        __Marshaller_engines_StartEngineRequest,
        __Marshaller_engines_StartEngineReply);

    /// <summary>
    /// This has the same shape as StartEngine; only the name and message types differ. All three
    /// must match what the server registers for StopEngine.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.StopEngineRequest, global::GrpcProto.Protos.StopEngineReply> __Method_StopEngine = new grpc::Method<global::GrpcProto.Protos.StopEngineRequest, global::GrpcProto.Protos.StopEngineReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "StopEngine",
        __Marshaller_engines_StopEngineRequest,
        __Marshaller_engines_StopEngineReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.RestartEngineRequest, global::GrpcProto.Protos.RestartEngineReply> __Method_RestartEngine = new grpc::Method<global::GrpcProto.Protos.RestartEngineRequest, global::GrpcProto.Protos.RestartEngineReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RestartEngine",
        __Marshaller_engines_RestartEngineRequest,
        __Marshaller_engines_RestartEngineReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.StopAppRequest, global::GrpcProto.Protos.StopAppReply> __Method_StopApp = new grpc::Method<global::GrpcProto.Protos.StopAppRequest, global::GrpcProto.Protos.StopAppReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "StopApp",
        __Marshaller_engines_StopAppRequest,
        __Marshaller_engines_StopAppReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.PauseEnginesRequest, global::GrpcProto.Protos.PauseEnginesReply> __Method_PauseEngines = new grpc::Method<global::GrpcProto.Protos.PauseEnginesRequest, global::GrpcProto.Protos.PauseEnginesReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "PauseEngines",
        __Marshaller_engines_PauseEnginesRequest,
        __Marshaller_engines_PauseEnginesReply);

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
      // Index 0 is the first service declared in the file descriptor exposed by EnginesReflection.
      // If another service were declared ahead of Engines there, this would return that service
      // instead.
      get { return global::GrpcProto.Protos.EnginesReflection.Descriptor.Services[0]; }
    }

    /// <summary>Base class for server-side implementations of Engines</summary>
    [grpc::BindServiceMethod(typeof(Engines), "BindService")]
    public abstract class EnginesBase
    {
      /// <summary>
      /// This call starts a star engine with the schedule ID or the user provided engine file SEP option
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.StartEngineReply> StartEngine(global::GrpcProto.Protos.StartEngineRequest request, grpc::ServerCallContext context)
      {
        // A handler left without an override answers every call with status Unimplemented and
        // empty detail text. The client receives that as an RpcException, so override each call
        // the server supports.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// This calls stops a star engine with the schedule ID or the user provided engine file SEP option
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.StopEngineReply> StopEngine(global::GrpcProto.Protos.StopEngineRequest request, grpc::ServerCallContext context)
      {
        // This has the same default as StartEngine: unless StopEngine is overridden, remote stop
        // requests always fail with Unimplemented.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// This call restarts a star engine
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.RestartEngineReply> RestartEngine(global::GrpcProto.Protos.RestartEngineRequest request, grpc::ServerCallContext context)
      {
        // Restart has its own default. A server that overrides StartEngine and StopEngine still
        // rejects RestartEngine until that is overridden too.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// This call stops a star engine app
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.StopAppReply> StopApp(global::GrpcProto.Protos.StopAppRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// This call stops Team Starview engine ACS and AP
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.PauseEnginesReply> PauseEngines(global::GrpcProto.Protos.PauseEnginesRequest request, grpc::ServerCallContext context)
      {
        // Without an override, pause requests are rejected with Unimplemented. UnpauseEngines has
        // a separate handler, so overriding only one of the pair leaves the other one failing.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// This call starts Team Starview engines ACS and AP
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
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
      /// This call starts a star engine with the schedule ID or the user provided engine file SEP option
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.StartEngineReply StartEngine(global::GrpcProto.Protos.StartEngineRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Packs the optional arguments into CallOptions. A null headers sends no extra metadata, a
        // null deadline sets no time limit, and the default token never cancels.
        return StartEngine(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// This call starts a star engine with the schedule ID or the user provided engine file SEP option
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.StartEngineReply StartEngine(global::GrpcProto.Protos.StartEngineRequest request, grpc::CallOptions options)
      {
        // Blocks the calling thread until the reply arrives or the call fails. A non-OK status,
        // including an expired deadline or a cancellation, is thrown as RpcException. The null
        // host lets the channel use its default.
        return CallInvoker.BlockingUnaryCall(__Method_StartEngine, null, options, request);
      }
      /// <summary>
      /// This call starts a star engine with the schedule ID or the user provided engine file SEP option
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.StartEngineReply> StartEngineAsync(global::GrpcProto.Protos.StartEngineRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Returns at once without blocking. Failures do not throw here; they surface when the
        // call's response task is awaited.
        return StartEngineAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// This call starts a star engine with the schedule ID or the user provided engine file SEP option
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.StartEngineReply> StartEngineAsync(global::GrpcProto.Protos.StartEngineRequest request, grpc::CallOptions options)
      {
        // The returned call should be awaited through ResponseAsync or disposed. Disposing it
        // before it completes cancels the call.
        return CallInvoker.AsyncUnaryCall(__Method_StartEngine, null, options, request);
      }
      /// <summary>
      /// This calls stops a star engine with the schedule ID or the user provided engine file SEP option
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.StopEngineReply StopEngine(global::GrpcProto.Protos.StopEngineRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return StopEngine(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// This calls stops a star engine with the schedule ID or the user provided engine file SEP option
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.StopEngineReply StopEngine(global::GrpcProto.Protos.StopEngineRequest request, grpc::CallOptions options)
      {
        // Routes through __Method_StopEngine. Pointing this overload at another descriptor would
        // send the request to a different server handler, and the reply would be parsed as the
        // wrong type.
        return CallInvoker.BlockingUnaryCall(__Method_StopEngine, null, options, request);
      }
      /// <summary>
      /// This calls stops a star engine with the schedule ID or the user provided engine file SEP option
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.StopEngineReply> StopEngineAsync(global::GrpcProto.Protos.StopEngineRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return StopEngineAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// This calls stops a star engine with the schedule ID or the user provided engine file SEP option
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.StopEngineReply> StopEngineAsync(global::GrpcProto.Protos.StopEngineRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_StopEngine, null, options, request);
      }
      /// <summary>
      /// This call restarts a star engine
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.RestartEngineReply RestartEngine(global::GrpcProto.Protos.RestartEngineRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RestartEngine(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// This call restarts a star engine
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.RestartEngineReply RestartEngine(global::GrpcProto.Protos.RestartEngineRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_RestartEngine, null, options, request);
      }
      /// <summary>
      /// This call restarts a star engine
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.RestartEngineReply> RestartEngineAsync(global::GrpcProto.Protos.RestartEngineRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RestartEngineAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// This call restarts a star engine
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.RestartEngineReply> RestartEngineAsync(global::GrpcProto.Protos.RestartEngineRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_RestartEngine, null, options, request);
      }
      /// <summary>
      /// This call stops a star engine app
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.StopAppReply StopApp(global::GrpcProto.Protos.StopAppRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return StopApp(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// This call stops a star engine app
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.StopAppReply StopApp(global::GrpcProto.Protos.StopAppRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_StopApp, null, options, request);
      }
      /// <summary>
      /// This call stops a star engine app
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.StopAppReply> StopAppAsync(global::GrpcProto.Protos.StopAppRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return StopAppAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// This call stops a star engine app
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.StopAppReply> StopAppAsync(global::GrpcProto.Protos.StopAppRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_StopApp, null, options, request);
      }
      /// <summary>
      /// This call stops Team Starview engine ACS and AP
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.PauseEnginesReply PauseEngines(global::GrpcProto.Protos.PauseEnginesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return PauseEngines(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// This call stops Team Starview engine ACS and AP
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.PauseEnginesReply PauseEngines(global::GrpcProto.Protos.PauseEnginesRequest request, grpc::CallOptions options)
      {
        // A blocking pause waits for the server's reply. A deadline in options bounds how long
        // this thread can be held.
        return CallInvoker.BlockingUnaryCall(__Method_PauseEngines, null, options, request);
      }
      /// <summary>
      /// This call stops Team Starview engine ACS and AP
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.PauseEnginesReply> PauseEnginesAsync(global::GrpcProto.Protos.PauseEnginesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return PauseEnginesAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// This call stops Team Starview engine ACS and AP
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.PauseEnginesReply> PauseEnginesAsync(global::GrpcProto.Protos.PauseEnginesRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_PauseEngines, null, options, request);
      }
      /// <summary>
      /// This call starts Team Starview engines ACS and AP
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.UnpauseEnginesReply UnpauseEngines(global::GrpcProto.Protos.UnpauseEnginesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return UnpauseEngines(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// This call starts Team Starview engines ACS and AP
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.UnpauseEnginesReply UnpauseEngines(global::GrpcProto.Protos.UnpauseEnginesRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_UnpauseEngines, null, options, request);
      }
      /// <summary>
      /// This call starts Team Starview engines ACS and AP
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.UnpauseEnginesReply> UnpauseEnginesAsync(global::GrpcProto.Protos.UnpauseEnginesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return UnpauseEnginesAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// This call starts Team Starview engines ACS and AP
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.UnpauseEnginesReply> UnpauseEnginesAsync(global::GrpcProto.Protos.UnpauseEnginesRequest request, grpc::CallOptions options)
      {
        // Uses the UnpauseEngines descriptor, not PauseEngines. The two calls have similar names,
        // but each needs its own descriptor.
        return CallInvoker.AsyncUnaryCall(__Method_UnpauseEngines, null, options, request);
      }
      /// <summary>
      /// ClientBase calls this when it derives a configured copy, for example one for a different
      /// host. A subclass should override it so the copy keeps the subclass type.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected override EnginesClient NewInstance(ClientBaseConfiguration configuration)
      {
        // The configuration carries the settings of the client being copied into the new instance.
        return new EnginesClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static grpc::ServerServiceDefinition BindService(EnginesBase serviceImpl)
    {
      // Registers all six calls with the server. A call missing from this chain is unknown to the
      // server and fails with Unimplemented even if EnginesBase overrides it. serviceImpl must not
      // be null here, since each handler is taken from it directly.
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
      // Unlike the overload above, this accepts a null serviceImpl. Each method is then added with
      // a null handler, which lets a binder list the methods without an implementation. Every call
      // must appear here as well as in the builder chain, or the two binding paths register
      // different sets of methods.
      serviceBinder.AddMethod(__Method_StartEngine, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.StartEngineRequest, global::GrpcProto.Protos.StartEngineReply>(serviceImpl.StartEngine));
      serviceBinder.AddMethod(__Method_StopEngine, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.StopEngineRequest, global::GrpcProto.Protos.StopEngineReply>(serviceImpl.StopEngine));
      serviceBinder.AddMethod(__Method_RestartEngine, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.RestartEngineRequest, global::GrpcProto.Protos.RestartEngineReply>(serviceImpl.RestartEngine));
      serviceBinder.AddMethod(__Method_StopApp, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.StopAppRequest, global::GrpcProto.Protos.StopAppReply>(serviceImpl.StopApp));
      serviceBinder.AddMethod(__Method_PauseEngines, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.PauseEnginesRequest, global::GrpcProto.Protos.PauseEnginesReply>(serviceImpl.PauseEngines));
      serviceBinder.AddMethod(__Method_UnpauseEngines, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.UnpauseEnginesRequest, global::GrpcProto.Protos.UnpauseEnginesReply>(serviceImpl.UnpauseEngines));
    }

  }
}
#endregion
