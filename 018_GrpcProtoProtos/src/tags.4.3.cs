/*
 * Defines both sides of the Tags gRPC service: an abstract server base that subclasses override,
 * and a client that sends requests through the CallInvoker inherited from ClientBase. Each of the
 * eight server handlers rejects its call with an Unimplemented status until a subclass overrides
 * it. Client methods come in overload pairs. One takes optional headers, a deadline and a
 * cancellation token, packs them into a CallOptions value and delegates to the other. That second
 * overload passes a method descriptor, a null host, the options and the request to the invoker.
 * The client declares no fields, so each call depends only on its arguments and on the invoker
 * chosen at construction.
 */
#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace GrpcProto.Protos {
  public static partial class Tags
  {
    /// <summary>Base class for server-side implementations of Tags</summary>
    public abstract partial class TagsBase
    {
      /// <summary>
      /// Hook for the DeleteTagsGroup call. The grpc server runtime invokes it with the decoded
      /// request and a ServerCallContext that carries this call's headers, deadline and
      /// cancellation token. A subclass overrides it to produce the reply.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.DeleteTagsGroupReply> DeleteTagsGroup(global::GrpcProto.Protos.DeleteTagsGroupRequest request, grpc::ServerCallContext context)
      {
        // The exception is thrown synchronously, before any Task is created, so code that calls
        // this method directly sees it at the call itself rather than on await. When the call
        // comes through the grpc server, the runtime turns it into an Unimplemented status with an
        // empty detail string for the client.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Hook for AddTagsToGroup. An override must keep this exact signature, including the
      /// Task-of-reply return type and the ServerCallContext parameter, or it will not replace this
      /// default.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.AddTagsToGroupReply> AddTagsToGroup(global::GrpcProto.Protos.AddTagsToGroupRequest request, grpc::ServerCallContext context)
      {
        // Without an override, a client calling AddTagsToGroup receives StatusCode.Unimplemented,
        // and the request is never read.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Hook for RemoveTagsFromGroup. As with the other handlers, a subclass may override any
      /// subset of these methods; the rest keep answering Unimplemented.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.RemoveTagsFromGroupReply> RemoveTagsFromGroup(global::GrpcProto.Protos.RemoveTagsFromGroupRequest request, grpc::ServerCallContext context)
      {
        // Reaching this line means the concrete service did not override RemoveTagsFromGroup; the
        // status detail is empty, so the client learns only the code.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Hook for GetNotificationInfo. It takes a single request and returns a single reply through
      /// the Task, so an override can be written with async and await.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetNotificationInfoReply> GetNotificationInfo(global::GrpcProto.Protos.GetNotificationInfoRequest request, grpc::ServerCallContext context)
      {
        // Default outcome for GetNotificationInfo: an RpcException carrying
        // StatusCode.Unimplemented and no detail text.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Hook for GetNotificationsInfo. It is a separate method from GetNotificationInfo above,
      /// with its own request and reply types, so overriding one does not cover the other.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetNotificationsInfoReply> GetNotificationsInfo(global::GrpcProto.Protos.GetNotificationsInfoRequest request, grpc::ServerCallContext context)
      {
        // Unimplemented by default. The exception leaves the method immediately, so nothing in the
        // request or context is touched.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Hook for CreateNotification. The override receives the request object as decoded by the
      /// runtime, and the reply it returns is what the client gets.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.CreateNotificationReply> CreateNotification(global::GrpcProto.Protos.CreateNotificationRequest request, grpc::ServerCallContext context)
      {
        // Default rejection for CreateNotification, identical in form to the other handlers.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Hook for DeleteNotification. A subclass can read context.CancellationToken to stop work
      /// when the client cancels or the deadline passes.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.DeleteNotificationReply> DeleteNotification(global::GrpcProto.Protos.DeleteNotificationRequest request, grpc::ServerCallContext context)
      {
        // Without an override, DeleteNotification fails with StatusCode.Unimplemented.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Hook for GetViewerTags, the last of the eight server handlers in this base class.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetViewerTagsReply> GetViewerTags(global::GrpcProto.Protos.GetViewerTagsRequest request, grpc::ServerCallContext context)
      {
        // Same Unimplemented default. A service that registers this base unchanged therefore
        // answers every one of the eight calls with that status.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }
    }

    /// <summary>Client for Tags</summary>
    public partial class TagsClient : grpc::ClientBase<TagsClient>
    {
      /// <summary>Creates a new client for Tags</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public TagsClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for Tags that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public TagsClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected TagsClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected TagsClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      /// <summary>
      /// Convenience overload for the server-streaming CheckTagsChangedStream call. Example:
      /// CheckTagsChangedStream(req) uses the defaults null, null and default token, which means no
      /// extra headers, no deadline and no cancellation. The call then proceeds through the
      /// CallOptions overload below.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncServerStreamingCall<global::GrpcProto.Protos.CheckTagsChangedStreamReply> CheckTagsChangedStream(global::GrpcProto.Protos.CheckTagsChangedStreamRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // The three optional arguments go to the CallOptions constructor in the order headers,
        // deadline, cancellation token. Keeping that order is what maps each argument to the right
        // option.
        return CheckTagsChangedStream(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// The CallOptions overload is the one that actually starts the call. It is virtual so that a
      /// test double built through the protected parameterless constructor can override it without
      /// a real channel.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncServerStreamingCall<global::GrpcProto.Protos.CheckTagsChangedStreamReply> CheckTagsChangedStream(global::GrpcProto.Protos.CheckTagsChangedStreamRequest request, grpc::CallOptions options)
      {
        // AsyncServerStreamingCall starts the call and returns a handle. Replies are read one by
        // one from its ResponseStream with MoveNext, and disposing the handle before the stream
        // ends cancels the call. The null host argument leaves the target authority to the
        // channel.
        return CallInvoker.AsyncServerStreamingCall(__Method_CheckTagsChangedStream, null, options, request);
      }
      /// <summary>
      /// Convenience overload for the server-streaming CheckCommunicationChangedStream call. For
      /// example, passing cancellationToken: cts.Token lets cts.Cancel() end the stream from the
      /// client side.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncServerStreamingCall<global::GrpcProto.Protos.CheckCommunicationChangedStreamReply> CheckCommunicationChangedStream(global::GrpcProto.Protos.CheckCommunicationChangedStreamRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Bundles the optional arguments and defers to the CallOptions overload, so any override
        // of that overload also affects calls made through this one.
        return CheckCommunicationChangedStream(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Starts CheckCommunicationChangedStream with fully prepared options; it is useful when the
      /// same CallOptions value is reused across several calls.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncServerStreamingCall<global::GrpcProto.Protos.CheckCommunicationChangedStreamReply> CheckCommunicationChangedStream(global::GrpcProto.Protos.CheckCommunicationChangedStreamRequest request, grpc::CallOptions options)
      {
        // Same streaming pattern as CheckTagsChangedStream, but with this call's own method
        // descriptor and reply type. Mixing up the descriptors would send the request to the wrong
        // remote method.
        return CallInvoker.AsyncServerStreamingCall(__Method_CheckCommunicationChangedStream, null, options, request);
      }
      /// <summary>
      /// Blocking form of the unary IsConnected call. Example: IsConnected(req, deadline:
      /// DateTime.UtcNow.AddSeconds(5)) builds CallOptions(null, that time, default) and waits at
      /// most until that deadline.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.IsConnectedReply IsConnected(global::GrpcProto.Protos.IsConnectedRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Delegates to the CallOptions overload, so headers, deadline and token take effect only
        // through the options object built here.
        return IsConnected(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking IsConnected with explicit options. The calling thread waits until the reply
      /// arrives or the call fails.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.IsConnectedReply IsConnected(global::GrpcProto.Protos.IsConnectedRequest request, grpc::CallOptions options)
      {
        // BlockingUnaryCall returns the decoded reply when the status is OK. For any other status
        // it throws RpcException, so callers that must survive a lost connection need a try/catch
        // here.
        return CallInvoker.BlockingUnaryCall(__Method_IsConnected, null, options, request);
      }
      /// <summary>
      /// Asynchronous counterpart of IsConnected. It returns at once with a call object instead of
      /// blocking.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.IsConnectedReply> IsConnectedAsync(global::GrpcProto.Protos.IsConnectedRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Packs the optional arguments exactly as the blocking overload does, so both forms honour
        // the same deadline and cancellation rules.
        return IsConnectedAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Async IsConnected with explicit options. The returned AsyncUnaryCall can be awaited
      /// directly for the reply, and it exposes the response headers and final status separately.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.IsConnectedReply> IsConnectedAsync(global::GrpcProto.Protos.IsConnectedRequest request, grpc::CallOptions options)
      {
        // Uses the same method descriptor as the blocking IsConnected, so the two forms reach the
        // same remote method and differ only in how the caller waits.
        return CallInvoker.AsyncUnaryCall(__Method_IsConnected, null, options, request);
      }
      /// <summary>
      /// Blocking GetRedundantStatus with optional headers, deadline and cancellation. When all
      /// three are left out, the call has no time limit.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetRedundantStatusReply GetRedundantStatus(global::GrpcProto.Protos.GetRedundantStatusRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Forwards to the options overload. Passing a Metadata instance here adds those entries as
        // request headers for this call only.
        return GetRedundantStatus(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking GetRedundantStatus taking a ready-made CallOptions.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetRedundantStatusReply GetRedundantStatus(global::GrpcProto.Protos.GetRedundantStatusRequest request, grpc::CallOptions options)
      {
        // Waits for the single reply; a non-OK status surfaces as RpcException rather than as an
        // empty reply.
        return CallInvoker.BlockingUnaryCall(__Method_GetRedundantStatus, null, options, request);
      }
      /// <summary>
      /// Non-blocking GetRedundantStatus. It is suited to UI or async code where holding a thread
      /// for the round trip is undesirable.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetRedundantStatusReply> GetRedundantStatusAsync(global::GrpcProto.Protos.GetRedundantStatusRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Converts the loose arguments into CallOptions and hands them on.
        return GetRedundantStatusAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Async GetRedundantStatus with explicit options.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetRedundantStatusReply> GetRedundantStatusAsync(global::GrpcProto.Protos.GetRedundantStatusRequest request, grpc::CallOptions options)
      {
        // Awaiting the returned call yields the reply, or throws RpcException if the server
        // reports a failure or the deadline expires.
        return CallInvoker.AsyncUnaryCall(__Method_GetRedundantStatus, null, options, request);
      }
      /// <summary>
      /// Blocking ViewPing. Like every blocking method here, it returns the reply type itself
      /// rather than a wrapper.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ViewPingReply ViewPing(global::GrpcProto.Protos.ViewPingRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // The token passed in becomes part of the CallOptions. Cancelling it while this call
        // blocks makes the call end with an RpcException.
        return ViewPing(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking ViewPing with explicit options.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ViewPingReply ViewPing(global::GrpcProto.Protos.ViewPingRequest request, grpc::CallOptions options)
      {
        // Sends one ViewPingRequest and returns one ViewPingReply through the blocking invoker
        // path.
        return CallInvoker.BlockingUnaryCall(__Method_ViewPing, null, options, request);
      }
      /// <summary>
      /// Async ViewPing. It fits repeated calls on a timer, since it does not tie up a thread
      /// between sending and receiving.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ViewPingReply> ViewPingAsync(global::GrpcProto.Protos.ViewPingRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Builds CallOptions from the optional arguments and defers to the overload below.
        return ViewPingAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Async ViewPing with explicit options.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ViewPingReply> ViewPingAsync(global::GrpcProto.Protos.ViewPingRequest request, grpc::CallOptions options)
      {
        // Starts the unary call and returns immediately. Nothing is sent back to the caller until
        // the returned object is awaited or inspected.
        return CallInvoker.AsyncUnaryCall(__Method_ViewPing, null, options, request);
      }
      /// <summary>
      /// Blocking CheckNumberOfViewers with optional per-call settings.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.CheckNumberOfViewersReply CheckNumberOfViewers(global::GrpcProto.Protos.CheckNumberOfViewersRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Delegation step shared by all convenience overloads: loose arguments in, one CallOptions
        // out.
        return CheckNumberOfViewers(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking CheckNumberOfViewers with explicit options.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.CheckNumberOfViewersReply CheckNumberOfViewers(global::GrpcProto.Protos.CheckNumberOfViewersRequest request, grpc::CallOptions options)
      {
        // Returns the server's CheckNumberOfViewersReply once the call completes successfully.
        return CallInvoker.BlockingUnaryCall(__Method_CheckNumberOfViewers, null, options, request);
      }
      /// <summary>
      /// Async CheckNumberOfViewers; leaving the arguments at their defaults gives a call with no
      /// headers, deadline or cancellation.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.CheckNumberOfViewersReply> CheckNumberOfViewersAsync(global::GrpcProto.Protos.CheckNumberOfViewersRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Forwards to the CallOptions overload.
        return CheckNumberOfViewersAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Async CheckNumberOfViewers with explicit options.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.CheckNumberOfViewersReply> CheckNumberOfViewersAsync(global::GrpcProto.Protos.CheckNumberOfViewersRequest request, grpc::CallOptions options)
      {
        // Uses the CheckNumberOfViewers descriptor, so blocking and async calls reach the same
        // remote method.
        return CallInvoker.AsyncUnaryCall(__Method_CheckNumberOfViewers, null, options, request);
      }
      /// <summary>
      /// Blocking RemoveViewer. A deadline here bounds how long the caller waits; it does not by
      /// itself show whether the server acted before the deadline passed.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.RemoveViewerReply RemoveViewer(global::GrpcProto.Protos.RemoveViewerRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Packs headers, deadline and token, then delegates.
        return RemoveViewer(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking RemoveViewer with explicit options.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.RemoveViewerReply RemoveViewer(global::GrpcProto.Protos.RemoveViewerRequest request, grpc::CallOptions options)
      {
        // Throws RpcException on any non-OK status, so a returned reply means the server completed
        // the call.
        return CallInvoker.BlockingUnaryCall(__Method_RemoveViewer, null, options, request);
      }
      /// <summary>
      /// Async RemoveViewer with optional per-call settings.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.RemoveViewerReply> RemoveViewerAsync(global::GrpcProto.Protos.RemoveViewerRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Converts the arguments to CallOptions for the overload below.
        return RemoveViewerAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Async RemoveViewer with explicit options.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.RemoveViewerReply> RemoveViewerAsync(global::GrpcProto.Protos.RemoveViewerRequest request, grpc::CallOptions options)
      {
        // Returns an AsyncUnaryCall; its final status becomes available once the call has
        // finished.
        return CallInvoker.AsyncUnaryCall(__Method_RemoveViewer, null, options, request);
      }
      /// <summary>
      /// Blocking GetFullTagName with optional headers, deadline and cancellation.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetFullTagNameReply GetFullTagName(global::GrpcProto.Protos.GetFullTagNameRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Delegates after building CallOptions, in the same argument order as every other
        // convenience overload.
        return GetFullTagName(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking GetFullTagName with explicit options.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetFullTagNameReply GetFullTagName(global::GrpcProto.Protos.GetFullTagNameRequest request, grpc::CallOptions options)
      {
        // One request, one reply, with the calling thread held for the whole round trip.
        return CallInvoker.BlockingUnaryCall(__Method_GetFullTagName, null, options, request);
      }
      /// <summary>
      /// Async GetFullTagName.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetFullTagNameReply> GetFullTagNameAsync(global::GrpcProto.Protos.GetFullTagNameRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Bundles the optional arguments and defers.
        return GetFullTagNameAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Async GetFullTagName with explicit options.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetFullTagNameReply> GetFullTagNameAsync(global::GrpcProto.Protos.GetFullTagNameRequest request, grpc::CallOptions options)
      {
        // Starts the call on the GetFullTagName descriptor and hands back the awaitable call
        // object.
        return CallInvoker.AsyncUnaryCall(__Method_GetFullTagName, null, options, request);
      }
      /// <summary>
      /// Blocking GetPropertyFromName with optional per-call settings.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetPropertyFromNameReply GetPropertyFromName(global::GrpcProto.Protos.GetPropertyFromNameRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Forwards to the options overload.
        return GetPropertyFromName(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking GetPropertyFromName with explicit options.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetPropertyFromNameReply GetPropertyFromName(global::GrpcProto.Protos.GetPropertyFromNameRequest request, grpc::CallOptions options)
      {
        // Returns the decoded GetPropertyFromNameReply, or throws RpcException for a failed
        // status.
        return CallInvoker.BlockingUnaryCall(__Method_GetPropertyFromName, null, options, request);
      }
      /// <summary>
      /// Async GetPropertyFromName.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetPropertyFromNameReply> GetPropertyFromNameAsync(global::GrpcProto.Protos.GetPropertyFromNameRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Builds CallOptions and delegates.
        return GetPropertyFromNameAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Async GetPropertyFromName with explicit options.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetPropertyFromNameReply> GetPropertyFromNameAsync(global::GrpcProto.Protos.GetPropertyFromNameRequest request, grpc::CallOptions options)
      {
        // Non-blocking start of the GetPropertyFromName call.
        return CallInvoker.AsyncUnaryCall(__Method_GetPropertyFromName, null, options, request);
      }
      /// <summary>
      /// Blocking GetTagType with optional headers, deadline and cancellation.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetTagTypeReply GetTagType(global::GrpcProto.Protos.GetTagTypeRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Delegation to the CallOptions overload.
        return GetTagType(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking GetTagType with explicit options.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetTagTypeReply GetTagType(global::GrpcProto.Protos.GetTagTypeRequest request, grpc::CallOptions options)
      {
        // Blocks until the GetTagTypeReply arrives or the call fails.
        return CallInvoker.BlockingUnaryCall(__Method_GetTagType, null, options, request);
      }
      /// <summary>
      /// Async GetTagType.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetTagTypeReply> GetTagTypeAsync(global::GrpcProto.Protos.GetTagTypeRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Packs the arguments and defers to the overload below.
        return GetTagTypeAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Async GetTagType with explicit options.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetTagTypeReply> GetTagTypeAsync(global::GrpcProto.Protos.GetTagTypeRequest request, grpc::CallOptions options)
      {
        // Returns the in-flight GetTagType call for the caller to await.
        return CallInvoker.AsyncUnaryCall(__Method_GetTagType, null, options, request);
      }
      /// <summary>
      /// Blocking GetTagSize with optional per-call settings.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetTagSizeReply GetTagSize(global::GrpcProto.Protos.GetTagSizeRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Forwards to the options overload.
        return GetTagSize(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking GetTagSize with explicit options.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetTagSizeReply GetTagSize(global::GrpcProto.Protos.GetTagSizeRequest request, grpc::CallOptions options)
      {
        // Synchronous round trip for GetTagSize; a failed status becomes an RpcException.
        return CallInvoker.BlockingUnaryCall(__Method_GetTagSize, null, options, request);
      }
      /// <summary>
      /// Async GetTagSize.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetTagSizeReply> GetTagSizeAsync(global::GrpcProto.Protos.GetTagSizeRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Builds CallOptions and delegates.
        return GetTagSizeAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Async GetTagSize with explicit options.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetTagSizeReply> GetTagSizeAsync(global::GrpcProto.Protos.GetTagSizeRequest request, grpc::CallOptions options)
      {
        // Starts GetTagSize without blocking and returns the call handle.
        return CallInvoker.AsyncUnaryCall(__Method_GetTagSize, null, options, request);
      }
      /// <summary>
      /// Blocking GetSizePropertyName with optional headers, deadline and cancellation.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetSizePropertyNameReply GetSizePropertyName(global::GrpcProto.Protos.GetSizePropertyNameRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Delegates to the CallOptions overload just below.
        return GetSizePropertyName(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking GetSizePropertyName with explicit options.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetSizePropertyNameReply GetSizePropertyName(global::GrpcProto.Protos.GetSizePropertyNameRequest request, grpc::CallOptions options)
      {
        // Waits for the GetSizePropertyNameReply on the blocking invoker path.
        return CallInvoker.BlockingUnaryCall(__Method_GetSizePropertyName, null, options, request);
      }
      /// <summary>
      /// Async GetSizePropertyName with optional per-call settings; it returns at once with an
      /// awaitable call.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetSizePropertyNameReply> GetSizePropertyNameAsync(global::GrpcProto.Protos.GetSizePropertyNameRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Packs headers, deadline and token into CallOptions and passes them to the async options
        // overload, which starts the call.
        return GetSizePropertyNameAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
    }
  }
}
#endregion
