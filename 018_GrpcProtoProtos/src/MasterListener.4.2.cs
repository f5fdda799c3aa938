/*
 * Declares the masterListener.MasterListener gRPC service in Grpc.Core terms. It holds one
 * marshaller per message type and one method descriptor per call; 36 calls in all, of which 31 are
 * unary and five stream replies from the server. It also provides MasterListenerBase, whose
 * handlers all answer Unimplemented until a subclass overrides them, and BindService, which pairs
 * each descriptor with the matching virtual handler of one instance. An incoming call is matched
 * by its full method name, its request goes through the request marshaller's deserializer into the
 * handler, and the reply (or each streamed item) goes back out through the reply marshaller.
 * Static readonly fields initialize top to bottom, so the service name and marshallers must stay
 * declared above the descriptors that read them.
 */
#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace GrpcProto.Protos {
  public static partial class MasterListener
  {
    /// <summary>
    /// Every descriptor below reads this name when it is built, and Grpc.Core joins it with each
    /// call name into the path "/masterListener.MasterListener/&lt;call&gt;". Clients and servers
    /// match calls on that exact string, so both sides must use the same value or no call is
    /// routed.
    /// </summary>
    static readonly string __ServiceName = "masterListener.MasterListener";

    /// <summary>
    /// Marshallers.Create pairs the shared __Helper_SerializeMessage writer with a lambda that
    /// passes the DeserializationContext and SetLoggerPathRequest.Parser to
    /// __Helper_DeserializeMessage. Incoming bytes for this slot are therefore always parsed as
    /// this one message type. The server reads requests with it and a client writes them.
    /// </summary>
    static readonly grpc::Marshaller<SetLoggerPathRequest> __Marshaller_SetLoggerPathRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SetLoggerPathRequest.Parser));
    /// <summary>
    /// Reply half of the same pair, used in the other direction. The handler's SetLoggerPathReply
    /// is serialized through it, and the caller parses the bytes back with
    /// SetLoggerPathReply.Parser. Both ends must therefore share the same message layout.
    /// </summary>
    static readonly grpc::Marshaller<SetLoggerPathReply> __Marshaller_SetLoggerPathReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SetLoggerPathReply.Parser));
    /// <summary>
    /// Read only by __Method_SetProjectsPath. Each request type here has exactly one marshaller and
    /// one descriptor, so renaming a message means updating this line, its Parser reference and the
    /// descriptor's generic arguments together.
    /// </summary>
    static readonly grpc::Marshaller<SetProjectsPathRequest> __Marshaller_SetProjectsPathRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SetProjectsPathRequest.Parser));
    static readonly grpc::Marshaller<SetProjectsPathReply> __Marshaller_SetProjectsPathReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SetProjectsPathReply.Parser));
    /// <summary>
    /// Feeds __Method_SaveProject, a unary call: this marshaller decodes exactly one request per
    /// call and the reply marshaller below encodes exactly one reply.
    /// </summary>
    static readonly grpc::Marshaller<SaveProjectRequest> __Marshaller_SaveProjectRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SaveProjectRequest.Parser));
    static readonly grpc::Marshaller<SaveProjectReply> __Marshaller_SaveProjectReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SaveProjectReply.Parser));
    /// <summary>
    /// Decodes the single LoadProjectRequest of each LoadProject call. If it is declared after
    /// __Method_LoadProject, that descriptor would capture null when static fields run in order.
    /// </summary>
    static readonly grpc::Marshaller<LoadProjectRequest> __Marshaller_LoadProjectRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.LoadProjectRequest.Parser));
    static readonly grpc::Marshaller<LoadProjectReply> __Marshaller_LoadProjectReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.LoadProjectReply.Parser));
    /// <summary>
    /// GetLastProject is unary, so this request and the reply on the next line are each handled
    /// once per call.
    /// </summary>
    static readonly grpc::Marshaller<GetLastProjectRequest> __Marshaller_GetLastProjectRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetLastProjectRequest.Parser));
    static readonly grpc::Marshaller<GetLastProjectReply> __Marshaller_GetLastProjectReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetLastProjectReply.Parser));
    /// <summary>
    /// UploadRecipeFile is declared Unary, so the whole request crosses as one message through this
    /// marshaller rather than as a client stream of chunks.
    /// </summary>
    static readonly grpc::Marshaller<UploadRecipeFileRequest> __Marshaller_UploadRecipeFileRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.UploadRecipeFileRequest.Parser));
    static readonly grpc::Marshaller<UploadRecipeFileReply> __Marshaller_UploadRecipeFileReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.UploadRecipeFileReply.Parser));
    /// <summary>
    /// Used by SendTagValues. The reply marshaller on the next line encodes the one
    /// SendTagValuesReply the handler's task produces.
    /// </summary>
    static readonly grpc::Marshaller<SendTagValuesRequest> __Marshaller_SendTagValuesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SendTagValuesRequest.Parser));
    static readonly grpc::Marshaller<SendTagValuesReply> __Marshaller_SendTagValuesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SendTagValuesReply.Parser));
    /// <summary>
    /// Pair for ProcessTagValues, a separate unary call with its own request and reply types;
    /// nothing here links it to SendTagValues.
    /// </summary>
    static readonly grpc::Marshaller<ProcessTagValuesRequest> __Marshaller_ProcessTagValuesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ProcessTagValuesRequest.Parser));
    static readonly grpc::Marshaller<ProcessTagValuesReply> __Marshaller_ProcessTagValuesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ProcessTagValuesReply.Parser));
    /// <summary>
    /// The request of the server-streaming DownloadHistoryFilesStream call passes through here
    /// once, at the start of the call, before any reply is sent.
    /// </summary>
    static readonly grpc::Marshaller<DownloadHistoryFilesRequest> __Marshaller_DownloadHistoryFilesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DownloadHistoryFilesRequest.Parser));
    /// <summary>
    /// Runs once for every DownloadHistoryFilesReply the handler writes to its response stream, so
    /// a call writing 50 replies encodes 50 messages here. If the handler writes none, it never
    /// runs.
    /// </summary>
    static readonly grpc::Marshaller<DownloadHistoryFilesReply> __Marshaller_DownloadHistoryFilesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DownloadHistoryFilesReply.Parser));
    /// <summary>
    /// UploadHistoryFile is unary, so the request crosses as one message, with no client streaming.
    /// </summary>
    static readonly grpc::Marshaller<UploadHistoryFileRequest> __Marshaller_UploadHistoryFileRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.UploadHistoryFileRequest.Parser));
    static readonly grpc::Marshaller<UploadHistoryFileReply> __Marshaller_UploadHistoryFileReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.UploadHistoryFileReply.Parser));
    /// <summary>
    /// Request side of DownloadParcialHistoryFilesStream, a server-streaming call. The type name's
    /// spelling is used as it stands and must match the message definition.
    /// </summary>
    static readonly grpc::Marshaller<DownloadParcialHistoryFilesRequest> __Marshaller_DownloadParcialHistoryFilesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DownloadParcialHistoryFilesRequest.Parser));
    /// <summary>
    /// Encodes each streamed DownloadParcialHistoryFilesReply separately, so many small writes cost
    /// one framing per message.
    /// </summary>
    static readonly grpc::Marshaller<DownloadParcialHistoryFilesReply> __Marshaller_DownloadParcialHistoryFilesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DownloadParcialHistoryFilesReply.Parser));
    /// <summary>
    /// Decoded once per DownloadEventFilesStream call. The matching reply marshaller below then
    /// runs for each event reply written.
    /// </summary>
    static readonly grpc::Marshaller<DownloadEventFilesRequest> __Marshaller_DownloadEventFilesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DownloadEventFilesRequest.Parser));
    static readonly grpc::Marshaller<DownloadEventFilesReply> __Marshaller_DownloadEventFilesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DownloadEventFilesReply.Parser));
    /// <summary>
    /// Request for DownloadRecipeFilesStream, one of the five ServerStreaming calls; the rest of
    /// this service is unary.
    /// </summary>
    static readonly grpc::Marshaller<DownloadRecipeFilesRequest> __Marshaller_DownloadRecipeFilesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DownloadRecipeFilesRequest.Parser));
    static readonly grpc::Marshaller<DownloadRecipeFilesReply> __Marshaller_DownloadRecipeFilesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DownloadRecipeFilesReply.Parser));
    /// <summary>
    /// Unlike the other Download calls, DownloadRedudancyProject is unary. The project travels back
    /// as a single DownloadRedudancyProjectReply through the next line's marshaller, not as a
    /// stream.
    /// </summary>
    static readonly grpc::Marshaller<DownloadRedudancyProjectRequest> __Marshaller_DownloadRedudancyProjectRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DownloadRedudancyProjectRequest.Parser));
    static readonly grpc::Marshaller<DownloadRedudancyProjectReply> __Marshaller_DownloadRedudancyProjectReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DownloadRedudancyProjectReply.Parser));
    /// <summary>
    /// Request for the server-streaming DownloadAlarmFilesStream. It is read once, and the reply
    /// marshaller below then runs per written reply.
    /// </summary>
    static readonly grpc::Marshaller<DownloadAlarmFilesRequest> __Marshaller_DownloadAlarmFilesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DownloadAlarmFilesRequest.Parser));
    static readonly grpc::Marshaller<DownloadAlarmFilesReply> __Marshaller_DownloadAlarmFilesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DownloadAlarmFilesReply.Parser));
    /// <summary>
    /// UploadAlarmHistoryFile is unary: one request decoded here, one reply encoded on the next
    /// line.
    /// </summary>
    static readonly grpc::Marshaller<UploadAlarmHistoryFileRequest> __Marshaller_UploadAlarmHistoryFileRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.UploadAlarmHistoryFileRequest.Parser));
    static readonly grpc::Marshaller<UploadAlarmHistoryFileReply> __Marshaller_UploadAlarmHistoryFileReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.UploadAlarmHistoryFileReply.Parser));
    /// <summary>
    /// Same unary shape as the alarm upload above, for UploadEventHistoryFile. It has its own
    /// message types, so the two calls cannot share marshallers.
    /// </summary>
    static readonly grpc::Marshaller<UploadEventHistoryFileRequest> __Marshaller_UploadEventHistoryFileRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.UploadEventHistoryFileRequest.Parser));
    static readonly grpc::Marshaller<UploadEventHistoryFileReply> __Marshaller_UploadEventHistoryFileReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.UploadEventHistoryFileReply.Parser));
    /// <summary>
    /// Pair for GetProjectSettings. SendProjectSettings below uses different message types even
    /// though the two calls read and write the same settings by name.
    /// </summary>
    static readonly grpc::Marshaller<GetProjectSettingsRequest> __Marshaller_GetProjectSettingsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetProjectSettingsRequest.Parser));
    static readonly grpc::Marshaller<GetProjectSettingsReply> __Marshaller_GetProjectSettingsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetProjectSettingsReply.Parser));
    /// <summary>
    /// Request side of SendProjectSettings, a unary call.
    /// </summary>
    static readonly grpc::Marshaller<SendProjectSettingsRequest> __Marshaller_SendProjectSettingsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SendProjectSettingsRequest.Parser));
    static readonly grpc::Marshaller<SendProjectSettingsReply> __Marshaller_SendProjectSettingsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SendProjectSettingsReply.Parser));
    /// <summary>
    /// GetRunningProjectName has its own request type, so it can be marshalled even when that type
    /// carries no fields.
    /// </summary>
    static readonly grpc::Marshaller<GetRunningProjectNameRequest> __Marshaller_GetRunningProjectNameRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetRunningProjectNameRequest.Parser));
    static readonly grpc::Marshaller<GetRunningProjectNameReply> __Marshaller_GetRunningProjectNameReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetRunningProjectNameReply.Parser));
    /// <summary>
    /// Used by SetProjectName. The descriptor's wire name "SetProjectName" matters for routing; the
    /// type name on this line does not.
    /// </summary>
    static readonly grpc::Marshaller<SetProjectNameRequest> __Marshaller_SetProjectNameRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SetProjectNameRequest.Parser));
    static readonly grpc::Marshaller<SetProjectNameReply> __Marshaller_SetProjectNameReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SetProjectNameReply.Parser));
    /// <summary>
    /// Request for RequestRedundancyProject. This call is separate from DownloadRedudancyProject
    /// and uses different message types.
    /// </summary>
    static readonly grpc::Marshaller<RequestRedundancyProjectRequest> __Marshaller_RequestRedundancyProjectRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.RequestRedundancyProjectRequest.Parser));
    static readonly grpc::Marshaller<RequestRedundancyProjectReply> __Marshaller_RequestRedundancyProjectReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.RequestRedundancyProjectReply.Parser));
    /// <summary>
    /// Pair for GetRunningProjectInfo, a unary call distinct from GetRunningProjectName.
    /// </summary>
    static readonly grpc::Marshaller<GetRunningProjectInfoRequest> __Marshaller_GetRunningProjectInfoRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetRunningProjectInfoRequest.Parser));
    static readonly grpc::Marshaller<GetRunningProjectInfoReply> __Marshaller_GetRunningProjectInfoReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetRunningProjectInfoReply.Parser));
    /// <summary>
    /// Request decoded for each SetMasterServer call.
    /// </summary>
    static readonly grpc::Marshaller<SetMasterServerRequest> __Marshaller_SetMasterServerRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SetMasterServerRequest.Parser));
    static readonly grpc::Marshaller<SetMasterServerReply> __Marshaller_SetMasterServerReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SetMasterServerReply.Parser));
    /// <summary>
    /// Pair for GetRedundancyLicenseInfo; one request and one reply per call.
    /// </summary>
    static readonly grpc::Marshaller<GetRedundancyLicenseInfoRequest> __Marshaller_GetRedundancyLicenseInfoRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetRedundancyLicenseInfoRequest.Parser));
    static readonly grpc::Marshaller<GetRedundancyLicenseInfoReply> __Marshaller_GetRedundancyLicenseInfoReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetRedundancyLicenseInfoReply.Parser));
    /// <summary>
    /// GetHistoryFilesNames is unary, so the full reply comes back in one message encoded by the
    /// next line's marshaller.
    /// </summary>
    static readonly grpc::Marshaller<GetHistoryFilesNamesRequest> __Marshaller_GetHistoryFilesNamesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetHistoryFilesNamesRequest.Parser));
    static readonly grpc::Marshaller<GetHistoryFilesNamesReply> __Marshaller_GetHistoryFilesNamesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetHistoryFilesNamesReply.Parser));
    /// <summary>
    /// Pair for GetProprietaryFilesInfo.
    /// </summary>
    static readonly grpc::Marshaller<GetProprietaryFilesInfoRequest> __Marshaller_GetProprietaryFilesInfoRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetProprietaryFilesInfoRequest.Parser));
    static readonly grpc::Marshaller<GetProprietaryFilesInfoReply> __Marshaller_GetProprietaryFilesInfoReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetProprietaryFilesInfoReply.Parser));
    /// <summary>
    /// Request for StopRedundancyServer. The reply encoded on the next line is the only
    /// confirmation the caller receives in this call.
    /// </summary>
    static readonly grpc::Marshaller<StopRedundancyServerRequest> __Marshaller_StopRedundancyServerRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.StopRedundancyServerRequest.Parser));
    static readonly grpc::Marshaller<StopRedundancyServerReply> __Marshaller_StopRedundancyServerReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.StopRedundancyServerReply.Parser));
    /// <summary>
    /// Pair for ServerStatus, a unary call.
    /// </summary>
    static readonly grpc::Marshaller<ServerStatusRequest> __Marshaller_ServerStatusRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ServerStatusRequest.Parser));
    static readonly grpc::Marshaller<ServerStatusReply> __Marshaller_ServerStatusReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ServerStatusReply.Parser));
    /// <summary>
    /// Pair for HasMasterConfigured.
    /// </summary>
    static readonly grpc::Marshaller<HasMasterConfiguredRequest> __Marshaller_HasMasterConfiguredRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.HasMasterConfiguredRequest.Parser));
    static readonly grpc::Marshaller<HasMasterConfiguredReply> __Marshaller_HasMasterConfiguredReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.HasMasterConfiguredReply.Parser));
    /// <summary>
    /// GetServerVersion request. A peer whose handler set lacks this call answers with an error
    /// status, not with bytes for this marshaller.
    /// </summary>
    static readonly grpc::Marshaller<GetServerVersionRequest> __Marshaller_GetServerVersionRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetServerVersionRequest.Parser));
    static readonly grpc::Marshaller<GetServerVersionReply> __Marshaller_GetServerVersionReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetServerVersionReply.Parser));
    /// <summary>
    /// Pair for IsRedundancyServerLinux.
    /// </summary>
    static readonly grpc::Marshaller<IsRedundancyServerLinuxRequest> __Marshaller_IsRedundancyServerLinuxRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.IsRedundancyServerLinuxRequest.Parser));
    static readonly grpc::Marshaller<IsRedundancyServerLinuxReply> __Marshaller_IsRedundancyServerLinuxReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.IsRedundancyServerLinuxReply.Parser));
    /// <summary>
    /// Pair for SynchronizeTagValue. It is unary, like SendTagValues, but uses its own message
    /// types.
    /// </summary>
    static readonly grpc::Marshaller<SynchronizeTagValueRequest> __Marshaller_SynchronizeTagValueRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SynchronizeTagValueRequest.Parser));
    static readonly grpc::Marshaller<SynchronizeTagValueReply> __Marshaller_SynchronizeTagValueReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SynchronizeTagValueReply.Parser));
    /// <summary>
    /// First of three tag-list calls (add, remove, clear). Each has its own request and reply
    /// types, and so its own marshaller pair.
    /// </summary>
    static readonly grpc::Marshaller<AddDynamicTagToRedundantRequest> __Marshaller_AddDynamicTagToRedundantRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.AddDynamicTagToRedundantRequest.Parser));
    static readonly grpc::Marshaller<AddDynamicTagToRedundantReply> __Marshaller_AddDynamicTagToRedundantReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.AddDynamicTagToRedundantReply.Parser));
    /// <summary>
    /// Request for RemoveDynamicTagToRedundant.
    /// </summary>
    static readonly grpc::Marshaller<RemoveDynamicTagToRedundantRequest> __Marshaller_RemoveDynamicTagToRedundantRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.RemoveDynamicTagToRedundantRequest.Parser));
    static readonly grpc::Marshaller<RemoveDynamicTagToRedundantReply> __Marshaller_RemoveDynamicTagToRedundantReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.RemoveDynamicTagToRedundantReply.Parser));
    /// <summary>
    /// Last marshaller pair; it must stay above __Method_ClearDynamicTagToRedundant, which reads
    /// both fields during static initialization.
    /// </summary>
    static readonly grpc::Marshaller<ClearDynamicTagToRedundantRequest> __Marshaller_ClearDynamicTagToRedundantRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ClearDynamicTagToRedundantRequest.Parser));
    static readonly grpc::Marshaller<ClearDynamicTagToRedundantReply> __Marshaller_ClearDynamicTagToRedundantReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ClearDynamicTagToRedundantReply.Parser));
    /// <summary>
    /// Method ties the call shape, the service name, the wire name "SetLoggerPath" and the two
    /// marshallers into one descriptor. Grpc.Core derives the full name
    /// /masterListener.MasterListener/SetLoggerPath from the name and wire name, and calls are
    /// routed by that string alone.
    /// </summary>
    static readonly grpc::Method<SetLoggerPathRequest, SetLoggerPathReply> __Method_SetLoggerPath = new grpc::Method<SetLoggerPathRequest, SetLoggerPathReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetLoggerPath",
        __Marshaller_SetLoggerPathRequest,
        __Marshaller_SetLoggerPathReply);

    /// <summary>
    /// Unary descriptor for SetProjectsPath. Changing the quoted name here without the same change
    /// on every client makes their calls fail with Unimplemented.
    /// </summary>
    static readonly grpc::Method<SetProjectsPathRequest, SetProjectsPathReply> __Method_SetProjectsPath = new grpc::Method<SetProjectsPathRequest, SetProjectsPathReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetProjectsPath",
        __Marshaller_SetProjectsPathRequest,
        __Marshaller_SetProjectsPathReply);

    /// <summary>
    /// SaveProject: unary, one request and one reply, each encoded by the marshaller named in the
    /// last two arguments.
    /// </summary>
    static readonly grpc::Method<SaveProjectRequest, SaveProjectReply> __Method_SaveProject = new grpc::Method<SaveProjectRequest, SaveProjectReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SaveProject",
        __Marshaller_SaveProjectRequest,
        __Marshaller_SaveProjectReply);

    /// <summary>
    /// Descriptor for LoadProject. The generic arguments must match the marshaller types, or the
    /// constructor call does not compile.
    /// </summary>
    static readonly grpc::Method<LoadProjectRequest, LoadProjectReply> __Method_LoadProject = new grpc::Method<LoadProjectRequest, LoadProjectReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "LoadProject",
        __Marshaller_LoadProjectRequest,
        __Marshaller_LoadProjectReply);

    /// <summary>
    /// Unary descriptor for GetLastProject.
    /// </summary>
    static readonly grpc::Method<GetLastProjectRequest, GetLastProjectReply> __Method_GetLastProject = new grpc::Method<GetLastProjectRequest, GetLastProjectReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetLastProject",
        __Marshaller_GetLastProjectRequest,
        __Marshaller_GetLastProjectReply);

    /// <summary>
    /// UploadRecipeFile is declared Unary, so the handler gets the whole request at once and
    /// returns one reply; a client-streaming upload would need MethodType.ClientStreaming and a
    /// different handler signature.
    /// </summary>
    static readonly grpc::Method<UploadRecipeFileRequest, UploadRecipeFileReply> __Method_UploadRecipeFile = new grpc::Method<UploadRecipeFileRequest, UploadRecipeFileReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "UploadRecipeFile",
        __Marshaller_UploadRecipeFileRequest,
        __Marshaller_UploadRecipeFileReply);

    /// <summary>
    /// Descriptor for SendTagValues, a unary call.
    /// </summary>
    static readonly grpc::Method<SendTagValuesRequest, SendTagValuesReply> __Method_SendTagValues = new grpc::Method<SendTagValuesRequest, SendTagValuesReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SendTagValues",
        __Marshaller_SendTagValuesRequest,
        __Marshaller_SendTagValuesReply);

    /// <summary>
    /// Descriptor for ProcessTagValues. It is independent of SendTagValues here: the descriptor
    /// enforces no call order, so any ordering has to be kept by the callers.
    /// </summary>
    static readonly grpc::Method<ProcessTagValuesRequest, ProcessTagValuesReply> __Method_ProcessTagValues = new grpc::Method<ProcessTagValuesRequest, ProcessTagValuesReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ProcessTagValues",
        __Marshaller_ProcessTagValuesRequest,
        __Marshaller_ProcessTagValuesReply);

    /// <summary>
    /// ServerStreaming: the client sends one DownloadHistoryFilesRequest and reads zero or more
    /// replies until the server ends the call. The wire name keeps the "Stream" suffix, which the
    /// message type names lack, and routing uses that suffixed name.
    /// </summary>
    static readonly grpc::Method<DownloadHistoryFilesRequest, DownloadHistoryFilesReply> __Method_DownloadHistoryFilesStream = new grpc::Method<DownloadHistoryFilesRequest, DownloadHistoryFilesReply>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "DownloadHistoryFilesStream",
        __Marshaller_DownloadHistoryFilesRequest,
        __Marshaller_DownloadHistoryFilesReply);

    /// <summary>
    /// Unary descriptor for UploadHistoryFile; the request arrives whole, with no client stream.
    /// </summary>
    static readonly grpc::Method<UploadHistoryFileRequest, UploadHistoryFileReply> __Method_UploadHistoryFile = new grpc::Method<UploadHistoryFileRequest, UploadHistoryFileReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "UploadHistoryFile",
        __Marshaller_UploadHistoryFileRequest,
        __Marshaller_UploadHistoryFileReply);

    /// <summary>
    /// Second server-streaming history download. It has its own request and reply types, so the
    /// partial and full downloads cannot be mixed on one call.
    /// </summary>
    static readonly grpc::Method<DownloadParcialHistoryFilesRequest, DownloadParcialHistoryFilesReply> __Method_DownloadParcialHistoryFilesStream = new grpc::Method<DownloadParcialHistoryFilesRequest, DownloadParcialHistoryFilesReply>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "DownloadParcialHistoryFilesStream",
        __Marshaller_DownloadParcialHistoryFilesRequest,
        __Marshaller_DownloadParcialHistoryFilesReply);

    /// <summary>
    /// ServerStreaming descriptor for DownloadEventFilesStream. Its handler takes an
    /// IServerStreamWriter instead of returning a reply.
    /// </summary>
    static readonly grpc::Method<DownloadEventFilesRequest, DownloadEventFilesReply> __Method_DownloadEventFilesStream = new grpc::Method<DownloadEventFilesRequest, DownloadEventFilesReply>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "DownloadEventFilesStream",
        __Marshaller_DownloadEventFilesRequest,
        __Marshaller_DownloadEventFilesReply);

    /// <summary>
    /// DownloadRecipeFilesStream streams recipe replies in the same way as the event and alarm
    /// downloads.
    /// </summary>
    static readonly grpc::Method<DownloadRecipeFilesRequest, DownloadRecipeFilesReply> __Method_DownloadRecipeFilesStream = new grpc::Method<DownloadRecipeFilesRequest, DownloadRecipeFilesReply>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "DownloadRecipeFilesStream",
        __Marshaller_DownloadRecipeFilesRequest,
        __Marshaller_DownloadRecipeFilesReply);

    /// <summary>
    /// Despite its Download prefix, this call is Unary. Its handler returns one
    /// DownloadRedudancyProjectReply instead of writing to a stream, and the wire name's spelling
    /// must be matched exactly by callers.
    /// </summary>
    static readonly grpc::Method<DownloadRedudancyProjectRequest, DownloadRedudancyProjectReply> __Method_DownloadRedudancyProject = new grpc::Method<DownloadRedudancyProjectRequest, DownloadRedudancyProjectReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DownloadRedudancyProject",
        __Marshaller_DownloadRedudancyProjectRequest,
        __Marshaller_DownloadRedudancyProjectReply);

    /// <summary>
    /// Fifth and last ServerStreaming descriptor, for DownloadAlarmFilesStream.
    /// </summary>
    static readonly grpc::Method<DownloadAlarmFilesRequest, DownloadAlarmFilesReply> __Method_DownloadAlarmFilesStream = new grpc::Method<DownloadAlarmFilesRequest, DownloadAlarmFilesReply>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "DownloadAlarmFilesStream",
        __Marshaller_DownloadAlarmFilesRequest,
        __Marshaller_DownloadAlarmFilesReply);

    /// <summary>
    /// Unary descriptor for UploadAlarmHistoryFile.
    /// </summary>
    static readonly grpc::Method<UploadAlarmHistoryFileRequest, UploadAlarmHistoryFileReply> __Method_UploadAlarmHistoryFile = new grpc::Method<UploadAlarmHistoryFileRequest, UploadAlarmHistoryFileReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "UploadAlarmHistoryFile",
        __Marshaller_UploadAlarmHistoryFileRequest,
        __Marshaller_UploadAlarmHistoryFileReply);

    /// <summary>
    /// Unary descriptor for UploadEventHistoryFile.
    /// </summary>
    static readonly grpc::Method<UploadEventHistoryFileRequest, UploadEventHistoryFileReply> __Method_UploadEventHistoryFile = new grpc::Method<UploadEventHistoryFileRequest, UploadEventHistoryFileReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "UploadEventHistoryFile",
        __Marshaller_UploadEventHistoryFileRequest,
        __Marshaller_UploadEventHistoryFileReply);

    /// <summary>
    /// Descriptor for GetProjectSettings.
    /// </summary>
    static readonly grpc::Method<GetProjectSettingsRequest, GetProjectSettingsReply> __Method_GetProjectSettings = new grpc::Method<GetProjectSettingsRequest, GetProjectSettingsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetProjectSettings",
        __Marshaller_GetProjectSettingsRequest,
        __Marshaller_GetProjectSettingsReply);

    /// <summary>
    /// Descriptor for SendProjectSettings.
    /// </summary>
    static readonly grpc::Method<SendProjectSettingsRequest, SendProjectSettingsReply> __Method_SendProjectSettings = new grpc::Method<SendProjectSettingsRequest, SendProjectSettingsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SendProjectSettings",
        __Marshaller_SendProjectSettingsRequest,
        __Marshaller_SendProjectSettingsReply);

    /// <summary>
    /// Descriptor for GetRunningProjectName.
    /// </summary>
    static readonly grpc::Method<GetRunningProjectNameRequest, GetRunningProjectNameReply> __Method_GetRunningProjectName = new grpc::Method<GetRunningProjectNameRequest, GetRunningProjectNameReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetRunningProjectName",
        __Marshaller_GetRunningProjectNameRequest,
        __Marshaller_GetRunningProjectNameReply);

    /// <summary>
    /// Descriptor for SetProjectName.
    /// </summary>
    static readonly grpc::Method<SetProjectNameRequest, SetProjectNameReply> __Method_SetProjectName = new grpc::Method<SetProjectNameRequest, SetProjectNameReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetProjectName",
        __Marshaller_SetProjectNameRequest,
        __Marshaller_SetProjectNameReply);

    /// <summary>
    /// Descriptor for RequestRedundancyProject, a unary call separate from
    /// DownloadRedudancyProject.
    /// </summary>
    static readonly grpc::Method<RequestRedundancyProjectRequest, RequestRedundancyProjectReply> __Method_RequestRedundancyProject = new grpc::Method<RequestRedundancyProjectRequest, RequestRedundancyProjectReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RequestRedundancyProject",
        __Marshaller_RequestRedundancyProjectRequest,
        __Marshaller_RequestRedundancyProjectReply);

    /// <summary>
    /// Descriptor for GetRunningProjectInfo.
    /// </summary>
    static readonly grpc::Method<GetRunningProjectInfoRequest, GetRunningProjectInfoReply> __Method_GetRunningProjectInfo = new grpc::Method<GetRunningProjectInfoRequest, GetRunningProjectInfoReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetRunningProjectInfo",
        __Marshaller_GetRunningProjectInfoRequest,
        __Marshaller_GetRunningProjectInfoReply);

    /// <summary>
    /// Unary descriptor for SetMasterServer.
    /// </summary>
    static readonly grpc::Method<SetMasterServerRequest, SetMasterServerReply> __Method_SetMasterServer = new grpc::Method<SetMasterServerRequest, SetMasterServerReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetMasterServer",
        __Marshaller_SetMasterServerRequest,
        __Marshaller_SetMasterServerReply);

    /// <summary>
    /// Descriptor for GetRedundancyLicenseInfo.
    /// </summary>
    static readonly grpc::Method<GetRedundancyLicenseInfoRequest, GetRedundancyLicenseInfoReply> __Method_GetRedundancyLicenseInfo = new grpc::Method<GetRedundancyLicenseInfoRequest, GetRedundancyLicenseInfoReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetRedundancyLicenseInfo",
        __Marshaller_GetRedundancyLicenseInfoRequest,
        __Marshaller_GetRedundancyLicenseInfoReply);

    /// <summary>
    /// Unary descriptor for GetHistoryFilesNames; the whole list of names comes back in one reply.
    /// </summary>
    static readonly grpc::Method<GetHistoryFilesNamesRequest, GetHistoryFilesNamesReply> __Method_GetHistoryFilesNames = new grpc::Method<GetHistoryFilesNamesRequest, GetHistoryFilesNamesReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetHistoryFilesNames",
        __Marshaller_GetHistoryFilesNamesRequest,
        __Marshaller_GetHistoryFilesNamesReply);

    /// <summary>
    /// Descriptor for GetProprietaryFilesInfo.
    /// </summary>
    static readonly grpc::Method<GetProprietaryFilesInfoRequest, GetProprietaryFilesInfoReply> __Method_GetProprietaryFilesInfo = new grpc::Method<GetProprietaryFilesInfoRequest, GetProprietaryFilesInfoReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetProprietaryFilesInfo",
        __Marshaller_GetProprietaryFilesInfoRequest,
        __Marshaller_GetProprietaryFilesInfoReply);

    /// <summary>
    /// Descriptor for StopRedundancyServer. It is unary, so the caller waits for one reply or an
    /// error status.
    /// </summary>
    static readonly grpc::Method<StopRedundancyServerRequest, StopRedundancyServerReply> __Method_StopRedundancyServer = new grpc::Method<StopRedundancyServerRequest, StopRedundancyServerReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "StopRedundancyServer",
        __Marshaller_StopRedundancyServerRequest,
        __Marshaller_StopRedundancyServerReply);

    /// <summary>
    /// Unary descriptor for ServerStatus. A caller polling it gets one reply per call, not a stream
    /// of status updates.
    /// </summary>
    static readonly grpc::Method<ServerStatusRequest, ServerStatusReply> __Method_ServerStatus = new grpc::Method<ServerStatusRequest, ServerStatusReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ServerStatus",
        __Marshaller_ServerStatusRequest,
        __Marshaller_ServerStatusReply);

    /// <summary>
    /// Descriptor for HasMasterConfigured.
    /// </summary>
    static readonly grpc::Method<HasMasterConfiguredRequest, HasMasterConfiguredReply> __Method_HasMasterConfigured = new grpc::Method<HasMasterConfiguredRequest, HasMasterConfiguredReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "HasMasterConfigured",
        __Marshaller_HasMasterConfiguredRequest,
        __Marshaller_HasMasterConfiguredReply);

    /// <summary>
    /// Descriptor for GetServerVersion. A peer that does not bind this name answers any call to it
    /// with status Unimplemented.
    /// </summary>
    static readonly grpc::Method<GetServerVersionRequest, GetServerVersionReply> __Method_GetServerVersion = new grpc::Method<GetServerVersionRequest, GetServerVersionReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetServerVersion",
        __Marshaller_GetServerVersionRequest,
        __Marshaller_GetServerVersionReply);

    /// <summary>
    /// Descriptor for IsRedundancyServerLinux.
    /// </summary>
    static readonly grpc::Method<IsRedundancyServerLinuxRequest, IsRedundancyServerLinuxReply> __Method_IsRedundancyServerLinux = new grpc::Method<IsRedundancyServerLinuxRequest, IsRedundancyServerLinuxReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "IsRedundancyServerLinux",
        __Marshaller_IsRedundancyServerLinuxRequest,
        __Marshaller_IsRedundancyServerLinuxReply);

    /// <summary>
    /// Descriptor for SynchronizeTagValue.
    /// </summary>
    static readonly grpc::Method<SynchronizeTagValueRequest, SynchronizeTagValueReply> __Method_SynchronizeTagValue = new grpc::Method<SynchronizeTagValueRequest, SynchronizeTagValueReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SynchronizeTagValue",
        __Marshaller_SynchronizeTagValueRequest,
        __Marshaller_SynchronizeTagValueReply);

    /// <summary>
    /// Descriptor for AddDynamicTagToRedundant; its remove and clear counterparts follow with
    /// matching unary shapes.
    /// </summary>
    static readonly grpc::Method<AddDynamicTagToRedundantRequest, AddDynamicTagToRedundantReply> __Method_AddDynamicTagToRedundant = new grpc::Method<AddDynamicTagToRedundantRequest, AddDynamicTagToRedundantReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "AddDynamicTagToRedundant",
        __Marshaller_AddDynamicTagToRedundantRequest,
        __Marshaller_AddDynamicTagToRedundantReply);

    /// <summary>
    /// Descriptor for RemoveDynamicTagToRedundant.
    /// </summary>
    static readonly grpc::Method<RemoveDynamicTagToRedundantRequest, RemoveDynamicTagToRedundantReply> __Method_RemoveDynamicTagToRedundant = new grpc::Method<RemoveDynamicTagToRedundantRequest, RemoveDynamicTagToRedundantReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RemoveDynamicTagToRedundant",
        __Marshaller_RemoveDynamicTagToRedundantRequest,
        __Marshaller_RemoveDynamicTagToRedundantReply);

    /// <summary>
    /// Last descriptor. BindService reads every descriptor, so each one needs a matching AddMethod
    /// line there, or its call is never routed.
    /// </summary>
    static readonly grpc::Method<ClearDynamicTagToRedundantRequest, ClearDynamicTagToRedundantReply> __Method_ClearDynamicTagToRedundant = new grpc::Method<ClearDynamicTagToRedundantRequest, ClearDynamicTagToRedundantReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ClearDynamicTagToRedundant",
        __Marshaller_ClearDynamicTagToRedundantRequest,
        __Marshaller_ClearDynamicTagToRedundantReply);

    /// <summary>Base class for server-side implementations of MasterListener</summary>
    [grpc::BindServiceMethod(typeof(MasterListener), "BindService")]
    public abstract partial class MasterListenerBase
    {
      /// <summary>
      /// Default handler for SetLoggerPath. A subclass overrides it to return the reply task;
      /// BindService routes the call here whether or not it is overridden.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<SetLoggerPathReply> SetLoggerPath(SetLoggerPathRequest request, grpc::ServerCallContext context)
      {
        // Throws synchronously instead of returning a task. Grpc.Core turns an RpcException into
        // the call's final status, so the client sees StatusCode.Unimplemented with an empty
        // detail string and no reply.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Overridable handler for SetProjectsPath, with the same Unimplemented default as every
      /// other handler in this class.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<SetProjectsPathReply> SetProjectsPath(SetProjectsPathRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Handler for SaveProject. An override's returned Task result becomes the single reply, and
      /// a faulted task or thrown exception ends the call with an error status.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<SaveProjectReply> SaveProject(SaveProjectRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Handler for LoadProject. The context parameter carries the call's deadline, headers and
      /// cancellation for an override to observe.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<LoadProjectReply> LoadProject(LoadProjectRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Handler for GetLastProject.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<GetLastProjectReply> GetLastProject(GetLastProjectRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Recipe related 
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<UploadRecipeFileReply> UploadRecipeFile(UploadRecipeFileRequest request, grpc::ServerCallContext context)
      {
        // An override must return a completed UploadRecipeFileReply task. Returning null as the
        // reply is not a valid message for the reply marshaller to encode.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Server related 
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<SendTagValuesReply> SendTagValues(SendTagValuesRequest request, grpc::ServerCallContext context)
      {
        // Default for SendTagValues. Overriding only this call leaves ProcessTagValues answering
        // Unimplemented, so an override of one usually needs the other.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// After SendTagValues the client have to call ProcessTagValues to process curves step if needed
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<ProcessTagValuesReply> ProcessTagValues(ProcessTagValuesRequest request, grpc::ServerCallContext context)
      {
        // Unimplemented unless overridden. Each call arrives as its own unary request, so an
        // override cannot assume it runs in the same invocation as an earlier SendTagValues.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Sever related
      /// Farm(Slave) receive files from Win_Master. Linux_Master receive files from the machines. Download tendencies database. parameter LAST_TIMESTAMP is defined to get only the file part newer than that. Default 0 (Download all the file)
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="responseStream">Used for sending responses back to the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>A task indicating completion of the handler.</returns>
      public virtual global::System.Threading.Tasks.Task DownloadHistoryFilesStream(DownloadHistoryFilesRequest request, grpc::IServerStreamWriter<DownloadHistoryFilesReply> responseStream, grpc::ServerCallContext context)
      {
        // An override writes each reply with responseStream.WriteAsync, awaiting each write before
        // the next. The call ends when the returned Task completes, so no write may happen after
        // that; a throw from here ends the stream with an error status.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Farm(Slave) upload a history file to Win_Master. Linux_Master upload a history file.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<UploadHistoryFileReply> UploadHistoryFile(UploadHistoryFileRequest request, grpc::ServerCallContext context)
      {
        // Default for UploadHistoryFile. An override receives the whole request in one message and
        // returns one reply.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Sever related
      /// Farm(Slave) receive files from Win_Master. Linux_Master receive files from the machines. Download tendencies database. parameter LAST_TIMESTAMP is defined to get only the file part newer than that. Default 0 (Download all the file)
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="responseStream">Used for sending responses back to the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>A task indicating completion of the handler.</returns>
      public virtual global::System.Threading.Tasks.Task DownloadParcialHistoryFilesStream(DownloadParcialHistoryFilesRequest request, grpc::IServerStreamWriter<DownloadParcialHistoryFilesReply> responseStream, grpc::ServerCallContext context)
      {
        // Same streaming contract as DownloadHistoryFilesStream: await each WriteAsync, then
        // complete the task to end the stream, and the client stops reading there.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Winserver related. A redundancy receive the events files from the master.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="responseStream">Used for sending responses back to the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>A task indicating completion of the handler.</returns>
      public virtual global::System.Threading.Tasks.Task DownloadEventFilesStream(DownloadEventFilesRequest request, grpc::IServerStreamWriter<DownloadEventFilesReply> responseStream, grpc::ServerCallContext context)
      {
        // Streaming default for event files. Until overridden, the client gets Unimplemented
        // before any reply, not an empty stream.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Linux based server Sever related. A redundancy receive the recipe files from the master.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="responseStream">Used for sending responses back to the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>A task indicating completion of the handler.</returns>
      public virtual global::System.Threading.Tasks.Task DownloadRecipeFilesStream(DownloadRecipeFilesRequest request, grpc::IServerStreamWriter<DownloadRecipeFilesReply> responseStream, grpc::ServerCallContext context)
      {
        // Recipe file streaming handler. Completing the task without writing gives the client an
        // empty but successful stream, unlike the Unimplemented this default sends.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Linux based server Sever related. The redundancy download the project file
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<DownloadRedudancyProjectReply> DownloadRedudancyProject(DownloadRedudancyProjectRequest request, grpc::ServerCallContext context)
      {
        // Unary, unlike the neighbouring downloads: an override returns the whole
        // DownloadRedudancyProjectReply at once, without a response stream.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Winserver related. A redundancy receive the alarms files from the master.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="responseStream">Used for sending responses back to the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>A task indicating completion of the handler.</returns>
      public virtual global::System.Threading.Tasks.Task DownloadAlarmFilesStream(DownloadAlarmFilesRequest request, grpc::IServerStreamWriter<DownloadAlarmFilesReply> responseStream, grpc::ServerCallContext context)
      {
        // Alarm file streaming handler with the same write-then-complete contract as the other
        // four streaming calls.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Farm(Slave) upload a alarm history file to Win_Master.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<UploadAlarmHistoryFileReply> UploadAlarmHistoryFile(UploadAlarmHistoryFileRequest request, grpc::ServerCallContext context)
      {
        // Default for UploadAlarmHistoryFile; an override returns one reply task.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Farm(Slave) upload a event history file to Win_Master.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<UploadEventHistoryFileReply> UploadEventHistoryFile(UploadEventHistoryFileRequest request, grpc::ServerCallContext context)
      {
        // Default for UploadEventHistoryFile; an override returns one reply task.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Handler for GetProjectSettings.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<GetProjectSettingsReply> GetProjectSettings(GetProjectSettingsRequest request, grpc::ServerCallContext context)
      {
        // Left unoverridden, callers asking for settings get status Unimplemented instead of an
        // empty reply.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Handler for SendProjectSettings.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<SendProjectSettingsReply> SendProjectSettings(SendProjectSettingsRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Handler for GetRunningProjectName.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<GetRunningProjectNameReply> GetRunningProjectName(GetRunningProjectNameRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Handler for SetProjectName.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<SetProjectNameReply> SetProjectName(SetProjectNameRequest request, grpc::ServerCallContext context)
      {
        // Unimplemented until a subclass overrides SetProjectName.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Linux based server Redundancy requeriment
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<RequestRedundancyProjectReply> RequestRedundancyProject(RequestRedundancyProjectRequest request, grpc::ServerCallContext context)
      {
        // Default for RequestRedundancyProject; an override returns one
        // RequestRedundancyProjectReply.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Handler for GetRunningProjectInfo.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<GetRunningProjectInfoReply> GetRunningProjectInfo(GetRunningProjectInfoRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Configures a server to be master
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<SetMasterServerReply> SetMasterServer(SetMasterServerRequest request, grpc::ServerCallContext context)
      {
        // Default for SetMasterServer; an override returns the SetMasterServerReply task.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Handler for GetRedundancyLicenseInfo.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<GetRedundancyLicenseInfoReply> GetRedundancyLicenseInfo(GetRedundancyLicenseInfoRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Server files
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<GetHistoryFilesNamesReply> GetHistoryFilesNames(GetHistoryFilesNamesRequest request, grpc::ServerCallContext context)
      {
        // Default for GetHistoryFilesNames; an override returns the full list in one reply, since
        // the call is unary.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Handler for GetProprietaryFilesInfo.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<GetProprietaryFilesInfoReply> GetProprietaryFilesInfo(GetProprietaryFilesInfoRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Communication with slave 
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<StopRedundancyServerReply> StopRedundancyServer(StopRedundancyServerRequest request, grpc::ServerCallContext context)
      {
        // Default for StopRedundancyServer. Whatever an override does, the caller only learns the
        // outcome from the one reply or the error status.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// 
      /// Watch dog mechanism
      /// 
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<ServerStatusReply> ServerStatus(ServerStatusRequest request, grpc::ServerCallContext context)
      {
        // Default for ServerStatus. A caller polling this sees an RpcException with Unimplemented
        // on every call until a subclass overrides it.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// If it get response it means that is master configured
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<HasMasterConfiguredReply> HasMasterConfigured(HasMasterConfiguredRequest request, grpc::ServerCallContext context)
      {
        // Left unoverridden, this throws instead of replying, so a caller that treats any reply as
        // confirmation receives an Unimplemented RpcException.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Get the server version. Available since 2_2023-10-14
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<GetServerVersionReply> GetServerVersion(GetServerVersionRequest request, grpc::ServerCallContext context)
      {
        // Default for GetServerVersion. A caller can tell this Unimplemented status apart from an
        // Unimplemented caused by a peer that lacks the call only by the peer's other behaviour,
        // since the status is the same.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Handler for IsRedundancyServerLinux.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<IsRedundancyServerLinuxReply> IsRedundancyServerLinux(IsRedundancyServerLinuxRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Handler for SynchronizeTagValue.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<SynchronizeTagValueReply> SynchronizeTagValue(SynchronizeTagValueRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Handler for AddDynamicTagToRedundant.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<AddDynamicTagToRedundantReply> AddDynamicTagToRedundant(AddDynamicTagToRedundantRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Handler for RemoveDynamicTagToRedundant.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<RemoveDynamicTagToRedundantReply> RemoveDynamicTagToRedundant(RemoveDynamicTagToRedundantRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Handler for ClearDynamicTagToRedundant, the last of the 36 virtual handlers.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<ClearDynamicTagToRedundantReply> ClearDynamicTagToRedundant(ClearDynamicTagToRedundantRequest request, grpc::ServerCallContext context)
      {
        // Same Unimplemented default as every handler above; override to give this call a real
        // reply.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static grpc::ServerServiceDefinition BindService(MasterListenerBase serviceImpl)
    {
      // Each AddMethod pairs a descriptor with a delegate bound to serviceImpl's virtual method,
      // so overrides in the subclass run and one instance serves every call added here. The order
      // of the AddMethod lines does not affect routing, because each descriptor carries its own
      // full name. Build is called once, after all 36 additions, to produce the definition a
      // server registers.
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_SetLoggerPath, serviceImpl.SetLoggerPath)
          .AddMethod(__Method_SetProjectsPath, serviceImpl.SetProjectsPath)
          .AddMethod(__Method_SaveProject, serviceImpl.SaveProject)
          .AddMethod(__Method_LoadProject, serviceImpl.LoadProject)
          .AddMethod(__Method_GetLastProject, serviceImpl.GetLastProject)
          .AddMethod(__Method_UploadRecipeFile, serviceImpl.UploadRecipeFile)
          .AddMethod(__Method_SendTagValues, serviceImpl.SendTagValues)
          .AddMethod(__Method_ProcessTagValues, serviceImpl.ProcessTagValues)
          .AddMethod(__Method_DownloadHistoryFilesStream, serviceImpl.DownloadHistoryFilesStream)
          .AddMethod(__Method_UploadHistoryFile, serviceImpl.UploadHistoryFile)
          .AddMethod(__Method_DownloadParcialHistoryFilesStream, serviceImpl.DownloadParcialHistoryFilesStream)
          .AddMethod(__Method_DownloadEventFilesStream, serviceImpl.DownloadEventFilesStream)
          .AddMethod(__Method_DownloadRecipeFilesStream, serviceImpl.DownloadRecipeFilesStream)
          .AddMethod(__Method_DownloadRedudancyProject, serviceImpl.DownloadRedudancyProject)
          .AddMethod(__Method_DownloadAlarmFilesStream, serviceImpl.DownloadAlarmFilesStream)
          .AddMethod(__Method_UploadAlarmHistoryFile, serviceImpl.UploadAlarmHistoryFile)
          .AddMethod(__Method_UploadEventHistoryFile, serviceImpl.UploadEventHistoryFile)
          .AddMethod(__Method_GetProjectSettings, serviceImpl.GetProjectSettings)
          .AddMethod(__Method_SendProjectSettings, serviceImpl.SendProjectSettings)
          .AddMethod(__Method_GetRunningProjectName, serviceImpl.GetRunningProjectName)
          .AddMethod(__Method_SetProjectName, serviceImpl.SetProjectName)
          .AddMethod(__Method_RequestRedundancyProject, serviceImpl.RequestRedundancyProject)
          .AddMethod(__Method_GetRunningProjectInfo, serviceImpl.GetRunningProjectInfo)
          .AddMethod(__Method_SetMasterServer, serviceImpl.SetMasterServer)
          .AddMethod(__Method_GetRedundancyLicenseInfo, serviceImpl.GetRedundancyLicenseInfo)
          .AddMethod(__Method_GetHistoryFilesNames, serviceImpl.GetHistoryFilesNames)
          .AddMethod(__Method_GetProprietaryFilesInfo, serviceImpl.GetProprietaryFilesInfo)
          .AddMethod(__Method_StopRedundancyServer, serviceImpl.StopRedundancyServer)
          .AddMethod(__Method_ServerStatus, serviceImpl.ServerStatus)
          .AddMethod(__Method_HasMasterConfigured, serviceImpl.HasMasterConfigured)
          .AddMethod(__Method_GetServerVersion, serviceImpl.GetServerVersion)
          .AddMethod(__Method_IsRedundancyServerLinux, serviceImpl.IsRedundancyServerLinux)
          .AddMethod(__Method_SynchronizeTagValue, serviceImpl.SynchronizeTagValue)
          .AddMethod(__Method_AddDynamicTagToRedundant, serviceImpl.AddDynamicTagToRedundant)
          .AddMethod(__Method_RemoveDynamicTagToRedundant, serviceImpl.RemoveDynamicTagToRedundant)
          .AddMethod(__Method_ClearDynamicTagToRedundant, serviceImpl.ClearDynamicTagToRedundant).Build();
    }

  }
}
#endregion
