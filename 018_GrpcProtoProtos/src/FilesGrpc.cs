#pragma warning disable 0414, 1591, 8981
#region Designer generated code

using grpc = global::Grpc.Core;

namespace GrpcProto.Protos {
  public static partial class Files
  {
    public partial class FilesClient : grpc::ClientBase<FilesClient>
    {
      /// <summary>
      /// Blocks the calling thread until the server answers, then returns the deserialised reply. A
      /// non-OK status comes back as an RpcException, not as a null reply, so callers must catch
      /// that exception rather than test the result.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.XmlReadStringReply XmlReadString(global::GrpcProto.Protos.XmlReadStringRequest request, grpc::CallOptions options)
      {
        // The null second argument is the host, which leaves the target address to the channel
        // behind the invoker. The descriptor field fixes both the remote method name and the
        // marshallers that encode the request and decode the reply.
        return CallInvoker.BlockingUnaryCall(__Method_XmlReadString, null, options, request);
      }
      /// <summary>
      /// Convenience form of the asynchronous call. With every optional argument left at its
      /// default, the call carries no extra metadata, has no deadline and uses a token that never
      /// cancels. It can then run until the channel or the server ends it.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.XmlReadStringReply> XmlReadStringAsync(global::GrpcProto.Protos.XmlReadStringRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Builds a fresh CallOptions for each call and forwards it to the virtual options
        // overload. Because of that forwarding, a test double that overrides only the options
        // overload also intercepts calls made through this overload.
        return XmlReadStringAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Returns as soon as the call starts; no reply has arrived yet. The returned AsyncUnaryCall
      /// can be awaited for the reply, and it also exposes response headers and the final status.
      /// Disposing it before completion cancels the call.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.XmlReadStringReply> XmlReadStringAsync(global::GrpcProto.Protos.XmlReadStringRequest request, grpc::CallOptions options)
      {
        // The same descriptor and null host as the blocking form are used, so the two forms differ
        // only in whether the caller waits or receives the pending call.
        return CallInvoker.AsyncUnaryCall(__Method_XmlReadString, null, options, request);
      }
      /// <summary>
      /// Blocking dictionary read. Passing a cancellation token from another thread can abort the
      /// wait. The call then ends with an RpcException carrying a Cancelled status instead of a
      /// reply.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.XmlReadDictionaryReply XmlReadDictionary(global::GrpcProto.Protos.XmlReadDictionaryRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Example: a deadline about five seconds in the future, with the default token, gives a
        // call that fails with DeadlineExceeded if no reply arrives within roughly five seconds.
        // Any headers passed here travel as request metadata alongside it.
        return XmlReadDictionary(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.XmlReadDictionaryReply XmlReadDictionary(global::GrpcProto.Protos.XmlReadDictionaryRequest request, grpc::CallOptions options)
      {
        // The invoker comes from the ClientBase configuration. Every method on this client
        // therefore shares the same invoker, and any interceptors attached to it.
        return CallInvoker.BlockingUnaryCall(__Method_XmlReadDictionary, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.XmlReadDictionaryReply> XmlReadDictionaryAsync(global::GrpcProto.Protos.XmlReadDictionaryRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Delegates to the options overload, so the asynchronous path and the blocking path for
        // this operation carry metadata and deadlines in the same way.
        return XmlReadDictionaryAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.XmlReadDictionaryReply> XmlReadDictionaryAsync(global::GrpcProto.Protos.XmlReadDictionaryRequest request, grpc::CallOptions options)
      {
        // The reply type of the AsyncUnaryCall matches the descriptor's response type. If the two
        // are mismatched, decoding fails when the reply arrives.
        return CallInvoker.AsyncUnaryCall(__Method_XmlReadDictionary, null, options, request);
      }
      /// <summary>
      /// Blocking node read. The request object is serialised as it is at the moment of the call,
      /// so changes made to it afterwards do not reach the server.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.XmlReadNodesReply XmlReadNodes(global::GrpcProto.Protos.XmlReadNodesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // A null headers argument is allowed, and it means no additional request metadata is sent.
        return XmlReadNodes(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.XmlReadNodesReply XmlReadNodes(global::GrpcProto.Protos.XmlReadNodesRequest request, grpc::CallOptions options)
      {
        // Any failure in transport or on the server surfaces from this line as an exception.
        // Nothing is retried here.
        return CallInvoker.BlockingUnaryCall(__Method_XmlReadNodes, null, options, request);
      }
      /// <summary>
      /// Asynchronous node read. Its options are assembled exactly as for the blocking form above.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.XmlReadNodesReply> XmlReadNodesAsync(global::GrpcProto.Protos.XmlReadNodesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return XmlReadNodesAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Used when the caller already holds a prepared CallOptions, for example one that carries
      /// credentials or a write option, so no new options object is built.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.XmlReadNodesReply> XmlReadNodesAsync(global::GrpcProto.Protos.XmlReadNodesRequest request, grpc::CallOptions options)
      {
        // Starts the call without waiting. The caller owns the returned AsyncUnaryCall and should
        // await or dispose it so the underlying call is released.
        return CallInvoker.AsyncUnaryCall(__Method_XmlReadNodes, null, options, request);
      }
      /// <summary>
      /// Blocking XML string write. The reply is whatever the server returns for this operation.
      /// Success is signalled by the absence of an exception, not by a field checked here.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.XmlWriteStringReply XmlWriteString(global::GrpcProto.Protos.XmlWriteStringRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return XmlWriteString(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.XmlWriteStringReply XmlWriteString(global::GrpcProto.Protos.XmlWriteStringRequest request, grpc::CallOptions options)
      {
        // Writes go through the same BlockingUnaryCall path as reads. Nothing on this client
        // separates mutating operations from read-only ones.
        return CallInvoker.BlockingUnaryCall(__Method_XmlWriteString, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.XmlWriteStringReply> XmlWriteStringAsync(global::GrpcProto.Protos.XmlWriteStringRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return XmlWriteStringAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Asynchronous XML string write. Cancelling through the options token after the request has
      /// been sent stops the client from waiting, but it cannot undo work the server has already
      /// done.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.XmlWriteStringReply> XmlWriteStringAsync(global::GrpcProto.Protos.XmlWriteStringRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_XmlWriteString, null, options, request);
      }
      /// <summary>
      /// Blocking XML dictionary write. It follows the same pattern: the convenience arguments
      /// become CallOptions, then the invoker sends one request and receives one reply.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.XmlWriteDictionaryReply XmlWriteDictionary(global::GrpcProto.Protos.XmlWriteDictionaryRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return XmlWriteDictionary(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.XmlWriteDictionaryReply XmlWriteDictionary(global::GrpcProto.Protos.XmlWriteDictionaryRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_XmlWriteDictionary, null, options, request);
      }
      /// <summary>
      /// Asynchronous XML dictionary write. A deadline given here bounds the whole round trip, not
      /// just the time spent sending.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.XmlWriteDictionaryReply> XmlWriteDictionaryAsync(global::GrpcProto.Protos.XmlWriteDictionaryRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return XmlWriteDictionaryAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.XmlWriteDictionaryReply> XmlWriteDictionaryAsync(global::GrpcProto.Protos.XmlWriteDictionaryRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_XmlWriteDictionary, null, options, request);
      }
      /// <summary>
      /// The first of the JSON operations. Its structure is identical to the XML string read, but
      /// it targets its own descriptor and uses its own request and reply types.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.JsonReadStringReply JsonReadString(global::GrpcProto.Protos.JsonReadStringRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return JsonReadString(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.JsonReadStringReply JsonReadString(global::GrpcProto.Protos.JsonReadStringRequest request, grpc::CallOptions options)
      {
        // The JSON and XML string reads differ only in the descriptor and message types passed to
        // the invoker.
        return CallInvoker.BlockingUnaryCall(__Method_JsonReadString, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.JsonReadStringReply> JsonReadStringAsync(global::GrpcProto.Protos.JsonReadStringRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return JsonReadStringAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.JsonReadStringReply> JsonReadStringAsync(global::GrpcProto.Protos.JsonReadStringRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_JsonReadString, null, options, request);
      }
      /// <summary>
      /// Blocking JSON dictionary read. Its default arguments mean no metadata, no deadline and no
      /// cancellation.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.JsonReadDictionaryReply JsonReadDictionary(global::GrpcProto.Protos.JsonReadDictionaryRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return JsonReadDictionary(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.JsonReadDictionaryReply JsonReadDictionary(global::GrpcProto.Protos.JsonReadDictionaryRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_JsonReadDictionary, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.JsonReadDictionaryReply> JsonReadDictionaryAsync(global::GrpcProto.Protos.JsonReadDictionaryRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return JsonReadDictionaryAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Asynchronous JSON dictionary read. Each call gets its own AsyncUnaryCall, so several of
      /// these can be in flight at once on the same client.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.JsonReadDictionaryReply> JsonReadDictionaryAsync(global::GrpcProto.Protos.JsonReadDictionaryRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_JsonReadDictionary, null, options, request);
      }
      /// <summary>
      /// Blocking JSON node read. It shares the invoker and the null host used by every other
      /// method here.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.JsonReadNodesReply JsonReadNodes(global::GrpcProto.Protos.JsonReadNodesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return JsonReadNodes(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.JsonReadNodesReply JsonReadNodes(global::GrpcProto.Protos.JsonReadNodesRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_JsonReadNodes, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.JsonReadNodesReply> JsonReadNodesAsync(global::GrpcProto.Protos.JsonReadNodesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return JsonReadNodesAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Asynchronous JSON node read that takes a ready-made CallOptions.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.JsonReadNodesReply> JsonReadNodesAsync(global::GrpcProto.Protos.JsonReadNodesRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_JsonReadNodes, null, options, request);
      }
      /// <summary>
      /// Blocking JSON string write.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.JsonWriteStringReply JsonWriteString(global::GrpcProto.Protos.JsonWriteStringRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return JsonWriteString(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.JsonWriteStringReply JsonWriteString(global::GrpcProto.Protos.JsonWriteStringRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_JsonWriteString, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.JsonWriteStringReply> JsonWriteStringAsync(global::GrpcProto.Protos.JsonWriteStringRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return JsonWriteStringAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.JsonWriteStringReply> JsonWriteStringAsync(global::GrpcProto.Protos.JsonWriteStringRequest request, grpc::CallOptions options)
      {
        // The asynchronous form of the JSON string write. It hands the caller a pending call
        // instead of a reply.
        return CallInvoker.AsyncUnaryCall(__Method_JsonWriteString, null, options, request);
      }
      /// <summary>
      /// Blocking JSON dictionary write. Among the JSON operations, dictionary and string writes
      /// are offered, but no node write.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.JsonWriteDictionaryReply JsonWriteDictionary(global::GrpcProto.Protos.JsonWriteDictionaryRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return JsonWriteDictionary(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.JsonWriteDictionaryReply JsonWriteDictionary(global::GrpcProto.Protos.JsonWriteDictionaryRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_JsonWriteDictionary, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.JsonWriteDictionaryReply> JsonWriteDictionaryAsync(global::GrpcProto.Protos.JsonWriteDictionaryRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return JsonWriteDictionaryAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.JsonWriteDictionaryReply> JsonWriteDictionaryAsync(global::GrpcProto.Protos.JsonWriteDictionaryRequest request, grpc::CallOptions options)
      {
        // The last operation. As with every options overload in this client, the method
        // descriptor, a null host, the options and the request are passed unchanged to the
        // invoker.
        return CallInvoker.AsyncUnaryCall(__Method_JsonWriteDictionary, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected override FilesClient NewInstance(grpc::ClientBase.ClientBaseConfiguration configuration)
      {
        // ClientBase calls this when it needs another client of this exact type over a changed
        // configuration, for example a different host. The new client shares no per-call state
        // with this one.
        return new FilesClient(configuration);
      }
    }

  }
}
#endregion
