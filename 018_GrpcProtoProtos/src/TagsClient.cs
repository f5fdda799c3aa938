#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace GrpcProto.Protos {
  public abstract partial class Tags {
    /// <summary>Client for Tags</summary>
    public partial class TagsClient : grpc::ClientBase<TagsClient>
    {
      /// <summary>
      /// Blocking convenience overload. Every optional argument may be left out; with none given,
      /// the call runs with no extra headers, no deadline and a token that never cancels. The
      /// calling thread waits here until the server replies or the call fails.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.InitRetrieveTagsNameByManagerReply InitRetrieveTagsNameByManager(global::GrpcProto.Protos.InitRetrieveTagsNameByManagerRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Packing the three values into one CallOptions keeps a single call path, since the
        // CallOptions overload below does the actual work. A null headers value is accepted. For
        // example, a deadline of DateTime.UtcNow.AddSeconds(5) makes the call fail with status
        // DeadlineExceeded if no reply arrives within five seconds.
        return InitRetrieveTagsNameByManager(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Overload for callers that already hold a CallOptions, for example to reuse one set of
      /// headers across several calls. Because it and its siblings are virtual, a subclass can
      /// override them to return canned replies without any channel.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.InitRetrieveTagsNameByManagerReply InitRetrieveTagsNameByManager(global::GrpcProto.Protos.InitRetrieveTagsNameByManagerRequest request, grpc::CallOptions options)
      {
        // The null second argument leaves the host to the channel's own target. BlockingUnaryCall
        // returns the decoded reply, or throws RpcException when the call ends with a non-OK
        // status, including a passed deadline or a cancelled token.
        return CallInvoker.BlockingUnaryCall(__Method_InitRetrieveTagsNameByManager, null, options, request);
      }
      /// <summary>
      /// Asynchronous counterpart of the convenience overload. It returns at once with a call
      /// object whose reply is awaited later, so no thread is held while the server works.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.InitRetrieveTagsNameByManagerReply> InitRetrieveTagsNameByManagerAsync(global::GrpcProto.Protos.InitRetrieveTagsNameByManagerRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Same packing of headers, deadline and token as on the blocking path. It forwards to the
        // CallOptions async overload so that both async forms start the call from one place.
        return InitRetrieveTagsNameByManagerAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// The returned AsyncUnaryCall can be awaited directly for the reply. It also exposes the
      /// response headers and, once finished, the status and trailers. Disposing it before
      /// completion cancels the call.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.InitRetrieveTagsNameByManagerReply> InitRetrieveTagsNameByManagerAsync(global::GrpcProto.Protos.InitRetrieveTagsNameByManagerRequest request, grpc::CallOptions options)
      {
        // The remote call starts on this line, not at the await. A non-OK status surfaces as
        // RpcException when the result is awaited, not from this line.
        return CallInvoker.AsyncUnaryCall(__Method_InitRetrieveTagsNameByManager, null, options, request);
      }
      /// <summary>
      /// Same four-overload shape for the Read call of the tags-by-manager group. Any link between
      /// this call and the Init call has to travel inside the request and reply messages, because
      /// these methods keep nothing between calls.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ReadTagsNameByManagerReply ReadTagsNameByManager(global::GrpcProto.Protos.ReadTagsNameByManagerRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ReadTagsNameByManager(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ReadTagsNameByManagerReply ReadTagsNameByManager(global::GrpcProto.Protos.ReadTagsNameByManagerRequest request, grpc::CallOptions options)
      {
        // Example: a token from a CancellationTokenSource with CancelAfter(2000), passed through
        // the first overload, ends this blocking call with status Cancelled after two seconds if
        // no reply has come. The RpcException is raised here.
        return CallInvoker.BlockingUnaryCall(__Method_ReadTagsNameByManager, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ReadTagsNameByManagerReply> ReadTagsNameByManagerAsync(global::GrpcProto.Protos.ReadTagsNameByManagerRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ReadTagsNameByManagerAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// The reply type is the only thing that ties this overload to the Read method. A caller that
      /// awaits the result receives a ReadTagsNameByManagerReply, or an RpcException on failure.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ReadTagsNameByManagerReply> ReadTagsNameByManagerAsync(global::GrpcProto.Protos.ReadTagsNameByManagerRequest request, grpc::CallOptions options)
      {
        // The descriptor field __Method_ReadTagsNameByManager names the remote method and the
        // marshallers for its messages. All four Read overloads pass this same field, so the
        // blocking and async forms reach the same server method.
        return CallInvoker.AsyncUnaryCall(__Method_ReadTagsNameByManager, null, options, request);
      }
      /// <summary>
      /// Finalize call of the tags-by-manager group, with the same blocking and asynchronous
      /// overloads as the Init and Read calls above.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.FinalizeRetrieveTagsNameByManagerReply FinalizeRetrieveTagsNameByManager(global::GrpcProto.Protos.FinalizeRetrieveTagsNameByManagerRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return FinalizeRetrieveTagsNameByManager(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.FinalizeRetrieveTagsNameByManagerReply FinalizeRetrieveTagsNameByManager(global::GrpcProto.Protos.FinalizeRetrieveTagsNameByManagerRequest request, grpc::CallOptions options)
      {
        // A failure here throws RpcException like the earlier calls. The client does nothing to
        // undo or repeat the Init or Read steps, so any handling after a failed Finalize is left
        // to the caller.
        return CallInvoker.BlockingUnaryCall(__Method_FinalizeRetrieveTagsNameByManager, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.FinalizeRetrieveTagsNameByManagerReply> FinalizeRetrieveTagsNameByManagerAsync(global::GrpcProto.Protos.FinalizeRetrieveTagsNameByManagerRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return FinalizeRetrieveTagsNameByManagerAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Async form of Finalize. It takes only the options given here; a deadline set on an earlier
      /// Init or Read call does not carry over to it.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.FinalizeRetrieveTagsNameByManagerReply> FinalizeRetrieveTagsNameByManagerAsync(global::GrpcProto.Protos.FinalizeRetrieveTagsNameByManagerRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_FinalizeRetrieveTagsNameByManager, null, options, request);
      }
      /// <summary>
      /// Starts the name-and-type group. Its request and reply types differ from those of the
      /// name-only Init, so the compiler rejects passing a request meant for the other group.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.InitRetrieveTagsNameTypeByManagerReply InitRetrieveTagsNameTypeByManager(global::GrpcProto.Protos.InitRetrieveTagsNameTypeByManagerRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return InitRetrieveTagsNameTypeByManager(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.InitRetrieveTagsNameTypeByManagerReply InitRetrieveTagsNameTypeByManager(global::GrpcProto.Protos.InitRetrieveTagsNameTypeByManagerRequest request, grpc::CallOptions options)
      {
        // Blocking path for the name-and-type Init. It has the same null-host, single-descriptor
        // forwarding as every other method in this client.
        return CallInvoker.BlockingUnaryCall(__Method_InitRetrieveTagsNameTypeByManager, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.InitRetrieveTagsNameTypeByManagerReply> InitRetrieveTagsNameTypeByManagerAsync(global::GrpcProto.Protos.InitRetrieveTagsNameTypeByManagerRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // The headers given here are sent as request metadata for this call only. For example, new
        // Metadata { { "key", "value" } } adds exactly one entry; passing null sends none beyond
        // what the channel adds.
        return InitRetrieveTagsNameTypeByManagerAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.InitRetrieveTagsNameTypeByManagerReply> InitRetrieveTagsNameTypeByManagerAsync(global::GrpcProto.Protos.InitRetrieveTagsNameTypeByManagerRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_InitRetrieveTagsNameTypeByManager, null, options, request);
      }
      /// <summary>
      /// Read call of the name-and-type group. It takes a ReadTagsNameTypeByManagerRequest and
      /// returns a ReadTagsNameTypeByManagerReply.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ReadTagsNameTypeByManagerReply ReadTagsNameTypeByManager(global::GrpcProto.Protos.ReadTagsNameTypeByManagerRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ReadTagsNameTypeByManager(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ReadTagsNameTypeByManagerReply ReadTagsNameTypeByManager(global::GrpcProto.Protos.ReadTagsNameTypeByManagerRequest request, grpc::CallOptions options)
      {
        // Nothing in this method retries. A failed call throws at once, so a caller that wants
        // another attempt must call again itself.
        return CallInvoker.BlockingUnaryCall(__Method_ReadTagsNameTypeByManager, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ReadTagsNameTypeByManagerReply> ReadTagsNameTypeByManagerAsync(global::GrpcProto.Protos.ReadTagsNameTypeByManagerRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ReadTagsNameTypeByManagerAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ReadTagsNameTypeByManagerReply> ReadTagsNameTypeByManagerAsync(global::GrpcProto.Protos.ReadTagsNameTypeByManagerRequest request, grpc::CallOptions options)
      {
        // Starts the asynchronous Read. The AsyncUnaryCall it returns must be awaited or disposed
        // for its outcome to be observed, because errors are reported only through its response.
        return CallInvoker.AsyncUnaryCall(__Method_ReadTagsNameTypeByManager, null, options, request);
      }
      /// <summary>
      /// Finalize call of the name-and-type group, with the same four overloads.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.FinalizeRetrieveTagsNameTypeByManagerReply FinalizeRetrieveTagsNameTypeByManager(global::GrpcProto.Protos.FinalizeRetrieveTagsNameTypeByManagerRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return FinalizeRetrieveTagsNameTypeByManager(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.FinalizeRetrieveTagsNameTypeByManagerReply FinalizeRetrieveTagsNameTypeByManager(global::GrpcProto.Protos.FinalizeRetrieveTagsNameTypeByManagerRequest request, grpc::CallOptions options)
      {
        // Blocking Finalize. The deadline in options applies to this single call. For example,
        // options.WithDeadline(DateTime.UtcNow.AddSeconds(10)) gives it ten seconds before it
        // fails with DeadlineExceeded.
        return CallInvoker.BlockingUnaryCall(__Method_FinalizeRetrieveTagsNameTypeByManager, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.FinalizeRetrieveTagsNameTypeByManagerReply> FinalizeRetrieveTagsNameTypeByManagerAsync(global::GrpcProto.Protos.FinalizeRetrieveTagsNameTypeByManagerRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return FinalizeRetrieveTagsNameTypeByManagerAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// A CallOptions built once can be shared among this call and its Init and Read siblings.
      /// Each call then measures against the same absolute deadline instant, not a fresh interval.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.FinalizeRetrieveTagsNameTypeByManagerReply> FinalizeRetrieveTagsNameTypeByManagerAsync(global::GrpcProto.Protos.FinalizeRetrieveTagsNameTypeByManagerRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_FinalizeRetrieveTagsNameTypeByManager, null, options, request);
      }
      /// <summary>
      /// Init call of the dynamic tag-names group. Unlike the two manager-keyed groups above, its
      /// message names carry no manager part.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.InitRetrieveDynamicTagsNamesReply InitRetrieveDynamicTagsNames(global::GrpcProto.Protos.InitRetrieveDynamicTagsNamesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return InitRetrieveDynamicTagsNames(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.InitRetrieveDynamicTagsNamesReply InitRetrieveDynamicTagsNames(global::GrpcProto.Protos.InitRetrieveDynamicTagsNamesRequest request, grpc::CallOptions options)
      {
        // Blocking forward with the dynamic Init descriptor. The reply object returned here is the
        // deserialized InitRetrieveDynamicTagsNamesReply.
        return CallInvoker.BlockingUnaryCall(__Method_InitRetrieveDynamicTagsNames, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.InitRetrieveDynamicTagsNamesReply> InitRetrieveDynamicTagsNamesAsync(global::GrpcProto.Protos.InitRetrieveDynamicTagsNamesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Async convenience form. Leaving cancellationToken at its default makes the call
        // cancellable only by its deadline or by disposing the returned call object.
        return InitRetrieveDynamicTagsNamesAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.InitRetrieveDynamicTagsNamesReply> InitRetrieveDynamicTagsNamesAsync(global::GrpcProto.Protos.InitRetrieveDynamicTagsNamesRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_InitRetrieveDynamicTagsNames, null, options, request);
      }
      /// <summary>
      /// Read call of the dynamic tag-names group, with the same blocking and asynchronous
      /// overloads.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ReadDynamicTagsNamesReply ReadDynamicTagsNames(global::GrpcProto.Protos.ReadDynamicTagsNamesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ReadDynamicTagsNames(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ReadDynamicTagsNamesReply ReadDynamicTagsNames(global::GrpcProto.Protos.ReadDynamicTagsNamesRequest request, grpc::CallOptions options)
      {
        // The request object is sent as given. Fields left unset travel with their protobuf
        // defaults, so the server receives, for example, an empty string rather than null for an
        // unset string field.
        return CallInvoker.BlockingUnaryCall(__Method_ReadDynamicTagsNames, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ReadDynamicTagsNamesReply> ReadDynamicTagsNamesAsync(global::GrpcProto.Protos.ReadDynamicTagsNamesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ReadDynamicTagsNamesAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ReadDynamicTagsNamesReply> ReadDynamicTagsNamesAsync(global::GrpcProto.Protos.ReadDynamicTagsNamesRequest request, grpc::CallOptions options)
      {
        // Starts the asynchronous dynamic Read through the shared CallInvoker. Several such calls
        // may be in flight at once, because each returns its own call object.
        return CallInvoker.AsyncUnaryCall(__Method_ReadDynamicTagsNames, null, options, request);
      }
      /// <summary>
      /// Finalize call of the dynamic tag-names group.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.FinalizeRetrieveDynamicTagsNamesReply FinalizeRetrieveDynamicTagsNames(global::GrpcProto.Protos.FinalizeRetrieveDynamicTagsNamesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return FinalizeRetrieveDynamicTagsNames(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.FinalizeRetrieveDynamicTagsNamesReply FinalizeRetrieveDynamicTagsNames(global::GrpcProto.Protos.FinalizeRetrieveDynamicTagsNamesRequest request, grpc::CallOptions options)
      {
        // Blocking Finalize for dynamic names. An exception from this line means the call ended
        // with a non-OK status; the reply is only returned on success.
        return CallInvoker.BlockingUnaryCall(__Method_FinalizeRetrieveDynamicTagsNames, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.FinalizeRetrieveDynamicTagsNamesReply> FinalizeRetrieveDynamicTagsNamesAsync(global::GrpcProto.Protos.FinalizeRetrieveDynamicTagsNamesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return FinalizeRetrieveDynamicTagsNamesAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.FinalizeRetrieveDynamicTagsNamesReply> FinalizeRetrieveDynamicTagsNamesAsync(global::GrpcProto.Protos.FinalizeRetrieveDynamicTagsNamesRequest request, grpc::CallOptions options)
      {
        // Async Finalize for dynamic names. The awaited result is a
        // FinalizeRetrieveDynamicTagsNamesReply.
        return CallInvoker.AsyncUnaryCall(__Method_FinalizeRetrieveDynamicTagsNames, null, options, request);
      }
      /// <summary>
      /// Init call of the manager-listing group, whose Read step is ReadAllManagers rather than a
      /// name following the Init and Finalize pattern.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.InitGetManagersReply InitGetManagers(global::GrpcProto.Protos.InitGetManagersRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return InitGetManagers(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.InitGetManagersReply InitGetManagers(global::GrpcProto.Protos.InitGetManagersRequest request, grpc::CallOptions options)
      {
        // Blocking forward with the __Method_InitGetManagers descriptor.
        return CallInvoker.BlockingUnaryCall(__Method_InitGetManagers, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.InitGetManagersReply> InitGetManagersAsync(global::GrpcProto.Protos.InitGetManagersRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return InitGetManagersAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Overriding this async overload in a subclass also covers the convenience form above it,
      /// since that form only forwards here.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.InitGetManagersReply> InitGetManagersAsync(global::GrpcProto.Protos.InitGetManagersRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_InitGetManagers, null, options, request);
      }
      /// <summary>
      /// Read call of the manager-listing group. Its request and reply types are
      /// ReadAllManagersRequest and ReadAllManagersReply.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ReadAllManagersReply ReadAllManagers(global::GrpcProto.Protos.ReadAllManagersRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ReadAllManagers(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ReadAllManagersReply ReadAllManagers(global::GrpcProto.Protos.ReadAllManagersRequest request, grpc::CallOptions options)
      {
        // Blocking read of managers. The whole reply arrives as one message, since the call is
        // unary and not streamed.
        return CallInvoker.BlockingUnaryCall(__Method_ReadAllManagers, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ReadAllManagersReply> ReadAllManagersAsync(global::GrpcProto.Protos.ReadAllManagersRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ReadAllManagersAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ReadAllManagersReply> ReadAllManagersAsync(global::GrpcProto.Protos.ReadAllManagersRequest request, grpc::CallOptions options)
      {
        // Async read of managers with the same single-reply behaviour; awaiting it yields one
        // ReadAllManagersReply.
        return CallInvoker.AsyncUnaryCall(__Method_ReadAllManagers, null, options, request);
      }
      /// <summary>
      /// Finalize call of the manager-listing group.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.FinalizeGetManagersReply FinalizeGetManagers(global::GrpcProto.Protos.FinalizeGetManagersRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return FinalizeGetManagers(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.FinalizeGetManagersReply FinalizeGetManagers(global::GrpcProto.Protos.FinalizeGetManagersRequest request, grpc::CallOptions options)
      {
        // Blocking Finalize for the manager listing, throwing RpcException on a non-OK status.
        return CallInvoker.BlockingUnaryCall(__Method_FinalizeGetManagers, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.FinalizeGetManagersReply> FinalizeGetManagersAsync(global::GrpcProto.Protos.FinalizeGetManagersRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return FinalizeGetManagersAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.FinalizeGetManagersReply> FinalizeGetManagersAsync(global::GrpcProto.Protos.FinalizeGetManagersRequest request, grpc::CallOptions options)
      {
        // Async Finalize for the manager listing, started on this line and observed when awaited.
        return CallInvoker.AsyncUnaryCall(__Method_FinalizeGetManagers, null, options, request);
      }
      /// <summary>
      /// Init call for UDTs, with the same four overloads as the other calls.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.InitGetUDTsReply InitGetUDTs(global::GrpcProto.Protos.InitGetUDTsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return InitGetUDTs(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.InitGetUDTsReply InitGetUDTs(global::GrpcProto.Protos.InitGetUDTsRequest request, grpc::CallOptions options)
      {
        // Blocking forward with the __Method_InitGetUDTs descriptor, returning an InitGetUDTsReply
        // or throwing RpcException.
        return CallInvoker.BlockingUnaryCall(__Method_InitGetUDTs, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.InitGetUDTsReply> InitGetUDTsAsync(global::GrpcProto.Protos.InitGetUDTsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Async convenience form for UDTs. It packs headers, deadline and token into a CallOptions
        // and forwards to the overload below.
        return InitGetUDTsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.InitGetUDTsReply> InitGetUDTsAsync(global::GrpcProto.Protos.InitGetUDTsRequest request, grpc::CallOptions options)
      {
        // Starts the asynchronous UDTs Init through the inherited CallInvoker and returns the call
        // object at once.
        return CallInvoker.AsyncUnaryCall(__Method_InitGetUDTs, null, options, request);
      }
    }

  }
}
#endregion
