#pragma warning disable 0414, 1591, 8981
#region Designer generated code

using grpc = global::Grpc.Core;

namespace GrpcProto.Protos {
  public static partial class Videoplayer
  {
    /// <summary>
    /// The service name is part of every call path (for example "/Videoplayer/seek"), so changing
    /// it breaks compatibility with peers built from the same proto unless both sides change
    /// together.
    /// </summary>
    static readonly string __ServiceName = "Videoplayer";

    /// <summary>
    /// Each marshaller pairs the protobuf helper serializer with the matching parser; one instance
    /// per message type is shared by every method that uses that type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.PositionRequest> __Marshaller_Videoplayer_PositionRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, __Helper_DeserializeMessage<global::GrpcProto.Protos.PositionRequest>);
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.Empty> __Marshaller_Videoplayer_Empty = grpc::Marshallers.Create(__Helper_SerializeMessage, __Helper_DeserializeMessage<global::GrpcProto.Protos.Empty>);
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.PlayerResponse> __Marshaller_Videoplayer_PlayerResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, __Helper_DeserializeMessage<global::GrpcProto.Protos.PlayerResponse>);

    /// <summary>
    /// Method names are sent on the wire as written, including their lower-case spelling; renaming
    /// one here without changing the server makes calls fail as unimplemented.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.PositionRequest, global::GrpcProto.Protos.Empty> __Method_seek = new grpc::Method<global::GrpcProto.Protos.PositionRequest, global::GrpcProto.Protos.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "seek",
        __Marshaller_Videoplayer_PositionRequest,
        __Marshaller_Videoplayer_Empty);

    /// <summary>
    /// pause takes and returns Empty, so the only result a client gets is success or an
    /// RpcException status.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.Empty, global::GrpcProto.Protos.Empty> __Method_pause = new grpc::Method<global::GrpcProto.Protos.Empty, global::GrpcProto.Protos.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "pause",
        __Marshaller_Videoplayer_Empty,
        __Marshaller_Videoplayer_Empty);

    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.Empty, global::GrpcProto.Protos.Empty> __Method_play = new grpc::Method<global::GrpcProto.Protos.Empty, global::GrpcProto.Protos.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "play",
        __Marshaller_Videoplayer_Empty,
        __Marshaller_Videoplayer_Empty);

    /// <summary>
    /// state is declared to return Empty, so a client gets no player state back in the response
    /// message, only the call status.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.Empty, global::GrpcProto.Protos.Empty> __Method_state = new grpc::Method<global::GrpcProto.Protos.Empty, global::GrpcProto.Protos.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "state",
        __Marshaller_Videoplayer_Empty,
        __Marshaller_Videoplayer_Empty);

    /// <summary>
    /// getPosition is the only method whose response carries data; it uses the PlayerResponse
    /// marshaller rather than Empty.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.Empty, global::GrpcProto.Protos.PlayerResponse> __Method_getPosition = new grpc::Method<global::GrpcProto.Protos.Empty, global::GrpcProto.Protos.PlayerResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "getPosition",
        __Marshaller_Videoplayer_Empty,
        __Marshaller_Videoplayer_PlayerResponse);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      // Index 0 assumes Videoplayer is the first service declared in the proto file; adding a
      // service ahead of it would shift this index when the code is regenerated.
      get { return global::GrpcProto.Protos.VideoplayerReflection.Descriptor.Services[0]; }
    }

    /// <summary>Base class for server-side implementations of Videoplayer</summary>
    [grpc::BindServiceMethod(typeof(Videoplayer), "BindService")]
    public abstract partial class VideoplayerBase
    {
      /// <summary>
      /// Every handler in this base class fails with Unimplemented unless it is overridden, so a
      /// partial implementation still binds all five methods but rejects the ones that are not
      /// overridden.
      /// </summary>
      [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Field name is defined by gRPC protocol.")]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.Empty> seek(global::GrpcProto.Protos.PositionRequest request, grpc::ServerCallContext context)
      {
        // The empty detail string means clients see only the Unimplemented status code, with no
        // message text.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Field name is defined by gRPC protocol.")]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.Empty> pause(global::GrpcProto.Protos.Empty request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Field name is defined by gRPC protocol.")]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.Empty> play(global::GrpcProto.Protos.Empty request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Field name is defined by gRPC protocol.")]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.Empty> state(global::GrpcProto.Protos.Empty request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Field name is defined by gRPC protocol.")]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.PlayerResponse> getPosition(global::GrpcProto.Protos.Empty request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for Videoplayer</summary>
    public partial class VideoplayerClient : grpc::ClientBase<VideoplayerClient>
    {
      /// <summary>Creates a new client for Videoplayer</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      public VideoplayerClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for Videoplayer that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      public VideoplayerClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      protected VideoplayerClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      protected VideoplayerClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Field name is defined by gRPC protocol.")]
      public virtual global::GrpcProto.Protos.Empty seek(global::GrpcProto.Protos.PositionRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // The headers, deadline and token overload only packs its arguments into CallOptions; the
        // call itself is always made by the CallOptions overload, so behaviour changes belong
        // there.
        return seek(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Field name is defined by gRPC protocol.")]
      public virtual global::GrpcProto.Protos.Empty seek(global::GrpcProto.Protos.PositionRequest request, grpc::CallOptions options)
      {
        // BlockingUnaryCall blocks the calling thread until the response or an error arrives; a
        // null host lets the channel pick the target.
        return CallInvoker.BlockingUnaryCall(__Method_seek, null, options, request);
      }
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Field name is defined by gRPC protocol.")]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.Empty> seekAsync(global::GrpcProto.Protos.PositionRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return seekAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Field name is defined by gRPC protocol.")]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.Empty> seekAsync(global::GrpcProto.Protos.PositionRequest request, grpc::CallOptions options)
      {
        // The async variant returns at once; the response, status and headers are read from the
        // returned AsyncUnaryCall, and disposing it cancels a call that is still pending.
        return CallInvoker.AsyncUnaryCall(__Method_seek, null, options, request);
      }
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Field name is defined by gRPC protocol.")]
      public virtual global::GrpcProto.Protos.Empty pause(global::GrpcProto.Protos.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return pause(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Field name is defined by gRPC protocol.")]
      public virtual global::GrpcProto.Protos.Empty pause(global::GrpcProto.Protos.Empty request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_pause, null, options, request);
      }
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Field name is defined by gRPC protocol.")]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.Empty> pauseAsync(global::GrpcProto.Protos.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return pauseAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Field name is defined by gRPC protocol.")]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.Empty> pauseAsync(global::GrpcProto.Protos.Empty request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_pause, null, options, request);
      }
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Field name is defined by gRPC protocol.")]
      public virtual global::GrpcProto.Protos.Empty play(global::GrpcProto.Protos.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return play(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Field name is defined by gRPC protocol.")]
      public virtual global::GrpcProto.Protos.Empty play(global::GrpcProto.Protos.Empty request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_play, null, options, request);
      }
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Field name is defined by gRPC protocol.")]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.Empty> playAsync(global::GrpcProto.Protos.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return playAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Field name is defined by gRPC protocol.")]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.Empty> playAsync(global::GrpcProto.Protos.Empty request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_play, null, options, request);
      }
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Field name is defined by gRPC protocol.")]
      public virtual global::GrpcProto.Protos.Empty state(global::GrpcProto.Protos.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return state(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Field name is defined by gRPC protocol.")]
      public virtual global::GrpcProto.Protos.Empty state(global::GrpcProto.Protos.Empty request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_state, null, options, request);
      }
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Field name is defined by gRPC protocol.")]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.Empty> stateAsync(global::GrpcProto.Protos.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return stateAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Field name is defined by gRPC protocol.")]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.Empty> stateAsync(global::GrpcProto.Protos.Empty request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_state, null, options, request);
      }
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Field name is defined by gRPC protocol.")]
      public virtual global::GrpcProto.Protos.PlayerResponse getPosition(global::GrpcProto.Protos.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return getPosition(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Field name is defined by gRPC protocol.")]
      public virtual global::GrpcProto.Protos.PlayerResponse getPosition(global::GrpcProto.Protos.Empty request, grpc::CallOptions options)
      {
        // A failed call throws RpcException here instead of returning a null PlayerResponse.
        return CallInvoker.BlockingUnaryCall(__Method_getPosition, null, options, request);
      }
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Field name is defined by gRPC protocol.")]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.PlayerResponse> getPositionAsync(global::GrpcProto.Protos.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return getPositionAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Field name is defined by gRPC protocol.")]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.PlayerResponse> getPositionAsync(global::GrpcProto.Protos.Empty request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_getPosition, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      protected override VideoplayerClient NewInstance(ClientBaseConfiguration configuration)
      {
        // ClientBase uses NewInstance to build configured copies, for example from WithHost, so
        // the returned type must stay VideoplayerClient.
        return new VideoplayerClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    public static grpc::ServerServiceDefinition BindService(VideoplayerBase serviceImpl)
    {
      // Binding uses the handler delegates directly; a method not overridden in serviceImpl still
      // registers and responds with Unimplemented.
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_seek, serviceImpl.seek)
          .AddMethod(__Method_pause, serviceImpl.pause)
          .AddMethod(__Method_play, serviceImpl.play)
          .AddMethod(__Method_state, serviceImpl.state)
          .AddMethod(__Method_getPosition, serviceImpl.getPosition).Build();
    }

    /// <summary>Register service method with a service binder with or without implementation. Useful when customizing the service binding logic.
    /// Note: this method is part of an experimental API that can change or be removed without any prior notice.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Method name must match name declared in proto file.")]
    public static void BindService(grpc::ServiceBinderBase serviceBinder, VideoplayerBase serviceImpl)
    {
      // A null serviceImpl registers each method with a null handler, so a binder can list the
      // methods, for example for reflection, without an implementation.
      serviceBinder.AddMethod(__Method_seek, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.PositionRequest, global::GrpcProto.Protos.Empty>(serviceImpl.seek));
      serviceBinder.AddMethod(__Method_pause, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.Empty, global::GrpcProto.Protos.Empty>(serviceImpl.pause));
      serviceBinder.AddMethod(__Method_play, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.Empty, global::GrpcProto.Protos.Empty>(serviceImpl.play));
      serviceBinder.AddMethod(__Method_state, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.Empty, global::GrpcProto.Protos.Empty>(serviceImpl.state));
      serviceBinder.AddMethod(__Method_getPosition, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.Empty, global::GrpcProto.Protos.PlayerResponse>(serviceImpl.getPosition));
    }

  }
}
#endregion
