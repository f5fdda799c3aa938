/*
 * Answers the gRPC Audit service's ReadAudit call by reading audit rows through AuditHelper with
 * the request's columns and filter, converting them to protobuf items and returning them in one
 * reply.
 */
using System.Threading.Tasks;

using GrpcProto.Protos;
using Grpc.Core;
using Kernel.Helpers;
using GrpcService.HelpersGrpc;
using Microsoft.Extensions.Logging;

namespace GrpcService.Services;

public class AuditService : Audit.AuditBase
{
    #region fields

    private readonly ILogger<AuditService> _logger;

    #endregion

    #region constructor

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="logger">ILogger</param>
    public AuditService(ILogger<AuditService> logger)
    {
        _logger = logger;
    }

    #endregion

    // Methods ------------------------------------------

    #region 

    /// <summary>
    /// Return an audit list
    /// </summary>
    /// <param name="request">ReadAuditRequest</param>
    /// <param name="context">ServerCallContext</param>
    /// <returns>Return list</returns>
    public override Task<ReadAuditReply> ReadAudit(ReadAuditRequest request, ServerCallContext context)
    {
        var rows = AuditHelper.Read(request.Columns, request.Filter);
        var items = ConvertProtobuf.ConvertAuditItem(rows);
        // The reply is built synchronously and wrapped with Task.FromResult; the collection
        // initializer adds every converted item to the reply's repeated Items field.
        return Task.FromResult(new ReadAuditReply
        {
            Items = { items }
        });

    }

    #endregion
}
