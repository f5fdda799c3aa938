using System.Net;
using ConfigSuite.ProjectSettings;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Tag;
using Xunit;

namespace Suite.Tests
{
    public class DriverAdditionTests
    {
        // A tag created while the runtime runs (gRPC AddTag) and appended to a driver document (SVDrivers.AppendTags)
        // is read by its driver: the TxRx driver's new Rx step gets the echo of the Tx step into the tag.
        [Fact]
        public void TagAppendedToADriverAtRunTimeIsRead()
        {
            int received = 0;
            var echo = DriverTests.StartEcho(n => Interlocked.Add(ref received, n));
            int port = ((IPEndPoint)echo.LocalEndpoint).Port;

            // As RunTimeManager runs the engines: in the runtime a tag's communication follows its comm text.
            bool isRuntime = ConfigSuite.RuntimeConfiguration.Program.IsRuntime;
            ConfigSuite.RuntimeConfiguration.Program.IsRuntime = true;
            string dir = Directory.CreateTempSubdirectory("driveraddition").FullName;
            var engine = new DriverEngine.DriverEngine();
            try
            {
                string prj = Path.Combine(dir, "Demo.prj");
                File.WriteAllText(prj, DriverTests.Prj);
                Assert.True(ProjectSettingsHandler.initProjectSettings(prj));
                Paths.Project = prj;
                TagManager main = new TagManager("Main");
                DriverTests.NewTag(main, new TagFactory(), "TxOut", "TxRx/Echo", "1¨Tx(Send)¨String(ASCII)¨5");
                main.Save(false);
                TagManager.Reset();
                DriverTests.SaveDocument(new DriverEditor.DriverEditor(), "TxRx", "Echo",
                    ("Type", "TCP/IP"), ("Ip", "127.0.0.1"), ("Port", port.ToString()), ("Timeout", "300"));

                if (engine.ListensTagManagerChanges)
                    TagManager.AddListener(engine.ListenerRule);
                Assert.True(TagManager.Init(false, true));
                TagManager.ChangeTagProperty("Main/TxOut.Value", "HELLO");
                engine.Run(EngType.Threaded);
                // The driver runs (its Tx step reaches the device) before the tag is added.
                DriverTests.WaitFor(() => Volatile.Read(ref received) > 0);

                Assert.True(TagManager.AddTag("RxLate", "String", Path.Combine(Paths.TagsPath, "Main.tg")));
                Assert.True(DriverEditor.Util.DriverUtil.AppendTags(Path.Combine(Paths.DriverPath, "TxRx", "Echo.drv"), "TxRx",
                    new Dictionary<string, Dictionary<string, string>>
                    {
                        ["RxLate"] = new Dictionary<string, string> { ["Order"] = "2", ["Tx_Rx"] = "Rx(Receive)", ["Type"] = "String(ASCII)", ["Length"] = "5" }
                    }));
                ITag rx = TagManager.GetITag("@RxLate");
                DriverTests.WaitFor(() => rx.Value.ValueString == "HELLO");
                Assert.Equal("HELLO", rx.Value.ValueString);
            }
            finally
            {
                engine.Stop();
                Thread.Sleep(2000);
                ConfigSuite.RuntimeConfiguration.Program.IsRuntime = isRuntime;
                TagManager.Reset();
                echo.Stop();
                Directory.Delete(dir, true);
            }
        }

        // A driver document created (SVDrivers.Create) with its type written in another case than its definition's
        // name gets its channel in the folder the document is saved in, that of the definition's name.
        [Fact]
        public void DriverCreatedWithItsTypeInAnotherCaseGetsItsChannelBesideIt()
        {
            string dir = Directory.CreateTempSubdirectory("drivercreate").FullName;
            try
            {
                string prj = Path.Combine(dir, "Demo.prj");
                File.WriteAllText(prj, DriverTests.Prj);
                Assert.True(ProjectSettingsHandler.initProjectSettings(prj));
                Paths.Project = prj;

                Assert.True(DriverEditor.Util.DriverUtil.Create("Line1", "Echo", "txrx",
                    new Dictionary<string, string> { ["Ip"] = "127.0.0.1" }));
                Assert.True(File.Exists(Path.Combine(Paths.DriverPath, "TxRx", "Line1", "Echo.drv")));
                Assert.True(File.Exists(Path.Combine(Paths.DriverPath, "TxRx", "Line1", "Line1.chnl")));

                // A full path under the driver folder is accepted and names the channel.
                Assert.True(DriverEditor.Util.DriverUtil.Create(null, Path.Combine(Paths.DriverPath, "TxRx", "Line2", "Echo.drv"), "TxRx",
                    new Dictionary<string, string> { ["Ip"] = "127.0.0.2" }));
                Assert.True(File.Exists(Path.Combine(Paths.DriverPath, "TxRx", "Line2", "Echo.drv")));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
