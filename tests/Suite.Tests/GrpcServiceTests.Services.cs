using System.Reflection;
using ConfigSuite.Configuration;
using ConfigSuite.ProjectSettings;
using ConfigSuite.Security;
using Kernel.AppClient;
using Kernel.Clients;
using Kernel.DataExchange;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Security;
using Kernel.Tag;
using RuleBasedSystemEditor;
using ServiceCommonTypes.DataExchange;
using Xunit;

namespace Suite.Tests
{
    // The services the runtime's gRPC host took over from 002 and the ones written for the Kernel clients that had
    // none, each called through its Kernel client; and the tag calls that answered wrongly or never.
    public partial class GrpcServiceTests
    {
        // A call that used to hang fails the test instead of blocking the run.
        private static T Within<T>(Func<T> call) => Task.Run(call).WaitAsync(TimeSpan.FromSeconds(30)).GetAwaiter().GetResult();

        #region Services brought in

        // A tag published on the runtime's data exchange broker is seen by a browse over the host.
        [Fact]
        public Task DataExchange_BrowseNamespace_ShowsTagPublishedOnTheRuntime() => WithServer(() =>
        {
            ProjectSettingsHandler.CurrentProjectSetting.DataExchangeBrokerEnabled = true;
            var broker = InMemoryDataExchangeBroker.Instance;
            string session = broker.RegisterApplication("Line2Mes", "mes01");
            try
            {
                broker.RegisterPublishedTag(session, new PublishedTagDescriptor { NamespacePath = "Plant/Line2/Speed", SourceTagName = "Speed", DataType = "Float" });
                var connection = new BrokerConnectionInfo { Enabled = true, UseTls = true, Host = "localhost", Port = SmartViewPorts.GrpcServerPort, Protocol = "GrpcSmartView" };
                var nodes = DataExchangeNamespaceClient.BrowseNamespace(connection, "Plant", out string error);
                Assert.Equal("", error ?? "");
                IEnumerable<NamespaceNodeMetadata> All(IEnumerable<NamespaceNodeMetadata> list) => list.SelectMany(n => All(n.Children).Prepend(n));
                Assert.Contains(All(nodes), n => n.FullPath == "Plant/Line2/Speed");

                // A tag published above another session's tags: its going leaves them, and theirs leaves it.
                string scada = broker.RegisterApplication("Line2Scada", "scada01");
                broker.RegisterPublishedTag(scada, new PublishedTagDescriptor { NamespacePath = "Plant/Line2", SourceTagName = "Line2", DataType = "Int32" });
                broker.DisconnectApplication(scada);
                Assert.Contains(All(DataExchangeNamespaceClient.BrowseNamespace(connection, "Plant", out error)), n => n.FullPath == "Plant/Line2/Speed");
                scada = broker.RegisterApplication("Line2Scada", "scada01");
                broker.RegisterPublishedTag(scada, new PublishedTagDescriptor { NamespacePath = "Plant/Line2", SourceTagName = "Line2", DataType = "Int32" });

                // A write still queued to the publisher when it disconnects goes back to its requester as rejected.
                string requester = broker.RegisterApplication("Line2Hmi", "hmi01");
                broker.RegisterPublishedTag(session, new PublishedTagDescriptor { NamespacePath = "Plant/Line2/SetPoint", SourceTagName = "SetPoint", DataType = "Float", AccessMode = PublishAccess.ReadWrite });
                Assert.True(broker.RequestWrite(new DataExchangeWriteRequest { NamespacePath = "Plant/Line2/SetPoint", RequestedValue = "42", RequesterSessionId = requester }).Accepted);
                broker.DisconnectApplication(session);
                Assert.Equal("Rejected", Assert.Single(broker.DequeueWriteResults(requester)).State);
                Assert.Contains(All(DataExchangeNamespaceClient.BrowseNamespace(connection, "Plant", out error)), n => n.FullPath == "Plant/Line2" && n.NodeType == NamespaceNodeType.Tag);
                broker.DisconnectApplication(scada);
                broker.DisconnectApplication(requester);
            }
            finally
            {
                broker.DisconnectApplication(session);
            }
            return Task.CompletedTask;
        });

