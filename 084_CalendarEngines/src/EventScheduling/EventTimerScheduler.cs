/*
 * Decides whether a calendar entry should fire today, and at what time of day, and keeps a list of
 * System.Threading timers for disposal in bulk. GetNextTriggerTime casts the entry to
 * EventCalendar and branches on the runtime type of its evWrapper: weekly, daily, monthly by
 * weekday occurrence, or monthly by day number. It hands the date test to the Is...Due helpers,
 * which all compare against the local DateTime.Today. Day, weekday and month selections arrive as
 * semicolon-separated strings, and ParseIntList turns them into integer lists before matching. The
 * timer list is separate from the date logic: timers added through RegisterTimer stay until
 * DisposeTimers disposes and clears them.
 */
namespace EventScheduling;
using EventsEditor.EventKernel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

internal class EventTimerScheduler
{
    /// <summary>
    /// Holds the timers handed in through RegisterTimer; nothing but DisposeTimers disposes or
    /// removes them.
    /// </summary>
    protected List<Timer> ActiveTimers;
    public EventTimerScheduler()
    {
        ActiveTimers = new List<Timer>();
    }

    public void DisposeTimers()
    {
        // Each timer is disposed before the list is cleared, so the instance can take new
        // RegisterTimer calls afterwards.
        if (ActiveTimers != null)
        {
            foreach (Timer timer in ActiveTimers)
            {
                timer.Dispose();
            }
            ActiveTimers.Clear();
        }
    }

    public void RegisterTimer(Timer timer)
    {
        ActiveTimers.Add(timer);
    }

    public static string GetWrapperTypeName(object calendar)
    {
        // Gives the runtime type name of the wrapper, such as "EventWeeklyCalendar" for a weekly
        // entry; the cast throws InvalidCastException if calendar is not an EventCalendar.
        return ((EventsEditor.EventKernel.EventCalendar)calendar).evWrapper.GetType().Name;
    }

