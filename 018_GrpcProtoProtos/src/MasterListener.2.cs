/*
 * Describes the masterListener.MasterListener gRPC service for Grpc.Core. There are 72 marshallers
 * that turn each request and reply message into bytes and back, and 36 method descriptors that
 * pair a wire name and call kind with two of those marshallers. MasterListenerBase gives one
 * overridable handler per call, and each handler fails with Unimplemented until it is overridden.
 * BindService joins a handler object to the descriptors so a server can host it; 31 calls are
 * unary and 5 stream replies from server to client. Static initializers run top to bottom, so the
 * service name and marshallers must stay above the descriptors that read them. Warnings 0414
 * (private field assigned but never read) and 1591 (public member without XML doc comment) are
 * turned off for the rest of the file.
 */
#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace GrpcProto.Protos {
  [grpc::BindServiceMethod(typeof(MasterListener), "BindService")]
  public abstract partial class MasterListener
  {
    /// <summary>
    /// Service half of every call path. Grpc.Core joins it with each method name to form paths such
    /// as /masterListener.MasterListener/HasMasterConfigured, and client and server must use the
    /// identical string or the server finds no handler for the call. It is declared before the
    /// descriptors because they read it during static initialization; placed after them, they would
    /// see null.
    /// </summary>
    static readonly string __ServiceName = "masterListener.MasterListener";

    /// <summary>
    /// Each marshaller joins the shared serializer with a deserializer tied to one message's
    /// Parser, so bytes for this call come back as a HasMasterConfiguredRequest. The lambda holds
    /// only the static Parser, so all 72 marshallers are built once, when the class first
    /// initializes, and every call reuses them.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.HasMasterConfiguredRequest> __Marshaller_masterListener_HasMasterConfiguredRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.HasMasterConfiguredRequest.Parser));
    /// <summary>
    /// Reply side of the same call: the server encodes replies with it and a client decodes them,
    /// so both ends must be built from the same message definition or fields will be misread or
    /// dropped.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.HasMasterConfiguredReply> __Marshaller_masterListener_HasMasterConfiguredReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.HasMasterConfiguredReply.Parser));
    /// <summary>
    /// Request marshaller for SetMasterServer; the Parser named here is the only thing that decides
    /// which type incoming bytes become, so pointing it at another message's Parser would silently
    /// misparse the payload.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetMasterServerRequest> __Marshaller_masterListener_SetMasterServerRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SetMasterServerRequest.Parser));
    /// <summary>
    /// Reply marshaller for SetMasterServer, used by the descriptor below that carries the same
    /// name.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetMasterServerReply> __Marshaller_masterListener_SetMasterServerReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SetMasterServerReply.Parser));
    /// <summary>
    /// Request marshaller for StopRedundancyServer; it follows the same pattern as every other
    /// entry, shared serializer plus a type-specific parser.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.StopRedundancyServerRequest> __Marshaller_masterListener_StopRedundancyServerRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.StopRedundancyServerRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.StopRedundancyServerReply> __Marshaller_masterListener_StopRedundancyServerReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.StopRedundancyServerReply.Parser));
    /// <summary>
    /// Request marshaller for RequestRedundancyProject; the request and reply types differ, so each
    /// needs its own marshaller even though the serializer is the same.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RequestRedundancyProjectRequest> __Marshaller_masterListener_RequestRedundancyProjectRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.RequestRedundancyProjectRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RequestRedundancyProjectReply> __Marshaller_masterListener_RequestRedundancyProjectReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.RequestRedundancyProjectReply.Parser));
    /// <summary>
    /// Request marshaller for DownloadRedudancyProject; the type name is spelled this way in the
    /// message definitions, and the wire name of the call uses the same spelling.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DownloadRedudancyProjectRequest> __Marshaller_masterListener_DownloadRedudancyProjectRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DownloadRedudancyProjectRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DownloadRedudancyProjectReply> __Marshaller_masterListener_DownloadRedudancyProjectReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DownloadRedudancyProjectReply.Parser));
    /// <summary>
    /// Request marshaller for UploadRecipeFile, a unary call.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.UploadRecipeFileRequest> __Marshaller_masterListener_UploadRecipeFileRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.UploadRecipeFileRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.UploadRecipeFileReply> __Marshaller_masterListener_UploadRecipeFileReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.UploadRecipeFileReply.Parser));
    /// <summary>
    /// Request marshaller for the DownloadRecipeFilesStream call; the message types drop the Stream
    /// suffix that the call name carries, so searching by call name will not find these fields.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DownloadRecipeFilesRequest> __Marshaller_masterListener_DownloadRecipeFilesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DownloadRecipeFilesRequest.Parser));
    /// <summary>
    /// Decodes each item of the recipe reply stream; it runs once per streamed message, not once
    /// per call.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DownloadRecipeFilesReply> __Marshaller_masterListener_DownloadRecipeFilesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DownloadRecipeFilesReply.Parser));
    /// <summary>
    /// Request marshaller for DownloadAlarmFilesStream; only one request is read, before the server
    /// starts streaming replies.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DownloadAlarmFilesRequest> __Marshaller_masterListener_DownloadAlarmFilesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DownloadAlarmFilesRequest.Parser));
    /// <summary>
    /// Per-item marshaller for the alarm reply stream, run once for each message the server writes.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DownloadAlarmFilesReply> __Marshaller_masterListener_DownloadAlarmFilesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DownloadAlarmFilesReply.Parser));
    /// <summary>
    /// Request marshaller for UploadAlarmHistoryFile, a unary call whose whole request travels as
    /// one message.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.UploadAlarmHistoryFileRequest> __Marshaller_masterListener_UploadAlarmHistoryFileRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.UploadAlarmHistoryFileRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.UploadAlarmHistoryFileReply> __Marshaller_masterListener_UploadAlarmHistoryFileReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.UploadAlarmHistoryFileReply.Parser));
    /// <summary>
    /// Request marshaller for DownloadEventFilesStream, another server-streaming call.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DownloadEventFilesRequest> __Marshaller_masterListener_DownloadEventFilesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DownloadEventFilesRequest.Parser));
    /// <summary>
    /// Per-item marshaller for the event reply stream.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DownloadEventFilesReply> __Marshaller_masterListener_DownloadEventFilesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DownloadEventFilesReply.Parser));
    /// <summary>
    /// Request marshaller for UploadEventHistoryFile, unary.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.UploadEventHistoryFileRequest> __Marshaller_masterListener_UploadEventHistoryFileRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.UploadEventHistoryFileRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.UploadEventHistoryFileReply> __Marshaller_masterListener_UploadEventHistoryFileReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.UploadEventHistoryFileReply.Parser));
    /// <summary>
    /// Request marshaller for DownloadHistoryFilesStream, server-streaming.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DownloadHistoryFilesRequest> __Marshaller_masterListener_DownloadHistoryFilesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DownloadHistoryFilesRequest.Parser));
    /// <summary>
    /// Per-item marshaller for the history reply stream.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DownloadHistoryFilesReply> __Marshaller_masterListener_DownloadHistoryFilesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DownloadHistoryFilesReply.Parser));
    /// <summary>
    /// Request marshaller for DownloadParcialHistoryFilesStream; the odd spelling is part of the
    /// type name and of the wire name and must be kept on both ends.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DownloadParcialHistoryFilesRequest> __Marshaller_masterListener_DownloadParcialHistoryFilesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DownloadParcialHistoryFilesRequest.Parser));
    /// <summary>
    /// Per-item marshaller for the partial-history reply stream.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DownloadParcialHistoryFilesReply> __Marshaller_masterListener_DownloadParcialHistoryFilesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DownloadParcialHistoryFilesReply.Parser));
    /// <summary>
    /// Request marshaller for UploadHistoryFile, unary.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.UploadHistoryFileRequest> __Marshaller_masterListener_UploadHistoryFileRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.UploadHistoryFileRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.UploadHistoryFileReply> __Marshaller_masterListener_UploadHistoryFileReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.UploadHistoryFileReply.Parser));
    /// <summary>
    /// Request marshaller for GetHistoryFilesNames, unary.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetHistoryFilesNamesRequest> __Marshaller_masterListener_GetHistoryFilesNamesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetHistoryFilesNamesRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetHistoryFilesNamesReply> __Marshaller_masterListener_GetHistoryFilesNamesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetHistoryFilesNamesReply.Parser));
    /// <summary>
    /// Request marshaller for SynchronizeTagValue, unary.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SynchronizeTagValueRequest> __Marshaller_masterListener_SynchronizeTagValueRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SynchronizeTagValueRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SynchronizeTagValueReply> __Marshaller_masterListener_SynchronizeTagValueReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SynchronizeTagValueReply.Parser));
    /// <summary>
    /// Request marshaller for SendTagValues, unary.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SendTagValuesRequest> __Marshaller_masterListener_SendTagValuesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SendTagValuesRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SendTagValuesReply> __Marshaller_masterListener_SendTagValuesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SendTagValuesReply.Parser));
    /// <summary>
    /// Request marshaller for ProcessTagValues, unary.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ProcessTagValuesRequest> __Marshaller_masterListener_ProcessTagValuesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ProcessTagValuesRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ProcessTagValuesReply> __Marshaller_masterListener_ProcessTagValuesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ProcessTagValuesReply.Parser));
    /// <summary>
    /// Request marshaller for AddDynamicTagToRedundant; the Add, Remove and Clear calls each keep
    /// their own message types, so there are six marshallers for the three calls.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.AddDynamicTagToRedundantRequest> __Marshaller_masterListener_AddDynamicTagToRedundantRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.AddDynamicTagToRedundantRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.AddDynamicTagToRedundantReply> __Marshaller_masterListener_AddDynamicTagToRedundantReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.AddDynamicTagToRedundantReply.Parser));
    /// <summary>
    /// Request marshaller for RemoveDynamicTagToRedundant.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RemoveDynamicTagToRedundantRequest> __Marshaller_masterListener_RemoveDynamicTagToRedundantRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.RemoveDynamicTagToRedundantRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RemoveDynamicTagToRedundantReply> __Marshaller_masterListener_RemoveDynamicTagToRedundantReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.RemoveDynamicTagToRedundantReply.Parser));
    /// <summary>
    /// Request marshaller for ClearDynamicTagToRedundant.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ClearDynamicTagToRedundantRequest> __Marshaller_masterListener_ClearDynamicTagToRedundantRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ClearDynamicTagToRedundantRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ClearDynamicTagToRedundantReply> __Marshaller_masterListener_ClearDynamicTagToRedundantReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ClearDynamicTagToRedundantReply.Parser));
    /// <summary>
    /// Request marshaller for GetProprietaryFilesInfo, unary.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetProprietaryFilesInfoRequest> __Marshaller_masterListener_GetProprietaryFilesInfoRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetProprietaryFilesInfoRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetProprietaryFilesInfoReply> __Marshaller_masterListener_GetProprietaryFilesInfoReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetProprietaryFilesInfoReply.Parser));
    /// <summary>
    /// Request marshaller for GetServerVersion, unary.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetServerVersionRequest> __Marshaller_masterListener_GetServerVersionRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetServerVersionRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetServerVersionReply> __Marshaller_masterListener_GetServerVersionReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetServerVersionReply.Parser));
    /// <summary>
    /// Request marshaller for IsRedundancyServerLinux, unary.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.IsRedundancyServerLinuxRequest> __Marshaller_masterListener_IsRedundancyServerLinuxRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.IsRedundancyServerLinuxRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.IsRedundancyServerLinuxReply> __Marshaller_masterListener_IsRedundancyServerLinuxReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.IsRedundancyServerLinuxReply.Parser));
    /// <summary>
    /// Request marshaller for ServerStatus, unary.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ServerStatusRequest> __Marshaller_masterListener_ServerStatusRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ServerStatusRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ServerStatusReply> __Marshaller_masterListener_ServerStatusReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ServerStatusReply.Parser));
    /// <summary>
    /// Request marshaller for GetRedundancyLicenseInfo, unary.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetRedundancyLicenseInfoRequest> __Marshaller_masterListener_GetRedundancyLicenseInfoRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetRedundancyLicenseInfoRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetRedundancyLicenseInfoReply> __Marshaller_masterListener_GetRedundancyLicenseInfoReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetRedundancyLicenseInfoReply.Parser));
    /// <summary>
    /// Request marshaller for SetProjectsPath, unary.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetProjectsPathRequest> __Marshaller_masterListener_SetProjectsPathRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SetProjectsPathRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetProjectsPathReply> __Marshaller_masterListener_SetProjectsPathReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SetProjectsPathReply.Parser));
    /// <summary>
    /// Request marshaller for SetLoggerPath, unary.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetLoggerPathRequest> __Marshaller_masterListener_SetLoggerPathRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SetLoggerPathRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetLoggerPathReply> __Marshaller_masterListener_SetLoggerPathReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SetLoggerPathReply.Parser));
    /// <summary>
    /// Request marshaller for SetProjectName, unary.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetProjectNameRequest> __Marshaller_masterListener_SetProjectNameRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SetProjectNameRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetProjectNameReply> __Marshaller_masterListener_SetProjectNameReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SetProjectNameReply.Parser));
    /// <summary>
    /// Request marshaller for SaveProject, unary.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SaveProjectRequest> __Marshaller_masterListener_SaveProjectRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SaveProjectRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SaveProjectReply> __Marshaller_masterListener_SaveProjectReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SaveProjectReply.Parser));
    /// <summary>
    /// Request marshaller for LoadProject, unary.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.LoadProjectRequest> __Marshaller_masterListener_LoadProjectRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.LoadProjectRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.LoadProjectReply> __Marshaller_masterListener_LoadProjectReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.LoadProjectReply.Parser));
    /// <summary>
    /// Request marshaller for GetRunningProjectInfo, unary.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetRunningProjectInfoRequest> __Marshaller_masterListener_GetRunningProjectInfoRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetRunningProjectInfoRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetRunningProjectInfoReply> __Marshaller_masterListener_GetRunningProjectInfoReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetRunningProjectInfoReply.Parser));
    /// <summary>
    /// Request marshaller for GetRunningProjectName, unary.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetRunningProjectNameRequest> __Marshaller_masterListener_GetRunningProjectNameRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetRunningProjectNameRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetRunningProjectNameReply> __Marshaller_masterListener_GetRunningProjectNameReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetRunningProjectNameReply.Parser));
    /// <summary>
    /// Request marshaller for GetLastProject, unary.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetLastProjectRequest> __Marshaller_masterListener_GetLastProjectRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetLastProjectRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetLastProjectReply> __Marshaller_masterListener_GetLastProjectReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetLastProjectReply.Parser));
    /// <summary>
    /// Request marshaller for SendProjectSettings, unary.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SendProjectSettingsRequest> __Marshaller_masterListener_SendProjectSettingsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SendProjectSettingsRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SendProjectSettingsReply> __Marshaller_masterListener_SendProjectSettingsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SendProjectSettingsReply.Parser));
    /// <summary>
    /// Request marshaller for GetProjectSettings, the last pair; every descriptor below reads a
    /// pair from this block, so the block must stay above them.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetProjectSettingsRequest> __Marshaller_masterListener_GetProjectSettingsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetProjectSettingsRequest.Parser));
    /// <summary>
    /// Last reply marshaller; anything declared after the descriptors and read by them would still
    /// be null when they are built.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetProjectSettingsReply> __Marshaller_masterListener_GetProjectSettingsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetProjectSettingsReply.Parser));

    /// <summary>
    /// Unary descriptor: one request in, one reply out. The string is the wire name that forms the
    /// call path with the service name, so changing it without changing every client breaks the
    /// call while the C# still compiles.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.HasMasterConfiguredRequest, global::GrpcProto.Protos.HasMasterConfiguredReply> __Method_HasMasterConfigured = new grpc::Method<global::GrpcProto.Protos.HasMasterConfiguredRequest, global::GrpcProto.Protos.HasMasterConfiguredReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "HasMasterConfigured",
        __Marshaller_masterListener_HasMasterConfiguredRequest,
        __Marshaller_masterListener_HasMasterConfiguredReply);

    /// <summary>
    /// Unary descriptor for SetMasterServer; its generic types must match the two marshallers, or
    /// the code does not compile.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.SetMasterServerRequest, global::GrpcProto.Protos.SetMasterServerReply> __Method_SetMasterServer = new grpc::Method<global::GrpcProto.Protos.SetMasterServerRequest, global::GrpcProto.Protos.SetMasterServerReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetMasterServer",
        __Marshaller_masterListener_SetMasterServerRequest,
        __Marshaller_masterListener_SetMasterServerReply);

    /// <summary>
    /// Unary descriptor for StopRedundancyServer.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.StopRedundancyServerRequest, global::GrpcProto.Protos.StopRedundancyServerReply> __Method_StopRedundancyServer = new grpc::Method<global::GrpcProto.Protos.StopRedundancyServerRequest, global::GrpcProto.Protos.StopRedundancyServerReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "StopRedundancyServer",
        __Marshaller_masterListener_StopRedundancyServerRequest,
        __Marshaller_masterListener_StopRedundancyServerReply);

    /// <summary>
    /// Unary descriptor for RequestRedundancyProject.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.RequestRedundancyProjectRequest, global::GrpcProto.Protos.RequestRedundancyProjectReply> __Method_RequestRedundancyProject = new grpc::Method<global::GrpcProto.Protos.RequestRedundancyProjectRequest, global::GrpcProto.Protos.RequestRedundancyProjectReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RequestRedundancyProject",
        __Marshaller_masterListener_RequestRedundancyProjectRequest,
        __Marshaller_masterListener_RequestRedundancyProjectReply);

    /// <summary>
    /// Unary descriptor for DownloadRedudancyProject; unlike the other Download calls, it is unary,
    /// so its reply comes back as a single message.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.DownloadRedudancyProjectRequest, global::GrpcProto.Protos.DownloadRedudancyProjectReply> __Method_DownloadRedudancyProject = new grpc::Method<global::GrpcProto.Protos.DownloadRedudancyProjectRequest, global::GrpcProto.Protos.DownloadRedudancyProjectReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DownloadRedudancyProject",
        __Marshaller_masterListener_DownloadRedudancyProjectRequest,
        __Marshaller_masterListener_DownloadRedudancyProjectReply);

    /// <summary>
    /// Unary descriptor for UploadRecipeFile; the whole upload fits in one request message, which
    /// is subject to the channel's maximum message size.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.UploadRecipeFileRequest, global::GrpcProto.Protos.UploadRecipeFileReply> __Method_UploadRecipeFile = new grpc::Method<global::GrpcProto.Protos.UploadRecipeFileRequest, global::GrpcProto.Protos.UploadRecipeFileReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "UploadRecipeFile",
        __Marshaller_masterListener_UploadRecipeFileRequest,
        __Marshaller_masterListener_UploadRecipeFileReply);

    /// <summary>
    /// ServerStreaming descriptor: the client sends one request and the server may write any number
    /// of replies, including none. The wire name ends in Stream while the message types do not; the
    /// two must be kept in step separately.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.DownloadRecipeFilesRequest, global::GrpcProto.Protos.DownloadRecipeFilesReply> __Method_DownloadRecipeFilesStream = new grpc::Method<global::GrpcProto.Protos.DownloadRecipeFilesRequest, global::GrpcProto.Protos.DownloadRecipeFilesReply>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "DownloadRecipeFilesStream",
        __Marshaller_masterListener_DownloadRecipeFilesRequest,
        __Marshaller_masterListener_DownloadRecipeFilesReply);

    /// <summary>
    /// ServerStreaming descriptor for DownloadAlarmFilesStream; its handler gets a response stream
    /// instead of returning a reply.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.DownloadAlarmFilesRequest, global::GrpcProto.Protos.DownloadAlarmFilesReply> __Method_DownloadAlarmFilesStream = new grpc::Method<global::GrpcProto.Protos.DownloadAlarmFilesRequest, global::GrpcProto.Protos.DownloadAlarmFilesReply>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "DownloadAlarmFilesStream",
        __Marshaller_masterListener_DownloadAlarmFilesRequest,
        __Marshaller_masterListener_DownloadAlarmFilesReply);

    /// <summary>
    /// Unary descriptor for UploadAlarmHistoryFile.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.UploadAlarmHistoryFileRequest, global::GrpcProto.Protos.UploadAlarmHistoryFileReply> __Method_UploadAlarmHistoryFile = new grpc::Method<global::GrpcProto.Protos.UploadAlarmHistoryFileRequest, global::GrpcProto.Protos.UploadAlarmHistoryFileReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "UploadAlarmHistoryFile",
        __Marshaller_masterListener_UploadAlarmHistoryFileRequest,
        __Marshaller_masterListener_UploadAlarmHistoryFileReply);

    /// <summary>
    /// ServerStreaming descriptor for DownloadEventFilesStream.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.DownloadEventFilesRequest, global::GrpcProto.Protos.DownloadEventFilesReply> __Method_DownloadEventFilesStream = new grpc::Method<global::GrpcProto.Protos.DownloadEventFilesRequest, global::GrpcProto.Protos.DownloadEventFilesReply>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "DownloadEventFilesStream",
        __Marshaller_masterListener_DownloadEventFilesRequest,
        __Marshaller_masterListener_DownloadEventFilesReply);

    /// <summary>
    /// Unary descriptor for UploadEventHistoryFile.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.UploadEventHistoryFileRequest, global::GrpcProto.Protos.UploadEventHistoryFileReply> __Method_UploadEventHistoryFile = new grpc::Method<global::GrpcProto.Protos.UploadEventHistoryFileRequest, global::GrpcProto.Protos.UploadEventHistoryFileReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "UploadEventHistoryFile",
        __Marshaller_masterListener_UploadEventHistoryFileRequest,
        __Marshaller_masterListener_UploadEventHistoryFileReply);

    /// <summary>
    /// ServerStreaming descriptor for DownloadHistoryFilesStream.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.DownloadHistoryFilesRequest, global::GrpcProto.Protos.DownloadHistoryFilesReply> __Method_DownloadHistoryFilesStream = new grpc::Method<global::GrpcProto.Protos.DownloadHistoryFilesRequest, global::GrpcProto.Protos.DownloadHistoryFilesReply>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "DownloadHistoryFilesStream",
        __Marshaller_masterListener_DownloadHistoryFilesRequest,
        __Marshaller_masterListener_DownloadHistoryFilesReply);

    /// <summary>
    /// ServerStreaming descriptor for DownloadParcialHistoryFilesStream, the fifth and last
    /// streaming call; all remaining descriptors are unary.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.DownloadParcialHistoryFilesRequest, global::GrpcProto.Protos.DownloadParcialHistoryFilesReply> __Method_DownloadParcialHistoryFilesStream = new grpc::Method<global::GrpcProto.Protos.DownloadParcialHistoryFilesRequest, global::GrpcProto.Protos.DownloadParcialHistoryFilesReply>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "DownloadParcialHistoryFilesStream",
        __Marshaller_masterListener_DownloadParcialHistoryFilesRequest,
        __Marshaller_masterListener_DownloadParcialHistoryFilesReply);

    /// <summary>
    /// Unary descriptor for UploadHistoryFile.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.UploadHistoryFileRequest, global::GrpcProto.Protos.UploadHistoryFileReply> __Method_UploadHistoryFile = new grpc::Method<global::GrpcProto.Protos.UploadHistoryFileRequest, global::GrpcProto.Protos.UploadHistoryFileReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "UploadHistoryFile",
        __Marshaller_masterListener_UploadHistoryFileRequest,
        __Marshaller_masterListener_UploadHistoryFileReply);

    /// <summary>
    /// Unary descriptor for GetHistoryFilesNames.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.GetHistoryFilesNamesRequest, global::GrpcProto.Protos.GetHistoryFilesNamesReply> __Method_GetHistoryFilesNames = new grpc::Method<global::GrpcProto.Protos.GetHistoryFilesNamesRequest, global::GrpcProto.Protos.GetHistoryFilesNamesReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetHistoryFilesNames",
        __Marshaller_masterListener_GetHistoryFilesNamesRequest,
        __Marshaller_masterListener_GetHistoryFilesNamesReply);

    /// <summary>
    /// Unary descriptor for SynchronizeTagValue.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.SynchronizeTagValueRequest, global::GrpcProto.Protos.SynchronizeTagValueReply> __Method_SynchronizeTagValue = new grpc::Method<global::GrpcProto.Protos.SynchronizeTagValueRequest, global::GrpcProto.Protos.SynchronizeTagValueReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SynchronizeTagValue",
        __Marshaller_masterListener_SynchronizeTagValueRequest,
        __Marshaller_masterListener_SynchronizeTagValueReply);

    /// <summary>
    /// Unary descriptor for SendTagValues.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.SendTagValuesRequest, global::GrpcProto.Protos.SendTagValuesReply> __Method_SendTagValues = new grpc::Method<global::GrpcProto.Protos.SendTagValuesRequest, global::GrpcProto.Protos.SendTagValuesReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SendTagValues",
        __Marshaller_masterListener_SendTagValuesRequest,
        __Marshaller_masterListener_SendTagValuesReply);

    /// <summary>
    /// Unary descriptor for ProcessTagValues.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.ProcessTagValuesRequest, global::GrpcProto.Protos.ProcessTagValuesReply> __Method_ProcessTagValues = new grpc::Method<global::GrpcProto.Protos.ProcessTagValuesRequest, global::GrpcProto.Protos.ProcessTagValuesReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ProcessTagValues",
        __Marshaller_masterListener_ProcessTagValuesRequest,
        __Marshaller_masterListener_ProcessTagValuesReply);

    /// <summary>
    /// Unary descriptor for AddDynamicTagToRedundant.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.AddDynamicTagToRedundantRequest, global::GrpcProto.Protos.AddDynamicTagToRedundantReply> __Method_AddDynamicTagToRedundant = new grpc::Method<global::GrpcProto.Protos.AddDynamicTagToRedundantRequest, global::GrpcProto.Protos.AddDynamicTagToRedundantReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "AddDynamicTagToRedundant",
        __Marshaller_masterListener_AddDynamicTagToRedundantRequest,
        __Marshaller_masterListener_AddDynamicTagToRedundantReply);

    /// <summary>
    /// Unary descriptor for RemoveDynamicTagToRedundant.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.RemoveDynamicTagToRedundantRequest, global::GrpcProto.Protos.RemoveDynamicTagToRedundantReply> __Method_RemoveDynamicTagToRedundant = new grpc::Method<global::GrpcProto.Protos.RemoveDynamicTagToRedundantRequest, global::GrpcProto.Protos.RemoveDynamicTagToRedundantReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RemoveDynamicTagToRedundant",
        __Marshaller_masterListener_RemoveDynamicTagToRedundantRequest,
        __Marshaller_masterListener_RemoveDynamicTagToRedundantReply);

    /// <summary>
    /// Unary descriptor for ClearDynamicTagToRedundant.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.ClearDynamicTagToRedundantRequest, global::GrpcProto.Protos.ClearDynamicTagToRedundantReply> __Method_ClearDynamicTagToRedundant = new grpc::Method<global::GrpcProto.Protos.ClearDynamicTagToRedundantRequest, global::GrpcProto.Protos.ClearDynamicTagToRedundantReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ClearDynamicTagToRedundant",
        __Marshaller_masterListener_ClearDynamicTagToRedundantRequest,
        __Marshaller_masterListener_ClearDynamicTagToRedundantReply);

    /// <summary>
    /// Unary descriptor for GetProprietaryFilesInfo.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.GetProprietaryFilesInfoRequest, global::GrpcProto.Protos.GetProprietaryFilesInfoReply> __Method_GetProprietaryFilesInfo = new grpc::Method<global::GrpcProto.Protos.GetProprietaryFilesInfoRequest, global::GrpcProto.Protos.GetProprietaryFilesInfoReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetProprietaryFilesInfo",
        __Marshaller_masterListener_GetProprietaryFilesInfoRequest,
        __Marshaller_masterListener_GetProprietaryFilesInfoReply);

    /// <summary>
    /// Unary descriptor for GetServerVersion.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.GetServerVersionRequest, global::GrpcProto.Protos.GetServerVersionReply> __Method_GetServerVersion = new grpc::Method<global::GrpcProto.Protos.GetServerVersionRequest, global::GrpcProto.Protos.GetServerVersionReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetServerVersion",
        __Marshaller_masterListener_GetServerVersionRequest,
        __Marshaller_masterListener_GetServerVersionReply);

    /// <summary>
    /// Unary descriptor for IsRedundancyServerLinux.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.IsRedundancyServerLinuxRequest, global::GrpcProto.Protos.IsRedundancyServerLinuxReply> __Method_IsRedundancyServerLinux = new grpc::Method<global::GrpcProto.Protos.IsRedundancyServerLinuxRequest, global::GrpcProto.Protos.IsRedundancyServerLinuxReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "IsRedundancyServerLinux",
        __Marshaller_masterListener_IsRedundancyServerLinuxRequest,
        __Marshaller_masterListener_IsRedundancyServerLinuxReply);

    /// <summary>
    /// Unary descriptor for ServerStatus.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.ServerStatusRequest, global::GrpcProto.Protos.ServerStatusReply> __Method_ServerStatus = new grpc::Method<global::GrpcProto.Protos.ServerStatusRequest, global::GrpcProto.Protos.ServerStatusReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ServerStatus",
        __Marshaller_masterListener_ServerStatusRequest,
        __Marshaller_masterListener_ServerStatusReply);

    /// <summary>
    /// Unary descriptor for GetRedundancyLicenseInfo.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.GetRedundancyLicenseInfoRequest, global::GrpcProto.Protos.GetRedundancyLicenseInfoReply> __Method_GetRedundancyLicenseInfo = new grpc::Method<global::GrpcProto.Protos.GetRedundancyLicenseInfoRequest, global::GrpcProto.Protos.GetRedundancyLicenseInfoReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetRedundancyLicenseInfo",
        __Marshaller_masterListener_GetRedundancyLicenseInfoRequest,
        __Marshaller_masterListener_GetRedundancyLicenseInfoReply);

    /// <summary>
    /// Unary descriptor for SetProjectsPath.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.SetProjectsPathRequest, global::GrpcProto.Protos.SetProjectsPathReply> __Method_SetProjectsPath = new grpc::Method<global::GrpcProto.Protos.SetProjectsPathRequest, global::GrpcProto.Protos.SetProjectsPathReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetProjectsPath",
        __Marshaller_masterListener_SetProjectsPathRequest,
        __Marshaller_masterListener_SetProjectsPathReply);

    /// <summary>
    /// Unary descriptor for SetLoggerPath.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.SetLoggerPathRequest, global::GrpcProto.Protos.SetLoggerPathReply> __Method_SetLoggerPath = new grpc::Method<global::GrpcProto.Protos.SetLoggerPathRequest, global::GrpcProto.Protos.SetLoggerPathReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetLoggerPath",
        __Marshaller_masterListener_SetLoggerPathRequest,
        __Marshaller_masterListener_SetLoggerPathReply);

    /// <summary>
    /// Unary descriptor for SetProjectName.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.SetProjectNameRequest, global::GrpcProto.Protos.SetProjectNameReply> __Method_SetProjectName = new grpc::Method<global::GrpcProto.Protos.SetProjectNameRequest, global::GrpcProto.Protos.SetProjectNameReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetProjectName",
        __Marshaller_masterListener_SetProjectNameRequest,
        __Marshaller_masterListener_SetProjectNameReply);

    /// <summary>
    /// Unary descriptor for SaveProject.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.SaveProjectRequest, global::GrpcProto.Protos.SaveProjectReply> __Method_SaveProject = new grpc::Method<global::GrpcProto.Protos.SaveProjectRequest, global::GrpcProto.Protos.SaveProjectReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SaveProject",
        __Marshaller_masterListener_SaveProjectRequest,
        __Marshaller_masterListener_SaveProjectReply);

    /// <summary>
    /// Unary descriptor for LoadProject.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.LoadProjectRequest, global::GrpcProto.Protos.LoadProjectReply> __Method_LoadProject = new grpc::Method<global::GrpcProto.Protos.LoadProjectRequest, global::GrpcProto.Protos.LoadProjectReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "LoadProject",
        __Marshaller_masterListener_LoadProjectRequest,
        __Marshaller_masterListener_LoadProjectReply);

    /// <summary>
    /// Unary descriptor for GetRunningProjectInfo.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.GetRunningProjectInfoRequest, global::GrpcProto.Protos.GetRunningProjectInfoReply> __Method_GetRunningProjectInfo = new grpc::Method<global::GrpcProto.Protos.GetRunningProjectInfoRequest, global::GrpcProto.Protos.GetRunningProjectInfoReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetRunningProjectInfo",
        __Marshaller_masterListener_GetRunningProjectInfoRequest,
        __Marshaller_masterListener_GetRunningProjectInfoReply);

    /// <summary>
    /// Unary descriptor for GetRunningProjectName.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.GetRunningProjectNameRequest, global::GrpcProto.Protos.GetRunningProjectNameReply> __Method_GetRunningProjectName = new grpc::Method<global::GrpcProto.Protos.GetRunningProjectNameRequest, global::GrpcProto.Protos.GetRunningProjectNameReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetRunningProjectName",
        __Marshaller_masterListener_GetRunningProjectNameRequest,
        __Marshaller_masterListener_GetRunningProjectNameReply);

    /// <summary>
    /// Unary descriptor for GetLastProject.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.GetLastProjectRequest, global::GrpcProto.Protos.GetLastProjectReply> __Method_GetLastProject = new grpc::Method<global::GrpcProto.Protos.GetLastProjectRequest, global::GrpcProto.Protos.GetLastProjectReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetLastProject",
        __Marshaller_masterListener_GetLastProjectRequest,
        __Marshaller_masterListener_GetLastProjectReply);

    /// <summary>
    /// Unary descriptor for SendProjectSettings.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.SendProjectSettingsRequest, global::GrpcProto.Protos.SendProjectSettingsReply> __Method_SendProjectSettings = new grpc::Method<global::GrpcProto.Protos.SendProjectSettingsRequest, global::GrpcProto.Protos.SendProjectSettingsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SendProjectSettings",
        __Marshaller_masterListener_SendProjectSettingsRequest,
        __Marshaller_masterListener_SendProjectSettingsReply);

    /// <summary>
    /// Unary descriptor for GetProjectSettings; each of the 36 descriptors is registered exactly
    /// once in BindService, so a new one is inert until it is added there as well.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.GetProjectSettingsRequest, global::GrpcProto.Protos.GetProjectSettingsReply> __Method_GetProjectSettings = new grpc::Method<global::GrpcProto.Protos.GetProjectSettingsRequest, global::GrpcProto.Protos.GetProjectSettingsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetProjectSettings",
        __Marshaller_masterListener_GetProjectSettingsRequest,
        __Marshaller_masterListener_GetProjectSettingsReply);

    /// <summary>Base class for server-side implementations of MasterListener</summary>
    public abstract partial class MasterListenerBase
    {
      /// <summary>
      /// nao fazer parte do construtor, chamar somente quando receber o comando do Client
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.HasMasterConfiguredReply> HasMasterConfigured(global::GrpcProto.Protos.HasMasterConfiguredRequest request, grpc::ServerCallContext context)
      {
        // Thrown synchronously instead of returned as a faulted task. Grpc.Core sends the
        // exception's status, Unimplemented with an empty detail, to the caller, so every call
        // that a subclass leaves alone fails this way rather than hanging.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }
      /// <summary>
      /// Each handler is virtual, so a subclass overrides only the calls it serves; the returned
      /// task's result becomes the single reply, and a thrown RpcException becomes the call's
      /// status.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.SetMasterServerReply> SetMasterServer(global::GrpcProto.Protos.SetMasterServerRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }
      /// <summary>
      /// Default handler for StopRedundancyServer; it throws Unimplemented like the one above until
      /// overridden.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.StopRedundancyServerReply> StopRedundancyServer(global::GrpcProto.Protos.StopRedundancyServerRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }
      /// <summary>
      /// Default handler for RequestRedundancyProject.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.RequestRedundancyProjectReply> RequestRedundancyProject(global::GrpcProto.Protos.RequestRedundancyProjectRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }
      /// <summary>
      /// Default handler for DownloadRedudancyProject, unary despite the Download prefix.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.DownloadRedudancyProjectReply> DownloadRedudancyProject(global::GrpcProto.Protos.DownloadRedudancyProjectRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }
      /// <summary>
      /// Default handler for UploadRecipeFile.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.UploadRecipeFileReply> UploadRecipeFile(global::GrpcProto.Protos.UploadRecipeFileRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }
      /// <summary>
      /// Streaming handler: it returns a plain Task and sends replies through responseStream, and
      /// the call ends when that task completes. Each write should be awaited before the next,
      /// because Grpc.Core does not allow a second write while one is pending.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task DownloadRecipeFilesStream(global::GrpcProto.Protos.DownloadRecipeFilesRequest request, grpc::IServerStreamWriter<global::GrpcProto.Protos.DownloadRecipeFilesReply> responseStream, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }
      /// <summary>
      /// Streaming handler for DownloadAlarmFilesStream; completing without any writes sends an
      /// empty stream, which is a valid result.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task DownloadAlarmFilesStream(global::GrpcProto.Protos.DownloadAlarmFilesRequest request, grpc::IServerStreamWriter<global::GrpcProto.Protos.DownloadAlarmFilesReply> responseStream, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }
      /// <summary>
      /// Default unary handler for UploadAlarmHistoryFile.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.UploadAlarmHistoryFileReply> UploadAlarmHistoryFile(global::GrpcProto.Protos.UploadAlarmHistoryFileRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }
      /// <summary>
      /// Streaming handler for DownloadEventFilesStream.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task DownloadEventFilesStream(global::GrpcProto.Protos.DownloadEventFilesRequest request, grpc::IServerStreamWriter<global::GrpcProto.Protos.DownloadEventFilesReply> responseStream, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }
      /// <summary>
      /// Default unary handler for UploadEventHistoryFile.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.UploadEventHistoryFileReply> UploadEventHistoryFile(global::GrpcProto.Protos.UploadEventHistoryFileRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }
      /// <summary>
      /// Streaming handler for DownloadHistoryFilesStream.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task DownloadHistoryFilesStream(global::GrpcProto.Protos.DownloadHistoryFilesRequest request, grpc::IServerStreamWriter<global::GrpcProto.Protos.DownloadHistoryFilesReply> responseStream, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }
      /// <summary>
      /// Streaming handler for DownloadParcialHistoryFilesStream; the method name must match the
      /// one bound in BindService.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task DownloadParcialHistoryFilesStream(global::GrpcProto.Protos.DownloadParcialHistoryFilesRequest request, grpc::IServerStreamWriter<global::GrpcProto.Protos.DownloadParcialHistoryFilesReply> responseStream, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }
      /// <summary>
      /// Default unary handler for UploadHistoryFile.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.UploadHistoryFileReply> UploadHistoryFile(global::GrpcProto.Protos.UploadHistoryFileRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }
      /// <summary>
      /// Default unary handler for GetHistoryFilesNames.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetHistoryFilesNamesReply> GetHistoryFilesNames(global::GrpcProto.Protos.GetHistoryFilesNamesRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }
      /// <summary>
      /// Default unary handler for SynchronizeTagValue.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.SynchronizeTagValueReply> SynchronizeTagValue(global::GrpcProto.Protos.SynchronizeTagValueRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }
      /// <summary>
      /// Default unary handler for SendTagValues.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.SendTagValuesReply> SendTagValues(global::GrpcProto.Protos.SendTagValuesRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }
      /// <summary>
      /// Default unary handler for ProcessTagValues.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.ProcessTagValuesReply> ProcessTagValues(global::GrpcProto.Protos.ProcessTagValuesRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }
      /// <summary>
      /// Default unary handler for AddDynamicTagToRedundant.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.AddDynamicTagToRedundantReply> AddDynamicTagToRedundant(global::GrpcProto.Protos.AddDynamicTagToRedundantRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }
      /// <summary>
      /// Default unary handler for RemoveDynamicTagToRedundant.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.RemoveDynamicTagToRedundantReply> RemoveDynamicTagToRedundant(global::GrpcProto.Protos.RemoveDynamicTagToRedundantRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }
      /// <summary>
      /// Default unary handler for ClearDynamicTagToRedundant.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.ClearDynamicTagToRedundantReply> ClearDynamicTagToRedundant(global::GrpcProto.Protos.ClearDynamicTagToRedundantRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }
      /// <summary>
      /// Default unary handler for GetProprietaryFilesInfo.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetProprietaryFilesInfoReply> GetProprietaryFilesInfo(global::GrpcProto.Protos.GetProprietaryFilesInfoRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }
      /// <summary>
      /// Default unary handler for GetServerVersion.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetServerVersionReply> GetServerVersion(global::GrpcProto.Protos.GetServerVersionRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }
      /// <summary>
      /// Default unary handler for IsRedundancyServerLinux.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.IsRedundancyServerLinuxReply> IsRedundancyServerLinux(global::GrpcProto.Protos.IsRedundancyServerLinuxRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }
      /// <summary>
      /// Default unary handler for ServerStatus.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.ServerStatusReply> ServerStatus(global::GrpcProto.Protos.ServerStatusRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }
      /// <summary>
      /// Default unary handler for GetRedundancyLicenseInfo.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetRedundancyLicenseInfoReply> GetRedundancyLicenseInfo(global::GrpcProto.Protos.GetRedundancyLicenseInfoRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }
      /// <summary>
      /// Default unary handler for SetProjectsPath.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.SetProjectsPathReply> SetProjectsPath(global::GrpcProto.Protos.SetProjectsPathRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }
      /// <summary>
      /// Default unary handler for SetLoggerPath.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.SetLoggerPathReply> SetLoggerPath(global::GrpcProto.Protos.SetLoggerPathRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }
      /// <summary>
      /// Default unary handler for SetProjectName.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.SetProjectNameReply> SetProjectName(global::GrpcProto.Protos.SetProjectNameRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }
      /// <summary>
      /// Default unary handler for SaveProject.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.SaveProjectReply> SaveProject(global::GrpcProto.Protos.SaveProjectRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }
      /// <summary>
      /// Default unary handler for LoadProject.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.LoadProjectReply> LoadProject(global::GrpcProto.Protos.LoadProjectRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }
      /// <summary>
      /// Default unary handler for GetRunningProjectInfo.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetRunningProjectInfoReply> GetRunningProjectInfo(global::GrpcProto.Protos.GetRunningProjectInfoRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }
      /// <summary>
      /// Default unary handler for GetRunningProjectName.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetRunningProjectNameReply> GetRunningProjectName(global::GrpcProto.Protos.GetRunningProjectNameRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }
      /// <summary>
      /// Default unary handler for GetLastProject.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetLastProjectReply> GetLastProject(global::GrpcProto.Protos.GetLastProjectRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }
      /// <summary>
      /// Default unary handler for SendProjectSettings.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.SendProjectSettingsReply> SendProjectSettings(global::GrpcProto.Protos.SendProjectSettingsRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }
      /// <summary>
      /// Default unary handler for GetProjectSettings, the last of the 36.
      /// </summary>
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetProjectSettingsReply> GetProjectSettings(global::GrpcProto.Protos.GetProjectSettingsRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    public static grpc::ServerServiceDefinition BindService(MasterListenerBase serviceImpl)
    {
      // Builds the definition a server registers. Each AddMethod binds a descriptor to the
      // matching instance method of serviceImpl, and the overload is picked by delegate type, so a
      // unary descriptor can only take a unary handler and a streaming one only a streaming
      // handler. Every call served by this definition runs on the one serviceImpl object, so any
      // state it keeps is shared by concurrent calls.
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_HasMasterConfigured, serviceImpl.HasMasterConfigured)
          .AddMethod(__Method_SetMasterServer, serviceImpl.SetMasterServer)
          .AddMethod(__Method_StopRedundancyServer, serviceImpl.StopRedundancyServer)
          .AddMethod(__Method_RequestRedundancyProject, serviceImpl.RequestRedundancyProject)
          .AddMethod(__Method_DownloadRedudancyProject, serviceImpl.DownloadRedudancyProject)
          .AddMethod(__Method_UploadRecipeFile, serviceImpl.UploadRecipeFile)
          .AddMethod(__Method_DownloadRecipeFilesStream, serviceImpl.DownloadRecipeFilesStream)
          .AddMethod(__Method_DownloadAlarmFilesStream, serviceImpl.DownloadAlarmFilesStream)
          .AddMethod(__Method_UploadAlarmHistoryFile, serviceImpl.UploadAlarmHistoryFile)
          .AddMethod(__Method_DownloadEventFilesStream, serviceImpl.DownloadEventFilesStream)
          .AddMethod(__Method_UploadEventHistoryFile, serviceImpl.UploadEventHistoryFile)
          .AddMethod(__Method_DownloadHistoryFilesStream, serviceImpl.DownloadHistoryFilesStream)
          .AddMethod(__Method_DownloadParcialHistoryFilesStream, serviceImpl.DownloadParcialHistoryFilesStream)
          .AddMethod(__Method_UploadHistoryFile, serviceImpl.UploadHistoryFile)
          .AddMethod(__Method_GetHistoryFilesNames, serviceImpl.GetHistoryFilesNames)
          .AddMethod(__Method_SynchronizeTagValue, serviceImpl.SynchronizeTagValue)
          .AddMethod(__Method_SendTagValues, serviceImpl.SendTagValues)
          .AddMethod(__Method_ProcessTagValues, serviceImpl.ProcessTagValues)
          .AddMethod(__Method_AddDynamicTagToRedundant, serviceImpl.AddDynamicTagToRedundant)
          .AddMethod(__Method_RemoveDynamicTagToRedundant, serviceImpl.RemoveDynamicTagToRedundant)
          .AddMethod(__Method_ClearDynamicTagToRedundant, serviceImpl.ClearDynamicTagToRedundant)
          .AddMethod(__Method_GetProprietaryFilesInfo, serviceImpl.GetProprietaryFilesInfo)
          .AddMethod(__Method_GetServerVersion, serviceImpl.GetServerVersion)
          .AddMethod(__Method_IsRedundancyServerLinux, serviceImpl.IsRedundancyServerLinux)
          .AddMethod(__Method_ServerStatus, serviceImpl.ServerStatus)
          .AddMethod(__Method_GetRedundancyLicenseInfo, serviceImpl.GetRedundancyLicenseInfo)
          .AddMethod(__Method_SetProjectsPath, serviceImpl.SetProjectsPath)
          .AddMethod(__Method_SetLoggerPath, serviceImpl.SetLoggerPath)
          .AddMethod(__Method_SetProjectName, serviceImpl.SetProjectName)
          .AddMethod(__Method_SaveProject, serviceImpl.SaveProject)
          .AddMethod(__Method_LoadProject, serviceImpl.LoadProject)
          .AddMethod(__Method_GetRunningProjectInfo, serviceImpl.GetRunningProjectInfo)
          .AddMethod(__Method_GetRunningProjectName, serviceImpl.GetRunningProjectName)
          .AddMethod(__Method_GetLastProject, serviceImpl.GetLastProject)
          .AddMethod(__Method_SendProjectSettings, serviceImpl.SendProjectSettings)
          .AddMethod(__Method_GetProjectSettings, serviceImpl.GetProjectSettings).Build();
    }

    #region Marshaller Helpers
    /// <summary>
    /// Serializer shared by all 72 marshallers. It takes any protobuf message and writes it into
    /// the transport's serialization context by one of two paths.
    /// </summary>
    static void __Helper_SerializeMessage(global::Google.Protobuf.IMessage message, grpc::SerializationContext context)
    {
      // Messages that support buffer writing are encoded straight into the transport's buffer,
      // which saves the extra byte array made by the fallback path below.
      if (message is global::Google.Protobuf.IBufferMessage)
      {
        // The length must be set before any bytes are written; for example, a message whose
        // CalculateSize returns 12 declares 12 bytes here, and WriteTo then fills exactly those
        // 12.
        context.SetPayloadLength(message.CalculateSize());
        // Encodes the message straight into the buffer writer supplied by the context, using the
        // size declared above.
        global::Google.Protobuf.MessageExtensions.WriteTo(message, context.GetBufferWriter());
        // With no argument, Complete marks the buffered bytes as the finished payload.
        context.Complete();
        // Returning here keeps the context from being completed a second time by the fallback
        // below.
        return;
      }
      // Fallback for messages without buffer support: the whole message is encoded into a new byte
      // array and handed over in one step.
      context.Complete(global::Google.Protobuf.MessageExtensions.ToByteArray(message));
    }

    /// <summary>
    /// Deserializer used by every marshaller. The constraint ties the parser to the same T it
    /// returns, so a marshaller cannot be built with a parser for another type.
    /// </summary>
    static T __Helper_DeserializeMessage<T>(grpc::DeserializationContext context, global::Google.Protobuf.MessageParser<T> parser) where T : global::Google.Protobuf.IMessage<T>
    {
      // PayloadAsNewBuffer copies the received payload into a fresh array on every call before
      // parsing; bytes that are not a valid message make ParseFrom throw, and that exception ends
      // the call.
      return parser.ParseFrom(context.PayloadAsNewBuffer());
    }
    #endregion

  }
}
#endregion
