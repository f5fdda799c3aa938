using Grpc.Core;
using GrpcProto.Protos;
using Kernel.Helpers;
using System.Threading.Tasks;
using Grpc.Core;
using Google.Protobuf.WellKnownTypes;
using Microsoft.Extensions.Logging;


namespace GrpcService.Services
{
    public class AuditService : Audit.AuditBase
    {
        private readonly ILogger<AuditService> _logger;

        public AuditService(ILogger<AuditService> logger)
        {
            // Atribui a instância do ILogger recebida no construtor,
            // para ser utilizada posteriormente.
            _logger = logger;
        }

        public override Task<ReadAuditReply> ReadAudit(ReadAuditRequest request, ServerCallContext context)
        {

            // Recupera as informações de auditoria
            var dt = AuditHelper.Read(request.Columns, request.Filter);

            // Converte de uma lista de listas de objetos para audititem do protobuf
            var items = HelpersGrpc.ConvertProtobuf.ConvertAuditItem(dt);
            // Envia o retorno do método
            return Task.FromResult(new ReadAuditReply { Items = { items } }); ;
        }
    }
}
