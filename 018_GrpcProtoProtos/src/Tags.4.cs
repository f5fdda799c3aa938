#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace GrpcProto.Protos {
  // Базовый service для предоставления информации о тэгах
  public static partial class Tags
  {
    public abstract partial class TagsBase
    {
      /// <summary>
      /// To serve this RPC, derive from TagsBase and override the method. The framework passes the
      /// decoded request and a ServerCallContext, which carries the peer, deadline, request headers
      /// and a cancellation token. The Task the override returns completes the call, and its result
      /// becomes the response message.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetTagsFromGroupReply> GetTagsFromGroup(global::GrpcProto.Protos.GetTagsFromGroupRequest request, grpc::ServerCallContext context)
      {
        // The exception is thrown during the call itself, before any Task exists. The gRPC server
        // turns an RpcException into the call's final status, so the client gets
        // StatusCode.Unimplemented with an empty detail string. For example, if a subclass
        // overrides only CreateTagsGroup, a client calling GetTagsFromGroup receives that status.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// GetTagsFromGroupId has its own request and reply types, separate from GetTagsFromGroup, so
      /// overriding one handler leaves the other unimplemented.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetTagsFromGroupIdReply> GetTagsFromGroupId(global::GrpcProto.Protos.GetTagsFromGroupIdRequest request, grpc::ServerCallContext context)
      {
        // This is the fallback status for GetTagsFromGroupId when it is not overridden, and it is
        // independent of whether GetTagsFromGroup is overridden.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// CopyDataTypes is dispatched like every handler here: the incoming call is routed to this
      /// virtual method, and the override's reply is what the client receives.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.CopyDataTypesReply> CopyDataTypes(global::GrpcProto.Protos.CopyDataTypesRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// CreateTagsGroup and DeleteTagsGroup below are separate RPCs with separate message types. A
      /// server offering both create and delete has to override both.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.CreateTagsGroupReply> CreateTagsGroup(global::GrpcProto.Protos.CreateTagsGroupRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// If an override throws an RpcException with some other status, the client sees that status
      /// instead of Unimplemented. Throwing it is how a handler reports a failure, such as a group
      /// that does not exist.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.DeleteTagsGroupReply> DeleteTagsGroup(global::GrpcProto.Protos.DeleteTagsGroupRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// AddTagsToGroup and RemoveTagsFromGroup form another independently overridable pair; each
      /// handler's reply type is fixed by its signature.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.AddTagsToGroupReply> AddTagsToGroup(global::GrpcProto.Protos.AddTagsToGroupRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// An override can watch context.CancellationToken to stop work when the client cancels or
      /// the deadline passes. This stub does neither, because it throws straight away.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.RemoveTagsFromGroupReply> RemoveTagsFromGroup(global::GrpcProto.Protos.RemoveTagsFromGroupRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// GetNotificationInfo and GetNotificationsInfo differ only by one letter in their names, but
      /// they are distinct RPCs with distinct request and reply types. Overriding one does not
      /// serve the other.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetNotificationInfoReply> GetNotificationInfo(global::GrpcProto.Protos.GetNotificationInfoRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// If this handler is not overridden, calls to GetNotificationsInfo fail with Unimplemented
      /// even when GetNotificationInfo is implemented.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetNotificationsInfoReply> GetNotificationsInfo(global::GrpcProto.Protos.GetNotificationsInfoRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// CreateNotification and DeleteNotification follow the same override-or-Unimplemented rule
      /// as the other handlers.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.CreateNotificationReply> CreateNotification(global::GrpcProto.Protos.CreateNotificationRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.DeleteNotificationReply> DeleteNotification(global::GrpcProto.Protos.DeleteNotificationRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// GetViewerTags is the last server handler in TagsBase. The client methods that follow
      /// belong to TagsClient, and nothing in this class routes them to these handlers.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetViewerTagsReply> GetViewerTags(global::GrpcProto.Protos.GetViewerTagsRequest request, grpc::ServerCallContext context)
      {
        // The server returns the same Unimplemented status here as for every other handler that is
        // not overridden.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }
    }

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
      /// CheckTagsChangedStream is a server-streaming call that returns immediately without waiting
      /// for data. The caller reads replies with ResponseStream.MoveNext and Current until MoveNext
      /// returns false. Disposing the returned call before the stream ends cancels it.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncServerStreamingCall<global::GrpcProto.Protos.CheckTagsChangedStreamReply> CheckTagsChangedStream(global::GrpcProto.Protos.CheckTagsChangedStreamRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // With the defaults (null headers, null deadline, default token), CallOptions carries no
        // extra metadata, sets no deadline and cannot be cancelled. The forwarding call is
        // virtual, so a test double that overrides only the CallOptions overload also intercepts
        // calls made through this one.
        return CheckTagsChangedStream(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// All client methods are virtual, and TagsClient has a protected parameterless constructor,
      /// so tests can subclass the client and return canned replies without a channel.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncServerStreamingCall<global::GrpcProto.Protos.CheckTagsChangedStreamReply> CheckTagsChangedStream(global::GrpcProto.Protos.CheckTagsChangedStreamRequest request, grpc::CallOptions options)
      {
        // The null argument is the host, which leaves the call on the channel's own target. The
        // descriptor __Method_CheckTagsChangedStream selects the RPC name and the marshallers used
        // for the request and the replies.
        return CallInvoker.AsyncServerStreamingCall(__Method_CheckTagsChangedStream, null, options, request);
      }
      /// <summary>
      /// CheckCommunicationChangedStream has the same shape as CheckTagsChangedStream. Each
      /// subscription is its own long-lived call, so watching both opens two concurrent calls on
      /// the channel.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncServerStreamingCall<global::GrpcProto.Protos.CheckCommunicationChangedStreamReply> CheckCommunicationChangedStream(global::GrpcProto.Protos.CheckCommunicationChangedStreamRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return CheckCommunicationChangedStream(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncServerStreamingCall<global::GrpcProto.Protos.CheckCommunicationChangedStreamReply> CheckCommunicationChangedStream(global::GrpcProto.Protos.CheckCommunicationChangedStreamRequest request, grpc::CallOptions options)
      {
        // A deadline in options applies to the whole stream. When it expires, the next MoveNext
        // throws an RpcException with StatusCode.DeadlineExceeded.
        return CallInvoker.AsyncServerStreamingCall(__Method_CheckCommunicationChangedStream, null, options, request);
      }
      /// <summary>
      /// Blocking form of IsConnected. It holds the calling thread until the reply arrives. A
      /// non-OK status or an expired deadline is thrown as RpcException. For example, if the
      /// deadline is DateTime.UtcNow.AddSeconds(2) and no reply arrives within two seconds, the
      /// call throws with StatusCode.DeadlineExceeded.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.IsConnectedReply IsConnected(global::GrpcProto.Protos.IsConnectedRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return IsConnected(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.IsConnectedReply IsConnected(global::GrpcProto.Protos.IsConnectedRequest request, grpc::CallOptions options)
      {
        // BlockingUnaryCall sends the single request and waits for the single reply on the current
        // thread, so avoid it on UI or request-handling threads.
        return CallInvoker.BlockingUnaryCall(__Method_IsConnected, null, options, request);
      }
      /// <summary>
      /// The async form of IsConnected uses the same __Method_IsConnected descriptor as the
      /// blocking form, so both reach the same RPC. Only the way the caller waits differs.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.IsConnectedReply> IsConnectedAsync(global::GrpcProto.Protos.IsConnectedRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return IsConnectedAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.IsConnectedReply> IsConnectedAsync(global::GrpcProto.Protos.IsConnectedRequest request, grpc::CallOptions options)
      {
        // The returned AsyncUnaryCall can be awaited for the reply. It also exposes
        // ResponseHeadersAsync, and GetStatus and GetTrailers once the call has finished.
        // Disposing it before completion cancels the call.
        return CallInvoker.AsyncUnaryCall(__Method_IsConnected, null, options, request);
      }
      /// <summary>
      /// The GetRedundantStatus overloads mirror IsConnected: a blocking and an async entry point,
      /// each with a loose-argument overload that builds CallOptions.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetRedundantStatusReply GetRedundantStatus(global::GrpcProto.Protos.GetRedundantStatusRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetRedundantStatus(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetRedundantStatusReply GetRedundantStatus(global::GrpcProto.Protos.GetRedundantStatusRequest request, grpc::CallOptions options)
      {
        // Failures arrive as RpcException from this blocking call, carrying the server's status
        // code and detail.
        return CallInvoker.BlockingUnaryCall(__Method_GetRedundantStatus, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetRedundantStatusReply> GetRedundantStatusAsync(global::GrpcProto.Protos.GetRedundantStatusRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetRedundantStatusAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Awaiting the result rethrows a failed status as RpcException, just as the blocking
      /// overload throws it.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetRedundantStatusReply> GetRedundantStatusAsync(global::GrpcProto.Protos.GetRedundantStatusRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetRedundantStatus, null, options, request);
      }
      /// <summary>
      /// The ViewPing overloads use the same blocking and async pattern. Which one to call depends
      /// only on whether the caller can block its thread.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ViewPingReply ViewPing(global::GrpcProto.Protos.ViewPingRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ViewPing(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ViewPingReply ViewPing(global::GrpcProto.Protos.ViewPingRequest request, grpc::CallOptions options)
      {
        // Without a deadline, this blocking call waits as long as the server and connection allow,
        // so pass one if the ping must fail fast.
        return CallInvoker.BlockingUnaryCall(__Method_ViewPing, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ViewPingReply> ViewPingAsync(global::GrpcProto.Protos.ViewPingRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ViewPingAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// The returned AsyncUnaryCall is not awaited here, so the request starts right away and the
      /// caller decides when to await the reply.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ViewPingReply> ViewPingAsync(global::GrpcProto.Protos.ViewPingRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_ViewPing, null, options, request);
      }
      /// <summary>
      /// CheckNumberOfViewers follows the same structure. The request and reply types fix what is
      /// sent and returned, and the client adds no logic of its own.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.CheckNumberOfViewersReply CheckNumberOfViewers(global::GrpcProto.Protos.CheckNumberOfViewersRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return CheckNumberOfViewers(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.CheckNumberOfViewersReply CheckNumberOfViewers(global::GrpcProto.Protos.CheckNumberOfViewersRequest request, grpc::CallOptions options)
      {
        // The __Method_CheckNumberOfViewers descriptor is shared by this overload and the async
        // one below.
        return CallInvoker.BlockingUnaryCall(__Method_CheckNumberOfViewers, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.CheckNumberOfViewersReply> CheckNumberOfViewersAsync(global::GrpcProto.Protos.CheckNumberOfViewersRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return CheckNumberOfViewersAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.CheckNumberOfViewersReply> CheckNumberOfViewersAsync(global::GrpcProto.Protos.CheckNumberOfViewersRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_CheckNumberOfViewers, null, options, request);
      }
      /// <summary>
      /// RemoveViewer changes state on the server. If a deadline expires or the call is cancelled,
      /// the client gets an error even though the server may already have done the work, so retries
      /// should be idempotent.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.RemoveViewerReply RemoveViewer(global::GrpcProto.Protos.RemoveViewerRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RemoveViewer(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.RemoveViewerReply RemoveViewer(global::GrpcProto.Protos.RemoveViewerRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_RemoveViewer, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.RemoveViewerReply> RemoveViewerAsync(global::GrpcProto.Protos.RemoveViewerRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RemoveViewerAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Cancelling through options.CancellationToken ends the client's wait with
      /// StatusCode.Cancelled. It does not undo a removal the server has already applied.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.RemoveViewerReply> RemoveViewerAsync(global::GrpcProto.Protos.RemoveViewerRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_RemoveViewer, null, options, request);
      }
      /// <summary>
      /// The GetFullTagName overloads pass the request unchanged to the CallInvoker, so any
      /// validation happens on the server or in the message types.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetFullTagNameReply GetFullTagName(global::GrpcProto.Protos.GetFullTagNameRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetFullTagName(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetFullTagNameReply GetFullTagName(global::GrpcProto.Protos.GetFullTagNameRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetFullTagName, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetFullTagNameReply> GetFullTagNameAsync(global::GrpcProto.Protos.GetFullTagNameRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetFullTagNameAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Headers given in CallOptions are sent as request metadata with this call only; the client
      /// keeps no state between calls.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetFullTagNameReply> GetFullTagNameAsync(global::GrpcProto.Protos.GetFullTagNameRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetFullTagName, null, options, request);
      }
      /// <summary>
      /// The GetPropertyFromName overloads follow the same pattern: a blocking pair and an async
      /// pair, both using __Method_GetPropertyFromName.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetPropertyFromNameReply GetPropertyFromName(global::GrpcProto.Protos.GetPropertyFromNameRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetPropertyFromName(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetPropertyFromNameReply GetPropertyFromName(global::GrpcProto.Protos.GetPropertyFromNameRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetPropertyFromName, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetPropertyFromNameReply> GetPropertyFromNameAsync(global::GrpcProto.Protos.GetPropertyFromNameRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetPropertyFromNameAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetPropertyFromNameReply> GetPropertyFromNameAsync(global::GrpcProto.Protos.GetPropertyFromNameRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetPropertyFromName, null, options, request);
      }
      /// <summary>
      /// GetTagType and GetTagSize below are separate RPCs, so asking for both a tag's type and its
      /// size costs two round trips.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetTagTypeReply GetTagType(global::GrpcProto.Protos.GetTagTypeRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetTagType(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetTagTypeReply GetTagType(global::GrpcProto.Protos.GetTagTypeRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetTagType, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetTagTypeReply> GetTagTypeAsync(global::GrpcProto.Protos.GetTagTypeRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetTagTypeAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetTagTypeReply> GetTagTypeAsync(global::GrpcProto.Protos.GetTagTypeRequest request, grpc::CallOptions options)
      {
        // The async GetTagType call can run alongside GetTagSizeAsync on the same client, because
        // each call carries its own options and holds no shared mutable state.
        return CallInvoker.AsyncUnaryCall(__Method_GetTagType, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetTagSizeReply GetTagSize(global::GrpcProto.Protos.GetTagSizeRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetTagSize(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetTagSizeReply GetTagSize(global::GrpcProto.Protos.GetTagSizeRequest request, grpc::CallOptions options)
      {
        // The blocking GetTagSize call returns the reply message itself rather than a wrapper, so
        // the caller cannot see response headers or trailers from this overload.
        return CallInvoker.BlockingUnaryCall(__Method_GetTagSize, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetTagSizeReply> GetTagSizeAsync(global::GrpcProto.Protos.GetTagSizeRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetTagSizeAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetTagSizeReply> GetTagSizeAsync(global::GrpcProto.Protos.GetTagSizeRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetTagSize, null, options, request);
      }
      /// <summary>
      /// GetSizePropertyName has only the blocking form with loose arguments; it forwards to the
      /// CallOptions overload by name.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetSizePropertyNameReply GetSizePropertyName(global::GrpcProto.Protos.GetSizePropertyNameRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Because the call is virtual, it resolves to whichever CallOptions overload of
        // GetSizePropertyName a subclass provides.
        return GetSizePropertyName(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
    }
  }
}
#endregion
