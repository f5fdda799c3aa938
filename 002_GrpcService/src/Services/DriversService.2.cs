using Grpc.Core;
using GrpcProto.Protos;
using Kernel.Helpers;
using System;
using System.Linq;
using System.Threading.Tasks;
using Grpc.Core;
using Google.Protobuf.WellKnownTypes;
using DriverEditor.Util;
using GrpcService.HelpersGrpc;
using Kernel.Helpers.Drivers;
using static DriverEditor.Util.DriverUtil;
using Microsoft.Extensions.Options;
using DatabaseEditor.Utils;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Kernel;

namespace GrpcService.Services
{
    public class DriversService : Drivers.DriversBase
    {

        private readonly ILogger<DriversService> _logger;

        public DriversService(ILogger<DriversService> logger)
        {
            // Atribui a instância do ILogger recebida no construtor,
            // para ser utilizada posteriormente.
            _logger = logger;
        }

        public override Task<CreateDriverReply> CreateDriver(CreateDriverRequest request, ServerCallContext context)
        {
            // Recupera o dicionario de configuração do protobuf
            var config = ConvertProtobuf.ConvertConfigurationItem(request.Config.ToList());

            // Cria um novo driver com as informações passadas
            var created = DriverUtil.Create(request.DocName, request.Type, config);
            return Task.FromResult(new CreateDriverReply { HasCreated = created }); ;
        }

        public override Task<DeleteDriverReply> DeleteDriver(DeleteDriverRequest request, ServerCallContext context)
        {
            // Apaga o driver criado
            var deleted = DriverUtil.Delete(request.DocName, request.Type);
            return Task.FromResult(new DeleteDriverReply { HasDeleted = deleted});
        }

        public override Task<AppendTagsDriverReply> AppendTagsDriver(AppendTagsDriverRequest request, ServerCallContext context)
        {
            var tags = ConvertProtobuf.ConvertConfigurationItem(request.Config.ToList());
            var appended = DriverUtil.AppendTags(request.DocName, request.Type, tags, request.Overwrite);
            return Task.FromResult(new AppendTagsDriverReply { HasAppended = appended }); ;
        }

        public override Task<RemoveTagsDriverReply> RemoveTagsDriver(RemoveTagsDriverRequest request, ServerCallContext context)
        {
            // Converte os itens do protobuf para uma lista
            var removed = DriverUtil.RemoveTags(request.DocName, request.Type, request.Tags.ToList());
            return Task.FromResult(new RemoveTagsDriverReply { HasRemoved = removed}); ;
        }

        public override Task<SetTriggerOnReadReply> SetTriggerOnRead(SetTriggerOnReadRequest request, ServerCallContext context)
        {
            // Atribui o gatilho ou o desabilita
            var setted = DriverUtil.SetTriggerOnRead(request.DocName, request.Type, request.Enable, request.Tag);
            return Task.FromResult(new SetTriggerOnReadReply { HasSetted = setted }); ;
        }

        public override Task<SetRefreshTimeOnReadReply> SetRefreshTimeOnRead(SetRefreshTimeOnReadRequest request, ServerCallContext context)
        {
            // Atribui o tempo de atualização ou o desabilita
            var setted = DriverUtil.SetRefreshTimeOnRead(request.DocName, request.Type, request.Enable, request.Time);
            return Task.FromResult(new SetRefreshTimeOnReadReply { HasSetted = setted }); ;
        }

        public override Task<SetTriggerOnWriteReply> SetTriggerOnWrite(SetTriggerOnWriteRequest request, ServerCallContext context)
        {
            // Atribui o gatilho ou o desabilita
            var setted = DriverUtil.SetTriggerOnWrite(request.DocName, request.Type, request.Enable, request.Tag);
            return Task.FromResult(new SetTriggerOnWriteReply { HasSetted = setted }); ;
        }


        public override Task<SetTagChangedOnWriteReply> SetTagChangedOnWrite(SetTagChangedOnWriteRequest request, ServerCallContext context)
        {
            // Atribui o gatilho ou o desabilita
            var setted = DriverUtil.SetTagChangedOnWrite(request.DocName, request.Type, request.Enable);
            return Task.FromResult(new SetTagChangedOnWriteReply { HasSetted = setted }); ;
        }




        // Obtém o cabeçalho de informações gravadas no TOA
        public override Task<GetDriverHeaderReply> GetDriverHeader(GetDriverHeaderRequest request, ServerCallContext context)
        {
            // Recupera um novo cabeçalho
            var header = DriverUtil.GetDriverHeader(request.DocName, request.Type);
            return Task.FromResult(new GetDriverHeaderReply { Header = { header } });
        }


        // Obtém as tags do toa
        public override Task<GetDriverTagsListReply> GetDriverTagsList(GetDriverTagsListRequest request, ServerCallContext context)
        {
            // Recupera a lista de tags
            var tags = DriverUtil.GetDriverTagsList(request.DocName, request.Type);
            return Task.FromResult(new GetDriverTagsListReply { Tags = { tags } }); ;
        }


        // Aplica as informações de configuração no cabeçalho do XML
        public override Task<SetDriverHeadersReply> SetDriverHeaders(SetDriverHeadersRequest request, ServerCallContext context)
        {
            // Recupera o dicionario de configuração do protobuf
            var config = ConvertProtobuf.ConvertConfigurationItem(request.Infos.ToList());

            // Aplica o cabeçalho
            var status = DriverUtil.SetDriverHeaders(request.DocName, request.Type, config); ;
            return Task.FromResult(new SetDriverHeadersReply { Status = status}); ;
        }

        // Integra o driver selecionado com as tags informadas
        public override Task<TagIntegrationReply> TagIntegration(TagIntegrationRequest request, ServerCallContext context)
        {
            var tagItems = ConvertProtobuf.ConvertTagIntegrationItem(request.Items.ToList());
            var status = DriverUtil.TagIntegration(request.TagDocument, tagItems, request.DriverPath); ;
            return Task.FromResult(new TagIntegrationReply { Status = status }); ;
        }
    }
}
