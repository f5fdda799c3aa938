using ConfigSuite.ProjectSettings;
using EventsEditor;
using EventsEditor.EventKernel;
using Kernel.Helpers;
using Kernel.Tag;
using Xunit;

namespace Suite.Tests
{
    public partial class EventsTests
    {
        private const string Prj =
            "<ProjectSettings xmlns=\"http://schemas.datacontract.org/2004/07/ConfigSuite.ProjectSettings\">" +
            "<DateFormat>yyyy-MM-dd</DateFormat>" +
            "<DateSeparator>-</DateSeparator>" +
            "<TimeFormat>HH:mm:ss</TimeFormat>" +
            "</ProjectSettings>";

        // A project in a temp folder with the tags Main/Trigger and Main/Out (integers), loaded as the runtime does.
        private static string NewProject()
        {
            string dir = Directory.CreateTempSubdirectory("events").FullName;
            string prj = Path.Combine(dir, "Demo.prj");
            File.WriteAllText(prj, Prj);
            Assert.True(ProjectSettingsHandler.initProjectSettings(prj));
            Paths.Project = prj;

            TagFactory factory = new TagFactory();
            TagManager main = new TagManager("Main");
            Assert.True(main.Add("Trigger", factory.Create(EnumTagType.Integer)));
            Assert.True(main.Add("Out", factory.Create(EnumTagType.Integer)));
            main.Save(false);
            TagManager.Reset();
            return dir;
        }

        // Plant.events: a tag trigger on Trigger whose expression sets Out, and an interval event that runs a service.
        private static EventsDocument NewDocument(Events_Editor editor)
        {
            Directory.CreateDirectory(editor.Path);
            var doc = new EventsDocument { Editor = editor, HasFile = true };
            doc.Path = Path.Combine(editor.Path, "Plant.events");
            doc.Enable = "TRUE";
            doc.eventsList.EventsSerialization.Add(new EventTagTrigger
            {
                Alias = "OnTrigger", TagTrigger = "Trigger", ActionTypeIndex = 0, Expression = "@Out = @Trigger + 4;"
            });
            doc.eventsList.EventsSerialization.Add(new EventInterval
            {
                Alias = "Every5Min", IntervalTrigger = TimeSpan.FromMinutes(5), ActionTypeIndex = 1, Service = "Report"
            });
            return doc;
        }

        [Fact]
        public void SavedDocumentLoadsBackThroughTheEditor()
        {
            string dir = NewProject();
            try
            {
                Assert.True(TagManager.Init(false, true));
                var editor = new Events_Editor();
                EventsDocument doc = NewDocument(editor);
                ProjectSettingsHandler.EngineeringAccessPassword = "Station7";
                doc.Save();
                Assert.True(File.Exists(doc.Path));
                // The file keeps the engineering password's hash, not the password.
                Assert.DoesNotContain("Station7", File.ReadAllText(doc.Path));

                var loaded = Assert.IsType<EventsDocument>(Assert.Single(editor.LoadAllDocuments()));
                Assert.Equal("Plant", loaded.Name);
                Assert.Same(editor, loaded.Editor);
                Assert.Equal("TRUE", loaded.Enable);
                // A constant enable text is true without a tag change having run it: the engine executes the events.
                Assert.True(loaded.EnableResult);
                Assert.Equal(2, loaded.eventsList.EventsSerialization.Count);
                var trigger = Assert.IsType<EventTagTrigger>(loaded.eventsList.EventsSerialization[0]);
                Assert.Equal("OnTrigger", trigger.Alias);
                Assert.Equal("@Trigger", trigger.TagTrigger);
                Assert.Equal("@Out = @Trigger + 4;", trigger.Expression);
                // The compiled units are part of the file: the engine runs them without recompiling.
                Assert.NotNull(trigger.TagTriggerExpression);
                Assert.NotNull(trigger.LogicalExpression);
                var interval = Assert.IsType<EventInterval>(loaded.eventsList.EventsSerialization[1]);
                Assert.Equal(TimeSpan.FromMinutes(5), interval.IntervalTrigger);
                Assert.Equal(1, interval.ActionTypeIndex);
                Assert.Equal("Report", interval.Service);
                // The loaded document saves again under the project's engineering password.
                loaded.IsDirty = true;
                loaded.Save();
                Assert.False(loaded.IsDirty);

                // A write that fails leaves the document unsaved.
                EventsDocument failing = NewDocument(editor);
                failing.Path = Directory.CreateDirectory(Path.Combine(editor.Path, "Folder.events")).FullName;
                failing.IsDirty = true;
                failing.Save();
                Assert.True(failing.IsDirty);
            }
            finally
            {
                TagManager.Reset();
                Directory.Delete(dir, true);
            }
        }

        // The uses of a tag in an event's expression: each line is reported with its own number, also when two lines are
        // the same, and a rename rewrites both lines.
        [Fact]
        public void EventTagReferencesGiveEachLineAndRenameBoth()
        {
            var doc = new EventsDocument();
            doc.eventsList.EventsSerialization.Add(new EventTagTrigger
            {
                Alias = "Twice", TagTrigger = "Trigger", ActionTypeIndex = 0, Expression = "@Out = 1;\n@Out = 1;"
            });
            var lines = doc.GetTagReferences("@Out", false, true, false, null).Select(m => ((Kernel.Messages.EventsEditorReference)m.m_Reference).Line);
            Assert.Equal(new[] { 1, 2 }, lines);

            doc.GetTagReferences("@Out", false, true, true, "Done");
            Assert.Equal("@Done = 1;" + Environment.NewLine + "@Done = 1;", doc.eventsList.EventsSerialization[0].Expression);

            // Two uses on one line and in a condition: each is renamed.
            doc.eventsList.EventsSerialization[0].Expression = "@Out = @Out + 1;";
            doc.eventsList.EventsSerialization.Add(new EventCondition { ConditionTrigger = "@Out > 1 && @Out < 5", ActionTypeIndex = 1 });
            doc.GetTagReferences("@Out", false, true, true, "Done");
            Assert.Equal("@Done = @Done + 1;", doc.eventsList.EventsSerialization[0].Expression);
            Assert.Equal("@Done > 1 && @Done < 5", ((EventCondition)doc.eventsList.EventsSerialization[1]).ConditionTrigger);
        }
    }
}
