/*
 * Copies the example project into a temp folder and starts the runtime parts on it in the order
 * the comment on the class describes. The IsPortInUse check is tested by reflection against a
 * copied socat process named RunTimeLnx. All twelve engines share one static tag database, so
 * listeners are added before TagManager.Init and every engine is stopped in finally. The test
 * passes when a gRPC client polling the Level tag sees its value change.
 */
using System.Net;
using ConfigSuite.ProjectSettings;
using Grpc.Net.Client;
using GrpcProto.Protos;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.ProjectInfo;
using Kernel.Tag;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Server.Kestrel.Core;
using Microsoft.Extensions.Logging;
using Xunit;

namespace Suite.Tests
{
    // The start on the example project (example/Demo), behind the licence check: the steps RunApplication takes
    // before the check (project info, settings, the twelve engines and their tag listeners, the tag database with
    // its system tags), the gRPC services, then each engine's Run as MainServer_ApplicationStartup runs it.
    public class StartTests
    {
        [Fact]
        public async Task ExampleProject_StartedBehindTheLicenceCheck_SimulatedTagChangesThroughGrpc()
        {
            string dir = Directory.CreateTempSubdirectory("start").FullName;
            foreach (string file in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "example", "Demo"), "*", SearchOption.AllDirectories))
            {
                // Each file keeps its path relative to example/Demo, so the ProjectInfo subfolder
                // and the tag files end up where the project expects them.
                string target = Path.Combine(dir, Path.GetRelativePath(Path.Combine(AppContext.BaseDirectory, "example", "Demo"), file));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
            string prj = Path.Combine(dir, "Demo.prj");
            var engines = new List<IEngine>();
            try
            {
                Paths.Project = prj;
                var projectInfo = new ProjectInfo();
                projectInfo.Open(Path.Combine(dir, "ProjectInfo", "ProjectInfo.proj"));
                // ProjectInfo.Info is static, and the runtime code started below reads the project
                // from it.
                ProjectInfo.Info = projectInfo;
                Assert.Equal("Demo", projectInfo.ProjectName);
                Assert.True(ProjectSettingsHandler.initProjectSettings(prj));

                // The web-port check: a RunTimeLnx that does not hold the port is left running and the port is taken;
                // the RunTimeLnx that holds it is stopped and the port is free.
                var manager = new SharedRunTimeLibrary.RunTimeManager();
                // IsPortInUse is private, so it is called by reflection with the port and true as
                // arguments.
                bool WebPortInUse(int port) => (bool)typeof(SharedRunTimeLibrary.RunTimeManager).GetMethod("IsPortInUse", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(manager, new object[] { port, true });
                // Port 0 lets the operating system pick a free port. This process then holds that
                // port, and it is not a RunTimeLnx.
                var taken = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
                taken.Start();
                // The second port is the next one up, for example 40000 and 40001, or 65534 when
                // the first is 65535.
                int takenPort = ((IPEndPoint)taken.LocalEndpoint).Port, otherPort = takenPort == 65535 ? 65534 : takenPort + 1;
                // socat is copied under the name RunTimeLnx, so the process that holds the second
                // port looks like a runtime to the port check.
                File.Copy("/usr/bin/socat", Path.Combine(dir, "RunTimeLnx"));
                // socat listens on the second port on the loopback address only.
                using (var other = System.Diagnostics.Process.Start(Path.Combine(dir, "RunTimeLnx"), "TCP-LISTEN:" + otherPort + ",bind=127.0.0.1 STDOUT"))
                {
                    var started = System.Diagnostics.Stopwatch.StartNew();
                    // The test waits up to 5 s for socat's listener to appear, so the check below
                    // does not find the port still free.
                    while (!System.Net.NetworkInformation.IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpListeners().Any(l => l.Port == otherPort) && started.ElapsedMilliseconds < 5000)
                        Thread.Sleep(50);
                    // The port held by this test process is reported as taken, and socat keeps
                    // running because it does not hold that port.
                    Assert.True(WebPortInUse(takenPort));
                    Assert.False(other.HasExited);
                    // Here the holder is a RunTimeLnx, so the check stops it and reports the port
                    // free; the process must then exit within 5 s.
                    Assert.False(WebPortInUse(otherPort));
                    Assert.True(other.WaitForExit(5000));
                }
                taken.Stop();

                engines.Add(new TunnelingEngine.TunEngine());
                engines.Add(new HistoryEngine.HistoryEngine());
                engines.Add(new AlarmsEngine.AEngine());
                engines.Add(new ScriptEngine.SEngine());
                engines.Add(new SimulationEngine.SimEngine());
                engines.Add(new OPCUAClientEngine.OPCUAClientEngine());
                engines.Add(new DatabaseEngine.DBEngine());
                engines.Add(new EventsEngine.EvEngine());
                engines.Add(new DriverEngine.DriverEngine());
                engines.Add(new RecipeEngine.RecipeEngine());
                engines.Add(new RuleBasedSystemEngine.RuleBasedSystemEngine());
                engines.Add(new RuleBasedSystemAdvancedEngine.RuleBasedSystemAdvancedEngine());
                foreach (IEngine engine in engines)
                {
                    if (engine.ListensTagManagerChanges)
                        TagManager.AddListener(engine.ListenerRule);
                }
                Assert.True(TagManager.Init(false, true));
                // System tags are created only when the project's tag files did not bring them.
                if (TagManager.GetManager("SystemTags", false) == null)
                    TagManager.CreateSystemTags();

                var startup = new GrpcService.Startup();
                var builder = WebApplication.CreateBuilder();
                builder.Logging.ClearProviders();
                // Kestrel listens on loopback on a port the operating system picks, with HTTP/2
                // only, because the gRPC client uses a plain-text address.
                builder.WebHost.ConfigureKestrel(k => k.Listen(IPAddress.Loopback, 0, o => o.Protocols = HttpProtocols.Http2));
                startup.ConfigureServices(builder.Services);
                await using var app = builder.Build();
                startup.Configure(app);
                // The gRPC server is up before the engines run, following the startup order the
                // class comment describes.
                await app.StartAsync();

                foreach (IEngine engine in engines)
                    engine.Run(EngType.LnxThreaded);

                // After StartAsync, app.Urls holds the real address with the assigned port.
                using var channel = GrpcChannel.ForAddress(app.Urls.First());
                var client = new Tags.TagsClient(channel);
                // GetPropertyFromTag takes the property's index, and this is the index of Level's
                // Value property.
                int valueIndex = TagManager.GetITag("Level").Value.Index;
                var seen = new HashSet<string>();
                var watch = System.Diagnostics.Stopwatch.StartNew();
                // The loop ends once two distinct values have been seen, or after 15 s. The
                // simulated value therefore has to change while the client watches.
                while (seen.Count < 2 && watch.ElapsedMilliseconds < 15000)
                {
                    seen.Add((await client.GetPropertyFromTagAsync(new GetPropertyFromTagRequest { TagName = "Level", Property = valueIndex })).Item.Value);
                    await Task.Delay(100);
                }
                Assert.True(seen.Count >= 2, "values seen: " + string.Join(", ", seen));
                await app.StopAsync();
            }
            finally
            {
                // Every engine added to the list is stopped, even if the test failed before some
                // of them were run.
                foreach (IEngine engine in engines)
                    engine.Stop();
                TagManager.Reset();
                Directory.Delete(dir, true);
            }
        }
    }
}