        // A database document made through the client lands in its channel's folder.
        [Fact]
        public Task DbConnection_CreateDatabase_WritesTheDocumentInItsChannel() => WithServer(() =>
        {
            Assert.True(DbConnectionClientHelper.CreateDatabase("Plant", "Batches", "", 2, 10, 10));
            Assert.True(File.Exists(Path.Combine(Paths.DatabasePath, "Plant", "Batches.db")));
            return Task.CompletedTask;
        });

        // An OPC UA client document made through the drivers client gives back its connection.
        [Fact]
        public Task Drivers_CreateOpcUaDocument_ThenItsIntegrationContext() => WithServer(() =>
        {
            var config = new Dictionary<string, string> { ["Target"] = "opc.tcp://localhost", ["Port"] = "4840" };
            Assert.True(DriversClientHelper.Create("Plant", "Line1", "OPC UA Client", config));
            var context = DriversClientHelper.GetOpcUaTagIntegrationContext("Plant/Line1", "OPC UA Client");
            Assert.Equal(0, context.Status);
            Assert.Equal(4840, context.Port);
            Assert.Equal(3, DriversClientHelper.GetOpcUaTagIntegrationContext("Plant/NoSuch", "OPC UA Client").Status);
            DriversClientHelper.Close();
            return Task.CompletedTask;
        });

        // Start and stop requests reach the engine handlers the runtime registers.
        [Fact]
        public Task Engines_StartAndStop_ReachTheRuntimesHandlers() => WithServer(() =>
        {
            var asked = new List<string>();
            StartEngineDelegate start = name => asked.Add("start " + name);
            StopEngineDelegate stop = name => asked.Add("stop " + name);
            AbstractEngine.StartEngine += start;
            AbstractEngine.StopEngine += stop;
            try
            {
                Assert.True(EngineClientHelper.StartEngine("Simulation"));
                Assert.True(EngineClientHelper.StopEngine("Simulation"));
                Assert.Equal(new[] { "start Simulation", "stop Simulation" }, asked);
            }
            finally
            {
                AbstractEngine.StartEngine -= start;
                AbstractEngine.StopEngine -= stop;
                EngineClientHelper.Close();
            }
            return Task.CompletedTask;
        });

        // A trigger made through the events client is an events document the runtime reads back.
        [Fact]
        public Task Events_CreateTrigger_ThenItsHeader() => WithServer(() =>
        {
            var events = new EventsServiceClient();
            Assert.True(events.CreateTrigger("Shift"));
            Assert.NotEmpty(events.GetTriggerHeader("Shift"));
            return Task.CompletedTask;
        });

        // A prediction runs on the handler the runtime registers, with the inputs the client sends.
        [Fact]
        public Task MachineLearning_Run_AnswersFromTheRuntimesPrediction() => WithServer(() =>
        {
            MachineLearningHelper.Run run = (name, inputs) => new List<object> { inputs.Sum(i => double.Parse((string)i, System.Globalization.CultureInfo.InvariantCulture)) };
            MachineLearningHelper.RegisterRunEvent(run);
            try
            {
                Assert.Equal(new List<object> { 5f }, MachineLearningClient.Run("Yield", new List<object> { 2, 3 }));
            }
            finally
            {
                MachineLearningHelper.UnregisterRunEvent(run);
            }
            return Task.CompletedTask;
        });

        // A user added through the security client is one of the runtime's users; a user of the project logs in on the
        // runtime and is its current user.
        [Fact]
        public Task Security_AddUserAndLogin_OnTheRuntime() => WithServer(() =>
        {
            var started = (ProjectSettingsStartedHandler)Delegate.CreateDelegate(typeof(ProjectSettingsStartedHandler),
                typeof(SecurityHandler).GetMethod("ProjectSettingsStarted", BindingFlags.NonPublic | BindingFlags.Static));
            try
            {
                var operators = new Profile("Operators");
                ProjectSettingsHandler.CurrentProjectSetting.UserProfiles.Add(operators);
                ProjectSettingsHandler.CurrentProjectSetting.AddNewUser(new User("Bob", "bob", "Pump#2024") { UserProfile = operators });
                ProjectSettingsHandler.saveProjectSettings();
                // As the runtime starts: the security handler follows the settings, which are loaded after it.
                SecurityHandler.init();
                Assert.True(ProjectSettingsHandler.initProjectSettings(Paths.Project));

                Assert.True(ServiceClientHelper.AddUser("Ann", "ann", "Valve#2024", "Operators"));
                Assert.Contains(ServiceClientHelper.GetAllUsers(), u => u.Login == "ann");
                Assert.Equal((int)LoginError.PasswordIncorrect, ServiceClientHelper.Login("bob", "nope"));
                Assert.Equal((int)LoginError.LoginOK, ServiceClientHelper.Login("bob", "Pump#2024"));
                Assert.Equal("bob", ServiceClientHelper.CurrentUser());
            }
            finally
            {
                SecurityHandler.logoff("Logoff", false);
                ProjectSettingsHandler.UnregisterProjectSettingsStarted(started);
                ServiceClientHelper.Close();
            }
            return Task.CompletedTask;
        });

