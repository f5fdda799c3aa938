#pragma warning disable 0414, 1591, 8981
#region Designer generated code

using grpc = global::Grpc.Core;

namespace GrpcProto.Protos {
  /// <summary>
  /// Definition of the Drivers service
  /// </summary>
  public static partial class Drivers
  {
    /// <summary>
    /// Fully qualified service name, made of the package drivers and the service Drivers. Every
    /// descriptor below joins it with a route name into a path such as
    /// /drivers.Drivers/CreateDriver. Changing it on only one side makes calls miss the server's
    /// handlers, and the server then answers Unimplemented.
    /// </summary>
    static readonly string __ServiceName = "drivers.Drivers";

    /// <summary>
    /// Writes any protobuf message into the outgoing payload, and every marshaller below uses it as
    /// its serializer. It takes one of two paths, depending on whether the message supports direct
    /// buffer writing. Both paths finish by completing the context exactly once, which tells gRPC
    /// that the payload is ready to send.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static void __Helper_SerializeMessage(global::Google.Protobuf.IMessage message, grpc::SerializationContext context)
    {
      // Messages that implement IBufferMessage can be encoded straight into a buffer supplied by
      // gRPC, so no intermediate byte array is needed.
      if (message is global::Google.Protobuf.IBufferMessage)
      {
        // The length is set before the buffer writer is requested. It comes from CalculateSize, so
        // the message must not be changed between this call and WriteTo, or the written bytes
        // would not match the announced length.
        context.SetPayloadLength(message.CalculateSize());
        // Encodes the message directly into the context's buffer writer, producing exactly the
        // number of bytes announced on the line before.
        global::Google.Protobuf.MessageExtensions.WriteTo(message, context.GetBufferWriter());
        // Completing without an argument marks the buffer-writer payload as finished. Without this
        // step the call would have no finished payload to send.
        context.Complete();
        // Returning here keeps the fallback below from completing the same context a second time.
        return;
      }
      // Fallback for messages without buffer support. The whole message is first copied into a new
      // byte array, and that array is then handed over as the complete payload in a single step.
      context.Complete(global::Google.Protobuf.MessageExtensions.ToByteArray(message));
    }

    /// <summary>
    /// Caches, per message type, whether that type supports buffer-based parsing. The reflection
    /// check therefore runs once per type instead of once for every received message.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static class __Helper_MessageCache<T>
    {
      /// <summary>
      /// Evaluated the first time a closed generic type is used. For example,
      /// __Helper_MessageCache&lt;CreateDriverReply&gt; computes its flag once, and every later
      /// CreateDriverReply parse only reads the stored bool.
      /// </summary>
      public static readonly bool IsBufferMessage = global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(global::Google.Protobuf.IBufferMessage)).IsAssignableFrom(typeof(T));
    }

    /// <summary>
    /// Turns a received payload into a message of type T, using the parser passed in by the calling
    /// marshaller. The constraint ties T to its own parser, so a marshaller cannot pair one message
    /// type with another type's parser.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static T __Helper_DeserializeMessage<T>(grpc::DeserializationContext context, global::Google.Protobuf.MessageParser<T> parser) where T : global::Google.Protobuf.IMessage<T>
    {
      // Tests the cached flag for the type rather than an object, since no instance of T exists
      // until parsing has finished.
      if (__Helper_MessageCache<T>.IsBufferMessage)
      {
        // Parses straight from the payload as a read-only sequence. The payload may span several
        // memory segments and is not copied into one array first.
        return parser.ParseFrom(context.PayloadAsReadOnlySequence());
      }
      // For types without buffer support, the payload is copied into a new byte array and parsed
      // from that, which costs one extra allocation per received message.
      return parser.ParseFrom(context.PayloadAsNewBuffer());
    }

