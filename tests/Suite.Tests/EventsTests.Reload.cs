/*
 * Drives RunTimeManager through reflection: it fills the private engine list with six engines,
 * starts the tag database, invokes the private application start and waits for every engine to
 * report Started. Only then is the events document saved, so the test shows an events engine that
 * is already running picking up a new file. The trigger tag is then changed again and again until
 * the output shows that the saved expression ran.
 */
using System.Reflection;
using EventsEditor;
using Kernel.Engine;
using Kernel.Tag;
using SharedRunTimeLibrary;
using Xunit;

namespace Suite.Tests
{
    public partial class EventsTests
    {
        [Fact]
        public void DocumentSavedWhileTheRuntimeRunsIsReloadedByItsEngine()
        {
            string dir = NewProject();
            var manager = new RunTimeManager();
            // The engines RunApplication creates whose names the application's start pauses.
            var engines = (IList<IEngine>)typeof(RunTimeManager).GetField("_engines", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(manager);
            engines.Add(new TunnelingEngine.TunEngine());
            engines.Add(new HistoryEngine.HistoryEngine());
            engines.Add(new AlarmsEngine.AEngine());
            engines.Add(new DatabaseEngine.DBEngine());
            engines.Add(new EventsEngine.EvEngine());
            engines.Add(new DriverEngine.DriverEngine());
            try
            {
                // Listeners are registered before TagManager.Init, the same order the engine test
                // follows.
                foreach (IEngine engine in engines)
                {
                    if (engine.ListensTagManagerChanges)
                        TagManager.AddListener(engine.ListenerRule);
                }
                Assert.True(TagManager.Init(false, true));
                if (TagManager.GetManager("SystemTags", false) == null)
                    TagManager.CreateSystemTags();

                // The application's start as RunApplication calls it once the licence is checked (a test context).
                typeof(RunTimeManager).GetMethod("MainServer_ApplicationStartup", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(manager, new object[] { false, true, false });
                var watch = System.Diagnostics.Stopwatch.StartNew();
                // Waits at most 20 seconds; if an engine never starts, the loop just ends and the
                // final assertion fails.
                while (engines.Any(e => !e.Started) && watch.ElapsedMilliseconds < 20000)
                    Thread.Sleep(50);
                Thread.Sleep(500);

                // Plant.events saved while running: its tag trigger runs once the engine has reloaded.
                NewDocument(new Events_Editor()).Save();
                ITag output = TagManager.GetITag("@Out");
                int value = 0;
                watch.Restart();
                do
                {
                    // Each pass writes a new value, so every write is a change, and none of them
                    // runs the action before the reload. If the reload lands by the third pass,
                    // value is 3 and Out reaches 7.
                    TagManager.ChangeTagProperty("Main/Trigger.Value", ++value);
                    Thread.Sleep(300);
                }
                while (output.Value.ValueInt != value + 4 && watch.ElapsedMilliseconds < 15000);
                Assert.Equal(value + 4, output.Value.ValueInt);
            }
            finally
            {
                ((Timer)typeof(RunTimeManager).GetField("m_timerSystemTags", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(manager))?.Dispose();
                // The engines are stopped before TagManager.Reset and before the project folder is
                // deleted.
                foreach (IEngine engine in engines)
                    engine.Stop();
                TagManager.Reset();
                Directory.Delete(dir, true);
            }
        }
    }
}