        // The assertions of a rule set of the advanced engine, inserted, read back and deleted through the rule-based client.
        [Fact]
        public Task RuleBasedSystem_Assertions_InsertedReadAndDeleted() => WithServer(() =>
        {
            // The rule set's classes are compiled against these, in the install folder.
            foreach (string dll in new[] { "Newtonsoft.Json.dll", "RuleBasedSystemAdvancedEngineLnx.dll" })
                File.Copy(Path.Combine(AppContext.BaseDirectory, dll), Path.Combine(Paths.InstallPath, dll));
            RBSDocument ruleSet = RuleBasedSystemTests.NewDocument(new RBSEditor(), "Plant.rbs", 0);
            ruleSet.IsAdvancedRuleSet = true;
            ruleSet.SaveForced();
            var engine = new RuleBasedSystemAdvancedEngine.RuleBasedSystemAdvancedEngine();
            engine.Run(EngType.Threaded);
            try
            {
                Assert.Equal(0, RuleBasedSystemClient.InsertAssertions("Plant", new List<string> { "Pump on", "Valve open" }));
                Assert.Equal(new[] { "Pump on", "Valve open" }, RuleBasedSystemClient.GetAssertions("Plant"));
                Assert.Equal(0, RuleBasedSystemClient.DeleteAssertions("Plant", new List<string> { "Pump on" }));
                Assert.Equal(new[] { "Valve open" }, RuleBasedSystemClient.GetAssertions("Plant"));
            }
            finally
            {
                engine.Stop();
            }
            return Task.CompletedTask;
        });

        #endregion

        #region Calls added to mapped services

        // A data type document and one of its tags made through the tags client.
        [Fact]
        public Task Tags_CreateDataTypeDocAndTag() => WithServer(() => WithTagsClient(tags =>
        {
            Assert.True(tags.CreateDataTypeDoc("Motor"));
            Assert.True(tags.CreateDataTypeTag("Motor", "Speed", "Float"));
            return Task.CompletedTask;
        }));

        // An alarm document made through the alarms client, then its history header.
        [Fact]
        public Task Alarms_CreateAlarm_ThenItsHistoryHeader() => WithServer(() =>
        {
            var alarms = new AlarmServiceClients();
            Assert.True(alarms.Create("Area1", ""));
            Assert.True(File.Exists(Path.Combine(Paths.AlarmsPath, "Area1.alm")));
            Assert.NotNull(alarms.GetAlarmHistoryHeader("Area1"));
            return Task.CompletedTask;
        });

        // An e-mail entry made through the helpers client is listed by it.
        [Fact]
        public Task Helpers_CreateEmail_ThenListed() => WithServer(() =>
        {
            Assert.Equal(0, HelpersServiceClients.CreateEmail("Shift", new Dictionary<string, string> { ["Email"] = "shift@plant.example" }));
            Assert.Contains("Shift", HelpersServiceClients.GetEmailList());
            // An Alias key without a value is an empty alias (1); a WhatsApp entry updated with its own alias is no duplicate.
            Assert.Equal(1, ZentaDex.Libs.SVApplications.LocalHelper.CreateEmail("Shift", new Dictionary<string, string> { ["Alias"] = null }));
            Assert.Equal(0, HelpersServiceClients.CreateWhatsApp("Night", new Dictionary<string, string> { ["PhoneNumber"] = "+15550100" }));
            Assert.Equal(0, HelpersServiceClients.CreateWhatsApp("Night", new Dictionary<string, string> { ["Alias"] = "night" }));
            return Task.CompletedTask;
        });

        #endregion

        #region Mends

