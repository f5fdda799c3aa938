using ConfigSuite.ProjectSettings;
using DriverEditor;
using DriverEditor.Objects.Properties;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Tag;
using Xunit;

namespace Suite.Tests
{
    // The driver engine (081) with the Allen-Bradley, Omron NJ/NX, Siemens S7, S7CommPlus and SNMP drivers, loaded as
    // the runtime loads them (SvDriver<Type>Lnx.dll and DriversConfiguration/<Type>.json from the install folder). Each
    // library stand-in keeps a device in memory per loopback endpoint; a non-loopback host never answers.
    public class DriversATests
    {
        private const string Prj =
            "<ProjectSettings xmlns=\"http://schemas.datacontract.org/2004/07/ConfigSuite.ProjectSettings\">" +
            "<DateFormat>yyyy-MM-dd</DateFormat><DateSeparator>-</DateSeparator><TimeFormat>HH:mm:ss</TimeFormat>" +
            "</ProjectSettings>";

        private static void NewTag(TagManager main, TagFactory factory, string name, string group, string item)
        {
            ITag tag = (ITag)factory.Create(EnumTagType.String);
            Assert.True(main.Add(name, tag));
            tag.Comm.ValueString = "Driver\t" + group + "\t" + item;
        }

        private static void SaveDocument(DriverEditor.DriverEditor editor, string type, string name, (string Name, string Value)[] props)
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
        }

        private static void WaitFor(Func<bool> done, int ms = 30000)
        {
            var watch = System.Diagnostics.Stopwatch.StartNew();
            while (!done() && watch.ElapsedMilliseconds < ms)
                Thread.Sleep(50);
        }

