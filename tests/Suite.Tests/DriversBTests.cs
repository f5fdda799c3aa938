/*
 * Runs each of several driver libraries through the real driver engine on a throwaway project, and
 * for some drivers also calls their library types directly by reflection. WriteReadAndUnreachable
 * does the shared work: it switches the process into runtime mode, writes the settings, tags and
 * two driver documents, runs the engine, and checks a round trip through the reachable document
 * and a bad quality on the unreachable one. It then puts every static setting it changed back and
 * resets the tag database. The Modbus tests use StartModbusResponder as their device; the other
 * drivers reach their own in-memory devices.
 */
using System.Net;
using System.Net.Sockets;
using System.Reflection;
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
    // The driver engine (081) on a test project, one driver per test, as the runtime runs it: the engine loads
    // SvDriver<Type>Lnx.dll and DriversConfiguration/<Type>.json from the install folder (the test output). Each driver
    // talks to its library's in-memory device on loopback; a non-loopback host is unreachable.
    public class DriversBTests
    {
        /// <summary>
        /// Minimal project settings, written as Demo.prj so initProjectSettings has a file to load;
        /// only the date and time formats are set.
        /// </summary>
        private const string Prj =
            "<ProjectSettings xmlns=\"http://schemas.datacontract.org/2004/07/ConfigSuite.ProjectSettings\">" +
            "<DateFormat>yyyy-MM-dd</DateFormat><DateSeparator>-</DateSeparator><TimeFormat>HH:mm:ss</TimeFormat>" +
            "</ProjectSettings>";

        /// <summary>
        /// Creates an Integer tag in the given manager and binds it to a driver item; the test
        /// fails at once if the name is already taken.
        /// </summary>
        private static void NewTag(TagManager main, TagFactory factory, string name, string group, string item)
        {
            ITag tag = (ITag)factory.Create(EnumTagType.Integer);
            Assert.True(main.Add(name, tag));
            tag.Comm.ValueString = "Driver\t" + group + "\t" + item;
        }

        /// <summary>
        /// Writes one enabled driver document as &lt;editor.Path&gt;/&lt;type&gt;/&lt;name&gt;.drv,
        /// which is where the engine looks for it by driver type.
        /// </summary>
        private static void SaveDocument(DriverEditor.DriverEditor editor, string type, string name, (string Name, string Value)[] props)
        {
            // The per-type folder may not exist yet in a fresh project; CreateDirectory does
            // nothing if it already does.
            Directory.CreateDirectory(Path.Combine(editor.Path, type));
            var doc = new DriverDocument { Editor = editor, HasFile = true };
            doc.Path = Path.Combine(editor.Path, type, name + ".drv");
            doc.Enable = "TRUE";
            doc.Type = DriverTypes.Other;
            doc.IsRefreshTimeRead = true;
            doc.RefreshTime = 300;
            // Each given pair becomes a connection property, such as Ip, Port or Timeout, read by
            // the driver when it connects.
            foreach (var (n, v) in props)
                doc.PropsDocument.Add(new DriverDocumentProperty { Name = n, Value = v, IsConnection = true });
            doc.Save();
        }

        /// <summary>
        /// Polls every 50 ms until done() is true or ms milliseconds pass. It returns silently on
        /// timeout, so callers assert afterwards to get a useful failure text.
        /// </summary>
        private static void WaitFor(Func<bool> done, int ms = 30000)
        {
            var watch = System.Diagnostics.Stopwatch.StartNew();
            while (!done() && watch.ElapsedMilliseconds < ms)
                Thread.Sleep(50);
        }

        // Writes tag Out, reads it back through tag In (same device address, other tag) and checks that a document whose
        // device cannot be reached leaves its tag bad with the driver's own error text in the runtime log. first: the
        // value the device holds at the address before the write, if the test gave it one.
        private static void WriteReadAndUnreachable(string type, string item, (string, string)[] live, (string, string)[] dead, string error, string first = null)
        {
            // Every static that is changed below is captured first and restored in the finally
            // block, so later tests in the same process start from the same state.
            bool logAll = ProjectSettingsHandler.RuntimeLoggerSourceAll;
            // As RunTimeManager runs the engines: in the runtime a good read gives a tag that went bad its quality back.
            bool isRuntime = ConfigSuite.RuntimeConfiguration.Program.IsRuntime;
            ConfigSuite.RuntimeConfiguration.Program.IsRuntime = true;
            var logLevel = ProjectSettingsHandler.LogLevel;
            ProjectSettingsHandler.RuntimeLoggerSourceAll = true;
            var log = new List<string>();
            // Engine and driver threads raise runtime messages, so the list is locked on every add
            // and read.
            MessageData.RuntimeMessage onLog = m => { lock (log) log.Add(m.m_sMessage); };
            MessageData.RegisterOnRuntimeMessage(onLog);
            // A fresh temp folder per call keeps the project, tag file and .drv files apart from
            // other runs; it is deleted in finally.
            string dir = Directory.CreateTempSubdirectory("drivers").FullName;
            var engine = new DriverEngine.DriverEngine();
            try
            {
                string prj = Path.Combine(dir, "Demo.prj");
                File.WriteAllText(prj, Prj);
                // Fails fast if the settings file cannot be parsed, before any tag or driver is
                // set up.
                Assert.True(ProjectSettingsHandler.initProjectSettings(prj));
                // The drivers send most of their texts at debug level.
                ProjectSettingsHandler.LogLevel = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Debug;
                // Paths.Project is set before the tag manager is created and saved, so the tags
                // and documents land in the temp project.
                Paths.Project = prj;
                var factory = new TagFactory();
                var main = new TagManager("Main");
                // Out and In share the Live document and the same item, so a value written through
                // Out must come back on In. Dead uses the same item in the unreachable document.
                NewTag(main, factory, "Out", type + "/Live", item);
                NewTag(main, factory, "In", type + "/Live", item);
                NewTag(main, factory, "Dead", type + "/Dead", item);
                // The tags are saved and the manager reset, so TagManager.Init below loads the
                // database from the saved project as the runtime would.
                main.Save(false);
                TagManager.Reset();
                var editor = new DriverEditor.DriverEditor();
                SaveDocument(editor, type, "Live", live);
                SaveDocument(editor, type, "Dead", dead);

                // The engine's listener is registered before Init, so it sees the tags as they are
                // added.
                if (engine.ListensTagManagerChanges)
                    TagManager.AddListener(engine.ListenerRule);
                Assert.True(TagManager.Init(false, true));
                // Threaded mode starts the drivers on their own threads; IsRunning is checked at
                // once so a failed start does not surface as a timeout later.
                engine.Run(EngType.Threaded);
                Assert.True(engine.IsRunning);

                ITag input = TagManager.GetITag("@In");
                // Waits at most 2 s for the engine to run with Out present; an absent Out would
                // make the write below do nothing.
                WaitFor(() => engine.IsRunning && TagManager.GetITag("@Out") != null, 2000);
                // Written once Live has read the device (an Integer tag is 0 before any read): a write while its first
                // connect is still running, or failed and waits for the engine's next try, is lost.
                if (first != null)
                    WaitFor(() => input.Value.ValueString == first);
                else
                    Thread.Sleep(1000);
                // Writes through the tag property path rather than the ITag, the same way a
                // runtime change reaches the engine listener and so the driver.
                TagManager.ChangeTagProperty("Main/Out.Value", "1234");
                // 192 is the quality a good read sets; the loop ends only when In holds the
                // written value with that quality.
                WaitFor(() => input.Value.ValueString == "1234" && input.Quality.ValueInt == 192);
                // On failure the message shows In's value and quality and every distinct log text,
                // leaving out SVFunctionLibrary messages.
                lock (log) Assert.True("1234" == input.Value.ValueString && input.Quality.ValueInt == 192,
                    input.Value.ValueString + "/" + input.Quality.ValueInt + ": " + string.Join(" | ", log.Where(m => m != null && !m.Contains("SVFunctionLibrary")).Distinct()));

                // Dead's document points at a device that cannot be reached, so its connect fails
                // and the tag must end with quality 0.
                ITag deadTag = TagManager.GetITag("@Dead");
                // error null: the driver sends no text of its own when the device does not answer.
                bool HasError() { lock (log) return error == null || log.Any(m => m != null && m.Contains(error)); }
                // Waits, 30 s by default, for both the bad quality and the expected error text;
                // when error is null only the quality counts.
                WaitFor(() => deadTag.Quality.ValueInt == 0 && HasError());
                Assert.Equal(0, deadTag.Quality.ValueInt);
                lock (log) Assert.True(HasError(), "no '" + error + "' in the log: " + string.Join(" | ", log.Where(m => m != null && !m.Contains("SVFunctionLibrary")).Distinct()));
            }
            finally
            {
                // Stop runs even when an assertion failed, so no driver thread outlives the test.
                engine.Stop();
                // The read loop ends its current pass after Stop: let it end before the next test resets the tag database.
                Thread.Sleep(2000);
                // The handler is removed before the settings are restored, so messages from this
                // run do not reach the next test.
                MessageData.UnregisterOnRuntimeMessage(onLog);
                ProjectSettingsHandler.RuntimeLoggerSourceAll = logAll;
                ConfigSuite.RuntimeConfiguration.Program.IsRuntime = isRuntime;
                ProjectSettingsHandler.LogLevel = logLevel;
                // Reset comes before the folder is deleted, so nothing in the tag database still
                // refers to the temp project's files.
                TagManager.Reset();
                Directory.Delete(dir, true);
            }
        }

        /// <summary>
        /// The Omron driver passes a null error text: only the Dead tag's bad quality is checked.
        /// </summary>
        [Fact]
        public void OmronFinsWritesReadsAndReportsUnreachable() =>
            WriteReadAndUnreachable("Omron-FINS", "DM(Data Memory)¨100¨Signed Word¨1",
                new[] { ("Type", "TCP/IP"), ("Ip", "127.0.0.1"), ("Port", "9600"), ("Timeout", "500") },
                new[] { ("Type", "TCP/IP"), ("Ip", "10.255.255.1"), ("Port", "9600"), ("Timeout", "500") },
                null);

        [Fact]
        public void MitsubishiWritesReadsAndReportsUnreachable()
        {
            // The driver's assembly in the install folder, connected: a read and a write that fail on the device address
            // (X inputs are numbered in octal, so there is no X8) each end with their error status and finish event.
            Assembly driver = Assembly.LoadFile(Path.Combine(Paths.InstallPath, "SvDriverMitsubishiLnx.dll"));
            // An empty array read gives an empty list of values.
            Assert.Empty((List<object>)driver.GetType("VarTypeConversion.ValueConverter").GetMethod("ToObjectList").Invoke(null, new object[] { new short[0] }));
            // Runtime and Configuration are created by type name from the driver assembly, so the
            // test needs no compile-time reference to it.
            object runtime = driver.CreateInstance("SvDrivers.Runtime"), config = driver.CreateInstance("SvDrivers.Configuration");
            try
            {
                // Port and Timeout are set as int here, while in the .drv documents every property
                // value is a string.
                foreach (var (n, v) in new (string, object)[] { ("Type", "TCP/IP"), ("Ip", "127.0.0.1"), ("Port", 5002), ("Timeout", 500) })
                    config.GetType().GetProperty(n).SetValue(config, v);
                // Collects (event name, Status) pairs from the driver's threads; TryTake with a
                // timeout below waits for each one in turn.
                var ends = new System.Collections.Concurrent.BlockingCollection<(string, int)>();
                foreach (string name in new[] { "ReadFinishEvent", "WriteFinishEvent" })
                {
                    EventInfo finish = runtime.GetType().GetEvent(name);
                    // The Status property is read by reflection because the event argument's type
                    // exists only in the driver assembly.
                    Action<object> end = item => ends.Add((name, (int)item.GetType().GetProperty("Status").GetValue(item)));
                    // CreateDelegate binds the lambda's method to its closure so it fits the
                    // event's own handler type, which is not Action<object>.
                    finish.AddEventHandler(runtime, Delegate.CreateDelegate(finish.EventHandlerType, end.Target, end.Method));
                }
                // Connect must return 0 against the loopback device before Read and Write are
                // called.
                Assert.Equal(0, runtime.GetType().GetMethod("Connect").Invoke(runtime, new[] { config }));
                foreach (string call in new[] { "Read", "Write" })
                {
                    object item = driver.CreateInstance("SvDrivers.DriverItem");
                    // X with address 8 is the address that has no device point; Values holds one
                    // bit for the Write call, and Read gets the same item.
                    foreach (var (n, v) in new (string, object)[] { ("IoName", "X"), ("Address", "8"), ("Type", "Bit"), ("Length", (ushort)1), ("Values", new List<object> { true }) })
                        item.GetType().GetProperty(n).SetValue(item, v);
                    // Read and Write take a List of the driver's own DriverItem type, so the list
                    // type is built at run time with MakeGenericType.
                    var items = (System.Collections.IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(driver.GetType("SvDrivers.DriverItem")));
                    items.Add(item);
                    runtime.GetType().GetMethod(call).Invoke(runtime, new[] { config, items });
                }
                // The read finish must arrive first with status 13, then the write finish with
                // status 14, each within 5 s.
                Assert.True(ends.TryTake(out var read, 5000));
                Assert.Equal(("ReadFinishEvent", 13), read);
                Assert.True(ends.TryTake(out var write, 5000));
                Assert.Equal(("WriteFinishEvent", 14), write);
            }
            finally
            {
                runtime.GetType().GetMethod("Disconnect").Invoke(runtime, null);
            }

            // After the direct calls the same library runs under the engine; the Mitsubishi driver
            // also sends no error text of its own.
            WriteReadAndUnreachable("Mitsubishi", "D¨100¨Signed Word¨1",
                new[] { ("Type", "TCP/IP"), ("Ip", "127.0.0.1"), ("Port", "5002"), ("Timeout", "500") },
                new[] { ("Type", "TCP/IP"), ("Ip", "10.255.255.1"), ("Port", "5002"), ("Timeout", "500") },
                null);
        }

        [Fact]
        public void MitsubishiMelsecWritesReadsAndReportsUnreachable()
        {
            // The driver's converter: an empty array read gives no words, and a text split into words joins back whole.
            Type converter = Assembly.LoadFile(Path.Combine(Paths.InstallPath, "SvDriverMitsubishiMelsecLnx.dll")).GetType("DeviceValueConversion.PlcValueConverter");
            // Both methods are static, so Invoke gets null as its target.
            MethodInfo toWords = converter.GetMethod("ToWordValues"), toValue = converter.GetMethod("ConvertListToValue");
            Assert.Empty((List<object>)toWords.Invoke(null, new object[] { new short[0] }));
            // A five-character text is an odd number of bytes, so the last word is only half
            // filled; converting back with the String type must still give "ABCDE".
            Assert.Equal("ABCDE", toValue.Invoke(null, new[] { toWords.Invoke(null, new object[] { "ABCDE" }), Enum.Parse(toValue.GetParameters()[1].ParameterType, "String") }));
            WriteReadAndUnreachable("Mitsubishi-Melsec", "D¨100¨Signed Word¨1",
                new[] { ("Type", "TCP/IP"), ("Ip", "127.0.0.1"), ("Port", "5003"), ("Frame", "MC3E"), ("Timeout", "500") },
                new[] { ("Type", "TCP/IP"), ("Ip", "10.255.255.1"), ("Port", "5003"), ("Frame", "MC3E"), ("Timeout", "500") },
                "Driver Mitsubish-Melsec CONNECT() - exception on connect");
        }

        [Fact]
        public void BacnetWritesReadsAndReportsUnreachable()
        {
            // The driver's assembly in the install folder: standard property names map to their own ids, a daily schedule
            // whose text holds '&' reads back as written, and a write to a device never found ends as a write, as does a write of the
            // write priority.
            Assembly driver = Assembly.LoadFile(Path.Combine(Paths.InstallPath, "SvDriverBacnetLnx.dll"));
            // Each case passes an object type and a property name and expects the enum member
            // whose ToString matches the PROP_ name.
            MethodInfo propertyId = driver.GetType("SvDrivers.BacnetConverterHelper").GetMethod("ConvertBacnetProperty");
            foreach (var (type, name, id) in new[] { ("Multi_State_Output", "Current_Command_Priority", "PROP_CURRENT_COMMAND_PRIORITY"),
                ("Averaging", "Window_Samples", "PROP_WINDOW_SAMPLES"), ("Device", "Restart_Notification_Recipients", "PROP_RESTART_NOTIFICATION_RECIPIENTS") })
                Assert.Equal(id, propertyId.Invoke(null, new object[] { type, name }).ToString());

            Type helper = driver.GetType("SvDrivers.BacnetHelper");
            // Builds a DriverItem for instance 1 of the given object type and property, with the
            // given values.
            object Item(string type, string property, params object[] values)
            {
                object item = driver.CreateInstance("SvDrivers.DriverItem");
                foreach (var (n, v) in new (string, object)[] { ("Object", type), ("Instance", 1u), ("Property", property), ("Values", values.ToList()) })
                    item.GetType().GetProperty(n).SetValue(item, v);
                return item;
            }
            MethodInfo bacnetValues = helper.GetMethod("GetBacnetValues");
            // Both enum values are parsed from the parameter types of GetBacnetValues, because
            // those types live only in the driver assembly.
            object weekly = Enum.Parse(bacnetValues.GetParameters()[0].ParameterType, "PROP_WEEKLY_SCHEDULE");
            object schedule = Enum.Parse(bacnetValues.GetParameters()[1].ParameterType, "OBJECT_SCHEDULE");
            // The day text holds an escaped ampersand as XML; the round trip must give back the
            // plain "Tom & Jerry".
            string day = "<Value><DaySchedule><BACnetTimeValue><Time>08:00:00</Time><Value><CHARACTER_STRING>Tom &amp; Jerry</CHARACTER_STRING></Value></BACnetTimeValue></DaySchedule></Value>";
            // Seven copies of the same day make a full weekly schedule, one entry per weekday.
            object typed = helper.GetMethod("GetTypedValue").Invoke(null, new[] { Item("Schedule", "Weekly_Schedule", Enumerable.Repeat<object>(day, 7).ToArray()), weekly });
            // The typed value goes to the wire form, and the first element comes back through
            // GetSmartViewValues, which is what a tag would show.
            var sent = (Array)bacnetValues.Invoke(null, new[] { weekly, schedule, typed });
            var shown = (List<object>)helper.GetMethod("GetSmartViewValues").Invoke(null, new[] { weekly, sent.GetValue(0) });
            Assert.Equal("Tom & Jerry", System.Xml.Linq.XDocument.Parse((string)shown[0]).Descendants().Single(e => e.Name.LocalName == "CHARACTER_STRING").Value);

            object runtime = driver.CreateInstance("SvDrivers.Runtime"), config = driver.CreateInstance("SvDrivers.Configuration");
            try
            {
                // An empty Ip and a port where no device answers leave the driver without any
                // device to write to.
                foreach (var (n, v) in new (string, object)[] { ("Type", "IP"), ("Ip", ""), ("Port", 47811) })
                    config.GetType().GetProperty(n).SetValue(config, v);
                var ends = new System.Collections.Concurrent.BlockingCollection<string>();
                foreach (string name in new[] { "ReadFinishEvent", "WriteFinishEvent" })
                {
                    EventInfo finish = runtime.GetType().GetEvent(name);
                    // Only the event name is recorded; the argument's status is not checked for
                    // BACnet.
                    Action<object> end = _ => ends.Add(name);
                    finish.AddEventHandler(runtime, Delegate.CreateDelegate(finish.EventHandlerType, end.Target, end.Method));
                }
                // No device answers the Who-Is on this port.
                runtime.GetType().GetMethod("Connect").Invoke(runtime, new[] { config });
                var items = (System.Collections.IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(driver.GetType("SvDrivers.DriverItem")));
                items.Add(Item("Analog_Output", "Present_Value", "5"));
                items.Add(Item("System_Parameters", "Write_Priority", "8"));
                runtime.GetType().GetMethod("Write").Invoke(runtime, new[] { config, items });
                // The write holds two items and two WriteFinishEvent raises are expected, each
                // within 10 s, with no read finish between them.
                Assert.True(ends.TryTake(out string ended, 10000));
                Assert.Equal("WriteFinishEvent", ended);
                Assert.True(ends.TryTake(out ended, 10000));
                Assert.Equal("WriteFinishEvent", ended);
            }
            finally
            {
                runtime.GetType().GetMethod("Disconnect").Invoke(runtime, null);
            }

            // The Live and Dead documents use different ports, so the Dead document never finds
            // the loopback device that Live talks to.
            WriteReadAndUnreachable("Bacnet", "Analog_Output¨1¨Present_Value",
                new[] { ("Type", "IP"), ("Ip", "127.0.0.1"), ("Port", "47808"), ("DeviceInstance", "1"), ("Timeout", "500"), ("Retries", "1") },
                new[] { ("Type", "IP"), ("Ip", "10.255.255.1"), ("Port", "47809"), ("DeviceInstance", "1"), ("Timeout", "500"), ("Retries", "1") },
                "No server available");
        }

        /// <summary>
        /// For ADS, Ip and LocalNetId are six-part AMS Net Ids, while RemoteIp is the host to open
        /// the TCP connection to.
        /// </summary>
        [Fact]
        public void TwinCatAdsWritesReadsAndReportsUnreachable() =>
            WriteReadAndUnreachable("TwinCat-ADS", "MAIN.level¨INT¨1",
                new[] { ("Type", "TCP/IP"), ("Ip", "127.0.0.1.1.1"), ("Port", "851"), ("RemoteIp", "127.0.0.1"), ("LocalNetId", "127.0.0.2.1.1"), ("UseLocalRoute", "TwinCAT") },
                new[] { ("Type", "TCP/IP"), ("Ip", "10.255.255.1.1.1"), ("Port", "851"), ("RemoteIp", "10.255.255.1"), ("LocalNetId", "127.0.0.2.1.1"), ("UseLocalRoute", "TwinCAT") },
                "Driver Twincat-ADS - Unexpected exception on connect");

        // A tiny Modbus TCP responder on loopback: holding registers (the given ones, or 1000 new) and coils in memory
        // (function codes 1, 3, 5, 6, 15, 16); the port is returned.
        internal static int StartModbusResponder(CancellationToken stop, ushort[] registers = null)
        {
            // Port 0 lets the system pick a free port, which is returned once listening starts.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            // Cancelling the token stops the listener, which makes the pending accept throw and so
            // ends the accept loop.
            stop.Register(listener.Stop);
            // Registers can be passed in so the caller seeds and inspects them; coils are always
            // new and start all false.
            registers ??= new ushort[1000];
            var coils = new bool[1000];
            // The accept loop runs in the background, so the method returns the port at once; each
            // client gets its own task.
            _ = Task.Run(async () =>
            {
                while (!stop.IsCancellationRequested)
                {
                    TcpClient client;
                    try { client = await listener.AcceptTcpClientAsync(); } catch { return; }
                    _ = Task.Run(async () =>
                    {
                        using var s = client.GetStream();
                        // The 7-byte Modbus TCP header holds a transaction id, a protocol id, a
                        // length and a unit id.
                        var head = new byte[7];
                        try
                        {
                            while (true)
                            {
                                await s.ReadExactlyAsync(head);
                                // The header length counts the unit id plus the PDU, hence the -1;
                                // a length of 6 gives a 5-byte PDU.
                                var pdu = new byte[((head[4] << 8) | head[5]) - 1];
                                await s.ReadExactlyAsync(pdu);
                                // Every request handled here starts with a function code, a 16-bit
                                // start address and a 16-bit quantity or value, all big-endian.
                                int a = (pdu[1] << 8) | pdu[2], n = (pdu[3] << 8) | pdu[4];
                                var answer = new List<byte> { pdu[0] };
                                // One lock on registers guards both arrays against concurrent
                                // clients; the coils array has no lock of its own.
                                lock (registers)
                                {
                                    switch (pdu[0])
                                    {
                                        // Read coils packs the bits least significant first into
                                        // (n+7)/8 bytes; n = 10 gives 2 bytes, the second holding
                                        // coils a+8 and a+9.
                                        case 1:
                                            answer.Add((byte)((n + 7) / 8));
                                            for (int i = 0; i < (n + 7) / 8; i++)
                                                answer.Add((byte)Enumerable.Range(0, 8).Where(b => i * 8 + b < n && coils[a + i * 8 + b]).Sum(b => 1 << b));
                                            break;
                                        case 3:
                                            answer.Add((byte)(2 * n));
                                            for (int i = 0; i < n; i++) { answer.Add((byte)(registers[a + i] >> 8)); answer.Add((byte)registers[a + i]); }
                                            break;
                                        // Write single coil turns the coil on only for 0xFF00;
                                        // single writes echo the address and value, taken from PDU
                                        // bytes 1 to 4.
                                        case 5: coils[a] = n == 0xFF00; answer.AddRange(pdu[1..5]); break;
                                        case 6: registers[a] = (ushort)n; answer.AddRange(pdu[1..5]); break;
                                        case 15:
                                            // PDU byte 5 is the byte count, so the packed coil
                                            // bits begin at byte 6.
                                            for (int i = 0; i < n; i++) coils[a + i] = (pdu[6 + i / 8] & (1 << (i % 8))) != 0;
                                            answer.AddRange(pdu[1..5]);
                                            break;
                                        case 16:
                                            // Each register comes as two bytes, high byte first,
                                            // starting after the byte count at PDU byte 6.
                                            for (int i = 0; i < n; i++) registers[a + i] = (ushort)((pdu[6 + 2 * i] << 8) | pdu[7 + 2 * i]);
                                            answer.AddRange(pdu[1..5]);
                                            break;
                                        // Any other function code gets an exception reply: the
                                        // code with its top bit set and exception code 1.
                                        default: answer = new List<byte> { (byte)(pdu[0] | 0x80), 1 }; break;
                                    }
                                }
                                // The reply keeps the request's transaction and protocol ids and
                                // unit id; its length counts the unit id plus the answer.
                                var frame = new List<byte>(head[..4]) { (byte)((answer.Count + 1) >> 8), (byte)(answer.Count + 1), head[6] };
                                frame.AddRange(answer);
                                await s.WriteAsync(frame.ToArray());
                            }
                        }
                        catch { }
                    });
                }
            });
            // The listener is started before this line, so the port it reports is the one bound.
            return ((IPEndPoint)listener.LocalEndpoint).Port;
        }

        [Fact]
        public void ModbusWritesReadsAndReportsUnreachable()
        {
            using var stop = new CancellationTokenSource();
            // The item address 10 maps to registers[9], so Live's first read gives 7, the value
            // passed as first.
            var registers = new ushort[1000];
            registers[9] = 7;
            int port = StartModbusResponder(stop.Token, registers);
            // A listener is started and stopped again only to get a free port with nothing
            // listening, for the Dead document.
            var closed = new TcpListener(IPAddress.Loopback, 0);
            closed.Start();
            int closedPort = ((IPEndPoint)closed.LocalEndpoint).Port;
            closed.Stop();
            // Live gets a 2 s timeout for the responder, Dead 500 ms, so the failed connect shows
            // up sooner.
            WriteReadAndUnreachable("Modbus", "HoldingRegister¨10¨Word Signed¨1",
                new[] { ("Type", "TCP/IP"), ("Ip", "127.0.0.1"), ("Port", port.ToString()), ("SlaveId", "1"), ("Timeout", "2000") },
                new[] { ("Type", "TCP/IP"), ("Ip", "127.0.0.1"), ("Port", closedPort.ToString()), ("SlaveId", "1"), ("Timeout", "500") },
                "Modbus Driver - Unexpected exception on connect", "7");

            // A word that lies inside a longer item (registers 40 to 43) is read with it: all of the longer item is read.
            registers[39] = 0x4142; registers[40] = 0x4344; registers[41] = 0x4546; registers[42] = 0x4748;
            // Text covers registers[39] to registers[42] and Inner is registers[40] alone, inside
            // that range; both are read from the same device.
            DriversCTests.Run(new[] { ("Text", "Modbus/Plc", "HoldingRegister¨40¨String¨4", (string)null), ("Inner", "Modbus/Plc", "HoldingRegister¨41¨Word Unsigned¨1", null) },
                new[] { ("Modbus", "Plc", new[] { ("Type", "TCP/IP"), ("Ip", "127.0.0.1"), ("Port", port.ToString()), ("SlaveId", "1"), ("Timeout", "2000") }) },
                (hasLog, text) =>
                {
                    ITag tag = TagManager.GetITag("@Text");
                    // Inner must read 17220, which is 0x4344 in decimal, the word set into
                    // registers[40] above.
                    WaitFor(() => tag.Value.ValueString == "ABCDEFGH" && TagManager.GetITag("@Inner").Value.ValueString == "17220", 10000);
                    Assert.True("ABCDEFGH" == tag.Value.ValueString, tag.Value.ValueString + " / " + TagManager.GetITag("@Inner").Value.ValueString + ": " + text());
                });
            // Cancelling stops the responder's listener, and its accept loop ends when the pending
            // accept throws.
            stop.Cancel();
        }

        [Fact]
        public void ModbusSchneiderWritesReadsAndReportsUnreachable()
        {
            using var stop = new CancellationTokenSource();
            var registers = new ushort[1000];
            // Unlike the Modbus item address, %MW20 maps straight to registers[20], so the first
            // read gives 7.
            registers[20] = 7;
            int port = StartModbusResponder(stop.Token, registers);
            var closed = new TcpListener(IPAddress.Loopback, 0);
            closed.Start();
            int closedPort = ((IPEndPoint)closed.LocalEndpoint).Port;
            closed.Stop();
            WriteReadAndUnreachable("Modbus-Schneider", "%MW20¨INT¨1",
                new[] { ("Type", "TCP/IP"), ("Ip", "127.0.0.1"), ("Port", port.ToString()), ("SlaveId", "1"), ("Timeout", "2000") },
                new[] { ("Type", "TCP/IP"), ("Ip", "127.0.0.1"), ("Port", closedPort.ToString()), ("SlaveId", "1"), ("Timeout", "500") },
                "Modbus-Schneider Driver - Unexpected exception on connect", "7");
            stop.Cancel();
        }
    }
}
