/*
 * Builds the server-side gRPC service definition for a master/redundancy listener. BindService
 * takes one implementation object derived from MasterListenerBase and pairs each static method
 * descriptor of the class with the matching handler method on that object. The handlers cover
 * project, settings, history, alarm, event, recipe and tag-value transfer. The resulting
 * ServerServiceDefinition is what a gRPC server registers, so every call the server routes to this
 * service ends in a method of serviceImpl.
 */
#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace GrpcProto.Protos {
  public static partial class MasterListener
  {
    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    public static grpc::ServerServiceDefinition BindService(MasterListenerBase serviceImpl)
    {
      // The handlers are passed as method groups, so the C# compiler picks each AddMethod overload
      // from the handler's signature. That means each descriptor's request and response types must
      // match its handler, or the code will not compile. Build ends the chain and returns the
      // finished definition; this method creates a new builder on every call.
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(ctyDlcXOVyD, serviceImpl.SetMasterServer)
          .AddMethod(ORoDlk6D7Fm, serviceImpl.StopRedundancyServer)
          .AddMethod(BqADltsUulu, serviceImpl.HasMasterConfigured)
          .AddMethod(pf9DlPZE6kk, serviceImpl.ServerStatus)
          .AddMethod(bHqDleqZVU1, serviceImpl.GetServerVersion)
          .AddMethod(BeRDlm9XLRr, serviceImpl.IsRedundancyServerLinux)
          .AddMethod(EGlDlUIpKaG, serviceImpl.SynchronizeTagValue)
          .AddMethod(i6nDlvXvrwR, serviceImpl.SendTagValues)
          .AddMethod(nD9DlLfTvwv, serviceImpl.ProcessTagValues)
          .AddMethod(YkZDlxyxxni, serviceImpl.AddDynamicTagToRedundant)
          .AddMethod(NxPDlyeC65p, serviceImpl.ClearDynamicTagToRedundant)
          .AddMethod(AmZDlbyPVgo, serviceImpl.RemoveDynamicTagToRedundant)
          .AddMethod(duSDl1lvPAT, serviceImpl.UploadHistoryFile)
          .AddMethod(qtGDlGMIcWB, serviceImpl.GetHistoryFilesNames)
          .AddMethod(xGSDlRPbTVV, serviceImpl.DownloadParcialHistoryFilesStream)
          .AddMethod(CviDlpAFdeq, serviceImpl.DownloadHistoryFilesStream)
          .AddMethod(NqODls1xjSc, serviceImpl.GetProprietaryFilesInfo)
          .AddMethod(RGsDlZwB2du, serviceImpl.UploadAlarmHistoryFile)
          .AddMethod(v7MDl80gld6, serviceImpl.DownloadAlarmFilesStream)
          .AddMethod(brjDl3aPxW8, serviceImpl.UploadEventHistoryFile)
          .AddMethod(M0bDlrgjPee, serviceImpl.DownloadEventFilesStream)
          .AddMethod(YC4DlWxWDZ0, serviceImpl.GetRunningProjectInfo)
          .AddMethod(dFfDldK43Fo, serviceImpl.GetRunningProjectName)
          .AddMethod(vW2Dl6RuTtR, serviceImpl.SetProjectName)
          .AddMethod(LEsDljxVaRN, serviceImpl.SetProjectsPath)
          .AddMethod(fUEDl92xPEv, serviceImpl.SaveProject)
          .AddMethod(TqaDlBPoVK2, serviceImpl.LoadProject)
          .AddMethod(xuSDlngPxUV, serviceImpl.GetLastProject)
          .AddMethod(axPDlAE3KEP, serviceImpl.DownloadRedudancyProject)
          .AddMethod(pcMDlqS4bND, serviceImpl.RequestRedundancyProject)
          .AddMethod(Tt0DlJx7oje, serviceImpl.SendProjectSettings)
          .AddMethod(hubDlV9dc6Z, serviceImpl.GetProjectSettings)
          .AddMethod(xCnDlQeEf16, serviceImpl.SetLoggerPath)
          .AddMethod(vTiDlKbuNVe, serviceImpl.UploadRecipeFile)
          .AddMethod(h3fDlz36RT2, serviceImpl.DownloadRecipeFilesStream)
          .AddMethod(dF3D5fA6R2O, serviceImpl.GetRedundancyLicenseInfo).Build();
    }
  }
}
#endregion
