#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace GrpcProto.Protos {
    public static partial class MasterListener
    {
        [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
        private static class __Helper_MessageCache<T>
        {
            public static readonly bool IsBufferMessage = global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(global::Google.Protobuf.IBufferMessage)).IsAssignableFrom(typeof(T));
        }

        #region client
        public partial class MasterListenerClient : grpc::ClientBase<MasterListenerClient>
        {
            /// <summary>Creates a new client for MasterListener</summary>
            /// <param name="channel">The channel to use to make remote calls.</param>
            [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public MasterListenerClient(grpc::ChannelBase channel) : base(channel)
            {
            }
            /// <summary>Creates a new client for MasterListener that uses a custom <c>CallInvoker</c>.</summary>
            /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
            [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public MasterListenerClient(grpc::CallInvoker callInvoker) : base(callInvoker)
            {
            }
            /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
            [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            protected MasterListenerClient() : base()
            {
            }
            /// <summary>Protected constructor to allow creation of configured clients.</summary>
            /// <param name="configuration">The client configuration.</param>
            [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            protected MasterListenerClient(ClientBaseConfiguration configuration) : base(configuration)
            {
            }

            [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::GrpcProto.Protos.SetMasterServerReply SetMasterServer(global::GrpcProto.Protos.SetMasterServerRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
            {
                return SetMasterServer(request, new grpc::CallOptions(headers, deadline, cancellationToken));
            }
            [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::GrpcProto.Protos.SetMasterServerReply SetMasterServer(global::GrpcProto.Protos.SetMasterServerRequest request, grpc::CallOptions options)
            {
                return CallInvoker.BlockingUnaryCall(__Method_SetMasterServer, null, options, request);
            }
            [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SetMasterServerReply> SetMasterServerAsync(global::GrpcProto.Protos.SetMasterServerRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
            {
                return SetMasterServerAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
            }
            [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SetMasterServerReply> SetMasterServerAsync(global::GrpcProto.Protos.SetMasterServerRequest request, grpc::CallOptions options)
            {
                return CallInvoker.AsyncUnaryCall(__Method_SetMasterServer, null, options, request);
            }
            [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::GrpcProto.Protos.StopRedundancyServerReply StopRedundancyServer(global::GrpcProto.Protos.StopRedundancyServerRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
            {
                return StopRedundancyServer(request, new grpc::CallOptions(headers, deadline, cancellationToken));
            }
            [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::GrpcProto.Protos.StopRedundancyServerReply StopRedundancyServer(global::GrpcProto.Protos.StopRedundancyServerRequest request, grpc::CallOptions options)
            {
                return CallInvoker.BlockingUnaryCall(__Method_StopRedundancyServer, null, options, request);
            }
            [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.StopRedundancyServerReply> StopRedundancyServerAsync(global::GrpcProto.Protos.StopRedundancyServerRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
            {
                return StopRedundancyServerAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
            }
            [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.StopRedundancyServerReply> StopRedundancyServerAsync(global::GrpcProto.Protos.StopRedundancyServerRequest request, grpc::CallOptions options)
            {
                return CallInvoker.AsyncUnaryCall(__Method_StopRedundancyServer, null, options, request);
            }
            [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::GrpcProto.Protos.HasMasterConfiguredReply HasMasterConfigured(global::GrpcProto.Protos.HasMasterConfiguredRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
            {
                return HasMasterConfigured(request, new grpc::CallOptions(headers, deadline, cancellationToken));
            }
            [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::GrpcProto.Protos.HasMasterConfiguredReply HasMasterConfigured(global::GrpcProto.Protos.HasMasterConfiguredRequest request, grpc::CallOptions options)
            {
                return CallInvoker.BlockingUnaryCall(__Method_HasMasterConfigured, null, options, request);
            }
            [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.HasMasterConfiguredReply> HasMasterConfiguredAsync(global::GrpcProto.Protos.HasMasterConfiguredRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
            {
                return HasMasterConfiguredAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
            }
            [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.HasMasterConfiguredReply> HasMasterConfiguredAsync(global::GrpcProto.Protos.HasMasterConfiguredRequest request, grpc::CallOptions options)
            {
                return CallInvoker.AsyncUnaryCall(__Method_HasMasterConfigured, null, options, request);
            }
            [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::GrpcProto.Protos.ServerStatusReply ServerStatus(global::GrpcProto.Protos.ServerStatusRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
            {
                return ServerStatus(request, new grpc::CallOptions(headers, deadline, cancellationToken));
            }
            [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::GrpcProto.Protos.ServerStatusReply ServerStatus(global::GrpcProto.Protos.ServerStatusRequest request, grpc::CallOptions options)
            {
                return CallInvoker.BlockingUnaryCall(__Method_ServerStatus, null, options, request);
            }
        }
        #endregion

        #region server
        /// <summary>Base class for server-side implementations of MasterListener</summary>
        [grpc::BindServiceMethod(typeof(MasterListener), "BindService")]
        public abstract class MasterListenerBase
        {
            [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.SetMasterServerReply> SetMasterServer(global::GrpcProto.Protos.SetMasterServerRequest request, grpc::ServerCallContext context)
            {
                throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
            }

            [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.StopRedundancyServerReply> StopRedundancyServer(global::GrpcProto.Protos.StopRedundancyServerRequest request, grpc::ServerCallContext context)
            {
                throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
            }

            [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.HasMasterConfiguredReply> HasMasterConfigured(global::GrpcProto.Protos.HasMasterConfiguredRequest request, grpc::ServerCallContext context)
            {
                throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
            }

            [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.ServerStatusReply> ServerStatus(global::GrpcProto.Protos.ServerStatusRequest request, grpc::ServerCallContext context)
            {
                throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
            }

            [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetServerVersionReply> GetServerVersion(global::GrpcProto.Protos.GetServerVersionRequest request, grpc::ServerCallContext context)
            {
                throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
            }

            [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.IsRedundancyServerLinuxReply> IsRedundancyServerLinux(global::GrpcProto.Protos.IsRedundancyServerLinuxRequest request, grpc::ServerCallContext context)
            {
                throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
            }

            [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.SynchronizeTagValueReply> SynchronizeTagValue(global::GrpcProto.Protos.SynchronizeTagValueRequest request, grpc::ServerCallContext context)
            {
                throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
            }

            [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.SendTagValuesReply> SendTagValues(global::GrpcProto.Protos.SendTagValuesRequest request, grpc::ServerCallContext context)
            {
                throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
            }

            [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.ProcessTagValuesReply> ProcessTagValues(global::GrpcProto.Protos.ProcessTagValuesRequest request, grpc::ServerCallContext context)
            {
                throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
            }

            [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.AddDynamicTagToRedundantReply> AddDynamicTagToRedundant(global::GrpcProto.Protos.AddDynamicTagToRedundantRequest request, grpc::ServerCallContext context)
            {
                throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
            }

            [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.ClearDynamicTagToRedundantReply> ClearDynamicTagToRedundant(global::GrpcProto.Protos.ClearDynamicTagToRedundantRequest request, grpc::ServerCallContext context)
            {
                throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
            }

            [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.RemoveDynamicTagToRedundantReply> RemoveDynamicTagToRedundant(global::GrpcProto.Protos.RemoveDynamicTagToRedundantRequest request, grpc::ServerCallContext context)
            {
                throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
            }

            [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.UploadHistoryFileReply> UploadHistoryFile(global::GrpcProto.Protos.UploadHistoryFileRequest request, grpc::ServerCallContext context)
            {
                throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
            }

            [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetHistoryFilesNamesReply> GetHistoryFilesNames(global::GrpcProto.Protos.GetHistoryFilesNamesRequest request, grpc::ServerCallContext context)
            {
                throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
            }

            [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::System.Threading.Tasks.Task DownloadParcialHistoryFilesStream(global::GrpcProto.Protos.DownloadParcialHistoryFilesRequest request, grpc::IServerStreamWriter<global::GrpcProto.Protos.DownloadParcialHistoryFilesReply> responseStream, grpc::ServerCallContext context)
            {
                throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
            }

            [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::System.Threading.Tasks.Task DownloadHistoryFilesStream(global::GrpcProto.Protos.DownloadHistoryFilesRequest request, grpc::IServerStreamWriter<global::GrpcProto.Protos.DownloadHistoryFilesReply> responseStream, grpc::ServerCallContext context)
            {
                throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
            }

            [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetProprietaryFilesInfoReply> GetProprietaryFilesInfo(global::GrpcProto.Protos.GetProprietaryFilesInfoRequest request, grpc::ServerCallContext context)
            {
                throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
            }

            [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.UploadAlarmHistoryFileReply> UploadAlarmHistoryFile(global::GrpcProto.Protos.UploadAlarmHistoryFileRequest request, grpc::ServerCallContext context)
            {
                throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
            }

            [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::System.Threading.Tasks.Task DownloadAlarmFilesStream(global::GrpcProto.Protos.DownloadAlarmFilesRequest request, grpc::IServerStreamWriter<global::GrpcProto.Protos.DownloadAlarmFilesReply> responseStream, grpc::ServerCallContext context)
            {
                throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
            }

            [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.UploadEventHistoryFileReply> UploadEventHistoryFile(global::GrpcProto.Protos.UploadEventHistoryFileRequest request, grpc::ServerCallContext context)
            {
                throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
            }

            [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::System.Threading.Tasks.Task DownloadEventFilesStream(global::GrpcProto.Protos.DownloadEventFilesRequest request, grpc::IServerStreamWriter<global::GrpcProto.Protos.DownloadEventFilesReply> responseStream, grpc::ServerCallContext context)
            {
                throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
            }

            [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetRunningProjectInfoReply> GetRunningProjectInfo(global::GrpcProto.Protos.GetRunningProjectInfoRequest request, grpc::ServerCallContext context)
            {
                throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
            }

            [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetRunningProjectNameReply> GetRunningProjectName(global::GrpcProto.Protos.GetRunningProjectNameRequest request, grpc::ServerCallContext context)
            {
                throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
            }

            [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.SetProjectNameReply> SetProjectName(global::GrpcProto.Protos.SetProjectNameRequest request, grpc::ServerCallContext context)
            {
                throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
            }

            [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.SetProjectsPathReply> SetProjectsPath(global::GrpcProto.Protos.SetProjectsPathRequest request, grpc::ServerCallContext context)
            {
                throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
            }

            [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.SaveProjectReply> SaveProject(global::GrpcProto.Protos.SaveProjectRequest request, grpc::ServerCallContext context)
            {
                throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
            }

            [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.LoadProjectReply> LoadProject(global::GrpcProto.Protos.LoadProjectRequest request, grpc::ServerCallContext context)
            {
                throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
            }

            [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetLastProjectReply> GetLastProject(global::GrpcProto.Protos.GetLastProjectRequest request, grpc::ServerCallContext context)
            {
                throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
            }

            [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.DownloadRedudancyProjectReply> DownloadRedudancyProject(global::GrpcProto.Protos.DownloadRedudancyProjectRequest request, grpc::ServerCallContext context)
            {
                throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
            }

            [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.RequestRedundancyProjectReply> RequestRedundancyProject(global::GrpcProto.Protos.RequestRedundancyProjectRequest request, grpc::ServerCallContext context)
            {
                throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
            }

            [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.SendProjectSettingsReply> SendProjectSettings(global::GrpcProto.Protos.SendProjectSettingsRequest request, grpc::ServerCallContext context)
            {
                throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
            }

            [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetProjectSettingsReply> GetProjectSettings(global::GrpcProto.Protos.GetProjectSettingsRequest request, grpc::ServerCallContext context)
            {
                throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
            }

            [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.SetLoggerPathReply> SetLoggerPath(global::GrpcProto.Protos.SetLoggerPathRequest request, grpc::ServerCallContext context)
            {
                throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
            }

            [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.UploadRecipeFileReply> UploadRecipeFile(global::GrpcProto.Protos.UploadRecipeFileRequest request, grpc::ServerCallContext context)
            {
                throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
            }

            [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::System.Threading.Tasks.Task DownloadRecipeFilesStream(global::GrpcProto.Protos.DownloadRecipeFilesRequest request, grpc::IServerStreamWriter<global::GrpcProto.Protos.DownloadRecipeFilesReply> responseStream, grpc::ServerCallContext context)
            {
                throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
            }

            [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetRedundancyLicenseInfoReply> GetRedundancyLicenseInfo(global::GrpcProto.Protos.GetRedundancyLicenseInfoRequest request, grpc::ServerCallContext context)
            {
                throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
            }

        }
        #endregion

    }
}
#endregion
