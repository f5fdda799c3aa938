#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace GrpcProto.Protos {
  public static partial class Tags
  {
    #region Client
    /// <summary>
    /// Класс, который выполняет обращение к удаленному сервису.
    /// </summary>
    public partial class TagsClient : grpc::ClientBase<TagsClient>
    {
      /// <summary>
      /// Метод, отвечающий за создание нового документа тэга
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.CreateTagDocumentReply CreateTagDocument(global::GrpcProto.Protos.CreateTagDocumentRequest request, global::Grpc.Core.Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Packs headers, deadline and cancellation token into a CallOptions and forwards it to the
        // next overload, where the call is actually made. Null headers send no extra metadata, and
        // a null deadline sets no time limit. The default token is CancellationToken.None, which
        // never cancels.
        return CreateTagDocument(request, new global::Grpc.Core.CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Метод, отвечающий за создание нового документа тэга
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.CreateTagDocumentReply CreateTagDocument(global::GrpcProto.Protos.CreateTagDocumentRequest request, global::Grpc.Core.CallOptions options)
      {
        // Runs the document-creation request as a blocking unary call, so the calling thread waits
        // for the whole round trip. A failing status, such as an expired deadline, is thrown as
        // RpcException rather than returned. The null argument is the host, so the channel's own
        // target is used.
        return CallInvoker.BlockingUnaryCall(__Method_CreateTagDocument, null, options, request);
      }
      /// <summary>
      /// Метод, отвечающий за создание нового документа тэга
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.CreateTagDocumentReply> CreateTagDocumentAsync(global::GrpcProto.Protos.CreateTagDocumentRequest request, global::Grpc.Core.Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Packs the arguments the same way as the blocking overload, but nothing waits here. The
        // deadline is an absolute point in time, not a span. For a five-second limit, pass
        // DateTime.UtcNow.AddSeconds(5); when that moment passes, gRPC ends the call with
        // DeadlineExceeded.
        return CreateTagDocumentAsync(request, new global::Grpc.Core.CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Метод, отвечающий за создание нового документа тэга
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.CreateTagDocumentReply> CreateTagDocumentAsync(global::GrpcProto.Protos.CreateTagDocumentRequest request, global::Grpc.Core.CallOptions options)
      {
        // Returns an AsyncUnaryCall as soon as the call has started; awaiting it, or its
        // ResponseAsync, yields the reply. Disposing the returned object before the call completes
        // cancels it, so a caller that no longer needs the result should dispose it.
        return CallInvoker.AsyncUnaryCall(__Method_CreateTagDocument, null, options, request);
      }
      /// <summary>
      /// Метод, отвечающий за создание новых тэгов на PLC
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.CreateTagReply CreateTag(global::GrpcProto.Protos.CreateTagRequest request, global::Grpc.Core.Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Forwarding overload for tag creation. Its only job is building CallOptions, so if
        // parameters change, keep it in step with the options overload below. Headers passed here
        // travel as gRPC metadata, for example an authorization entry expected by the server.
        return CreateTag(request, new global::Grpc.Core.CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Метод, отвечающий за создание новых тэгов на PLC
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.CreateTagReply CreateTag(global::GrpcProto.Protos.CreateTagRequest request, global::Grpc.Core.CallOptions options)
      {
        // Binds the request to the CreateTag method descriptor. Passing another operation's
        // descriptor would send this request under the wrong remote method, with mismatched
        // message types. The call blocks until a CreateTagReply arrives or an RpcException is
        // thrown.
        return CallInvoker.BlockingUnaryCall(__Method_CreateTag, null, options, request);
      }
      /// <summary>
      /// Метод, отвечающий за создание новых тэгов на PLC
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.CreateTagReply> CreateTagAsync(global::GrpcProto.Protos.CreateTagRequest request, global::Grpc.Core.Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Async tag creation with loose arguments. If the token is cancelled, the pending call
        // ends with status Cancelled. That status surfaces as an RpcException when the result is
        // awaited, not at this return.
        return CreateTagAsync(request, new global::Grpc.Core.CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Метод, отвечающий за создание новых тэгов на PLC
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.CreateTagReply> CreateTagAsync(global::GrpcProto.Protos.CreateTagRequest request, global::Grpc.Core.CallOptions options)
      {
        // Hands the request to CallInvoker without blocking. Once the call completes, the returned
        // object also exposes the response headers, the final status and the trailers; GetStatus
        // and GetTrailers are only valid after the call has finished.
        return CallInvoker.AsyncUnaryCall(__Method_CreateTag, null, options, request);
      }
      /// <summary>
      /// Метод, отвечающий за создание массивов тэгов на PLC
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.CreateArrayReply CreateArray(global::GrpcProto.Protos.CreateArrayRequest request, global::Grpc.Core.Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Array-creation entry point with optional arguments. Calling CreateArray(request) alone
        // gives a call with no metadata, no deadline and no cancellation, so it waits as long as
        // the server takes.
        return CreateArray(request, new global::Grpc.Core.CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Метод, отвечающий за создание массивов тэгов на PLC
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.CreateArrayReply CreateArray(global::GrpcProto.Protos.CreateArrayRequest request, global::Grpc.Core.CallOptions options)
      {
        // Blocking array creation through the inherited CallInvoker. That invoker is whatever the
        // client was constructed with, so if it wraps interceptors, they see this call and the
        // options passed in.
        return CallInvoker.BlockingUnaryCall(__Method_CreateArray, null, options, request);
      }
      /// <summary>
      /// Метод, отвечающий за создание массивов тэгов на PLC
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.CreateArrayReply> CreateArrayAsync(global::GrpcProto.Protos.CreateArrayRequest request, global::Grpc.Core.Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Converts the loose arguments into CallOptions for the async array call. A caller that
        // already holds a CallOptions, for instance one shared by several calls with a common
        // deadline, can call the overload below directly.
        return CreateArrayAsync(request, new global::Grpc.Core.CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Метод, отвечающий за создание массивов тэгов на PLC
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.CreateArrayReply> CreateArrayAsync(global::GrpcProto.Protos.CreateArrayRequest request, global::Grpc.Core.CallOptions options)
      {
        // Starts the array-creation call and returns immediately. A non-OK status from the server
        // appears only when the returned call is awaited.
        return CallInvoker.AsyncUnaryCall(__Method_CreateArray, null, options, request);
      }
      /// <summary>
      /// Метод, отвечающий за создание динамических тэгов
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.CreateDynamicTagReply CreateDynamicTag(global::GrpcProto.Protos.CreateDynamicTagRequest request, global::Grpc.Core.Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Wraps headers, deadline and token for dynamic-tag creation and defers to the options
        // overload. Both overloads are virtual, so a subclass such as a test double can override
        // either one.
        return CreateDynamicTag(request, new global::Grpc.Core.CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Метод, отвечающий за создание динамических тэгов
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.CreateDynamicTagReply CreateDynamicTag(global::GrpcProto.Protos.CreateDynamicTagRequest request, global::Grpc.Core.CallOptions options)
      {
        // Blocking call for dynamic-tag creation. It holds the thread for the full round trip; on
        // a thread that must stay responsive, the async variant below avoids stalling it.
        return CallInvoker.BlockingUnaryCall(__Method_CreateDynamicTag, null, options, request);
      }
      /// <summary>
      /// Метод, отвечающий за создание динамических тэгов
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.CreateDynamicTagReply> CreateDynamicTagAsync(global::GrpcProto.Protos.CreateDynamicTagRequest request, global::Grpc.Core.Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Async dynamic-tag creation with optional arguments. With a null deadline, the call can
        // wait indefinitely unless the token is cancelled or the server answers.
        return CreateDynamicTagAsync(request, new global::Grpc.Core.CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Метод, отвечающий за создание динамических тэгов
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.CreateDynamicTagReply> CreateDynamicTagAsync(global::GrpcProto.Protos.CreateDynamicTagRequest request, global::Grpc.Core.CallOptions options)
      {
        // Issues the dynamic-tag request through AsyncUnaryCall with no host override. The reply
        // type, CreateDynamicTagReply, is fixed by the method descriptor passed alongside the
        // request.
        return CallInvoker.AsyncUnaryCall(__Method_CreateDynamicTag, null, options, request);
      }
      /// <summary>
      /// Метод, отвечающий за удаление тэгов
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.DeleteTagReply DeleteTag(global::GrpcProto.Protos.DeleteTagRequest request, global::Grpc.Core.Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Tag-deletion entry point that forwards its arguments unchanged. For example, a deletion
        // limited to two seconds is DeleteTag(request, deadline: DateTime.UtcNow.AddSeconds(2)).
        return DeleteTag(request, new global::Grpc.Core.CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Метод, отвечающий за удаление тэгов
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.DeleteTagReply DeleteTag(global::GrpcProto.Protos.DeleteTagRequest request, global::Grpc.Core.CallOptions options)
      {
        // Sends the deletion request and blocks until a DeleteTagReply arrives. If the call fails,
        // the RpcException carries the status code and any trailers the server set, which the
        // caller can inspect.
        return CallInvoker.BlockingUnaryCall(__Method_DeleteTag, null, options, request);
      }
      /// <summary>
      /// Метод, отвечающий за удаление тэгов
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.DeleteTagReply> DeleteTagAsync(global::GrpcProto.Protos.DeleteTagRequest request, global::Grpc.Core.Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Async deletion with loose arguments. The token is attached to the call from the moment
        // it starts, so cancelling it later still aborts a call that is in progress.
        return DeleteTagAsync(request, new global::Grpc.Core.CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Метод, отвечающий за удаление тэгов
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.DeleteTagReply> DeleteTagAsync(global::GrpcProto.Protos.DeleteTagRequest request, global::Grpc.Core.CallOptions options)
      {
        // Starts the deletion call without waiting. The caller owns the returned AsyncUnaryCall
        // and decides when to await it or dispose it.
        return CallInvoker.AsyncUnaryCall(__Method_DeleteTag, null, options, request);
      }
      /// <summary>
      /// Метод, отвечающий за получения данных тэга
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetCommunicationInfoReply GetCommunicationInfo(global::GrpcProto.Protos.GetCommunicationInfoRequest request, global::Grpc.Core.Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Forwarding overload for reading tag data. Each of the three optional arguments maps one
        // to one onto the matching CallOptions field.
        return GetCommunicationInfo(request, new global::Grpc.Core.CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Метод, отвечающий за получения данных тэга
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetCommunicationInfoReply GetCommunicationInfo(global::GrpcProto.Protos.GetCommunicationInfoRequest request, global::Grpc.Core.CallOptions options)
      {
        // Blocking read of tag communication data through the GetCommunicationInfo descriptor. It
        // returns the deserialized GetCommunicationInfoReply or throws an RpcException.
        return CallInvoker.BlockingUnaryCall(__Method_GetCommunicationInfo, null, options, request);
      }
      /// <summary>
      /// Метод, отвечающий за получения данных тэга
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetCommunicationInfoReply> GetCommunicationInfoAsync(global::GrpcProto.Protos.GetCommunicationInfoRequest request, global::Grpc.Core.Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Async read of tag data with optional arguments. It builds CallOptions the same way as
        // the blocking form, so both paths send identical options.
        return GetCommunicationInfoAsync(request, new global::Grpc.Core.CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Метод, отвечающий за получения данных тэга
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetCommunicationInfoReply> GetCommunicationInfoAsync(global::GrpcProto.Protos.GetCommunicationInfoRequest request, global::Grpc.Core.CallOptions options)
      {
        // Starts the async read and returns. Each call to this method starts a separate remote
        // call; to reuse a result, keep the returned object instead of calling again.
        return CallInvoker.AsyncUnaryCall(__Method_GetCommunicationInfo, null, options, request);
      }
      /// <summary>
      /// Метод, отвечающий за получения данных истории тэга
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetHistoryInfoReply GetHistoryInfo(global::GrpcProto.Protos.GetHistoryInfoRequest request, global::Grpc.Core.Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Forwarding overload for tag history. A deadline passed here limits how long the caller
        // waits for the GetHistoryInfoReply, and cancelling the token ends the wait early.
        return GetHistoryInfo(request, new global::Grpc.Core.CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Метод, отвечающий за получения данных истории тэга
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetHistoryInfoReply GetHistoryInfo(global::GrpcProto.Protos.GetHistoryInfoRequest request, global::Grpc.Core.CallOptions options)
      {
        // Blocking history request. The invoker applies any deadline already in options, and once
        // it passes, the call ends with DeadlineExceeded, thrown as an RpcException.
        return CallInvoker.BlockingUnaryCall(__Method_GetHistoryInfo, null, options, request);
      }
      /// <summary>
      /// Метод, отвечающий за получения данных истории тэга
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetHistoryInfoReply> GetHistoryInfoAsync(global::GrpcProto.Protos.GetHistoryInfoRequest request, global::Grpc.Core.Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Async history request with loose arguments. The options are packed before the call
        // starts, so they cannot be changed for this call afterwards.
        return GetHistoryInfoAsync(request, new global::Grpc.Core.CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Метод, отвечающий за получения данных истории тэга
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetHistoryInfoReply> GetHistoryInfoAsync(global::GrpcProto.Protos.GetHistoryInfoRequest request, global::Grpc.Core.CallOptions options)
      {
        // Starts the history call and returns the AsyncUnaryCall handle without blocking. Errors
        // appear when the handle is awaited.
        return CallInvoker.AsyncUnaryCall(__Method_GetHistoryInfo, null, options, request);
      }
      /// <summary>
      /// Метод, отвечающий за получения истории тревог
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetAlarmHistoryInfoReply GetAlarmHistoryInfo(global::GrpcProto.Protos.GetAlarmHistoryInfoRequest request, global::Grpc.Core.Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Alarm-history entry point that forwards optional metadata, deadline and token as a
        // single CallOptions to the overload below.
        return GetAlarmHistoryInfo(request, new global::Grpc.Core.CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Метод, отвечающий за получения истории тревог
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetAlarmHistoryInfoReply GetAlarmHistoryInfo(global::GrpcProto.Protos.GetAlarmHistoryInfoRequest request, global::Grpc.Core.CallOptions options)
      {
        // Blocking alarm-history request through the GetAlarmHistoryInfo descriptor; the thread
        // waits until the reply arrives or the call fails.
        return CallInvoker.BlockingUnaryCall(__Method_GetAlarmHistoryInfo, null, options, request);
      }
      /// <summary>
      /// Метод, отвечающий за получения истории тревог
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetAlarmHistoryInfoReply> GetAlarmHistoryInfoAsync(global::GrpcProto.Protos.GetAlarmHistoryInfoRequest request, global::Grpc.Core.Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Async alarm-history request. With default arguments the call has no time bound; only the
        // server's reply or an error ends it.
        return GetAlarmHistoryInfoAsync(request, new global::Grpc.Core.CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Метод, отвечающий за получения истории тревог
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetAlarmHistoryInfoReply> GetAlarmHistoryInfoAsync(global::GrpcProto.Protos.GetAlarmHistoryInfoRequest request, global::Grpc.Core.CallOptions options)
      {
        // Starts alarm-history retrieval asynchronously. A failure is reported through the
        // returned call when it is awaited, not thrown here.
        return CallInvoker.AsyncUnaryCall(__Method_GetAlarmHistoryInfo, null, options, request);
      }
      /// <summary>
      /// Метод, отвечающий за получение тревог
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetAlarmInfoReply GetAlarmInfo(global::GrpcProto.Protos.GetAlarmInfoRequest request, global::Grpc.Core.Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Forwarding overload for current alarms. It has the same shape as its neighbours; only
        // the request and reply types and the descriptor used below distinguish it.
        return GetAlarmInfo(request, new global::Grpc.Core.CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Метод, отвечающий за получение тревог
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetAlarmInfoReply GetAlarmInfo(global::GrpcProto.Protos.GetAlarmInfoRequest request, global::Grpc.Core.CallOptions options)
      {
        // Blocking call for current alarms, returning the GetAlarmInfoReply once the server
        // answers.
        return CallInvoker.BlockingUnaryCall(__Method_GetAlarmInfo, null, options, request);
      }
      /// <summary>
      /// Метод, отвечающий за получение тревог
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetAlarmInfoReply> GetAlarmInfoAsync(global::GrpcProto.Protos.GetAlarmInfoRequest request, global::Grpc.Core.Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Async request for current alarms. The loose arguments are converted to CallOptions
        // before the overload below starts the call.
        return GetAlarmInfoAsync(request, new global::Grpc.Core.CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Метод, отвечающий за получение тревог
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetAlarmInfoReply> GetAlarmInfoAsync(global::GrpcProto.Protos.GetAlarmInfoRequest request, global::Grpc.Core.CallOptions options)
      {
        // Starts the alarm request without waiting. The response headers can be read from the
        // returned call before the reply body is available.
        return CallInvoker.AsyncUnaryCall(__Method_GetAlarmInfo, null, options, request);
      }
      /// <summary>
      /// Метод, отвечающий за получение триггеров
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetTriggersInfoReply GetTriggersInfo(global::GrpcProto.Protos.GetTriggersInfoRequest request, global::Grpc.Core.Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Trigger-retrieval entry point. It forwards the three optional arguments to the options
        // overload as one CallOptions.
        return GetTriggersInfo(request, new global::Grpc.Core.CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Метод, отвечающий за получение триггеров
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetTriggersInfoReply GetTriggersInfo(global::GrpcProto.Protos.GetTriggersInfoRequest request, global::Grpc.Core.CallOptions options)
      {
        // Blocking trigger request. If the token in options is cancelled, the call ends with
        // status Cancelled and throws an RpcException.
        return CallInvoker.BlockingUnaryCall(__Method_GetTriggersInfo, null, options, request);
      }
      /// <summary>
      /// Метод, отвечающий за получение триггеров
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetTriggersInfoReply> GetTriggersInfoAsync(global::GrpcProto.Protos.GetTriggersInfoRequest request, global::Grpc.Core.Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Async trigger request with optional arguments, mirroring the blocking form above so both
        // send the same options.
        return GetTriggersInfoAsync(request, new global::Grpc.Core.CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Метод, отвечающий за получение триггеров
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetTriggersInfoReply> GetTriggersInfoAsync(global::GrpcProto.Protos.GetTriggersInfoRequest request, global::Grpc.Core.CallOptions options)
      {
        // Starts the trigger request and immediately returns the pending call for the caller to
        // await.
        return CallInvoker.AsyncUnaryCall(__Method_GetTriggersInfo, null, options, request);
      }
      /// <summary>
      /// Метод, отвечающий за получение данных симуляции
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetSimulationInfoReply GetSimulationInfo(global::GrpcProto.Protos.GetSimulationInfoRequest request, global::Grpc.Core.Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Simulation-data entry point that forwards to the options overload; defaults give no
        // metadata, no deadline and no cancellation.
        return GetSimulationInfo(request, new global::Grpc.Core.CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Метод, отвечающий за получение данных симуляции
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetSimulationInfoReply GetSimulationInfo(global::GrpcProto.Protos.GetSimulationInfoRequest request, global::Grpc.Core.CallOptions options)
      {
        // Blocking simulation-data request through the GetSimulationInfo descriptor, returning the
        // GetSimulationInfoReply.
        return CallInvoker.BlockingUnaryCall(__Method_GetSimulationInfo, null, options, request);
      }
      /// <summary>
      /// Метод, отвечающий за получение данных симуляции
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetSimulationInfoReply> GetSimulationInfoAsync(global::GrpcProto.Protos.GetSimulationInfoRequest request, global::Grpc.Core.Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Async simulation-data request with loose arguments packed into CallOptions.
        return GetSimulationInfoAsync(request, new global::Grpc.Core.CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Метод, отвечающий за получение данных симуляции
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetSimulationInfoReply> GetSimulationInfoAsync(global::GrpcProto.Protos.GetSimulationInfoRequest request, global::Grpc.Core.CallOptions options)
      {
        // Starts the simulation-data call without blocking; the caller then awaits or disposes the
        // returned object.
        return CallInvoker.AsyncUnaryCall(__Method_GetSimulationInfo, null, options, request);
      }
      /// <summary>
      /// Метод, отвечающий за получение списка тэгов
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetListOfTagsReply GetListOfTags(global::GrpcProto.Protos.GetListOfTagsRequest request, global::Grpc.Core.Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Tag-list entry point; the metadata, deadline and token become one CallOptions for the
        // overload below.
        return GetListOfTags(request, new global::Grpc.Core.CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Метод, отвечающий за получение списка тэгов
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetListOfTagsReply GetListOfTags(global::GrpcProto.Protos.GetListOfTagsRequest request, global::Grpc.Core.CallOptions options)
      {
        // Blocking tag-list request. Because this is a unary call, not a stream, the whole list
        // arrives as one GetListOfTagsReply.
        return CallInvoker.BlockingUnaryCall(__Method_GetListOfTags, null, options, request);
      }
      /// <summary>
      /// Метод, отвечающий за получение списка тэгов
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetListOfTagsReply> GetListOfTagsAsync(global::GrpcProto.Protos.GetListOfTagsRequest request, global::Grpc.Core.Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Async tag-list request with optional arguments, forwarded unchanged as CallOptions.
        return GetListOfTagsAsync(request, new global::Grpc.Core.CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Метод, отвечающий за получение списка тэгов
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetListOfTagsReply> GetListOfTagsAsync(global::GrpcProto.Protos.GetListOfTagsRequest request, global::Grpc.Core.CallOptions options)
      {
        // Starts the tag-list call. As a unary call, it completes once with the full reply or with
        // a single failure status.
        return CallInvoker.AsyncUnaryCall(__Method_GetListOfTags, null, options, request);
      }
      /// <summary>
      /// Метод, отвечающий за регистрацию callback
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.RegisterClientCallbackReply RegisterClientCallback(global::GrpcProto.Protos.RegisterClientCallbackRequest request, global::Grpc.Core.Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Callback-registration entry point that forwards like the others; headers passed here
        // reach the server as metadata on this one call.
        return RegisterClientCallback(request, new global::Grpc.Core.CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Метод, отвечающий за регистрацию callback
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.RegisterClientCallbackReply RegisterClientCallback(global::GrpcProto.Protos.RegisterClientCallbackRequest request, global::Grpc.Core.CallOptions options)
      {
        // Registration is itself an ordinary blocking unary call: it returns one
        // RegisterClientCallbackReply and opens no stream on this client.
        return CallInvoker.BlockingUnaryCall(__Method_RegisterClientCallback, null, options, request);
      }
      /// <summary>
      /// Метод, отвечающий за регистрацию callback
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.RegisterClientCallbackReply> RegisterClientCallbackAsync(global::GrpcProto.Protos.RegisterClientCallbackRequest request, global::Grpc.Core.Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Async registration with loose arguments converted into CallOptions.
        return RegisterClientCallbackAsync(request, new global::Grpc.Core.CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Метод, отвечающий за регистрацию callback
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.RegisterClientCallbackReply> RegisterClientCallbackAsync(global::GrpcProto.Protos.RegisterClientCallbackRequest request, global::Grpc.Core.CallOptions options)
      {
        // Starts the registration call without waiting for the reply; the returned object reports
        // the result when awaited.
        return CallInvoker.AsyncUnaryCall(__Method_RegisterClientCallback, null, options, request);
      }
      /// <summary>
      /// Метод, отвечающий за отмену регистрации callback
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.UnregisterClientCallbackReply UnregisterClientCallback(global::GrpcProto.Protos.UnregisterClientCallbackRequest request, global::Grpc.Core.Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Entry point for cancelling a callback registration; it forwards to the options overload
        // below.
        return UnregisterClientCallback(request, new global::Grpc.Core.CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Метод, отвечающий за отмену регистрации callback
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.UnregisterClientCallbackReply UnregisterClientCallback(global::GrpcProto.Protos.UnregisterClientCallbackRequest request, global::Grpc.Core.CallOptions options)
      {
        // Blocking unregistration request that returns an UnregisterClientCallbackReply or throws
        // an RpcException.
        return CallInvoker.BlockingUnaryCall(__Method_UnregisterClientCallback, null, options, request);
      }
      /// <summary>
      /// Метод, отвечающий за отмену регистрации callback
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.UnregisterClientCallbackReply> UnregisterClientCallbackAsync(global::GrpcProto.Protos.UnregisterClientCallbackRequest request, global::Grpc.Core.Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Async unregistration with optional arguments packed into CallOptions.
        return UnregisterClientCallbackAsync(request, new global::Grpc.Core.CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Метод, отвечающий за отмену регистрации callback
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.UnregisterClientCallbackReply> UnregisterClientCallbackAsync(global::GrpcProto.Protos.UnregisterClientCallbackRequest request, global::Grpc.Core.CallOptions options)
      {
        // Starts the unregistration call asynchronously with no host override.
        return CallInvoker.AsyncUnaryCall(__Method_UnregisterClientCallback, null, options, request);
      }
      /// <summary>
      /// Метод, отвечающий за получение тэгов из группы
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetTagsFromGroupReply GetTagsFromGroup(global::GrpcProto.Protos.GetTagsFromGroupRequest request, global::Grpc.Core.Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Entry point for retrieving the tags of a group. It forwards headers, deadline and token
        // to the options overload below.
        return GetTagsFromGroup(request, new global::Grpc.Core.CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Метод, отвечающий за получение тэгов из группы
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetTagsFromGroupReply GetTagsFromGroup(global::GrpcProto.Protos.GetTagsFromGroupRequest request, global::Grpc.Core.CallOptions options)
      {
        // Blocking request for the tags of one group. Like the other calls, it passes the
        // descriptor, a null host, the caller's options and the request to the invoker, and waits
        // for the GetTagsFromGroupReply.
        return CallInvoker.BlockingUnaryCall(__Method_GetTagsFromGroup, null, options, request);
      }
    }
    #endregion
  }
}
#endregion
