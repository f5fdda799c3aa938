/*
 * Records undo snapshots of an event's calendar trigger settings. Each method reads one slice of
 * the state from the event's wrapper and packs it with two positions:
 * triggerItems.IndexOf(TriggersList) for the trigger list and the event's Index within it. It then
 * hands the memento to PushEventMemento. The slices range from the whole recurrence setup,
 * including the nested monthly variant, down to one field group such as a repeat count or a set of
 * check flags. The direct casts require the wrapper to be an EventCalendarWrapper whose
 * TypeWrapper and MthlyTypeWrapper match the method. A mismatch throws InvalidCastException before
 * anything is pushed.
 */
using System;
using System.Windows.Controls;
using Editors;
using EventsEditor.Controls;
using Mementos.MonthlyOrdinal;
using MonthlyCalendarMementos;
using MonthlyRecurrenceMementos;
using WeeklyCalendarMementos;

namespace EventsEditor;

public partial class EventsView : ScrollViewer, IView, ISelectable, IDisposable
{
    /// <summary>
    /// Takes the widest snapshot: the three rdTp values on the calendar wrapper plus every field
    /// any calendar subtype could hold. Fields of subtypes that are not active are filled with 0 or
    /// "", so the memento has the same shape whatever the type. For example, with CalendarWeekly
    /// active, recurEvery_Weeks and the weekly SelectedDays carry real values, while the daily
    /// count, both monthly numbers and all four monthly strings are 0 or "".
    /// </summary>
    public void PushCalendarRDTypeMemento(EventsWrapper oEventWrapper)
    {
        // Index places the event inside its trigger list; together with the list's position in
        // triggerItems it locates the event when the memento is used.
        var index = oEventWrapper.Index;
        // Direct cast, so a non-calendar wrapper throws here rather than producing a partial
        // memento.
        var eventCalendarWrapper = (EventCalendarWrapper)oEventWrapper.Wrapper;
        // Arguments are positional and must stay in the order the CalendarRecurrenceMemento
        // constructor expects. The monthly strings need two checks: first that TypeWrapper is
        // CalendarMonthly, then which variant MthlyTypeWrapper holds. CalendarMonthlyDays supplies
        // one string (SelectedDays) and CalendarMonthlyOn supplies two (Occurence_Days,
        // Occurence_On); the variant that is not active yields "".
        var memento = new CalendarRecurrenceMemento(triggerItems.IndexOf(TriggersList), index,
            eventCalendarWrapper.rdTpMonthlyDl, eventCalendarWrapper.rdTpMonthlyWl, eventCalendarWrapper.rdTpMonthlyMl,
            eventCalendarWrapper.TypeWrapper is CalendarDaily
                ? ((CalendarDaily)eventCalendarWrapper.TypeWrapper).recurEvery_Days
                : 0,
            eventCalendarWrapper.TypeWrapper is CalendarWeekly
                ? ((CalendarWeekly)eventCalendarWrapper.TypeWrapper).recurEvery_Weeks
                : 0,
            eventCalendarWrapper.TypeWrapper is CalendarWeekly
                ? ((CalendarWeekly)eventCalendarWrapper.TypeWrapper).SelectedDays
                : "",
            eventCalendarWrapper.TypeWrapper is CalendarMonthly
                ? ((CalendarMonthly)eventCalendarWrapper.TypeWrapper).rdTpMonthlyDays
                : 0,
            eventCalendarWrapper.TypeWrapper is CalendarMonthly
                ? ((CalendarMonthly)eventCalendarWrapper.TypeWrapper).rdTpMonthlyOn
                : 0,
            eventCalendarWrapper.TypeWrapper is CalendarMonthly
                ? ((CalendarMonthly)eventCalendarWrapper.TypeWrapper).SelectedMonths
                : "",
            eventCalendarWrapper.TypeWrapper is CalendarMonthly &&
            ((CalendarMonthly)eventCalendarWrapper.TypeWrapper).MthlyTypeWrapper is CalendarMonthlyDays
                ? ((CalendarMonthlyDays)((CalendarMonthly)eventCalendarWrapper.TypeWrapper).MthlyTypeWrapper)
                .SelectedDays
                : "",
            eventCalendarWrapper.TypeWrapper is CalendarMonthly &&
            ((CalendarMonthly)eventCalendarWrapper.TypeWrapper).MthlyTypeWrapper is CalendarMonthlyOn
                ? ((CalendarMonthlyOn)((CalendarMonthly)eventCalendarWrapper.TypeWrapper).MthlyTypeWrapper)
                .Occurence_Days
                : "",
            eventCalendarWrapper.TypeWrapper is CalendarMonthly &&
            ((CalendarMonthly)eventCalendarWrapper.TypeWrapper).MthlyTypeWrapper is CalendarMonthlyOn
                ? ((CalendarMonthlyOn)((CalendarMonthly)eventCalendarWrapper.TypeWrapper).MthlyTypeWrapper)
                .Occurence_On
                : "");
        // The push comes only after every value has been read, so the memento reflects the state
        // at this moment; storing and restoring are left to PushEventMemento.
        PushEventMemento(memento);
    }

