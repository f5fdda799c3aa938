/*
 * Holds the client and server plumbing for the gRPC service "videoplayer.VideoPlayer", which has
 * four unary calls: Start, Stop, Pause and Position. Each request and reply type gets a marshaller
 * built from one shared serializer and one generic deserializer. Each pair of marshallers goes
 * into a Method descriptor that the client and the server both use. A server derives from
 * VideoPlayerBase, and BindService maps each descriptor to the matching override.
 * VideoPlayerClient turns each call into a blocking or async unary invocation on its CallInvoker.
 * Static fields initialize in the order they appear, so the name and marshallers must stay above
 * the Method fields that read them.
 */
#pragma warning disable 0414, 1591, 8981
#region Designer generated code

using grpc = global::Grpc.Core;

namespace GrpcProto.Protos {
  public static partial class VideoPlayer
  {
    /// <summary>
    /// The service name and a method name together form the call path, for example
    /// "/videoplayer.VideoPlayer/Start", so client and server must agree on this string exactly. It
    /// is declared first because the Method fields below read it during static initialization.
    /// </summary>
    static readonly string __ServiceName = "videoplayer.VideoPlayer";

    /// <summary>
    /// Every marshaller below uses this serializer. Messages that can write into a buffer take a
    /// direct path; all others are first turned into a byte array.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static void __Helper_SerializeMessage(global::Google.Protobuf.IMessage message, grpc::SerializationContext context)
    {
      // Messages that implement IBufferMessage can be written straight into the transport's buffer
      // writer instead of going through an intermediate array.
      if (message is global::Google.Protobuf.IBufferMessage)
      {
        // The length is set before any bytes are written, because the buffer writer is sized from
        // it. CalculateSize must therefore match what WriteTo then emits.
        context.SetPayloadLength(message.CalculateSize());
        global::Google.Protobuf.MessageExtensions.WriteTo(message, context.GetBufferWriter());
        // Complete with no argument tells the context that the payload already written to its
        // buffer writer is finished. It must come after WriteTo.
        context.Complete();
        return;
      }
      // On this fallback path the whole message is serialized to a new byte array, and
      // Complete(byte[]) hands that array over as the payload in one step.
      context.Complete(global::Google.Protobuf.MessageExtensions.ToByteArray(message));
    }

    /// <summary>
    /// A static readonly field in a generic class is computed once for each closed type, so the
    /// reflection check runs once per message type, not once per call.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static class __Helper_MessageCache<T>
    {
      /// <summary>
      /// For T = StartRequest this is true only if StartRequest implements IBufferMessage. The
      /// answer decides which parse path __Helper_DeserializeMessage takes.
      /// </summary>
      public static readonly bool IsBufferMessage = global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(global::Google.Protobuf.IBufferMessage)).IsAssignableFrom(typeof(T));
    }

    /// <summary>
    /// Each marshaller supplies the Parser of its own message type, and the cached flag picks the
    /// payload form handed to that parser.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static T __Helper_DeserializeMessage<T>(grpc::DeserializationContext context, global::Google.Protobuf.MessageParser<T> parser) where T : global::Google.Protobuf.IMessage<T>
    {
      if (__Helper_MessageCache<T>.IsBufferMessage)
      {
        // Buffer-capable messages parse directly from the payload exposed as a ReadOnlySequence of
        // bytes.
        return parser.ParseFrom(context.PayloadAsReadOnlySequence());
      }
      // Other messages parse from the byte array that PayloadAsNewBuffer returns.
      return parser.ParseFrom(context.PayloadAsNewBuffer());
    }

    /// <summary>
    /// There is one marshaller per message type. All share __Helper_SerializeMessage, and each
    /// lambda closes over its type's Parser, so StartRequest bytes are always parsed with
    /// StartRequest.Parser.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.StartRequest> __Marshaller_videoplayer_StartRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.StartRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.StartReply> __Marshaller_videoplayer_StartReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.StartReply.Parser));
    /// <summary>
    /// The Stop pair follows the same pattern. Pairing the wrong Parser with a Marshaller of
    /// another type would not compile, because Marshallers.Create is typed by the parser's message.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.StopRequest> __Marshaller_videoplayer_StopRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.StopRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.StopReply> __Marshaller_videoplayer_StopReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.StopReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.PauseRequest> __Marshaller_videoplayer_PauseRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.PauseRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.PauseReply> __Marshaller_videoplayer_PauseReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.PauseReply.Parser));
    /// <summary>
    /// This is the last marshaller pair. Each one must be declared above the Method field that uses
    /// it, or that field would capture null during static initialization.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.PositionRequest> __Marshaller_videoplayer_PositionRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.PositionRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.PositionReply> __Marshaller_videoplayer_PositionReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.PositionReply.Parser));

