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
        // browses the runtime's managers and a manager's tags, moves down to a branch, validates two items, writes one and
        // is handed the other's change.
        [Fact]
        public Task NSPlugin_BrowsesValidatesWritesAndSeesChanges() => WithServer(async () =>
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
                Assert.Equal(HRESULTS.S_OK, plugin.Browse("", 10, 2, "", "", ref continuation, out int count, out BrowseNodeInfo[] nodes));
                Assert.Contains("Plant", nodes.Take(count).Select(node => node.ItemID));
                Assert.Equal(HRESULTS.S_OK, plugin.Browse("Plant", 10, 1, "", "", ref continuation, out count, out nodes));
                Assert.Equal(new[] { "Plant.Flow", "Plant.Speed" }, nodes.Take(count).Select(node => node.ItemID).OrderBy(id => id));
                Assert.All(nodes.Take(count), node => Assert.Equal(2, node.Flags));
                // A maximum of zero means no limit.
                Assert.Equal(HRESULTS.S_OK, plugin.Browse("Plant", 0, 1, "", "", ref continuation, out count, out nodes));
                Assert.Equal(new[] { "Plant.Flow", "Plant.Speed" }, nodes.Take(count).Select(node => node.ItemID).OrderBy(id => id));
                Assert.Equal("", continuation);

                string branch = "";
                Assert.Equal(HRESULTS.S_OK, plugin.BrowseChangePosition(2, "Plant", ref branch));
                Assert.Equal("Plant", branch);

                // The host validates two items (handles 0 and 1), writes the first, and is handed the second's change.
                Assert.Equal(2, plugin.ValidateItems(0, new[] { "Plant.Flow", "Plant.Speed" }, 0, out int[] errors));
                Assert.Equal(new[] { 0, 0 }, errors);
                plugin.WriteItems(new[] { new DeviceItemValue { Handle = 0, Value = 7 } }, out errors);
                await WaitFor(() => Convert.ToInt32(TagManager.GetITag("Flow").Value.Value) == 7);
                Assert.Equal(7, Convert.ToInt32(TagManager.GetITag("Flow").Value.Value));
                // The plug-in subscribes in the background: the runtime changes the value until the host has one, then once more.
                CacheItemInfo speed = null;
                for (int i = 1; i < 100 && GenericServer.GetItemInfo("Plant.Speed", out speed) == HRESULTS.S_OK && Convert.ToInt32(speed.Value) == 0; i++)
                {
                    TagManager.GetITag("Speed").Value.Value = i;
                    await Task.Delay(100);
                }
                TagManager.GetITag("Speed").Value.Value = 9;
                await WaitFor(() => GenericServer.GetItemInfo("Plant.Speed", out speed) == HRESULTS.S_OK && Convert.ToInt32(speed.Value) == 9);
                Assert.Equal(9, Convert.ToInt32(speed.Value));

                // With a repeated id, the unknown item after it is the one flagged.
                Assert.Equal(3, plugin.ValidateItems(0, new[] { "Plant.Flow", "Plant.Flow", "Plant.Missing" }, 0, out errors));
                Assert.Equal(new[] { 0, 0, 1 }, errors);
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
