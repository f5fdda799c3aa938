#pragma warning disable 0414, 1591
namespace GrpcProto.Protos
{
#region MasterListener setup
public abstract partial class MasterListener
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static void BindService(Grpc.Core.ServiceBinderBase serviceBinder, MasterListenerBase serviceImpl)
    {
      serviceBinder.AddMethod(SetMasterServerMethod, serviceImpl == null ? null : new Grpc.Core.UnaryServerMethod<global::GrpcProto.Protos.SetMasterServerRequest, global::GrpcProto.Protos.SetMasterServerReply>(serviceImpl.SetMasterServer));
      serviceBinder.AddMethod(StopRedundancyServerMethod, serviceImpl == null ? null : new Grpc.Core.UnaryServerMethod<global::GrpcProto.Protos.StopRedundancyServerRequest, global::GrpcProto.Protos.StopRedundancyServerReply>(serviceImpl.StopRedundancyServer));
      serviceBinder.AddMethod(HasMasterConfiguredMethod, serviceImpl == null ? null : new Grpc.Core.UnaryServerMethod<global::GrpcProto.Protos.HasMasterConfiguredRequest, global::GrpcProto.Protos.HasMasterConfiguredReply>(serviceImpl.HasMasterConfigured));
      serviceBinder.AddMethod(ServerStatusMethod, serviceImpl == null ? null : new Grpc.Core.UnaryServerMethod<global::GrpcProto.Protos.ServerStatusRequest, global::GrpcProto.Protos.ServerStatusReply>(serviceImpl.ServerStatus));
      serviceBinder.AddMethod(GetServerVersionMethod, serviceImpl == null ? null : new Grpc.Core.UnaryServerMethod<global::GrpcProto.Protos.GetServerVersionRequest, global::GrpcProto.Protos.GetServerVersionReply>(serviceImpl.GetServerVersion));
      serviceBinder.AddMethod(IsRedundancyServerLinuxMethod, serviceImpl == null ? null : new Grpc.Core.UnaryServerMethod<global::GrpcProto.Protos.IsRedundancyServerLinuxRequest, global::GrpcProto.Protos.IsRedundancyServerLinuxReply>(serviceImpl.IsRedundancyServerLinux));
      serviceBinder.AddMethod(SynchronizeTagValueMethod, serviceImpl == null ? null : new Grpc.Core.UnaryServerMethod<global::GrpcProto.Protos.SynchronizeTagValueRequest, global::GrpcProto.Protos.SynchronizeTagValueReply>(serviceImpl.SynchronizeTagValue));
      serviceBinder.AddMethod(SendTagValuesMethod, serviceImpl == null ? null : new Grpc.Core.UnaryServerMethod<global::GrpcProto.Protos.SendTagValuesRequest, global::GrpcProto.Protos.SendTagValuesReply>(serviceImpl.SendTagValues));
      serviceBinder.AddMethod(ProcessTagValuesMethod, serviceImpl == null ? null : new Grpc.Core.UnaryServerMethod<global::GrpcProto.Protos.ProcessTagValuesRequest, global::GrpcProto.Protos.ProcessTagValuesReply>(serviceImpl.ProcessTagValues));
      serviceBinder.AddMethod(AddDynamicTagToRedundantMethod, serviceImpl == null ? null : new Grpc.Core.UnaryServerMethod<global::GrpcProto.Protos.AddDynamicTagToRedundantRequest, global::GrpcProto.Protos.AddDynamicTagToRedundantReply>(serviceImpl.AddDynamicTagToRedundant));
      serviceBinder.AddMethod(ClearDynamicTagToRedundantMethod, serviceImpl == null ? null : new Grpc.Core.UnaryServerMethod<global::GrpcProto.Protos.ClearDynamicTagToRedundantRequest, global::GrpcProto.Protos.ClearDynamicTagToRedundantReply>(serviceImpl.ClearDynamicTagToRedundant));
      serviceBinder.AddMethod(RemoveDynamicTagToRedundantMethod, serviceImpl == null ? null : new Grpc.Core.UnaryServerMethod<global::GrpcProto.Protos.RemoveDynamicTagToRedundantRequest, global::GrpcProto.Protos.RemoveDynamicTagToRedundantReply>(serviceImpl.RemoveDynamicTagToRedundant));
      serviceBinder.AddMethod(UploadHistoryFileMethod, serviceImpl == null ? null : new Grpc.Core.UnaryServerMethod<global::GrpcProto.Protos.UploadHistoryFileRequest, global::GrpcProto.Protos.UploadHistoryFileReply>(serviceImpl.UploadHistoryFile));
      serviceBinder.AddMethod(GetHistoryFilesNamesMethod, serviceImpl == null ? null : new Grpc.Core.UnaryServerMethod<global::GrpcProto.Protos.GetHistoryFilesNamesRequest, global::GrpcProto.Protos.GetHistoryFilesNamesReply>(serviceImpl.GetHistoryFilesNames));
      serviceBinder.AddMethod(DownloadParcialHistoryFilesMethod, serviceImpl == null ? null : new Grpc.Core.ServerStreamingServerMethod<global::GrpcProto.Protos.DownloadParcialHistoryFilesRequest, global::GrpcProto.Protos.DownloadParcialHistoryFilesReply>(serviceImpl.DownloadParcialHistoryFilesStream));
      serviceBinder.AddMethod(DownloadHistoryFilesMethod, serviceImpl == null ? null : new Grpc.Core.ServerStreamingServerMethod<global::GrpcProto.Protos.DownloadHistoryFilesRequest, global::GrpcProto.Protos.DownloadHistoryFilesReply>(serviceImpl.DownloadHistoryFilesStream));
      serviceBinder.AddMethod(GetProprietaryFilesInfoMethod, serviceImpl == null ? null : new Grpc.Core.UnaryServerMethod<global::GrpcProto.Protos.GetProprietaryFilesInfoRequest, global::GrpcProto.Protos.GetProprietaryFilesInfoReply>(serviceImpl.GetProprietaryFilesInfo));
      serviceBinder.AddMethod(UploadAlarmHistoryFileMethod, serviceImpl == null ? null : new Grpc.Core.UnaryServerMethod<global::GrpcProto.Protos.UploadAlarmHistoryFileRequest, global::GrpcProto.Protos.UploadAlarmHistoryFileReply>(serviceImpl.UploadAlarmHistoryFile));
      serviceBinder.AddMethod(DownloadAlarmFilesMethod, serviceImpl == null ? null : new Grpc.Core.ServerStreamingServerMethod<global::GrpcProto.Protos.DownloadAlarmFilesRequest, global::GrpcProto.Protos.DownloadAlarmFilesReply>(serviceImpl.DownloadAlarmFilesStream));
      serviceBinder.AddMethod(UploadEventHistoryFileMethod, serviceImpl == null ? null : new Grpc.Core.UnaryServerMethod<global::GrpcProto.Protos.UploadEventHistoryFileRequest, global::GrpcProto.Protos.UploadEventHistoryFileReply>(serviceImpl.UploadEventHistoryFile));
      serviceBinder.AddMethod(DownloadEventFilesMethod, serviceImpl == null ? null : new Grpc.Core.ServerStreamingServerMethod<global::GrpcProto.Protos.DownloadEventFilesRequest, global::GrpcProto.Protos.DownloadEventFilesReply>(serviceImpl.DownloadEventFilesStream));
      serviceBinder.AddMethod(GetRunningProjectInfoMethod, serviceImpl == null ? null : new Grpc.Core.UnaryServerMethod<global::GrpcProto.Protos.GetRunningProjectInfoRequest, global::GrpcProto.Protos.GetRunningProjectInfoReply>(serviceImpl.GetRunningProjectInfo));
      serviceBinder.AddMethod(GetRunningProjectNameMethod, serviceImpl == null ? null : new Grpc.Core.UnaryServerMethod<global::GrpcProto.Protos.GetRunningProjectNameRequest, global::GrpcProto.Protos.GetRunningProjectNameReply>(serviceImpl.GetRunningProjectName));
      serviceBinder.AddMethod(SetProjectNameMethod, serviceImpl == null ? null : new Grpc.Core.UnaryServerMethod<global::GrpcProto.Protos.SetProjectNameRequest, global::GrpcProto.Protos.SetProjectNameReply>(serviceImpl.SetProjectName));
      serviceBinder.AddMethod(SetProjectsPathMethod, serviceImpl == null ? null : new Grpc.Core.UnaryServerMethod<global::GrpcProto.Protos.SetProjectsPathRequest, global::GrpcProto.Protos.SetProjectsPathReply>(serviceImpl.SetProjectsPath));
      serviceBinder.AddMethod(SaveProjectMethod, serviceImpl == null ? null : new Grpc.Core.UnaryServerMethod<global::GrpcProto.Protos.SaveProjectRequest, global::GrpcProto.Protos.SaveProjectReply>(serviceImpl.SaveProject));
      serviceBinder.AddMethod(LoadProjectMethod, serviceImpl == null ? null : new Grpc.Core.UnaryServerMethod<global::GrpcProto.Protos.LoadProjectRequest, global::GrpcProto.Protos.LoadProjectReply>(serviceImpl.LoadProject));
      serviceBinder.AddMethod(GetLastProjectMethod, serviceImpl == null ? null : new Grpc.Core.UnaryServerMethod<global::GrpcProto.Protos.GetLastProjectRequest, global::GrpcProto.Protos.GetLastProjectReply>(serviceImpl.GetLastProject));
      serviceBinder.AddMethod(DownloadRedudancyProjectMethod, serviceImpl == null ? null : new Grpc.Core.UnaryServerMethod<global::GrpcProto.Protos.DownloadRedudancyProjectRequest, global::GrpcProto.Protos.DownloadRedudancyProjectReply>(serviceImpl.DownloadRedudancyProject));
      serviceBinder.AddMethod(RequestRedundancyProjectMethod, serviceImpl == null ? null : new Grpc.Core.UnaryServerMethod<global::GrpcProto.Protos.RequestRedundancyProjectRequest, global::GrpcProto.Protos.RequestRedundancyProjectReply>(serviceImpl.RequestRedundancyProject));
      serviceBinder.AddMethod(SendProjectSettingsMethod, serviceImpl == null ? null : new Grpc.Core.UnaryServerMethod<global::GrpcProto.Protos.SendProjectSettingsRequest, global::GrpcProto.Protos.SendProjectSettingsReply>(serviceImpl.SendProjectSettings));
      serviceBinder.AddMethod(GetProjectSettingsMethod, serviceImpl == null ? null : new Grpc.Core.UnaryServerMethod<global::GrpcProto.Protos.GetProjectSettingsRequest, global::GrpcProto.Protos.GetProjectSettingsReply>(serviceImpl.GetProjectSettings));
      serviceBinder.AddMethod(SetLoggerPathMethod, serviceImpl == null ? null : new Grpc.Core.UnaryServerMethod<global::GrpcProto.Protos.SetLoggerPathRequest, global::GrpcProto.Protos.SetLoggerPathReply>(serviceImpl.SetLoggerPath));
      serviceBinder.AddMethod(UploadRecipeFileMethod, serviceImpl == null ? null : new Grpc.Core.UnaryServerMethod<global::GrpcProto.Protos.UploadRecipeFileRequest, global::GrpcProto.Protos.UploadRecipeFileReply>(serviceImpl.UploadRecipeFile));
      serviceBinder.AddMethod(DownloadRecipeFilesMethod, serviceImpl == null ? null : new Grpc.Core.ServerStreamingServerMethod<global::GrpcProto.Protos.DownloadRecipeFilesRequest, global::GrpcProto.Protos.DownloadRecipeFilesReply>(serviceImpl.DownloadRecipeFilesStream));
      serviceBinder.AddMethod(GetRedundancyLicenseInfoMethod, serviceImpl == null ? null : new Grpc.Core.UnaryServerMethod<global::GrpcProto.Protos.GetRedundancyLicenseInfoRequest, global::GrpcProto.Protos.GetRedundancyLicenseInfoReply>(serviceImpl.GetRedundancyLicenseInfo));
    }
}
#endregion
}
