/*
 * Exposes the redundancy settings and actions over gRPC. There are three get and set pairs, for
 * the port, the projects path and the logger path. One call starts the redundancy run, and another
 * passes a log message on to be saved. Each override calls one static RedundancyHelper method and
 * completes at once with Task.FromResult. The service holds no fields, so any stored setting lives
 * in RedundancyHelper, and a value set by one client is read back through the same helper by the
 * next getter.
 */
using System.Threading.Tasks;
using Grpc.Core;
using RemoteToolsService.Helpers;
using RemoteToolsService.Protos;

namespace RemoteToolsService.Services
{
    /// <summary>
    /// The redundancy rpcs of the remote tools: the redundancy settings (port, projects and logger paths), the start of a
    /// redundancy server and its log, through RedundancyHelper.
    /// </summary>
    public class RedundancyService : Redundancy.RedundancyBase
    {
        public override Task<GetRedundancyPortReply> GetRedundancyPort(GetRedundancyPortRequest request, ServerCallContext context)
        {
            // The port is sent as text, and a null becomes empty text because protobuf strings
            // cannot hold null.
            return Task.FromResult(new GetRedundancyPortReply { Port = RedundancyHelper.GetRedundancyPort() ?? string.Empty });
        }

        public override Task<GetRedundancyProjectsPathReply> GetRedundancyProjectsPath(GetRedundancyProjectsPathRequest request, ServerCallContext context)
        {
            // The rpc and reply say ProjectsPath while the helper says ProjectPath; both refer to
            // the same setting here.
            return Task.FromResult(new GetRedundancyProjectsPathReply { Path = RedundancyHelper.GetRedundancyProjectPath() ?? string.Empty });
        }

        public override Task<GetRedundancyLoggerPathReply> GetRedundancyLoggerPath(GetRedundancyLoggerPathRequest request, ServerCallContext context)
        {
            return Task.FromResult(new GetRedundancyLoggerPathReply { Path = RedundancyHelper.GetRedundancyLoggerPath() ?? string.Empty });
        }

        public override Task<SetRedundancyPortReply> SetRedundancyPort(SetRedundancyPortRequest request, ServerCallContext context)
        {
            // Newvalue is forwarded as received; any check of the port's format is left to the
            // helper.
            RedundancyHelper.SetRedundancyPort(request.Newvalue);
            return Task.FromResult(new SetRedundancyPortReply());
        }

        public override Task<SetRedundancyProjectsPathReply> SetRedundancyProjectsPath(SetRedundancyProjectsPathRequest request, ServerCallContext context)
        {
            RedundancyHelper.SetRedundancyProjectPath(request.Newvalue);
            return Task.FromResult(new SetRedundancyProjectsPathReply());
        }

        public override Task<SetRedundancyLoggerPathReply> SetRedundancyLoggerPath(SetRedundancyLoggerPathRequest request, ServerCallContext context)
        {
            RedundancyHelper.SetRedundancyLoggerPath(request.Newvalue);
            return Task.FromResult(new SetRedundancyLoggerPathReply());
        }

        public override Task<RunRedundancyRemoteReply> RunRedundancyRemote(RunRedundancyRemoteRequest request, ServerCallContext context)
        {
            // Status is the value the helper returns for starting the redundancy run.
            return Task.FromResult(new RunRedundancyRemoteReply { Status = RedundancyHelper.RunRedundancyRemote() });
        }

        public override Task<SendRedundancyLogToBeSavedReply> SendRedundancyLogToBeSaved(SendRedundancyLogToBeSavedRequest request, ServerCallContext context)
        {
            // The message is handed to the helper for saving, and the reply carries no status.
            RedundancyHelper.SaveRedundancyLog(request.Message);
            return Task.FromResult(new SendRedundancyLogToBeSavedReply());
        }
    }
}
