/*
 * Describes a remote service named "events.Events" with six request/reply calls, and gives both a
 * client and a server base for it. Each request and reply message type gets a marshaller, and each
 * pair of marshallers feeds a Method descriptor. EventsClient hands these descriptors to its
 * CallInvoker to send a request and get a reply, and BindService maps the same descriptors onto
 * EventsBase's virtual handlers so a server can dispatch incoming calls. All serialization goes
 * through two shared helpers, which pick a buffer-based path or a byte-array path per message
 * type. Static fields initialize in declaration order, so the marshallers are built before the
 * Method fields that capture them. Warning 0414 covers private fields assigned but never read, and
 * 1591 covers public members without XML doc comments.
 */
#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace GrpcProto.Protos {
  public static class Events
  {
    /// <summary>
    /// Full service name that every Method below shares; the call path is built from it and the
    /// method name, e.g. "/events.Events/SaveEvent". Client and server must agree on it, or the
    /// server has no handler to match the call.
    /// </summary>
    static readonly string __ServiceName = "events.Events";

    /// <summary>
    /// One serializer delegate is shared by all twelve marshallers; it takes the IMessage
    /// interface, so it works for any message type without a generic parameter.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static void __Helper_SerializeMessage(global::Google.Protobuf.IMessage message, grpc::SerializationContext context)
    {
      // Decided per message at run time; a message that supports buffer writing skips the
      // intermediate byte array built in the fallback below.
      if (message is global::Google.Protobuf.IBufferMessage)
      {
        // The payload length has to be declared before anything is written to the buffer writer;
        // CalculateSize gives the exact encoded byte count for this message.
        context.SetPayloadLength(message.CalculateSize());
        // Encodes straight into the context's buffer writer, so no separate array holds the
        // serialized bytes.
        global::Google.Protobuf.MessageExtensions.WriteTo(message, context.GetBufferWriter());
        // The parameterless Complete marks the written data as final. The return keeps the
        // fallback from completing the same context a second time.
        context.Complete();
        return;
      }
      // Fallback for messages without buffer support: encode into a new byte array and hand it
      // over in one call.
      context.Complete(global::Google.Protobuf.MessageExtensions.ToByteArray(message));
    }

    /// <summary>
    /// A static generic class holds a separate static field for each closed type T. The reflection
    /// check below therefore runs once per message type, on first use, instead of on every received
    /// message.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static class __Helper_MessageCache<T>
    {
      /// <summary>
      /// True when T implements IBufferMessage. For example, it is computed the first time a
      /// SaveEventRequest is deserialized, and that value is reused for every later
      /// SaveEventRequest.
      /// </summary>
      public static readonly bool IsBufferMessage = global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(global::Google.Protobuf.IBufferMessage)).IsAssignableFrom(typeof(T));
    }

    /// <summary>
    /// Shared deserializer; each marshaller's lambda supplies the parser for its own type, so T and
    /// the parser always match.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static T __Helper_DeserializeMessage<T>(grpc::DeserializationContext context, global::Google.Protobuf.MessageParser<T> parser) where T : global::Google.Protobuf.IMessage<T>
    {
      // Uses the cached per-type flag rather than a per-object test, because there is no object
      // yet, only the incoming payload.
      if (__Helper_MessageCache<T>.IsBufferMessage)
      {
        // Parses from a read-only sequence over the received payload, without first gathering it
        // into a single array.
        return parser.ParseFrom(context.PayloadAsReadOnlySequence());
      }
      // Otherwise the payload is copied into a fresh byte array, and the parser reads from that
      // array.
      return parser.ParseFrom(context.PayloadAsNewBuffer());
    }

    /// <summary>
    /// Each marshaller pairs the shared serializer with a lambda that fixes the parser for one
    /// message type. Requests and replies each get their own marshaller, so the two directions of a
    /// call can use different types.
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
    /// <summary>
    /// Last marshaller pair. The Method fields below read these fields during static
    /// initialization, so a marshaller added for a new call has to be declared above the Method
    /// that uses it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateTriggerRequest> __Marshaller_events_CreateTriggerRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.CreateTriggerRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateTriggerReply> __Marshaller_events_CreateTriggerReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.CreateTriggerReply.Parser));

    /// <summary>
    /// Binds the SaveEvent name to its request and reply marshallers as a unary call: one request
    /// in, one reply out. The string "SaveEvent" is what goes on the wire, so renaming the C#
    /// member would not change it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.SaveEventRequest, global::GrpcProto.Protos.SaveEventReply> __Method_SaveEvent = new grpc::Method<global::GrpcProto.Protos.SaveEventRequest, global::GrpcProto.Protos.SaveEventReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SaveEvent",
        __Marshaller_events_SaveEventRequest,
        __Marshaller_events_SaveEventReply);

    /// <summary>
    /// Same shape as SaveEvent; only the method name and the marshaller pair differ.
    /// </summary>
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

    /// <summary>
    /// The method name string here, not the field name, decides which server handler answers the
    /// call.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetTriggerStatusRequest, global::GrpcProto.Protos.GetTriggerStatusReply> __Method_GetTriggerStatus = new grpc::Method<global::GrpcProto.Protos.GetTriggerStatusRequest, global::GrpcProto.Protos.GetTriggerStatusReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetTriggerStatus",
        __Marshaller_events_GetTriggerStatusRequest,
        __Marshaller_events_GetTriggerStatusReply);

    /// <summary>
    /// Last of the six descriptors; both BindService overloads and the client methods refer to each
    /// of them by field.
    /// </summary>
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
      // Takes the first service in the reflection descriptor. This returns events.Events only
      // while that service is listed first among the services EventsReflection describes.
      get { return global::GrpcProto.Protos.EventsReflection.Descriptor.Services[0]; }
    }

    /// <summary>Base class for server-side implementations of Events</summary>
    [grpc::BindServiceMethod(typeof(Events), "BindService")]
    public abstract class EventsBase
    {
      /// <summary>
      /// Default server handler; a subclass overrides it to serve the call. Any handler left as is
      /// fails every call to that method.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.SaveEventReply> SaveEvent(global::GrpcProto.Protos.SaveEventRequest request, grpc::ServerCallContext context)
      {
        // Fails the call with StatusCode.Unimplemented and an empty detail string, which the
        // caller receives as an RpcException carrying that code.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.RemoveEventReply> RemoveEvent(global::GrpcProto.Protos.RemoveEventRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetTriggerHeaderReply> GetTriggerHeader(global::GrpcProto.Protos.GetTriggerHeaderRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetTriggerInfoReply> GetTriggerInfo(global::GrpcProto.Protos.GetTriggerInfoRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetTriggerStatusReply> GetTriggerStatus(global::GrpcProto.Protos.GetTriggerStatusRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.CreateTriggerReply> CreateTrigger(global::GrpcProto.Protos.CreateTriggerRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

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
      /// Convenience overload that packs loose arguments into CallOptions. A null deadline means no
      /// deadline, and the default token never cancels.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SaveEventReply SaveEvent(global::GrpcProto.Protos.SaveEventRequest request, grpc::Metadata headers = null, global::System.Nullable<global::System.DateTime> deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Forwards to the CallOptions overload, so only one method per call talks to CallInvoker.
        return SaveEvent(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SaveEventReply SaveEvent(global::GrpcProto.Protos.SaveEventRequest request, grpc::CallOptions options)
      {
        // Blocks the calling thread until the reply arrives or the call fails. The null host
        // leaves the target to the channel or invoker.
        return CallInvoker.BlockingUnaryCall(__Method_SaveEvent, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SaveEventReply> SaveEventAsync(global::GrpcProto.Protos.SaveEventRequest request, grpc::Metadata headers = null, global::System.Nullable<global::System.DateTime> deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Forwards to the CallOptions overload, as the blocking version does.
        return SaveEventAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SaveEventReply> SaveEventAsync(global::GrpcProto.Protos.SaveEventRequest request, grpc::CallOptions options)
      {
        // Returns at once without waiting. Awaiting the AsyncUnaryCall yields the reply, and it
        // also exposes the response headers and status.
        return CallInvoker.AsyncUnaryCall(__Method_SaveEvent, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.RemoveEventReply RemoveEvent(global::GrpcProto.Protos.RemoveEventRequest request, grpc::Metadata headers = null, global::System.Nullable<global::System.DateTime> deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RemoveEvent(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.RemoveEventReply RemoveEvent(global::GrpcProto.Protos.RemoveEventRequest request, grpc::CallOptions options)
      {
        // Blocking RemoveEvent call through the RemoveEvent descriptor; it follows the same host
        // and options handling as SaveEvent.
        return CallInvoker.BlockingUnaryCall(__Method_RemoveEvent, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.RemoveEventReply> RemoveEventAsync(global::GrpcProto.Protos.RemoveEventRequest request, grpc::Metadata headers = null, global::System.Nullable<global::System.DateTime> deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RemoveEventAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.RemoveEventReply> RemoveEventAsync(global::GrpcProto.Protos.RemoveEventRequest request, grpc::CallOptions options)
      {
        // Non-blocking counterpart; the caller awaits the returned call for the RemoveEventReply.
        return CallInvoker.AsyncUnaryCall(__Method_RemoveEvent, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetTriggerHeaderReply GetTriggerHeader(global::GrpcProto.Protos.GetTriggerHeaderRequest request, grpc::Metadata headers = null, global::System.Nullable<global::System.DateTime> deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetTriggerHeader(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetTriggerHeaderReply GetTriggerHeader(global::GrpcProto.Protos.GetTriggerHeaderRequest request, grpc::CallOptions options)
      {
        // Blocks until the GetTriggerHeader reply or an error status comes back.
        return CallInvoker.BlockingUnaryCall(__Method_GetTriggerHeader, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetTriggerHeaderReply> GetTriggerHeaderAsync(global::GrpcProto.Protos.GetTriggerHeaderRequest request, grpc::Metadata headers = null, global::System.Nullable<global::System.DateTime> deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetTriggerHeaderAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetTriggerHeaderReply> GetTriggerHeaderAsync(global::GrpcProto.Protos.GetTriggerHeaderRequest request, grpc::CallOptions options)
      {
        // Starts GetTriggerHeader without blocking the caller.
        return CallInvoker.AsyncUnaryCall(__Method_GetTriggerHeader, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetTriggerInfoReply GetTriggerInfo(global::GrpcProto.Protos.GetTriggerInfoRequest request, grpc::Metadata headers = null, global::System.Nullable<global::System.DateTime> deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetTriggerInfo(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetTriggerInfoReply GetTriggerInfo(global::GrpcProto.Protos.GetTriggerInfoRequest request, grpc::CallOptions options)
      {
        // Blocking GetTriggerInfo call; CallOptions carries any headers, deadline and
        // cancellation.
        return CallInvoker.BlockingUnaryCall(__Method_GetTriggerInfo, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetTriggerInfoReply> GetTriggerInfoAsync(global::GrpcProto.Protos.GetTriggerInfoRequest request, grpc::Metadata headers = null, global::System.Nullable<global::System.DateTime> deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetTriggerInfoAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetTriggerInfoReply> GetTriggerInfoAsync(global::GrpcProto.Protos.GetTriggerInfoRequest request, grpc::CallOptions options)
      {
        // Asynchronous GetTriggerInfo call using the same descriptor as the blocking one.
        return CallInvoker.AsyncUnaryCall(__Method_GetTriggerInfo, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetTriggerStatusReply GetTriggerStatus(global::GrpcProto.Protos.GetTriggerStatusRequest request, grpc::Metadata headers = null, global::System.Nullable<global::System.DateTime> deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetTriggerStatus(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetTriggerStatusReply GetTriggerStatus(global::GrpcProto.Protos.GetTriggerStatusRequest request, grpc::CallOptions options)
      {
        // Blocking GetTriggerStatus call through its own descriptor and marshallers.
        return CallInvoker.BlockingUnaryCall(__Method_GetTriggerStatus, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetTriggerStatusReply> GetTriggerStatusAsync(global::GrpcProto.Protos.GetTriggerStatusRequest request, grpc::Metadata headers = null, global::System.Nullable<global::System.DateTime> deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetTriggerStatusAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetTriggerStatusReply> GetTriggerStatusAsync(global::GrpcProto.Protos.GetTriggerStatusRequest request, grpc::CallOptions options)
      {
        // Asynchronous GetTriggerStatus call.
        return CallInvoker.AsyncUnaryCall(__Method_GetTriggerStatus, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.CreateTriggerReply CreateTrigger(global::GrpcProto.Protos.CreateTriggerRequest request, grpc::Metadata headers = null, global::System.Nullable<global::System.DateTime> deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return CreateTrigger(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.CreateTriggerReply CreateTrigger(global::GrpcProto.Protos.CreateTriggerRequest request, grpc::CallOptions options)
      {
        // Blocking CreateTrigger call; a failure status surfaces as an exception from this call.
        return CallInvoker.BlockingUnaryCall(__Method_CreateTrigger, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.CreateTriggerReply> CreateTriggerAsync(global::GrpcProto.Protos.CreateTriggerRequest request, grpc::Metadata headers = null, global::System.Nullable<global::System.DateTime> deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return CreateTriggerAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.CreateTriggerReply> CreateTriggerAsync(global::GrpcProto.Protos.CreateTriggerRequest request, grpc::CallOptions options)
      {
        // Asynchronous CreateTrigger call; the last of the twelve client entry points.
        return CallInvoker.AsyncUnaryCall(__Method_CreateTrigger, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected override EventsClient NewInstance(ClientBaseConfiguration configuration)
      {
        // ClientBase calls this when it derives a reconfigured client, for example through
        // WithHost, so the copy is still an EventsClient with all the methods above.
        return new EventsClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static grpc::ServerServiceDefinition BindService(EventsBase serviceImpl)
    {
      // Builds an immutable definition that binds each descriptor to the matching instance method
      // of serviceImpl. Because each method group is read from serviceImpl, a null serviceImpl
      // makes this throw instead of binding, unlike the binder overload below.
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
      // A null serviceImpl registers each of the six descriptors with a null handler instead of
      // throwing. This lets a binder learn the methods and their marshallers without having an
      // implementation instance.
      serviceBinder.AddMethod(__Method_SaveEvent, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.SaveEventRequest, global::GrpcProto.Protos.SaveEventReply>(serviceImpl.SaveEvent));
      serviceBinder.AddMethod(__Method_RemoveEvent, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.RemoveEventRequest, global::GrpcProto.Protos.RemoveEventReply>(serviceImpl.RemoveEvent));
      serviceBinder.AddMethod(__Method_GetTriggerHeader, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetTriggerHeaderRequest, global::GrpcProto.Protos.GetTriggerHeaderReply>(serviceImpl.GetTriggerHeader));
      serviceBinder.AddMethod(__Method_GetTriggerInfo, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetTriggerInfoRequest, global::GrpcProto.Protos.GetTriggerInfoReply>(serviceImpl.GetTriggerInfo));
      serviceBinder.AddMethod(__Method_GetTriggerStatus, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetTriggerStatusRequest, global::GrpcProto.Protos.GetTriggerStatusReply>(serviceImpl.GetTriggerStatus));
      serviceBinder.AddMethod(__Method_CreateTrigger, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.CreateTriggerRequest, global::GrpcProto.Protos.CreateTriggerReply>(serviceImpl.CreateTrigger));
    }

  }
}
#endregion
