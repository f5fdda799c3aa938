// Rename to TagManagerTests.cs (and add the Kernel ProjectReference to Suite.Tests.csproj) once Kernel compiles.
using System.Collections.Specialized;
using ConfigSuite.ProjectSettings;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Tag;
using Xunit;

namespace Suite.Tests
{
    public class TagManagerTests
    {
        private const string Prj =
            "<ProjectSettings xmlns=\"http://schemas.datacontract.org/2004/07/ConfigSuite.ProjectSettings\">" +
            "<DateFormat>yyyy-MM-dd</DateFormat>" +
            "<DateSeparator>-</DateSeparator>" +
            "<TimeFormat>HH:mm:ss</TimeFormat>" +
            "</ProjectSettings>";

        [Fact]
        public void Init_LoadsTagFile_ValuesListenersAndDynamicVectors()
        {
            string dir = Path.Combine(Path.GetTempPath(), "TagManagerTests_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string prj = Path.Combine(dir, "Demo.prj");
            File.WriteAllText(prj, Prj);
            bool isRuntime = ConfigSuite.RuntimeConfiguration.Program.IsRuntime;
            try
            {
                Assert.True(ProjectSettingsHandler.initProjectSettings(prj));
                Paths.Project = prj;

                // Tags/Main.tg written with the project's own classes and serializer.
                TagFactory factory = new TagFactory();
                TagManager main = new TagManager("Main");
                Assert.True(main.Add("Level", factory.Create(EnumTagType.Float)));
                // Run's alarm on true stays on after its alarm on false is switched off again.
                ITagBool run = (ITagBool)factory.Create(EnumTagType.Boolean);
                run.IsBooleanAlarmTrueEnabled = true;
                run.IsBooleanAlarmFalseEnabled = true;
                run.IsBooleanAlarmFalseEnabled = false;
                Assert.True(main.Add("Run", (ITag)run));
                Assert.True(main.Add("Items", TagFactory.CreateDynamicVector("Integer")));
                Assert.True(main.Add("Levels", factory.Create(EnumTagType.Integer, 3)));
                main.Save(false);
                Assert.True(File.Exists(Path.Combine(Paths.TagsPath, "Main.tg")));

                // An engine registers its rule before Init, as RunTimeManager does.
                TagManager.Reset();
                IListenerRule rule = new AbstractListenerRule("TestEngine", "");
                TagManager.AddListener(rule);
                List<NotifyCollectionChangedEventArgs> changes = new List<NotifyCollectionChangedEventArgs>();
                TagManager.RegisterCollectionChanged(rule, (s, e) => changes.Add(e));

                Assert.True(TagManager.Init(false, true));
                if (TagManager.GetManager("SystemTags", false) == null)
                    TagManager.CreateSystemTags();

                Assert.NotNull(TagManager.GetManager("Main", false));
                Assert.NotNull(TagManager.GetSystemTag("Year"));
                Assert.True(File.Exists(Path.Combine(Paths.TagsPath, "SystemTags.tg")));
                Assert.Contains(TagManager.RetrieveEngineTags(rule), t => t.AtomicName == "Level");
                // New system tags were announced to the listener; only what follows is looked at.
                changes.Clear();

                // A value written through a tag property is read back by name.
                TagManager.ChangeTagProperty("Main/Level.Value", 12.5);
                Assert.Equal(12.5, TagManager.GetITag("@Level").Value.ValueReal);
                Assert.Same(TagManager.GetITag("Level"), TagManager.GetRuntimeTagFromTagName("Main/Level"));

                // A fixed vector's index runs from 0 to size-1: a negative index, or one past int's range, is
                // reported as an invalid index.
                foreach (string reference in new[] { "@Levels[2]", "@Levels[-1]", "@Levels[99999999999]" })
                {
                    VectorTagEnumerator vectors = new VectorTagEnumerator(reference, null);
                    Assert.True(vectors.MoveNext());
                    Assert.Equal(reference == "@Levels[2]" ? EnumTagStringErrors.NoError : EnumTagStringErrors.InvalidIndex, vectors.Current.ErrorCode.Key);
                    vectors.Dispose();
                }
                VectorGeneralTagEnumerator general = new VectorGeneralTagEnumerator("@Levels[-1]", null);
                Assert.True(general.MoveNext());
                Assert.Equal(EnumTagStringErrors.InvalidIndex, general.Current.ErrorCode.Key);
                general.Dispose();

                // The dynamic vector grows: the listener receives the new element.
                int index = TagManager.AddTagToDynamicVector("Main/Items", new Dictionary<string, object> { { "Value", 7 } }, false, false, false, false, false);
                Assert.Equal(0, index);
                Assert.Equal(1, TagManager.DynamicLength("Main/Items"));
                Assert.Equal(7, TagManager.GetITag("Items[0]").Value.ValueInt);
                NotifyCollectionChangedEventArgs added = Assert.Single(changes);
                Assert.Equal(NotifyCollectionChangedAction.Add, added.Action);
                Assert.Contains(((IList<ITypeString>)added.NewItems[0]), t => t.AtomicName == "Items[0]");

                // ...and clears: the listener is told the element left.
                TagManager.ClearDynamicVector("Main/Items", false, false, false);
                Assert.Equal(0, TagManager.DynamicLength("Main/Items"));
                Assert.Equal(NotifyCollectionChangedAction.Remove, changes[changes.Count - 1].Action);

                // In the runtime, Run going true raises its alarm on true.
                ConfigSuite.RuntimeConfiguration.Program.IsRuntime = true;
                TagManager.Reset();
                Assert.True(TagManager.Init(false, true));
                TagManager.ChangeTagProperty("Main/Run.Value", true);
                Assert.True(((ITagBool)TagManager.GetITag("Run")).AlarmActive.ValueBool);
            }
            finally
            {
                ConfigSuite.RuntimeConfiguration.Program.IsRuntime = isRuntime;
                TagManager.Reset();
                Directory.Delete(dir, true);
            }
        }
    }
}
