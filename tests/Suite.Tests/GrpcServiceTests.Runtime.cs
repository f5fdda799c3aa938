using GrpcProto.Protos;
using Kernel.Helpers;
using Xunit;

namespace Suite.Tests
{
    public partial class GrpcServiceTests
    {
        // The runtime's open project, as HelpersService reports it to the clients.
        [Fact]
        public Task Helpers_GetProjectPath_ReturnsTheOpenProject() => WithServer(async channel =>
        {
            var client = new Helpers.HelpersClient(channel);
            var reply = await client.GetProjectPathAsync(new GetProjectPathRequest());
            Assert.Equal(Paths.Project, reply.ProjectPath);
            Assert.EndsWith("Demo.prj", reply.ProjectPath);
        });

        // A message written through outputMessage goes to the runtime log, and getMessages hands it out of the service's
        // message buffer.
        [Fact]
        public Task Logger_OutputMessage_IsReturnedByGetMessages() => WithServer(async channel =>
        {
            var client = new GrpcProto.Protos.Logger.LoggerClient(channel);
            // The project logs every source (a runtime log message of a filtered source is dropped).
            ConfigSuite.ProjectSettings.ProjectSettingsHandler.RuntimeLoggerSourceAll = true;
            string text = "Pump 3 started " + Guid.NewGuid().ToString("N");
            await client.outputMessageAsync(new outputMessageRequest { Message = text });

            Assert.True((await client.hasMessagesAsync(new hasMessagesRequest())).HasMessages);
            var messages = new List<MessageDataProto>();
            for (var reply = await client.getMessagesAsync(new getMessagesRequest()); reply.Messages.Count > 0; reply = await client.getMessagesAsync(new getMessagesRequest()))
                messages.AddRange(reply.Messages);
            Assert.Contains(messages, m => m.Message == text);
        });
    }
}
