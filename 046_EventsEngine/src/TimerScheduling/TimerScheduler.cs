/*
 * Decides whether a calendar event is due today and, if so, at what time of day, and keeps timers
 * so they can be disposed together. GetTriggerTimeOfDay branches on the event's wrapper type
 * (weekly, monthly or daily). It reads semicolon-separated selections with ParseIntList and tests
 * today against them with IsDueEveryWeeks, IsNthWeekdayOfMonth and IsDueEveryDays. The timer list
 * is created by the constructor, filled by AddTimer and emptied by ClearTimers after each timer is
 * disposed.
 */
using System;
using System.Collections.Generic;
using EventsEditor.EventKernel;

namespace TimerScheduling;

internal class TimerScheduler
{
    /// <summary>
    /// Timers handed in through AddTimer, kept only so ClearTimers can dispose them.
    /// </summary>
    protected List<System.Threading.Timer> _timersFired;

    public TimerScheduler()
    {
        _timersFired = new List<System.Threading.Timer>();
    }

    /// <summary>
    /// Disposes each stored timer before emptying the list, and does nothing if the list is null.
    /// </summary>
    public void ClearTimers()
    {
        if (_timersFired == null)
            return;

        foreach (System.Threading.Timer item in _timersFired)
        {
            item.Dispose();
        }
        _timersFired.Clear();
    }

    public void AddTimer(System.Threading.Timer t)
    {
        _timersFired.Add(t);
    }

    /// <summary>
    /// The argument is cast with as, so anything other than an EventCalendar ends in a null
    /// dereference.
    /// </summary>
    public static string GetWrapperTypeName(object calendarEvent)              {return (calendarEvent as EventCalendar).evWrapper.GetType().Name;}


    public static TimeSpan GetTriggerTimeOfDay(object calendarEvent)
    {
        // Each branch returns the hour, minute and second of CalendarTrigger when due; falling out
        // of every branch yields the sentinel at the end.
        if ((calendarEvent as EventCalendar).evWrapper is EventWeeklyCalendar)
        {
            // The date test matters only for a non-positive week interval, since IsDueEveryWeeks
            // returns false then, yet the event still fires on its own trigger date.
            if (IsDueEveryWeeks(((calendarEvent as EventCalendar).evWrapper as EventWeeklyCalendar).RecurEvery_Weeks, (calendarEvent as EventCalendar).CalendarTrigger)
                || (calendarEvent as EventCalendar).CalendarTrigger.Date == System.DateTime.Today)
            {
                List<int> weekdays = ParseIntList(((calendarEvent as EventCalendar).evWrapper as EventWeeklyCalendar).SelectedDays);
                // SelectedDays uses GetDayNumber's numbering, Sunday 1 to Saturday 7.
                if (weekdays.Contains(GetDayNumber(System.DateTime.Today.DayOfWeek)))
                    return new TimeSpan((calendarEvent as EventCalendar).CalendarTrigger.Hour, (calendarEvent as EventCalendar).CalendarTrigger.Minute, (calendarEvent as EventCalendar).CalendarTrigger.Second);
            }
        }
        else if ((calendarEvent as EventCalendar).evWrapper is EventMonthlyCalendar)
        {
            // Month numbers 1 to 12 are compared with today's month before the day rule is
            // checked.
            List<int> months = ParseIntList(((calendarEvent as EventCalendar).evWrapper as EventMonthlyCalendar)._selectedMonths);

            if (months.Contains(System.DateTime.Today.Month))
            { 
                // month selected
                if (((calendarEvent as EventCalendar).evWrapper as EventMonthlyCalendar).evMthWrapper is EventMonthlyDaysCalendar)
                {
                    List<int> days = ParseIntList((((calendarEvent as EventCalendar).evWrapper as EventMonthlyCalendar).evMthWrapper as EventMonthlyDaysCalendar).SelectedDays);

                    if (days.Contains(System.DateTime.Today.Day))
                        return new TimeSpan((calendarEvent as EventCalendar).CalendarTrigger.Hour, (calendarEvent as EventCalendar).CalendarTrigger.Minute, (calendarEvent as EventCalendar).CalendarTrigger.Second);

                } else if (((calendarEvent as EventCalendar).evWrapper as EventMonthlyCalendar).evMthWrapper is EventMonthlyOnCalendar)
                {
                    // SelectedOn holds occurrence numbers within the month and SelectedWeekDays
                    // holds day numbers from GetDayNumber.
                    List<int> weeks = ParseIntList((((calendarEvent as EventCalendar).evWrapper as EventMonthlyCalendar).evMthWrapper as EventMonthlyOnCalendar).SelectedOn);
                    List<int> daysWeek = ParseIntList((((calendarEvent as EventCalendar).evWrapper as EventMonthlyCalendar).evMthWrapper as EventMonthlyOnCalendar).SelectedWeekDays);
            
                    if (IsNthWeekdayOfMonth(weeks, daysWeek))
                        return new TimeSpan((calendarEvent as EventCalendar).CalendarTrigger.Hour, (calendarEvent as EventCalendar).CalendarTrigger.Minute, (calendarEvent as EventCalendar).CalendarTrigger.Second);
                }
            }
        }
        else if ((calendarEvent as EventCalendar).evWrapper is EventDailyCalendar)
        {
            // As in the weekly branch, the date test lets a non-positive day interval still fire
            // on the trigger date itself.
            if (IsDueEveryDays((int)((calendarEvent as EventCalendar).evWrapper as EventDailyCalendar).RecurEvery_Days, (calendarEvent as EventCalendar).CalendarTrigger)
                || (calendarEvent as EventCalendar).CalendarTrigger.Date == System.DateTime.Today)
                return new TimeSpan((calendarEvent as EventCalendar).CalendarTrigger.Hour, (calendarEvent as EventCalendar).CalendarTrigger.Minute, (calendarEvent as EventCalendar).CalendarTrigger.Second);
        }
        // Sentinel meaning not due today; it equals minus one hour, one minute and one second, or
        // -3661 seconds.
        return new TimeSpan(-1, -1, -1);
    }