        // One device on loopback (tags Val and Echo on one address, in two documents) and one on a non-loopback host (tag
        // Dead): the value written to Val goes to the device and comes back in Echo; Dead goes bad and the log carries
        // the driver's own text.
        private static void Run(string type, (string, string)[] good, (string, string)[] dead, string item, string value, string error, (string, string)[] good2 = null, string echoed = null)
        {
            // What the device gives back for the written text (the same text unless the item's type encodes it).
            echoed ??= value;
            bool logAll = ProjectSettingsHandler.RuntimeLoggerSourceAll;
            // As RunTimeManager runs the engines: in the runtime a good read gives a tag that went bad its quality back.
            bool isRuntime = ConfigSuite.RuntimeConfiguration.Program.IsRuntime;
            ConfigSuite.RuntimeConfiguration.Program.IsRuntime = true;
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
                NewTag(main, factory, "Val", type + "/Plc", item);
                NewTag(main, factory, "Echo", type + "/Plc2", item);
                NewTag(main, factory, "Dead", type + "/Far", item);
                main.Save(false);
                TagManager.Reset();

                var editor = new DriverEditor.DriverEditor();
                SaveDocument(editor, type, "Plc", good);
                SaveDocument(editor, type, "Plc2", good2 ?? good);
                SaveDocument(editor, type, "Far", dead);

                if (engine.ListensTagManagerChanges)
                    TagManager.AddListener(engine.ListenerRule);
                Assert.True(TagManager.Init(false, true));
                engine.Run(EngType.Threaded);
                Assert.True(engine.IsRunning);

                ITag far = TagManager.GetITag("@Dead");
                bool HasLog() { lock (log) return log.Any(m => m != null && m.Contains(error)); }
                WaitFor(() => far.Quality.ValueInt == 0 && HasLog());
                Assert.Equal(0, far.Quality.ValueInt);
                Assert.True(HasLog(), string.Join("\n", log));

                // Echo reads the same address: it gets the value only through the device.
                ITag echo = TagManager.GetITag("@Echo");
                // Written once both documents have read the device (a tag's quality is good before any read, its value
                // empty): a write that meets a read's update of the tag may be lost.
                WaitFor(() => TagManager.GetITag("@Val").Value.ValueString != "" && echo.Value.ValueString != "");
                TagManager.ChangeTagProperty("Main/Val.Value", value);
                WaitFor(() => echo.Value.ValueString == echoed && echo.Quality.ValueInt == 192, 30000);
                Assert.True(echoed == echo.Value.ValueString, string.Join("\n", log));
                Assert.True(192 == echo.Quality.ValueInt, string.Join("\n", log));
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
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void AllenBradleyWritesAndReadsBackAndReportsAnUnreachablePlc()
        {
            Run("AB", new[] { ("Ip", "127.0.0.1,1,0"), ("Model", "ControlLogix"), ("Timeout", "500") },
                new[] { ("Ip", "192.0.2.1,1,0"), ("Model", "ControlLogix"), ("Timeout", "500") },
                "Counter¨DINT¨1", "1234", "because it wasn't initialized correctly");
        }

        [Fact]
        public void OmronWritesAndReadsBackAndReportsAnUnreachablePlc()
        {
            Run("Omron-njnx", new[] { ("Ip", "127.0.0.1"), ("Model", "NJ"), ("Timeout", "500") },
                new[] { ("Ip", "192.0.2.1"), ("Model", "NJ"), ("Timeout", "500") },
                "Counter¨DINT¨1", "1234", "because it wasn't initialized correctly");
        }

        [Fact]
        public void SiemensWritesAndReadsBackAndReportsAnUnreachablePlc()
        {
            Run("Siemens", new[] { ("IP", "127.0.0.1,0,1"), ("Model", "S7_300"), ("TypeConnection", "PG") },
                new[] { ("IP", "192.0.2.1,0,1"), ("Model", "S7_300"), ("TypeConnection", "PG") },
                "DB1.DBW4¨Int", "1234", "Driver Siemens - Error on connect");
            // A timer is written from and read back into the timer words.
            Run("Siemens", new[] { ("IP", "127.0.0.1,0,1"), ("Model", "S7_300"), ("TypeConnection", "PG") },
                new[] { ("IP", "192.0.2.1,0,1"), ("Model", "S7_300"), ("TypeConnection", "PG") },
                "T3¨Int", "123", "Driver Siemens - Error on connect");
        }

        [Fact]
        public void SnmpSetsAndGetsBackAndReportsAnUnreachableAgent()
        {
            // The agent starts with the OID set (an OID never set answers noSuchName).
            using (var agent = new SnmpSharpNet.UdpTarget(System.Net.IPAddress.Loopback, 16161, 2000, 1))
            {
                var pdu = new SnmpSharpNet.Pdu(SnmpSharpNet.PduType.Set);
                pdu.VbList.Add(new SnmpSharpNet.Oid("1.3.6.1.4.1.99.1.0"), new SnmpSharpNet.OctetString("start"));
                agent.Request(pdu, new SnmpSharpNet.AgentParameters(SnmpSharpNet.SnmpVersion.Ver2, new SnmpSharpNet.OctetString("private")));
            }
            Run("Snmp", new[] { ("Ip", "127.0.0.1"), ("Port", "16161"), ("ReadCommunity", "public"), ("WriteCommunity", "private"), ("PortTrapReceiver", "16162"), ("PortTrapSender", "16163") },
                new[] { ("Ip", "192.0.2.1"), ("Port", "16161"), ("ReadCommunity", "public"), ("WriteCommunity", "private"), ("PortTrapReceiver", "16164"), ("PortTrapSender", "16165") },
                "v2¨1.3.6.1.4.1.99.1.0¨OCTETSTRING", "hello", "Snmp - Unexpected exception on read",
                new[] { ("Ip", "127.0.0.1"), ("Port", "16161"), ("ReadCommunity", "public"), ("WriteCommunity", "private"), ("PortTrapReceiver", "16166"), ("PortTrapSender", "16167") });
            // A hex octet string is written as the bytes its digits spell: "776f726c64" reads back as "world".
            Run("Snmp", new[] { ("Ip", "127.0.0.1"), ("Port", "16161"), ("ReadCommunity", "public"), ("WriteCommunity", "private"), ("PortTrapReceiver", "16162"), ("PortTrapSender", "16163") },
                new[] { ("Ip", "192.0.2.1"), ("Port", "16161"), ("ReadCommunity", "public"), ("WriteCommunity", "private"), ("PortTrapReceiver", "16164"), ("PortTrapSender", "16165") },
                "v2¨1.3.6.1.4.1.99.1.0¨OCTETSTRINGHEX", "776f726c64", "Snmp - Unexpected exception on read",
                new[] { ("Ip", "127.0.0.1"), ("Port", "16161"), ("ReadCommunity", "public"), ("WriteCommunity", "private"), ("PortTrapReceiver", "16166"), ("PortTrapSender", "16167") }, "world");
        }
    }
}
