/*
 * Runs one long redundancy scenario between a standby RunTimeLnx and a master process, each in its
 * own network namespace on one host, and checks role changes through gRPC and the web API. The
 * test copies the example project and edits it for redundancy, then builds the namespaces with ip
 * commands and starts each side with Start. Until polls a probe through Try, and Into gives each
 * client sockets opened inside one side's namespace. RedundancyMaster is the program the test
 * launches as the master; it drives RunTimeManager's private members by reflection. Cleanup kills
 * the started processes, waits for RunTimeLnx to vanish, and deletes the namespaces and what both
 * sides wrote in the output folder.
 */
using System.Diagnostics;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using ConfigSuite.ProjectSettings;
using Grpc.Net.Client;
using GrpcProto.Protos;
using GrpcService.Services;
using Kernel.AppClient;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.ProjectInfo;
using Kernel.Security;
using Kernel.Tag;
using SharedRunTimeLibrary;
using Xunit;
using static Kernel.Helpers.RedundancyHelper;

namespace Suite.Tests
{
    // A redundancy pair on two machines: two network namespaces joined by a veth pair (10.77.0.1 and 10.77.0.2), each side
    // with its own host name and /etc/hosts (the runtime finds its own addresses through its host name), PID namespace
    // and /tmp/.dotnet (named mutexes). The standby is RunTimeLnx IsRedundancyServer=true; the master is this assembly
    // started as a program (RedundancyMaster), which runs RunApplication's steps behind the licence check. The test
    // reaches each side from its own namespace through sockets opened there.
    public class RedundancyTests
    {
        /// <summary>
        /// setns moves the calling thread into the namespace behind a file descriptor; nstype 0
        /// accepts any namespace type, a nonzero return means failure, and SetLastError keeps
        /// errno.
        /// </summary>
        [DllImport("libc", SetLastError = true)]
        private static extern int setns(int fd, int nstype);

        /// <summary>
        /// The build output holds the example project, RunTimeLnx, this assembly and the
        /// certificates; the standby also writes its RedundancyProjects folder and
        /// Kernel.dll.config here, which is why cleanup removes them.
        /// </summary>
        private static readonly string Output = AppContext.BaseDirectory;

