/*
 * Connects callers and implementers of the alarms.Alarms gRPC service. One Marshaller per request
 * and reply message turns protobuf messages into bytes and back, and one Method descriptor per RPC
 * ties together the service name, the RPC name, the call kind and that pair of marshallers.
 * AlarmsClient hands those descriptors, with each request, to its CallInvoker. BindService
 * attaches the same descriptors to the overrides of an AlarmsBase subclass on the server. All
 * shared state is static readonly and set during type initialization, so the marshaller fields
 * must stay above the Method fields that read them.
 */
#pragma warning disable 0414, 1591, 8981
#region Designer generated code

using grpc = global::Grpc.Core;

namespace GrpcProto.Protos {
  public static partial class Alarms
  {
    /// <summary>
    /// Fully qualified service name, package then service, which every Method descriptor below
    /// carries. gRPC builds each call path from it as /alarms.Alarms/ followed by the RPC name, so
    /// clients and servers must agree on it exactly. It has to be initialized before the
    /// descriptors read it, and its place at the top of the class ensures that.
    /// </summary>
    static readonly string __ServiceName = "alarms.Alarms";

    /// <summary>
    /// Serializer shared by every marshaller in this class. It takes one of two paths depending on
    /// whether the message can write itself into a buffer writer; the two paths differ only in how
    /// the bytes are copied on their way to the transport.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static void __Helper_SerializeMessage(global::Google.Protobuf.IMessage message, grpc::SerializationContext context)
    {
      // Messages implementing IBufferMessage can be encoded straight into the buffer the context
      // provides, which skips the temporary byte array used on the fallback path at the end.
      if (message is global::Google.Protobuf.IBufferMessage)
      {
        // The payload length is announced before anything is written, so CalculateSize runs first;
        // for a message whose encoding is 42 bytes the context is told 42 and then receives
        // exactly those 42 bytes.
        context.SetPayloadLength(message.CalculateSize());
        // WriteTo encodes the message into the IBufferWriter obtained from the context, relying on
        // the size reported just above matching what is written here.
        global::Google.Protobuf.MessageExtensions.WriteTo(message, context.GetBufferWriter());
        // Completing without an argument signals that the payload was already written through the
        // buffer writer.
        context.Complete();
        // Returning here keeps the fallback below from completing the same context a second time.
        return;
      }
      // Fallback for messages without IBufferMessage: ToByteArray allocates a new array holding
      // the whole encoding, and Complete hands that array over as the full payload in one step.
      context.Complete(global::Google.Protobuf.MessageExtensions.ToByteArray(message));
    }

    /// <summary>
    /// Per-type cache of whether a message type supports buffer-based parsing. Static fields of a
    /// generic class exist once per closed type, so __Helper_MessageCache&lt;ReadGetEventsReply&gt;
    /// and __Helper_MessageCache&lt;CreateAlarmReply&gt; each hold their own flag, computed once on
    /// first use instead of by reflection for every message.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static class __Helper_MessageCache<T>
    {
      /// <summary>
      /// True when T implements IBufferMessage; GetTypeInfo with IsAssignableFrom performs that
      /// interface test once per T.
      /// </summary>
      public static readonly bool IsBufferMessage = global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(global::Google.Protobuf.IBufferMessage)).IsAssignableFrom(typeof(T));
    }

    /// <summary>
    /// Deserializer shared by every marshaller. The constraint makes the parser produce the same T
    /// the marshaller is typed for, and the cached flag selects the parse path without testing the
    /// type on each call.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static T __Helper_DeserializeMessage<T>(grpc::DeserializationContext context, global::Google.Protobuf.MessageParser<T> parser) where T : global::Google.Protobuf.IMessage<T>
    {
      // Reads the flag computed once for T rather than repeating the reflection check on every
      // incoming message.
      if (__Helper_MessageCache<T>.IsBufferMessage)
      {
        // Buffer-capable types parse directly from the payload as a ReadOnlySequence, which may
        // span several segments without first being joined into one array.
        return parser.ParseFrom(context.PayloadAsReadOnlySequence());
      }
      // Other types get the payload copied into a fresh byte array that ParseFrom then reads;
      // bytes that are not a valid encoding make ParseFrom throw instead of returning a partial
      // message.
      return parser.ParseFrom(context.PayloadAsNewBuffer());
    }

