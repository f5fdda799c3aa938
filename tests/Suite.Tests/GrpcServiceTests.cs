using System.Net;
using ConfigSuite.ProjectSettings;
using Grpc.Net.Client;
using GrpcProto.Protos;
using Kernel.Helpers;
using Kernel.Tag;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Server.Kestrel.Core;
using Microsoft.Extensions.Logging;
using Xunit;

namespace Suite.Tests
{
    // The runtime's gRPC services (GrpcService.Startup) hosted in-process over a small project, called with the
    // generated GrpcProto clients: Kernel's own clients open only https channels with the product's client
    // certificate (GrpcCertificateHelper), so they cannot point at a plain test host.
    public partial class GrpcServiceTests
    {
        private const string Prj =
            "<ProjectSettings xmlns=\"http://schemas.datacontract.org/2004/07/ConfigSuite.ProjectSettings\">" +
            "<DateFormat>yyyy-MM-dd</DateFormat>" +
            "<DateSeparator>-</DateSeparator>" +
            "<TimeFormat>HH:mm:ss</TimeFormat>" +
            "</ProjectSettings>";

        private static async Task WithServer(Func<GrpcChannel, Task> body)
        {
            string dir = Path.Combine(Path.GetTempPath(), "GrpcServiceTests_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string prj = Path.Combine(dir, "Demo.prj");
            File.WriteAllText(prj, Prj);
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

                var startup = new GrpcService.Startup();
                var builder = WebApplication.CreateBuilder();
                builder.Logging.ClearProviders();
                builder.WebHost.ConfigureKestrel(k => k.Listen(IPAddress.Loopback, 0, o => o.Protocols = HttpProtocols.Http2));
                startup.ConfigureServices(builder.Services);
                await using var app = builder.Build();
                startup.Configure(app);
                await app.StartAsync();
                try
                {
                    using var channel = GrpcChannel.ForAddress(app.Urls.First());
                    await body(channel);
                }
                finally
                {
                    await app.StopAsync();
                }
            }
            finally
            {
                TagManager.Reset();
                Directory.Delete(dir, true);
            }
        }

        // A value written with ChangeTagProperty is read back with GetPropertyFromTag (key, value and type of the
        // tag's Value property).
        [Fact]
        public Task Tags_ChangeTagProperty_ThenGetPropertyFromTag_ReadsValueBack() => WithServer(async channel =>
        {
            var client = new Tags.TagsClient(channel);
            await client.ChangeTagPropertyAsync(new ChangeTagPropertyRequest { PropertyName = "Main/Level.Value", Value = "12.5" });

            int valueIndex = TagManager.GetITag("Level").Value.Index;
            var reply = await client.GetPropertyFromTagAsync(new GetPropertyFromTagRequest { TagName = "Level", Property = valueIndex });

            Assert.Equal("LEVEL", reply.Item.Key);
            Assert.Equal(valueIndex, reply.Item.PropertyIndex);
            Assert.Equal((int)EnumTagType.Float, reply.Item.Type);
            Assert.Equal(12.5, double.Parse(reply.Item.Value, System.Globalization.CultureInfo.InvariantCulture));
        });

        // A name no tag has: IsValidTag answers with the manager's invalid-tag text naming it, GetPropertyFromTag with
        // an empty key, while the existing tag is valid (empty error).
        [Fact]
        public Task Tags_WrongTagName_GetsServiceErrorAnswer() => WithServer(async channel =>
        {
            var client = new Tags.TagsClient(channel);

            var bad = await client.IsValidTagAsync(new IsValidTagRequest { TagName = "NoSuchTag", AdressesITag = true });
            Assert.Equal(ConfigSuite.Internationalization.StringTable.TagManager_InvalidTag + ": NoSuchTag", bad.Error);
            var good = await client.IsValidTagAsync(new IsValidTagRequest { TagName = "Level", AdressesITag = true });
            Assert.Equal("", good.Error);

            var prop = await client.GetPropertyFromTagAsync(new GetPropertyFromTagRequest { TagName = "NoSuchTag", Property = 0 });
            Assert.Equal("", prop.Item.Key);
        });

        // Bytes written with FileService.Write land in the file; OpenFile/Read hand them back as the runtime's
        // clients take them: chunks of a gzip stream, each led by its two-byte big-endian length, until an empty reply.
        [Fact]
        public Task File_WriteThenOpenAndRead_ReturnsSameBytes() => WithServer(async channel =>
        {
            var client = new Files.FilesClient(channel);
            string name = Path.Combine(Path.GetDirectoryName(Paths.Project), "note.txt");
            byte[] contents = System.Text.Encoding.UTF8.GetBytes("Tank 1 level high");

            var written = await client.WriteAsync(new WriteRequest { FileName = name, Contents = Google.Protobuf.ByteString.CopyFrom(contents) });
            Assert.True(written.HasWritten);
            Assert.Equal(contents, System.IO.File.ReadAllBytes(name));

            Assert.True((await client.OpenFileAsync(new OpenFileRequest { FileName = name })).HasOpened);
            using var gz = new MemoryStream();
            while (true)
            {
                byte[] chunk = (await client.ReadAsync(new ReadRequest { FileName = name })).FileBytes.ToByteArray();
                if (chunk.Length == 0)
                    break;
                int len = (chunk[0] << 8) | chunk[1];
                gz.Write(chunk, 2, len);
            }
            await client.CloseFileAsync(new CloseFileRequest { FileName = name });

            gz.Position = 0;
            using var unzip = new System.IO.Compression.GZipStream(gz, System.IO.Compression.CompressionMode.Decompress);
            using var plain = new MemoryStream();
            unzip.CopyTo(plain);
            Assert.Equal(contents, plain.ToArray());
        });
    }
}
