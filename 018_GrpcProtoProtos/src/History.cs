/*
 * Declares the unary RPC contract history.History to the gRPC runtime for both client and server.
 * Each operation gets two Protobuf marshallers and a Method descriptor that joins the service
 * name, the operation name and those marshallers. The marshallers are built on shared helpers that
 * pick a buffer-writer or byte-array path per message type. HistoryClient sends every one of its
 * overloads through its CallInvoker with one of these descriptors. Servers subclass HistoryBase,
 * override the operations they serve, and hand the instance to a BindService overload, which maps
 * each descriptor to the matching override.
 */
#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace GrpcProto.Protos {
  /// <summary>
  /// Static container only: all of its state lives in static readonly fields set once during type
  /// initialization. Every client and server in the process therefore shares the same descriptors
  /// and marshallers.
  /// </summary>
  public static class History
  {
    /// <summary>
    /// Fully qualified Protobuf service name. Each Method below joins it with an operation name, so
    /// a call to Create travels on the path /history.History/Create. Client and server must agree
    /// on this string or the server will not match incoming calls.
    /// </summary>
    static readonly string __ServiceName = "history.History";

    /// <summary>
    /// Serializer shared by all 40 marshallers. It writes a message into the SerializationContext
    /// in one of two ways. Messages that implement IBufferMessage go straight into the transport's
    /// buffer writer; any other message goes through an intermediate byte array.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static void __Helper_SerializeMessage(global::Google.Protobuf.IMessage message, grpc::SerializationContext context)
    {
      // IBufferMessage messages can write into an IBufferWriter, which avoids allocating a
      // separate array for the encoded form. Other IMessage implementations take the array path
      // below.
      if (message is global::Google.Protobuf.IBufferMessage)
      {
        // The length is set before any byte is written, so the context knows the payload size up
        // front. CalculateSize gives the exact encoded size: if a message's fields encode to 12
        // bytes, the length is set to 12 and the writer then receives those 12 bytes.
        context.SetPayloadLength(message.CalculateSize());
        // Encodes the message directly into the context's buffer writer, with no intermediate
        // array.
        global::Google.Protobuf.MessageExtensions.WriteTo(message, context.GetBufferWriter());
        // Complete with no argument ends a payload that was written through the buffer writer. The
        // return that follows stops the array path below from completing the same context a second
        // time.
        context.Complete();
        return;
      }
      // Fallback for messages without IBufferMessage. ToByteArray encodes into a new array, and
      // Complete(byte[]) takes that whole array as the payload, so no separate length call is
      // needed here.
      context.Complete(global::Google.Protobuf.MessageExtensions.ToByteArray(message));
    }

    /// <summary>
    /// Per-type cache: the runtime initializes static fields once for each closed generic type. For
    /// example, __Helper_MessageCache&lt;CreateReply&gt; and
    /// __Helper_MessageCache&lt;DeleteReply&gt; each hold their own flag, computed the first time
    /// that type is used.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static class __Helper_MessageCache<T>
    {
      /// <summary>
      /// True when T implements IBufferMessage. The reflection check runs once per T rather than on
      /// every message that gets deserialized.
      /// </summary>
      public static readonly bool IsBufferMessage = global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(global::Google.Protobuf.IBufferMessage)).IsAssignableFrom(typeof(T));
    }

    /// <summary>
    /// Deserializer shared by all marshallers. Each caller passes the static Parser of its concrete
    /// message type, so this one helper turns payloads into any of the request and reply types used
    /// here.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static T __Helper_DeserializeMessage<T>(grpc::DeserializationContext context, global::Google.Protobuf.MessageParser<T> parser) where T : global::Google.Protobuf.IMessage<T>
    {
      // Reads the cached flag instead of testing the interface again on each incoming message.
      if (__Helper_MessageCache<T>.IsBufferMessage)
      {
        // Parses straight from the received payload as a ReadOnlySequence, which may span several
        // segments, without first gathering it into one contiguous array.
        return parser.ParseFrom(context.PayloadAsReadOnlySequence());
      }
      // Fallback copies the payload into a newly allocated array and parses that copy. It is taken
      // for message types that lack IBufferMessage support.
      return parser.ParseFrom(context.PayloadAsNewBuffer());
    }

    /// <summary>
    /// Request marshaller for InitializeGetTagHistory. The client encodes with it before sending,
    /// and the server rebuilds the request with InitializeGetTagHistoryRequest.Parser when it
    /// arrives.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitializeGetTagHistoryRequest> __Marshaller_history_InitializeGetTagHistoryRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.InitializeGetTagHistoryRequest.Parser));
    /// <summary>
    /// Reply marshaller for InitializeGetTagHistory, used in the opposite direction: the server
    /// encodes the reply and the client decodes it with InitializeGetTagHistoryReply.Parser.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitializeGetTagHistoryReply> __Marshaller_history_InitializeGetTagHistoryReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.InitializeGetTagHistoryReply.Parser));
    /// <summary>
    /// Request marshaller for ReadGetTagHistory. The serializer is the shared helper, and the
    /// deserializer lambda binds ReadGetTagHistoryRequest.Parser so the generic helper knows which
    /// type to build.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadGetTagHistoryRequest> __Marshaller_history_ReadGetTagHistoryRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ReadGetTagHistoryRequest.Parser));
    /// <summary>
    /// Reply marshaller for ReadGetTagHistory. Which decode path it takes is settled by the cached
    /// IBufferMessage flag for ReadGetTagHistoryReply.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadGetTagHistoryReply> __Marshaller_history_ReadGetTagHistoryReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ReadGetTagHistoryReply.Parser));
    /// <summary>
    /// Request marshaller for FinalizeGetTagHistory. It pairs the shared serializer with
    /// FinalizeGetTagHistoryRequest.Parser for the receiving side.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeGetTagHistoryRequest> __Marshaller_history_FinalizeGetTagHistoryRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.FinalizeGetTagHistoryRequest.Parser));
    /// <summary>
    /// Reply marshaller for FinalizeGetTagHistory. Both peers must use the same
    /// FinalizeGetTagHistoryReply message definition for the decoded fields to line up.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeGetTagHistoryReply> __Marshaller_history_FinalizeGetTagHistoryReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.FinalizeGetTagHistoryReply.Parser));
    /// <summary>
    /// Request marshaller for InitializeGetTagsHistory, the plural Tags variant. It is separate
    /// from the single-tag marshaller because its message type, InitializeGetTagsHistoryRequest, is
    /// different.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitializeGetTagsHistoryRequest> __Marshaller_history_InitializeGetTagsHistoryRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.InitializeGetTagsHistoryRequest.Parser));
    /// <summary>
    /// Reply marshaller for InitializeGetTagsHistory. It decodes with
    /// InitializeGetTagsHistoryReply.Parser on the client side.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitializeGetTagsHistoryReply> __Marshaller_history_InitializeGetTagsHistoryReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.InitializeGetTagsHistoryReply.Parser));
    /// <summary>
    /// Request marshaller for ReadGetTagsHistory. The server decodes it with
    /// ReadGetTagsHistoryRequest.Parser before handing the request to the overridden handler.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadGetTagsHistoryRequest> __Marshaller_history_ReadGetTagsHistoryRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ReadGetTagsHistoryRequest.Parser));
    /// <summary>
    /// Reply marshaller for ReadGetTagsHistory. The serializer is the same shared helper as every
    /// other marshaller in this class; only the parser differs.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadGetTagsHistoryReply> __Marshaller_history_ReadGetTagsHistoryReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ReadGetTagsHistoryReply.Parser));
    /// <summary>
    /// Request marshaller for FinalizeGetTagsHistory. It decodes with
    /// FinalizeGetTagsHistoryRequest.Parser.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeGetTagsHistoryRequest> __Marshaller_history_FinalizeGetTagsHistoryRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.FinalizeGetTagsHistoryRequest.Parser));
    /// <summary>
    /// Reply marshaller for FinalizeGetTagsHistory. The client decodes the server's reply with
    /// FinalizeGetTagsHistoryReply.Parser.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeGetTagsHistoryReply> __Marshaller_history_FinalizeGetTagsHistoryReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.FinalizeGetTagsHistoryReply.Parser));
    /// <summary>
    /// Request marshaller for LoadHistoryToTag. It is referenced only by __Method_LoadHistoryToTag,
    /// which both the client and the server bindings use.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.LoadHistoryToTagRequest> __Marshaller_history_LoadHistoryToTagRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.LoadHistoryToTagRequest.Parser));
    /// <summary>
    /// Reply marshaller for LoadHistoryToTag. It decodes with LoadHistoryToTagReply.Parser.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.LoadHistoryToTagReply> __Marshaller_history_LoadHistoryToTagReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.LoadHistoryToTagReply.Parser));
    /// <summary>
    /// Request marshaller for GetFirstHistoricDate. It pairs the shared serializer with
    /// GetFirstHistoricDateRequest.Parser.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetFirstHistoricDateRequest> __Marshaller_history_GetFirstHistoricDateRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetFirstHistoricDateRequest.Parser));
    /// <summary>
    /// Reply marshaller for GetFirstHistoricDate. The reply is decoded on the client through
    /// GetFirstHistoricDateReply.Parser.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetFirstHistoricDateReply> __Marshaller_history_GetFirstHistoricDateReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetFirstHistoricDateReply.Parser));
    /// <summary>
    /// Request marshaller for Create. Its message type is CreateRequest, and the server decodes it
    /// with CreateRequest.Parser.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateRequest> __Marshaller_history_CreateRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.CreateRequest.Parser));
    /// <summary>
    /// Reply marshaller for Create. It decodes with CreateReply.Parser, and that type's cached flag
    /// picks the sequence or array path.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateReply> __Marshaller_history_CreateReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.CreateReply.Parser));
    /// <summary>
    /// Request marshaller for Delete. It decodes with DeleteRequest.Parser on the receiving side.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DeleteRequest> __Marshaller_history_DeleteRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DeleteRequest.Parser));
    /// <summary>
    /// Reply marshaller for Delete. The client decodes it with DeleteReply.Parser.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DeleteReply> __Marshaller_history_DeleteReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DeleteReply.Parser));
    /// <summary>
    /// Request marshaller for AppendTags. The server rebuilds the request through
    /// AppendTagsRequest.Parser.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.AppendTagsRequest> __Marshaller_history_AppendTagsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.AppendTagsRequest.Parser));
    /// <summary>
    /// Reply marshaller for AppendTags. It decodes with AppendTagsReply.Parser.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.AppendTagsReply> __Marshaller_history_AppendTagsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.AppendTagsReply.Parser));
    /// <summary>
    /// Request marshaller for RemoveTags. It pairs the shared serializer with
    /// RemoveTagsRequest.Parser.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RemoveTagsRequest> __Marshaller_history_RemoveTagsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.RemoveTagsRequest.Parser));
    /// <summary>
    /// Reply marshaller for RemoveTags. The client decodes it with RemoveTagsReply.Parser.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RemoveTagsReply> __Marshaller_history_RemoveTagsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.RemoveTagsReply.Parser));
    /// <summary>
    /// Request marshaller for UpdateTagsDeadband. The server decodes it with
    /// UpdateTagsDeadbandRequest.Parser.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.UpdateTagsDeadbandRequest> __Marshaller_history_UpdateTagsDeadbandRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.UpdateTagsDeadbandRequest.Parser));
    /// <summary>
    /// Reply marshaller for UpdateTagsDeadband. It decodes with UpdateTagsDeadbandReply.Parser.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.UpdateTagsDeadbandReply> __Marshaller_history_UpdateTagsDeadbandReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.UpdateTagsDeadbandReply.Parser));
    /// <summary>
    /// Request marshaller for ChangeType. It is distinct from the ChangeTableType marshaller
    /// because the two requests are different message types.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ChangeTypeRequest> __Marshaller_history_ChangeTypeRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ChangeTypeRequest.Parser));
    /// <summary>
    /// Reply marshaller for ChangeType. It decodes with ChangeTypeReply.Parser.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ChangeTypeReply> __Marshaller_history_ChangeTypeReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ChangeTypeReply.Parser));
    /// <summary>
    /// Request marshaller for ChangeSettings. The server decodes it with
    /// ChangeSettingsRequest.Parser.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ChangeSettingsRequest> __Marshaller_history_ChangeSettingsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ChangeSettingsRequest.Parser));
    /// <summary>
    /// Reply marshaller for ChangeSettings. The client decodes it with ChangeSettingsReply.Parser.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ChangeSettingsReply> __Marshaller_history_ChangeSettingsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ChangeSettingsReply.Parser));
    /// <summary>
    /// Request marshaller for ChangeTableType. It decodes with ChangeTableTypeRequest.Parser.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ChangeTableTypeRequest> __Marshaller_history_ChangeTableTypeRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ChangeTableTypeRequest.Parser));
    /// <summary>
    /// Reply marshaller for ChangeTableType. It decodes with ChangeTableTypeReply.Parser.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ChangeTableTypeReply> __Marshaller_history_ChangeTableTypeReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ChangeTableTypeReply.Parser));
    /// <summary>
    /// Request marshaller for AddSaveMode. The server rebuilds the request through
    /// AddSaveModeRequest.Parser.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.AddSaveModeRequest> __Marshaller_history_AddSaveModeRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.AddSaveModeRequest.Parser));
    /// <summary>
    /// Reply marshaller for AddSaveMode. It decodes with AddSaveModeReply.Parser.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.AddSaveModeReply> __Marshaller_history_AddSaveModeReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.AddSaveModeReply.Parser));
    /// <summary>
    /// Request marshaller for RemoveSaveMode. It decodes with RemoveSaveModeRequest.Parser.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RemoveSaveModeRequest> __Marshaller_history_RemoveSaveModeRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.RemoveSaveModeRequest.Parser));
    /// <summary>
    /// Reply marshaller for RemoveSaveMode. The client decodes it with RemoveSaveModeReply.Parser.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RemoveSaveModeReply> __Marshaller_history_RemoveSaveModeReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.RemoveSaveModeReply.Parser));
    /// <summary>
    /// Request marshaller for GetHistoryTagsList. It pairs the shared serializer with
    /// GetHistoryTagsListRequest.Parser.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetHistoryTagsListRequest> __Marshaller_history_GetHistoryTagsListRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetHistoryTagsListRequest.Parser));
    /// <summary>
    /// Reply marshaller for GetHistoryTagsList. It decodes with GetHistoryTagsListReply.Parser.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetHistoryTagsListReply> __Marshaller_history_GetHistoryTagsListReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetHistoryTagsListReply.Parser));
    /// <summary>
    /// Request marshaller for GetHistoryHeader, the last of the 20 request marshallers. It decodes
    /// with GetHistoryHeaderRequest.Parser.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetHistoryHeaderRequest> __Marshaller_history_GetHistoryHeaderRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetHistoryHeaderRequest.Parser));
    /// <summary>
    /// Reply marshaller for GetHistoryHeader, which brings the total to 40 marshallers: one request
    /// and one reply for each of the 20 operations.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetHistoryHeaderReply> __Marshaller_history_GetHistoryHeaderReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetHistoryHeaderReply.Parser));

    /// <summary>
    /// Descriptor for InitializeGetTagHistory on the path /history.History/InitializeGetTagHistory.
    /// It is unary, so there is exactly one request message and one reply message per call. The
    /// client, BindService and the service binder all reference this same object.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.InitializeGetTagHistoryRequest, global::GrpcProto.Protos.InitializeGetTagHistoryReply> __Method_InitializeGetTagHistory = new grpc::Method<global::GrpcProto.Protos.InitializeGetTagHistoryRequest, global::GrpcProto.Protos.InitializeGetTagHistoryReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "InitializeGetTagHistory",
        __Marshaller_history_InitializeGetTagHistoryRequest,
        __Marshaller_history_InitializeGetTagHistoryReply);

    /// <summary>
    /// Descriptor for ReadGetTagHistory. It is an independent unary call: nothing in this class
    /// requires InitializeGetTagHistory to run before it. Any such ordering is up to the server
    /// implementation.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.ReadGetTagHistoryRequest, global::GrpcProto.Protos.ReadGetTagHistoryReply> __Method_ReadGetTagHistory = new grpc::Method<global::GrpcProto.Protos.ReadGetTagHistoryRequest, global::GrpcProto.Protos.ReadGetTagHistoryReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ReadGetTagHistory",
        __Marshaller_history_ReadGetTagHistoryRequest,
        __Marshaller_history_ReadGetTagHistoryReply);

    /// <summary>
    /// Descriptor for FinalizeGetTagHistory on /history.History/FinalizeGetTagHistory. Like its two
    /// siblings it is unary, and this code enforces no call order among them.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.FinalizeGetTagHistoryRequest, global::GrpcProto.Protos.FinalizeGetTagHistoryReply> __Method_FinalizeGetTagHistory = new grpc::Method<global::GrpcProto.Protos.FinalizeGetTagHistoryRequest, global::GrpcProto.Protos.FinalizeGetTagHistoryReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "FinalizeGetTagHistory",
        __Marshaller_history_FinalizeGetTagHistoryRequest,
        __Marshaller_history_FinalizeGetTagHistoryReply);

    /// <summary>
    /// Descriptor for InitializeGetTagsHistory. The name string must match the operation name in
    /// the service definition exactly, including case, because it becomes part of the call path.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.InitializeGetTagsHistoryRequest, global::GrpcProto.Protos.InitializeGetTagsHistoryReply> __Method_InitializeGetTagsHistory = new grpc::Method<global::GrpcProto.Protos.InitializeGetTagsHistoryRequest, global::GrpcProto.Protos.InitializeGetTagsHistoryReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "InitializeGetTagsHistory",
        __Marshaller_history_InitializeGetTagsHistoryRequest,
        __Marshaller_history_InitializeGetTagsHistoryReply);

    /// <summary>
    /// Descriptor for ReadGetTagsHistory. It pairs the ReadGetTagsHistory request marshaller with
    /// the ReadGetTagsHistory reply marshaller.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.ReadGetTagsHistoryRequest, global::GrpcProto.Protos.ReadGetTagsHistoryReply> __Method_ReadGetTagsHistory = new grpc::Method<global::GrpcProto.Protos.ReadGetTagsHistoryRequest, global::GrpcProto.Protos.ReadGetTagsHistoryReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ReadGetTagsHistory",
        __Marshaller_history_ReadGetTagsHistoryRequest,
        __Marshaller_history_ReadGetTagsHistoryReply);

    /// <summary>
    /// Descriptor for FinalizeGetTagsHistory, on the path /history.History/FinalizeGetTagsHistory.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.FinalizeGetTagsHistoryRequest, global::GrpcProto.Protos.FinalizeGetTagsHistoryReply> __Method_FinalizeGetTagsHistory = new grpc::Method<global::GrpcProto.Protos.FinalizeGetTagsHistoryRequest, global::GrpcProto.Protos.FinalizeGetTagsHistoryReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "FinalizeGetTagsHistory",
        __Marshaller_history_FinalizeGetTagsHistoryRequest,
        __Marshaller_history_FinalizeGetTagsHistoryReply);

    /// <summary>
    /// Descriptor for LoadHistoryToTag. MethodType.Unary tells the runtime not to expect any
    /// request or reply streaming.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.LoadHistoryToTagRequest, global::GrpcProto.Protos.LoadHistoryToTagReply> __Method_LoadHistoryToTag = new grpc::Method<global::GrpcProto.Protos.LoadHistoryToTagRequest, global::GrpcProto.Protos.LoadHistoryToTagReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "LoadHistoryToTag",
        __Marshaller_history_LoadHistoryToTagRequest,
        __Marshaller_history_LoadHistoryToTagReply);

    /// <summary>
    /// Descriptor for GetFirstHistoricDate on /history.History/GetFirstHistoricDate.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetFirstHistoricDateRequest, global::GrpcProto.Protos.GetFirstHistoricDateReply> __Method_GetFirstHistoricDate = new grpc::Method<global::GrpcProto.Protos.GetFirstHistoricDateRequest, global::GrpcProto.Protos.GetFirstHistoricDateReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetFirstHistoricDate",
        __Marshaller_history_GetFirstHistoricDateRequest,
        __Marshaller_history_GetFirstHistoricDateReply);

    /// <summary>
    /// Descriptor for Create. The short name yields the path /history.History/Create, which the
    /// server looks up when a call arrives.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.CreateRequest, global::GrpcProto.Protos.CreateReply> __Method_Create = new grpc::Method<global::GrpcProto.Protos.CreateRequest, global::GrpcProto.Protos.CreateReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "Create",
        __Marshaller_history_CreateRequest,
        __Marshaller_history_CreateReply);

    /// <summary>
    /// Descriptor for Delete, on the path /history.History/Delete.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.DeleteRequest, global::GrpcProto.Protos.DeleteReply> __Method_Delete = new grpc::Method<global::GrpcProto.Protos.DeleteRequest, global::GrpcProto.Protos.DeleteReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "Delete",
        __Marshaller_history_DeleteRequest,
        __Marshaller_history_DeleteReply);

    /// <summary>
    /// Descriptor for AppendTags. It ties the AppendTags request and reply marshallers to the
    /// service name.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.AppendTagsRequest, global::GrpcProto.Protos.AppendTagsReply> __Method_AppendTags = new grpc::Method<global::GrpcProto.Protos.AppendTagsRequest, global::GrpcProto.Protos.AppendTagsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "AppendTags",
        __Marshaller_history_AppendTagsRequest,
        __Marshaller_history_AppendTagsReply);

    /// <summary>
    /// Descriptor for RemoveTags, on the path /history.History/RemoveTags.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.RemoveTagsRequest, global::GrpcProto.Protos.RemoveTagsReply> __Method_RemoveTags = new grpc::Method<global::GrpcProto.Protos.RemoveTagsRequest, global::GrpcProto.Protos.RemoveTagsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RemoveTags",
        __Marshaller_history_RemoveTagsRequest,
        __Marshaller_history_RemoveTagsReply);

    /// <summary>
    /// Descriptor for UpdateTagsDeadband. It is unary, like every descriptor in this class.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.UpdateTagsDeadbandRequest, global::GrpcProto.Protos.UpdateTagsDeadbandReply> __Method_UpdateTagsDeadband = new grpc::Method<global::GrpcProto.Protos.UpdateTagsDeadbandRequest, global::GrpcProto.Protos.UpdateTagsDeadbandReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "UpdateTagsDeadband",
        __Marshaller_history_UpdateTagsDeadbandRequest,
        __Marshaller_history_UpdateTagsDeadbandReply);

    /// <summary>
    /// Descriptor for ChangeType, on the path /history.History/ChangeType.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.ChangeTypeRequest, global::GrpcProto.Protos.ChangeTypeReply> __Method_ChangeType = new grpc::Method<global::GrpcProto.Protos.ChangeTypeRequest, global::GrpcProto.Protos.ChangeTypeReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ChangeType",
        __Marshaller_history_ChangeTypeRequest,
        __Marshaller_history_ChangeTypeReply);

    /// <summary>
    /// Descriptor for ChangeSettings, joining the ChangeSettings marshallers under history.History.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.ChangeSettingsRequest, global::GrpcProto.Protos.ChangeSettingsReply> __Method_ChangeSettings = new grpc::Method<global::GrpcProto.Protos.ChangeSettingsRequest, global::GrpcProto.Protos.ChangeSettingsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ChangeSettings",
        __Marshaller_history_ChangeSettingsRequest,
        __Marshaller_history_ChangeSettingsReply);

    /// <summary>
    /// Descriptor for ChangeTableType, on the path /history.History/ChangeTableType.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.ChangeTableTypeRequest, global::GrpcProto.Protos.ChangeTableTypeReply> __Method_ChangeTableType = new grpc::Method<global::GrpcProto.Protos.ChangeTableTypeRequest, global::GrpcProto.Protos.ChangeTableTypeReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ChangeTableType",
        __Marshaller_history_ChangeTableTypeRequest,
        __Marshaller_history_ChangeTableTypeReply);

    /// <summary>
    /// Descriptor for AddSaveMode, on the path /history.History/AddSaveMode.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.AddSaveModeRequest, global::GrpcProto.Protos.AddSaveModeReply> __Method_AddSaveMode = new grpc::Method<global::GrpcProto.Protos.AddSaveModeRequest, global::GrpcProto.Protos.AddSaveModeReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "AddSaveMode",
        __Marshaller_history_AddSaveModeRequest,
        __Marshaller_history_AddSaveModeReply);

    /// <summary>
    /// Descriptor for RemoveSaveMode, on the path /history.History/RemoveSaveMode.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.RemoveSaveModeRequest, global::GrpcProto.Protos.RemoveSaveModeReply> __Method_RemoveSaveMode = new grpc::Method<global::GrpcProto.Protos.RemoveSaveModeRequest, global::GrpcProto.Protos.RemoveSaveModeReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RemoveSaveMode",
        __Marshaller_history_RemoveSaveModeRequest,
        __Marshaller_history_RemoveSaveModeReply);

    /// <summary>
    /// Descriptor for GetHistoryTagsList, on the path /history.History/GetHistoryTagsList.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetHistoryTagsListRequest, global::GrpcProto.Protos.GetHistoryTagsListReply> __Method_GetHistoryTagsList = new grpc::Method<global::GrpcProto.Protos.GetHistoryTagsListRequest, global::GrpcProto.Protos.GetHistoryTagsListReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetHistoryTagsList",
        __Marshaller_history_GetHistoryTagsListRequest,
        __Marshaller_history_GetHistoryTagsListReply);

    /// <summary>
    /// Descriptor for GetHistoryHeader, the twentieth and last of the descriptors registered by
    /// both BindService overloads.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetHistoryHeaderRequest, global::GrpcProto.Protos.GetHistoryHeaderReply> __Method_GetHistoryHeader = new grpc::Method<global::GrpcProto.Protos.GetHistoryHeaderRequest, global::GrpcProto.Protos.GetHistoryHeaderReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetHistoryHeader",
        __Marshaller_history_GetHistoryHeaderRequest,
        __Marshaller_history_GetHistoryHeaderReply);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      // Returns the service at index 0 of the file descriptor held by HistoryReflection. Because
      // the index is fixed, this is whichever service that descriptor lists first.
      get { return global::GrpcProto.Protos.HistoryReflection.Descriptor.Services[0]; }
    }

    /// <summary>Base class for server-side implementations of History</summary>
    [grpc::BindServiceMethod(typeof(History), "BindService")]
    public abstract class HistoryBase
    {
      /// <summary>
      /// Server handler for InitializeGetTagHistory. It receives the decoded request and the
      /// per-call ServerCallContext, which carries the deadline, cancellation token and request
      /// headers. The task's result is encoded with the reply marshaller and sent back.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.InitializeGetTagHistoryReply> InitializeGetTagHistory(global::GrpcProto.Protos.InitializeGetTagHistoryRequest request, grpc::ServerCallContext context)
      {
        // The base behaviour for any operation a subclass leaves alone: the RpcException carries
        // StatusCode.Unimplemented with an empty detail. The calling client then receives an
        // RpcException with that same status.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Server handler for ReadGetTagHistory. Override it to serve the call; the default fails
      /// with status Unimplemented.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.ReadGetTagHistoryReply> ReadGetTagHistory(global::GrpcProto.Protos.ReadGetTagHistoryRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Server handler for FinalizeGetTagHistory. It is virtual rather than abstract, so a
      /// subclass may skip it and still compile, at the cost of an Unimplemented answer at run
      /// time.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.FinalizeGetTagHistoryReply> FinalizeGetTagHistory(global::GrpcProto.Protos.FinalizeGetTagHistoryRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Server handler for InitializeGetTagsHistory. If the override throws an RpcException, that
      /// exception's status becomes the status the client sees.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.InitializeGetTagsHistoryReply> InitializeGetTagsHistory(global::GrpcProto.Protos.InitializeGetTagsHistoryRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Server handler for ReadGetTagsHistory. The request argument is already decoded by the
      /// matching request marshaller before this runs.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.ReadGetTagsHistoryReply> ReadGetTagsHistory(global::GrpcProto.Protos.ReadGetTagsHistoryRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Server handler for FinalizeGetTagsHistory. It should return a task with a non-null reply,
      /// because the reply marshaller encodes whatever that task yields.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.FinalizeGetTagsHistoryReply> FinalizeGetTagsHistory(global::GrpcProto.Protos.FinalizeGetTagsHistoryRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Server handler for LoadHistoryToTag. The context's CancellationToken is signalled when the
      /// client cancels or the deadline passes.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.LoadHistoryToTagReply> LoadHistoryToTag(global::GrpcProto.Protos.LoadHistoryToTagRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Server handler for GetFirstHistoricDate. The default throws Unimplemented, so it must be
      /// overridden before the operation can succeed.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetFirstHistoricDateReply> GetFirstHistoricDate(global::GrpcProto.Protos.GetFirstHistoricDateRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Server handler for Create. It is bound to /history.History/Create by both BindService
      /// overloads.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.CreateReply> Create(global::GrpcProto.Protos.CreateRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Server handler for Delete. Until it is overridden, every Delete call ends with status
      /// Unimplemented.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.DeleteReply> Delete(global::GrpcProto.Protos.DeleteRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Server handler for AppendTags. The override returns an AppendTagsReply task.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.AppendTagsReply> AppendTags(global::GrpcProto.Protos.AppendTagsRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Server handler for RemoveTags. The override returns a RemoveTagsReply task.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.RemoveTagsReply> RemoveTags(global::GrpcProto.Protos.RemoveTagsRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Server handler for UpdateTagsDeadband. Response headers can be sent through the
      /// ServerCallContext before the reply is returned.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.UpdateTagsDeadbandReply> UpdateTagsDeadband(global::GrpcProto.Protos.UpdateTagsDeadbandRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Server handler for ChangeType. It is separate from ChangeTableType, with its own request
      /// and reply types.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.ChangeTypeReply> ChangeType(global::GrpcProto.Protos.ChangeTypeRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Server handler for ChangeSettings. The default throws Unimplemented.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.ChangeSettingsReply> ChangeSettings(global::GrpcProto.Protos.ChangeSettingsRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Server handler for ChangeTableType. The default throws Unimplemented.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.ChangeTableTypeReply> ChangeTableType(global::GrpcProto.Protos.ChangeTableTypeRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Server handler for AddSaveMode. The override returns an AddSaveModeReply task.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.AddSaveModeReply> AddSaveMode(global::GrpcProto.Protos.AddSaveModeRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Server handler for RemoveSaveMode. The override returns a RemoveSaveModeReply task.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.RemoveSaveModeReply> RemoveSaveMode(global::GrpcProto.Protos.RemoveSaveModeRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Server handler for GetHistoryTagsList. The default throws Unimplemented.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetHistoryTagsListReply> GetHistoryTagsList(global::GrpcProto.Protos.GetHistoryTagsListRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Server handler for GetHistoryHeader, the last of the 20 overridable handlers.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetHistoryHeaderReply> GetHistoryHeader(global::GrpcProto.Protos.GetHistoryHeaderRequest request, grpc::ServerCallContext context)
      {
        // Same default as the others: without an override, clients calling GetHistoryHeader
        // receive status Unimplemented.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for History</summary>
    public class HistoryClient : grpc::ClientBase<HistoryClient>
    {
      /// <summary>Creates a new client for History</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public HistoryClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for History that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public HistoryClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected HistoryClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected HistoryClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      /// <summary>
      /// Blocking InitializeGetTagHistory that takes loose options. It packs the headers, deadline
      /// and token into one CallOptions. A null deadline sets no deadline, and the default token
      /// never cancels.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.InitializeGetTagHistoryReply InitializeGetTagHistory(global::GrpcProto.Protos.InitializeGetTagHistoryRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return InitializeGetTagHistory(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Sends the request with BlockingUnaryCall, which holds the calling thread until the reply
      /// arrives. If the call ends with a non-OK status it throws RpcException instead. The null
      /// argument is the host, which leaves host choice to the channel.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.InitializeGetTagHistoryReply InitializeGetTagHistory(global::GrpcProto.Protos.InitializeGetTagHistoryRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_InitializeGetTagHistory, null, options, request);
      }
      /// <summary>
      /// Non-blocking InitializeGetTagHistory with loose options, wrapped into CallOptions just
      /// like the blocking form.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.InitializeGetTagHistoryReply> InitializeGetTagHistoryAsync(global::GrpcProto.Protos.InitializeGetTagHistoryRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return InitializeGetTagHistoryAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Starts the call and returns at once. The AsyncUnaryCall can be awaited for the reply,
      /// asked for response headers, status and trailers, and disposed to cancel the call.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.InitializeGetTagHistoryReply> InitializeGetTagHistoryAsync(global::GrpcProto.Protos.InitializeGetTagHistoryRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_InitializeGetTagHistory, null, options, request);
      }
      /// <summary>
      /// Blocking ReadGetTagHistory with loose options. It forwards to the CallOptions overload, so
      /// both forms behave identically.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ReadGetTagHistoryReply ReadGetTagHistory(global::GrpcProto.Protos.ReadGetTagHistoryRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ReadGetTagHistory(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking ReadGetTagHistory on the channel's CallInvoker. Calling it on a UI or request
      /// thread stalls that thread for the whole round trip.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ReadGetTagHistoryReply ReadGetTagHistory(global::GrpcProto.Protos.ReadGetTagHistoryRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_ReadGetTagHistory, null, options, request);
      }
      /// <summary>
      /// Async ReadGetTagHistory with loose options.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ReadGetTagHistoryReply> ReadGetTagHistoryAsync(global::GrpcProto.Protos.ReadGetTagHistoryRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ReadGetTagHistoryAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Async ReadGetTagHistory. Awaiting the returned call throws RpcException if the server
      /// answers with a non-OK status.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ReadGetTagHistoryReply> ReadGetTagHistoryAsync(global::GrpcProto.Protos.ReadGetTagHistoryRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_ReadGetTagHistory, null, options, request);
      }
      /// <summary>
      /// Blocking FinalizeGetTagHistory with loose options. Passing a deadline makes the call fail
      /// with DeadlineExceeded if no reply arrives in time.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.FinalizeGetTagHistoryReply FinalizeGetTagHistory(global::GrpcProto.Protos.FinalizeGetTagHistoryRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return FinalizeGetTagHistory(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking FinalizeGetTagHistory through BlockingUnaryCall with its descriptor.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.FinalizeGetTagHistoryReply FinalizeGetTagHistory(global::GrpcProto.Protos.FinalizeGetTagHistoryRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_FinalizeGetTagHistory, null, options, request);
      }
      /// <summary>
      /// Async FinalizeGetTagHistory with loose options.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.FinalizeGetTagHistoryReply> FinalizeGetTagHistoryAsync(global::GrpcProto.Protos.FinalizeGetTagHistoryRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return FinalizeGetTagHistoryAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Async FinalizeGetTagHistory. It returns an AsyncUnaryCall for the
      /// FinalizeGetTagHistoryReply.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.FinalizeGetTagHistoryReply> FinalizeGetTagHistoryAsync(global::GrpcProto.Protos.FinalizeGetTagHistoryRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_FinalizeGetTagHistory, null, options, request);
      }
      /// <summary>
      /// Blocking InitializeGetTagsHistory with loose options. The headers are sent to the server
      /// as request metadata.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.InitializeGetTagsHistoryReply InitializeGetTagsHistory(global::GrpcProto.Protos.InitializeGetTagsHistoryRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return InitializeGetTagsHistory(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking InitializeGetTagsHistory through BlockingUnaryCall.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.InitializeGetTagsHistoryReply InitializeGetTagsHistory(global::GrpcProto.Protos.InitializeGetTagsHistoryRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_InitializeGetTagsHistory, null, options, request);
      }
      /// <summary>
      /// Async InitializeGetTagsHistory with loose options.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.InitializeGetTagsHistoryReply> InitializeGetTagsHistoryAsync(global::GrpcProto.Protos.InitializeGetTagsHistoryRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return InitializeGetTagsHistoryAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Async InitializeGetTagsHistory. Disposing the returned call before it finishes cancels it.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.InitializeGetTagsHistoryReply> InitializeGetTagsHistoryAsync(global::GrpcProto.Protos.InitializeGetTagsHistoryRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_InitializeGetTagsHistory, null, options, request);
      }
      /// <summary>
      /// Blocking ReadGetTagsHistory with loose options. Cancelling the token aborts the call with
      /// status Cancelled.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ReadGetTagsHistoryReply ReadGetTagsHistory(global::GrpcProto.Protos.ReadGetTagsHistoryRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ReadGetTagsHistory(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking ReadGetTagsHistory through BlockingUnaryCall with its descriptor.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ReadGetTagsHistoryReply ReadGetTagsHistory(global::GrpcProto.Protos.ReadGetTagsHistoryRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_ReadGetTagsHistory, null, options, request);
      }
      /// <summary>
      /// Async ReadGetTagsHistory with loose options.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ReadGetTagsHistoryReply> ReadGetTagsHistoryAsync(global::GrpcProto.Protos.ReadGetTagsHistoryRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ReadGetTagsHistoryAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Async ReadGetTagsHistory. It returns an AsyncUnaryCall for the ReadGetTagsHistoryReply.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ReadGetTagsHistoryReply> ReadGetTagsHistoryAsync(global::GrpcProto.Protos.ReadGetTagsHistoryRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_ReadGetTagsHistory, null, options, request);
      }
      /// <summary>
      /// Blocking FinalizeGetTagsHistory with loose options packed into CallOptions.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.FinalizeGetTagsHistoryReply FinalizeGetTagsHistory(global::GrpcProto.Protos.FinalizeGetTagsHistoryRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return FinalizeGetTagsHistory(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking FinalizeGetTagsHistory through BlockingUnaryCall.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.FinalizeGetTagsHistoryReply FinalizeGetTagsHistory(global::GrpcProto.Protos.FinalizeGetTagsHistoryRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_FinalizeGetTagsHistory, null, options, request);
      }
      /// <summary>
      /// Async FinalizeGetTagsHistory with loose options.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.FinalizeGetTagsHistoryReply> FinalizeGetTagsHistoryAsync(global::GrpcProto.Protos.FinalizeGetTagsHistoryRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return FinalizeGetTagsHistoryAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Async FinalizeGetTagsHistory. It returns without waiting for the server.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.FinalizeGetTagsHistoryReply> FinalizeGetTagsHistoryAsync(global::GrpcProto.Protos.FinalizeGetTagsHistoryRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_FinalizeGetTagsHistory, null, options, request);
      }
      /// <summary>
      /// Blocking LoadHistoryToTag with loose options. It forwards to the CallOptions overload
      /// below.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.LoadHistoryToTagReply LoadHistoryToTag(global::GrpcProto.Protos.LoadHistoryToTagRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return LoadHistoryToTag(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking LoadHistoryToTag. The thread waits until the LoadHistoryToTagReply arrives or the
      /// call fails.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.LoadHistoryToTagReply LoadHistoryToTag(global::GrpcProto.Protos.LoadHistoryToTagRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_LoadHistoryToTag, null, options, request);
      }
      /// <summary>
      /// Async LoadHistoryToTag with loose options.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.LoadHistoryToTagReply> LoadHistoryToTagAsync(global::GrpcProto.Protos.LoadHistoryToTagRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return LoadHistoryToTagAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Async LoadHistoryToTag through AsyncUnaryCall with its descriptor.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.LoadHistoryToTagReply> LoadHistoryToTagAsync(global::GrpcProto.Protos.LoadHistoryToTagRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_LoadHistoryToTag, null, options, request);
      }
      /// <summary>
      /// Blocking GetFirstHistoricDate with loose options.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetFirstHistoricDateReply GetFirstHistoricDate(global::GrpcProto.Protos.GetFirstHistoricDateRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetFirstHistoricDate(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking GetFirstHistoricDate. A non-OK status surfaces as RpcException rather than as a
      /// reply.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetFirstHistoricDateReply GetFirstHistoricDate(global::GrpcProto.Protos.GetFirstHistoricDateRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetFirstHistoricDate, null, options, request);
      }
      /// <summary>
      /// Async GetFirstHistoricDate with loose options.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetFirstHistoricDateReply> GetFirstHistoricDateAsync(global::GrpcProto.Protos.GetFirstHistoricDateRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetFirstHistoricDateAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Async GetFirstHistoricDate. Awaiting it yields the GetFirstHistoricDateReply.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetFirstHistoricDateReply> GetFirstHistoricDateAsync(global::GrpcProto.Protos.GetFirstHistoricDateRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetFirstHistoricDate, null, options, request);
      }
      /// <summary>
      /// Blocking Create with loose options packed into CallOptions.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.CreateReply Create(global::GrpcProto.Protos.CreateRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return Create(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking Create. It sends CreateRequest on /history.History/Create and waits for the
      /// CreateReply.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.CreateReply Create(global::GrpcProto.Protos.CreateRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_Create, null, options, request);
      }
      /// <summary>
      /// Async Create with loose options.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.CreateReply> CreateAsync(global::GrpcProto.Protos.CreateRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return CreateAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Async Create. It returns an AsyncUnaryCall for the CreateReply.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.CreateReply> CreateAsync(global::GrpcProto.Protos.CreateRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_Create, null, options, request);
      }
      /// <summary>
      /// Blocking Delete with loose options.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.DeleteReply Delete(global::GrpcProto.Protos.DeleteRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return Delete(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking Delete through BlockingUnaryCall with __Method_Delete.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.DeleteReply Delete(global::GrpcProto.Protos.DeleteRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_Delete, null, options, request);
      }
      /// <summary>
      /// Async Delete with loose options.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.DeleteReply> DeleteAsync(global::GrpcProto.Protos.DeleteRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return DeleteAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Async Delete. It returns without blocking; await the result for the DeleteReply.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.DeleteReply> DeleteAsync(global::GrpcProto.Protos.DeleteRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_Delete, null, options, request);
      }
      /// <summary>
      /// Blocking AppendTags with loose options.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.AppendTagsReply AppendTags(global::GrpcProto.Protos.AppendTagsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return AppendTags(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking AppendTags through BlockingUnaryCall.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.AppendTagsReply AppendTags(global::GrpcProto.Protos.AppendTagsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_AppendTags, null, options, request);
      }
      /// <summary>
      /// Async AppendTags with loose options.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.AppendTagsReply> AppendTagsAsync(global::GrpcProto.Protos.AppendTagsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return AppendTagsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Async AppendTags. It returns an AsyncUnaryCall for the AppendTagsReply.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.AppendTagsReply> AppendTagsAsync(global::GrpcProto.Protos.AppendTagsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_AppendTags, null, options, request);
      }
      /// <summary>
      /// Blocking RemoveTags with loose options.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.RemoveTagsReply RemoveTags(global::GrpcProto.Protos.RemoveTagsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RemoveTags(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking RemoveTags through BlockingUnaryCall.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.RemoveTagsReply RemoveTags(global::GrpcProto.Protos.RemoveTagsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_RemoveTags, null, options, request);
      }
      /// <summary>
      /// Async RemoveTags with loose options.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.RemoveTagsReply> RemoveTagsAsync(global::GrpcProto.Protos.RemoveTagsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RemoveTagsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Async RemoveTags. It returns an AsyncUnaryCall for the RemoveTagsReply.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.RemoveTagsReply> RemoveTagsAsync(global::GrpcProto.Protos.RemoveTagsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_RemoveTags, null, options, request);
      }
      /// <summary>
      /// Blocking UpdateTagsDeadband with loose options.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.UpdateTagsDeadbandReply UpdateTagsDeadband(global::GrpcProto.Protos.UpdateTagsDeadbandRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return UpdateTagsDeadband(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking UpdateTagsDeadband through BlockingUnaryCall.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.UpdateTagsDeadbandReply UpdateTagsDeadband(global::GrpcProto.Protos.UpdateTagsDeadbandRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_UpdateTagsDeadband, null, options, request);
      }
      /// <summary>
      /// Async UpdateTagsDeadband with loose options.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.UpdateTagsDeadbandReply> UpdateTagsDeadbandAsync(global::GrpcProto.Protos.UpdateTagsDeadbandRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return UpdateTagsDeadbandAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Async UpdateTagsDeadband. It returns an AsyncUnaryCall for the UpdateTagsDeadbandReply.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.UpdateTagsDeadbandReply> UpdateTagsDeadbandAsync(global::GrpcProto.Protos.UpdateTagsDeadbandRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_UpdateTagsDeadband, null, options, request);
      }
      /// <summary>
      /// Blocking ChangeType with loose options.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ChangeTypeReply ChangeType(global::GrpcProto.Protos.ChangeTypeRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ChangeType(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking ChangeType through BlockingUnaryCall with __Method_ChangeType.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ChangeTypeReply ChangeType(global::GrpcProto.Protos.ChangeTypeRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_ChangeType, null, options, request);
      }
      /// <summary>
      /// Async ChangeType with loose options.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ChangeTypeReply> ChangeTypeAsync(global::GrpcProto.Protos.ChangeTypeRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ChangeTypeAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Async ChangeType. It returns an AsyncUnaryCall for the ChangeTypeReply.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ChangeTypeReply> ChangeTypeAsync(global::GrpcProto.Protos.ChangeTypeRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_ChangeType, null, options, request);
      }
      /// <summary>
      /// Blocking ChangeSettings with loose options.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ChangeSettingsReply ChangeSettings(global::GrpcProto.Protos.ChangeSettingsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ChangeSettings(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking ChangeSettings through BlockingUnaryCall.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ChangeSettingsReply ChangeSettings(global::GrpcProto.Protos.ChangeSettingsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_ChangeSettings, null, options, request);
      }
      /// <summary>
      /// Async ChangeSettings with loose options.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ChangeSettingsReply> ChangeSettingsAsync(global::GrpcProto.Protos.ChangeSettingsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ChangeSettingsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Async ChangeSettings. It returns an AsyncUnaryCall for the ChangeSettingsReply.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ChangeSettingsReply> ChangeSettingsAsync(global::GrpcProto.Protos.ChangeSettingsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_ChangeSettings, null, options, request);
      }
      /// <summary>
      /// Blocking ChangeTableType with loose options.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ChangeTableTypeReply ChangeTableType(global::GrpcProto.Protos.ChangeTableTypeRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ChangeTableType(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking ChangeTableType through BlockingUnaryCall with __Method_ChangeTableType.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ChangeTableTypeReply ChangeTableType(global::GrpcProto.Protos.ChangeTableTypeRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_ChangeTableType, null, options, request);
      }
      /// <summary>
      /// Async ChangeTableType with loose options.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ChangeTableTypeReply> ChangeTableTypeAsync(global::GrpcProto.Protos.ChangeTableTypeRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ChangeTableTypeAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Async ChangeTableType. It returns an AsyncUnaryCall for the ChangeTableTypeReply.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ChangeTableTypeReply> ChangeTableTypeAsync(global::GrpcProto.Protos.ChangeTableTypeRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_ChangeTableType, null, options, request);
      }
      /// <summary>
      /// Blocking AddSaveMode with loose options.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.AddSaveModeReply AddSaveMode(global::GrpcProto.Protos.AddSaveModeRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return AddSaveMode(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking AddSaveMode through BlockingUnaryCall.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.AddSaveModeReply AddSaveMode(global::GrpcProto.Protos.AddSaveModeRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_AddSaveMode, null, options, request);
      }
      /// <summary>
      /// Async AddSaveMode with loose options.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.AddSaveModeReply> AddSaveModeAsync(global::GrpcProto.Protos.AddSaveModeRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return AddSaveModeAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Async AddSaveMode. It returns an AsyncUnaryCall for the AddSaveModeReply.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.AddSaveModeReply> AddSaveModeAsync(global::GrpcProto.Protos.AddSaveModeRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_AddSaveMode, null, options, request);
      }
      /// <summary>
      /// Blocking RemoveSaveMode with loose options.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.RemoveSaveModeReply RemoveSaveMode(global::GrpcProto.Protos.RemoveSaveModeRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RemoveSaveMode(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking RemoveSaveMode through BlockingUnaryCall.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.RemoveSaveModeReply RemoveSaveMode(global::GrpcProto.Protos.RemoveSaveModeRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_RemoveSaveMode, null, options, request);
      }
      /// <summary>
      /// Async RemoveSaveMode with loose options.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.RemoveSaveModeReply> RemoveSaveModeAsync(global::GrpcProto.Protos.RemoveSaveModeRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RemoveSaveModeAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Async RemoveSaveMode. It returns an AsyncUnaryCall for the RemoveSaveModeReply.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.RemoveSaveModeReply> RemoveSaveModeAsync(global::GrpcProto.Protos.RemoveSaveModeRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_RemoveSaveMode, null, options, request);
      }
      /// <summary>
      /// Blocking GetHistoryTagsList with loose options.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetHistoryTagsListReply GetHistoryTagsList(global::GrpcProto.Protos.GetHistoryTagsListRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetHistoryTagsList(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking GetHistoryTagsList through BlockingUnaryCall.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetHistoryTagsListReply GetHistoryTagsList(global::GrpcProto.Protos.GetHistoryTagsListRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetHistoryTagsList, null, options, request);
      }
      /// <summary>
      /// Async GetHistoryTagsList with loose options.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetHistoryTagsListReply> GetHistoryTagsListAsync(global::GrpcProto.Protos.GetHistoryTagsListRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetHistoryTagsListAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Async GetHistoryTagsList. It returns an AsyncUnaryCall for the GetHistoryTagsListReply.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetHistoryTagsListReply> GetHistoryTagsListAsync(global::GrpcProto.Protos.GetHistoryTagsListRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetHistoryTagsList, null, options, request);
      }
      /// <summary>
      /// Blocking GetHistoryHeader with loose options.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetHistoryHeaderReply GetHistoryHeader(global::GrpcProto.Protos.GetHistoryHeaderRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetHistoryHeader(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking GetHistoryHeader through BlockingUnaryCall with __Method_GetHistoryHeader.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetHistoryHeaderReply GetHistoryHeader(global::GrpcProto.Protos.GetHistoryHeaderRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetHistoryHeader, null, options, request);
      }
      /// <summary>
      /// Async GetHistoryHeader with loose options.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetHistoryHeaderReply> GetHistoryHeaderAsync(global::GrpcProto.Protos.GetHistoryHeaderRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetHistoryHeaderAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Async GetHistoryHeader, the last of the 80 call overloads: four for each of the 20
      /// operations.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetHistoryHeaderReply> GetHistoryHeaderAsync(global::GrpcProto.Protos.GetHistoryHeaderRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetHistoryHeader, null, options, request);
      }
      /// <summary>
      /// ClientBase calls this when it needs a copy of the client with changed configuration, for
      /// example from WithHost. Overriding it keeps that copy a HistoryClient, with all the
      /// operation methods above.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected override HistoryClient NewInstance(ClientBaseConfiguration configuration)
      {
        return new HistoryClient(configuration);
      }
    }

    /// <summary>
    /// Builds a ServerServiceDefinition that a server can host. Each AddMethod pairs a descriptor
    /// with the implementation's virtual method, so a subclass override is what runs, and
    /// operations left alone answer Unimplemented. This overload does not test serviceImpl for
    /// null.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static grpc::ServerServiceDefinition BindService(HistoryBase serviceImpl)
    {
      // Registers all 20 descriptors in the builder. An operation left out of this chain would be
      // unknown to the server even though HistoryBase declares a handler for it.
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_InitializeGetTagHistory, serviceImpl.InitializeGetTagHistory)
          .AddMethod(__Method_ReadGetTagHistory, serviceImpl.ReadGetTagHistory)
          .AddMethod(__Method_FinalizeGetTagHistory, serviceImpl.FinalizeGetTagHistory)
          .AddMethod(__Method_InitializeGetTagsHistory, serviceImpl.InitializeGetTagsHistory)
          .AddMethod(__Method_ReadGetTagsHistory, serviceImpl.ReadGetTagsHistory)
          .AddMethod(__Method_FinalizeGetTagsHistory, serviceImpl.FinalizeGetTagsHistory)
          .AddMethod(__Method_LoadHistoryToTag, serviceImpl.LoadHistoryToTag)
          .AddMethod(__Method_GetFirstHistoricDate, serviceImpl.GetFirstHistoricDate)
          .AddMethod(__Method_Create, serviceImpl.Create)
          .AddMethod(__Method_Delete, serviceImpl.Delete)
          .AddMethod(__Method_AppendTags, serviceImpl.AppendTags)
          .AddMethod(__Method_RemoveTags, serviceImpl.RemoveTags)
          .AddMethod(__Method_UpdateTagsDeadband, serviceImpl.UpdateTagsDeadband)
          .AddMethod(__Method_ChangeType, serviceImpl.ChangeType)
          .AddMethod(__Method_ChangeSettings, serviceImpl.ChangeSettings)
          .AddMethod(__Method_ChangeTableType, serviceImpl.ChangeTableType)
          .AddMethod(__Method_AddSaveMode, serviceImpl.AddSaveMode)
          .AddMethod(__Method_RemoveSaveMode, serviceImpl.RemoveSaveMode)
          .AddMethod(__Method_GetHistoryTagsList, serviceImpl.GetHistoryTagsList)
          .AddMethod(__Method_GetHistoryHeader, serviceImpl.GetHistoryHeader).Build();
    }

    /// <summary>Register service method with the service binder with or without implementation. Useful when customizing the service binding logic.
    /// Note: this method is part of an experimental API that can change or be removed without any prior notice.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static void BindService(grpc::ServiceBinderBase serviceBinder, HistoryBase serviceImpl)
    {
      // When serviceImpl is null, each descriptor is registered with a null handler, which lets a
      // binder collect method metadata without an implementation. Otherwise each handler is a
      // UnaryServerMethod delegate bound to the instance's virtual method.
      serviceBinder.AddMethod(__Method_InitializeGetTagHistory, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.InitializeGetTagHistoryRequest, global::GrpcProto.Protos.InitializeGetTagHistoryReply>(serviceImpl.InitializeGetTagHistory));
      // Binds ReadGetTagHistory under the same null rule, with a delegate typed by its own request
      // and reply.
      serviceBinder.AddMethod(__Method_ReadGetTagHistory, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.ReadGetTagHistoryRequest, global::GrpcProto.Protos.ReadGetTagHistoryReply>(serviceImpl.ReadGetTagHistory));
      // Binds FinalizeGetTagHistory; with a null serviceImpl the binder receives only the
      // descriptor.
      serviceBinder.AddMethod(__Method_FinalizeGetTagHistory, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.FinalizeGetTagHistoryRequest, global::GrpcProto.Protos.FinalizeGetTagHistoryReply>(serviceImpl.FinalizeGetTagHistory));
      // Binds InitializeGetTagsHistory to the plural-tags descriptor.
      serviceBinder.AddMethod(__Method_InitializeGetTagsHistory, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.InitializeGetTagsHistoryRequest, global::GrpcProto.Protos.InitializeGetTagsHistoryReply>(serviceImpl.InitializeGetTagsHistory));
      // Binds ReadGetTagsHistory, keeping the same order as the builder overload above.
      serviceBinder.AddMethod(__Method_ReadGetTagsHistory, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.ReadGetTagsHistoryRequest, global::GrpcProto.Protos.ReadGetTagsHistoryReply>(serviceImpl.ReadGetTagsHistory));
      // Binds FinalizeGetTagsHistory.
      serviceBinder.AddMethod(__Method_FinalizeGetTagsHistory, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.FinalizeGetTagsHistoryRequest, global::GrpcProto.Protos.FinalizeGetTagsHistoryReply>(serviceImpl.FinalizeGetTagsHistory));
      // Binds LoadHistoryToTag under the same null rule.
      serviceBinder.AddMethod(__Method_LoadHistoryToTag, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.LoadHistoryToTagRequest, global::GrpcProto.Protos.LoadHistoryToTagReply>(serviceImpl.LoadHistoryToTag));
      // Binds GetFirstHistoricDate.
      serviceBinder.AddMethod(__Method_GetFirstHistoricDate, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetFirstHistoricDateRequest, global::GrpcProto.Protos.GetFirstHistoricDateReply>(serviceImpl.GetFirstHistoricDate));
      // Binds Create to /history.History/Create.
      serviceBinder.AddMethod(__Method_Create, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.CreateRequest, global::GrpcProto.Protos.CreateReply>(serviceImpl.Create));
      // Binds Delete to /history.History/Delete.
      serviceBinder.AddMethod(__Method_Delete, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.DeleteRequest, global::GrpcProto.Protos.DeleteReply>(serviceImpl.Delete));
      // Binds AppendTags; a null serviceImpl yields a null handler.
      serviceBinder.AddMethod(__Method_AppendTags, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.AppendTagsRequest, global::GrpcProto.Protos.AppendTagsReply>(serviceImpl.AppendTags));
      // Binds RemoveTags.
      serviceBinder.AddMethod(__Method_RemoveTags, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.RemoveTagsRequest, global::GrpcProto.Protos.RemoveTagsReply>(serviceImpl.RemoveTags));
      // Binds UpdateTagsDeadband.
      serviceBinder.AddMethod(__Method_UpdateTagsDeadband, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.UpdateTagsDeadbandRequest, global::GrpcProto.Protos.UpdateTagsDeadbandReply>(serviceImpl.UpdateTagsDeadband));
      // Binds ChangeType; its delegate types differ from those of ChangeTableType.
      serviceBinder.AddMethod(__Method_ChangeType, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.ChangeTypeRequest, global::GrpcProto.Protos.ChangeTypeReply>(serviceImpl.ChangeType));
      // Binds ChangeSettings.
      serviceBinder.AddMethod(__Method_ChangeSettings, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.ChangeSettingsRequest, global::GrpcProto.Protos.ChangeSettingsReply>(serviceImpl.ChangeSettings));
      // Binds ChangeTableType.
      serviceBinder.AddMethod(__Method_ChangeTableType, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.ChangeTableTypeRequest, global::GrpcProto.Protos.ChangeTableTypeReply>(serviceImpl.ChangeTableType));
      // Binds AddSaveMode.
      serviceBinder.AddMethod(__Method_AddSaveMode, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.AddSaveModeRequest, global::GrpcProto.Protos.AddSaveModeReply>(serviceImpl.AddSaveMode));
      // Binds RemoveSaveMode.
      serviceBinder.AddMethod(__Method_RemoveSaveMode, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.RemoveSaveModeRequest, global::GrpcProto.Protos.RemoveSaveModeReply>(serviceImpl.RemoveSaveMode));
      // Binds GetHistoryTagsList.
      serviceBinder.AddMethod(__Method_GetHistoryTagsList, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetHistoryTagsListRequest, global::GrpcProto.Protos.GetHistoryTagsListReply>(serviceImpl.GetHistoryTagsList));
      // Binds GetHistoryHeader, completing the 20 registrations that mirror the
      // ServerServiceDefinition overload.
      serviceBinder.AddMethod(__Method_GetHistoryHeader, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetHistoryHeaderRequest, global::GrpcProto.Protos.GetHistoryHeaderReply>(serviceImpl.GetHistoryHeader));
    }

  }
}
#endregion