        /// <summary>
        /// Each step depends on the state the previous one left, so the first failing wait stops
        /// the rest; its message carries the tail of every side's log.
        /// </summary>
        [Fact]
        public void Pair_StandbyGetsTheProjectFollowsTakesOverAndTheRestartedMasterTakesItBack()
        {
            // The process id makes the namespace and veth names unique, so concurrent runs of the
            // test do not collide on them.
            string id = Environment.ProcessId.ToString();
            string nsA = "rdA" + id, nsB = "rdB" + id;
            string dir = Directory.CreateTempSubdirectory("redundancy").FullName;
            // Every process Start launches is kept here, so finally can kill it even when an
            // assertion stops the test partway.
            var processes = new List<Process>();
            try
            {
                // The master's project: the example, redundant between the two machines, Server 1 the default main
                // server, no gRPC port (the default), events saved to disk.
                string project = Path.Combine(dir, "Demo");
                // Copies the example tree file by file with the same relative paths, so the edits
                // below touch a temporary copy and never the example in the build output.
                foreach (string file in Directory.GetFiles(Path.Combine(Output, "example", "Demo"), "*", SearchOption.AllDirectories))
                {
                    string target = Path.Combine(project, Path.GetRelativePath(Path.Combine(Output, "example", "Demo"), file));
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    File.Copy(file, target);
                }
                string prj = Path.Combine(project, "Demo.prj");
                // Each Replace matches an exact XML fragment of the shipped project; when a
                // fragment is not found, Replace changes nothing and the problem shows up later as
                // a timeout. The new WebPort is the fixed port both HttpClients below use.
                File.WriteAllText(prj, File.ReadAllText(prj)
                    .Replace("<IsAppRedundant>false", "<IsAppRedundant>true")
                    .Replace("<Server1 i:nil=\"true\"/>", "<Server1>10.77.0.1</Server1>")
                    .Replace("<Server2 i:nil=\"true\"/>", "<Server2>10.77.0.2</Server2>")
                    .Replace("<DefaultMainServer i:nil=\"true\"/>", "<DefaultMainServer>Server 1</DefaultMainServer>")
                    .Replace("<SaveEventsToDisk>false", "<SaveEventsToDisk>true")
                    .Replace("<WebPort>0", "<WebPort>9003"));
                // Both runtimes and Into's client certificate read the certificates from the certs
                // folder written here.
                GrpcServiceTests.WriteCertificates(Output);

                // Creates both namespaces and a veth pair, moves one end into each, addresses both
                // ends in one /24 and brings them and loopback up; && stops at the first failing
                // command, and Sh then fails the test.
                Sh($"ip netns add {nsA} && ip netns add {nsB} && ip link add rvA{id} type veth peer name rvB{id}"
                    + $" && ip link set rvA{id} netns {nsA} && ip link set rvB{id} netns {nsB}"
                    + $" && ip -n {nsA} addr add 10.77.0.1/24 dev rvA{id} && ip -n {nsA} link set rvA{id} up && ip -n {nsA} link set lo up"
                    + $" && ip -n {nsB} addr add 10.77.0.2/24 dev rvB{id} && ip -n {nsB} link set rvB{id} up && ip -n {nsB} link set lo up");
                // Start runs a command inside namespace ns; unshare gives it its own host name,
                // mounts and PID namespace, and --kill-child ends the command when unshare ends,
                // so killing the returned process tree stops it.
                Process Start(string ns, string host, string ip, string log, params string[] command)
                {
                    // Each side gets a hosts file that maps its host name to its own address; it
                    // is bind-mounted over /etc/hosts only in that side's private mount namespace.
                    File.WriteAllText(Path.Combine(dir, host + ".hosts"), $"127.0.0.1 localhost\n{ip} {host}\n");
                    var start = new ProcessStartInfo("ip") { UseShellExecute = false };
                    // In sh -c the words appended after the script become $0 and $@, so exec
                    // replaces the shell with the command and sends its output to the log in dir.
                    // The tmpfs over /tmp/.dotnet keeps each side's named mutexes apart.
                    foreach (string arg in new[] { "netns", "exec", ns, "unshare", "-u", "-m", "-p", "-f", "--mount-proc", "--kill-child", "sh", "-c",
                        $"hostname {host} && mount --bind '{dir}/{host}.hosts' /etc/hosts && mkdir -p /tmp/.dotnet && mount -t tmpfs tmpfs /tmp/.dotnet"
                        + $" && mkdir /tmp/.dotnet/shm && exec \"$0\" \"$@\" >'{dir}/{log}' 2>&1" }.Concat(command))
                        start.ArgumentList.Add(arg);
                    // The returned process is ip itself; Kill(true) on it reaches unshare, which
                    // ends the command.
                    Process process = Process.Start(start);
                    processes.Add(process);
                    return process;
                }
                // Joins the last 3000 characters of each .log in dir, for failure messages.
                string Logs() => string.Join("\n", Directory.GetFiles(dir, "*.log").Select(f => f + ":\n" + string.Concat(File.ReadAllText(f).TakeLast(3000))));
                // Until polls every 500 ms for up to 90 s and counts an exception as not done. It
                // then asserts once more, so a failure reports what and the logs.
                void Until(Func<bool> done, string what)
                {
                    var watch = Stopwatch.StartNew();
                    while (!Try(done) && watch.ElapsedMilliseconds < 90000)
                        Thread.Sleep(500);
                    Assert.True(Try(done), what + "\n" + Logs());
                }
                // Master always starts on the A side. It passes exactly the two arguments
                // RedundancyMaster.Main accepts: "master" and a project path.
                Process Master(string prjPath, string log) => Start(nsA, "machA", "10.77.0.1", log, "dotnet", Path.Combine(Output, "Suite.Tests.dll"), "master", prjPath);

                // The clients open their connections through Into, inside each side's namespace.
                // The 5 s timeouts keep Until polling when a side is down.
                using var webA = new HttpClient(Into(nsA)) { BaseAddress = new Uri("http://10.77.0.1:9003/"), Timeout = TimeSpan.FromSeconds(5) };
                using var webB = new HttpClient(Into(nsB)) { BaseAddress = new Uri("http://10.77.0.2:9003/"), Timeout = TimeSpan.FromSeconds(5) };
                using var grpcA = GrpcChannel.ForAddress("https://10.77.0.1:9002", new GrpcChannelOptions { HttpHandler = Into(nsA) });
                using var grpcB = GrpcChannel.ForAddress("https://10.77.0.2:9002", new GrpcChannelOptions { HttpHandler = Into(nsB) });
                // The standby client talks to the B side. Status has a 5 s deadline, so a standby
                // that does not answer throws and Try reads that as not done.
                var standby = new MasterListener.MasterListenerClient(grpcB);
                StatusOfServer Status() => (StatusOfServer)standby.ServerStatus(new ServerStatusRequest(), deadline: DateTime.UtcNow.AddSeconds(5)).ServerStatus;
                // Value returns the raw body of a Setpoint query. An empty body means the tags are
                // not loaded yet, and a throw means the web API is not up.
                string Value(HttpClient web) => web.PostAsync("Tag/getTagValues", new StringContent("{\"tagName\":\"Setpoint\"}", Encoding.UTF8, "application/json"))
                    .GetAwaiter().GetResult().Content.ReadAsStringAsync().GetAwaiter().GetResult();
                // Write sets Setpoint's value through the given side's gRPC tags service; Event
                // adds an event in group Pair, stamped with the current UTC time.
                void Write(GrpcChannel channel, string value) => new Tags.TagsClient(channel).ChangeTagProperty(new ChangeTagPropertyRequest { PropertyName = "Main/Setpoint.Value", Value = value });
                void Event(GrpcChannel channel, string message) => new Alarms.AlarmsClient(channel).setEvent(new setEventRequest
                {
                    EventItem = new EventItemProto { EventTime = Google.Protobuf.WellKnownTypes.Timestamp.FromDateTime(DateTime.UtcNow), Message = message, Group = "Pair" }
                });
                // The folder may not exist before the first saved event, so it is checked first;
                // any .EV file containing the message counts.
                bool EventsHold(string folder, string message) => Directory.Exists(folder) && Directory.GetFiles(folder, "*.EV").Any(f => File.ReadAllText(f).Contains(message));

                // The standby, started first, waits for a project.
                Process standbyB = Start(nsB, "machB", "10.77.0.2", "standby.log", Path.Combine(Output, "RunTimeLnx"), "IsRedundancyServer=true");
                // Waiting is the standby's state while no master has given it a project.
                Until(() => Status() == StatusOfServer.Waiting, "the standby waits");

                // The master finds it, sends its project: the standby loads it with its tags and follows the master's values.
                Process master = Master(prj, "master.log");
                Until(() => Value(webB) != "" && Status() == StatusOfServer.StandBy, "the standby loads the master's project with its tags and stands by");
                // The standby keeps the received project under RedundancyProjects in its install
                // folder, which here is the output folder.
                Assert.True(File.Exists(Path.Combine(Output, "RedundancyProjects", "Demo", "Demo.prj")));
                var info = standby.GetRunningProjectInfo(new GetRunningProjectInfoRequest());
                // The standby reports the server addresses written into the project and the
                // default gRPC port the master runs on.
                Assert.Equal(("Demo", "10.77.0.1", "10.77.0.2", 9002), (info.ProjectName, info.ServerIP1, info.ServerIP2, info.Port));
                // The master reports Running only after RedundancyMaster.Main has passed all its
                // startup steps.
                Until(() => new MasterListener.MasterListenerClient(grpcA).ServerStatus(new ServerStatusRequest()).ServerStatus == (int)StatusOfServer.Running, "the master runs");
                Write(grpcA, "42");
                Until(() => Value(webB) == "42", "the standby follows the master's value");
                Event(grpcA, "master event");
                // With events saved to disk, the master writes them under its own project's Alarms
                // folder.
                Until(() => EventsHold(Path.Combine(project, "Alarms"), "master event"), "the master records its event");

                // The master dies: the standby takes over, its web API serves the tags; a value and an event are recorded there.
                master.Kill(true);
                // Kill(true) ended the master's whole tree; the standby must notice the loss by
                // itself and report Running.
                Until(() => Status() == StatusOfServer.Running, "the standby takes over");
                // The standby still holds the last value it followed from the master.
                Assert.Equal("42", Value(webB));
                Write(grpcB, "77");
                Event(grpcB, "standby event");
                // After the takeover, events go to the standby's copy of the project under
                // RedundancyProjects.
                Until(() => EventsHold(Path.Combine(Output, "RedundancyProjects", "Demo", "Alarms"), "standby event"), "the standby records its event");

                // The master restarts: it takes its role back with the standby's value and events.
                master = Master(prj, "master2.log");
                // The standby holds the same ProjectID, so the restarted master takes the
                // switch-over branch of RedundancyMaster.Main, which synchronizes files after
                // startup.
                Until(() => Value(webA) == "77", "the restarted master takes the standby's value");
                Until(() => EventsHold(Path.Combine(project, "Alarms"), "standby event"), "the restarted master takes the standby's events");
                Until(() => Status() == StatusOfServer.StandBy, "the standby hands back");

                // A master restarted with another project (another ProjectID) sends it to the standby.
                master.Kill(true);
                // Demo2 holds only the edited .prj, the Main tag file and a ProjectInfo with a new
                // name and a fresh GUID, so its ProjectID differs from the standby's.
                string project2 = Path.Combine(dir, "Demo2");
                Directory.CreateDirectory(Path.Combine(project2, "ProjectInfo"));
                Directory.CreateDirectory(Path.Combine(project2, "Tags"));
                File.Copy(prj, Path.Combine(project2, "Demo2.prj"));
                File.Copy(Path.Combine(project, "Tags", "Main.tg"), Path.Combine(project2, "Tags", "Main.tg"));
                File.WriteAllText(Path.Combine(project2, "ProjectInfo", "ProjectInfo.proj"), File.ReadAllText(Path.Combine(project, "ProjectInfo", "ProjectInfo.proj"))
                    .Replace(">Demo<", ">Demo2<").Replace("a5d4266e-c1b8-4a4e-ba12-2f661546a3a9", Guid.NewGuid().ToString()));
                // Waiting for the takeover first means the new master meets a standby that is
                // running the other project.
                Until(() => Status() == StatusOfServer.Running, "the standby takes over again");
                // A peer that reports a master with another ProjectID sends this master down the
                // ForceRedundancyConfiguration branch.
                master = Master(Path.Combine(project2, "Demo2.prj"), "master3.log");
                // GetProjectFile on the standby names the project it has loaded.
                Until(() => new Helpers.HelpersClient(grpcB).GetProjectFile(new GetProjectFileRequest()).ProjectFile == "Demo2"
                    && File.Exists(Path.Combine(Output, "RedundancyProjects", "Demo2", "Demo2.prj")), "the standby loads the other project");

                // A master started alone, then a standby: the master's check sends it the project, it stands by and follows.
                foreach (Process process in new[] { master, standbyB }) { process.Kill(true); process.WaitForExit(); }
                // No peer answers at this point, so the master takes the NotAvailable branch and
                // enables the periodic check that finds the standby started next.
                master = Master(prj, "master4.log");
                Until(() => new MasterListener.MasterListenerClient(grpcA).ServerStatus(new ServerStatusRequest()).ServerStatus == (int)StatusOfServer.Running, "the master runs alone");
                // Start still adds this standby to processes, so finally kills it too.
                Start(nsB, "machB", "10.77.0.2", "standby2.log", Path.Combine(Output, "RunTimeLnx"), "IsRedundancyServer=true");
                Until(() => Value(webB) != "" && Status() == StatusOfServer.StandBy, "the standby started later loads the project with its tags and stands by");
                Write(grpcA, "5");
                Until(() => Value(webB) == "5", "the standby started later follows the master's value");
            }
            finally
            {
                // Kill(true) ends each whole tree; the 10 s bound on WaitForExit keeps a stuck
                // process from hanging cleanup.
                foreach (Process process in processes)
                {
                    if (!process.HasExited)
                        process.Kill(true);
                    process.WaitForExit(10000);
                }
                // The killed runtimes leave the process list once reaped: the next test's RunTimeLnx must not see them.
                var reaped = Stopwatch.StartNew();
                // Waits up to 10 s for the killed runtimes to leave the process list.
                while (Process.GetProcessesByName("RunTimeLnx").Length > 0 && reaped.ElapsedMilliseconds < 10000)
                    Thread.Sleep(100);
                // ';' runs each deletion even if an earlier one fails, and the exit code is not
                // checked, so cleanup goes on.
                Process.Start("sh", new[] { "-c", $"ip netns del {nsA}; ip netns del {nsB}; ip link del rvA{id}" }).WaitForExit();
                // The temporary project copies, hosts files and logs all live in dir.
                Directory.Delete(dir, true);
                // These folders and the config below were written into the shared output folder,
                // and the next test reads from there.
                foreach (string folder in new[] { "certs", "RedundancyProjects", "RedundancyLogger" }.Select(name => Path.Combine(Output, name)))
                    if (Directory.Exists(folder))
                        Directory.Delete(folder, true);
                // Written by the standby (its projects and logger folders, its last project).
                File.Delete(Path.Combine(Output, "Kernel.dll.config"));
            }
        }

