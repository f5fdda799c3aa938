#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace GrpcProto.Protos {
  /// <summary>The Files service definition.</summary>
  public static partial class Files
  {
    public partial class FilesClient : grpc::ClientBase<Files.FilesClient>
    {
      /// <summary>
      /// The GeneratedCode attribute marks this member as tool-produced, so analyzers and coverage
      /// tools can skip it. This overload sends the XmlReadString request and blocks the calling
      /// thread until the reply arrives. All three optional parameters may be left out: null
      /// headers sends no extra metadata, a null deadline sets no time limit, and the default token
      /// never cancels.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.XmlReadStringReply XmlReadString(global::GrpcProto.Protos.XmlReadStringRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // A new CallOptions is built on every call, so nothing carries over between requests. For
        // example, passing deadline DateTime.UtcNow.AddSeconds(5) gives the server five seconds
        // before the call fails with DeadlineExceeded. The deadline should be in UTC.
        return XmlReadString(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Use this overload when options are already assembled, for example with call credentials or
      /// write options that the convenience overload cannot express.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.XmlReadStringReply XmlReadString(global::GrpcProto.Protos.XmlReadStringRequest request, grpc::CallOptions options)
      {
        // BlockingUnaryCall waits for the server's reply and returns it. A status other than OK
        // surfaces as an RpcException, so callers must catch that rather than expect a null reply.
        // The null argument is the host, so the channel's own target is used.
        return CallInvoker.BlockingUnaryCall(__Method_XmlReadString, null, options, request);
      }
      /// <summary>
      /// Non-blocking form of XmlReadString. It takes the same optional headers, deadline and token
      /// and returns at once with a call object.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.XmlReadStringReply> XmlReadStringAsync(global::GrpcProto.Protos.XmlReadStringRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // As in the blocking overload, the three loose arguments are folded into one CallOptions
        // before delegation, which keeps the transport logic in a single place per operation.
        return XmlReadStringAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.XmlReadStringReply> XmlReadStringAsync(global::GrpcProto.Protos.XmlReadStringRequest request, grpc::CallOptions options)
      {
        // AsyncUnaryCall exposes ResponseAsync for the reply and ResponseHeadersAsync for the
        // server's initial metadata, and it can be awaited directly. Disposing it before
        // completion cancels the call, so it should be awaited or disposed rather than dropped.
        return CallInvoker.AsyncUnaryCall(__Method_XmlReadString, null, options, request);
      }
      /// <summary>
      /// Blocking call for XmlReadDictionary. It follows the same pattern: build options, then hand
      /// off to the CallOptions overload.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.XmlReadDictionaryReply XmlReadDictionary(global::GrpcProto.Protos.XmlReadDictionaryRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return XmlReadDictionary(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.XmlReadDictionaryReply XmlReadDictionary(global::GrpcProto.Protos.XmlReadDictionaryRequest request, grpc::CallOptions options)
      {
        // The __Method_XmlReadDictionary descriptor picks the remote method and the marshallers
        // for its request and reply types. Passing another operation's descriptor here would route
        // the call to the wrong endpoint.
        return CallInvoker.BlockingUnaryCall(__Method_XmlReadDictionary, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.XmlReadDictionaryReply> XmlReadDictionaryAsync(global::GrpcProto.Protos.XmlReadDictionaryRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // If the cancellation token fires while the call is running, the awaited response faults
        // with an RpcException whose status is Cancelled.
        return XmlReadDictionaryAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.XmlReadDictionaryReply> XmlReadDictionaryAsync(global::GrpcProto.Protos.XmlReadDictionaryRequest request, grpc::CallOptions options)
      {
        // The request object is handed to the invoker as given. It is not copied here, so it
        // should not be changed until serialization has happened.
        return CallInvoker.AsyncUnaryCall(__Method_XmlReadDictionary, null, options, request);
      }
      /// <summary>
      /// Blocking call for XmlReadNodes. Because the method is virtual, a test double can derive
      /// from FilesClient and override it to return a canned reply without a channel.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.XmlReadNodesReply XmlReadNodes(global::GrpcProto.Protos.XmlReadNodesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return XmlReadNodes(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.XmlReadNodesReply XmlReadNodes(global::GrpcProto.Protos.XmlReadNodesRequest request, grpc::CallOptions options)
      {
        // Same BlockingUnaryCall path as the other reads, differing only in descriptor and message
        // types.
        return CallInvoker.BlockingUnaryCall(__Method_XmlReadNodes, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.XmlReadNodesReply> XmlReadNodesAsync(global::GrpcProto.Protos.XmlReadNodesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // The Metadata passed as headers is sent with the request. Keys ending in "-bin" carry
        // binary values, and all other keys carry ASCII strings.
        return XmlReadNodesAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.XmlReadNodesReply> XmlReadNodesAsync(global::GrpcProto.Protos.XmlReadNodesRequest request, grpc::CallOptions options)
      {
        // Returns without waiting for the network, so any failure shows up only when the result is
        // awaited.
        return CallInvoker.AsyncUnaryCall(__Method_XmlReadNodes, null, options, request);
      }
      /// <summary>
      /// Blocking call for XmlWriteString. Write operations share the same unary shape as reads:
      /// one request message in, one reply message out.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.XmlWriteStringReply XmlWriteString(global::GrpcProto.Protos.XmlWriteStringRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return XmlWriteString(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.XmlWriteStringReply XmlWriteString(global::GrpcProto.Protos.XmlWriteStringRequest request, grpc::CallOptions options)
      {
        // A deadline that passes during the blocking wait ends the call with
        // StatusCode.DeadlineExceeded, raised as an RpcException from this line.
        return CallInvoker.BlockingUnaryCall(__Method_XmlWriteString, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.XmlWriteStringReply> XmlWriteStringAsync(global::GrpcProto.Protos.XmlWriteStringRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Omitting every optional argument gives CallOptions with no headers, no deadline and a
        // token that never cancels.
        return XmlWriteStringAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.XmlWriteStringReply> XmlWriteStringAsync(global::GrpcProto.Protos.XmlWriteStringRequest request, grpc::CallOptions options)
      {
        // Async counterpart of XmlWriteString, built on the same descriptor as the blocking form
        // so both reach the same server method.
        return CallInvoker.AsyncUnaryCall(__Method_XmlWriteString, null, options, request);
      }
      /// <summary>
      /// Blocking call for XmlWriteDictionary.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.XmlWriteDictionaryReply XmlWriteDictionary(global::GrpcProto.Protos.XmlWriteDictionaryRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return XmlWriteDictionary(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.XmlWriteDictionaryReply XmlWriteDictionary(global::GrpcProto.Protos.XmlWriteDictionaryRequest request, grpc::CallOptions options)
      {
        // Only the descriptor and the message types change from the other blocking wrappers. Host
        // and options handling are identical.
        return CallInvoker.BlockingUnaryCall(__Method_XmlWriteDictionary, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.XmlWriteDictionaryReply> XmlWriteDictionaryAsync(global::GrpcProto.Protos.XmlWriteDictionaryRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Delegates to the CallOptions overload, so overriding only that overload in a subclass
        // also changes this entry point.
        return XmlWriteDictionaryAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.XmlWriteDictionaryReply> XmlWriteDictionaryAsync(global::GrpcProto.Protos.XmlWriteDictionaryRequest request, grpc::CallOptions options)
      {
        // Async XmlWriteDictionary. The returned call must be awaited or disposed to release its
        // resources.
        return CallInvoker.AsyncUnaryCall(__Method_XmlWriteDictionary, null, options, request);
      }
      /// <summary>
      /// Blocking call for JsonReadString, the JSON counterpart of XmlReadString, with its own
      /// request and reply message types.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.JsonReadStringReply JsonReadString(global::GrpcProto.Protos.JsonReadStringRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return JsonReadString(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.JsonReadStringReply JsonReadString(global::GrpcProto.Protos.JsonReadStringRequest request, grpc::CallOptions options)
      {
        // BlockingUnaryCall ties up the calling thread, so on UI or request-handling threads the
        // Async variant is preferable.
        return CallInvoker.BlockingUnaryCall(__Method_JsonReadString, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.JsonReadStringReply> JsonReadStringAsync(global::GrpcProto.Protos.JsonReadStringRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Packs the optional arguments into CallOptions. A deadline already in the past makes the
        // call fail without a useful reply.
        return JsonReadStringAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.JsonReadStringReply> JsonReadStringAsync(global::GrpcProto.Protos.JsonReadStringRequest request, grpc::CallOptions options)
      {
        // The awaitable result also offers GetStatus and GetTrailers, which are valid only once
        // the call has finished.
        return CallInvoker.AsyncUnaryCall(__Method_JsonReadString, null, options, request);
      }
      /// <summary>
      /// Blocking call for JsonReadDictionary.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.JsonReadDictionaryReply JsonReadDictionary(global::GrpcProto.Protos.JsonReadDictionaryRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return JsonReadDictionary(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.JsonReadDictionaryReply JsonReadDictionary(global::GrpcProto.Protos.JsonReadDictionaryRequest request, grpc::CallOptions options)
      {
        // The descriptor selects the JsonReadDictionary method, and the request is serialized with
        // the marshaller that descriptor carries.
        return CallInvoker.BlockingUnaryCall(__Method_JsonReadDictionary, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.JsonReadDictionaryReply> JsonReadDictionaryAsync(global::GrpcProto.Protos.JsonReadDictionaryRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Async entry point taking loose arguments, forwarding to the CallOptions overload below.
        return JsonReadDictionaryAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.JsonReadDictionaryReply> JsonReadDictionaryAsync(global::GrpcProto.Protos.JsonReadDictionaryRequest request, grpc::CallOptions options)
      {
        // Starts the JsonReadDictionary call and returns its handle immediately.
        return CallInvoker.AsyncUnaryCall(__Method_JsonReadDictionary, null, options, request);
      }
      /// <summary>
      /// Blocking call for JsonReadNodes.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.JsonReadNodesReply JsonReadNodes(global::GrpcProto.Protos.JsonReadNodesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return JsonReadNodes(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.JsonReadNodesReply JsonReadNodes(global::GrpcProto.Protos.JsonReadNodesRequest request, grpc::CallOptions options)
      {
        // As with the other blocking wrappers, an error status from the server becomes an
        // RpcException rather than a reply.
        return CallInvoker.BlockingUnaryCall(__Method_JsonReadNodes, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.JsonReadNodesReply> JsonReadNodesAsync(global::GrpcProto.Protos.JsonReadNodesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Headers, deadline and token are combined here and apply only to this single call.
        return JsonReadNodesAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.JsonReadNodesReply> JsonReadNodesAsync(global::GrpcProto.Protos.JsonReadNodesRequest request, grpc::CallOptions options)
      {
        // Async JsonReadNodes through the shared CallInvoker, which may be intercepted if the
        // client was built over an intercepted invoker.
        return CallInvoker.AsyncUnaryCall(__Method_JsonReadNodes, null, options, request);
      }
      /// <summary>
      /// Blocking call for JsonWriteString.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.JsonWriteStringReply JsonWriteString(global::GrpcProto.Protos.JsonWriteStringRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return JsonWriteString(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.JsonWriteStringReply JsonWriteString(global::GrpcProto.Protos.JsonWriteStringRequest request, grpc::CallOptions options)
      {
        // Sends the write request and waits for the server to confirm it with a
        // JsonWriteStringReply.
        return CallInvoker.BlockingUnaryCall(__Method_JsonWriteString, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.JsonWriteStringReply> JsonWriteStringAsync(global::GrpcProto.Protos.JsonWriteStringRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Same option packing as every other convenience overload in this client.
        return JsonWriteStringAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.JsonWriteStringReply> JsonWriteStringAsync(global::GrpcProto.Protos.JsonWriteStringRequest request, grpc::CallOptions options)
      {
        // Async JsonWriteString. Awaiting the result surfaces any RpcException from the server.
        return CallInvoker.AsyncUnaryCall(__Method_JsonWriteString, null, options, request);
      }
      /// <summary>
      /// Blocking call for JsonWriteDictionary.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.JsonWriteDictionaryReply JsonWriteDictionary(global::GrpcProto.Protos.JsonWriteDictionaryRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return JsonWriteDictionary(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.JsonWriteDictionaryReply JsonWriteDictionary(global::GrpcProto.Protos.JsonWriteDictionaryRequest request, grpc::CallOptions options)
      {
        // Last of the blocking wrappers, using the JsonWriteDictionary descriptor with a null
        // host.
        return CallInvoker.BlockingUnaryCall(__Method_JsonWriteDictionary, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.JsonWriteDictionaryReply> JsonWriteDictionaryAsync(global::GrpcProto.Protos.JsonWriteDictionaryRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Forwards to the CallOptions overload so that only one place talks to the invoker for
        // this operation.
        return JsonWriteDictionaryAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.JsonWriteDictionaryReply> JsonWriteDictionaryAsync(global::GrpcProto.Protos.JsonWriteDictionaryRequest request, grpc::CallOptions options)
      {
        // Async JsonWriteDictionary, returning the call handle immediately.
        return CallInvoker.AsyncUnaryCall(__Method_JsonWriteDictionary, null, options, request);
      }
      /// <summary>
      /// ClientBase calls this when it needs a copy of the client with changed configuration, for
      /// example from WithHost. The copy shares the underlying invoker setup through the
      /// configuration object.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected override FilesClient NewInstance(grpc::ClientBase.ClientBaseConfiguration configuration)
      {
        // Returns a FilesClient rather than the base type, so derived configuration calls keep the
        // full typed API of the service.
        return new FilesClient(configuration);
      }
    }
  }
}
#endregion