    /// <summary>
    /// MethodType.Unary means one request message and one reply message per call. The same
    /// descriptor object is used by the client calls and by both BindService overloads, so the name
    /// and marshallers cannot differ between sides.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.StartRequest, global::GrpcProto.Protos.StartReply> __Method_Start = new grpc::Method<global::GrpcProto.Protos.StartRequest, global::GrpcProto.Protos.StartReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "Start",
        __Marshaller_videoplayer_StartRequest,
        __Marshaller_videoplayer_StartReply);

    /// <summary>
    /// This descriptor is built like __Method_Start but for the Stop message types. Renaming "Stop"
    /// here changes the path that clients call.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.StopRequest, global::GrpcProto.Protos.StopReply> __Method_Stop = new grpc::Method<global::GrpcProto.Protos.StopRequest, global::GrpcProto.Protos.StopReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "Stop",
        __Marshaller_videoplayer_StopRequest,
        __Marshaller_videoplayer_StopReply);

    /// <summary>
    /// This is the Pause descriptor. It joins __ServiceName with "Pause" and pairs the Pause
    /// marshallers.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.PauseRequest, global::GrpcProto.Protos.PauseReply> __Method_Pause = new grpc::Method<global::GrpcProto.Protos.PauseRequest, global::GrpcProto.Protos.PauseReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "Pause",
        __Marshaller_videoplayer_PauseRequest,
        __Marshaller_videoplayer_PauseReply);

    /// <summary>
    /// This is the Position descriptor, the last of the four. It is registered by BindService and
    /// used by PositionAsync and Position.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.PositionRequest, global::GrpcProto.Protos.PositionReply> __Method_Position = new grpc::Method<global::GrpcProto.Protos.PositionRequest, global::GrpcProto.Protos.PositionReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "Position",
        __Marshaller_videoplayer_PositionRequest,
        __Marshaller_videoplayer_PositionReply);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      // Takes entry 0 of the Services list in VideoplayerReflection.Descriptor, so it depends on
      // the order of services in that descriptor.
      get { return global::GrpcProto.Protos.VideoplayerReflection.Descriptor.Services[0]; }
    }

    /// <summary>Base class for server-side implementations of VideoPlayer</summary>
    [grpc::BindServiceMethod(typeof(VideoPlayer), "BindService")]
    public abstract partial class VideoPlayerBase
    {
      /// <summary>
      /// By default Start throws an RpcException with StatusCode.Unimplemented and an empty detail,
      /// and gRPC reports that status to the caller. A server overrides only the calls it supports;
      /// calls it leaves alone answer Unimplemented.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.StartReply> Start(global::GrpcProto.Protos.StartRequest request, grpc::ServerCallContext context)
      {
        // The exception is thrown synchronously, before any Task exists, instead of being returned
        // as a faulted task.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// As with Start, the caller gets Unimplemented unless a subclass overrides this method.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.StopReply> Stop(global::GrpcProto.Protos.StopRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Pause follows the same rule: it answers Unimplemented unless a subclass overrides it.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.PauseReply> Pause(global::GrpcProto.Protos.PauseRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Position also answers Unimplemented unless a subclass overrides it.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.PositionReply> Position(global::GrpcProto.Protos.PositionRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for VideoPlayer</summary>
    public partial class VideoPlayerClient : grpc::ClientBase<VideoPlayerClient>
    {
      /// <summary>Creates a new client for VideoPlayer</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public VideoPlayerClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for VideoPlayer that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public VideoPlayerClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected VideoPlayerClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected VideoPlayerClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      /// <summary>
      /// This convenience overload packs the optional headers, deadline and token into a
      /// CallOptions and delegates to the overload below. A null deadline means the call has no
      /// deadline, and the default token is never cancelled.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.StartReply Start(global::GrpcProto.Protos.StartRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return Start(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.StartReply Start(global::GrpcProto.Protos.StartRequest request, grpc::CallOptions options)
      {
        // BlockingUnaryCall blocks the calling thread until the reply arrives or the call fails; a
        // failure surfaces as an RpcException. The null host argument leaves the target host to
        // the channel.
        return CallInvoker.BlockingUnaryCall(__Method_Start, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.StartReply> StartAsync(global::GrpcProto.Protos.StartRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Builds CallOptions the same way as the blocking overload and delegates to the async form
        // below.
        return StartAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.StartReply> StartAsync(global::GrpcProto.Protos.StartRequest request, grpc::CallOptions options)
      {
        // AsyncUnaryCall returns immediately. The reply is awaited through the returned object,
        // which also exposes response headers and status and should be disposed when done.
        return CallInvoker.AsyncUnaryCall(__Method_Start, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.StopReply Stop(global::GrpcProto.Protos.StopRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Delegates to the CallOptions overload of Stop.
        return Stop(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.StopReply Stop(global::GrpcProto.Protos.StopRequest request, grpc::CallOptions options)
      {
        // This is the blocking Stop call on __Method_Stop. It behaves like Start apart from the
        // message types.
        return CallInvoker.BlockingUnaryCall(__Method_Stop, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.StopReply> StopAsync(global::GrpcProto.Protos.StopRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Delegates to the CallOptions overload of StopAsync.
        return StopAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.StopReply> StopAsync(global::GrpcProto.Protos.StopRequest request, grpc::CallOptions options)
      {
        // This is the non-blocking Stop call. The AsyncUnaryCall carries the pending StopReply.
        return CallInvoker.AsyncUnaryCall(__Method_Stop, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.PauseReply Pause(global::GrpcProto.Protos.PauseRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Delegates to the CallOptions overload of Pause.
        return Pause(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.PauseReply Pause(global::GrpcProto.Protos.PauseRequest request, grpc::CallOptions options)
      {
        // This is the blocking Pause call on __Method_Pause.
        return CallInvoker.BlockingUnaryCall(__Method_Pause, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.PauseReply> PauseAsync(global::GrpcProto.Protos.PauseRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Delegates to the CallOptions overload of PauseAsync.
        return PauseAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.PauseReply> PauseAsync(global::GrpcProto.Protos.PauseRequest request, grpc::CallOptions options)
      {
        // This is the non-blocking Pause call.
        return CallInvoker.AsyncUnaryCall(__Method_Pause, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.PositionReply Position(global::GrpcProto.Protos.PositionRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Delegates to the CallOptions overload of Position.
        return Position(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.PositionReply Position(global::GrpcProto.Protos.PositionRequest request, grpc::CallOptions options)
      {
        // This is the blocking Position call on __Method_Position.
        return CallInvoker.BlockingUnaryCall(__Method_Position, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.PositionReply> PositionAsync(global::GrpcProto.Protos.PositionRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Delegates to the CallOptions overload of PositionAsync.
        return PositionAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.PositionReply> PositionAsync(global::GrpcProto.Protos.PositionRequest request, grpc::CallOptions options)
      {
        // This is the non-blocking Position call and the last client method, using the descriptor
        // shared with the server binding.
        return CallInvoker.AsyncUnaryCall(__Method_Position, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected override VideoPlayerClient NewInstance(ClientBaseConfiguration configuration)
      {
        // ClientBase calls this to build a copy of the client with a changed configuration, for
        // example from WithHost. The protected configuration constructor above exists for this.
        return new VideoPlayerClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static grpc::ServerServiceDefinition BindService(VideoPlayerBase serviceImpl)
    {
      // Builds a fixed ServerServiceDefinition that maps all four descriptors to the
      // implementation. The method groups bind to virtual methods, so a subclass's overrides run
      // and the rest still answer Unimplemented. serviceImpl must not be null here, because each
      // member access dereferences it.
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_Start, serviceImpl.Start)
          .AddMethod(__Method_Stop, serviceImpl.Stop)
          .AddMethod(__Method_Pause, serviceImpl.Pause)
          .AddMethod(__Method_Position, serviceImpl.Position).Build();
    }

    /// <summary>Register service method with a service binder with or without implementation. Useful when customizing the service binding logic.
    /// Note: this method is part of an experimental API that can change or be removed without any prior notice.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static void BindService(grpc::ServiceBinderBase serviceBinder, VideoPlayerBase serviceImpl)
    {
      // When serviceImpl is null, every descriptor is registered with a null handler, so the
      // binder learns the method names and marshallers without any implementation. Otherwise each
      // handler wraps the matching override.
      serviceBinder.AddMethod(__Method_Start, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.StartRequest, global::GrpcProto.Protos.StartReply>(serviceImpl.Start));
      serviceBinder.AddMethod(__Method_Stop, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.StopRequest, global::GrpcProto.Protos.StopReply>(serviceImpl.Stop));
      serviceBinder.AddMethod(__Method_Pause, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.PauseRequest, global::GrpcProto.Protos.PauseReply>(serviceImpl.Pause));
      serviceBinder.AddMethod(__Method_Position, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.PositionRequest, global::GrpcProto.Protos.PositionReply>(serviceImpl.Position));
    }

  }
}
#endregion
