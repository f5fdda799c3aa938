/*
 * Turns each call on the tags service into a single-request, single-reply gRPC call sent through
 * the CallInvoker inherited from ClientBase. Every complete operation has four entry points. Two
 * are a blocking and an asynchronous method that take loose headers, a deadline and a cancellation
 * token; each packs these into CallOptions and forwards to its CallOptions twin. The twin passes
 * the method descriptor, a null host and the request to BlockingUnaryCall or AsyncUnaryCall. Most
 * operations form init, read and finalize groups for tag name types, dynamic tag names, managers
 * and UDTs. The client keeps no state between calls, so any order the server expects is up to the
 * caller.
 */
#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace GrpcProto.Protos {
  /// <summary>
  ///  GrpcTags Step 1
  ///  This gRPC service allows the client to:
  ///  - retrieve a list of available Managers
  ///  - retrieve a list of tags supported by a given Manager
  /// </summary>
  public static partial class Tags
  {
    public partial class TagsClient : grpc::ClientBase<TagsClient>
    {
      /// <summary>
      /// Retrieve the list of tags supported by the manager
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.FinalizeRetrieveTagsNameByManagerReply FinalizeRetrieveTagsNameByManager(global::GrpcProto.Protos.FinalizeRetrieveTagsNameByManagerRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Builds one CallOptions value from the loose arguments and forwards it. The
        // loose-argument overload therefore reaches the server through the same code as the
        // CallOptions overload. With every argument left at its default, the call carries no extra
        // metadata, has no deadline and uses a token that never cancels.
        return FinalizeRetrieveTagsNameByManager(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking form of the tag-name finalize call. The calling thread waits for the server's
      /// reply, and a non-OK status comes back as an RpcException instead of a reply. Because the
      /// method is virtual, a test double can override it without opening a channel.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.FinalizeRetrieveTagsNameByManagerReply FinalizeRetrieveTagsNameByManager(global::GrpcProto.Protos.FinalizeRetrieveTagsNameByManagerRequest request, grpc::CallOptions options)
      {
        // Passing null as the host lets the channel use its own target. The descriptor field sets
        // the server method path and how the request and reply are serialized.
        return CallInvoker.BlockingUnaryCall(__Method_FinalizeRetrieveTagsNameByManager, null, options, request);
      }
      /// <summary>
      /// Retrieve the list of tags supported by the manager
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.FinalizeRetrieveTagsNameByManagerReply> FinalizeRetrieveTagsNameByManagerAsync(global::GrpcProto.Protos.FinalizeRetrieveTagsNameByManagerRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Packs the options the same way as the blocking overload. The call it returns has only
        // been started, not awaited, so control comes back to the caller at once.
        return FinalizeRetrieveTagsNameByManagerAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Asynchronous form of the tag-name finalize call. The returned AsyncUnaryCall delivers the
      /// reply through ResponseAsync and also gives access to response headers, the final status
      /// and trailers. Disposing it cancels the call if it is still running.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.FinalizeRetrieveTagsNameByManagerReply> FinalizeRetrieveTagsNameByManagerAsync(global::GrpcProto.Protos.FinalizeRetrieveTagsNameByManagerRequest request, grpc::CallOptions options)
      {
        // AsyncUnaryCall starts the call and returns immediately. Failures show up when the caller
        // awaits the response, not when this line runs.
        return CallInvoker.AsyncUnaryCall(__Method_FinalizeRetrieveTagsNameByManager, null, options, request);
      }
      /// <summary>
      /// Retrieve the list of tag type supported by the manager
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.InitRetrieveTagsNameTypeByManagerReply InitRetrieveTagsNameTypeByManager(global::GrpcProto.Protos.InitRetrieveTagsNameTypeByManagerRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Opens the tag-name-type group. A deadline given here limits this init call alone; the
        // read and finalize calls that follow each need their own deadline.
        return InitRetrieveTagsNameTypeByManager(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking init for tag name types, used with ReadTagsNameTypeByManager and
      /// FinalizeRetrieveTagsNameTypeByManager below. Nothing in this class links the three calls.
      /// Whatever the server needs to tie them together has to travel in the request messages the
      /// caller builds.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.InitRetrieveTagsNameTypeByManagerReply InitRetrieveTagsNameTypeByManager(global::GrpcProto.Protos.InitRetrieveTagsNameTypeByManagerRequest request, grpc::CallOptions options)
      {
        // Uses the init descriptor. A different descriptor here would send this request message to
        // another server method that expects a different message type.
        return CallInvoker.BlockingUnaryCall(__Method_InitRetrieveTagsNameTypeByManager, null, options, request);
      }
      /// <summary>
      /// Retrieve the list of tag type supported by the manager
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.InitRetrieveTagsNameTypeByManagerReply> InitRetrieveTagsNameTypeByManagerAsync(global::GrpcProto.Protos.InitRetrieveTagsNameTypeByManagerRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Headers given here go out as request metadata for this one call. The client adds none of
        // its own and does not keep them for later calls.
        return InitRetrieveTagsNameTypeByManagerAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Asynchronous init for tag name types. Cancelling the token carried in the options aborts
      /// the call, and awaiting the response then throws an RpcException with status Cancelled.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.InitRetrieveTagsNameTypeByManagerReply> InitRetrieveTagsNameTypeByManagerAsync(global::GrpcProto.Protos.InitRetrieveTagsNameTypeByManagerRequest request, grpc::CallOptions options)
      {
        // Uses the same descriptor as the blocking init; only the non-waiting call style differs.
        return CallInvoker.AsyncUnaryCall(__Method_InitRetrieveTagsNameTypeByManager, null, options, request);
      }
      /// <summary>
      /// Retrieve the list of tag type supported by the manager
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ReadTagsNameTypeByManagerReply ReadTagsNameTypeByManager(global::GrpcProto.Protos.ReadTagsNameTypeByManagerRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Middle step of the tag-name-type group. The options are built exactly as for the init
        // and finalize steps, so headers and deadlines behave the same way across the group.
        return ReadTagsNameTypeByManager(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking read for tag name types. If the deadline passes before the reply arrives, the
      /// call ends with status DeadlineExceeded, raised as an RpcException.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ReadTagsNameTypeByManagerReply ReadTagsNameTypeByManager(global::GrpcProto.Protos.ReadTagsNameTypeByManagerRequest request, grpc::CallOptions options)
      {
        // Sends the read request on the waiting path, returning the deserialized
        // ReadTagsNameTypeByManagerReply.
        return CallInvoker.BlockingUnaryCall(__Method_ReadTagsNameTypeByManager, null, options, request);
      }
      /// <summary>
      /// Retrieve the list of tag type supported by the manager
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ReadTagsNameTypeByManagerReply> ReadTagsNameTypeByManagerAsync(global::GrpcProto.Protos.ReadTagsNameTypeByManagerRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Asynchronous read in the loose-argument style. A null deadline stays null in
        // CallOptions, which leaves the call without a time limit.
        return ReadTagsNameTypeByManagerAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Asynchronous read for tag name types. When several reads run at once, each returned call
      /// object must be awaited or disposed separately.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ReadTagsNameTypeByManagerReply> ReadTagsNameTypeByManagerAsync(global::GrpcProto.Protos.ReadTagsNameTypeByManagerRequest request, grpc::CallOptions options)
      {
        // Starts the read on the asynchronous invoker path with the read descriptor.
        return CallInvoker.AsyncUnaryCall(__Method_ReadTagsNameTypeByManager, null, options, request);
      }
      /// <summary>
      /// Retrieve the list of tag type supported by the manager
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.FinalizeRetrieveTagsNameTypeByManagerReply FinalizeRetrieveTagsNameTypeByManager(global::GrpcProto.Protos.FinalizeRetrieveTagsNameTypeByManagerRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Closing step of the tag-name-type group. The arguments are packed into CallOptions just
        // as in the init and read steps.
        return FinalizeRetrieveTagsNameTypeByManager(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking finalize for tag name types. Its reply type differs from the init and read
      /// replies, so each step's result has to be handled with its own message class.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.FinalizeRetrieveTagsNameTypeByManagerReply FinalizeRetrieveTagsNameTypeByManager(global::GrpcProto.Protos.FinalizeRetrieveTagsNameTypeByManagerRequest request, grpc::CallOptions options)
      {
        // Sends the finalize request for tag name types through the blocking invoker.
        return CallInvoker.BlockingUnaryCall(__Method_FinalizeRetrieveTagsNameTypeByManager, null, options, request);
      }
      /// <summary>
      /// Retrieve the list of tag type supported by the manager
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.FinalizeRetrieveTagsNameTypeByManagerReply> FinalizeRetrieveTagsNameTypeByManagerAsync(global::GrpcProto.Protos.FinalizeRetrieveTagsNameTypeByManagerRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Non-waiting finalize with loose arguments. The method returns as soon as the call is
        // started, before the server has seen the request.
        return FinalizeRetrieveTagsNameTypeByManagerAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Asynchronous finalize for tag name types. Awaiting ResponseAsync yields the
      /// FinalizeRetrieveTagsNameTypeByManagerReply or throws on a non-OK status.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.FinalizeRetrieveTagsNameTypeByManagerReply> FinalizeRetrieveTagsNameTypeByManagerAsync(global::GrpcProto.Protos.FinalizeRetrieveTagsNameTypeByManagerRequest request, grpc::CallOptions options)
      {
        // Hands the finalize descriptor and options to AsyncUnaryCall.
        return CallInvoker.AsyncUnaryCall(__Method_FinalizeRetrieveTagsNameTypeByManager, null, options, request);
      }
      /// <summary>
      /// Retrieve the "init" reply to initialize the "demualting channel"
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.InitRetrieveDynamicTagsNamesReply InitRetrieveDynamicTagsNames(global::GrpcProto.Protos.InitRetrieveDynamicTagsNamesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Opens the dynamic-tag-names group. The loose arguments are packed once, so the blocking
        // overload below is the only place the request actually leaves the client.
        return InitRetrieveDynamicTagsNames(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking init for dynamic tag names. It pairs with ReadDynamicTagsNames and
      /// FinalizeRetrieveDynamicTagsNames, but the client itself neither requires nor tracks that
      /// order.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.InitRetrieveDynamicTagsNamesReply InitRetrieveDynamicTagsNames(global::GrpcProto.Protos.InitRetrieveDynamicTagsNamesRequest request, grpc::CallOptions options)
      {
        // Blocking call with the dynamic-tag-names init descriptor and the channel's default host.
        return CallInvoker.BlockingUnaryCall(__Method_InitRetrieveDynamicTagsNames, null, options, request);
      }
      /// <summary>
      /// Retrieve the "init" reply to initialize the "demualting channel"
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.InitRetrieveDynamicTagsNamesReply> InitRetrieveDynamicTagsNamesAsync(global::GrpcProto.Protos.InitRetrieveDynamicTagsNamesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Asynchronous init with loose arguments. Passing a token that is already cancelled makes
        // the call fail with status Cancelled instead of reaching a reply.
        return InitRetrieveDynamicTagsNamesAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Asynchronous init for dynamic tag names. The response headers can be awaited separately
      /// from the reply itself.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.InitRetrieveDynamicTagsNamesReply> InitRetrieveDynamicTagsNamesAsync(global::GrpcProto.Protos.InitRetrieveDynamicTagsNamesRequest request, grpc::CallOptions options)
      {
        // Starts the init for dynamic tag names without waiting.
        return CallInvoker.AsyncUnaryCall(__Method_InitRetrieveDynamicTagsNames, null, options, request);
      }
      /// <summary>
      /// Retrieve the "read" reply to initialize the "demualting channel"
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ReadDynamicTagsNamesReply ReadDynamicTagsNames(global::GrpcProto.Protos.ReadDynamicTagsNamesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Middle step of the dynamic-tag-names group, forwarding its packed options like the init
        // and finalize steps.
        return ReadDynamicTagsNames(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking read for dynamic tag names. The ReadDynamicTagsNamesReply is returned only after
      /// the whole reply message has been received and deserialized.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ReadDynamicTagsNamesReply ReadDynamicTagsNames(global::GrpcProto.Protos.ReadDynamicTagsNamesRequest request, grpc::CallOptions options)
      {
        // Blocking invocation with the read descriptor for dynamic tag names.
        return CallInvoker.BlockingUnaryCall(__Method_ReadDynamicTagsNames, null, options, request);
      }
      /// <summary>
      /// Retrieve the "read" reply to initialize the "demualting channel"
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ReadDynamicTagsNamesReply> ReadDynamicTagsNamesAsync(global::GrpcProto.Protos.ReadDynamicTagsNamesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Non-waiting read with loose arguments, forwarded through a freshly built CallOptions.
        return ReadDynamicTagsNamesAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Asynchronous read for dynamic tag names. Callers that only need the reply can await the
      /// returned object directly.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ReadDynamicTagsNamesReply> ReadDynamicTagsNamesAsync(global::GrpcProto.Protos.ReadDynamicTagsNamesRequest request, grpc::CallOptions options)
      {
        // Starts the dynamic-tag-names read on the asynchronous path.
        return CallInvoker.AsyncUnaryCall(__Method_ReadDynamicTagsNames, null, options, request);
      }
      /// <summary>
      /// Retrieve the "finalize" reply to initialize the "demualting channel"
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.FinalizeRetrieveDynamicTagsNamesReply FinalizeRetrieveDynamicTagsNames(global::GrpcProto.Protos.FinalizeRetrieveDynamicTagsNamesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Closing step of the dynamic-tag-names group. Headers passed here are sent only with this
        // finalize call.
        return FinalizeRetrieveDynamicTagsNames(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking finalize for dynamic tag names. Because the call is unary, one request gives
      /// exactly one reply or one error.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.FinalizeRetrieveDynamicTagsNamesReply FinalizeRetrieveDynamicTagsNames(global::GrpcProto.Protos.FinalizeRetrieveDynamicTagsNamesRequest request, grpc::CallOptions options)
      {
        // Blocking invocation with the finalize descriptor for dynamic tag names.
        return CallInvoker.BlockingUnaryCall(__Method_FinalizeRetrieveDynamicTagsNames, null, options, request);
      }
      /// <summary>
      /// Retrieve the "finalize" reply to initialize the "demualting channel"
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.FinalizeRetrieveDynamicTagsNamesReply> FinalizeRetrieveDynamicTagsNamesAsync(global::GrpcProto.Protos.FinalizeRetrieveDynamicTagsNamesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Loose-argument asynchronous finalize, packing the options like every other overload in
        // the class.
        return FinalizeRetrieveDynamicTagsNamesAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Asynchronous finalize for dynamic tag names. The final status, available from the returned
      /// call, tells a clean finish apart from a failure.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.FinalizeRetrieveDynamicTagsNamesReply> FinalizeRetrieveDynamicTagsNamesAsync(global::GrpcProto.Protos.FinalizeRetrieveDynamicTagsNamesRequest request, grpc::CallOptions options)
      {
        // Starts the dynamic-tag-names finalize without blocking the caller.
        return CallInvoker.AsyncUnaryCall(__Method_FinalizeRetrieveDynamicTagsNames, null, options, request);
      }
      /// <summary>
      /// Retrieve the "init" reply to initialise managers retrieval
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.InitGetManagersReply InitGetManagers(global::GrpcProto.Protos.InitGetManagersRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Opens the managers group. A deadline set on this init call does not carry over to
        // ReadAllManagers or FinalizeGetManagers.
        return InitGetManagers(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking init for managers retrieval. It is followed by ReadAllManagers and
      /// FinalizeGetManagers, and any link between the three must come from the request contents.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.InitGetManagersReply InitGetManagers(global::GrpcProto.Protos.InitGetManagersRequest request, grpc::CallOptions options)
      {
        // Sends the managers init request and waits for the InitGetManagersReply.
        return CallInvoker.BlockingUnaryCall(__Method_InitGetManagers, null, options, request);
      }
      /// <summary>
      /// Retrieve the "init" reply to initialise managers retrieval
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.InitGetManagersReply> InitGetManagersAsync(global::GrpcProto.Protos.InitGetManagersRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Asynchronous managers init with loose arguments, turned into CallOptions before
        // forwarding.
        return InitGetManagersAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Asynchronous init for managers. Since the method is virtual, tests can return a prepared
      /// call object instead of contacting a server.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.InitGetManagersReply> InitGetManagersAsync(global::GrpcProto.Protos.InitGetManagersRequest request, grpc::CallOptions options)
      {
        // Starts the managers init on the asynchronous invoker.
        return CallInvoker.AsyncUnaryCall(__Method_InitGetManagers, null, options, request);
      }
      /// <summary>
      /// Retrieve all the managers
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ReadAllManagersReply ReadAllManagers(global::GrpcProto.Protos.ReadAllManagersRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Reads the manager list in a single unary call. The whole list comes back in one
        // ReadAllManagersReply instead of being streamed.
        return ReadAllManagers(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking read of all managers. A large reply still arrives as one message, so it is
      /// subject to the channel's maximum receive size.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ReadAllManagersReply ReadAllManagers(global::GrpcProto.Protos.ReadAllManagersRequest request, grpc::CallOptions options)
      {
        // Blocking invocation with the ReadAllManagers descriptor.
        return CallInvoker.BlockingUnaryCall(__Method_ReadAllManagers, null, options, request);
      }
      /// <summary>
      /// Retrieve all the managers
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ReadAllManagersReply> ReadAllManagersAsync(global::GrpcProto.Protos.ReadAllManagersRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Non-waiting read of all managers, with the same packing of headers, deadline and token.
        return ReadAllManagersAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Asynchronous read of all managers. The reply becomes available once ResponseAsync
      /// completes.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ReadAllManagersReply> ReadAllManagersAsync(global::GrpcProto.Protos.ReadAllManagersRequest request, grpc::CallOptions options)
      {
        // Starts the all-managers read without waiting.
        return CallInvoker.AsyncUnaryCall(__Method_ReadAllManagers, null, options, request);
      }
      /// <summary>
      /// Retrieve the "finalize" reply to stop managers retrieval
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.FinalizeGetManagersReply FinalizeGetManagers(global::GrpcProto.Protos.FinalizeGetManagersRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Closing step of the managers group, forwarding its packed options.
        return FinalizeGetManagers(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking finalize for managers retrieval. It is sent even if the read step failed, so the
      /// caller decides whether to call it after an error.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.FinalizeGetManagersReply FinalizeGetManagers(global::GrpcProto.Protos.FinalizeGetManagersRequest request, grpc::CallOptions options)
      {
        // Blocking invocation with the managers finalize descriptor.
        return CallInvoker.BlockingUnaryCall(__Method_FinalizeGetManagers, null, options, request);
      }
      /// <summary>
      /// Retrieve the "finalize" reply to stop managers retrieval
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.FinalizeGetManagersReply> FinalizeGetManagersAsync(global::GrpcProto.Protos.FinalizeGetManagersRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Asynchronous managers finalize with loose arguments.
        return FinalizeGetManagersAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Asynchronous finalize for managers. Disposing the returned call before it completes
      /// cancels it.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.FinalizeGetManagersReply> FinalizeGetManagersAsync(global::GrpcProto.Protos.FinalizeGetManagersRequest request, grpc::CallOptions options)
      {
        // Starts the managers finalize on the asynchronous path.
        return CallInvoker.AsyncUnaryCall(__Method_FinalizeGetManagers, null, options, request);
      }
      /// <summary>
      /// Retrieve the "init" reply to initialise UDTs retrieval
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.InitGetUDTsReply InitGetUDTs(global::GrpcProto.Protos.InitGetUDTsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Opens the UDTs group, which follows the same init, read-all and finalize pattern as the
        // managers group.
        return InitGetUDTs(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking init for UDTs retrieval. Like the other init calls, it returns a reply message
      /// and keeps nothing in the client.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.InitGetUDTsReply InitGetUDTs(global::GrpcProto.Protos.InitGetUDTsRequest request, grpc::CallOptions options)
      {
        // Sends the UDTs init request and waits for the InitGetUDTsReply.
        return CallInvoker.BlockingUnaryCall(__Method_InitGetUDTs, null, options, request);
      }
      /// <summary>
      /// Retrieve the "init" reply to initialise UDTs retrieval
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.InitGetUDTsReply> InitGetUDTsAsync(global::GrpcProto.Protos.InitGetUDTsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Asynchronous UDTs init, building its CallOptions from the loose arguments.
        return InitGetUDTsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Asynchronous init for UDTs. Both the reply and any RpcException are delivered through the
      /// returned call object.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.InitGetUDTsReply> InitGetUDTsAsync(global::GrpcProto.Protos.InitGetUDTsRequest request, grpc::CallOptions options)
      {
        // Starts the UDTs init without waiting.
        return CallInvoker.AsyncUnaryCall(__Method_InitGetUDTs, null, options, request);
      }
      /// <summary>
      /// Retrieve all the UDTs
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ReadAllUDTsReply ReadAllUDTs(global::GrpcProto.Protos.ReadAllUDTsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Reads every UDT in one unary exchange, returning a single ReadAllUDTsReply.
        return ReadAllUDTs(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking read of all UDTs. The calling thread stays blocked until the reply arrives, the
      /// deadline passes or the token is cancelled.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ReadAllUDTsReply ReadAllUDTs(global::GrpcProto.Protos.ReadAllUDTsRequest request, grpc::CallOptions options)
      {
        // Blocking invocation with the ReadAllUDTs descriptor.
        return CallInvoker.BlockingUnaryCall(__Method_ReadAllUDTs, null, options, request);
      }
      /// <summary>
      /// Retrieve all the UDTs
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ReadAllUDTsReply> ReadAllUDTsAsync(global::GrpcProto.Protos.ReadAllUDTsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Non-waiting read of all UDTs with the usual packing of the loose arguments.
        return ReadAllUDTsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Asynchronous read of all UDTs. The deserialized reply is available after ResponseAsync
      /// completes.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ReadAllUDTsReply> ReadAllUDTsAsync(global::GrpcProto.Protos.ReadAllUDTsRequest request, grpc::CallOptions options)
      {
        // Starts the all-UDTs read on the asynchronous invoker.
        return CallInvoker.AsyncUnaryCall(__Method_ReadAllUDTs, null, options, request);
      }
      /// <summary>
      /// Retrieve the "finalize" reply to stop UDTs retrieval
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.FinalizeGetUDTsReply FinalizeGetUDTs(global::GrpcProto.Protos.FinalizeGetUDTsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Closing step of the UDTs group, forwarding its packed options.
        return FinalizeGetUDTs(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking finalize for UDTs retrieval. It returns the FinalizeGetUDTsReply or throws an
      /// RpcException on a non-OK status.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.FinalizeGetUDTsReply FinalizeGetUDTs(global::GrpcProto.Protos.FinalizeGetUDTsRequest request, grpc::CallOptions options)
      {
        // Blocking invocation with the UDTs finalize descriptor.
        return CallInvoker.BlockingUnaryCall(__Method_FinalizeGetUDTs, null, options, request);
      }
      /// <summary>
      /// Retrieve the "finalize" reply to stop UDTs retrieval
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.FinalizeGetUDTsReply> FinalizeGetUDTsAsync(global::GrpcProto.Protos.FinalizeGetUDTsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Asynchronous UDTs finalize with loose arguments.
        return FinalizeGetUDTsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Asynchronous finalize for UDTs. Awaiting it surfaces the same status errors the blocking
      /// form throws.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.FinalizeGetUDTsReply> FinalizeGetUDTsAsync(global::GrpcProto.Protos.FinalizeGetUDTsRequest request, grpc::CallOptions options)
      {
        // Starts the UDTs finalize without blocking.
        return CallInvoker.AsyncUnaryCall(__Method_FinalizeGetUDTs, null, options, request);
      }
      /// <summary>
      /// Retrieve the reply for creating tag documentation
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.CreateTagDocumentReply CreateTagDocument(global::GrpcProto.Protos.CreateTagDocumentRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Builds CallOptions from the headers, deadline and token and forwards to the CallOptions
        // overload of CreateTagDocument. That overload's CreateTagDocumentReply is returned to the
        // caller unchanged.
        return CreateTagDocument(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
    }
  }
}
#endregion
