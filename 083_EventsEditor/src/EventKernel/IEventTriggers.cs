using System;
using Kernel.Logic;

namespace EventsEditor.EventKernel
{
    /// <summary>
    /// An event fired when the tag (or tag expression) TagTrigger changes.
    /// </summary>
    public interface IEventTagTrigger : IEvent
    {
        string TagTrigger { get; set; }
        ILogicalExpr TagTriggerExpression { get; }
    }

    /// <summary>
    /// An event fired while the expression ConditionTrigger is true.
    /// </summary>
    public interface IEventConditionTrigger : IEvent
    {
        string ConditionTrigger { get; set; }
        ILogicalExpr ConditionTriggerExpression { get; }
    }

    /// <summary>
    /// An event fired at the time of day of CalendarTrigger on the days its recurrence selects.
    /// </summary>
    public interface IEventCalendarTrigger : IEvent
    {
        DateTime CalendarTrigger { get; set; }
    }

    /// <summary>
    /// An event fired every IntervalTrigger.
    /// </summary>
    public interface IEventIntervalTrigger : IEvent
    {
        TimeSpan IntervalTrigger { get; set; }
    }

    /// <summary>
    /// Daily recurrence of a calendar event: every RecurEvery_Days days.
    /// </summary>
    public interface IEventCalDailyTrigger
    {
        int RecurEvery_Days { get; set; }
    }

    /// <summary>
    /// Weekly recurrence of a calendar event: every RecurEvery_Weeks weeks on SelectedDays ("1;3;5", 1 = Sunday).
    /// </summary>
    public interface IEventCalWeeklyTrigger
    {
        string SelectedDays { get; set; }
        int RecurEvery_Weeks { get; set; }
    }

    /// <summary>
    /// Monthly recurrence of a calendar event: SelectedMonths ("1;6;12") and a days or "on" rule.
    /// </summary>
    public interface IEventCalMonthlyTrigger
    {
        string SelectedMonths { get; set; }
    }

    /// <summary>
    /// Monthly rule: on the selected days of the month.
    /// </summary>
    public interface IEventCalMonthlyDaysTrigger
    {
    }

    /// <summary>
    /// Monthly rule: on the selected weekdays of the selected weeks of the month.
    /// </summary>
    public interface IEventCalMonthlyOnTrigger
    {
    }
}
