/*
 * Checks a client's user and password against the pair held by ConfigHelper before it reports any
 * platform details, and passes target queries and installation on to the helpers. Every call
 * completes synchronously with Task.FromResult, and the service keeps no state between calls.
 */
using System.Threading.Tasks;
using Grpc.Core;
using RemoteToolsService.Helpers;
using RemoteToolsService.Protos;

namespace RemoteToolsService.Services
{
    /// <summary>
    /// The target rpcs of the remote tools: connection with the user and password of RemoteToolsConfig.json
    /// (ConfigHelper), runtime state, installation and installation logs (TargetHelper).
    /// </summary>
    public class TargetService : Target.TargetBase
    {
        public override Task<ConnectReply> Connect(ConnectRequest request, ServerCallContext context)
        {
            var reply = new ConnectReply();
            // Both strings must match exactly, with ordinal and case-sensitive comparison, for the
            // status to be true.
            reply.Status = request.User == ConfigHelper.User && request.Passsword == ConfigHelper.Password;
            if (reply.Status)
            {
                // Platform info and version are filled in only after a match, so a failed attempt
                // receives just the error text.
                reply.PlatformInfo = TargetHelper.GetPlatformInfo();
                reply.RemoteVertsion = ConfigSuite.Configuration.Version.PhiSuiteVersion;
            }
            else
            {
                reply.Error = "Invalid user or password.";
            }
            return Task.FromResult(reply);
        }

        public override Task<IsRunningReply> IsRunning(IsRunningRequest request, ServerCallContext context)
        {
            return Task.FromResult(new IsRunningReply { Status = ProjectHelper.IsRunningRemote() });
        }

        public override Task<InstallReply> Install(InstallRequest request, ServerCallContext context)
        {
            return Task.FromResult(new InstallReply { Status = TargetHelper.Install(request.IncludePrerequisites) });
        }

        public override Task<GetLogsReply> GetLogs(GetLogsRequest request, ServerCallContext context)
        {
            var reply = new GetLogsReply();
            // The helper fills the reply's own Logs list in place and returns the status, so no
            // list needs copying afterwards.
            reply.Status = TargetHelper.GetLogs(reply.Logs);
            return Task.FromResult(reply);
        }
    }
}
