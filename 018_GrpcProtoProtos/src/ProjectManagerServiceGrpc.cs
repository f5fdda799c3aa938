#pragma warning disable 0414, 1591, 8981
#region Designer generated code

using grpc = global::Grpc.Core;

namespace GrpcProto.Protos {
  /// <summary>
  /// 添加或删除项目后，需要更新项目路径
  /// </summary>
  public static partial class ProjectManager
  {
    /// <summary>
    /// The full method path is built from this name plus the method name, for example
    /// "/ProjectManagerService.ProjectManager/GetProjectPath". Client and server must use the same
    /// name, or calls fail with Unimplemented.
    /// </summary>
    static readonly string __ServiceName = "ProjectManagerService.ProjectManager";

    /// <summary>
    /// The marshaller pairs protobuf serialization with the message's parser. The same pairing must
    /// be used on both ends for the bytes to round-trip.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetProjectPathReply> __Marshaller_GetProjectPathReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetProjectPathReply.Parser.ParseFrom);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    static readonly grpc::Marshaller<global::Google.Protobuf.WellKnownTypes.Timestamp> __Marshaller_google_protobuf_Timestamp = grpc::Marshallers.Create(__Helper_SerializeMessage, global::Google.Protobuf.WellKnownTypes.Timestamp.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    static readonly grpc::Marshaller<global::Google.Protobuf.WellKnownTypes.Empty> __Marshaller_google_protobuf_Empty = grpc::Marshallers.Create(__Helper_SerializeMessage, global::Google.Protobuf.WellKnownTypes.Empty.Parser.ParseFrom);

    /// <summary>
    /// GetProjectPath takes no input. The path may differ between calls as projects are added or
    /// removed, so callers should ask again rather than keep an old reply.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    static readonly grpc::Method<global::Google.Protobuf.WellKnownTypes.Empty, global::GrpcProto.Protos.GetProjectPathReply> __Method_GetProjectPath = new grpc::Method<global::Google.Protobuf.WellKnownTypes.Empty, global::GrpcProto.Protos.GetProjectPathReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetProjectPath",
        __Marshaller_google_protobuf_Empty,
        __Marshaller_GetProjectPathReply);