    /// <summary>
    /// Returns the trigger's hour, minute and second when the entry is due today. Otherwise it
    /// returns new TimeSpan(-1, -1, -1), which is negative (minus 1 h 1 min 1 s) and so never
    /// equals a time of day. Only the time part of CalendarTrigger is returned, never its date.
    /// </summary>
    public static TimeSpan GetNextTriggerTime(object calendar)
    {
        if (((EventsEditor.EventKernel.EventCalendar)calendar).evWrapper is EventsEditor.EventKernel.EventWeeklyCalendar)
        {
            // The entry is due if the week count since the trigger fits the interval or if the
            // trigger date is today; in both cases today's weekday must also be selected.
            if (IsWeeklyRecurrenceDue(((EventsEditor.EventKernel.EventWeeklyCalendar)((EventsEditor.EventKernel.EventCalendar)calendar).evWrapper).RecurEvery_Weeks, ((EventsEditor.EventKernel.EventCalendar)calendar).CalendarTrigger) || ((EventsEditor.EventKernel.EventCalendar)calendar).CalendarTrigger.Date == DateTime.Today)
            {
                List<int> selectedDays = ParseIntList(((EventsEditor.EventKernel.EventWeeklyCalendar)((EventsEditor.EventKernel.EventCalendar)calendar).evWrapper).SelectedDays);
                // SelectedDays uses 1 for Sunday through 7 for Saturday, matching
                // ToOneBasedDayOfWeek.
                if (selectedDays.Contains(ToOneBasedDayOfWeek(DateTime.Today.DayOfWeek)))
                {
                    return new TimeSpan(((EventsEditor.EventKernel.EventCalendar)calendar).CalendarTrigger.Hour, ((EventsEditor.EventKernel.EventCalendar)calendar).CalendarTrigger.Minute, ((EventsEditor.EventKernel.EventCalendar)calendar).CalendarTrigger.Second);
                }

            }

            return new TimeSpan(-1, -1, -1);
        }
        else
        {
            if (((EventsEditor.EventKernel.EventCalendar)calendar).evWrapper is EventsEditor.EventKernel.EventDailyCalendar)
            {
                if (IsDailyRecurrenceDue(((EventsEditor.EventKernel.EventDailyCalendar)((EventsEditor.EventKernel.EventCalendar)calendar).evWrapper).RecurEvery_Days, ((EventsEditor.EventKernel.EventCalendar)calendar).CalendarTrigger))
                {
                    return new TimeSpan(((EventsEditor.EventKernel.EventCalendar)calendar).CalendarTrigger.Hour, ((EventsEditor.EventKernel.EventCalendar)calendar).CalendarTrigger.Minute, ((EventsEditor.EventKernel.EventCalendar)calendar).CalendarTrigger.Second);
                }

                // Fires on the trigger date itself even when RecurEvery_Days is zero or negative,
                // where IsDailyRecurrenceDue returns false.
                if (((EventsEditor.EventKernel.EventCalendar)calendar).CalendarTrigger.Date == DateTime.Today)
                {
                    return new TimeSpan(((EventsEditor.EventKernel.EventCalendar)calendar).CalendarTrigger.Hour, ((EventsEditor.EventKernel.EventCalendar)calendar).CalendarTrigger.Minute, ((EventsEditor.EventKernel.EventCalendar)calendar).CalendarTrigger.Second);
                }

                return new TimeSpan(-1, -1, -1);
            }
            else
            {
                if (((EventsEditor.EventKernel.EventCalendar)calendar).evWrapper is EventsEditor.EventKernel.EventMonthlyCalendar)
                {
                    List<int> selectedMonths = ParseIntList(((EventsEditor.EventKernel.EventMonthlyCalendar)((EventsEditor.EventKernel.EventCalendar)calendar).evWrapper)._selectedMonths);
                    // This month filter runs before both monthly variants, with 1 for January
                    // through 12 for December.
                    if (!selectedMonths.Contains(DateTime.Today.Month))
                    {
                        return new TimeSpan(-1, -1, -1);
                    }

                    if (((EventsEditor.EventKernel.EventMonthlyCalendar)((EventsEditor.EventKernel.EventCalendar)calendar).evWrapper).evMthWrapper is EventsEditor.EventKernel.EventMonthlyOnCalendar)
                    {
                        List<int> selectedOn = ParseIntList(((EventsEditor.EventKernel.EventMonthlyOnCalendar)((EventsEditor.EventKernel.EventMonthlyCalendar)((EventsEditor.EventKernel.EventCalendar)calendar).evWrapper).evMthWrapper).SelectedOn);
                        List<int> selectedWeekDays = ParseIntList(((EventsEditor.EventKernel.EventMonthlyOnCalendar)((EventsEditor.EventKernel.EventMonthlyCalendar)((EventsEditor.EventKernel.EventCalendar)calendar).evWrapper).evMthWrapper).SelectedWeekDays);
                        if (IsMonthlyOnDayDue(selectedOn, selectedWeekDays))
                        {
                            return new TimeSpan(((EventsEditor.EventKernel.EventCalendar)calendar).CalendarTrigger.Hour, ((EventsEditor.EventKernel.EventCalendar)calendar).CalendarTrigger.Minute, ((EventsEditor.EventKernel.EventCalendar)calendar).CalendarTrigger.Second);
                        }

                        return new TimeSpan(-1, -1, -1);
                    }
                    else
                    {
                        if (((EventsEditor.EventKernel.EventMonthlyCalendar)((EventsEditor.EventKernel.EventCalendar)calendar).evWrapper).evMthWrapper is EventsEditor.EventKernel.EventMonthlyDaysCalendar)
                        {
                            List<int> selectedDays = ParseIntList(((EventsEditor.EventKernel.EventMonthlyDaysCalendar)((EventsEditor.EventKernel.EventMonthlyCalendar)((EventsEditor.EventKernel.EventCalendar)calendar).evWrapper).evMthWrapper).SelectedDays);
                            // Matches the day-of-month number, so a selected 31 never matches in a
                            // shorter month.
                            if (selectedDays.Contains(DateTime.Today.Day))
                            {
                                return new TimeSpan(((EventsEditor.EventKernel.EventCalendar)calendar).CalendarTrigger.Hour, ((EventsEditor.EventKernel.EventCalendar)calendar).CalendarTrigger.Minute, ((EventsEditor.EventKernel.EventCalendar)calendar).CalendarTrigger.Second);
                            }

                            return new TimeSpan(-1, -1, -1);
                        }
                        else
                        {
                            // A monthly wrapper of any other kind never fires.
                            return new TimeSpan(-1, -1, -1);
                        }
                    }
                }
                else
                {
                    // Any wrapper type not handled above fires every day at the trigger time, with
                    // no date test.
                    return new TimeSpan(((EventsEditor.EventKernel.EventCalendar)calendar).CalendarTrigger.Hour, ((EventsEditor.EventKernel.EventCalendar)calendar).CalendarTrigger.Minute, ((EventsEditor.EventKernel.EventCalendar)calendar).CalendarTrigger.Second);
                }
            }
        }

    }

    public static int ToOneBasedDayOfWeek(System.DayOfWeek dayOfWeek)
    {
        // DayOfWeek runs from Sunday = 0 to Saturday = 6, so this gives 1 to 7.
        return ((int)dayOfWeek) + 1;
    }

