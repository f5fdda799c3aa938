#pragma warning disable 0414, 1591, 8981
#region Designer generated code

using grpc = global::Grpc.Core;
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {
  /// <summary>
  /// A static holder that is never instantiated. Its nested client and base types and its static
  /// descriptors make up the whole contract, and the private fields below are reachable only
  /// through them.
  /// </summary>
  public static class Logger {
    /// <summary>
    /// This name, made of the proto package and the service name, is the first half of every call
    /// path. Client and server must use the same string, so a change here breaks calls to any peer
    /// still using the old name.
    /// </summary>
    static readonly string __ServiceName = "logger.Logger";

    /// <summary>
    /// The serializer shared by every marshaller below. It writes a message implementing
    /// IBufferMessage straight into the context's buffer writer, and copies any other message into
    /// a byte array first.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static void __Helper_SerializeMessage(pb::IMessage message, grpc::SerializationContext context)
    {
      // The test runs on each message at run time, so both kinds of message can pass through this
      // single serializer.
      if (!(message is pb::IBufferMessage))
      {
        // Complete with a byte array hands over the whole payload in one step. The early return
        // keeps the buffer-writer path below from completing the context a second time.
        context.Complete(pb::MessageExtensions.ToByteArray(message));
        return;
      }
      // The payload length is declared up front, before any bytes are written, so CalculateSize
      // has to run first. A message with no set fields declares length 0 and still completes
      // normally.
      context.SetPayloadLength(message.CalculateSize());
      // Writes the encoded fields directly into the transport's buffer, which avoids the
      // intermediate array used on the other branch.
      pb::MessageExtensions.WriteTo(message, context.GetBufferWriter());
      // The parameterless Complete ends a payload that was written through the buffer writer. It
      // must come after WriteTo, or the context would end before the bytes are in place.
      context.Complete();
    }

    /// <summary>
    /// Caches, for each message type T, whether T implements IBufferMessage. Each closed generic
    /// type gets its own static field, initialized once, so the reflection check runs a single time
    /// per type rather than on every deserialization.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static class __Helper_MessageCache<T>
    {
      /// <summary>
      /// Asks whether T can be assigned to IBufferMessage. The result is true for a message type
      /// that implements that interface and false otherwise, and it never changes for the lifetime
      /// of the process.
      /// </summary>
      public static readonly bool IsBufferMessage = global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(pb::IBufferMessage)).IsAssignableFrom(typeof(T));
    }

    /// <summary>
    /// The deserializer shared by every marshaller. It uses the cached flag for T to choose how to
    /// read the incoming payload, then hands those bytes to the message type's own Parser.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static T __Helper_DeserializeMessage<T>(grpc::DeserializationContext context, pb::MessageParser<T> parser) where T : pb::IMessage<T>
    {
      // A buffer-capable type is parsed straight from the payload sequence without copying. Any
      // other type gets the payload copied into a newly allocated byte array first, which costs
      // one allocation the size of the message.
      return __Helper_MessageCache<T>.IsBufferMessage
          ? parser.ParseFrom(context.PayloadAsReadOnlySequence())
          : parser.ParseFrom(context.PayloadAsNewBuffer());
    }

    /// <summary>
    /// There is one marshaller per message type, each combining the shared serializer with a
    /// deserializer bound to that type's Parser. Every Method descriptor below pairs one request
    /// marshaller with one reply marshaller taken from this list.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.hasMessagesRequest> __Marshaller_hasMessagesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.hasMessagesRequest.Parser));
    /// <summary>
    /// The reply side of hasMessages. A server handler's returned reply is serialized through it,
    /// and the client decodes the server's bytes back into a hasMessagesReply with it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.hasMessagesReply> __Marshaller_hasMessagesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.hasMessagesReply.Parser));
    /// <summary>
    /// The request and reply marshallers for getMessages. The reply type is whatever the server
    /// fills with its recorded entries, and it is encoded as one message, not as a stream.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.getMessagesRequest> __Marshaller_getMessagesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.getMessagesRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.getMessagesReply> __Marshaller_getMessagesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.getMessagesReply.Parser));
    /// <summary>
    /// outputMessage has its own request and reply types, kept apart from the outputMessage1 pair
    /// two fields below.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.outputMessageRequest> __Marshaller_outputMessageRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.outputMessageRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.outputMessageReply> __Marshaller_outputMessageReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.outputMessageReply.Parser));
    /// <summary>
    /// outputMessage1 uses distinct message types, so changes to its request or reply fields do not
    /// affect outputMessage even though both calls carry the same description.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.outputMessage1Request> __Marshaller_outputMessage1Request = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.outputMessage1Request.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.outputMessage1Reply> __Marshaller_outputMessage1Reply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.outputMessage1Reply.Parser));
    /// <summary>
    /// Used twice: as the request marshaller of UpdateRuntimeLogger and as the response marshaller
    /// of CheckLogInformationChangedStream, because the stream pushes messages of this same type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.UpdateRuntimeLoggerRequest> __Marshaller_logger_UpdateRuntimeLoggerRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.UpdateRuntimeLoggerRequest.Parser));
    /// <summary>
    /// The reply of UpdateRuntimeLogger, which is used only by that unary call.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.UpdateRuntimeLoggerReply> __Marshaller_logger_UpdateRuntimeLoggerReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.UpdateRuntimeLoggerReply.Parser));
    /// <summary>
    /// The request of the streaming call. No separate response marshaller exists for the stream,
    /// because its items reuse the UpdateRuntimeLoggerRequest marshaller.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CheckLogInformationChangedStreamRequest> __Marshaller_logger_CheckLogInformationChangedStreamRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.CheckLogInformationChangedStreamRequest.Parser));

    /// <summary>
    /// A unary descriptor, carrying one request and one reply. The service name and the method name
    /// form the call path /logger.Logger/hasMessages, which both peers must match exactly,
    /// including letter case.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.hasMessagesRequest, global::GrpcProto.Protos.hasMessagesReply> __Method_hasMessages = new grpc::Method<global::GrpcProto.Protos.hasMessagesRequest, global::GrpcProto.Protos.hasMessagesReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "hasMessages",
        __Marshaller_hasMessagesRequest,
        __Marshaller_hasMessagesReply);

    /// <summary>
    /// Unary descriptor for getMessages, with the path /logger.Logger/getMessages. The whole list
    /// arrives in a single reply, so its size is bounded by the channel's maximum message size.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.getMessagesRequest, global::GrpcProto.Protos.getMessagesReply> __Method_getMessages = new grpc::Method<global::GrpcProto.Protos.getMessagesRequest, global::GrpcProto.Protos.getMessagesReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "getMessages",
        __Marshaller_getMessagesRequest,
        __Marshaller_getMessagesReply);

    /// <summary>
    /// Unary descriptor for outputMessage, with the path /logger.Logger/outputMessage.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.outputMessageRequest, global::GrpcProto.Protos.outputMessageReply> __Method_outputMessage = new grpc::Method<global::GrpcProto.Protos.outputMessageRequest, global::GrpcProto.Protos.outputMessageReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "outputMessage",
        __Marshaller_outputMessageRequest,
        __Marshaller_outputMessageReply);

    /// <summary>
    /// Unary descriptor for outputMessage1. It has its own path, /logger.Logger/outputMessage1, so
    /// the server dispatches it separately from outputMessage.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.outputMessage1Request, global::GrpcProto.Protos.outputMessage1Reply> __Method_outputMessage1 = new grpc::Method<global::GrpcProto.Protos.outputMessage1Request, global::GrpcProto.Protos.outputMessage1Reply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "outputMessage1",
        __Marshaller_outputMessage1Request,
        __Marshaller_outputMessage1Reply);

    /// <summary>
    /// Unary descriptor for UpdateRuntimeLogger. Its request type is the same one the stream below
    /// emits.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.UpdateRuntimeLoggerRequest, global::GrpcProto.Protos.UpdateRuntimeLoggerReply> __Method_UpdateRuntimeLogger = new grpc::Method<global::GrpcProto.Protos.UpdateRuntimeLoggerRequest, global::GrpcProto.Protos.UpdateRuntimeLoggerReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "UpdateRuntimeLogger",
        __Marshaller_logger_UpdateRuntimeLoggerRequest,
        __Marshaller_logger_UpdateRuntimeLoggerReply);

    /// <summary>
    /// A server-streaming descriptor: the client sends one request and then receives any number of
    /// UpdateRuntimeLoggerRequest items until the server ends the call. Each pushed item carries
    /// the same fields a client sends to UpdateRuntimeLogger.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.CheckLogInformationChangedStreamRequest, global::GrpcProto.Protos.UpdateRuntimeLoggerRequest> __Method_CheckLogInformationChangedStream = new grpc::Method<global::GrpcProto.Protos.CheckLogInformationChangedStreamRequest, global::GrpcProto.Protos.UpdateRuntimeLoggerRequest>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "CheckLogInformationChangedStream",
        __Marshaller_logger_CheckLogInformationChangedStreamRequest,
        __Marshaller_logger_UpdateRuntimeLoggerRequest);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      // Returns the first service listed in the LoggerReflection file descriptor. Index 0 points
      // to Logger only while Logger is the first service declared in that file.
      get { return global::GrpcProto.Protos.LoggerReflection.Descriptor.Services[0]; }
    }

    /// <summary>Base class for server-side implementations of Logger</summary>
    [grpc::BindServiceMethod(typeof(Logger), "BindService")]
    public abstract class LoggerBase
    {
      /// <summary>
      /// 실행된 로그 목록에 본 로그가 포함되는지 한 번만 물어보는 메소드
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.hasMessagesReply> hasMessages(global::GrpcProto.Protos.hasMessagesRequest request, grpc::ServerCallContext context)
      {
        // The default for every handler is to fail the call with status Unimplemented and an empty
        // detail string. A derived server overrides only the calls it supports, and the other
        // calls report Unimplemented to the client.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// 실행된 로그 목록을 모두 가져오는 메소드
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.getMessagesReply> getMessages(global::GrpcProto.Protos.getMessagesRequest request, grpc::ServerCallContext context)
      {
        // The same Unimplemented default as above. An override returns a Task, so the reply can be
        // built asynchronously before it is sent.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// 실행된 로그의 메시지를 출력하는 메소드
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.outputMessageReply> outputMessage(global::GrpcProto.Protos.outputMessageRequest request, grpc::ServerCallContext context)
      {
        // The Unimplemented default for outputMessage. The client receives it as an RpcException
        // carrying that status code.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// 실행된 로그의 메시지를 출력하는 메소드
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.outputMessage1Reply> outputMessage1(global::GrpcProto.Protos.outputMessage1Request request, grpc::ServerCallContext context)
      {
        // The Unimplemented default for outputMessage1, which is independent of the outputMessage
        // override.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// 런타임 로그 설정을 업데이트하는 메소드
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.UpdateRuntimeLoggerReply> UpdateRuntimeLogger(global::GrpcProto.Protos.UpdateRuntimeLoggerRequest request, grpc::ServerCallContext context)
      {
        // The Unimplemented default for UpdateRuntimeLogger. Overriding it does not by itself feed
        // the stream below, so any link between the two calls lives in the derived class.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// 위 메시지를 받을 때마다 런타임 로그 설정이 바뀌어야 함.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="responseStream">Used for sending responses back to the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>A task indicating completion of the handler.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task CheckLogInformationChangedStream(global::GrpcProto.Protos.CheckLogInformationChangedStreamRequest request, grpc::IServerStreamWriter<global::GrpcProto.Protos.UpdateRuntimeLoggerRequest> responseStream, grpc::ServerCallContext context)
      {
        // An override sends each item with responseStream.WriteAsync, and the stream ends when the
        // returned task completes. Only one write may be pending at a time, so each write is
        // awaited before the next one starts. The default fails before it writes anything.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }
    }

    /// <summary>Client for Logger</summary>
    public class LoggerClient : grpc::ClientBase<LoggerClient>
    {
      /// <summary>Creates a new client for Logger</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public LoggerClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for Logger that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public LoggerClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected LoggerClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected LoggerClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      /// <summary>
      /// 실행된 로그 목록에 본 로그가 포함되는지 한 번만 물어보는 메소드
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.hasMessagesReply hasMessages(global::GrpcProto.Protos.hasMessagesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // A convenience overload that packs the optional headers, deadline and token into a
        // CallOptions and forwards to the options overload. Both entry points therefore share one
        // path, and a null deadline means the call has no time limit.
        return hasMessages(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// 실행된 로그 목록에 본 로그가 포함되는지 한 번만 물어보는 메소드
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.hasMessagesReply hasMessages(global::GrpcProto.Protos.hasMessagesRequest request, grpc::CallOptions options)
      {
        // Blocks the calling thread until the reply arrives. The null argument is the host, which
        // leaves the channel's default target in use, and a non-OK status is thrown as
        // RpcException.
        return CallInvoker.BlockingUnaryCall(__Method_hasMessages, null, options, request);
      }
      /// <summary>
      /// 실행된 로그 목록에 본 로그가 포함되는지 한 번만 물어보는 메소드
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.hasMessagesReply> hasMessagesAsync(global::GrpcProto.Protos.hasMessagesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // The asynchronous counterpart of the convenience overload. It wraps the same three
        // optional values into a CallOptions and forwards them.
        return hasMessagesAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// 실행된 로그 목록에 본 로그가 포함되는지 한 번만 물어보는 메소드
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.hasMessagesReply> hasMessagesAsync(global::GrpcProto.Protos.hasMessagesRequest request, grpc::CallOptions options)
      {
        // Starts the call and returns at once. Awaiting the returned AsyncUnaryCall yields the
        // reply, or throws RpcException on a non-OK status, and response headers, status and
        // trailers can also be read from it.
        return CallInvoker.AsyncUnaryCall(__Method_hasMessages, null, options, request);
      }
      /// <summary>
      /// 실행된 로그 목록을 모두 가져오는 메소드
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.getMessagesReply getMessages(global::GrpcProto.Protos.getMessagesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Wraps headers, deadline and token into a CallOptions for the blocking getMessages call.
        return getMessages(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// 실행된 로그 목록을 모두 가져오는 메소드
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.getMessagesReply getMessages(global::GrpcProto.Protos.getMessagesRequest request, grpc::CallOptions options)
      {
        // A blocking getMessages call that ties up the caller until the full list has been
        // received and parsed.
        return CallInvoker.BlockingUnaryCall(__Method_getMessages, null, options, request);
      }
      /// <summary>
      /// 실행된 로그 목록을 모두 가져오는 메소드
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.getMessagesReply> getMessagesAsync(global::GrpcProto.Protos.getMessagesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Forwards the optional arguments to the CallOptions form of getMessagesAsync.
        return getMessagesAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// 실행된 로그 목록을 모두 가져오는 메소드
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.getMessagesReply> getMessagesAsync(global::GrpcProto.Protos.getMessagesRequest request, grpc::CallOptions options)
      {
        // A non-blocking getMessages call. The reply is available by awaiting the returned call
        // object.
        return CallInvoker.AsyncUnaryCall(__Method_getMessages, null, options, request);
      }
      /// <summary>
      /// 실행된 로그의 메시지를 출력하는 메소드
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.outputMessageReply outputMessage(global::GrpcProto.Protos.outputMessageRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Wraps the optional arguments into a CallOptions for the blocking outputMessage call.
        return outputMessage(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// 실행된 로그의 메시지를 출력하는 메소드
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.outputMessageReply outputMessage(global::GrpcProto.Protos.outputMessageRequest request, grpc::CallOptions options)
      {
        // Sends one outputMessage request and waits for its reply on the calling thread. The
        // cancellation token in the options aborts the wait with a Cancelled status.
        return CallInvoker.BlockingUnaryCall(__Method_outputMessage, null, options, request);
      }
      /// <summary>
      /// 실행된 로그의 메시지를 출력하는 메소드
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.outputMessageReply> outputMessageAsync(global::GrpcProto.Protos.outputMessageRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Forwards the optional arguments to the CallOptions form of outputMessageAsync.
        return outputMessageAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// 실행된 로그의 메시지를 출력하는 메소드
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.outputMessageReply> outputMessageAsync(global::GrpcProto.Protos.outputMessageRequest request, grpc::CallOptions options)
      {
        // A non-blocking outputMessage call, with the same descriptor and host handling as the
        // blocking form.
        return CallInvoker.AsyncUnaryCall(__Method_outputMessage, null, options, request);
      }
      /// <summary>
      /// 실행된 로그의 메시지를 출력하는 메소드
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.outputMessage1Reply outputMessage1(global::GrpcProto.Protos.outputMessage1Request request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Wraps the optional arguments into a CallOptions for the blocking outputMessage1 call.
        return outputMessage1(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// 실행된 로그의 메시지를 출력하는 메소드
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.outputMessage1Reply outputMessage1(global::GrpcProto.Protos.outputMessage1Request request, grpc::CallOptions options)
      {
        // A blocking outputMessage1 call. It uses __Method_outputMessage1, so it reaches a
        // different server handler than outputMessage.
        return CallInvoker.BlockingUnaryCall(__Method_outputMessage1, null, options, request);
      }
      /// <summary>
      /// 실행된 로그의 메시지를 출력하는 메소드
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.outputMessage1Reply> outputMessage1Async(global::GrpcProto.Protos.outputMessage1Request request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Forwards the optional arguments to the CallOptions form of outputMessage1Async.
        return outputMessage1Async(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// 실행된 로그의 메시지를 출력하는 메소드
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.outputMessage1Reply> outputMessage1Async(global::GrpcProto.Protos.outputMessage1Request request, grpc::CallOptions options)
      {
        // A non-blocking outputMessage1 call that returns the call object right away.
        return CallInvoker.AsyncUnaryCall(__Method_outputMessage1, null, options, request);
      }
      /// <summary>
      /// 런타임 로그 설정을 업데이트하는 메소드
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.UpdateRuntimeLoggerReply UpdateRuntimeLogger(global::GrpcProto.Protos.UpdateRuntimeLoggerRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Wraps the optional arguments into a CallOptions for the blocking UpdateRuntimeLogger
        // call.
        return UpdateRuntimeLogger(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// 런타임 로그 설정을 업데이트하는 메소드
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.UpdateRuntimeLoggerReply UpdateRuntimeLogger(global::GrpcProto.Protos.UpdateRuntimeLoggerRequest request, grpc::CallOptions options)
      {
        // Sends new runtime logging settings and blocks until the server acknowledges them with an
        // UpdateRuntimeLoggerReply.
        return CallInvoker.BlockingUnaryCall(__Method_UpdateRuntimeLogger, null, options, request);
      }
      /// <summary>
      /// 런타임 로그 설정을 업데이트하는 메소드
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.UpdateRuntimeLoggerReply> UpdateRuntimeLoggerAsync(global::GrpcProto.Protos.UpdateRuntimeLoggerRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Forwards the optional arguments to the CallOptions form of UpdateRuntimeLoggerAsync.
        return UpdateRuntimeLoggerAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// 런타임 로그 설정을 업데이트하는 메소드
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.UpdateRuntimeLoggerReply> UpdateRuntimeLoggerAsync(global::GrpcProto.Protos.UpdateRuntimeLoggerRequest request, grpc::CallOptions options)
      {
        // A non-blocking UpdateRuntimeLogger call. Awaiting it yields the reply, or throws
        // RpcException if the server fails the call.
        return CallInvoker.AsyncUnaryCall(__Method_UpdateRuntimeLogger, null, options, request);
      }
      /// <summary>
      /// 위 메시지를 받을 때마다 런타임 로그 설정이 바뀌어야 함.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncServerStreamingCall<global::GrpcProto.Protos.UpdateRuntimeLoggerRequest> CheckLogInformationChangedStream(global::GrpcProto.Protos.CheckLogInformationChangedStreamRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Wraps the optional arguments for the streaming call. A deadline covers the whole stream,
        // not each item, so a deadline on this subscription ends it once that time passes.
        return CheckLogInformationChangedStream(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// 위 메시지를 받을 때마다 런타임 로그 설정이 바뀌어야 함.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncServerStreamingCall<global::GrpcProto.Protos.UpdateRuntimeLoggerRequest> CheckLogInformationChangedStream(global::GrpcProto.Protos.CheckLogInformationChangedStreamRequest request, grpc::CallOptions options)
      {
        // Starts the stream and returns immediately. The caller reads items through
        // ResponseStream.MoveNext and Current until MoveNext returns false, and disposing the call
        // cancels it.
        return CallInvoker.AsyncServerStreamingCall(__Method_CheckLogInformationChangedStream, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected override LoggerClient NewInstance(ClientBaseConfiguration configuration)
      {
        // ClientBase calls this when it derives a client with changed configuration, for example
        // through WithHost. It uses the protected configuration constructor so the new client
        // keeps the same type.
        return new LoggerClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static grpc::ServerServiceDefinition BindService(LoggerBase serviceImpl)
    {
      // Builds a complete service definition for a server's service list. Each descriptor is
      // paired with the matching virtual method of serviceImpl, so overridden methods handle their
      // calls and the others answer Unimplemented.
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_hasMessages, serviceImpl.hasMessages)
          .AddMethod(__Method_getMessages, serviceImpl.getMessages)
          .AddMethod(__Method_outputMessage, serviceImpl.outputMessage)
          .AddMethod(__Method_outputMessage1, serviceImpl.outputMessage1)
          .AddMethod(__Method_UpdateRuntimeLogger, serviceImpl.UpdateRuntimeLogger)
          .AddMethod(__Method_CheckLogInformationChangedStream, serviceImpl.CheckLogInformationChangedStream).Build();
    }

    /// <summary>Registers the service's methods with a service binder.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static void BindService(grpc::ServiceBinderBase serviceBinder, LoggerBase serviceImpl)
    {
      // If serviceImpl is null, a null handler is passed for each method, so a binder that only
      // needs the method descriptors can be given no implementation at all. Otherwise each virtual
      // method is wrapped in the typed unary delegate.
      serviceBinder.AddMethod(__Method_hasMessages, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.hasMessagesRequest, global::GrpcProto.Protos.hasMessagesReply>(serviceImpl.hasMessages));
      serviceBinder.AddMethod(__Method_getMessages, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.getMessagesRequest, global::GrpcProto.Protos.getMessagesReply>(serviceImpl.getMessages));
      serviceBinder.AddMethod(__Method_outputMessage, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.outputMessageRequest, global::GrpcProto.Protos.outputMessageReply>(serviceImpl.outputMessage));
      serviceBinder.AddMethod(__Method_outputMessage1, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.outputMessage1Request, global::GrpcProto.Protos.outputMessage1Reply>(serviceImpl.outputMessage1));
      serviceBinder.AddMethod(__Method_UpdateRuntimeLogger, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.UpdateRuntimeLoggerRequest, global::GrpcProto.Protos.UpdateRuntimeLoggerReply>(serviceImpl.UpdateRuntimeLogger));
      // The streaming call is bound through a ServerStreamingServerMethod delegate, whose
      // signature includes the response stream writer that the unary delegates above lack.
      serviceBinder.AddMethod(__Method_CheckLogInformationChangedStream, serviceImpl == null ? null : new grpc::ServerStreamingServerMethod<global::GrpcProto.Protos.CheckLogInformationChangedStreamRequest, global::GrpcProto.Protos.UpdateRuntimeLoggerRequest>(serviceImpl.CheckLogInformationChangedStream));
    }

  }

}

#endregion Designer generated code