        // A viewer writes the value of a property it subscribed (its key "NAME;INDEX"): the runtime's tag takes it. (A tag
        // of its own: the runtime's tags service keeps its subscriptions per tag key for the process.)
        [Fact]
        public Task Tags_ViewerWrite_ReachesTheRuntimeTag() => WithServer(async () =>
        {
            Assert.True(TagManager.CreateTag("Main", "Valve", "Float"));
            int valueIndex = TagManager.GetITag("Valve").Value.Index;
            Assert.True(ViewerTagManager.Init());
            try
            {
                ITagProperty valve = ViewerTagManager.GetTagProperty("Valve", valueIndex, true);
                valve.Value = 42.0;
                await WaitFor(() => Convert.ToDouble(TagManager.GetITag("Valve").Value.Value) == 42);
                Assert.Equal(42.0, Convert.ToDouble(TagManager.GetITag("Valve").Value.Value));
            }
            finally
            {
                ViewerTagManager.StopRemote();
                ProjectSettingsHandler.UnregisterProjectSettingsStarted((ProjectSettingsStartedHandler)Delegate.CreateDelegate(
                    typeof(ProjectSettingsStartedHandler), typeof(SecurityHandler).GetMethod("ProjectSettingsStarted", BindingFlags.NonPublic | BindingFlags.Static)));
            }
        });

        // EnableHi answers that the alarm was set.
        [Fact]
        public Task Tags_EnableHi_AnswersSuccess() => WithServer(() => WithTagsClient(tags =>
        {
            Assert.True(tags.EnableHi("Level", 80));
            Assert.False(tags.EnableHi("NoSuch", 80));
            return Task.CompletedTask;
        }));

        // The whole tag database downloads (each tag's value property under its name).
        [Fact]
        public Task Tags_DownloadAllTags_Returns() => WithServer(() => WithTagsClient(tags =>
        {
            var items = Within(tags.DownloadAllTags);
            Assert.Contains(items, i => i.Key == "LEVEL" && i.PropertyIndex == 0);
            return Task.CompletedTask;
        }));

        // The tag picker's list reaches the client and the read ends.
        [Fact]
        public Task Tags_RetrieveFeederItems_Returns() => WithServer(() => WithTagsClient(tags =>
        {
            Editors.Controls.TagPickerFeeder.Instance.AddTagsToTagsPickerFeeder(TagManager.Managers, null, null);
            var items = Within(tags.RetrieveFeederItems);
            Assert.Contains(items, i => i.Name.EndsWith("Level"));
            // The editor's picker (no viewer running) leaves out the tags of a blocked document.
            var feeder = Editors.Controls.TagPickerFeeder.Instance;
            string document = feeder.Feeder.First(i => i.Name.EndsWith("Level")).Document;
            feeder.AddTagsToTagsPickerFeeder(TagManager.Managers, null, new List<string> { document.Replace("/", "\\").ToUpper() });
            Assert.DoesNotContain(feeder.Feeder, i => i.Document == document);
            return Task.CompletedTask;
        }));

        // Properties of several tags are read in one call: the read ends with the server's last chunk, and each item
        // carries its tag, property and value.
        [Fact]
        public Task Tags_GetPropertyFromTags_Returns() => WithServer(() => WithTagsClient(tags =>
        {
            ITag level = TagManager.GetITag("Level");
            level.Value.Value = 12.5;
            byte valueIndex = (byte)level.Value.Index;
            var item = Assert.Single(Within(() => tags.GetPropertyFromTags(new[] { "Level" }, new[] { valueIndex })));
            Assert.Equal(("Level", valueIndex, 12.5), (item.Key, item.PropertyIndex, Convert.ToDouble(item.Value)));
            // Every property index (256 of them) is read as well: one item per index, the value's with its value.
            var all = Within(() => tags.GetPropertyFromTags(new[] { "Level" }, Enumerable.Range(0, 256).Select(i => (byte)i).ToArray()));
            Assert.Equal(256, all.Length);
            Assert.Equal(12.5, Convert.ToDouble(all[valueIndex].Value));
            return Task.CompletedTask;
        }));

        // The data watcher with no import list loads every tag.
        [Fact]
        public Task Tags_LoadAllTagsDataWatcher_WithoutImportList_LoadsEveryTag() => WithServer(() => WithTagsClient(tags =>
        {
            Assert.Contains(tags.LoadAllTagsDataWatcher(false), row => row.TagName.EndsWith("Level"));
            return Task.CompletedTask;
        }));

