/*
 * Helpers and tests for history documents in a throwaway project. NewProject writes minimal
 * project settings into a new temp folder, makes it the current project, saves a tag database with
 * two integer tags and resets TagManager, so each test then loads the tags with TagManager.Init as
 * the runtime does. NewDocument saves a history document logging Level through the given editor.
 * Paths.Project, TagManager and the HistoryUtil event are static, so each test resets TagManager,
 * unhooks handlers and deletes its folder in finally.
 */
using ConfigSuite.ProjectSettings;
using HistoryEditor;
using Kernel.Helpers;
using Kernel.Tag;
using Xunit;

namespace Suite.Tests
{
    public partial class HistoryTests
    {
        /// <summary>
        /// Only the date and time formats are given; initProjectSettings must accept a file with
        /// nothing else.
        /// </summary>
        private const string Prj =
            "<ProjectSettings xmlns=\"http://schemas.datacontract.org/2004/07/ConfigSuite.ProjectSettings\">" +
            "<DateFormat>yyyy-MM-dd</DateFormat>" +
            "<DateSeparator>-</DateSeparator>" +
            "<TimeFormat>HH:mm:ss</TimeFormat>" +
            "</ProjectSettings>";

        // A project in a temp folder with the tags Main/Level and Main/Speed (integers), loaded as the runtime does.
        private static string NewProject()
        {
            // Each call gets its own folder, so tests share no files.
            string dir = Directory.CreateTempSubdirectory("history").FullName;
            string prj = Path.Combine(dir, "Demo.prj");
            File.WriteAllText(prj, Prj);
            Assert.True(ProjectSettingsHandler.initProjectSettings(prj));
            // Set only after the settings load, so project-relative paths such as
            // Paths.AppendProjectPath point into the temp folder.
            Paths.Project = prj;

            TagFactory factory = new TagFactory();
            TagManager main = new TagManager("Main");
            Assert.True(main.Add("Level", factory.Create(EnumTagType.Integer)));
            Assert.True(main.Add("Speed", factory.Create(EnumTagType.Integer)));
            main.Save(false);
            // Clears the tags kept in memory; the tests then read the saved ones back through
            // TagManager.Init.
            TagManager.Reset();
            return dir;
        }

        // Plant.hist: Level logged to the proprietary files (HistoryType 0) on every change, kept 30 days.
        private static HistoryDocument NewDocument(HistEditor editor)
        {
            // The editor's folder may not exist yet in a new project, and Save writes into it.
            Directory.CreateDirectory(editor.Path);
            var doc = new HistoryDocument { Editor = editor, HasFile = true };
            doc.Path = Path.Combine(editor.Path, "Plant.hist");
            doc.DefaultItem = new HistoryItem
            {
                HistoryType = 0, DaysToKeep = 30, IsOnTagChanged = true, IsTimeFrequency = false, SaveMode = HistorySaveMode.OnTagChange
            };
            doc.Save(new List<HistoryItem> { new HistoryItem(doc) { TagName = "Level" } });
            return doc;
        }

        [Fact]
        public void SavedDocumentLoadsBackThroughTheEditor()
        {
            string dir = NewProject();
            try
            {
                // The tag database must be loaded before a document naming Level is saved.
                Assert.True(TagManager.Init(false, true));
                var editor = new HistEditor();
                HistoryDocument doc = NewDocument(editor);
                Assert.True(File.Exists(doc.Path));

                // Reads the folder back from disk; Single fails if the save left zero or several
                // documents.
                var loaded = Assert.IsType<HistoryDocument>(Assert.Single(editor.LoadAllDocuments()));
                Assert.Equal("Plant", loaded.Name);
                Assert.Same(editor, loaded.Editor);
                // Enable is never set in NewDocument, so "TRUE" is what a loaded document gets by
                // default.
                Assert.Equal("TRUE", loaded.Enable);
                Assert.Equal(0, loaded.DefaultItem.HistoryType);
                Assert.Equal(30, loaded.DefaultItem.DaysToKeep);
                Assert.True(loaded.DefaultItem.IsOnTagChanged);
                Assert.False(loaded.DefaultItem.IsTimeFrequency);
                HistoryItem item = Assert.Single(loaded.Items);
                Assert.Equal("Level", item.TagName);
                // Save copies the document's settings into each item.
                Assert.Equal(30, item.DaysToKeep);
                Assert.True(item.IsOnTagChanged);
                Assert.False(loaded.IsSingleTable);
            }
            finally
            {
                TagManager.Reset();
                Directory.Delete(dir, true);
            }
        }

        // HistoryUtil as the runtime calls it: a history named with a dot is found by that name, and AppendTags tells
        // its listeners only of the tag it added (Level), not of the one it skipped (Missing).
        [Fact]
        public void AppendTagsFindsADottedHistoryAndReportsOnlyTheAddedTags()
        {
            string dir = NewProject();
            List<string> told = null;
            // Keeps only the tag list of the last event raised.
            HistoryEditor.Utils.HistoryUtil.UpdateTagsHistory handler = (doc, appended, tags) => told = tags;
            try
            {
                Assert.True(TagManager.Init(false, true));
                Assert.True(HistoryEditor.Utils.HistoryUtil.Create("Line.A", null, new List<string>()));
                // Subscribed after Create, so only the event raised by AppendTags is seen.
                HistoryEditor.Utils.HistoryUtil.UpdateTagsHistoryEvent += handler;
                // Returns true although Missing is skipped.
                Assert.True(HistoryEditor.Utils.HistoryUtil.AppendTags("Line.A", new List<string> { "Level", "Missing" }));
                Assert.Equal(new[] { "Level" }, told);
                Assert.Equal("Level", Assert.Single(HistoryEditor.Utils.HistoryUtil.GetHistoryDocument("Line.A").Items).TagName);
            }
            finally
            {
                // Removing the handler keeps it from reaching into later tests through the static
                // event.
                HistoryEditor.Utils.HistoryUtil.UpdateTagsHistoryEvent -= handler;
                TagManager.Reset();
                Directory.Delete(dir, true);
            }
        }

        // Renaming a tag used in the Enable expression replaces that tag and keeps the rest of the expression.
        [Fact]
        public void RenamingATagKeepsTheRestOfTheEnableExpression()
        {
            // No project is needed: only the document's Enable string is rewritten; @Speed and the
            // operators must stay as they are.
            var doc = new HistoryDocument { Enable = "@Level > 5 && @Speed < 3" };
            doc.GetTagReferences("Level", false, true, true, "Tank");
            Assert.Equal("@Tank > 5 && @Speed < 3", doc.Enable);
        }
    }
}