    /// <summary>
    /// Narrow snapshot of the daily repeat count alone. The cast to CalendarDaily throws if another
    /// type is active, so call this only while the daily type is selected.
    /// </summary>
    public void PushCalendarCDlRecurEveryDaysMemento(EventsWrapper oEventWrapper)
    {
        var index = oEventWrapper.Index;
        // Both wrapper casts are done inline; unlike the wide snapshot there is no type check, so
        // the 0 fallback used there never applies here.
        var memento = new DailyRecurrenceMemento(triggerItems.IndexOf(TriggersList), index,
            ((CalendarDaily)((EventCalendarWrapper)oEventWrapper.Wrapper).TypeWrapper).recurEvery_Days);
        PushEventMemento(memento);
    }

    /// <summary>
    /// Narrow snapshot of the weekly repeat count; requires TypeWrapper to be CalendarWeekly,
    /// otherwise the cast throws.
    /// </summary>
    public void PushCalendarRecurEveryWeeksMemento(EventsWrapper oEventWrapper)
    {
        var index = oEventWrapper.Index;
        var memento = new WeeklyRecurrenceMemento(triggerItems.IndexOf(TriggersList), index,
            ((CalendarWeekly)((EventCalendarWrapper)oEventWrapper.Wrapper).TypeWrapper).recurEvery_Weeks);
        PushEventMemento(memento);
    }

    /// <summary>
    /// Captures the weekday flags one by one rather than as the SelectedDays string used by the
    /// wide snapshot. Every argument repeats the same double cast, so any change to the wrapper
    /// path must be made in all seven.
    /// </summary>
    public void PushCalendarCWlWeekDaysMemento(EventsWrapper oEventWrapper)
    {
        var index = oEventWrapper.Index;
        // The seven flags go in order weekDay1 through weekDay7; WeeklyCalendarState takes them
        // positionally, so reordering them would shift each flag onto a different day slot.
        var memento = new WeeklyCalendarState(triggerItems.IndexOf(TriggersList), index,
            ((CalendarWeekly)((EventCalendarWrapper)oEventWrapper.Wrapper).TypeWrapper).weekDay1,
            ((CalendarWeekly)((EventCalendarWrapper)oEventWrapper.Wrapper).TypeWrapper).weekDay2,
            ((CalendarWeekly)((EventCalendarWrapper)oEventWrapper.Wrapper).TypeWrapper).weekDay3,
            ((CalendarWeekly)((EventCalendarWrapper)oEventWrapper.Wrapper).TypeWrapper).weekDay4,
            ((CalendarWeekly)((EventCalendarWrapper)oEventWrapper.Wrapper).TypeWrapper).weekDay5,
            ((CalendarWeekly)((EventCalendarWrapper)oEventWrapper.Wrapper).TypeWrapper).weekDay6,
            ((CalendarWeekly)((EventCalendarWrapper)oEventWrapper.Wrapper).TypeWrapper).weekDay7);
        PushEventMemento(memento);
    }

