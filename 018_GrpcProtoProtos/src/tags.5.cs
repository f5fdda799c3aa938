#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace GrpcProto.Protos {
  /// <summary>
  /// 操作标签
  /// </summary>
  public static partial class Tags
  {
    public partial class TagsClient : grpc::ClientBase<TagsClient>
    {
      /// <summary>
      /// 启用HiHi
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.EnableHiHiReply> EnableHiHiAsync(global::GrpcProto.Protos.EnableHiHiRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        // The deadline is an absolute point in time, not a span. For example,
        // DateTime.UtcNow.AddSeconds(5) ends the call with DeadlineExceeded if no reply has
        // arrived five seconds after that moment.
        return EnableHiHiAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// 启用HiHi
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.EnableHiHiReply> EnableHiHiAsync(global::GrpcProto.Protos.EnableHiHiRequest request, grpc::CallOptions options) {
        // A null host sends the call to the channel's default target. Errors are not thrown here;
        // they surface as RpcException when the call is awaited or ResponseAsync is read.
        return CallInvoker.AsyncUnaryCall(__Method_EnableHiHi, null, options, request);
      }
      /// <summary>
      /// 启用HiHi(ex)
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.EnableHiHiExReply EnableHiHiEx(global::GrpcProto.Protos.EnableHiHiExRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        // If deadline is left null and the token is left at default, which can never be cancelled,
        // this blocking call waits with no time limit for the server to answer.
        return EnableHiHiEx(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// 启用HiHi(ex)
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.EnableHiHiExReply EnableHiHiEx(global::GrpcProto.Protos.EnableHiHiExRequest request, grpc::CallOptions options) {
        // EnableHiHiEx goes through its own descriptor, __Method_EnableHiHiEx, with its own
        // request and reply types. The server handles it as an RPC separate from EnableHiHi, so
        // switching between the two changes which remote operation runs.
        return CallInvoker.BlockingUnaryCall(__Method_EnableHiHiEx, null, options, request);
      }
      /// <summary>
      /// 启用HiHi(ex)
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.EnableHiHiExReply> EnableHiHiExAsync(global::GrpcProto.Protos.EnableHiHiExRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        // Cancelling the token before the reply arrives ends the call with StatusCode.Cancelled.
        // Cancelling it after the reply has arrived has no effect on the result.
        return EnableHiHiExAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// 启用HiHi(ex)
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.EnableHiHiExReply> EnableHiHiExAsync(global::GrpcProto.Protos.EnableHiHiExRequest request, grpc::CallOptions options) {
        // Disposing the returned AsyncUnaryCall before the reply arrives cancels the call. A using
        // block that is left before awaiting therefore aborts the EnableHiHiEx request.
        return CallInvoker.AsyncUnaryCall(__Method_EnableHiHiEx, null, options, request);
      }
      /// <summary>
      /// 禁用HiHi
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.DisableHiHiReply DisableHiHi(global::GrpcProto.Protos.DisableHiHiRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        // This form only packs the loose arguments into a CallOptions and forwards to the options
        // overload. A subclass that overrides just that overload therefore also intercepts calls
        // made through this form.
        return DisableHiHi(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// 禁用HiHi
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.DisableHiHiReply DisableHiHi(global::GrpcProto.Protos.DisableHiHiRequest request, grpc::CallOptions options) {
        // This blocks the calling thread for the whole round trip. A non-OK status is thrown as
        // RpcException instead of being returned, so a rejected DisableHiHi is seen only by
        // catching it.
        return CallInvoker.BlockingUnaryCall(__Method_DisableHiHi, null, options, request);
      }
      /// <summary>
      /// 禁用HiHi
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.DisableHiHiReply> DisableHiHiAsync(global::GrpcProto.Protos.DisableHiHiRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        // Response headers are available through ResponseHeadersAsync on the returned call, and
        // trailers through GetTrailers once the call has finished. The blocking overload hands
        // back only the reply message.
        return DisableHiHiAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// 禁用HiHi
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.DisableHiHiReply> DisableHiHiAsync(global::GrpcProto.Protos.DisableHiHiRequest request, grpc::CallOptions options) {
        // This uses the same descriptor as the blocking DisableHiHi, so both send identical
        // messages. The choice only affects how the caller waits, not what the server receives.
        return CallInvoker.AsyncUnaryCall(__Method_DisableHiHi, null, options, request);
      }
      /// <summary>
      /// 启用枚举测试
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.EnableEnumerationReply EnableEnumeration(global::GrpcProto.Protos.EnableEnumerationRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        // With headers left null, no per-call metadata is attached. Anything the server expects in
        // metadata has to be passed in here or added by an interceptor.
        return EnableEnumeration(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// 启用枚举测试
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.EnableEnumerationReply EnableEnumeration(global::GrpcProto.Protos.EnableEnumerationRequest request, grpc::CallOptions options) {
        // Calling this from a thread that runs a UI message loop stalls that loop until the reply,
        // the deadline or a cancellation ends the call.
        return CallInvoker.BlockingUnaryCall(__Method_EnableEnumeration, null, options, request);
      }
      /// <summary>
      /// 启用枚举测试
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.EnableEnumerationReply> EnableEnumerationAsync(global::GrpcProto.Protos.EnableEnumerationRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        // This returns once the call has been started, not when the server answers. Awaiting the
        // returned object yields the EnableEnumerationReply or throws RpcException.
        return EnableEnumerationAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// 启用枚举测试
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.EnableEnumerationReply> EnableEnumerationAsync(global::GrpcProto.Protos.EnableEnumerationRequest request, grpc::CallOptions options) {
        // CallInvoker comes from the ClientBase constructor, so any interceptors layered onto it
        // also run for every EnableEnumeration call sent from here.
        return CallInvoker.AsyncUnaryCall(__Method_EnableEnumeration, null, options, request);
      }
      /// <summary>
      /// 禁用枚举测试
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.DisableEnumerationReply DisableEnumeration(global::GrpcProto.Protos.DisableEnumerationRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        // Enable and Disable are separate RPCs with their own request types, and nothing here
        // pairs them. An enable followed by a disable is two independent calls, and either can
        // fail alone.
        return DisableEnumeration(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// 禁用枚举测试
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.DisableEnumerationReply DisableEnumeration(global::GrpcProto.Protos.DisableEnumerationRequest request, grpc::CallOptions options) {
        // The reply is returned only for an OK status. Any other status, including
        // DeadlineExceeded, is thrown, so there is no partial DisableEnumerationReply to inspect.
        return CallInvoker.BlockingUnaryCall(__Method_DisableEnumeration, null, options, request);
      }
      /// <summary>
      /// 禁用枚举测试
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.DisableEnumerationReply> DisableEnumerationAsync(global::GrpcProto.Protos.DisableEnumerationRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        // Every call builds a fresh CallOptions. Omitted arguments mean no extra headers, no
        // deadline and a token that is never cancelled.
        return DisableEnumerationAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// 禁用枚举测试
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.DisableEnumerationReply> DisableEnumerationAsync(global::GrpcProto.Protos.DisableEnumerationRequest request, grpc::CallOptions options) {
        // Nothing in this client orders two calls that are started back to back. If a second call
        // depends on the outcome of this one, this call must be awaited first.
        return CallInvoker.AsyncUnaryCall(__Method_DisableEnumeration, null, options, request);
      }
      /// <summary>
      /// 启用Hi
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.EnableHiReply EnableHi(global::GrpcProto.Protos.EnableHiRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        // Hi and HiHi are separate RPCs with separate descriptors. Enabling one here sends nothing
        // about the other.
        return EnableHi(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// 启用Hi
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.EnableHiReply EnableHi(global::GrpcProto.Protos.EnableHiRequest request, grpc::CallOptions options) {
        // The calling thread is held until the EnableHiReply arrives or an RpcException is thrown
        // for a failed, cancelled or timed-out call.
        return CallInvoker.BlockingUnaryCall(__Method_EnableHi, null, options, request);
      }
      /// <summary>
      /// 启用Hi
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.EnableHiReply> EnableHiAsync(global::GrpcProto.Protos.EnableHiRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        // For example, a deadline of DateTime.UtcNow.AddMilliseconds(500) makes the awaited call
        // fail with DeadlineExceeded if the server needs longer than half a second.
        return EnableHiAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// 启用Hi
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.EnableHiReply> EnableHiAsync(global::GrpcProto.Protos.EnableHiRequest request, grpc::CallOptions options) {
        // Transport and server errors are deferred to the await. Code that starts this call and
        // never awaits it will not observe a failed EnableHi.
        return CallInvoker.AsyncUnaryCall(__Method_EnableHi, null, options, request);
      }
      /// <summary>
      /// 启用Hi(ex)
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.EnableHiExReply EnableHiEx(global::GrpcProto.Protos.EnableHiExRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        // The Ex form takes an EnableHiExRequest, so its request fields are set independently of
        // those in EnableHiRequest.
        return EnableHiEx(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// 启用Hi(ex)
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.EnableHiExReply EnableHiEx(global::GrpcProto.Protos.EnableHiExRequest request, grpc::CallOptions options) {
        // __Method_EnableHiEx is a separate descriptor, and EnableHiExReply is a separate type
        // from EnableHiReply. Code that handles one reply cannot be handed the other.
        return CallInvoker.BlockingUnaryCall(__Method_EnableHiEx, null, options, request);
      }
      /// <summary>
      /// 启用Hi(ex)
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.EnableHiExReply> EnableHiExAsync(global::GrpcProto.Protos.EnableHiExRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        // The cancellation token is passed through unchanged. Cancelling it while the call is
        // pending ends the awaited call with StatusCode.Cancelled.
        return EnableHiExAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// 启用Hi(ex)
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.EnableHiExReply> EnableHiExAsync(global::GrpcProto.Protos.EnableHiExRequest request, grpc::CallOptions options) {
        // The returned call owns the in-flight request. Disposing it early cancels EnableHiEx, and
        // disposing it after completion does nothing.
        return CallInvoker.AsyncUnaryCall(__Method_EnableHiEx, null, options, request);
      }
      /// <summary>
      /// 禁用Hi
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.DisableHiReply DisableHi(global::GrpcProto.Protos.DisableHiRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        // With defaults only, this DisableHi has neither a deadline nor a way to be cancelled, so
        // an unreachable server blocks the caller indefinitely.
        return DisableHi(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// 禁用Hi
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.DisableHiReply DisableHi(global::GrpcProto.Protos.DisableHiRequest request, grpc::CallOptions options) {
        // A rejected DisableHi surfaces as RpcException carrying the server's status code and
        // detail, not as a value in DisableHiReply.
        return CallInvoker.BlockingUnaryCall(__Method_DisableHi, null, options, request);
      }
      /// <summary>
      /// 禁用Hi
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.DisableHiReply> DisableHiAsync(global::GrpcProto.Protos.DisableHiRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        // These methods are virtual, so a test double can override the options overload and answer
        // without a channel.
        return DisableHiAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// 禁用Hi
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.DisableHiReply> DisableHiAsync(global::GrpcProto.Protos.DisableHiRequest request, grpc::CallOptions options) {
        // This shares __Method_DisableHi with the blocking form. The server sees the same RPC
        // whichever form the caller picks.
        return CallInvoker.AsyncUnaryCall(__Method_DisableHi, null, options, request);
      }
      /// <summary>
      /// 启用偏差操作
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.EnableDeviationReply EnableDeviation(global::GrpcProto.Protos.EnableDeviationRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        // If no deadline is given, EnableDeviation can block the calling thread for as long as the
        // server takes to reply.
        return EnableDeviation(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// 启用偏差操作
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.EnableDeviationReply EnableDeviation(global::GrpcProto.Protos.EnableDeviationRequest request, grpc::CallOptions options) {
        // Blocking until the EnableDeviationReply arrives means errors arrive as RpcException on
        // this thread.
        return CallInvoker.BlockingUnaryCall(__Method_EnableDeviation, null, options, request);
      }
      /// <summary>
      /// 启用偏差操作
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.EnableDeviationReply> EnableDeviationAsync(global::GrpcProto.Protos.EnableDeviationRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        // Entries in headers travel as request metadata for this EnableDeviation call only. They
        // are not kept for later calls.
        return EnableDeviationAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// 启用偏差操作
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.EnableDeviationReply> EnableDeviationAsync(global::GrpcProto.Protos.EnableDeviationRequest request, grpc::CallOptions options) {
        // The returned object is available at once. The reply, or the error, is known only after
        // ResponseAsync completes.
        return CallInvoker.AsyncUnaryCall(__Method_EnableDeviation, null, options, request);
      }
      /// <summary>
      /// 启用偏差操作(ex)
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.EnableDeviationExReply EnableDeviationEx(global::GrpcProto.Protos.EnableDeviationExRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        // The Ex request type is distinct from EnableDeviationRequest, so values set on one are
        // not carried over to the other.
        return EnableDeviationEx(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// 启用偏差操作(ex)
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.EnableDeviationExReply EnableDeviationEx(global::GrpcProto.Protos.EnableDeviationExRequest request, grpc::CallOptions options) {
        // __Method_EnableDeviationEx is its own descriptor, so the server dispatches this call
        // separately from plain EnableDeviation.
        return CallInvoker.BlockingUnaryCall(__Method_EnableDeviationEx, null, options, request);
      }
      /// <summary>
      /// 启用偏差操作(ex)
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.EnableDeviationExReply> EnableDeviationExAsync(global::GrpcProto.Protos.EnableDeviationExRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        // The deadline bounds the whole call, including connection setup. A deadline that has
        // already passed fails the call without a reply.
        return EnableDeviationExAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// 启用偏差操作(ex)
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.EnableDeviationExReply> EnableDeviationExAsync(global::GrpcProto.Protos.EnableDeviationExRequest request, grpc::CallOptions options) {
        // Leaving the returned call undisposed after completion is harmless. Disposing it while
        // pending cancels EnableDeviationEx.
        return CallInvoker.AsyncUnaryCall(__Method_EnableDeviationEx, null, options, request);
      }
      /// <summary>
      /// 禁用偏差操作
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.DisableDeviationReply DisableDeviation(global::GrpcProto.Protos.DisableDeviationRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        // This only forwards the arguments; the options overload is the single place where
        // DisableDeviation reaches CallInvoker.
        return DisableDeviation(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// 禁用偏差操作
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.DisableDeviationReply DisableDeviation(global::GrpcProto.Protos.DisableDeviationRequest request, grpc::CallOptions options) {
        // A DeadlineExceeded or Cancelled error only ends the client's wait. It does not tell
        // whether the server had already applied DisableDeviation before the call was abandoned.
        return CallInvoker.BlockingUnaryCall(__Method_DisableDeviation, null, options, request);
      }
      /// <summary>
      /// 禁用偏差操作
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.DisableDeviationReply> DisableDeviationAsync(global::GrpcProto.Protos.DisableDeviationRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        // Cancelling the token here stops the client waiting for DisableDeviation, but the server
        // may still have carried it out.
        return DisableDeviationAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// 禁用偏差操作
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.DisableDeviationReply> DisableDeviationAsync(global::GrpcProto.Protos.DisableDeviationRequest request, grpc::CallOptions options) {
        // This uses the same descriptor as the blocking DisableDeviation, so the wire request is
        // identical.
        return CallInvoker.AsyncUnaryCall(__Method_DisableDeviation, null, options, request);
      }
      /// <summary>
      /// 启用看门狗
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.EnableWatchDogReply EnableWatchDog(global::GrpcProto.Protos.EnableWatchDogRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        // The defaults give EnableWatchDog no deadline and no cancellation; a stalled server holds
        // this thread until the channel fails.
        return EnableWatchDog(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// 启用看门狗
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.EnableWatchDogReply EnableWatchDog(global::GrpcProto.Protos.EnableWatchDogRequest request, grpc::CallOptions options) {
        // This returns the EnableWatchDogReply only on an OK status. Every other outcome is
        // thrown.
        return CallInvoker.BlockingUnaryCall(__Method_EnableWatchDog, null, options, request);
      }
      /// <summary>
      /// 启用看门狗
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.EnableWatchDogReply> EnableWatchDogAsync(global::GrpcProto.Protos.EnableWatchDogRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        // Passing a deadline here is the only per-call bound on how long the awaited
        // EnableWatchDog can take.
        return EnableWatchDogAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// 启用看门狗
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.EnableWatchDogReply> EnableWatchDogAsync(global::GrpcProto.Protos.EnableWatchDogRequest request, grpc::CallOptions options) {
        // Failures appear when the returned call is awaited, so the caller has to await it to
        // learn whether the watchdog was enabled.
        return CallInvoker.AsyncUnaryCall(__Method_EnableWatchDog, null, options, request);
      }
      /// <summary>
      /// 启用看门狗(ex)
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.EnableWatchDogExReply EnableWatchDogEx(global::GrpcProto.Protos.EnableWatchDogExRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        // The Ex request is built separately. Fields from EnableWatchDogRequest do not apply to
        // it.
        return EnableWatchDogEx(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// 启用看门狗(ex)
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.EnableWatchDogExReply EnableWatchDogEx(global::GrpcProto.Protos.EnableWatchDogExRequest request, grpc::CallOptions options) {
        // EnableWatchDogEx is a separate RPC from EnableWatchDog, with its own descriptor and
        // message types.
        return CallInvoker.BlockingUnaryCall(__Method_EnableWatchDogEx, null, options, request);
      }
      /// <summary>
      /// 启用看门狗(ex)
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.EnableWatchDogExReply> EnableWatchDogExAsync(global::GrpcProto.Protos.EnableWatchDogExRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        // A cancelled token ends the pending EnableWatchDogEx with StatusCode.Cancelled when the
        // call is awaited.
        return EnableWatchDogExAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// 启用看门狗(ex)
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.EnableWatchDogExReply> EnableWatchDogExAsync(global::GrpcProto.Protos.EnableWatchDogExRequest request, grpc::CallOptions options) {
        // Disposing the returned call before the reply arrives aborts the EnableWatchDogEx
        // request.
        return CallInvoker.AsyncUnaryCall(__Method_EnableWatchDogEx, null, options, request);
      }
      /// <summary>
      /// 禁用看门狗
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.DisableWatchDogReply DisableWatchDog(global::GrpcProto.Protos.DisableWatchDogRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        // With no deadline or token, DisableWatchDog blocks until the server answers or the
        // channel reports an error.
        return DisableWatchDog(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// 禁用看门狗
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.DisableWatchDogReply DisableWatchDog(global::GrpcProto.Protos.DisableWatchDogRequest request, grpc::CallOptions options) {
        // A failed DisableWatchDog is thrown as RpcException, so a returned reply always means an
        // OK status.
        return CallInvoker.BlockingUnaryCall(__Method_DisableWatchDog, null, options, request);
      }
      /// <summary>
      /// 禁用看门狗
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.DisableWatchDogReply> DisableWatchDogAsync(global::GrpcProto.Protos.DisableWatchDogRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        // The metadata, deadline and token given here apply to this one call only.
        return DisableWatchDogAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// 禁用看门狗
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.DisableWatchDogReply> DisableWatchDogAsync(global::GrpcProto.Protos.DisableWatchDogRequest request, grpc::CallOptions options) {
        // The blocking and async DisableWatchDog share one descriptor, so the same request reaches
        // the server either way.
        return CallInvoker.AsyncUnaryCall(__Method_DisableWatchDog, null, options, request);
      }
      /// <summary>
      /// 启用冻结
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.EnableFreezeReply EnableFreeze(global::GrpcProto.Protos.EnableFreezeRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        // The defaults leave EnableFreeze without a deadline, so the caller may wait indefinitely.
        return EnableFreeze(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// 启用冻结
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.EnableFreezeReply EnableFreeze(global::GrpcProto.Protos.EnableFreezeRequest request, grpc::CallOptions options) {
        // The thread is held for the round trip. A non-OK status arrives as RpcException rather
        // than as an EnableFreezeReply.
        return CallInvoker.BlockingUnaryCall(__Method_EnableFreeze, null, options, request);
      }
      /// <summary>
      /// 启用冻结
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.EnableFreezeReply> EnableFreezeAsync(global::GrpcProto.Protos.EnableFreezeRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        // For example, a deadline of DateTime.UtcNow.AddSeconds(2) fails the awaited EnableFreeze
        // after two seconds without a reply.
        return EnableFreezeAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// 启用冻结
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.EnableFreezeReply> EnableFreezeAsync(global::GrpcProto.Protos.EnableFreezeRequest request, grpc::CallOptions options) {
        // Errors surface only when ResponseAsync is awaited. Disposing the call early cancels it.
        return CallInvoker.AsyncUnaryCall(__Method_EnableFreeze, null, options, request);
      }
      /// <summary>
      /// 启用冻结(ex)
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.EnableFreezeExReply EnableFreezeEx(global::GrpcProto.Protos.EnableFreezeExRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken)) {
        // The Ex request and reply types are separate from those used by EnableFreeze and cannot
        // be swapped between the two calls.
        return EnableFreezeEx(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// 启用冻结(ex)
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.EnableFreezeExReply EnableFreezeEx(global::GrpcProto.Protos.EnableFreezeExRequest request, grpc::CallOptions options) {
        // __Method_EnableFreezeEx is separate from __Method_EnableFreeze, so the server handles
        // this as its own RPC with its own reply type.
        return CallInvoker.BlockingUnaryCall(__Method_EnableFreezeEx, null, options, request);
      }
    }
  }
}
#endregion
