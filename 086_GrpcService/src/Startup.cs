using GrpcService.Services;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;

namespace GrpcService
{
    /// <summary>
    /// Named by Program.CreateHostBuilder (UseStartup): adds gRPC and maps the services this part holds.
    /// </summary>
    public class Startup
    {
        public void ConfigureServices(IServiceCollection services)
        {
            // The runtime's clients open their channels with no message size limit; the server takes the same.
            services.AddGrpc(options =>
            {
                options.MaxReceiveMessageSize = null;
                options.MaxSendMessageSize = null;
            });

            // The runtime log buffer LoggerService's hasMessages/getMessages read; nothing else creates it.
            LoggerService.Register();
        }

        public void Configure(IApplicationBuilder app)
        {
            app.UseRouting();

            app.UseEndpoints(endpoints =>
            {
                endpoints.MapGrpcService<TagsService>();
                endpoints.MapGrpcService<AlarmsService>();
                endpoints.MapGrpcService<AuditService>();
                endpoints.MapGrpcService<ClientsService>();
                endpoints.MapGrpcService<FileService>();
                endpoints.MapGrpcService<HelpersService>();
                endpoints.MapGrpcService<HistoryService>();
                endpoints.MapGrpcService<LoggerService>();
                endpoints.MapGrpcService<MasterListenerService>();
                endpoints.MapGrpcService<RecipeService>();
                endpoints.MapGrpcService<ReportsService>();
                endpoints.MapGrpcService<ServicesService>();
                endpoints.MapGrpcService<DataExchangeService>();
                endpoints.MapGrpcService<DbConnectionService>();
                endpoints.MapGrpcService<DriversService>();
                endpoints.MapGrpcService<EngineService>();
                endpoints.MapGrpcService<EventsService>();
                endpoints.MapGrpcService<MachineLearningService>();
                endpoints.MapGrpcService<SecurityService>();
                endpoints.MapGrpcService<RuleBasedSystemService>();
            });
        }
    }
}
