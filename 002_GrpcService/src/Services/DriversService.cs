/*
 * Exposes editing of driver documents over gRPC. Each call forwards to a static
 * DriverEditor.Util.DriverUtil method, identified by document name and driver type, and copies the
 * result into the reply. Repeated protobuf fields are first converted through ConvertProtobuf into
 * the shapes DriverUtil takes. The service holds no state between calls apart from the injected
 * logger, so each request stands on its own.
 */
using Grpc.Core;
using GrpcProto.Protos;
using GrpcService.HelpersGrpc;
using Microsoft.Extensions.Logging;
using System.Linq;
using System.Threading.Tasks;

namespace GrpcService.Services
{
    public class DriversService : Drivers.DriversBase
    {
        /// <summary>
        /// Logger supplied by dependency injection and kept for the lifetime of the service
        /// instance.
        /// </summary>
        private readonly ILogger<DriversService> _logger;
        public DriversService(ILogger<DriversService> logger)
        {
            _logger = logger;
        }

        public override Task<CreateDriverReply> CreateDriver(CreateDriverRequest request, ServerCallContext context)
        {
            // Configuration entries are converted from protobuf items before DriverUtil.Create is
            // called with the channel, document and type; its boolean becomes HasCreated.
            var config = ConvertProtobuf.ConvertConfigurationItem(request.Config.ToList());
            var result = DriverEditor.Util.DriverUtil.Create(request.ChannelName, request.DocName, request.Type, config);
            return Task.FromResult(new CreateDriverReply
            {
                HasCreated = result
            });
        }

        public override Task<DeleteDriverReply> DeleteDriver(DeleteDriverRequest request, ServerCallContext context)
        {
            // Deletion needs only the document name and driver type, and the boolean result is
            // returned as HasDeleted.
            var result = DriverEditor.Util.DriverUtil.Delete(request.DocName, request.Type);
            return Task.FromResult(new DeleteDriverReply
            {
                HasDeleted = result
            });
        }

        public override Task<AppendTagsDriverReply> AppendTagsDriver(AppendTagsDriverRequest request, ServerCallContext context)
        {
            var config = ConvertProtobuf.ConvertConfigurationItem(request.Config.ToList());
            // The request's Overwrite flag is passed straight to DriverUtil.AppendTags alongside
            // the converted configuration entries.
            var result = DriverEditor.Util.DriverUtil.AppendTags(request.DocName, request.Type, config, request.Overwrite);
            return Task.FromResult(new AppendTagsDriverReply
            {
                HasAppended = result
            });
        }

        public override Task<RemoveTagsDriverReply> RemoveTagsDriver(RemoveTagsDriverRequest request, ServerCallContext context)
        {
            // Tags to remove are copied from the repeated field into a list of names.
            var result = DriverEditor.Util.DriverUtil.RemoveTags(request.DocName, request.Type, request.Tags.ToList());
            return Task.FromResult(new RemoveTagsDriverReply
            {
                HasRemoved = result
            });
        }

        public override Task<SetTriggerOnReadReply> SetTriggerOnRead(SetTriggerOnReadRequest request, ServerCallContext context)
        {
            // The four Set calls share one shape: an Enable flag plus, where present, a tag or
            // time value is forwarded to DriverUtil, and the boolean result goes back as
            // HasSetted.
            var result = DriverEditor.Util.DriverUtil.SetTriggerOnRead(request.DocName, request.Type, request.Enable, request.Tag);
            return Task.FromResult(new SetTriggerOnReadReply
            {
                HasSetted = result
            });
        }

        public override Task<SetRefreshTimeOnReadReply> SetRefreshTimeOnRead(SetRefreshTimeOnReadRequest request, ServerCallContext context)
        {
            var result = DriverEditor.Util.DriverUtil.SetRefreshTimeOnRead(request.DocName, request.Type, request.Enable, request.Time);
            return Task.FromResult(new SetRefreshTimeOnReadReply
            {
                HasSetted = result
            });
        }

        public override Task<SetTriggerOnWriteReply> SetTriggerOnWrite(SetTriggerOnWriteRequest request, ServerCallContext context)
        {
            var result = DriverEditor.Util.DriverUtil.SetTriggerOnWrite(request.DocName, request.Type, request.Enable, request.Tag);
            return Task.FromResult(new SetTriggerOnWriteReply
            {
                HasSetted = result
            });
        }

        public override Task<SetTagChangedOnWriteReply> SetTagChangedOnWrite(SetTagChangedOnWriteRequest request, ServerCallContext context)
        {
            // Unlike the other setters, this one forwards only the Enable flag, with no tag or
            // time value.
            var result = DriverEditor.Util.DriverUtil.SetTagChangedOnWrite(request.DocName, request.Type, request.Enable);
            return Task.FromResult(new SetTagChangedOnWriteReply
            {
                HasSetted = result
            });
        }

