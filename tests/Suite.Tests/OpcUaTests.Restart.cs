using ConfigSuite.ProjectSettings;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Tag;
using OPCUAClientEditor;
using Xunit;

namespace Suite.Tests
{
    public partial class OpcUaTests
    {
        // The project's server, counting the reads of its tags' nodes (namespace 2): each monitored item a client
        // creates reads its node's first value (a write reads it too; the session keep-alive reads the server status).
        private class CountingServer : LibUA.SVServerUa
        {
            public int Reads;

            protected override LibUA.Core.DataValue HandleReadRequestInternal(string clientId, LibUA.Core.NodeId id)
            {
                if (id.NamespaceIndex == 2)
                    Interlocked.Increment(ref Reads);
                return base.HandleReadRequestInternal(clientId, id);
            }
        }

        [Fact]
        public void ClientFollowsAndWritesToItsServerAfterTheServerStopsAndStartsAgain()
        {
            string dir = NewProject("opcuarestart");
            int port = FreePort();
            ProjectSettingsHandler.OpcUaAnonymous = true;
            ProjectSettingsHandler.OpcUaSecurityModes = "None";
            ProjectSettingsHandler.OpcUaServerPort = port;

            var editor = new OPCUAEditor();
            var doc = NewDocument(editor, port);
            doc.Action = Actions.ReadWrite;
            doc.Save();

            TagManager main = new TagManager("Main");
            ITag source = (ITag)new TagFactory().Create(EnumTagType.Integer);
            source.OPCAccess.Value = (int)EnumOpcAccess.ReadWrite;
            Assert.True(main.Add("Source", source));
            AddReader(main, "Reader", doc, source);
            main.Save(false);
            TagManager.Reset();

            bool isRuntime = ConfigSuite.RuntimeConfiguration.Program.IsRuntime;
            ConfigSuite.RuntimeConfiguration.Program.IsRuntime = true;
            var engine = new OPCUAClientEngine.OPCUAClientEngine();
            LibUA.Server.Master server = null;
            System.Timers.Timer play = null;
            try
            {
                if (engine.ListensTagManagerChanges)
                    TagManager.AddListener(engine.ListenerRule);
                Assert.True(TagManager.Init(false, true));

                // The server runs when the client connects first.
                var app = new CountingServer();
                server = new LibUA.Server.Master(app, port, 10, 30, 100, new NSPlugin.UaServerLogger(), 1048576);
                Assert.True(server.Start());
                play = new System.Timers.Timer(200);
                play.Elapsed += (sender, e) => app.PlayRow();
                play.Start();
                engine.Run(EngType.Threaded);
                Assert.True(engine.IsRunning);

                ITag sourceTag = TagManager.GetITag("@Source");
                ITag readerTag = TagManager.GetITag("@Reader");
                sourceTag.Value.Value = 42;
                WaitFor(() => readerTag.Value.ValueInt == 42);
                Assert.Equal(42, readerTag.Value.ValueInt);

                // The server stops (after a check of the connection watchdog, every 5 s): the client's tag goes not
                // connected.
                Thread.Sleep(6000);
                server.Stop();
                WaitFor(() => readerTag.Quality.ValueInt == (int)EnumQuality.NotConnected);
                Assert.Equal((int)EnumQuality.NotConnected, readerTag.Quality.ValueInt);

                // ... and starts again: the client follows its values and its writes reach it.
                server = new LibUA.Server.Master(app, port, 10, 30, 100, new NSPlugin.UaServerLogger(), 1048576);
                Assert.True(server.Start());
                sourceTag.Value.Value = 43;
                WaitFor(() => readerTag.Value.ValueInt == 43);
                Assert.Equal(43, readerTag.Value.ValueInt);
                Assert.Equal((int)EnumQuality.Good, readerTag.Quality.ValueInt);

                TagManager.ChangeTagProperty("Main/Reader.Value", 9);
                WaitFor(() => sourceTag.Value.ValueInt == 9);
                Assert.Equal(9, sourceTag.Value.ValueInt);

                // Connected, the client is not subscribed again: over several keep-alive ticks (every 5 s) the server
                // creates no further monitored item.
                int reads = app.Reads;
                Thread.Sleep(30000);
                Assert.Equal(reads, app.Reads);
            }
            finally
            {
                play?.Stop();
                engine.Stop();
                server?.Stop();
                ConfigSuite.RuntimeConfiguration.Program.IsRuntime = isRuntime;
                TagManager.Reset();
                Directory.Delete(dir, true);
            }
        }
    }
}
