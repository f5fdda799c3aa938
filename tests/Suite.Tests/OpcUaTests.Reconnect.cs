/*
 * Checks that the OPC UA client engine, started before the project's server, both reads and writes
 * a tag once the server comes up two seconds later. The server tag Source is made read-write so
 * the client's write can land on it. Reader is bound to Source's namespace-2 node through the
 * read-write document. Reading is checked by setting Source to 42, and writing by changing Reader
 * to 9 through TagManager.
 */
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
        [Fact]
        public void ClientEngineReadsAndWritesThroughAServerThatStartsAfterIt()
        {
            string dir = NewProject("opcuareconnect");
            int port = FreePort();
            ProjectSettingsHandler.OpcUaAnonymous = true;
            ProjectSettingsHandler.OpcUaSecurityModes = "None";
            ProjectSettingsHandler.OpcUaServerPort = port;

            var editor = new OPCUAEditor();
            var doc = NewDocument(editor, port);
            doc.Action = Actions.ReadWrite;
            doc.Save();

            // Source: a tag the server publishes and lets clients write; Reader: the client tag bound to Source's node.
            TagManager main = new TagManager("Main");
            ITag source = (ITag)new TagFactory().Create(EnumTagType.Integer);
            // Set so that Source's node accepts the client's write checked at the end of the test.
            source.OPCAccess.Value = (int)EnumOpcAccess.ReadWrite;
            Assert.True(main.Add("Source", source));
            // The same node id AddReader builds: ns=2 with the formatted tag name, slashes turned
            // into dots.
            string node = "ns=2;s=" + ServiceCommonTypes.Tags.TagKey.FormatTagNameNormalCase(source.Name.ValueString).Replace('/', '.');
            ITag reader = (ITag)new TagFactory().Create(EnumTagType.Integer);
            reader.Comm.Value = ServerType.OpcUA + "\t" + doc.FullName + "\t" + node;
            Assert.True(main.Add("Reader", reader));
            main.Save(false);
            TagManager.Reset();

            var engine = new OPCUAClientEngine.OPCUAClientEngine();
            LibUA.Server.Master server = null;
            System.Timers.Timer play = null;
            try
            {
                if (engine.ListensTagManagerChanges)
                    TagManager.AddListener(engine.ListenerRule);
                Assert.True(TagManager.Init(false, true));

                // As RunTimeManager orders them: the engines run before the project's OPC UA server starts.
                engine.Run(EngType.Threaded);
                Assert.True(engine.IsRunning);
                // The pause lets the engine's first connect run against a closed port before any
                // server exists.
                Thread.Sleep(2000);

                var app = new LibUA.SVServerUa();
                server = new LibUA.Server.Master(app, port, 10, 30, 100, new NSPlugin.UaServerLogger(), 1048576);
                Assert.True(server.Start());
                play = new System.Timers.Timer(200);
                play.Elapsed += (sender, e) => app.PlayRow();
                play.Start();

                ITag sourceTag = TagManager.GetITag("@Source");
                ITag readerTag = TagManager.GetITag("@Reader");
                sourceTag.Value.Value = 42;
                WaitFor(() => readerTag.Value.ValueInt == 42);
                Assert.Equal(42, readerTag.Value.ValueInt);

                // Written back: the client tag's change reaches the server's tag.
                TagManager.ChangeTagProperty("Main/Reader.Value", 9);
                WaitFor(() => sourceTag.Value.ValueInt == 9);
                Assert.Equal(9, sourceTag.Value.ValueInt);
            }
            finally
            {
                // The null-conditional stops cover a failure before the timer or the server was
                // created.
                play?.Stop();
                engine.Stop();
                server?.Stop();
                TagManager.Reset();
                Directory.Delete(dir, true);
            }
        }
    }
}
