/*
 * Gives callers a typed client for the Tags gRPC service, with one group of methods per remote
 * operation. Most operations come in four forms: blocking or asynchronous, each taking either
 * separate headers, deadline and cancellation token or a ready-made CallOptions. The
 * separate-argument forms only pack their arguments into a CallOptions and forward to the matching
 * CallOptions form. That form passes a __Method_ value, a null host, the options and the request
 * to the CallInvoker inherited from ClientBase. The client keeps no state of its own between
 * calls, so nothing here enforces any order among the Initialize, Read, Consume and Finalize
 * operations.
 */
using grpc = global::Grpc.Core;

namespace GrpcProto.Protos {
  /// <summary>
  /// The Tags service definition.
  /// </summary>
  public static partial class Tags
  {
    public partial class TagsClient : grpc::ClientBase<TagsClient>
    {
      /// <summary>
      /// Get Properties From Tag.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetPropertiesFromTagReply> GetPropertiesFromTagAsync(global::GrpcProto.Protos.GetPropertiesFromTagRequest request, grpc::CallOptions options)
      {
        // Starts the call without blocking and returns an AsyncUnaryCall at once. Awaiting it
        // yields the reply, and a non-OK status surfaces as an RpcException only when the response
        // is awaited. A null host lets the channel use its own target.
        return CallInvoker.AsyncUnaryCall(__Method_GetPropertiesFromTag, null, options, request);
      }
      /// <summary>
      /// Change Tag Property.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ChangeTagPropertyReply ChangeTagProperty(global::GrpcProto.Protos.ChangeTagPropertyRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // The defaults set up a plain call: null headers send no extra metadata, a null deadline
        // lets the call wait indefinitely, and the default token never cancels. For example,
        // passing only deadline: DateTime.UtcNow.AddSeconds(5) builds CallOptions(null, that time,
        // no token), and the overload below does the work.
        return ChangeTagProperty(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Change Tag Property.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ChangeTagPropertyReply ChangeTagProperty(global::GrpcProto.Protos.ChangeTagPropertyRequest request, grpc::CallOptions options)
      {
        // Blocks the calling thread until the server answers or the call fails. A failure status
        // is thrown as an RpcException rather than returned, so in that case the caller gets no
        // reply object.
        return CallInvoker.BlockingUnaryCall(__Method_ChangeTagProperty, null, options, request);
      }
      /// <summary>
      /// Change Tag Property.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ChangeTagPropertyReply> ChangeTagPropertyAsync(global::GrpcProto.Protos.ChangeTagPropertyRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Only repackages the three optional arguments. Because it forwards to the virtual
        // CallOptions overload, a subclass that overrides that overload also changes what this one
        // does.
        return ChangeTagPropertyAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Change Tag Property.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ChangeTagPropertyReply> ChangeTagPropertyAsync(global::GrpcProto.Protos.ChangeTagPropertyRequest request, grpc::CallOptions options)
      {
        // Returns without waiting for the network. The AsyncUnaryCall also exposes the response
        // headers and, after completion, the status and trailers. Disposing it before completion
        // cancels the call.
        return CallInvoker.AsyncUnaryCall(__Method_ChangeTagProperty, null, options, request);
      }
      /// <summary>
      /// Change Tag Property.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ChangeTagPropertyExReply ChangeTagPropertyEx(global::GrpcProto.Protos.ChangeTagPropertyExRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // ChangeTagPropertyEx has request and reply types separate from ChangeTagProperty, so
        // messages built for one cannot be passed to the other. This form builds the CallOptions
        // and hands off to the overload below.
        return ChangeTagPropertyEx(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Change Tag Property.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ChangeTagPropertyExReply ChangeTagPropertyEx(global::GrpcProto.Protos.ChangeTagPropertyExRequest request, grpc::CallOptions options)
      {
        // BlockingUnaryCall infers its generic request and reply types from
        // __Method_ChangeTagPropertyEx and the request. The types of that value must therefore
        // match this method's signature, or the line will not compile.
        return CallInvoker.BlockingUnaryCall(__Method_ChangeTagPropertyEx, null, options, request);
      }
      /// <summary>
      /// Change Tag Property.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ChangeTagPropertyExReply> ChangeTagPropertyExAsync(global::GrpcProto.Protos.ChangeTagPropertyExRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // A deadline given here applies to the whole call. If it passes before the reply arrives,
        // the call ends with StatusCode.DeadlineExceeded instead of a ChangeTagPropertyExReply.
        return ChangeTagPropertyExAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Change Tag Property.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ChangeTagPropertyExReply> ChangeTagPropertyExAsync(global::GrpcProto.Protos.ChangeTagPropertyExRequest request, grpc::CallOptions options)
      {
        // Non-blocking form of the Ex operation. The caller owns the returned AsyncUnaryCall and
        // should await or dispose it, so that the call does not stay open after it is no longer
        // needed.
        return CallInvoker.AsyncUnaryCall(__Method_ChangeTagPropertyEx, null, options, request);
      }
      /// <summary>
      /// Get Tag Values.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetTagValuesReply GetTagValues(global::GrpcProto.Protos.GetTagValuesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Cancelling the token given here aborts the call, and the caller then sees
        // StatusCode.Cancelled instead of a GetTagValuesReply. The token is only stored in the
        // CallOptions that the overload below receives.
        return GetTagValues(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Get Tag Values.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetTagValuesReply GetTagValues(global::GrpcProto.Protos.GetTagValuesRequest request, grpc::CallOptions options)
      {
        // Waits synchronously for GetTagValuesReply. Calling this from a thread that must stay
        // responsive stalls that thread for the full round trip, which is the case the Async forms
        // avoid.
        return CallInvoker.BlockingUnaryCall(__Method_GetTagValues, null, options, request);
      }
      /// <summary>
      /// Get Tag Values.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetTagValuesReply> GetTagValuesAsync(global::GrpcProto.Protos.GetTagValuesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Headers passed here travel as request metadata with this single call only. Each
        // invocation builds a fresh CallOptions, so metadata does not carry over from one call to
        // the next.
        return GetTagValuesAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Get Tag Values.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetTagValuesReply> GetTagValuesAsync(global::GrpcProto.Protos.GetTagValuesRequest request, grpc::CallOptions options)
      {
        // Hands __Method_GetTagValues and the request to the invoker and returns immediately. Any
        // transport or server error is reported through the returned call object, not thrown from
        // this line.
        return CallInvoker.AsyncUnaryCall(__Method_GetTagValues, null, options, request);
      }
      /// <summary>
      /// Set Values To Tag Properties
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SetValuesToTagPropertiesReply SetValuesToTagProperties(global::GrpcProto.Protos.SetValuesToTagPropertiesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Builds CallOptions from the optional arguments for SetValuesToTagProperties. For
        // example, a call with no optional arguments gets no headers, no deadline and a token that
        // never fires.
        return SetValuesToTagProperties(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Set Values To Tag Properties
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SetValuesToTagPropertiesReply SetValuesToTagProperties(global::GrpcProto.Protos.SetValuesToTagPropertiesRequest request, grpc::CallOptions options)
      {
        // Blocks until the server replies to SetValuesToTagProperties. An RpcException thrown here
        // reports only the call's status; the client sends no further request on its own.
        return CallInvoker.BlockingUnaryCall(__Method_SetValuesToTagProperties, null, options, request);
      }
      /// <summary>
      /// Set Values To Tag Properties
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SetValuesToTagPropertiesReply> SetValuesToTagPropertiesAsync(global::GrpcProto.Protos.SetValuesToTagPropertiesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Forwards to the CallOptions overload of SetValuesToTagPropertiesAsync. Overload
        // resolution picks that overload because the second argument is a CallOptions, not
        // Metadata.
        return SetValuesToTagPropertiesAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Set Values To Tag Properties
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SetValuesToTagPropertiesReply> SetValuesToTagPropertiesAsync(global::GrpcProto.Protos.SetValuesToTagPropertiesRequest request, grpc::CallOptions options)
      {
        // The asynchronous invoker path for SetValuesToTagProperties. Several such calls may be in
        // flight at once, because the client itself holds no per-call state.
        return CallInvoker.AsyncUnaryCall(__Method_SetValuesToTagProperties, null, options, request);
      }
      /// <summary>
      /// Initialize Tag Properties From Tags
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.InitializeGetPropertiesFromTagsReply InitializeGetPropertiesFromTags(global::GrpcProto.Protos.InitializeGetPropertiesFromTagsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Packs headers, deadline and token for InitializeGetPropertiesFromTags. Its reply type is
        // separate from those of ReadGetPropertiesFromTags and FinalizeGetPropertiesFromTags,
        // which are sent as independent calls.
        return InitializeGetPropertiesFromTags(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Initialize Tag Properties From Tags
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.InitializeGetPropertiesFromTagsReply InitializeGetPropertiesFromTags(global::GrpcProto.Protos.InitializeGetPropertiesFromTagsRequest request, grpc::CallOptions options)
      {
        // Blocking unary call for InitializeGetPropertiesFromTags. The client keeps nothing from
        // the reply, so anything a later Read or Finalize call needs has to be copied by the
        // caller into those requests.
        return CallInvoker.BlockingUnaryCall(__Method_InitializeGetPropertiesFromTags, null, options, request);
      }
      /// <summary>
      /// Initialize Tag Properties From Tags
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.InitializeGetPropertiesFromTagsReply> InitializeGetPropertiesFromTagsAsync(global::GrpcProto.Protos.InitializeGetPropertiesFromTagsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Same repackaging as the other optional-argument forms. Passing headers of null is
        // equivalent to sending no custom metadata.
        return InitializeGetPropertiesFromTagsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Initialize Tag Properties From Tags
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.InitializeGetPropertiesFromTagsReply> InitializeGetPropertiesFromTagsAsync(global::GrpcProto.Protos.InitializeGetPropertiesFromTagsRequest request, grpc::CallOptions options)
      {
        // Starts InitializeGetPropertiesFromTags asynchronously. If the caller awaits it before
        // issuing the Read call, the Read request is sent only after this reply is in hand.
        return CallInvoker.AsyncUnaryCall(__Method_InitializeGetPropertiesFromTags, null, options, request);
      }
      /// <summary>
      /// Initialize Tag Property From Tags
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.InitializeGetPropertyFromTagsReply InitializeGetPropertyFromTags(global::GrpcProto.Protos.InitializeGetPropertyFromTagsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // InitializeGetPropertyFromTags has its own request and reply types, distinct from those
        // of InitializeGetPropertiesFromTags. This form builds CallOptions and defers to the
        // overload below.
        return InitializeGetPropertyFromTags(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Initialize Tag Property From Tags
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.InitializeGetPropertyFromTagsReply InitializeGetPropertyFromTags(global::GrpcProto.Protos.InitializeGetPropertyFromTagsRequest request, grpc::CallOptions options)
      {
        // Blocks for InitializeGetPropertyFromTagsReply. A deadline set in options is checked for
        // the whole exchange, not per message.
        return CallInvoker.BlockingUnaryCall(__Method_InitializeGetPropertyFromTags, null, options, request);
      }
      /// <summary>
      /// Initialize Tag Property From Tags
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.InitializeGetPropertyFromTagsReply> InitializeGetPropertyFromTagsAsync(global::GrpcProto.Protos.InitializeGetPropertyFromTagsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Optional-argument async form. It returns whatever the CallOptions overload returns,
        // without wrapping or awaiting it.
        return InitializeGetPropertyFromTagsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Initialize Tag Property From Tags
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.InitializeGetPropertyFromTagsReply> InitializeGetPropertyFromTagsAsync(global::GrpcProto.Protos.InitializeGetPropertyFromTagsRequest request, grpc::CallOptions options)
      {
        // Dispatches __Method_InitializeGetPropertyFromTags through the inherited invoker. The
        // null host means the channel's configured target is used.
        return CallInvoker.AsyncUnaryCall(__Method_InitializeGetPropertyFromTags, null, options, request);
      }
      /// <summary>
      /// Read Tag Property From Tags
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ReadGetPropertiesFromTagsReply ReadGetPropertiesFromTags(global::GrpcProto.Protos.ReadGetPropertiesFromTagsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Builds CallOptions for ReadGetPropertiesFromTags. Each call is an independent unary
        // exchange, so repeated reads each need their own request.
        return ReadGetPropertiesFromTags(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Read Tag Property From Tags
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ReadGetPropertiesFromTagsReply ReadGetPropertiesFromTags(global::GrpcProto.Protos.ReadGetPropertiesFromTagsRequest request, grpc::CallOptions options)
      {
        // Blocking read. If the server returns a non-OK status, an RpcException carrying that
        // status and message is thrown here instead of a reply.
        return CallInvoker.BlockingUnaryCall(__Method_ReadGetPropertiesFromTags, null, options, request);
      }
      /// <summary>
      /// Read Tag Property From Tags
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ReadGetPropertiesFromTagsReply> ReadGetPropertiesFromTagsAsync(global::GrpcProto.Protos.ReadGetPropertiesFromTagsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Forwards to ReadGetPropertiesFromTagsAsync with the packed options. A cancelled token
        // passed here makes the call end as Cancelled without a reply.
        return ReadGetPropertiesFromTagsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Read Tag Property From Tags
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ReadGetPropertiesFromTagsReply> ReadGetPropertiesFromTagsAsync(global::GrpcProto.Protos.ReadGetPropertiesFromTagsRequest request, grpc::CallOptions options)
      {
        // Asynchronous read through the invoker. Response headers can be awaited separately from
        // the reply body through the returned call object.
        return CallInvoker.AsyncUnaryCall(__Method_ReadGetPropertiesFromTags, null, options, request);
      }
      /// <summary>
      /// Finalize Tag Property From Tags
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.FinalizeGetPropertiesFromTagsReply FinalizeGetPropertiesFromTags(global::GrpcProto.Protos.FinalizeGetPropertiesFromTagsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Packs the optional arguments for FinalizeGetPropertiesFromTags. No cleanup runs on the
        // client side; finalizing is only this one remote request.
        return FinalizeGetPropertiesFromTags(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Finalize Tag Property From Tags
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.FinalizeGetPropertiesFromTagsReply FinalizeGetPropertiesFromTags(global::GrpcProto.Protos.FinalizeGetPropertiesFromTagsRequest request, grpc::CallOptions options)
      {
        // Blocks until FinalizeGetPropertiesFromTagsReply arrives. If the call fails, the
        // exception is the only signal the client gives, and it retries nothing.
        return CallInvoker.BlockingUnaryCall(__Method_FinalizeGetPropertiesFromTags, null, options, request);
      }
      /// <summary>
      /// Finalize Tag Property From Tags
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.FinalizeGetPropertiesFromTagsReply> FinalizeGetPropertiesFromTagsAsync(global::GrpcProto.Protos.FinalizeGetPropertiesFromTagsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Optional-argument async form of the finalize call. It creates the CallOptions and
        // returns the pending call from the overload below.
        return FinalizeGetPropertiesFromTagsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Finalize Tag Property From Tags
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.FinalizeGetPropertiesFromTagsReply> FinalizeGetPropertiesFromTagsAsync(global::GrpcProto.Protos.FinalizeGetPropertiesFromTagsRequest request, grpc::CallOptions options)
      {
        // Hands __Method_FinalizeGetPropertiesFromTags to the invoker. The returned call completes
        // independently of any earlier Initialize or Read calls still in flight.
        return CallInvoker.AsyncUnaryCall(__Method_FinalizeGetPropertiesFromTags, null, options, request);
      }
      /// <summary>
      /// Get Alarm Properties Index
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetAlarmPropsIndexReply GetAlarmPropsIndex(global::GrpcProto.Protos.GetAlarmPropsIndexRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Builds CallOptions for GetAlarmPropsIndex. For example, a caller that passes only a
        // cancellation token gets CallOptions(null, null, token).
        return GetAlarmPropsIndex(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Get Alarm Properties Index
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetAlarmPropsIndexReply GetAlarmPropsIndex(global::GrpcProto.Protos.GetAlarmPropsIndexRequest request, grpc::CallOptions options)
      {
        // Blocking call for GetAlarmPropsIndexReply. Its result comes straight from the invoker,
        // with no client-side caching, so each call goes to the server.
        return CallInvoker.BlockingUnaryCall(__Method_GetAlarmPropsIndex, null, options, request);
      }
      /// <summary>
      /// Get Alarm Properties Index
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetAlarmPropsIndexReply> GetAlarmPropsIndexAsync(global::GrpcProto.Protos.GetAlarmPropsIndexRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Repackages the arguments and defers to the CallOptions form of GetAlarmPropsIndexAsync.
        return GetAlarmPropsIndexAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Get Alarm Properties Index
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetAlarmPropsIndexReply> GetAlarmPropsIndexAsync(global::GrpcProto.Protos.GetAlarmPropsIndexRequest request, grpc::CallOptions options)
      {
        // Non-blocking GetAlarmPropsIndex. The caller must observe the returned call to see both
        // the reply and any error status.
        return CallInvoker.AsyncUnaryCall(__Method_GetAlarmPropsIndex, null, options, request);
      }
      /// <summary>
      /// Gets a Tag Name From a Screen tag Name
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetTagNameFromScreenTagNameReply GetTagNameFromScreenTagName(global::GrpcProto.Protos.GetTagNameFromScreenTagNameRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Packs headers, deadline and token for GetTagNameFromScreenTagName. Any mapping from one
        // name to the other happens on the server; this method only sends the request.
        return GetTagNameFromScreenTagName(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Gets a Tag Name From a Screen tag Name
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetTagNameFromScreenTagNameReply GetTagNameFromScreenTagName(global::GrpcProto.Protos.GetTagNameFromScreenTagNameRequest request, grpc::CallOptions options)
      {
        // Blocks for GetTagNameFromScreenTagNameReply. When the server reports an error status, an
        // RpcException is thrown rather than a reply returned.
        return CallInvoker.BlockingUnaryCall(__Method_GetTagNameFromScreenTagName, null, options, request);
      }
      /// <summary>
      /// Gets a Tag Name From a Screen tag Name
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetTagNameFromScreenTagNameReply> GetTagNameFromScreenTagNameAsync(global::GrpcProto.Protos.GetTagNameFromScreenTagNameRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Forwards the packed CallOptions to the async overload below. The arguments pass through
        // unchanged.
        return GetTagNameFromScreenTagNameAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Gets a Tag Name From a Screen tag Name
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetTagNameFromScreenTagNameReply> GetTagNameFromScreenTagNameAsync(global::GrpcProto.Protos.GetTagNameFromScreenTagNameRequest request, grpc::CallOptions options)
      {
        // Starts GetTagNameFromScreenTagName asynchronously via
        // __Method_GetTagNameFromScreenTagName. A null host leaves target selection to the
        // channel.
        return CallInvoker.AsyncUnaryCall(__Method_GetTagNameFromScreenTagName, null, options, request);
      }
      /// <summary>
      /// Initialize Get All Tags
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.InitializeDownloadAllTagsReply InitializeDownloadAllTags(global::GrpcProto.Protos.InitializeDownloadAllTagsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Builds CallOptions for InitializeDownloadAllTags. The Consume and Finalize calls below
        // are separate unary requests, each with its own deadline and token.
        return InitializeDownloadAllTags(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Initialize Get All Tags
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.InitializeDownloadAllTagsReply InitializeDownloadAllTags(global::GrpcProto.Protos.InitializeDownloadAllTagsRequest request, grpc::CallOptions options)
      {
        // Blocks on InitializeDownloadAllTags. The client does not record that a download was
        // started, so the caller must carry whatever the reply provides into the Consume requests.
        return CallInvoker.BlockingUnaryCall(__Method_InitializeDownloadAllTags, null, options, request);
      }
      /// <summary>
      /// Initialize Get All Tags
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.InitializeDownloadAllTagsReply> InitializeDownloadAllTagsAsync(global::GrpcProto.Protos.InitializeDownloadAllTagsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Optional-argument async form that only builds CallOptions. The download sequence is not
        // modelled as a stream; each step is one request and one reply.
        return InitializeDownloadAllTagsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Initialize Get All Tags
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.InitializeDownloadAllTagsReply> InitializeDownloadAllTagsAsync(global::GrpcProto.Protos.InitializeDownloadAllTagsRequest request, grpc::CallOptions options)
      {
        // Asynchronous InitializeDownloadAllTags through the invoker. Awaiting it before calling
        // Consume is what makes the Consume request follow this reply.
        return CallInvoker.AsyncUnaryCall(__Method_InitializeDownloadAllTags, null, options, request);
      }
      /// <summary>
      /// Consume Get All Tags
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ConsumeDownloadAllTagsReply ConsumeDownloadAllTags(global::GrpcProto.Protos.ConsumeDownloadAllTagsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Packs arguments for ConsumeDownloadAllTags. When the caller loops over this method, each
        // pass is a new unary call that builds its own CallOptions.
        return ConsumeDownloadAllTags(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Consume Get All Tags
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ConsumeDownloadAllTagsReply ConsumeDownloadAllTags(global::GrpcProto.Protos.ConsumeDownloadAllTagsRequest request, grpc::CallOptions options)
      {
        // Blocking ConsumeDownloadAllTags. A deadline in options bounds only this one call, not
        // the whole download across several calls.
        return CallInvoker.BlockingUnaryCall(__Method_ConsumeDownloadAllTags, null, options, request);
      }
      /// <summary>
      /// Consume Get All Tags
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ConsumeDownloadAllTagsReply> ConsumeDownloadAllTagsAsync(global::GrpcProto.Protos.ConsumeDownloadAllTagsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Repackages the arguments and returns the pending call from the CallOptions form of
        // ConsumeDownloadAllTagsAsync.
        return ConsumeDownloadAllTagsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Consume Get All Tags
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ConsumeDownloadAllTagsReply> ConsumeDownloadAllTagsAsync(global::GrpcProto.Protos.ConsumeDownloadAllTagsRequest request, grpc::CallOptions options)
      {
        // Non-blocking Consume. Cancelling or disposing the returned call affects this request
        // only, not any earlier or later step of the download.
        return CallInvoker.AsyncUnaryCall(__Method_ConsumeDownloadAllTags, null, options, request);
      }
      /// <summary>
      /// Finalize Get All Tags
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.FinalizeDownloadAllTagsReply FinalizeDownloadAllTags(global::GrpcProto.Protos.FinalizeDownloadAllTagsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Builds CallOptions for FinalizeDownloadAllTags. As with the other steps, headers given
        // here are sent only with this request.
        return FinalizeDownloadAllTags(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Finalize Get All Tags
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.FinalizeDownloadAllTagsReply FinalizeDownloadAllTags(global::GrpcProto.Protos.FinalizeDownloadAllTagsRequest request, grpc::CallOptions options)
      {
        // Blocks until FinalizeDownloadAllTagsReply arrives or an RpcException is thrown. No
        // client-side state changes either way.
        return CallInvoker.BlockingUnaryCall(__Method_FinalizeDownloadAllTags, null, options, request);
      }
      /// <summary>
      /// Finalize Get All Tags
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.FinalizeDownloadAllTagsReply> FinalizeDownloadAllTagsAsync(global::GrpcProto.Protos.FinalizeDownloadAllTagsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Optional-argument async form of the finalize step. It forwards to the CallOptions
        // overload below, which a subclass can override.
        return FinalizeDownloadAllTagsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Finalize Get All Tags
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.FinalizeDownloadAllTagsReply> FinalizeDownloadAllTagsAsync(global::GrpcProto.Protos.FinalizeDownloadAllTagsRequest request, grpc::CallOptions options)
      {
        // Hands __Method_FinalizeDownloadAllTags, a null host, the options and the request to the
        // inherited CallInvoker, then returns the pending call without waiting.
        return CallInvoker.AsyncUnaryCall(__Method_FinalizeDownloadAllTags, null, options, request);
      }
    }
  }
}