    /// <summary>
    /// Request marshaller of CreateDriver. It encodes through the shared serialize helper and
    /// decodes with CreateDriverRequest.Parser. Only __Method_CreateDriver uses it, on its request
    /// side.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateDriverRequest> __Marshaller_drivers_CreateDriverRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.CreateDriverRequest.Parser));
    /// <summary>
    /// Reply marshaller of CreateDriver. The client decodes the server's answer with
    /// CreateDriverReply.Parser, so a server must send exactly this type on that route.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateDriverReply> __Marshaller_drivers_CreateDriverReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.CreateDriverReply.Parser));
    /// <summary>
    /// Request marshaller of DeleteDriver. It pairs the shared serializer with
    /// DeleteDriverRequest.Parser for the server's decoding step.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DeleteDriverRequest> __Marshaller_drivers_DeleteDriverRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DeleteDriverRequest.Parser));
    /// <summary>
    /// Reply marshaller of DeleteDriver. The client reads the server's answer with it, and it is
    /// built the same way as every other marshaller in this class.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DeleteDriverReply> __Marshaller_drivers_DeleteDriverReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DeleteDriverReply.Parser));
    /// <summary>
    /// Request marshaller of AppendTagsDriver. The whole request travels as one message, encoded
    /// and decoded by this single pair of functions.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.AppendTagsDriverRequest> __Marshaller_drivers_AppendTagsDriverRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.AppendTagsDriverRequest.Parser));
    /// <summary>
    /// Reply marshaller of AppendTagsDriver. It decodes with AppendTagsDriverReply.Parser and is
    /// referenced only by the AppendTagsDriver descriptor.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.AppendTagsDriverReply> __Marshaller_drivers_AppendTagsDriverReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.AppendTagsDriverReply.Parser));
    /// <summary>
    /// Request marshaller of RemoveTagsDriver. It mirrors the append route but is bound to
    /// RemoveTagsDriverRequest, so the two requests cannot be mixed up on the wire.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RemoveTagsDriverRequest> __Marshaller_drivers_RemoveTagsDriverRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.RemoveTagsDriverRequest.Parser));
    /// <summary>
    /// Reply marshaller of RemoveTagsDriver. It parses RemoveTagsDriverReply whenever the
    /// RemoveTagsDriver route returns.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RemoveTagsDriverReply> __Marshaller_drivers_RemoveTagsDriverReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.RemoveTagsDriverReply.Parser));
    /// <summary>
    /// Request marshaller of SetTriggerOnRead. The server decodes incoming SetTriggerOnReadRequest
    /// payloads with it before calling the handler.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetTriggerOnReadRequest> __Marshaller_drivers_SetTriggerOnReadRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SetTriggerOnReadRequest.Parser));
    /// <summary>
    /// Reply marshaller of SetTriggerOnRead. The client decodes the reply with
    /// SetTriggerOnReadReply.Parser after the server answers.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetTriggerOnReadReply> __Marshaller_drivers_SetTriggerOnReadReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SetTriggerOnReadReply.Parser));
    /// <summary>
    /// Request marshaller of SetRefreshTimeOnRead. It carries SetRefreshTimeOnReadRequest, which is
    /// a separate type from the trigger request of the neighbouring route.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetRefreshTimeOnReadRequest> __Marshaller_drivers_SetRefreshTimeOnReadRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SetRefreshTimeOnReadRequest.Parser));
    /// <summary>
    /// Reply marshaller of SetRefreshTimeOnRead. Its descriptor uses it to decode
    /// SetRefreshTimeOnReadReply.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetRefreshTimeOnReadReply> __Marshaller_drivers_SetRefreshTimeOnReadReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SetRefreshTimeOnReadReply.Parser));
    /// <summary>
    /// Request marshaller of SetTriggerOnWrite. It is the write-side counterpart of the
    /// SetTriggerOnRead request marshaller and is bound to SetTriggerOnWriteRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetTriggerOnWriteRequest> __Marshaller_drivers_SetTriggerOnWriteRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SetTriggerOnWriteRequest.Parser));
    /// <summary>
    /// Reply marshaller of SetTriggerOnWrite. It parses SetTriggerOnWriteReply on the client after
    /// the call completes.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetTriggerOnWriteReply> __Marshaller_drivers_SetTriggerOnWriteReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SetTriggerOnWriteReply.Parser));
    /// <summary>
    /// Request marshaller of SetTagChangedOnWrite. It serializes SetTagChangedOnWriteRequest
    /// through the same helper as every other message type here.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetTagChangedOnWriteRequest> __Marshaller_drivers_SetTagChangedOnWriteRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SetTagChangedOnWriteRequest.Parser));
    /// <summary>
    /// Reply marshaller of SetTagChangedOnWrite. It is bound to SetTagChangedOnWriteReply.Parser.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetTagChangedOnWriteReply> __Marshaller_drivers_SetTagChangedOnWriteReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SetTagChangedOnWriteReply.Parser));
    /// <summary>
    /// Request marshaller of GetDriverHeader. The server decodes the lookup request with
    /// GetDriverHeaderRequest.Parser.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetDriverHeaderRequest> __Marshaller_drivers_GetDriverHeaderRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetDriverHeaderRequest.Parser));
    /// <summary>
    /// Reply marshaller of GetDriverHeader. It decodes the returned GetDriverHeaderReply on the
    /// client.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetDriverHeaderReply> __Marshaller_drivers_GetDriverHeaderReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetDriverHeaderReply.Parser));
    /// <summary>
    /// Request marshaller of GetDriverTagsList. It is bound to GetDriverTagsListRequest and used
    /// only by that route.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetDriverTagsListRequest> __Marshaller_drivers_GetDriverTagsListRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetDriverTagsListRequest.Parser));
    /// <summary>
    /// Reply marshaller of GetDriverTagsList. The whole reply arrives as one message, so the full
    /// tag list is parsed in a single step.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetDriverTagsListReply> __Marshaller_drivers_GetDriverTagsListReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetDriverTagsListReply.Parser));
    /// <summary>
    /// Request marshaller of SetDriverHeaders. Note the plural name, which differs from
    /// GetDriverHeader; it is bound to SetDriverHeadersRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetDriverHeadersRequest> __Marshaller_drivers_SetDriverHeadersRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SetDriverHeadersRequest.Parser));
    /// <summary>
    /// Reply marshaller of SetDriverHeaders. It parses SetDriverHeadersReply when the update route
    /// answers.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetDriverHeadersReply> __Marshaller_drivers_SetDriverHeadersReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SetDriverHeadersReply.Parser));
    /// <summary>
    /// Request marshaller of GetOpcUaTagIntegrationContext. It decodes
    /// GetOpcUaTagIntegrationContextRequest on the server.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetOpcUaTagIntegrationContextRequest> __Marshaller_drivers_GetOpcUaTagIntegrationContextRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetOpcUaTagIntegrationContextRequest.Parser));
    /// <summary>
    /// Reply marshaller of GetOpcUaTagIntegrationContext. It decodes the
    /// GetOpcUaTagIntegrationContextReply that the client receives.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetOpcUaTagIntegrationContextReply> __Marshaller_drivers_GetOpcUaTagIntegrationContextReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetOpcUaTagIntegrationContextReply.Parser));
    /// <summary>
    /// Request marshaller of TagIntegration. It is bound to TagIntegrationRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.TagIntegrationRequest> __Marshaller_drivers_TagIntegrationRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.TagIntegrationRequest.Parser));
    /// <summary>
    /// Reply marshaller shared by two routes: both TagIntegration and OpcUaTagIntegration decode
    /// their answers as TagIntegrationReply with this one instance.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.TagIntegrationReply> __Marshaller_drivers_TagIntegrationReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.TagIntegrationReply.Parser));
    /// <summary>
    /// Request marshaller of OpcUaTagIntegration. This route has no reply marshaller of its own and
    /// reuses the TagIntegrationReply marshaller above.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.OpcUaTagIntegrationRequest> __Marshaller_drivers_OpcUaTagIntegrationRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.OpcUaTagIntegrationRequest.Parser));

