/*
 * Hosts the four remote tools gRPC services in-process on a loopback port the OS picks, over TLS
 * with a self-signed certificate made per run, and exercises them through the generated clients.
 * WithService builds, starts and stops the host around each test body and hands it a channel that
 * accepts only that certificate. The tests cover project upload, listing, zipped download and path
 * refusal, target connection, settings and logs, unlicensed licence answers, and playing and
 * stopping a real RunTimeLnx. Tests that change Paths.InstallPath or start a runtime restore or
 * end them in finally.
 */
using System.IO.Compression;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Google.Protobuf;
using Grpc.Net.Client;
using Kernel.Helpers;
using Kernel.License;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Server.Kestrel.Core;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using RemoteToolsService.Protos;
using Xunit;

namespace Suite.Tests;

// The four services of the remote tools program, hosted as its Program maps them (AddGrpc + MapGrpcService) on
// 127.0.0.1 over TLS with a server certificate the test makes, and called through the generated clients.
public class RemoteToolsTests
{
    /// <summary>
    /// Makes a 2048-bit RSA certificate signed with SHA-256 and a loopback IP in its subject
    /// alternative names. It is valid from five minutes ago for one hour, which absorbs small clock
    /// differences.
    /// </summary>
    private static X509Certificate2 MakeServerCertificate()
    {
        using var rsa = RSA.Create(2048);
        var request = new CertificateRequest("CN=localhost", rsa, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
        var san = new SubjectAlternativeNameBuilder();
        san.AddIpAddress(IPAddress.Loopback);
        request.CertificateExtensions.Add(san.Build());
        using var cert = request.CreateSelfSigned(DateTimeOffset.UtcNow.AddMinutes(-5), DateTimeOffset.UtcNow.AddHours(1));
        // Reloading from PFX bytes gives an instance that carries the private key and no longer
        // depends on cert, which the using disposes.
        return X509CertificateLoader.LoadPkcs12(cert.Export(X509ContentType.Pfx), null);
    }

    private static async Task WithService(Func<GrpcChannel, Task> body)
    {
        var cert = MakeServerCertificate();
        var builder = WebApplication.CreateBuilder();
        // Logging providers are cleared so the host writes nothing into test output.
        builder.Logging.ClearProviders();
        // Port 0 lets the OS choose a free port; the endpoint speaks only HTTP/2, which gRPC runs
        // on, over TLS with the made certificate.
        builder.WebHost.ConfigureKestrel(k => k.Listen(IPAddress.Loopback, 0, o =>
        {
            o.Protocols = HttpProtocols.Http2;
            o.UseHttps(cert);
        }));
        // The services are registered as the program's own startup does.
        builder.Services.AddGrpc();
        await using var app = builder.Build();
        app.MapGrpcService<RemoteToolsService.Services.ProjectService>();
        app.MapGrpcService<RemoteToolsService.Services.TargetService>();
        app.MapGrpcService<RemoteToolsService.Services.RedundancyService>();
        app.MapGrpcService<RemoteToolsService.Services.LicenseService>();
        await app.StartAsync();
        try
        {
            var handler = new HttpClientHandler
            {
                ServerCertificateCustomValidationCallback = (_, c, _, _) => c != null && c.Thumbprint == cert.Thumbprint,
            };
            // The first bound address carries the port the OS chose; its scheme is forced to https
            // for the TLS endpoint.
            using var channel = GrpcChannel.ForAddress(app.Urls.First().Replace("http://", "https://"), new GrpcChannelOptions { HttpHandler = handler });
            await body(channel);
        }
        finally
        {
            // The host stops even when the body throws; await using then disposes it.
            await app.StopAsync();
        }
    }

    // Upload a project with a sub-folder (whole files and a chunked stream), list it, download it zipped; a file name
    // that leaves the target folder gets the code's refusal (false) and writes nothing.
    [Fact]
    public async Task Project_UploadListDownload_AndRefusesNameOutsideTarget()
    {
        // A fresh root per run keeps the refused escape target (root itself) separate from other
        // tests.
        var root = Path.Combine(Path.GetTempPath(), "rts-" + Guid.NewGuid().ToString("N"));
        var targetPath = Path.Combine(root, "Projects");
        Directory.CreateDirectory(targetPath);
        try
        {
            await WithService(async channel =>
            {
                var client = new Project.ProjectClient(channel);
                var demo = Path.Combine(targetPath, "Demo");
                // The same query answers 0 before the upload and 1 once Demo holds files.
                Assert.Equal(0, (await client.CanUploadProjectAsync(new CanUploadProjectRequest { Path = demo })).Status);

                var send = new SendFilesRequest { TargetPath = targetPath };
                // File keys are paths relative to TargetPath with forward slashes; their folders
                // are created as needed.
                send.Files.Add("Demo/Demo.prj", ByteString.CopyFromUtf8("<ProjectSettings />"));
                send.Files.Add("Demo/Tags/Main.tg", ByteString.CopyFromUtf8("<Tags />"));
                Assert.True((await client.SendFilesAsync(send)).Status);

                var bytes = new byte[] { 1, 2, 3, 4, 5 };
                // The declared size is 5; the chunks of 3 and 2 bytes are appended in order and
                // must rebuild the file exactly.
                var id = (await client.OpenFileStreamAsync(new OpenFileStreamRequest { TargetPath = targetPath, FileName = "Demo/Alarms/A.alm", FileSize = bytes.Length })).FileStreamId;
                Assert.True(id >= 0);
                Assert.True((await client.ReceiveFileChunkAsync(new ReceiveFileChunkRequest { FileStreamId = id, Data = ByteString.CopyFrom(bytes, 0, 3) })).Status);
                Assert.True((await client.ReceiveFileChunkAsync(new ReceiveFileChunkRequest { FileStreamId = id, Data = ByteString.CopyFrom(bytes, 3, 2) })).Status);
                Assert.Equal(bytes, File.ReadAllBytes(Path.Combine(demo, "Alarms", "A.alm")));

                Assert.Equal(1, (await client.CanUploadProjectAsync(new CanUploadProjectRequest { Path = demo })).Status);
                var nodes = await client.GetNodeNamesAsync(new GetNodeNamesRequest { DirPath = demo, ShowFiles = true, Filter = ".prj" });
                // The map is keyed by full path; the value is true for the Tags folder and false
                // for the .prj file.
                Assert.True(nodes.NodeNames[Path.Combine(demo, "Tags")]);
                Assert.False(nodes.NodeNames[Path.Combine(demo, "Demo.prj")]);

                var zipId = (await client.ZipProjectAsync(new ZipProjectRequest { Path = demo })).Id;
                Assert.True(zipId > 0);
                using var zip = new MemoryStream();
                // Each chunk starts with a 4-byte big-endian payload length; for example, the
                // bytes 0,0,1,0 mean 256 payload bytes from offset 4. An empty chunk ends the
                // download.
                while (true)
                {
                    var chunk = (await client.DownloadRemoteProjectAsync(new DownloadRemoteProjectRequest { Id = zipId })).Data.ToByteArray();
                    if (chunk.Length == 0)
                        break;
                    int length = (chunk[0] << 24) | (chunk[1] << 16) | (chunk[2] << 8) | chunk[3];
                    zip.Write(chunk, 4, length);
                }
                // Tells the service the download with this id is done.
                await client.FinalizeDownloadRemoteProjectAsync(new FinalizeDownloadRemoteProjectRequest { Id = zipId });
                zip.Position = 0;
                using (var archive = new ZipArchive(zip))
                {
                    // Entry names may use backslashes, so they are normalized before the suffix
                    // match.
                    var entry = archive.Entries.Single(e => e.FullName.Replace('\\', '/').EndsWith("Tags/Main.tg"));
                    using var reader = new StreamReader(entry.Open());
                    Assert.Equal("<Tags />", reader.ReadToEnd());
                }

                var bad = new SendFilesRequest { TargetPath = targetPath };
                // "../Escape.prj" resolves to root, outside targetPath; the refusal returns false
                // and nothing appears there.
                bad.Files.Add("../Escape.prj", ByteString.CopyFromUtf8("x"));
                Assert.False((await client.SendFilesAsync(bad)).Status);
                Assert.False(File.Exists(Path.Combine(root, "Escape.prj")));
                // A target folder that does not exist: PlayRemote answers WrongTargetPath (1) before any runtime start.
                Assert.Equal(1, (await client.PlayRemoteAsync(new PlayRemoteRequest { TargetPath = Path.Combine(root, "NoSuchFolder"), ProjectName = "Demo" })).Status);
            });
        }
        finally
        {
            Directory.Delete(root, true);
        }
    }

    // The target answers with its platform only for the configured user (empty without RemoteToolsConfig.json); the
    // redundancy service reads its settings.
    [Fact]
    public async Task Target_Connect_AndRedundancySettings()
    {
        await WithService(async channel =>
        {
            var target = new Target.TargetClient(channel);
            // Empty credentials are accepted while no RemoteToolsConfig.json exists.
            var ok = await target.ConnectAsync(new ConnectRequest { User = "", Passsword = "" });
            Assert.True(ok.Status);
            Assert.Contains(Environment.MachineName, ok.PlatformInfo);
            Assert.False(string.IsNullOrEmpty(ok.RemoteVertsion));

            // Any other user is refused with empty platform info and an error text.
            var refused = await target.ConnectAsync(new ConnectRequest { User = "someone", Passsword = "wrong" });
            Assert.False(refused.Status);
            Assert.Equal("", refused.PlatformInfo);
            Assert.NotEqual("", refused.Error);

            var redundancy = new Redundancy.RedundancyClient(channel);
            // The port comes back as a string and must parse as an integer.
            Assert.True(int.TryParse((await redundancy.GetRedundancyPortAsync(new GetRedundancyPortRequest())).Port, out _));

            // An installer log beside the program comes back under its own file name.
            string logs = Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly()!.Location)!, "InstallLogs");
            Directory.CreateDirectory(logs);
            // GetLogs keys each log by its file name and returns its bytes.
            File.WriteAllText(Path.Combine(logs, "QuamelinSmartView.log"), "done");
            try
            {
                var reply = await target.GetLogsAsync(new GetLogsRequest());
                Assert.Equal(0, reply.Status);
                Assert.Equal("done", reply.Logs["QuamelinSmartView.log"].ToStringUtf8());
            }
            finally
            {
                Directory.Delete(logs, true);
            }
        });
    }

    // Without the licence runtime the licence service answers unlicensed: no licensed status, no licence file.
    [Fact]
    public async Task License_AnswersUnlicensed()
    {
        await WithService(async channel =>
        {
            var client = new License.LicenseClient(channel);
            // These statuses count as licensed; any other status passes as unlicensed.
            var licensed = new[] { LicenseApi.Status.Trial, LicenseApi.Status.FirstTrial, LicenseApi.Status.Activated, LicenseApi.Status.Dongle };

            var status = (LicenseApi.Status)(await client.GetLicenseStatusAsync(new GetLicenseStatusRequest())).Status;
            Assert.DoesNotContain(status, licensed);

            var info = await client.GetLicenseInfoAsync(new GetLicenseInfoRequest());
            // The info map's "status" holds an enum member name; Enum.Parse throws on any other
            // text.
            Assert.DoesNotContain(Enum.Parse<LicenseApi.Status>(info.Info["status"]), licensed);
            Assert.Equal("False", info.Info["trial"]);

            Assert.False((await client.HasLicenseAsync(new HasLicenseRequest())).HasLicense);
        });
    }
    // The example project, uploaded as the remote tools client sends it, is played from the program's own folder (its
    // build output): Play starts the RunTimeLnx built there, which loads the project, stops at the licence check with
    // its message in the project's runtime log and exits by itself.
    [Fact]
    public async Task Project_Play_RunsTheRuntimeUpToTheLicenceCheck()
    {
        var targetPath = Directory.CreateTempSubdirectory("rts-play").FullName;
        var demo = Path.Combine(targetPath, "Demo");
        var example = Path.Combine(AppContext.BaseDirectory, "example");
        var installPath = Paths.InstallPath;
        try
        {
            // Points InstallPath at the remote tools program's build folder, taken from app
            // context data, so Play finds the RunTimeLnx built there; finally restores it.
            Paths.InstallPath = (string)AppContext.GetData("Suite.Tests.RemoteToolsServiceFolder");
            await WithService(async channel =>
            {
                var client = new Project.ProjectClient(channel);
                var send = new SendFilesRequest { TargetPath = targetPath };
                // Keys are made relative to example, so they start with Demo/ as the client sends
                // them.
                foreach (var file in Directory.GetFiles(Path.Combine(example, "Demo"), "*", SearchOption.AllDirectories))
                    send.Files.Add(Path.GetRelativePath(example, file), ByteString.CopyFrom(File.ReadAllBytes(file)));
                Assert.True((await client.SendFilesAsync(send)).Status);
                Assert.Equal(0, (await client.PlayRemoteAsync(new PlayRemoteRequest { TargetPath = targetPath, ProjectName = "Demo" })).Status);

                var logs = Path.Combine(demo, "Logs", "RuntimeLogs");
                var watch = System.Diagnostics.Stopwatch.StartNew();
                string log = "";
                // Polls every 200 ms for the licence message, within 60 s in all.
                while (!log.Contains(ConfigSuite.Internationalization.StringTable.Runtime_license_error_version) && watch.ElapsedMilliseconds < 60000)
                {
                    await Task.Delay(200);
                    if (Directory.Exists(logs))
                        log = string.Concat(Directory.GetFiles(logs).Select(f => { using var r = new StreamReader(new FileStream(f, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)); return r.ReadToEnd(); }));
                }
                Assert.Contains(ConfigSuite.Internationalization.StringTable.Runtime_license_error_version, log);
                // This reuses the same stopwatch, so both waits share the 60 s limit.
                while (System.Diagnostics.Process.GetProcessesByName("RunTimeLnx").Length > 0 && watch.ElapsedMilliseconds < 60000)
                    await Task.Delay(200);
                Assert.Empty(System.Diagnostics.Process.GetProcessesByName("RunTimeLnx"));
            });
        }
        finally
        {
            Paths.InstallPath = installPath;
            Directory.Delete(targetPath, true);
        }
    }
    // Stop ends a running RunTimeLnx (here a redundancy server, which stays up waiting for its master) and answers 0.
    [Fact]
    public async Task Project_Stop_EndsTheRunningRuntime()
    {
        // A redundancy server stays up waiting for its master, which gives Stop a running runtime
        // to end.
        using var runtime = System.Diagnostics.Process.Start(Path.Combine(AppContext.BaseDirectory, "RunTimeLnx"), "IsRedundancyServer=true");
        try
        {
            await Task.Delay(3000);
            // Three seconds of start-up must pass without an exit, which shows the runtime stayed
            // up before Stop.
            Assert.False(runtime.HasExited);
            await WithService(async channel =>
            {
                Assert.Equal(0, (await new Project.ProjectClient(channel).StopRemoteAsync(new StopRemoteRequest())).Status);
                // The runtime must exit within 10 s of the stop.
                Assert.True(runtime.WaitForExit(10000));
            });
        }
        finally
        {
            // A runtime left running would be seen by later tests that count RunTimeLnx processes.
            if (!runtime.HasExited)
                runtime.Kill();
        }
    }
}
