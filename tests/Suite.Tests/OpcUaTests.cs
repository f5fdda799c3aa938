/*
 * Shared helpers of the OPC UA tests, plus three tests of their own. NewProject writes a minimal
 * project file into a fresh temp folder and makes it the current project. NewDocument saves a
 * channel for a loopback server and returns an unsaved device document under it; FreePort picks a
 * port and WaitFor polls a condition. The tests load a saved document back through the editor and
 * read a tag from the project's server through the client engine, including two changes within one
 * publishing interval. A third test parses decimal arguments under a comma culture.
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
        /// <summary>
        /// Minimal project settings, holding only date and time formats; NewProject writes them as
        /// Demo.prj.
        /// </summary>
        private const string Prj =
            "<ProjectSettings xmlns=\"http://schemas.datacontract.org/2004/07/ConfigSuite.ProjectSettings\">" +
            "<DateFormat>yyyy-MM-dd</DateFormat>" +
            "<DateSeparator>-</DateSeparator>" +
            "<TimeFormat>HH:mm:ss</TimeFormat>" +
            "</ProjectSettings>";

        private static string NewProject(string folder)
        {
            // CreateTempSubdirectory adds a random suffix to folder, so each call gets its own
            // folder; callers delete it in their finally blocks.
            string dir = Directory.CreateTempSubdirectory(folder).FullName;
            string prj = Path.Combine(dir, "Demo.prj");
            File.WriteAllText(prj, Prj);
            Assert.True(ProjectSettingsHandler.initProjectSettings(prj));
            // Paths.Project is a static setting; each test overwrites it with its own project.
            Paths.Project = prj;
            return dir;
        }

        // Line1/Line1.chnl: the channel (an anonymous, unsecured connection to an OPC UA server on the loopback);
        // Line1/Plant.opcuacl: a device document of that channel, which takes the connection from the channel when saved.
        private static OPCUADocument NewDocument(OPCUAEditor editor, int port, int publishingInterval = 100, uint queueSize = 1)
        {
            // Line1 must exist before either Save writes into it.
            Directory.CreateDirectory(Path.Combine(editor.Path, "Line1"));
            var channel = (OPCUADocument)editor.DocFactory.Create();
            channel.Editor = editor;
            channel.HasFile = true;
            channel.IsDriverDevice = true;
            channel.Path = Path.Combine(editor.Path, "Line1", "Line1.chnl");
            channel.Target = "127.0.0.1";
            channel.Port = port;
            channel.IsAnonymous = true;
            channel.SecurityMode = "None";
            channel.SecurityPolicy = "None";
            channel.SamplingInterval = 100;
            channel.PublishingInterval = publishingInterval;
            channel.QueueSize = queueSize;
            // The channel is saved before the device document is even created, so the document's
            // own Save has a channel file to take the connection from.
            channel.Save();

            var doc = (OPCUADocument)editor.DocFactory.Create();
            doc.Editor = editor;
            doc.HasFile = true;
            doc.Path = Path.Combine(editor.Path, "Line1", "Plant.opcuacl");
            doc.Action = Actions.Read;
            // Returned unsaved with Action Read: callers change Action if needed and call Save
            // themselves.
            return doc;
        }

        private static int FreePort()
        {
            // Port 0 lets the OS choose a free loopback port; the listener is stopped right away
            // so the test's server can bind it.
            var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            int port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static void WaitFor(Func<bool> condition)
        {
            var watch = System.Diagnostics.Stopwatch.StartNew();
            // Polls every 50 ms and gives up silently after 20 s; the caller's following Assert is
            // what fails on a timeout.
            while (!condition() && watch.ElapsedMilliseconds < 20000)
                Thread.Sleep(50);
        }

        [Fact]
        public void OpcUaClientDocumentLoadsBackThroughTheEditor()
        {
            string dir = NewProject("opcuadoc");
            try
            {
                Assert.True(TagManager.Init(false, true));
                var editor = new OPCUAEditor();
                NewDocument(editor, 48400).Save();

                // Only one document comes back, although both Line1.chnl and Plant.opcuacl were
                // saved.
                var loaded = Assert.IsType<OPCUADocument>(Assert.Single(editor.LoadAllDocuments()));
                // Target, port, anonymity and security were set only on the channel, so these
                // values show the device document took them over when saved.
                Assert.Equal("127.0.0.1", loaded.Target);
                Assert.Equal(48400, loaded.Port);
                Assert.True(loaded.IsAnonymous);
                Assert.Equal("None", loaded.SecurityMode);
                Assert.Equal(Actions.Read, loaded.Action);
                Assert.Equal(100, loaded.SamplingInterval);
            }
            finally
            {
                TagManager.Reset();
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void ClientEngineReadsAValueFromTheProjectsOpcUaServer()
        {
            string dir = NewProject("opcua");
            int port = FreePort();
            ProjectSettingsHandler.OpcUaAnonymous = true;
            ProjectSettingsHandler.OpcUaSecurityModes = "None";
            ProjectSettingsHandler.OpcUaServerPort = port;

            var editor = new OPCUAEditor();
            // A queue of four values per item, published once a second.
            var doc = NewDocument(editor, port, 1000, 4);
            doc.Save();

            // Source: a plain tag the server publishes; Reader: the client tag bound to Source's node.
            TagManager main = new TagManager("Main");
            ITag source = (ITag)new TagFactory().Create(EnumTagType.Integer);
            Assert.True(main.Add("Source", source));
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
                // Started as RunTimeManager starts it: listeners, tag database, OPC UA server, then the engines.
                if (engine.ListensTagManagerChanges)
                    TagManager.AddListener(engine.ListenerRule);
                Assert.True(TagManager.Init(false, true));

                // As NSPlugin.SVOpcUAServer.RunServer starts the project's server (it keeps it for the process).
                var app = new LibUA.SVServerUa();
                server = new LibUA.Server.Master(app, port, 10, 30, 100, new NSPlugin.UaServerLogger(), 1048576);
                Assert.True(server.Start());
                play = new System.Timers.Timer(200);
                play.Elapsed += (sender, e) => app.PlayRow();
                play.Start();

                // Unlike the late-start tests, the server is already up before the engine runs, so
                // the first connect can succeed.
                engine.Run(EngType.Threaded);
                Assert.True(engine.IsRunning);

                ITag sourceTag = TagManager.GetITag("@Source");
                ITag readerTag = TagManager.GetITag("@Reader");
                // Comm's first tab field, ServerType.OpcUA, is read back as the tag's server.
                Assert.Equal(ServerType.OpcUA.ToString(), readerTag.CommUri.Server);

                sourceTag.Value.Value = 42;
                WaitFor(() => readerTag.Value.ValueInt == 42);
                Assert.Equal(42, readerTag.Value.ValueInt);

                sourceTag.Value.Value = 7;
                WaitFor(() => readerTag.Value.ValueInt == 7);
                Assert.Equal(7, readerTag.Value.ValueInt);

                // Two changes within one publishing interval reach the client in one batch; the later one is kept.
                sourceTag.Value.Value = 8;
                // 400 ms is under the 1000 ms publishing interval passed to NewDocument, so 8 and
                // 9 can fall within one interval, and the queue of four holds both.
                Thread.Sleep(400);
                sourceTag.Value.Value = 9;
                WaitFor(() => readerTag.Value.ValueInt == 9);
                Assert.Equal(9, readerTag.Value.ValueInt);
            }
            finally
            {
                play?.Stop();
                engine.Stop();
                server?.Stop();
                TagManager.Reset();
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void ClientParsesADecimalArgumentWithTheSameMagnitudeUnderACommaCulture()
        {
            var culture = System.Globalization.CultureInfo.CurrentCulture;
            try
            {
                // de-DE uses a comma as the decimal separator and a period as the group separator.
                System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
                var client = new LibUA.SVClientUaWrapper("127.0.0.1", FreePort(), "", 1, true, "", "", "None", "None", false, "Plant", null, null, 1);
                Assert.Equal(1.5, client.ParseValue("double", "1,5"));
                // Under de-DE a culture-based parse would read 2.5 as 25; the client must still
                // return 2.5 for the period form.
                Assert.Equal(2.5f, client.ParseValue("float", "2.5"));
            }
            finally
            {
                // CurrentCulture is set for the running thread; restoring it keeps later tests on
                // this thread on their usual culture.
                System.Globalization.CultureInfo.CurrentCulture = culture;
            }
        }
    }
}
