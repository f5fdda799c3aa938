#pragma warning disable 0414, 1591

#region Designer generated code

using System;
using grpc = global::Grpc.Core;

namespace GrpcProto.Protos {
  #region Designer generated code
  /// <summary>Service descriptor</summary>
  public abstract partial class Tags
  {
    /// <summary>Client for Tags</summary>
    public partial class TagsClient : grpc::ClientBase<TagsClient>
    {
      /// <summary>
      ///<br />
      ///                      Get the simulation info (name of simulation and list of tags)
      ///<br />
      ///                       Request: data containing how many tags information is requested.
      ///<br />
      ///                       Reply: date containing the requested information (simulation name, and list of tags - descriptions, paths, ...)
      ///<br />
      ///                     
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetSimulationInfoReply> GetSimulationInfoAsync(global::GrpcProto.Protos.GetSimulationInfoRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Each overload that takes headers, deadline and token only packs them into a new
        // CallOptions and forwards to the CallOptions overload. Both overloads are virtual, so a
        // subclass that overrides only the CallOptions overload also changes this one. Null
        // headers send no extra metadata. A null deadline puts no time limit on the call. The
        // default token can never cancel it.
        return GetSimulationInfoAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///<br />
      ///                      Get the simulation info (name of simulation and list of tags)
      ///<br />
      ///                       Request: data containing how many tags information is requested.
      ///<br />
      ///                       Reply: date containing the requested information (simulation name, and list of tags - descriptions, paths, ...)
      ///<br />
      ///                     
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetSimulationInfoReply> GetSimulationInfoAsync(global::GrpcProto.Protos.GetSimulationInfoRequest request, grpc::CallOptions options)
      {
        // Starts the call and returns at once. The generic parameters of AsyncUnaryCall tie this
        // descriptor to the request and reply types, so pairing a request with another method's
        // descriptor fails at compile time, not at run time. The null host makes the call go to
        // the channel's own target. A failure or non-OK status only shows up when ResponseAsync is
        // awaited, and it arrives as an RpcException.
        return CallInvoker.AsyncUnaryCall(__Method_GetSimulationInfo, null, options, request);
      }
      /// <summary>
      ///<br />
      ///                     Get list of tags. Input path is boolean, determining whether to return full path, or aliases.
      ///<br />
      ///                     The channel identifier specify from which will the tags be obtained.
      ///<br />
      ///                     Request: []
      ///<br />
      ///                     Response: [ ]
      ///<br />
      ///                
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetListOfTagsReply GetListOfTags(global::GrpcProto.Protos.GetListOfTagsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Only wraps the arguments into CallOptions. Overriding the CallOptions overload of
        // GetListOfTags therefore covers this path as well.
        return GetListOfTags(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///<br />
      ///                     Get list of tags. Input path is boolean, determining whether to return full path, or aliases.
      ///<br />
      ///                     The channel identifier specify from which will the tags be obtained.
      ///<br />
      ///                     Request: []
      ///<br />
      ///                     Response: [ ]
      ///<br />
      ///                
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetListOfTagsReply GetListOfTags(global::GrpcProto.Protos.GetListOfTagsRequest request, grpc::CallOptions options)
      {
        // BlockingUnaryCall holds the calling thread until one of three things happens: a reply
        // arrives, the deadline in options passes, or the token in options is cancelled. A non-OK
        // status is thrown here as an RpcException. A caller that needs to tell a server-side
        // refusal from a lost channel has to read its StatusCode.
        return CallInvoker.BlockingUnaryCall(__Method_GetListOfTags, null, options, request);
      }
      /// <summary>
      ///<br />
      ///                     Get list of tags. Input path is boolean, determining whether to return full path, or aliases.
      ///<br />
      ///                     The channel identifier specify from which will the tags be obtained.
      ///<br />
      ///                     Request: []
      ///<br />
      ///                     Response: [ ]
      ///<br />
      ///                
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetListOfTagsReply> GetListOfTagsAsync(global::GrpcProto.Protos.GetListOfTagsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // The deadline is an absolute time, not a duration. For example,
        // DateTime.UtcNow.AddSeconds(5) gives the whole call five seconds, and that includes any
        // time spent waiting for the channel to connect. With a null deadline, a server that never
        // answers keeps the call pending until the token is cancelled.
        return GetListOfTagsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///<br />
      ///                     Get list of tags. Input path is boolean, determining whether to return full path, or aliases.
      ///<br />
      ///                     The channel identifier specify from which will the tags be obtained.
      ///<br />
      ///                     Request: []
      ///<br />
      ///                     Response: [ ]
      ///<br />
      ///                
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetListOfTagsReply> GetListOfTagsAsync(global::GrpcProto.Protos.GetListOfTagsRequest request, grpc::CallOptions options)
      {
        // The returned AsyncUnaryCall is disposable. Disposing it before the reply arrives cancels
        // the call. Awaiting ResponseAsync after that throws an RpcException with status
        // Cancelled.
        return CallInvoker.AsyncUnaryCall(__Method_GetListOfTags, null, options, request);
      }
      /// <summary>
      ///<br />
      ///                    	Add a new id for identifying who have already seen the changed.
      ///<br />
      ///                          
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.RegisterClientCallbackReply RegisterClientCallback(global::GrpcProto.Protos.RegisterClientCallbackRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // A new CallOptions is built for each call, so the headers, deadline and token apply to
        // this register call alone.
        return RegisterClientCallback(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///<br />
      ///                    	Add a new id for identifying who have already seen the changed.
      ///<br />
      ///                          
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.RegisterClientCallbackReply RegisterClientCallback(global::GrpcProto.Protos.RegisterClientCallbackRequest request, grpc::CallOptions options)
      {
        // Register and unregister are separate unary calls with nothing linking them on this side.
        // No registration is recorded here, so the caller has to keep whatever a later unregister
        // needs.
        return CallInvoker.BlockingUnaryCall(__Method_RegisterClientCallback, null, options, request);
      }
      /// <summary>
      ///<br />
      ///                    	Add a new id for identifying who have already seen the changed.
      ///<br />
      ///                          
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.RegisterClientCallbackReply> RegisterClientCallbackAsync(global::GrpcProto.Protos.RegisterClientCallbackRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Only wraps the arguments into CallOptions. The call is started by the CallOptions
        // overload.
        return RegisterClientCallbackAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///<br />
      ///                    	Add a new id for identifying who have already seen the changed.
      ///<br />
      ///                          
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.RegisterClientCallbackReply> RegisterClientCallbackAsync(global::GrpcProto.Protos.RegisterClientCallbackRequest request, grpc::CallOptions options)
      {
        // When a register and an unregister are started back to back without awaiting, they are
        // not ordered. The two calls travel independently and the server may handle them in either
        // order. Await the register before starting the unregister when the order matters.
        return CallInvoker.AsyncUnaryCall(__Method_RegisterClientCallback, null, options, request);
      }
      /// <summary>
      ///<br />
      ///                     Remove the id from the clients callback so changes won't be seen anymore by the client.
      ///<br />
      ///                          
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.UnregisterClientCallbackReply UnregisterClientCallback(global::GrpcProto.Protos.UnregisterClientCallbackRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // The deadline here bounds only this unregister call. It does not limit any other call on
        // the same client.
        return UnregisterClientCallback(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///<br />
      ///                     Remove the id from the clients callback so changes won't be seen anymore by the client.
      ///<br />
      ///                          
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.UnregisterClientCallbackReply UnregisterClientCallback(global::GrpcProto.Protos.UnregisterClientCallbackRequest request, grpc::CallOptions options)
      {
        // If this throws with DeadlineExceeded or Cancelled, the client has only stopped waiting.
        // The server may already have removed the registration, so the caller cannot tell from the
        // exception alone whether callbacks have stopped.
        return CallInvoker.BlockingUnaryCall(__Method_UnregisterClientCallback, null, options, request);
      }
      /// <summary>
      ///<br />
      ///                     Remove the id from the clients callback so changes won't be seen anymore by the client.
      ///<br />
      ///                          
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.UnregisterClientCallbackReply> UnregisterClientCallbackAsync(global::GrpcProto.Protos.UnregisterClientCallbackRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Only wraps the arguments into CallOptions and forwards them. The behaviour comes from
        // the CallOptions overload.
        return UnregisterClientCallbackAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///<br />
      ///                     Remove the id from the clients callback so changes won't be seen anymore by the client.
      ///<br />
      ///                          
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.UnregisterClientCallbackReply> UnregisterClientCallbackAsync(global::GrpcProto.Protos.UnregisterClientCallbackRequest request, grpc::CallOptions options)
      {
        // Cancelling the token in options after this returns still cancels the call, as long as
        // the reply has not yet arrived.
        return CallInvoker.AsyncUnaryCall(__Method_UnregisterClientCallback, null, options, request);
      }
      /// <summary>
      ///<br />
      ///                     Get Tags from group request.
      ///<br />
      ///                     Request: group name
      ///<br />
      ///                     Response: tags
      ///<br />
      ///                 
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetTagsFromGroupReply GetTagsFromGroup(global::GrpcProto.Protos.GetTagsFromGroupRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Null headers send no extra metadata with the group lookup.
        return GetTagsFromGroup(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///<br />
      ///                     Get Tags from group request.
      ///<br />
      ///                     Request: group name
      ///<br />
      ///                     Response: tags
      ///<br />
      ///                 
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetTagsFromGroupReply GetTagsFromGroup(global::GrpcProto.Protos.GetTagsFromGroupRequest request, grpc::CallOptions options)
      {
        // Groups are looked up by name here and by id in GetTagsFromGroupId. The two reach
        // different remote methods but handle headers, deadline and cancellation the same way.
        return CallInvoker.BlockingUnaryCall(__Method_GetTagsFromGroup, null, options, request);
      }
      /// <summary>
      ///<br />
      ///                     Get Tags from group request.
      ///<br />
      ///                     Request: group name
      ///<br />
      ///                     Response: tags
      ///<br />
      ///                 
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetTagsFromGroupReply> GetTagsFromGroupAsync(global::GrpcProto.Protos.GetTagsFromGroupRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Only wraps the arguments into CallOptions. The async call is started by the overload it
        // forwards to.
        return GetTagsFromGroupAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///<br />
      ///                     Get Tags from group request.
      ///<br />
      ///                     Request: group name
      ///<br />
      ///                     Response: tags
      ///<br />
      ///                 
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetTagsFromGroupReply> GetTagsFromGroupAsync(global::GrpcProto.Protos.GetTagsFromGroupRequest request, grpc::CallOptions options)
      {
        // The reply only reflects the group at the moment the server handled this call. Add or
        // remove calls still in flight may change the group before or after that moment.
        return CallInvoker.AsyncUnaryCall(__Method_GetTagsFromGroup, null, options, request);
      }
      /// <summary>
      ///<br />
      ///                     Get Tags from group_id as request.
      ///<br />
      ///                     Request: group id
      ///<br />
      ///                     Response: tags
      ///<br />
      ///                 
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetTagsFromGroupIdReply GetTagsFromGroupId(global::GrpcProto.Protos.GetTagsFromGroupIdRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Only wraps the arguments into CallOptions for the lookup by id.
        return GetTagsFromGroupId(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///<br />
      ///                     Get Tags from group_id as request.
      ///<br />
      ///                     Request: group id
      ///<br />
      ///                     Response: tags
      ///<br />
      ///                 
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetTagsFromGroupIdReply GetTagsFromGroupId(global::GrpcProto.Protos.GetTagsFromGroupIdRequest request, grpc::CallOptions options)
      {
        // Blocks like the other blocking calls. A non-OK status from the server is thrown as an
        // RpcException, not returned inside the reply.
        return CallInvoker.BlockingUnaryCall(__Method_GetTagsFromGroupId, null, options, request);
      }
      /// <summary>
      ///<br />
      ///                     Get Tags from group_id as request.
      ///<br />
      ///                     Request: group id
      ///<br />
      ///                     Response: tags
      ///<br />
      ///                 
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetTagsFromGroupIdReply> GetTagsFromGroupIdAsync(global::GrpcProto.Protos.GetTagsFromGroupIdRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // The token passed here can cancel the call even after the returned object has been handed
        // back.
        return GetTagsFromGroupIdAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///<br />
      ///                     Get Tags from group_id as request.
      ///<br />
      ///                     Request: group id
      ///<br />
      ///                     Response: tags
      ///<br />
      ///                 
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetTagsFromGroupIdReply> GetTagsFromGroupIdAsync(global::GrpcProto.Protos.GetTagsFromGroupIdRequest request, grpc::CallOptions options)
      {
        // An async lookup by id that is started while a delete of the same group is still running
        // has no defined outcome on this side. That depends on which call the server handles
        // first.
        return CallInvoker.AsyncUnaryCall(__Method_GetTagsFromGroupId, null, options, request);
      }
      /// <summary>
      ///<br />
      ///                     Copy data from shared memory to local memory
      ///<br />
      ///                 
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.CopyDataTypesReply CopyDataTypes(global::GrpcProto.Protos.CopyDataTypesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Only wraps the arguments into CallOptions for CopyDataTypes.
        return CopyDataTypes(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///<br />
      ///                     Copy data from shared memory to local memory
      ///<br />
      ///                 
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.CopyDataTypesReply CopyDataTypes(global::GrpcProto.Protos.CopyDataTypesRequest request, grpc::CallOptions options)
      {
        // The call carries only the request message. Any timing need is expressed through the
        // deadline in options.
        return CallInvoker.BlockingUnaryCall(__Method_CopyDataTypes, null, options, request);
      }
      /// <summary>
      ///<br />
      ///                     Copy data from shared memory to local memory
      ///<br />
      ///                 
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.CopyDataTypesReply> CopyDataTypesAsync(global::GrpcProto.Protos.CopyDataTypesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Only wraps the arguments into CallOptions. The async copy call is started by the
        // overload it forwards to.
        return CopyDataTypesAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///<br />
      ///                     Copy data from shared memory to local memory
      ///<br />
      ///                 
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.CopyDataTypesReply> CopyDataTypesAsync(global::GrpcProto.Protos.CopyDataTypesRequest request, grpc::CallOptions options)
      {
        // Awaiting the returned call gives the reply. The response headers and the final status
        // can also be read from the same object once the call completes.
        return CallInvoker.AsyncUnaryCall(__Method_CopyDataTypes, null, options, request);
      }
      /// <summary>
      ///<br />
      ///                     Create Tags group request.
      ///<br />
      ///                     Request: group name
      ///<br />
      ///                     Response: group id
      ///<br />
      ///                 
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.CreateTagsGroupReply CreateTagsGroup(global::GrpcProto.Protos.CreateTagsGroupRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Only wraps the arguments into CallOptions for a blocking create.
        return CreateTagsGroup(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///<br />
      ///                     Create Tags group request.
      ///<br />
      ///                     Request: group name
      ///<br />
      ///                     Response: group id
      ///<br />
      ///                 
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.CreateTagsGroupReply CreateTagsGroup(global::GrpcProto.Protos.CreateTagsGroupRequest request, grpc::CallOptions options)
      {
        // A blocking create that fails with DeadlineExceeded or Cancelled may still have created
        // the group on the server. A blind retry can then create it a second time, so a retry
        // needs some way to detect what the first attempt did.
        return CallInvoker.BlockingUnaryCall(__Method_CreateTagsGroup, null, options, request);
      }
      /// <summary>
      ///<br />
      ///                     Create Tags group request.
      ///<br />
      ///                     Request: group name
      ///<br />
      ///                     Response: group id
      ///<br />
      ///                 
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.CreateTagsGroupReply> CreateTagsGroupAsync(global::GrpcProto.Protos.CreateTagsGroupRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // With a null deadline, an unanswered create stays pending until the token is cancelled or
        // the returned call is disposed.
        return CreateTagsGroupAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///<br />
      ///                     Create Tags group request.
      ///<br />
      ///                     Request: group name
      ///<br />
      ///                     Response: group id
      ///<br />
      ///                 
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.CreateTagsGroupReply> CreateTagsGroupAsync(global::GrpcProto.Protos.CreateTagsGroupRequest request, grpc::CallOptions options)
      {
        // Disposing the returned call before it completes cancels only the client's wait. Whether
        // the group exists afterwards is unknown from this side.
        return CallInvoker.AsyncUnaryCall(__Method_CreateTagsGroup, null, options, request);
      }
      /// <summary>
      ///<br />
      ///                     Delete Tags group request.
      ///<br />
      ///                     Request: group_id
      ///<br />
      ///                     Response: Success/Failure
      ///<br />
      ///                 
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.DeleteTagsGroupReply DeleteTagsGroup(global::GrpcProto.Protos.DeleteTagsGroupRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Only wraps the arguments into CallOptions for a blocking group delete.
        return DeleteTagsGroup(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///<br />
      ///                     Delete Tags group request.
      ///<br />
      ///                     Request: group_id
      ///<br />
      ///                     Response: Success/Failure
      ///<br />
      ///                 
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.DeleteTagsGroupReply DeleteTagsGroup(global::GrpcProto.Protos.DeleteTagsGroupRequest request, grpc::CallOptions options)
      {
        // A blocking delete that times out returns no reply. The caller then cannot tell whether
        // the group is still there.
        return CallInvoker.BlockingUnaryCall(__Method_DeleteTagsGroup, null, options, request);
      }
      /// <summary>
      ///<br />
      ///                     Delete Tags group request.
      ///<br />
      ///                     Request: group_id
      ///<br />
      ///                     Response: Success/Failure
      ///<br />
      ///                 
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.DeleteTagsGroupReply> DeleteTagsGroupAsync(global::GrpcProto.Protos.DeleteTagsGroupRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Only wraps the arguments into CallOptions. The async delete is started by the overload
        // it forwards to.
        return DeleteTagsGroupAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///<br />
      ///                     Delete Tags group request.
      ///<br />
      ///                     Request: group_id
      ///<br />
      ///                     Response: Success/Failure
      ///<br />
      ///                 
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.DeleteTagsGroupReply> DeleteTagsGroupAsync(global::GrpcProto.Protos.DeleteTagsGroupRequest request, grpc::CallOptions options)
      {
        // A delete started here can overtake, or be overtaken by, an add or remove call on the
        // same group that is still in flight. Await pending group edits before deleting the group.
        return CallInvoker.AsyncUnaryCall(__Method_DeleteTagsGroup, null, options, request);
      }
      /// <summary>
      ///<br />
      ///                     Add tags to group - request.
      ///<br />
      ///                     Request: group_id, tags list.
      ///<br />
      ///                     Response: Number of tags added to the group.
      ///<br />
      ///                 
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.AddTagsToGroupReply AddTagsToGroup(global::GrpcProto.Protos.AddTagsToGroupRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Only wraps the arguments into CallOptions for a blocking add.
        return AddTagsToGroup(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///<br />
      ///                     Add tags to group - request.
      ///<br />
      ///                     Request: group_id, tags list.
      ///<br />
      ///                     Response: Number of tags added to the group.
      ///<br />
      ///                 
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.AddTagsToGroupReply AddTagsToGroup(global::GrpcProto.Protos.AddTagsToGroupRequest request, grpc::CallOptions options)
      {
        // The count of added tags exists only in a reply. A failed call throws before any count is
        // returned, so a partial result is never visible here.
        return CallInvoker.BlockingUnaryCall(__Method_AddTagsToGroup, null, options, request);
      }
      /// <summary>
      ///<br />
      ///                     Add tags to group - request.
      ///<br />
      ///                     Request: group_id, tags list.
      ///<br />
      ///                     Response: Number of tags added to the group.
      ///<br />
      ///                 
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.AddTagsToGroupReply> AddTagsToGroupAsync(global::GrpcProto.Protos.AddTagsToGroupRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Only wraps the arguments into CallOptions for an async add.
        return AddTagsToGroupAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///<br />
      ///                     Add tags to group - request.
      ///<br />
      ///                     Request: group_id, tags list.
      ///<br />
      ///                     Response: Number of tags added to the group.
      ///<br />
      ///                 
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.AddTagsToGroupReply> AddTagsToGroupAsync(global::GrpcProto.Protos.AddTagsToGroupRequest request, grpc::CallOptions options)
      {
        // Several add calls for one group may be in flight at once and may complete in any order.
        // Each reply answers only its own request.
        return CallInvoker.AsyncUnaryCall(__Method_AddTagsToGroup, null, options, request);
      }
      /// <summary>
      ///<br />
      ///                     Remove tags to group - request.
      ///<br />
      ///                     Request: group_id, tags list.
      ///<br />
      ///                     Response: Number of tags removed from the group.
      ///<br />
      ///                 
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.RemoveTagsFromGroupReply RemoveTagsFromGroup(global::GrpcProto.Protos.RemoveTagsFromGroupRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Only wraps the arguments into CallOptions for a blocking remove.
        return RemoveTagsFromGroup(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///<br />
      ///                     Remove tags to group - request.
      ///<br />
      ///                     Request: group_id, tags list.
      ///<br />
      ///                     Response: Number of tags removed from the group.
      ///<br />
      ///                 
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.RemoveTagsFromGroupReply RemoveTagsFromGroup(global::GrpcProto.Protos.RemoveTagsFromGroupRequest request, grpc::CallOptions options)
      {
        // An RpcException here means no count was received. After a deadline or cancellation, the
        // group may or may not have changed.
        return CallInvoker.BlockingUnaryCall(__Method_RemoveTagsFromGroup, null, options, request);
      }
      /// <summary>
      ///<br />
      ///                     Remove tags to group - request.
      ///<br />
      ///                     Request: group_id, tags list.
      ///<br />
      ///                     Response: Number of tags removed from the group.
      ///<br />
      ///                 
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.RemoveTagsFromGroupReply> RemoveTagsFromGroupAsync(global::GrpcProto.Protos.RemoveTagsFromGroupRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Only wraps the arguments into CallOptions for an async remove.
        return RemoveTagsFromGroupAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///<br />
      ///                     Remove tags to group - request.
      ///<br />
      ///                     Request: group_id, tags list.
      ///<br />
      ///                     Response: Number of tags removed from the group.
      ///<br />
      ///                 
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.RemoveTagsFromGroupReply> RemoveTagsFromGroupAsync(global::GrpcProto.Protos.RemoveTagsFromGroupRequest request, grpc::CallOptions options)
      {
        // If tags are added and removed asynchronously without awaiting, the final membership
        // depends on which call the server handles last.
        return CallInvoker.AsyncUnaryCall(__Method_RemoveTagsFromGroup, null, options, request);
      }
      /// <summary>
      ///<br />
      ///                      Get one notification description.
      ///<br />
      ///                     Request: notification id/guid/name
      ///<br />
      ///                     Response: notification info (id, guid, name, tags...)
      ///<br />
      ///                 
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetNotificationInfoReply GetNotificationInfo(global::GrpcProto.Protos.GetNotificationInfoRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Only wraps the arguments into CallOptions for a single notification lookup.
        return GetNotificationInfo(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///<br />
      ///                      Get one notification description.
      ///<br />
      ///                     Request: notification id/guid/name
      ///<br />
      ///                     Response: notification info (id, guid, name, tags...)
      ///<br />
      ///                 
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetNotificationInfoReply GetNotificationInfo(global::GrpcProto.Protos.GetNotificationInfoRequest request, grpc::CallOptions options)
      {
        // Blocks until the single notification's description arrives or the call fails. A
        // server-side error reaches the caller only as an RpcException.
        return CallInvoker.BlockingUnaryCall(__Method_GetNotificationInfo, null, options, request);
      }
      /// <summary>
      ///<br />
      ///                      Get one notification description.
      ///<br />
      ///                     Request: notification id/guid/name
      ///<br />
      ///                     Response: notification info (id, guid, name, tags...)
      ///<br />
      ///                 
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetNotificationInfoReply> GetNotificationInfoAsync(global::GrpcProto.Protos.GetNotificationInfoRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Only wraps the arguments into CallOptions. The async lookup is started by the overload
        // it forwards to.
        return GetNotificationInfoAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///<br />
      ///                      Get one notification description.
      ///<br />
      ///                     Request: notification id/guid/name
      ///<br />
      ///                     Response: notification info (id, guid, name, tags...)
      ///<br />
      ///                 
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetNotificationInfoReply> GetNotificationInfoAsync(global::GrpcProto.Protos.GetNotificationInfoRequest request, grpc::CallOptions options)
      {
        // A lookup started while a create or delete of the same notification is still in flight
        // may see the notification either before or after that change.
        return CallInvoker.AsyncUnaryCall(__Method_GetNotificationInfo, null, options, request);
      }
      /// <summary>
      ///<br />
      ///                     Get notifications description.
      ///<br />
      ///                     Request: amount of notifications required
      ///<br />
      ///                     Response: notifications info
      ///<br />
      ///                 
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetNotificationsInfoReply GetNotificationsInfo(global::GrpcProto.Protos.GetNotificationsInfoRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Only wraps the arguments into CallOptions for the notification list.
        return GetNotificationsInfo(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///<br />
      ///                     Get notifications description.
      ///<br />
      ///                     Request: amount of notifications required
      ///<br />
      ///                     Response: notifications info
      ///<br />
      ///                 
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetNotificationsInfoReply GetNotificationsInfo(global::GrpcProto.Protos.GetNotificationsInfoRequest request, grpc::CallOptions options)
      {
        // The whole list comes back in one reply message, so a large amount makes the single reply
        // larger. Nothing here splits it up.
        return CallInvoker.BlockingUnaryCall(__Method_GetNotificationsInfo, null, options, request);
      }
      /// <summary>
      ///<br />
      ///                     Get notifications description.
      ///<br />
      ///                     Request: amount of notifications required
      ///<br />
      ///                     Response: notifications info
      ///<br />
      ///                 
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetNotificationsInfoReply> GetNotificationsInfoAsync(global::GrpcProto.Protos.GetNotificationsInfoRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Only wraps the arguments into CallOptions for the async notification list.
        return GetNotificationsInfoAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///<br />
      ///                     Get notifications description.
      ///<br />
      ///                     Request: amount of notifications required
      ///<br />
      ///                     Response: notifications info
      ///<br />
      ///                 
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetNotificationsInfoReply> GetNotificationsInfoAsync(global::GrpcProto.Protos.GetNotificationsInfoRequest request, grpc::CallOptions options)
      {
        // The returned call can be awaited directly. Disposing it before completion cancels the
        // request.
        return CallInvoker.AsyncUnaryCall(__Method_GetNotificationsInfo, null, options, request);
      }
      /// <summary>
      ///<br />
      ///                     Create Notification request.
      ///<br />
      ///                     Request: notification name, and list of tags
      ///<br />
      ///                     Response: notification id
      ///<br />
      ///                 
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.CreateNotificationReply CreateNotification(global::GrpcProto.Protos.CreateNotificationRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Only wraps the arguments into CallOptions for a blocking notification create.
        return CreateNotification(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///<br />
      ///                     Create Notification request.
      ///<br />
      ///                     Request: notification name, and list of tags
      ///<br />
      ///                     Response: notification id
      ///<br />
      ///                 
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.CreateNotificationReply CreateNotification(global::GrpcProto.Protos.CreateNotificationRequest request, grpc::CallOptions options)
      {
        // As with group creation, a timeout or cancellation does not show whether the notification
        // was created. A retry can produce a second one.
        return CallInvoker.BlockingUnaryCall(__Method_CreateNotification, null, options, request);
      }
      /// <summary>
      ///<br />
      ///                     Create Notification request.
      ///<br />
      ///                     Request: notification name, and list of tags
      ///<br />
      ///                     Response: notification id
      ///<br />
      ///                 
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.CreateNotificationReply> CreateNotificationAsync(global::GrpcProto.Protos.CreateNotificationRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Only wraps the arguments into CallOptions for an async notification create.
        return CreateNotificationAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///<br />
      ///                     Create Notification request.
      ///<br />
      ///                     Request: notification name, and list of tags
      ///<br />
      ///                     Response: notification id
      ///<br />
      ///                 
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.CreateNotificationReply> CreateNotificationAsync(global::GrpcProto.Protos.CreateNotificationRequest request, grpc::CallOptions options)
      {
        // The call is already sent when this returns. The id from the reply is known only after
        // awaiting ResponseAsync, so a delete of the same notification has to wait for it.
        return CallInvoker.AsyncUnaryCall(__Method_CreateNotification, null, options, request);
      }
      /// <summary>
      ///<br />
      ///                     Delete notification request.
      ///<br />
      ///                     Request: notification id
      ///<br />
      ///                     Response: Success/Failure
      ///<br />
      ///                 
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.DeleteNotificationReply DeleteNotification(global::GrpcProto.Protos.DeleteNotificationRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Only wraps the arguments into CallOptions for a blocking notification delete.
        return DeleteNotification(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///<br />
      ///                     Delete notification request.
      ///<br />
      ///                     Request: notification id
      ///<br />
      ///                     Response: Success/Failure
      ///<br />
      ///                 
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.DeleteNotificationReply DeleteNotification(global::GrpcProto.Protos.DeleteNotificationRequest request, grpc::CallOptions options)
      {
        // Throws an RpcException on a non-OK status. A reply that arrives normally still has to be
        // checked for the outcome it reports.
        return CallInvoker.BlockingUnaryCall(__Method_DeleteNotification, null, options, request);
      }
      /// <summary>
      ///<br />
      ///                     Delete notification request.
      ///<br />
      ///                     Request: notification id
      ///<br />
      ///                     Response: Success/Failure
      ///<br />
      ///                 
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.DeleteNotificationReply> DeleteNotificationAsync(global::GrpcProto.Protos.DeleteNotificationRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Forwards to the CallOptions overload, which alone decides how the delete is sent. The
        // headers, deadline and token given here travel only inside that CallOptions.
        return DeleteNotificationAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
    }

  }
  #endregion
}

#endregion Designer generated code
