using System.Net;
using System.Net.Sockets;
using System.Text;
using ConfigSuite.ProjectSettings;
using DriverEditor;
using DriverEditor.Objects.Properties;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Tag;
using MQTTnet;
using MQTTnet.Server;
using Xunit;

namespace Suite.Tests
{
    // The driver engine (081) on a project with one driver document per driver, run as the runtime runs it: the engine
    // loads SvDriver<Type>Lnx.dll and DriversConfiguration/<Type>.json from the install folder (the test output).
    public class DriverTests
    {
        internal const string Prj =
            "<ProjectSettings xmlns=\"http://schemas.datacontract.org/2004/07/ConfigSuite.ProjectSettings\">" +
            "<DateFormat>yyyy-MM-dd</DateFormat><DateSeparator>-</DateSeparator><TimeFormat>HH:mm:ss</TimeFormat>" +
            "</ProjectSettings>";

        internal static ITag NewTag(TagManager main, TagFactory factory, string name, string group, string item)
        {
            ITag tag = (ITag)factory.Create(EnumTagType.String);
            Assert.True(main.Add(name, tag));
            tag.Comm.ValueString = "Driver\t" + group + "\t" + item;
            return tag;
        }

        // Saved with the project's own document class, as the configuration suite saves it.
        internal static void SaveDocument(DriverEditor.DriverEditor editor, string type, string name, params (string Name, string Value)[] props)
        {
            Directory.CreateDirectory(Path.Combine(editor.Path, type));
            var doc = new DriverDocument { Editor = editor, HasFile = true };
            doc.Path = Path.Combine(editor.Path, type, name + ".drv");
            doc.Enable = "TRUE";
            doc.Type = DriverTypes.Other;
            doc.IsRefreshTimeRead = true;
            doc.RefreshTime = 300;
            foreach (var (n, v) in props)
                doc.PropsDocument.Add(new DriverDocumentProperty { Name = n, Value = v, IsConnection = true });
            doc.Save();
            Assert.True(File.Exists(doc.Path));
        }

        internal static void WaitFor(Func<bool> done, int ms = 10000)
        {
            var watch = System.Diagnostics.Stopwatch.StartNew();
            while (!done() && watch.ElapsedMilliseconds < ms)
                Thread.Sleep(50);
        }

        // Loopback TCP echo server (a TxRx device) until stopped; received is told the count of each read.
        internal static TcpListener StartEcho(Action<int> received = null)
        {
            var echo = new TcpListener(IPAddress.Loopback, 0);
            echo.Start();
            _ = Task.Run(async () =>
            {
                while (true)
                {
                    TcpClient c;
                    try { c = await echo.AcceptTcpClientAsync(); } catch { return; }
                    _ = Task.Run(async () =>
                    {
                        var buffer = new byte[256];
                        try
                        {
                            using var s = c.GetStream();
                            int n;
                            while ((n = await s.ReadAsync(buffer)) > 0)
                            {
                                received?.Invoke(n);
                                await s.WriteAsync(buffer.AsMemory(0, n));
                            }
                        }
                        catch { }
                    });
                }
            });
            return echo;
        }

        private static bool HasLog(List<string> log, string text)
        {
            lock (log) return log.Any(m => m != null && m.Contains(text));
        }

        [Fact]
        public async Task EngineRunsTxRxAndMqttDriversAndReportsAConnectError()
        {
            // Loopback TCP echo server for TxRx.
            var echo = StartEcho();
            int echoPort = ((IPEndPoint)echo.LocalEndpoint).Port;
            // A port nobody listens on.
            var closed = new TcpListener(IPAddress.Loopback, 0);
            closed.Start();
            int closedPort = ((IPEndPoint)closed.LocalEndpoint).Port;
            closed.Stop();

            // In-process MQTT broker on loopback.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int mqttPort = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var broker = new MqttServerFactory().CreateMqttServer(new MqttServerOptionsBuilder()
                .WithDefaultEndpoint().WithDefaultEndpointBoundIPAddress(IPAddress.Loopback).WithDefaultEndpointPort(mqttPort).Build());
            var published = new List<string>();
            broker.InterceptingPublishAsync += e =>
            {
                if (e.ClientId != "test")
                    lock (published) published.Add(e.ApplicationMessage.Topic + "=" + e.ApplicationMessage.ConvertPayloadToString());
                return Task.CompletedTask;
            };
            broker.ValidatingConnectionAsync += e =>
            {
                if (e.UserName == "intruder")
                    e.ReasonCode = MQTTnet.Protocol.MqttConnectReasonCode.BadUserNameOrPassword;
                return Task.CompletedTask;
            };
            await broker.StartAsync();

