/*
 * Typed client for the Tags gRPC service: each method takes the caller's request message and hands
 * it, with a per-RPC method descriptor, to the CallInvoker inherited from ClientBase, returning
 * either the reply (blocking) or an AsyncUnaryCall handle. Overloads that take headers, deadline
 * and cancellation token only pack them into a CallOptions and forward to the CallOptions overload
 * of the same name, which is where the call leaves the client. Every RPC shown is unary, one
 * request in and one reply out. The client keeps no state of its own beyond that invoker and
 * imposes no order between RPCs, so sequences such as consume-then-finalize or clear-then-poll are
 * left to the caller.
 */
#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace GrpcProto.Protos {
  /// <summary>
  ///Сервисы для взаимодействия с клиентом
  /// </summary>
  public abstract partial class Tags
  {
    /// <summary>Client for Tags</summary>
    public partial class TagsClient : grpc::ClientBase<TagsClient>
    {
      /// <summary>
      ///старый сервис - скачивает данные единым блоком
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.ConsumeDownloadAllTagsReply ConsumeDownloadAllTags(global::GrpcProto.ConsumeDownloadAllTagsRequest request, grpc::CallOptions options)
      {
        // Blocks the calling thread until the server answers, and a non-OK status surfaces as an
        // RpcException rather than a reply. The null argument is the host, so no per-call host
        // override is given and the call goes to the target the invoker's channel was built for.
        // Headers, deadline and cancellation all arrive already packed inside options.
        return CallInvoker.BlockingUnaryCall(__Method_ConsumeDownloadAllTags, null, options, request);
      }
      /// <summary>
      ///старый сервис - скачивает данные единым блоком
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.ConsumeDownloadAllTagsReply> ConsumeDownloadAllTagsAsync(global::GrpcProto.ConsumeDownloadAllTagsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Called with every optional left at its default, e.g. ConsumeDownloadAllTagsAsync(req),
        // this builds CallOptions with no headers, no deadline and a token that never fires, so
        // the call may wait indefinitely. Forwarding goes through the virtual CallOptions
        // overload, so a subclass overriding that overload also changes this path.
        return ConsumeDownloadAllTagsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///старый сервис - скачивает данные единым блоком
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.ConsumeDownloadAllTagsReply> ConsumeDownloadAllTagsAsync(global::GrpcProto.ConsumeDownloadAllTagsRequest request, grpc::CallOptions options)
      {
        // Returns at once with an AsyncUnaryCall handle without waiting for the server. Awaiting
        // the handle or its ResponseAsync yields the reply or throws RpcException on a non-OK
        // status, and the same handle exposes response headers and trailers. Disposing it before
        // completion requests cancellation of the call.
        return CallInvoker.AsyncUnaryCall(__Method_ConsumeDownloadAllTags, null, options, request);
      }
      /// <summary>
      /// Метод - сигнализация об окончании работы с ConsumeDownloadAllTags сервисом
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.FinalizeDownloadAllTagsReply FinalizeDownloadAllTags(global::GrpcProto.FinalizeDownloadAllTagsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // A deadline passed here, e.g. DateTime.UtcNow.AddSeconds(5), travels inside the new
        // CallOptions and bounds how long the blocking finalize may wait; when it passes, the call
        // fails with DeadlineExceeded instead of returning a reply.
        return FinalizeDownloadAllTags(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Метод - сигнализация об окончании работы с ConsumeDownloadAllTags сервисом
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.FinalizeDownloadAllTagsReply FinalizeDownloadAllTags(global::GrpcProto.FinalizeDownloadAllTagsRequest request, grpc::CallOptions options)
      {
        // Same blocking pattern as the consume call but bound to the finalize descriptor. The
        // request is sent on its own, so nothing here checks that a ConsumeDownloadAllTags call
        // happened first or that it succeeded.
        return CallInvoker.BlockingUnaryCall(__Method_FinalizeDownloadAllTags, null, options, request);
      }
      /// <summary>
      /// Метод - сигнализация об окончании работы с ConsumeDownloadAllTags сервисом
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.FinalizeDownloadAllTagsReply> FinalizeDownloadAllTagsAsync(global::GrpcProto.FinalizeDownloadAllTagsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // A token passed here is placed in CallOptions; cancelling it while the call is pending
        // ends the call with a Cancelled status, which the awaiting caller sees as an
        // RpcException.
        return FinalizeDownloadAllTagsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Метод - сигнализация об окончании работы с ConsumeDownloadAllTags сервисом
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.FinalizeDownloadAllTagsReply> FinalizeDownloadAllTagsAsync(global::GrpcProto.FinalizeDownloadAllTagsRequest request, grpc::CallOptions options)
      {
        // The handle comes back before the server has replied, so a caller that needs finalize to
        // be done before its next step has to await this handle rather than just start it.
        return CallInvoker.AsyncUnaryCall(__Method_FinalizeDownloadAllTags, null, options, request);
      }
      /// <summary>
      ///метод, в котором осуществляется одиночная замена имени тэга на его значение
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.ChangeTagsNameToValueReply ChangeTagsNameToValue(global::GrpcProto.ChangeTagsNameToValueRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Null headers means no extra metadata is attached; to send metadata such as authorization
        // entries, pass a Metadata instance, which is copied into CallOptions with the deadline
        // and token.
        return ChangeTagsNameToValue(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///метод, в котором осуществляется одиночная замена имени тэга на его значение
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.ChangeTagsNameToValueReply ChangeTagsNameToValue(global::GrpcProto.ChangeTagsNameToValueRequest request, grpc::CallOptions options)
      {
        // Blocking call on the name-to-value descriptor. The reply object comes straight from the
        // invoker; this side adds no checks or post-processing, so an absent or empty value in the
        // reply is exactly what the server sent.
        return CallInvoker.BlockingUnaryCall(__Method_ChangeTagsNameToValue, null, options, request);
      }
      /// <summary>
      ///метод, в котором осуществляется одиночная замена имени тэга на его значение
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.ChangeTagsNameToValueReply> ChangeTagsNameToValueAsync(global::GrpcProto.ChangeTagsNameToValueRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Async convenience form; it only builds CallOptions from its three arguments and
        // delegates, so it behaves exactly like calling the CallOptions overload with an
        // equivalent options object.
        return ChangeTagsNameToValueAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///метод, в котором осуществляется одиночная замена имени тэга на его значение
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.ChangeTagsNameToValueReply> ChangeTagsNameToValueAsync(global::GrpcProto.ChangeTagsNameToValueRequest request, grpc::CallOptions options)
      {
        // Starts the name-to-value RPC and returns its handle immediately. Each such call is
        // independent, so several replacements started in parallel may complete in any order.
        return CallInvoker.AsyncUnaryCall(__Method_ChangeTagsNameToValue, null, options, request);
      }
      /// <summary>
      /// Метод - подписка на скачивание загруженных тэгов
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.SubscribeReply Subscribe(global::GrpcProto.SubscribeRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Despite the subscription wording, this wrapper performs a single unary exchange: one
        // request, one SubscribeReply, and no stream is opened by this method.
        return Subscribe(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Метод - подписка на скачивание загруженных тэгов
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.SubscribeReply Subscribe(global::GrpcProto.SubscribeRequest request, grpc::CallOptions options)
      {
        // Blocking unary call on the plain subscribe descriptor. It differs from SubscribeWithType
        // only in the request and reply message types and the descriptor used; the transport path
        // is identical.
        return CallInvoker.BlockingUnaryCall(__Method_Subscribe, null, options, request);
      }
      /// <summary>
      /// Метод - подписка на скачивание загруженных тэгов
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.SubscribeReply> SubscribeAsync(global::GrpcProto.SubscribeRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Convenience overload for the async subscribe; with a null deadline the call has no time
        // limit, so a caller expecting a prompt answer should supply one.
        return SubscribeAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Метод - подписка на скачивание загруженных тэгов
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.SubscribeReply> SubscribeAsync(global::GrpcProto.SubscribeRequest request, grpc::CallOptions options)
      {
        // Returns the AsyncUnaryCall for the subscribe RPC; the single reply arrives when the
        // handle completes, and no further messages follow on this call.
        return CallInvoker.AsyncUnaryCall(__Method_Subscribe, null, options, request);
      }
      /// <summary>
      /// Метод - подписка на скачивание загруженных тэгов
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.SubscribeWithTypeReply SubscribeWithType(global::GrpcProto.SubscribeWithTypeRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Packs the optional arguments and delegates to the blocking CallOptions overload; the
        // typed subscribe variant uses its own request and reply types, so it cannot be swapped
        // with Subscribe without changing messages.
        return SubscribeWithType(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Метод - подписка на скачивание загруженных тэгов
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.SubscribeWithTypeReply SubscribeWithType(global::GrpcProto.SubscribeWithTypeRequest request, grpc::CallOptions options)
      {
        // Blocks until the typed subscribe reply arrives or the call fails with RpcException; the
        // null host leaves routing to the channel.
        return CallInvoker.BlockingUnaryCall(__Method_SubscribeWithType, null, options, request);
      }
      /// <summary>
      /// Метод - подписка на скачивание загруженных тэгов
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.SubscribeWithTypeReply> SubscribeWithTypeAsync(global::GrpcProto.SubscribeWithTypeRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Async convenience overload for the typed subscribe; forwarding through the virtual
        // CallOptions overload keeps one place to intercept the call in a derived client or test
        // double.
        return SubscribeWithTypeAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Метод - подписка на скачивание загруженных тэгов
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.SubscribeWithTypeReply> SubscribeWithTypeAsync(global::GrpcProto.SubscribeWithTypeRequest request, grpc::CallOptions options)
      {
        // Starts the typed subscribe RPC and returns its handle. Nothing on the client ties this
        // call to a later Unsubscribe; pairing the two is left to the caller.
        return CallInvoker.AsyncUnaryCall(__Method_SubscribeWithType, null, options, request);
      }
      /// <summary>
      /// Метод - отписка от скачивания загруженных тэгов
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.UnsubscribeReply Unsubscribe(global::GrpcProto.UnsubscribeRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Convenience form of the unsubscribe call; default arguments give no metadata, no
        // deadline and a token that is never cancelled.
        return Unsubscribe(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Метод - отписка от скачивания загруженных тэгов
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.UnsubscribeReply Unsubscribe(global::GrpcProto.UnsubscribeRequest request, grpc::CallOptions options)
      {
        // Blocking unsubscribe on its own descriptor; calling it without a prior subscribe still
        // sends the request, since the client tracks no subscription state.
        return CallInvoker.BlockingUnaryCall(__Method_Unsubscribe, null, options, request);
      }
      /// <summary>
      /// Метод - отписка от скачивания загруженных тэгов
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.UnsubscribeReply> UnsubscribeAsync(global::GrpcProto.UnsubscribeRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Async convenience overload; the new CallOptions carries the given headers, deadline and
        // token unchanged to the CallOptions overload.
        return UnsubscribeAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Метод - отписка от скачивания загруженных тэгов
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.UnsubscribeReply> UnsubscribeAsync(global::GrpcProto.UnsubscribeRequest request, grpc::CallOptions options)
      {
        // Returns the unsubscribe handle at once; a caller shutting down should await it so the
        // reply or error is observed before the channel is closed.
        return CallInvoker.AsyncUnaryCall(__Method_Unsubscribe, null, options, request);
      }
      /// <summary>
      /// Метод - использовать данные иного сервиса для обновления значений тэгов
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.SetTagsReply SetTags(global::GrpcProto.SetTagsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Convenience form of SetTags; the request message is passed through untouched, so
        // whatever tag data the caller puts into SetTagsRequest is what goes over the wire.
        return SetTags(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Метод - использовать данные иного сервиса для обновления значений тэгов
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.SetTagsReply SetTags(global::GrpcProto.SetTagsRequest request, grpc::CallOptions options)
      {
        // Blocking SetTags on its descriptor. Success or failure is known only from the returned
        // reply or a thrown RpcException; there is no retry here.
        return CallInvoker.BlockingUnaryCall(__Method_SetTags, null, options, request);
      }
      /// <summary>
      /// Метод - использовать данные иного сервиса для обновления значений тэгов
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.SetTagsReply> SetTagsAsync(global::GrpcProto.SetTagsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Async convenience overload for SetTags, identical to building CallOptions by hand and
        // calling the overload below.
        return SetTagsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Метод - использовать данные иного сервиса для обновления значений тэгов
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.SetTagsReply> SetTagsAsync(global::GrpcProto.SetTagsRequest request, grpc::CallOptions options)
      {
        // Starts SetTags and returns its handle. Because the call completes later, a read of tag
        // values started right after this line may run before the update has been applied.
        return CallInvoker.AsyncUnaryCall(__Method_SetTags, null, options, request);
      }
      /// <summary>
      /// Метод - получить длину динамического вектора
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.DynamicLengthReply DynamicLength(global::GrpcProto.DynamicLengthRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Convenience form of DynamicLength; it only wraps the three optional arguments into
        // CallOptions before the blocking query.
        return DynamicLength(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Метод - получить длину динамического вектора
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.DynamicLengthReply DynamicLength(global::GrpcProto.DynamicLengthRequest request, grpc::CallOptions options)
      {
        // Blocking query on the length descriptor. The value reflects the server's state when it
        // handled the request; calls that add or remove tags running at the same time can change
        // it right after.
        return CallInvoker.BlockingUnaryCall(__Method_DynamicLength, null, options, request);
      }
      /// <summary>
      /// Метод - получить длину динамического вектора
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.DynamicLengthReply> DynamicLengthAsync(global::GrpcProto.DynamicLengthRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Async convenience overload for the length query; with default arguments there is no
        // deadline, so a slow server keeps the awaiting caller waiting.
        return DynamicLengthAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Метод - получить длину динамического вектора
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.DynamicLengthReply> DynamicLengthAsync(global::GrpcProto.DynamicLengthRequest request, grpc::CallOptions options)
      {
        // Returns the handle for the length query at once; await it to read the
        // DynamicLengthReply.
        return CallInvoker.AsyncUnaryCall(__Method_DynamicLength, null, options, request);
      }
      /// <summary>
      /// Метод - очистить динамический массив
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.ClearDynamicVectorReply ClearDynamicVector(global::GrpcProto.ClearDynamicVectorRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Convenience form of ClearDynamicVector; the blocking overload it calls returns when the
        // server replies to this request.
        return ClearDynamicVector(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Метод - очистить динамический массив
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.ClearDynamicVectorReply ClearDynamicVector(global::GrpcProto.ClearDynamicVectorRequest request, grpc::CallOptions options)
      {
        // Blocking clear request. Since a separate IsClearDynamicVectorFinalized RPC exists, a
        // reply here need not mean the clear has finished; completion is checked with that call,
        // each check being its own round trip.
        return CallInvoker.BlockingUnaryCall(__Method_ClearDynamicVector, null, options, request);
      }
      /// <summary>
      /// Метод - очистить динамический массив
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.ClearDynamicVectorReply> ClearDynamicVectorAsync(global::GrpcProto.ClearDynamicVectorRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Async convenience overload for the clear request, building CallOptions from headers,
        // deadline and token.
        return ClearDynamicVectorAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Метод - очистить динамический массив
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.ClearDynamicVectorReply> ClearDynamicVectorAsync(global::GrpcProto.ClearDynamicVectorRequest request, grpc::CallOptions options)
      {
        // Starts the clear RPC and returns its handle; awaiting it yields the reply to this
        // request only, not a completion signal for the clear itself.
        return CallInvoker.AsyncUnaryCall(__Method_ClearDynamicVector, null, options, request);
      }
      /// <summary>
      /// Метод - проверить, закончилась ли очистка динамического вектора
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.IsClearDynamicVectorFinalizedReply IsClearDynamicVectorFinalized(global::GrpcProto.IsClearDynamicVectorFinalizedRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Convenience form of the completion check; each call yields one reply, so waiting for the
        // clear to finish means calling this again, each time with fresh options and deadline.
        return IsClearDynamicVectorFinalized(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Метод - проверить, закончилась ли очистка динамического вектора
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.IsClearDynamicVectorFinalizedReply IsClearDynamicVectorFinalized(global::GrpcProto.IsClearDynamicVectorFinalizedRequest request, grpc::CallOptions options)
      {
        // Blocking completion check on its descriptor; nothing on the client caches the answer, so
        // every call goes to the server.
        return CallInvoker.BlockingUnaryCall(__Method_IsClearDynamicVectorFinalized, null, options, request);
      }
      /// <summary>
      /// Метод - проверить, закончилась ли очистка динамического вектора
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.IsClearDynamicVectorFinalizedReply> IsClearDynamicVectorFinalizedAsync(global::GrpcProto.IsClearDynamicVectorFinalizedRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Async convenience overload for the completion check; a cancellation token here lets a
        // polling loop be stopped while a check is in flight.
        return IsClearDynamicVectorFinalizedAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Метод - проверить, закончилась ли очистка динамического вектора
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.IsClearDynamicVectorFinalizedReply> IsClearDynamicVectorFinalizedAsync(global::GrpcProto.IsClearDynamicVectorFinalizedRequest request, grpc::CallOptions options)
      {
        // Starts one completion check and returns its handle immediately; a caller polling in a
        // loop should await each handle before starting the next to avoid piling up overlapping
        // calls.
        return CallInvoker.AsyncUnaryCall(__Method_IsClearDynamicVectorFinalized, null, options, request);
      }
      /// <summary>
      /// Метод - добавить тэги в динамический массив по списку
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.AddTagToDynamicVectorReply AddTagToDynamicVector(global::GrpcProto.AddTagToDynamicVectorRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Convenience form of the list-based add; the whole list travels in one request message,
        // so it is sent as a single RPC rather than one call per tag.
        return AddTagToDynamicVector(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Метод - добавить тэги в динамический массив по списку
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.AddTagToDynamicVectorReply AddTagToDynamicVector(global::GrpcProto.AddTagToDynamicVectorRequest request, grpc::CallOptions options)
      {
        // Blocking list add on its descriptor; an empty or duplicated list is sent as given, since
        // the client does not inspect the request.
        return CallInvoker.BlockingUnaryCall(__Method_AddTagToDynamicVector, null, options, request);
      }
      /// <summary>
      /// Метод - добавить тэги в динамический массив по списку
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.AddTagToDynamicVectorReply> AddTagToDynamicVectorAsync(global::GrpcProto.AddTagToDynamicVectorRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Async convenience overload for the list add, forwarding through the virtual CallOptions
        // overload.
        return AddTagToDynamicVectorAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Метод - добавить тэги в динамический массив по списку
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.AddTagToDynamicVectorReply> AddTagToDynamicVectorAsync(global::GrpcProto.AddTagToDynamicVectorRequest request, grpc::CallOptions options)
      {
        // Starts the list add and returns its handle; when it is awaited, a failure surfaces as a
        // single RpcException for the whole request, not per tag.
        return CallInvoker.AsyncUnaryCall(__Method_AddTagToDynamicVector, null, options, request);
      }
      /// <summary>
      /// Метод - добавить тэг в динамический массив
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.AddTagReply AddTag(global::GrpcProto.AddTagRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Convenience form of the single-tag add; adding many tags this way costs one round trip
        // each, whereas AddTagToDynamicVector carries a list in one call.
        return AddTag(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Метод - добавить тэг в динамический массив
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.AddTagReply AddTag(global::GrpcProto.AddTagRequest request, grpc::CallOptions options)
      {
        // Blocking single-tag add on its own descriptor, with the reply returned unchanged from
        // the invoker.
        return CallInvoker.BlockingUnaryCall(__Method_AddTag, null, options, request);
      }
      /// <summary>
      /// Метод - добавить тэг в динамический массив
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.AddTagReply> AddTagAsync(global::GrpcProto.AddTagRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Async convenience overload for the single-tag add; the three optional arguments end up
        // in one CallOptions.
        return AddTagAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Метод - добавить тэг в динамический массив
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.AddTagReply> AddTagAsync(global::GrpcProto.AddTagRequest request, grpc::CallOptions options)
      {
        // Starts the single-tag add and returns its handle. Several such calls started together
        // may finish in any order, so the order in which tags are added is not guaranteed by this
        // client.
        return CallInvoker.AsyncUnaryCall(__Method_AddTag, null, options, request);
      }
      /// <summary>
      /// Метод - убрать тэги из динамического массива по списку
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.RemoveTagFromDynamicVectorReply RemoveTagFromDynamicVector(global::GrpcProto.RemoveTagFromDynamicVectorRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Convenience form of the list-based remove; like the list add, the whole list goes in one
        // request.
        return RemoveTagFromDynamicVector(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Метод - убрать тэги из динамического массива по списку
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.RemoveTagFromDynamicVectorReply RemoveTagFromDynamicVector(global::GrpcProto.RemoveTagFromDynamicVectorRequest request, grpc::CallOptions options)
      {
        // Blocking list remove on its descriptor; tags that are absent are still sent, since the
        // client does not compare the list with any local state.
        return CallInvoker.BlockingUnaryCall(__Method_RemoveTagFromDynamicVector, null, options, request);
      }
      /// <summary>
      /// Метод - убрать тэги из динамического массива по списку
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.RemoveTagFromDynamicVectorReply> RemoveTagFromDynamicVectorAsync(global::GrpcProto.RemoveTagFromDynamicVectorRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Async convenience overload for the list remove, delegating with the packed CallOptions.
        return RemoveTagFromDynamicVectorAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Метод - убрать тэги из динамического массива по списку
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.RemoveTagFromDynamicVectorReply> RemoveTagFromDynamicVectorAsync(global::GrpcProto.RemoveTagFromDynamicVectorRequest request, grpc::CallOptions options)
      {
        // Starts the list remove and returns its handle; await it before assuming the tags are
        // gone, e.g. before calling DynamicLength.
        return CallInvoker.AsyncUnaryCall(__Method_RemoveTagFromDynamicVector, null, options, request);
      }
      /// <summary>
      /// Метод - убрать тег из динамического массива
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.RemoveTagReply RemoveTag(global::GrpcProto.RemoveTagRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Convenience form of the single-tag remove; default arguments give no metadata, no
        // deadline and a token that never cancels.
        return RemoveTag(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Метод - убрать тег из динамического массива
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.RemoveTagReply RemoveTag(global::GrpcProto.RemoveTagRequest request, grpc::CallOptions options)
      {
        // Blocking single-tag remove on its own descriptor; the reply or RpcException is the only
        // sign of the outcome.
        return CallInvoker.BlockingUnaryCall(__Method_RemoveTag, null, options, request);
      }
      /// <summary>
      /// Метод - убрать тег из динамического массива
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.RemoveTagReply> RemoveTagAsync(global::GrpcProto.RemoveTagRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Async convenience overload for the single-tag remove, packing headers, deadline and
        // token into CallOptions.
        return RemoveTagAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Метод - убрать тег из динамического массива
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.RemoveTagReply> RemoveTagAsync(global::GrpcProto.RemoveTagRequest request, grpc::CallOptions options)
      {
        // Starts the single-tag remove and returns its handle without waiting for the server.
        return CallInvoker.AsyncUnaryCall(__Method_RemoveTag, null, options, request);
      }
      /// <summary>
      /// Метод - инициализация фильтра Калмана
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.InitializeFilterReply InitializeFilter(global::GrpcProto.InitializeFilterRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Convenience form of InitializeFilter; whatever settings the caller places in
        // InitializeFilterRequest pass through unchanged, so the client does no validation of
        // their values.
        return InitializeFilter(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Метод - инициализация фильтра Калмана
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.InitializeFilterReply InitializeFilter(global::GrpcProto.InitializeFilterRequest request, grpc::CallOptions options)
      {
        // Blocking filter initialisation on its descriptor; the call returns only when the server
        // replies, or throws RpcException on failure or when a given deadline expires.
        return CallInvoker.BlockingUnaryCall(__Method_InitializeFilter, null, options, request);
      }
    }

  }
}
#endregion
