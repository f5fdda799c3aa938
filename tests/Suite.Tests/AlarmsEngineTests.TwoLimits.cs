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
        public void HiAndHiHiOfOneTagLoadedFromItsFileEachRaiseTheirLine()
        {
            string dir = Directory.CreateTempSubdirectory("alarmsengine").FullName;
            string prj = Path.Combine(dir, "Demo.prj");
            File.WriteAllText(prj, Prj);
            AEngine engine = null;
            bool isRuntime = ConfigSuite.RuntimeConfiguration.Program.IsRuntime;
            try
            {
                Assert.True(ProjectSettingsHandler.initProjectSettings(prj));
                Paths.Project = prj;

                // Tags/Main.tg: Level (float) with Hi above 80 and HiHi above 90; Alarms/Main.alm logs both.
                TagManager main = new TagManager("Main");
                ITagNumeric level = (ITagNumeric)new TagFactory().Create(EnumTagType.Float);
                level.IsLimitAlarmHiEnabled = true;
                level.LimitAlarmHi.Limit.ValueReal = 80;
                level.IsLimitAlarmHiHiEnabled = true;
                level.LimitAlarmHiHi.Limit.ValueReal = 90;
                Assert.True(main.Add("Level", (ITag)level));
                main.Save(false);
                var doc = new ADocument { Editor = new AEditor(), Path = Path.Combine(Paths.AlarmsPath, "Main.alm") };
                doc.Alarms.Add(new AlarmItem { Tag = "Level", Fields = AlarmFields.Hi });
                doc.Alarms.Add(new AlarmItem { Tag = "Level", Fields = AlarmFields.HiHi });
                doc.CreateHistoryDocument();

                // As RunTimeManager starts: the runtime flag first, so each loaded tag builds the state of every
                // enabled alarm (the engine's own fallback builds only one alarm per tag).
                ConfigSuite.RuntimeConfiguration.Program.IsRuntime = true;
                TagManager.Reset();
                engine = new AEngine();
                if (engine.ListensTagManagerChanges)
                    TagManager.AddListener(engine.ListenerRule);
                Assert.True(TagManager.Init(false, true));
                if (TagManager.GetManager("SystemTags", false) == null)
                    TagManager.CreateSystemTags();
                engine.Run(EngType.Threaded);
                Assert.True(engine.IsRunning);

                TagManager.ChangeTagProperty("Main/Level.Value", 95.0);
                string file = Path.Combine(Paths.AlarmsPath, string.Format("Main_{0:yyyyMMdd}.ALR", DateTime.Now));
                string[][] lines = WaitForLines(file, 2).Select(l => l.Split('|')).ToArray();
                Assert.Equal(new[] { "Hi", "HiHi" }, lines.Select(l => l[3]).OrderBy(s => s));
                Assert.All(lines, l => Assert.Equal(((int)EnumAlarmState.ActiveUnack).ToString(), l[1]));
            }
            finally
            {
                engine?.Stop();
                TagManager.Reset();
                ConfigSuite.RuntimeConfiguration.Program.IsRuntime = isRuntime;
                for (int i = 0; ; i++)
                {
                    try { Directory.Delete(dir, true); break; }
                    catch (IOException) when (i < 50) { Thread.Sleep(100); }
                }
            }
        }
    }
}
