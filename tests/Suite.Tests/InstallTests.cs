using ConfigSuite.ProjectSettings;
using Xunit;

namespace Suite.Tests
{
    public class InstallTests
    {
        // A project saved by 4.1.4.0 is older than the built assemblies (the product's version, 4.1.5.0): the alarms
        // editor asks for its upgrade (the migrator's check); a project of this version needs none.
        [Fact]
        public void AlarmsEditor_CheckVersion_ComparesTheProjectWithTheProductVersion()
        {
            string dir = Directory.CreateTempSubdirectory("version").FullName;
            string prj = Path.Combine(dir, "Demo.prj");
            try
            {
                foreach (var (saved, upgrade) in new[] { ("4.1.4.0", true), ("4.1.5.0", false) })
                {
                    File.WriteAllText(prj,
                        "<ProjectSettings xmlns=\"http://schemas.datacontract.org/2004/07/ConfigSuite.ProjectSettings\">" +
                        "<DateFormat>yyyy-MM-dd</DateFormat><DateSeparator>-</DateSeparator>" +
                        "<KernelMinVerion>" + saved + "</KernelMinVerion><TimeFormat>HH:mm:ss</TimeFormat></ProjectSettings>");
                    Assert.True(ProjectSettingsHandler.initProjectSettings(prj));
                    Assert.Equal(upgrade, new AlarmsEditor.AEditor().CheckVersion());
                }
            }
            finally
            {
                ConfigSuite.Configuration.Version.PhiSuiteOldVersion = "";
                Directory.Delete(dir, true);
            }
        }
    }
}
