using System.Diagnostics;
using ConfigSuite.ProjectSettings;
using DriverEditor;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Tag;
using Xunit;

namespace Suite.Tests
{
    // The driver engine (081) on a test project, as the runtime runs it: the engine loads SvDriver<Type>Lnx.dll and
    // DriversConfiguration/<Type>.json from the install folder (the test output). Faults seen through the runtime:
    // TxRx over a serial port, SNMP error texts, Modbus-Schneider addresses, S7-1200/1500 symbols of the device, and
    // the Siemens-TIA driver over AGLink.
    public class DriversCTests
    {
        // Runs the engine on the tags (name, driver group, item, value given before the start) and the documents (type,
        // name, connection properties), calls check with a search of the runtime log and the log's text, then stops.
        internal static void Run((string Name, string Group, string Item, string Value)[] tags,
            (string Type, string Name, (string, string)[] Props)[] docs, Action<Func<string, bool>, Func<string>> check)
        {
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
                File.WriteAllText(prj, DriverTests.Prj);
                Assert.True(ProjectSettingsHandler.initProjectSettings(prj));
                Paths.Project = prj;

                var factory = new TagFactory();
                var main = new TagManager("Main");
                foreach (var tag in tags)
                    DriverTests.NewTag(main, factory, tag.Name, tag.Group, tag.Item);
                main.Save(false);
                TagManager.Reset();
                var editor = new DriverEditor.DriverEditor();
                foreach (var doc in docs)
                    DriverTests.SaveDocument(editor, doc.Type, doc.Name, doc.Props);

                if (engine.ListensTagManagerChanges)
                    TagManager.AddListener(engine.ListenerRule);
                Assert.True(TagManager.Init(false, true));
                foreach (var tag in tags.Where(t => t.Value != null))
                    TagManager.ChangeTagProperty("Main/" + tag.Name + ".Value", tag.Value);
                engine.Run(EngType.Threaded);
                Assert.True(engine.IsRunning);

                check(text => { lock (log) return log.Any(m => m != null && m.Contains(text)); },
                    () => { lock (log) return string.Join(" | ", log.Where(m => m != null && !m.Contains("SVFunctionLibrary")).Distinct()); });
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

        private static ITag Tag(string name) => TagManager.GetITag("@" + name);

        // The device is a pty pair's other end run by socat, echoing every byte (cat); the Tx step sends its tag's value
        // over the serial port and the Rx step reads the echo into its tag.
        [Fact]
        public void TxRxEchoesOverASerialPort()
        {
            string dir = Directory.CreateTempSubdirectory("pty").FullName;
            string port = Path.Combine(dir, "ttyDevice");
            var socat = Process.Start(new ProcessStartInfo("socat", "pty,raw,echo=0,link=" + port + " exec:cat") { UseShellExecute = false });
            try
            {
                DriverTests.WaitFor(() => File.Exists(port));
                Assert.True(File.Exists(port));
                var serial = new[] { ("Type", "Serial"), ("SerialPort", port), ("BaudRate", "9600"), ("DataBits", "8"), ("Parity", "None"),
                    ("StopBits", "1"), ("RtsControl", "Disable"), ("Timeout", "1000") };
                Run(new[] { ("TxOut", "TxRx/Line", "1¨Tx(Send)¨String(ASCII)¨5", "HELLO"), ("RxIn", "TxRx/Line", "2¨Rx(Receive)¨String(ASCII)¨5", (string)null),
                        ("RxNone", "TxRx/Line", "3¨Rx(Receive)¨String(ASCII)¨5", (string)null) },
                    new[] { ("TxRx", "Line", serial) },
                    (hasLog, text) =>
                    {
                        DriverTests.WaitFor(() => Tag("RxIn").Value.ValueString == "HELLO", 30000);
                        Assert.True("HELLO" == Tag("RxIn").Value.ValueString, Tag("RxIn").Value.ValueString + ": " + text());
                        Assert.Equal(192, Tag("RxIn").Quality.ValueInt);
                        // Nothing is left to read at step 3: its timeout is logged as step 3, the step that ran.
                        DriverTests.WaitFor(() => hasLog("Timeout at execution: "), 30000);
                        Assert.True(hasLog("Timeout at execution: 3 - Rx(Receive)"), text());
                    });
            }
            finally
            {
                socat.Kill();
                socat.WaitForExit();
                Directory.Delete(dir, true);
            }
        }

        // An OID the agent never had answers noSuchName: the runtime log names the failed read with the driver's own
        // text for its error code.
        [Fact]
        public void SnmpDeviceErrorShowsTheDriversText()
        {
            var props = new[] { ("Ip", "127.0.0.1"), ("Port", "16171"), ("ReadCommunity", "public"), ("WriteCommunity", "private"),
                ("PortTrapReceiver", "16172"), ("PortTrapSender", "16173") };
            Run(new[] { ("Missing", "Snmp/Agent", "v2¨1.3.6.1.4.1.99.7.0¨OCTETSTRING", (string)null) },
                new[] { ("Snmp", "Agent", props) },
                (hasLog, text) =>
                {
                    // The runtime log shows read errors of the drivers chosen in its filter.
                    ProjectSettingsHandler.RuntimeLoggerSourceDriversConfigured = new Dictionary<string, List<string>> { ["Snmp"] = new List<string> { "Agent" } };
                    DriverTests.WaitFor(() => hasLog("Error finishing reading in device") && hasLog(": Unexpected exception on read"), 30000);
                    Assert.True(hasLog(": Unexpected exception on read"), text());
                    Assert.Equal(0, Tag("Missing").Quality.ValueInt);
                });
        }

        // %MW30 is holding register 30 (UINT too), and a write of %MW30 goes to register 30.
        [Fact]
        public void ModbusSchneiderAddressesAreTheRegistersTheyName()
        {
            using var stop = new CancellationTokenSource();
            var registers = new ushort[1000];
            registers[30] = 4321;
            registers[31] = 50000;
            int port = DriversBTests.StartModbusResponder(stop.Token, registers);
            var props = new[] { ("Type", "TCP/IP"), ("Ip", "127.0.0.1"), ("Port", port.ToString()), ("SlaveId", "1"), ("Timeout", "2000") };
            Run(new[] { ("Word", "Modbus-Schneider/Plc", "%MW30¨INT¨1", (string)null), ("Unsigned", "Modbus-Schneider/Plc", "%MW31¨UINT¨1", null) },
                new[] { ("Modbus-Schneider", "Plc", props) },
                (hasLog, text) =>
                {
                    DriverTests.WaitFor(() => Tag("Word").Value.ValueString == "4321" && Tag("Unsigned").Value.ValueString == "50000");
                    Assert.True("4321" == Tag("Word").Value.ValueString, Tag("Word").Value.ValueString + ": " + text());
                    Assert.True("50000" == Tag("Unsigned").Value.ValueString, Tag("Unsigned").Value.ValueString + ": " + text());
                    TagManager.ChangeTagProperty("Main/Word.Value", "55");
                    DriverTests.WaitFor(() => registers[30] == 55);
                    Assert.Equal(55, registers[30]);
                    Assert.Equal(0, registers[29]);
                });
            stop.Cancel();
        }

        // A PLC given its symbols in the stand-in's symbols file: the driver's browse finds DB1.Level and reads its value
        // (a write read back through a second document: DriversS7PlusTests).
        [Fact]
        public void SiemensS7PlusReadsASymbolOfTheDevice()
        {
            string symbols = Path.Combine(AppContext.BaseDirectory, "S7CommPlusDriver.symbols");
            File.WriteAllText(symbols, "127.0.0.2;DB1.Level;INT;8A0E0001.B;5\n");
            try
            {
                var props = new[] { ("IP", "127.0.0.2"), ("User", ""), ("Password", ""), ("Timeout", "500") };
                Run(new[] { ("Level", "Siemens-TIA-TLS/Plc", "Blocks.DB1.Level¨Integer", (string)null) },
                    new[] { ("Siemens-TIA-TLS", "Plc", props) },
                    (hasLog, text) =>
                    {
                        DriverTests.WaitFor(() => Tag("Level").Value.ValueString == "5" && Tag("Level").Quality.ValueInt == 192, 30000);
                        Assert.True("5" == Tag("Level").Value.ValueString, Tag("Level").Value.ValueString + ": " + text());
                    });
            }
            finally
            {
                File.Delete(symbols);
            }
        }

        // The Siemens-TIA driver over the AGLink stand-in: a PLC given its tags in the device file; the driver loads the
        // PLC's symbols (into its symbol cache file), reads DB1.Speed and writes a new value that a second document reads
        // back. A PLC that is not on this machine never answers: its tag goes bad and the log has the driver's text.
        [Fact]
        public void SiemensTiaMovesAValueBothWaysOverAGLink()
        {
            string device = Path.Combine(AppContext.BaseDirectory, "AGLink.device");
            File.WriteAllText(device, "127.0.0.3;PLC_1.Blocks.DB1.Speed;S7_Int;12\n");
            // The driver keeps the PLC's symbols in TiaPoints<IP>_<connection>.agl in the working folder.
            string[] cache = { "TiaPoints127.0.0.3_1.agl", "TiaPoints127.0.0.3_2.agl", "TiaPointsplc.invalid_1.agl" };
            try
            {
                foreach (string file in cache)
                    File.Delete(file);
                (string, string)[] Props(string ip, string connType) =>
                    new[] { ("IP", ip), ("ConnType", connType), ("GetSymbols", "PLC"), ("TiaProjectPath", ""), ("ForceDonwloadPoints", "False"), ("Timeout", "1") };
                Run(new[] { ("Val", "Siemens-TIA/Plc", "Blocks.DB1.Speed¨Integer", (string)null), ("Echo", "Siemens-TIA/Plc2", "Blocks.DB1.Speed¨Integer", null),
                        ("Dead", "Siemens-TIA/Far", "Blocks.DB1.Speed¨Integer", null) },
                    new[] { ("Siemens-TIA", "Plc", Props("127.0.0.3", "HMI")), ("Siemens-TIA", "Plc2", Props("127.0.0.3", "ES")), ("Siemens-TIA", "Far", Props("plc.invalid", "HMI")) },
                    (hasLog, text) =>
                    {
                        DriverTests.WaitFor(() => Tag("Echo").Value.ValueString == "12" && Tag("Val").Quality.ValueInt == 192, 30000);
                        Assert.True("12" == Tag("Echo").Value.ValueString, Tag("Echo").Value.ValueString + ": " + text());
                        TagManager.ChangeTagProperty("Main/Val.Value", "345");
                        DriverTests.WaitFor(() => Tag("Echo").Value.ValueString == "345", 30000);
                        Assert.True("345" == Tag("Echo").Value.ValueString, Tag("Echo").Value.ValueString + ": " + text());
                        Assert.Equal(192, Tag("Echo").Quality.ValueInt);

                        DriverTests.WaitFor(() => Tag("Dead").Quality.ValueInt == 0 && hasLog("Error on connect..."));
                        Assert.True(hasLog("Error on connect..."), text());
                        Assert.Equal(0, Tag("Dead").Quality.ValueInt);
                    });
            }
            finally
            {
                File.Delete(device);
                foreach (string file in cache)
                    File.Delete(file);
            }
        }
    }
}
