/*
 * Exposes the client side of a tag service as typed .NET methods that send one request message and
 * receive one reply message per call. Most RPCs appear as four overloads: blocking and async, each
 * taking either separate headers, deadline and cancellation token or a ready CallOptions. The
 * convenience overloads pack their arguments into CallOptions and forward to the CallOptions
 * overload. That overload passes the matching __Method_ descriptor to the inherited CallInvoker.
 * The methods keep no state between calls, so any ordering of the Initialize, Read/Consume and
 * Finalize calls is left to the caller and the server.
 */
#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace GrpcProto.Protos {
  /// <summary>
  /// Heimdallr Tags.
  /// </summary>
  public abstract partial class Tags
  {
    /// <summary>Client for Tags</summary>
    public partial class TagsClient : grpc::ClientBase<TagsClient>
    {
      /// <summary>
      /// The following methods below were provided from RtPlugin and InnerCommTest.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetPropertiesFromTagReply> GetPropertiesFromTagAsync(global::GrpcProto.Protos.GetPropertiesFromTagRequest request, grpc::CallOptions options)
      {
        // Passes the caller's options through untouched and returns as soon as the call starts;
        // the reply arrives later through the returned call object, which can be awaited directly
        // or read via its ResponseAsync task. The null host argument, used by every invoker call
        // here, lets the channel's own target host apply.
        return CallInvoker.AsyncUnaryCall(__Method_GetPropertiesFromTag, null, options, request);
      }
      /// <summary>
      /// Convenience overload for callers that don't build CallOptions themselves: null headers
      /// adds no extra metadata, a null deadline leaves the call without a time limit, and the
      /// default token can never be cancelled, so with all defaults the call can wait indefinitely
      /// for a reply.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ChangeTagPropertyReply ChangeTagProperty(global::GrpcProto.Protos.ChangeTagPropertyRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Routing through the CallOptions overload instead of calling the invoker directly means
        // an override of that overload in a subclass or mock also intercepts calls made through
        // this one.
        return ChangeTagProperty(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking variant: the calling thread waits here until the reply arrives or the call fails,
      /// so it should not be used on a thread that must stay responsive.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ChangeTagPropertyReply ChangeTagProperty(global::GrpcProto.Protos.ChangeTagPropertyRequest request, grpc::CallOptions options)
      {
        // BlockingUnaryCall returns the deserialized reply on an OK status and throws RpcException
        // otherwise, for example with StatusCode.DeadlineExceeded when a deadline set in options
        // passes or StatusCode.Cancelled when the token fires.
        return CallInvoker.BlockingUnaryCall(__Method_ChangeTagProperty, null, options, request);
      }
      /// <summary>
      /// Async counterpart with loose arguments; it returns without waiting, and failures surface
      /// only when the returned call's response is awaited.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ChangeTagPropertyReply> ChangeTagPropertyAsync(global::GrpcProto.Protos.ChangeTagPropertyRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // The deadline given here is carried inside CallOptions, so a deadline of now plus five
        // seconds makes the awaited response fail with DeadlineExceeded if the server has not
        // answered within those five seconds.
        return ChangeTagPropertyAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Takes prepared CallOptions, which lets one options value, with shared headers, deadline
      /// and token, be reused across several calls.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ChangeTagPropertyReply> ChangeTagPropertyAsync(global::GrpcProto.Protos.ChangeTagPropertyRequest request, grpc::CallOptions options)
      {
        // The returned AsyncUnaryCall also exposes response headers, final status and trailers;
        // disposing it before completion cancels the call.
        return CallInvoker.AsyncUnaryCall(__Method_ChangeTagProperty, null, options, request);
      }
      /// <summary>
      /// Uses its own descriptor and its own request and reply types, so ChangeTagPropertyEx
      /// messages cannot be passed to ChangeTagProperty or the reverse; the two are separate RPCs
      /// on the server.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ChangeTagPropertyExReply ChangeTagPropertyEx(global::GrpcProto.Protos.ChangeTagPropertyExRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ChangeTagPropertyEx(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Same blocking pattern as ChangeTagProperty: waits for the reply, or throws RpcException
      /// carrying the status code and detail the server or transport reported.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ChangeTagPropertyExReply ChangeTagPropertyEx(global::GrpcProto.Protos.ChangeTagPropertyExRequest request, grpc::CallOptions options)
      {
        // The descriptor chosen here decides which server method is invoked; pairing a request
        // type with the wrong descriptor would not compile, because the generic types of Method
        // and the request must agree.
        return CallInvoker.BlockingUnaryCall(__Method_ChangeTagPropertyEx, null, options, request);
      }
      /// <summary>
      /// Forwards to the CallOptions overload below; nothing is sent until that overload hands the
      /// call to the invoker.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ChangeTagPropertyExReply> ChangeTagPropertyExAsync(global::GrpcProto.Protos.ChangeTagPropertyExRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ChangeTagPropertyExAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ChangeTagPropertyExReply> ChangeTagPropertyExAsync(global::GrpcProto.Protos.ChangeTagPropertyExRequest request, grpc::CallOptions options)
      {
        // Starts the call and returns immediately; the request object is handed to the invoker as
        // is, so it should not be changed while the call is in flight.
        return CallInvoker.AsyncUnaryCall(__Method_ChangeTagPropertyEx, null, options, request);
      }
      /// <summary>
      /// Request for tag values; each call is a single round trip that returns one reply message.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetTagValuesReply GetTagValues(global::GrpcProto.Protos.GetTagValuesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Null headers are allowed here; CallOptions then carries no custom metadata for this
        // call.
        return GetTagValues(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetTagValuesReply GetTagValues(global::GrpcProto.Protos.GetTagValuesRequest request, grpc::CallOptions options)
      {
        // Throws RpcException rather than returning null when the call ends with a non-OK status,
        // so callers should catch that exception rather than test the reply for null.
        return CallInvoker.BlockingUnaryCall(__Method_GetTagValues, null, options, request);
      }
      /// <summary>
      /// Non-blocking form of GetTagValues; awaiting the result either yields the reply or rethrows
      /// the call's failure as RpcException.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetTagValuesReply> GetTagValuesAsync(global::GrpcProto.Protos.GetTagValuesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetTagValuesAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetTagValuesReply> GetTagValuesAsync(global::GrpcProto.Protos.GetTagValuesRequest request, grpc::CallOptions options)
      {
        // Starts GetTagValues asynchronously through the same descriptor the blocking overload
        // uses, so both forms reach the same server method.
        return CallInvoker.AsyncUnaryCall(__Method_GetTagValues, null, options, request);
      }
      /// <summary>
      /// Writes values to tag properties in one call; the whole request travels as a single message
      /// and one reply message comes back.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SetValuesToTagPropertiesReply SetValuesToTagProperties(global::GrpcProto.Protos.SetValuesToTagPropertiesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Cancellation set here through the token aborts the call on the client side; whether the
        // server had already applied the change cannot be known from the resulting Cancelled
        // status alone.
        return SetValuesToTagProperties(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SetValuesToTagPropertiesReply SetValuesToTagProperties(global::GrpcProto.Protos.SetValuesToTagPropertiesRequest request, grpc::CallOptions options)
      {
        // Blocking write: the thread resumes only when the reply arrives or the call fails.
        return CallInvoker.BlockingUnaryCall(__Method_SetValuesToTagProperties, null, options, request);
      }
      /// <summary>
      /// Async write with loose arguments, forwarding to the CallOptions overload.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SetValuesToTagPropertiesReply> SetValuesToTagPropertiesAsync(global::GrpcProto.Protos.SetValuesToTagPropertiesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetValuesToTagPropertiesAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SetValuesToTagPropertiesReply> SetValuesToTagPropertiesAsync(global::GrpcProto.Protos.SetValuesToTagPropertiesRequest request, grpc::CallOptions options)
      {
        // Returns as soon as the call is started; an unawaited call object leaves any failure
        // unobserved.
        return CallInvoker.AsyncUnaryCall(__Method_SetValuesToTagProperties, null, options, request);
      }
      /// <summary>
      /// Starts what the names present as a multi-step read: this call, then
      /// ReadGetPropertiesFromTags, then FinalizeGetPropertiesFromTags. The client does not enforce
      /// that sequence; anything linking the steps must travel in the messages or headers.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.InitializeGetPropertiesFromTagsReply InitializeGetPropertiesFromTags(global::GrpcProto.Protos.InitializeGetPropertiesFromTagsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Forwards with packed CallOptions; with no deadline an Initialize call the server never
        // answers blocks the caller indefinitely.
        return InitializeGetPropertiesFromTags(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.InitializeGetPropertiesFromTagsReply InitializeGetPropertiesFromTags(global::GrpcProto.Protos.InitializeGetPropertiesFromTagsRequest request, grpc::CallOptions options)
      {
        // Blocks until the server replies to the initialization request.
        return CallInvoker.BlockingUnaryCall(__Method_InitializeGetPropertiesFromTags, null, options, request);
      }
      /// <summary>
      /// Async start of the initialization step; a caller that runs the later steps must await this
      /// reply first, because nothing here orders separate calls.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.InitializeGetPropertiesFromTagsReply> InitializeGetPropertiesFromTagsAsync(global::GrpcProto.Protos.InitializeGetPropertiesFromTagsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return InitializeGetPropertiesFromTagsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.InitializeGetPropertiesFromTagsReply> InitializeGetPropertiesFromTagsAsync(global::GrpcProto.Protos.InitializeGetPropertiesFromTagsRequest request, grpc::CallOptions options)
      {
        // Each call is independent at this level, so starting Initialize and Read concurrently
        // gives no guarantee which reaches the server first.
        return CallInvoker.AsyncUnaryCall(__Method_InitializeGetPropertiesFromTags, null, options, request);
      }
      /// <summary>
      /// Singular Property variant, a separate RPC with its own descriptor and message types,
      /// distinct from InitializeGetPropertiesFromTags despite the similar name.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.InitializeGetPropertyFromTagsReply InitializeGetPropertyFromTags(global::GrpcProto.Protos.InitializeGetPropertyFromTagsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Packs headers, deadline and token into CallOptions and delegates to the overload below.
        return InitializeGetPropertyFromTags(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.InitializeGetPropertyFromTagsReply InitializeGetPropertyFromTags(global::GrpcProto.Protos.InitializeGetPropertyFromTagsRequest request, grpc::CallOptions options)
      {
        // Blocking call on the InitializeGetPropertyFromTags descriptor; throws RpcException on a
        // non-OK status.
        return CallInvoker.BlockingUnaryCall(__Method_InitializeGetPropertyFromTags, null, options, request);
      }
      /// <summary>
      /// Async form with loose arguments.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.InitializeGetPropertyFromTagsReply> InitializeGetPropertyFromTagsAsync(global::GrpcProto.Protos.InitializeGetPropertyFromTagsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return InitializeGetPropertyFromTagsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.InitializeGetPropertyFromTagsReply> InitializeGetPropertyFromTagsAsync(global::GrpcProto.Protos.InitializeGetPropertyFromTagsRequest request, grpc::CallOptions options)
      {
        // Returns immediately; the reply or the failure is obtained by awaiting the returned call.
        return CallInvoker.AsyncUnaryCall(__Method_InitializeGetPropertyFromTags, null, options, request);
      }
      /// <summary>
      /// Middle step of the Initialize, Read, Finalize group; calling it without a prior Initialize
      /// is not prevented here and is passed to the server as is.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ReadGetPropertiesFromTagsReply ReadGetPropertiesFromTags(global::GrpcProto.Protos.ReadGetPropertiesFromTagsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Delegation keeps the loose-argument and CallOptions overloads consistent, since only the
        // latter talks to the invoker.
        return ReadGetPropertiesFromTags(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ReadGetPropertiesFromTagsReply ReadGetPropertiesFromTags(global::GrpcProto.Protos.ReadGetPropertiesFromTagsRequest request, grpc::CallOptions options)
      {
        // Blocking read; each call yields exactly one reply message, so reading in parts means
        // calling this repeatedly.
        return CallInvoker.BlockingUnaryCall(__Method_ReadGetPropertiesFromTags, null, options, request);
      }
      /// <summary>
      /// Async read with loose arguments.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ReadGetPropertiesFromTagsReply> ReadGetPropertiesFromTagsAsync(global::GrpcProto.Protos.ReadGetPropertiesFromTagsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ReadGetPropertiesFromTagsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ReadGetPropertiesFromTagsReply> ReadGetPropertiesFromTagsAsync(global::GrpcProto.Protos.ReadGetPropertiesFromTagsRequest request, grpc::CallOptions options)
      {
        // Same descriptor as the blocking read, so both forms reach the same server method with
        // the same message types.
        return CallInvoker.AsyncUnaryCall(__Method_ReadGetPropertiesFromTags, null, options, request);
      }
      /// <summary>
      /// Closing step of the property-read group; if a caller fails between Initialize and this
      /// call, nothing here sends Finalize automatically.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.FinalizeGetPropertiesFromTagsReply FinalizeGetPropertiesFromTags(global::GrpcProto.Protos.FinalizeGetPropertiesFromTagsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // A deadline still applies to this step; letting Finalize time out leaves whatever the
        // server holds for the sequence in the server's hands.
        return FinalizeGetPropertiesFromTags(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.FinalizeGetPropertiesFromTagsReply FinalizeGetPropertiesFromTags(global::GrpcProto.Protos.FinalizeGetPropertiesFromTagsRequest request, grpc::CallOptions options)
      {
        // Blocks until the finalize reply arrives or RpcException is thrown.
        return CallInvoker.BlockingUnaryCall(__Method_FinalizeGetPropertiesFromTags, null, options, request);
      }
      /// <summary>
      /// Async finalize with loose arguments.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.FinalizeGetPropertiesFromTagsReply> FinalizeGetPropertiesFromTagsAsync(global::GrpcProto.Protos.FinalizeGetPropertiesFromTagsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return FinalizeGetPropertiesFromTagsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.FinalizeGetPropertiesFromTagsReply> FinalizeGetPropertiesFromTagsAsync(global::GrpcProto.Protos.FinalizeGetPropertiesFromTagsRequest request, grpc::CallOptions options)
      {
        // Starts the finalize call without waiting for it.
        return CallInvoker.AsyncUnaryCall(__Method_FinalizeGetPropertiesFromTags, null, options, request);
      }
      /// <summary>
      /// Standalone lookup that is not part of either multi-step group; one request, one reply.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetAlarmPropsIndexReply GetAlarmPropsIndex(global::GrpcProto.Protos.GetAlarmPropsIndexRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Builds CallOptions from the loose arguments and forwards.
        return GetAlarmPropsIndex(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetAlarmPropsIndexReply GetAlarmPropsIndex(global::GrpcProto.Protos.GetAlarmPropsIndexRequest request, grpc::CallOptions options)
      {
        // Blocking lookup; a failure surfaces as RpcException, not as a special reply value.
        return CallInvoker.BlockingUnaryCall(__Method_GetAlarmPropsIndex, null, options, request);
      }
      /// <summary>
      /// Async lookup with loose arguments.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetAlarmPropsIndexReply> GetAlarmPropsIndexAsync(global::GrpcProto.Protos.GetAlarmPropsIndexRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetAlarmPropsIndexAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetAlarmPropsIndexReply> GetAlarmPropsIndexAsync(global::GrpcProto.Protos.GetAlarmPropsIndexRequest request, grpc::CallOptions options)
      {
        // Returns the pending call; await it for the GetAlarmPropsIndexReply.
        return CallInvoker.AsyncUnaryCall(__Method_GetAlarmPropsIndex, null, options, request);
      }
      /// <summary>
      /// Standalone name lookup: the request carries the input name and the reply the resolved
      /// result, in one round trip.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetTagNameFromScreenTagNameReply GetTagNameFromScreenTagName(global::GrpcProto.Protos.GetTagNameFromScreenTagNameRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Forwards to the CallOptions overload with the packed options.
        return GetTagNameFromScreenTagName(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetTagNameFromScreenTagNameReply GetTagNameFromScreenTagName(global::GrpcProto.Protos.GetTagNameFromScreenTagNameRequest request, grpc::CallOptions options)
      {
        // Blocks the caller until the server resolves the name or the call fails.
        return CallInvoker.BlockingUnaryCall(__Method_GetTagNameFromScreenTagName, null, options, request);
      }
      /// <summary>
      /// Async name lookup with loose arguments.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetTagNameFromScreenTagNameReply> GetTagNameFromScreenTagNameAsync(global::GrpcProto.Protos.GetTagNameFromScreenTagNameRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetTagNameFromScreenTagNameAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetTagNameFromScreenTagNameReply> GetTagNameFromScreenTagNameAsync(global::GrpcProto.Protos.GetTagNameFromScreenTagNameRequest request, grpc::CallOptions options)
      {
        // Starts the lookup and returns the call object without waiting.
        return CallInvoker.AsyncUnaryCall(__Method_GetTagNameFromScreenTagName, null, options, request);
      }
      /// <summary>
      /// Opens the Initialize, Consume, Finalize group for downloading tags; as with the
      /// property-read group, the client keeps no session between calls, and the server defines
      /// what happens if the order is broken.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.InitializeDownloadAllTagsReply InitializeDownloadAllTags(global::GrpcProto.Protos.InitializeDownloadAllTagsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Without a deadline, a slow initialization blocks the caller for as long as the server
        // takes.
        return InitializeDownloadAllTags(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.InitializeDownloadAllTagsReply InitializeDownloadAllTags(global::GrpcProto.Protos.InitializeDownloadAllTagsRequest request, grpc::CallOptions options)
      {
        // Blocking start of the download.
        return CallInvoker.BlockingUnaryCall(__Method_InitializeDownloadAllTags, null, options, request);
      }
      /// <summary>
      /// Async start of the download with loose arguments.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.InitializeDownloadAllTagsReply> InitializeDownloadAllTagsAsync(global::GrpcProto.Protos.InitializeDownloadAllTagsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return InitializeDownloadAllTagsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.InitializeDownloadAllTagsReply> InitializeDownloadAllTagsAsync(global::GrpcProto.Protos.InitializeDownloadAllTagsRequest request, grpc::CallOptions options)
      {
        // Returns immediately; a caller should await this reply before sending Consume calls,
        // since concurrent calls are not ordered.
        return CallInvoker.AsyncUnaryCall(__Method_InitializeDownloadAllTags, null, options, request);
      }
      /// <summary>
      /// Each Consume call returns a single reply message; receiving more than one reply's worth
      /// means calling it repeatedly, with the reply contents telling the caller when to stop.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ConsumeDownloadAllTagsReply ConsumeDownloadAllTags(global::GrpcProto.Protos.ConsumeDownloadAllTagsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Packs options and forwards, like every loose-argument overload here.
        return ConsumeDownloadAllTags(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ConsumeDownloadAllTagsReply ConsumeDownloadAllTags(global::GrpcProto.Protos.ConsumeDownloadAllTagsRequest request, grpc::CallOptions options)
      {
        // Blocking consume; an RpcException here interrupts the loop of Consume calls, and any
        // cleanup with FinalizeDownloadAllTags is left to the caller.
        return CallInvoker.BlockingUnaryCall(__Method_ConsumeDownloadAllTags, null, options, request);
      }
      /// <summary>
      /// Async consume with loose arguments.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ConsumeDownloadAllTagsReply> ConsumeDownloadAllTagsAsync(global::GrpcProto.Protos.ConsumeDownloadAllTagsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ConsumeDownloadAllTagsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ConsumeDownloadAllTagsReply> ConsumeDownloadAllTagsAsync(global::GrpcProto.Protos.ConsumeDownloadAllTagsRequest request, grpc::CallOptions options)
      {
        // Starts one Consume round trip without waiting.
        return CallInvoker.AsyncUnaryCall(__Method_ConsumeDownloadAllTags, null, options, request);
      }
      /// <summary>
      /// Last step of the download group; as with every call here, it is sent only if the caller
      /// makes it.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.FinalizeDownloadAllTagsReply FinalizeDownloadAllTags(global::GrpcProto.Protos.FinalizeDownloadAllTagsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Builds CallOptions and forwards to the overload below.
        return FinalizeDownloadAllTags(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.FinalizeDownloadAllTagsReply FinalizeDownloadAllTags(global::GrpcProto.Protos.FinalizeDownloadAllTagsRequest request, grpc::CallOptions options)
      {
        // Blocks until the server confirms the finalize step or the call fails.
        return CallInvoker.BlockingUnaryCall(__Method_FinalizeDownloadAllTags, null, options, request);
      }
      /// <summary>
      /// Async finalize of the download with loose arguments.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.FinalizeDownloadAllTagsReply> FinalizeDownloadAllTagsAsync(global::GrpcProto.Protos.FinalizeDownloadAllTagsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return FinalizeDownloadAllTagsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.FinalizeDownloadAllTagsReply> FinalizeDownloadAllTagsAsync(global::GrpcProto.Protos.FinalizeDownloadAllTagsRequest request, grpc::CallOptions options)
      {
        // Starts the final download call and returns the pending call object to await.
        return CallInvoker.AsyncUnaryCall(__Method_FinalizeDownloadAllTags, null, options, request);
      }
    }

  }
}
#endregion
