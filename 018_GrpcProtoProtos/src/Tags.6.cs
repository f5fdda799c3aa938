#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace GrpcProto.Protos {
  /// <summary>
  /// Different view about tags
  /// </summary>
  public static partial class Tags
  {
    /// <summary>
    /// Common tag services
    /// </summary>
    public partial class TagsClient : grpc::ClientBase<TagsClient>
    {
      /// <summary>
      /// Starts an asynchronous GetPropertyFromTag call with ready-made CallOptions and returns at
      /// once. The reply arrives through the returned AsyncUnaryCall, whose ResponseAsync can be
      /// awaited. Disposing that object before the call completes requests cancellation of the
      /// call.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::gen.api_model.tags_rpc.GetPropertyFromTagReply> GetPropertyFromTagAsync(global::gen.api_model.tags_rpc.GetPropertyFromTagRequest request, grpc::CallOptions options)
      {
        // A null host argument leaves the choice of target host to the channel. The descriptor
        // fixes the remote method path and the marshallers for the request and reply, so passing a
        // different descriptor would send this request to another remote method.
        return CallInvoker.AsyncUnaryCall(__Method_TUNNEL_GET_PROPERTY_FROM_TAG, null, options, request);
      }
      /// <summary>
      /// rpc for GetPropertiesFromTags.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::gen.api_model.tags_rpc.GetPropertiesFromTagsReply GetPropertiesFromTags(global::gen.api_model.tags_rpc.GetPropertiesFromTagsRequest request, grpc::Metadata headers = null, global::System.Nullable<global::System.DateTime> deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Null headers add no extra metadata, a null deadline leaves the call without a time
        // limit, and the default token never cancels. Because this overload routes through the
        // virtual CallOptions overload, a subclass that overrides only that overload still
        // intercepts calls made here.
        return GetPropertiesFromTags(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// rpc for GetPropertiesFromTags.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::gen.api_model.tags_rpc.GetPropertiesFromTagsReply GetPropertiesFromTags(global::gen.api_model.tags_rpc.GetPropertiesFromTagsRequest request, grpc::CallOptions options)
      {
        // BlockingUnaryCall holds the calling thread until a reply arrives or the call ends with a
        // non-OK status. A failure surfaces as an RpcException rather than as a reply, so callers
        // that must react to errors need to catch that exception.
        return CallInvoker.BlockingUnaryCall(__Method_TUNNEL_GET_PROPERTIES_FROM_TAGS, null, options, request);
      }
      /// <summary>
      /// rpc for GetPropertiesFromTags.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::gen.api_model.tags_rpc.GetPropertiesFromTagsReply> GetPropertiesFromTagsAsync(global::gen.api_model.tags_rpc.GetPropertiesFromTagsRequest request, grpc::Metadata headers = null, global::System.Nullable<global::System.DateTime> deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // The three loose arguments become one CallOptions before forwarding. For example, a
        // deadline of DateTime.UtcNow.AddSeconds(5) makes the call end with status
        // DeadlineExceeded if no reply comes within five seconds.
        return GetPropertiesFromTagsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// rpc for GetPropertiesFromTags.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::gen.api_model.tags_rpc.GetPropertiesFromTagsReply> GetPropertiesFromTagsAsync(global::gen.api_model.tags_rpc.GetPropertiesFromTagsRequest request, grpc::CallOptions options)
      {
        // Returns without waiting for the server. A remote failure is reported when ResponseAsync
        // is awaited, as an RpcException, so error handling belongs around the await rather than
        // only around this call.
        return CallInvoker.AsyncUnaryCall(__Method_TUNNEL_GET_PROPERTIES_FROM_TAGS, null, options, request);
      }
      /// <summary>
      /// rpc for GetPropertiesFromTag.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::gen.api_model.tags_rpc.GetPropertiesFromTagReply GetPropertiesFromTag(global::gen.api_model.tags_rpc.GetPropertiesFromTagRequest request, grpc::Metadata headers = null, global::System.Nullable<global::System.DateTime> deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Blocking GetPropertiesFromTag (singular tag). It is a separate remote method from
        // GetPropertiesFromTags, with its own request and reply types, so the two cannot be
        // swapped by changing only the request object.
        return GetPropertiesFromTag(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// rpc for GetPropertiesFromTag.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::gen.api_model.tags_rpc.GetPropertiesFromTagReply GetPropertiesFromTag(global::gen.api_model.tags_rpc.GetPropertiesFromTagRequest request, grpc::CallOptions options)
      {
        // Uses the TUNNEL_GET_PROPERTIES_FROM_TAG descriptor, which differs from
        // TUNNEL_GET_PROPERTIES_FROM_TAGS by one letter. Editing the wrong one would route the
        // singular-tag request to the plural method, or the reverse.
        return CallInvoker.BlockingUnaryCall(__Method_TUNNEL_GET_PROPERTIES_FROM_TAG, null, options, request);
      }
      /// <summary>
      /// rpc for GetPropertiesFromTag.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::gen.api_model.tags_rpc.GetPropertiesFromTagReply> GetPropertiesFromTagAsync(global::gen.api_model.tags_rpc.GetPropertiesFromTagRequest request, grpc::Metadata headers = null, global::System.Nullable<global::System.DateTime> deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Async counterpart of the singular-tag call. The cancellation token, when cancelled,
        // aborts the call in flight, and awaiting ResponseAsync then throws an RpcException with
        // status Cancelled.
        return GetPropertiesFromTagAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// rpc for GetPropertiesFromTag.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::gen.api_model.tags_rpc.GetPropertiesFromTagReply> GetPropertiesFromTagAsync(global::gen.api_model.tags_rpc.GetPropertiesFromTagRequest request, grpc::CallOptions options)
      {
        // Same descriptor as the blocking overload above, so both forms reach the same remote
        // method; they differ only in whether the caller's thread waits.
        return CallInvoker.AsyncUnaryCall(__Method_TUNNEL_GET_PROPERTIES_FROM_TAG, null, options, request);
      }
      /// <summary>
      /// rpc for ChangeTagProperty
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::gen.api_model.tags_rpc.ChangeTagPropertyReply ChangeTagProperty(global::gen.api_model.tags_rpc.ChangeTagPropertyRequest request, grpc::Metadata headers = null, global::System.Nullable<global::System.DateTime> deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Blocking ChangeTagProperty. If this is called on a UI thread or inside async code, that
        // thread stalls until the reply arrives or the deadline passes. Passing a deadline bounds
        // how long the stall can last.
        return ChangeTagProperty(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// rpc for ChangeTagProperty
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::gen.api_model.tags_rpc.ChangeTagPropertyReply ChangeTagProperty(global::gen.api_model.tags_rpc.ChangeTagPropertyRequest request, grpc::CallOptions options)
      {
        // The reply comes back typed as ChangeTagPropertyReply. Whether the change took effect is
        // decided by the server and carried in that reply or in the call status; this method adds
        // no checks of its own.
        return CallInvoker.BlockingUnaryCall(__Method_TUNNEL_CHANGE_TAG_PROPERTY, null, options, request);
      }
      /// <summary>
      /// rpc for ChangeTagProperty
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::gen.api_model.tags_rpc.ChangeTagPropertyReply> ChangeTagPropertyAsync(global::gen.api_model.tags_rpc.ChangeTagPropertyRequest request, grpc::Metadata headers = null, global::System.Nullable<global::System.DateTime> deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Async form of ChangeTagProperty. Extra request metadata, if any, travels in headers; a
        // null value sends none, and the options overload below receives the packed CallOptions
        // unchanged.
        return ChangeTagPropertyAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// rpc for ChangeTagProperty
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::gen.api_model.tags_rpc.ChangeTagPropertyReply> ChangeTagPropertyAsync(global::gen.api_model.tags_rpc.ChangeTagPropertyRequest request, grpc::CallOptions options)
      {
        // Shares the TUNNEL_CHANGE_TAG_PROPERTY descriptor with the blocking form. The returned
        // AsyncUnaryCall also exposes ResponseHeadersAsync and, after completion, GetStatus and
        // GetTrailers for callers that need more than the reply message.
        return CallInvoker.AsyncUnaryCall(__Method_TUNNEL_CHANGE_TAG_PROPERTY, null, options, request);
      }
      /// <summary>
      /// rpc for ChangeTagPropertyEx
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::gen.api_model.tags_rpc.ChangeTagPropertyExReply ChangeTagPropertyEx(global::gen.api_model.tags_rpc.ChangeTagPropertyExRequest request, grpc::Metadata headers = null, global::System.Nullable<global::System.DateTime> deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Blocking ChangeTagPropertyEx. It has its own request and reply types and its own
        // descriptor, so it is a distinct remote method rather than an overload of
        // ChangeTagProperty.
        return ChangeTagPropertyEx(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// rpc for ChangeTagPropertyEx
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::gen.api_model.tags_rpc.ChangeTagPropertyExReply ChangeTagPropertyEx(global::gen.api_model.tags_rpc.ChangeTagPropertyExRequest request, grpc::CallOptions options)
      {
        // Routed through TUNNEL_CHANGE_TAG_PROPERTY_EX. Keeping the Ex suffix on the descriptor is
        // what separates this call from the plain ChangeTagProperty method on the wire.
        return CallInvoker.BlockingUnaryCall(__Method_TUNNEL_CHANGE_TAG_PROPERTY_EX, null, options, request);
      }
      /// <summary>
      /// rpc for ChangeTagPropertyEx
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::gen.api_model.tags_rpc.ChangeTagPropertyExReply> ChangeTagPropertyExAsync(global::gen.api_model.tags_rpc.ChangeTagPropertyExRequest request, grpc::Metadata headers = null, global::System.Nullable<global::System.DateTime> deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Async ChangeTagPropertyEx with loose arguments. The default CancellationToken never
        // fires, so without a deadline this call can wait indefinitely for a reply.
        return ChangeTagPropertyExAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// rpc for ChangeTagPropertyEx
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::gen.api_model.tags_rpc.ChangeTagPropertyExReply> ChangeTagPropertyExAsync(global::gen.api_model.tags_rpc.ChangeTagPropertyExRequest request, grpc::CallOptions options)
      {
        // Hands the request to CallInvoker.AsyncUnaryCall and returns immediately. The reply type
        // parameter ChangeTagPropertyExReply must match the descriptor's reply type, and the
        // compiler enforces that match.
        return CallInvoker.AsyncUnaryCall(__Method_TUNNEL_CHANGE_TAG_PROPERTY_EX, null, options, request);
      }
      /// <summary>
      /// rpc for GetTagValues
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::gen.api_model.tags_rpc.GetTagValuesReply GetTagValues(global::gen.api_model.tags_rpc.GetTagValuesRequest request, grpc::Metadata headers = null, global::System.Nullable<global::System.DateTime> deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Blocking GetTagValues. The whole reply is returned as one message, so a large result is
        // held in memory in full before this method returns.
        return GetTagValues(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// rpc for GetTagValues
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::gen.api_model.tags_rpc.GetTagValuesReply GetTagValues(global::gen.api_model.tags_rpc.GetTagValuesRequest request, grpc::CallOptions options)
      {
        // Uses TUNNEL_GET_TAG_VALUES. Like every blocking call here, it goes through CallInvoker,
        // so a CallInvoker with interceptors attached to this client applies to this call too.
        return CallInvoker.BlockingUnaryCall(__Method_TUNNEL_GET_TAG_VALUES, null, options, request);
      }
      /// <summary>
      /// rpc for GetTagValues
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::gen.api_model.tags_rpc.GetTagValuesReply> GetTagValuesAsync(global::gen.api_model.tags_rpc.GetTagValuesRequest request, grpc::Metadata headers = null, global::System.Nullable<global::System.DateTime> deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Async GetTagValues with loose arguments. Because this overload forwards to the virtual
        // CallOptions overload, a test double that overrides only that overload also covers calls
        // made here.
        return GetTagValuesAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// rpc for GetTagValues
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::gen.api_model.tags_rpc.GetTagValuesReply> GetTagValuesAsync(global::gen.api_model.tags_rpc.GetTagValuesRequest request, grpc::CallOptions options)
      {
        // Starts GetTagValues without blocking. The caller owns the returned AsyncUnaryCall;
        // awaiting ResponseAsync gives the GetTagValuesReply or throws an RpcException on a non-OK
        // status.
        return CallInvoker.AsyncUnaryCall(__Method_TUNNEL_GET_TAG_VALUES, null, options, request);
      }
      /// <summary>
      /// rpc for set value to tag properties
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::gen.api_model.tags_rpc.SetValuesToTagPropertiesReply SetValuesToTagProperties(global::gen.api_model.tags_rpc.SetValuesToTagPropertiesRequest request, grpc::Metadata headers = null, global::System.Nullable<global::System.DateTime> deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Blocking SetValuesToTagProperties. Its descriptor is named TUNNEL_SET_TAG_PROPERTIES
        // rather than after this method, so a search by the method name alone will not find it.
        return SetValuesToTagProperties(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// rpc for set value to tag properties
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::gen.api_model.tags_rpc.SetValuesToTagPropertiesReply SetValuesToTagProperties(global::gen.api_model.tags_rpc.SetValuesToTagPropertiesRequest request, grpc::CallOptions options)
      {
        // BlockingUnaryCall waits for SetValuesToTagPropertiesReply. A deadline that expires while
        // the server is still working ends the call on the client side, and the reply is then lost
        // to the caller.
        return CallInvoker.BlockingUnaryCall(__Method_TUNNEL_SET_TAG_PROPERTIES, null, options, request);
      }
      /// <summary>
      /// rpc for set value to tag properties
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::gen.api_model.tags_rpc.SetValuesToTagPropertiesReply> SetValuesToTagPropertiesAsync(global::gen.api_model.tags_rpc.SetValuesToTagPropertiesRequest request, grpc::Metadata headers = null, global::System.Nullable<global::System.DateTime> deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Async form of the set call with loose arguments. Null headers and a null deadline are
        // valid and simply mean no metadata and no time limit.
        return SetValuesToTagPropertiesAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// rpc for set value to tag properties
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::gen.api_model.tags_rpc.SetValuesToTagPropertiesReply> SetValuesToTagPropertiesAsync(global::gen.api_model.tags_rpc.SetValuesToTagPropertiesRequest request, grpc::CallOptions options)
      {
        // Shares TUNNEL_SET_TAG_PROPERTIES with the blocking overload. Cancelling through the
        // options' token stops waiting for the reply, but the shown code cannot tell whether the
        // server has already applied the values.
        return CallInvoker.AsyncUnaryCall(__Method_TUNNEL_SET_TAG_PROPERTIES, null, options, request);
      }
      /// <summary>
      /// rpc for get multiple get_properties_from_tags requests inside 1 proxy call. 1 of 4
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::gen.api_model.tags_rpc.InitializeGetPropertiesFromTagsReply InitializeGetPropertiesFromTags(global::gen.api_model.tags_rpc.InitializeGetPropertiesFromTagsRequest request, grpc::Metadata headers = null, global::System.Nullable<global::System.DateTime> deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Blocking InitializeGetPropertiesFromTags, the first stage of the staged properties
        // request. The client stores nothing from the reply, so whatever later stages need from it
        // must be kept and passed on by the caller.
        return InitializeGetPropertiesFromTags(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// rpc for get multiple get_properties_from_tags requests inside 1 proxy call. 1 of 4
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::gen.api_model.tags_rpc.InitializeGetPropertiesFromTagsReply InitializeGetPropertiesFromTags(global::gen.api_model.tags_rpc.InitializeGetPropertiesFromTagsRequest request, grpc::CallOptions options)
      {
        // Uses TUNNEL_INITIALIZE_GET_PROPERTIES_FROM_TAGS. Each stage is an independent unary call
        // with its own descriptor, so nothing in this class stops the stages from being called out
        // of order.
        return CallInvoker.BlockingUnaryCall(__Method_TUNNEL_INITIALIZE_GET_PROPERTIES_FROM_TAGS, null, options, request);
      }
      /// <summary>
      /// rpc for get multiple get_properties_from_tags requests inside 1 proxy call. 1 of 4.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::gen.api_model.tags_rpc.InitializeGetPropertiesFromTagsReply> InitializeGetPropertiesFromTagsAsync(global::gen.api_model.tags_rpc.InitializeGetPropertiesFromTagsRequest request, grpc::Metadata headers = null, global::System.Nullable<global::System.DateTime> deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Async first stage with loose arguments. A deadline applies to this stage alone; each
        // later stage takes its own CallOptions and therefore its own deadline.
        return InitializeGetPropertiesFromTagsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// rpc for get multiple get_properties_from_tags requests inside 1 proxy call. 1 of 4.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::gen.api_model.tags_rpc.InitializeGetPropertiesFromTagsReply> InitializeGetPropertiesFromTagsAsync(global::gen.api_model.tags_rpc.InitializeGetPropertiesFromTagsRequest request, grpc::CallOptions options)
      {
        // Starts the first stage without blocking. Callers should await ResponseAsync before
        // issuing the next stage, since the next stage is a separate call that this client does
        // not chain to this one.
        return CallInvoker.AsyncUnaryCall(__Method_TUNNEL_INITIALIZE_GET_PROPERTIES_FROM_TAGS, null, options, request);
      }
      /// <summary>
      /// rpc for get multiple get_properties_from_tag requests inside 1 proxy call. 1 of 4
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::gen.api_model.tags_rpc.InitializeGetPropertyFromTagsReply InitializeGetPropertyFromTags(global::gen.api_model.tags_rpc.InitializeGetPropertyFromTagsRequest request, grpc::Metadata headers = null, global::System.Nullable<global::System.DateTime> deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Blocking InitializeGetPropertyFromTags (singular property). Its request and reply types
        // differ from InitializeGetPropertiesFromTags, so the two initialize calls are not
        // interchangeable despite their near-identical names.
        return InitializeGetPropertyFromTags(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// rpc for get multiple get_properties_from_tag requests inside 1 proxy call. 1 of 4
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::gen.api_model.tags_rpc.InitializeGetPropertyFromTagsReply InitializeGetPropertyFromTags(global::gen.api_model.tags_rpc.InitializeGetPropertyFromTagsRequest request, grpc::CallOptions options)
      {
        // Routed through TUNNEL_INITIALIZE_GET_PROPERTY_FROM_TAGS, which is distinct from the
        // plural-properties initialize descriptor; mixing them would send the request to the wrong
        // remote method.
        return CallInvoker.BlockingUnaryCall(__Method_TUNNEL_INITIALIZE_GET_PROPERTY_FROM_TAGS, null, options, request);
      }
      /// <summary>
      /// rpc for get multiple get_properties_from_tag requests inside 1 proxy call. 1 of 4.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::gen.api_model.tags_rpc.InitializeGetPropertyFromTagsReply> InitializeGetPropertyFromTagsAsync(global::gen.api_model.tags_rpc.InitializeGetPropertyFromTagsRequest request, grpc::Metadata headers = null, global::System.Nullable<global::System.DateTime> deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Async singular-property initialize with loose arguments, packed into CallOptions and
        // forwarded unchanged to the options overload.
        return InitializeGetPropertyFromTagsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// rpc for get multiple get_properties_from_tag requests inside 1 proxy call. 1 of 4.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::gen.api_model.tags_rpc.InitializeGetPropertyFromTagsReply> InitializeGetPropertyFromTagsAsync(global::gen.api_model.tags_rpc.InitializeGetPropertyFromTagsRequest request, grpc::CallOptions options)
      {
        // Starts the singular-property initialize without blocking; the reply or any RpcException
        // surfaces when ResponseAsync is awaited.
        return CallInvoker.AsyncUnaryCall(__Method_TUNNEL_INITIALIZE_GET_PROPERTY_FROM_TAGS, null, options, request);
      }
      /// <summary>
      /// rpc for get multiple get_properties_from_tags requests inside 1 proxy call. 2 of 4
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::gen.api_model.tags_rpc.ReadGetPropertiesFromTagsReply ReadGetPropertiesFromTags(global::gen.api_model.tags_rpc.ReadGetPropertiesFromTagsRequest request, grpc::Metadata headers = null, global::System.Nullable<global::System.DateTime> deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Blocking ReadGetPropertiesFromTags, the second stage. The caller supplies whatever the
        // request needs from the first stage's reply; this client keeps nothing between the two
        // calls.
        return ReadGetPropertiesFromTags(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// rpc for get multiple get_properties_from_tags requests inside 1 proxy call. 2 of 4
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::gen.api_model.tags_rpc.ReadGetPropertiesFromTagsReply ReadGetPropertiesFromTags(global::gen.api_model.tags_rpc.ReadGetPropertiesFromTagsRequest request, grpc::CallOptions options)
      {
        // Uses TUNNEL_READ_GET_PROPERTIES_FROM_TAGS. Calling this more than once is simply several
        // unary calls; any limit on repeats is decided by the server, not here.
        return CallInvoker.BlockingUnaryCall(__Method_TUNNEL_READ_GET_PROPERTIES_FROM_TAGS, null, options, request);
      }
      /// <summary>
      /// rpc for get multiple get_properties_from_tags requests inside 1 proxy call. 2 of 4.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::gen.api_model.tags_rpc.ReadGetPropertiesFromTagsReply> ReadGetPropertiesFromTagsAsync(global::gen.api_model.tags_rpc.ReadGetPropertiesFromTagsRequest request, grpc::Metadata headers = null, global::System.Nullable<global::System.DateTime> deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Async second stage with loose arguments. Giving each read its own deadline keeps one
        // slow read from holding up the caller without limit.
        return ReadGetPropertiesFromTagsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// rpc for get multiple get_properties_from_tags requests inside 1 proxy call. 2 of 4.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::gen.api_model.tags_rpc.ReadGetPropertiesFromTagsReply> ReadGetPropertiesFromTagsAsync(global::gen.api_model.tags_rpc.ReadGetPropertiesFromTagsRequest request, grpc::CallOptions options)
      {
        // Starts a read without blocking. Several reads can be in flight at once as separate
        // AsyncUnaryCall objects; the shown code does not order their replies.
        return CallInvoker.AsyncUnaryCall(__Method_TUNNEL_READ_GET_PROPERTIES_FROM_TAGS, null, options, request);
      }
      /// <summary>
      /// rpc for get multiple get_properties_from_tags requests inside 1 proxy call. 3 of 4
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::gen.api_model.tags_rpc.FinalizeGetPropertiesFromTagsReply FinalizeGetPropertiesFromTags(global::gen.api_model.tags_rpc.FinalizeGetPropertiesFromTagsRequest request, grpc::Metadata headers = null, global::System.Nullable<global::System.DateTime> deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Blocking FinalizeGetPropertiesFromTags, the third stage. If a caller abandons the
        // sequence before this call, this client does nothing on its own to finalize it.
        return FinalizeGetPropertiesFromTags(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// rpc for get multiple get_properties_from_tags requests inside 1 proxy call. 3 of 4
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::gen.api_model.tags_rpc.FinalizeGetPropertiesFromTagsReply FinalizeGetPropertiesFromTags(global::gen.api_model.tags_rpc.FinalizeGetPropertiesFromTagsRequest request, grpc::CallOptions options)
      {
        // Uses TUNNEL_FINALIZE_GET_PROPERTIES_FROM_TAGS and returns the reply once the server
        // answers; a failure arrives as an RpcException.
        return CallInvoker.BlockingUnaryCall(__Method_TUNNEL_FINALIZE_GET_PROPERTIES_FROM_TAGS, null, options, request);
      }
      /// <summary>
      /// rpc for get multiple get_properties_from_tags requests inside 1 proxy call. 3 of 4.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::gen.api_model.tags_rpc.FinalizeGetPropertiesFromTagsReply> FinalizeGetPropertiesFromTagsAsync(global::gen.api_model.tags_rpc.FinalizeGetPropertiesFromTagsRequest request, grpc::Metadata headers = null, global::System.Nullable<global::System.DateTime> deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Async finalize stage with loose arguments. A cancelled token here ends only this call
        // and does not undo earlier stages.
        return FinalizeGetPropertiesFromTagsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// rpc for get multiple get_properties_from_tags requests inside 1 proxy call. 3 of 4.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::gen.api_model.tags_rpc.FinalizeGetPropertiesFromTagsReply> FinalizeGetPropertiesFromTagsAsync(global::gen.api_model.tags_rpc.FinalizeGetPropertiesFromTagsRequest request, grpc::CallOptions options)
      {
        // Starts the finalize stage without blocking. The caller must await ResponseAsync to learn
        // whether the finalize succeeded, since this method returns before the server answers.
        return CallInvoker.AsyncUnaryCall(__Method_TUNNEL_FINALIZE_GET_PROPERTIES_FROM_TAGS, null, options, request);
      }
      /// <summary>
      /// rpc for GetAlarmPropsIndex
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::gen.api_model.tags_rpc.GetAlarmPropsIndexReply GetAlarmPropsIndex(global::gen.api_model.tags_rpc.GetAlarmPropsIndexRequest request, grpc::Metadata headers = null, global::System.Nullable<global::System.DateTime> deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Blocking GetAlarmPropsIndex. It is a single self-contained unary call with no staging,
        // so it can be made independently of the other methods.
        return GetAlarmPropsIndex(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// rpc for GetAlarmPropsIndex
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::gen.api_model.tags_rpc.GetAlarmPropsIndexReply GetAlarmPropsIndex(global::gen.api_model.tags_rpc.GetAlarmPropsIndexRequest request, grpc::CallOptions options)
      {
        // Uses TUNNEL_GET_ALARM_PROPS_INDEX and blocks until GetAlarmPropsIndexReply arrives or
        // the call fails.
        return CallInvoker.BlockingUnaryCall(__Method_TUNNEL_GET_ALARM_PROPS_INDEX, null, options, request);
      }
      /// <summary>
      /// rpc for GetAlarmPropsIndex
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::gen.api_model.tags_rpc.GetAlarmPropsIndexReply> GetAlarmPropsIndexAsync(global::gen.api_model.tags_rpc.GetAlarmPropsIndexRequest request, grpc::Metadata headers = null, global::System.Nullable<global::System.DateTime> deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Async GetAlarmPropsIndex with loose arguments, packed into CallOptions and forwarded.
        return GetAlarmPropsIndexAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// rpc for GetAlarmPropsIndex
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::gen.api_model.tags_rpc.GetAlarmPropsIndexReply> GetAlarmPropsIndexAsync(global::gen.api_model.tags_rpc.GetAlarmPropsIndexRequest request, grpc::CallOptions options)
      {
        // Starts GetAlarmPropsIndex without blocking. The reply is read from ResponseAsync of the
        // returned AsyncUnaryCall.
        return CallInvoker.AsyncUnaryCall(__Method_TUNNEL_GET_ALARM_PROPS_INDEX, null, options, request);
      }
      /// <summary>
      /// rpc for GetTagNameFromScreenTagName
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::gen.api_model.tags_rpc.GetTagNameFromScreenTagNameReply GetTagNameFromScreenTagName(global::gen.api_model.tags_rpc.GetTagNameFromScreenTagNameRequest request, grpc::Metadata headers = null, global::System.Nullable<global::System.DateTime> deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Blocking GetTagNameFromScreenTagName. The lookup itself happens on the server; this
        // method only sends the request and returns the reply.
        return GetTagNameFromScreenTagName(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// rpc for GetTagNameFromScreenTagName
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::gen.api_model.tags_rpc.GetTagNameFromScreenTagNameReply GetTagNameFromScreenTagName(global::gen.api_model.tags_rpc.GetTagNameFromScreenTagNameRequest request, grpc::CallOptions options)
      {
        // Uses TUNNEL_GET_TAG_NAME_FROM_SCREEN_TAG_NAME. How an unknown name is reported, whether
        // in the reply or as a non-OK status, is decided by the server and is not visible here.
        return CallInvoker.BlockingUnaryCall(__Method_TUNNEL_GET_TAG_NAME_FROM_SCREEN_TAG_NAME, null, options, request);
      }
      /// <summary>
      /// rpc for GetTagNameFromScreenTagName
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::gen.api_model.tags_rpc.GetTagNameFromScreenTagNameReply> GetTagNameFromScreenTagNameAsync(global::gen.api_model.tags_rpc.GetTagNameFromScreenTagNameRequest request, grpc::Metadata headers = null, global::System.Nullable<global::System.DateTime> deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Async name lookup with loose arguments. Extra metadata for the call goes in headers; a
        // null value sends none.
        return GetTagNameFromScreenTagNameAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// rpc for GetTagNameFromScreenTagName
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::gen.api_model.tags_rpc.GetTagNameFromScreenTagNameReply> GetTagNameFromScreenTagNameAsync(global::gen.api_model.tags_rpc.GetTagNameFromScreenTagNameRequest request, grpc::CallOptions options)
      {
        // Starts the name lookup without blocking; remote failures show up as an RpcException when
        // ResponseAsync is awaited.
        return CallInvoker.AsyncUnaryCall(__Method_TUNNEL_GET_TAG_NAME_FROM_SCREEN_TAG_NAME, null, options, request);
      }
      /// <summary>
      /// 1 of 3: initialize "download all tags" process.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::gen.api_model.tags_rpc.InitializeDownloadAllTagsReply InitializeDownloadAllTags(global::gen.api_model.tags_rpc.InitializeDownloadAllTagsRequest request, grpc::Metadata headers = null, global::System.Nullable<global::System.DateTime> deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Blocking InitializeDownloadAllTags. The client does not remember that a download was
        // started, so the caller must keep whatever the reply provides for the consume calls that
        // follow.
        return InitializeDownloadAllTags(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// 1 of 3: initialize "download all tags" process.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::gen.api_model.tags_rpc.InitializeDownloadAllTagsReply InitializeDownloadAllTags(global::gen.api_model.tags_rpc.InitializeDownloadAllTagsRequest request, grpc::CallOptions options)
      {
        // Uses TUNNEL_INITIALIZE_DOWNLOAD_ALL_TAGS. Like the other staged methods, this is an
        // independent unary call, and nothing here ties it to the later consume calls.
        return CallInvoker.BlockingUnaryCall(__Method_TUNNEL_INITIALIZE_DOWNLOAD_ALL_TAGS, null, options, request);
      }
      /// <summary>
      /// 1 of 3: initialize "download all tags" process.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::gen.api_model.tags_rpc.InitializeDownloadAllTagsReply> InitializeDownloadAllTagsAsync(global::gen.api_model.tags_rpc.InitializeDownloadAllTagsRequest request, grpc::Metadata headers = null, global::System.Nullable<global::System.DateTime> deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Async download initialize with loose arguments. A deadline bounds only the initialize
        // step, not the whole download.
        return InitializeDownloadAllTagsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// 1 of 3: initialize "download all tags" process.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::gen.api_model.tags_rpc.InitializeDownloadAllTagsReply> InitializeDownloadAllTagsAsync(global::gen.api_model.tags_rpc.InitializeDownloadAllTagsRequest request, grpc::CallOptions options)
      {
        // Starts the download initialize without blocking. The caller should await ResponseAsync
        // before starting to consume, because the consume calls are separate and are not sequenced
        // by this client.
        return CallInvoker.AsyncUnaryCall(__Method_TUNNEL_INITIALIZE_DOWNLOAD_ALL_TAGS, null, options, request);
      }
      /// <summary>
      /// 2 of 3: consume already initialized "download all tags" process. List of all tags is returned by one part.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::gen.api_model.tags_rpc.ConsumeDownloadAllTagsReply ConsumeDownloadAllTags(global::gen.api_model.tags_rpc.ConsumeDownloadAllTagsRequest request, grpc::Metadata headers = null, global::System.Nullable<global::System.DateTime> deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // ConsumeDownloadAllTags with loose arguments packed into CallOptions. The return type is
        // the reply itself, so the caller's thread waits, and reading a large tag list in parts
        // means repeating this call once per part.
        return ConsumeDownloadAllTags(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
    }
  }
}
#endregion