            // As RunTimeManager runs the engines: in the runtime a good read gives a tag that went bad its quality back.
            bool isRuntime = ConfigSuite.RuntimeConfiguration.Program.IsRuntime;
            ConfigSuite.RuntimeConfiguration.Program.IsRuntime = true;
            bool logAll = ProjectSettingsHandler.RuntimeLoggerSourceAll;
            ProjectSettingsHandler.RuntimeLoggerSourceAll = true;
            var log = new List<string>();
            MessageData.RuntimeMessage onLog = m => { lock (log) log.Add(m.m_sMessage); };
            MessageData.RegisterOnRuntimeMessage(onLog);

            string dir = Directory.CreateTempSubdirectory("drivers").FullName;
            var engine = new DriverEngine.DriverEngine();
            try
            {
                string prj = Path.Combine(dir, "Demo.prj");
                File.WriteAllText(prj, Prj);
                Assert.True(ProjectSettingsHandler.initProjectSettings(prj));
                Paths.Project = prj;

                TagFactory factory = new TagFactory();
                TagManager main = new TagManager("Main");
                NewTag(main, factory, "TxOut", "TxRx/Echo", "1¨Tx(Send)¨String(ASCII)¨5");
                NewTag(main, factory, "RxIn", "TxRx/Echo", "2¨Rx(Receive)¨String(ASCII)¨5");
                NewTag(main, factory, "Dead", "TxRx/Dead", "1¨Rx(Receive)¨String(ASCII)¨5");
                NewTag(main, factory, "Level", "Mqtt/Broker", "plant/level¨0¨False");
                NewTag(main, factory, "Locked", "Mqtt/Locked", "plant/locked¨0¨False");
                main.Save(false);
                TagManager.Reset();

                var editor = new DriverEditor.DriverEditor();
                SaveDocument(editor, "TxRx", "Echo", ("Type", "TCP/IP"), ("Ip", "127.0.0.1"), ("Port", echoPort.ToString()), ("Timeout", "300"));
                SaveDocument(editor, "TxRx", "Dead", ("Type", "TCP/IP"), ("Ip", "127.0.0.1"), ("Port", closedPort.ToString()), ("Timeout", "1000"));
                SaveDocument(editor, "Mqtt", "Broker", ("Ip", "127.0.0.1"), ("Port", mqttPort.ToString()));
                SaveDocument(editor, "Mqtt", "Locked", ("Ip", "127.0.0.1"), ("Port", mqttPort.ToString()), ("User", "intruder"));

                // Started as RunTimeManager starts it: listeners, tag database, then the engine thread.
                if (engine.ListensTagManagerChanges)
                    TagManager.AddListener(engine.ListenerRule);
                Assert.True(TagManager.Init(false, true));
                TagManager.ChangeTagProperty("Main/TxOut.Value", "HELLO");
                engine.Run(EngType.Threaded);
                Assert.True(engine.IsRunning);

                // MQTT: a message published on the tag's topic arrives in the tag (sent again until the driver has
                // subscribed), and writing the tag publishes.
                ITag level = TagManager.GetITag("@Level");
                WaitFor(() =>
                {
                    broker.InjectApplicationMessage(new InjectedMqttApplicationMessage(
                        new MqttApplicationMessageBuilder().WithTopic("plant/level").WithPayload("42").Build()) { SenderClientId = "test" }).Wait();
                    Thread.Sleep(200);
                    return level.Value.ValueString == "42";
                });
                Assert.Equal("42", level.Value.ValueString);
                Assert.Equal(192, level.Quality.ValueInt);
                TagManager.ChangeTagProperty("Main/Level.Value", "77");
                WaitFor(() => { lock (published) return published.Contains("plant/level=77"); });
                lock (published) Assert.Contains("plant/level=77", published);
                // Two writes of Level's item, as two quick changes start two write tasks: the thread first in the
                // item's queue writes at once, though the later one took the driver first.
                var dll = ((Dictionary<string, DriverEngine.DriverExternDll>)typeof(DriverEngine.DriverEngine)
                    .GetField("externDlls", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(engine))
                    .Values.First(d => d.DriverItemsDic.Keys.Any(k => k.Name.EndsWith("Broker")));
                var (broker1, brokerItems) = dll.DriverItemsDic.First(p => p.Key.Name.EndsWith("Broker"));
                var item = new List<object> { brokerItems[0] };
                typeof(DriverEngine.DriverEngine).GetMethod("EnqueueThread", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(engine, new object[] { Environment.CurrentManagedThreadId, brokerItems[0] });
                var later = Task.Run(() => engine.WriteThread(broker1, item, null));
                Thread.Sleep(200);
                var watch = System.Diagnostics.Stopwatch.StartNew();
                engine.WriteThread(broker1, item, null);
                Assert.True(watch.ElapsedMilliseconds < broker1.Timeout / 2, watch.ElapsedMilliseconds + " ms");
                Assert.True(later.Wait(10000));

                // A broker that refuses the connection (bad credentials): the driver reports a connect error.
                WaitFor(() => HasLog(log, "Error connecting to device Locked"));
                Assert.True(HasLog(log, "Error connecting to device Locked"));

                // A driver that cannot connect: its tag goes bad and the runtime log carries the driver's error text.
                ITag dead = TagManager.GetITag("@Dead");
                WaitFor(() => dead.Quality.ValueInt == 0 && HasLog(log, "TxRx Driver - Unexpected exception on connect"));
                Assert.Equal(0, dead.Quality.ValueInt);
                Assert.True(HasLog(log, "TxRx Driver - Unexpected exception on connect"));

                // TxRx: the Tx step sends its tag's value (given to the step on connect) to the echo server and the Rx
                // step gets the reply into its tag (a reply later than the timeout leaves the tag bad until the next good read); a
                // written value goes the same way.
                ITag rx = TagManager.GetITag("@RxIn");
                WaitFor(() => rx.Value.ValueString == "HELLO" && rx.Quality.ValueInt == 192);
                Assert.Equal("HELLO", rx.Value.ValueString);
                Assert.Equal(192, rx.Quality.ValueInt);
                TagManager.ChangeTagProperty("Main/TxOut.Value", "WORLD");
                WaitFor(() => rx.Value.ValueString == "WORLD");
                Assert.Equal("WORLD", rx.Value.ValueString);
            }
            finally
            {
                engine.Stop();
                // The read loop ends its current pass after Stop: let it end before the next test resets the tag database.
                Thread.Sleep(2000);
                MessageData.UnregisterOnRuntimeMessage(onLog);
                ProjectSettingsHandler.RuntimeLoggerSourceAll = logAll;
                ConfigSuite.RuntimeConfiguration.Program.IsRuntime = isRuntime;
                TagManager.Reset();
                await broker.StopAsync();
                echo.Stop();
                Directory.Delete(dir, true);
            }
        }

        // Drivers of two types with the same (empty) device properties each move into a device of their own type.
        [Fact]
        public void MigratedDriversOfTwoTypesKeepTheirOwnTypeFolder()
        {
            string dir = Directory.CreateTempSubdirectory("drivermigrate").FullName;
            try
            {
                string prj = Path.Combine(dir, "Demo.prj");
                File.WriteAllText(prj, Prj);
                Assert.True(ProjectSettingsHandler.initProjectSettings(prj));
                Paths.Project = prj;
                var editor = new DriverEditor.DriverEditor();
                SaveDocument(editor, "TxRx", "Echo");
                SaveDocument(editor, "Mqtt", "Broker");

                editor.MigrateToDriverAsDevice();
                foreach (var (name, other) in new[] { ("Echo.drv", "Mqtt"), ("Broker.drv", "TxRx") })
                    Assert.DoesNotContain(other, Assert.Single(Directory.GetFiles(Paths.DriverPath, name, SearchOption.AllDirectories)));
            }
            finally
            {
                TagManager.Reset();
                Directory.Delete(dir, true);
            }
        }
    }
}