    /// <summary>
    /// Each marshaller pairs the shared serializer with a lambda that parses through the message
    /// type's static Parser, so every type named here must expose one. The Method descriptors
    /// further down read these fields. Static initializers run in textual order, so a descriptor
    /// moved above its marshallers would capture null. This field and the next one serve
    /// InitializeGetAlarmsItems.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitializeGetAlarmsItemsRequest> __Marshaller_alarms_InitializeGetAlarmsItemsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.InitializeGetAlarmsItemsRequest.Parser));
    /// <summary>
    /// Reply half of the InitializeGetAlarmsItems pair: the client parses received bytes into
    /// InitializeGetAlarmsItemsReply with it, and the server encodes the reply returned by its
    /// override with it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitializeGetAlarmsItemsReply> __Marshaller_alarms_InitializeGetAlarmsItemsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.InitializeGetAlarmsItemsReply.Parser));
    /// <summary>
    /// Request marshaller read by __Method_ReadGetAlarmsItems. The field name is only a C#
    /// identifier; the bytes depend solely on the message type and its Parser.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadGetAlarmsItemsRequest> __Marshaller_alarms_ReadGetAlarmsItemsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ReadGetAlarmsItemsRequest.Parser));
    /// <summary>
    /// Decodes ReadGetAlarmsItemsReply on the client. A payload that is not a valid encoding of
    /// that message makes ParseFrom throw, so the call fails rather than yielding a half-filled
    /// reply.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadGetAlarmsItemsReply> __Marshaller_alarms_ReadGetAlarmsItemsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ReadGetAlarmsItemsReply.Parser));
    /// <summary>
    /// Request and reply marshallers for FinalizeGetAlarmsItems, the last of the three alarms-items
    /// RPCs. Each field is wired into one descriptor only, __Method_FinalizeGetAlarmsItems.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeGetAlarmsItemsRequest> __Marshaller_alarms_FinalizeGetAlarmsItemsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.FinalizeGetAlarmsItemsRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeGetAlarmsItemsReply> __Marshaller_alarms_FinalizeGetAlarmsItemsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.FinalizeGetAlarmsItemsReply.Parser));
    /// <summary>
    /// The marshaller names keep the lowercase getOldestEvent spelling of the message types.
    /// Renaming these C# fields would not change anything on the wire, because only the RPC name
    /// string in the Method descriptor reaches it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.getOldestEventRequest> __Marshaller_alarms_getOldestEventRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.getOldestEventRequest.Parser));
    /// <summary>
    /// Reply side of getOldestEvent. Like the request marshaller, it is typed on a message class
    /// whose name starts in lowercase, and the code uses that name unchanged.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.getOldestEventReply> __Marshaller_alarms_getOldestEventReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.getOldestEventReply.Parser));
    /// <summary>
    /// Request marshaller for InitializeGetEvents, the first of an events trio whose Initialize,
    /// Read and Finalize shape matches the alarms-items trio above.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitializeGetEventsRequest> __Marshaller_alarms_InitializeGetEventsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.InitializeGetEventsRequest.Parser));
    /// <summary>
    /// The deserializer lambda is created once, when this field is initialized, and is then reused
    /// for every InitializeGetEventsReply that passes through it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitializeGetEventsReply> __Marshaller_alarms_InitializeGetEventsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.InitializeGetEventsReply.Parser));
    /// <summary>
    /// Request and reply marshallers for ReadGetEvents; __Method_ReadGetEvents is the only reader
    /// of both.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadGetEventsRequest> __Marshaller_alarms_ReadGetEventsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ReadGetEventsRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadGetEventsReply> __Marshaller_alarms_ReadGetEventsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ReadGetEventsReply.Parser));
    /// <summary>
    /// FinalizeGetEvents marshallers, closing the events trio. No code in this class checks that
    /// its calls are made in the Initialize, Read, Finalize order.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeGetEventsRequest> __Marshaller_alarms_FinalizeGetEventsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.FinalizeGetEventsRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeGetEventsReply> __Marshaller_alarms_FinalizeGetEventsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.FinalizeGetEventsReply.Parser));
    /// <summary>
    /// Marshallers for setEvent; the lowercase type names are used as they stand, as with
    /// getOldestEvent above.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.setEventRequest> __Marshaller_alarms_setEventRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.setEventRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.setEventReply> __Marshaller_alarms_setEventReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.setEventReply.Parser));
    /// <summary>
    /// CreateAlarm request and reply marshallers, used by the client to send CreateAlarmRequest and
    /// by the server to return CreateAlarmReply.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateAlarmRequest> __Marshaller_alarms_CreateAlarmRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.CreateAlarmRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateAlarmReply> __Marshaller_alarms_CreateAlarmReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.CreateAlarmReply.Parser));
    /// <summary>
    /// DeleteAlarm marshallers; the same shared helpers handle the encoding, so only the Parser
    /// passed to the lambda differs from the neighbouring fields.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DeleteAlarmRequest> __Marshaller_alarms_DeleteAlarmRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DeleteAlarmRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DeleteAlarmReply> __Marshaller_alarms_DeleteAlarmReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DeleteAlarmReply.Parser));
    /// <summary>
    /// UpdateTagsAlarms request and reply marshallers, consumed by __Method_UpdateTagsAlarms.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.UpdateTagsAlarmsRequest> __Marshaller_alarms_UpdateTagsAlarmsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.UpdateTagsAlarmsRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.UpdateTagsAlarmsReply> __Marshaller_alarms_UpdateTagsAlarmsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.UpdateTagsAlarmsReply.Parser));
    /// <summary>
    /// RemoveTagsAlarms marshallers. A message type without IBufferMessage would still work here,
    /// only through the byte-array paths of the two helpers.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RemoveTagsAlarmsRequest> __Marshaller_alarms_RemoveTagsAlarmsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.RemoveTagsAlarmsRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RemoveTagsAlarmsReply> __Marshaller_alarms_RemoveTagsAlarmsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.RemoveTagsAlarmsReply.Parser));
    /// <summary>
    /// GetAlarmHistoryTagsListAlarm request and reply marshallers.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetAlarmHistoryTagsListAlarmRequest> __Marshaller_alarms_GetAlarmHistoryTagsListAlarmRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetAlarmHistoryTagsListAlarmRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetAlarmHistoryTagsListAlarmReply> __Marshaller_alarms_GetAlarmHistoryTagsListAlarmReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetAlarmHistoryTagsListAlarmReply.Parser));
    /// <summary>
    /// GetAlarmHistoryHeaderAlarm marshallers; the reply type is parsed on the client side and
    /// encoded on the server side by the same field.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetAlarmHistoryHeaderAlarmRequest> __Marshaller_alarms_GetAlarmHistoryHeaderAlarmRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetAlarmHistoryHeaderAlarmRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetAlarmHistoryHeaderAlarmReply> __Marshaller_alarms_GetAlarmHistoryHeaderAlarmReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetAlarmHistoryHeaderAlarmReply.Parser));
    /// <summary>
    /// GetEventProperties marshallers, paired with the SetEventProperties ones that follow; the two
    /// RPCs use separate message types and therefore separate marshallers.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetEventPropertiesRequest> __Marshaller_alarms_GetEventPropertiesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetEventPropertiesRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetEventPropertiesReply> __Marshaller_alarms_GetEventPropertiesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetEventPropertiesReply.Parser));
    /// <summary>
    /// SetEventProperties request and reply marshallers.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetEventPropertiesRequest> __Marshaller_alarms_SetEventPropertiesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SetEventPropertiesRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetEventPropertiesReply> __Marshaller_alarms_SetEventPropertiesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SetEventPropertiesReply.Parser));
    /// <summary>
    /// GetAlarmHistoryTagProperties marshallers, read only by
    /// __Method_GetAlarmHistoryTagProperties.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetAlarmHistoryTagPropertiesRequest> __Marshaller_alarms_GetAlarmHistoryTagPropertiesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetAlarmHistoryTagPropertiesRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetAlarmHistoryTagPropertiesReply> __Marshaller_alarms_GetAlarmHistoryTagPropertiesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetAlarmHistoryTagPropertiesReply.Parser));
    /// <summary>
    /// SetAlarmHistoryHeader marshallers; the request type is distinct from the one
    /// GetAlarmHistoryHeaderAlarm uses, even though both names concern the history header.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetAlarmHistoryHeaderRequest> __Marshaller_alarms_SetAlarmHistoryHeaderRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SetAlarmHistoryHeaderRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetAlarmHistoryHeaderReply> __Marshaller_alarms_SetAlarmHistoryHeaderReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SetAlarmHistoryHeaderReply.Parser));
    /// <summary>
    /// GetAlarmConfiguration marshallers for the single-call configuration RPC, separate from the
    /// configuration-items trio below.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetAlarmConfigurationRequest> __Marshaller_alarms_GetAlarmConfigurationRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetAlarmConfigurationRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetAlarmConfigurationReply> __Marshaller_alarms_GetAlarmConfigurationReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetAlarmConfigurationReply.Parser));
    /// <summary>
    /// InitializeGetAlarmConfigurationItems marshallers, the first of a third Initialize, Read,
    /// Finalize trio.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitializeGetAlarmConfigurationItemsRequest> __Marshaller_alarms_InitializeGetAlarmConfigurationItemsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.InitializeGetAlarmConfigurationItemsRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitializeGetAlarmConfigurationItemsReply> __Marshaller_alarms_InitializeGetAlarmConfigurationItemsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.InitializeGetAlarmConfigurationItemsReply.Parser));
    /// <summary>
    /// ReadGetAlarmConfigurationItems request and reply marshallers.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadGetAlarmConfigurationItemsRequest> __Marshaller_alarms_ReadGetAlarmConfigurationItemsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ReadGetAlarmConfigurationItemsRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadGetAlarmConfigurationItemsReply> __Marshaller_alarms_ReadGetAlarmConfigurationItemsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ReadGetAlarmConfigurationItemsReply.Parser));
    /// <summary>
    /// FinalizeGetAlarmConfigurationItems marshallers, closing the configuration-items trio.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeGetAlarmConfigurationItemsRequest> __Marshaller_alarms_FinalizeGetAlarmConfigurationItemsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.FinalizeGetAlarmConfigurationItemsRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeGetAlarmConfigurationItemsReply> __Marshaller_alarms_FinalizeGetAlarmConfigurationItemsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.FinalizeGetAlarmConfigurationItemsReply.Parser));
    /// <summary>
    /// GetCommentary request and reply marshallers.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetCommentaryRequest> __Marshaller_alarms_GetCommentaryRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetCommentaryRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetCommentaryReply> __Marshaller_alarms_GetCommentaryReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetCommentaryReply.Parser));
    /// <summary>
    /// EvleVelentary request and reply marshallers, built the same way as the others from the
    /// shared helpers and each type's Parser.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EvleVelentaryRequest> __Marshaller_alarms_EvleVelentaryRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.EvleVelentaryRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EvleVelentaryReply> __Marshaller_alarms_EvleVelentaryReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.EvleVelentaryReply.Parser));
    /// <summary>
    /// Request marshaller for the one server-streaming RPC, CheckEventsStream; it runs once per
    /// call, for the single request message.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CheckEventsStreamRequest> __Marshaller_alarms_CheckEventsStreamRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.CheckEventsStreamRequest.Parser));
    /// <summary>
    /// Reply marshaller for CheckEventsStream. It is applied to each message of the reply stream,
    /// so it may run many times within one call.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CheckEventsStreamReply> __Marshaller_alarms_CheckEventsStreamReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.CheckEventsStreamReply.Parser));

