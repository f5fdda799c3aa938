/*
 * Sets up both ends of a gRPC service called alarms.Alarms, whose requests and replies are
 * Protocol Buffers messages. Each remote method is described once by a static Method object. That
 * object couples the method's name, its call type and a pair of marshallers, and these objects are
 * the only state the client and server sides share. AlarmsClient sends each call through its
 * CallInvoker, either blocking or asynchronously. BindService connects the overridable handlers of
 * an AlarmsBase subclass to the same Method objects on the server. Every method is a single
 * request and single reply call except CheckEventsStream, which streams replies.
 */
#pragma warning disable 0414, 1591, 8981
#region Designer generated code

using grpc = global::Grpc.Core;

namespace GrpcProto.Protos {
  /// <summary>
  /// A static holder with no per-call state, so every client and server in the process reads the
  /// same marshaller and Method objects. Static field initializers run from top to bottom. That is
  /// why __ServiceName and all the marshallers come before the Method fields that read them. If a
  /// Method field were moved above its marshallers, it would capture null marshallers when the type
  /// initializes.
  /// </summary>
  public static class Alarms
  {
    /// <summary>
    /// The fully qualified service name, package first and then service, and the first half of
    /// every call path. Joined with a method name it gives paths such as
    /// /alarms.Alarms/CreateAlarm. Client and server must use the same string, including case.
    /// Otherwise the server does not recognise the path and answers with an unimplemented status.
    /// </summary>
    static readonly string __ServiceName = "alarms.Alarms";

    /// <summary>
    /// The one serializer used by every marshaller in this type, so changing it changes how every
    /// request and reply is encoded. It either writes straight into the transport buffer or makes a
    /// plain byte array copy. Each branch completes the serialization context once and no more.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static void __Helper_SerializeMessage(global::Google.Protobuf.IMessage message, grpc::SerializationContext context)
    {
      // Messages that implement IBufferMessage can write directly into an IBufferWriter. Other
      // messages can only produce a byte array, so they take the fallback at the end of the
      // method.
      if (message is global::Google.Protobuf.IBufferMessage)
      {
        // The size is computed before any byte is written, so the context knows the payload length
        // in advance. For example, if CalculateSize returns 12, the context is told 12 and exactly
        // 12 encoded bytes follow.
        context.SetPayloadLength(message.CalculateSize());
        // Encodes the message into the buffer the context hands out, with no intermediate array.
        global::Google.Protobuf.MessageExtensions.WriteTo(message, context.GetBufferWriter());
        // Marks the payload written through the buffer writer as finished; without this call the
        // transport has no complete message to send.
        context.Complete();
        // Returns early so the fallback Complete call below is not made a second time on a context
        // that is already complete.
        return;
      }
      // Fallback for messages without buffer support: the whole message is encoded into a new
      // array and passed to Complete in one step. A null message cannot be encoded on this path,
      // so handlers and callers must always supply a message object.
      context.Complete(global::Google.Protobuf.MessageExtensions.ToByteArray(message));
    }

    /// <summary>
    /// A cache holding one reflection answer per message type. A generic class has a separate set
    /// of static fields for each closed type, so the IsAssignableFrom test runs at most once for
    /// each message type T, not on every deserialization.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static class __Helper_MessageCache<T>
    {
      /// <summary>
      /// True when T can be treated as IBufferMessage; __Helper_DeserializeMessage reads it to pick
      /// a parsing path. For CreateAlarmRequest, the value lives in
      /// __Helper_MessageCache&lt;CreateAlarmRequest&gt; and is reused for every later
      /// CreateAlarmRequest that is parsed.
      /// </summary>
      public static readonly bool IsBufferMessage = global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(global::Google.Protobuf.IBufferMessage)).IsAssignableFrom(typeof(T));
    }

    /// <summary>
    /// The shared deserializer, reached through the lambdas in the marshaller fields together with
    /// the parser of the matching message type. The generic constraint ties the parser and the
    /// result to the same type, so the ReadGetEventsReply marshaller can only ever produce
    /// ReadGetEventsReply objects.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static T __Helper_DeserializeMessage<T>(grpc::DeserializationContext context, global::Google.Protobuf.MessageParser<T> parser) where T : global::Google.Protobuf.IMessage<T>
    {
      // The branch comes from the cached flag, not from the incoming bytes, so a given message
      // type always takes the same path.
      if (__Helper_MessageCache<T>.IsBufferMessage)
      {
        // Parses directly from the payload as a ReadOnlySequence, which may span several segments,
        // without first gathering it into one array.
        return parser.ParseFrom(context.PayloadAsReadOnlySequence());
      }
      // Fallback path: the payload is copied into a new byte array and the parser reads that.
      // Bytes that are not a valid encoding make ParseFrom throw rather than return a partly
      // filled message.
      return parser.ParseFrom(context.PayloadAsNewBuffer());
    }

    /// <summary>
    /// Each marshaller pairs the shared serializer with a deserializer bound to one message Parser.
    /// The request and reply marshallers of a method must match the types the other side actually
    /// sends. Given the parser of a different message, this marshaller would read incoming bytes
    /// against the wrong field layout.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitializeGetAlarmsItemsRequest> __Marshaller_alarms_InitializeGetAlarmsItemsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.InitializeGetAlarmsItemsRequest.Parser));
    /// <summary>
    /// The reply side of the first method. The client uses this same object to decode what the
    /// server returns, and the server uses it to encode that reply.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitializeGetAlarmsItemsReply> __Marshaller_alarms_InitializeGetAlarmsItemsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.InitializeGetAlarmsItemsReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadGetAlarmsItemsRequest> __Marshaller_alarms_ReadGetAlarmsItemsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ReadGetAlarmsItemsRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadGetAlarmsItemsReply> __Marshaller_alarms_ReadGetAlarmsItemsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ReadGetAlarmsItemsReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeGetAlarmsItemsRequest> __Marshaller_alarms_FinalizeGetAlarmsItemsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.FinalizeGetAlarmsItemsRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeGetAlarmsItemsReply> __Marshaller_alarms_FinalizeGetAlarmsItemsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.FinalizeGetAlarmsItemsReply.Parser));
    /// <summary>
    /// The getOldestEvent message types begin with a lowercase letter and are used exactly as
    /// spelled. Renaming one means updating this marshaller, the Method field, the server handler
    /// and the client overloads together.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.getOldestEventRequest> __Marshaller_alarms_getOldestEventRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.getOldestEventRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.getOldestEventReply> __Marshaller_alarms_getOldestEventReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.getOldestEventReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitializeGetEventsRequest> __Marshaller_alarms_InitializeGetEventsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.InitializeGetEventsRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitializeGetEventsReply> __Marshaller_alarms_InitializeGetEventsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.InitializeGetEventsReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadGetEventsRequest> __Marshaller_alarms_ReadGetEventsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ReadGetEventsRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadGetEventsReply> __Marshaller_alarms_ReadGetEventsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ReadGetEventsReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeGetEventsRequest> __Marshaller_alarms_FinalizeGetEventsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.FinalizeGetEventsRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeGetEventsReply> __Marshaller_alarms_FinalizeGetEventsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.FinalizeGetEventsReply.Parser));
    /// <summary>
    /// No marshaller is shared between methods, even where the messages look alike; setEvent and
    /// SetEventProperties each decode only their own request and reply types.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.setEventRequest> __Marshaller_alarms_setEventRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.setEventRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.setEventReply> __Marshaller_alarms_setEventReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.setEventReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateAlarmRequest> __Marshaller_alarms_CreateAlarmRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.CreateAlarmRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateAlarmReply> __Marshaller_alarms_CreateAlarmReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.CreateAlarmReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DeleteAlarmRequest> __Marshaller_alarms_DeleteAlarmRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DeleteAlarmRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DeleteAlarmReply> __Marshaller_alarms_DeleteAlarmReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DeleteAlarmReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.UpdateTagsAlarmsRequest> __Marshaller_alarms_UpdateTagsAlarmsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.UpdateTagsAlarmsRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.UpdateTagsAlarmsReply> __Marshaller_alarms_UpdateTagsAlarmsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.UpdateTagsAlarmsReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RemoveTagsAlarmsRequest> __Marshaller_alarms_RemoveTagsAlarmsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.RemoveTagsAlarmsRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RemoveTagsAlarmsReply> __Marshaller_alarms_RemoveTagsAlarmsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.RemoveTagsAlarmsReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetAlarmHistoryTagsListAlarmRequest> __Marshaller_alarms_GetAlarmHistoryTagsListAlarmRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetAlarmHistoryTagsListAlarmRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetAlarmHistoryTagsListAlarmReply> __Marshaller_alarms_GetAlarmHistoryTagsListAlarmReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetAlarmHistoryTagsListAlarmReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetAlarmHistoryHeaderAlarmRequest> __Marshaller_alarms_GetAlarmHistoryHeaderAlarmRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetAlarmHistoryHeaderAlarmRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetAlarmHistoryHeaderAlarmReply> __Marshaller_alarms_GetAlarmHistoryHeaderAlarmReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetAlarmHistoryHeaderAlarmReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetEventPropertiesRequest> __Marshaller_alarms_GetEventPropertiesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetEventPropertiesRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetEventPropertiesReply> __Marshaller_alarms_GetEventPropertiesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetEventPropertiesReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetEventPropertiesRequest> __Marshaller_alarms_SetEventPropertiesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SetEventPropertiesRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetEventPropertiesReply> __Marshaller_alarms_SetEventPropertiesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SetEventPropertiesReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetAlarmHistoryTagPropertiesRequest> __Marshaller_alarms_GetAlarmHistoryTagPropertiesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetAlarmHistoryTagPropertiesRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetAlarmHistoryTagPropertiesReply> __Marshaller_alarms_GetAlarmHistoryTagPropertiesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetAlarmHistoryTagPropertiesReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetAlarmHistoryHeaderRequest> __Marshaller_alarms_SetAlarmHistoryHeaderRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SetAlarmHistoryHeaderRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetAlarmHistoryHeaderReply> __Marshaller_alarms_SetAlarmHistoryHeaderReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SetAlarmHistoryHeaderReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetAlarmConfigurationRequest> __Marshaller_alarms_GetAlarmConfigurationRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetAlarmConfigurationRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetAlarmConfigurationReply> __Marshaller_alarms_GetAlarmConfigurationReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetAlarmConfigurationReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitializeGetAlarmConfigurationItemsRequest> __Marshaller_alarms_InitializeGetAlarmConfigurationItemsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.InitializeGetAlarmConfigurationItemsRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitializeGetAlarmConfigurationItemsReply> __Marshaller_alarms_InitializeGetAlarmConfigurationItemsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.InitializeGetAlarmConfigurationItemsReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadGetAlarmConfigurationItemsRequest> __Marshaller_alarms_ReadGetAlarmConfigurationItemsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ReadGetAlarmConfigurationItemsRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadGetAlarmConfigurationItemsReply> __Marshaller_alarms_ReadGetAlarmConfigurationItemsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ReadGetAlarmConfigurationItemsReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeGetAlarmConfigurationItemsRequest> __Marshaller_alarms_FinalizeGetAlarmConfigurationItemsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.FinalizeGetAlarmConfigurationItemsRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeGetAlarmConfigurationItemsReply> __Marshaller_alarms_FinalizeGetAlarmConfigurationItemsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.FinalizeGetAlarmConfigurationItemsReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetCommentaryRequest> __Marshaller_alarms_GetCommentaryRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetCommentaryRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetCommentaryReply> __Marshaller_alarms_GetCommentaryReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetCommentaryReply.Parser));
    /// <summary>
    /// The EvleVelentary request and reply get marshallers in the same way as every other method's
    /// messages; nothing about the pair is handled differently.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EvleVelentaryRequest> __Marshaller_alarms_EvleVelentaryRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.EvleVelentaryRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EvleVelentaryReply> __Marshaller_alarms_EvleVelentaryReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.EvleVelentaryReply.Parser));
    /// <summary>
    /// The request marshaller for the streaming method; it encodes the single request the client
    /// sends to open CheckEventsStream.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CheckEventsStreamRequest> __Marshaller_alarms_CheckEventsStreamRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.CheckEventsStreamRequest.Parser));
    /// <summary>
    /// Runs once for each streamed item: every reply the server writes on CheckEventsStream passes
    /// through this marshaller, so its cost is paid per message rather than per call.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CheckEventsStreamReply> __Marshaller_alarms_CheckEventsStreamReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.CheckEventsStreamReply.Parser));

