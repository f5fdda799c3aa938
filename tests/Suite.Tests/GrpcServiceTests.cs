using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using ConfigSuite.Configuration;
using ConfigSuite.ProjectSettings;
using Kernel.AppClient;
using Kernel.Clients;
using Kernel.Helpers;
using Kernel.Tag;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Xunit;

namespace Suite.Tests
{
    // The runtime's gRPC services hosted in-process by the product's own host builder (GrpcService.Program: https on
    // SmartViewPorts.GrpcServerPort, server certificate and required client certificate from <InstallPath>/certs), called
    // with Kernel's own clients over GrpcCertificateHelper's channel.
    public partial class GrpcServiceTests
    {
        private const string Prj =
            "<ProjectSettings xmlns=\"http://schemas.datacontract.org/2004/07/ConfigSuite.ProjectSettings\">" +
            "<DateFormat>yyyy-MM-dd</DateFormat>" +
            "<DateSeparator>-</DateSeparator>" +
            "<TimeFormat>HH:mm:ss</TimeFormat>" +
            "</ProjectSettings>";

        // GrpcCertificateHelper accepts a certificate the machine does not trust only when it is self-signed with this
        // simple name and e-mail; both .pfx files are opened with the password the code passes.
        private const string CertificateSubject = "CN=Quamelin, E=info@vendor.example";
        private const string CertificatePassword = "<certificate-password>";

        // Throwaway certificates, made at test time, as the host (server) and Kernel's channel (client) read them.
        internal static void WriteCertificates(string installPath)
        {
            string certs = Path.Combine(installPath, "certs");
            Directory.CreateDirectory(certs);
            WriteCertificate(Path.Combine(certs, "SmartViewGrpcServer.pfx"), "1.3.6.1.5.5.7.3.1"); // server authentication
            WriteCertificate(Path.Combine(certs, "SmartViewGrpcClient.pfx"), "1.3.6.1.5.5.7.3.2"); // client authentication
        }

        internal static void WriteCertificate(string path, string usage)
        {
            using RSA key = RSA.Create(2048);
            var request = new CertificateRequest(CertificateSubject, key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            request.CertificateExtensions.Add(new X509EnhancedKeyUsageExtension(new OidCollection { new Oid(usage) }, false));
            using X509Certificate2 certificate = request.CreateSelfSigned(DateTimeOffset.UtcNow.AddMinutes(-5), DateTimeOffset.UtcNow.AddHours(1));
            File.WriteAllBytes(path, certificate.Export(X509ContentType.Pfx, CertificatePassword));
        }

        internal static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Any, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static async Task WithServer(Func<Task> body)
        {
            string dir = Path.Combine(Path.GetTempPath(), "GrpcServiceTests_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string prj = Path.Combine(dir, "Demo.prj");
            File.WriteAllText(prj, Prj);
            string installPath = Paths.InstallPath;
            int port = SmartViewPorts.GrpcServerPort;
            try
            {
                Assert.True(ProjectSettingsHandler.initProjectSettings(prj));
                Paths.Project = prj;
                TagFactory factory = new TagFactory();
                TagManager main = new TagManager("Main");
                Assert.True(main.Add("Level", factory.Create(EnumTagType.Float)));
                main.Save(false);
                TagManager.Reset();
                Assert.True(TagManager.Init(false, true));

                Paths.InstallPath = dir;
                WriteCertificates(dir);
                SmartViewPorts.GrpcServerPort = FreePort();
                using IHost host = GrpcService.Program.CreateHostBuilder(Array.Empty<string>())
                    .ConfigureLogging(logging => logging.ClearProviders()).Build();
                await host.StartAsync();
                try
                {
                    await body();
                }
                finally
                {
                    // Kernel's clients keep their channel (and client) in static fields: drop them with the host.
                    HelpersServiceClients.Close();
                    HistoryClientHelper.Close();
                    GrpcCertificateHelper.CloseGrpcChannel();
                    await host.StopAsync();
                }
            }
            finally
            {
                SmartViewPorts.GrpcServerPort = port;
                Paths.InstallPath = installPath;
                TagManager.Reset();
                Directory.Delete(dir, true);
            }
        }

        // Kernel's tags client of a viewer, connected to the hosted service (RunServers opens its channel).
        private static async Task WithTagsClient(Func<TagsClientEngine, Task> body)
        {
            var tags = new TagsClientEngine();
            tags.RunServers();
            try
            {
                await body(tags);
            }
            finally
            {
                tags.StopServers();
            }
        }

        // A value written with ChangeTagProperty is read back with GetPropertyFromTag (key, value and type of the
        // tag's Value property).
        [Fact]
        public Task Tags_ChangeTagProperty_ThenGetPropertyFromTag_ReadsValueBack() => WithServer(() => WithTagsClient(tags =>
        {
            tags.ChangeTagProperty("Main/Level.Value", 12.5);

            byte valueIndex = (byte)TagManager.GetITag("Level").Value.Index;
            var item = tags.GetPropertyFromTag("Level", valueIndex);

            Assert.Equal("LEVEL", item.Key);
            Assert.Equal(valueIndex, item.PropertyIndex);
            Assert.Equal((int)EnumTagType.Float, item.Type);
            Assert.Equal(12.5, Convert.ToDouble(item.Value, System.Globalization.CultureInfo.InvariantCulture));
            return Task.CompletedTask;
        }));

        // A name no tag has: IsValidTag answers with the manager's invalid-tag text naming it, GetPropertyFromTag with
        // an empty key, while the existing tag is valid (empty error).
        [Fact]
        public Task Tags_WrongTagName_GetsServiceErrorAnswer() => WithServer(() => WithTagsClient(tags =>
        {
            Assert.Equal(ConfigSuite.Internationalization.StringTable.TagManager_InvalidTag + ": NoSuchTag",
                tags.IsValidTag("NoSuchTag", null, true, false, false, false));
            Assert.Equal("", tags.IsValidTag("Level", null, true, false, false, false));

            Assert.Equal("", tags.GetPropertyFromTag("NoSuchTag", 0).Key);
            return Task.CompletedTask;
        }));

        // Text written with FileServiceClients.Write lands in the file; RStream reads it back through the same client
        // (OpenFile, Read of the gzip chunks, CloseFile).
        [Fact]
        public Task File_WriteThenOpenAndRead_ReturnsSameBytes() => WithServer(() =>
        {
            var files = new FileServiceClients();
            string name = Path.Combine(Path.GetDirectoryName(Paths.Project), "note.txt");

            Assert.True(files.Write(name, "Tank 1 level high"));
            Assert.Equal("Tank 1 level high", File.ReadAllText(name));

            using var stream = new RStream(name, files);
            Assert.Equal(System.Text.Encoding.UTF8.GetBytes("Tank 1 level high"), stream.ToArray());
            // A file the service cannot open is an error, not an empty stream.
            Assert.Throws<IOException>(() => new RStream(Path.Combine(Path.GetDirectoryName(name), "missing.txt"), files));
            files.Close();
            return Task.CompletedTask;
        });
    }
}