    /// <summary>
    /// Unary descriptor for CreateDriver: one request message in, one reply message out. The four
    /// CreateDriver client overloads and both server bindings use this single static instance, so
    /// they always agree on the route name and marshallers.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.CreateDriverRequest, global::GrpcProto.Protos.CreateDriverReply> __Method_CreateDriver = new grpc::Method<global::GrpcProto.Protos.CreateDriverRequest, global::GrpcProto.Protos.CreateDriverReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CreateDriver",
        __Marshaller_drivers_CreateDriverRequest,
        __Marshaller_drivers_CreateDriverReply);

    /// <summary>
    /// Unary descriptor for DeleteDriver. The string "DeleteDriver" must match the route name the
    /// server registered, or calls fail with Unimplemented.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.DeleteDriverRequest, global::GrpcProto.Protos.DeleteDriverReply> __Method_DeleteDriver = new grpc::Method<global::GrpcProto.Protos.DeleteDriverRequest, global::GrpcProto.Protos.DeleteDriverReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DeleteDriver",
        __Marshaller_drivers_DeleteDriverRequest,
        __Marshaller_drivers_DeleteDriverReply);

    /// <summary>
    /// Unary descriptor for AppendTagsDriver. It pairs that route name with the AppendTagsDriver
    /// request and reply marshallers.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.AppendTagsDriverRequest, global::GrpcProto.Protos.AppendTagsDriverReply> __Method_AppendTagsDriver = new grpc::Method<global::GrpcProto.Protos.AppendTagsDriverRequest, global::GrpcProto.Protos.AppendTagsDriverReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "AppendTagsDriver",
        __Marshaller_drivers_AppendTagsDriverRequest,
        __Marshaller_drivers_AppendTagsDriverReply);

    /// <summary>
    /// Unary descriptor for RemoveTagsDriver. The client calls and the server binding for tag
    /// removal are all keyed by this object.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.RemoveTagsDriverRequest, global::GrpcProto.Protos.RemoveTagsDriverReply> __Method_RemoveTagsDriver = new grpc::Method<global::GrpcProto.Protos.RemoveTagsDriverRequest, global::GrpcProto.Protos.RemoveTagsDriverReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RemoveTagsDriver",
        __Marshaller_drivers_RemoveTagsDriverRequest,
        __Marshaller_drivers_RemoveTagsDriverReply);

    /// <summary>
    /// Unary descriptor for SetTriggerOnRead. Being unary, the route exchanges exactly one request
    /// and one reply per call.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.SetTriggerOnReadRequest, global::GrpcProto.Protos.SetTriggerOnReadReply> __Method_SetTriggerOnRead = new grpc::Method<global::GrpcProto.Protos.SetTriggerOnReadRequest, global::GrpcProto.Protos.SetTriggerOnReadReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetTriggerOnRead",
        __Marshaller_drivers_SetTriggerOnReadRequest,
        __Marshaller_drivers_SetTriggerOnReadReply);

    /// <summary>
    /// Unary descriptor for SetRefreshTimeOnRead. It ties that route name to the refresh-time
    /// request and reply marshallers.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.SetRefreshTimeOnReadRequest, global::GrpcProto.Protos.SetRefreshTimeOnReadReply> __Method_SetRefreshTimeOnRead = new grpc::Method<global::GrpcProto.Protos.SetRefreshTimeOnReadRequest, global::GrpcProto.Protos.SetRefreshTimeOnReadReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetRefreshTimeOnRead",
        __Marshaller_drivers_SetRefreshTimeOnReadRequest,
        __Marshaller_drivers_SetRefreshTimeOnReadReply);

    /// <summary>
    /// Unary descriptor for SetTriggerOnWrite. It is used by both ends and matches the server only
    /// if the service and route names agree.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.SetTriggerOnWriteRequest, global::GrpcProto.Protos.SetTriggerOnWriteReply> __Method_SetTriggerOnWrite = new grpc::Method<global::GrpcProto.Protos.SetTriggerOnWriteRequest, global::GrpcProto.Protos.SetTriggerOnWriteReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetTriggerOnWrite",
        __Marshaller_drivers_SetTriggerOnWriteRequest,
        __Marshaller_drivers_SetTriggerOnWriteReply);

    /// <summary>
    /// Unary descriptor for SetTagChangedOnWrite. It joins that route name to the tag-changed
    /// request and reply marshallers.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.SetTagChangedOnWriteRequest, global::GrpcProto.Protos.SetTagChangedOnWriteReply> __Method_SetTagChangedOnWrite = new grpc::Method<global::GrpcProto.Protos.SetTagChangedOnWriteRequest, global::GrpcProto.Protos.SetTagChangedOnWriteReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetTagChangedOnWrite",
        __Marshaller_drivers_SetTagChangedOnWriteRequest,
        __Marshaller_drivers_SetTagChangedOnWriteReply);

    /// <summary>
    /// Unary descriptor for GetDriverHeader, the single-header lookup route. It uses the
    /// GetDriverHeader marshallers for both directions.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetDriverHeaderRequest, global::GrpcProto.Protos.GetDriverHeaderReply> __Method_GetDriverHeader = new grpc::Method<global::GrpcProto.Protos.GetDriverHeaderRequest, global::GrpcProto.Protos.GetDriverHeaderReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetDriverHeader",
        __Marshaller_drivers_GetDriverHeaderRequest,
        __Marshaller_drivers_GetDriverHeaderReply);

    /// <summary>
    /// Unary descriptor for GetDriverTagsList. The whole tag list comes back in one reply, not as a
    /// stream.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetDriverTagsListRequest, global::GrpcProto.Protos.GetDriverTagsListReply> __Method_GetDriverTagsList = new grpc::Method<global::GrpcProto.Protos.GetDriverTagsListRequest, global::GrpcProto.Protos.GetDriverTagsListReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetDriverTagsList",
        __Marshaller_drivers_GetDriverTagsListRequest,
        __Marshaller_drivers_GetDriverTagsListReply);

    /// <summary>
    /// Unary descriptor for SetDriverHeaders. It connects that route name to the SetDriverHeaders
    /// request and reply marshallers.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.SetDriverHeadersRequest, global::GrpcProto.Protos.SetDriverHeadersReply> __Method_SetDriverHeaders = new grpc::Method<global::GrpcProto.Protos.SetDriverHeadersRequest, global::GrpcProto.Protos.SetDriverHeadersReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetDriverHeaders",
        __Marshaller_drivers_SetDriverHeadersRequest,
        __Marshaller_drivers_SetDriverHeadersReply);

    /// <summary>
    /// Unary descriptor for GetOpcUaTagIntegrationContext. It pairs that route with its own context
    /// request and reply marshallers.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetOpcUaTagIntegrationContextRequest, global::GrpcProto.Protos.GetOpcUaTagIntegrationContextReply> __Method_GetOpcUaTagIntegrationContext = new grpc::Method<global::GrpcProto.Protos.GetOpcUaTagIntegrationContextRequest, global::GrpcProto.Protos.GetOpcUaTagIntegrationContextReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetOpcUaTagIntegrationContext",
        __Marshaller_drivers_GetOpcUaTagIntegrationContextRequest,
        __Marshaller_drivers_GetOpcUaTagIntegrationContextReply);

    /// <summary>
    /// Unary descriptor for TagIntegration. Its reply marshaller is the same instance that the
    /// OpcUaTagIntegration descriptor below also uses.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.TagIntegrationRequest, global::GrpcProto.Protos.TagIntegrationReply> __Method_TagIntegration = new grpc::Method<global::GrpcProto.Protos.TagIntegrationRequest, global::GrpcProto.Protos.TagIntegrationReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "TagIntegration",
        __Marshaller_drivers_TagIntegrationRequest,
        __Marshaller_drivers_TagIntegrationReply);

    /// <summary>
    /// Unary descriptor for OpcUaTagIntegration. Its reply type is TagIntegrationReply, the same
    /// type and marshaller as TagIntegration, so code handling either reply can be shared. Only the
    /// request type and the route name differ between the two.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.OpcUaTagIntegrationRequest, global::GrpcProto.Protos.TagIntegrationReply> __Method_OpcUaTagIntegration = new grpc::Method<global::GrpcProto.Protos.OpcUaTagIntegrationRequest, global::GrpcProto.Protos.TagIntegrationReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "OpcUaTagIntegration",
        __Marshaller_drivers_OpcUaTagIntegrationRequest,
        __Marshaller_drivers_TagIntegrationReply);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      // Returns the first service of the descriptor held by DriversReflection. This relies on
      // Drivers being the service declared at position zero of that descriptor.
      get { return global::GrpcProto.Protos.DriversReflection.Descriptor.Services[0]; }
    }

    /// <summary>Base class for server-side implementations of Drivers</summary>
    [grpc::BindServiceMethod(typeof(Drivers), "BindService")]
    public abstract partial class DriversBase
    {
      /// <summary>
      /// create a new driver
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.CreateDriverReply> CreateDriver(global::GrpcProto.Protos.CreateDriverRequest request, grpc::ServerCallContext context)
      {
        // Default CreateDriver handler. The thrown exception reaches the caller as an
        // Unimplemented status with empty detail. A derived service overrides this method to serve
        // the route, and because binding goes through virtual dispatch, the override is the one
        // that runs.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// delete a driver
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.DeleteDriverReply> DeleteDriver(global::GrpcProto.Protos.DeleteDriverRequest request, grpc::ServerCallContext context)
      {
        // Default DeleteDriver handler. Unless it is overridden, every DeleteDriver call fails
        // with Unimplemented and no message.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// append tags to a specific driver
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.AppendTagsDriverReply> AppendTagsDriver(global::GrpcProto.Protos.AppendTagsDriverRequest request, grpc::ServerCallContext context)
      {
        // Default AppendTagsDriver handler. Without an override the route stays registered but
        // always answers Unimplemented.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// remove tags from a specific driver
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.RemoveTagsDriverReply> RemoveTagsDriver(global::GrpcProto.Protos.RemoveTagsDriverRequest request, grpc::ServerCallContext context)
      {
        // Default RemoveTagsDriver handler. A subclass must override it for tag removal to do
        // anything beyond returning an Unimplemented status.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Enable a driver to trigger a Tag onread
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.SetTriggerOnReadReply> SetTriggerOnRead(global::GrpcProto.Protos.SetTriggerOnReadRequest request, grpc::ServerCallContext context)
      {
        // Default SetTriggerOnRead handler. The RpcException is turned into a status for the
        // client instead of crashing the server call.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Sets the refresh time for a driver to refresh its tags.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.SetRefreshTimeOnReadReply> SetRefreshTimeOnRead(global::GrpcProto.Protos.SetRefreshTimeOnReadRequest request, grpc::ServerCallContext context)
      {
        // Default SetRefreshTimeOnRead handler. It answers Unimplemented until a derived class
        // replaces it.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Enable a driver to trigger a Tag onwrite
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.SetTriggerOnWriteReply> SetTriggerOnWrite(global::GrpcProto.Protos.SetTriggerOnWriteRequest request, grpc::ServerCallContext context)
      {
        // Default SetTriggerOnWrite handler. Overrides return a task of SetTriggerOnWriteReply,
        // and the reply marshaller encodes that result for the client.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Enable a driver to signal a Tag change onwrite
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.SetTagChangedOnWriteReply> SetTagChangedOnWrite(global::GrpcProto.Protos.SetTagChangedOnWriteRequest request, grpc::ServerCallContext context)
      {
        // Default SetTagChangedOnWrite handler. Without an override, callers get Unimplemented
        // with an empty detail string.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Retrieves a specific driver header
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetDriverHeaderReply> GetDriverHeader(global::GrpcProto.Protos.GetDriverHeaderRequest request, grpc::ServerCallContext context)
      {
        // Default GetDriverHeader handler. An override must complete its task with a
        // GetDriverHeaderReply, because that is the only type the reply marshaller accepts.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Retrieves a driver tag list
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetDriverTagsListReply> GetDriverTagsList(global::GrpcProto.Protos.GetDriverTagsListRequest request, grpc::ServerCallContext context)
      {
        // Default GetDriverTagsList handler. It throws synchronously rather than returning a
        // faulted task, and either way the caller sees Unimplemented.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// sets driver headers
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.SetDriverHeadersReply> SetDriverHeaders(global::GrpcProto.Protos.SetDriverHeadersRequest request, grpc::ServerCallContext context)
      {
        // Default SetDriverHeaders handler. It stays Unimplemented until a subclass provides the
        // update logic.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Retrieves the OPC-UA certificate and Sec.Policy
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetOpcUaTagIntegrationContextReply> GetOpcUaTagIntegrationContext(global::GrpcProto.Protos.GetOpcUaTagIntegrationContextRequest request, grpc::ServerCallContext context)
      {
        // Default GetOpcUaTagIntegrationContext handler. Callers receive Unimplemented until the
        // certificate and policy lookup is overridden.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Retrieves the tag registry (tags configurations) for a specific tag
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.TagIntegrationReply> TagIntegration(global::GrpcProto.Protos.TagIntegrationRequest request, grpc::ServerCallContext context)
      {
        // Default TagIntegration handler. An override completes with a TagIntegrationReply, the
        // same reply type that OpcUaTagIntegration returns.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.TagIntegrationReply> OpcUaTagIntegration(global::GrpcProto.Protos.OpcUaTagIntegrationRequest request, grpc::ServerCallContext context)
      {
        // Default OpcUaTagIntegration handler. It takes an OpcUaTagIntegrationRequest but must
        // produce a TagIntegrationReply, matching the shared reply marshaller.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for Drivers</summary>
    public partial class DriversClient : grpc::ClientBase<DriversClient>
    {
      /// <summary>Creates a new client for Drivers</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public DriversClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for Drivers that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public DriversClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected DriversClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected DriversClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      /// <summary>
      /// create a new driver
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.CreateDriverReply CreateDriver(global::GrpcProto.Protos.CreateDriverRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Packs the optional headers, deadline and cancellation token into one CallOptions and
        // hands it to the overload below, so both blocking paths share one sending point. With all
        // defaults the call sends no extra metadata, has no deadline and cannot be cancelled.
        return CreateDriver(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// create a new driver
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.CreateDriverReply CreateDriver(global::GrpcProto.Protos.CreateDriverRequest request, grpc::CallOptions options)
      {
        // Blocks the calling thread until CreateDriver answers, then returns the decoded
        // CreateDriverReply. A non-OK status arrives as an RpcException instead of a reply. The
        // null host leaves the choice of target to the channel.
        return CallInvoker.BlockingUnaryCall(__Method_CreateDriver, null, options, request);
      }
      /// <summary>
      /// create a new driver
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.CreateDriverReply> CreateDriverAsync(global::GrpcProto.Protos.CreateDriverRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Async counterpart of the packing overload. It builds CallOptions from the loose
        // arguments and forwards to CreateDriverAsync with options, returning immediately.
        return CreateDriverAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// create a new driver
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.CreateDriverReply> CreateDriverAsync(global::GrpcProto.Protos.CreateDriverRequest request, grpc::CallOptions options)
      {
        // Starts CreateDriver without blocking the caller. The returned AsyncUnaryCall can be
        // awaited for the reply and also gives access to response headers, status and trailers.
        // Dispose it once the call is finished.
        return CallInvoker.AsyncUnaryCall(__Method_CreateDriver, null, options, request);
      }
      /// <summary>
      /// delete a driver
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.DeleteDriverReply DeleteDriver(global::GrpcProto.Protos.DeleteDriverRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Builds CallOptions from the three optional arguments and forwards to the blocking
        // DeleteDriver overload. A passed deadline or token therefore behaves the same as one set
        // through CallOptions directly.
        return DeleteDriver(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// delete a driver
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.DeleteDriverReply DeleteDriver(global::GrpcProto.Protos.DeleteDriverRequest request, grpc::CallOptions options)
      {
        // Sends the DeleteDriver request with the DeleteDriver descriptor and waits for the reply.
        // If the deadline passes or the token is cancelled first, an RpcException is thrown
        // instead.
        return CallInvoker.BlockingUnaryCall(__Method_DeleteDriver, null, options, request);
      }
      /// <summary>
      /// delete a driver
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.DeleteDriverReply> DeleteDriverAsync(global::GrpcProto.Protos.DeleteDriverRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Async form of the packing overload for DeleteDriver. It only wraps the arguments and
        // forwards to the options-based async method.
        return DeleteDriverAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// delete a driver
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.DeleteDriverReply> DeleteDriverAsync(global::GrpcProto.Protos.DeleteDriverRequest request, grpc::CallOptions options)
      {
        // Begins DeleteDriver asynchronously. Awaiting the returned call yields DeleteDriverReply
        // or throws RpcException on a failed status.
        return CallInvoker.AsyncUnaryCall(__Method_DeleteDriver, null, options, request);
      }
      /// <summary>
      /// append tags to a specific driver
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.AppendTagsDriverReply AppendTagsDriver(global::GrpcProto.Protos.AppendTagsDriverRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Wraps headers, deadline and token into CallOptions and calls the blocking
        // AppendTagsDriver overload that takes options.
        return AppendTagsDriver(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// append tags to a specific driver
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.AppendTagsDriverReply AppendTagsDriver(global::GrpcProto.Protos.AppendTagsDriverRequest request, grpc::CallOptions options)
      {
        // Blocking AppendTagsDriver call through the client's CallInvoker. The request is encoded
        // by the AppendTagsDriver request marshaller, and the reply is decoded before it is
        // returned.
        return CallInvoker.BlockingUnaryCall(__Method_AppendTagsDriver, null, options, request);
      }
      /// <summary>
      /// append tags to a specific driver
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.AppendTagsDriverReply> AppendTagsDriverAsync(global::GrpcProto.Protos.AppendTagsDriverRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Packs the loose arguments into CallOptions for the asynchronous AppendTagsDriver path,
        // so the async and blocking forms accept the same options.
        return AppendTagsDriverAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// append tags to a specific driver
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.AppendTagsDriverReply> AppendTagsDriverAsync(global::GrpcProto.Protos.AppendTagsDriverRequest request, grpc::CallOptions options)
      {
        // Starts AppendTagsDriver asynchronously. The caller must await the returned call to see
        // the reply or any error status.
        return CallInvoker.AsyncUnaryCall(__Method_AppendTagsDriver, null, options, request);
      }
      /// <summary>
      /// remove tags from a specific driver
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.RemoveTagsDriverReply RemoveTagsDriver(global::GrpcProto.Protos.RemoveTagsDriverRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Forwards RemoveTagsDriver to its CallOptions overload after combining headers, deadline
        // and cancellation token.
        return RemoveTagsDriver(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// remove tags from a specific driver
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.RemoveTagsDriverReply RemoveTagsDriver(global::GrpcProto.Protos.RemoveTagsDriverRequest request, grpc::CallOptions options)
      {
        // Blocks until RemoveTagsDriver completes and returns RemoveTagsDriverReply. Failure
        // statuses surface as RpcException.
        return CallInvoker.BlockingUnaryCall(__Method_RemoveTagsDriver, null, options, request);
      }
      /// <summary>
      /// remove tags from a specific driver
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.RemoveTagsDriverReply> RemoveTagsDriverAsync(global::GrpcProto.Protos.RemoveTagsDriverRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Async packing overload for RemoveTagsDriver. It builds CallOptions and forwards without
        // starting any extra work of its own.
        return RemoveTagsDriverAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// remove tags from a specific driver
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.RemoveTagsDriverReply> RemoveTagsDriverAsync(global::GrpcProto.Protos.RemoveTagsDriverRequest request, grpc::CallOptions options)
      {
        // Issues RemoveTagsDriver without blocking, using the same descriptor as the blocking
        // form. Only the waiting behaviour differs.
        return CallInvoker.AsyncUnaryCall(__Method_RemoveTagsDriver, null, options, request);
      }
      /// <summary>
      /// Enable a driver to trigger a Tag onread
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SetTriggerOnReadReply SetTriggerOnRead(global::GrpcProto.Protos.SetTriggerOnReadRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Combines the optional arguments into CallOptions and forwards to the blocking
        // SetTriggerOnRead overload.
        return SetTriggerOnRead(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Enable a driver to trigger a Tag onread
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SetTriggerOnReadReply SetTriggerOnRead(global::GrpcProto.Protos.SetTriggerOnReadRequest request, grpc::CallOptions options)
      {
        // Sends SetTriggerOnRead and waits for SetTriggerOnReadReply on the calling thread. Use
        // the async form on threads that must not block.
        return CallInvoker.BlockingUnaryCall(__Method_SetTriggerOnRead, null, options, request);
      }
      /// <summary>
      /// Enable a driver to trigger a Tag onread
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SetTriggerOnReadReply> SetTriggerOnReadAsync(global::GrpcProto.Protos.SetTriggerOnReadRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Async packing overload for SetTriggerOnRead. It converts the loose arguments into
        // CallOptions and forwards.
        return SetTriggerOnReadAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Enable a driver to trigger a Tag onread
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SetTriggerOnReadReply> SetTriggerOnReadAsync(global::GrpcProto.Protos.SetTriggerOnReadRequest request, grpc::CallOptions options)
      {
        // Starts SetTriggerOnRead asynchronously and returns the call handle, which completes with
        // SetTriggerOnReadReply.
        return CallInvoker.AsyncUnaryCall(__Method_SetTriggerOnRead, null, options, request);
      }
      /// <summary>
      /// Sets the refresh time for a driver to refresh its tags.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SetRefreshTimeOnReadReply SetRefreshTimeOnRead(global::GrpcProto.Protos.SetRefreshTimeOnReadRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Packs headers, deadline and token into CallOptions and forwards to the blocking
        // SetRefreshTimeOnRead overload.
        return SetRefreshTimeOnRead(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Sets the refresh time for a driver to refresh its tags.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SetRefreshTimeOnReadReply SetRefreshTimeOnRead(global::GrpcProto.Protos.SetRefreshTimeOnReadRequest request, grpc::CallOptions options)
      {
        // Blocking SetRefreshTimeOnRead call. The refresh-time request is encoded, sent as one
        // unary message, and the decoded reply is returned.
        return CallInvoker.BlockingUnaryCall(__Method_SetRefreshTimeOnRead, null, options, request);
      }
      /// <summary>
      /// Sets the refresh time for a driver to refresh its tags.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SetRefreshTimeOnReadReply> SetRefreshTimeOnReadAsync(global::GrpcProto.Protos.SetRefreshTimeOnReadRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Async packing overload for SetRefreshTimeOnRead. It forwards through the options-based
        // async method, so only one path talks to the invoker.
        return SetRefreshTimeOnReadAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Sets the refresh time for a driver to refresh its tags.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SetRefreshTimeOnReadReply> SetRefreshTimeOnReadAsync(global::GrpcProto.Protos.SetRefreshTimeOnReadRequest request, grpc::CallOptions options)
      {
        // Starts SetRefreshTimeOnRead without waiting. Errors such as an expired deadline show up
        // when the returned call is awaited.
        return CallInvoker.AsyncUnaryCall(__Method_SetRefreshTimeOnRead, null, options, request);
      }
      /// <summary>
      /// Enable a driver to trigger a Tag onwrite
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SetTriggerOnWriteReply SetTriggerOnWrite(global::GrpcProto.Protos.SetTriggerOnWriteRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Forwards SetTriggerOnWrite with the three optional arguments folded into a single
        // CallOptions value.
        return SetTriggerOnWrite(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Enable a driver to trigger a Tag onwrite
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SetTriggerOnWriteReply SetTriggerOnWrite(global::GrpcProto.Protos.SetTriggerOnWriteRequest request, grpc::CallOptions options)
      {
        // Waits on the calling thread for SetTriggerOnWrite to complete and returns the decoded
        // SetTriggerOnWriteReply.
        return CallInvoker.BlockingUnaryCall(__Method_SetTriggerOnWrite, null, options, request);
      }
      /// <summary>
      /// Enable a driver to trigger a Tag onwrite
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SetTriggerOnWriteReply> SetTriggerOnWriteAsync(global::GrpcProto.Protos.SetTriggerOnWriteRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Async packing overload for SetTriggerOnWrite. It builds CallOptions and delegates to the
        // overload below.
        return SetTriggerOnWriteAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Enable a driver to trigger a Tag onwrite
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SetTriggerOnWriteReply> SetTriggerOnWriteAsync(global::GrpcProto.Protos.SetTriggerOnWriteRequest request, grpc::CallOptions options)
      {
        // Issues SetTriggerOnWrite asynchronously through the CallInvoker, with no host override.
        return CallInvoker.AsyncUnaryCall(__Method_SetTriggerOnWrite, null, options, request);
      }
      /// <summary>
      /// Enable a driver to signal a Tag change onwrite
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SetTagChangedOnWriteReply SetTagChangedOnWrite(global::GrpcProto.Protos.SetTagChangedOnWriteRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Packs headers, deadline and token and forwards to the blocking SetTagChangedOnWrite
        // overload that takes options.
        return SetTagChangedOnWrite(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Enable a driver to signal a Tag change onwrite
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SetTagChangedOnWriteReply SetTagChangedOnWrite(global::GrpcProto.Protos.SetTagChangedOnWriteRequest request, grpc::CallOptions options)
      {
        // Blocking SetTagChangedOnWrite call. It returns SetTagChangedOnWriteReply or throws
        // RpcException on any non-OK status.
        return CallInvoker.BlockingUnaryCall(__Method_SetTagChangedOnWrite, null, options, request);
      }
      /// <summary>
      /// Enable a driver to signal a Tag change onwrite
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SetTagChangedOnWriteReply> SetTagChangedOnWriteAsync(global::GrpcProto.Protos.SetTagChangedOnWriteRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Async packing overload for SetTagChangedOnWrite. It wraps the arguments into CallOptions
        // and forwards.
        return SetTagChangedOnWriteAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Enable a driver to signal a Tag change onwrite
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SetTagChangedOnWriteReply> SetTagChangedOnWriteAsync(global::GrpcProto.Protos.SetTagChangedOnWriteRequest request, grpc::CallOptions options)
      {
        // Starts SetTagChangedOnWrite asynchronously and returns the call object for the caller to
        // await and dispose.
        return CallInvoker.AsyncUnaryCall(__Method_SetTagChangedOnWrite, null, options, request);
      }
      /// <summary>
      /// Retrieves a specific driver header
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetDriverHeaderReply GetDriverHeader(global::GrpcProto.Protos.GetDriverHeaderRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Combines headers, deadline and cancellation token and calls the blocking GetDriverHeader
        // overload.
        return GetDriverHeader(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Retrieves a specific driver header
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetDriverHeaderReply GetDriverHeader(global::GrpcProto.Protos.GetDriverHeaderRequest request, grpc::CallOptions options)
      {
        // Sends GetDriverHeaderRequest and blocks until the header reply is decoded, or until a
        // failed status is raised as RpcException.
        return CallInvoker.BlockingUnaryCall(__Method_GetDriverHeader, null, options, request);
      }
      /// <summary>
      /// Retrieves a specific driver header
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetDriverHeaderReply> GetDriverHeaderAsync(global::GrpcProto.Protos.GetDriverHeaderRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Async packing overload for GetDriverHeader. It converts the optional arguments into
        // CallOptions before forwarding.
        return GetDriverHeaderAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Retrieves a specific driver header
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetDriverHeaderReply> GetDriverHeaderAsync(global::GrpcProto.Protos.GetDriverHeaderRequest request, grpc::CallOptions options)
      {
        // Starts the GetDriverHeader lookup without blocking. The reply arrives when the returned
        // call is awaited.
        return CallInvoker.AsyncUnaryCall(__Method_GetDriverHeader, null, options, request);
      }
      /// <summary>
      /// Retrieves a driver tag list
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetDriverTagsListReply GetDriverTagsList(global::GrpcProto.Protos.GetDriverTagsListRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Packs the optional arguments into CallOptions and forwards to the blocking
        // GetDriverTagsList overload.
        return GetDriverTagsList(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Retrieves a driver tag list
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetDriverTagsListReply GetDriverTagsList(global::GrpcProto.Protos.GetDriverTagsListRequest request, grpc::CallOptions options)
      {
        // Blocks until GetDriverTagsList returns. The full list comes back decoded as one
        // GetDriverTagsListReply.
        return CallInvoker.BlockingUnaryCall(__Method_GetDriverTagsList, null, options, request);
      }
      /// <summary>
      /// Retrieves a driver tag list
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetDriverTagsListReply> GetDriverTagsListAsync(global::GrpcProto.Protos.GetDriverTagsListRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Async packing overload for GetDriverTagsList. It forwards to the options-based async
        // method.
        return GetDriverTagsListAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Retrieves a driver tag list
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetDriverTagsListReply> GetDriverTagsListAsync(global::GrpcProto.Protos.GetDriverTagsListRequest request, grpc::CallOptions options)
      {
        // Begins GetDriverTagsList asynchronously through the CallInvoker, using the shared
        // descriptor and no host override.
        return CallInvoker.AsyncUnaryCall(__Method_GetDriverTagsList, null, options, request);
      }
      /// <summary>
      /// sets driver headers
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SetDriverHeadersReply SetDriverHeaders(global::GrpcProto.Protos.SetDriverHeadersRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Folds headers, deadline and token into CallOptions and forwards to the blocking
        // SetDriverHeaders overload.
        return SetDriverHeaders(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// sets driver headers
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SetDriverHeadersReply SetDriverHeaders(global::GrpcProto.Protos.SetDriverHeadersRequest request, grpc::CallOptions options)
      {
        // Blocking SetDriverHeaders call. It waits for and returns SetDriverHeadersReply, or
        // throws RpcException if the server answers with an error status.
        return CallInvoker.BlockingUnaryCall(__Method_SetDriverHeaders, null, options, request);
      }
      /// <summary>
      /// sets driver headers
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SetDriverHeadersReply> SetDriverHeadersAsync(global::GrpcProto.Protos.SetDriverHeadersRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Async packing overload for SetDriverHeaders. It only builds CallOptions and forwards.
        return SetDriverHeadersAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// sets driver headers
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SetDriverHeadersReply> SetDriverHeadersAsync(global::GrpcProto.Protos.SetDriverHeadersRequest request, grpc::CallOptions options)
      {
        // Starts SetDriverHeaders without waiting and returns the AsyncUnaryCall for the caller to
        // await.
        return CallInvoker.AsyncUnaryCall(__Method_SetDriverHeaders, null, options, request);
      }
      /// <summary>
      /// Retrieves the OPC-UA certificate and Sec.Policy
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetOpcUaTagIntegrationContextReply GetOpcUaTagIntegrationContext(global::GrpcProto.Protos.GetOpcUaTagIntegrationContextRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Combines the optional arguments into CallOptions and forwards to the blocking
        // GetOpcUaTagIntegrationContext overload.
        return GetOpcUaTagIntegrationContext(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Retrieves the OPC-UA certificate and Sec.Policy
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetOpcUaTagIntegrationContextReply GetOpcUaTagIntegrationContext(global::GrpcProto.Protos.GetOpcUaTagIntegrationContextRequest request, grpc::CallOptions options)
      {
        // Blocks until GetOpcUaTagIntegrationContext answers and returns its decoded context
        // reply.
        return CallInvoker.BlockingUnaryCall(__Method_GetOpcUaTagIntegrationContext, null, options, request);
      }
      /// <summary>
      /// Retrieves the OPC-UA certificate and Sec.Policy
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetOpcUaTagIntegrationContextReply> GetOpcUaTagIntegrationContextAsync(global::GrpcProto.Protos.GetOpcUaTagIntegrationContextRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Async packing overload for GetOpcUaTagIntegrationContext. It wraps headers, deadline and
        // token before forwarding.
        return GetOpcUaTagIntegrationContextAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Retrieves the OPC-UA certificate and Sec.Policy
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetOpcUaTagIntegrationContextReply> GetOpcUaTagIntegrationContextAsync(global::GrpcProto.Protos.GetOpcUaTagIntegrationContextRequest request, grpc::CallOptions options)
      {
        // Starts GetOpcUaTagIntegrationContext asynchronously, using the same descriptor as the
        // blocking overload.
        return CallInvoker.AsyncUnaryCall(__Method_GetOpcUaTagIntegrationContext, null, options, request);
      }
      /// <summary>
      /// Retrieves the tag registry (tags configurations) for a specific tag
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.TagIntegrationReply TagIntegration(global::GrpcProto.Protos.TagIntegrationRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Packs headers, deadline and token into CallOptions and forwards to the blocking
        // TagIntegration overload.
        return TagIntegration(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Retrieves the tag registry (tags configurations) for a specific tag
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.TagIntegrationReply TagIntegration(global::GrpcProto.Protos.TagIntegrationRequest request, grpc::CallOptions options)
      {
        // Blocking TagIntegration call. It sends TagIntegrationRequest and returns the decoded
        // TagIntegrationReply.
        return CallInvoker.BlockingUnaryCall(__Method_TagIntegration, null, options, request);
      }
      /// <summary>
      /// Retrieves the tag registry (tags configurations) for a specific tag
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.TagIntegrationReply> TagIntegrationAsync(global::GrpcProto.Protos.TagIntegrationRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Async packing overload for TagIntegration. It turns the loose arguments into CallOptions
        // and forwards.
        return TagIntegrationAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Retrieves the tag registry (tags configurations) for a specific tag
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.TagIntegrationReply> TagIntegrationAsync(global::GrpcProto.Protos.TagIntegrationRequest request, grpc::CallOptions options)
      {
        // Starts TagIntegration asynchronously. The reply type is the same TagIntegrationReply
        // that OpcUaTagIntegration yields.
        return CallInvoker.AsyncUnaryCall(__Method_TagIntegration, null, options, request);
      }
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.TagIntegrationReply OpcUaTagIntegration(global::GrpcProto.Protos.OpcUaTagIntegrationRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Folds the optional arguments into CallOptions and forwards to the blocking
        // OpcUaTagIntegration overload.
        return OpcUaTagIntegration(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.TagIntegrationReply OpcUaTagIntegration(global::GrpcProto.Protos.OpcUaTagIntegrationRequest request, grpc::CallOptions options)
      {
        // Sends OpcUaTagIntegrationRequest and blocks for the reply. That reply is decoded as
        // TagIntegrationReply by the shared reply marshaller.
        return CallInvoker.BlockingUnaryCall(__Method_OpcUaTagIntegration, null, options, request);
      }
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.TagIntegrationReply> OpcUaTagIntegrationAsync(global::GrpcProto.Protos.OpcUaTagIntegrationRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Async packing overload for OpcUaTagIntegration. It builds CallOptions and forwards to
        // the overload below.
        return OpcUaTagIntegrationAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.TagIntegrationReply> OpcUaTagIntegrationAsync(global::GrpcProto.Protos.OpcUaTagIntegrationRequest request, grpc::CallOptions options)
      {
        // Starts OpcUaTagIntegration asynchronously. Awaiting the call yields a
        // TagIntegrationReply or throws RpcException on a failed status.
        return CallInvoker.AsyncUnaryCall(__Method_OpcUaTagIntegration, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected override DriversClient NewInstance(ClientBaseConfiguration configuration)
      {
        // ClientBase calls this when it builds a reconfigured copy of the client. Returning a
        // DriversClient keeps the copy's type, so every route method stays available on it.
        return new DriversClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static grpc::ServerServiceDefinition BindService(DriversBase serviceImpl)
    {
      // Builds a service definition holding all fourteen routes, each paired with the
      // implementation's method of the same name. Because those methods are virtual, the passed
      // object's overrides are what run, and any route it leaves alone answers Unimplemented.
      // Unlike the binder overload, this one has no null check, so it needs a real implementation.
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_CreateDriver, serviceImpl.CreateDriver)
          .AddMethod(__Method_DeleteDriver, serviceImpl.DeleteDriver)
          .AddMethod(__Method_AppendTagsDriver, serviceImpl.AppendTagsDriver)
          .AddMethod(__Method_RemoveTagsDriver, serviceImpl.RemoveTagsDriver)
          .AddMethod(__Method_SetTriggerOnRead, serviceImpl.SetTriggerOnRead)
          .AddMethod(__Method_SetRefreshTimeOnRead, serviceImpl.SetRefreshTimeOnRead)
          .AddMethod(__Method_SetTriggerOnWrite, serviceImpl.SetTriggerOnWrite)
          .AddMethod(__Method_SetTagChangedOnWrite, serviceImpl.SetTagChangedOnWrite)
          .AddMethod(__Method_GetDriverHeader, serviceImpl.GetDriverHeader)
          .AddMethod(__Method_GetDriverTagsList, serviceImpl.GetDriverTagsList)
          .AddMethod(__Method_SetDriverHeaders, serviceImpl.SetDriverHeaders)
          .AddMethod(__Method_GetOpcUaTagIntegrationContext, serviceImpl.GetOpcUaTagIntegrationContext)
          .AddMethod(__Method_TagIntegration, serviceImpl.TagIntegration)
          .AddMethod(__Method_OpcUaTagIntegration, serviceImpl.OpcUaTagIntegration).Build();
    }

    /// <summary>Registers service methods with a service binder; a null implementation registers the method descriptors only.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static void BindService(grpc::ServiceBinderBase serviceBinder, DriversBase serviceImpl)
    {
      // The handler is wrapped in an explicit UnaryServerMethod delegate so the binder receives a
      // typed handler. When serviceImpl is null, the binder gets only the descriptor, which is
      // enough to learn the route and its marshallers.
      serviceBinder.AddMethod(__Method_CreateDriver, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.CreateDriverRequest, global::GrpcProto.Protos.CreateDriverReply>(serviceImpl.CreateDriver));
      // Binds DeleteDriver in the same way, with the same null rule.
      serviceBinder.AddMethod(__Method_DeleteDriver, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.DeleteDriverRequest, global::GrpcProto.Protos.DeleteDriverReply>(serviceImpl.DeleteDriver));
      // Binds AppendTagsDriver to its descriptor, or registers the descriptor alone when no
      // implementation is given.
      serviceBinder.AddMethod(__Method_AppendTagsDriver, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.AppendTagsDriverRequest, global::GrpcProto.Protos.AppendTagsDriverReply>(serviceImpl.AppendTagsDriver));
      // Binds RemoveTagsDriver. Leaving any line out would leave that route unknown to the server.
      serviceBinder.AddMethod(__Method_RemoveTagsDriver, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.RemoveTagsDriverRequest, global::GrpcProto.Protos.RemoveTagsDriverReply>(serviceImpl.RemoveTagsDriver));
      // Binds SetTriggerOnRead with the typed delegate for its request and reply pair.
      serviceBinder.AddMethod(__Method_SetTriggerOnRead, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.SetTriggerOnReadRequest, global::GrpcProto.Protos.SetTriggerOnReadReply>(serviceImpl.SetTriggerOnRead));
      // Binds SetRefreshTimeOnRead, following the same null-aware pattern as the lines above.
      serviceBinder.AddMethod(__Method_SetRefreshTimeOnRead, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.SetRefreshTimeOnReadRequest, global::GrpcProto.Protos.SetRefreshTimeOnReadReply>(serviceImpl.SetRefreshTimeOnRead));
      // Binds SetTriggerOnWrite to the implementation's virtual method.
      serviceBinder.AddMethod(__Method_SetTriggerOnWrite, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.SetTriggerOnWriteRequest, global::GrpcProto.Protos.SetTriggerOnWriteReply>(serviceImpl.SetTriggerOnWrite));
      // Binds SetTagChangedOnWrite. The delegate's type arguments must match the descriptor's
      // request and reply types.
      serviceBinder.AddMethod(__Method_SetTagChangedOnWrite, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.SetTagChangedOnWriteRequest, global::GrpcProto.Protos.SetTagChangedOnWriteReply>(serviceImpl.SetTagChangedOnWrite));
      // Binds GetDriverHeader, or registers its descriptor only when serviceImpl is null.
      serviceBinder.AddMethod(__Method_GetDriverHeader, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetDriverHeaderRequest, global::GrpcProto.Protos.GetDriverHeaderReply>(serviceImpl.GetDriverHeader));
      // Binds GetDriverTagsList to its handler.
      serviceBinder.AddMethod(__Method_GetDriverTagsList, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetDriverTagsListRequest, global::GrpcProto.Protos.GetDriverTagsListReply>(serviceImpl.GetDriverTagsList));
      // Binds SetDriverHeaders with its typed unary delegate.
      serviceBinder.AddMethod(__Method_SetDriverHeaders, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.SetDriverHeadersRequest, global::GrpcProto.Protos.SetDriverHeadersReply>(serviceImpl.SetDriverHeaders));
      // Binds GetOpcUaTagIntegrationContext, following the same pattern.
      serviceBinder.AddMethod(__Method_GetOpcUaTagIntegrationContext, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetOpcUaTagIntegrationContextRequest, global::GrpcProto.Protos.GetOpcUaTagIntegrationContextReply>(serviceImpl.GetOpcUaTagIntegrationContext));
      // Binds TagIntegration. Its reply type matches the OpcUaTagIntegration binding that follows.
      serviceBinder.AddMethod(__Method_TagIntegration, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.TagIntegrationRequest, global::GrpcProto.Protos.TagIntegrationReply>(serviceImpl.TagIntegration));
      // Binds OpcUaTagIntegration, whose delegate pairs OpcUaTagIntegrationRequest with the shared
      // TagIntegrationReply type.
      serviceBinder.AddMethod(__Method_OpcUaTagIntegration, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.OpcUaTagIntegrationRequest, global::GrpcProto.Protos.TagIntegrationReply>(serviceImpl.OpcUaTagIntegration));
    }

  }
}
#endregion
