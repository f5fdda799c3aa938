#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace GrpcProto.Protos {
  public static partial class MasterListener
  {
    public partial class MasterListenerClient : grpc::ClientBase<MasterListenerClient>
    {
      /// <summary>
      /// The attribute tags the member as produced by grpc_csharp_plugin, with no version given.
      /// All three trailing parameters are optional, so ServerStatusAsync(request) alone sends no
      /// extra metadata, sets no deadline and uses a token that can never be cancelled.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ServerStatusReply> ServerStatusAsync(global::GrpcProto.Protos.ServerStatusRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Folds the three loose arguments into one CallOptions and delegates. Because the target
        // overload is virtual, a subclass that overrides it also intercepts calls made through
        // this one.
        return ServerStatusAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// The AsyncUnaryCall returned here can be awaited for the reply, or queried for response
      /// headers and the final status. Disposing it before completion cancels the call.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ServerStatusReply> ServerStatusAsync(global::GrpcProto.Protos.ServerStatusRequest request, grpc::CallOptions options)
      {
        // Starts the call without blocking the caller. __Method_ServerStatus supplies the service
        // path and the marshallers for request and reply. Passing null as host leaves the target
        // to the channel the client was built on.
        return CallInvoker.AsyncUnaryCall(__Method_ServerStatus, null, options, request);
      }
      /// <summary>
      /// Blocking GetServerVersion with loose call settings. For example, a deadline of
      /// DateTime.UtcNow.AddSeconds(5) makes the call end with a DeadlineExceeded status if no
      /// reply comes within five seconds.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetServerVersionReply GetServerVersion(global::GrpcProto.Protos.GetServerVersionRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Builds CallOptions from the loose arguments in the same order its constructor expects:
        // headers, then deadline, then cancellation token.
        return GetServerVersion(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Takes a ready CallOptions, so one options value can be reused across several calls.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetServerVersionReply GetServerVersion(global::GrpcProto.Protos.GetServerVersionRequest request, grpc::CallOptions options)
      {
        // BlockingUnaryCall holds the calling thread until the reply arrives or the call fails. A
        // non-OK status is raised as an RpcException rather than returned, so callers must catch
        // it around this line.
        return CallInvoker.BlockingUnaryCall(__Method_GetServerVersion, null, options, request);
      }
      /// <summary>
      /// Async GetServerVersion. A null headers argument means no custom metadata is attached to
      /// the call.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetServerVersionReply> GetServerVersionAsync(global::GrpcProto.Protos.GetServerVersionRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Forwards through the options overload, so the blocking and async forms share one
        // descriptor and differ only in the invoker method used.
        return GetServerVersionAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Returns as soon as the call is started; the GetServerVersionReply becomes available
      /// through the returned call object.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetServerVersionReply> GetServerVersionAsync(global::GrpcProto.Protos.GetServerVersionRequest request, grpc::CallOptions options)
      {
        // Errors come through the await on the returned call, as an RpcException, rather than from
        // this line.
        return CallInvoker.AsyncUnaryCall(__Method_GetServerVersion, null, options, request);
      }
      /// <summary>
      /// Blocking IsRedundancyServerLinux with optional settings. The token is watched while the
      /// call waits, so cancelling it from another thread ends the wait with a Cancelled status.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.IsRedundancyServerLinuxReply IsRedundancyServerLinux(global::GrpcProto.Protos.IsRedundancyServerLinuxRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Packs the arguments and defers to the CallOptions overload; nothing here checks the
        // request for null.
        return IsRedundancyServerLinux(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Options form of the blocking IsRedundancyServerLinux call.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.IsRedundancyServerLinuxReply IsRedundancyServerLinux(global::GrpcProto.Protos.IsRedundancyServerLinuxRequest request, grpc::CallOptions options)
      {
        // Waits synchronously on __Method_IsRedundancyServerLinux. With no deadline in options the
        // wait is bounded only by the channel and the cancellation token.
        return CallInvoker.BlockingUnaryCall(__Method_IsRedundancyServerLinux, null, options, request);
      }
      /// <summary>
      /// Async IsRedundancyServerLinux with optional headers, deadline and token.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.IsRedundancyServerLinuxReply> IsRedundancyServerLinuxAsync(global::GrpcProto.Protos.IsRedundancyServerLinuxRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Delegates so that any override of the options overload also applies to calls made with
        // loose arguments.
        return IsRedundancyServerLinuxAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Async options form. The caller owns the returned call and should await or dispose it so
      /// its resources are released.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.IsRedundancyServerLinuxReply> IsRedundancyServerLinuxAsync(global::GrpcProto.Protos.IsRedundancyServerLinuxRequest request, grpc::CallOptions options)
      {
        // Passes the same descriptor as the blocking form; only the invoker method differs.
        return CallInvoker.AsyncUnaryCall(__Method_IsRedundancyServerLinux, null, options, request);
      }
      /// <summary>
      /// Blocking SynchronizeTagValue with optional settings. The request is handed to the invoker
      /// as given, so changes to it made after the call starts are not guarded against here.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SynchronizeTagValueReply SynchronizeTagValue(global::GrpcProto.Protos.SynchronizeTagValueRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Combines headers, deadline and token into CallOptions before forwarding.
        return SynchronizeTagValue(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Options form of the blocking SynchronizeTagValue call.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SynchronizeTagValueReply SynchronizeTagValue(global::GrpcProto.Protos.SynchronizeTagValueRequest request, grpc::CallOptions options)
      {
        // Blocks until the SynchronizeTagValueReply arrives or the call fails with an
        // RpcException.
        return CallInvoker.BlockingUnaryCall(__Method_SynchronizeTagValue, null, options, request);
      }
      /// <summary>
      /// Async SynchronizeTagValue. Leaving cancellationToken at its default means only a deadline
      /// or disposal of the call can stop it early.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SynchronizeTagValueReply> SynchronizeTagValueAsync(global::GrpcProto.Protos.SynchronizeTagValueRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Forwards to the options overload with freshly built CallOptions.
        return SynchronizeTagValueAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Async options form; the AsyncUnaryCall can be awaited directly because it exposes an
      /// awaiter over its response task.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SynchronizeTagValueReply> SynchronizeTagValueAsync(global::GrpcProto.Protos.SynchronizeTagValueRequest request, grpc::CallOptions options)
      {
        // Uses __Method_SynchronizeTagValue with a null host, like every call in this client.
        return CallInvoker.AsyncUnaryCall(__Method_SynchronizeTagValue, null, options, request);
      }
      /// <summary>
      /// Blocking SendTagValues with optional settings. Any metadata given in headers is sent with
      /// the request alongside the SendTagValuesRequest message.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SendTagValuesReply SendTagValues(global::GrpcProto.Protos.SendTagValuesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Packs the loose arguments and delegates to the options overload.
        return SendTagValues(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Options form of the blocking SendTagValues call.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SendTagValuesReply SendTagValues(global::GrpcProto.Protos.SendTagValuesRequest request, grpc::CallOptions options)
      {
        // Synchronous unary call; the thread is held for the full round trip.
        return CallInvoker.BlockingUnaryCall(__Method_SendTagValues, null, options, request);
      }
      /// <summary>
      /// Async SendTagValues with optional call settings.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SendTagValuesReply> SendTagValuesAsync(global::GrpcProto.Protos.SendTagValuesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Delegates so both async overloads reach the invoker by one path.
        return SendTagValuesAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Async options form returning an AsyncUnaryCall of SendTagValuesReply.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SendTagValuesReply> SendTagValuesAsync(global::GrpcProto.Protos.SendTagValuesRequest request, grpc::CallOptions options)
      {
        // Starts the unary call on __Method_SendTagValues and returns at once.
        return CallInvoker.AsyncUnaryCall(__Method_SendTagValues, null, options, request);
      }
      /// <summary>
      /// Blocking ProcessTagValues with optional settings. For example, a token that is cancelled
      /// after two seconds ends a still-pending call with a Cancelled status, raised as an
      /// RpcException.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ProcessTagValuesReply ProcessTagValues(global::GrpcProto.Protos.ProcessTagValuesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Builds CallOptions from the three optional values and forwards.
        return ProcessTagValues(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Options form of the blocking ProcessTagValues call.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ProcessTagValuesReply ProcessTagValues(global::GrpcProto.Protos.ProcessTagValuesRequest request, grpc::CallOptions options)
      {
        // Blocks on __Method_ProcessTagValues until the reply or an error arrives.
        return CallInvoker.BlockingUnaryCall(__Method_ProcessTagValues, null, options, request);
      }
      /// <summary>
      /// Async ProcessTagValues taking loose settings.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ProcessTagValuesReply> ProcessTagValuesAsync(global::GrpcProto.Protos.ProcessTagValuesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Packs the arguments and forwards to the options overload below.
        return ProcessTagValuesAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Async options form; the response task faults with an RpcException on a non-OK status.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ProcessTagValuesReply> ProcessTagValuesAsync(global::GrpcProto.Protos.ProcessTagValuesRequest request, grpc::CallOptions options)
      {
        // Starts the call through the inherited CallInvoker without waiting.
        return CallInvoker.AsyncUnaryCall(__Method_ProcessTagValues, null, options, request);
      }
      /// <summary>
      /// Blocking AddDynamicTagToRedundant with optional call settings.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.AddDynamicTagToRedundantReply AddDynamicTagToRedundant(global::GrpcProto.Protos.AddDynamicTagToRedundantRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Forwards through CallOptions so that overriding the options overload changes both entry
        // points.
        return AddDynamicTagToRedundant(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Options form of the blocking AddDynamicTagToRedundant call.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.AddDynamicTagToRedundantReply AddDynamicTagToRedundant(global::GrpcProto.Protos.AddDynamicTagToRedundantRequest request, grpc::CallOptions options)
      {
        // Synchronous call on __Method_AddDynamicTagToRedundant with a null host.
        return CallInvoker.BlockingUnaryCall(__Method_AddDynamicTagToRedundant, null, options, request);
      }
      /// <summary>
      /// Async AddDynamicTagToRedundant with loose settings.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.AddDynamicTagToRedundantReply> AddDynamicTagToRedundantAsync(global::GrpcProto.Protos.AddDynamicTagToRedundantRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Packs headers, deadline and token, then delegates.
        return AddDynamicTagToRedundantAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Async options form returning the call object for the caller to await.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.AddDynamicTagToRedundantReply> AddDynamicTagToRedundantAsync(global::GrpcProto.Protos.AddDynamicTagToRedundantRequest request, grpc::CallOptions options)
      {
        // Begins the unary call and returns without blocking.
        return CallInvoker.AsyncUnaryCall(__Method_AddDynamicTagToRedundant, null, options, request);
      }
      /// <summary>
      /// Blocking ClearDynamicTagToRedundant with optional settings.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ClearDynamicTagToRedundantReply ClearDynamicTagToRedundant(global::GrpcProto.Protos.ClearDynamicTagToRedundantRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Builds CallOptions and defers to the options overload.
        return ClearDynamicTagToRedundant(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Options form of the blocking ClearDynamicTagToRedundant call.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ClearDynamicTagToRedundantReply ClearDynamicTagToRedundant(global::GrpcProto.Protos.ClearDynamicTagToRedundantRequest request, grpc::CallOptions options)
      {
        // Holds the thread until the ClearDynamicTagToRedundantReply arrives or an RpcException is
        // thrown.
        return CallInvoker.BlockingUnaryCall(__Method_ClearDynamicTagToRedundant, null, options, request);
      }
      /// <summary>
      /// Async ClearDynamicTagToRedundant with loose settings.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ClearDynamicTagToRedundantReply> ClearDynamicTagToRedundantAsync(global::GrpcProto.Protos.ClearDynamicTagToRedundantRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Forwards to the options overload with a new CallOptions.
        return ClearDynamicTagToRedundantAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Async options form of the same RPC.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ClearDynamicTagToRedundantReply> ClearDynamicTagToRedundantAsync(global::GrpcProto.Protos.ClearDynamicTagToRedundantRequest request, grpc::CallOptions options)
      {
        // Starts the call on __Method_ClearDynamicTagToRedundant and returns immediately.
        return CallInvoker.AsyncUnaryCall(__Method_ClearDynamicTagToRedundant, null, options, request);
      }
      /// <summary>
      /// Blocking RemoveDynamicTagToRedundant with optional settings.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.RemoveDynamicTagToRedundantReply RemoveDynamicTagToRedundant(global::GrpcProto.Protos.RemoveDynamicTagToRedundantRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Packs the loose arguments and delegates.
        return RemoveDynamicTagToRedundant(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Options form of the blocking RemoveDynamicTagToRedundant call.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.RemoveDynamicTagToRedundantReply RemoveDynamicTagToRedundant(global::GrpcProto.Protos.RemoveDynamicTagToRedundantRequest request, grpc::CallOptions options)
      {
        // Synchronous unary call through the inherited invoker.
        return CallInvoker.BlockingUnaryCall(__Method_RemoveDynamicTagToRedundant, null, options, request);
      }
      /// <summary>
      /// Async RemoveDynamicTagToRedundant with loose settings.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.RemoveDynamicTagToRedundantReply> RemoveDynamicTagToRedundantAsync(global::GrpcProto.Protos.RemoveDynamicTagToRedundantRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Routes through CallOptions like every convenience overload in this client.
        return RemoveDynamicTagToRedundantAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Async options form returning an AsyncUnaryCall of RemoveDynamicTagToRedundantReply.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.RemoveDynamicTagToRedundantReply> RemoveDynamicTagToRedundantAsync(global::GrpcProto.Protos.RemoveDynamicTagToRedundantRequest request, grpc::CallOptions options)
      {
        // Starts the call without waiting; the outcome is observed by awaiting the result.
        return CallInvoker.AsyncUnaryCall(__Method_RemoveDynamicTagToRedundant, null, options, request);
      }
      /// <summary>
      /// Blocking UploadHistoryFile. This is a unary RPC, so the whole UploadHistoryFileRequest
      /// travels as one message, and its size is bounded by the channel's message size limits.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.UploadHistoryFileReply UploadHistoryFile(global::GrpcProto.Protos.UploadHistoryFileRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Packs the optional settings and forwards.
        return UploadHistoryFile(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Options form of the blocking UploadHistoryFile call.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.UploadHistoryFileReply UploadHistoryFile(global::GrpcProto.Protos.UploadHistoryFileRequest request, grpc::CallOptions options)
      {
        // Blocks for the whole transfer. A deadline in options is the main guard against a stalled
        // upload holding the thread indefinitely.
        return CallInvoker.BlockingUnaryCall(__Method_UploadHistoryFile, null, options, request);
      }
      /// <summary>
      /// Async UploadHistoryFile with loose settings.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.UploadHistoryFileReply> UploadHistoryFileAsync(global::GrpcProto.Protos.UploadHistoryFileRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Delegates to the options overload with new CallOptions.
        return UploadHistoryFileAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Async options form of the single-message upload.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.UploadHistoryFileReply> UploadHistoryFileAsync(global::GrpcProto.Protos.UploadHistoryFileRequest request, grpc::CallOptions options)
      {
        // Starts the upload call and returns the pending call object.
        return CallInvoker.AsyncUnaryCall(__Method_UploadHistoryFile, null, options, request);
      }
      /// <summary>
      /// Blocking GetHistoryFilesNames with optional settings.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetHistoryFilesNamesReply GetHistoryFilesNames(global::GrpcProto.Protos.GetHistoryFilesNamesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Packs the arguments into CallOptions and forwards.
        return GetHistoryFilesNames(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Options form of the blocking GetHistoryFilesNames call.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetHistoryFilesNamesReply GetHistoryFilesNames(global::GrpcProto.Protos.GetHistoryFilesNamesRequest request, grpc::CallOptions options)
      {
        // Waits synchronously for the reply on __Method_GetHistoryFilesNames.
        return CallInvoker.BlockingUnaryCall(__Method_GetHistoryFilesNames, null, options, request);
      }
      /// <summary>
      /// Async GetHistoryFilesNames with loose settings.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetHistoryFilesNamesReply> GetHistoryFilesNamesAsync(global::GrpcProto.Protos.GetHistoryFilesNamesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Forwards through the options overload.
        return GetHistoryFilesNamesAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Async options form returning the pending call.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetHistoryFilesNamesReply> GetHistoryFilesNamesAsync(global::GrpcProto.Protos.GetHistoryFilesNamesRequest request, grpc::CallOptions options)
      {
        // Starts the unary call without blocking.
        return CallInvoker.AsyncUnaryCall(__Method_GetHistoryFilesNames, null, options, request);
      }
      /// <summary>
      /// Server-streaming call: one DownloadParcialHistoryFilesRequest goes out and any number of
      /// replies may come back. There is no blocking form, because replies arrive over time.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncServerStreamingCall<global::GrpcProto.Protos.DownloadParcialHistoryFilesReply> DownloadParcialHistoryFilesStream(global::GrpcProto.Protos.DownloadParcialHistoryFilesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Packs the loose settings. A deadline here bounds the whole stream, not each individual
        // reply.
        return DownloadParcialHistoryFilesStream(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// The returned call exposes ResponseStream. The caller loops on MoveNext and reads Current;
      /// MoveNext returns false once the server ends the stream, or throws an RpcException if the
      /// call fails.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncServerStreamingCall<global::GrpcProto.Protos.DownloadParcialHistoryFilesReply> DownloadParcialHistoryFilesStream(global::GrpcProto.Protos.DownloadParcialHistoryFilesRequest request, grpc::CallOptions options)
      {
        // AsyncServerStreamingCall sends the single request and opens the reply stream. Disposing
        // the returned call before the stream ends cancels the download.
        return CallInvoker.AsyncServerStreamingCall(__Method_DownloadParcialHistoryFilesStream, null, options, request);
      }
      /// <summary>
      /// Server-streaming download of history files, consumed the same way as the partial download.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncServerStreamingCall<global::GrpcProto.Protos.DownloadHistoryFilesReply> DownloadHistoryFilesStream(global::GrpcProto.Protos.DownloadHistoryFilesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Folds headers, deadline and token into CallOptions. Cancelling the token stops the
        // stream at the next read.
        return DownloadHistoryFilesStream(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Options form. Each DownloadHistoryFilesReply is read in turn from ResponseStream until
      /// MoveNext returns false.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncServerStreamingCall<global::GrpcProto.Protos.DownloadHistoryFilesReply> DownloadHistoryFilesStream(global::GrpcProto.Protos.DownloadHistoryFilesRequest request, grpc::CallOptions options)
      {
        // Opens the stream on __Method_DownloadHistoryFilesStream with a null host and returns
        // without waiting for any reply.
        return CallInvoker.AsyncServerStreamingCall(__Method_DownloadHistoryFilesStream, null, options, request);
      }
      /// <summary>
      /// Blocking GetProprietaryFilesInfo with optional settings.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetProprietaryFilesInfoReply GetProprietaryFilesInfo(global::GrpcProto.Protos.GetProprietaryFilesInfoRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Packs the loose arguments and delegates.
        return GetProprietaryFilesInfo(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Options form of the blocking GetProprietaryFilesInfo call.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetProprietaryFilesInfoReply GetProprietaryFilesInfo(global::GrpcProto.Protos.GetProprietaryFilesInfoRequest request, grpc::CallOptions options)
      {
        // Holds the thread until the reply arrives or an RpcException is thrown.
        return CallInvoker.BlockingUnaryCall(__Method_GetProprietaryFilesInfo, null, options, request);
      }
      /// <summary>
      /// Async GetProprietaryFilesInfo with loose settings.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetProprietaryFilesInfoReply> GetProprietaryFilesInfoAsync(global::GrpcProto.Protos.GetProprietaryFilesInfoRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Forwards to the options overload with new CallOptions.
        return GetProprietaryFilesInfoAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Async options form returning the pending call.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetProprietaryFilesInfoReply> GetProprietaryFilesInfoAsync(global::GrpcProto.Protos.GetProprietaryFilesInfoRequest request, grpc::CallOptions options)
      {
        // Starts the call on __Method_GetProprietaryFilesInfo without blocking.
        return CallInvoker.AsyncUnaryCall(__Method_GetProprietaryFilesInfo, null, options, request);
      }
      /// <summary>
      /// Blocking UploadAlarmHistoryFile. Like UploadHistoryFile, it sends its payload as one unary
      /// request rather than as a stream.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.UploadAlarmHistoryFileReply UploadAlarmHistoryFile(global::GrpcProto.Protos.UploadAlarmHistoryFileRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Packs the optional settings and forwards.
        return UploadAlarmHistoryFile(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Options form of the blocking UploadAlarmHistoryFile call.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.UploadAlarmHistoryFileReply UploadAlarmHistoryFile(global::GrpcProto.Protos.UploadAlarmHistoryFileRequest request, grpc::CallOptions options)
      {
        // Synchronous unary call; a deadline in options limits how long the upload may hold the
        // thread.
        return CallInvoker.BlockingUnaryCall(__Method_UploadAlarmHistoryFile, null, options, request);
      }
      /// <summary>
      /// Async UploadAlarmHistoryFile with loose settings.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.UploadAlarmHistoryFileReply> UploadAlarmHistoryFileAsync(global::GrpcProto.Protos.UploadAlarmHistoryFileRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Delegates through CallOptions, so the async variants share one path to the invoker.
        return UploadAlarmHistoryFileAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Async options form returning an AsyncUnaryCall of UploadAlarmHistoryFileReply.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.UploadAlarmHistoryFileReply> UploadAlarmHistoryFileAsync(global::GrpcProto.Protos.UploadAlarmHistoryFileRequest request, grpc::CallOptions options)
      {
        // Starts the upload and returns at once; failures appear when the returned call is
        // awaited.
        return CallInvoker.AsyncUnaryCall(__Method_UploadAlarmHistoryFile, null, options, request);
      }
    }
  }
}
#endregion
