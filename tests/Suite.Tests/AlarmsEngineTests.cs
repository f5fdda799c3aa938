// Rename to AlarmsEngineTests.cs (and add ../../079_AlarmsEngine/AlarmsEngineLnx.csproj to Suite.Tests.csproj) once
// AlarmsEngineLnx compiles (it waits for 086 GrpcService, 127 WebAppServerApi and 059 SVFunctionLibrary).
// The same scenario ran against the built 068/082/078/114 with stand-ins for the other three: green about every second
// run. The other runs catch a real fault in Kernel Alarm/AbstractAlarm.cs: SetAlarmPropsActive writes AlarmState (the
// property the engine listens to) before StartTime/TagValue, so the engine may log the raise into Main_00010101.ALR.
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
        private const string Prj =
            "<ProjectSettings xmlns=\"http://schemas.datacontract.org/2004/07/ConfigSuite.ProjectSettings\">" +
            "<DateFormat>yyyy-MM-dd</DateFormat>" +
            "<DateSeparator>-</DateSeparator>" +
            "<TimeFormat>HH:mm:ss</TimeFormat>" +
            "</ProjectSettings>";

        [Fact]
        public void TagCrossingHiHiWritesTheAlarmFileAndTheHistoryAnswersIt()
        {
            string dir = Directory.CreateTempSubdirectory("alarmsengine").FullName;
            string prj = Path.Combine(dir, "Demo.prj");
            File.WriteAllText(prj, Prj);
            AEngine engine = null;
            try
            {
                Assert.True(ProjectSettingsHandler.initProjectSettings(prj));
                Paths.Project = prj;

                // Tags/Main.tg: Level (float) with its HiHi alarm enabled above 90.
                TagFactory factory = new TagFactory();
                TagManager main = new TagManager("Main");
                ITagNumeric level = (ITagNumeric)factory.Create(EnumTagType.Float);
                level.IsLimitAlarmHiHiEnabled = true;
                level.LimitAlarmHiHi.Limit.ValueReal = 90;
                Assert.True(main.Add("Level", (ITag)level));
                main.Save(false);

                // Alarms/Main.alm: Level's HiHi alarm goes to the daily files (alarm type 0).
                var doc = new ADocument { Editor = new AEditor(), Path = Path.Combine(Paths.AlarmsPath, "Main.alm") };
                doc.Alarms.Add(new AlarmItem { Tag = "Level", Fields = AlarmFields.HiHi });
                doc.CreateHistoryDocument();

                // Started as RunTimeManager starts it.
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
                string[] lines = WaitForLines(file, 1);
                string[] raised = lines[0].Split('|');
                Assert.Equal("Level", raised[0]);
                Assert.Equal(((int)EnumAlarmState.ActiveUnack).ToString(), raised[1]);
                Assert.Equal("HiHi", raised[3]);
                Assert.Equal("95", raised[11]);

                // Back under the limit: the return is appended.
                TagManager.ChangeTagProperty("Main/Level.Value", 10.0);
                lines = WaitForLines(file, 2);
                Assert.Equal(((int)EnumAlarmState.ReturnedUnack).ToString(), lines[1].Split('|')[1]);

                // The history query the gRPC service and the web API hand on reads the file back.
                AlarmHistItem[] history = engine.getAlarmHistoryItems(
                    new List<Tuple<string, AlarmFields>> { Tuple.Create("Level", AlarmFields.HiHi) },
                    DateTime.Now.AddHours(-1), DateTime.Now.AddHours(1), null);
                Assert.Contains(history, h => h.TagName == "Level" && h.TagValue == "95");

                // A second alarm on the tag with no group or connection merges into the first and keeps both.
                var merged = new AlarmsEngine.AlarmConfigItem(new AlarmItem { Tag = "Level", Group = "Plant", DatabaseConnection = "Db" }, AlarmFields.HiHi);
                merged.addItemConfig(new AlarmItem { Tag = "Level" });
                Assert.Equal(("Plant", "Db"), (merged.Group, merged.DatabaseConnection));
            }
            finally
            {
                engine?.Stop();
                TagManager.Reset();
                // The engine's thread may still write its last file just after Stop.
                for (int i = 0; ; i++)
                {
                    try { Directory.Delete(dir, true); break; }
                    catch (IOException) when (i < 50) { Thread.Sleep(100); }
                }
            }
        }

        // A watchdog of 2 s raises once the value stays unchanged that long (the engine's periodic check), is listed
        // active and logged; a value change clears it.
        [Fact]
        public void WatchDogRaisesWhenTheValueStaysUnchangedAndAChangeClearsIt()
        {
            string dir = Directory.CreateTempSubdirectory("alarmsengine").FullName;
            File.WriteAllText(Path.Combine(dir, "Demo.prj"), Prj);
            AEngine engine = null;
            try
            {
                Assert.True(ProjectSettingsHandler.initProjectSettings(Path.Combine(dir, "Demo.prj")));
                Paths.Project = Path.Combine(dir, "Demo.prj");
                TagManager main = new TagManager("Main");
                ITagNumeric temp = (ITagNumeric)new TagFactory().Create(EnumTagType.Float);
                temp.IsWatchDogAlarmEnabled = true;
                temp.WatchDogAlarm.Time.ValueInt = 2;
                Assert.True(main.Add("Temp", (ITag)temp));
                main.Save(false);
                var doc = new ADocument { Editor = new AEditor(), Path = Path.Combine(Paths.AlarmsPath, "Main.alm") };
                doc.Alarms.Add(new AlarmItem { Tag = "Temp", Fields = AlarmFields.WatchDog });
                doc.CreateHistoryDocument();

                TagManager.Reset();
                engine = new AEngine();
                if (engine.ListensTagManagerChanges)
                    TagManager.AddListener(engine.ListenerRule);
                Assert.True(TagManager.Init(false, true));
                if (TagManager.GetManager("SystemTags", false) == null)
                    TagManager.CreateSystemTags();
                engine.Run(EngType.Threaded);
                var started = System.Diagnostics.Stopwatch.StartNew();

                string file = Path.Combine(Paths.AlarmsPath, string.Format("Main_{0:yyyyMMdd}.ALR", DateTime.Now));
                string[] raised = WaitForLines(file, 1)[0].Split('|');
                Assert.True(started.Elapsed.TotalSeconds > 1.5);
                Assert.Equal(new[] { "Temp", ((int)EnumAlarmState.ActiveUnack).ToString(), "WatchDog" }, new[] { raised[0], raised[1], raised[3] });
                Assert.Equal("ActiveUnack", TagManager.GetTagAlarmStatus("Main/Temp", "WatchDog"));
                Assert.Equal(new[] { "Main/Temp" }, TagManager.GetAllAlarmedTags());
                Assert.Contains(engine.getAlarmHistoryItems(new List<Tuple<string, AlarmFields>> { Tuple.Create("Temp", AlarmFields.WatchDog) },
                    DateTime.Now.AddHours(-1), DateTime.Now.AddHours(1), null), h => h.TagName == "Temp");

                TagManager.ChangeTagProperty("Main/Temp.Value", 5.0);
                Assert.Equal(((int)EnumAlarmState.ReturnedUnack).ToString(), WaitForLines(file, 2)[1].Split('|')[1]);
                Assert.Empty(TagManager.GetAllAlarmedTags());
            }
            finally
            {
                engine?.Stop();
                TagManager.Reset();
                for (int i = 0; ; i++)
                {
                    try { Directory.Delete(dir, true); break; }
                    catch (IOException) when (i < 50) { Thread.Sleep(100); }
                }
            }
        }

        // The other server's file ends in a blank line: its alarm still merges into the day file, in time order, and the
        // redundancy file goes away.
        [Fact]
        public void RedundancyFileEndingInABlankLineMergesIntoTheDayFile()
        {
            string dir = Directory.CreateTempSubdirectory("alarmsengine").FullName;
            try
            {
                Paths.Project = Path.Combine(dir, "Demo.prj");
                string day = Path.Combine(Paths.AlarmsPath, "Main_20240105.ALR");
                File.WriteAllText(day, "Level|1|0|HiHi|0|High|Main|" + new DateTime(2024, 1, 5, 10, 0, 0).Ticks + "\n");
                File.WriteAllText(day + "_redundancy", "Level|4|1|HiHi|0|High|Main|" + new DateTime(2024, 1, 5, 9, 0, 0).Ticks + "\n\n");

                new AlarmManager().ProcessAlarmHistoryRedundancyFileMerge();

                Assert.False(File.Exists(day + "_redundancy"));
                Assert.Equal(new[] { "4", "1" }, File.ReadAllLines(day).Select(l => l.Split('|')[1]));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        // A freeze alarm (dead band 1, 1 s) raises once the value has only moved within the dead band for longer than that.
        [Fact]
        public void FreezeRaisesWhenTheValueOnlyMovesWithinTheDeadBand()
        {
            ITagNumeric temp = (ITagNumeric)new TagFactory().Create(EnumTagType.Float);
            temp.IsFreezeAlarmEnabled = true;
            temp.FreezeAlarm.DeadBand.ValueReal = 1;
            temp.FreezeAlarm.Time.ValueInt = 1;
            for (int i = 0; i < 8; i++)
            {
                ((ITag)temp).Value.Value = i % 2 == 0 ? 10.0 : 10.5;
                Thread.Sleep(200);
            }
            temp.FreezeAlarm.TimeCheck();
            Assert.Equal(EnumAlarmState.ActiveUnack, temp.FreezeAlarm.AlarmStateEnum);
        }

        private static string[] WaitForLines(string file, int count)
        {
            for (int i = 0; i < 100; i++)
            {
                if (File.Exists(file))
                {
                    string[] lines = File.ReadAllLines(file).Where(l => l.Length > 0).ToArray();
                    if (lines.Length >= count)
                        return lines;
                }
                Thread.Sleep(100);
            }
            Assert.Fail("no " + count + " line(s) in " + file);
            return null;
        }
    }
}