    /// <summary>
    /// Descriptor for the first call, with the path /alarms.Alarms/InitializeGetAlarmsItems. It
    /// binds the call type, service name, method name and both marshallers into one object, which
    /// AlarmsClient and BindService both pass to the gRPC runtime. Nothing in this type makes
    /// InitializeGetAlarmsItems run before ReadGetAlarmsItems or FinalizeGetAlarmsItems. If they
    /// are meant to run in sequence, no code here keeps that order.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.InitializeGetAlarmsItemsRequest, global::GrpcProto.Protos.InitializeGetAlarmsItemsReply> __Method_InitializeGetAlarmsItems = new grpc::Method<global::GrpcProto.Protos.InitializeGetAlarmsItemsRequest, global::GrpcProto.Protos.InitializeGetAlarmsItemsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "InitializeGetAlarmsItems",
        __Marshaller_alarms_InitializeGetAlarmsItemsRequest,
        __Marshaller_alarms_InitializeGetAlarmsItemsReply);

    /// <summary>
    /// Unary descriptor with the path /alarms.Alarms/ReadGetAlarmsItems. The quoted string in the
    /// third argument is what travels on the wire, not the C# field name.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.ReadGetAlarmsItemsRequest, global::GrpcProto.Protos.ReadGetAlarmsItemsReply> __Method_ReadGetAlarmsItems = new grpc::Method<global::GrpcProto.Protos.ReadGetAlarmsItemsRequest, global::GrpcProto.Protos.ReadGetAlarmsItemsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ReadGetAlarmsItems",
        __Marshaller_alarms_ReadGetAlarmsItemsRequest,
        __Marshaller_alarms_ReadGetAlarmsItemsReply);

    /// <summary>
    /// Path /alarms.Alarms/FinalizeGetAlarmsItems. Renaming the field has no remote effect. Editing
    /// the quoted name breaks calls between a client and a server that no longer agree on it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.FinalizeGetAlarmsItemsRequest, global::GrpcProto.Protos.FinalizeGetAlarmsItemsReply> __Method_FinalizeGetAlarmsItems = new grpc::Method<global::GrpcProto.Protos.FinalizeGetAlarmsItemsRequest, global::GrpcProto.Protos.FinalizeGetAlarmsItemsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "FinalizeGetAlarmsItems",
        __Marshaller_alarms_FinalizeGetAlarmsItemsRequest,
        __Marshaller_alarms_FinalizeGetAlarmsItemsReply);

    /// <summary>
    /// Path /alarms.Alarms/getOldestEvent, with a lowercase g. Method names are matched exactly, so
    /// a server registered under getOldestEvent would not accept a call sent as GetOldestEvent.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.getOldestEventRequest, global::GrpcProto.Protos.getOldestEventReply> __Method_getOldestEvent = new grpc::Method<global::GrpcProto.Protos.getOldestEventRequest, global::GrpcProto.Protos.getOldestEventReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "getOldestEvent",
        __Marshaller_alarms_getOldestEventRequest,
        __Marshaller_alarms_getOldestEventReply);

    /// <summary>
    /// Path /alarms.Alarms/InitializeGetEvents. Like every descriptor here, it is built once when
    /// the type initializes and reused for every call, so it carries no per-call data.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.InitializeGetEventsRequest, global::GrpcProto.Protos.InitializeGetEventsReply> __Method_InitializeGetEvents = new grpc::Method<global::GrpcProto.Protos.InitializeGetEventsRequest, global::GrpcProto.Protos.InitializeGetEventsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "InitializeGetEvents",
        __Marshaller_alarms_InitializeGetEventsRequest,
        __Marshaller_alarms_InitializeGetEventsReply);

    /// <summary>
    /// Path /alarms.Alarms/ReadGetEvents. The MethodType.Unary argument tells the runtime to expect
    /// exactly one request message and exactly one reply message.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.ReadGetEventsRequest, global::GrpcProto.Protos.ReadGetEventsReply> __Method_ReadGetEvents = new grpc::Method<global::GrpcProto.Protos.ReadGetEventsRequest, global::GrpcProto.Protos.ReadGetEventsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ReadGetEvents",
        __Marshaller_alarms_ReadGetEventsRequest,
        __Marshaller_alarms_ReadGetEventsReply);

    /// <summary>
    /// Path /alarms.Alarms/FinalizeGetEvents. Its marshaller arguments must be the
    /// FinalizeGetEvents pair; the generic type arguments make C# type checking reject a marshaller
    /// for any other message type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.FinalizeGetEventsRequest, global::GrpcProto.Protos.FinalizeGetEventsReply> __Method_FinalizeGetEvents = new grpc::Method<global::GrpcProto.Protos.FinalizeGetEventsRequest, global::GrpcProto.Protos.FinalizeGetEventsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "FinalizeGetEvents",
        __Marshaller_alarms_FinalizeGetEventsRequest,
        __Marshaller_alarms_FinalizeGetEventsReply);

    /// <summary>
    /// Path /alarms.Alarms/setEvent, lowercase like getOldestEvent. It is a separate remote method
    /// from SetEventProperties and shares only the service name with it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.setEventRequest, global::GrpcProto.Protos.setEventReply> __Method_setEvent = new grpc::Method<global::GrpcProto.Protos.setEventRequest, global::GrpcProto.Protos.setEventReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "setEvent",
        __Marshaller_alarms_setEventRequest,
        __Marshaller_alarms_setEventReply);

    /// <summary>
    /// Path /alarms.Alarms/CreateAlarm. A blocking client call such as CreateAlarm(request) passes
    /// this object to BlockingUnaryCall, and on the server BindService maps it to
    /// AlarmsBase.CreateAlarm.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.CreateAlarmRequest, global::GrpcProto.Protos.CreateAlarmReply> __Method_CreateAlarm = new grpc::Method<global::GrpcProto.Protos.CreateAlarmRequest, global::GrpcProto.Protos.CreateAlarmReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CreateAlarm",
        __Marshaller_alarms_CreateAlarmRequest,
        __Marshaller_alarms_CreateAlarmReply);

    /// <summary>
    /// Path /alarms.Alarms/DeleteAlarm. The descriptor fixes only the name, call type and message
    /// types; what the call does is decided entirely by the handler.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.DeleteAlarmRequest, global::GrpcProto.Protos.DeleteAlarmReply> __Method_DeleteAlarm = new grpc::Method<global::GrpcProto.Protos.DeleteAlarmRequest, global::GrpcProto.Protos.DeleteAlarmReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DeleteAlarm",
        __Marshaller_alarms_DeleteAlarmRequest,
        __Marshaller_alarms_DeleteAlarmReply);

    /// <summary>
    /// Path /alarms.Alarms/UpdateTagsAlarms. On the server it pairs with the UpdateTagsAlarms
    /// handler, and on the client with the four overloads of the same name.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.UpdateTagsAlarmsRequest, global::GrpcProto.Protos.UpdateTagsAlarmsReply> __Method_UpdateTagsAlarms = new grpc::Method<global::GrpcProto.Protos.UpdateTagsAlarmsRequest, global::GrpcProto.Protos.UpdateTagsAlarmsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "UpdateTagsAlarms",
        __Marshaller_alarms_UpdateTagsAlarmsRequest,
        __Marshaller_alarms_UpdateTagsAlarmsReply);

    /// <summary>
    /// Path /alarms.Alarms/RemoveTagsAlarms. It has its own marshaller pair even though
    /// UpdateTagsAlarms sits beside it, so changes here leave that method untouched.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.RemoveTagsAlarmsRequest, global::GrpcProto.Protos.RemoveTagsAlarmsReply> __Method_RemoveTagsAlarms = new grpc::Method<global::GrpcProto.Protos.RemoveTagsAlarmsRequest, global::GrpcProto.Protos.RemoveTagsAlarmsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RemoveTagsAlarms",
        __Marshaller_alarms_RemoveTagsAlarmsRequest,
        __Marshaller_alarms_RemoveTagsAlarmsReply);

    /// <summary>
    /// Path /alarms.Alarms/GetAlarmHistoryTagsListAlarm. The method name appears in five places:
    /// this descriptor, the base handler, the client overloads and both BindService overloads. All
    /// five must stay in step when the method is renamed or removed.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetAlarmHistoryTagsListAlarmRequest, global::GrpcProto.Protos.GetAlarmHistoryTagsListAlarmReply> __Method_GetAlarmHistoryTagsListAlarm = new grpc::Method<global::GrpcProto.Protos.GetAlarmHistoryTagsListAlarmRequest, global::GrpcProto.Protos.GetAlarmHistoryTagsListAlarmReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetAlarmHistoryTagsListAlarm",
        __Marshaller_alarms_GetAlarmHistoryTagsListAlarmRequest,
        __Marshaller_alarms_GetAlarmHistoryTagsListAlarmReply);

    /// <summary>
    /// Path /alarms.Alarms/GetAlarmHistoryHeaderAlarm. SetAlarmHistoryHeader looks like its
    /// counterpart by name, but it is a separate descriptor with its own message types.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetAlarmHistoryHeaderAlarmRequest, global::GrpcProto.Protos.GetAlarmHistoryHeaderAlarmReply> __Method_GetAlarmHistoryHeaderAlarm = new grpc::Method<global::GrpcProto.Protos.GetAlarmHistoryHeaderAlarmRequest, global::GrpcProto.Protos.GetAlarmHistoryHeaderAlarmReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetAlarmHistoryHeaderAlarm",
        __Marshaller_alarms_GetAlarmHistoryHeaderAlarmRequest,
        __Marshaller_alarms_GetAlarmHistoryHeaderAlarmReply);

    /// <summary>
    /// Path /alarms.Alarms/GetEventProperties. The last argument is the marshaller that decodes
    /// GetEventPropertiesReply on the client.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetEventPropertiesRequest, global::GrpcProto.Protos.GetEventPropertiesReply> __Method_GetEventProperties = new grpc::Method<global::GrpcProto.Protos.GetEventPropertiesRequest, global::GrpcProto.Protos.GetEventPropertiesReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetEventProperties",
        __Marshaller_alarms_GetEventPropertiesRequest,
        __Marshaller_alarms_GetEventPropertiesReply);

    /// <summary>
    /// Path /alarms.Alarms/SetEventProperties. The order of the last two arguments matters: the
    /// request marshaller comes first and the reply marshaller second, matching the generic
    /// parameters.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.SetEventPropertiesRequest, global::GrpcProto.Protos.SetEventPropertiesReply> __Method_SetEventProperties = new grpc::Method<global::GrpcProto.Protos.SetEventPropertiesRequest, global::GrpcProto.Protos.SetEventPropertiesReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetEventProperties",
        __Marshaller_alarms_SetEventPropertiesRequest,
        __Marshaller_alarms_SetEventPropertiesReply);

    /// <summary>
    /// Path /alarms.Alarms/GetAlarmHistoryTagProperties. It is unary, like every method in this
    /// service except CheckEventsStream.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetAlarmHistoryTagPropertiesRequest, global::GrpcProto.Protos.GetAlarmHistoryTagPropertiesReply> __Method_GetAlarmHistoryTagProperties = new grpc::Method<global::GrpcProto.Protos.GetAlarmHistoryTagPropertiesRequest, global::GrpcProto.Protos.GetAlarmHistoryTagPropertiesReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetAlarmHistoryTagProperties",
        __Marshaller_alarms_GetAlarmHistoryTagPropertiesRequest,
        __Marshaller_alarms_GetAlarmHistoryTagPropertiesReply);

    /// <summary>
    /// Path /alarms.Alarms/SetAlarmHistoryHeader. Every descriptor reads __ServiceName, so changing
    /// that one field moves all the paths at once.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.SetAlarmHistoryHeaderRequest, global::GrpcProto.Protos.SetAlarmHistoryHeaderReply> __Method_SetAlarmHistoryHeader = new grpc::Method<global::GrpcProto.Protos.SetAlarmHistoryHeaderRequest, global::GrpcProto.Protos.SetAlarmHistoryHeaderReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetAlarmHistoryHeader",
        __Marshaller_alarms_SetAlarmHistoryHeaderRequest,
        __Marshaller_alarms_SetAlarmHistoryHeaderReply);

    /// <summary>
    /// Path /alarms.Alarms/GetAlarmConfiguration. This is a single-call method, separate from the
    /// three methods ending in ConfigurationItems that follow.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetAlarmConfigurationRequest, global::GrpcProto.Protos.GetAlarmConfigurationReply> __Method_GetAlarmConfiguration = new grpc::Method<global::GrpcProto.Protos.GetAlarmConfigurationRequest, global::GrpcProto.Protos.GetAlarmConfigurationReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetAlarmConfiguration",
        __Marshaller_alarms_GetAlarmConfigurationRequest,
        __Marshaller_alarms_GetAlarmConfigurationReply);

    /// <summary>
    /// Path /alarms.Alarms/InitializeGetAlarmConfigurationItems. It opens a third group of
    /// Initialize, Read and Finalize methods, beside the alarm-item and event groups.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.InitializeGetAlarmConfigurationItemsRequest, global::GrpcProto.Protos.InitializeGetAlarmConfigurationItemsReply> __Method_InitializeGetAlarmConfigurationItems = new grpc::Method<global::GrpcProto.Protos.InitializeGetAlarmConfigurationItemsRequest, global::GrpcProto.Protos.InitializeGetAlarmConfigurationItemsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "InitializeGetAlarmConfigurationItems",
        __Marshaller_alarms_InitializeGetAlarmConfigurationItemsRequest,
        __Marshaller_alarms_InitializeGetAlarmConfigurationItemsReply);

    /// <summary>
    /// Path /alarms.Alarms/ReadGetAlarmConfigurationItems. Each call is a separate unary exchange,
    /// and neither this descriptor nor the client keeps any progress between successive reads.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.ReadGetAlarmConfigurationItemsRequest, global::GrpcProto.Protos.ReadGetAlarmConfigurationItemsReply> __Method_ReadGetAlarmConfigurationItems = new grpc::Method<global::GrpcProto.Protos.ReadGetAlarmConfigurationItemsRequest, global::GrpcProto.Protos.ReadGetAlarmConfigurationItemsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ReadGetAlarmConfigurationItems",
        __Marshaller_alarms_ReadGetAlarmConfigurationItemsRequest,
        __Marshaller_alarms_ReadGetAlarmConfigurationItemsReply);

    /// <summary>
    /// Path /alarms.Alarms/FinalizeGetAlarmConfigurationItems. A client that stops after a read
    /// sends nothing here on its own; the method is reached only by an explicit call.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.FinalizeGetAlarmConfigurationItemsRequest, global::GrpcProto.Protos.FinalizeGetAlarmConfigurationItemsReply> __Method_FinalizeGetAlarmConfigurationItems = new grpc::Method<global::GrpcProto.Protos.FinalizeGetAlarmConfigurationItemsRequest, global::GrpcProto.Protos.FinalizeGetAlarmConfigurationItemsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "FinalizeGetAlarmConfigurationItems",
        __Marshaller_alarms_FinalizeGetAlarmConfigurationItemsRequest,
        __Marshaller_alarms_FinalizeGetAlarmConfigurationItemsReply);

    /// <summary>
    /// Path /alarms.Alarms/GetCommentary: one GetCommentaryRequest goes in and one
    /// GetCommentaryReply comes out.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetCommentaryRequest, global::GrpcProto.Protos.GetCommentaryReply> __Method_GetCommentary = new grpc::Method<global::GrpcProto.Protos.GetCommentaryRequest, global::GrpcProto.Protos.GetCommentaryReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetCommentary",
        __Marshaller_alarms_GetCommentaryRequest,
        __Marshaller_alarms_GetCommentaryReply);

    /// <summary>
    /// Path /alarms.Alarms/EvleVelentary. The name is used exactly as spelled in the call path, the
    /// handler and the client overloads.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.EvleVelentaryRequest, global::GrpcProto.Protos.EvleVelentaryReply> __Method_EvleVelentary = new grpc::Method<global::GrpcProto.Protos.EvleVelentaryRequest, global::GrpcProto.Protos.EvleVelentaryReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "EvleVelentary",
        __Marshaller_alarms_EvleVelentaryRequest,
        __Marshaller_alarms_EvleVelentaryReply);

    /// <summary>
    /// Path /alarms.Alarms/CheckEventsStream. MethodType.ServerStreaming makes this the only method
    /// where the client sends one request and the server may write any number of replies, including
    /// none, before it ends the call.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.CheckEventsStreamRequest, global::GrpcProto.Protos.CheckEventsStreamReply> __Method_CheckEventsStream = new grpc::Method<global::GrpcProto.Protos.CheckEventsStreamRequest, global::GrpcProto.Protos.CheckEventsStreamReply>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "CheckEventsStream",
        __Marshaller_alarms_CheckEventsStreamRequest,
        __Marshaller_alarms_CheckEventsStreamReply);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      // Returns the first service in the Alarms file descriptor. Index 0 is correct only while
      // this service is the first one declared in that file; a service declared before it would
      // shift the index.
      get { return global::GrpcProto.Protos.AlarmsReflection.Descriptor.Services[0]; }
    }

    /// <summary>Base class for server-side implementations of Alarms</summary>
    [grpc::BindServiceMethod(typeof(Alarms), "BindService")]
    public abstract class AlarmsBase
    {
      /// <summary>
      /// Default handler. Every method of AlarmsBase throws an RpcException with
      /// StatusCode.Unimplemented and an empty detail string. A subclass therefore serves only the
      /// calls it overrides, and clients receive an unimplemented status for the rest. The handler
      /// receives the decoded request and a ServerCallContext, which carries the call's deadline,
      /// cancellation token and request headers.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.InitializeGetAlarmsItemsReply> InitializeGetAlarmsItems(global::GrpcProto.Protos.InitializeGetAlarmsItemsRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Override this to serve ReadGetAlarmsItems. BindService builds its delegate through this
      /// virtual method, so the subclass override is what runs, not this body.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.ReadGetAlarmsItemsReply> ReadGetAlarmsItems(global::GrpcProto.Protos.ReadGetAlarmsItemsRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Override this to serve FinalizeGetAlarmsItems. The returned Task must complete with a
      /// reply. An RpcException thrown from an override sends its own status to the client, the
      /// same way the base body sends Unimplemented.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.FinalizeGetAlarmsItemsReply> FinalizeGetAlarmsItems(global::GrpcProto.Protos.FinalizeGetAlarmsItemsRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Server side of getOldestEvent. An override must keep the lowercase name, because C#
      /// matches overrides by exact name; a method called GetOldestEvent would be a new method that
      /// nothing binds.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.getOldestEventReply> getOldestEvent(global::GrpcProto.Protos.getOldestEventRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Handler for InitializeGetEvents. The request arrives already parsed by the
      /// InitializeGetEventsRequest marshaller before this method is entered.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.InitializeGetEventsReply> InitializeGetEvents(global::GrpcProto.Protos.InitializeGetEventsRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Handler for ReadGetEvents. The context's CancellationToken fires when the client cancels
      /// or the deadline passes, so long work can watch it and stop early.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.ReadGetEventsReply> ReadGetEvents(global::GrpcProto.Protos.ReadGetEventsRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Handler for FinalizeGetEvents. The base body never returns a Task; it throws before any
      /// Task exists, and the runtime turns that exception into the call's status.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.FinalizeGetEventsReply> FinalizeGetEvents(global::GrpcProto.Protos.FinalizeGetEventsRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Handler for setEvent. Both BindService overloads refer to it as serviceImpl.setEvent, so
      /// renaming it means editing both of them.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.setEventReply> setEvent(global::GrpcProto.Protos.setEventRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Handler for CreateAlarm. In the client trace, once a call to /alarms.Alarms/CreateAlarm
      /// arrives and its request is decoded, this method or its override runs. The reply it returns
      /// is then encoded with the CreateAlarmReply marshaller.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.CreateAlarmReply> CreateAlarm(global::GrpcProto.Protos.CreateAlarmRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Handler for DeleteAlarm. To reject a particular request with a chosen status, throw an
      /// RpcException carrying that status, just as the base body does with Unimplemented.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.DeleteAlarmReply> DeleteAlarm(global::GrpcProto.Protos.DeleteAlarmRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Handler for UpdateTagsAlarms. An override can send response headers early through
      /// context.WriteResponseHeadersAsync before it returns the reply.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.UpdateTagsAlarmsReply> UpdateTagsAlarms(global::GrpcProto.Protos.UpdateTagsAlarmsRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Handler for RemoveTagsAlarms. Without an override, the method stays registered on the
      /// server but always fails, rather than being absent.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.RemoveTagsAlarmsReply> RemoveTagsAlarms(global::GrpcProto.Protos.RemoveTagsAlarmsRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Handler for GetAlarmHistoryTagsListAlarm. context.Deadline gives the absolute time after
      /// which the client stops waiting for the reply.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetAlarmHistoryTagsListAlarmReply> GetAlarmHistoryTagsListAlarm(global::GrpcProto.Protos.GetAlarmHistoryTagsListAlarmRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Handler for GetAlarmHistoryHeaderAlarm. Metadata the client passes through the headers
      /// parameter of AlarmsClient arrives here as context.RequestHeaders.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetAlarmHistoryHeaderAlarmReply> GetAlarmHistoryHeaderAlarm(global::GrpcProto.Protos.GetAlarmHistoryHeaderAlarmRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Handler for GetEventProperties. An override must complete with a reply object: a null
      /// reply cannot be encoded by __Helper_SerializeMessage and the call fails.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetEventPropertiesReply> GetEventProperties(global::GrpcProto.Protos.GetEventPropertiesRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Handler for SetEventProperties. Every call gets its own request object and context, but
      /// fields on a service instance are shared by all calls that reach that instance.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.SetEventPropertiesReply> SetEventProperties(global::GrpcProto.Protos.SetEventPropertiesRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Handler for GetAlarmHistoryTagProperties. The signature must keep the
      /// Task&lt;GetAlarmHistoryTagPropertiesReply&gt; return type and both parameters, because
      /// BindService builds a UnaryServerMethod delegate that expects exactly that shape.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetAlarmHistoryTagPropertiesReply> GetAlarmHistoryTagProperties(global::GrpcProto.Protos.GetAlarmHistoryTagPropertiesRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Handler for SetAlarmHistoryHeader. An override declared async can await other work before
      /// returning the reply; the runtime waits on the Task it returns.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.SetAlarmHistoryHeaderReply> SetAlarmHistoryHeader(global::GrpcProto.Protos.SetAlarmHistoryHeaderRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Handler for GetAlarmConfiguration, the single-call method that sits beside the three
      /// ConfigurationItems handlers.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetAlarmConfigurationReply> GetAlarmConfiguration(global::GrpcProto.Protos.GetAlarmConfigurationRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Handler for InitializeGetAlarmConfigurationItems. Each call gets a separate
      /// ServerCallContext, so any link between this call and later ReadGetAlarmConfigurationItems
      /// calls must travel in message fields or in state kept by the implementation.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.InitializeGetAlarmConfigurationItemsReply> InitializeGetAlarmConfigurationItems(global::GrpcProto.Protos.InitializeGetAlarmConfigurationItemsRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Handler for ReadGetAlarmConfigurationItems. Nothing here checks call order, so a client
      /// may call this any number of times, before or after the other two.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.ReadGetAlarmConfigurationItemsReply> ReadGetAlarmConfigurationItems(global::GrpcProto.Protos.ReadGetAlarmConfigurationItemsRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Handler for FinalizeGetAlarmConfigurationItems. An exception thrown here becomes the
      /// status of this call only; earlier Initialize or Read calls are not affected.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.FinalizeGetAlarmConfigurationItemsReply> FinalizeGetAlarmConfigurationItems(global::GrpcProto.Protos.FinalizeGetAlarmConfigurationItemsRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Handler for GetCommentary. The context also exposes Peer, a string that identifies the
      /// remote caller.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetCommentaryReply> GetCommentary(global::GrpcProto.Protos.GetCommentaryRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Handler for EvleVelentary. It is named exactly as the descriptor's method, and the name is
      /// used as it stands throughout this type.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.EvleVelentaryReply> EvleVelentary(global::GrpcProto.Protos.EvleVelentaryRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Streaming handler. It returns no reply; instead it writes each CheckEventsStreamReply with
      /// responseStream.WriteAsync, and the call ends when the returned Task completes. Each write
      /// must finish before the next one starts, because the stream writer does not accept a second
      /// write while one is pending. Writing after the Task has completed is not valid.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task CheckEventsStream(global::GrpcProto.Protos.CheckEventsStreamRequest request, grpc::IServerStreamWriter<global::GrpcProto.Protos.CheckEventsStreamReply> responseStream, grpc::ServerCallContext context)
      {
        // As with the unary handlers, without an override the stream fails before any reply is
        // written.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for Alarms</summary>
    public class AlarmsClient : grpc::ClientBase<AlarmsClient>
    {
      /// <summary>Creates a new client for Alarms</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public AlarmsClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for Alarms that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public AlarmsClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected AlarmsClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected AlarmsClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      /// <summary>
      /// Blocking call with loose options: the headers, deadline and cancellation token are packed
      /// into a CallOptions and handed to the CallOptions overload below. Null headers add no
      /// metadata, a null deadline lets the call wait indefinitely, and the default token can never
      /// be cancelled.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.InitializeGetAlarmsItemsReply InitializeGetAlarmsItems(global::GrpcProto.Protos.InitializeGetAlarmsItemsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Calls the virtual CallOptions overload, the one place where the call is actually made. A
        // test double that overrides that overload therefore also changes this one.
        return InitializeGetAlarmsItems(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// CallOptions form of the blocking call. BlockingUnaryCall holds the calling thread until
      /// the reply arrives or the call fails. A non-OK status is thrown as an RpcException carrying
      /// that status code.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.InitializeGetAlarmsItemsReply InitializeGetAlarmsItems(global::GrpcProto.Protos.InitializeGetAlarmsItemsRequest request, grpc::CallOptions options)
      {
        // The null argument is the host; leaving it null lets the channel use its default target.
        return CallInvoker.BlockingUnaryCall(__Method_InitializeGetAlarmsItems, null, options, request);
      }
      /// <summary>
      /// Asynchronous counterpart. Like the blocking form, it only builds a CallOptions and
      /// forwards it, so both forms handle deadline and cancellation in the same way.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.InitializeGetAlarmsItemsReply> InitializeGetAlarmsItemsAsync(global::GrpcProto.Protos.InitializeGetAlarmsItemsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return InitializeGetAlarmsItemsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Returns an AsyncUnaryCall at once without waiting. Await it, or its ResponseAsync, to get
      /// the reply. Disposing it releases the call and cancels it if it has not finished.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.InitializeGetAlarmsItemsReply> InitializeGetAlarmsItemsAsync(global::GrpcProto.Protos.InitializeGetAlarmsItemsRequest request, grpc::CallOptions options)
      {
        // Calls fail only when awaited: a server error does not surface here, but when the
        // returned call object is awaited.
        return CallInvoker.AsyncUnaryCall(__Method_InitializeGetAlarmsItems, null, options, request);
      }

      /// <summary>
      /// Blocking ReadGetAlarmsItems. For example, deadline DateTime.UtcNow.AddSeconds(2) is placed
      /// in the CallOptions. If no reply arrives within two seconds, the call throws an
      /// RpcException with StatusCode.DeadlineExceeded.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ReadGetAlarmsItemsReply ReadGetAlarmsItems(global::GrpcProto.Protos.ReadGetAlarmsItemsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ReadGetAlarmsItems(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Sends one ReadGetAlarmsItemsRequest per call. Repeated reads are separate calls, each with
      /// its own options and its own possible failure.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ReadGetAlarmsItemsReply ReadGetAlarmsItems(global::GrpcProto.Protos.ReadGetAlarmsItemsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_ReadGetAlarmsItems, null, options, request);
      }
      /// <summary>
      /// Asynchronous ReadGetAlarmsItems with loose options. A token cancelled while the call is in
      /// flight ends it with StatusCode.Cancelled.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ReadGetAlarmsItemsReply> ReadGetAlarmsItemsAsync(global::GrpcProto.Protos.ReadGetAlarmsItemsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ReadGetAlarmsItemsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// The CallOptions overloads can carry settings the loose overloads cannot, such as per-call
      /// credentials or wait-for-ready, set through methods on CallOptions.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ReadGetAlarmsItemsReply> ReadGetAlarmsItemsAsync(global::GrpcProto.Protos.ReadGetAlarmsItemsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_ReadGetAlarmsItems, null, options, request);
      }

      /// <summary>
      /// Blocking FinalizeGetAlarmsItems. Like every client method it is virtual. A test double
      /// made with the protected parameterless constructor can override it and return a canned
      /// reply without any channel.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.FinalizeGetAlarmsItemsReply FinalizeGetAlarmsItems(global::GrpcProto.Protos.FinalizeGetAlarmsItemsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return FinalizeGetAlarmsItems(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.FinalizeGetAlarmsItemsReply FinalizeGetAlarmsItems(global::GrpcProto.Protos.FinalizeGetAlarmsItemsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_FinalizeGetAlarmsItems, null, options, request);
      }
      /// <summary>
      /// Asynchronous FinalizeGetAlarmsItems. The returned call object also exposes
      /// ResponseHeadersAsync and GetStatus; GetStatus is valid only after the call has finished.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.FinalizeGetAlarmsItemsReply> FinalizeGetAlarmsItemsAsync(global::GrpcProto.Protos.FinalizeGetAlarmsItemsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return FinalizeGetAlarmsItemsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.FinalizeGetAlarmsItemsReply> FinalizeGetAlarmsItemsAsync(global::GrpcProto.Protos.FinalizeGetAlarmsItemsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_FinalizeGetAlarmsItems, null, options, request);
      }

      /// <summary>
      /// Blocking getOldestEvent. The client method keeps the lowercase name of the remote method
      /// at /alarms.Alarms/getOldestEvent.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.getOldestEventReply getOldestEvent(global::GrpcProto.Protos.getOldestEventRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return getOldestEvent(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.getOldestEventReply getOldestEvent(global::GrpcProto.Protos.getOldestEventRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_getOldestEvent, null, options, request);
      }
      /// <summary>
      /// The Async suffix is appended to the lowercase name, giving getOldestEventAsync; the call
      /// it makes is the same as the blocking form's.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.getOldestEventReply> getOldestEventAsync(global::GrpcProto.Protos.getOldestEventRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return getOldestEventAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.getOldestEventReply> getOldestEventAsync(global::GrpcProto.Protos.getOldestEventRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_getOldestEvent, null, options, request);
      }

      /// <summary>
      /// Blocking InitializeGetEvents. A thread that calls it is tied up for the whole round trip;
      /// the Async overloads leave the thread free.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.InitializeGetEventsReply InitializeGetEvents(global::GrpcProto.Protos.InitializeGetEventsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return InitializeGetEvents(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.InitializeGetEventsReply InitializeGetEvents(global::GrpcProto.Protos.InitializeGetEventsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_InitializeGetEvents, null, options, request);
      }
      /// <summary>
      /// Asynchronous InitializeGetEvents with loose options, forwarding to the CallOptions form in
      /// the same way as the other methods.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.InitializeGetEventsReply> InitializeGetEventsAsync(global::GrpcProto.Protos.InitializeGetEventsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return InitializeGetEventsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.InitializeGetEventsReply> InitializeGetEventsAsync(global::GrpcProto.Protos.InitializeGetEventsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_InitializeGetEvents, null, options, request);
      }

      /// <summary>
      /// Blocking ReadGetEvents. The client has no per-call fields; every call carries all it needs
      /// in its arguments, so one client object can issue many calls.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ReadGetEventsReply ReadGetEvents(global::GrpcProto.Protos.ReadGetEventsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ReadGetEvents(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ReadGetEventsReply ReadGetEvents(global::GrpcProto.Protos.ReadGetEventsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_ReadGetEvents, null, options, request);
      }
      /// <summary>
      /// Metadata passed as headers is attached to this one call only; it does not carry over to
      /// later calls on the same client.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ReadGetEventsReply> ReadGetEventsAsync(global::GrpcProto.Protos.ReadGetEventsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ReadGetEventsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// All calls go through CallInvoker, so any interceptor attached to the invoker or channel
      /// this client was built on sees this call too.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ReadGetEventsReply> ReadGetEventsAsync(global::GrpcProto.Protos.ReadGetEventsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_ReadGetEvents, null, options, request);
      }

      /// <summary>
      /// Blocking FinalizeGetEvents. When it throws, the RpcException carries the Status and the
      /// Trailers, the metadata the server sent at the end of the call.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.FinalizeGetEventsReply FinalizeGetEvents(global::GrpcProto.Protos.FinalizeGetEventsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return FinalizeGetEvents(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.FinalizeGetEventsReply FinalizeGetEvents(global::GrpcProto.Protos.FinalizeGetEventsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_FinalizeGetEvents, null, options, request);
      }
      /// <summary>
      /// Asynchronous FinalizeGetEvents. The reply is available only through the returned call
      /// object; nothing is stored on the client.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.FinalizeGetEventsReply> FinalizeGetEventsAsync(global::GrpcProto.Protos.FinalizeGetEventsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return FinalizeGetEventsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.FinalizeGetEventsReply> FinalizeGetEventsAsync(global::GrpcProto.Protos.FinalizeGetEventsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_FinalizeGetEvents, null, options, request);
      }

      /// <summary>
      /// Blocking setEvent. It keeps the lowercase name of the remote method and is unrelated to
      /// SetEventProperties further down.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.setEventReply setEvent(global::GrpcProto.Protos.setEventRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return setEvent(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.setEventReply setEvent(global::GrpcProto.Protos.setEventRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_setEvent, null, options, request);
      }
      /// <summary>
      /// Asynchronous setEvent with loose options; an already cancelled token ends the call with
      /// StatusCode.Cancelled.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.setEventReply> setEventAsync(global::GrpcProto.Protos.setEventRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return setEventAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.setEventReply> setEventAsync(global::GrpcProto.Protos.setEventRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_setEvent, null, options, request);
      }

      /// <summary>
      /// Blocking CreateAlarm, the start of a trace. CreateAlarm(request, deadline:
      /// DateTime.UtcNow.AddSeconds(5)) becomes a CallOptions with null headers, that deadline and
      /// the default token. The next overload passes it, with __Method_CreateAlarm, to
      /// BlockingUnaryCall. The request is then encoded by the CreateAlarmRequest marshaller and
      /// sent to /alarms.Alarms/CreateAlarm.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.CreateAlarmReply CreateAlarm(global::GrpcProto.Protos.CreateAlarmRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return CreateAlarm(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Where the CreateAlarm trace returns to the client. The reply comes back decoded by the
      /// CreateAlarmReply marshaller, or an RpcException is thrown if the server handler threw or
      /// was never overridden.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.CreateAlarmReply CreateAlarm(global::GrpcProto.Protos.CreateAlarmRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_CreateAlarm, null, options, request);
      }
      /// <summary>
      /// Asynchronous CreateAlarm. The deadline is measured from when it is set, not from when the
      /// result is awaited, so a late await can still find the call already expired.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.CreateAlarmReply> CreateAlarmAsync(global::GrpcProto.Protos.CreateAlarmRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return CreateAlarmAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.CreateAlarmReply> CreateAlarmAsync(global::GrpcProto.Protos.CreateAlarmRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_CreateAlarm, null, options, request);
      }

      /// <summary>
      /// Blocking DeleteAlarm. The reply is a new object parsed from the wire, never the request
      /// object or a shared instance.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.DeleteAlarmReply DeleteAlarm(global::GrpcProto.Protos.DeleteAlarmRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return DeleteAlarm(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.DeleteAlarmReply DeleteAlarm(global::GrpcProto.Protos.DeleteAlarmRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_DeleteAlarm, null, options, request);
      }
      /// <summary>
      /// Asynchronous DeleteAlarm with loose options; the deadline and token act exactly as in the
      /// blocking form.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.DeleteAlarmReply> DeleteAlarmAsync(global::GrpcProto.Protos.DeleteAlarmRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return DeleteAlarmAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.DeleteAlarmReply> DeleteAlarmAsync(global::GrpcProto.Protos.DeleteAlarmRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_DeleteAlarm, null, options, request);
      }

      /// <summary>
      /// Blocking UpdateTagsAlarms. The request is encoded when the call starts, so changing the
      /// request object afterwards does not change what was sent.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.UpdateTagsAlarmsReply UpdateTagsAlarms(global::GrpcProto.Protos.UpdateTagsAlarmsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return UpdateTagsAlarms(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.UpdateTagsAlarmsReply UpdateTagsAlarms(global::GrpcProto.Protos.UpdateTagsAlarmsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_UpdateTagsAlarms, null, options, request);
      }
      /// <summary>
      /// Asynchronous UpdateTagsAlarms. The request is encoded during this call, before the reply
      /// is awaited.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.UpdateTagsAlarmsReply> UpdateTagsAlarmsAsync(global::GrpcProto.Protos.UpdateTagsAlarmsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return UpdateTagsAlarmsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.UpdateTagsAlarmsReply> UpdateTagsAlarmsAsync(global::GrpcProto.Protos.UpdateTagsAlarmsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_UpdateTagsAlarms, null, options, request);
      }

      /// <summary>
      /// Blocking RemoveTagsAlarms. If the server has not overridden the handler, this throws an
      /// RpcException with StatusCode.Unimplemented.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.RemoveTagsAlarmsReply RemoveTagsAlarms(global::GrpcProto.Protos.RemoveTagsAlarmsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RemoveTagsAlarms(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.RemoveTagsAlarmsReply RemoveTagsAlarms(global::GrpcProto.Protos.RemoveTagsAlarmsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_RemoveTagsAlarms, null, options, request);
      }
      /// <summary>
      /// Asynchronous RemoveTagsAlarms, forwarding its loose options to the CallOptions form.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.RemoveTagsAlarmsReply> RemoveTagsAlarmsAsync(global::GrpcProto.Protos.RemoveTagsAlarmsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RemoveTagsAlarmsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.RemoveTagsAlarmsReply> RemoveTagsAlarmsAsync(global::GrpcProto.Protos.RemoveTagsAlarmsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_RemoveTagsAlarms, null, options, request);
      }

      /// <summary>
      /// Blocking GetAlarmHistoryTagsListAlarm. The caller's thread waits here for the full round
      /// trip.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetAlarmHistoryTagsListAlarmReply GetAlarmHistoryTagsListAlarm(global::GrpcProto.Protos.GetAlarmHistoryTagsListAlarmRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetAlarmHistoryTagsListAlarm(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetAlarmHistoryTagsListAlarmReply GetAlarmHistoryTagsListAlarm(global::GrpcProto.Protos.GetAlarmHistoryTagsListAlarmRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetAlarmHistoryTagsListAlarm, null, options, request);
      }
      /// <summary>
      /// Asynchronous GetAlarmHistoryTagsListAlarm. The result can be awaited directly because
      /// AsyncUnaryCall supports await.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetAlarmHistoryTagsListAlarmReply> GetAlarmHistoryTagsListAlarmAsync(global::GrpcProto.Protos.GetAlarmHistoryTagsListAlarmRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetAlarmHistoryTagsListAlarmAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetAlarmHistoryTagsListAlarmReply> GetAlarmHistoryTagsListAlarmAsync(global::GrpcProto.Protos.GetAlarmHistoryTagsListAlarmRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetAlarmHistoryTagsListAlarm, null, options, request);
      }

      /// <summary>
      /// Blocking GetAlarmHistoryHeaderAlarm. The headers given here arrive on the server as
      /// context.RequestHeaders for this call.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetAlarmHistoryHeaderAlarmReply GetAlarmHistoryHeaderAlarm(global::GrpcProto.Protos.GetAlarmHistoryHeaderAlarmRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetAlarmHistoryHeaderAlarm(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetAlarmHistoryHeaderAlarmReply GetAlarmHistoryHeaderAlarm(global::GrpcProto.Protos.GetAlarmHistoryHeaderAlarmRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetAlarmHistoryHeaderAlarm, null, options, request);
      }
      /// <summary>
      /// Asynchronous GetAlarmHistoryHeaderAlarm; the response headers can be read from
      /// ResponseHeadersAsync before the reply itself.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetAlarmHistoryHeaderAlarmReply> GetAlarmHistoryHeaderAlarmAsync(global::GrpcProto.Protos.GetAlarmHistoryHeaderAlarmRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetAlarmHistoryHeaderAlarmAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetAlarmHistoryHeaderAlarmReply> GetAlarmHistoryHeaderAlarmAsync(global::GrpcProto.Protos.GetAlarmHistoryHeaderAlarmRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetAlarmHistoryHeaderAlarm, null, options, request);
      }

      /// <summary>
      /// Blocking GetEventProperties. The request must not be null, since the serializer has no
      /// message to encode.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetEventPropertiesReply GetEventProperties(global::GrpcProto.Protos.GetEventPropertiesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetEventProperties(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetEventPropertiesReply GetEventProperties(global::GrpcProto.Protos.GetEventPropertiesRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetEventProperties, null, options, request);
      }
      /// <summary>
      /// Asynchronous GetEventProperties with loose options, forwarding them to the CallOptions
      /// overload.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetEventPropertiesReply> GetEventPropertiesAsync(global::GrpcProto.Protos.GetEventPropertiesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetEventPropertiesAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetEventPropertiesReply> GetEventPropertiesAsync(global::GrpcProto.Protos.GetEventPropertiesRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetEventProperties, null, options, request);
      }

      /// <summary>
      /// Blocking SetEventProperties. It is a separate remote method from setEvent, although both
      /// names begin with set.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SetEventPropertiesReply SetEventProperties(global::GrpcProto.Protos.SetEventPropertiesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetEventProperties(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SetEventPropertiesReply SetEventProperties(global::GrpcProto.Protos.SetEventPropertiesRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SetEventProperties, null, options, request);
      }
      /// <summary>
      /// Asynchronous SetEventProperties. Disposing the returned object before the reply arrives
      /// cancels the call.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SetEventPropertiesReply> SetEventPropertiesAsync(global::GrpcProto.Protos.SetEventPropertiesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetEventPropertiesAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SetEventPropertiesReply> SetEventPropertiesAsync(global::GrpcProto.Protos.SetEventPropertiesRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SetEventProperties, null, options, request);
      }

      /// <summary>
      /// Blocking GetAlarmHistoryTagProperties, forwarding its loose options to the CallOptions
      /// form.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetAlarmHistoryTagPropertiesReply GetAlarmHistoryTagProperties(global::GrpcProto.Protos.GetAlarmHistoryTagPropertiesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetAlarmHistoryTagProperties(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetAlarmHistoryTagPropertiesReply GetAlarmHistoryTagProperties(global::GrpcProto.Protos.GetAlarmHistoryTagPropertiesRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetAlarmHistoryTagProperties, null, options, request);
      }
      /// <summary>
      /// Asynchronous GetAlarmHistoryTagProperties; once the call has finished, GetStatus reports
      /// how it ended.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetAlarmHistoryTagPropertiesReply> GetAlarmHistoryTagPropertiesAsync(global::GrpcProto.Protos.GetAlarmHistoryTagPropertiesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetAlarmHistoryTagPropertiesAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetAlarmHistoryTagPropertiesReply> GetAlarmHistoryTagPropertiesAsync(global::GrpcProto.Protos.GetAlarmHistoryTagPropertiesRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetAlarmHistoryTagProperties, null, options, request);
      }

      /// <summary>
      /// Blocking SetAlarmHistoryHeader. Each invocation is one unary exchange with
      /// /alarms.Alarms/SetAlarmHistoryHeader.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SetAlarmHistoryHeaderReply SetAlarmHistoryHeader(global::GrpcProto.Protos.SetAlarmHistoryHeaderRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetAlarmHistoryHeader(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SetAlarmHistoryHeaderReply SetAlarmHistoryHeader(global::GrpcProto.Protos.SetAlarmHistoryHeaderRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SetAlarmHistoryHeader, null, options, request);
      }
      /// <summary>
      /// Asynchronous SetAlarmHistoryHeader with loose options, forwarding them to the CallOptions
      /// overload.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SetAlarmHistoryHeaderReply> SetAlarmHistoryHeaderAsync(global::GrpcProto.Protos.SetAlarmHistoryHeaderRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetAlarmHistoryHeaderAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SetAlarmHistoryHeaderReply> SetAlarmHistoryHeaderAsync(global::GrpcProto.Protos.SetAlarmHistoryHeaderRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SetAlarmHistoryHeader, null, options, request);
      }

      /// <summary>
      /// Blocking GetAlarmConfiguration. It is unrelated to the three ConfigurationItems calls and
      /// can be made on its own.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetAlarmConfigurationReply GetAlarmConfiguration(global::GrpcProto.Protos.GetAlarmConfigurationRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetAlarmConfiguration(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetAlarmConfigurationReply GetAlarmConfiguration(global::GrpcProto.Protos.GetAlarmConfigurationRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetAlarmConfiguration, null, options, request);
      }
      /// <summary>
      /// Asynchronous GetAlarmConfiguration, returned at once for the caller to await.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetAlarmConfigurationReply> GetAlarmConfigurationAsync(global::GrpcProto.Protos.GetAlarmConfigurationRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetAlarmConfigurationAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetAlarmConfigurationReply> GetAlarmConfigurationAsync(global::GrpcProto.Protos.GetAlarmConfigurationRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetAlarmConfiguration, null, options, request);
      }

      /// <summary>
      /// Blocking InitializeGetAlarmConfigurationItems. The client does not remember this call, so
      /// any value a later Read call needs must be copied from this reply into that request by the
      /// caller.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.InitializeGetAlarmConfigurationItemsReply InitializeGetAlarmConfigurationItems(global::GrpcProto.Protos.InitializeGetAlarmConfigurationItemsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return InitializeGetAlarmConfigurationItems(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.InitializeGetAlarmConfigurationItemsReply InitializeGetAlarmConfigurationItems(global::GrpcProto.Protos.InitializeGetAlarmConfigurationItemsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_InitializeGetAlarmConfigurationItems, null, options, request);
      }
      /// <summary>
      /// Asynchronous InitializeGetAlarmConfigurationItems. If later calls rely on its reply, await
      /// this call before starting them; nothing here orders them.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.InitializeGetAlarmConfigurationItemsReply> InitializeGetAlarmConfigurationItemsAsync(global::GrpcProto.Protos.InitializeGetAlarmConfigurationItemsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return InitializeGetAlarmConfigurationItemsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.InitializeGetAlarmConfigurationItemsReply> InitializeGetAlarmConfigurationItemsAsync(global::GrpcProto.Protos.InitializeGetAlarmConfigurationItemsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_InitializeGetAlarmConfigurationItems, null, options, request);
      }

      /// <summary>
      /// Blocking ReadGetAlarmConfigurationItems. Each call has its own deadline, so a long series
      /// of reads needs a deadline set on every call, not once for the whole series.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ReadGetAlarmConfigurationItemsReply ReadGetAlarmConfigurationItems(global::GrpcProto.Protos.ReadGetAlarmConfigurationItemsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ReadGetAlarmConfigurationItems(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ReadGetAlarmConfigurationItemsReply ReadGetAlarmConfigurationItems(global::GrpcProto.Protos.ReadGetAlarmConfigurationItemsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_ReadGetAlarmConfigurationItems, null, options, request);
      }
      /// <summary>
      /// Asynchronous ReadGetAlarmConfigurationItems with loose options, forwarding them to the
      /// CallOptions form.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ReadGetAlarmConfigurationItemsReply> ReadGetAlarmConfigurationItemsAsync(global::GrpcProto.Protos.ReadGetAlarmConfigurationItemsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ReadGetAlarmConfigurationItemsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ReadGetAlarmConfigurationItemsReply> ReadGetAlarmConfigurationItemsAsync(global::GrpcProto.Protos.ReadGetAlarmConfigurationItemsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_ReadGetAlarmConfigurationItems, null, options, request);
      }

      /// <summary>
      /// Blocking FinalizeGetAlarmConfigurationItems. It is an ordinary call, and the client does
      /// not make it on its own when a series of reads stops.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.FinalizeGetAlarmConfigurationItemsReply FinalizeGetAlarmConfigurationItems(global::GrpcProto.Protos.FinalizeGetAlarmConfigurationItemsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return FinalizeGetAlarmConfigurationItems(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.FinalizeGetAlarmConfigurationItemsReply FinalizeGetAlarmConfigurationItems(global::GrpcProto.Protos.FinalizeGetAlarmConfigurationItemsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_FinalizeGetAlarmConfigurationItems, null, options, request);
      }
      /// <summary>
      /// Asynchronous FinalizeGetAlarmConfigurationItems; a failure is seen only when the returned
      /// object is awaited.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.FinalizeGetAlarmConfigurationItemsReply> FinalizeGetAlarmConfigurationItemsAsync(global::GrpcProto.Protos.FinalizeGetAlarmConfigurationItemsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return FinalizeGetAlarmConfigurationItemsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.FinalizeGetAlarmConfigurationItemsReply> FinalizeGetAlarmConfigurationItemsAsync(global::GrpcProto.Protos.FinalizeGetAlarmConfigurationItemsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_FinalizeGetAlarmConfigurationItems, null, options, request);
      }

      /// <summary>
      /// Blocking GetCommentary, forwarding its loose options to the CallOptions form.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetCommentaryReply GetCommentary(global::GrpcProto.Protos.GetCommentaryRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetCommentary(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetCommentaryReply GetCommentary(global::GrpcProto.Protos.GetCommentaryRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetCommentary, null, options, request);
      }
      /// <summary>
      /// Asynchronous GetCommentary; cancelling the token after the reply has arrived has no effect
      /// on the result.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetCommentaryReply> GetCommentaryAsync(global::GrpcProto.Protos.GetCommentaryRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetCommentaryAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetCommentaryReply> GetCommentaryAsync(global::GrpcProto.Protos.GetCommentaryRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetCommentary, null, options, request);
      }

      /// <summary>
      /// Blocking EvleVelentary, named exactly as the remote method it calls.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.EvleVelentaryReply EvleVelentary(global::GrpcProto.Protos.EvleVelentaryRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return EvleVelentary(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.EvleVelentaryReply EvleVelentary(global::GrpcProto.Protos.EvleVelentaryRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_EvleVelentary, null, options, request);
      }
      /// <summary>
      /// Asynchronous EvleVelentary with loose options, forwarding them to the CallOptions
      /// overload.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.EvleVelentaryReply> EvleVelentaryAsync(global::GrpcProto.Protos.EvleVelentaryRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return EvleVelentaryAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.EvleVelentaryReply> EvleVelentaryAsync(global::GrpcProto.Protos.EvleVelentaryRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_EvleVelentary, null, options, request);
      }

      /// <summary>
      /// Opens the stream with loose options. A typical read loop is while (await
      /// call.ResponseStream.MoveNext(token)) { use call.ResponseStream.Current }. MoveNext returns
      /// false once the server handler completes. If the server never overrode the handler,
      /// MoveNext throws an RpcException with StatusCode.Unimplemented.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncServerStreamingCall<global::GrpcProto.Protos.CheckEventsStreamReply> CheckEventsStream(global::GrpcProto.Protos.CheckEventsStreamRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return CheckEventsStream(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// CallOptions form of the streaming call. The deadline covers the whole stream, not each
      /// item, so a long stream needs a deadline far enough away or none at all.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncServerStreamingCall<global::GrpcProto.Protos.CheckEventsStreamReply> CheckEventsStream(global::GrpcProto.Protos.CheckEventsStreamRequest request, grpc::CallOptions options)
      {
        // Starts the call and sends the single request. Replies are read through ResponseStream,
        // and disposing the call object before the stream ends cancels it.
        return CallInvoker.AsyncServerStreamingCall(__Method_CheckEventsStream, null, options, request);
      }
      /// <summary>
      /// ClientBase calls this when it needs a copy of the client with a changed configuration, as
      /// WithHost does. It returns a plain AlarmsClient, so a subclass of AlarmsClient gets the
      /// base type back unless it overrides this method too.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected override AlarmsClient NewInstance(ClientBaseConfiguration configuration)
      {
        return new AlarmsClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static grpc::ServerServiceDefinition BindService(AlarmsBase serviceImpl)
    {
      // Builds a ServerServiceDefinition for hosts that take a finished definition. Each Method
      // object is paired with a delegate bound to serviceImpl: UnaryServerMethod for the unary
      // calls and ServerStreamingServerMethod for CheckEventsStream. serviceImpl must not be null
      // here, because binding its methods into delegates fails on a null reference. A subclass
      // that overrides only CreateAlarm still has every method registered; all other calls reach
      // the base handlers.
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_InitializeGetAlarmsItems, new grpc::UnaryServerMethod<global::GrpcProto.Protos.InitializeGetAlarmsItemsRequest, global::GrpcProto.Protos.InitializeGetAlarmsItemsReply>(serviceImpl.InitializeGetAlarmsItems))
          .AddMethod(__Method_ReadGetAlarmsItems, new grpc::UnaryServerMethod<global::GrpcProto.Protos.ReadGetAlarmsItemsRequest, global::GrpcProto.Protos.ReadGetAlarmsItemsReply>(serviceImpl.ReadGetAlarmsItems))
          .AddMethod(__Method_FinalizeGetAlarmsItems, new grpc::UnaryServerMethod<global::GrpcProto.Protos.FinalizeGetAlarmsItemsRequest, global::GrpcProto.Protos.FinalizeGetAlarmsItemsReply>(serviceImpl.FinalizeGetAlarmsItems))
          .AddMethod(__Method_getOldestEvent, new grpc::UnaryServerMethod<global::GrpcProto.Protos.getOldestEventRequest, global::GrpcProto.Protos.getOldestEventReply>(serviceImpl.getOldestEvent))
          .AddMethod(__Method_InitializeGetEvents, new grpc::UnaryServerMethod<global::GrpcProto.Protos.InitializeGetEventsRequest, global::GrpcProto.Protos.InitializeGetEventsReply>(serviceImpl.InitializeGetEvents))
          .AddMethod(__Method_ReadGetEvents, new grpc::UnaryServerMethod<global::GrpcProto.Protos.ReadGetEventsRequest, global::GrpcProto.Protos.ReadGetEventsReply>(serviceImpl.ReadGetEvents))
          .AddMethod(__Method_FinalizeGetEvents, new grpc::UnaryServerMethod<global::GrpcProto.Protos.FinalizeGetEventsRequest, global::GrpcProto.Protos.FinalizeGetEventsReply>(serviceImpl.FinalizeGetEvents))
          .AddMethod(__Method_setEvent, new grpc::UnaryServerMethod<global::GrpcProto.Protos.setEventRequest, global::GrpcProto.Protos.setEventReply>(serviceImpl.setEvent))
          .AddMethod(__Method_CreateAlarm, new grpc::UnaryServerMethod<global::GrpcProto.Protos.CreateAlarmRequest, global::GrpcProto.Protos.CreateAlarmReply>(serviceImpl.CreateAlarm))
          .AddMethod(__Method_DeleteAlarm, new grpc::UnaryServerMethod<global::GrpcProto.Protos.DeleteAlarmRequest, global::GrpcProto.Protos.DeleteAlarmReply>(serviceImpl.DeleteAlarm))
          .AddMethod(__Method_UpdateTagsAlarms, new grpc::UnaryServerMethod<global::GrpcProto.Protos.UpdateTagsAlarmsRequest, global::GrpcProto.Protos.UpdateTagsAlarmsReply>(serviceImpl.UpdateTagsAlarms))
          .AddMethod(__Method_RemoveTagsAlarms, new grpc::UnaryServerMethod<global::GrpcProto.Protos.RemoveTagsAlarmsRequest, global::GrpcProto.Protos.RemoveTagsAlarmsReply>(serviceImpl.RemoveTagsAlarms))
          .AddMethod(__Method_GetAlarmHistoryTagsListAlarm, new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetAlarmHistoryTagsListAlarmRequest, global::GrpcProto.Protos.GetAlarmHistoryTagsListAlarmReply>(serviceImpl.GetAlarmHistoryTagsListAlarm))
          .AddMethod(__Method_GetAlarmHistoryHeaderAlarm, new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetAlarmHistoryHeaderAlarmRequest, global::GrpcProto.Protos.GetAlarmHistoryHeaderAlarmReply>(serviceImpl.GetAlarmHistoryHeaderAlarm))
          .AddMethod(__Method_GetEventProperties, new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetEventPropertiesRequest, global::GrpcProto.Protos.GetEventPropertiesReply>(serviceImpl.GetEventProperties))
          .AddMethod(__Method_SetEventProperties, new grpc::UnaryServerMethod<global::GrpcProto.Protos.SetEventPropertiesRequest, global::GrpcProto.Protos.SetEventPropertiesReply>(serviceImpl.SetEventProperties))
          .AddMethod(__Method_GetAlarmHistoryTagProperties, new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetAlarmHistoryTagPropertiesRequest, global::GrpcProto.Protos.GetAlarmHistoryTagPropertiesReply>(serviceImpl.GetAlarmHistoryTagProperties))
          .AddMethod(__Method_SetAlarmHistoryHeader, new grpc::UnaryServerMethod<global::GrpcProto.Protos.SetAlarmHistoryHeaderRequest, global::GrpcProto.Protos.SetAlarmHistoryHeaderReply>(serviceImpl.SetAlarmHistoryHeader))
          .AddMethod(__Method_GetAlarmConfiguration, new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetAlarmConfigurationRequest, global::GrpcProto.Protos.GetAlarmConfigurationReply>(serviceImpl.GetAlarmConfiguration))
          .AddMethod(__Method_InitializeGetAlarmConfigurationItems, new grpc::UnaryServerMethod<global::GrpcProto.Protos.InitializeGetAlarmConfigurationItemsRequest, global::GrpcProto.Protos.InitializeGetAlarmConfigurationItemsReply>(serviceImpl.InitializeGetAlarmConfigurationItems))
          .AddMethod(__Method_ReadGetAlarmConfigurationItems, new grpc::UnaryServerMethod<global::GrpcProto.Protos.ReadGetAlarmConfigurationItemsRequest, global::GrpcProto.Protos.ReadGetAlarmConfigurationItemsReply>(serviceImpl.ReadGetAlarmConfigurationItems))
          .AddMethod(__Method_FinalizeGetAlarmConfigurationItems, new grpc::UnaryServerMethod<global::GrpcProto.Protos.FinalizeGetAlarmConfigurationItemsRequest, global::GrpcProto.Protos.FinalizeGetAlarmConfigurationItemsReply>(serviceImpl.FinalizeGetAlarmConfigurationItems))
          .AddMethod(__Method_GetCommentary, new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetCommentaryRequest, global::GrpcProto.Protos.GetCommentaryReply>(serviceImpl.GetCommentary))
          .AddMethod(__Method_EvleVelentary, new grpc::UnaryServerMethod<global::GrpcProto.Protos.EvleVelentaryRequest, global::GrpcProto.Protos.EvleVelentaryReply>(serviceImpl.EvleVelentary))
          .AddMethod(__Method_CheckEventsStream, new grpc::ServerStreamingServerMethod<global::GrpcProto.Protos.CheckEventsStreamRequest, global::GrpcProto.Protos.CheckEventsStreamReply>(serviceImpl.CheckEventsStream))
          .Build();
    }

    /// <summary>Registers the service methods with the given binder.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static void BindService(grpc::ServiceBinderBase serviceBinder, AlarmsBase serviceImpl)
    {
      // Binder overload: each method is reported to serviceBinder, which decides what to do with
      // it. A null serviceImpl is accepted; each method is then added with a null handler, so a
      // caller can list the methods without an instance. The BindServiceMethod attribute on
      // AlarmsBase names BindService, and this two-argument overload is the one that takes a
      // ServiceBinderBase.
      serviceBinder.AddMethod(__Method_InitializeGetAlarmsItems, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.InitializeGetAlarmsItemsRequest, global::GrpcProto.Protos.InitializeGetAlarmsItemsReply>(serviceImpl.InitializeGetAlarmsItems));
      serviceBinder.AddMethod(__Method_ReadGetAlarmsItems, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.ReadGetAlarmsItemsRequest, global::GrpcProto.Protos.ReadGetAlarmsItemsReply>(serviceImpl.ReadGetAlarmsItems));
      serviceBinder.AddMethod(__Method_FinalizeGetAlarmsItems, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.FinalizeGetAlarmsItemsRequest, global::GrpcProto.Protos.FinalizeGetAlarmsItemsReply>(serviceImpl.FinalizeGetAlarmsItems));
      // The lowercase getOldestEvent handler is bound by its exact C# name, while the descriptor
      // supplies the name used on the wire.
      serviceBinder.AddMethod(__Method_getOldestEvent, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.getOldestEventRequest, global::GrpcProto.Protos.getOldestEventReply>(serviceImpl.getOldestEvent));
      serviceBinder.AddMethod(__Method_InitializeGetEvents, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.InitializeGetEventsRequest, global::GrpcProto.Protos.InitializeGetEventsReply>(serviceImpl.InitializeGetEvents));
      serviceBinder.AddMethod(__Method_ReadGetEvents, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.ReadGetEventsRequest, global::GrpcProto.Protos.ReadGetEventsReply>(serviceImpl.ReadGetEvents));
      serviceBinder.AddMethod(__Method_FinalizeGetEvents, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.FinalizeGetEventsRequest, global::GrpcProto.Protos.FinalizeGetEventsReply>(serviceImpl.FinalizeGetEvents));
      // setEvent is bound here and in the builder overload above; both lines must change if the
      // handler is renamed.
      serviceBinder.AddMethod(__Method_setEvent, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.setEventRequest, global::GrpcProto.Protos.setEventReply>(serviceImpl.setEvent));
      // The end of the CreateAlarm trace: /alarms.Alarms/CreateAlarm is tied here to
      // serviceImpl.CreateAlarm, and virtual dispatch makes the subclass override the code that
      // runs.
      serviceBinder.AddMethod(__Method_CreateAlarm, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.CreateAlarmRequest, global::GrpcProto.Protos.CreateAlarmReply>(serviceImpl.CreateAlarm));
      serviceBinder.AddMethod(__Method_DeleteAlarm, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.DeleteAlarmRequest, global::GrpcProto.Protos.DeleteAlarmReply>(serviceImpl.DeleteAlarm));
      serviceBinder.AddMethod(__Method_UpdateTagsAlarms, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.UpdateTagsAlarmsRequest, global::GrpcProto.Protos.UpdateTagsAlarmsReply>(serviceImpl.UpdateTagsAlarms));
      serviceBinder.AddMethod(__Method_RemoveTagsAlarms, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.RemoveTagsAlarmsRequest, global::GrpcProto.Protos.RemoveTagsAlarmsReply>(serviceImpl.RemoveTagsAlarms));
      // Each registration goes by its descriptor's path, so GetAlarmHistoryTagsListAlarm stays
      // reachable however these lines are ordered.
      serviceBinder.AddMethod(__Method_GetAlarmHistoryTagsListAlarm, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetAlarmHistoryTagsListAlarmRequest, global::GrpcProto.Protos.GetAlarmHistoryTagsListAlarmReply>(serviceImpl.GetAlarmHistoryTagsListAlarm));
      serviceBinder.AddMethod(__Method_GetAlarmHistoryHeaderAlarm, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetAlarmHistoryHeaderAlarmRequest, global::GrpcProto.Protos.GetAlarmHistoryHeaderAlarmReply>(serviceImpl.GetAlarmHistoryHeaderAlarm));
      serviceBinder.AddMethod(__Method_GetEventProperties, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetEventPropertiesRequest, global::GrpcProto.Protos.GetEventPropertiesReply>(serviceImpl.GetEventProperties));
      serviceBinder.AddMethod(__Method_SetEventProperties, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.SetEventPropertiesRequest, global::GrpcProto.Protos.SetEventPropertiesReply>(serviceImpl.SetEventProperties));
      serviceBinder.AddMethod(__Method_GetAlarmHistoryTagProperties, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetAlarmHistoryTagPropertiesRequest, global::GrpcProto.Protos.GetAlarmHistoryTagPropertiesReply>(serviceImpl.GetAlarmHistoryTagProperties));
      serviceBinder.AddMethod(__Method_SetAlarmHistoryHeader, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.SetAlarmHistoryHeaderRequest, global::GrpcProto.Protos.SetAlarmHistoryHeaderReply>(serviceImpl.SetAlarmHistoryHeader));
      serviceBinder.AddMethod(__Method_GetAlarmConfiguration, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetAlarmConfigurationRequest, global::GrpcProto.Protos.GetAlarmConfigurationReply>(serviceImpl.GetAlarmConfiguration));
      // The three ConfigurationItems handlers are registered one by one, with nothing that links
      // them or orders their calls.
      serviceBinder.AddMethod(__Method_InitializeGetAlarmConfigurationItems, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.InitializeGetAlarmConfigurationItemsRequest, global::GrpcProto.Protos.InitializeGetAlarmConfigurationItemsReply>(serviceImpl.InitializeGetAlarmConfigurationItems));
      serviceBinder.AddMethod(__Method_ReadGetAlarmConfigurationItems, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.ReadGetAlarmConfigurationItemsRequest, global::GrpcProto.Protos.ReadGetAlarmConfigurationItemsReply>(serviceImpl.ReadGetAlarmConfigurationItems));
      serviceBinder.AddMethod(__Method_FinalizeGetAlarmConfigurationItems, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.FinalizeGetAlarmConfigurationItemsRequest, global::GrpcProto.Protos.FinalizeGetAlarmConfigurationItemsReply>(serviceImpl.FinalizeGetAlarmConfigurationItems));
      serviceBinder.AddMethod(__Method_GetCommentary, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetCommentaryRequest, global::GrpcProto.Protos.GetCommentaryReply>(serviceImpl.GetCommentary));
      // EvleVelentary is registered like every other unary method, with its name as it stands.
      serviceBinder.AddMethod(__Method_EvleVelentary, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.EvleVelentaryRequest, global::GrpcProto.Protos.EvleVelentaryReply>(serviceImpl.EvleVelentary));
      // The only streaming registration. It uses ServerStreamingServerMethod, whose delegate takes
      // the response stream writer, matching the signature of the CheckEventsStream handler.
      serviceBinder.AddMethod(__Method_CheckEventsStream, serviceImpl == null ? null : new grpc::ServerStreamingServerMethod<global::GrpcProto.Protos.CheckEventsStreamRequest, global::GrpcProto.Protos.CheckEventsStreamReply>(serviceImpl.CheckEventsStream));
    }
  }
}

#endregion
