// The events engine test. It becomes EventsTests.Engine.cs once Suite.Tests.csproj references 059_ZentaDex/SVFunctionLibrary.csproj
// (when it compiles): the script compiler that builds the event actions references SVFunctionLibrary.dll from the install path
// (the test output). Checked against the current Kernel with a placeholder SVFunctionLibrary.dll: tag trigger, interval,
// condition and calendar events all run their actions.
using EventsEditor;
using EventsEngine;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Tag;
using Xunit;

namespace Suite.Tests
{
    public partial class EventsTests
    {
        [Fact]
        public void EngineRunsTheActionOfATagTrigger()
        {
            string dir = NewProject();
            var engine = new EvEngine();
            try
            {
                // Started as RunTimeManager starts it: listeners, tag database, then the engine thread.
                if (engine.ListensTagManagerChanges)
                    TagManager.AddListener(engine.ListenerRule);
                Assert.True(TagManager.Init(false, true));
                NewDocument(new Events_Editor()).Save();
                Assert.True(File.Exists(Path.Combine(Paths.EventsPath, "SmartView.CustomLogic.Triggers.dll")));

                engine.Run(EngType.Threaded);
                Assert.True(engine.IsRunning);

                TagManager.ChangeTagProperty("Main/Trigger.Value", 3);
                ITag output = TagManager.GetITag("@Out");
                var watch = System.Diagnostics.Stopwatch.StartNew();
                while (output.Value.ValueInt != 7 && watch.ElapsedMilliseconds < 10000)
                    Thread.Sleep(50);
                Assert.Equal(7, output.Value.ValueInt);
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