    /// <summary>
    /// Captures the month check flags of a CalendarMonthly trigger; the cast throws if the monthly
    /// type is not active.
    /// </summary>
    public void PushCalendarCMlMonthesMemento(EventsWrapper oEventWrapper)
    {
        var index = oEventWrapper.Index;
        // Twelve flags passed in calendar order, January first; MonthlyCalendarState depends on
        // this order to map each value back to its month.
        var memento = new MonthlyCalendarState(triggerItems.IndexOf(TriggersList), index,
            ((CalendarMonthly)((EventCalendarWrapper)oEventWrapper.Wrapper).TypeWrapper).cbJan,
            ((CalendarMonthly)((EventCalendarWrapper)oEventWrapper.Wrapper).TypeWrapper).cbFeb,
            ((CalendarMonthly)((EventCalendarWrapper)oEventWrapper.Wrapper).TypeWrapper).cbMar,
            ((CalendarMonthly)((EventCalendarWrapper)oEventWrapper.Wrapper).TypeWrapper).cbApr,
            ((CalendarMonthly)((EventCalendarWrapper)oEventWrapper.Wrapper).TypeWrapper).cbMay,
            ((CalendarMonthly)((EventCalendarWrapper)oEventWrapper.Wrapper).TypeWrapper).cbJun,
            ((CalendarMonthly)((EventCalendarWrapper)oEventWrapper.Wrapper).TypeWrapper).cbJul,
            ((CalendarMonthly)((EventCalendarWrapper)oEventWrapper.Wrapper).TypeWrapper).cbAug,
            ((CalendarMonthly)((EventCalendarWrapper)oEventWrapper.Wrapper).TypeWrapper).cbSep,
            ((CalendarMonthly)((EventCalendarWrapper)oEventWrapper.Wrapper).TypeWrapper).cbOct,
            ((CalendarMonthly)((EventCalendarWrapper)oEventWrapper.Wrapper).TypeWrapper).cbNov,
            ((CalendarMonthly)((EventCalendarWrapper)oEventWrapper.Wrapper).TypeWrapper).cbDec);
        PushEventMemento(memento);
    }

    /// <summary>
    /// Captures the monthly mode values and the strings of whichever monthly variant is active. For
    /// example, with CalendarMonthlyOn active, SelectedDays becomes "" while Occurence_Days and
    /// Occurence_On carry their values; with CalendarMonthlyDays active the opposite holds.
    /// </summary>
    public void PushCalendarMlRDTypeMonthlyMemento(EventsWrapper oEventWrapper)
    {
        var index = oEventWrapper.Index;
        // Cast once into a local so the variant checks below reuse it; this throws if TypeWrapper
        // is not CalendarMonthly.
        var calendarMonthly = (CalendarMonthly)((EventCalendarWrapper)oEventWrapper.Wrapper).TypeWrapper;
        // Unlike the wide snapshot, the daily and weekly fields and the month selection are not
        // included, so this memento covers only the monthly mode and its variant strings.
        var memento = new MonthlyRecurrenceState(triggerItems.IndexOf(TriggersList), index,
            calendarMonthly.rdTpMonthlyDays, calendarMonthly.rdTpMonthlyOn,
            calendarMonthly.MthlyTypeWrapper is CalendarMonthlyDays
                ? ((CalendarMonthlyDays)calendarMonthly.MthlyTypeWrapper).SelectedDays
                : "",
            calendarMonthly.MthlyTypeWrapper is CalendarMonthlyOn
                ? ((CalendarMonthlyOn)calendarMonthly.MthlyTypeWrapper).Occurence_Days
                : "",
            calendarMonthly.MthlyTypeWrapper is CalendarMonthlyOn
                ? ((CalendarMonthlyOn)calendarMonthly.MthlyTypeWrapper).Occurence_On
                : "");
        PushEventMemento(memento);
    }

