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
        // browses the runtime's managers and a manager's tags, and moves down to a branch.
        [Fact]
        public Task NSPlugin_StartsOnTheRuntimeAndBrowsesItsTags() => WithServer(async () =>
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

                string branch = "";
                Assert.Equal(HRESULTS.S_OK, plugin.BrowseChangePosition(2, "Plant", ref branch));
                Assert.Equal("Plant", branch);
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