        // The alarm and event file chunks a master uploads land in the standby's alarms folder, and the replies say so.
        // A recipe data file lands in the project folder, or at the path outside it that one of the project's recipes
        // names; a path outside it that no recipe names is refused.
        [Fact]
        public Task MasterListener_UploadAlarmAndEventFiles_AnswerUploaded() => WithServer(() =>
        {
            var master = new MasterListenerClientHelper("localhost", SmartViewPorts.GrpcServerPort);
            Assert.True(master.UploadAlarmHistoryFile("Demo", "Area1.ALR", new byte[] { 1, 2, 3 }));
            Assert.True(master.UploadEventHistoryFile("Demo", "Area1.EV", new byte[] { 4, 5 }));
            Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(Path.Combine(Paths.AlarmsPath, "Area1.ALR_redundancy")));
            Assert.Equal(new byte[] { 4, 5 }, File.ReadAllBytes(Path.Combine(Paths.AlarmsPath, "Area1.EV_redundancy")));

            Assert.True(master.UploadRecipeFile("Demo", Path.Combine(Paths.RecipePath, "Batch.rpf"), new byte[] { 6, 7 }));
            Assert.Equal(new byte[] { 6, 7 }, File.ReadAllBytes(Path.Combine(Paths.RecipePath, "Batch.rpf")));
            string shared = Path.Combine(Path.GetTempPath(), "GrpcServiceTests_" + Guid.NewGuid().ToString("N"));
            try
            {
                Assert.True(RecipeEditor.Utils.RecipeUtil.CreateRecipe("Line2", Path.Combine(shared, "Line2.rpf"), RecipeEditor.RecipeSaveMode.RPF, null));
                Assert.True(master.UploadRecipeFile("Demo", Path.Combine(shared, "Line2.rpf"), new byte[] { 8 }));
                Assert.Equal(new byte[] { 8 }, File.ReadAllBytes(Path.Combine(shared, "Line2.rpf")));
                Assert.False(master.UploadRecipeFile("Demo", Path.Combine(shared, "Line3.rpf"), new byte[] { 9 }));
                Assert.False(File.Exists(Path.Combine(shared, "Line3.rpf")));
            }
            finally
            {
                if (Directory.Exists(shared))
                    Directory.Delete(shared, true);
            }
            return Task.CompletedTask;
        });

        // A set-event handler registered twice (as on each start of the runtime) handles an event once.
        [Fact]
        public Task Alarms_SetEvent_ReachesAHandlerRegisteredTwiceOnce() => WithServer(() =>
        {
            int handled = 0;
            GrpcService.Services.SetEventHandler handler = item => handled++;
            GrpcService.Services.AlarmsService.RegisterOnSetEvent(handler);
            GrpcService.Services.AlarmsService.RegisterOnSetEvent(handler);
            try
            {
                new GrpcProto.Protos.Alarms.AlarmsClient(GrpcCertificateHelper.CreateGrpcChannel()).setEvent(new GrpcProto.Protos.setEventRequest
                {
                    EventItem = new GrpcProto.Protos.EventItemProto { EventTime = Google.Protobuf.WellKnownTypes.Timestamp.FromDateTime(DateTime.UtcNow), Message = "Pump started", Group = "Line1" }
                });
                Assert.Equal(1, handled);
            }
            finally
            {
                GrpcService.Services.AlarmsService.UnregisterOnSetEvent(handler);
            }
            return Task.CompletedTask;
        });

        // A chart series whose index names another tag is the element that tag's value points at.
        [Fact]
        public Task Tags_GetChartValuesName_OfIndexReference_NamesTheElement() => WithServer(() =>
        {
            Assert.True(TagManager.CreateArray("Main", "Vec", "Float", 3, 0, 0));
            Assert.True(TagManager.CreateTag("Main", "Idx", "Integer"));
            TagManager.ChangeTagProperty("Main/Idx.Value", 2);
            var reply = new GrpcProto.Protos.Tags.TagsClient(GrpcCertificateHelper.CreateGrpcChannel())
                .GetChartValuesName(new GrpcProto.Protos.GetChartValuesNameRequest { TagName = "@Vec[@Idx]", SerieName = "Flow" });
            Assert.EndsWith("Vec[2]", Assert.Single(reply.Values));
            return Task.CompletedTask;
        });

        #endregion
    }
}