    /// <summary>
    /// Captures the day-of-month flags; requires the monthly type with the CalendarMonthlyDays
    /// variant, and either cast throws otherwise.
    /// </summary>
    public void PushCalendarMlDaysMemento(EventsWrapper oEventWrapper)
    {
        var index = oEventWrapper.Index;
        // Thirty-one flags passed in order cbDay1 to cbDay31. MonthlyDaysMemento takes them
        // positionally, so the order must match its constructor.
        var memento = new MonthlyDaysMemento(triggerItems.IndexOf(TriggersList), index,
            ((CalendarMonthlyDays)((CalendarMonthly)((EventCalendarWrapper)oEventWrapper.Wrapper).TypeWrapper)
                .MthlyTypeWrapper).cbDay1,
            ((CalendarMonthlyDays)((CalendarMonthly)((EventCalendarWrapper)oEventWrapper.Wrapper).TypeWrapper)
                .MthlyTypeWrapper).cbDay2,
            ((CalendarMonthlyDays)((CalendarMonthly)((EventCalendarWrapper)oEventWrapper.Wrapper).TypeWrapper)
                .MthlyTypeWrapper).cbDay3,
            ((CalendarMonthlyDays)((CalendarMonthly)((EventCalendarWrapper)oEventWrapper.Wrapper).TypeWrapper)
                .MthlyTypeWrapper).cbDay4,
            ((CalendarMonthlyDays)((CalendarMonthly)((EventCalendarWrapper)oEventWrapper.Wrapper).TypeWrapper)
                .MthlyTypeWrapper).cbDay5,
            ((CalendarMonthlyDays)((CalendarMonthly)((EventCalendarWrapper)oEventWrapper.Wrapper).TypeWrapper)
                .MthlyTypeWrapper).cbDay6,
            ((CalendarMonthlyDays)((CalendarMonthly)((EventCalendarWrapper)oEventWrapper.Wrapper).TypeWrapper)
                .MthlyTypeWrapper).cbDay7,
            ((CalendarMonthlyDays)((CalendarMonthly)((EventCalendarWrapper)oEventWrapper.Wrapper).TypeWrapper)
                .MthlyTypeWrapper).cbDay8,
            ((CalendarMonthlyDays)((CalendarMonthly)((EventCalendarWrapper)oEventWrapper.Wrapper).TypeWrapper)
                .MthlyTypeWrapper).cbDay9,
            ((CalendarMonthlyDays)((CalendarMonthly)((EventCalendarWrapper)oEventWrapper.Wrapper).TypeWrapper)
                .MthlyTypeWrapper).cbDay10,
            ((CalendarMonthlyDays)((CalendarMonthly)((EventCalendarWrapper)oEventWrapper.Wrapper).TypeWrapper)
                .MthlyTypeWrapper).cbDay11,
            ((CalendarMonthlyDays)((CalendarMonthly)((EventCalendarWrapper)oEventWrapper.Wrapper).TypeWrapper)
                .MthlyTypeWrapper).cbDay12,
            ((CalendarMonthlyDays)((CalendarMonthly)((EventCalendarWrapper)oEventWrapper.Wrapper).TypeWrapper)
                .MthlyTypeWrapper).cbDay13,
            ((CalendarMonthlyDays)((CalendarMonthly)((EventCalendarWrapper)oEventWrapper.Wrapper).TypeWrapper)
                .MthlyTypeWrapper).cbDay14,
            ((CalendarMonthlyDays)((CalendarMonthly)((EventCalendarWrapper)oEventWrapper.Wrapper).TypeWrapper)
                .MthlyTypeWrapper).cbDay15,
            ((CalendarMonthlyDays)((CalendarMonthly)((EventCalendarWrapper)oEventWrapper.Wrapper).TypeWrapper)
                .MthlyTypeWrapper).cbDay16,
            ((CalendarMonthlyDays)((CalendarMonthly)((EventCalendarWrapper)oEventWrapper.Wrapper).TypeWrapper)
                .MthlyTypeWrapper).cbDay17,
            ((CalendarMonthlyDays)((CalendarMonthly)((EventCalendarWrapper)oEventWrapper.Wrapper).TypeWrapper)
                .MthlyTypeWrapper).cbDay18,
            ((CalendarMonthlyDays)((CalendarMonthly)((EventCalendarWrapper)oEventWrapper.Wrapper).TypeWrapper)
                .MthlyTypeWrapper).cbDay19,
            ((CalendarMonthlyDays)((CalendarMonthly)((EventCalendarWrapper)oEventWrapper.Wrapper).TypeWrapper)
                .MthlyTypeWrapper).cbDay20,
            ((CalendarMonthlyDays)((CalendarMonthly)((EventCalendarWrapper)oEventWrapper.Wrapper).TypeWrapper)
                .MthlyTypeWrapper).cbDay21,
            ((CalendarMonthlyDays)((CalendarMonthly)((EventCalendarWrapper)oEventWrapper.Wrapper).TypeWrapper)
                .MthlyTypeWrapper).cbDay22,
            ((CalendarMonthlyDays)((CalendarMonthly)((EventCalendarWrapper)oEventWrapper.Wrapper).TypeWrapper)
                .MthlyTypeWrapper).cbDay23,
            ((CalendarMonthlyDays)((CalendarMonthly)((EventCalendarWrapper)oEventWrapper.Wrapper).TypeWrapper)
                .MthlyTypeWrapper).cbDay24,
            ((CalendarMonthlyDays)((CalendarMonthly)((EventCalendarWrapper)oEventWrapper.Wrapper).TypeWrapper)
                .MthlyTypeWrapper).cbDay25,
            ((CalendarMonthlyDays)((CalendarMonthly)((EventCalendarWrapper)oEventWrapper.Wrapper).TypeWrapper)
                .MthlyTypeWrapper).cbDay26,
            ((CalendarMonthlyDays)((CalendarMonthly)((EventCalendarWrapper)oEventWrapper.Wrapper).TypeWrapper)
                .MthlyTypeWrapper).cbDay27,
            ((CalendarMonthlyDays)((CalendarMonthly)((EventCalendarWrapper)oEventWrapper.Wrapper).TypeWrapper)
                .MthlyTypeWrapper).cbDay28,
            ((CalendarMonthlyDays)((CalendarMonthly)((EventCalendarWrapper)oEventWrapper.Wrapper).TypeWrapper)
                .MthlyTypeWrapper).cbDay29,
            ((CalendarMonthlyDays)((CalendarMonthly)((EventCalendarWrapper)oEventWrapper.Wrapper).TypeWrapper)
                .MthlyTypeWrapper).cbDay30,
            ((CalendarMonthlyDays)((CalendarMonthly)((EventCalendarWrapper)oEventWrapper.Wrapper).TypeWrapper)
                .MthlyTypeWrapper).cbDay31);
        PushEventMemento(memento);
    }