    public static int GetDayNumber(DayOfWeek day)
    {
        // DayOfWeek.Sunday is 0, so Sunday maps to 1 and Saturday to 7.
        return (int)(day) + 1;
    }

    /// <summary>
    /// The argument must be a string or null; null or empty gives an empty list.
    /// </summary>
    public static List<int> ParseIntList(object text)
    {
        List<int> ret = new List<int>();
        string separator = ";";
        if (string.IsNullOrEmpty((string)text))
            return ret;
        string valuetemp = "";
        int idx;

        do
        {
            // Trace for "2;4;6": idx 1 takes "2" and leaves "4;6", idx 1 takes "4" and leaves "6",
            // then idx -1 takes "6" and ends the loop, giving [2, 4, 6].
            idx = ((string)text).IndexOf(separator);
            if (idx > 0)
            {
                valuetemp = ((string)text).Substring(0, idx);
                text = ((string)text).Substring(idx + 1, ((string)text).Length - (idx + 1));
            }
            else
                valuetemp = Convert.ToString(text);
            ret.Add(Convert.ToInt32(valuetemp));
        } while (idx > 0);
        return ret;
    }

    /// <summary>
    /// Example: today is Wednesday the 17th and the first Wednesday is the 3rd, so diff is 14 and
    /// weekNumber is 14 / 7 + 1 = 3.
    /// </summary>
    public static bool IsNthWeekdayOfMonth(List<int> weeks, List<int> days)
    {
        // days value is 1,2,3,4...7, as DayOfWeek
        DateTime today = System.DateTime.Today.Date;
        DayOfWeek d = today.DayOfWeek;
        int dp = GetDayNumber(d);

        if (!days.Contains(dp))
            return false;

        DateTime firstOfMonth = new DateTime(today.Year, today.Month, 1).Date;

        // get first occurrence of day d in the month
        for (; firstOfMonth.DayOfWeek != d; )
            firstOfMonth = firstOfMonth.AddDays(1);

        double diff = (today - firstOfMonth).TotalDays;

        int weekNumber = ((int)System.Math.Floor(diff) / 7 + 1);

        return weeks.Contains(weekNumber);
    }

    // every x weeks
    public static bool IsDueEveryWeeks(int everyXWeeks, DateTime dt)
    {
        if (everyXWeeks <= 0)
            return false;

        // today, and dt we will use only date
        TimeSpan diffDates = DateTime.Today.Date - dt.Date;
        int numWeeks = (int)System.Math.Floor(diffDates.TotalDays / 7);

        // create a week from sun to sat
        var dtWeekDay = (int)(dt.Date).DayOfWeek % 7;
        var todayWeedDay = (int)(DateTime.Today.Date).DayOfWeek % 7;

        if (dtWeekDay > todayWeedDay)
            numWeeks++;

        if (diffDates.TotalDays >= 0 && numWeeks >= 0)
            return (numWeeks % everyXWeeks == 0);

        return false;
    }

    /// <summary>
    /// Example: every 3 days from the 1st is due on the 1st, 4th and 7th; a future dt or an
    /// interval of zero or less gives false.
    /// </summary>
    public static bool IsDueEveryDays(int everyXDays, DateTime dt)
    {
        if (everyXDays <= 0)
            return false;

        // today, and dt only by date
        DateTime today = DateTime.Now.Date;

        TimeSpan diffDates = today - dt.Date;

        int numDays = (int)System.Math.Floor(diffDates.TotalDays);

        if (numDays >= 0)
            return (numDays % everyXDays == 0);

        return false;
    }
}
