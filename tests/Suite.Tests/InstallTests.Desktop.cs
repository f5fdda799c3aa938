using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Loader;
using System.Security.Cryptography.X509Certificates;
using System.Text.Json;
using Grpc.Net.Client;
using RemoteToolsService.Protos;
using Xunit;

namespace Suite.Tests
{
    public class DesktopInstallTests
    {
        // The Windows installation is the Launcher's folder: each program there loads what its deps.json names from the
        // folder and the rest from the frameworks its runtimeconfig.json names; RunTime's driver engine loads
        // SvDriver<Type>.dll from the folder for each driver definition and creates its SvDrivers.DriverItem.
        // RemoteToolsService, which needs no Windows framework, runs from the folder.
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
                foreach (string program in new[] { "Launcher", "Suite", "RunTime", "Viewer", "DataWatcher", "LicenseRegister", "RedundancyServerIHM", "RemoteToolsService" })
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
                // RemoteToolsService (its runtimeconfig names no Windows framework) starts from the folder as the README's
                // Start says, with its certificate in certs/ and its port in RemoteToolsConfig.json, and a client with a
                // remote tools client certificate connects to its target service.
                string certs = Directory.CreateDirectory(Path.Combine(folder, "certs")).FullName;
                GrpcServiceTests.WriteCertificate(Path.Combine(certs, "RemoteToolsService.pfx"), "1.3.6.1.5.5.7.3.1");
                GrpcServiceTests.WriteCertificate(Path.Combine(certs, "RemoteToolsClient.pfx"), "1.3.6.1.5.5.7.3.2");
                int port = GrpcServiceTests.FreePort();
                File.WriteAllText(Path.Combine(folder, "RemoteToolsConfig.json"), "{\"Port\": " + port + ", \"User\": \"\", \"Password\": \"\"}");
                using Process service = Process.Start("dotnet", new[] { Path.Combine(folder, "RemoteToolsService.dll"), "IsDebugContext=true" });
                try
                {
                    var handler = new HttpClientHandler { ServerCertificateCustomValidationCallback = (_, _, _, _) => true };
                    handler.ClientCertificates.Add(X509CertificateLoader.LoadPkcs12FromFile(Path.Combine(certs, "RemoteToolsClient.pfx"), "<certificate-password>"));
                    using GrpcChannel channel = GrpcChannel.ForAddress("https://127.0.0.1:" + port, new GrpcChannelOptions { HttpHandler = handler });
                    var target = new Target.TargetClient(channel);
                    ConnectReply reply = null;
                    for (var watch = Stopwatch.StartNew(); reply == null && !service.HasExited && watch.ElapsedMilliseconds < 60000; )
                        try { reply = target.Connect(new ConnectRequest { User = "", Passsword = "" }); }
                        catch (Grpc.Core.RpcException) { Thread.Sleep(200); }
                    Assert.True(reply?.Status);
                    Assert.Contains(Environment.MachineName, reply.PlatformInfo);
                }
                finally
                {
                    service.Kill();
                    service.WaitForExit();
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
                // Each file it names is there: the runtime assets beside the program, those of a machine's runtime
                // identifier (Windows: runtimes/win/...) under runtimes/<rid>/.
                foreach (JsonProperty target in deps.RootElement.GetProperty("targets").EnumerateObject())
                    foreach (JsonProperty library in target.Value.EnumerateObject())
                        foreach (string kind in new[] { "runtime", "runtimeTargets" })
                            if (library.Value.TryGetProperty(kind, out JsonElement assets))
                                foreach (JsonProperty asset in assets.EnumerateObject())
                                {
                                    string file = kind == "runtime" ? Path.GetFileName(asset.Name) : asset.Name;
                                    Assert.True(File.Exists(Path.Combine(folder, file)), program + " has no " + file);
                                    if (kind == "runtime")
                                        listed.Add(Path.GetFileNameWithoutExtension(asset.Name));
                                }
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