    /// <summary>
    /// Descriptor for a unary call, one request and one reply. The name string is the RPC name on
    /// the wire and must match the server's registration character for character, while the
    /// marshallers decide how both messages are encoded. The client overloads and both BindService
    /// methods use this same field, which is how a client call and a server handler meet.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.InitializeGetAlarmsItemsRequest, global::GrpcProto.Protos.InitializeGetAlarmsItemsReply> __Method_InitializeGetAlarmsItems = new grpc::Method<global::GrpcProto.Protos.InitializeGetAlarmsItemsRequest, global::GrpcProto.Protos.InitializeGetAlarmsItemsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "InitializeGetAlarmsItems",
        __Marshaller_alarms_InitializeGetAlarmsItemsRequest,
        __Marshaller_alarms_InitializeGetAlarmsItemsReply);

    /// <summary>
    /// ReadGetAlarmsItems descriptor. Nothing in the client links it to the Initialize and Finalize
    /// calls around it; each of the three is an independent unary call with its own request.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.ReadGetAlarmsItemsRequest, global::GrpcProto.Protos.ReadGetAlarmsItemsReply> __Method_ReadGetAlarmsItems = new grpc::Method<global::GrpcProto.Protos.ReadGetAlarmsItemsRequest, global::GrpcProto.Protos.ReadGetAlarmsItemsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ReadGetAlarmsItems",
        __Marshaller_alarms_ReadGetAlarmsItemsRequest,
        __Marshaller_alarms_ReadGetAlarmsItemsReply);

    /// <summary>
    /// FinalizeGetAlarmsItems descriptor; unary, with path /alarms.Alarms/FinalizeGetAlarmsItems.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.FinalizeGetAlarmsItemsRequest, global::GrpcProto.Protos.FinalizeGetAlarmsItemsReply> __Method_FinalizeGetAlarmsItems = new grpc::Method<global::GrpcProto.Protos.FinalizeGetAlarmsItemsRequest, global::GrpcProto.Protos.FinalizeGetAlarmsItemsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "FinalizeGetAlarmsItems",
        __Marshaller_alarms_FinalizeGetAlarmsItemsRequest,
        __Marshaller_alarms_FinalizeGetAlarmsItemsReply);

    /// <summary>
    /// The lowercase string getOldestEvent forms the path /alarms.Alarms/getOldestEvent. Method
    /// names are matched exactly, so changing the case here would stop calls from reaching a server
    /// that registers the lowercase name.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.getOldestEventRequest, global::GrpcProto.Protos.getOldestEventReply> __Method_getOldestEvent = new grpc::Method<global::GrpcProto.Protos.getOldestEventRequest, global::GrpcProto.Protos.getOldestEventReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "getOldestEvent",
        __Marshaller_alarms_getOldestEventRequest,
        __Marshaller_alarms_getOldestEventReply);

    /// <summary>
    /// InitializeGetEvents descriptor, the first unary call of the events trio.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.InitializeGetEventsRequest, global::GrpcProto.Protos.InitializeGetEventsReply> __Method_InitializeGetEvents = new grpc::Method<global::GrpcProto.Protos.InitializeGetEventsRequest, global::GrpcProto.Protos.InitializeGetEventsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "InitializeGetEvents",
        __Marshaller_alarms_InitializeGetEventsRequest,
        __Marshaller_alarms_InitializeGetEventsReply);

    /// <summary>
    /// ReadGetEvents descriptor; like every descriptor in this class except the one for
    /// CheckEventsStream, its type is Unary.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.ReadGetEventsRequest, global::GrpcProto.Protos.ReadGetEventsReply> __Method_ReadGetEvents = new grpc::Method<global::GrpcProto.Protos.ReadGetEventsRequest, global::GrpcProto.Protos.ReadGetEventsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ReadGetEvents",
        __Marshaller_alarms_ReadGetEventsRequest,
        __Marshaller_alarms_ReadGetEventsReply);

    /// <summary>
    /// FinalizeGetEvents descriptor, the last of the events trio.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.FinalizeGetEventsRequest, global::GrpcProto.Protos.FinalizeGetEventsReply> __Method_FinalizeGetEvents = new grpc::Method<global::GrpcProto.Protos.FinalizeGetEventsRequest, global::GrpcProto.Protos.FinalizeGetEventsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "FinalizeGetEvents",
        __Marshaller_alarms_FinalizeGetEventsRequest,
        __Marshaller_alarms_FinalizeGetEventsReply);

    /// <summary>
    /// setEvent descriptor; the name string keeps its lowercase first letter, which the server side
    /// must match exactly.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.setEventRequest, global::GrpcProto.Protos.setEventReply> __Method_setEvent = new grpc::Method<global::GrpcProto.Protos.setEventRequest, global::GrpcProto.Protos.setEventReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "setEvent",
        __Marshaller_alarms_setEventRequest,
        __Marshaller_alarms_setEventReply);

    /// <summary>
    /// CreateAlarm descriptor, binding CreateAlarmRequest and CreateAlarmReply to the RPC name
    /// CreateAlarm.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.CreateAlarmRequest, global::GrpcProto.Protos.CreateAlarmReply> __Method_CreateAlarm = new grpc::Method<global::GrpcProto.Protos.CreateAlarmRequest, global::GrpcProto.Protos.CreateAlarmReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CreateAlarm",
        __Marshaller_alarms_CreateAlarmRequest,
        __Marshaller_alarms_CreateAlarmReply);

    /// <summary>
    /// DeleteAlarm descriptor; unary, sharing __ServiceName with every other descriptor here.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.DeleteAlarmRequest, global::GrpcProto.Protos.DeleteAlarmReply> __Method_DeleteAlarm = new grpc::Method<global::GrpcProto.Protos.DeleteAlarmRequest, global::GrpcProto.Protos.DeleteAlarmReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DeleteAlarm",
        __Marshaller_alarms_DeleteAlarmRequest,
        __Marshaller_alarms_DeleteAlarmReply);

    /// <summary>
    /// UpdateTagsAlarms descriptor.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.UpdateTagsAlarmsRequest, global::GrpcProto.Protos.UpdateTagsAlarmsReply> __Method_UpdateTagsAlarms = new grpc::Method<global::GrpcProto.Protos.UpdateTagsAlarmsRequest, global::GrpcProto.Protos.UpdateTagsAlarmsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "UpdateTagsAlarms",
        __Marshaller_alarms_UpdateTagsAlarmsRequest,
        __Marshaller_alarms_UpdateTagsAlarmsReply);

    /// <summary>
    /// RemoveTagsAlarms descriptor; the generic arguments must agree with the marshaller types or
    /// the field would not compile.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.RemoveTagsAlarmsRequest, global::GrpcProto.Protos.RemoveTagsAlarmsReply> __Method_RemoveTagsAlarms = new grpc::Method<global::GrpcProto.Protos.RemoveTagsAlarmsRequest, global::GrpcProto.Protos.RemoveTagsAlarmsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RemoveTagsAlarms",
        __Marshaller_alarms_RemoveTagsAlarmsRequest,
        __Marshaller_alarms_RemoveTagsAlarmsReply);

    /// <summary>
    /// GetAlarmHistoryTagsListAlarm descriptor.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetAlarmHistoryTagsListAlarmRequest, global::GrpcProto.Protos.GetAlarmHistoryTagsListAlarmReply> __Method_GetAlarmHistoryTagsListAlarm = new grpc::Method<global::GrpcProto.Protos.GetAlarmHistoryTagsListAlarmRequest, global::GrpcProto.Protos.GetAlarmHistoryTagsListAlarmReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetAlarmHistoryTagsListAlarm",
        __Marshaller_alarms_GetAlarmHistoryTagsListAlarmRequest,
        __Marshaller_alarms_GetAlarmHistoryTagsListAlarmReply);

    /// <summary>
    /// GetAlarmHistoryHeaderAlarm descriptor.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetAlarmHistoryHeaderAlarmRequest, global::GrpcProto.Protos.GetAlarmHistoryHeaderAlarmReply> __Method_GetAlarmHistoryHeaderAlarm = new grpc::Method<global::GrpcProto.Protos.GetAlarmHistoryHeaderAlarmRequest, global::GrpcProto.Protos.GetAlarmHistoryHeaderAlarmReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetAlarmHistoryHeaderAlarm",
        __Marshaller_alarms_GetAlarmHistoryHeaderAlarmRequest,
        __Marshaller_alarms_GetAlarmHistoryHeaderAlarmReply);

    /// <summary>
    /// GetEventProperties descriptor.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetEventPropertiesRequest, global::GrpcProto.Protos.GetEventPropertiesReply> __Method_GetEventProperties = new grpc::Method<global::GrpcProto.Protos.GetEventPropertiesRequest, global::GrpcProto.Protos.GetEventPropertiesReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetEventProperties",
        __Marshaller_alarms_GetEventPropertiesRequest,
        __Marshaller_alarms_GetEventPropertiesReply);

    /// <summary>
    /// SetEventProperties descriptor.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.SetEventPropertiesRequest, global::GrpcProto.Protos.SetEventPropertiesReply> __Method_SetEventProperties = new grpc::Method<global::GrpcProto.Protos.SetEventPropertiesRequest, global::GrpcProto.Protos.SetEventPropertiesReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetEventProperties",
        __Marshaller_alarms_SetEventPropertiesRequest,
        __Marshaller_alarms_SetEventPropertiesReply);

    /// <summary>
    /// GetAlarmHistoryTagProperties descriptor.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetAlarmHistoryTagPropertiesRequest, global::GrpcProto.Protos.GetAlarmHistoryTagPropertiesReply> __Method_GetAlarmHistoryTagProperties = new grpc::Method<global::GrpcProto.Protos.GetAlarmHistoryTagPropertiesRequest, global::GrpcProto.Protos.GetAlarmHistoryTagPropertiesReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetAlarmHistoryTagProperties",
        __Marshaller_alarms_GetAlarmHistoryTagPropertiesRequest,
        __Marshaller_alarms_GetAlarmHistoryTagPropertiesReply);

    /// <summary>
    /// SetAlarmHistoryHeader descriptor.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.SetAlarmHistoryHeaderRequest, global::GrpcProto.Protos.SetAlarmHistoryHeaderReply> __Method_SetAlarmHistoryHeader = new grpc::Method<global::GrpcProto.Protos.SetAlarmHistoryHeaderRequest, global::GrpcProto.Protos.SetAlarmHistoryHeaderReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetAlarmHistoryHeader",
        __Marshaller_alarms_SetAlarmHistoryHeaderRequest,
        __Marshaller_alarms_SetAlarmHistoryHeaderReply);

    /// <summary>
    /// GetAlarmConfiguration descriptor.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetAlarmConfigurationRequest, global::GrpcProto.Protos.GetAlarmConfigurationReply> __Method_GetAlarmConfiguration = new grpc::Method<global::GrpcProto.Protos.GetAlarmConfigurationRequest, global::GrpcProto.Protos.GetAlarmConfigurationReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetAlarmConfiguration",
        __Marshaller_alarms_GetAlarmConfigurationRequest,
        __Marshaller_alarms_GetAlarmConfigurationReply);

    /// <summary>
    /// InitializeGetAlarmConfigurationItems descriptor, the first call of the configuration-items
    /// trio.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.InitializeGetAlarmConfigurationItemsRequest, global::GrpcProto.Protos.InitializeGetAlarmConfigurationItemsReply> __Method_InitializeGetAlarmConfigurationItems = new grpc::Method<global::GrpcProto.Protos.InitializeGetAlarmConfigurationItemsRequest, global::GrpcProto.Protos.InitializeGetAlarmConfigurationItemsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "InitializeGetAlarmConfigurationItems",
        __Marshaller_alarms_InitializeGetAlarmConfigurationItemsRequest,
        __Marshaller_alarms_InitializeGetAlarmConfigurationItemsReply);

    /// <summary>
    /// ReadGetAlarmConfigurationItems descriptor.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.ReadGetAlarmConfigurationItemsRequest, global::GrpcProto.Protos.ReadGetAlarmConfigurationItemsReply> __Method_ReadGetAlarmConfigurationItems = new grpc::Method<global::GrpcProto.Protos.ReadGetAlarmConfigurationItemsRequest, global::GrpcProto.Protos.ReadGetAlarmConfigurationItemsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ReadGetAlarmConfigurationItems",
        __Marshaller_alarms_ReadGetAlarmConfigurationItemsRequest,
        __Marshaller_alarms_ReadGetAlarmConfigurationItemsReply);

    /// <summary>
    /// FinalizeGetAlarmConfigurationItems descriptor.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.FinalizeGetAlarmConfigurationItemsRequest, global::GrpcProto.Protos.FinalizeGetAlarmConfigurationItemsReply> __Method_FinalizeGetAlarmConfigurationItems = new grpc::Method<global::GrpcProto.Protos.FinalizeGetAlarmConfigurationItemsRequest, global::GrpcProto.Protos.FinalizeGetAlarmConfigurationItemsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "FinalizeGetAlarmConfigurationItems",
        __Marshaller_alarms_FinalizeGetAlarmConfigurationItemsRequest,
        __Marshaller_alarms_FinalizeGetAlarmConfigurationItemsReply);

    /// <summary>
    /// GetCommentary descriptor.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetCommentaryRequest, global::GrpcProto.Protos.GetCommentaryReply> __Method_GetCommentary = new grpc::Method<global::GrpcProto.Protos.GetCommentaryRequest, global::GrpcProto.Protos.GetCommentaryReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetCommentary",
        __Marshaller_alarms_GetCommentaryRequest,
        __Marshaller_alarms_GetCommentaryReply);

    /// <summary>
    /// EvleVelentary descriptor; its RPC name string is the identifier exactly as written.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.EvleVelentaryRequest, global::GrpcProto.Protos.EvleVelentaryReply> __Method_EvleVelentary = new grpc::Method<global::GrpcProto.Protos.EvleVelentaryRequest, global::GrpcProto.Protos.EvleVelentaryReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "EvleVelentary",
        __Marshaller_alarms_EvleVelentaryRequest,
        __Marshaller_alarms_EvleVelentaryReply);

    /// <summary>
    /// The only ServerStreaming descriptor: one request goes out and the server may answer with any
    /// number of CheckEventsStreamReply messages, including none. That call kind selects
    /// AsyncServerStreamingCall on the client and ServerStreamingServerMethod in BindService.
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
      // Takes the first service of the file descriptor exposed by AlarmsReflection. The index is
      // positional, so if another service were declared ahead of Alarms in that descriptor, this
      // property would return that service instead.
      get { return global::GrpcProto.Protos.AlarmsReflection.Descriptor.Services[0]; }
    }

    /// <summary>Base class for server-side implementations of Alarms</summary>
    [grpc::BindServiceMethod(typeof(Alarms), "BindService")]
    public abstract partial class AlarmsBase
    {
      /// <summary>
      /// Every handler in AlarmsBase defaults to failing with StatusCode.Unimplemented, so a server
      /// answers an RPC only once a subclass overrides the matching method. The result of the
      /// returned Task becomes the reply, and an RpcException thrown from an override reaches the
      /// client with that exception's status.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.InitializeGetAlarmsItemsReply> InitializeGetAlarmsItems(global::GrpcProto.Protos.InitializeGetAlarmsItemsRequest request, grpc::ServerCallContext context)
      {
        // The empty detail string means the client sees only the Unimplemented code, with no
        // message text.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Override to serve ReadGetAlarmsItems. The context parameter carries the call's deadline,
      /// request headers and a cancellation token that fires when the client cancels or the
      /// deadline passes.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.ReadGetAlarmsItemsReply> ReadGetAlarmsItems(global::GrpcProto.Protos.ReadGetAlarmsItemsRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Override to serve FinalizeGetAlarmsItems; until then, calls to it end with Unimplemented.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.FinalizeGetAlarmsItemsReply> FinalizeGetAlarmsItems(global::GrpcProto.Protos.FinalizeGetAlarmsItemsRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Handler for getOldestEvent; the lowercase method name is used as is, and an override must
      /// use the same spelling.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.getOldestEventReply> getOldestEvent(global::GrpcProto.Protos.getOldestEventRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Override point for InitializeGetEvents.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.InitializeGetEventsReply> InitializeGetEvents(global::GrpcProto.Protos.InitializeGetEventsRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Override point for ReadGetEvents; long-running work here should watch
      /// context.CancellationToken so it stops when the client gives up.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.ReadGetEventsReply> ReadGetEvents(global::GrpcProto.Protos.ReadGetEventsRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Override point for FinalizeGetEvents.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.FinalizeGetEventsReply> FinalizeGetEvents(global::GrpcProto.Protos.FinalizeGetEventsRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Override point for setEvent.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.setEventReply> setEvent(global::GrpcProto.Protos.setEventRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Override point for CreateAlarm; an override can report a failure by throwing RpcException
      /// with a chosen StatusCode instead of returning a reply.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.CreateAlarmReply> CreateAlarm(global::GrpcProto.Protos.CreateAlarmRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Override point for DeleteAlarm.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.DeleteAlarmReply> DeleteAlarm(global::GrpcProto.Protos.DeleteAlarmRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Override point for UpdateTagsAlarms.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.UpdateTagsAlarmsReply> UpdateTagsAlarms(global::GrpcProto.Protos.UpdateTagsAlarmsRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Override point for RemoveTagsAlarms.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.RemoveTagsAlarmsReply> RemoveTagsAlarms(global::GrpcProto.Protos.RemoveTagsAlarmsRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Override point for GetAlarmHistoryTagsListAlarm.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetAlarmHistoryTagsListAlarmReply> GetAlarmHistoryTagsListAlarm(global::GrpcProto.Protos.GetAlarmHistoryTagsListAlarmRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Override point for GetAlarmHistoryHeaderAlarm.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetAlarmHistoryHeaderAlarmReply> GetAlarmHistoryHeaderAlarm(global::GrpcProto.Protos.GetAlarmHistoryHeaderAlarmRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Override point for GetEventProperties.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetEventPropertiesReply> GetEventProperties(global::GrpcProto.Protos.GetEventPropertiesRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Override point for SetEventProperties.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.SetEventPropertiesReply> SetEventProperties(global::GrpcProto.Protos.SetEventPropertiesRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Override point for GetAlarmHistoryTagProperties.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetAlarmHistoryTagPropertiesReply> GetAlarmHistoryTagProperties(global::GrpcProto.Protos.GetAlarmHistoryTagPropertiesRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Override point for SetAlarmHistoryHeader.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.SetAlarmHistoryHeaderReply> SetAlarmHistoryHeader(global::GrpcProto.Protos.SetAlarmHistoryHeaderRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Override point for GetAlarmConfiguration.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetAlarmConfigurationReply> GetAlarmConfiguration(global::GrpcProto.Protos.GetAlarmConfigurationRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Override point for InitializeGetAlarmConfigurationItems.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.InitializeGetAlarmConfigurationItemsReply> InitializeGetAlarmConfigurationItems(global::GrpcProto.Protos.InitializeGetAlarmConfigurationItemsRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Override point for ReadGetAlarmConfigurationItems.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.ReadGetAlarmConfigurationItemsReply> ReadGetAlarmConfigurationItems(global::GrpcProto.Protos.ReadGetAlarmConfigurationItemsRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Override point for FinalizeGetAlarmConfigurationItems.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.FinalizeGetAlarmConfigurationItemsReply> FinalizeGetAlarmConfigurationItems(global::GrpcProto.Protos.FinalizeGetAlarmConfigurationItemsRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Override point for GetCommentary.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetCommentaryReply> GetCommentary(global::GrpcProto.Protos.GetCommentaryRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Override point for EvleVelentary.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.EvleVelentaryReply> EvleVelentary(global::GrpcProto.Protos.EvleVelentaryRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// In the streaming handler, replies go out through responseStream.WriteAsync rather than as
      /// a return value, and the call ends when the returned Task completes. Each write should be
      /// awaited before the next starts, because the stream writer does not accept a new write
      /// while one is pending.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task CheckEventsStream(global::GrpcProto.Protos.CheckEventsStreamRequest request, grpc::IServerStreamWriter<global::GrpcProto.Protos.CheckEventsStreamReply> responseStream, grpc::ServerCallContext context)
      {
        // Without an override the stream closes immediately with Unimplemented, so the client
        // receives no reply messages.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for Alarms</summary>
    public partial class AlarmsClient : grpc::ClientBase<AlarmsClient>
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
      /// Convenience overload that bundles headers, deadline and cancellationToken into CallOptions
      /// and forwards them. The defaults mean no extra metadata, no deadline and a token that is
      /// never canceled. For example, a deadline of DateTime.UtcNow.AddSeconds(5) makes the call
      /// fail with StatusCode.DeadlineExceeded if no reply arrives within five seconds.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.InitializeGetAlarmsItemsReply InitializeGetAlarmsItems(global::GrpcProto.Protos.InitializeGetAlarmsItemsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Delegates to the CallOptions overload, so both entry points share one path to the
        // invoker.
        return InitializeGetAlarmsItems(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking form: the calling thread waits until the reply arrives, and a non-OK status from
      /// the server surfaces as RpcException instead of a reply.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.InitializeGetAlarmsItemsReply InitializeGetAlarmsItems(global::GrpcProto.Protos.InitializeGetAlarmsItemsRequest request, grpc::CallOptions options)
      {
        // The null is the host argument, which leaves the target host to the channel behind
        // CallInvoker.
        return CallInvoker.BlockingUnaryCall(__Method_InitializeGetAlarmsItems, null, options, request);
      }
      /// <summary>
      /// Asynchronous counterpart with the same optional arguments. The request goes out the same
      /// way; only the waiting moves from the thread to the returned call object.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.InitializeGetAlarmsItemsReply> InitializeGetAlarmsItemsAsync(global::GrpcProto.Protos.InitializeGetAlarmsItemsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return InitializeGetAlarmsItemsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Returns at once with an AsyncUnaryCall. Awaiting it, or its ResponseAsync, yields the
      /// reply or throws RpcException, while ResponseHeadersAsync and GetStatus expose the headers
      /// and final status. Disposing the call before it finishes cancels it.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.InitializeGetAlarmsItemsReply> InitializeGetAlarmsItemsAsync(global::GrpcProto.Protos.InitializeGetAlarmsItemsRequest request, grpc::CallOptions options)
      {
        // Uses the same descriptor as the blocking overload, so both send identical bytes to the
        // same RPC name.
        return CallInvoker.AsyncUnaryCall(__Method_InitializeGetAlarmsItems, null, options, request);
      }

      /// <summary>
      /// ReadGetAlarmsItems with loose options. The client keeps no state between calls, so
      /// anything that ties this call to a prior InitializeGetAlarmsItems has to travel inside the
      /// request.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ReadGetAlarmsItemsReply ReadGetAlarmsItems(global::GrpcProto.Protos.ReadGetAlarmsItemsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ReadGetAlarmsItems(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking ReadGetAlarmsItems; calling it on a thread that must stay responsive stalls that
      /// thread for the whole round trip.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ReadGetAlarmsItemsReply ReadGetAlarmsItems(global::GrpcProto.Protos.ReadGetAlarmsItemsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_ReadGetAlarmsItems, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ReadGetAlarmsItemsReply> ReadGetAlarmsItemsAsync(global::GrpcProto.Protos.ReadGetAlarmsItemsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ReadGetAlarmsItemsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Asynchronous ReadGetAlarmsItems; canceling the token carried in options ends the call with
      /// StatusCode.Cancelled.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ReadGetAlarmsItemsReply> ReadGetAlarmsItemsAsync(global::GrpcProto.Protos.ReadGetAlarmsItemsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_ReadGetAlarmsItems, null, options, request);
      }

      /// <summary>
      /// FinalizeGetAlarmsItems with loose options; every client method is virtual, so a test
      /// double built through the protected parameterless constructor can override it.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.FinalizeGetAlarmsItemsReply FinalizeGetAlarmsItems(global::GrpcProto.Protos.FinalizeGetAlarmsItemsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return FinalizeGetAlarmsItems(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking FinalizeGetAlarmsItems through CallInvoker.BlockingUnaryCall.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.FinalizeGetAlarmsItemsReply FinalizeGetAlarmsItems(global::GrpcProto.Protos.FinalizeGetAlarmsItemsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_FinalizeGetAlarmsItems, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.FinalizeGetAlarmsItemsReply> FinalizeGetAlarmsItemsAsync(global::GrpcProto.Protos.FinalizeGetAlarmsItemsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return FinalizeGetAlarmsItemsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Asynchronous FinalizeGetAlarmsItems.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.FinalizeGetAlarmsItemsReply> FinalizeGetAlarmsItemsAsync(global::GrpcProto.Protos.FinalizeGetAlarmsItemsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_FinalizeGetAlarmsItems, null, options, request);
      }

      /// <summary>
      /// getOldestEvent with loose options. Headers can carry metadata, for example new Metadata {
      /// { "x-request-id", "42" } }, and the server reads it from its call context.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.getOldestEventReply getOldestEvent(global::GrpcProto.Protos.getOldestEventRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return getOldestEvent(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking getOldestEvent.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.getOldestEventReply getOldestEvent(global::GrpcProto.Protos.getOldestEventRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_getOldestEvent, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.getOldestEventReply> getOldestEventAsync(global::GrpcProto.Protos.getOldestEventRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return getOldestEventAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Asynchronous getOldestEvent.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.getOldestEventReply> getOldestEventAsync(global::GrpcProto.Protos.getOldestEventRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_getOldestEvent, null, options, request);
      }

      /// <summary>
      /// InitializeGetEvents with loose options; the defaults put no time limit on the call.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.InitializeGetEventsReply InitializeGetEvents(global::GrpcProto.Protos.InitializeGetEventsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return InitializeGetEvents(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking InitializeGetEvents.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.InitializeGetEventsReply InitializeGetEvents(global::GrpcProto.Protos.InitializeGetEventsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_InitializeGetEvents, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.InitializeGetEventsReply> InitializeGetEventsAsync(global::GrpcProto.Protos.InitializeGetEventsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return InitializeGetEventsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Asynchronous InitializeGetEvents.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.InitializeGetEventsReply> InitializeGetEventsAsync(global::GrpcProto.Protos.InitializeGetEventsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_InitializeGetEvents, null, options, request);
      }

      /// <summary>
      /// ReadGetEvents with loose options.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ReadGetEventsReply ReadGetEvents(global::GrpcProto.Protos.ReadGetEventsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ReadGetEvents(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking ReadGetEvents; an exception thrown by the server override arrives here as
      /// RpcException, not as the original exception type.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ReadGetEventsReply ReadGetEvents(global::GrpcProto.Protos.ReadGetEventsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_ReadGetEvents, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ReadGetEventsReply> ReadGetEventsAsync(global::GrpcProto.Protos.ReadGetEventsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ReadGetEventsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Asynchronous ReadGetEvents.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ReadGetEventsReply> ReadGetEventsAsync(global::GrpcProto.Protos.ReadGetEventsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_ReadGetEvents, null, options, request);
      }

      /// <summary>
      /// FinalizeGetEvents with loose options.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.FinalizeGetEventsReply FinalizeGetEvents(global::GrpcProto.Protos.FinalizeGetEventsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return FinalizeGetEvents(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking FinalizeGetEvents.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.FinalizeGetEventsReply FinalizeGetEvents(global::GrpcProto.Protos.FinalizeGetEventsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_FinalizeGetEvents, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.FinalizeGetEventsReply> FinalizeGetEventsAsync(global::GrpcProto.Protos.FinalizeGetEventsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return FinalizeGetEventsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Asynchronous FinalizeGetEvents.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.FinalizeGetEventsReply> FinalizeGetEventsAsync(global::GrpcProto.Protos.FinalizeGetEventsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_FinalizeGetEvents, null, options, request);
      }

      /// <summary>
      /// setEvent with loose options; the C# method keeps the lowercase name of the RPC.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.setEventReply setEvent(global::GrpcProto.Protos.setEventRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return setEvent(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking setEvent.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.setEventReply setEvent(global::GrpcProto.Protos.setEventRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_setEvent, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.setEventReply> setEventAsync(global::GrpcProto.Protos.setEventRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return setEventAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Asynchronous setEvent.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.setEventReply> setEventAsync(global::GrpcProto.Protos.setEventRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_setEvent, null, options, request);
      }

      /// <summary>
      /// CreateAlarm with loose options.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.CreateAlarmReply CreateAlarm(global::GrpcProto.Protos.CreateAlarmRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return CreateAlarm(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking CreateAlarm; when the server has not overridden CreateAlarm, this throws
      /// RpcException with StatusCode.Unimplemented.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.CreateAlarmReply CreateAlarm(global::GrpcProto.Protos.CreateAlarmRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_CreateAlarm, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.CreateAlarmReply> CreateAlarmAsync(global::GrpcProto.Protos.CreateAlarmRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return CreateAlarmAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Asynchronous CreateAlarm.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.CreateAlarmReply> CreateAlarmAsync(global::GrpcProto.Protos.CreateAlarmRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_CreateAlarm, null, options, request);
      }

      /// <summary>
      /// DeleteAlarm with loose options.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.DeleteAlarmReply DeleteAlarm(global::GrpcProto.Protos.DeleteAlarmRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return DeleteAlarm(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking DeleteAlarm.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.DeleteAlarmReply DeleteAlarm(global::GrpcProto.Protos.DeleteAlarmRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_DeleteAlarm, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.DeleteAlarmReply> DeleteAlarmAsync(global::GrpcProto.Protos.DeleteAlarmRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return DeleteAlarmAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Asynchronous DeleteAlarm.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.DeleteAlarmReply> DeleteAlarmAsync(global::GrpcProto.Protos.DeleteAlarmRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_DeleteAlarm, null, options, request);
      }

      /// <summary>
      /// UpdateTagsAlarms with loose options.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.UpdateTagsAlarmsReply UpdateTagsAlarms(global::GrpcProto.Protos.UpdateTagsAlarmsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return UpdateTagsAlarms(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking UpdateTagsAlarms.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.UpdateTagsAlarmsReply UpdateTagsAlarms(global::GrpcProto.Protos.UpdateTagsAlarmsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_UpdateTagsAlarms, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.UpdateTagsAlarmsReply> UpdateTagsAlarmsAsync(global::GrpcProto.Protos.UpdateTagsAlarmsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return UpdateTagsAlarmsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Asynchronous UpdateTagsAlarms.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.UpdateTagsAlarmsReply> UpdateTagsAlarmsAsync(global::GrpcProto.Protos.UpdateTagsAlarmsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_UpdateTagsAlarms, null, options, request);
      }

      /// <summary>
      /// RemoveTagsAlarms with loose options.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.RemoveTagsAlarmsReply RemoveTagsAlarms(global::GrpcProto.Protos.RemoveTagsAlarmsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RemoveTagsAlarms(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking RemoveTagsAlarms.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.RemoveTagsAlarmsReply RemoveTagsAlarms(global::GrpcProto.Protos.RemoveTagsAlarmsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_RemoveTagsAlarms, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.RemoveTagsAlarmsReply> RemoveTagsAlarmsAsync(global::GrpcProto.Protos.RemoveTagsAlarmsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RemoveTagsAlarmsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Asynchronous RemoveTagsAlarms.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.RemoveTagsAlarmsReply> RemoveTagsAlarmsAsync(global::GrpcProto.Protos.RemoveTagsAlarmsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_RemoveTagsAlarms, null, options, request);
      }

      /// <summary>
      /// GetAlarmHistoryTagsListAlarm with loose options.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetAlarmHistoryTagsListAlarmReply GetAlarmHistoryTagsListAlarm(global::GrpcProto.Protos.GetAlarmHistoryTagsListAlarmRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetAlarmHistoryTagsListAlarm(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking GetAlarmHistoryTagsListAlarm.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetAlarmHistoryTagsListAlarmReply GetAlarmHistoryTagsListAlarm(global::GrpcProto.Protos.GetAlarmHistoryTagsListAlarmRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetAlarmHistoryTagsListAlarm, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetAlarmHistoryTagsListAlarmReply> GetAlarmHistoryTagsListAlarmAsync(global::GrpcProto.Protos.GetAlarmHistoryTagsListAlarmRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetAlarmHistoryTagsListAlarmAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Asynchronous GetAlarmHistoryTagsListAlarm.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetAlarmHistoryTagsListAlarmReply> GetAlarmHistoryTagsListAlarmAsync(global::GrpcProto.Protos.GetAlarmHistoryTagsListAlarmRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetAlarmHistoryTagsListAlarm, null, options, request);
      }

      /// <summary>
      /// GetAlarmHistoryHeaderAlarm with loose options.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetAlarmHistoryHeaderAlarmReply GetAlarmHistoryHeaderAlarm(global::GrpcProto.Protos.GetAlarmHistoryHeaderAlarmRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetAlarmHistoryHeaderAlarm(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking GetAlarmHistoryHeaderAlarm.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetAlarmHistoryHeaderAlarmReply GetAlarmHistoryHeaderAlarm(global::GrpcProto.Protos.GetAlarmHistoryHeaderAlarmRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetAlarmHistoryHeaderAlarm, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetAlarmHistoryHeaderAlarmReply> GetAlarmHistoryHeaderAlarmAsync(global::GrpcProto.Protos.GetAlarmHistoryHeaderAlarmRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetAlarmHistoryHeaderAlarmAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Asynchronous GetAlarmHistoryHeaderAlarm.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetAlarmHistoryHeaderAlarmReply> GetAlarmHistoryHeaderAlarmAsync(global::GrpcProto.Protos.GetAlarmHistoryHeaderAlarmRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetAlarmHistoryHeaderAlarm, null, options, request);
      }

      /// <summary>
      /// GetEventProperties with loose options.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetEventPropertiesReply GetEventProperties(global::GrpcProto.Protos.GetEventPropertiesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetEventProperties(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking GetEventProperties.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetEventPropertiesReply GetEventProperties(global::GrpcProto.Protos.GetEventPropertiesRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetEventProperties, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetEventPropertiesReply> GetEventPropertiesAsync(global::GrpcProto.Protos.GetEventPropertiesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetEventPropertiesAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Asynchronous GetEventProperties.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetEventPropertiesReply> GetEventPropertiesAsync(global::GrpcProto.Protos.GetEventPropertiesRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetEventProperties, null, options, request);
      }

      /// <summary>
      /// SetEventProperties with loose options.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SetEventPropertiesReply SetEventProperties(global::GrpcProto.Protos.SetEventPropertiesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetEventProperties(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking SetEventProperties.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SetEventPropertiesReply SetEventProperties(global::GrpcProto.Protos.SetEventPropertiesRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SetEventProperties, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SetEventPropertiesReply> SetEventPropertiesAsync(global::GrpcProto.Protos.SetEventPropertiesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetEventPropertiesAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Asynchronous SetEventProperties.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SetEventPropertiesReply> SetEventPropertiesAsync(global::GrpcProto.Protos.SetEventPropertiesRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SetEventProperties, null, options, request);
      }

      /// <summary>
      /// GetAlarmHistoryTagProperties with loose options.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetAlarmHistoryTagPropertiesReply GetAlarmHistoryTagProperties(global::GrpcProto.Protos.GetAlarmHistoryTagPropertiesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetAlarmHistoryTagProperties(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking GetAlarmHistoryTagProperties.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetAlarmHistoryTagPropertiesReply GetAlarmHistoryTagProperties(global::GrpcProto.Protos.GetAlarmHistoryTagPropertiesRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetAlarmHistoryTagProperties, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetAlarmHistoryTagPropertiesReply> GetAlarmHistoryTagPropertiesAsync(global::GrpcProto.Protos.GetAlarmHistoryTagPropertiesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetAlarmHistoryTagPropertiesAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Asynchronous GetAlarmHistoryTagProperties.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetAlarmHistoryTagPropertiesReply> GetAlarmHistoryTagPropertiesAsync(global::GrpcProto.Protos.GetAlarmHistoryTagPropertiesRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetAlarmHistoryTagProperties, null, options, request);
      }

      /// <summary>
      /// SetAlarmHistoryHeader with loose options.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SetAlarmHistoryHeaderReply SetAlarmHistoryHeader(global::GrpcProto.Protos.SetAlarmHistoryHeaderRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetAlarmHistoryHeader(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking SetAlarmHistoryHeader.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SetAlarmHistoryHeaderReply SetAlarmHistoryHeader(global::GrpcProto.Protos.SetAlarmHistoryHeaderRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SetAlarmHistoryHeader, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SetAlarmHistoryHeaderReply> SetAlarmHistoryHeaderAsync(global::GrpcProto.Protos.SetAlarmHistoryHeaderRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetAlarmHistoryHeaderAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Asynchronous SetAlarmHistoryHeader.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SetAlarmHistoryHeaderReply> SetAlarmHistoryHeaderAsync(global::GrpcProto.Protos.SetAlarmHistoryHeaderRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SetAlarmHistoryHeader, null, options, request);
      }

      /// <summary>
      /// GetAlarmConfiguration with loose options.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetAlarmConfigurationReply GetAlarmConfiguration(global::GrpcProto.Protos.GetAlarmConfigurationRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetAlarmConfiguration(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking GetAlarmConfiguration.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetAlarmConfigurationReply GetAlarmConfiguration(global::GrpcProto.Protos.GetAlarmConfigurationRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetAlarmConfiguration, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetAlarmConfigurationReply> GetAlarmConfigurationAsync(global::GrpcProto.Protos.GetAlarmConfigurationRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetAlarmConfigurationAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Asynchronous GetAlarmConfiguration.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetAlarmConfigurationReply> GetAlarmConfigurationAsync(global::GrpcProto.Protos.GetAlarmConfigurationRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetAlarmConfiguration, null, options, request);
      }

      /// <summary>
      /// InitializeGetAlarmConfigurationItems with loose options.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.InitializeGetAlarmConfigurationItemsReply InitializeGetAlarmConfigurationItems(global::GrpcProto.Protos.InitializeGetAlarmConfigurationItemsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return InitializeGetAlarmConfigurationItems(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking InitializeGetAlarmConfigurationItems.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.InitializeGetAlarmConfigurationItemsReply InitializeGetAlarmConfigurationItems(global::GrpcProto.Protos.InitializeGetAlarmConfigurationItemsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_InitializeGetAlarmConfigurationItems, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.InitializeGetAlarmConfigurationItemsReply> InitializeGetAlarmConfigurationItemsAsync(global::GrpcProto.Protos.InitializeGetAlarmConfigurationItemsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return InitializeGetAlarmConfigurationItemsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Asynchronous InitializeGetAlarmConfigurationItems.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.InitializeGetAlarmConfigurationItemsReply> InitializeGetAlarmConfigurationItemsAsync(global::GrpcProto.Protos.InitializeGetAlarmConfigurationItemsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_InitializeGetAlarmConfigurationItems, null, options, request);
      }

      /// <summary>
      /// ReadGetAlarmConfigurationItems with loose options.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ReadGetAlarmConfigurationItemsReply ReadGetAlarmConfigurationItems(global::GrpcProto.Protos.ReadGetAlarmConfigurationItemsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ReadGetAlarmConfigurationItems(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking ReadGetAlarmConfigurationItems.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ReadGetAlarmConfigurationItemsReply ReadGetAlarmConfigurationItems(global::GrpcProto.Protos.ReadGetAlarmConfigurationItemsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_ReadGetAlarmConfigurationItems, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ReadGetAlarmConfigurationItemsReply> ReadGetAlarmConfigurationItemsAsync(global::GrpcProto.Protos.ReadGetAlarmConfigurationItemsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ReadGetAlarmConfigurationItemsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Asynchronous ReadGetAlarmConfigurationItems.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ReadGetAlarmConfigurationItemsReply> ReadGetAlarmConfigurationItemsAsync(global::GrpcProto.Protos.ReadGetAlarmConfigurationItemsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_ReadGetAlarmConfigurationItems, null, options, request);
      }

      /// <summary>
      /// FinalizeGetAlarmConfigurationItems with loose options.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.FinalizeGetAlarmConfigurationItemsReply FinalizeGetAlarmConfigurationItems(global::GrpcProto.Protos.FinalizeGetAlarmConfigurationItemsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return FinalizeGetAlarmConfigurationItems(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking FinalizeGetAlarmConfigurationItems.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.FinalizeGetAlarmConfigurationItemsReply FinalizeGetAlarmConfigurationItems(global::GrpcProto.Protos.FinalizeGetAlarmConfigurationItemsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_FinalizeGetAlarmConfigurationItems, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.FinalizeGetAlarmConfigurationItemsReply> FinalizeGetAlarmConfigurationItemsAsync(global::GrpcProto.Protos.FinalizeGetAlarmConfigurationItemsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return FinalizeGetAlarmConfigurationItemsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Asynchronous FinalizeGetAlarmConfigurationItems.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.FinalizeGetAlarmConfigurationItemsReply> FinalizeGetAlarmConfigurationItemsAsync(global::GrpcProto.Protos.FinalizeGetAlarmConfigurationItemsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_FinalizeGetAlarmConfigurationItems, null, options, request);
      }

      /// <summary>
      /// GetCommentary with loose options.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetCommentaryReply GetCommentary(global::GrpcProto.Protos.GetCommentaryRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetCommentary(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking GetCommentary.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetCommentaryReply GetCommentary(global::GrpcProto.Protos.GetCommentaryRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetCommentary, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetCommentaryReply> GetCommentaryAsync(global::GrpcProto.Protos.GetCommentaryRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetCommentaryAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Asynchronous GetCommentary.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetCommentaryReply> GetCommentaryAsync(global::GrpcProto.Protos.GetCommentaryRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetCommentary, null, options, request);
      }

      /// <summary>
      /// EvleVelentary with loose options.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.EvleVelentaryReply EvleVelentary(global::GrpcProto.Protos.EvleVelentaryRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return EvleVelentary(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking EvleVelentary.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.EvleVelentaryReply EvleVelentary(global::GrpcProto.Protos.EvleVelentaryRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_EvleVelentary, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.EvleVelentaryReply> EvleVelentaryAsync(global::GrpcProto.Protos.EvleVelentaryRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return EvleVelentaryAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Asynchronous EvleVelentary.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.EvleVelentaryReply> EvleVelentaryAsync(global::GrpcProto.Protos.EvleVelentaryRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_EvleVelentary, null, options, request);
      }

      /// <summary>
      /// Starts the server-streaming call and returns without waiting; unlike the unary RPCs, it
      /// has no blocking overload. The caller reads replies from ResponseStream, calling MoveNext
      /// until it returns false, which marks the server's normal end of the stream.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncServerStreamingCall<global::GrpcProto.Protos.CheckEventsStreamReply> CheckEventsStream(global::GrpcProto.Protos.CheckEventsStreamRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return CheckEventsStream(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// The deadline in options covers the whole stream, not each message, so a five-second
      /// deadline ends a stream that is still sending after five seconds.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncServerStreamingCall<global::GrpcProto.Protos.CheckEventsStreamReply> CheckEventsStream(global::GrpcProto.Protos.CheckEventsStreamRequest request, grpc::CallOptions options)
      {
        // AsyncServerStreamingCall sends the single request at once; disposing the returned call
        // before the stream ends cancels it.
        return CallInvoker.AsyncServerStreamingCall(__Method_CheckEventsStream, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected override AlarmsClient NewInstance(ClientBaseConfiguration configuration)
      {
        // The base class uses this to build a copy of the client under a changed configuration, so
        // it must return this type rather than a plain ClientBase.
        return new AlarmsClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static grpc::ServerServiceDefinition BindService(AlarmsBase serviceImpl)
    {
      // Builds an immutable definition mapping each descriptor to the matching override of
      // serviceImpl. Method groups convert to handler delegates implicitly here, so serviceImpl
      // must not be null; only the ServiceBinderBase overload below handles null. A method left
      // without an override is still registered and answers with Unimplemented.
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_InitializeGetAlarmsItems, serviceImpl.InitializeGetAlarmsItems)
          .AddMethod(__Method_ReadGetAlarmsItems, serviceImpl.ReadGetAlarmsItems)
          .AddMethod(__Method_FinalizeGetAlarmsItems, serviceImpl.FinalizeGetAlarmsItems)
          .AddMethod(__Method_getOldestEvent, serviceImpl.getOldestEvent)
          .AddMethod(__Method_InitializeGetEvents, serviceImpl.InitializeGetEvents)
          .AddMethod(__Method_ReadGetEvents, serviceImpl.ReadGetEvents)
          .AddMethod(__Method_FinalizeGetEvents, serviceImpl.FinalizeGetEvents)
          .AddMethod(__Method_setEvent, serviceImpl.setEvent)
          .AddMethod(__Method_CreateAlarm, serviceImpl.CreateAlarm)
          .AddMethod(__Method_DeleteAlarm, serviceImpl.DeleteAlarm)
          .AddMethod(__Method_UpdateTagsAlarms, serviceImpl.UpdateTagsAlarms)
          .AddMethod(__Method_RemoveTagsAlarms, serviceImpl.RemoveTagsAlarms)
          .AddMethod(__Method_GetAlarmHistoryTagsListAlarm, serviceImpl.GetAlarmHistoryTagsListAlarm)
          .AddMethod(__Method_GetAlarmHistoryHeaderAlarm, serviceImpl.GetAlarmHistoryHeaderAlarm)
          .AddMethod(__Method_GetEventProperties, serviceImpl.GetEventProperties)
          .AddMethod(__Method_SetEventProperties, serviceImpl.SetEventProperties)
          .AddMethod(__Method_GetAlarmHistoryTagProperties, serviceImpl.GetAlarmHistoryTagProperties)
          .AddMethod(__Method_SetAlarmHistoryHeader, serviceImpl.SetAlarmHistoryHeader)
          .AddMethod(__Method_GetAlarmConfiguration, serviceImpl.GetAlarmConfiguration)
          .AddMethod(__Method_InitializeGetAlarmConfigurationItems, serviceImpl.InitializeGetAlarmConfigurationItems)
          .AddMethod(__Method_ReadGetAlarmConfigurationItems, serviceImpl.ReadGetAlarmConfigurationItems)
          .AddMethod(__Method_FinalizeGetAlarmConfigurationItems, serviceImpl.FinalizeGetAlarmConfigurationItems)
          .AddMethod(__Method_GetCommentary, serviceImpl.GetCommentary)
          .AddMethod(__Method_EvleVelentary, serviceImpl.EvleVelentary)
          .AddMethod(__Method_CheckEventsStream, serviceImpl.CheckEventsStream).Build();
    }

    /// <summary>Register service method with a service binder with or without implementation. Useful when customizing the service binding logic.
    /// Note: this method is part of an experimental API that can change or be removed without any prior notice.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static void BindService(grpc::ServiceBinderBase serviceBinder, AlarmsBase serviceImpl)
    {
      // Each branch needs an explicitly typed delegate, because the conditional has to give null
      // and the handler a common type. With a null serviceImpl, the binder receives every
      // descriptor with a null handler.
      serviceBinder.AddMethod(__Method_InitializeGetAlarmsItems, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.InitializeGetAlarmsItemsRequest, global::GrpcProto.Protos.InitializeGetAlarmsItemsReply>(serviceImpl.InitializeGetAlarmsItems));
      // Registers ReadGetAlarmsItems under the same descriptor the client uses, so the name and
      // marshallers agree on both sides.
      serviceBinder.AddMethod(__Method_ReadGetAlarmsItems, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.ReadGetAlarmsItemsRequest, global::GrpcProto.Protos.ReadGetAlarmsItemsReply>(serviceImpl.ReadGetAlarmsItems));
      // FinalizeGetAlarmsItems registration.
      serviceBinder.AddMethod(__Method_FinalizeGetAlarmsItems, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.FinalizeGetAlarmsItemsRequest, global::GrpcProto.Protos.FinalizeGetAlarmsItemsReply>(serviceImpl.FinalizeGetAlarmsItems));
      // getOldestEvent registration; the delegate binds the lowercase override name.
      serviceBinder.AddMethod(__Method_getOldestEvent, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.getOldestEventRequest, global::GrpcProto.Protos.getOldestEventReply>(serviceImpl.getOldestEvent));
      // InitializeGetEvents registration.
      serviceBinder.AddMethod(__Method_InitializeGetEvents, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.InitializeGetEventsRequest, global::GrpcProto.Protos.InitializeGetEventsReply>(serviceImpl.InitializeGetEvents));
      // ReadGetEvents registration.
      serviceBinder.AddMethod(__Method_ReadGetEvents, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.ReadGetEventsRequest, global::GrpcProto.Protos.ReadGetEventsReply>(serviceImpl.ReadGetEvents));
      // FinalizeGetEvents registration.
      serviceBinder.AddMethod(__Method_FinalizeGetEvents, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.FinalizeGetEventsRequest, global::GrpcProto.Protos.FinalizeGetEventsReply>(serviceImpl.FinalizeGetEvents));
      // setEvent registration.
      serviceBinder.AddMethod(__Method_setEvent, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.setEventRequest, global::GrpcProto.Protos.setEventReply>(serviceImpl.setEvent));
      // CreateAlarm registration; the UnaryServerMethod type arguments must match the descriptor's
      // request and reply types.
      serviceBinder.AddMethod(__Method_CreateAlarm, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.CreateAlarmRequest, global::GrpcProto.Protos.CreateAlarmReply>(serviceImpl.CreateAlarm));
      // DeleteAlarm registration.
      serviceBinder.AddMethod(__Method_DeleteAlarm, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.DeleteAlarmRequest, global::GrpcProto.Protos.DeleteAlarmReply>(serviceImpl.DeleteAlarm));
      // UpdateTagsAlarms registration.
      serviceBinder.AddMethod(__Method_UpdateTagsAlarms, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.UpdateTagsAlarmsRequest, global::GrpcProto.Protos.UpdateTagsAlarmsReply>(serviceImpl.UpdateTagsAlarms));
      // RemoveTagsAlarms registration.
      serviceBinder.AddMethod(__Method_RemoveTagsAlarms, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.RemoveTagsAlarmsRequest, global::GrpcProto.Protos.RemoveTagsAlarmsReply>(serviceImpl.RemoveTagsAlarms));
      // GetAlarmHistoryTagsListAlarm registration.
      serviceBinder.AddMethod(__Method_GetAlarmHistoryTagsListAlarm, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetAlarmHistoryTagsListAlarmRequest, global::GrpcProto.Protos.GetAlarmHistoryTagsListAlarmReply>(serviceImpl.GetAlarmHistoryTagsListAlarm));
      // GetAlarmHistoryHeaderAlarm registration.
      serviceBinder.AddMethod(__Method_GetAlarmHistoryHeaderAlarm, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetAlarmHistoryHeaderAlarmRequest, global::GrpcProto.Protos.GetAlarmHistoryHeaderAlarmReply>(serviceImpl.GetAlarmHistoryHeaderAlarm));
      // GetEventProperties registration.
      serviceBinder.AddMethod(__Method_GetEventProperties, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetEventPropertiesRequest, global::GrpcProto.Protos.GetEventPropertiesReply>(serviceImpl.GetEventProperties));
      // SetEventProperties registration.
      serviceBinder.AddMethod(__Method_SetEventProperties, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.SetEventPropertiesRequest, global::GrpcProto.Protos.SetEventPropertiesReply>(serviceImpl.SetEventProperties));
      // GetAlarmHistoryTagProperties registration.
      serviceBinder.AddMethod(__Method_GetAlarmHistoryTagProperties, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetAlarmHistoryTagPropertiesRequest, global::GrpcProto.Protos.GetAlarmHistoryTagPropertiesReply>(serviceImpl.GetAlarmHistoryTagProperties));
      // SetAlarmHistoryHeader registration.
      serviceBinder.AddMethod(__Method_SetAlarmHistoryHeader, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.SetAlarmHistoryHeaderRequest, global::GrpcProto.Protos.SetAlarmHistoryHeaderReply>(serviceImpl.SetAlarmHistoryHeader));
      // GetAlarmConfiguration registration.
      serviceBinder.AddMethod(__Method_GetAlarmConfiguration, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetAlarmConfigurationRequest, global::GrpcProto.Protos.GetAlarmConfigurationReply>(serviceImpl.GetAlarmConfiguration));
      // InitializeGetAlarmConfigurationItems registration.
      serviceBinder.AddMethod(__Method_InitializeGetAlarmConfigurationItems, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.InitializeGetAlarmConfigurationItemsRequest, global::GrpcProto.Protos.InitializeGetAlarmConfigurationItemsReply>(serviceImpl.InitializeGetAlarmConfigurationItems));
      // ReadGetAlarmConfigurationItems registration.
      serviceBinder.AddMethod(__Method_ReadGetAlarmConfigurationItems, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.ReadGetAlarmConfigurationItemsRequest, global::GrpcProto.Protos.ReadGetAlarmConfigurationItemsReply>(serviceImpl.ReadGetAlarmConfigurationItems));
      // FinalizeGetAlarmConfigurationItems registration.
      serviceBinder.AddMethod(__Method_FinalizeGetAlarmConfigurationItems, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.FinalizeGetAlarmConfigurationItemsRequest, global::GrpcProto.Protos.FinalizeGetAlarmConfigurationItemsReply>(serviceImpl.FinalizeGetAlarmConfigurationItems));
      // GetCommentary registration.
      serviceBinder.AddMethod(__Method_GetCommentary, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetCommentaryRequest, global::GrpcProto.Protos.GetCommentaryReply>(serviceImpl.GetCommentary));
      // EvleVelentary registration.
      serviceBinder.AddMethod(__Method_EvleVelentary, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.EvleVelentaryRequest, global::GrpcProto.Protos.EvleVelentaryReply>(serviceImpl.EvleVelentary));
      // CheckEventsStream takes a response stream parameter, so it binds through
      // ServerStreamingServerMethod; a UnaryServerMethod would not match its signature.
      serviceBinder.AddMethod(__Method_CheckEventsStream, serviceImpl == null ? null : new grpc::ServerStreamingServerMethod<global::GrpcProto.Protos.CheckEventsStreamRequest, global::GrpcProto.Protos.CheckEventsStreamReply>(serviceImpl.CheckEventsStream));
    }

  }
}
#endregion
