#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace GrpcProto.Protos {
  /// <summary>
  /// GRPC interface.
  /// </summary>
  public abstract partial class MasterListener
  {
    /// <summary>Client for MasterListener</summary>
    public partial class MasterListenerClient : grpc::ClientBase<MasterListenerClient>
    {
      /// <summary>Uploads a recipe file.</summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.UploadRecipeFileReply UploadRecipeFile(global::GrpcProto.Protos.UploadRecipeFileRequest request, grpc::CallOptions options)
      {
        // Blocks the calling thread until the reply arrives or the call fails. A failed call
        // throws RpcException, and a missed deadline surfaces as status DeadlineExceeded. The null
        // host argument lets the channel pick its own target.
        return CallInvoker.BlockingUnaryCall(__Method_UploadRecipeFile, null, options, request);
      }
      /// <summary>The asynchronous version of the UploadRecipeFile</summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.UploadRecipeFileReply> UploadRecipeFileAsync(global::GrpcProto.Protos.UploadRecipeFileRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Default values give no extra metadata, no deadline and no cancellation, so the call can
        // wait indefinitely. Pass a deadline when the master may be unreachable.
        return UploadRecipeFileAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>The asynchronous version of the UploadRecipeFile</summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.UploadRecipeFileReply> UploadRecipeFileAsync(global::GrpcProto.Protos.UploadRecipeFileRequest request, grpc::CallOptions options)
      {
        // Returns at once and the server is contacted in the background. Errors show up as
        // RpcException when the returned call is awaited, or when its ResponseAsync is read.
        return CallInvoker.AsyncUnaryCall(__Method_UploadRecipeFile, null, options, request);
      }
      /// <summary>
      /// Download files
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncServerStreamingCall<global::GrpcProto.Protos.DownloadRecipeFilesReply> DownloadRecipeFilesStream(global::GrpcProto.Protos.DownloadRecipeFilesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // The deadline covers the whole stream, not each reply. A large download needs a deadline
        // long enough for every reply to arrive.
        return DownloadRecipeFilesStream(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Download files
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncServerStreamingCall<global::GrpcProto.Protos.DownloadRecipeFilesReply> DownloadRecipeFilesStream(global::GrpcProto.Protos.DownloadRecipeFilesRequest request, grpc::CallOptions options)
      {
        // The stream starts when this returns. Read replies through ResponseStream.MoveNext until
        // it returns false. Dispose the call to cancel a stream that is still open, or to release
        // it after the last reply.
        return CallInvoker.AsyncServerStreamingCall(__Method_DownloadRecipeFilesStream, null, options, request);
      }
      /// <summary>
      /// License
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetRedundancyLicenseInfoReply GetRedundancyLicenseInfo(global::GrpcProto.Protos.GetRedundancyLicenseInfoRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // This overload and the options overload end in the same blocking call. Any extra metadata
        // must go in headers here or in the CallOptions of the other overload.
        return GetRedundancyLicenseInfo(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// License
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetRedundancyLicenseInfoReply GetRedundancyLicenseInfo(global::GrpcProto.Protos.GetRedundancyLicenseInfoRequest request, grpc::CallOptions options)
      {
        // Blocks the caller like the upload overload. With no deadline in the options, a master
        // that never answers keeps this thread waiting until the token is cancelled.
        return CallInvoker.BlockingUnaryCall(__Method_GetRedundancyLicenseInfo, null, options, request);
      }
      /// <summary>
      /// License
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetRedundancyLicenseInfoReply> GetRedundancyLicenseInfoAsync(global::GrpcProto.Protos.GetRedundancyLicenseInfoRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Same defaults as the upload overload, so no deadline applies unless one is given.
        return GetRedundancyLicenseInfoAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// License
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetRedundancyLicenseInfoReply> GetRedundancyLicenseInfoAsync(global::GrpcProto.Protos.GetRedundancyLicenseInfoRequest request, grpc::CallOptions options)
      {
        // Failures surface only when the returned call is awaited. Dispose the call if the result
        // is abandoned so the pending request is cancelled.
        return CallInvoker.AsyncUnaryCall(__Method_GetRedundancyLicenseInfo, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected override MasterListenerClient NewInstance(ClientBaseConfiguration configuration)
      {
        // ClientBase calls this when it derives a client with changed settings, for example
        // through WithHost. The new client shares the configuration, and with it the channel
        // invoker.
        return new MasterListenerClient(configuration);
      }
    }

  }
}
#endregion