        /// <summary>
        /// Try turns any exception from a probe (refused connection, passed deadline, missing file)
        /// into false, so polling goes on.
        /// </summary>
        private static bool Try(Func<bool> done)
        {
            try { return done(); }
            catch (Exception) { return false; }
        }

        /// <summary>
        /// Sh runs a command line through sh -c and fails the test on a nonzero exit code.
        /// </summary>
        private static void Sh(string command)
        {
            using Process process = Process.Start("sh", new[] { "-c", command });
            process.WaitForExit();
            Assert.Equal(0, process.ExitCode);
        }

        // A handler whose sockets are opened in the named network namespace (setns changes the calling thread's namespace
        // only, and a socket stays in the namespace it was opened in), with the runtime's client certificate for gRPC.
        private static SocketsHttpHandler Into(string ns) => new SocketsHttpHandler
        {
            ConnectCallback = async (context, token) =>
            {
                // The socket is created while the thread is in the other namespace and stays there
                // after the thread switches back.
                Socket socket;
                // The thread's own namespace handle is opened before the switch so the thread can
                // return. /proc/thread-self names the calling thread, which is the one setns
                // moves.
                using (var own = File.OpenHandle("/proc/thread-self/ns/net"))
                using (var other = File.OpenHandle("/run/netns/" + ns))
                {
                    // No await happens between the two setns calls, so this thread does no other
                    // work while it sits in the other namespace.
                    Assert.Equal(0, setns((int)other.DangerousGetHandle(), 0));
                    socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                    // The thread must be back in its own namespace before the await, since pool
                    // threads run unrelated work afterwards.
                    Assert.Equal(0, setns((int)own.DangerousGetHandle(), 0));
                }
                // The connect goes out from the socket's namespace, even though the thread is back
                // in its own.
                await socket.ConnectAsync(context.DnsEndPoint, token);
                // ownsSocket is true, so disposing the stream closes the socket.
                return new NetworkStream(socket, true);
            },
            SslOptions =
            {
                ClientCertificates = new X509CertificateCollection { X509CertificateLoader.LoadPkcs12FromFile(Path.Combine(Output, "certs", "SmartViewGrpcClient.pfx"), "<certificate-password>") },
                RemoteCertificateValidationCallback = (sender, certificate, chain, errors) => true,
            },
        };
    }

