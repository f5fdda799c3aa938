// Rename to RecipeTunnelEngineTests.cs once the runtime's expression compiler runs here (see the lead's notes):
// - Kernel TagEnumerator.MoveNext scans "@Tag" from the '@' itself and cuts an empty tag (TagItem.2.cs:415 throws),
// - the generated expression code calls TagManager.Get(string, int, int), which Kernel does not declare,
// - LogicalFactory references SVFunctionLibrary.dll (059) and LanguageEditorLnx.dll (089) from the install folder:
//   add their ProjectReferences to Suite.Tests.csproj so they are copied next to the tests.
// The first two pass on a scratch copy with these three things in place. The third needs RecipeEngine (001), which
// waits for ZentaDex (059): add 001_RecipeEngine/RecipeEngine.csproj to Suite.Tests.csproj then.
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Tag;
using RecipeEditor;
using RecipeEditor.Utils;
using TunnelingEditor;
using TunnelingEngine;
using Xunit;

namespace Suite.Tests
{
    public partial class RecipeTunnelTests
    {
        [Fact]
        public void TunEngineCopiesTagValuesThroughTunnels()
        {
            string dir = NewProject("tunengine");
            var engine = new TunEngine();
            try
            {
                // Started as RunTimeManager starts it: listeners, tag database, then the engine thread.
                if (engine.ListensTagManagerChanges)
                    TagManager.AddListener(engine.ListenerRule);
                Assert.True(TagManager.Init(false, true));
                NewTunDocument(new TunEditor()).Save();

                engine.Run(EngType.Threaded);
                Assert.True(engine.IsRunning);

                ITag target = TagManager.GetITag("@Target");
                ITag back = TagManager.GetITag("@Back");
                TagManager.ChangeTagProperty("Main/Source.Value", 5);
                WaitFor(() => target.Value.ValueInt == 5 && back.Value.ValueInt == 5);
                Assert.Equal(5, target.Value.ValueInt);
                Assert.Equal(5, back.Value.ValueInt);

                // Both ways: Back is copied to Source, and from there on to Target.
                TagManager.ChangeTagProperty("Main/Back.Value", 9);
                ITag source = TagManager.GetITag("@Source");
                WaitFor(() => source.Value.ValueInt == 9 && target.Value.ValueInt == 9);
                Assert.Equal(9, source.Value.ValueInt);
                Assert.Equal(9, target.Value.ValueInt);
            }
            finally
            {
                engine.Stop();
                TagManager.Reset();
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void RecipeValuesSaveAndLoadBack()
        {
            string dir = NewProject("recipe");
            try
            {
                Assert.True(TagManager.Init(false, true));
                Assert.True(RecipeUtil.CreateRecipe("Batch", "Values/Batch", RecipeSaveMode.RPF, new[] { "Source", "Target" }));

                var doc = Assert.IsType<RecipeDocument>(Assert.Single(new RecipeEditor.RecipeEditor().LoadAllDocuments()));
                Assert.Equal("Batch", doc.Name);
                Assert.Equal(RecipeSaveMode.RPF, doc.SaveMode);
                Assert.Equal(new List<string> { "Source", "Target" }, RecipeUtil.GetRecipeTags("Batch"));

                TagManager.ChangeTagProperty("Main/Source.Value", 12);
                TagManager.ChangeTagProperty("Main/Target.Value", 34);
                Assert.True(RecipeUtil.SaveAndWait("Batch"));
                Assert.True(File.Exists(Path.Combine(dir, "Values", "Batch.rpf")));
                // An empty path saves nothing and reports the failure.
                doc.SaveRecipe("");
                Assert.False(doc.SaveResult);

                TagManager.ChangeTagProperty("Main/Source.Value", 0);
                TagManager.ChangeTagProperty("Main/Target.Value", 0);
                Assert.True(RecipeUtil.LoadSync("Batch"));
                Assert.Equal(12, TagManager.GetITag("@Source").Value.ValueInt);
                Assert.Equal(34, TagManager.GetITag("@Target").Value.ValueInt);

                // A recipe named with a dot is found by its whole name, not the part before its dot.
                Assert.True(RecipeUtil.CreateRecipe("Batch.v2", "Values/Batch2", RecipeSaveMode.RPF, new[] { "Source" }));
                Assert.Equal(new List<string> { "Source" }, RecipeUtil.GetRecipeTags("Batch.v2"));
                Assert.Equal("Batch.v2", RecipeUtil.GetRecipeDocument("Batch.v2.rcp").Name);

                // A recipe of a subfolder whose file is stored relative to its own folder Recipe/Line1 is synced.
                Assert.True(RecipeUtil.CreateRecipe("Line1/Batch", "Line1/Batch", RecipeSaveMode.RPF, new[] { "Source" }, true));
                Assert.True(RecipeUtil.SaveAndWait("Line1/Batch"));
                string rpf = Assert.Single(Directory.GetFiles(dir, "Batch.rpf", SearchOption.AllDirectories), f => !f.StartsWith(Path.Combine(dir, "Values")));
                Assert.Contains(rpf, RecipeUtil.GetRecipesFilesToSync());
            }
            finally
            {
                TagManager.Reset();
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void RecipeEngineSavesAndLoadsOnItsTriggerTags()
        {
            string dir = NewProject("recipeengine");
            var engine = new RecipeEngine.RecipeEngine();
            try
            {
                Assert.True(TagManager.Init(false, true));
                Assert.True(RecipeUtil.CreateRecipe("Batch", "Values/Batch", RecipeSaveMode.RPF, new[] { "Source" }));
                RecipeDocument doc = RecipeUtil.GetRecipeDocument("Batch");
                doc.TriggerSave = "Target";
                doc.TriggerLoad = "Back";
                doc.Save();

                if (engine.ListensTagManagerChanges)
                    TagManager.AddListener(engine.ListenerRule);
                engine.Run(EngType.Threaded);
                Assert.True(engine.IsRunning);

                // A change of the save trigger writes the recipe's values to its file.
                TagManager.ChangeTagProperty("Main/Source.Value", 21);
                TagManager.ChangeTagProperty("Main/Target.Value", 1);
                string rpf = Path.Combine(dir, "Values", "Batch.rpf");
                WaitFor(() => File.Exists(rpf));
                Assert.True(File.Exists(rpf));

                // A change of the load trigger puts them back into the tags.
                TagManager.ChangeTagProperty("Main/Source.Value", 0);
                TagManager.ChangeTagProperty("Main/Back.Value", 1);
                ITag source = TagManager.GetITag("@Source");
                WaitFor(() => source.Value.ValueInt == 21);
                Assert.Equal(21, source.Value.ValueInt);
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
