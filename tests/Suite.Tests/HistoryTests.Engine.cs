// The history engine test. It becomes HistoryTests.Engine.cs, with a <ProjectReference> to
// 088_HistoryEngine/HistoryEngineLnx.csproj in Suite.Tests.csproj, once the engine builds: the engine calls the gRPC
// service (086), the web API (127) and ZentaDex (059), which do not compile yet.
using HistoryEditor;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.History;
using Kernel.Tag;
using Xunit;

namespace Suite.Tests
{
    public partial class HistoryTests
    {
        [Fact]
        public void EngineLogsTagChangesToItsFileAndAQueryReturnsThem()
        {
            string dir = NewProject();
            var engine = new HistoryEngine.HistoryEngine();
            try
            {
                // Started as RunTimeManager starts it: listeners, tag database, then the engine thread.
                if (engine.ListensTagManagerChanges)
                    TagManager.AddListener(engine.ListenerRule);
                Assert.True(TagManager.Init(false, true));
                NewDocument(new HistEditor());
                // Timed.hist logs Speed; it has both a trigger and an @-tag time frequency.
                var timed = new HistoryDocument { Editor = new HistEditor(), HasFile = true, Trigger = "@Level" };
                timed.Path = Path.Combine(timed.Editor.Path, "Timed.hist");
                timed.DefaultItem = new HistoryEditor.HistoryItem { HistoryType = 0, DaysToKeep = 30, IsOnTagChanged = true, IsTrigger = true, IsTimeFrequency = true, TimeFrequency = "@Level" };
                timed.Save(new List<HistoryEditor.HistoryItem> { new HistoryEditor.HistoryItem(timed) { TagName = "Speed" } });
                DateTime start = DateTime.Now.AddMinutes(-1);

                engine.Run(EngType.Threaded);
                Assert.True(engine.IsRunning);
                // Such a document starts too, so its tag is subscribed and its value logged.
                Assert.True(SpinWait.SpinUntil(() =>
                {
                    Thread.Sleep(100);
                    return engine.getHistoryData(new List<string> { "Speed" }, start, DateTime.Now.AddMinutes(1))
                        .TryGetValue("Speed", out var speed) && speed.Any(i => i.Value == "0");
                }, 10000));
                foreach (int value in new[] { 5, 6, 7 })
                {
                    TagManager.ChangeTagProperty("Main/Level.Value", value);
                    Thread.Sleep(200);
                }

                // The values go to History/LEVEL_yyyyMMdd.HF (protobuf-net records) and come back from a query.
                string file = Path.Combine(Paths.AppendProjectPath("History"), "LEVEL_" + DateTime.Now.ToString("yyyyMMdd") + ".HF");
                var watch = System.Diagnostics.Stopwatch.StartNew();
                List<string> values = new List<string>();
                while (watch.ElapsedMilliseconds < 10000)
                {
                    Dictionary<string, IEnumerable<HistoryEngItem>> data =
                        engine.getHistoryData(new List<string> { "Level" }, start, DateTime.Now.AddMinutes(1));
                    values = data.TryGetValue("Level", out var items) ? items.Select(i => i.Value).ToList() : new List<string>();
                    if (values.Contains("7"))
                        break;
                    Thread.Sleep(100);
                }
                Assert.True(File.Exists(file));
                // The first record is the value the tag had when the engine subscribed it.
                Assert.Equal(new[] { "0", "5", "6", "7" }, values);

                // A range starting late yesterday and ending today (under 24 hours) still reads
                // today's file.
                var overMidnight = engine.getHistoryData(new List<string> { "Level" }, DateTime.Today.AddMinutes(-1), DateTime.Now.AddMinutes(1));
                Assert.Equal(values, overMidnight["Level"].Select(i => i.Value));

                // A failed query (the same name twice) releases the file mutex, so a query from
                // another thread still completes.
                Assert.ThrowsAny<ArgumentException>(() => engine.getHistoryData(new List<string> { "Level", "Level" }, start, DateTime.Now.AddMinutes(1)));
                Assert.True(Task.Run(() => engine.getHistoryData(new List<string> { "Level" }, start, DateTime.Now.AddMinutes(1))).Wait(5000));
            }
            finally
            {
                engine.Stop();
                TagManager.Reset();
                Directory.Delete(dir, true);
            }
        }
    }
}
