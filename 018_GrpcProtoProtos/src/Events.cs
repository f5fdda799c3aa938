#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace GrpcProto.Protos {
  /// <summary>
  ///事件服务
  /// </summary>
  public static class Events
  {
    /// <summary>
    /// This name and each method name below form the call path, for example
    /// "/events.Events/SaveEvent". Client and server must use the same spelling and case, or the
    /// server answers with StatusCode.Unimplemented.
    /// </summary>
    static readonly string __ServiceName = "events.Events";

    /// <summary>
    /// Each marshaller pairs the shared serializer with the parser of its own message type. If a
    /// marshaller is given another type's parser, the payload is read as the wrong message.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SaveEventRequest> __Marshaller_events_SaveEventRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SaveEventRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SaveEventReply> __Marshaller_events_SaveEventReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SaveEventReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RemoveEventRequest> __Marshaller_events_RemoveEventRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.RemoveEventRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RemoveEventReply> __Marshaller_events_RemoveEventReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.RemoveEventReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetTriggerHeaderRequest> __Marshaller_events_GetTriggerHeaderRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetTriggerHeaderRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetTriggerHeaderReply> __Marshaller_events_GetTriggerHeaderReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetTriggerHeaderReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetTriggerInfoRequest> __Marshaller_events_GetTriggerInfoRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetTriggerInfoRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetTriggerInfoReply> __Marshaller_events_GetTriggerInfoReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetTriggerInfoReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetTriggerStatusRequest> __Marshaller_events_GetTriggerStatusRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetTriggerStatusRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetTriggerStatusReply> __Marshaller_events_GetTriggerStatusReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetTriggerStatusReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateTriggerRequest> __Marshaller_events_CreateTriggerRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.CreateTriggerRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateTriggerReply> __Marshaller_events_CreateTriggerReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.CreateTriggerReply.Parser));

    /// <summary>
    /// Unary means exactly one request and exactly one reply per call. The name string must match
    /// the method name in BindService and in the schema.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.SaveEventRequest, global::GrpcProto.Protos.SaveEventReply> __Method_SaveEvent = new grpc::Method<global::GrpcProto.Protos.SaveEventRequest, global::GrpcProto.Protos.SaveEventReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SaveEvent",
        __Marshaller_events_SaveEventRequest,
        __Marshaller_events_SaveEventReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.RemoveEventRequest, global::GrpcProto.Protos.RemoveEventReply> __Method_RemoveEvent = new grpc::Method<global::GrpcProto.Protos.RemoveEventRequest, global::GrpcProto.Protos.RemoveEventReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RemoveEvent",
        __Marshaller_events_RemoveEventRequest,
        __Marshaller_events_RemoveEventReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetTriggerHeaderRequest, global::GrpcProto.Protos.GetTriggerHeaderReply> __Method_GetTriggerHeader = new grpc::Method<global::GrpcProto.Protos.GetTriggerHeaderRequest, global::GrpcProto.Protos.GetTriggerHeaderReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetTriggerHeader",
        __Marshaller_events_GetTriggerHeaderRequest,
        __Marshaller_events_GetTriggerHeaderReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetTriggerInfoRequest, global::GrpcProto.Protos.GetTriggerInfoReply> __Method_GetTriggerInfo = new grpc::Method<global::GrpcProto.Protos.GetTriggerInfoRequest, global::GrpcProto.Protos.GetTriggerInfoReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetTriggerInfo",
        __Marshaller_events_GetTriggerInfoRequest,
        __Marshaller_events_GetTriggerInfoReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetTriggerStatusRequest, global::GrpcProto.Protos.GetTriggerStatusReply> __Method_GetTriggerStatus = new grpc::Method<global::GrpcProto.Protos.GetTriggerStatusRequest, global::GrpcProto.Protos.GetTriggerStatusReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetTriggerStatus",
        __Marshaller_events_GetTriggerStatusRequest,
        __Marshaller_events_GetTriggerStatusReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.CreateTriggerRequest, global::GrpcProto.Protos.CreateTriggerReply> __Method_CreateTrigger = new grpc::Method<global::GrpcProto.Protos.CreateTriggerRequest, global::GrpcProto.Protos.CreateTriggerReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CreateTrigger",
        __Marshaller_events_CreateTriggerRequest,
        __Marshaller_events_CreateTriggerReply);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      // Index 0 is the first service declared in the schema file behind EventsReflection. If
      // another service is declared before Events there, this returns the wrong descriptor.
      get { return EventsReflection.Descriptor.Services[0]; }
    }
    #region Marshaller specific for buffered messages
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static void __Helper_SerializeMessage(global::Google.Protobuf.IMessage message, grpc::SerializationContext context)
    {
      // A message that supports buffer writing is written straight into the transport's buffer.
      // Any other message is first copied into a byte array, which costs one extra allocation per
      // call.
      if (message is global::Google.Protobuf.IBufferMessage)
      {
        // The payload length is set before any bytes are written, so the transport knows the exact
        // size in advance. CalculateSize walks the whole message once to get it.
        context.SetPayloadLength(message.CalculateSize());
        global::Google.Protobuf.MessageExtensions.WriteTo(message, context.GetBufferWriter());
        // Complete() with no argument ends the buffer-writer path. The early return below is what
        // keeps Complete from being called a second time with a byte array.
        context.Complete();
        return;
      }
      // This single Complete hands over the whole serialized message at once. Each message gets
      // exactly one Complete call, whichever branch runs.
      context.Complete(global::Google.Protobuf.MessageExtensions.ToByteArray(message));
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static T __Helper_DeserializeMessage<T>(grpc::DeserializationContext context, global::Google.Protobuf.MessageParser<T> parser) where T : global::Google.Protobuf.IMessage<T>
    {
      // The check is read from a static field on a generic class, so the reflection test runs once
      // per message type rather than on every call.
      if (__Helper_MessageCache<T>.IsBufferMessage)
      {
        // Parsing from the read-only sequence reads the received bytes where they lie.
        // PayloadAsNewBuffer below first copies them into a fresh array.
        return parser.ParseFrom(context.PayloadAsReadOnlySequence());
      }
      return parser.ParseFrom(context.PayloadAsNewBuffer());
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static class __Helper_MessageCache<T>
    {
      /// <summary>
      /// A static readonly field on a generic class has one value per closed type. For example,
      /// SaveEventRequest and SaveEventReply each get their own answer, computed when first used.
      /// </summary>
      public static readonly bool IsBufferMessage = global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(global::Google.Protobuf.IBufferMessage)).IsAssignableFrom(typeof(T));
    }
    #endregion

    /// <summary>Base class for server-side implementations of Events</summary>
    [grpc::BindServiceMethod(typeof(Events), "BindService")]
    public abstract class EventsBase
    {
      #region Server-side methods

      /// <summary>
      ///保存事件
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.SaveEventReply> SaveEvent(global::GrpcProto.Protos.SaveEventRequest request, grpc::ServerCallContext context)
      {
        // Until a subclass overrides this method, every SaveEvent call fails with
        // StatusCode.Unimplemented and an empty detail string. The same holds for each method
        // below.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      ///移除事件
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.RemoveEventReply> RemoveEvent(global::GrpcProto.Protos.RemoveEventRequest request, grpc::ServerCallContext context)
      {
        // Unless overridden, RemoveEvent fails with StatusCode.Unimplemented.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      ///获取事件链的头触发器
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetTriggerHeaderReply> GetTriggerHeader(global::GrpcProto.Protos.GetTriggerHeaderRequest request, grpc::ServerCallContext context)
      {
        // Unless overridden, GetTriggerHeader fails with StatusCode.Unimplemented.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      ///获取触发器详情
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetTriggerInfoReply> GetTriggerInfo(global::GrpcProto.Protos.GetTriggerInfoRequest request, grpc::ServerCallContext context)
      {
        // Unless overridden, GetTriggerInfo fails with StatusCode.Unimplemented.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      ///检查触发器执行状态
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetTriggerStatusReply> GetTriggerStatus(global::GrpcProto.Protos.GetTriggerStatusRequest request, grpc::ServerCallContext context)
      {
        // Unless overridden, GetTriggerStatus fails with StatusCode.Unimplemented.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      ///创建触发器
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.CreateTriggerReply> CreateTrigger(global::GrpcProto.Protos.CreateTriggerRequest request, grpc::ServerCallContext context)
      {
        // Unless overridden, CreateTrigger fails with StatusCode.Unimplemented.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }
      #endregion
    }

    /// <summary>Client for Events</summary>
    public class EventsClient : grpc::ClientBase<EventsClient>
    {
      /// <summary>Creates a new client for Events</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public EventsClient(grpc::ChannelBase channel) : base(channel)
      {
      }

      /// <summary>Creates a new client for Events that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public EventsClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }

      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected EventsClient() : base()
      {
      }

      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected EventsClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      /// <summary>
      ///保存事件
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SaveEventReply SaveEvent(global::GrpcProto.Protos.SaveEventRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // The loose arguments are packed into CallOptions. A null deadline sets no time limit, and
        // the default token never cancels.
        return SaveEvent(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }

      /// <summary>
      ///保存事件
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SaveEventReply SaveEvent(global::GrpcProto.Protos.SaveEventRequest request, grpc::CallOptions options)
      {
        // This blocks the calling thread until the reply arrives or the call fails. A failure
        // surfaces as an RpcException carrying the status. The null host argument leaves the
        // choice of host to the channel.
        return CallInvoker.BlockingUnaryCall(__Method_SaveEvent, null, options, request);
      }

      /// <summary>
      ///保存事件
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SaveEventReply> SaveEventAsync(global::GrpcProto.Protos.SaveEventRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SaveEventAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }

      /// <summary>
      ///保存事件
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SaveEventReply> SaveEventAsync(global::GrpcProto.Protos.SaveEventRequest request, grpc::CallOptions options)
      {
        // This returns at once. The reply, or an RpcException, arrives when the returned call
        // object is awaited. The call object also gives access to the response headers and the
        // final status.
        return CallInvoker.AsyncUnaryCall(__Method_SaveEvent, null, options, request);
      }

      /// <summary>
      ///移除事件
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.RemoveEventReply RemoveEvent(global::GrpcProto.Protos.RemoveEventRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // The loose arguments are packed into CallOptions, in the same way as for SaveEvent.
        return RemoveEvent(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }

      /// <summary>
      ///移除事件
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.RemoveEventReply RemoveEvent(global::GrpcProto.Protos.RemoveEventRequest request, grpc::CallOptions options)
      {
        // This blocks until the reply arrives or an RpcException is thrown.
        return CallInvoker.BlockingUnaryCall(__Method_RemoveEvent, null, options, request);
      }

      /// <summary>
      ///移除事件
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.RemoveEventReply> RemoveEventAsync(global::GrpcProto.Protos.RemoveEventRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RemoveEventAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }

      /// <summary>
      ///移除事件
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.RemoveEventReply> RemoveEventAsync(global::GrpcProto.Protos.RemoveEventRequest request, grpc::CallOptions options)
      {
        // This returns at once. The reply or the failure comes through the returned call object.
        return CallInvoker.AsyncUnaryCall(__Method_RemoveEvent, null, options, request);
      }

      /// <summary>
      ///获取事件链的头触发器
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetTriggerHeaderReply GetTriggerHeader(global::GrpcProto.Protos.GetTriggerHeaderRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // The loose arguments are packed into CallOptions, in the same way as for SaveEvent.
        return GetTriggerHeader(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }

      /// <summary>
      ///获取事件链的头触发器
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetTriggerHeaderReply GetTriggerHeader(global::GrpcProto.Protos.GetTriggerHeaderRequest request, grpc::CallOptions options)
      {
        // This blocks until the reply arrives or an RpcException is thrown.
        return CallInvoker.BlockingUnaryCall(__Method_GetTriggerHeader, null, options, request);
      }

      /// <summary>
      ///获取事件链的头触发器
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetTriggerHeaderReply> GetTriggerHeaderAsync(global::GrpcProto.Protos.GetTriggerHeaderRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetTriggerHeaderAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }

      /// <summary>
      ///获取事件链的头触发器
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetTriggerHeaderReply> GetTriggerHeaderAsync(global::GrpcProto.Protos.GetTriggerHeaderRequest request, grpc::CallOptions options)
      {
        // This returns at once. The reply or the failure comes through the returned call object.
        return CallInvoker.AsyncUnaryCall(__Method_GetTriggerHeader, null, options, request);
      }

      /// <summary>
      ///获取触发器详情
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetTriggerInfoReply GetTriggerInfo(global::GrpcProto.Protos.GetTriggerInfoRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // The loose arguments are packed into CallOptions, in the same way as for SaveEvent.
        return GetTriggerInfo(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }

      /// <summary>
      ///获取触发器详情
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetTriggerInfoReply GetTriggerInfo(global::GrpcProto.Protos.GetTriggerInfoRequest request, grpc::CallOptions options)
      {
        // This blocks until the reply arrives or an RpcException is thrown.
        return CallInvoker.BlockingUnaryCall(__Method_GetTriggerInfo, null, options, request);
      }

      /// <summary>
      ///获取触发器详情
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetTriggerInfoReply> GetTriggerInfoAsync(global::GrpcProto.Protos.GetTriggerInfoRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetTriggerInfoAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }

      /// <summary>
      ///获取触发器详情
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetTriggerInfoReply> GetTriggerInfoAsync(global::GrpcProto.Protos.GetTriggerInfoRequest request, grpc::CallOptions options)
      {
        // This returns at once. The reply or the failure comes through the returned call object.
        return CallInvoker.AsyncUnaryCall(__Method_GetTriggerInfo, null, options, request);
      }

      /// <summary>
      ///检查触发器执行状态
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetTriggerStatusReply GetTriggerStatus(global::GrpcProto.Protos.GetTriggerStatusRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // The loose arguments are packed into CallOptions, in the same way as for SaveEvent.
        return GetTriggerStatus(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }

      /// <summary>
      ///检查触发器执行状态
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetTriggerStatusReply GetTriggerStatus(global::GrpcProto.Protos.GetTriggerStatusRequest request, grpc::CallOptions options)
      {
        // This blocks until the reply arrives or an RpcException is thrown.
        return CallInvoker.BlockingUnaryCall(__Method_GetTriggerStatus, null, options, request);
      }

      /// <summary>
      ///检查触发器执行状态
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetTriggerStatusReply> GetTriggerStatusAsync(global::GrpcProto.Protos.GetTriggerStatusRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetTriggerStatusAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }

      /// <summary>
      ///检查触发器执行状态
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetTriggerStatusReply> GetTriggerStatusAsync(global::GrpcProto.Protos.GetTriggerStatusRequest request, grpc::CallOptions options)
      {
        // This returns at once. The reply or the failure comes through the returned call object.
        return CallInvoker.AsyncUnaryCall(__Method_GetTriggerStatus, null, options, request);
      }

      /// <summary>
      ///创建触发器
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.CreateTriggerReply CreateTrigger(global::GrpcProto.Protos.CreateTriggerRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // The loose arguments are packed into CallOptions, in the same way as for SaveEvent.
        return CreateTrigger(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }

      /// <summary>
      ///创建触发器
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.CreateTriggerReply CreateTrigger(global::GrpcProto.Protos.CreateTriggerRequest request, grpc::CallOptions options)
      {
        // This blocks until the reply arrives or an RpcException is thrown.
        return CallInvoker.BlockingUnaryCall(__Method_CreateTrigger, null, options, request);
      }

      /// <summary>
      ///创建触发器
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.CreateTriggerReply> CreateTriggerAsync(global::GrpcProto.Protos.CreateTriggerRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return CreateTriggerAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }

      /// <summary>
      ///创建触发器
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.CreateTriggerReply> CreateTriggerAsync(global::GrpcProto.Protos.CreateTriggerRequest request, grpc::CallOptions options)
      {
        // This returns at once. The reply or the failure comes through the returned call object.
        return CallInvoker.AsyncUnaryCall(__Method_CreateTrigger, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected override EventsClient NewInstance(ClientBaseConfiguration configuration)
      {
        // ClientBase calls this when it derives a client with a changed configuration. A subclass
        // of EventsClient has to override it to return its own type, or the derived copy falls
        // back to a plain EventsClient.
        return new EventsClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static grpc::ServerServiceDefinition BindService(EventsBase serviceImpl)
    {
      // Only the methods added here are served. A method left out of this list returns
      // Unimplemented even if EventsBase overrides it. The attribute on EventsBase finds this
      // method by the name "BindService", so renaming it breaks that lookup.
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_SaveEvent, serviceImpl.SaveEvent)
          .AddMethod(__Method_RemoveEvent, serviceImpl.RemoveEvent)
          .AddMethod(__Method_GetTriggerHeader, serviceImpl.GetTriggerHeader)
          .AddMethod(__Method_GetTriggerInfo, serviceImpl.GetTriggerInfo)
          .AddMethod(__Method_GetTriggerStatus, serviceImpl.GetTriggerStatus)
          .AddMethod(__Method_CreateTrigger, serviceImpl.CreateTrigger).Build();
    }

    /// <summary>Register service method with a service binder with or without implementation. Useful when customizing the service binding logic.
    /// Note: this method is part of an experimental API that can change or be removed without any prior notice.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static void BindService(grpc::ServiceBinderBase serviceBinder, EventsBase serviceImpl)
    {
      // The null check sits on each line because making a delegate from a null instance would
      // throw. With a null serviceImpl the binder receives the method description and a null
      // handler.
      serviceBinder.AddMethod(__Method_SaveEvent, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.SaveEventRequest, global::GrpcProto.Protos.SaveEventReply>(serviceImpl.SaveEvent));
      // The null check here works the same way as for SaveEvent.
      serviceBinder.AddMethod(__Method_RemoveEvent, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.RemoveEventRequest, global::GrpcProto.Protos.RemoveEventReply>(serviceImpl.RemoveEvent));
      serviceBinder.AddMethod(__Method_GetTriggerHeader, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetTriggerHeaderRequest, global::GrpcProto.Protos.GetTriggerHeaderReply>(serviceImpl.GetTriggerHeader));
      serviceBinder.AddMethod(__Method_GetTriggerInfo, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetTriggerInfoRequest, global::GrpcProto.Protos.GetTriggerInfoReply>(serviceImpl.GetTriggerInfo));
      serviceBinder.AddMethod(__Method_GetTriggerStatus, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetTriggerStatusRequest, global::GrpcProto.Protos.GetTriggerStatusReply>(serviceImpl.GetTriggerStatus));
      serviceBinder.AddMethod(__Method_CreateTrigger, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.CreateTriggerRequest, global::GrpcProto.Protos.CreateTriggerReply>(serviceImpl.CreateTrigger));
    }

  }
}
#endregion
