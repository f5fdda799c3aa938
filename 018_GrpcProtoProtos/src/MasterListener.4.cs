#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace GrpcProto.Protos {
  public static partial class MasterListener
  {
    /// <summary>
    /// Every descriptor below uses this string as the first segment of its path. Client and server
    /// must hold identical text here, because the server matches the incoming path against it. If
    /// the two sides differ, calls fail at run time with Unimplemented and nothing fails at compile
    /// time.
    /// </summary>
    static readonly string __ServiceName = "ElbezoRpc.MasterListener";

    /// <summary>
    /// Serialization calls ToByteArray, which produces the protobuf encoding of the whole message.
    /// Deserialization is the type's Parser.ParseFrom(byte[]). A message with no fields set encodes
    /// to zero bytes, and zero bytes parse back into a default message. Malformed bytes make
    /// ParseFrom throw, so a handler never receives a half-parsed request.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetMasterServerRequest> __Marshaller_SetMasterServerRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.SetMasterServerRequest.Parser.ParseFrom);
    /// <summary>
    /// For a reply type the two directions swap roles. The server runs the serializer when it
    /// sends, and the client runs ParseFrom when it receives. This pair is used only by the
    /// SetMasterServer descriptor.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetMasterServerReply> __Marshaller_SetMasterServerReply = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.SetMasterServerReply.Parser.ParseFrom);
    /// <summary>
    /// Marshaller&lt;T&gt; is generic, so each marshaller accepts exactly one message type. Handing
    /// it the wrong request type is a compile error, not a garbled payload on the wire.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.StopRedundancyServerRequest> __Marshaller_StopRedundancyServerRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.StopRedundancyServerRequest.Parser.ParseFrom);
    /// <summary>
    /// The bytes carry field numbers and values but no C# type name. A message class can therefore
    /// be renamed without changing the wire, as long as its fields keep their numbers.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.StopRedundancyServerReply> __Marshaller_StopRedundancyServerReply = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.StopRedundancyServerReply.Parser.ParseFrom);
    /// <summary>
    /// Only the HasMasterConfigured descriptor refers to this request marshaller and the reply
    /// marshaller on the next line.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.HasMasterConfiguredRequest> __Marshaller_HasMasterConfiguredRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.HasMasterConfiguredRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.HasMasterConfiguredReply> __Marshaller_HasMasterConfiguredReply = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.HasMasterConfiguredReply.Parser.ParseFrom);
    /// <summary>
    /// gRPC frames each serialized message with a one-byte compression flag and a four-byte length.
    /// A 10-byte ServerStatusRequest therefore travels as 15 bytes before any compression.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ServerStatusRequest> __Marshaller_ServerStatusRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.ServerStatusRequest.Parser.ParseFrom);
    /// <summary>
    /// When ServerStatus is called, the client runs this parser on the bytes the server sent back.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ServerStatusReply> __Marshaller_ServerStatusReply = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.ServerStatusReply.Parser.ParseFrom);
    /// <summary>
    /// The GetServerVersion pair is used by a unary descriptor, so each call runs this serializer
    /// once on the client and the reply serializer once on the server.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetServerVersionRequest> __Marshaller_GetServerVersionRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetServerVersionRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetServerVersionReply> __Marshaller_GetServerVersionReply = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetServerVersionReply.Parser.ParseFrom);
    /// <summary>
    /// Marshallers for IsRedundancyServerLinux. Like every field here, this is static readonly, so
    /// it is built once when the type initialises and is shared by every call.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.IsRedundancyServerLinuxRequest> __Marshaller_IsRedundancyServerLinuxRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.IsRedundancyServerLinuxRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.IsRedundancyServerLinuxReply> __Marshaller_IsRedundancyServerLinuxReply = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.IsRedundancyServerLinuxReply.Parser.ParseFrom);
    /// <summary>
    /// SynchronizeTagValue, SendTagValues and ProcessTagValues each have their own request and
    /// reply types. The three operations can therefore change their payloads independently.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SynchronizeTagValueRequest> __Marshaller_SynchronizeTagValueRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.SynchronizeTagValueRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SynchronizeTagValueReply> __Marshaller_SynchronizeTagValueReply = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.SynchronizeTagValueReply.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SendTagValuesRequest> __Marshaller_SendTagValuesRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.SendTagValuesRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SendTagValuesReply> __Marshaller_SendTagValuesReply = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.SendTagValuesReply.Parser.ParseFrom);
    /// <summary>
    /// ProcessTagValues is a different operation from SendTagValues on the line above. Each has its
    /// own marshallers and its own descriptor.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ProcessTagValuesRequest> __Marshaller_ProcessTagValuesRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.ProcessTagValuesRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ProcessTagValuesReply> __Marshaller_ProcessTagValuesReply = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.ProcessTagValuesReply.Parser.ParseFrom);
    /// <summary>
    /// The dynamic-tag operations are Add, Clear and Remove (the next four lines). Each has its own
    /// pair of message types.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.AddDynamicTagToRedundantRequest> __Marshaller_AddDynamicTagToRedundantRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.AddDynamicTagToRedundantRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.AddDynamicTagToRedundantReply> __Marshaller_AddDynamicTagToRedundantReply = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.AddDynamicTagToRedundantReply.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ClearDynamicTagToRedundantRequest> __Marshaller_ClearDynamicTagToRedundantRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.ClearDynamicTagToRedundantRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ClearDynamicTagToRedundantReply> __Marshaller_ClearDynamicTagToRedundantReply = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.ClearDynamicTagToRedundantReply.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RemoveDynamicTagToRedundantRequest> __Marshaller_RemoveDynamicTagToRedundantRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.RemoveDynamicTagToRedundantRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RemoveDynamicTagToRedundantReply> __Marshaller_RemoveDynamicTagToRedundantReply = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.RemoveDynamicTagToRedundantReply.Parser.ParseFrom);
    /// <summary>
    /// The UploadHistoryFile request goes out in a single unary message. The whole payload is
    /// serialized into one byte array before it is sent.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.UploadHistoryFileRequest> __Marshaller_UploadHistoryFileRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.UploadHistoryFileRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.UploadHistoryFileReply> __Marshaller_UploadHistoryFileReply = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.UploadHistoryFileReply.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetHistoryFilesNamesRequest> __Marshaller_GetHistoryFilesNamesRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetHistoryFilesNamesRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetHistoryFilesNamesReply> __Marshaller_GetHistoryFilesNamesReply = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetHistoryFilesNamesReply.Parser.ParseFrom);
    /// <summary>
    /// The DownloadParcialHistoryFiles request marshaller runs once per call. The reply marshaller
    /// on the next line runs once for each message the server writes to the stream.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DownloadParcialHistoryFilesRequest> __Marshaller_DownloadParcialHistoryFilesRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.DownloadParcialHistoryFilesRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DownloadParcialHistoryFilesReply> __Marshaller_DownloadParcialHistoryFilesReply = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.DownloadParcialHistoryFilesReply.Parser.ParseFrom);
    /// <summary>
    /// Used by the DownloadHistoryFilesStream descriptor, which is also server streaming. The
    /// request is encoded once and each streamed reply is encoded separately.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DownloadHistoryFilesRequest> __Marshaller_DownloadHistoryFilesRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.DownloadHistoryFilesRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DownloadHistoryFilesReply> __Marshaller_DownloadHistoryFilesReply = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.DownloadHistoryFilesReply.Parser.ParseFrom);
    /// <summary>
    /// Marshallers for GetProprietaryFilesInfo, a unary operation.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetProprietaryFilesInfoRequest> __Marshaller_GetProprietaryFilesInfoRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetProprietaryFilesInfoRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetProprietaryFilesInfoReply> __Marshaller_GetProprietaryFilesInfoReply = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetProprietaryFilesInfoReply.Parser.ParseFrom);
    /// <summary>
    /// Alarm history uses two operations: a unary upload (this line and the next) and a streamed
    /// download (the two lines after).
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.UploadAlarmHistoryFileRequest> __Marshaller_UploadAlarmHistoryFileRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.UploadAlarmHistoryFileRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.UploadAlarmHistoryFileReply> __Marshaller_UploadAlarmHistoryFileReply = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.UploadAlarmHistoryFileReply.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DownloadAlarmFilesRequest> __Marshaller_DownloadAlarmFilesRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.DownloadAlarmFilesRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DownloadAlarmFilesReply> __Marshaller_DownloadAlarmFilesReply = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.DownloadAlarmFilesReply.Parser.ParseFrom);
    /// <summary>
    /// Event history follows the same two-operation shape as alarm history: unary upload here,
    /// streamed download two lines down.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.UploadEventHistoryFileRequest> __Marshaller_UploadEventHistoryFileRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.UploadEventHistoryFileRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.UploadEventHistoryFileReply> __Marshaller_UploadEventHistoryFileReply = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.UploadEventHistoryFileReply.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DownloadEventFilesRequest> __Marshaller_DownloadEventFilesRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.DownloadEventFilesRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DownloadEventFilesReply> __Marshaller_DownloadEventFilesReply = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.DownloadEventFilesReply.Parser.ParseFrom);
    /// <summary>
    /// GetRunningProjectInfo and GetRunningProjectName (two lines down) have separate message
    /// types, so their replies are parsed by different parsers.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetRunningProjectInfoRequest> __Marshaller_GetRunningProjectInfoRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetRunningProjectInfoRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetRunningProjectInfoReply> __Marshaller_GetRunningProjectInfoReply = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetRunningProjectInfoReply.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetRunningProjectNameRequest> __Marshaller_GetRunningProjectNameRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetRunningProjectNameRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetRunningProjectNameReply> __Marshaller_GetRunningProjectNameReply = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetRunningProjectNameReply.Parser.ParseFrom);
    /// <summary>
    /// SetProjectName and SetProjectsPath (two lines down) are distinct operations with distinct
    /// request types, even though their names are close.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetProjectNameRequest> __Marshaller_SetProjectNameRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.SetProjectNameRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetProjectNameReply> __Marshaller_SetProjectNameReply = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.SetProjectNameReply.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetProjectsPathRequest> __Marshaller_SetProjectsPathRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.SetProjectsPathRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetProjectsPathReply> __Marshaller_SetProjectsPathReply = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.SetProjectsPathReply.Parser.ParseFrom);
    /// <summary>
    /// SaveProject, LoadProject and GetLastProject each get a dedicated request/reply pair on this
    /// line and the five after it.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SaveProjectRequest> __Marshaller_SaveProjectRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.SaveProjectRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SaveProjectReply> __Marshaller_SaveProjectReply = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.SaveProjectReply.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.LoadProjectRequest> __Marshaller_LoadProjectRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.LoadProjectRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.LoadProjectReply> __Marshaller_LoadProjectReply = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.LoadProjectReply.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetLastProjectRequest> __Marshaller_GetLastProjectRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetLastProjectRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetLastProjectReply> __Marshaller_GetLastProjectReply = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetLastProjectReply.Parser.ParseFrom);
    /// <summary>
    /// The type name is spelled DownloadRedudancyProject, and the descriptor's operation name uses
    /// that same spelling. The spelling matters only through that name string, because only the
    /// string travels on the wire.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DownloadRedudancyProjectRequest> __Marshaller_DownloadRedudancyProjectRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.DownloadRedudancyProjectRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DownloadRedudancyProjectReply> __Marshaller_DownloadRedudancyProjectReply = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.DownloadRedudancyProjectReply.Parser.ParseFrom);
    /// <summary>
    /// RequestRedundancyProject has its own message types, separate from the
    /// DownloadRedudancyProject pair above.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RequestRedundancyProjectRequest> __Marshaller_RequestRedundancyProjectRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.RequestRedundancyProjectRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RequestRedundancyProjectReply> __Marshaller_RequestRedundancyProjectReply = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.RequestRedundancyProjectReply.Parser.ParseFrom);
    /// <summary>
    /// SendProjectSettings and GetProjectSettings (two lines down) are separate operations with
    /// their own marshallers.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SendProjectSettingsRequest> __Marshaller_SendProjectSettingsRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.SendProjectSettingsRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SendProjectSettingsReply> __Marshaller_SendProjectSettingsReply = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.SendProjectSettingsReply.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetProjectSettingsRequest> __Marshaller_GetProjectSettingsRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetProjectSettingsRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetProjectSettingsReply> __Marshaller_GetProjectSettingsReply = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetProjectSettingsReply.Parser.ParseFrom);
    /// <summary>
    /// Marshallers for SetLoggerPath, a unary operation.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetLoggerPathRequest> __Marshaller_SetLoggerPathRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.SetLoggerPathRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetLoggerPathReply> __Marshaller_SetLoggerPathReply = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.SetLoggerPathReply.Parser.ParseFrom);
    /// <summary>
    /// Recipe files follow the upload/download split: a unary upload here and a server-streamed
    /// download on the next pair.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.UploadRecipeFileRequest> __Marshaller_UploadRecipeFileRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.UploadRecipeFileRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.UploadRecipeFileReply> __Marshaller_UploadRecipeFileReply = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.UploadRecipeFileReply.Parser.ParseFrom);
    /// <summary>
    /// This is the last request/reply pair. Every descriptor below refers to fields declared above
    /// this point, which keeps static initialisation in the right order.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DownloadRecipeFilesRequest> __Marshaller_DownloadRecipeFilesRequest = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.DownloadRecipeFilesRequest.Parser.ParseFrom);
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DownloadRecipeFilesReply> __Marshaller_DownloadRecipeFilesReply = grpc::Marshallers.Create((arg) => global::Google.Protobuf.MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.DownloadRecipeFilesReply.Parser.ParseFrom);

    /// <summary>
    /// Static fields are initialised in the order they appear in this file. Every Method below must
    /// therefore stay after __ServiceName and after both of its marshallers; if one moved above
    /// them, it would capture null references when the type initialises. The wire path is built as
    /// "/" + service name + "/" + method name, so here it is
    /// "/ElbezoRpc.MasterListener/SetMasterServer", and the server dispatches on that exact
    /// string.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.SetMasterServerRequest, global::GrpcProto.Protos.SetMasterServerReply> __Method_SetMasterServer = new grpc::Method<global::GrpcProto.Protos.SetMasterServerRequest, global::GrpcProto.Protos.SetMasterServerReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetMasterServer",
        __Marshaller_SetMasterServerRequest,
        __Marshaller_SetMasterServerReply);

    /// <summary>
    /// A unary descriptor: one request and one reply. The client overloads at 613 and 623 invoke
    /// it, and the server binds it by the path ending "/StopRedundancyServer".
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.StopRedundancyServerRequest, global::GrpcProto.Protos.StopRedundancyServerReply> __Method_StopRedundancyServer = new grpc::Method<global::GrpcProto.Protos.StopRedundancyServerRequest, global::GrpcProto.Protos.StopRedundancyServerReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "StopRedundancyServer",
        __Marshaller_StopRedundancyServerRequest,
        __Marshaller_StopRedundancyServerReply);

    /// <summary>
    /// The path ends "/HasMasterConfigured". The name string is case-sensitive, so a peer using
    /// "hasMasterConfigured" would be a different, unknown method.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.HasMasterConfiguredRequest, global::GrpcProto.Protos.HasMasterConfiguredReply> __Method_HasMasterConfigured = new grpc::Method<global::GrpcProto.Protos.HasMasterConfiguredRequest, global::GrpcProto.Protos.HasMasterConfiguredReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "HasMasterConfigured",
        __Marshaller_HasMasterConfiguredRequest,
        __Marshaller_HasMasterConfiguredReply);

    /// <summary>
    /// The unary descriptor for ServerStatus. Both the blocking overload (656) and the async
    /// overload (666) of the client pass this same object to the CallInvoker.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.ServerStatusRequest, global::GrpcProto.Protos.ServerStatusReply> __Method_ServerStatus = new grpc::Method<global::GrpcProto.Protos.ServerStatusRequest, global::GrpcProto.Protos.ServerStatusReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ServerStatus",
        __Marshaller_ServerStatusRequest,
        __Marshaller_ServerStatusReply);

    /// <summary>
    /// The path ends "/GetServerVersion". The call kind must match the peer's definition; declaring
    /// it streaming on one side only makes the call fail.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.GetServerVersionRequest, global::GrpcProto.Protos.GetServerVersionReply> __Method_GetServerVersion = new grpc::Method<global::GrpcProto.Protos.GetServerVersionRequest, global::GrpcProto.Protos.GetServerVersionReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetServerVersion",
        __Marshaller_GetServerVersionRequest,
        __Marshaller_GetServerVersionReply);

    /// <summary>
    /// The unary descriptor for IsRedundancyServerLinux. It pairs the two marshallers declared for
    /// that operation.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.IsRedundancyServerLinuxRequest, global::GrpcProto.Protos.IsRedundancyServerLinuxReply> __Method_IsRedundancyServerLinux = new grpc::Method<global::GrpcProto.Protos.IsRedundancyServerLinuxRequest, global::GrpcProto.Protos.IsRedundancyServerLinuxReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "IsRedundancyServerLinux",
        __Marshaller_IsRedundancyServerLinuxRequest,
        __Marshaller_IsRedundancyServerLinuxReply);

    /// <summary>
    /// SynchronizeTagValue is unary, so a client receives exactly one SynchronizeTagValueReply or
    /// an error status.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.SynchronizeTagValueRequest, global::GrpcProto.Protos.SynchronizeTagValueReply> __Method_SynchronizeTagValue = new grpc::Method<global::GrpcProto.Protos.SynchronizeTagValueRequest, global::GrpcProto.Protos.SynchronizeTagValueReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SynchronizeTagValue",
        __Marshaller_SynchronizeTagValueRequest,
        __Marshaller_SynchronizeTagValueReply);

    /// <summary>
    /// The unary descriptor for SendTagValues. Its path ends "/SendTagValues".
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.SendTagValuesRequest, global::GrpcProto.Protos.SendTagValuesReply> __Method_SendTagValues = new grpc::Method<global::GrpcProto.Protos.SendTagValuesRequest, global::GrpcProto.Protos.SendTagValuesReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SendTagValues",
        __Marshaller_SendTagValuesRequest,
        __Marshaller_SendTagValuesReply);

    /// <summary>
    /// The unary descriptor for ProcessTagValues. It has a separate path from SendTagValues, so the
    /// two reach different handlers.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.ProcessTagValuesRequest, global::GrpcProto.Protos.ProcessTagValuesReply> __Method_ProcessTagValues = new grpc::Method<global::GrpcProto.Protos.ProcessTagValuesRequest, global::GrpcProto.Protos.ProcessTagValuesReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ProcessTagValues",
        __Marshaller_ProcessTagValuesRequest,
        __Marshaller_ProcessTagValuesReply);

    /// <summary>
    /// The descriptors for AddDynamicTagToRedundant, ClearDynamicTagToRedundant and
    /// RemoveDynamicTagToRedundant are all unary and differ only in name and message types.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.AddDynamicTagToRedundantRequest, global::GrpcProto.Protos.AddDynamicTagToRedundantReply> __Method_AddDynamicTagToRedundant = new grpc::Method<global::GrpcProto.Protos.AddDynamicTagToRedundantRequest, global::GrpcProto.Protos.AddDynamicTagToRedundantReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "AddDynamicTagToRedundant",
        __Marshaller_AddDynamicTagToRedundantRequest,
        __Marshaller_AddDynamicTagToRedundantReply);

    static readonly grpc::Method<global::GrpcProto.Protos.ClearDynamicTagToRedundantRequest, global::GrpcProto.Protos.ClearDynamicTagToRedundantReply> __Method_ClearDynamicTagToRedundant = new grpc::Method<global::GrpcProto.Protos.ClearDynamicTagToRedundantRequest, global::GrpcProto.Protos.ClearDynamicTagToRedundantReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ClearDynamicTagToRedundant",
        __Marshaller_ClearDynamicTagToRedundantRequest,
        __Marshaller_ClearDynamicTagToRedundantReply);

    static readonly grpc::Method<global::GrpcProto.Protos.RemoveDynamicTagToRedundantRequest, global::GrpcProto.Protos.RemoveDynamicTagToRedundantReply> __Method_RemoveDynamicTagToRedundant = new grpc::Method<global::GrpcProto.Protos.RemoveDynamicTagToRedundantRequest, global::GrpcProto.Protos.RemoveDynamicTagToRedundantReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RemoveDynamicTagToRedundant",
        __Marshaller_RemoveDynamicTagToRedundantRequest,
        __Marshaller_RemoveDynamicTagToRedundantReply);

    /// <summary>
    /// UploadHistoryFile is unary: the complete request goes in one message and one reply comes
    /// back.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.UploadHistoryFileRequest, global::GrpcProto.Protos.UploadHistoryFileReply> __Method_UploadHistoryFile = new grpc::Method<global::GrpcProto.Protos.UploadHistoryFileRequest, global::GrpcProto.Protos.UploadHistoryFileReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "UploadHistoryFile",
        __Marshaller_UploadHistoryFileRequest,
        __Marshaller_UploadHistoryFileReply);

    /// <summary>
    /// The unary descriptor for GetHistoryFilesNames. Its path ends "/GetHistoryFilesNames".
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.GetHistoryFilesNamesRequest, global::GrpcProto.Protos.GetHistoryFilesNamesReply> __Method_GetHistoryFilesNames = new grpc::Method<global::GrpcProto.Protos.GetHistoryFilesNamesRequest, global::GrpcProto.Protos.GetHistoryFilesNamesReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetHistoryFilesNames",
        __Marshaller_GetHistoryFilesNamesRequest,
        __Marshaller_GetHistoryFilesNamesReply);

    /// <summary>
    /// ServerStreaming means the client sends one request and then reads zero or more replies until
    /// the server's handler completes. The operation name keeps the "Stream" suffix, so the path
    /// ends "/DownloadParcialHistoryFilesStream".
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.DownloadParcialHistoryFilesRequest, global::GrpcProto.Protos.DownloadParcialHistoryFilesReply> __Method_DownloadParcialHistoryFilesStream = new grpc::Method<global::GrpcProto.Protos.DownloadParcialHistoryFilesRequest, global::GrpcProto.Protos.DownloadParcialHistoryFilesReply>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "DownloadParcialHistoryFilesStream",
        __Marshaller_DownloadParcialHistoryFilesRequest,
        __Marshaller_DownloadParcialHistoryFilesReply);

    /// <summary>
    /// This is server streaming, with the path
    /// "/ElbezoRpc.MasterListener/DownloadHistoryFilesStream"; the same per-reply size rule
    /// applies.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.DownloadHistoryFilesRequest, global::GrpcProto.Protos.DownloadHistoryFilesReply> __Method_DownloadHistoryFilesStream = new grpc::Method<global::GrpcProto.Protos.DownloadHistoryFilesRequest, global::GrpcProto.Protos.DownloadHistoryFilesReply>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "DownloadHistoryFilesStream",
        __Marshaller_DownloadHistoryFilesRequest,
        __Marshaller_DownloadHistoryFilesReply);

    /// <summary>
    /// The unary descriptor for GetProprietaryFilesInfo.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.GetProprietaryFilesInfoRequest, global::GrpcProto.Protos.GetProprietaryFilesInfoReply> __Method_GetProprietaryFilesInfo = new grpc::Method<global::GrpcProto.Protos.GetProprietaryFilesInfoRequest, global::GrpcProto.Protos.GetProprietaryFilesInfoReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetProprietaryFilesInfo",
        __Marshaller_GetProprietaryFilesInfoRequest,
        __Marshaller_GetProprietaryFilesInfoReply);

    /// <summary>
    /// The unary upload for alarm history. Its streamed counterpart follows on the next descriptor.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.UploadAlarmHistoryFileRequest, global::GrpcProto.Protos.UploadAlarmHistoryFileReply> __Method_UploadAlarmHistoryFile = new grpc::Method<global::GrpcProto.Protos.UploadAlarmHistoryFileRequest, global::GrpcProto.Protos.UploadAlarmHistoryFileReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "UploadAlarmHistoryFile",
        __Marshaller_UploadAlarmHistoryFileRequest,
        __Marshaller_UploadAlarmHistoryFileReply);

    /// <summary>
    /// A server-streaming descriptor whose path ends "/DownloadAlarmFilesStream". Each reply
    /// message is marshalled and framed on its own.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.DownloadAlarmFilesRequest, global::GrpcProto.Protos.DownloadAlarmFilesReply> __Method_DownloadAlarmFilesStream = new grpc::Method<global::GrpcProto.Protos.DownloadAlarmFilesRequest, global::GrpcProto.Protos.DownloadAlarmFilesReply>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "DownloadAlarmFilesStream",
        __Marshaller_DownloadAlarmFilesRequest,
        __Marshaller_DownloadAlarmFilesReply);

    /// <summary>
    /// The unary upload for event history. Its path ends "/UploadEventHistoryFile".
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.UploadEventHistoryFileRequest, global::GrpcProto.Protos.UploadEventHistoryFileReply> __Method_UploadEventHistoryFile = new grpc::Method<global::GrpcProto.Protos.UploadEventHistoryFileRequest, global::GrpcProto.Protos.UploadEventHistoryFileReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "UploadEventHistoryFile",
        __Marshaller_UploadEventHistoryFileRequest,
        __Marshaller_UploadEventHistoryFileReply);

    /// <summary>
    /// A server-streaming descriptor whose path ends "/DownloadEventFilesStream". Its replies use
    /// the DownloadEventFilesReply marshaller one message at a time.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.DownloadEventFilesRequest, global::GrpcProto.Protos.DownloadEventFilesReply> __Method_DownloadEventFilesStream = new grpc::Method<global::GrpcProto.Protos.DownloadEventFilesRequest, global::GrpcProto.Protos.DownloadEventFilesReply>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "DownloadEventFilesStream",
        __Marshaller_DownloadEventFilesRequest,
        __Marshaller_DownloadEventFilesReply);

    /// <summary>
    /// The unary descriptor for GetRunningProjectInfo.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.GetRunningProjectInfoRequest, global::GrpcProto.Protos.GetRunningProjectInfoReply> __Method_GetRunningProjectInfo = new grpc::Method<global::GrpcProto.Protos.GetRunningProjectInfoRequest, global::GrpcProto.Protos.GetRunningProjectInfoReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetRunningProjectInfo",
        __Marshaller_GetRunningProjectInfoRequest,
        __Marshaller_GetRunningProjectInfoReply);

    /// <summary>
    /// The unary descriptor for GetRunningProjectName. It is separate from GetRunningProjectInfo,
    /// with its own path and message types.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.GetRunningProjectNameRequest, global::GrpcProto.Protos.GetRunningProjectNameReply> __Method_GetRunningProjectName = new grpc::Method<global::GrpcProto.Protos.GetRunningProjectNameRequest, global::GrpcProto.Protos.GetRunningProjectNameReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetRunningProjectName",
        __Marshaller_GetRunningProjectNameRequest,
        __Marshaller_GetRunningProjectNameReply);

    /// <summary>
    /// The unary descriptor for SetProjectName. Its path ends "/SetProjectName".
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.SetProjectNameRequest, global::GrpcProto.Protos.SetProjectNameReply> __Method_SetProjectName = new grpc::Method<global::GrpcProto.Protos.SetProjectNameRequest, global::GrpcProto.Protos.SetProjectNameReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetProjectName",
        __Marshaller_SetProjectNameRequest,
        __Marshaller_SetProjectNameReply);

    /// <summary>
    /// The unary descriptor for SetProjectsPath. Its path ends "/SetProjectsPath".
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.SetProjectsPathRequest, global::GrpcProto.Protos.SetProjectsPathReply> __Method_SetProjectsPath = new grpc::Method<global::GrpcProto.Protos.SetProjectsPathRequest, global::GrpcProto.Protos.SetProjectsPathReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetProjectsPath",
        __Marshaller_SetProjectsPathRequest,
        __Marshaller_SetProjectsPathReply);

    /// <summary>
    /// The unary descriptors for SaveProject, LoadProject and GetLastProject follow one another and
    /// share only the service name.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.SaveProjectRequest, global::GrpcProto.Protos.SaveProjectReply> __Method_SaveProject = new grpc::Method<global::GrpcProto.Protos.SaveProjectRequest, global::GrpcProto.Protos.SaveProjectReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SaveProject",
        __Marshaller_SaveProjectRequest,
        __Marshaller_SaveProjectReply);

    static readonly grpc::Method<global::GrpcProto.Protos.LoadProjectRequest, global::GrpcProto.Protos.LoadProjectReply> __Method_LoadProject = new grpc::Method<global::GrpcProto.Protos.LoadProjectRequest, global::GrpcProto.Protos.LoadProjectReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "LoadProject",
        __Marshaller_LoadProjectRequest,
        __Marshaller_LoadProjectReply);

    static readonly grpc::Method<global::GrpcProto.Protos.GetLastProjectRequest, global::GrpcProto.Protos.GetLastProjectReply> __Method_GetLastProject = new grpc::Method<global::GrpcProto.Protos.GetLastProjectRequest, global::GrpcProto.Protos.GetLastProjectReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetLastProject",
        __Marshaller_GetLastProjectRequest,
        __Marshaller_GetLastProjectReply);

    /// <summary>
    /// The path ends "/DownloadRedudancyProject", spelled exactly as in the name string. A peer
    /// spelling it "Redundancy" would not match.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.DownloadRedudancyProjectRequest, global::GrpcProto.Protos.DownloadRedudancyProjectReply> __Method_DownloadRedudancyProject = new grpc::Method<global::GrpcProto.Protos.DownloadRedudancyProjectRequest, global::GrpcProto.Protos.DownloadRedudancyProjectReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DownloadRedudancyProject",
        __Marshaller_DownloadRedudancyProjectRequest,
        __Marshaller_DownloadRedudancyProjectReply);

    /// <summary>
    /// The path is "/ElbezoRpc.MasterListener/RequestRedundancyProject". It is a different path
    /// from DownloadRedudancyProject, so the two are dispatched to different handlers.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.RequestRedundancyProjectRequest, global::GrpcProto.Protos.RequestRedundancyProjectReply> __Method_RequestRedundancyProject = new grpc::Method<global::GrpcProto.Protos.RequestRedundancyProjectRequest, global::GrpcProto.Protos.RequestRedundancyProjectReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RequestRedundancyProject",
        __Marshaller_RequestRedundancyProjectRequest,
        __Marshaller_RequestRedundancyProjectReply);

    /// <summary>
    /// The unary descriptor for SendProjectSettings.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.SendProjectSettingsRequest, global::GrpcProto.Protos.SendProjectSettingsReply> __Method_SendProjectSettings = new grpc::Method<global::GrpcProto.Protos.SendProjectSettingsRequest, global::GrpcProto.Protos.SendProjectSettingsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SendProjectSettings",
        __Marshaller_SendProjectSettingsRequest,
        __Marshaller_SendProjectSettingsReply);

    /// <summary>
    /// The unary descriptor for GetProjectSettings, separate from SendProjectSettings above.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.GetProjectSettingsRequest, global::GrpcProto.Protos.GetProjectSettingsReply> __Method_GetProjectSettings = new grpc::Method<global::GrpcProto.Protos.GetProjectSettingsRequest, global::GrpcProto.Protos.GetProjectSettingsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetProjectSettings",
        __Marshaller_GetProjectSettingsRequest,
        __Marshaller_GetProjectSettingsReply);

    /// <summary>
    /// The unary descriptor for SetLoggerPath. Its path ends "/SetLoggerPath".
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.SetLoggerPathRequest, global::GrpcProto.Protos.SetLoggerPathReply> __Method_SetLoggerPath = new grpc::Method<global::GrpcProto.Protos.SetLoggerPathRequest, global::GrpcProto.Protos.SetLoggerPathReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetLoggerPath",
        __Marshaller_SetLoggerPathRequest,
        __Marshaller_SetLoggerPathReply);

    /// <summary>
    /// The unary upload for recipe files. Its path ends "/UploadRecipeFile".
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.UploadRecipeFileRequest, global::GrpcProto.Protos.UploadRecipeFileReply> __Method_UploadRecipeFile = new grpc::Method<global::GrpcProto.Protos.UploadRecipeFileRequest, global::GrpcProto.Protos.UploadRecipeFileReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "UploadRecipeFile",
        __Marshaller_UploadRecipeFileRequest,
        __Marshaller_UploadRecipeFileReply);

    /// <summary>
    /// This is the fifth and last server-streaming descriptor, with a path ending
    /// "/DownloadRecipeFilesStream". All later members refer to it and to the earlier descriptors,
    /// and declare none of their own.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.DownloadRecipeFilesRequest, global::GrpcProto.Protos.DownloadRecipeFilesReply> __Method_DownloadRecipeFilesStream = new grpc::Method<global::GrpcProto.Protos.DownloadRecipeFilesRequest, global::GrpcProto.Protos.DownloadRecipeFilesReply>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "DownloadRecipeFilesStream",
        __Marshaller_DownloadRecipeFilesRequest,
        __Marshaller_DownloadRecipeFilesReply);

    /// <summary>Base class for server-side implementations of MasterListener</summary>
    [grpc::BindServiceMethod(typeof(MasterListener), "BindService")]
    public abstract partial class MasterListenerBase
    {
      /// <summary>
      /// The default body throws RpcException with StatusCode.Unimplemented and an empty detail
      /// string, so the caller sees that status. The throw happens before any Task is returned, and
      /// the server reports it as the call's status just as it would a faulted task. An override
      /// supplies the real behaviour; calling the base method from an override only rethrows the
      /// same status.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.SetMasterServerReply> SetMasterServer(global::GrpcProto.Protos.SetMasterServerRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// The StopRedundancyServer handler. An override can read context.CancellationToken, which is
      /// signalled when the client cancels or the call's deadline passes.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.StopRedundancyServerReply> StopRedundancyServer(global::GrpcProto.Protos.StopRedundancyServerRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// The HasMasterConfigured handler. Until it is overridden, every HasMasterConfigured call
      /// ends with Unimplemented.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.HasMasterConfiguredReply> HasMasterConfigured(global::GrpcProto.Protos.HasMasterConfiguredRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// The ServerStatus handler. This is one of the four operations the client class below can
      /// call directly.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.ServerStatusReply> ServerStatus(global::GrpcProto.Protos.ServerStatusRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// The GetServerVersion handler. An override returns a completed or awaited Task holding the
      /// reply; the reply is then serialized with the GetServerVersionReply marshaller.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetServerVersionReply> GetServerVersion(global::GrpcProto.Protos.GetServerVersionRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// The IsRedundancyServerLinux handler. It keeps the Unimplemented default unless overridden.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.IsRedundancyServerLinuxReply> IsRedundancyServerLinux(global::GrpcProto.Protos.IsRedundancyServerLinuxRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// The SynchronizeTagValue handler. An exception thrown from an override that is not an
      /// RpcException reaches the client as an error status rather than a reply.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.SynchronizeTagValueReply> SynchronizeTagValue(global::GrpcProto.Protos.SynchronizeTagValueRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// The SendTagValues handler. It receives the already-parsed request together with the call
      /// context.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.SendTagValuesReply> SendTagValues(global::GrpcProto.Protos.SendTagValuesRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// The ProcessTagValues handler. It is separate from SendTagValues, so overriding one leaves
      /// the other reporting Unimplemented.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.ProcessTagValuesReply> ProcessTagValues(global::GrpcProto.Protos.ProcessTagValuesRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// The three dynamic-tag handlers (Add, Clear, Remove) are independent overrides, each bound
      /// to its own path.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.AddDynamicTagToRedundantReply> AddDynamicTagToRedundant(global::GrpcProto.Protos.AddDynamicTagToRedundantRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.ClearDynamicTagToRedundantReply> ClearDynamicTagToRedundant(global::GrpcProto.Protos.ClearDynamicTagToRedundantRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.RemoveDynamicTagToRedundantReply> RemoveDynamicTagToRedundant(global::GrpcProto.Protos.RemoveDynamicTagToRedundantRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// The UploadHistoryFile handler. It receives the complete upload request as one
      /// already-parsed message.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.UploadHistoryFileReply> UploadHistoryFile(global::GrpcProto.Protos.UploadHistoryFileRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// The GetHistoryFilesNames handler. It keeps the Unimplemented default unless overridden.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetHistoryFilesNamesReply> GetHistoryFilesNames(global::GrpcProto.Protos.GetHistoryFilesNamesRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// A streaming handler sends replies through responseStream.WriteAsync and returns no reply
      /// value. The client sees the stream end with OK when the returned Task completes, or with an
      /// error status if it faults. Await each write before starting the next, because the writer
      /// allows only one write in flight.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task DownloadParcialHistoryFilesStream(global::GrpcProto.Protos.DownloadParcialHistoryFilesRequest request, grpc::IServerStreamWriter<global::GrpcProto.Protos.DownloadParcialHistoryFilesReply> responseStream, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// The DownloadHistoryFilesStream streaming handler. Returning without any write is allowed:
      /// the client then reads an empty stream that ends with OK.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task DownloadHistoryFilesStream(global::GrpcProto.Protos.DownloadHistoryFilesRequest request, grpc::IServerStreamWriter<global::GrpcProto.Protos.DownloadHistoryFilesReply> responseStream, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// The GetProprietaryFilesInfo handler. It keeps the Unimplemented default unless overridden.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetProprietaryFilesInfoReply> GetProprietaryFilesInfo(global::GrpcProto.Protos.GetProprietaryFilesInfoRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// The UploadAlarmHistoryFile handler. It is unary, unlike the alarm download handler that
      /// follows.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.UploadAlarmHistoryFileReply> UploadAlarmHistoryFile(global::GrpcProto.Protos.UploadAlarmHistoryFileRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// The DownloadAlarmFilesStream streaming handler. Replies written before an exception have
      /// already reached the client; the stream then ends with an error status instead of OK.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task DownloadAlarmFilesStream(global::GrpcProto.Protos.DownloadAlarmFilesRequest request, grpc::IServerStreamWriter<global::GrpcProto.Protos.DownloadAlarmFilesReply> responseStream, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// The UploadEventHistoryFile handler. It is unary, unlike the event download handler that
      /// follows.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.UploadEventHistoryFileReply> UploadEventHistoryFile(global::GrpcProto.Protos.UploadEventHistoryFileRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// The DownloadEventFilesStream streaming handler. Checking context.CancellationToken between
      /// writes lets it stop early once the client has gone away.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task DownloadEventFilesStream(global::GrpcProto.Protos.DownloadEventFilesRequest request, grpc::IServerStreamWriter<global::GrpcProto.Protos.DownloadEventFilesReply> responseStream, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// The GetRunningProjectInfo handler. It keeps the Unimplemented default unless overridden.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetRunningProjectInfoReply> GetRunningProjectInfo(global::GrpcProto.Protos.GetRunningProjectInfoRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// The GetRunningProjectName handler. It is separate from GetRunningProjectInfo and is
      /// overridden on its own.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetRunningProjectNameReply> GetRunningProjectName(global::GrpcProto.Protos.GetRunningProjectNameRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// The SetProjectName handler. It keeps the Unimplemented default unless overridden.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.SetProjectNameReply> SetProjectName(global::GrpcProto.Protos.SetProjectNameRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// The SetProjectsPath handler. It keeps the Unimplemented default unless overridden.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.SetProjectsPathReply> SetProjectsPath(global::GrpcProto.Protos.SetProjectsPathRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// The SaveProject handler. It keeps the Unimplemented default unless overridden.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.SaveProjectReply> SaveProject(global::GrpcProto.Protos.SaveProjectRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// The LoadProject handler. It keeps the Unimplemented default unless overridden.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.LoadProjectReply> LoadProject(global::GrpcProto.Protos.LoadProjectRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// The GetLastProject handler. It keeps the Unimplemented default unless overridden.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetLastProjectReply> GetLastProject(global::GrpcProto.Protos.GetLastProjectRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// The DownloadRedudancyProject handler, bound to the path with that exact spelling.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.DownloadRedudancyProjectReply> DownloadRedudancyProject(global::GrpcProto.Protos.DownloadRedudancyProjectRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// The RequestRedundancyProject handler. It is dispatched separately from
      /// DownloadRedudancyProject.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.RequestRedundancyProjectReply> RequestRedundancyProject(global::GrpcProto.Protos.RequestRedundancyProjectRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// The SendProjectSettings handler. It keeps the Unimplemented default unless overridden.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.SendProjectSettingsReply> SendProjectSettings(global::GrpcProto.Protos.SendProjectSettingsRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// The GetProjectSettings handler. It keeps the Unimplemented default unless overridden.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetProjectSettingsReply> GetProjectSettings(global::GrpcProto.Protos.GetProjectSettingsRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// The SetLoggerPath handler. It keeps the Unimplemented default unless overridden.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.SetLoggerPathReply> SetLoggerPath(global::GrpcProto.Protos.SetLoggerPathRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// The UploadRecipeFile handler. It is unary, unlike the recipe download handler that
      /// follows.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.UploadRecipeFileReply> UploadRecipeFile(global::GrpcProto.Protos.UploadRecipeFileRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// The DownloadRecipeFilesStream streaming handler. It is the last of the five streaming
      /// handlers, and it follows the same write-then-complete pattern as the others.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task DownloadRecipeFilesStream(global::GrpcProto.Protos.DownloadRecipeFilesRequest request, grpc::IServerStreamWriter<global::GrpcProto.Protos.DownloadRecipeFilesReply> responseStream, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for MasterListener</summary>
    public partial class MasterListenerClient : grpc::ClientBase<MasterListenerClient>
    {
      /// <summary>Creates a new client for MasterListener</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public MasterListenerClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for MasterListener that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public MasterListenerClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      protected MasterListenerClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      protected MasterListenerClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      /// <summary>
      /// Packs the three optional arguments into CallOptions and forwards them to the overload
      /// below. Leaving all three at their defaults sends no extra metadata, sets no deadline and
      /// passes CancellationToken.None, which never cancels.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SetMasterServerReply SetMasterServer(global::GrpcProto.Protos.SetMasterServerRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetMasterServer(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocks the calling thread until the reply arrives. A non-OK status, including
      /// Unimplemented or an expired deadline, is thrown as RpcException. The null host argument
      /// leaves the host choice to the channel.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SetMasterServerReply SetMasterServer(global::GrpcProto.Protos.SetMasterServerRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SetMasterServer, null, options, request);
      }
      /// <summary>
      /// Builds CallOptions the same way as the blocking convenience overload, then starts the call
      /// without waiting for it.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SetMasterServerReply> SetMasterServerAsync(global::GrpcProto.Protos.SetMasterServerRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SetMasterServerAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Returns as soon as the call has started. Awaiting the result yields the reply or throws
      /// RpcException. Disposing the call before it finishes requests cancellation.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SetMasterServerReply> SetMasterServerAsync(global::GrpcProto.Protos.SetMasterServerRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SetMasterServer, null, options, request);
      }
      /// <summary>
      /// Convenience overload for StopRedundancyServer. It packs headers, deadline and token into
      /// CallOptions and forwards them to the blocking call below.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.StopRedundancyServerReply StopRedundancyServer(global::GrpcProto.Protos.StopRedundancyServerRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return StopRedundancyServer(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking unary StopRedundancyServer through __Method_StopRedundancyServer. It throws
      /// RpcException when the server returns a non-OK status.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.StopRedundancyServerReply StopRedundancyServer(global::GrpcProto.Protos.StopRedundancyServerRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_StopRedundancyServer, null, options, request);
      }
      /// <summary>
      /// Async convenience overload for StopRedundancyServer. It packs the same three optional
      /// arguments and forwards them to the CallOptions version.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.StopRedundancyServerReply> StopRedundancyServerAsync(global::GrpcProto.Protos.StopRedundancyServerRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return StopRedundancyServerAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Starts StopRedundancyServer asynchronously. The returned call object also exposes the
      /// response headers, and the status and trailers once the call completes.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.StopRedundancyServerReply> StopRedundancyServerAsync(global::GrpcProto.Protos.StopRedundancyServerRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_StopRedundancyServer, null, options, request);
      }
      /// <summary>
      /// Convenience overload for HasMasterConfigured. Its headers, deadline and token end up in a
      /// single CallOptions value.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.HasMasterConfiguredReply HasMasterConfigured(global::GrpcProto.Protos.HasMasterConfiguredRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return HasMasterConfigured(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking unary HasMasterConfigured. The thread waits until the reply or an error status
      /// arrives, or the deadline given in options expires.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.HasMasterConfiguredReply HasMasterConfigured(global::GrpcProto.Protos.HasMasterConfiguredRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_HasMasterConfigured, null, options, request);
      }
      /// <summary>
      /// Async convenience overload for HasMasterConfigured. It forwards to the CallOptions version
      /// below.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.HasMasterConfiguredReply> HasMasterConfiguredAsync(global::GrpcProto.Protos.HasMasterConfiguredRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return HasMasterConfiguredAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Starts HasMasterConfigured without blocking. Awaiting the returned call gives the parsed
      /// HasMasterConfiguredReply.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.HasMasterConfiguredReply> HasMasterConfiguredAsync(global::GrpcProto.Protos.HasMasterConfiguredRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_HasMasterConfigured, null, options, request);
      }
      /// <summary>
      /// Convenience overload for ServerStatus. With default arguments it waits without limit and
      /// cannot be cancelled.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ServerStatusReply ServerStatus(global::GrpcProto.Protos.ServerStatusRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ServerStatus(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking unary ServerStatus through the shared __Method_ServerStatus descriptor. The reply
      /// is decoded by the ServerStatusReply parser.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ServerStatusReply ServerStatus(global::GrpcProto.Protos.ServerStatusRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_ServerStatus, null, options, request);
      }
      /// <summary>
      /// Async convenience overload for ServerStatus. It builds CallOptions from the optional
      /// arguments.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ServerStatusReply> ServerStatusAsync(global::GrpcProto.Protos.ServerStatusRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ServerStatusAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Starts ServerStatus asynchronously. Like every client method here, it is virtual, so a
      /// test double can override it without touching the CallInvoker.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ServerStatusReply> ServerStatusAsync(global::GrpcProto.Protos.ServerStatusRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_ServerStatus, null, options, request);
      }
    }

  }
}
#endregion
