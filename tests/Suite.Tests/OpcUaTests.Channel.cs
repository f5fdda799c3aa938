/*
 * Tests the OPC UA client engine with one channel carrying two device documents, Plant (read and
 * write) and PlantRO (read). The project's server starts two seconds after the engine. AddReader
 * builds each client tag: it turns a server tag's name into a namespace-2 string node id and
 * stores server type, document and node in the tag's Comm field. Each reader tag must pick up its
 * own source's value once the server is up. The finally block stops the timer, engine and server
 * and deletes the temp project whatever the outcome.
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
        // Client tag <name> bound to the node of the server's tag <source> through a document.
        private static ITag AddReader(TagManager main, string name, OPCUADocument doc, ITag source)
        {
            // Slashes in the formatted name become dots, so a formatted name Main/Level would give
            // the node ns=2;s=Main.Level.
            string node = "ns=2;s=" + ServiceCommonTypes.Tags.TagKey.FormatTagNameNormalCase(source.Name.ValueString).Replace('/', '.');
            ITag reader = (ITag)new TagFactory().Create(EnumTagType.Integer);
            // Three tab-separated fields: the server type, the document's full name and the node
            // id.
            reader.Comm.Value = ServerType.OpcUA + "\t" + doc.FullName + "\t" + node;
            Assert.True(main.Add(name, reader));
            return reader;
        }

        [Fact]
        public void ChannelWithTwoDocumentsGetsEachDocumentsValuesWhenItsServerStartsLate()
        {
            string dir = NewProject("opcuachannel");
            int port = FreePort();
            ProjectSettingsHandler.OpcUaAnonymous = true;
            ProjectSettingsHandler.OpcUaSecurityModes = "None";
            ProjectSettingsHandler.OpcUaServerPort = port;

            // Line1: Plant.opcuacl (read and write) and PlantRO.opcuacl (read), one connection.
            var editor = new OPCUAEditor();
            var plant = NewDocument(editor, port);
            plant.Action = Actions.ReadWrite;
            plant.Save();
            // PlantRO is built by hand instead of through NewDocument, so no second channel file
            // is written; it sits in the same Line1 folder as Plant and its channel.
            var plantRO = (OPCUADocument)editor.DocFactory.Create();
            plantRO.Editor = editor;
            plantRO.HasFile = true;
            plantRO.Path = Path.Combine(editor.Path, "Line1", "PlantRO.opcuacl");
            plantRO.Action = Actions.Read;
            plantRO.Save();

            TagManager main = new TagManager("Main");
            ITag level = (ITag)new TagFactory().Create(EnumTagType.Integer);
            Assert.True(main.Add("Level", level));
            ITag counter = (ITag)new TagFactory().Create(EnumTagType.Integer);
            Assert.True(main.Add("Counter", counter));
            // RdLevel goes through Plant and RdCounter through PlantRO, so each document must
            // deliver its own value.
            AddReader(main, "RdLevel", plant, level);
            AddReader(main, "RdCounter", plantRO, counter);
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

                // The first connect fails: the project's server starts after the engines.
                engine.Run(EngType.Threaded);
                Assert.True(engine.IsRunning);
                // The pause lets the engine try to connect while nothing listens on the port yet.
                Thread.Sleep(2000);

                var app = new LibUA.SVServerUa();
                server = new LibUA.Server.Master(app, port, 10, 30, 100, new NSPlugin.UaServerLogger(), 1048576);
                Assert.True(server.Start());
                play = new System.Timers.Timer(200);
                play.Elapsed += (sender, e) => app.PlayRow();
                play.Start();

                TagManager.GetITag("@Level").Value.Value = 11;
                TagManager.GetITag("@Counter").Value.Value = 22;
                ITag rdLevel = TagManager.GetITag("@RdLevel");
                ITag rdCounter = TagManager.GetITag("@RdCounter");
                WaitFor(() => rdLevel.Value.ValueInt == 11 && rdCounter.Value.ValueInt == 22);
                Assert.Equal(11, rdLevel.Value.ValueInt);
                Assert.Equal(22, rdCounter.Value.ValueInt);
            }
            finally
            {
                // play and server are still null if the test failed before creating them, hence
                // the null-conditional calls; the timer stops first so PlayRow no longer fires
                // while the server goes down.
                play?.Stop();
                engine.Stop();
                server?.Stop();
                TagManager.Reset();
                Directory.Delete(dir, true);
            }
        }
    }
}
