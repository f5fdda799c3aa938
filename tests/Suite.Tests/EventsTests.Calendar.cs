/*
 * Runs events documents against a fresh project from NewProject and tears it down again by
 * resetting the tag database and deleting the folder. The first test saves daily calendar events,
 * starts EvEngine and checks that each event writes its tag only when its time comes. The second
 * test saves a monthly event and checks the flag lists that EventsUtil.GetTriggerInfo returns for
 * it.
 */
using EventsEditor;
using EventsEditor.EventKernel;
using EventsEditor.Utils;
using EventsEngine;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Tag;
using Xunit;

namespace Suite.Tests
{
    public partial class EventsTests
    {
        /// <summary>
        /// Times are relative to the start: First at about 6 s, Second at about 10 s, and Past a
        /// minute before the start.
        /// </summary>
        [Fact]
        public void EngineRunsTwoDailyCalendarEventsEachAtItsTime()
        {
            string dir = NewProject();
            var engine = new EvEngine();
            try
            {
                if (engine.ListensTagManagerChanges)
                    TagManager.AddListener(engine.ListenerRule);
                // The engine registers as a listener before the tag database is initialised, so it
                // receives tag changes from the beginning.
                Assert.True(TagManager.Init(false, true));

                // Shift.events: two daily events a few seconds apart, each setting its own tag, and one already past today.
                var editor = new Events_Editor();
                Directory.CreateDirectory(editor.Path);
                var doc = new EventsDocument { Editor = editor, HasFile = true, Path = Path.Combine(editor.Path, "Shift.events"), Enable = "TRUE" };
                // Six seconds of margin leave room to save the document and start the engine
                // before First is due.
                DateTime first = DateTime.Now.AddSeconds(6);
                doc.eventsList.EventsSerialization.Add(new EventCalendar
                {
                    Alias = "First", CalendarTrigger = first, evWrapper = new EventDailyCalendar { RecurEvery_Days = 1 },
                    ActionTypeIndex = 0, Expression = "@Trigger = 11;"
                });
                doc.eventsList.EventsSerialization.Add(new EventCalendar
                {
                    Alias = "Second", CalendarTrigger = first.AddSeconds(4), evWrapper = new EventDailyCalendar { RecurEvery_Days = 1 },
                    ActionTypeIndex = 0, Expression = "@Out = 22;"
                });
                // If Past ran at startup, Out would read 99 and the check that it is still 0 would
                // fail.
                doc.eventsList.EventsSerialization.Add(new EventCalendar
                {
                    Alias = "Past", CalendarTrigger = DateTime.Now.AddMinutes(-1), evWrapper = new EventDailyCalendar { RecurEvery_Days = 1 },
                    ActionTypeIndex = 0, Expression = "@Out = 99;"
                });
                doc.Save();

                engine.Run(EngType.Threaded);
                Assert.True(engine.IsRunning);

                ITag trigger = TagManager.GetITag("@Trigger");
                ITag output = TagManager.GetITag("@Out");
                // A single stopwatch times both waits, so 15 s and 20 s are measured from the same
                // starting point.
                var watch = System.Diagnostics.Stopwatch.StartNew();
                while (trigger.Value.ValueInt != 11 && watch.ElapsedMilliseconds < 15000)
                    Thread.Sleep(50);
                // The first event ran its own action, before the second event's time.
                Assert.Equal(11, trigger.Value.ValueInt);
                // Out is still 0 when First fires at about 6 s, which shows that neither Second
                // (due at about 10 s) nor Past has run.
                Assert.Equal(0, output.Value.ValueInt);
                while (output.Value.ValueInt != 22 && watch.ElapsedMilliseconds < 20000)
                    Thread.Sleep(50);
                // This wait ends no later than 20 s after the start, which leaves about 10 s for
                // Second to run.
                Assert.Equal(22, output.Value.ValueInt);
            }
            finally
            {
                engine.Stop();
                TagManager.Reset();
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void TriggerInfoFlagsOnlyTheSelectedMonthsAndDays()
        {
            string dir = NewProject();
            try
            {
                Assert.True(TagManager.Init(false, true));

                // Late.events: a monthly event in October and December, on the 15th.
                var editor = new Events_Editor();
                Directory.CreateDirectory(editor.Path);
                var doc = new EventsDocument { Editor = editor, HasFile = true, Path = Path.Combine(editor.Path, "Late.events"), Enable = "TRUE" };
                // The trigger date is a day ahead; months 10 and 12 and day 15 are passed as text
                // lists.
                doc.eventsList.EventsSerialization.Add(new EventCalendar
                {
                    Alias = "Closing", CalendarTrigger = DateTime.Now.AddDays(1),
                    evWrapper = new EventMonthlyCalendar { _selectedMonths = "10;12", evMthWrapper = new EventMonthlyDaysCalendar { SelectedDays = "15" } },
                    ActionTypeIndex = 0, Expression = "@Out = 1;"
                });
                doc.Save();

                // The document is looked up by its name without the .events extension and the
                // event by its alias.
                List<string> info = EventsUtil.GetTriggerInfo("Late", "Closing");
                // Kind, action kind, date and the monthly label come first, then twelve month flags, the days label and 31 day flags.
                Assert.Equal(50, info.Count);
                // Month m is at index 3 + m, so October is at 13 and December at 15; each flag
                // holds the text True or False.
                List<string> months = info.GetRange(4, 12);
                Assert.Equal(new[] { 10, 12 }, Enumerable.Range(1, 12).Where(m => months[m - 1] == "True"));
                // Day d is at index 16 + d, so day 15 is at index 31.
                List<string> days = info.GetRange(17, 31);
                Assert.Equal(new[] { 15 }, Enumerable.Range(1, 31).Where(d => days[d - 1] == "True"));
            }
            finally
            {
                // The tag database is reset even when an assertion fails, so the next test starts
                // with a clean one.
                TagManager.Reset();
                Directory.Delete(dir, true);
            }
        }
    }
}
