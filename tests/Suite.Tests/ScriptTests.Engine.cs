using ConfigSuite.ProjectSettings;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Tag;
using ScriptEditor;
using ScriptEngine;
using Xunit;

namespace Suite.Tests
{
    public class ScriptEngineTests
    {
        private const string Prj =
            "<ProjectSettings xmlns=\"http://schemas.datacontract.org/2004/07/ConfigSuite.ProjectSettings\">" +
            "<DateFormat>yyyy-MM-dd</DateFormat>" +
            "<DateSeparator>-</DateSeparator>" +
            "<TimeFormat>HH:mm:ss</TimeFormat>" +
            "</ProjectSettings>";

        [Fact]
        public void EngineRunsATriggerServiceThatSetsATag()
        {
            // A project in a temp folder with the integer tags Main/Start and Main/Out.
            string dir = Directory.CreateTempSubdirectory("script").FullName;
            string prj = Path.Combine(dir, "Demo.prj");
            File.WriteAllText(prj, Prj);
            Assert.True(ProjectSettingsHandler.initProjectSettings(prj));
            Paths.Project = prj;
            TagFactory factory = new TagFactory();
            TagManager main = new TagManager("Main");
            Assert.True(main.Add("Start", factory.Create(EnumTagType.Integer)));
            Assert.True(main.Add("Out", factory.Create(EnumTagType.Integer)));
            main.Save(false);
            TagManager.Reset();

            var engine = new SEngine();
            try
            {
                // Started as RunTimeManager starts it: listeners, tag database, then the engine thread (through IEngine).
                if (engine.ListensTagManagerChanges)
                    TagManager.AddListener(engine.ListenerRule);
                Assert.True(TagManager.Init(false, true));

                // The service Double, saved with the script document (its save builds SmartView.CustomLogic.Service.dll).
                var editor = new SEditor();
                Directory.CreateDirectory(editor.Path);
                var doc = new SDocument { Editor = editor, HasFile = true };
                doc.Path = Path.Combine(editor.Path, "Double.script");
                doc.SType = SDocument.ExprType.Trigger;
                doc.Tag = "Start";
                doc.Logic = "@Out = @Start * 2;";
                doc.Save();
                Assert.True(File.Exists(Path.Combine(Paths.ServicePath, "SmartView.CustomLogic.Service.dll")));

                ((IEngine)engine).Run(EngType.Threaded);
                var watch = System.Diagnostics.Stopwatch.StartNew();
                while (!engine.Started && watch.ElapsedMilliseconds < 10000)
                    Thread.Sleep(20);
                Assert.True(engine.Started);
                // What RunTimeManager.CheckAllEnginesStarted publishes once every engine has started: the startup
                // service runs, then the trigger and condition services are subscribed.
                AbstractEngine.AllEnginesStarted = true;

                // A trigger service runs on each change of its tag; the subscription is made on the engine's own thread,
                // so Start is changed until the service has answered.
                ITag output = TagManager.GetITag("@Out");
                int start = 20;
                watch.Restart();
                do
                {
                    TagManager.ChangeTagProperty("Main/Start.Value", ++start);
                    Thread.Sleep(200);
                }
                while (output.Value.ValueInt != 2 * start && watch.ElapsedMilliseconds < 10000);
                Assert.Equal(2 * start, output.Value.ValueInt);
            }
            finally
            {
                engine.Stop();
                AbstractEngine.AllEnginesStarted = false;
                TagManager.Reset();
                Directory.Delete(dir, true);
            }
        }

        // The uses of a tag in a service: each logic line is reported with its own number, also when two lines are the
        // same, and a rename in Enable replaces that tag.
        [Fact]
        public void ServiceTagReferencesGiveEachLineAndRenameInEnable()
        {
            var doc = new SDocument { Logic = "@Out = @Start;\n@Out = @Start;", Enable = "@Run && @Ok" };
            var lines = doc.GetTagReferences("@Start", false, true, false, null).Select(m => ((Kernel.Messages.ScriptEditorReference)m.m_Reference).Line);
            Assert.Equal(new[] { 1, 2 }, lines);

            doc.Logic = "";
            doc.GetTagReferences("@Run", false, true, true, "Go");
            Assert.Equal("@Go && @Ok", doc.Enable);
        }
    }
}
