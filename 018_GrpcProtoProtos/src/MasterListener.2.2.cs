#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace GrpcProto.Protos {
  /// <summary>
  ///!- INTERFAZ del nodo maestro -!
  /// </summary>
  public static partial class MasterListener
  {
    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    public static grpc::ServerServiceDefinition BindService(MasterListenerBase serviceImpl)
    {
      // Each AddMethod call pairs a method descriptor, which holds the full method name and the
      // request and response marshallers, with a delegate bound to serviceImpl. Grpc.Core picks
      // the AddMethod overload that matches the delegate's signature, so unary methods and the
      // streaming upload and download methods each get the right kind of call handler. Build then
      // produces the finished definition. A method that is left out of this chain is not served,
      // even if MasterListenerBase implements it.
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_SetMasterServer, serviceImpl.SetMasterServer)
          .AddMethod(__Method_StopRedundancyServer, serviceImpl.StopRedundancyServer)
          .AddMethod(__Method_HasMasterConfigured, serviceImpl.HasMasterConfigured)
          .AddMethod(__Method_ServerStatus, serviceImpl.ServerStatus)
          .AddMethod(__Method_GetServerVersion, serviceImpl.GetServerVersion)
          .AddMethod(__Method_IsRedundancyServerLinux, serviceImpl.IsRedundancyServerLinux)
          .AddMethod(__Method_SynchronizeTagValue, serviceImpl.SynchronizeTagValue)
          .AddMethod(__Method_SendTagValues, serviceImpl.SendTagValues)
          .AddMethod(__Method_ProcessTagValues, serviceImpl.ProcessTagValues)
          .AddMethod(__Method_AddDynamicTagToRedundant, serviceImpl.AddDynamicTagToRedundant)
          .AddMethod(__Method_ClearDynamicTagToRedundant, serviceImpl.ClearDynamicTagToRedundant)
          .AddMethod(__Method_RemoveDynamicTagToRedundant, serviceImpl.RemoveDynamicTagToRedundant)
          .AddMethod(__Method_UploadHistoryFile, serviceImpl.UploadHistoryFile)
          .AddMethod(__Method_GetHistoryFilesNames, serviceImpl.GetHistoryFilesNames)
          .AddMethod(__Method_DownloadParcialHistoryFilesStream, serviceImpl.DownloadParcialHistoryFilesStream)
          .AddMethod(__Method_DownloadHistoryFilesStream, serviceImpl.DownloadHistoryFilesStream)
          .AddMethod(__Method_GetProprietaryFilesInfo, serviceImpl.GetProprietaryFilesInfo)
          .AddMethod(__Method_UploadAlarmHistoryFile, serviceImpl.UploadAlarmHistoryFile)
          .AddMethod(__Method_DownloadAlarmFilesStream, serviceImpl.DownloadAlarmFilesStream)
          .AddMethod(__Method_UploadEventHistoryFile, serviceImpl.UploadEventHistoryFile)
          .AddMethod(__Method_DownloadEventFilesStream, serviceImpl.DownloadEventFilesStream)
          .AddMethod(__Method_GetRunningProjectInfo, serviceImpl.GetRunningProjectInfo)
          .AddMethod(__Method_GetRunningProjectName, serviceImpl.GetRunningProjectName)
          .AddMethod(__Method_SetProjectName, serviceImpl.SetProjectName)
          .AddMethod(__Method_SetProjectsPath, serviceImpl.SetProjectsPath)
          .AddMethod(__Method_SaveProject, serviceImpl.SaveProject)
          .AddMethod(__Method_LoadProject, serviceImpl.LoadProject)
          .AddMethod(__Method_GetLastProject, serviceImpl.GetLastProject)
          .AddMethod(__Method_DownloadRedudancyProject, serviceImpl.DownloadRedudancyProject)
          .AddMethod(__Method_RequestRedundancyProject, serviceImpl.RequestRedundancyProject)
          .AddMethod(__Method_SendProjectSettings, serviceImpl.SendProjectSettings)
          .AddMethod(__Method_GetProjectSettings, serviceImpl.GetProjectSettings)
          .AddMethod(__Method_SetLoggerPath, serviceImpl.SetLoggerPath)
          .AddMethod(__Method_UploadRecipeFile, serviceImpl.UploadRecipeFile)
          .AddMethod(__Method_DownloadRecipeFilesStream, serviceImpl.DownloadRecipeFilesStream)
          .Build();
    }

  }
}
#endregion
