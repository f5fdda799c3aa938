#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace GrpcProto.Protos {
  public static partial class MasterListener
  {
    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static void BindService(grpc::ServiceBinderBase serviceBinder, MasterListenerBase serviceImpl)
    {
      // The ternary checks serviceImpl for null before reading serviceImpl.SetMasterServer, so a
      // null implementation yields a null handler instead of a NullReferenceException while the
      // delegate is built. The delegate is bound to this serviceImpl instance when BindService
      // runs. If the handler is overridden in serviceImpl's runtime type, the override is the one
      // called.
      serviceBinder.AddMethod(__Method_SetMasterServer, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.SetMasterServerRequest, global::GrpcProto.Protos.SetMasterServerReply>(serviceImpl.SetMasterServer));
      // The descriptor and the delegate must agree on request and response types, because
      // AddMethod is generic over that pair. Changing StopRedundancyServerRequest or
      // StopRedundancyServerReply on only one side stops this line from compiling.
      serviceBinder.AddMethod(__Method_StopRedundancyServer, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.StopRedundancyServerRequest, global::GrpcProto.Protos.StopRedundancyServerReply>(serviceImpl.StopRedundancyServer));
      // Same pattern as the lines above: a unary handler takes one request and the call context
      // and completes with one reply.
      serviceBinder.AddMethod(__Method_HasMasterConfigured, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.HasMasterConfiguredRequest, global::GrpcProto.Protos.HasMasterConfiguredReply>(serviceImpl.HasMasterConfigured));
      // Each AddMethod call is independent of the others. Adding an RPC to the service means
      // adding its own line here, or the binder never learns of that method.
      serviceBinder.AddMethod(__Method_ServerStatus, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.ServerStatusRequest, global::GrpcProto.Protos.ServerStatusReply>(serviceImpl.ServerStatus));
      serviceBinder.AddMethod(__Method_GetServerVersion, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetServerVersionRequest, global::GrpcProto.Protos.GetServerVersionReply>(serviceImpl.GetServerVersion));
      // The handler is named in the delegate constructor as a method group, so its signature must
      // fit UnaryServerMethod for this request and reply pair.
      serviceBinder.AddMethod(__Method_IsRedundancyServerLinux, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.IsRedundancyServerLinuxRequest, global::GrpcProto.Protos.IsRedundancyServerLinuxReply>(serviceImpl.IsRedundancyServerLinux));
      // SynchronizeTagValue is registered as unary, so a client call carries exactly one
      // SynchronizeTagValueRequest and gets exactly one SynchronizeTagValueReply.
      serviceBinder.AddMethod(__Method_SynchronizeTagValue, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.SynchronizeTagValueRequest, global::GrpcProto.Protos.SynchronizeTagValueReply>(serviceImpl.SynchronizeTagValue));
      serviceBinder.AddMethod(__Method_SendTagValues, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.SendTagValuesRequest, global::GrpcProto.Protos.SendTagValuesReply>(serviceImpl.SendTagValues));
      serviceBinder.AddMethod(__Method_ProcessTagValues, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.ProcessTagValuesRequest, global::GrpcProto.Protos.ProcessTagValuesReply>(serviceImpl.ProcessTagValues));
      // The three dynamic-tag RPCs on this line and the next two are registered separately, each
      // with its own request and reply types.
      serviceBinder.AddMethod(__Method_AddDynamicTagToRedundant, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.AddDynamicTagToRedundantRequest, global::GrpcProto.Protos.AddDynamicTagToRedundantReply>(serviceImpl.AddDynamicTagToRedundant));
      serviceBinder.AddMethod(__Method_ClearDynamicTagToRedundant, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.ClearDynamicTagToRedundantRequest, global::GrpcProto.Protos.ClearDynamicTagToRedundantReply>(serviceImpl.ClearDynamicTagToRedundant));
      serviceBinder.AddMethod(__Method_RemoveDynamicTagToRedundant, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.RemoveDynamicTagToRedundantRequest, global::GrpcProto.Protos.RemoveDynamicTagToRedundantReply>(serviceImpl.RemoveDynamicTagToRedundant));
      // UploadHistoryFile is unary, so an upload arrives as one request message, not as a client
      // stream.
      serviceBinder.AddMethod(__Method_UploadHistoryFile, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.UploadHistoryFileRequest, global::GrpcProto.Protos.UploadHistoryFileReply>(serviceImpl.UploadHistoryFile));
      serviceBinder.AddMethod(__Method_GetHistoryFilesNames, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetHistoryFilesNamesRequest, global::GrpcProto.Protos.GetHistoryFilesNamesReply>(serviceImpl.GetHistoryFilesNames));
      // This is the first server-streaming registration. The delegate is
      // ServerStreamingServerMethod, and the handler it wraps is
      // DownloadParcialHistoryFilesStream, not a method named like the RPC itself. Such a handler
      // receives the request, a stream writer for DownloadParcialHistoryFilesReply messages, and
      // the call context, and it may write any number of replies before it completes.
      serviceBinder.AddMethod(__Method_DownloadParcialHistoryFiles, serviceImpl == null ? null : new grpc::ServerStreamingServerMethod<global::GrpcProto.Protos.DownloadParcialHistoryFilesRequest, global::GrpcProto.Protos.DownloadParcialHistoryFilesReply>(serviceImpl.DownloadParcialHistoryFilesStream));
      // Server-streaming like the line above, bound to DownloadHistoryFilesStream. Renaming that
      // handler means changing this method-group reference as well.
      serviceBinder.AddMethod(__Method_DownloadHistoryFiles, serviceImpl == null ? null : new grpc::ServerStreamingServerMethod<global::GrpcProto.Protos.DownloadHistoryFilesRequest, global::GrpcProto.Protos.DownloadHistoryFilesReply>(serviceImpl.DownloadHistoryFilesStream));
      // Back to a unary delegate. The streaming registrations are only those on this line's
      // neighbours 29 and 30, and on 33, 35 and 49.
      serviceBinder.AddMethod(__Method_GetProprietaryFilesInfo, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetProprietaryFilesInfoRequest, global::GrpcProto.Protos.GetProprietaryFilesInfoReply>(serviceImpl.GetProprietaryFilesInfo));
      serviceBinder.AddMethod(__Method_UploadAlarmHistoryFile, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.UploadAlarmHistoryFileRequest, global::GrpcProto.Protos.UploadAlarmHistoryFileReply>(serviceImpl.UploadAlarmHistoryFile));
      // Server-streaming, bound to DownloadAlarmFilesStream. The matching upload on the previous
      // line is unary.
      serviceBinder.AddMethod(__Method_DownloadAlarmFiles, serviceImpl == null ? null : new grpc::ServerStreamingServerMethod<global::GrpcProto.Protos.DownloadAlarmFilesRequest, global::GrpcProto.Protos.DownloadAlarmFilesReply>(serviceImpl.DownloadAlarmFilesStream));
      serviceBinder.AddMethod(__Method_UploadEventHistoryFile, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.UploadEventHistoryFileRequest, global::GrpcProto.Protos.UploadEventHistoryFileReply>(serviceImpl.UploadEventHistoryFile));
      // Server-streaming, bound to DownloadEventFilesStream, following the same upload-unary and
      // download-streaming split as the alarm RPCs.
      serviceBinder.AddMethod(__Method_DownloadEventFiles, serviceImpl == null ? null : new grpc::ServerStreamingServerMethod<global::GrpcProto.Protos.DownloadEventFilesRequest, global::GrpcProto.Protos.DownloadEventFilesReply>(serviceImpl.DownloadEventFilesStream));
      // GetRunningProjectInfo and GetRunningProjectName on the next line are distinct RPCs with
      // their own descriptors and message types.
      serviceBinder.AddMethod(__Method_GetRunningProjectInfo, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetRunningProjectInfoRequest, global::GrpcProto.Protos.GetRunningProjectInfoReply>(serviceImpl.GetRunningProjectInfo));
      serviceBinder.AddMethod(__Method_GetRunningProjectName, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetRunningProjectNameRequest, global::GrpcProto.Protos.GetRunningProjectNameReply>(serviceImpl.GetRunningProjectName));
      serviceBinder.AddMethod(__Method_SetProjectName, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.SetProjectNameRequest, global::GrpcProto.Protos.SetProjectNameReply>(serviceImpl.SetProjectName));
      serviceBinder.AddMethod(__Method_SetProjectsPath, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.SetProjectsPathRequest, global::GrpcProto.Protos.SetProjectsPathReply>(serviceImpl.SetProjectsPath));
      // SaveProject and LoadProject are both unary, so each exchange is a single request and a
      // single reply.
      serviceBinder.AddMethod(__Method_SaveProject, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.SaveProjectRequest, global::GrpcProto.Protos.SaveProjectReply>(serviceImpl.SaveProject));
      serviceBinder.AddMethod(__Method_LoadProject, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.LoadProjectRequest, global::GrpcProto.Protos.LoadProjectReply>(serviceImpl.LoadProject));
      serviceBinder.AddMethod(__Method_GetLastProject, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetLastProjectRequest, global::GrpcProto.Protos.GetLastProjectReply>(serviceImpl.GetLastProject));
      // The RPC, its message types and its handler are all spelled DownloadRedudancyProject. The
      // descriptor field and the handler must keep this exact spelling for the line to compile.
      serviceBinder.AddMethod(__Method_DownloadRedudancyProject, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.DownloadRedudancyProjectRequest, global::GrpcProto.Protos.DownloadRedudancyProjectReply>(serviceImpl.DownloadRedudancyProject));
      serviceBinder.AddMethod(__Method_RequestRedundancyProject, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.RequestRedundancyProjectRequest, global::GrpcProto.Protos.RequestRedundancyProjectReply>(serviceImpl.RequestRedundancyProject));
      // SendProjectSettings and GetProjectSettings are registered separately, each with its own
      // request and reply types.
      serviceBinder.AddMethod(__Method_SendProjectSettings, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.SendProjectSettingsRequest, global::GrpcProto.Protos.SendProjectSettingsReply>(serviceImpl.SendProjectSettings));
      serviceBinder.AddMethod(__Method_GetProjectSettings, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetProjectSettingsRequest, global::GrpcProto.Protos.GetProjectSettingsReply>(serviceImpl.GetProjectSettings));
      serviceBinder.AddMethod(__Method_SetLoggerPath, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.SetLoggerPathRequest, global::GrpcProto.Protos.SetLoggerPathReply>(serviceImpl.SetLoggerPath));
      // UploadRecipeFile is unary, while its download counterpart on the next line streams.
      serviceBinder.AddMethod(__Method_UploadRecipeFile, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.UploadRecipeFileRequest, global::GrpcProto.Protos.UploadRecipeFileReply>(serviceImpl.UploadRecipeFile));
      // Server-streaming, bound to DownloadRecipeFilesStream, the last of the five streaming
      // registrations.
      serviceBinder.AddMethod(__Method_DownloadRecipeFiles, serviceImpl == null ? null : new grpc::ServerStreamingServerMethod<global::GrpcProto.Protos.DownloadRecipeFilesRequest, global::GrpcProto.Protos.DownloadRecipeFilesReply>(serviceImpl.DownloadRecipeFilesStream));
      // Last registration. BindService returns nothing, so any use of the registrations happens
      // inside the binder that was passed in.
      serviceBinder.AddMethod(__Method_GetRedundancyLicenseInfo, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetRedundancyLicenseInfoRequest, global::GrpcProto.Protos.GetRedundancyLicenseInfoReply>(serviceImpl.GetRedundancyLicenseInfo));
    }

  }
}
#endregion
