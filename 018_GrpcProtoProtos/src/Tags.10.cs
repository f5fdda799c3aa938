/*
 * Client-side calls for the Tags gRPC service: DeleteNotificationAsync, plus GetViewerTags in
 * blocking and async forms. Each overload that takes loose headers, deadline and cancellation
 * token packs them into CallOptions and forwards to its CallOptions overload. That overload hands
 * the method descriptor, options and request to the CallInvoker inherited from ClientBase.
 */
#pragma warning disable 0414, 1591, 8981
#region Designer generated code

using grpc = global::Grpc.Core;
using System.Threading;
namespace GrpcProto.Protos {
  public abstract partial class Tags
    {
      public partial class TagsClient : grpc::ClientBase<TagsClient>
      {
          [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
          public virtual grpc::AsyncUnaryCall<DeleteNotificationReply> DeleteNotificationAsync(DeleteNotificationRequest request, grpc::CallOptions options)
          {
              // A null host lets the invoker use its configured target. The call object returns at
              // once, and its response task completes when the reply arrives.
              return CallInvoker.AsyncUnaryCall(__Method_DeleteNotification, null, options, request);
          }

          [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
          public virtual GetViewerTagsReply GetViewerTags(GetViewerTagsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, CancellationToken cancellationToken = default(CancellationToken))
          {
              // A null deadline means no deadline, and the default token never cancels, so an
              // argument-free call waits until the server answers.
              return GetViewerTags(request, new grpc::CallOptions(headers, deadline, cancellationToken));
          }
          [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
          public virtual GetViewerTagsReply GetViewerTags(GetViewerTagsRequest request, grpc::CallOptions options)
          {
              // Blocks the calling thread until the reply arrives. A non-OK status surfaces as an
              // RpcException rather than a reply.
              return CallInvoker.BlockingUnaryCall(__Method_GetViewerTags, null, options, request);
          }
          [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
          public virtual grpc::AsyncUnaryCall<GetViewerTagsReply> GetViewerTagsAsync(GetViewerTagsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, CancellationToken cancellationToken = default(CancellationToken))
          {
              // Same packing as the blocking overload, so both forms honour identical headers,
              // deadline and cancellation.
              return GetViewerTagsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
          }
          [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
          public virtual grpc::AsyncUnaryCall<GetViewerTagsReply> GetViewerTagsAsync(GetViewerTagsRequest request, grpc::CallOptions options)
          {
              // Uses the same descriptor as the blocking form, so both reach the same remote
              // method.
              return CallInvoker.AsyncUnaryCall(__Method_GetViewerTags, null, options, request);
          }
          /// <summary>Creates a new client for Tags</summary>
          /// <param name="configuration">The client configuration.</param>
          [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
          protected override TagsClient NewInstance(ClientBaseConfiguration configuration)
          {
              // ClientBase calls this when it derives a client with altered configuration, for
              // example through WithHost.
              return new TagsClient(configuration);
          }
      }
    }
}
#endregion
