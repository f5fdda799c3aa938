/*
 * Checks that when two HiHi alarms change at the same instant, the engine logs a line for each
 * change. Two float tags with a limit of 90 are saved along with an alarm document listing both,
 * and the engine is started threaded. Ten rounds then set both tags together to 95 or 10, and each
 * round waits for two more lines in the day's alarm file.
 */
using AlarmsEditor;
using AlarmsEngine;
using ConfigSuite.ProjectSettings;
using Kernel.Alarm;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Tag;
using Xunit;

namespace Suite.Tests
{
    public partial class AlarmsEngineTests
    {
        [Fact]
        public void TwoAlarmsChangingAtOnceEachWriteTheirLine()
        {
            string dir = Directory.CreateTempSubdirectory("alarmsengine").FullName;
            string prj = Path.Combine(dir, "Demo.prj");
            File.WriteAllText(prj, Prj);
            AEngine engine = null;
            try
            {
                Assert.True(ProjectSettingsHandler.initProjectSettings(prj));
                Paths.Project = prj;

                // Tags/Main.tg: Level1 and Level2 (floats) with their HiHi alarms above 90; Alarms/Main.alm logs both
                // to the group's daily file.
                TagManager main = new TagManager("Main");
                var doc = new ADocument { Editor = new AEditor(), Path = Path.Combine(Paths.AlarmsPath, "Main.alm") };
                foreach (string name in new[] { "Level1", "Level2" })
                {
                    ITagNumeric level = (ITagNumeric)new TagFactory().Create(EnumTagType.Float);
                    level.IsLimitAlarmHiHiEnabled = true;
                    level.LimitAlarmHiHi.Limit.ValueReal = 90;
                    Assert.True(main.Add(name, (ITag)level));
                    doc.Alarms.Add(new AlarmItem { Tag = name, Fields = AlarmFields.HiHi });
                }
                main.Save(false);
                doc.CreateHistoryDocument();

                // Uses the same start-up order as the single-tag test, with the listener
                // registered before Init.
                TagManager.Reset();
                engine = new AEngine();
                if (engine.ListensTagManagerChanges)
                    TagManager.AddListener(engine.ListenerRule);
                Assert.True(TagManager.Init(false, true));
                if (TagManager.GetManager("SystemTags", false) == null)
                    TagManager.CreateSystemTags();
                engine.Run(EngType.Threaded);
                Assert.True(engine.IsRunning);

                // Both tags cross the limit (and back) together: both alarms change at once, two lines each time.
                string file = Path.Combine(Paths.AlarmsPath, string.Format("Main_{0:yyyyMMdd}.ALR", DateTime.Now));
                // Odd rounds raise both alarms and even rounds return them, so the expected count
                // grows by two each round: round 1 waits for 2 lines, round 2 for 4, and round 10
                // for 20.
                for (int i = 1; i <= 10; i++)
                {
                    TagManager.ChangeTagProperty("Main/Level1.Value", i % 2 == 1 ? 95.0 : 10.0);
                    TagManager.ChangeTagProperty("Main/Level2.Value", i % 2 == 1 ? 95.0 : 10.0);
                    // Polls up to 100 times, 100 ms apart, for at least that many non-empty lines,
                    // and fails the test otherwise.
                    WaitForLines(file, 2 * i);
                }
                string[] lines = File.ReadAllLines(file).Where(l => l.Length > 0).ToArray();
                Assert.Equal(20, lines.Length);
                // With 20 lines in all, Level1 having exactly 10 means the two alarms shared the
                // lines evenly.
                Assert.Equal(10, lines.Count(l => l.Split('|')[0] == "Level1"));
            }
            finally
            {
                engine?.Stop();
                TagManager.Reset();
                for (int i = 0; ; i++)
                {
                    // Deletion is retried after an IOException up to 50 times, 100 ms apart, since
                    // the file may still be in use after Stop; the next failure propagates.
                    try { Directory.Delete(dir, true); break; }
                    catch (IOException) when (i < 50) { Thread.Sleep(100); }
                }
            }
        }
    }
}
