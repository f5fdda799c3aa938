#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace GrpcProto.Protos {
  /// <summary>
  /// GRPC MasterListener
  /// </summary>
  public static partial class MasterListener
  {
    /// <summary>
    /// Fully qualified service name (package plus service), shared by all 35 Method fields. gRPC
    /// joins it with each method name into a path such as
    /// /GrpcProto.Protos.MasterListener/GetServerStatus. If it differs from the name the peer
    /// registered, every call on this service lands on a path the peer does not serve and fails
    /// with an unimplemented status.
    /// </summary>
    static readonly string __ServiceName = "GrpcProto.Protos.MasterListener";

    /// <summary>
    /// Serializer shared by all 70 marshallers in this class. It accepts any protobuf message and
    /// fills the gRPC serialization context for one outgoing message. It uses the buffer-writer
    /// path when the message supports it and otherwise falls back to encoding into a whole byte
    /// array.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static void __Helper_SerializeMessage(global::Google.Protobuf.IMessage message, grpc::SerializationContext context)
    {
      // IBufferMessage marks messages that can write straight into an IBufferWriter<byte>. For
      // those, the encoded bytes go into the context's own buffer with no intermediate array.
      if (message is global::Google.Protobuf.IBufferMessage)
      {
        // The exact encoded size is announced before the buffer writer is requested, so the
        // context can size its buffer up front. For example, a message whose encoding is 120 bytes
        // gets a payload length of 120 before a single byte is written.
        context.SetPayloadLength(message.CalculateSize());
        // Encodes the message into the writer taken from the same context. The bytes written equal
        // the length set just above only if the message is not modified between the two calls, so
        // a message must not be changed by another thread while it is being sent.
        global::Google.Protobuf.MessageExtensions.WriteTo(message, context.GetBufferWriter());
        // Completing with no argument finalizes the bytes written to the buffer writer; until this
        // call the payload is not handed over.
        context.Complete();
        // Returning here keeps the fallback below from completing the same context a second time,
        // because a context is completed once per message.
        return;
      }
      // Fallback for messages without buffer support. ToByteArray encodes the whole message into a
      // new array, and Complete(byte[]) hands that array over as the finished payload in one step,
      // so no separate payload length is set on this path.
      context.Complete(global::Google.Protobuf.MessageExtensions.ToByteArray(message));
    }

    /// <summary>
    /// Deserializer shared by all marshallers. T is fixed by the Parser each marshaller's lambda
    /// passes in, so the same code returns a SetMasterServerRequest, a ServerStatusReply or any
    /// other message type named below. A payload that is not a valid encoding of T makes ParseFrom
    /// throw, and the call fails instead of returning a partial message.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static T __Helper_DeserializeMessage<T>(grpc::DeserializationContext context, global::Google.Protobuf.MessageParser<T> parser) where T : global::Google.Protobuf.IMessage<T>
    {
      // The branch is read from __Helper_MessageCache<T>.IsBufferMessage, which is keyed only by
      // the type T and not by the incoming payload.
      if (__Helper_MessageCache<T>.IsBufferMessage)
      {
        // Buffer-capable types are parsed directly from the received ReadOnlySequence<byte>, so
        // the payload is read where it lies, even if it arrived in several segments, without being
        // joined into one array first.
        return parser.ParseFrom(context.PayloadAsReadOnlySequence());
      }
      // Other types need one contiguous array. PayloadAsNewBuffer copies the payload into a fresh
      // array of the payload's size; for example, a 2048-byte reply becomes one 2048-byte array
      // that ParseFrom then reads.
      return parser.ParseFrom(context.PayloadAsNewBuffer());
    }

    /// <summary>
    /// Marshallers.Create builds a marshaller from the two context-based delegates: serializing
    /// goes to __Helper_SerializeMessage, and the lambda hands SetMasterServerRequest.Parser to
    /// __Helper_DeserializeMessage so the result has exactly that type. This is the request side of
    /// SetMasterConfiguration, and every marshaller below follows the same pattern with its own
    /// Parser.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetMasterServerRequest> __Marshaller_GrpcProto_Protos_SetMasterServerRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SetMasterServerRequest.Parser));
    /// <summary>
    /// Reply side of SetMasterConfiguration. Its Parser yields SetMasterServerReply objects.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetMasterServerReply> __Marshaller_GrpcProto_Protos_SetMasterServerReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SetMasterServerReply.Parser));
    /// <summary>
    /// Request side of StopRedundancyServer. It parses incoming bytes with
    /// StopRedundancyServerRequest.Parser.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.StopRedundancyServerRequest> __Marshaller_GrpcProto_Protos_StopRedundancyServerRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.StopRedundancyServerRequest.Parser));
    /// <summary>
    /// Reply side of StopRedundancyServer. It is declared before its Method field so it is already
    /// set when that field is built.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.StopRedundancyServerReply> __Marshaller_GrpcProto_Protos_StopRedundancyServerReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.StopRedundancyServerReply.Parser));
    /// <summary>
    /// Request side of HasMasterConfigured. It deserializes through
    /// HasMasterConfiguredRequest.Parser.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.HasMasterConfiguredRequest> __Marshaller_GrpcProto_Protos_HasMasterConfiguredRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.HasMasterConfiguredRequest.Parser));
    /// <summary>
    /// Reply side of HasMasterConfigured. It produces HasMasterConfiguredReply instances.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.HasMasterConfiguredReply> __Marshaller_GrpcProto_Protos_HasMasterConfiguredReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.HasMasterConfiguredReply.Parser));
    /// <summary>
    /// Request side of GetServerStatus. The message type is ServerStatusRequest, without the Get
    /// prefix that the method name carries.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ServerStatusRequest> __Marshaller_GrpcProto_Protos_ServerStatusRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ServerStatusRequest.Parser));
    /// <summary>
    /// Reply side of GetServerStatus. It parses with ServerStatusReply.Parser.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ServerStatusReply> __Marshaller_GrpcProto_Protos_ServerStatusReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ServerStatusReply.Parser));
    /// <summary>
    /// Request side of GetServerVersion. It deserializes into GetServerVersionRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetServerVersionRequest> __Marshaller_GrpcProto_Protos_GetServerVersionRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetServerVersionRequest.Parser));
    /// <summary>
    /// Reply side of GetServerVersion. It yields GetServerVersionReply objects.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetServerVersionReply> __Marshaller_GrpcProto_Protos_GetServerVersionReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetServerVersionReply.Parser));
    /// <summary>
    /// Request side of IsRedundancyServerLinux. It parses with
    /// IsRedundancyServerLinuxRequest.Parser.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.IsRedundancyServerLinuxRequest> __Marshaller_GrpcProto_Protos_IsRedundancyServerLinuxRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.IsRedundancyServerLinuxRequest.Parser));
    /// <summary>
    /// Reply side of IsRedundancyServerLinux. It produces IsRedundancyServerLinuxReply.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.IsRedundancyServerLinuxReply> __Marshaller_GrpcProto_Protos_IsRedundancyServerLinuxReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.IsRedundancyServerLinuxReply.Parser));
    /// <summary>
    /// Request side of SynchronizeTagValue. It deserializes into SynchronizeTagValueRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SynchronizeTagValueRequest> __Marshaller_GrpcProto_Protos_SynchronizeTagValueRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SynchronizeTagValueRequest.Parser));
    /// <summary>
    /// Reply side of SynchronizeTagValue. It parses with SynchronizeTagValueReply.Parser.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SynchronizeTagValueReply> __Marshaller_GrpcProto_Protos_SynchronizeTagValueReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SynchronizeTagValueReply.Parser));
    /// <summary>
    /// Request side of SendTagValues. It yields SendTagValuesRequest objects.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SendTagValuesRequest> __Marshaller_GrpcProto_Protos_SendTagValuesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SendTagValuesRequest.Parser));
    /// <summary>
    /// Reply side of SendTagValues. It produces SendTagValuesReply.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SendTagValuesReply> __Marshaller_GrpcProto_Protos_SendTagValuesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SendTagValuesReply.Parser));
    /// <summary>
    /// Request side of ProcessTagValues. It deserializes through ProcessTagValuesRequest.Parser.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ProcessTagValuesRequest> __Marshaller_GrpcProto_Protos_ProcessTagValuesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ProcessTagValuesRequest.Parser));
    /// <summary>
    /// Reply side of ProcessTagValues. It yields ProcessTagValuesReply objects.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ProcessTagValuesReply> __Marshaller_GrpcProto_Protos_ProcessTagValuesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ProcessTagValuesReply.Parser));
    /// <summary>
    /// Request side of AddDynamicTagToRedundant. It parses into AddDynamicTagToRedundantRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.AddDynamicTagToRedundantRequest> __Marshaller_GrpcProto_Protos_AddDynamicTagToRedundantRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.AddDynamicTagToRedundantRequest.Parser));
    /// <summary>
    /// Reply side of AddDynamicTagToRedundant. It produces AddDynamicTagToRedundantReply.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.AddDynamicTagToRedundantReply> __Marshaller_GrpcProto_Protos_AddDynamicTagToRedundantReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.AddDynamicTagToRedundantReply.Parser));
    /// <summary>
    /// Request side of ClearDynamicTagToRedundant. It deserializes with
    /// ClearDynamicTagToRedundantRequest.Parser.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ClearDynamicTagToRedundantRequest> __Marshaller_GrpcProto_Protos_ClearDynamicTagToRedundantRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ClearDynamicTagToRedundantRequest.Parser));
    /// <summary>
    /// Reply side of ClearDynamicTagToRedundant. It yields ClearDynamicTagToRedundantReply.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ClearDynamicTagToRedundantReply> __Marshaller_GrpcProto_Protos_ClearDynamicTagToRedundantReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ClearDynamicTagToRedundantReply.Parser));
    /// <summary>
    /// Request side of RemoveDynamicTagToRedundant. It parses into
    /// RemoveDynamicTagToRedundantRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RemoveDynamicTagToRedundantRequest> __Marshaller_GrpcProto_Protos_RemoveDynamicTagToRedundantRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.RemoveDynamicTagToRedundantRequest.Parser));
    /// <summary>
    /// Reply side of RemoveDynamicTagToRedundant. It produces RemoveDynamicTagToRedundantReply.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RemoveDynamicTagToRedundantReply> __Marshaller_GrpcProto_Protos_RemoveDynamicTagToRedundantReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.RemoveDynamicTagToRedundantReply.Parser));
    /// <summary>
    /// Request side of UploadHistoryFile. It deserializes into UploadHistoryFileRequest, and the
    /// whole request travels as one message because the call is unary.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.UploadHistoryFileRequest> __Marshaller_GrpcProto_Protos_UploadHistoryFileRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.UploadHistoryFileRequest.Parser));
    /// <summary>
    /// Reply side of UploadHistoryFile. It yields UploadHistoryFileReply.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.UploadHistoryFileReply> __Marshaller_GrpcProto_Protos_UploadHistoryFileReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.UploadHistoryFileReply.Parser));
    /// <summary>
    /// Request side of GetHistoryFilesNames. It parses with GetHistoryFilesNamesRequest.Parser.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetHistoryFilesNamesRequest> __Marshaller_GrpcProto_Protos_GetHistoryFilesNamesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetHistoryFilesNamesRequest.Parser));
    /// <summary>
    /// Reply side of GetHistoryFilesNames. It produces GetHistoryFilesNamesReply.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetHistoryFilesNamesReply> __Marshaller_GrpcProto_Protos_GetHistoryFilesNamesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetHistoryFilesNamesReply.Parser));
    /// <summary>
    /// Request side of DownloadParcialHistoryFiles. The type name is spelled exactly as the message
    /// type, so it must stay in step with that type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DownloadParcialHistoryFilesRequest> __Marshaller_GrpcProto_Protos_DownloadParcialHistoryFilesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DownloadParcialHistoryFilesRequest.Parser));
    /// <summary>
    /// Reply side of DownloadParcialHistoryFiles. It yields DownloadParcialHistoryFilesReply.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DownloadParcialHistoryFilesReply> __Marshaller_GrpcProto_Protos_DownloadParcialHistoryFilesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DownloadParcialHistoryFilesReply.Parser));
    /// <summary>
    /// Request side of DownloadHistoryFiles. It deserializes into DownloadHistoryFilesRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DownloadHistoryFilesRequest> __Marshaller_GrpcProto_Protos_DownloadHistoryFilesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DownloadHistoryFilesRequest.Parser));
    /// <summary>
    /// Reply side of DownloadHistoryFiles. Being unary, the whole reply is one message and is
    /// parsed in one piece by the helper.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DownloadHistoryFilesReply> __Marshaller_GrpcProto_Protos_DownloadHistoryFilesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DownloadHistoryFilesReply.Parser));
    /// <summary>
    /// Request side of GetProprietaryFilesInfo. It parses with
    /// GetProprietaryFilesInfoRequest.Parser.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetProprietaryFilesInfoRequest> __Marshaller_GrpcProto_Protos_GetProprietaryFilesInfoRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetProprietaryFilesInfoRequest.Parser));
    /// <summary>
    /// Reply side of GetProprietaryFilesInfo. It produces GetProprietaryFilesInfoReply.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetProprietaryFilesInfoReply> __Marshaller_GrpcProto_Protos_GetProprietaryFilesInfoReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetProprietaryFilesInfoReply.Parser));
    /// <summary>
    /// Request side of UploadAlarmHistoryFile. It deserializes into UploadAlarmHistoryFileRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.UploadAlarmHistoryFileRequest> __Marshaller_GrpcProto_Protos_UploadAlarmHistoryFileRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.UploadAlarmHistoryFileRequest.Parser));
    /// <summary>
    /// Reply side of UploadAlarmHistoryFile. It yields UploadAlarmHistoryFileReply.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.UploadAlarmHistoryFileReply> __Marshaller_GrpcProto_Protos_UploadAlarmHistoryFileReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.UploadAlarmHistoryFileReply.Parser));
    /// <summary>
    /// Request side of DownloadAlarmFiles. It parses into DownloadAlarmFilesRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DownloadAlarmFilesRequest> __Marshaller_GrpcProto_Protos_DownloadAlarmFilesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DownloadAlarmFilesRequest.Parser));
    /// <summary>
    /// Reply side of DownloadAlarmFiles. It produces DownloadAlarmFilesReply.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DownloadAlarmFilesReply> __Marshaller_GrpcProto_Protos_DownloadAlarmFilesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DownloadAlarmFilesReply.Parser));
    /// <summary>
    /// Request side of UploadEventHistoryFile. It deserializes with
    /// UploadEventHistoryFileRequest.Parser.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.UploadEventHistoryFileRequest> __Marshaller_GrpcProto_Protos_UploadEventHistoryFileRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.UploadEventHistoryFileRequest.Parser));
    /// <summary>
    /// Reply side of UploadEventHistoryFile. It yields UploadEventHistoryFileReply.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.UploadEventHistoryFileReply> __Marshaller_GrpcProto_Protos_UploadEventHistoryFileReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.UploadEventHistoryFileReply.Parser));
    /// <summary>
    /// Request side of DownloadEventFiles. It parses into DownloadEventFilesRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DownloadEventFilesRequest> __Marshaller_GrpcProto_Protos_DownloadEventFilesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DownloadEventFilesRequest.Parser));
    /// <summary>
    /// Reply side of DownloadEventFiles. It produces DownloadEventFilesReply.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DownloadEventFilesReply> __Marshaller_GrpcProto_Protos_DownloadEventFilesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DownloadEventFilesReply.Parser));
    /// <summary>
    /// Request side of GetRunningProjectInfo. It deserializes into GetRunningProjectInfoRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetRunningProjectInfoRequest> __Marshaller_GrpcProto_Protos_GetRunningProjectInfoRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetRunningProjectInfoRequest.Parser));
    /// <summary>
    /// Reply side of GetRunningProjectInfo. It yields GetRunningProjectInfoReply.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetRunningProjectInfoReply> __Marshaller_GrpcProto_Protos_GetRunningProjectInfoReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetRunningProjectInfoReply.Parser));
    /// <summary>
    /// Request side of GetRunningProjectName. It parses with GetRunningProjectNameRequest.Parser.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetRunningProjectNameRequest> __Marshaller_GrpcProto_Protos_GetRunningProjectNameRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetRunningProjectNameRequest.Parser));
    /// <summary>
    /// Reply side of GetRunningProjectName. It produces GetRunningProjectNameReply.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetRunningProjectNameReply> __Marshaller_GrpcProto_Protos_GetRunningProjectNameReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetRunningProjectNameReply.Parser));
    /// <summary>
    /// Request side of SetRunningProjectName, even though the message type is called
    /// SetProjectNameRequest. The link to the method is made only where the Method field names this
    /// marshaller.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetProjectNameRequest> __Marshaller_GrpcProto_Protos_SetProjectNameRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SetProjectNameRequest.Parser));
    /// <summary>
    /// Reply side of SetRunningProjectName. It parses into SetProjectNameReply.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetProjectNameReply> __Marshaller_GrpcProto_Protos_SetProjectNameReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SetProjectNameReply.Parser));
    /// <summary>
    /// Request side of SetProjectsPath. It deserializes into SetProjectsPathRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetProjectsPathRequest> __Marshaller_GrpcProto_Protos_SetProjectsPathRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SetProjectsPathRequest.Parser));
    /// <summary>
    /// Reply side of SetProjectsPath. It yields SetProjectsPathReply.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetProjectsPathReply> __Marshaller_GrpcProto_Protos_SetProjectsPathReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SetProjectsPathReply.Parser));
    /// <summary>
    /// Request side of SaveProject. It parses with SaveProjectRequest.Parser.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SaveProjectRequest> __Marshaller_GrpcProto_Protos_SaveProjectRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SaveProjectRequest.Parser));
    /// <summary>
    /// Reply side of SaveProject. It produces SaveProjectReply.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SaveProjectReply> __Marshaller_GrpcProto_Protos_SaveProjectReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SaveProjectReply.Parser));
    /// <summary>
    /// Request side of LoadProject. It deserializes into LoadProjectRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.LoadProjectRequest> __Marshaller_GrpcProto_Protos_LoadProjectRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.LoadProjectRequest.Parser));
    /// <summary>
    /// Reply side of LoadProject. It yields LoadProjectReply.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.LoadProjectReply> __Marshaller_GrpcProto_Protos_LoadProjectReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.LoadProjectReply.Parser));
    /// <summary>
    /// Request side of GetLastProject. It parses into GetLastProjectRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetLastProjectRequest> __Marshaller_GrpcProto_Protos_GetLastProjectRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetLastProjectRequest.Parser));
    /// <summary>
    /// Reply side of GetLastProject. It produces GetLastProjectReply.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetLastProjectReply> __Marshaller_GrpcProto_Protos_GetLastProjectReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetLastProjectReply.Parser));
    /// <summary>
    /// Request side of DownloadRedudancyProject. The type name is used exactly as spelled in the
    /// message type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DownloadRedudancyProjectRequest> __Marshaller_GrpcProto_Protos_DownloadRedudancyProjectRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DownloadRedudancyProjectRequest.Parser));
    /// <summary>
    /// Reply side of DownloadRedudancyProject. It yields DownloadRedudancyProjectReply.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DownloadRedudancyProjectReply> __Marshaller_GrpcProto_Protos_DownloadRedudancyProjectReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DownloadRedudancyProjectReply.Parser));
    /// <summary>
    /// Request side of RequestRedundancyProject. It deserializes into
    /// RequestRedundancyProjectRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RequestRedundancyProjectRequest> __Marshaller_GrpcProto_Protos_RequestRedundancyProjectRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.RequestRedundancyProjectRequest.Parser));
    /// <summary>
    /// Reply side of RequestRedundancyProject. It produces RequestRedundancyProjectReply.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RequestRedundancyProjectReply> __Marshaller_GrpcProto_Protos_RequestRedundancyProjectReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.RequestRedundancyProjectReply.Parser));
    /// <summary>
    /// Request side of SendProjectSettings. It parses with SendProjectSettingsRequest.Parser.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SendProjectSettingsRequest> __Marshaller_GrpcProto_Protos_SendProjectSettingsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SendProjectSettingsRequest.Parser));
    /// <summary>
    /// Reply side of SendProjectSettings. It yields SendProjectSettingsReply.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SendProjectSettingsReply> __Marshaller_GrpcProto_Protos_SendProjectSettingsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SendProjectSettingsReply.Parser));
    /// <summary>
    /// Request side of GetProjectSettings. It deserializes into GetProjectSettingsRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetProjectSettingsRequest> __Marshaller_GrpcProto_Protos_GetProjectSettingsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetProjectSettingsRequest.Parser));
    /// <summary>
    /// Reply side of GetProjectSettings. It produces GetProjectSettingsReply.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetProjectSettingsReply> __Marshaller_GrpcProto_Protos_GetProjectSettingsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetProjectSettingsReply.Parser));
    /// <summary>
    /// Request side of SetLoggerPath. It parses into SetLoggerPathRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetLoggerPathRequest> __Marshaller_GrpcProto_Protos_SetLoggerPathRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SetLoggerPathRequest.Parser));
    /// <summary>
    /// Reply side of SetLoggerPath. It yields SetLoggerPathReply.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetLoggerPathReply> __Marshaller_GrpcProto_Protos_SetLoggerPathReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SetLoggerPathReply.Parser));
    /// <summary>
    /// Request side of UploadRecipeFile. It deserializes with UploadRecipeFileRequest.Parser.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.UploadRecipeFileRequest> __Marshaller_GrpcProto_Protos_UploadRecipeFileRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.UploadRecipeFileRequest.Parser));
    /// <summary>
    /// Reply side of UploadRecipeFile. It produces UploadRecipeFileReply.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.UploadRecipeFileReply> __Marshaller_GrpcProto_Protos_UploadRecipeFileReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.UploadRecipeFileReply.Parser));
    /// <summary>
    /// Request side of DownloadRecipeFiles. It parses into DownloadRecipeFilesRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DownloadRecipeFilesRequest> __Marshaller_GrpcProto_Protos_DownloadRecipeFilesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DownloadRecipeFilesRequest.Parser));
    /// <summary>
    /// Reply side of DownloadRecipeFiles and the last marshaller; all Method fields below read
    /// marshallers that are already set by this point.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DownloadRecipeFilesReply> __Marshaller_GrpcProto_Protos_DownloadRecipeFilesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DownloadRecipeFilesReply.Parser));

    /// <summary>
    /// A Method takes, in this order, the call type, the service name, the method name, and the
    /// request and reply marshallers. Its full path is
    /// /GrpcProto.Protos.MasterListener/SetMasterConfiguration. Unary means exactly one
    /// SetMasterServerRequest goes out and exactly one SetMasterServerReply comes back. Swapping
    /// the two marshaller arguments would not compile, because their generic types must match
    /// TRequest and TResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.SetMasterServerRequest, global::GrpcProto.Protos.SetMasterServerReply> __Method_SetMasterConfiguration = new grpc::Method<global::GrpcProto.Protos.SetMasterServerRequest, global::GrpcProto.Protos.SetMasterServerReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetMasterConfiguration",
        __Marshaller_GrpcProto_Protos_SetMasterServerRequest,
        __Marshaller_GrpcProto_Protos_SetMasterServerReply);

    /// <summary>
    /// Unary call /GrpcProto.Protos.MasterListener/StopRedundancyServer: one
    /// StopRedundancyServerRequest is sent and one StopRedundancyServerReply is returned.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.StopRedundancyServerRequest, global::GrpcProto.Protos.StopRedundancyServerReply> __Method_StopRedundancyServer = new grpc::Method<global::GrpcProto.Protos.StopRedundancyServerRequest, global::GrpcProto.Protos.StopRedundancyServerReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "StopRedundancyServer",
        __Marshaller_GrpcProto_Protos_StopRedundancyServerRequest,
        __Marshaller_GrpcProto_Protos_StopRedundancyServerReply);

    /// <summary>
    /// Unary call /GrpcProto.Protos.MasterListener/HasMasterConfigured. The name string is matched
    /// exactly, including case, so renaming it breaks calls to peers that use the old name.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.HasMasterConfiguredRequest, global::GrpcProto.Protos.HasMasterConfiguredReply> __Method_HasMasterConfigured = new grpc::Method<global::GrpcProto.Protos.HasMasterConfiguredRequest, global::GrpcProto.Protos.HasMasterConfiguredReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "HasMasterConfigured",
        __Marshaller_GrpcProto_Protos_HasMasterConfiguredRequest,
        __Marshaller_GrpcProto_Protos_HasMasterConfiguredReply);

    /// <summary>
    /// The wire name is GetServerStatus, but the messages are ServerStatusRequest and
    /// ServerStatusReply; the path is /GrpcProto.Protos.MasterListener/GetServerStatus.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.ServerStatusRequest, global::GrpcProto.Protos.ServerStatusReply> __Method_GetServerStatus = new grpc::Method<global::GrpcProto.Protos.ServerStatusRequest, global::GrpcProto.Protos.ServerStatusReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetServerStatus",
        __Marshaller_GrpcProto_Protos_ServerStatusRequest,
        __Marshaller_GrpcProto_Protos_ServerStatusReply);

    /// <summary>
    /// Unary call /GrpcProto.Protos.MasterListener/GetServerVersion, converting
    /// GetServerVersionRequest out and GetServerVersionReply back.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetServerVersionRequest, global::GrpcProto.Protos.GetServerVersionReply> __Method_GetServerVersion = new grpc::Method<global::GrpcProto.Protos.GetServerVersionRequest, global::GrpcProto.Protos.GetServerVersionReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetServerVersion",
        __Marshaller_GrpcProto_Protos_GetServerVersionRequest,
        __Marshaller_GrpcProto_Protos_GetServerVersionReply);

    /// <summary>
    /// Unary call /GrpcProto.Protos.MasterListener/IsRedundancyServerLinux, with
    /// IsRedundancyServerLinuxRequest in and IsRedundancyServerLinuxReply out.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.IsRedundancyServerLinuxRequest, global::GrpcProto.Protos.IsRedundancyServerLinuxReply> __Method_IsRedundancyServerLinux = new grpc::Method<global::GrpcProto.Protos.IsRedundancyServerLinuxRequest, global::GrpcProto.Protos.IsRedundancyServerLinuxReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "IsRedundancyServerLinux",
        __Marshaller_GrpcProto_Protos_IsRedundancyServerLinuxRequest,
        __Marshaller_GrpcProto_Protos_IsRedundancyServerLinuxReply);

    /// <summary>
    /// Unary call /GrpcProto.Protos.MasterListener/SynchronizeTagValue. Each call carries one
    /// SynchronizeTagValueRequest and gets one SynchronizeTagValueReply.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.SynchronizeTagValueRequest, global::GrpcProto.Protos.SynchronizeTagValueReply> __Method_SynchronizeTagValue = new grpc::Method<global::GrpcProto.Protos.SynchronizeTagValueRequest, global::GrpcProto.Protos.SynchronizeTagValueReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SynchronizeTagValue",
        __Marshaller_GrpcProto_Protos_SynchronizeTagValueRequest,
        __Marshaller_GrpcProto_Protos_SynchronizeTagValueReply);

    /// <summary>
    /// Unary call /GrpcProto.Protos.MasterListener/SendTagValues. Even a batch of values travels as
    /// a single SendTagValuesRequest message, not as a stream.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.SendTagValuesRequest, global::GrpcProto.Protos.SendTagValuesReply> __Method_SendTagValues = new grpc::Method<global::GrpcProto.Protos.SendTagValuesRequest, global::GrpcProto.Protos.SendTagValuesReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SendTagValues",
        __Marshaller_GrpcProto_Protos_SendTagValuesRequest,
        __Marshaller_GrpcProto_Protos_SendTagValuesReply);

    /// <summary>
    /// Unary call /GrpcProto.Protos.MasterListener/ProcessTagValues, pairing
    /// ProcessTagValuesRequest with ProcessTagValuesReply.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.ProcessTagValuesRequest, global::GrpcProto.Protos.ProcessTagValuesReply> __Method_ProcessTagValues = new grpc::Method<global::GrpcProto.Protos.ProcessTagValuesRequest, global::GrpcProto.Protos.ProcessTagValuesReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ProcessTagValues",
        __Marshaller_GrpcProto_Protos_ProcessTagValuesRequest,
        __Marshaller_GrpcProto_Protos_ProcessTagValuesReply);

    /// <summary>
    /// Unary call /GrpcProto.Protos.MasterListener/AddDynamicTagToRedundant, with
    /// AddDynamicTagToRedundantRequest in and AddDynamicTagToRedundantReply out.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.AddDynamicTagToRedundantRequest, global::GrpcProto.Protos.AddDynamicTagToRedundantReply> __Method_AddDynamicTagToRedundant = new grpc::Method<global::GrpcProto.Protos.AddDynamicTagToRedundantRequest, global::GrpcProto.Protos.AddDynamicTagToRedundantReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "AddDynamicTagToRedundant",
        __Marshaller_GrpcProto_Protos_AddDynamicTagToRedundantRequest,
        __Marshaller_GrpcProto_Protos_AddDynamicTagToRedundantReply);

    /// <summary>
    /// Unary call /GrpcProto.Protos.MasterListener/ClearDynamicTagToRedundant, using the
    /// ClearDynamicTagToRedundant request and reply marshallers.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.ClearDynamicTagToRedundantRequest, global::GrpcProto.Protos.ClearDynamicTagToRedundantReply> __Method_ClearDynamicTagToRedundant = new grpc::Method<global::GrpcProto.Protos.ClearDynamicTagToRedundantRequest, global::GrpcProto.Protos.ClearDynamicTagToRedundantReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ClearDynamicTagToRedundant",
        __Marshaller_GrpcProto_Protos_ClearDynamicTagToRedundantRequest,
        __Marshaller_GrpcProto_Protos_ClearDynamicTagToRedundantReply);

    /// <summary>
    /// Unary call /GrpcProto.Protos.MasterListener/RemoveDynamicTagToRedundant, converting
    /// RemoveDynamicTagToRedundantRequest and RemoveDynamicTagToRedundantReply.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.RemoveDynamicTagToRedundantRequest, global::GrpcProto.Protos.RemoveDynamicTagToRedundantReply> __Method_RemoveDynamicTagToRedundant = new grpc::Method<global::GrpcProto.Protos.RemoveDynamicTagToRedundantRequest, global::GrpcProto.Protos.RemoveDynamicTagToRedundantReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RemoveDynamicTagToRedundant",
        __Marshaller_GrpcProto_Protos_RemoveDynamicTagToRedundantRequest,
        __Marshaller_GrpcProto_Protos_RemoveDynamicTagToRedundantReply);

    /// <summary>
    /// Unary call /GrpcProto.Protos.MasterListener/UploadHistoryFile. Because it is unary, the
    /// whole UploadHistoryFileRequest is serialized into one payload by __Helper_SerializeMessage.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.UploadHistoryFileRequest, global::GrpcProto.Protos.UploadHistoryFileReply> __Method_UploadHistoryFile = new grpc::Method<global::GrpcProto.Protos.UploadHistoryFileRequest, global::GrpcProto.Protos.UploadHistoryFileReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "UploadHistoryFile",
        __Marshaller_GrpcProto_Protos_UploadHistoryFileRequest,
        __Marshaller_GrpcProto_Protos_UploadHistoryFileReply);

    /// <summary>
    /// Unary call /GrpcProto.Protos.MasterListener/GetHistoryFilesNames, with
    /// GetHistoryFilesNamesRequest out and GetHistoryFilesNamesReply back.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetHistoryFilesNamesRequest, global::GrpcProto.Protos.GetHistoryFilesNamesReply> __Method_GetHistoryFilesNames = new grpc::Method<global::GrpcProto.Protos.GetHistoryFilesNamesRequest, global::GrpcProto.Protos.GetHistoryFilesNamesReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetHistoryFilesNames",
        __Marshaller_GrpcProto_Protos_GetHistoryFilesNamesRequest,
        __Marshaller_GrpcProto_Protos_GetHistoryFilesNamesReply);

    /// <summary>
    /// Unary call /GrpcProto.Protos.MasterListener/DownloadParcialHistoryFiles. The path string
    /// must keep this exact spelling to reach a peer registered under it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.DownloadParcialHistoryFilesRequest, global::GrpcProto.Protos.DownloadParcialHistoryFilesReply> __Method_DownloadParcialHistoryFiles = new grpc::Method<global::GrpcProto.Protos.DownloadParcialHistoryFilesRequest, global::GrpcProto.Protos.DownloadParcialHistoryFilesReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DownloadParcialHistoryFiles",
        __Marshaller_GrpcProto_Protos_DownloadParcialHistoryFilesRequest,
        __Marshaller_GrpcProto_Protos_DownloadParcialHistoryFilesReply);

    /// <summary>
    /// Unary call /GrpcProto.Protos.MasterListener/DownloadHistoryFiles. The whole
    /// DownloadHistoryFilesReply arrives as one message and is parsed in one step.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.DownloadHistoryFilesRequest, global::GrpcProto.Protos.DownloadHistoryFilesReply> __Method_DownloadHistoryFiles = new grpc::Method<global::GrpcProto.Protos.DownloadHistoryFilesRequest, global::GrpcProto.Protos.DownloadHistoryFilesReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DownloadHistoryFiles",
        __Marshaller_GrpcProto_Protos_DownloadHistoryFilesRequest,
        __Marshaller_GrpcProto_Protos_DownloadHistoryFilesReply);

    /// <summary>
    /// Unary call /GrpcProto.Protos.MasterListener/GetProprietaryFilesInfo, pairing
    /// GetProprietaryFilesInfoRequest with GetProprietaryFilesInfoReply.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetProprietaryFilesInfoRequest, global::GrpcProto.Protos.GetProprietaryFilesInfoReply> __Method_GetProprietaryFilesInfo = new grpc::Method<global::GrpcProto.Protos.GetProprietaryFilesInfoRequest, global::GrpcProto.Protos.GetProprietaryFilesInfoReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetProprietaryFilesInfo",
        __Marshaller_GrpcProto_Protos_GetProprietaryFilesInfoRequest,
        __Marshaller_GrpcProto_Protos_GetProprietaryFilesInfoReply);

    /// <summary>
    /// Unary call /GrpcProto.Protos.MasterListener/UploadAlarmHistoryFile, sending one
    /// UploadAlarmHistoryFileRequest and receiving one UploadAlarmHistoryFileReply.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.UploadAlarmHistoryFileRequest, global::GrpcProto.Protos.UploadAlarmHistoryFileReply> __Method_UploadAlarmHistoryFile = new grpc::Method<global::GrpcProto.Protos.UploadAlarmHistoryFileRequest, global::GrpcProto.Protos.UploadAlarmHistoryFileReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "UploadAlarmHistoryFile",
        __Marshaller_GrpcProto_Protos_UploadAlarmHistoryFileRequest,
        __Marshaller_GrpcProto_Protos_UploadAlarmHistoryFileReply);

    /// <summary>
    /// Unary call /GrpcProto.Protos.MasterListener/DownloadAlarmFiles, with
    /// DownloadAlarmFilesRequest in and DownloadAlarmFilesReply out.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.DownloadAlarmFilesRequest, global::GrpcProto.Protos.DownloadAlarmFilesReply> __Method_DownloadAlarmFiles = new grpc::Method<global::GrpcProto.Protos.DownloadAlarmFilesRequest, global::GrpcProto.Protos.DownloadAlarmFilesReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DownloadAlarmFiles",
        __Marshaller_GrpcProto_Protos_DownloadAlarmFilesRequest,
        __Marshaller_GrpcProto_Protos_DownloadAlarmFilesReply);

    /// <summary>
    /// Unary call /GrpcProto.Protos.MasterListener/UploadEventHistoryFile, using the
    /// UploadEventHistoryFile request and reply marshallers.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.UploadEventHistoryFileRequest, global::GrpcProto.Protos.UploadEventHistoryFileReply> __Method_UploadEventHistoryFile = new grpc::Method<global::GrpcProto.Protos.UploadEventHistoryFileRequest, global::GrpcProto.Protos.UploadEventHistoryFileReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "UploadEventHistoryFile",
        __Marshaller_GrpcProto_Protos_UploadEventHistoryFileRequest,
        __Marshaller_GrpcProto_Protos_UploadEventHistoryFileReply);

    /// <summary>
    /// Unary call /GrpcProto.Protos.MasterListener/DownloadEventFiles, converting
    /// DownloadEventFilesRequest and DownloadEventFilesReply.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.DownloadEventFilesRequest, global::GrpcProto.Protos.DownloadEventFilesReply> __Method_DownloadEventFiles = new grpc::Method<global::GrpcProto.Protos.DownloadEventFilesRequest, global::GrpcProto.Protos.DownloadEventFilesReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DownloadEventFiles",
        __Marshaller_GrpcProto_Protos_DownloadEventFilesRequest,
        __Marshaller_GrpcProto_Protos_DownloadEventFilesReply);

    /// <summary>
    /// Unary call /GrpcProto.Protos.MasterListener/GetRunningProjectInfo, pairing
    /// GetRunningProjectInfoRequest with GetRunningProjectInfoReply.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetRunningProjectInfoRequest, global::GrpcProto.Protos.GetRunningProjectInfoReply> __Method_GetRunningProjectInfo = new grpc::Method<global::GrpcProto.Protos.GetRunningProjectInfoRequest, global::GrpcProto.Protos.GetRunningProjectInfoReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetRunningProjectInfo",
        __Marshaller_GrpcProto_Protos_GetRunningProjectInfoRequest,
        __Marshaller_GrpcProto_Protos_GetRunningProjectInfoReply);

    /// <summary>
    /// Unary call /GrpcProto.Protos.MasterListener/GetRunningProjectName, with
    /// GetRunningProjectNameRequest out and GetRunningProjectNameReply back.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetRunningProjectNameRequest, global::GrpcProto.Protos.GetRunningProjectNameReply> __Method_GetRunningProjectName = new grpc::Method<global::GrpcProto.Protos.GetRunningProjectNameRequest, global::GrpcProto.Protos.GetRunningProjectNameReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetRunningProjectName",
        __Marshaller_GrpcProto_Protos_GetRunningProjectNameRequest,
        __Marshaller_GrpcProto_Protos_GetRunningProjectNameReply);

    /// <summary>
    /// Registered as /GrpcProto.Protos.MasterListener/SetRunningProjectName, but it carries
    /// SetProjectNameRequest and SetProjectNameReply. Code looking for a SetRunningProjectName
    /// message type will not find one, because the field name and wire name follow the method while
    /// the messages do not.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.SetProjectNameRequest, global::GrpcProto.Protos.SetProjectNameReply> __Method_SetRunningProjectName = new grpc::Method<global::GrpcProto.Protos.SetProjectNameRequest, global::GrpcProto.Protos.SetProjectNameReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetRunningProjectName",
        __Marshaller_GrpcProto_Protos_SetProjectNameRequest,
        __Marshaller_GrpcProto_Protos_SetProjectNameReply);

    /// <summary>
    /// Unary call /GrpcProto.Protos.MasterListener/SetProjectsPath, with SetProjectsPathRequest in
    /// and SetProjectsPathReply out.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.SetProjectsPathRequest, global::GrpcProto.Protos.SetProjectsPathReply> __Method_SetProjectsPath = new grpc::Method<global::GrpcProto.Protos.SetProjectsPathRequest, global::GrpcProto.Protos.SetProjectsPathReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetProjectsPath",
        __Marshaller_GrpcProto_Protos_SetProjectsPathRequest,
        __Marshaller_GrpcProto_Protos_SetProjectsPathReply);

    /// <summary>
    /// Unary call /GrpcProto.Protos.MasterListener/SaveProject, converting SaveProjectRequest out
    /// and SaveProjectReply back.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.SaveProjectRequest, global::GrpcProto.Protos.SaveProjectReply> __Method_SaveProject = new grpc::Method<global::GrpcProto.Protos.SaveProjectRequest, global::GrpcProto.Protos.SaveProjectReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SaveProject",
        __Marshaller_GrpcProto_Protos_SaveProjectRequest,
        __Marshaller_GrpcProto_Protos_SaveProjectReply);

    /// <summary>
    /// Unary call /GrpcProto.Protos.MasterListener/LoadProject, pairing LoadProjectRequest with
    /// LoadProjectReply.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.LoadProjectRequest, global::GrpcProto.Protos.LoadProjectReply> __Method_LoadProject = new grpc::Method<global::GrpcProto.Protos.LoadProjectRequest, global::GrpcProto.Protos.LoadProjectReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "LoadProject",
        __Marshaller_GrpcProto_Protos_LoadProjectRequest,
        __Marshaller_GrpcProto_Protos_LoadProjectReply);

    /// <summary>
    /// Unary call /GrpcProto.Protos.MasterListener/GetLastProject, sending GetLastProjectRequest
    /// and receiving GetLastProjectReply.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetLastProjectRequest, global::GrpcProto.Protos.GetLastProjectReply> __Method_GetLastProject = new grpc::Method<global::GrpcProto.Protos.GetLastProjectRequest, global::GrpcProto.Protos.GetLastProjectReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetLastProject",
        __Marshaller_GrpcProto_Protos_GetLastProjectRequest,
        __Marshaller_GrpcProto_Protos_GetLastProjectReply);

    /// <summary>
    /// Unary call /GrpcProto.Protos.MasterListener/DownloadRedudancyProject. Its name string must
    /// keep this exact spelling to match the peer's registration.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.DownloadRedudancyProjectRequest, global::GrpcProto.Protos.DownloadRedudancyProjectReply> __Method_DownloadRedudancyProject = new grpc::Method<global::GrpcProto.Protos.DownloadRedudancyProjectRequest, global::GrpcProto.Protos.DownloadRedudancyProjectReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DownloadRedudancyProject",
        __Marshaller_GrpcProto_Protos_DownloadRedudancyProjectRequest,
        __Marshaller_GrpcProto_Protos_DownloadRedudancyProjectReply);

    /// <summary>
    /// Unary call /GrpcProto.Protos.MasterListener/RequestRedundancyProject, with
    /// RequestRedundancyProjectRequest in and RequestRedundancyProjectReply out.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.RequestRedundancyProjectRequest, global::GrpcProto.Protos.RequestRedundancyProjectReply> __Method_RequestRedundancyProject = new grpc::Method<global::GrpcProto.Protos.RequestRedundancyProjectRequest, global::GrpcProto.Protos.RequestRedundancyProjectReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RequestRedundancyProject",
        __Marshaller_GrpcProto_Protos_RequestRedundancyProjectRequest,
        __Marshaller_GrpcProto_Protos_RequestRedundancyProjectReply);

    /// <summary>
    /// Unary call /GrpcProto.Protos.MasterListener/SendProjectSettings, converting
    /// SendProjectSettingsRequest and SendProjectSettingsReply.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.SendProjectSettingsRequest, global::GrpcProto.Protos.SendProjectSettingsReply> __Method_SendProjectSettings = new grpc::Method<global::GrpcProto.Protos.SendProjectSettingsRequest, global::GrpcProto.Protos.SendProjectSettingsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SendProjectSettings",
        __Marshaller_GrpcProto_Protos_SendProjectSettingsRequest,
        __Marshaller_GrpcProto_Protos_SendProjectSettingsReply);

    /// <summary>
    /// Unary call /GrpcProto.Protos.MasterListener/GetProjectSettings, pairing
    /// GetProjectSettingsRequest with GetProjectSettingsReply.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetProjectSettingsRequest, global::GrpcProto.Protos.GetProjectSettingsReply> __Method_GetProjectSettings = new grpc::Method<global::GrpcProto.Protos.GetProjectSettingsRequest, global::GrpcProto.Protos.GetProjectSettingsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetProjectSettings",
        __Marshaller_GrpcProto_Protos_GetProjectSettingsRequest,
        __Marshaller_GrpcProto_Protos_GetProjectSettingsReply);

    /// <summary>
    /// Unary call /GrpcProto.Protos.MasterListener/SetLoggerPath, sending one SetLoggerPathRequest
    /// and getting one SetLoggerPathReply.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.SetLoggerPathRequest, global::GrpcProto.Protos.SetLoggerPathReply> __Method_SetLoggerPath = new grpc::Method<global::GrpcProto.Protos.SetLoggerPathRequest, global::GrpcProto.Protos.SetLoggerPathReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetLoggerPath",
        __Marshaller_GrpcProto_Protos_SetLoggerPathRequest,
        __Marshaller_GrpcProto_Protos_SetLoggerPathReply);

    /// <summary>
    /// Unary call /GrpcProto.Protos.MasterListener/UploadRecipeFile, with UploadRecipeFileRequest
    /// in and UploadRecipeFileReply out.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.UploadRecipeFileRequest, global::GrpcProto.Protos.UploadRecipeFileReply> __Method_UploadRecipeFile = new grpc::Method<global::GrpcProto.Protos.UploadRecipeFileRequest, global::GrpcProto.Protos.UploadRecipeFileReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "UploadRecipeFile",
        __Marshaller_GrpcProto_Protos_UploadRecipeFileRequest,
        __Marshaller_GrpcProto_Protos_UploadRecipeFileReply);

    /// <summary>
    /// Last of the 35 unary calls: /GrpcProto.Protos.MasterListener/DownloadRecipeFiles, converting
    /// DownloadRecipeFilesRequest and DownloadRecipeFilesReply.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.DownloadRecipeFilesRequest, global::GrpcProto.Protos.DownloadRecipeFilesReply> __Method_DownloadRecipeFiles = new grpc::Method<global::GrpcProto.Protos.DownloadRecipeFilesRequest, global::GrpcProto.Protos.DownloadRecipeFilesReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DownloadRecipeFiles",
        __Marshaller_GrpcProto_Protos_DownloadRecipeFilesRequest,
        __Marshaller_GrpcProto_Protos_DownloadRecipeFilesReply);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      // Index 0 takes the first service in the file descriptor exposed by
      // MasterListenerReflection. Services keeps the order in which services are declared in the
      // proto file, so this returns MasterListener only while it is the first service declared
      // there.
      get { return global::GrpcProto.Protos.MasterListenerReflection.Descriptor.Services[0]; }
    }
  }
}
#endregion
