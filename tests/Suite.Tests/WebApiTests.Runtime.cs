/*
 * Tests of runtime routes (tag history, alarm history, recipes and page login), each run against a
 * host started by StartHost. They share static state (Paths.Project, TagManager,
 * ProjectSettingsHandler and WebApiServer.IndexToEvent), so each finally block resets what its
 * test touched before deleting the directory. Poll retries a check while engines write in the
 * background. WithPlantEngine loads the Plant documents from GrpcServiceTests, runs the given
 * engine, and stops it before the rest of the teardown.
 */
using System.Net;
using System.Reflection;
using ConfigSuite.ProjectSettings;
using ConfigSuite.Security;
using Kernel.Alarm;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Security;
using Kernel.Tag;
using Xunit;

namespace Suite.Tests
{
    public partial class WebApiTests
    {
        /// <summary>
        /// Returns as soon as done is true and gives up silently after 100 tries; the caller's
        /// assertions then report the failure.
        /// </summary>
        private static void Poll(Func<bool> done)
        {
            // done is checked before each sleep, so a true result costs no wait; at most 100
            // sleeps of 100 ms make about 10 s.
            for (int i = 0; i < 100 && !done(); i++)
                Thread.Sleep(100);
        }

        // Starts the host on the Plant project of GrpcServiceTests with the given engine running, then hands over.
        private static void WithPlantEngine(AbstractEngine engine, Action<HttpClient> body)
        {
            (string dir, HttpClient client) = StartHost();
            try
            {
                Paths.Project = Path.Combine(dir, "Demo.prj");
                // Written after Paths.Project is set, so the Plant documents land in this test's
                // project.
                GrpcServiceTests.WritePlantDocuments();
                GrpcServiceTests.RunEngines(engine);
                body(client);
            }
            finally
            {
                // The engine is stopped first so it stops changing tags before the host and the
                // tag state are torn down.
                engine.Stop();
                WebAppServerApi.Program.StopServer();
                client.Dispose();
                // Clears the static tag state so the next test starts from an empty TagManager.
                TagManager.Reset();
                // The engine's thread may still write its last history file just after Stop.
                for (int i = 0; ; i++)
                {
                    // The filter swallows IOException while i is below 50, sleeping 100 ms between
                    // tries; the 51st failure propagates, after about 5 s in all.
                    try { Directory.Delete(dir, true); break; }
                    catch (IOException) when (i < 50) { Thread.Sleep(100); }
                }
            }
        }

        // Tag/getTagHistory: the history engine's records of Temp as [milliseconds, value] pairs, oldest first.
        [Fact]
        public void TagHistory_ComesBackFromGetTagHistory() => WithPlantEngine(new HistoryEngine.HistoryEngine(), client =>
        {
            // The two writes are 200 ms apart, so each is recorded as its own sample.
            foreach (int value in new[] { 5, 6 })
            {
                TagManager.ChangeTagProperty("Plant/Temp.Value", value);
                Thread.Sleep(200);
            }

            long now = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            // The window runs from 60 s before now to 60 s after, in Unix milliseconds, which
            // covers the samples just written.
            string json = "{\"tagName\":\"Temp\",\"startDate\":" + (now - 60000) + ",\"endDate\":" + (now + 60000) + ",\"interval\":0}";
            string[] values = Array.Empty<string>();
            Poll(() =>
            {
                HttpResponseMessage reply = Post(client, "Tag/getTagHistory", json);
                Assert.Equal(HttpStatusCode.OK, reply.StatusCode);
                // Each element is a string such as "[1000,5]"; trimming the brackets and splitting
                // on the comma leaves the value at index 1, here "5".
                values = Newtonsoft.Json.JsonConvert.DeserializeObject<string[]>(Body(reply)).Select(p => p.Trim('[', ']').Split(',')[1]).ToArray();
                return values.Contains("6");
            });
            // The leading "0" is Temp's value before the writes, so the history holds three
            // records, oldest first.
            Assert.Equal(new[] { "0", "5", "6" }, values);
        });

        // Tag/getAlarmHistory: Temp's HiHi raise over the last hour, as the alarms engine wrote it.
        [Fact]
        public void AlarmHistory_ComesBackFromGetAlarmHistory() => WithPlantEngine(new AlarmsEngine.AEngine(), client =>
        {
            // Drives Temp to 95 so the alarms engine raises the HiHi alarm that the route then
            // reads back.
            TagManager.ChangeTagProperty("Plant/Temp.Value", 95.0);

            // fields is a JSON array sent as a string, so its quotes are escaped twice; isBackward
            // with relative "01:00:00" asks for the hour before Now.
            string json = "{\"tagName\":\"Temp\",\"fields\":\"[\\\"HiHi\\\"]\",\"start\":\"Now\",\"end\":\"Now\",\"isAbsolut\":false,"
                + "\"isBackward\":true,\"relative\":\"01:00:00\"}";
            Newtonsoft.Json.Linq.JArray items = new Newtonsoft.Json.Linq.JArray();
            Poll(() =>
            {
                HttpResponseMessage reply = Post(client, "Tag/getAlarmHistory", json);
                Assert.Equal(HttpStatusCode.OK, reply.StatusCode);
                items = Newtonsoft.Json.Linq.JArray.Parse(Body(reply));
                return items.Count > 0;
            });
            // Exactly one record is expected; the value comes back as "95", and the state is
            // ActiveUnack because nothing acknowledged it.
            var raised = Assert.Single(items);
            Assert.Equal("Temp", (string)raised["TagName"]);
            Assert.Equal("95", (string)raised["TagValue"]);
            Assert.Equal((int)EnumAlarmState.ActiveUnack, (int)raised["State"]);
        });

