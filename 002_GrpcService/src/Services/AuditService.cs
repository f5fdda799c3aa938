/*
 * Serves the audit read call by passing the request's columns and filter to the kernel audit
 * helper, then converting the returned entries to protobuf items for a single reply.
 */
using GrpcService.HelpersGrpc;

using GrpcProto.Protos;

namespace GrpcService.Services;

public class AuditService : Audit.AuditBase
{
    private readonly ILogger<AuditService> _logger;
    public AuditService(ILogger<AuditService> logger)
    {
        _logger = logger;
    }

    public override Task<ReadAuditReply> ReadAudit(ReadAuditRequest request, ServerCallContext context)
    {
        var l = Kernel.Helpers.AuditHelper.Read(request.Columns, request.Filter);
        var items = ConvertProtobuf.ConvertAuditItem(l);

        return Task.FromResult(new ReadAuditReply { Items = { items } });
    }
}
