/*
 * Writes a minimal project settings file into a temporary folder, loads it and points the shared
 * project path at it. It then builds an alarm document with one item through the editor, saves it,
 * and reads every document back through the same editor. The test checks that the item's tag,
 * combined fields, days and id survive the round trip, and the folder is deleted whatever the
 * outcome.
 */
using AlarmsEditor;
using ConfigSuite.ProjectSettings;
using Kernel.Alarm;
using Kernel.Helpers;
using Xunit;

namespace Suite.Tests
{
    public class AlarmsTests
    {
        private const string Prj =
            "<ProjectSettings xmlns=\"http://schemas.datacontract.org/2004/07/ConfigSuite.ProjectSettings\">" +
            "<DateFormat>yyyy-MM-dd</DateFormat>" +
            "<DateSeparator>-</DateSeparator>" +
            "<TimeFormat>HH:mm:ss</TimeFormat>" +
            "</ProjectSettings>";

        [Fact]
        public void SavedAlarmDocumentLoadsBackThroughTheEditor()
        {
            string dir = Directory.CreateTempSubdirectory("alarms").FullName;
            string prj = Path.Combine(dir, "Demo.prj");
            File.WriteAllText(prj, Prj);
            try
            {
                Assert.True(ProjectSettingsHandler.initProjectSettings(prj));
                Paths.Project = prj;

                // Alarms/Main.alm with one HiHi alarm on Level, written as the editor's migration writes a new document.
                var editor = new AEditor();
                var doc = new ADocument { Editor = editor, Path = Path.Combine(Paths.AlarmsPath, "Main.alm") };
                // Two flags are combined so that the later equality check covers the whole flag
                // set, not a single bit.
                doc.Alarms.Add(new AlarmItem { Tag = "Level", Fields = AlarmFields.HiHi | AlarmFields.Hi, Days = 3 });
                doc.CreateHistoryDocument();
                Assert.True(File.Exists(doc.Path));

                // Assert.Single requires the editor to find exactly the one document just written,
                // and IsType requires it to come back as an ADocument.
                var loaded = Assert.IsType<ADocument>(Assert.Single(editor.LoadAllDocuments()));
                Assert.Equal("Main", loaded.FullNameDocument);
                Assert.Equal(0, loaded.AlarmType);
                AlarmItem item = Assert.Single(loaded.Alarms);
                Assert.Equal("Level", item.Tag);
                Assert.Equal(AlarmFields.HiHi | AlarmFields.Hi, item.Fields);
                Assert.Equal(3, item.Days);
                // Comparing with the id of the item created above shows that the id is stored and
                // reloaded, not made anew on load.
                Assert.Equal(doc.Alarms[0].Id, item.Id);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
