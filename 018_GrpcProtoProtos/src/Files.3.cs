#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace GrpcProto.Protos {
  public abstract partial class Files
  {
    public partial class FilesClient : grpc::ClientBase<FilesClient>
    {
      /// <summary>
      /// Asynchronous form that takes a prepared CallOptions: it returns as soon as the call is
      /// started, and the caller gets the GetFilesReply by awaiting the returned AsyncUnaryCall or
      /// its ResponseAsync task.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetFilesReply> GetFilesAsync(global::GrpcProto.Protos.GetFilesRequest request, grpc::CallOptions options)
      {
        // The null host argument leaves the target to the channel the invoker was built on;
        // __Method_GetFiles tells the invoker which remote method to reach and how to serialize
        // request and reply.
        return CallInvoker.AsyncUnaryCall(__Method_GetFiles, null, options, request);
      }
      /// <summary>
      /// Convenience overload whose three optional parameters all default to "nothing": no extra
      /// headers, no deadline and a token that is never cancelled, so GetFilesWithOptions(request)
      /// runs with plain channel defaults.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetFilesWithOptionsReply GetFilesWithOptions(global::GrpcProto.Protos.GetFilesWithOptionsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // For example, passing deadline: DateTime.UtcNow.AddSeconds(5) yields CallOptions with
        // null headers, that absolute time and the default token; the deadline is a point in time,
        // not a duration.
        return GetFilesWithOptions(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking form: the calling thread waits here until the server replies, the deadline passes
      /// or the token is cancelled, so avoid calling it from a thread that must stay responsive.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetFilesWithOptionsReply GetFilesWithOptions(global::GrpcProto.Protos.GetFilesWithOptionsRequest request, grpc::CallOptions options)
      {
        // BlockingUnaryCall returns the deserialized reply on success; any non-OK status,
        // including an expired deadline or cancellation, surfaces as an RpcException thrown from
        // this line instead of a null reply.
        return CallInvoker.BlockingUnaryCall(__Method_GetFilesWithOptions, null, options, request);
      }
      /// <summary>
      /// Asynchronous counterpart of the loose-argument blocking overload; the headers, deadline
      /// and token are fixed when the call starts and cannot be changed afterwards through this
      /// method.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetFilesWithOptionsReply> GetFilesWithOptionsAsync(global::GrpcProto.Protos.GetFilesWithOptionsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Because every loose overload forwards here, a subclass that overrides only the
        // CallOptions overload changes the behaviour of both entry points, since these methods are
        // virtual.
        return GetFilesWithOptionsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Takes the caller's CallOptions unchanged, so any headers, deadline, token or credentials
      /// already set on it apply to this GetFilesWithOptions call.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetFilesWithOptionsReply> GetFilesWithOptionsAsync(global::GrpcProto.Protos.GetFilesWithOptionsRequest request, grpc::CallOptions options)
      {
        // A failed call does not throw here; the RpcException appears when the AsyncUnaryCall is
        // awaited. Disposing the returned object before it completes cancels the call.
        return CallInvoker.AsyncUnaryCall(__Method_GetFilesWithOptions, null, options, request);
      }
      /// <summary>
      /// Blocking directory listing with loose arguments; headers, when given, is a Metadata
      /// collection of key and value entries sent to the server before the request body.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetDirectoriesReply GetDirectories(global::GrpcProto.Protos.GetDirectoriesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // A fresh CallOptions is built on every call, so headers or a deadline used for one
        // GetDirectories request never leak into the next one.
        return GetDirectories(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Overload for callers that reuse one CallOptions across several requests, for example a
      /// shared deadline for a batch of directory lookups.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetDirectoriesReply GetDirectories(global::GrpcProto.Protos.GetDirectoriesRequest request, grpc::CallOptions options)
      {
        // Same BlockingUnaryCall path as the other blocking methods; only the descriptor and the
        // request and reply types differ, so error handling is identical across all operations.
        return CallInvoker.BlockingUnaryCall(__Method_GetDirectories, null, options, request);
      }
      /// <summary>
      /// Asynchronous listing with loose arguments; cancelling the token after the call starts ends
      /// it, and awaiting the result then throws an RpcException with StatusCode.Cancelled.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetDirectoriesReply> GetDirectoriesAsync(global::GrpcProto.Protos.GetDirectoriesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Forwards to the CallOptions overload below, which is the single place where the
        // GetDirectories descriptor is handed to the invoker.
        return GetDirectoriesAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Besides the reply, the returned AsyncUnaryCall exposes the server's response headers, and
      /// after completion its status and trailers, which the blocking form does not return.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetDirectoriesReply> GetDirectoriesAsync(global::GrpcProto.Protos.GetDirectoriesRequest request, grpc::CallOptions options)
      {
        // AsyncUnaryCall is started immediately by the invoker; the caller does not need a
        // separate start step before awaiting it.
        return CallInvoker.AsyncUnaryCall(__Method_GetDirectories, null, options, request);
      }
      /// <summary>
      /// Blocking write with loose arguments; whatever the WriteRequest carries is sent in one
      /// message and the single WriteReply comes back in one message, with no streaming.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.WriteReply Write(global::GrpcProto.Protos.WriteRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // With no deadline supplied, a write to an unresponsive server waits indefinitely unless
        // the token is cancelled, so callers that cannot block forever should pass one.
        return Write(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking write that takes a prepared CallOptions; a deadline already in the past makes the
      /// call fail at once with StatusCode.DeadlineExceeded.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.WriteReply Write(global::GrpcProto.Protos.WriteRequest request, grpc::CallOptions options)
      {
        // If the deadline or cancellation ends the call, the client cannot tell from the
        // RpcException alone whether the server had already applied the write.
        return CallInvoker.BlockingUnaryCall(__Method_Write, null, options, request);
      }
      /// <summary>
      /// Asynchronous write with loose arguments; like every loose overload here it only builds
      /// CallOptions and delegates.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.WriteReply> WriteAsync(global::GrpcProto.Protos.WriteRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Passing a token that is already cancelled makes the returned call finish as cancelled
        // instead of reaching the server's reply.
        return WriteAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Asynchronous write with caller-supplied CallOptions, returning the call object without
      /// waiting for the WriteReply.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.WriteReply> WriteAsync(global::GrpcProto.Protos.WriteRequest request, grpc::CallOptions options)
      {
        // Awaiting the returned call yields the WriteReply; not awaiting or disposing it leaves
        // the call running until it completes or its deadline passes.
        return CallInvoker.AsyncUnaryCall(__Method_Write, null, options, request);
      }
      /// <summary>
      /// First call of the project-download group; the client does not tie it to DownloadProject or
      /// FinalizeDownloadProject, so any value linking them must travel in the request and reply
      /// messages.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.InitializeDownloadProjectReply InitializeDownloadProject(global::GrpcProto.Protos.InitializeDownloadProjectRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Defaults produce a call with no deadline and no headers, matching every other loose
        // overload in this client.
        return InitializeDownloadProject(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking project-download setup with caller-supplied CallOptions.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.InitializeDownloadProjectReply InitializeDownloadProject(global::GrpcProto.Protos.InitializeDownloadProjectRequest request, grpc::CallOptions options)
      {
        // A failure here throws RpcException before any DownloadProject call is made, letting the
        // caller stop the sequence early.
        return CallInvoker.BlockingUnaryCall(__Method_InitializeDownloadProject, null, options, request);
      }
      /// <summary>
      /// Asynchronous project-download setup with loose arguments.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.InitializeDownloadProjectReply> InitializeDownloadProjectAsync(global::GrpcProto.Protos.InitializeDownloadProjectRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Delegates to the CallOptions overload so both asynchronous entry points share one call
        // site.
        return InitializeDownloadProjectAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Asynchronous setup taking prepared CallOptions; the reply must be awaited before its
      /// contents can be sent on in a DownloadProject request.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.InitializeDownloadProjectReply> InitializeDownloadProjectAsync(global::GrpcProto.Protos.InitializeDownloadProjectRequest request, grpc::CallOptions options)
      {
        // Starts the InitializeDownloadProject call through the invoker and returns without
        // blocking.
        return CallInvoker.AsyncUnaryCall(__Method_InitializeDownloadProject, null, options, request);
      }
      /// <summary>
      /// Blocking project download with loose arguments; each call is a single request and reply,
      /// so a download split into pieces takes one call per piece.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.DownloadProjectReply DownloadProject(global::GrpcProto.Protos.DownloadProjectRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // A deadline set here bounds only this one piece of the download, not the whole Initialize
        // to Finalize sequence.
        return DownloadProject(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking project download taking prepared CallOptions.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.DownloadProjectReply DownloadProject(global::GrpcProto.Protos.DownloadProjectRequest request, grpc::CallOptions options)
      {
        // Blocks until this single DownloadProjectReply arrives or the call fails.
        return CallInvoker.BlockingUnaryCall(__Method_DownloadProject, null, options, request);
      }
      /// <summary>
      /// Asynchronous project download with loose arguments.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.DownloadProjectReply> DownloadProjectAsync(global::GrpcProto.Protos.DownloadProjectRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Forwards headers, deadline and token unchanged inside a new CallOptions.
        return DownloadProjectAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Asynchronous project download with prepared CallOptions; several of these calls can be
      /// outstanding at once, since the client itself orders nothing.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.DownloadProjectReply> DownloadProjectAsync(global::GrpcProto.Protos.DownloadProjectRequest request, grpc::CallOptions options)
      {
        // Hands the request to the invoker under the DownloadProject descriptor and returns the
        // pending call.
        return CallInvoker.AsyncUnaryCall(__Method_DownloadProject, null, options, request);
      }
      /// <summary>
      /// Last call of the project-download group, sent like the others as one independent request
      /// with no link kept by the client.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.FinalizeDownloadProjectReply FinalizeDownloadProject(global::GrpcProto.Protos.FinalizeDownloadProjectRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Defaults leave the call without a deadline or extra headers.
        return FinalizeDownloadProject(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking finalize with caller-supplied CallOptions.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.FinalizeDownloadProjectReply FinalizeDownloadProject(global::GrpcProto.Protos.FinalizeDownloadProjectRequest request, grpc::CallOptions options)
      {
        // Errors come back as RpcException, as for the other blocking methods.
        return CallInvoker.BlockingUnaryCall(__Method_FinalizeDownloadProject, null, options, request);
      }
      /// <summary>
      /// Asynchronous finalize with loose arguments.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.FinalizeDownloadProjectReply> FinalizeDownloadProjectAsync(global::GrpcProto.Protos.FinalizeDownloadProjectRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Delegates to the CallOptions overload.
        return FinalizeDownloadProjectAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Asynchronous finalize with prepared CallOptions.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.FinalizeDownloadProjectReply> FinalizeDownloadProjectAsync(global::GrpcProto.Protos.FinalizeDownloadProjectRequest request, grpc::CallOptions options)
      {
        // Starts FinalizeDownloadProject and returns the call to await.
        return CallInvoker.AsyncUnaryCall(__Method_FinalizeDownloadProject, null, options, request);
      }
      /// <summary>
      /// First call of the video-download group, shaped exactly like the project-download group but
      /// with its own request and reply types.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.InitializeDownloadVideoReply InitializeDownloadVideo(global::GrpcProto.Protos.InitializeDownloadVideoRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Builds CallOptions from the optional arguments and forwards.
        return InitializeDownloadVideo(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking video-download setup with prepared CallOptions.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.InitializeDownloadVideoReply InitializeDownloadVideo(global::GrpcProto.Protos.InitializeDownloadVideoRequest request, grpc::CallOptions options)
      {
        // Waits for InitializeDownloadVideoReply or throws RpcException.
        return CallInvoker.BlockingUnaryCall(__Method_InitializeDownloadVideo, null, options, request);
      }
      /// <summary>
      /// Asynchronous video-download setup with loose arguments.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.InitializeDownloadVideoReply> InitializeDownloadVideoAsync(global::GrpcProto.Protos.InitializeDownloadVideoRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Forwards to the CallOptions overload below.
        return InitializeDownloadVideoAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Asynchronous video-download setup with prepared CallOptions.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.InitializeDownloadVideoReply> InitializeDownloadVideoAsync(global::GrpcProto.Protos.InitializeDownloadVideoRequest request, grpc::CallOptions options)
      {
        // Returns the started InitializeDownloadVideo call without waiting.
        return CallInvoker.AsyncUnaryCall(__Method_InitializeDownloadVideo, null, options, request);
      }
      /// <summary>
      /// Blocking video download with loose arguments; one request yields one DownloadVideoReply.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.DownloadVideoReply DownloadVideo(global::GrpcProto.Protos.DownloadVideoRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // A fresh CallOptions per call keeps each video piece's deadline independent.
        return DownloadVideo(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking video download with prepared CallOptions.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.DownloadVideoReply DownloadVideo(global::GrpcProto.Protos.DownloadVideoRequest request, grpc::CallOptions options)
      {
        // Blocks until the DownloadVideoReply arrives or an RpcException is thrown.
        return CallInvoker.BlockingUnaryCall(__Method_DownloadVideo, null, options, request);
      }
      /// <summary>
      /// Asynchronous video download with loose arguments.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.DownloadVideoReply> DownloadVideoAsync(global::GrpcProto.Protos.DownloadVideoRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Delegates to the CallOptions overload.
        return DownloadVideoAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Asynchronous video download with prepared CallOptions.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.DownloadVideoReply> DownloadVideoAsync(global::GrpcProto.Protos.DownloadVideoRequest request, grpc::CallOptions options)
      {
        // Starts DownloadVideo and hands back the pending call.
        return CallInvoker.AsyncUnaryCall(__Method_DownloadVideo, null, options, request);
      }
      /// <summary>
      /// Last call of the video-download group; the client keeps nothing from earlier calls, so the
      /// request must carry what the server needs.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.FinalizeDownloadVideoReply FinalizeDownloadVideo(global::GrpcProto.Protos.FinalizeDownloadVideoRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Defaults leave the finalize call without a deadline.
        return FinalizeDownloadVideo(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.FinalizeDownloadVideoReply FinalizeDownloadVideo(global::GrpcProto.Protos.FinalizeDownloadVideoRequest request, grpc::CallOptions options)
      {
        // Blocking finalize, failing through RpcException like every blocking method here.
        return CallInvoker.BlockingUnaryCall(__Method_FinalizeDownloadVideo, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.FinalizeDownloadVideoReply> FinalizeDownloadVideoAsync(global::GrpcProto.Protos.FinalizeDownloadVideoRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Forwards the loose arguments inside a new CallOptions.
        return FinalizeDownloadVideoAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.FinalizeDownloadVideoReply> FinalizeDownloadVideoAsync(global::GrpcProto.Protos.FinalizeDownloadVideoRequest request, grpc::CallOptions options)
      {
        // Starts FinalizeDownloadVideo and returns the pending call.
        return CallInvoker.AsyncUnaryCall(__Method_FinalizeDownloadVideo, null, options, request);
      }
      /// <summary>
      /// First call of the CSV-reading group, again an independent request and reply.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.InitializeReadCsvReply InitializeReadCsv(global::GrpcProto.Protos.InitializeReadCsvRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Packs the optional arguments into CallOptions and forwards.
        return InitializeReadCsv(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.InitializeReadCsvReply InitializeReadCsv(global::GrpcProto.Protos.InitializeReadCsvRequest request, grpc::CallOptions options)
      {
        // Blocks for InitializeReadCsvReply or throws RpcException.
        return CallInvoker.BlockingUnaryCall(__Method_InitializeReadCsv, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.InitializeReadCsvReply> InitializeReadCsvAsync(global::GrpcProto.Protos.InitializeReadCsvRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Asynchronous setup delegates to the CallOptions overload.
        return InitializeReadCsvAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.InitializeReadCsvReply> InitializeReadCsvAsync(global::GrpcProto.Protos.InitializeReadCsvRequest request, grpc::CallOptions options)
      {
        // Starts InitializeReadCsv and returns without blocking.
        return CallInvoker.AsyncUnaryCall(__Method_InitializeReadCsv, null, options, request);
      }
      /// <summary>
      /// Blocking CSV read; each call returns one ReadCsvReply, so reading a large file piece by
      /// piece takes repeated calls.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ReadCsvReply ReadCsv(global::GrpcProto.Protos.ReadCsvRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Each repeated read gets its own CallOptions, so a deadline must be passed again on every
        // call.
        return ReadCsv(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ReadCsvReply ReadCsv(global::GrpcProto.Protos.ReadCsvRequest request, grpc::CallOptions options)
      {
        // Waits for ReadCsvReply or throws RpcException.
        return CallInvoker.BlockingUnaryCall(__Method_ReadCsv, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ReadCsvReply> ReadCsvAsync(global::GrpcProto.Protos.ReadCsvRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Forwards the loose arguments to the CallOptions overload.
        return ReadCsvAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ReadCsvReply> ReadCsvAsync(global::GrpcProto.Protos.ReadCsvRequest request, grpc::CallOptions options)
      {
        // Starts ReadCsv and returns the pending call.
        return CallInvoker.AsyncUnaryCall(__Method_ReadCsv, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.FinalizeReadCsvReply FinalizeReadCsv(global::GrpcProto.Protos.FinalizeReadCsvRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Finalize call of the CSV-reading group, forwarding like the others.
        return FinalizeReadCsv(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.FinalizeReadCsvReply FinalizeReadCsv(global::GrpcProto.Protos.FinalizeReadCsvRequest request, grpc::CallOptions options)
      {
        // Blocks for FinalizeReadCsvReply or throws RpcException.
        return CallInvoker.BlockingUnaryCall(__Method_FinalizeReadCsv, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.FinalizeReadCsvReply> FinalizeReadCsvAsync(global::GrpcProto.Protos.FinalizeReadCsvRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Delegates to the CallOptions overload.
        return FinalizeReadCsvAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.FinalizeReadCsvReply> FinalizeReadCsvAsync(global::GrpcProto.Protos.FinalizeReadCsvRequest request, grpc::CallOptions options)
      {
        // Starts FinalizeReadCsv and returns the pending call.
        return CallInvoker.AsyncUnaryCall(__Method_FinalizeReadCsv, null, options, request);
      }
      /// <summary>
      /// Blocking CSV write with loose arguments; it is not part of the three-step reading group
      /// and is sent as a single request.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.WriteCsvReply WriteCsv(global::GrpcProto.Protos.WriteCsvRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Builds CallOptions from the optional arguments and forwards.
        return WriteCsv(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.WriteCsvReply WriteCsv(global::GrpcProto.Protos.WriteCsvRequest request, grpc::CallOptions options)
      {
        // Waits for WriteCsvReply or throws RpcException.
        return CallInvoker.BlockingUnaryCall(__Method_WriteCsv, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.WriteCsvReply> WriteCsvAsync(global::GrpcProto.Protos.WriteCsvRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Asynchronous CSV write delegates to the CallOptions overload.
        return WriteCsvAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.WriteCsvReply> WriteCsvAsync(global::GrpcProto.Protos.WriteCsvRequest request, grpc::CallOptions options)
      {
        // Starts WriteCsv and returns the pending call.
        return CallInvoker.AsyncUnaryCall(__Method_WriteCsv, null, options, request);
      }
      /// <summary>
      /// Blocking check with loose arguments; whatever comparison it makes is done by the server
      /// and returned in CheckCsvLastModifiedReply.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.CheckCsvLastModifiedReply CheckCsvLastModified(global::GrpcProto.Protos.CheckCsvLastModifiedRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Defaults give the check no deadline and no headers.
        return CheckCsvLastModified(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.CheckCsvLastModifiedReply CheckCsvLastModified(global::GrpcProto.Protos.CheckCsvLastModifiedRequest request, grpc::CallOptions options)
      {
        // Waits for the reply or throws RpcException.
        return CallInvoker.BlockingUnaryCall(__Method_CheckCsvLastModified, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.CheckCsvLastModifiedReply> CheckCsvLastModifiedAsync(global::GrpcProto.Protos.CheckCsvLastModifiedRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Forwards to the CallOptions overload.
        return CheckCsvLastModifiedAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.CheckCsvLastModifiedReply> CheckCsvLastModifiedAsync(global::GrpcProto.Protos.CheckCsvLastModifiedRequest request, grpc::CallOptions options)
      {
        // Starts CheckCsvLastModified and returns the pending call.
        return CallInvoker.AsyncUnaryCall(__Method_CheckCsvLastModified, null, options, request);
      }
      /// <summary>
      /// Blocking string read with loose arguments, following the same pattern as every other
      /// blocking loose overload.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.XmlReadStringReply XmlReadString(global::GrpcProto.Protos.XmlReadStringRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Forwards to the CallOptions overload of XmlReadString, which makes the blocking call.
        return XmlReadString(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
    }
  }
}
#endregion