    // The master's side of the pair, as RunTimeLnx ProjectPath=<prj> runs it (no test context, the default gRPC port):
    // RunApplication's steps before the licence check, then its steps after it (the licence is always refused here).
    public static class RedundancyMaster
    {
        /// <summary>
        /// Members covers public and non-public, instance and static members, so private parts of
        /// RunTimeManager can be reached.
        /// </summary>
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>
        /// Call finds a method by name alone. An overloaded name throws AmbiguousMatchException, a
        /// missing one gives a null that throws on Invoke, and the method's own exceptions come
        /// wrapped in TargetInvocationException.
        /// </summary>
        private static object Call(RunTimeManager manager, string name, params object[] args) => typeof(RunTimeManager).GetMethod(name, Members).Invoke(manager, args);

        /// <summary>
        /// Set writes a RunTimeManager field by name, with the same flags.
        /// </summary>
        private static void Set(RunTimeManager manager, string name, object value) => typeof(RunTimeManager).GetField(name, Members).SetValue(manager, value);

        public static void Main(string[] args)
        {
            // Any other arguments return at once; the test always passes "master" and a project
            // path.
            if (args.Length != 2 || args[0] != "master")
                return;

            var manager = new RunTimeManager();
            // The status stays Starting while the steps below run and becomes Running only at the
            // end.
            RedundancyHelper.ServerStatus = StatusOfServer.Starting;
            RedundancyHelper.RedundancyStatus = StatusOfRedundancy.Stopped;
            Set(manager, "localIps", NetworkHelper.GetLocalIpAddresses());
            // Paths.Project must be set before the project info and settings are read, since those
            // paths derive from it.
            Paths.Project = args[1];
            RedundancyHelper.IsRedundancyServer = false;
            SecurityHandler.init();
            ConfigSuite.RuntimeConfiguration.Program.IsRuntime = true;
            var projectInfo = new ProjectInfo();
            // The ProjectInfo file is read from the ProjectInfo folder beside the .prj.
            projectInfo.Open(Path.Combine(Path.GetDirectoryName(Paths.Project), "ProjectInfo", "ProjectInfo.proj"));
            // The static ProjectInfo.Info and the manager's projectInfo field hold the same
            // instance.
            ProjectInfo.Info = projectInfo;
            Set(manager, "projectInfo", projectInfo);
            ProjectSettingsHandler.initProjectSettings(Paths.Project);
            // Convert.ToInt32 throws if RedundancyPort does not parse as a number.
            RedundancyHelper.MasterInfo = new MasterInfo(projectInfo, RunTimeManager.GetLocalIP(), Convert.ToInt32(RedundancyHelper.RedundancyPort));
            FunctionLibrary.FunctionLibraryManager.CheckAndCompile();
            // The gRPC and web API servers start before the engines, so the standby and the test
            // can reach this side while it starts up.
            Call(manager, "StartGrpcServer");
            Call(manager, "StartWebApiServer");
            // OnSetEvent is not public, so the delegate is built by name and bound to this
            // manager.
            AlarmsService.RegisterOnSetEvent((SetEventHandler)Delegate.CreateDelegate(typeof(SetEventHandler), manager, "OnSetEvent"));
            // Engines added to the manager's own _engines list are the ones its later startup
            // calls work with.
            var engines = (IList<IEngine>)typeof(RunTimeManager).GetField("_engines", Members).GetValue(manager);
            var historyEngine = new HistoryEngine.HistoryEngine();
            var alarmEngine = new AlarmsEngine.AEngine();
            // The history and alarm engines are also stored in their own fields, besides being
            // added to the list.
            Set(manager, "_historyEngine", historyEngine);
            Set(manager, "_alarmEngine", alarmEngine);
            foreach (IEngine engine in new IEngine[] { new TunnelingEngine.TunEngine(), historyEngine, alarmEngine, new ScriptEngine.SEngine(), new SimulationEngine.SimEngine(),
                new OPCUAClientEngine.OPCUAClientEngine(), new DatabaseEngine.DBEngine(), new EventsEngine.EvEngine(), new DriverEngine.DriverEngine(),
                new RecipeEngine.RecipeEngine(), new RuleBasedSystemEngine.RuleBasedSystemEngine(), new RuleBasedSystemAdvancedEngine.RuleBasedSystemAdvancedEngine() })
                engines.Add(engine);
            // Listeners are registered before TagManager.Init, so the engines that listen see the
            // tags as they load.
            foreach (IEngine engine in engines)
                if (engine.ListensTagManagerChanges)
                    TagManager.AddListener(engine.ListenerRule);
            TagManager.Init(false, false);
            // System tags are created only when no SystemTags manager is loaded.
            if (TagManager.GetManager("SystemTags", false) == null)
                TagManager.CreateSystemTags();

            // After the licence check: a peer that does not answer is checked every 5 s, the first start sends the project,
            // another project is forced on the peer, the same project takes its role back.
            TagsGroupEditor.Util.TagsGroupUtil.PopulateTagsGroupDic();
            // Client is a static field, so GetValue takes null for the instance.
            var client = (MasterListenerClientHelper)typeof(RunTimeManager).GetField("Client", Members).GetValue(null);
            // The peer's answer picks the branch below; NotAvailable means it did not answer.
            RedundancyHelper.OtherServerStatus = client.ServerStatus(10000d);
            ProjectSettingsHandler.RegisterSendToRedundant((ProjectSettingsHandler.SendToRedundantHandler)Delegate.CreateDelegate(typeof(ProjectSettingsHandler.SendToRedundantHandler), manager, "ProjectSetting_SendToRedundant"));
            // The key is the ProjectID of the master the peer knows; Guid.Empty means the peer has
            // none yet.
            KeyValuePair<Guid, int> masterServerInfo = client.HasMasterConfigured();
            bool switchedOver = false;
            // There are four cases: no answer enables the periodic check; a peer with no master is
            // registered with this one and gets the project; another ProjectID is forced; the same
            // one switches over.
            if (RedundancyHelper.OtherServerStatus == StatusOfServer.NotAvailable)
                Call(manager, "EnableVerifyRedundancyTime");
            else if (masterServerInfo.Key == Guid.Empty)
            {
                client.SetMasterServer(projectInfo, NetworkHelper.GetRedundancyLocalIp(), int.Parse(RedundancyHelper.RedundancyPort));
                client.SetProjectName(Paths.ProjectFile);
                // Sends the project to the peer, which stores it under its RedundancyProjects
                // folder, as the test checks.
                ProjectHelper.SendRedundancyProject();
                client.SetMasterServer(projectInfo, NetworkHelper.GetRedundancyLocalIp(), int.Parse(RedundancyHelper.RedundancyPort));
                Call(manager, "EnableVerifyRedundancyTime");
            }
            else if (masterServerInfo.Key != projectInfo.ProjectID)
                Call(manager, "ForceRedundancyConfiguration", projectInfo);
            else
            {
                // The status reads Switching while SwitchOver runs.
                RedundancyHelper.ServerStatus = StatusOfServer.Switching;
                Call(manager, "SwitchOver", projectInfo, true);
                switchedOver = true;
                Call(manager, "EnableVerifyRedundancyTime");
            }
            Call(manager, "MainServer_ApplicationStartup", false, false, false);
            // The files are synchronized only after a switch-over and only once startup has set up
            // the engines.
            if (switchedOver)
            {
                Call(manager, "SyncronizeHistoryFiles", projectInfo, MasterListenerService.GetPrioritaryInfo(PrioritaryTypesEnum.History), false);
                Call(manager, "SyncronizeAlarmHistoryFiles", projectInfo, MasterListenerService.GetPrioritaryInfo(PrioritaryTypesEnum.Alarm), false);
                Call(manager, "SyncronizeEventsHistoryFiles", projectInfo, MasterListenerService.GetPrioritaryInfo(PrioritaryTypesEnum.Event), false);
                Call(manager, "SyncronizeRecipeFiles", projectInfo, RecipeEditor.Utils.RecipeUtil.GetRecipesFilesToSync(), false);
            }
            RedundancyHelper.ServerStatus = StatusOfServer.Running;
            RedundancyHelper.SetRedundancyServerStatusAndLog(StatusOfRedundancy.Active);
            // Keeps the process alive as the running master until the test kills it.
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
