/*
 * Shared helpers of the recipe and tunneling tests, plus two document round trips. NewProject
 * creates a temp project holding the integer tags Source, Target and Back. NewTunDocument returns
 * an unsaved tunnel document linking these tags, and WaitFor polls a condition. The tests save a
 * tunnel document and a tag group, load them back through their editors and check what survives in
 * the files.
 */
using ConfigSuite.ProjectSettings;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Tag;
using TagsGroupEditor;
using TagsGroupEditor.Util;
using TunnelingEditor;
using Xunit;

namespace Suite.Tests
{
    public partial class RecipeTunnelTests
    {
        /// <summary>
        /// The same settings as the OPC UA tests' project file; each partial class keeps its own
        /// copy.
        /// </summary>
        private const string Prj =
            "<ProjectSettings xmlns=\"http://schemas.datacontract.org/2004/07/ConfigSuite.ProjectSettings\">" +
            "<DateFormat>yyyy-MM-dd</DateFormat>" +
            "<DateSeparator>-</DateSeparator>" +
            "<TimeFormat>HH:mm:ss</TimeFormat>" +
            "</ProjectSettings>";

        // A project in a temp folder with the integer tags Main/Source, Main/Target and Main/Back.
        private static string NewProject(string name)
        {
            string dir = Directory.CreateTempSubdirectory(name).FullName;
            string prj = Path.Combine(dir, "Demo.prj");
            File.WriteAllText(prj, Prj);
            Assert.True(ProjectSettingsHandler.initProjectSettings(prj));
            Paths.Project = prj;

            // The tags are saved and the tag manager reset before returning; each test then calls
            // TagManager.Init itself.
            TagFactory factory = new TagFactory();
            TagManager main = new TagManager("Main");
            Assert.True(main.Add("Source", factory.Create(EnumTagType.Integer)));
            Assert.True(main.Add("Target", factory.Create(EnumTagType.Integer)));
            Assert.True(main.Add("Back", factory.Create(EnumTagType.Integer)));
            main.Save(false);
            TagManager.Reset();
            return dir;
        }

        // Links.tun: Source -> Target, and Back <-> Source.
        private static TunDocument NewTunDocument(TunEditor editor)
        {
            // CreateDirectory does nothing if the editor's folder already exists.
            Directory.CreateDirectory(editor.Path);
            var doc = new TunDocument { Editor = editor, HasFile = true };
            doc.Path = Path.Combine(editor.Path, "Links.tun");
            // Enable is a string, set to TRUE, not a bool.
            doc.Enable = "TRUE";
            doc.AddItem(new TunItem { TagLeft = "@Source", TagRight = "@Target", Direction = TunDirection.FromTo });
            // Together with Source -> Target, this means a change of Back reaches Target through
            // Source.
            doc.AddItem(new TunItem { TagLeft = "@Back", TagRight = "@Source", Direction = TunDirection.Both });
            return doc;
        }

        private static void WaitFor(Func<bool> condition)
        {
            var watch = System.Diagnostics.Stopwatch.StartNew();
            // The same polling as the OPC UA helper, but it gives up after 10 s; the assert that
            // follows reports the failure.
            while (!condition() && watch.ElapsedMilliseconds < 10000)
                Thread.Sleep(50);
        }

        [Fact]
        public void TunnelingDocumentLoadsBackThroughTheEditor()
        {
            string dir = NewProject("tunneling");
            try
            {
                Assert.True(TagManager.Init(false, true));
                var editor = new TunEditor();
                NewTunDocument(editor).Save();

                var loaded = Assert.IsType<TunDocument>(Assert.Single(editor.LoadAllDocuments()));
                Assert.Equal("Links", loaded.Name);
                Assert.Equal("TRUE", loaded.Enable);
                // Items come back in the order they were added, so index 0 is the Source -> Target
                // tunnel.
                Assert.Equal(2, loaded.InternalItems.Count);
                Assert.Equal("@Source", loaded.InternalItems[0].TagLeft);
                Assert.Equal("@Target", loaded.InternalItems[0].TagRight);
                Assert.Equal(TunDirection.FromTo, loaded.InternalItems[0].Direction);
                Assert.Equal(TunDirection.Both, loaded.InternalItems[1].Direction);
                // The expressions compiled at save are part of the file.
                Assert.NotNull(loaded.InternalItems[0].TagExpressionLeft);
                // The compiled left expression keeps its source text, @Source.
                Assert.Equal("@Source", loaded.InternalItems[0].TagExpressionLeft.SourceCode);
            }
            finally
            {
                TagManager.Reset();
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void TagGroupDocumentRoundTrip()
        {
            string dir = NewProject("tagsgroup");
            try
            {
                Assert.True(TagManager.Init(false, true));
                Assert.True(TagsGroupUtil.CreateTagsGroup("Pumps"));
                // Missing is not a project tag; the loaded group keeps only Source and Target.
                Assert.True(TagsGroupUtil.AddTagsToGroup("Pumps", new List<string> { "Source", "Target", "Missing" }));
                // 0 is CreateNotification's success result, and Hi set to True becomes IsHi on the
                // item; the e-mail call below is rejected with a nonzero result.
                Assert.Equal(0, TagsGroupUtil.CreateNotification("Pumps", "OnHigh",
                    new Dictionary<string, string> { { "Hi", "True" }, { "Subject", "Pump high" } }));
                // A recipient must be one of the project's e-mail settings (none here).
                Assert.Equal(6, TagsGroupUtil.CreateNotification("Pumps", "OnHigh", new Dictionary<string, string> { { "Email", "ops" } }));
                // An Alias entry renames the notification.
                Assert.Equal(0, TagsGroupUtil.CreateNotification("Pumps", "OnHigh", new Dictionary<string, string> { { "Alias", "OnHi" } }));

                var loaded = Assert.IsType<TagsGroupDocument>(Assert.Single(new TGroupEditor().LoadAllDocuments()));
                Assert.Equal("Pumps", loaded.Name);
                Assert.Equal(new[] { "Source", "Target" }, loaded.Tags.Select(t => t.TagName));
                Assert.False(string.IsNullOrEmpty(loaded.Id));
                // Still a single notification: the Alias call changed OnHigh instead of adding a
                // second one.
                AlarmNotificationItem notification = Assert.Single(loaded.AlarmNotification.AlarmNotificationItems);
                Assert.Equal("OnHi", notification.Alias);
                Assert.True(notification.IsHi);
                Assert.False(notification.IsLo);
                Assert.Equal("Pump high", notification.Subject);
                // Empty because the call with the e-mail recipient was rejected.
                Assert.Empty(notification.NotificationItems);
                // Nothing is marked for removal in a document read back from its file.
                Assert.Equal(-1, loaded.AlarmNotification.RemovingItemIndex);

                // The group is found again by name and by the id its first save gave it.
                Assert.Equal(new List<string> { "Source", "Target" }, TagsGroupUtil.GetTagsFromGroup("Pumps"));
                // The id used here is the one read back from the file, which the check above found
                // non-empty.
                Assert.Equal(new List<string> { "Source", "Target" }, TagsGroupUtil.GetTagsFromGroupId(loaded.Id));
            }
            finally
            {
                TagManager.Reset();
                Directory.Delete(dir, true);
            }
        }

    }
}
