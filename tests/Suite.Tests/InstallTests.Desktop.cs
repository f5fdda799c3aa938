using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Loader;
using System.Text.Json;
using Xunit;

namespace Suite.Tests
{
    public class DesktopInstallTests
    {
        // The Windows installation is the Launcher's folder: each program there loads what its deps.json names from the
        // folder and the rest from the frameworks its runtimeconfig.json names; RunTime's driver engine loads
        // SvDriver<Type>.dll from the folder for each driver definition and creates its SvDrivers.DriverItem.
        [Fact]
        public void LauncherFolder_ProgramsTakeTheirFirstStepsAndTheDriverEngineFindsEachDriver()
        {
            string built = (string)AppContext.GetData("Suite.Tests.LauncherFolder");
            string folder = Directory.CreateTempSubdirectory("install").FullName;
            try
            {
                foreach (string file in Directory.GetFiles(built, "*", SearchOption.AllDirectories))
                {
                    string copy = Path.Combine(folder, Path.GetRelativePath(built, file));
                    Directory.CreateDirectory(Path.GetDirectoryName(copy));
                    File.Copy(file, copy);
                }
                foreach (string program in new[] { "Launcher", "Suite", "RunTime", "Viewer", "DataWatcher", "LicenseRegister", "RedundancyServerIHM" })
                {
                    var context = new ProgramContext(folder, program);
                    context.LoadFromAssemblyName(new AssemblyName("ConfigSuite"))
                        .GetType("ConfigSuite.Internationalization.InternationalizationHelper").GetMethod("GetCulture").Invoke(null, null);
                    context.LoadFromAssemblyName(new AssemblyName("Kernel"))
                        .GetType("Kernel.License.LicenseApi").GetProperty("IsHardkey").GetValue(null);
                }
                var runtime = new ProgramContext(folder, "RunTime");
                string[] definitions = Directory.GetFiles(Path.Combine(folder, "DriversConfiguration"), "*.json");
                Assert.Equal(15, definitions.Length);
                foreach (string definition in definitions)
                {
                    string type = JsonDocument.Parse(File.ReadAllText(definition)).RootElement.GetProperty("name").GetString();
                    string dllPath = Path.Combine(folder, "SvDriver" + type + ".dll");
                    Assert.True(File.Exists(dllPath), dllPath);
                    Assert.NotNull(runtime.LoadFromAssemblyPath(dllPath).CreateInstance("SvDrivers.DriverItem"));
                }
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// Loads as the host starts a program of the folder: the assemblies its deps.json names from the folder, those of
        /// the frameworks its runtimeconfig.json names (the ones installed here) from the test's own; any other is missing.
        /// </summary>
        private class ProgramContext : AssemblyLoadContext
        {
            private readonly string folder;
            private readonly HashSet<string> listed = new HashSet<string>();
            private readonly HashSet<string> framework = new HashSet<string>();

            public ProgramContext(string folder, string program) : base(program, true)
            {
                this.folder = folder;
                using JsonDocument deps = JsonDocument.Parse(File.ReadAllText(Path.Combine(folder, program + ".deps.json")));
                foreach (JsonProperty target in deps.RootElement.GetProperty("targets").EnumerateObject())
                    foreach (JsonProperty library in target.Value.EnumerateObject())
                        if (library.Value.TryGetProperty("runtime", out JsonElement runtime))
                            foreach (JsonProperty asset in runtime.EnumerateObject())
                                listed.Add(Path.GetFileNameWithoutExtension(asset.Name));
                using JsonDocument config = JsonDocument.Parse(File.ReadAllText(Path.Combine(folder, program + ".runtimeconfig.json")));
                string shared = Path.GetFullPath(Path.Combine(RuntimeEnvironment.GetRuntimeDirectory(), "..", ".."));
                foreach (JsonElement name in config.RootElement.GetProperty("runtimeOptions").GetProperty("frameworks").EnumerateArray())
                {
                    string dir = Path.Combine(shared, name.GetProperty("name").GetString());
                    if (Directory.Exists(dir))
                        foreach (string dll in Directory.GetFiles(Directory.GetDirectories(dir).Max(), "*.dll"))
                            framework.Add(Path.GetFileNameWithoutExtension(dll));
                }
            }

            protected override Assembly Load(AssemblyName name)
            {
                if (listed.Contains(name.Name))
                    return LoadFromAssemblyPath(Path.Combine(folder, name.Name + ".dll"));
                if (framework.Contains(name.Name))
                    return null;
                throw new FileNotFoundException(Name + " has no " + name.Name);
            }
        }
    }
}
