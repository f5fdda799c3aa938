using Kernel.AppClient;
using Kernel.Clients;
using Kernel.Helpers;
using Xunit;

namespace Suite.Tests
{
    public partial class GrpcServiceTests
    {
        // The runtime's install folder and platform, as HelpersService reports them to Kernel's helper client.
        [Fact]
        public Task Helpers_GetInstallPathAndIsRuntimeLinux_DescribeTheRuntime() => WithServer(() =>
        {
            bool isRuntime = ConfigSuite.RuntimeConfiguration.Program.IsRuntime;
            try
            {
                // The service answers for the process it runs in: the runtime.
                ConfigSuite.RuntimeConfiguration.Program.IsRuntime = true;
                Assert.Equal(Paths.InstallPath, HelpersServiceClients.GetInstallPath());
                Assert.True(HelpersServiceClients.IsRuntimeLinux());
                // A failed call answers true as well: the Windows question tells that the answers came from the service.
                Assert.False(HelpersServiceClients.IsRuntimeWindows());
            }
            finally
            {
                ConfigSuite.RuntimeConfiguration.Program.IsRuntime = isRuntime;
            }
            return Task.CompletedTask;
        });

        // A message written through outputMessage goes to the runtime log, and getMessages hands it out of the service's
        // message buffer.
        [Fact]
        public Task Logger_OutputMessage_IsReturnedByGetMessages() => WithServer(() =>
        {
            // The project logs every source (a runtime log message of a filtered source is dropped).
            ConfigSuite.ProjectSettings.ProjectSettingsHandler.RuntimeLoggerSourceAll = true;
            string text = "Pump 3 started " + Guid.NewGuid().ToString("N");
            LoggerServiceClientHelper.outputMessage(text);

            var messages = new List<Kernel.Messages.MessageData>();
            for (var reply = LoggerServiceClientHelper.getMessages(); reply != null && reply.Length > 0; reply = LoggerServiceClientHelper.getMessages())
                messages.AddRange(reply);
            Assert.Contains(messages, m => m.m_sMessage == text);
            return Task.CompletedTask;
        });
    }
}
