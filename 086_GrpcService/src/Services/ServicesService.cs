using Grpc.Core;
using GrpcProto.Protos;
using System.Threading.Tasks;

namespace GrpcService.Services
{
    /// <summary>
    /// Answers Services.RunService (the runtime's RunServiceClientHelper): hands the service name to the engine that
    /// subscribed to RunServiceEvent (the script engine).
    /// </summary>
    public class ServicesService : GrpcProto.Protos.Services.ServicesBase
    {
        public delegate void ExecuteServiceHandler(string serviceName);

        public static event ExecuteServiceHandler RunServiceEvent;

        public override Task<RunServiceReply> RunService(RunServiceRequest request, ServerCallContext context)
        {
            RunServiceEvent?.Invoke(request.SServiceName);
            return Task.FromResult(new RunServiceReply());
        }
    }
}
