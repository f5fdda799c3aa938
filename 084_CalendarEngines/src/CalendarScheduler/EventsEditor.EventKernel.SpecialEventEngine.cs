/*
 * Decides whether a scheduled calendar event runs today and, if it does, at what time of day. It
 * also keeps the timers created for such events so they can be disposed together. GetNextRunDelay
 * dispatches on the runtime type of the event's wrapper to daily, weekly or monthly rules. Those
 * rules use the static helpers for day, week and week-of-month arithmetic, and ParseIntList to
 * read the semicolon-separated selections. Every date test compares against DateTime.Today, so the
 * results depend on the local date at the moment of the call.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using EventsEditor.EventKernel;

namespace CalendarScheduler
{
    internal class TimerScheduler
    {
        /// <summary>
        /// Timers handed over through AddTimer are owned here: ClearTimers disposes each one before
        /// emptying the list.
        /// </summary>
        protected List<System.Threading.Timer> _timerList;
        public TimerScheduler()
        {
            _timerList = new List<Timer>();
        }
        public void ClearTimers()
        {
            if (_timerList != null)
            {
                foreach (Timer t in _timerList)
                {
                    t.Dispose();
                }
                _timerList.Clear();
            }
        }
        public void AddTimer(Timer e)
        {
            _timerList.Add(e);
        }
        /// <summary>
        /// Returns the runtime type name of the event's wrapper, for example the daily, weekly or
        /// monthly calendar class, and throws InvalidCastException if e is not an EventCalendar.
        /// </summary>
        public static String CalendarType(Object e)
        {
            return ((EventCalendar)e).evWrapper.GetType().Name;
        }
        /// <summary>
        /// When the event is due today, returns the trigger's time of day, taking hours, minutes
        /// and seconds and dropping the date: a trigger at 08:30:00 gives 08:30:00. Every other
        /// case returns the negative span -01:01:01 built from (-1, -1, -1), including an
        /// unrecognised wrapper or monthly sub-type.
        /// </summary>
        public static TimeSpan GetNextRunDelay(Object e)
        {
            DateTime dt;
            if (((EventCalendar)e).evWrapper is EventDailyCalendar)
            {
                // Due when the whole-day count since the trigger date is a multiple of
                // RecurEvery_Days, or on the trigger date itself.
                if (IsDueByDays(((EventDailyCalendar)((EventCalendar)e).evWrapper).RecurEvery_Days, ((EventCalendar)e).CalendarTrigger)
                    || ((EventCalendar)e).CalendarTrigger.Date == DateTime.Today)
                {
                    dt = ((EventCalendar)e).CalendarTrigger;
                    return new TimeSpan(dt.Hour, dt.Minute, dt.Second);
                }
                else
                    return new TimeSpan(-1, -1, -1);
            }
            if (((EventCalendar)e).evWrapper is EventWeeklyCalendar)
            {
                if (IsDueByWeeks(((EventWeeklyCalendar)((EventCalendar)e).evWrapper).RecurEvery_Weeks, ((EventCalendar)e).CalendarTrigger)
                    || ((EventCalendar)e).CalendarTrigger.Date == DateTime.Today)
                {
                    // Besides the week recurrence, today must be one of the selected weekdays,
                    // numbered through ToIsoDayNumber.
                    List<int> selectedDays = ParseIntList(((EventWeeklyCalendar)((EventCalendar)e).evWrapper).SelectedDays);
                    if (selectedDays.Contains(ToIsoDayNumber(DateTime.Today.DayOfWeek)))
                    {
                        dt = ((EventCalendar)e).CalendarTrigger;
                        return new TimeSpan(dt.Hour, dt.Minute, dt.Second);
                    }
                    else
                        return new TimeSpan(-1, -1, -1);
                }
                else
                    return new TimeSpan(-1, -1, -1);
            }
            if (((EventCalendar)e).evWrapper is EventMonthlyCalendar)
            {
                // The month filter is checked first; the monthly sub-wrapper then chooses between
                // matching the day of the month and the nth-weekday rule.
                List<int> selectedMonths = ParseIntList(((EventMonthlyCalendar)((EventCalendar)e).evWrapper)._selectedMonths);
                if (selectedMonths.Contains(DateTime.Today.Month))
                {
                    if (((EventMonthlyCalendar)((EventCalendar)e).evWrapper).evMthWrapper is EventMonthlyDaysCalendar)
                    {
                        List<int> selectedDays = ParseIntList(
                            ((EventMonthlyDaysCalendar)((EventMonthlyCalendar)((EventCalendar)e).evWrapper).evMthWrapper).SelectedDays);
                        if (selectedDays.Contains(DateTime.Today.Day))
                        {
                            dt = ((EventCalendar)e).CalendarTrigger;
                            return new TimeSpan(dt.Hour, dt.Minute, dt.Second);
                        }
                        else
                            return new TimeSpan(-1, -1, -1);
                    }
                    else
                    if (((EventMonthlyCalendar)((EventCalendar)e).evWrapper).evMthWrapper is EventMonthlyOnCalendar)
                    {
                        List<int> selectedOn = ParseIntList(
                            ((EventMonthlyOnCalendar)((EventMonthlyCalendar)((EventCalendar)e).evWrapper).evMthWrapper).SelectedOn);
                        List<int> selectedWeekDays = ParseIntList(
                            ((EventMonthlyOnCalendar)((EventMonthlyCalendar)((EventCalendar)e).evWrapper).evMthWrapper).SelectedWeekDays);
                        // For example, SelectedOn "2" with SelectedWeekDays "3" matches the second
                        // Tuesday of the month.
                        if (IsDueByWeekOfMonth(selectedOn, selectedWeekDays))
                        {
                            dt = ((EventCalendar)e).CalendarTrigger;
                            return new TimeSpan(dt.Hour, dt.Minute, dt.Second);
                        }
                        else
                            return new TimeSpan(-1, -1, -1);
                    }
                    else
                        return new TimeSpan(-1, -1, -1);
                }
                else
                    return new TimeSpan(-1, -1, -1);
            }
            else
                return new TimeSpan(-1, -1, -1);
        }
        public static int ToIsoDayNumber(DayOfWeek e)
        {
            // Sunday = 1 ... Saturday = 7
            return (int)e + 1;
        }
        /// <summary>
        /// Splits a semicolon-separated string such as "3;5;7" into [3, 5, 7] by repeatedly
        /// converting the text before the first separator and keeping the rest. A null or empty
        /// string yields an empty list. The argument must be a string, and each item must be
        /// accepted by Convert.ToInt32.
        /// </summary>
        public static List<int> ParseIntList(object e)
        {
            List<int> selectedItems = new List<int>();
            string separator = ";";
            if (String.IsNullOrEmpty((string)e))
                return selectedItems;

            int sepIndex;
            do
            {
                sepIndex = ((string)e).IndexOf(separator);
                int v;
                if (sepIndex > 0)
                {
                    v = System.Convert.ToInt32(((string)e).Substring(0, sepIndex));
                    e = ((string)e).Substring(sepIndex + 1, ((string)e).Length - (sepIndex + 1));
                }
                else
                {
                    v = System.Convert.ToInt32((string)e);
                }
                selectedItems.Add(v);
            }
            while (sepIndex > 0);
            return selectedItems;
        }
        public static bool IsDueByWeekOfMonth(List<int> selectedWeeksOfMonth, List<int> selectedWeekDays)
        {
            DateTime dtToday = DateTime.Today.Date;
            DayOfWeek wDay = dtToday.DayOfWeek;
            int wDayVal = ToIsoDayNumber(wDay);

            //
            // today should be in weekly selection for this test to pass
            //
            if (!selectedWeekDays.Contains(wDayVal))
                return false;

            //
            // first occurrence of today's weekday in this month
            //
            DateTime month_begin = new DateTime(dtToday.Year, dtToday.Month, 1);
            // Steps forward from the 1st of the month until it reaches today's weekday, which
            // takes at most six steps.
            while (month_begin.DayOfWeek != wDay)
            {
                month_begin = month_begin.AddDays(1);
            }

            // The whole days since that first occurrence, divided by 7, give its 0-based position.
            // With the first Wednesday on the 3rd and today the 17th, the result is 14 / 7 + 1 =
            // 3.
            int week_num = (int)Math.Floor((dtToday - month_begin).TotalDays) / 7 + 1;

            return selectedWeeksOfMonth.Contains(week_num);
        }
        /// <summary>
        /// Counts calendar weeks, starting on Sunday, from trigger date o to today and reports
        /// whether that count is a multiple of e. A non-positive e or a trigger date in the future
        /// gives false.
        /// </summary>
        public static bool IsDueByWeeks(int e, DateTime o)
        {
            int diffWeeks;
            DateTime dt;
            if (e <= 0)
                return false;
            dt = DateTime.Today;
            TimeSpan sp = dt.Date - o.Date;
            diffWeeks = (int)(Math.Floor(sp.TotalDays / 7));

            int diffDaysTriggerWeek = (int)o.Date.DayOfWeek % 7;
            int diffDaysCurrentWeek = (int)DateTime.Today.Date.DayOfWeek % 7;
            // A trigger weekday later than today's means a Sunday lies between them, even when
            // fewer than 7 days have passed. A Friday trigger checked the next Monday gives 3 days
            // and 0 whole weeks, raised to 1, so with e = 2 it is not due.
            if (diffDaysTriggerWeek > diffDaysCurrentWeek)
            {
                diffWeeks += 1;
            }
            if (diffWeeks < 0 || sp.TotalDays < 0)
                return false;

            return (diffWeeks % e) == 0;
        }
        /// <summary>
        /// True when the whole days from trigger date o to today are a multiple of e. With e = 3, a
        /// trigger 9 days ago is due and one 10 days ago is not, and the trigger date itself (0
        /// days) is due. A non-positive e or a future trigger gives false.
        /// </summary>
        public static bool IsDueByDays(int e, DateTime o)
        {
            int diffDays;
            DateTime dt;
            if (e <= 0)
                return false;
            dt = DateTime.Today;

            TimeSpan sp = dt.Date - o.Date;
            diffDays = (int)(Math.Floor(sp.TotalDays));
            if (diffDays < 0)
                return false;
            //
            // we execute if dayDiff is multiple of selected value
            //
            return ((diffDays % e) == 0);
        }
    }
}
