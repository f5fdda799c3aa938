/*
 * Integration tests that start the web host in-process and call its controllers over HTTP.
 * StartHost writes a temporary project file, loads it, moves the web port to a free loopback port,
 * runs Program.Main and polls until the port answers. Each test posts JSON through the Post and
 * Body helpers and checks status codes, bodies and side effects. In its finally block each test
 * stops the server, disposes the client and deletes the temporary directory, and the tag test also
 * clears static tag state.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using ConfigSuite.ProjectSettings;
using Kernel.Helpers;
using Kernel.Tag;
using Xunit;

namespace Suite.Tests
{
    public partial class WebApiTests
    {
        /// <summary>
        /// Minimal data-contract XML for ProjectSettings; the WebPort of 9003 is replaced by a free
        /// port after loading, so tests never depend on that port being open.
        /// </summary>
        private const string Prj =
            "<ProjectSettings xmlns=\"http://schemas.datacontract.org/2004/07/ConfigSuite.ProjectSettings\">" +
            "<DateFormat>yyyy-MM-dd</DateFormat>" +
            "<DateSeparator>-</DateSeparator>" +
            "<TimeFormat>HH:mm:ss</TimeFormat>" +
            "<WebPort>9003</WebPort>" +
            "</ProjectSettings>";

        // Loads a small project, points its web port at a free loopback port and starts the web host as the runtime
        // does (Program.Main on a thread); the caller stops it with Program.StopServer.
        private static (string Dir, HttpClient Client) StartHost()
        {
            string dir = Path.Combine(Path.GetTempPath(), "WebApiTests_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string prj = Path.Combine(dir, "Demo.prj");
            File.WriteAllText(prj, Prj);
            // The assertion ends the test before any port or thread is touched if the settings
            // cannot be loaded.
            Assert.True(ProjectSettingsHandler.initProjectSettings(prj));

            // Binding to port 0 lets the OS choose an unused port; the listener is stopped at once
            // so the host can bind the same number.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            ProjectSettingsHandler.WebPort = port;

            // The thread is a background thread so it cannot keep the test process alive.
            Thread thread = new Thread(() => WebAppServerApi.Program.Main(new string[0])) { IsBackground = true };
            thread.Start();
            // Join waits for Main to return before polling starts; the loop below then covers the
            // time until the port accepts requests.
            thread.Join();

            HttpClient client = new HttpClient { BaseAddress = new Uri("http://127.0.0.1:" + port + "/"), Timeout = TimeSpan.FromSeconds(10) };
            // Any HTTP response, even an error status, ends the wait, because GetAsync throws only
            // when no connection or response is obtained.
            for (int i = 0; ; i++)
            {
                try
                {
                    client.GetAsync("").GetAwaiter().GetResult();
                    break;
                }
                catch (HttpRequestException) when (i < 100)
                {
                    // With i from 0 to 99 retried every 100 ms, the wait lasts about 10 seconds;
                    // at i = 100 the filter is false and the HttpRequestException reaches the
                    // test.
                    Thread.Sleep(100);
                }
            }
            return (dir, client);
        }

        /// <summary>
        /// Posts the text as UTF-8 application/json and blocks on the result, so each test runs its
        /// requests strictly in order.
        /// </summary>
        private static HttpResponseMessage Post(HttpClient client, string path, string json) =>
            client.PostAsync(path, new StringContent(json, Encoding.UTF8, "application/json")).GetAwaiter().GetResult();

        private static string Body(HttpResponseMessage response) => response.Content.ReadAsStringAsync().GetAwaiter().GetResult();

        [Fact]
        public void SVMath_PowComputes_DivRemByZeroAnswersNull()
        {
            (string dir, HttpClient client) = StartHost();
            try
            {
                // Two to the power of ten gives 1024, which comes back as the raw body text.
                HttpResponseMessage pow = Post(client, "SVMath/Pow", "{\"Value\":2,\"Value2\":10}");
                Assert.Equal(HttpStatusCode.OK, pow.StatusCode);
                Assert.Equal("1024", Body(pow));

                // A zero divisor is refused by the controller itself: it logs and answers "null".
                HttpResponseMessage divRem = Post(client, "SVMath/DivRem", "{\"A\":7,\"B\":0}");
                Assert.Equal(HttpStatusCode.OK, divRem.StatusCode);
                Assert.Equal("null", Body(divRem));
            }
            finally
            {
                // Cleanup runs even when an assertion fails, so the next test can start its own
                // host.
                WebAppServerApi.Program.StopServer();
                client.Dispose();
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void SVString_ReplaceComputes_EmptyOldValueFails()
        {
            (string dir, HttpClient client) = StartHost();
            try
            {
                // Each "-" in "a-b-c" becomes "+", giving "a+b+c".
                HttpResponseMessage replace = Post(client, "SVString/Replace", "{\"Source\":\"a-b-c\",\"OldValue\":\"-\",\"NewValue\":\"+\"}");
                Assert.Equal(HttpStatusCode.OK, replace.StatusCode);
                Assert.Equal("a+b+c", Body(replace));

                // An empty oldValue makes the string library throw: the request fails on the server.
                HttpResponseMessage empty = Post(client, "SVString/Replace", "{\"Source\":\"a-b-c\",\"OldValue\":\"\",\"NewValue\":\"+\"}");
                Assert.Equal(HttpStatusCode.InternalServerError, empty.StatusCode);

                // A single value to join is joined alone.
                Assert.Equal("a", Body(Post(client, "SVString/Join1", "{\"Separator\":\",\",\"Values\":\"a\"}")));

                // An empty entry among the trim characters is passed over.
                Assert.Equal("abc", Body(Post(client, "SVString/Trim2", "{\"Source\":\"xabcx\",\"TrimChars\":[\"x\",\"\"]}")));
            }
            finally
            {
                WebAppServerApi.Program.StopServer();
                client.Dispose();
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void File_WriteLineAfterCloseStreamWrite_IsSkipped()
        {
            (string dir, HttpClient client) = StartHost();
            try
            {
                string file = Path.Combine(dir, "log.txt");
                // JsonConvert.ToString quotes the path and escapes characters such as backslashes,
                // so Windows paths stay valid JSON.
                Post(client, "File/fileAppendText", "{\"path\":" + Newtonsoft.Json.JsonConvert.ToString(file) + "}");
                Post(client, "File/writeLine", "{\"text\":\"one\"}");
                // Once closeStreamWrite has run, no writer is open for the next writeLine.
                Post(client, "File/closeStreamWrite", "{}");
                // The late writeLine still answers 200, and the file check below shows that "two"
                // was never written.
                Assert.Equal(HttpStatusCode.OK, Post(client, "File/writeLine", "{\"text\":\"two\"}").StatusCode);
                Assert.Equal(new[] { "one" }, File.ReadAllLines(file));
            }
            finally
            {
                WebAppServerApi.Program.StopServer();
                client.Dispose();
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void Tag_WrittenThroughWriteTag_IsReadBack()
        {
            (string dir, HttpClient client) = StartHost();
            try
            {
                // Tags/Main.tg written with the project's own classes, then loaded as the runtime does.
                Paths.Project = Path.Combine(dir, "Demo.prj");
                TagManager main = new TagManager("Main");
                Assert.True(main.Add("Level", new TagFactory().Create(EnumTagType.Float)));
                TagManager pump = new TagManager("Pump");
                Assert.True(pump.Add("Speed", new TagFactory().Create(EnumTagType.Integer)));
                Assert.True(main.Add("Pump", pump));
                main.Save(false);
                // Reset and Init reload the tags from the saved file, so the checks below see the
                // loaded tags and not the in-memory managers built above.
                TagManager.Reset();
                Assert.True(TagManager.Init(false, true));

                // A page subscribes to the value (property 0); writeTag and ReadTag then work on that subscription.
                HttpResponseMessage subscribe = Post(client, "Tag/subscribeWithType",
                    "{\"tags\":\"[\\\"Main/Level\\\"]\",\"properties\":\"[0]\",\"pageGuid\":\"page1\"}");
                Assert.Equal(HttpStatusCode.OK, subscribe.StatusCode);
                // The subscription answer lists the tag in upper case, followed by its property
                // index.
                Assert.Contains("LEVEL;0", Body(subscribe));

                HttpResponseMessage write = Post(client, "Tag/writeTag", "{\"property\":\"Level;0\",\"value\":\"12.5\",\"pageGuid\":\"page1\"}");
                Assert.True(write.IsSuccessStatusCode);
                // The written value is checked directly on the runtime's tag as well as through
                // the ReadTag request below.
                Assert.Equal(12.5, TagManager.GetITag("@Level").Value.ValueReal);

                HttpResponseMessage read = Post(client, "Tag/ReadTag", "{\"property\":\"Level;0\"}");
                Assert.Equal(HttpStatusCode.OK, read.StatusCode);
                // Invariant culture keeps "12.5" parsing the same on machines that use a comma as
                // the decimal separator.
                Assert.Equal(12.5, double.Parse(Body(read), System.Globalization.CultureInfo.InvariantCulture));

                // getTagValues of Main: Level's value, then those of the nested manager Pump.
                Assert.Equal("12.5</>0", Body(Post(client, "Tag/getTagValues", "{\"tagName\":\"Main\",\"member\":\"\"}")));
            }
            finally
            {
                WebAppServerApi.Program.StopServer();
                client.Dispose();
                // IndexToEvent and the tag managers are static, so they are cleared here to keep
                // state from leaking into later tests.
                WebAppServerApi.WebApiServer.IndexToEvent.Clear();
                TagManager.Reset();
                Directory.Delete(dir, true);
            }
        }
    }
}
