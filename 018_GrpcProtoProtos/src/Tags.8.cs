/*
 * Client-side calls for the Tags remote service. They cover reading and finalizing UDTs, creating
 * tag documents, tags, arrays, dynamic tags and data-type documents and tags, deleting tags, and
 * querying communication, history, alarm history, alarm, trigger and simulation information. Most
 * operations have a convenience overload that packs optional headers, deadline and cancellation
 * token into a CallOptions and forwards to an overload that takes CallOptions directly. That
 * overload passes the request and a per-operation method descriptor to the inherited CallInvoker,
 * which either blocks for the reply or returns a pending AsyncUnaryCall. None of these methods
 * touches instance state, so nothing here enforces any order between calls.
 */
#pragma warning disable 0414, 1591, 8981
#region Designer generated code

using grpc = global::Grpc.Core;

namespace GrpcProto.Protos {
  public static partial class Tags
  {
    public partial class TagsClient : grpc::ClientBase<TagsClient>
    {
      /// <summary>
      ///  UDTs
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ReadAllUDTsReply ReadAllUDTs(global::GrpcProto.Protos.ReadAllUDTsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Bundles the loose arguments into one CallOptions and defers to the options overload, so
        // any behaviour added there by a subclass also applies here. Null headers send no extra
        // metadata, a null deadline leaves the call without a time limit, and the default token
        // can never be cancelled.
        return ReadAllUDTs(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///  UDTs
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ReadAllUDTsReply ReadAllUDTs(global::GrpcProto.Protos.ReadAllUDTsRequest request, grpc::CallOptions options)
      {
        // BlockingUnaryCall holds the calling thread until the server replies or the call fails,
        // and a failure surfaces as an RpcException instead of a reply. The null argument is the
        // host, which leaves the channel's own target in effect.
        return CallInvoker.BlockingUnaryCall(__Method_ReadAllUDTs, null, options, request);
      }
      /// <summary>
      ///  UDTs
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ReadAllUDTsReply> ReadAllUDTsAsync(global::GrpcProto.Protos.ReadAllUDTsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Same argument packing as the blocking version. A deadline is read as an absolute UTC
        // instant, so DateTime.UtcNow.AddSeconds(5) gives the call five seconds from the moment it
        // is made, not five seconds after it starts.
        return ReadAllUDTsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///  UDTs
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ReadAllUDTsReply> ReadAllUDTsAsync(global::GrpcProto.Protos.ReadAllUDTsRequest request, grpc::CallOptions options)
      {
        // Returns as soon as the call is started. Awaiting the AsyncUnaryCall yields the
        // ReadAllUDTsReply or throws RpcException. Disposing it before completion cancels the
        // call, so an abandoned call should be disposed instead of being left running.
        return CallInvoker.AsyncUnaryCall(__Method_ReadAllUDTs, null, options, request);
      }
      /// <summary>
      /// FinalizeGetUDTs is a separate unary call with its own descriptor and request type. No
      /// state is carried over from ReadAllUDTs, so any data the server needs to link the two calls
      /// must travel in the request.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.FinalizeGetUDTsReply FinalizeGetUDTs(global::GrpcProto.Protos.FinalizeGetUDTsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // The CallOptions is built fresh on every call and never stored, so values passed here
        // affect this invocation only.
        return FinalizeGetUDTs(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.FinalizeGetUDTsReply FinalizeGetUDTs(global::GrpcProto.Protos.FinalizeGetUDTsRequest request, grpc::CallOptions options)
      {
        // Blocks like ReadAllUDTs. Calling it on a UI or request-handling thread stalls that
        // thread for the full round trip, up to the deadline when one is set.
        return CallInvoker.BlockingUnaryCall(__Method_FinalizeGetUDTs, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.FinalizeGetUDTsReply> FinalizeGetUDTsAsync(global::GrpcProto.Protos.FinalizeGetUDTsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Delegates to the options overload below, which is virtual. A test double that overrides
        // only the options overloads therefore also intercepts calls made through this one.
        return FinalizeGetUDTsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.FinalizeGetUDTsReply> FinalizeGetUDTsAsync(global::GrpcProto.Protos.FinalizeGetUDTsRequest request, grpc::CallOptions options)
      {
        // Only starts the call. If the returned AsyncUnaryCall is never awaited, a server error
        // goes unobserved.
        return CallInvoker.AsyncUnaryCall(__Method_FinalizeGetUDTs, null, options, request);
      }
      /// <summary>
      ///  Tags
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.CreateTagDocumentReply CreateTagDocument(global::GrpcProto.Protos.CreateTagDocumentRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Entry point for creating a tag document. Header metadata passed here is sent with just
        // this request and is not added to later calls.
        return CreateTagDocument(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///  Tags
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.CreateTagDocumentReply CreateTagDocument(global::GrpcProto.Protos.CreateTagDocumentRequest request, grpc::CallOptions options)
      {
        // Uses the CreateTagDocument descriptor, which pairs the request and reply message types
        // used for serialization. Passing the descriptor of another operation would route the
        // bytes to the wrong server method.
        return CallInvoker.BlockingUnaryCall(__Method_CreateTagDocument, null, options, request);
      }
      /// <summary>
      ///  Tags
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.CreateTagDocumentReply> CreateTagDocumentAsync(global::GrpcProto.Protos.CreateTagDocumentRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Converts the optional parameters to CallOptions. A cancellation token that is already
        // cancelled makes the call end with a Cancelled status instead of reaching the server
        // normally.
        return CreateTagDocumentAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///  Tags
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.CreateTagDocumentReply> CreateTagDocumentAsync(global::GrpcProto.Protos.CreateTagDocumentRequest request, grpc::CallOptions options)
      {
        // The reply arrives through the returned object. Response headers can be read from
        // ResponseHeadersAsync before the reply completes, and the final status is available from
        // GetStatus once the call has finished.
        return CallInvoker.AsyncUnaryCall(__Method_CreateTagDocument, null, options, request);
      }
      /// <summary>
      /// Single-tag creation follows the same unary pattern as tag documents: one request message
      /// in, one reply message out, with no streaming.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.CreateTagReply CreateTag(global::GrpcProto.Protos.CreateTagRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // The optional parameters default to no headers, no deadline and no cancellation, so a
        // bare CreateTag(request) can wait indefinitely when the server does not respond.
        return CreateTag(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.CreateTagReply CreateTag(global::GrpcProto.Protos.CreateTagRequest request, grpc::CallOptions options)
      {
        // Blocking call through the CreateTag descriptor. The reply object is returned only on
        // success, and every failure path throws instead.
        return CallInvoker.BlockingUnaryCall(__Method_CreateTag, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.CreateTagReply> CreateTagAsync(global::GrpcProto.Protos.CreateTagRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Asynchronous twin of CreateTag. It forwards through CallOptions exactly as the blocking
        // overloads do, so both paths honour the same deadline and token.
        return CreateTagAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.CreateTagReply> CreateTagAsync(global::GrpcProto.Protos.CreateTagRequest request, grpc::CallOptions options)
      {
        // Because AsyncUnaryCall completes on the gRPC side, a cancelled token or an expired
        // deadline shows up as an RpcException when the result is awaited, not as a return value.
        return CallInvoker.AsyncUnaryCall(__Method_CreateTag, null, options, request);
      }
      /// <summary>
      /// Array creation has its own request and reply types but otherwise mirrors CreateTag, down
      /// to the default-argument rules.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.CreateArrayReply CreateArray(global::GrpcProto.Protos.CreateArrayRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return CreateArray(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.CreateArrayReply CreateArray(global::GrpcProto.Protos.CreateArrayRequest request, grpc::CallOptions options)
      {
        // Holds the caller until the server answers. For example, with a deadline of
        // DateTime.UtcNow.AddSeconds(2) and a server that needs three seconds, this throws
        // RpcException with DeadlineExceeded after about two seconds.
        return CallInvoker.BlockingUnaryCall(__Method_CreateArray, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.CreateArrayReply> CreateArrayAsync(global::GrpcProto.Protos.CreateArrayRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Same packing step as the other async convenience overloads. Passing headers, deadline
        // and token here is equivalent to building the CallOptions yourself and calling the
        // overload below.
        return CreateArrayAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.CreateArrayReply> CreateArrayAsync(global::GrpcProto.Protos.CreateArrayRequest request, grpc::CallOptions options)
      {
        // Starts the CreateArray call without blocking. Several such calls can be in flight at
        // once on the same client, because no instance state is touched here.
        return CallInvoker.AsyncUnaryCall(__Method_CreateArray, null, options, request);
      }
      /// <summary>
      /// Dynamic-tag creation is another independent unary operation, and this overload only adapts
      /// arguments for the options overload beneath it.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.CreateDynamicTagReply CreateDynamicTag(global::GrpcProto.Protos.CreateDynamicTagRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return CreateDynamicTag(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.CreateDynamicTagReply CreateDynamicTag(global::GrpcProto.Protos.CreateDynamicTagRequest request, grpc::CallOptions options)
      {
        // Blocking unary call through the CreateDynamicTag descriptor. The null host keeps the
        // channel's configured endpoint.
        return CallInvoker.BlockingUnaryCall(__Method_CreateDynamicTag, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.CreateDynamicTagReply> CreateDynamicTagAsync(global::GrpcProto.Protos.CreateDynamicTagRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Forwards through CallOptions like the rest of the async convenience overloads.
        return CreateDynamicTagAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.CreateDynamicTagReply> CreateDynamicTagAsync(global::GrpcProto.Protos.CreateDynamicTagRequest request, grpc::CallOptions options)
      {
        // The pending call must be awaited or disposed. Disposing cancels it if it is still
        // running, and the reply becomes unavailable.
        return CallInvoker.AsyncUnaryCall(__Method_CreateDynamicTag, null, options, request);
      }
      /// <summary>
      ///  Data types
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.CreateDataTypeDocReply CreateDataTypeDoc(global::GrpcProto.Protos.CreateDataTypeDocRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Data-type document creation. The optional arguments become a single CallOptions so that
        // the options overload is the only place that talks to the invoker.
        return CreateDataTypeDoc(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///  Data types
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.CreateDataTypeDocReply CreateDataTypeDoc(global::GrpcProto.Protos.CreateDataTypeDocRequest request, grpc::CallOptions options)
      {
        // Blocks until the CreateDataTypeDoc reply arrives or an RpcException is raised for a
        // failed status, a passed deadline or a cancellation.
        return CallInvoker.BlockingUnaryCall(__Method_CreateDataTypeDoc, null, options, request);
      }
      /// <summary>
      ///  Data types
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.CreateDataTypeDocReply> CreateDataTypeDocAsync(global::GrpcProto.Protos.CreateDataTypeDocRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Async form of CreateDataTypeDoc. A deadline of DateTime.MaxValue behaves like passing
        // null, because no finite limit applies.
        return CreateDataTypeDocAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///  Data types
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.CreateDataTypeDocReply> CreateDataTypeDocAsync(global::GrpcProto.Protos.CreateDataTypeDocRequest request, grpc::CallOptions options)
      {
        // Returns the pending call at once, and awaiting it yields the CreateDataTypeDocReply.
        return CallInvoker.AsyncUnaryCall(__Method_CreateDataTypeDoc, null, options, request);
      }
      /// <summary>
      /// Creates a single data-type tag, the per-item counterpart to the document call above. The
      /// two calls share no state on this client.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.CreateDataTypeTagReply CreateDataTypeTag(global::GrpcProto.Protos.CreateDataTypeTagRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return CreateDataTypeTag(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.CreateDataTypeTagReply CreateDataTypeTag(global::GrpcProto.Protos.CreateDataTypeTagRequest request, grpc::CallOptions options)
      {
        // Synchronous call through the CreateDataTypeTag descriptor. An exception here means no
        // reply was received, and it does not tell whether the server applied the change before
        // failing.
        return CallInvoker.BlockingUnaryCall(__Method_CreateDataTypeTag, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.CreateDataTypeTagReply> CreateDataTypeTagAsync(global::GrpcProto.Protos.CreateDataTypeTagRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return CreateDataTypeTagAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.CreateDataTypeTagReply> CreateDataTypeTagAsync(global::GrpcProto.Protos.CreateDataTypeTagRequest request, grpc::CallOptions options)
      {
        // Non-blocking start of CreateDataTypeTag. Errors are delivered only when the returned
        // call is awaited.
        return CallInvoker.AsyncUnaryCall(__Method_CreateDataTypeTag, null, options, request);
      }
      /// <summary>
      /// Tag deletion uses the same unary shape as creation. The client adds no confirmation step,
      /// so the request is sent as soon as this is called.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.DeleteTagReply DeleteTag(global::GrpcProto.Protos.DeleteTagRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return DeleteTag(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.DeleteTagReply DeleteTag(global::GrpcProto.Protos.DeleteTagRequest request, grpc::CallOptions options)
      {
        // Blocks for the DeleteTag reply. If a timeout or cancellation hits after the request was
        // sent, the server may still have deleted the tag, so a retry should be prepared for the
        // tag being gone already.
        return CallInvoker.BlockingUnaryCall(__Method_DeleteTag, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.DeleteTagReply> DeleteTagAsync(global::GrpcProto.Protos.DeleteTagRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return DeleteTagAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.DeleteTagReply> DeleteTagAsync(global::GrpcProto.Protos.DeleteTagRequest request, grpc::CallOptions options)
      {
        // Async DeleteTag. Disposing the returned call cancels it locally but cannot undo a
        // deletion the server has already performed.
        return CallInvoker.AsyncUnaryCall(__Method_DeleteTag, null, options, request);
      }
      /// <summary>
      ///  Communication
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetCommunicationInfoReply GetCommunicationInfo(global::GrpcProto.Protos.GetCommunicationInfoRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // First of the read-only information queries: it fetches communication information and
        // follows the same argument-packing path.
        return GetCommunicationInfo(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///  Communication
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetCommunicationInfoReply GetCommunicationInfo(global::GrpcProto.Protos.GetCommunicationInfoRequest request, grpc::CallOptions options)
      {
        // Blocking query through the GetCommunicationInfo descriptor. Repeating it has no
        // client-side effect beyond another round trip.
        return CallInvoker.BlockingUnaryCall(__Method_GetCommunicationInfo, null, options, request);
      }
      /// <summary>
      ///  Communication
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetCommunicationInfoReply> GetCommunicationInfoAsync(global::GrpcProto.Protos.GetCommunicationInfoRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetCommunicationInfoAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///  Communication
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetCommunicationInfoReply> GetCommunicationInfoAsync(global::GrpcProto.Protos.GetCommunicationInfoRequest request, grpc::CallOptions options)
      {
        // Starts the communication query and returns immediately. The reply is available once the
        // AsyncUnaryCall completes.
        return CallInvoker.AsyncUnaryCall(__Method_GetCommunicationInfo, null, options, request);
      }
      /// <summary>
      ///  History
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetHistoryInfoReply GetHistoryInfo(global::GrpcProto.Protos.GetHistoryInfoRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // History query. A deadline is worth setting here when the reply may be large, because
        // without one the call waits as long as the server takes.
        return GetHistoryInfo(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///  History
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetHistoryInfoReply GetHistoryInfo(global::GrpcProto.Protos.GetHistoryInfoRequest request, grpc::CallOptions options)
      {
        // Synchronous history fetch. The whole GetHistoryInfoReply is received before the call
        // returns, because this is a unary call and not a stream.
        return CallInvoker.BlockingUnaryCall(__Method_GetHistoryInfo, null, options, request);
      }
      /// <summary>
      ///  History
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetHistoryInfoReply> GetHistoryInfoAsync(global::GrpcProto.Protos.GetHistoryInfoRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetHistoryInfoAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///  History
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetHistoryInfoReply> GetHistoryInfoAsync(global::GrpcProto.Protos.GetHistoryInfoRequest request, grpc::CallOptions options)
      {
        // Async history fetch through the same descriptor as the blocking version, so both report
        // identical replies and status codes.
        return CallInvoker.AsyncUnaryCall(__Method_GetHistoryInfo, null, options, request);
      }
      /// <summary>
      /// Alarm history is queried through its own descriptor, separate from the general history
      /// call above, and it has its own request and reply types.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetAlarmHistoryInfoReply GetAlarmHistoryInfo(global::GrpcProto.Protos.GetAlarmHistoryInfoRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetAlarmHistoryInfo(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetAlarmHistoryInfoReply GetAlarmHistoryInfo(global::GrpcProto.Protos.GetAlarmHistoryInfoRequest request, grpc::CallOptions options)
      {
        // Blocks for the alarm-history reply, and failures surface as RpcException.
        return CallInvoker.BlockingUnaryCall(__Method_GetAlarmHistoryInfo, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetAlarmHistoryInfoReply> GetAlarmHistoryInfoAsync(global::GrpcProto.Protos.GetAlarmHistoryInfoRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetAlarmHistoryInfoAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetAlarmHistoryInfoReply> GetAlarmHistoryInfoAsync(global::GrpcProto.Protos.GetAlarmHistoryInfoRequest request, grpc::CallOptions options)
      {
        // Non-blocking alarm-history query. Awaiting it yields GetAlarmHistoryInfoReply.
        return CallInvoker.AsyncUnaryCall(__Method_GetAlarmHistoryInfo, null, options, request);
      }
      /// <summary>
      ///  Alarms
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetAlarmInfoReply GetAlarmInfo(global::GrpcProto.Protos.GetAlarmInfoRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Current alarm information, as opposed to alarm history, is queried through the
        // GetAlarmInfo descriptor.
        return GetAlarmInfo(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///  Alarms
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetAlarmInfoReply GetAlarmInfo(global::GrpcProto.Protos.GetAlarmInfoRequest request, grpc::CallOptions options)
      {
        // Synchronous alarm query, forwarded with the caller's CallOptions unchanged.
        return CallInvoker.BlockingUnaryCall(__Method_GetAlarmInfo, null, options, request);
      }
      /// <summary>
      ///  Alarms
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetAlarmInfoReply> GetAlarmInfoAsync(global::GrpcProto.Protos.GetAlarmInfoRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetAlarmInfoAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///  Alarms
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetAlarmInfoReply> GetAlarmInfoAsync(global::GrpcProto.Protos.GetAlarmInfoRequest request, grpc::CallOptions options)
      {
        // Async alarm query. The returned call can be awaited alongside the other info queries to
        // fetch them concurrently.
        return CallInvoker.AsyncUnaryCall(__Method_GetAlarmInfo, null, options, request);
      }
      /// <summary>
      ///  Triggers
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetTriggersInfoReply GetTriggersInfo(global::GrpcProto.Protos.GetTriggersInfoRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Trigger information query. The packing rules match the other overloads: null headers,
        // null deadline and a default token each mean the option is off.
        return GetTriggersInfo(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///  Triggers
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetTriggersInfoReply GetTriggersInfo(global::GrpcProto.Protos.GetTriggersInfoRequest request, grpc::CallOptions options)
      {
        // Blocks until the GetTriggersInfo reply is received or the call fails.
        return CallInvoker.BlockingUnaryCall(__Method_GetTriggersInfo, null, options, request);
      }
      /// <summary>
      ///  Triggers
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetTriggersInfoReply> GetTriggersInfoAsync(global::GrpcProto.Protos.GetTriggersInfoRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetTriggersInfoAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///  Triggers
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetTriggersInfoReply> GetTriggersInfoAsync(global::GrpcProto.Protos.GetTriggersInfoRequest request, grpc::CallOptions options)
      {
        // Starts the trigger query without blocking and hands back the pending call.
        return CallInvoker.AsyncUnaryCall(__Method_GetTriggersInfo, null, options, request);
      }
      /// <summary>
      ///  Simulation
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetSimulationInfoReply GetSimulationInfo(global::GrpcProto.Protos.GetSimulationInfoRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Simulation query through the convenience overload. Only the blocking form of this
        // operation appears in this class.
        return GetSimulationInfo(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///  Simulation
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetSimulationInfoReply GetSimulationInfo(global::GrpcProto.Protos.GetSimulationInfoRequest request, grpc::CallOptions options)
      {
        // Blocking unary call through the GetSimulationInfo descriptor. The null host keeps the
        // channel's target, and the reply is returned only when the call succeeds.
        return CallInvoker.BlockingUnaryCall(__Method_GetSimulationInfo, null, options, request);
      }
    }
  }
}
#endregion
