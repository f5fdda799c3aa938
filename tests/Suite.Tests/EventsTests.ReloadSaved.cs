/*
 * Saves Plant.events, starts one events engine and confirms the first expression. It then rewrites
 * the same file through the same editor and asks the engine to restart. A single output value
 * tells the old logic from the new.
 */
using EventsEditor;
using EventsEditor.EventKernel;
using EventsEngine;
using Kernel.Engine;
using Kernel.Tag;
using Xunit;

namespace Suite.Tests
{
    public partial class EventsTests
    {
        // Plant.events saved again while the engine runs, its tag trigger now adding 10 and a daily calendar event later
        // today setting Trigger: once the engine has reloaded, the calendar event runs and the trigger runs its new action.
        [Fact]
        public void DocumentSavedWhileRunningRunsItsNewLogicAndTodaysCalendarEvent()
        {
            string dir = NewProject();
            var engine = new EvEngine();
            try
            {
                if (engine.ListensTagManagerChanges)
                    TagManager.AddListener(engine.ListenerRule);
                Assert.True(TagManager.Init(false, true));
                var editor = new Events_Editor();
                NewDocument(editor).Save();
                engine.Run(EngType.Threaded);
                Assert.True(engine.IsRunning);

                ITag output = TagManager.GetITag("@Out");
                // With the first expression, 3 + 4 gives 7.
                TagManager.ChangeTagProperty("Main/Trigger.Value", 3);
                var watch = System.Diagnostics.Stopwatch.StartNew();
                while (output.Value.ValueInt != 7 && watch.ElapsedMilliseconds < 10000)
                    Thread.Sleep(50);
                Assert.Equal(7, output.Value.ValueInt);

                // NewDocument gives the same path, so this save replaces the file the engine runs;
                // index 0 is the tag trigger it added first.
                EventsDocument saved = NewDocument(editor);
                ((EventTagTrigger)saved.eventsList.EventsSerialization[0]).Expression = "@Out = @Trigger + 10;";
                saved.eventsList.EventsSerialization.Add(new EventCalendar
                {
                    Alias = "Shift", CalendarTrigger = DateTime.Now.AddSeconds(10), evWrapper = new EventDailyCalendar { RecurEvery_Days = 1 },
                    ActionTypeIndex = 0, Expression = "@Trigger = 50;"
                });
                saved.Save();
                // The restart is requested by engine name after the save, so the reload reads the
                // new file.
                AbstractEngine.OnRestartEngine(engine.EngineName);

                watch.Restart();
                // The calendar event sets Trigger to 50 about 10 seconds later. The new trigger
                // expression then gives 60, while the old one would give 54. The 30-second limit
                // covers that delay and the reload.
                while (output.Value.ValueInt != 60 && watch.ElapsedMilliseconds < 30000)
                    Thread.Sleep(50);
                Assert.Equal(60, output.Value.ValueInt);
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