        // SVRecipe: a recipe made through the controller saves the tags' values to its file and loads them back.
        [Fact]
        public void Recipe_SavedAndLoadedThroughSVRecipe()
        {
            (string dir, HttpClient client) = StartHost();
            try
            {
                Paths.Project = Path.Combine(dir, "Demo.prj");
                // The tag file is saved, then TagManager is reset and initialised again, so Speed
                // is loaded from disk the same way the runtime loads it.
                TagManager main = new TagManager("Main");
                Assert.True(main.Add("Speed", new TagFactory().Create(EnumTagType.Integer)));
                main.Save(false);
                TagManager.Reset();
                Assert.True(TagManager.Init(false, true));

                // With IsRelativePath false, Path "Values/Batch" places the file at
                // dir/Values/Batch.rpf, as the assertion after Save checks.
                string recipe = "{\"RecipeFile\":\"Batch\",\"Path\":\"Values/Batch\",\"Tags\":[\"Speed\"],\"IsRelativePath\":false,\"SaveMode\":0}";
                HttpResponseMessage created = Post(client, "SVRecipe/CreateRecipe", recipe);
                Assert.Equal(HttpStatusCode.OK, created.StatusCode);
                Assert.Equal("true", Body(created));

                TagManager.ChangeTagProperty("Main/Speed.Value", 42);
                Assert.Equal(HttpStatusCode.OK, Post(client, "SVRecipe/Save", "{\"RecipeFile\":\"Batch\"}").StatusCode);
                Assert.True(File.Exists(Path.Combine(dir, "Values", "Batch.rpf")));

                // Speed is cleared before Load, so reading 42 afterwards shows the value came back
                // from the recipe file.
                TagManager.ChangeTagProperty("Main/Speed.Value", 0);
                Assert.Equal(HttpStatusCode.OK, Post(client, "SVRecipe/Load", "{\"RecipeFile\":\"Batch\"}").StatusCode);
                Assert.Equal(42, TagManager.GetITag("@Speed").Value.ValueInt);
            }
            finally
            {
                WebAppServerApi.Program.StopServer();
                client.Dispose();
                TagManager.Reset();
                Directory.Delete(dir, true);
            }
        }

        // SVSecurity/login2: a page logs in with a user of the project's security settings; a wrong password is refused.
        [Fact]
        public void Security_UserOfTheProjectLogsInThroughLogin2()
        {
            (string dir, HttpClient client) = StartHost();
            // The private static handler is taken by reflection so the finally block can pass the
            // same delegate to UnregisterProjectSettingsStarted.
            var started = (ProjectSettingsStartedHandler)Delegate.CreateDelegate(typeof(ProjectSettingsStartedHandler),
                typeof(SecurityHandler).GetMethod("ProjectSettingsStarted", BindingFlags.NonPublic | BindingFlags.Static));
            try
            {
                string prj = Path.Combine(dir, "Demo.prj");
                Paths.Project = prj;
                // The profile and user are added to the current settings and saved to the project
                // before the settings are loaded from it.
                var operators = new Profile("Operators");
                ProjectSettingsHandler.CurrentProjectSetting.UserProfiles.Add(operators);
                ProjectSettingsHandler.CurrentProjectSetting.AddNewUser(new User("Ann", "ann", "Valve#2024") { UserProfile = operators });
                ProjectSettingsHandler.saveProjectSettings();
                // As the runtime starts: the security handler follows the settings, which are loaded after it.
                SecurityHandler.init();
                Assert.True(ProjectSettingsHandler.initProjectSettings(prj));

                TagManager main = new TagManager("Main");
                Assert.True(main.Add("Level", new TagFactory().Create(EnumTagType.Float)));
                main.Save(false);
                TagManager.Reset();
                Assert.True(TagManager.Init(false, true));
                // The page subscribes under a fresh guid before logging in, so login2 and
                // currentUser refer to a page the server has already seen.
                string page = Guid.NewGuid().ToString();
                Assert.Equal(HttpStatusCode.OK, Post(client, "Tag/subscribeWithType",
                    "{\"tags\":\"[\\\"Main/Level\\\"]\",\"properties\":\"[0]\",\"pageGuid\":\"" + page + "\"}").StatusCode);

                HttpResponseMessage wrong = Post(client, "SVSecurity/login2", "{\"sUser\":\"ann\",\"sPassword\":\"nope\",\"PageGuid\":\"" + page + "\"}");
                // login2 answers with the LoginError value as a number string.
                Assert.Equal(((int)LoginError.PasswordIncorrect).ToString(), Body(wrong));

                HttpResponseMessage login = Post(client, "SVSecurity/login2", "{\"sUser\":\"ann\",\"sPassword\":\"Valve#2024\",\"PageGuid\":\"" + page + "\"}");
                Assert.Equal(HttpStatusCode.OK, login.StatusCode);
                Assert.Equal(((int)LoginError.LoginOK).ToString(), Body(login));
                // currentUser answers with the login name "ann", not the display name "Ann".
                Assert.Equal("ann", Body(Post(client, "SVSecurity/currentUser", "{\"pageGuid\":\"" + page + "\"}")));
            }
            finally
            {
                // Removed first, so later tests that load settings no longer call this handler.
                ProjectSettingsHandler.UnregisterProjectSettingsStarted(started);
                WebAppServerApi.Program.StopServer();
                client.Dispose();
                // The subscription left an entry for this page in the server's static map.
                WebAppServerApi.WebApiServer.IndexToEvent.Clear();
                TagManager.Reset();
                Directory.Delete(dir, true);
            }
        }
    }
}
