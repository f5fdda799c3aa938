#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace GrpcProto.Protos {
  public static partial class Files
  {
    /// <summary>
    /// Each marshaller pairs the shared serializer helper with a lambda that passes the incoming
    /// deserialization context and the message type's static protobuf Parser to the shared
    /// deserializer helper. The lambda is needed because the parser differs per type while the
    /// helpers are shared. Marshaller&lt;T&gt; is generic, so each field is tied to exactly one
    /// message type at compile time. A marshaller can never be reused for a different request or
    /// reply type.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.OpenFileRequest> __Marshaller_OpenFileRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.OpenFileRequest.Parser));
    /// <summary>
    /// A request and its reply each get their own marshaller because outgoing requests are
    /// serialized and incoming replies are parsed with the marshaller for that direction's type.
    /// Pointing a reply marshaller at the request type's Parser would parse reply bytes into the
    /// wrong message.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.OpenFileReply> __Marshaller_OpenFileReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.OpenFileReply.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadRequest> __Marshaller_ReadRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ReadRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadReply> __Marshaller_ReadReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ReadReply.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CloseFileRequest> __Marshaller_CloseFileRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.CloseFileRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CloseFileReply> __Marshaller_CloseFileReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.CloseFileReply.Parser));
    /// <summary>
    /// Exists and DirectoryExists use distinct message types, so each needs its own marshaller and
    /// parser even if the two messages carry similar fields.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ExistsRequest> __Marshaller_ExistsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ExistsRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ExistsReply> __Marshaller_ExistsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ExistsReply.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DirectoryExistsRequest> __Marshaller_DirectoryExistsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DirectoryExistsRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DirectoryExistsReply> __Marshaller_DirectoryExistsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DirectoryExistsReply.Parser));
    /// <summary>
    /// The plain and with-options GetFiles variants also use separate message types. Adding fields
    /// to one message never changes how the other is parsed.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetFilesRequest> __Marshaller_GetFilesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetFilesRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetFilesReply> __Marshaller_GetFilesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetFilesReply.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetFilesWithOptionsRequest> __Marshaller_GetFilesWithOptionsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetFilesWithOptionsRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetFilesWithOptionsReply> __Marshaller_GetFilesWithOptionsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetFilesWithOptionsReply.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetDirectoriesRequest> __Marshaller_GetDirectoriesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetDirectoriesRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetDirectoriesReply> __Marshaller_GetDirectoriesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetDirectoriesReply.Parser));
    /// <summary>
    /// The write pair follows the same pattern as the read pair above. The marshaller does not
    /// distinguish reads from writes; only the message type and its Parser differ.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.WriteRequest> __Marshaller_WriteRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.WriteRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.WriteReply> __Marshaller_WriteReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.WriteReply.Parser));
    /// <summary>
    /// The project download has three request/reply pairs, each with its own marshallers. These
    /// fields hold no per-call state, so nothing links one pair's call to another's at this level.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitializeDownloadProjectRequest> __Marshaller_InitializeDownloadProjectRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.InitializeDownloadProjectRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitializeDownloadProjectReply> __Marshaller_InitializeDownloadProjectReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.InitializeDownloadProjectReply.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DownloadProjectRequest> __Marshaller_DownloadProjectRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DownloadProjectRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DownloadProjectReply> __Marshaller_DownloadProjectReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DownloadProjectReply.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeDownloadProjectRequest> __Marshaller_FinalizeDownloadProjectRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.FinalizeDownloadProjectRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeDownloadProjectReply> __Marshaller_FinalizeDownloadProjectReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.FinalizeDownloadProjectReply.Parser));
    /// <summary>
    /// The video download repeats the three-pair layout of the project download with its own
    /// message types. A change to a project message leaves these marshallers untouched.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitializeDownloadVideoRequest> __Marshaller_InitializeDownloadVideoRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.InitializeDownloadVideoRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitializeDownloadVideoReply> __Marshaller_InitializeDownloadVideoReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.InitializeDownloadVideoReply.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DownloadVideoRequest> __Marshaller_DownloadVideoRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DownloadVideoRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DownloadVideoReply> __Marshaller_DownloadVideoReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DownloadVideoReply.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeDownloadVideoRequest> __Marshaller_FinalizeDownloadVideoRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.FinalizeDownloadVideoRequest.Parser));
    /// <summary>
    /// Static readonly initializers within this file run top to bottom, once, when the class is
    /// first used. After that every call and every client instance shares these values without
    /// locking.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeDownloadVideoReply> __Marshaller_FinalizeDownloadVideoReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.FinalizeDownloadVideoReply.Parser));

    /// <summary>
    /// Describes a unary call: one request message goes out and one reply comes back. The wire path
    /// is formed as "/" + service name + "/" + this method-name string. The string must equal the
    /// name the server registers; renaming it on one side only makes calls fail with an
    /// Unimplemented status.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.XmlReadStringRequest, global::GrpcProto.Protos.XmlReadStringReply> __Method_XmlReadString = new grpc::Method<global::GrpcProto.Protos.XmlReadStringRequest, global::GrpcProto.Protos.XmlReadStringReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "XmlReadString",
        __Marshaller_XmlReadStringRequest,
        __Marshaller_XmlReadStringReply);

    /// <summary>
    /// The last two constructor arguments are typed Marshaller&lt;TRequest&gt; and
    /// Marshaller&lt;TResponse&gt;. Passing the marshallers of another call therefore fails to
    /// compile rather than failing at run time.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.XmlReadDictionaryRequest, global::GrpcProto.Protos.XmlReadDictionaryReply> __Method_XmlReadDictionary = new grpc::Method<global::GrpcProto.Protos.XmlReadDictionaryRequest, global::GrpcProto.Protos.XmlReadDictionaryReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "XmlReadDictionary",
        __Marshaller_XmlReadDictionaryRequest,
        __Marshaller_XmlReadDictionaryReply);

    /// <summary>
    /// Built once and shared by every FilesClient and every call. A Method object carries only the
    /// call's shape, names and marshallers, never per-call data such as headers or deadlines.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.XmlReadNodesRequest, global::GrpcProto.Protos.XmlReadNodesReply> __Method_XmlReadNodes = new grpc::Method<global::GrpcProto.Protos.XmlReadNodesRequest, global::GrpcProto.Protos.XmlReadNodesReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "XmlReadNodes",
        __Marshaller_XmlReadNodesRequest,
        __Marshaller_XmlReadNodesReply);

    /// <summary>
    /// Writes travel as plain unary calls, exactly like reads. Nothing in the descriptor marks a
    /// call as changing state, so it looks the same to the invoker as XmlReadString.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.XmlWriteStringRequest, global::GrpcProto.Protos.XmlWriteStringReply> __Method_XmlWriteString = new grpc::Method<global::GrpcProto.Protos.XmlWriteStringRequest, global::GrpcProto.Protos.XmlWriteStringReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "XmlWriteString",
        __Marshaller_XmlWriteStringRequest,
        __Marshaller_XmlWriteStringReply);

    /// <summary>
    /// The fifth Xml descriptor. Like the others, it differs from its neighbours only in the
    /// method-name string and the message and marshaller types.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.XmlWriteDictionaryRequest, global::GrpcProto.Protos.XmlWriteDictionaryReply> __Method_XmlWriteDictionary = new grpc::Method<global::GrpcProto.Protos.XmlWriteDictionaryRequest, global::GrpcProto.Protos.XmlWriteDictionaryReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "XmlWriteDictionary",
        __Marshaller_XmlWriteDictionaryRequest,
        __Marshaller_XmlWriteDictionaryReply);

    /// <summary>
    /// The Json descriptors mirror the Xml ones one for one. Each has the same unary shape but its
    /// own method name, message types and marshallers, so the two families can change independently
    /// on the wire.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.JsonReadStringRequest, global::GrpcProto.Protos.JsonReadStringReply> __Method_JsonReadString = new grpc::Method<global::GrpcProto.Protos.JsonReadStringRequest, global::GrpcProto.Protos.JsonReadStringReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "JsonReadString",
        __Marshaller_JsonReadStringRequest,
        __Marshaller_JsonReadStringReply);

    /// <summary>
    /// Like every descriptor here, it reuses the one service name. Changing that shared name would
    /// move every call in this class to a different path at once.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.JsonReadDictionaryRequest, global::GrpcProto.Protos.JsonReadDictionaryReply> __Method_JsonReadDictionary = new grpc::Method<global::GrpcProto.Protos.JsonReadDictionaryRequest, global::GrpcProto.Protos.JsonReadDictionaryReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "JsonReadDictionary",
        __Marshaller_JsonReadDictionaryRequest,
        __Marshaller_JsonReadDictionaryReply);

    /// <summary>
    /// The method-name string is case-sensitive on the wire. "JsonReadNodes" and "jsonReadNodes"
    /// would be different methods to the server.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.JsonReadNodesRequest, global::GrpcProto.Protos.JsonReadNodesReply> __Method_JsonReadNodes = new grpc::Method<global::GrpcProto.Protos.JsonReadNodesRequest, global::GrpcProto.Protos.JsonReadNodesReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "JsonReadNodes",
        __Marshaller_JsonReadNodesRequest,
        __Marshaller_JsonReadNodesReply);

    /// <summary>
    /// Shares the unary shape with JsonReadString and differs only in name and message types. Write
    /// and read calls go through identical invoker paths.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.JsonWriteStringRequest, global::GrpcProto.Protos.JsonWriteStringReply> __Method_JsonWriteString = new grpc::Method<global::GrpcProto.Protos.JsonWriteStringRequest, global::GrpcProto.Protos.JsonWriteStringReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "JsonWriteString",
        __Marshaller_JsonWriteStringRequest,
        __Marshaller_JsonWriteStringReply);

    /// <summary>
    /// The last descriptor. Each FilesClient wrapper below passes one of these fields to the
    /// CallInvoker, which is how a wrapper chooses its path and marshallers.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.JsonWriteDictionaryRequest, global::GrpcProto.Protos.JsonWriteDictionaryReply> __Method_JsonWriteDictionary = new grpc::Method<global::GrpcProto.Protos.JsonWriteDictionaryRequest, global::GrpcProto.Protos.JsonWriteDictionaryReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "JsonWriteDictionary",
        __Marshaller_JsonWriteDictionaryRequest,
        __Marshaller_JsonWriteDictionaryReply);

    // client

    public partial class FilesClient : grpc::ClientBase<FilesClient>
    {
      /// <summary>
      /// Blocking form. The calling thread waits until the reply arrives or the call ends. A non-OK
      /// status is raised as an RpcException instead of returning a reply. On a UI thread or inside
      /// async code, the Async overloads avoid tying up the thread.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.XmlReadStringReply XmlReadString(global::GrpcProto.Protos.XmlReadStringRequest request, grpc::CallOptions options)
      {
        // The null second argument is the host. With null, the call goes to the channel's own
        // target rather than overriding the authority per call.
        return CallInvoker.BlockingUnaryCall(__Method_XmlReadString, null, options, request);
      }
      /// <summary>
      /// Convenience overload. Null headers send no extra metadata, a null deadline means the call
      /// has no time limit, and the default token is CancellationToken.None, which never cancels.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.XmlReadStringReply> XmlReadStringAsync(global::GrpcProto.Protos.XmlReadStringRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Routes through the CallOptions overload. Because both overloads are virtual, a subclass
        // that overrides only the options-based one still intercepts calls made through this one.
        return XmlReadStringAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Returns at once without waiting for the server. The reply comes from ResponseAsync, and
      /// the returned AsyncUnaryCall can also be awaited directly. Disposing it before completion
      /// cancels the call.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.XmlReadStringReply> XmlReadStringAsync(global::GrpcProto.Protos.XmlReadStringRequest request, grpc::CallOptions options)
      {
        // Failures such as a non-OK status or a passed deadline do not throw here. They surface as
        // an RpcException when the response task is awaited.
        return CallInvoker.AsyncUnaryCall(__Method_XmlReadString, null, options, request);
      }
      /// <summary>
      /// The deadline is an absolute point in time, not a duration. Once it passes, the call ends
      /// with status DeadlineExceeded whether or not the server has replied.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.XmlReadDictionaryReply XmlReadDictionary(global::GrpcProto.Protos.XmlReadDictionaryRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // CallOptions is a struct, so a fresh value is built for each call. Nothing set for one
        // call carries over to the next.
        return XmlReadDictionary(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Options-based blocking overload. All settings arrive in one CallOptions value, which lets
      /// callers reuse a prepared value across calls.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.XmlReadDictionaryReply XmlReadDictionary(global::GrpcProto.Protos.XmlReadDictionaryRequest request, grpc::CallOptions options)
      {
        // Uses the dictionary descriptor, so the request is serialized with that descriptor's
        // request marshaller and the reply is parsed with its reply marshaller.
        return CallInvoker.BlockingUnaryCall(__Method_XmlReadDictionary, null, options, request);
      }
      /// <summary>
      /// Metadata keys are lowercase ASCII. Keys ending in "-bin" carry binary values, and all
      /// others carry text.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.XmlReadDictionaryReply> XmlReadDictionaryAsync(global::GrpcProto.Protos.XmlReadDictionaryRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Same packing step as the blocking overload, so headers, deadline and cancellation behave
        // identically on the blocking and async paths.
        return XmlReadDictionaryAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Besides the reply, the returned call object exposes ResponseHeadersAsync. Its GetStatus
      /// and GetTrailers methods are meant to be read only after the call has completed.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.XmlReadDictionaryReply> XmlReadDictionaryAsync(global::GrpcProto.Protos.XmlReadDictionaryRequest request, grpc::CallOptions options)
      {
        // CallInvoker comes from the ClientBase this client was built with. Every wrapper shares
        // it, so all calls from one client go over the same channel or invoker chain.
        return CallInvoker.AsyncUnaryCall(__Method_XmlReadDictionary, null, options, request);
      }
      /// <summary>
      /// Cancelling the token mid-call ends the call with status Cancelled. The blocking caller
      /// then gets an RpcException instead of a reply.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.XmlReadNodesReply XmlReadNodes(global::GrpcProto.Protos.XmlReadNodesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Packs the three optional values and delegates, which keeps one place where the
        // descriptor is chosen for this call.
        return XmlReadNodes(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocks until XmlReadNodes completes. The returned reply is a fresh message parsed by the
      /// reply marshaller.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.XmlReadNodesReply XmlReadNodes(global::GrpcProto.Protos.XmlReadNodesRequest request, grpc::CallOptions options)
      {
        // The request object is handed to the invoker and serialized by the XmlReadNodes request
        // marshaller before it is sent.
        return CallInvoker.BlockingUnaryCall(__Method_XmlReadNodes, null, options, request);
      }
      /// <summary>
      /// Async twin of the blocking overload above, with the same default meanings for null
      /// headers, a null deadline and the default token.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.XmlReadNodesReply> XmlReadNodesAsync(global::GrpcProto.Protos.XmlReadNodesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Delegates to the CallOptions overload, so overriding that overload is enough to change
        // both async entry points.
        return XmlReadNodesAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Returns without blocking. Awaiting the result yields the XmlReadNodesReply or throws
      /// RpcException on a non-OK status.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.XmlReadNodesReply> XmlReadNodesAsync(global::GrpcProto.Protos.XmlReadNodesRequest request, grpc::CallOptions options)
      {
        // Starts the call with no per-call host override. The reply is parsed lazily, when it
        // arrives.
        return CallInvoker.AsyncUnaryCall(__Method_XmlReadNodes, null, options, request);
      }
      /// <summary>
      /// Write calls block just like reads. An exception means the call did not finish with OK,
      /// though it does not say whether the server applied the write before failing.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.XmlWriteStringReply XmlWriteString(global::GrpcProto.Protos.XmlWriteStringRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Packs optional settings into CallOptions and forwards, the same as every other
        // convenience overload here.
        return XmlWriteString(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Options-based overload for the string write. Deadline and cancellation inside options
      /// apply exactly as for the read calls.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.XmlWriteStringReply XmlWriteString(global::GrpcProto.Protos.XmlWriteStringRequest request, grpc::CallOptions options)
      {
        // The blocking call uses the XmlWriteString descriptor, so the server receives it on that
        // method's path.
        return CallInvoker.BlockingUnaryCall(__Method_XmlWriteString, null, options, request);
      }
      /// <summary>
      /// Async string write. Headers passed here travel as request metadata alongside the
      /// serialized request.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.XmlWriteStringReply> XmlWriteStringAsync(global::GrpcProto.Protos.XmlWriteStringRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // One CallOptions value carries all three settings into the options overload.
        return XmlWriteStringAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// The returned call object represents the write in flight. Disposing it early cancels the
      /// call, which does not undo work the server has already done.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.XmlWriteStringReply> XmlWriteStringAsync(global::GrpcProto.Protos.XmlWriteStringRequest request, grpc::CallOptions options)
      {
        // Non-blocking start of the XmlWriteString call with the default host.
        return CallInvoker.AsyncUnaryCall(__Method_XmlWriteString, null, options, request);
      }
      /// <summary>
      /// Blocking dictionary write. The request message carries the data, and the reply comes back
      /// only after the server answers.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.XmlWriteDictionaryReply XmlWriteDictionary(global::GrpcProto.Protos.XmlWriteDictionaryRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Forwards through CallOptions, so a subclass overriding the options overload sees this
        // call too.
        return XmlWriteDictionary(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Options-based blocking form of the dictionary write.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.XmlWriteDictionaryReply XmlWriteDictionary(global::GrpcProto.Protos.XmlWriteDictionaryRequest request, grpc::CallOptions options)
      {
        // Uses the XmlWriteDictionary descriptor and its marshallers for both directions.
        return CallInvoker.BlockingUnaryCall(__Method_XmlWriteDictionary, null, options, request);
      }
      /// <summary>
      /// Async dictionary write, with the same defaults: no metadata, no deadline, no cancellation.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.XmlWriteDictionaryReply> XmlWriteDictionaryAsync(global::GrpcProto.Protos.XmlWriteDictionaryRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Packs and forwards to the options overload.
        return XmlWriteDictionaryAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Returns immediately. Errors appear when the response is awaited.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.XmlWriteDictionaryReply> XmlWriteDictionaryAsync(global::GrpcProto.Protos.XmlWriteDictionaryRequest request, grpc::CallOptions options)
      {
        // Starts XmlWriteDictionary without blocking the caller.
        return CallInvoker.AsyncUnaryCall(__Method_XmlWriteDictionary, null, options, request);
      }
      /// <summary>
      /// First Json wrapper. It mirrors XmlReadString's behaviour but uses the Json descriptor and
      /// message types.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.JsonReadStringReply JsonReadString(global::GrpcProto.Protos.JsonReadStringRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Forwards to the options-based JsonReadString overload after packing headers, deadline
        // and token.
        return JsonReadString(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocks until the JsonReadString reply arrives or the call fails with an RpcException.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.JsonReadStringReply JsonReadString(global::GrpcProto.Protos.JsonReadStringRequest request, grpc::CallOptions options)
      {
        // The Json descriptor gives this call its own path, so it never reaches the Xml handler on
        // the server.
        return CallInvoker.BlockingUnaryCall(__Method_JsonReadString, null, options, request);
      }
      /// <summary>
      /// Async Json string read with optional metadata, deadline and cancellation.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.JsonReadStringReply> JsonReadStringAsync(global::GrpcProto.Protos.JsonReadStringRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Builds CallOptions and delegates so both async entry points share one implementation.
        return JsonReadStringAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Returns an AsyncUnaryCall whose response task completes with the parsed
      /// JsonReadStringReply.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.JsonReadStringReply> JsonReadStringAsync(global::GrpcProto.Protos.JsonReadStringRequest request, grpc::CallOptions options)
      {
        // Non-blocking start of JsonReadString.
        return CallInvoker.AsyncUnaryCall(__Method_JsonReadString, null, options, request);
      }
      /// <summary>
      /// Blocking Json dictionary read. A passed deadline or a cancelled token ends it with an
      /// RpcException.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.JsonReadDictionaryReply JsonReadDictionary(global::GrpcProto.Protos.JsonReadDictionaryRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Packs optional settings into CallOptions and forwards.
        return JsonReadDictionary(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Options-based blocking Json dictionary read.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.JsonReadDictionaryReply JsonReadDictionary(global::GrpcProto.Protos.JsonReadDictionaryRequest request, grpc::CallOptions options)
      {
        // Serializes the request and parses the reply with the JsonReadDictionary marshallers.
        return CallInvoker.BlockingUnaryCall(__Method_JsonReadDictionary, null, options, request);
      }
      /// <summary>
      /// Async Json dictionary read with the usual optional settings.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.JsonReadDictionaryReply> JsonReadDictionaryAsync(global::GrpcProto.Protos.JsonReadDictionaryRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Delegates through CallOptions to the overload below.
        return JsonReadDictionaryAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Returns without waiting. Await the result for the reply.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.JsonReadDictionaryReply> JsonReadDictionaryAsync(global::GrpcProto.Protos.JsonReadDictionaryRequest request, grpc::CallOptions options)
      {
        // Starts JsonReadDictionary asynchronously on the client's invoker.
        return CallInvoker.AsyncUnaryCall(__Method_JsonReadDictionary, null, options, request);
      }
      /// <summary>
      /// Blocking Json nodes read, parallel to XmlReadNodes.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.JsonReadNodesReply JsonReadNodes(global::GrpcProto.Protos.JsonReadNodesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Packs and forwards to the options overload.
        return JsonReadNodes(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Waits on the calling thread for the JsonReadNodes reply.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.JsonReadNodesReply JsonReadNodes(global::GrpcProto.Protos.JsonReadNodesRequest request, grpc::CallOptions options)
      {
        // Uses the JsonReadNodes descriptor with no host override.
        return CallInvoker.BlockingUnaryCall(__Method_JsonReadNodes, null, options, request);
      }
      /// <summary>
      /// Async Json nodes read with optional headers, deadline and token.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.JsonReadNodesReply> JsonReadNodesAsync(global::GrpcProto.Protos.JsonReadNodesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Forwards through a new CallOptions value.
        return JsonReadNodesAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Returns the in-flight call. Disposing it cancels the call.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.JsonReadNodesReply> JsonReadNodesAsync(global::GrpcProto.Protos.JsonReadNodesRequest request, grpc::CallOptions options)
      {
        // Non-blocking start of JsonReadNodes.
        return CallInvoker.AsyncUnaryCall(__Method_JsonReadNodes, null, options, request);
      }
      /// <summary>
      /// Blocking Json string write. As with the Xml writes, an exception does not show whether the
      /// server applied the change.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.JsonWriteStringReply JsonWriteString(global::GrpcProto.Protos.JsonWriteStringRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Packs optional settings and delegates.
        return JsonWriteString(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Options-based blocking Json string write.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.JsonWriteStringReply JsonWriteString(global::GrpcProto.Protos.JsonWriteStringRequest request, grpc::CallOptions options)
      {
        // Sends on the JsonWriteString path with its marshallers.
        return CallInvoker.BlockingUnaryCall(__Method_JsonWriteString, null, options, request);
      }
      /// <summary>
      /// Async Json string write with optional metadata, deadline and cancellation.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.JsonWriteStringReply> JsonWriteStringAsync(global::GrpcProto.Protos.JsonWriteStringRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Forwards via CallOptions so overriding one overload covers both.
        return JsonWriteStringAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Returns at once. The reply or an RpcException comes when it is awaited.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.JsonWriteStringReply> JsonWriteStringAsync(global::GrpcProto.Protos.JsonWriteStringRequest request, grpc::CallOptions options)
      {
        // Starts JsonWriteString without blocking.
        return CallInvoker.AsyncUnaryCall(__Method_JsonWriteString, null, options, request);
      }
      /// <summary>
      /// Blocking Json dictionary write, the last call wrapper pair in this client.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.JsonWriteDictionaryReply JsonWriteDictionary(global::GrpcProto.Protos.JsonWriteDictionaryRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Packs and forwards to the options overload.
        return JsonWriteDictionary(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Options-based blocking form of the Json dictionary write.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.JsonWriteDictionaryReply JsonWriteDictionary(global::GrpcProto.Protos.JsonWriteDictionaryRequest request, grpc::CallOptions options)
      {
        // Uses the JsonWriteDictionary descriptor for the path and for both marshallers.
        return CallInvoker.BlockingUnaryCall(__Method_JsonWriteDictionary, null, options, request);
      }
      /// <summary>
      /// Async Json dictionary write with the same defaults as every other convenience overload.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.JsonWriteDictionaryReply> JsonWriteDictionaryAsync(global::GrpcProto.Protos.JsonWriteDictionaryRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Delegates through CallOptions.
        return JsonWriteDictionaryAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Returns the in-flight call object for the Json dictionary write.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.JsonWriteDictionaryReply> JsonWriteDictionaryAsync(global::GrpcProto.Protos.JsonWriteDictionaryRequest request, grpc::CallOptions options)
      {
        // Non-blocking start of JsonWriteDictionary.
        return CallInvoker.AsyncUnaryCall(__Method_JsonWriteDictionary, null, options, request);
      }
      /// <summary>
      /// ClientBase calls this when it must produce a changed copy of the client, for example from
      /// WithHost. Returning the concrete FilesClient means the copy keeps all the wrappers above.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected override FilesClient NewInstance(ClientBaseConfiguration configuration)
      {
        // The copy is built from the given configuration rather than from this instance's, so the
        // changed settings apply to it while this client stays as it was.
        return new FilesClient(configuration);
      }
    }

  }
}
#endregion
