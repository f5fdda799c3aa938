using AlarmsEditor;
using HistoryEditor;
using Kernel.AppClient;
using Kernel.Clients;
using Kernel.Alarm;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Tag;
using Xunit;

namespace Suite.Tests
{
    public partial class GrpcServiceTests
    {
        // Tags/Plant.tg: Temp (float) with its HiHi alarm above 90; Alarms/Plant.alm sends that alarm to the daily
        // files; History/Plant.hist logs Temp on every change to the history files. Written with the project's own classes.
        internal static void WritePlantDocuments()
        {
            TagManager plant = new TagManager("Plant");
            ITagNumeric temp = (ITagNumeric)new TagFactory().Create(EnumTagType.Float);
            temp.IsLimitAlarmHiHiEnabled = true;
            temp.LimitAlarmHiHi.Limit.ValueReal = 90;
            Assert.True(plant.Add("Temp", (ITag)temp));
            plant.Save(false);

            var alarms = new ADocument { Editor = new AEditor(), Path = Path.Combine(Paths.AlarmsPath, "Plant.alm") };
            alarms.Alarms.Add(new AlarmItem { Tag = "Temp", Fields = AlarmFields.HiHi });
            alarms.CreateHistoryDocument();

            var histEditor = new HistEditor();
            Directory.CreateDirectory(histEditor.Path);
            var history = new HistoryDocument { Editor = histEditor, HasFile = true, Path = Path.Combine(histEditor.Path, "Plant.hist") };
            history.DefaultItem = new HistoryEditor.HistoryItem
            {
                HistoryType = 0, DaysToKeep = 30, IsOnTagChanged = true, IsTimeFrequency = false, SaveMode = HistorySaveMode.OnTagChange
            };
            history.Save(new List<HistoryEditor.HistoryItem> { new HistoryEditor.HistoryItem(history) { TagName = "Temp" } });
        }

        // Loads the tags again and runs the engines in RunTimeManager's order: listeners, TagManager.Init, system tags,
        // then each engine's thread. The caller stops them.
        internal static void RunEngines(params AbstractEngine[] engines)
        {
            TagManager.Reset();
            foreach (AbstractEngine engine in engines)
                if (engine.ListensTagManagerChanges)
                    TagManager.AddListener(engine.ListenerRule);
            Assert.True(TagManager.Init(false, true));
            if (TagManager.GetManager("SystemTags", false) == null)
                TagManager.CreateSystemTags();
            foreach (AbstractEngine engine in engines)
            {
                engine.Run(EngType.LnxThreaded);
                Assert.True(engine.IsRunning);
            }
        }

        internal static async Task WaitFor(Func<bool> done)
        {
            for (int i = 0; i < 100 && !done(); i++)
                await Task.Delay(100);
        }

        // Temp crosses its HiHi limit; the alarms engine writes the raise to its file, and Kernel's alarms client reads
        // it back from AlarmsService for the tag and field asked.
        [Fact]
        public Task Alarms_HistoryOfARaisedAlarm_ComesBackThroughTheService() => WithServer(async () =>
        {
            WritePlantDocuments();
            var engine = new AlarmsEngine.AEngine();
            var client = new AlarmServiceClients();
            try
            {
                RunEngines(engine);
                TagManager.ChangeTagProperty("Plant/Temp.Value", 95.0);

                var items = new List<Tuple<string, AlarmFields>> { Tuple.Create("Temp", AlarmFields.HiHi) };
                AlarmHistItem[] history = null;
                await WaitFor(() =>
                {
                    history = client.getAlarmHistory(items, DateTime.Now.AddHours(-1), DateTime.Now.AddHours(1), 0, null);
                    return history != null && history.Length > 0;
                });

                AlarmHistItem raised = Assert.Single(history);
                Assert.Equal("Temp", raised.TagName);
                Assert.Equal("95", raised.TagValue);
                Assert.Equal(EnumAlarmState.ActiveUnack, raised.AlarmStateEnum);
            }
            finally
            {
                client.Close();
                engine.Stop();
            }
        });

        // Temp's values logged by the history engine come back through Kernel's history client, oldest first, starting
        // with the value the tag had when the engine subscribed it.
        [Fact]
        public Task History_TagHistory_ComesBackThroughTheService() => WithServer(async () =>
        {
            WritePlantDocuments();
            var engine = new HistoryEngine.HistoryEngine();
            try
            {
                RunEngines(engine);
                foreach (int value in new[] { 5, 6 })
                {
                    TagManager.ChangeTagProperty("Plant/Temp.Value", value);
                    Thread.Sleep(200);
                }

                string[] values = Array.Empty<string>();
                await WaitFor(() =>
                {
                    var history = HistoryClientHelper.getTagHistory("Temp", DateTime.Now.AddMinutes(-1), DateTime.Now.AddMinutes(1), 0);
                    values = history == null ? Array.Empty<string>() : history.Select(i => i.Value).ToArray();
                    return values.Contains("6");
                });

                Assert.Equal(new[] { "0", "5", "6" }, values);

                // Another client (a connection of its own) that started Temp's query meanwhile still reads its own result.
                var other = new GrpcProto.Protos.History.HistoryClient(
                    GrpcCertificateHelper.CreateGrpcChannel("https://localhost:" + ConfigSuite.Configuration.SmartViewPorts.GrpcServerPort + "/", false));
                Assert.True(other.InitializeGetTagHistory(new GrpcProto.Protos.InitializeGetTagHistoryRequest
                {
                    TagName = "Temp",
                    Start = Google.Protobuf.WellKnownTypes.Timestamp.FromDateTime(DateTime.UtcNow.AddMinutes(-1)),
                    End = Google.Protobuf.WellKnownTypes.Timestamp.FromDateTime(DateTime.UtcNow.AddMinutes(1)),
                }).HasInitialized);
                HistoryClientHelper.getTagHistory("NoSuch", DateTime.Now.AddMinutes(-1), DateTime.Now.AddMinutes(1), 0);
                Assert.False(other.ReadGetTagHistory(new GrpcProto.Protos.ReadGetTagHistoryRequest()).FileBytes.IsEmpty);
                other.FinalizeGetTagHistory(new GrpcProto.Protos.FinalizeGetTagHistoryRequest());
            }
            finally
            {
                engine.Stop();
            }
        });
    }
}
