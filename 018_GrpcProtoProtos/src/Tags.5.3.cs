#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace GrpcProto.Protos {
  /// <summary>Service for handling Tags</summary>
  public static partial class Tags
  {
    public partial class TagsClient : grpc::ClientBase<TagsClient> {

      /// <summary>Enable the return of True in the current Dataset</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.EnableBooleanTrueReply> EnableBooleanTrueAsync(global::GrpcProto.Protos.EnableBooleanTrueRequest request, grpc::CallOptions options) {
        // Starts the call and returns at once, without waiting for the server; the reply comes
        // through the returned AsyncUnaryCall, which can be awaited directly or through its
        // ResponseAsync task. The null host argument lets the channel's own target be used. A
        // failed call does not throw here: a non-OK status surfaces as an RpcException only when
        // the result is awaited.
        return CallInvoker.AsyncUnaryCall(__Method_EnableBooleanTrue, null, options, request);
      }
      /// <summary>Enables the return of True in a specific Dataset</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.EnableBooleanTrueExReply EnableBooleanTrueEx(global::GrpcProto.Protos.EnableBooleanTrueExRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Convenience overload: the three optional arguments become one CallOptions and the work
        // happens in the CallOptions overload below. With every default taken there are no extra
        // headers, the deadline is null so the call may wait without limit, and the default token
        // can never be cancelled.
        return EnableBooleanTrueEx(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>Enables the return of True in a specific Dataset</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.EnableBooleanTrueExReply EnableBooleanTrueEx(global::GrpcProto.Protos.EnableBooleanTrueExRequest request, grpc::CallOptions options) {
        // Blocks the calling thread until the reply arrives or the call ends with a non-OK status,
        // which is thrown as an RpcException. The method is virtual and the overload above routes
        // through it, so overriding this one intercepts both blocking entry points.
        return CallInvoker.BlockingUnaryCall(__Method_EnableBooleanTrueEx, null, options, request);
      }
      /// <summary>Enables the return of True in a specific Dataset</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.EnableBooleanTrueExReply> EnableBooleanTrueExAsync(global::GrpcProto.Protos.EnableBooleanTrueExRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Example: passing DateTime.UtcNow.AddSeconds(5) as the deadline gives the call five
        // seconds; if no reply has come by then, awaiting the result throws an RpcException with
        // StatusCode.DeadlineExceeded. Grpc.Core expects deadlines in UTC.
        return EnableBooleanTrueExAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>Enables the return of True in a specific Dataset</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.EnableBooleanTrueExReply> EnableBooleanTrueExAsync(global::GrpcProto.Protos.EnableBooleanTrueExRequest request, grpc::CallOptions options) {
        // Returns as soon as the call is started. Disposing the returned AsyncUnaryCall before it
        // completes cancels the call, so a caller that abandons the result should still dispose it
        // to release the call.
        return CallInvoker.AsyncUnaryCall(__Method_EnableBooleanTrueEx, null, options, request);
      }

      /// <summary>Disable the return of True in the current Dataset</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.DisableBooleanTrueReply DisableBooleanTrue(global::GrpcProto.Protos.DisableBooleanTrueRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Forwards to the CallOptions overload. A token passed here aborts the blocking wait:
        // cancelling it ends the call with StatusCode.Cancelled, which reaches the caller as an
        // RpcException instead of a reply.
        return DisableBooleanTrue(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>Disable the return of True in the current Dataset</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.DisableBooleanTrueReply DisableBooleanTrue(global::GrpcProto.Protos.DisableBooleanTrueRequest request, grpc::CallOptions options) {
        // The reply type is fixed by the descriptor passed here, so the request and reply messages
        // must match what the descriptor serializes; passing a different descriptor with these
        // types would fail at serialization, not at compile time.
        return CallInvoker.BlockingUnaryCall(__Method_DisableBooleanTrue, null, options, request);
      }
      /// <summary>Disable the return of True in the current Dataset</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.DisableBooleanTrueReply> DisableBooleanTrueAsync(global::GrpcProto.Protos.DisableBooleanTrueRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Headers given here travel as request metadata alongside the message; null means none are
        // added beyond those the channel itself supplies.
        return DisableBooleanTrueAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>Disable the return of True in the current Dataset</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.DisableBooleanTrueReply> DisableBooleanTrueAsync(global::GrpcProto.Protos.DisableBooleanTrueRequest request, grpc::CallOptions options) {
        // Besides the reply, the returned AsyncUnaryCall exposes ResponseHeadersAsync for the
        // server's initial metadata, and GetStatus and GetTrailers once the call has finished.
        return CallInvoker.AsyncUnaryCall(__Method_DisableBooleanTrue, null, options, request);
      }

      /// <summary>Enable the return of False in the current Dataset</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.EnableBooleanFalseReply EnableBooleanFalse(global::GrpcProto.Protos.EnableBooleanFalseRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Same forwarding pattern as the other convenience overloads: nothing is validated on the
        // client, so a null request passes straight through to the CallOptions overload and on to
        // the invoker.
        return EnableBooleanFalse(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>Enable the return of False in the current Dataset</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.EnableBooleanFalseReply EnableBooleanFalse(global::GrpcProto.Protos.EnableBooleanFalseRequest request, grpc::CallOptions options) {
        // Blocking call through the inherited CallInvoker; whatever invoker the client was built
        // with, such as one wrapped with interceptors, handles it, so logging or retry behaviour
        // lives there rather than here.
        return CallInvoker.BlockingUnaryCall(__Method_EnableBooleanFalse, null, options, request);
      }
      /// <summary>Enable the return of False in the current Dataset</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.EnableBooleanFalseReply> EnableBooleanFalseAsync(global::GrpcProto.Protos.EnableBooleanFalseRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Asynchronous counterpart of the overload above; the headers, deadline and token are
        // bundled once here and the CallOptions overload below does the actual invocation.
        return EnableBooleanFalseAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>Enable the return of False in the current Dataset</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.EnableBooleanFalseReply> EnableBooleanFalseAsync(global::GrpcProto.Protos.EnableBooleanFalseRequest request, grpc::CallOptions options) {
        // Because the call starts immediately, exceptions from the transport are deferred to the
        // await; code that only checks this return value without awaiting it never sees a failure.
        return CallInvoker.AsyncUnaryCall(__Method_EnableBooleanFalse, null, options, request);
      }

      /// <summary>Enable the return of False in a specific Dataset</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.EnableBooleanFalseExReply EnableBooleanFalseEx(global::GrpcProto.Protos.EnableBooleanFalseExRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Converts the optional arguments into CallOptions and forwards. A deadline already in the
        // past makes the call fail at once with StatusCode.DeadlineExceeded rather than reach the
        // server.
        return EnableBooleanFalseEx(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>Enable the return of False in a specific Dataset</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.EnableBooleanFalseExReply EnableBooleanFalseEx(global::GrpcProto.Protos.EnableBooleanFalseExRequest request, grpc::CallOptions options) {
        // The calling thread is held for the whole round trip, so calling this from a UI or
        // request-handling thread stalls that thread until the reply or the deadline arrives.
        return CallInvoker.BlockingUnaryCall(__Method_EnableBooleanFalseEx, null, options, request);
      }
      /// <summary>Enable the return of False in a specific Dataset</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.EnableBooleanFalseExReply> EnableBooleanFalseExAsync(global::GrpcProto.Protos.EnableBooleanFalseExRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Example: a caller with a CancellationTokenSource created as new
        // CancellationTokenSource(TimeSpan.FromSeconds(2)) passes its Token here; after two
        // seconds the pending call is cancelled and the await throws with StatusCode.Cancelled.
        return EnableBooleanFalseExAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>Enable the return of False in a specific Dataset</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.EnableBooleanFalseExReply> EnableBooleanFalseExAsync(global::GrpcProto.Protos.EnableBooleanFalseExRequest request, grpc::CallOptions options) {
        // Returns the live AsyncUnaryCall; its reply is delivered once, and awaiting the same
        // ResponseAsync again returns the same completed result rather than repeating the call.
        return CallInvoker.AsyncUnaryCall(__Method_EnableBooleanFalseEx, null, options, request);
      }

      /// <summary>/Disable the return of False in the current Dataset</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.DisableBooleanFalseReply DisableBooleanFalse(global::GrpcProto.Protos.DisableBooleanFalseRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Packs the headers, deadline and token into CallOptions and forwards; the summary's
        // leading slash is part of the generated text and carries no meaning for the call.
        return DisableBooleanFalse(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>/Disable the return of False in the current Dataset</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.DisableBooleanFalseReply DisableBooleanFalse(global::GrpcProto.Protos.DisableBooleanFalseRequest request, grpc::CallOptions options) {
        // Blocking variant; on success the deserialized reply message is returned, on any non-OK
        // status an RpcException is thrown carrying the status code and detail string sent by the
        // server.
        return CallInvoker.BlockingUnaryCall(__Method_DisableBooleanFalse, null, options, request);
      }
      /// <summary>/Disable the return of False in the current Dataset</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.DisableBooleanFalseReply> DisableBooleanFalseAsync(global::GrpcProto.Protos.DisableBooleanFalseRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Forwards to the CallOptions overload. Since this method is virtual, a test double can
        // override it and return a canned AsyncUnaryCall without any channel.
        return DisableBooleanFalseAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>/Disable the return of False in the current Dataset</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.DisableBooleanFalseReply> DisableBooleanFalseAsync(global::GrpcProto.Protos.DisableBooleanFalseRequest request, grpc::CallOptions options) {
        // Starts the call through the CallInvoker and hands back the pending call object; nothing
        // further happens on this client until the caller awaits or disposes it.
        return CallInvoker.AsyncUnaryCall(__Method_DisableBooleanFalse, null, options, request);
      }

      /// <summary>Get all alarmed tags in the current Dataset</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetAllAlarmedTagsReply GetAllAlarmedTags(global::GrpcProto.Protos.GetAllAlarmedTagsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Convenience overload for the list query; the reply message carries whatever the server
        // returns, and an empty result is still a successful reply, not an exception.
        return GetAllAlarmedTags(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>Get all alarmed tags in the current Dataset</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetAllAlarmedTagsReply GetAllAlarmedTags(global::GrpcProto.Protos.GetAllAlarmedTagsRequest request, grpc::CallOptions options) {
        // Blocking round trip; the full reply message is received and deserialized before this
        // returns, so a large list costs its whole transfer time on this thread.
        return CallInvoker.BlockingUnaryCall(__Method_GetAllAlarmedTags, null, options, request);
      }
      /// <summary>Get all alarmed tags in the current Dataset</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetAllAlarmedTagsReply> GetAllAlarmedTagsAsync(global::GrpcProto.Protos.GetAllAlarmedTagsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Bundles the optional arguments and forwards. Metadata passed here is sent once with this
        // request only and is not remembered for later calls on the client.
        return GetAllAlarmedTagsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>Get all alarmed tags in the current Dataset</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetAllAlarmedTagsReply> GetAllAlarmedTagsAsync(global::GrpcProto.Protos.GetAllAlarmedTagsRequest request, grpc::CallOptions options) {
        // The reply is read only after the whole message has arrived, since this is a unary call,
        // not a stream; progress on a large reply is not observable.
        return CallInvoker.AsyncUnaryCall(__Method_GetAllAlarmedTags, null, options, request);
      }

      /// <summary>Get all acknowledged tags in the current Dataset</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetAllAcknowledgedTagsReply GetAllAcknowledgedTags(global::GrpcProto.Protos.GetAllAcknowledgedTagsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Forwards to the CallOptions overload with the given headers, deadline and token; with
        // the defaults the call has no time limit and can only end by reply or channel failure.
        return GetAllAcknowledgedTags(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>Get all acknowledged tags in the current Dataset</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetAllAcknowledgedTagsReply GetAllAcknowledgedTags(global::GrpcProto.Protos.GetAllAcknowledgedTagsRequest request, grpc::CallOptions options) {
        // Blocks for the reply. Concurrent calls from several threads each make their own request
        // through the shared invoker; the client itself keeps no per-call fields that they could
        // overwrite.
        return CallInvoker.BlockingUnaryCall(__Method_GetAllAcknowledgedTags, null, options, request);
      }
      /// <summary>Get all acknowledged tags in the current Dataset</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetAllAcknowledgedTagsReply> GetAllAcknowledgedTagsAsync(global::GrpcProto.Protos.GetAllAcknowledgedTagsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Asynchronous form; the CallOptions built here is a value created per call, so changing
        // variables after this returns does not affect the request already started.
        return GetAllAcknowledgedTagsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>Get all acknowledged tags in the current Dataset</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetAllAcknowledgedTagsReply> GetAllAcknowledgedTagsAsync(global::GrpcProto.Protos.GetAllAcknowledgedTagsRequest request, grpc::CallOptions options) {
        // Starts the request and returns the pending call; callers awaiting several such calls at
        // once get them running concurrently over the same channel.
        return CallInvoker.AsyncUnaryCall(__Method_GetAllAcknowledgedTags, null, options, request);
      }

      /// <summary>Get all normalized tags in the current Dataset</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetAllNormalizedTagsReply GetAllNormalizedTags(global::GrpcProto.Protos.GetAllNormalizedTagsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Packs the optional arguments into CallOptions and forwards; any deadline applies to this
        // call alone, so it must be given again for each request.
        return GetAllNormalizedTags(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>Get all normalized tags in the current Dataset</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetAllNormalizedTagsReply GetAllNormalizedTags(global::GrpcProto.Protos.GetAllNormalizedTagsRequest request, grpc::CallOptions options) {
        // Blocking variant via the invoker's BlockingUnaryCall; it returns the reply message
        // itself rather than a wrapper, so response headers and trailers are not available from
        // this overload.
        return CallInvoker.BlockingUnaryCall(__Method_GetAllNormalizedTags, null, options, request);
      }
      /// <summary>Get all normalized tags in the current Dataset</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetAllNormalizedTagsReply> GetAllNormalizedTagsAsync(global::GrpcProto.Protos.GetAllNormalizedTagsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Forwards to the CallOptions overload, which returns the AsyncUnaryCall; the caller gets
        // both the reply and the call's metadata through that object.
        return GetAllNormalizedTagsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>Get all normalized tags in the current Dataset</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetAllNormalizedTagsReply> GetAllNormalizedTagsAsync(global::GrpcProto.Protos.GetAllNormalizedTagsRequest request, grpc::CallOptions options) {
        // Async invocation through the inherited invoker with the channel's default host; the
        // reply message type is the one declared for this operation's descriptor.
        return CallInvoker.AsyncUnaryCall(__Method_GetAllNormalizedTags, null, options, request);
      }

      /// <summary>Get the number of alarmed tags in the current Dataset</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetAlarmedTagsNumberReply GetAlarmedTagsNumber(global::GrpcProto.Protos.GetAlarmedTagsNumberRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Count query: the number arrives inside the reply message, so the caller reads it from a
        // field of the returned object rather than getting a bare integer.
        return GetAlarmedTagsNumber(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>Get the number of alarmed tags in the current Dataset</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetAlarmedTagsNumberReply GetAlarmedTagsNumber(global::GrpcProto.Protos.GetAlarmedTagsNumberRequest request, grpc::CallOptions options) {
        // Blocks until the count arrives or the call fails; a failed call throws rather than
        // returning a zero, so a zero in the reply comes from the server.
        return CallInvoker.BlockingUnaryCall(__Method_GetAlarmedTagsNumber, null, options, request);
      }
      /// <summary>Get the number of alarmed tags in the current Dataset</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetAlarmedTagsNumberReply> GetAlarmedTagsNumberAsync(global::GrpcProto.Protos.GetAlarmedTagsNumberRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Bundles the optional arguments into CallOptions and forwards, giving the same behaviour
        // as the overload below with explicit options.
        return GetAlarmedTagsNumberAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>Get the number of alarmed tags in the current Dataset</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetAlarmedTagsNumberReply> GetAlarmedTagsNumberAsync(global::GrpcProto.Protos.GetAlarmedTagsNumberRequest request, grpc::CallOptions options) {
        // Starts the count request asynchronously; awaiting the result yields the reply message or
        // throws an RpcException for a non-OK status.
        return CallInvoker.AsyncUnaryCall(__Method_GetAlarmedTagsNumber, null, options, request);
      }

      /// <summary>Get the number of acknowledged tags in the current Dataset</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetAcknowledgedTagsNumberReply GetAcknowledgedTagsNumber(global::GrpcProto.Protos.GetAcknowledgedTagsNumberRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Convenience overload: forwards with CallOptions built from the headers, deadline and
        // cancellation token, defaulting to none, no limit and not cancellable.
        return GetAcknowledgedTagsNumber(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>Get the number of acknowledged tags in the current Dataset</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetAcknowledgedTagsNumberReply GetAcknowledgedTagsNumber(global::GrpcProto.Protos.GetAcknowledgedTagsNumberRequest request, grpc::CallOptions options) {
        // Blocking round trip through the invoker; the method returns only after the server has
        // answered or the call has been ended by deadline, cancellation or transport failure.
        return CallInvoker.BlockingUnaryCall(__Method_GetAcknowledgedTagsNumber, null, options, request);
      }
      /// <summary>Get the number of acknowledged tags in the current Dataset</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetAcknowledgedTagsNumberReply> GetAcknowledgedTagsNumberAsync(global::GrpcProto.Protos.GetAcknowledgedTagsNumberRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Asynchronous variant of the acknowledged-count query; the options are packed here and
        // the CallOptions overload does the call.
        return GetAcknowledgedTagsNumberAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>Get the number of acknowledged tags in the current Dataset</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetAcknowledgedTagsNumberReply> GetAcknowledgedTagsNumberAsync(global::GrpcProto.Protos.GetAcknowledgedTagsNumberRequest request, grpc::CallOptions options) {
        // Hands the request to the invoker and returns immediately; the count is read from the
        // reply once the returned call completes.
        return CallInvoker.AsyncUnaryCall(__Method_GetAcknowledgedTagsNumber, null, options, request);
      }

      /// <summary>Get the number of normalized tags in the current Dataset</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetNormalizedTagsNumberReply GetNormalizedTagsNumber(global::GrpcProto.Protos.GetNormalizedTagsNumberRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Forwards to the CallOptions overload; the caller's token, if cancelled before the reply,
        // ends the call instead of waiting for the count.
        return GetNormalizedTagsNumber(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>Get the number of normalized tags in the current Dataset</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetNormalizedTagsNumberReply GetNormalizedTagsNumber(global::GrpcProto.Protos.GetNormalizedTagsNumberRequest request, grpc::CallOptions options) {
        // Blocking count query; like the other blocking calls here it throws RpcException on
        // failure, so callers wanting a fallback value must catch it.
        return CallInvoker.BlockingUnaryCall(__Method_GetNormalizedTagsNumber, null, options, request);
      }
      /// <summary>Get the number of normalized tags in the current Dataset</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetNormalizedTagsNumberReply> GetNormalizedTagsNumberAsync(global::GrpcProto.Protos.GetNormalizedTagsNumberRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Packs headers, deadline and token into CallOptions and forwards to the asynchronous
        // overload below.
        return GetNormalizedTagsNumberAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>Get the number of normalized tags in the current Dataset</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetNormalizedTagsNumberReply> GetNormalizedTagsNumberAsync(global::GrpcProto.Protos.GetNormalizedTagsNumberRequest request, grpc::CallOptions options) {
        // Starts the call without blocking; the returned object must be awaited or disposed so the
        // call's resources are released.
        return CallInvoker.AsyncUnaryCall(__Method_GetNormalizedTagsNumber, null, options, request);
      }

      /// <summary>Get the alarm status of a tag</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetTagAlarmStatusReply GetTagAlarmStatus(global::GrpcProto.Protos.GetTagAlarmStatusRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Per-tag query: which tag is asked about is carried in the request message, and the
        // client sends it unchanged, without checking its contents.
        return GetTagAlarmStatus(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>Get the alarm status of a tag</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetTagAlarmStatusReply GetTagAlarmStatus(global::GrpcProto.Protos.GetTagAlarmStatusRequest request, grpc::CallOptions options) {
        // Blocks until the status reply arrives; any problem with the requested tag reported by
        // the server comes back as a non-OK status and is thrown as an RpcException.
        return CallInvoker.BlockingUnaryCall(__Method_GetTagAlarmStatus, null, options, request);
      }
      /// <summary>Get the alarm status of a tag</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetTagAlarmStatusReply> GetTagAlarmStatusAsync(global::GrpcProto.Protos.GetTagAlarmStatusRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Bundles the optional arguments into CallOptions and forwards, so this and the overload
        // below behave the same for equal inputs.
        return GetTagAlarmStatusAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>Get the alarm status of a tag</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetTagAlarmStatusReply> GetTagAlarmStatusAsync(global::GrpcProto.Protos.GetTagAlarmStatusRequest request, grpc::CallOptions options) {
        // Asynchronous status query via the invoker; the reply message holds the status exactly as
        // the server serialized it.
        return CallInvoker.AsyncUnaryCall(__Method_GetTagAlarmStatus, null, options, request);
      }

      /// <summary>Get the special alarms of a tag sorted by state</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetTagAlarmsByStateReply GetTagAlarmsByState(global::GrpcProto.Protos.GetTagAlarmsByStateRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Forwards to the CallOptions overload; the ordering by state mentioned in the summary is
        // done by the server, and the client does not sort the reply.
        return GetTagAlarmsByState(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>Get the special alarms of a tag sorted by state</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetTagAlarmsByStateReply GetTagAlarmsByState(global::GrpcProto.Protos.GetTagAlarmsByStateRequest request, grpc::CallOptions options) {
        // Blocking call; the reply is returned as received, so its element order is whatever the
        // server sent.
        return CallInvoker.BlockingUnaryCall(__Method_GetTagAlarmsByState, null, options, request);
      }
      /// <summary>Get the special alarms of a tag sorted by state</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetTagAlarmsByStateReply> GetTagAlarmsByStateAsync(global::GrpcProto.Protos.GetTagAlarmsByStateRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Packs the optional arguments into CallOptions and forwards to the asynchronous overload
        // below.
        return GetTagAlarmsByStateAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>Get the special alarms of a tag sorted by state</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetTagAlarmsByStateReply> GetTagAlarmsByStateAsync(global::GrpcProto.Protos.GetTagAlarmsByStateRequest request, grpc::CallOptions options) {
        // Starts the call and returns the pending AsyncUnaryCall; the ordered reply is available
        // once it completes.
        return CallInvoker.AsyncUnaryCall(__Method_GetTagAlarmsByState, null, options, request);
      }

      /// <summary>Acknowledge the alarms of a tag in current Dataset</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.AckReply Ack(global::GrpcProto.Protos.AckRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Acknowledgement request: forwards with CallOptions built from the arguments; a deadline
        // that expires may leave the caller not knowing whether the server applied the
        // acknowledgement.
        return Ack(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>Acknowledge the alarms of a tag in current Dataset</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.AckReply Ack(global::GrpcProto.Protos.AckRequest request, grpc::CallOptions options) {
        // Blocking acknowledgement through the invoker; a returned reply means the server answered
        // with an OK status, while any failure is thrown as an RpcException.
        return CallInvoker.BlockingUnaryCall(__Method_Ack, null, options, request);
      }
    }
  }
}
#endregion