    /// <summary>
    /// The heartbeat request is a Timestamp holding the expiry the caller sets, and the reply
    /// carries no data. A call that completes without error is the only signal that the host
    /// accepted it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    static readonly grpc::Method<global::Google.Protobuf.WellKnownTypes.Timestamp, global::Google.Protobuf.WellKnownTypes.Empty> __Method_IsServiceRunning = new grpc::Method<global::Google.Protobuf.WellKnownTypes.Timestamp, global::Google.Protobuf.WellKnownTypes.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "IsServiceRunning",
        __Marshaller_google_protobuf_Timestamp,
        __Marshaller_google_protobuf_Empty);

    /// <summary>Service descriptor</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      // This is a positional index into the services declared in the shared descriptor, and this
      // service must be the second one. Reordering the services in the schema silently binds this
      // to a different service.
      get { return global::GrpcProto.Protos.HelpersReflection.Descriptor.Services[1]; }
    }

    /// <summary>Base class for server-side implementations of ProjectManager</summary>
    [grpc::BindServiceMethod(typeof(ProjectManager), "BindService")]
    public abstract partial class ProjectManagerBase
    {
      /// <summary>
      /// 获取项目路径
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetProjectPathReply> GetProjectPath(global::Google.Protobuf.WellKnownTypes.Empty request, grpc::ServerCallContext context)
      {
        // Any handler that is not overridden answers the client with StatusCode.Unimplemented. A
        // host must override both methods for the client to see success.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// 由语言服务器发起（5s)设定一次过期时间，超时后服务器将服务状态置false
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public virtual global::System.Threading.Tasks.Task<global::Google.Protobuf.WellKnownTypes.Empty> IsServiceRunning(global::Google.Protobuf.WellKnownTypes.Timestamp request, grpc::ServerCallContext context)
      {
        // If this default stays in place, every heartbeat fails with Unimplemented. The caller
        // then cannot tell a running host from one that never implemented the check.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for ProjectManager</summary>
    public partial class ProjectManagerClient : grpc::ClientBase<ProjectManagerClient>
    {
      /// <summary>Creates a new client for ProjectManager</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public ProjectManagerClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for ProjectManager that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public ProjectManagerClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      protected ProjectManagerClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      protected ProjectManagerClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      /// <summary>
      /// 获取项目路径
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public virtual global::GrpcProto.Protos.GetProjectPathReply GetProjectPath(global::Google.Protobuf.WellKnownTypes.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Headers, deadline and token are folded into one CallOptions. A null deadline means the
        // call can wait indefinitely.
        return GetProjectPath(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// 获取项目路径
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public virtual global::GrpcProto.Protos.GetProjectPathReply GetProjectPath(global::Google.Protobuf.WellKnownTypes.Empty request, grpc::CallOptions options)
      {
        // The host argument is null, so the channel's own target is used.
        return CallInvoker.BlockingUnaryCall(__Method_GetProjectPath, null, options, request);
      }
      /// <summary>
      /// 获取项目路径
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetProjectPathReply> GetProjectPathAsync(global::Google.Protobuf.WellKnownTypes.Empty request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetProjectPathAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// 获取项目路径
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetProjectPathReply> GetProjectPathAsync(global::Google.Protobuf.WellKnownTypes.Empty request, grpc::CallOptions options)
      {
        // This variant does not block; the returned call must be awaited or disposed by the
        // caller.
        return CallInvoker.AsyncUnaryCall(__Method_GetProjectPath, null, options, request);
      }
      /// <summary>
      /// 由语言服务器发起（5s)设定一次过期时间，超时后服务器将服务状态置false
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public virtual global::Google.Protobuf.WellKnownTypes.Empty IsServiceRunning(global::Google.Protobuf.WellKnownTypes.Timestamp request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Same conversion as the other overloads. A default CancellationToken means only the
        // deadline or the channel can end the call.
        return IsServiceRunning(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// 由语言服务器发起（5s)设定一次过期时间，超时后服务器将服务状态置false
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public virtual global::Google.Protobuf.WellKnownTypes.Empty IsServiceRunning(global::Google.Protobuf.WellKnownTypes.Timestamp request, grpc::CallOptions options)
      {
        // This blocks the calling thread until the host replies or the deadline passes. A non-OK
        // status is thrown as RpcException, so a repeating heartbeat loop must catch it to keep
        // running.
        return CallInvoker.BlockingUnaryCall(__Method_IsServiceRunning, null, options, request);
      }
      /// <summary>
      /// 由语言服务器发起（5s)设定一次过期时间，超时后服务器将服务状态置false
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public virtual grpc::AsyncUnaryCall<global::Google.Protobuf.WellKnownTypes.Empty> IsServiceRunningAsync(global::Google.Protobuf.WellKnownTypes.Timestamp request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return IsServiceRunningAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// 由语言服务器发起（5s)设定一次过期时间，超时后服务器将服务状态置false
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public virtual grpc::AsyncUnaryCall<global::Google.Protobuf.WellKnownTypes.Empty> IsServiceRunningAsync(global::Google.Protobuf.WellKnownTypes.Timestamp request, grpc::CallOptions options)
      {
        // This returns at once, without waiting for the reply. A failure only shows up when the
        // response is awaited. Pass a deadline shorter than the heartbeat interval so a stalled
        // host cannot hold a call open across several beats.
        return CallInvoker.AsyncUnaryCall(__Method_IsServiceRunning, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      protected override ProjectManagerClient NewInstance(ClientBaseConfiguration configuration)
      {
        // ClientBase uses this when it needs a copy of the client with altered configuration.
        // Subclasses must override it so they are not copied back into this type.
        return new ProjectManagerClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static grpc::ServerServiceDefinition BindService(ProjectManagerBase serviceImpl)
    {
      // Both methods are always registered, even those left at the base implementation.
      // Registering an implementation therefore never hides a method, but an unoverridden one
      // still fails at call time.
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_GetProjectPath, serviceImpl.GetProjectPath)
          .AddMethod(__Method_IsServiceRunning, serviceImpl.IsServiceRunning).Build();
    }

  }
}
#endregion
