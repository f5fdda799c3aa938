using System.Data.SQLite;
using System.Net;
using System.Reflection;
using ConfigSuite.ProjectSettings;
using ConfigSuite.Security;
using FunctionLibrary;
using Kernel.Helpers;
using Kernel.Security;
using Kernel.Tag;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Suite.Tests
{
    public partial class WebApiTests
    {
        // Starts the host on a project whose Main tags hold the float Level, then hands over; clears what pages left.
        private static void WithMainLevel(Action<HttpClient, string> body)
        {
            (string dir, HttpClient client) = StartHost();
            try
            {
                Paths.Project = Path.Combine(dir, "Demo.prj");
                TagManager main = new TagManager("Main");
                Assert.True(main.Add("Level", new TagFactory().Create(EnumTagType.Float)));
                main.Save(false);
                TagManager.Reset();
                Assert.True(TagManager.Init(false, true));
                body(client, dir);
            }
            finally
            {
                WebAppServerApi.Program.StopServer();
                client.Dispose();
                WebAppServerApi.WebApiServer.IndexToEvent.Clear();
                WebAppServerApi.WebApiServer.IndexToId.Clear();
                WebAppServerApi.WebApiServer.IdToViewer.Clear();
                TagManager.Reset();
                SQLiteConnection.ClearAllPools();
                Directory.Delete(dir, true);
            }
        }

        // A page registers its screen through Security/registerViewer, subscribes Level on it, and Tag/CheckData then
        // hands it Level's new value.
        [Fact]
        public void Viewer_RegisteredThroughSecurity_GetsItsChangedTagsFromCheckData() => WithMainLevel((client, dir) =>
        {
            string page = Guid.NewGuid().ToString();
            string screen = "\"pageGuid\":\"" + page + "\",\"screenPath\":\"/\"";
            Assert.Equal("true", Body(Post(client, "Security/registerViewer", "{\"graphicName\":\"Main\"," + screen + "}")));
            Assert.Equal("true", Body(Post(client, "Security/CheckServer", "{\"pageGuid\":\"" + page + "\"}")));
            Assert.Equal(HttpStatusCode.OK, Post(client, "Tag/subscribeWithType",
                "{\"tags\":\"[\\\"Main/Level\\\"]\",\"properties\":\"[0]\",\"DocumentName\":\"Main\"," + screen + "}").StatusCode);

            TagManager.ChangeTagProperty("Main/Level.Value", 7.5);

            JToken changed = null;
            Poll(() =>
            {
                changed = JObject.Parse(Body(Post(client, "Tag/CheckData", "{\"DocumentName\":\"Main\"," + screen + "}")))["ChangedItems"];
                return changed.HasValues;
            });
            JToken level = Assert.Single(changed);
            Assert.Equal("LEVEL;0", (string)level["Key"]);
            Assert.Equal("7.5", (string)level["Value"]);

            // Lev and Level removed together, one name a prefix of the other: the page is told LEVEL;0 is gone.
            WebAppServerApi.WebApiServer.UpdateTagSubscription(new[] { "Main/Lev", "Main/Level" }, ServiceCommonTypes.Tags.ActionType.Delete);
            JToken removed = JObject.Parse(Body(Post(client, "Tag/CheckData", "{\"DocumentName\":\"Main\"," + screen + "}")))["RemovedTags"];
            Assert.Contains("LEVEL;0", removed.Values<string>());
        });

        // 009's recipe controller adds the waiting save and load; the graphics controller answers its tag, CSV (row 0 is
        // the first line after the header) and dashboard routes (its screen routes answer "not implemented on Linux").
        [Fact]
        public void RecipeWaitsAndGraphicsRoutes_Answer() => WithMainLevel((client, dir) =>
        {
            Assert.Equal("true", Body(Post(client, "SVRecipe/CreateRecipe",
                "{\"RecipeFile\":\"Batch\",\"Path\":\"Values/Batch\",\"Tags\":[\"Level\"],\"IsRelativePath\":false,\"SaveMode\":0}")));
            TagManager.ChangeTagProperty("Main/Level.Value", 25.0);
            Assert.Equal("true", Body(Post(client, "SVRecipe/SaveAndWait", "{\"RecipeFile\":\"Batch\"}")));
            TagManager.ChangeTagProperty("Main/Level.Value", 0.0);
            Assert.Equal("true", Body(Post(client, "SVRecipe/LoadAndWait", "{\"RecipeFile\":\"Batch\"}")));
            Assert.Equal(25.0, TagManager.GetITag("@Level").Value.ValueReal);

            Assert.Equal("[\"0%\",\"0.75%\",\"0.75%\",\"1%\"]", Body(Post(client, "Graphics/getDynamicFillGradient",
                "{\"tagName\":\"Level\",\"orientation\":0,\"flip\":false,\"minValue\":\"0\",\"maxValue\":\"100\"}")));

            string csv = Path.Combine(dir, "Grid.csv");
            File.WriteAllLines(csv, new[] { "Name;Value", "Pump;1" });
            Assert.Equal(HttpStatusCode.OK, Post(client, "Graphics/WriteCsv",
                "{\"CsvPath\":" + Newtonsoft.Json.JsonConvert.ToString(csv) + ",\"CsvSeparator\":\";\",\"Value\":\"9\",\"Column\":1,\"Row\":0}").StatusCode);
            Assert.Equal(new[] { "Name;Value", "Pump;9" }, File.ReadAllLines(csv));
            // A NOT IN filter keeps the rows whose value is not listed.
            File.AppendAllLines(csv, new[] { "Fan;4" });
            string csvError = "";
            var kept = FileHelper.GetCsvValues(csv, ";", false, ref csvError, "Name NOT IN (Pump)",
                new List<string[]> { new[] { "0", "" }, new[] { "2", "" } }, new[] { "Name", "Value" });
            Assert.Equal("Fan", Assert.Single(kept)[0]);

            string dashboards = Path.Combine(dir, "Graphics", "___Quamelin__Dashboards__Quamelin___");
            Directory.CreateDirectory(dashboards);
            File.WriteAllText(Path.Combine(dashboards, "Plant.json"), "{\"cards\":[]}");
            Assert.Equal("{\"cards\":[]}", Body(client.GetAsync("Graphics/getDashboardStructure/Plant.json").GetAwaiter().GetResult()));
            // A name with parent segments stays inside the dashboard folder; Reorder sorts each of several rows.
            File.WriteAllText(Path.Combine(dir, "Graphics", "Other.json"), "{\"other\":1}");
            var graphics = new WebAppServerApi.Controllers.GraphicsController();
            Assert.Contains("error", graphics.GetDashboardStructure("../Other.json"));
            var rows = graphics.Reorder(new List<List<object>> { new List<object> { 2, 1 }, new List<object> { 4, 3 } });
            Assert.Equal(new object[] { 1, 2, 3, 4 }, rows.SelectMany(r => r));

            Assert.Equal(5, JArray.Parse(Body(client.GetAsync("WeatherForecast").GetAwaiter().GetResult())).Count);

            // Two pages list a vector's columns in opposite orders; the next batch of the first keeps its own order.
            Assert.True(TagManager.GetManager("Main", false).Add("Items", TagFactory.CreateDynamicVector("Integer")));
            for (int i = 0; i < 2; i++)
                TagManager.AddTagToDynamicVector("Main/Items", new Dictionary<string, object> { { "Value", i } }, false, false, false, false, false);
            string Mtv(string columns, int lastIndex, string window = "") => Body(Post(client, "Graphics/getMTVRowConfiguration",
                "{\"dataSource\":\"Main/Items\",\"columnsPaths\":\"[" + columns + "]\",\"lastIndex\":" + lastIndex + window + "}"));
            Mtv("\\\"Value\\\",\\\"Quality\\\"", 0);
            Mtv("\\\"Quality\\\",\\\"Value\\\"", 0);
            JToken next = JObject.Parse(Mtv("\\\"Value\\\",\\\"Quality\\\"", 1))["ColumnsTagPath"];
            Assert.Equal("Items[1];0", (string)Assert.Single(next)["ColumnsTagPath"][0]);
            // Another page asks the same columns from row 1 only; the next batch of the first still comes from its own rows.
            Mtv("\\\"Value\\\",\\\"Quality\\\"", 0, ",\"ConfigUseCount\":true,\"ConfigStartIndex\":1,\"ConfigCount\":1");
            next = JObject.Parse(Mtv("\\\"Value\\\",\\\"Quality\\\"", 1))["ColumnsTagPath"];
            Assert.Equal("Items[1];0", (string)Assert.Single(next)["ColumnsTagPath"][0]);
        });

        // Security routes on a running project: a user found by login changes their own password by name, a page takes
        // over only a user signed in on a page, the initial user is set, an object's e-signature right comes from its
        // screen file, and an audit entry lands in a SQLite database.
        [Fact]
        public void Security_PasswordInitialUserESignAndAudit_AnswerRight() => WithMainLevel((client, dir) =>
        {
            var started = (ProjectSettingsStartedHandler)Delegate.CreateDelegate(typeof(ProjectSettingsStartedHandler),
                typeof(SecurityHandler).GetMethod("ProjectSettingsStarted", BindingFlags.NonPublic | BindingFlags.Static));
            try
            {
                string prj = Path.Combine(dir, "Demo.prj");
                var operators = new Profile("Operators") { CanEsign = false };
                ProjectSettingsHandler.CurrentProjectSetting.UserProfiles.Add(operators);
                ProjectSettingsHandler.CurrentProjectSetting.AddNewUser(new User("Ann", "ann", "Valve#2024") { UserProfile = operators });
                ProjectSettingsHandler.CurrentProjectSetting.AddNewUser(new User("Bob", "bob", "Fan#2024") { UserProfile = operators });
                ProjectSettingsHandler.DataBaseConnections = new Dictionary<string, List<string>>
                {
                    ["Audit"] = new List<string> { "Data Source=" + Path.Combine(dir, "audit.db"), "SQLite", "System.Data.SQLite", "false", "", "true", "", "" }
                };
                ProjectSettingsHandler.AuditDatabase = "Audit";
                ProjectSettingsHandler.AuditEnabled = true;
                ProjectSettingsHandler.saveProjectSettings();
                SecurityHandler.init();
                Assert.True(ProjectSettingsHandler.initProjectSettings(prj));

                string page = Guid.NewGuid().ToString();
                Assert.Equal("true", Body(Post(client, "Security/registerViewer", "{\"graphicName\":\"Main\",\"pageGuid\":\"" + page + "\",\"screenPath\":\"/\"}")));
                Assert.Equal("0", Body(Post(client, "SVSecurity/login2", "{\"sUser\":\"ann\",\"sPassword\":\"Valve#2024\",\"PageGuid\":\"" + page + "\"}")));

                Assert.Equal("true", Body(Post(client, "SVSecurity/ChangeUserPassword", "{\"sUser\":\"ann\",\"sPassword\":\"Pump#2025\",\"PageGuid\":\"" + page + "\"}")));
                Assert.Equal("0", Body(Post(client, "SVSecurity/login2", "{\"sUser\":\"ann\",\"sPassword\":\"Pump#2025\",\"PageGuid\":\"" + page + "\"}")));
                // Another user's password is not changed without the old one, and no page takes a user who has not signed in.
                Assert.Equal("false", Body(Post(client, "SVSecurity/ChangeUserPassword", "{\"sUser\":\"bob\",\"sPassword\":\"Pump#2025\",\"PageGuid\":\"" + page + "\"}")));
                string other = Guid.NewGuid().ToString();
                Assert.Equal("true", Body(Post(client, "Security/registerViewer", "{\"graphicName\":\"Main\",\"pageGuid\":\"" + other + "\",\"screenPath\":\"/\"}")));
                Assert.Equal(HttpStatusCode.OK, Post(client, "Security/setCurrentUser", "{\"newUser\":\"bob\",\"pageGuid\":\"" + other + "\"}").StatusCode);
                Assert.Equal("Ann", Body(Post(client, "Security/getCurrentUser", "{\"pageGuid\":\"" + other + "\"}")));
                // Bob signs in with his own password on a page; another page then takes him over.
                string bobs = Guid.NewGuid().ToString();
                Assert.Equal("true", Body(Post(client, "Security/registerViewer", "{\"graphicName\":\"Main\",\"pageGuid\":\"" + bobs + "\",\"screenPath\":\"/\"}")));
                Assert.Equal("0", Body(Post(client, "SVSecurity/login2", "{\"sUser\":\"bob\",\"sPassword\":\"Fan#2024\",\"PageGuid\":\"" + bobs + "\"}")));
                Assert.Equal(HttpStatusCode.OK, Post(client, "Security/setCurrentUser", "{\"newUser\":\"bob\",\"pageGuid\":\"" + other + "\"}").StatusCode);
                Assert.Equal("Bob", Body(Post(client, "Security/getCurrentUser", "{\"pageGuid\":\"" + other + "\"}")));

                HttpResponseMessage initial = Post(client, "SVSecurity/setInitialUser", "{\"sUser\":\"Ann\"}");
                Assert.Equal(HttpStatusCode.OK, initial.StatusCode);
                Assert.Equal("0", Body(initial));
                Assert.Equal("Ann", ProjectSettingsHandler.InitialUser);

                // Valve1 on screen Overview lets Operators e-sign, against the profile's own "no".
                Directory.CreateDirectory(Paths.GraphicsPath);
                File.WriteAllText(Path.Combine(Paths.GraphicsPath, "Overview.gra"),
                    "<GDocument xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:a=\"http://schemas.microsoft.com/2003/10/Serialization/Arrays\"" +
                    " xmlns:p=\"Graphics.Objects.Properties\"><Items><a:anyType i:type=\"GButton\"><Name><p:Text>Valve1</p:Text></Name>" +
                    "<CanESign><Permissions><a:KeyValueOflongboolean><a:Key>" + operators.Id + "</a:Key><a:Value>true</a:Value>" +
                    "</a:KeyValueOflongboolean></Permissions></CanESign></a:anyType>" +
                    "<a:anyType i:type=\"GButton\"><Name><p:Text>Valve9</p:Text></Name></a:anyType></Items></GDocument>");
                // With security on, a signature is valid only on an object the signer's profile may e-sign.
                ProjectSettingsHandler.SecurityOff = PermissionConfig._crypt.Encrypt(bool.FalseString);
                string sign = "{\"DocName\":\"Overview\",\"ObjName\":\"{0}\",\"User\":\"ann\",\"Password\":\"Pump#2025\",\"CanESign\":true}";
                Assert.Equal("true", Body(Post(client, "SVSecurity/ValidateEsign", sign.Replace("{0}", "Valve1"))));
                Assert.Equal("false", Body(Post(client, "SVSecurity/ValidateEsign", sign.Replace("{0}", "Valve9"))));
                ProjectSettingsHandler.SecurityOff = "";
                string esign = "{\"DocName\":\"Overview\",\"ObjectName\":\"Valve1\",\"ProfileName\":\"Operators\"}";
                Assert.Equal("true", Body(Post(client, "SVSecurity/GetObjectCanESign1", esign)));
                Assert.Contains("operators,true", Body(Post(client, "SVSecurity/GetObjectCanESign2", esign)));
                // A group that lets Operators e-sign holding Valve2 that does too: both objects keep their permissions.
                string grant = "<CanESign><Permissions><a:KeyValueOflongboolean><a:Key>" + operators.Id + "</a:Key><a:Value>true</a:Value>" +
                    "</a:KeyValueOflongboolean></Permissions></CanESign>";
                File.WriteAllText(Path.Combine(Paths.GraphicsPath, "Panel.gra"),
                    "<GDocument xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:a=\"http://schemas.microsoft.com/2003/10/Serialization/Arrays\"" +
                    " xmlns:p=\"Graphics.Objects.Properties\"><Items><a:anyType i:type=\"GGroup\"><Name><p:Text>Group1</p:Text></Name>" + grant +
                    "<Items><a:anyType i:type=\"GButton\"><Name><p:Text>Valve2</p:Text></Name>" + grant + "</a:anyType></Items></a:anyType></Items></GDocument>");
                Assert.Equal("true", Body(Post(client, "SVSecurity/GetObjectCanESign1", "{\"DocName\":\"Panel\",\"ObjectName\":\"Valve2\",\"ProfileName\":\"Operators\"}")));
                Assert.Equal("true", Body(Post(client, "SVSecurity/GetObjectCanESign1", "{\"DocName\":\"Panel\",\"ObjectName\":\"Group1\",\"ProfileName\":\"Operators\"}")));

                // As the runtime starts: the audit table is made in the background, then pages write to it.
                AuditHelper.TryAddAuditDatabase();
                using var audit = new SQLiteConnection("Data Source=" + Path.Combine(dir, "audit.db"));
                audit.Open();
                using var table = new SQLiteCommand("SELECT name FROM sqlite_master WHERE name LIKE 'audit%'", audit);
                Poll(() => table.ExecuteScalar() != null);
                Assert.Equal("true", Body(Post(client, "SVSecurity/AuditLog",
                    "{\"Message\":\"Valve opened\",\"Action\":\"open\",\"Comment\":\"\",\"PageGuid\":\"" + page + "\"}")));
                using var read = new SQLiteCommand("SELECT message FROM " + table.ExecuteScalar(), audit);
                Assert.Equal("Valve opened", read.ExecuteScalar());
                // The XML export carries the records, not only the schema.
                Assert.Contains("Valve opened", System.Text.Encoding.UTF8.GetString(AuditHelper.GetAuditData("xml")));

                // After logoff the page has no active time.
                Assert.Equal(HttpStatusCode.OK, Post(client, "SVSecurity/logoff", "{\"pageGuid\":\"" + page + "\"}").StatusCode);
                Assert.Equal("0", Body(Post(client, "SVSecurity/getActiveTime", "{\"pageGuid\":\"" + page + "\"}")));
            }
            finally
            {
                ProjectSettingsHandler.UnregisterProjectSettingsStarted(started);
            }
        });

        // Tag property info falls back to the parent tag; a named database connection (as stored, 8 values) runs its
        // statements; SVDriver creates a Modbus device and binds a tag to it; a user function takes an array in brackets and a short.
        [Fact]
        public void TagInfo_NamedDatabase_DriverAndUserFunction_AnswerRight() => WithMainLevel((client, dir) =>
        {
            string info = Body(client.GetAsync("Tag/getTagPropertyInfo/Level.MaxValue").GetAwaiter().GetResult());
            Assert.StartsWith("Level;MAXVALUE;", info);

            ProjectSettingsHandler.DataBaseConnections = new Dictionary<string, List<string>>
            {
                ["Plant"] = new List<string> { "Data Source=" + Path.Combine(dir, "plant.db"), "SQLite", "System.Data.SQLite", "false", "", "true", "", "" }
            };
            Assert.Equal("0", Body(Post(client, "SVDatabase/Insert", "{\"ConnString\":\"Plant\",\"CmdString\":\"CREATE TABLE Levels (Value INTEGER)\"}")));
            Assert.Equal("1", Body(Post(client, "SVDatabase/Insert", "{\"ConnString\":\"Plant\",\"CmdString\":\"INSERT INTO Levels VALUES (42)\"}")));
            Assert.Contains("42", Body(Post(client, "SVDatabase/Select", "{\"ConnString\":\"Plant\",\"CmdString\":\"SELECT Value FROM Levels\"}")));

            Assert.Equal("true", Body(Post(client, "SVDriver/Create",
                "{\"ChannelName\":\"Line1\",\"DocName\":\"Pump\",\"Type\":\"Modbus\",\"Configurations\":{\"Ip\":\"127.0.0.1\"}}")));
            Assert.Equal("true", Body(Post(client, "SVDriver/AppendTags",
                "{\"DocName\":\"Line1/Pump\",\"Type\":\"Modbus\",\"ConfigurationsTags\":{\"Level\":{\"Address\":\"40001\"}}}")));
            Assert.Contains("Pump", TagManager.GetITag("@Level").Comm.ValueString);

            var editor = new FunctionLibraryEditor();
            Directory.CreateDirectory(editor.Path);
            var library = new FunctionLibraryDocument { Editor = editor, HasFile = true, Path = Path.Combine(editor.Path, "MathLib.flb") };
            library.SourceCode = "public static int Sum(int[] values)\n{\n    return values.Sum();\n}\npublic static int Twice(short value)\n{\n    return value * 2;\n}";
            library.Save();
            FunctionLibraryManager.CheckAndCompile();
            Assert.Equal("5", Body(Post(client, "UserFunction/executeUserFunction",
                "{\"libName\":\"MathLib\",\"functionName\":\"Sum\",\"parameters\":[\"[2,3]\"]}")));
            Assert.Equal("42", Body(Post(client, "UserFunction/executeUserFunction",
                "{\"libName\":\"MathLib\",\"functionName\":\"Twice\",\"parameters\":[\"21\"]}")));
        });
    }
}