    /// <summary>
    /// Captures the ordinal flags of the CalendarMonthlyOn variant; the casts throw if the monthly
    /// type or this variant is not active.
    /// </summary>
    public void PushCalendarMlDaysOnMemento(EventsWrapper oEventWrapper)
    {
        var index = oEventWrapper.Index;
        // Five flags passed in the order first, second, third, fourth, last. MonthlyOrdinalMemento
        // takes them positionally, so swapping two would restore them to the wrong ordinal.
        var memento = new MonthlyOrdinalMemento(triggerItems.IndexOf(TriggersList), index,
            ((CalendarMonthlyOn)((CalendarMonthly)((EventCalendarWrapper)oEventWrapper.Wrapper).TypeWrapper)
                .MthlyTypeWrapper).cbFirst,
            ((CalendarMonthlyOn)((CalendarMonthly)((EventCalendarWrapper)oEventWrapper.Wrapper).TypeWrapper)
                .MthlyTypeWrapper).cbSecond,
            ((CalendarMonthlyOn)((CalendarMonthly)((EventCalendarWrapper)oEventWrapper.Wrapper).TypeWrapper)
                .MthlyTypeWrapper).cbThird,
            ((CalendarMonthlyOn)((CalendarMonthly)((EventCalendarWrapper)oEventWrapper.Wrapper).TypeWrapper)
                .MthlyTypeWrapper).cbFourth,
            ((CalendarMonthlyOn)((CalendarMonthly)((EventCalendarWrapper)oEventWrapper.Wrapper).TypeWrapper)
                .MthlyTypeWrapper).cbLast);
        // Pushed through the same PushEventMemento path as every other snapshot in this file.
        PushEventMemento(memento);
    }
}