        public override Task<GetDriverHeaderReply> GetDriverHeader(GetDriverHeaderRequest request, ServerCallContext context)
        {
            var result = DriverEditor.Util.DriverUtil.GetDriverHeader(request.DocName, request.Type);
            // Header is a read-only repeated field, so the collection initializer adds every
            // element of DriverUtil's result instead of assigning the collection.
            return Task.FromResult(new GetDriverHeaderReply
            {
                Header = { result }
            });
        }

        public override Task<GetDriverTagsListReply> GetDriverTagsList(GetDriverTagsListRequest request, ServerCallContext context)
        {
            var result = DriverEditor.Util.DriverUtil.GetDriverTagsList(request.DocName, request.Type);
            // Tags is filled the same way, with each element of the returned list added to the
            // repeated field.
            return Task.FromResult(new GetDriverTagsListReply
            {
                Tags = { result }
            });
        }

        public override Task<SetDriverHeadersReply> SetDriverHeaders(SetDriverHeadersRequest request, ServerCallContext context)
        {
            var infos = ConvertProtobuf.ConvertConfigurationItem(request.Infos.ToList());
            // The infos are converted like the other configuration lists, and the call always
            // passes true as the last argument to SetDriverHeaders; the result goes back as
            // Status.
            var result = DriverEditor.Util.DriverUtil.SetDriverHeaders(request.DocName, request.Type, infos, true);
            return Task.FromResult(new SetDriverHeadersReply
            {
                Status = result
            });
        }

        public override Task<GetOpcUaTagIntegrationContextReply> GetOpcUaTagIntegrationContext(GetOpcUaTagIntegrationContextRequest request, ServerCallContext context)
        {
            var result = DriverEditor.Util.DriverUtil.GetOpcUaTagIntegrationContext(request.DocName, request.Type);
            // Protobuf string setters reject null, so each missing string from the context is
            // replaced by an empty one; Status, Port and IsAnonymous are copied directly.
            return Task.FromResult(new GetOpcUaTagIntegrationContextReply
            {
                Status = result.Status,
                DocumentName = result.DocumentName ?? string.Empty,
                DocumentGroup = result.DocumentGroup ?? string.Empty,
                Target = result.Target ?? string.Empty,
                Port = result.Port,
                ServerName = result.ServerName ?? string.Empty,
                IsAnonymous = result.IsAnonymous,
                Username = result.Username ?? string.Empty,
                Password = result.Password ?? string.Empty,
                SecurityMode = result.SecurityMode ?? string.Empty,
                SecurityPolicy = result.SecurityPolicy ?? string.Empty
            });
        }

        public override Task<TagIntegrationReply> TagIntegration(TagIntegrationRequest request, ServerCallContext context)
        {
            // Items and parent items go through the same converter, and the data type definitions
            // through their own, before DriverUtil.TagIntegration runs with the target tag
            // document and the driver path, name and type.
            var items = ConvertProtobuf.ConvertTagIntegrationItem(request.Items.ToList());
            var parentItems = ConvertProtobuf.ConvertTagIntegrationItem(request.ParentItems.ToList());
            var dataTypeDefinitions = ConvertProtobuf.ConvertTagIntegrationDataTypeDefinitions(request.DataTypeDefinitions);

            var result = DriverEditor.Util.DriverUtil.TagIntegration(
                request.TagDocument,
                items,
                request.DriverPath,
                request.DriverName,
                request.DriverType,
                parentItems,
                dataTypeDefinitions);

            // The outcome fields are copied one to one into TagIntegrationReply, the same reply
            // type that OpcUaTagIntegration returns.
            return Task.FromResult(new TagIntegrationReply
            {
                Status = result.Status,
                CreatedTags = result.CreatedTags,
                CreatedParentTags = result.CreatedParentTags,
                UpdatedCommunications = result.UpdatedCommunications,
                CreatedDataTypes = result.CreatedDataTypes
            });
        }

        public override Task<TagIntegrationReply> OpcUaTagIntegration(OpcUaTagIntegrationRequest request, ServerCallContext context)
        {
            // The OPC UA variant hands the repeated fields to its own converter without copying
            // them to a list first, and it identifies the target by document path, name and type
            // instead of by driver fields.
            var items = ConvertProtobuf.ConvertTagIntegrationOpcUaItems(request.Items);
            var parentItems = ConvertProtobuf.ConvertTagIntegrationOpcUaItems(request.ParentItems);
            var dataTypeDefinitions = ConvertProtobuf.ConvertTagIntegrationDataTypeDefinitions(request.DataTypeDefinitions);

            var result = DriverEditor.Util.DriverUtil.OpcUaTagIntegration(
                request.TagDocument,
                items,
                request.DocumentPath,
                request.DocumentName,
                request.DocumentType,
                parentItems,
                dataTypeDefinitions);

            return Task.FromResult(new TagIntegrationReply
            {
                Status = result.Status,
                CreatedTags = result.CreatedTags,
                CreatedParentTags = result.CreatedParentTags,
                UpdatedCommunications = result.UpdatedCommunications,
                CreatedDataTypes = result.CreatedDataTypes
            });
        }
    }
}
