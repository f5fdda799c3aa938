using System.Diagnostics;
using System.Reflection;
using ConfigSuite.ProjectSettings;
using Kernel.Helpers;
using Kernel.Security;
using Kernel.Tag;
using NSPlugin;
using Xunit;

namespace Suite.Tests
{
    public partial class GrpcServiceTests
    {
        // The OPC server plug-in as its host (the toolkit stand-in) drives it, against the runtime's services hosted here
        // behind the licence check: the plug-in starts only while a runtime process runs (RunTimeLnx on Linux), so a
        // RunTimeLnx with no project (a standby server, which reaches no licence check) stands for the process. It
        // browses the runtime's tags, validates two items, writes one, and hands a value change of the other to the host.
        [Fact]
        public Task NSPlugin_BrowsesValidatesWritesAndHandsOnAChange() => WithServer(async () =>
        {
            TagManager plant = new TagManager("Plant");
            foreach (string name in new[] { "Flow", "Speed" })
            {
                ITag tag = new TagFactory().Create(EnumTagType.Integer);
                tag.OPCAccess.ValueInt = (int)EnumOpcAccess.ReadWrite;
                Assert.True(plant.Add(name, tag));
            }
            plant.Save(false);
            RunEngines();

            using Process runtime = Process.Start(Path.Combine(AppContext.BaseDirectory, "RunTimeLnx"), "IsRedundancyServer=true");
            AppPlugin plugin = new AppPlugin();
            try
            {
                Assert.Equal(HRESULTS.S_OK, plugin.CreateServerItems(""));

                string continuation = "";
                Assert.Equal(HRESULTS.S_OK, plugin.Browse("Plant", 10, 1, "", "", ref continuation, out int count, out BrowseNodeInfo[] nodes));
                Assert.Equal(new[] { "Plant.Flow", "Plant.Speed" }, nodes.Take(count).Select(node => node.ItemID).OrderBy(id => id));

                Assert.Equal(2, plugin.ValidateItems(0, new[] { "Plant.Flow", "Plant.Speed" }, 0, out int[] errors));
                Assert.Equal(new[] { 0, 0 }, errors);

                Assert.Equal(HRESULTS.S_OK, plugin.WriteItems(new[] { new DeviceItemValue { Handle = 0, Value = 7 } }, out errors));
                await WaitFor(() => TagManager.GetITag("Flow").Value.ValueInt == 7);
                Assert.Equal(7, TagManager.GetITag("Flow").Value.ValueInt);

                // Changes reach a viewer from its stream's first pass on: the runtime changes Speed until the host has one.
                CacheItemInfo speed = null;
                for (int i = 1; i < 100 && (speed == null || Convert.ToInt32(speed.Value) == 0); i++)
                {
                    TagManager.ChangeTagProperty("Plant/Speed.Value", i);
                    await Task.Delay(100);
                    Assert.Equal(HRESULTS.S_OK, GenericServer.GetItemInfo("Plant.Speed", out speed));
                }
                Assert.NotEqual(0, Convert.ToInt32(speed.Value));
                Assert.Equal((short)OPCQuality.GOOD, speed.Quality);
            }
            finally
            {
                runtime.Kill();
                runtime.WaitForExit(10000);
                ViewerTagManager.StopRemote();
                // The plug-in's start registered the security handler on the settings (SecurityHandler.init).
                ProjectSettingsHandler.UnregisterProjectSettingsStarted((ProjectSettingsStartedHandler)Delegate.CreateDelegate(
                    typeof(ProjectSettingsStartedHandler), typeof(SecurityHandler).GetMethod("ProjectSettingsStarted", BindingFlags.NonPublic | BindingFlags.Static)));
            }
        });
    }
}
