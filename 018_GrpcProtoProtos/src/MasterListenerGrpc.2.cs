#pragma warning disable 0414, 1591, 8981
#region Designer generated code

using grpc = global::Grpc.Core;

namespace GrpcProto.Protos {
  public static partial class MasterListener
  {
    // Client-side stub for the service
    public partial class MasterListenerClient : grpc::ClientBase<MasterListenerClient>
    {
      #region MasterListenerClient
[System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
public virtual global::GrpcProto.Protos.GetServerVersionReply GetServerVersion(global::GrpcProto.Protos.GetServerVersionRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
{
  return GetServerVersion(request, new grpc::CallOptions(headers, deadline, cancellationToken));
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
public virtual global::GrpcProto.Protos.GetServerVersionReply GetServerVersion(global::GrpcProto.Protos.GetServerVersionRequest request, grpc::CallOptions options)
{
  return CallInvoker.BlockingUnaryCall(__Method_GetServerVersion, null, options, request);
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetServerVersionReply> GetServerVersionAsync(global::GrpcProto.Protos.GetServerVersionRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
{
  return GetServerVersionAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetServerVersionReply> GetServerVersionAsync(global::GrpcProto.Protos.GetServerVersionRequest request, grpc::CallOptions options)
{
  return CallInvoker.AsyncUnaryCall(__Method_GetServerVersion, null, options, request);
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
public virtual global::GrpcProto.Protos.IsRedundancyServerLinuxReply IsRedundancyServerLinux(global::GrpcProto.Protos.IsRedundancyServerLinuxRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
{
  return IsRedundancyServerLinux(request, new grpc::CallOptions(headers, deadline, cancellationToken));
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
public virtual global::GrpcProto.Protos.IsRedundancyServerLinuxReply IsRedundancyServerLinux(global::GrpcProto.Protos.IsRedundancyServerLinuxRequest request, grpc::CallOptions options)
{
  return CallInvoker.BlockingUnaryCall(__Method_IsRedundancyServerLinux, null, options, request);
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.IsRedundancyServerLinuxReply> IsRedundancyServerLinuxAsync(global::GrpcProto.Protos.IsRedundancyServerLinuxRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
{
  return IsRedundancyServerLinuxAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.IsRedundancyServerLinuxReply> IsRedundancyServerLinuxAsync(global::GrpcProto.Protos.IsRedundancyServerLinuxRequest request, grpc::CallOptions options)
{
  return CallInvoker.AsyncUnaryCall(__Method_IsRedundancyServerLinux, null, options, request);
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
public virtual global::GrpcProto.Protos.SynchronizeTagValueReply SynchronizeTagValue(global::GrpcProto.Protos.SynchronizeTagValueRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
{
  return SynchronizeTagValue(request, new grpc::CallOptions(headers, deadline, cancellationToken));
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
public virtual global::GrpcProto.Protos.SynchronizeTagValueReply SynchronizeTagValue(global::GrpcProto.Protos.SynchronizeTagValueRequest request, grpc::CallOptions options)
{
  return CallInvoker.BlockingUnaryCall(__Method_SynchronizeTagValue, null, options, request);
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SynchronizeTagValueReply> SynchronizeTagValueAsync(global::GrpcProto.Protos.SynchronizeTagValueRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
{
  return SynchronizeTagValueAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SynchronizeTagValueReply> SynchronizeTagValueAsync(global::GrpcProto.Protos.SynchronizeTagValueRequest request, grpc::CallOptions options)
{
  return CallInvoker.AsyncUnaryCall(__Method_SynchronizeTagValue, null, options, request);
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
public virtual global::GrpcProto.Protos.SendTagValuesReply SendTagValues(global::GrpcProto.Protos.SendTagValuesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
{
  return SendTagValues(request, new grpc::CallOptions(headers, deadline, cancellationToken));
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
public virtual global::GrpcProto.Protos.SendTagValuesReply SendTagValues(global::GrpcProto.Protos.SendTagValuesRequest request, grpc::CallOptions options)
{
  return CallInvoker.BlockingUnaryCall(__Method_SendTagValues, null, options, request);
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SendTagValuesReply> SendTagValuesAsync(global::GrpcProto.Protos.SendTagValuesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
{
  return SendTagValuesAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SendTagValuesReply> SendTagValuesAsync(global::GrpcProto.Protos.SendTagValuesRequest request, grpc::CallOptions options)
{
  return CallInvoker.AsyncUnaryCall(__Method_SendTagValues, null, options, request);
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
public virtual global::GrpcProto.Protos.ProcessTagValuesReply ProcessTagValues(global::GrpcProto.Protos.ProcessTagValuesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
{
  return ProcessTagValues(request, new grpc::CallOptions(headers, deadline, cancellationToken));
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
public virtual global::GrpcProto.Protos.ProcessTagValuesReply ProcessTagValues(global::GrpcProto.Protos.ProcessTagValuesRequest request, grpc::CallOptions options)
{
  return CallInvoker.BlockingUnaryCall(__Method_ProcessTagValues, null, options, request);
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ProcessTagValuesReply> ProcessTagValuesAsync(global::GrpcProto.Protos.ProcessTagValuesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
{
  return ProcessTagValuesAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ProcessTagValuesReply> ProcessTagValuesAsync(global::GrpcProto.Protos.ProcessTagValuesRequest request, grpc::CallOptions options)
{
  return CallInvoker.AsyncUnaryCall(__Method_ProcessTagValues, null, options, request);
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
public virtual global::GrpcProto.Protos.AddDynamicTagToRedundantReply AddDynamicTagToRedundant(global::GrpcProto.Protos.AddDynamicTagToRedundantRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
{
  return AddDynamicTagToRedundant(request, new grpc::CallOptions(headers, deadline, cancellationToken));
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
public virtual global::GrpcProto.Protos.AddDynamicTagToRedundantReply AddDynamicTagToRedundant(global::GrpcProto.Protos.AddDynamicTagToRedundantRequest request, grpc::CallOptions options)
{
  return CallInvoker.BlockingUnaryCall(__Method_AddDynamicTagToRedundant, null, options, request);
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.AddDynamicTagToRedundantReply> AddDynamicTagToRedundantAsync(global::GrpcProto.Protos.AddDynamicTagToRedundantRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
{
  return AddDynamicTagToRedundantAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.AddDynamicTagToRedundantReply> AddDynamicTagToRedundantAsync(global::GrpcProto.Protos.AddDynamicTagToRedundantRequest request, grpc::CallOptions options)
{
  return CallInvoker.AsyncUnaryCall(__Method_AddDynamicTagToRedundant, null, options, request);
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
public virtual global::GrpcProto.Protos.ClearDynamicTagToRedundantReply ClearDynamicTagToRedundant(global::GrpcProto.Protos.ClearDynamicTagToRedundantRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
{
  return ClearDynamicTagToRedundant(request, new grpc::CallOptions(headers, deadline, cancellationToken));
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
public virtual global::GrpcProto.Protos.ClearDynamicTagToRedundantReply ClearDynamicTagToRedundant(global::GrpcProto.Protos.ClearDynamicTagToRedundantRequest request, grpc::CallOptions options)
{
  return CallInvoker.BlockingUnaryCall(__Method_ClearDynamicTagToRedundant, null, options, request);
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ClearDynamicTagToRedundantReply> ClearDynamicTagToRedundantAsync(global::GrpcProto.Protos.ClearDynamicTagToRedundantRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
{
  return ClearDynamicTagToRedundantAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ClearDynamicTagToRedundantReply> ClearDynamicTagToRedundantAsync(global::GrpcProto.Protos.ClearDynamicTagToRedundantRequest request, grpc::CallOptions options)
{
  return CallInvoker.AsyncUnaryCall(__Method_ClearDynamicTagToRedundant, null, options, request);
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
public virtual global::GrpcProto.Protos.RemoveDynamicTagToRedundantReply RemoveDynamicTagToRedundant(global::GrpcProto.Protos.RemoveDynamicTagToRedundantRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
{
  return RemoveDynamicTagToRedundant(request, new grpc::CallOptions(headers, deadline, cancellationToken));
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
public virtual global::GrpcProto.Protos.RemoveDynamicTagToRedundantReply RemoveDynamicTagToRedundant(global::GrpcProto.Protos.RemoveDynamicTagToRedundantRequest request, grpc::CallOptions options)
{
  return CallInvoker.BlockingUnaryCall(__Method_RemoveDynamicTagToRedundant, null, options, request);
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.RemoveDynamicTagToRedundantReply> RemoveDynamicTagToRedundantAsync(global::GrpcProto.Protos.RemoveDynamicTagToRedundantRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
{
  return RemoveDynamicTagToRedundantAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.RemoveDynamicTagToRedundantReply> RemoveDynamicTagToRedundantAsync(global::GrpcProto.Protos.RemoveDynamicTagToRedundantRequest request, grpc::CallOptions options)
{
  return CallInvoker.AsyncUnaryCall(__Method_RemoveDynamicTagToRedundant, null, options, request);
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
public virtual global::GrpcProto.Protos.UploadHistoryFileReply UploadHistoryFile(global::GrpcProto.Protos.UploadHistoryFileRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
{
  return UploadHistoryFile(request, new grpc::CallOptions(headers, deadline, cancellationToken));
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
public virtual global::GrpcProto.Protos.UploadHistoryFileReply UploadHistoryFile(global::GrpcProto.Protos.UploadHistoryFileRequest request, grpc::CallOptions options)
{
  return CallInvoker.BlockingUnaryCall(__Method_UploadHistoryFile, null, options, request);
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.UploadHistoryFileReply> UploadHistoryFileAsync(global::GrpcProto.Protos.UploadHistoryFileRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
{
  return UploadHistoryFileAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.UploadHistoryFileReply> UploadHistoryFileAsync(global::GrpcProto.Protos.UploadHistoryFileRequest request, grpc::CallOptions options)
{
  return CallInvoker.AsyncUnaryCall(__Method_UploadHistoryFile, null, options, request);
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
public virtual global::GrpcProto.Protos.GetHistoryFilesNamesReply GetHistoryFilesNames(global::GrpcProto.Protos.GetHistoryFilesNamesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
{
  return GetHistoryFilesNames(request, new grpc::CallOptions(headers, deadline, cancellationToken));
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
public virtual global::GrpcProto.Protos.GetHistoryFilesNamesReply GetHistoryFilesNames(global::GrpcProto.Protos.GetHistoryFilesNamesRequest request, grpc::CallOptions options)
{
  return CallInvoker.BlockingUnaryCall(__Method_GetHistoryFilesNames, null, options, request);
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetHistoryFilesNamesReply> GetHistoryFilesNamesAsync(global::GrpcProto.Protos.GetHistoryFilesNamesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
{
  return GetHistoryFilesNamesAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetHistoryFilesNamesReply> GetHistoryFilesNamesAsync(global::GrpcProto.Protos.GetHistoryFilesNamesRequest request, grpc::CallOptions options)
{
  return CallInvoker.AsyncUnaryCall(__Method_GetHistoryFilesNames, null, options, request);
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
public virtual grpc::AsyncServerStreamingCall<global::GrpcProto.Protos.DownloadParcialHistoryFilesReply> DownloadParcialHistoryFilesStream(global::GrpcProto.Protos.DownloadParcialHistoryFilesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
{
  return DownloadParcialHistoryFilesStream(request, new grpc::CallOptions(headers, deadline, cancellationToken));
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
public virtual grpc::AsyncServerStreamingCall<global::GrpcProto.Protos.DownloadParcialHistoryFilesReply> DownloadParcialHistoryFilesStream(global::GrpcProto.Protos.DownloadParcialHistoryFilesRequest request, grpc::CallOptions options)
{
  return CallInvoker.AsyncServerStreamingCall(__Method_DownloadParcialHistoryFilesStream, null, options, request);
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
public virtual grpc::AsyncServerStreamingCall<global::GrpcProto.Protos.DownloadHistoryFilesReply> DownloadHistoryFilesStream(global::GrpcProto.Protos.DownloadHistoryFilesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
{
  return DownloadHistoryFilesStream(request, new grpc::CallOptions(headers, deadline, cancellationToken));
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
public virtual grpc::AsyncServerStreamingCall<global::GrpcProto.Protos.DownloadHistoryFilesReply> DownloadHistoryFilesStream(global::GrpcProto.Protos.DownloadHistoryFilesRequest request, grpc::CallOptions options)
{
  return CallInvoker.AsyncServerStreamingCall(__Method_DownloadHistoryFilesStream, null, options, request);
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
public virtual global::GrpcProto.Protos.GetProprietaryFilesInfoReply GetProprietaryFilesInfo(global::GrpcProto.Protos.GetProprietaryFilesInfoRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
{
  return GetProprietaryFilesInfo(request, new grpc::CallOptions(headers, deadline, cancellationToken));
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
public virtual global::GrpcProto.Protos.GetProprietaryFilesInfoReply GetProprietaryFilesInfo(global::GrpcProto.Protos.GetProprietaryFilesInfoRequest request, grpc::CallOptions options)
{
  return CallInvoker.BlockingUnaryCall(__Method_GetProprietaryFilesInfo, null, options, request);
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetProprietaryFilesInfoReply> GetProprietaryFilesInfoAsync(global::GrpcProto.Protos.GetProprietaryFilesInfoRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
{
  return GetProprietaryFilesInfoAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetProprietaryFilesInfoReply> GetProprietaryFilesInfoAsync(global::GrpcProto.Protos.GetProprietaryFilesInfoRequest request, grpc::CallOptions options)
{
  return CallInvoker.AsyncUnaryCall(__Method_GetProprietaryFilesInfo, null, options, request);
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
public virtual global::GrpcProto.Protos.UploadAlarmHistoryFileReply UploadAlarmHistoryFile(global::GrpcProto.Protos.UploadAlarmHistoryFileRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
{
  return UploadAlarmHistoryFile(request, new grpc::CallOptions(headers, deadline, cancellationToken));
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
public virtual global::GrpcProto.Protos.UploadAlarmHistoryFileReply UploadAlarmHistoryFile(global::GrpcProto.Protos.UploadAlarmHistoryFileRequest request, grpc::CallOptions options)
{
  return CallInvoker.BlockingUnaryCall(__Method_UploadAlarmHistoryFile, null, options, request);
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.UploadAlarmHistoryFileReply> UploadAlarmHistoryFileAsync(global::GrpcProto.Protos.UploadAlarmHistoryFileRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
{
  return UploadAlarmHistoryFileAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.UploadAlarmHistoryFileReply> UploadAlarmHistoryFileAsync(global::GrpcProto.Protos.UploadAlarmHistoryFileRequest request, grpc::CallOptions options)
{
  return CallInvoker.AsyncUnaryCall(__Method_UploadAlarmHistoryFile, null, options, request);
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
public virtual grpc::AsyncServerStreamingCall<global::GrpcProto.Protos.DownloadAlarmFilesReply> DownloadAlarmFilesStream(global::GrpcProto.Protos.DownloadAlarmFilesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
{
  return DownloadAlarmFilesStream(request, new grpc::CallOptions(headers, deadline, cancellationToken));
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
public virtual grpc::AsyncServerStreamingCall<global::GrpcProto.Protos.DownloadAlarmFilesReply> DownloadAlarmFilesStream(global::GrpcProto.Protos.DownloadAlarmFilesRequest request, grpc::CallOptions options)
{
  return CallInvoker.AsyncServerStreamingCall(__Method_DownloadAlarmFilesStream, null, options, request);
}
      #endregion
    }

  }
}
#endregion
