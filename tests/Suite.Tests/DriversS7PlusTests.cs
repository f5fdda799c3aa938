using ConfigSuite.ProjectSettings;
using DriverEditor;
using DriverEditor.Objects.Properties;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Tag;
using S7CommPlusDriver;
using S7CommPlusDriver.ClientApi;
using Xunit;

namespace Suite.Tests
{
    // The S7-1200/1500 driver (020, S7CommPlus) run by the driver engine (081) as the runtime runs it: the engine loads
    // SvDriverSiemens-TIA-TLSLnx.dll and DriversConfiguration/Siemens-TIA-TLS.json from the install folder. The library
    // stand-in keeps the PLC in memory per loopback host; any other host never answers.
    public class DriversS7PlusTests
    {
        private const string Type = "Siemens-TIA-TLS";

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

        private static void SaveDocument(DriverEditor.DriverEditor editor, string name, string host)
        {
            Directory.CreateDirectory(Path.Combine(editor.Path, Type));
            var doc = new DriverDocument { Editor = editor, HasFile = true };
            doc.Path = Path.Combine(editor.Path, Type, name + ".drv");
            doc.Enable = "TRUE";
            doc.Type = DriverTypes.Other;
            doc.IsRefreshTimeRead = true;
            doc.RefreshTime = 300;
            foreach (var (n, v) in new[] { ("IP", host), ("User", ""), ("Password", ""), ("Timeout", "500") })
                doc.PropsDocument.Add(new DriverDocumentProperty { Name = n, Value = v, IsConnection = true });
            doc.Save();
        }

        private static void WaitFor(Func<bool> done, int ms = 30000)
        {
            var watch = System.Diagnostics.Stopwatch.StartNew();
            while (!done() && watch.ElapsedMilliseconds < ms)
                Thread.Sleep(50);
        }

        // The PLC holds DB1.Counter (an INT); tags Val and Echo name it in two documents, tag Dead in a document whose PLC
        // never answers. The value written to Val comes back in Echo; Dead goes bad with the driver's own text in the log.
        [Fact]
        public void WritesReadsBackAndReportsAnUnreachablePlc()
        {
            var plc = new S7CommPlusConnection();
            Assert.Equal(0, plc.Connect("localhost", "", "", 500));
            Assert.Equal(0, PlcTags.WriteTags(plc, new List<PlcTag> { new PlcTagInt("DB1.Counter", new ItemAddress("8A0E0001.A"), 5) { Value = 7 } }));
            plc.Disconnect();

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

                var factory = new TagFactory();
                var main = new TagManager("Main");
                NewTag(main, factory, "Val", Type + "/Plc", "Blocks.DB1.Counter¨Integer");
                NewTag(main, factory, "Echo", Type + "/Plc2", "Blocks.DB1.Counter¨Integer");
                NewTag(main, factory, "Dead", Type + "/Far", "Blocks.DB1.Counter¨Integer");
                main.Save(false);
                TagManager.Reset();

                var editor = new DriverEditor.DriverEditor();
                SaveDocument(editor, "Plc", "localhost");
                SaveDocument(editor, "Plc2", "localhost");
                SaveDocument(editor, "Far", "plc.invalid");

                if (engine.ListensTagManagerChanges)
                    TagManager.AddListener(engine.ListenerRule);
                Assert.True(TagManager.Init(false, true));
                engine.Run(EngType.Threaded);
                Assert.True(engine.IsRunning);

                ITag echo = TagManager.GetITag("@Echo");
                WaitFor(() => echo.Value.ValueString == "7" && echo.Quality.ValueInt == 192);
                TagManager.ChangeTagProperty("Main/Val.Value", "1234");
                WaitFor(() => echo.Value.ValueString == "1234" && echo.Quality.ValueInt == 192);
                lock (log) Assert.True("1234" == echo.Value.ValueString && echo.Quality.ValueInt == 192,
                    echo.Value.ValueString + "/" + echo.Quality.ValueInt + ": " + string.Join(" | ", log.Distinct()));

                ITag far = TagManager.GetITag("@Dead");
                bool HasError() { lock (log) return log.Any(m => m != null && m.Contains("Driver Siemens-TIA-TLS - Error on Connect")); }
                WaitFor(() => far.Quality.ValueInt == 0 && HasError());
                Assert.Equal(0, far.Quality.ValueInt);
                lock (log) Assert.True(HasError(), string.Join(" | ", log.Distinct()));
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
    }
}