    /// <summary>
    /// Splits a semicolon-separated string of integers: "2;4;6" gives [2, 4, 6] and "5" gives [5],
    /// while null or empty gives an empty list. The argument must be a string or the cast throws,
    /// and any piece Convert.ToInt32 can't parse throws FormatException.
    /// </summary>
    public static List<int> ParseIntList(object value)
    {
        List<int> result = new List<int>();
        string separator = ";";
        if (string.IsNullOrEmpty((string)value))
        {
            return result;
        }

        int separatorIndex;
        do
        {
            separatorIndex = ((string)value).IndexOf(separator);
            int number;
            // Takes the number before the first separator and keeps the rest. When no separator
            // remains (index -1), the remainder is parsed as the last number and the loop ends.
            if (separatorIndex > 0)
            {
                number = System.Convert.ToInt32(((string)value).Substring(0, separatorIndex));
                value = ((string)value).Substring(separatorIndex + 1, ((string)value).Length - (separatorIndex + 1));
            }
            else
            {
                number = System.Convert.ToInt32((string)value);
            }

            result.Add(number);

        } while (separatorIndex > 0);

        return result;
    }

    /// <summary>
    /// True when today's weekday (1 = Sunday) is in selectedWeekDays and today is the Nth such
    /// weekday of the month, for some N in selectedOn.
    /// </summary>
    public static bool IsMonthlyOnDayDue(List<int> selectedOn, List<int> selectedWeekDays)
    {
        DateTime today = DateTime.Today.Date;
        DayOfWeek todayDayOfWeek = today.DayOfWeek;
        int todayWeekDay = ToOneBasedDayOfWeek(todayDayOfWeek);
        if (!selectedWeekDays.Contains(todayWeekDay))
        {
            return false;
        }

        // Walks forward from the 1st to the first date that shares today's weekday, taking at most
        // six steps.
        DateTime firstMatchingDay = new System.DateTime(today.Year, today.Month, 1);
        while (firstMatchingDay.DayOfWeek != todayDayOfWeek)
        {
            firstMatchingDay = firstMatchingDay.AddDays(1);
        }

        // Suppose the first Wednesday is the 1st and today is Wednesday the 15th. They are 14 days
        // apart, 14 / 7 = 2, and adding 1 gives occurrence 3, the third Wednesday. Results run
        // from 1 to 5.
        int occurrence = ((int)System.Math.Floor((today - firstMatchingDay).TotalDays) / 7) + 1;
        return selectedOn.Contains(occurrence);
    }

    /// <summary>
    /// Counts Sunday-started calendar weeks from the trigger date to today and checks whether that
    /// count is a multiple of recurWeeks; the trigger's own week (count 0) is due.
    /// </summary>
    public static bool IsWeeklyRecurrenceDue(int recurWeeks, DateTime trigger)
    {
        if (recurWeeks <= 0)
        {
            return false;
        }

        TimeSpan elapsed = DateTime.Today.Date - (trigger.Date);
        int weeks = Convert.ToInt32(Math.Floor(elapsed.TotalDays / 7.0));
        int triggerDay = (int)trigger.Date.DayOfWeek % 7;
        int todayDay = (int)(DateTime.Today).Date.DayOfWeek % 7;
        // Adds one week when today's weekday comes earlier in the week than the trigger's, because
        // a week boundary was crossed. For a Friday trigger and a Monday 10 days later, floor(10 /
        // 7) = 1 and Friday 5 > Monday 1, so weeks = 2, which is due for recurWeeks 1 or 2.
        if (triggerDay > todayDay && elapsed.TotalDays >= 0)
        {
            weeks++;
        }

        // A trigger date in the future gives a negative count and is never due.
        if (weeks >= 0)
        {
            return (weeks % recurWeeks == 0);
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// The entry is due when the whole days since the trigger date divide evenly by recurDays, and
    /// day 0 counts as due. A trigger 9 days ago with recurDays 3 gives 9 % 3 = 0, so it is due.
    /// Future trigger dates and non-positive intervals are never due.
    /// </summary>
    public static bool IsDailyRecurrenceDue(int recurDays, DateTime trigger)
    {
        TimeSpan elapsed = DateTime.Today.Date - trigger.Date;
        int days = System.Convert.ToInt32(System.Math.Floor(elapsed.TotalDays));
        if (days < 0)
        {
            return false;
        }

        if (recurDays > 0)
        {
            return days % recurDays == 0;
        }
        else
        {
            return false;
        }
    }
}
