/*
 * Checks that an alarm history query on a SQLite table returns the stored row when the Priority
 * filter's list starts with null. The test writes the shared project settings into a temporary
 * directory and registers a connection named "Alarms" on a new database file. It creates alr_Main
 * with one Level HiHi row, reads it back through DatabaseManager, and removes the directory
 * afterwards.
 */
using System.Data.SQLite;
using ConfigSuite.ProjectSettings;
using Kernel.Alarm;
using Kernel.DataBaseHelper;
using Kernel.Helpers;
using Xunit;

namespace Suite.Tests
{
    public partial class AlarmsEngineTests
    {
        // An alarm group's table in a SQLite database answers a history query whose Priority filter lists null first.
        [Fact]
        public void DatabaseHistoryAnswersAPriorityFilterThatListsNullFirst()
        {
            string dir = Directory.CreateTempSubdirectory("alarmsengine").FullName;
            File.WriteAllText(Path.Combine(dir, "Demo.prj"), Prj);
            try
            {
                Assert.True(ProjectSettingsHandler.initProjectSettings(Path.Combine(dir, "Demo.prj")));
                Paths.Project = Path.Combine(dir, "Demo.prj");
                string db = Path.Combine(dir, "alarms.db");
                // The DatabaseManager below is built with this key, and the first entry points at
                // the same file the table is created in.
                ProjectSettingsHandler.DataBaseConnections = new Dictionary<string, List<string>>
                {
                    ["Alarms"] = new List<string> { "Data Source=" + db, "SQLite", "System.Data.SQLite", "false", "", "true", "", "" }
                };
                using (var connection = new SQLiteConnection("Data Source=" + db))
                {
                    connection.Open();
                    new SQLiteCommand("CREATE TABLE alr_Main (id INTEGER, tagName TEXT, alarmState INTEGER, lastAlarmState INTEGER, type TEXT, " +
                        "priorityInt INTEGER, messageString TEXT, groupString TEXT, ts INTEGER, ackTimeDate INTEGER, returnTimeDate INTEGER, " +
                        "tagDescription TEXT, tagValue TEXT, commentary TEXT)", connection).ExecuteNonQuery();
                    // ts is the current UTC tick count, inside the one-hour window either side of
                    // now that the query asks for; priorityInt 2 matches the filter's non-null
                    // entry.
                    new SQLiteCommand(string.Format("INSERT INTO alr_Main VALUES (1, 'Level', 1, 0, 'HiHi', 2, 'High', '', {0}, 0, 0, '', '95', '')",
                        DateTime.UtcNow.Ticks), connection).ExecuteNonQuery();
                }

                var filter = new AlarmHistFilter(0);
                filter.Filters["Priority"] = new List<object> { null, 2 };
                List<AlarmHistItem> items = new DatabaseManager("Alarms").GetAlarmItems("alr_Main",
                    new List<Tuple<string, AlarmFields>> { Tuple.Create("Level", AlarmFields.HiHi) }, DateTime.Now.AddHours(-1), DateTime.Now.AddHours(1), filter);
                Assert.Equal("95", Assert.Single(items).TagValue);
            }
            finally
            {
                // Releases pooled connections that may still hold alarms.db open, so the directory
                // can be deleted.
                SQLiteConnection.ClearAllPools();
                Directory.Delete(dir, true);
            }
        }
    }
}
