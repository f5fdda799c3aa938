/*
 * Three snapshot classes that save and restore the calendar settings of one event shown in a
 * virtualized list box. Each snapshot stores where to find the event (a position in a locator list
 * and an item index) and the values to put back. Restore finds the event's calendar wrapper and
 * first copies its current values into a new snapshot of the same class. It then writes the stored
 * values back and returns the new snapshot. Calling Restore on that returned snapshot puts the
 * overwritten values back, so an undo can be reversed in the same way.
 */
using System.Collections;
using System.Windows.Controls;
using Memento;

using EventsEditor.Controls;
using EventsEditor.Mementos;
using WPFHelpers.DataVirtualization;

namespace WeeklyCalendarMementos
{
    /// <summary>
    /// Snapshot of the seven weekday values held by a weekly calendar wrapper.
    /// </summary>
    class WeeklyCalendarState : EventsMemento
    {
        /// <summary>
        /// Position in the locator list of a ListBox whose ItemsSource must be a
        /// VirtualizingCollection of EventsWrapper; _index is the item's position within that
        /// collection.
        /// </summary>
        private int _mainindex;
        private int _index;
        /// <summary>
        /// Weekday values are stored exactly as given, with no range or consistency checks.
        /// </summary>
        private int _weekDay1;
        private int _weekDay2;
        private int _weekDay3;
        private int _weekDay4;
        private int _weekDay5;
        private int _weekDay6;
        private int _weekDay7;

        public WeeklyCalendarState(int mainindex, int index, int weekDay1, int weekDay2, int weekDay3, int weekDay4, int weekDay5, int weekDay6, int weekDay7)
        {
            _mainindex = mainindex;
            _index = index;
            _weekDay1 = weekDay1;
            _weekDay2 = weekDay2;
            _weekDay3 = weekDay3;
            _weekDay4 = weekDay4;
            _weekDay5 = weekDay5;
            _weekDay6 = weekDay6;
            _weekDay7 = weekDay7;
        }

        /// <summary>
        /// Each cast in the lookup chain throws InvalidCastException if the located control or
        /// wrapper is of another type, for example when the event's calendar type is no longer
        /// weekly. An out-of-range _mainindex throws from the ArrayList indexer before anything is
        /// changed.
        /// </summary>
        public override Memento.IMemento<ArrayList> Restore(ArrayList locator)
        {
            // Goes from the locator entry to the ListBox, its virtualized source, the item at
            // _index, and then that item's Data.
            EventsWrapper _eventwrapper = ((VirtualizingCollection<EventsWrapper>)((ListBox)locator[_mainindex]).ItemsSource)[_index].Data;
            
            // The current values must be read before the stored ones are written. In the other
            // order the returned snapshot would equal this one and reversing it would do nothing.
            // For example, if weekDay1 is stored as 1 and is currently 0, the result holds 0 and
            // the wrapper ends up with 1.
            WeeklyCalendarState weeklymemento = new WeeklyCalendarState(_mainindex,
                                               _index,
                                               ((CalendarWeekly)((EventCalendarWrapper)_eventwrapper.Wrapper).TypeWrapper).weekDay1,
                                               ((CalendarWeekly)((EventCalendarWrapper)_eventwrapper.Wrapper).TypeWrapper).weekDay2,
                                               ((CalendarWeekly)((EventCalendarWrapper)_eventwrapper.Wrapper).TypeWrapper).weekDay3,
                                               ((CalendarWeekly)((EventCalendarWrapper)_eventwrapper.Wrapper).TypeWrapper).weekDay4,
                                               ((CalendarWeekly)((EventCalendarWrapper)_eventwrapper.Wrapper).TypeWrapper).weekDay5,
                                               ((CalendarWeekly)((EventCalendarWrapper)_eventwrapper.Wrapper).TypeWrapper).weekDay6,
                                               ((CalendarWeekly)((EventCalendarWrapper)_eventwrapper.Wrapper).TypeWrapper).weekDay7);

            ((CalendarWeekly)((EventCalendarWrapper)_eventwrapper.Wrapper).TypeWrapper).weekDay1 = _weekDay1;
            ((CalendarWeekly)((EventCalendarWrapper)_eventwrapper.Wrapper).TypeWrapper).weekDay2 = _weekDay2;
            ((CalendarWeekly)((EventCalendarWrapper)_eventwrapper.Wrapper).TypeWrapper).weekDay3 = _weekDay3;
            ((CalendarWeekly)((EventCalendarWrapper)_eventwrapper.Wrapper).TypeWrapper).weekDay4 = _weekDay4;
            ((CalendarWeekly)((EventCalendarWrapper)_eventwrapper.Wrapper).TypeWrapper).weekDay5 = _weekDay5;
            ((CalendarWeekly)((EventCalendarWrapper)_eventwrapper.Wrapper).TypeWrapper).weekDay6 = _weekDay6;
            ((CalendarWeekly)((EventCalendarWrapper)_eventwrapper.Wrapper).TypeWrapper).weekDay7 = _weekDay7;
            
            // The returned snapshot keeps the same _mainindex and _index, so it targets the same
            // list item.
            return weeklymemento;
        }
    }
}

namespace MonthlyCalendarMementos
{
    /// <summary>
    /// Snapshot of the twelve month values held by a monthly calendar wrapper, found the same way
    /// as the weekly snapshot.
    /// </summary>
    class MonthlyCalendarState  : EventsMemento
    {

        private int _mainindex;
        private int _index;
        private int _cbJan;
        private int _cbFeb;
        private int _cbMar;
        private int _cbApr;
        private int _cbMay;
        private int _cbJun;
        private int _cbJul;
        private int _cbAug;
        private int _cbSep;
        private int _cbOct;
        private int _cbNov;
        private int _cbDec;

        public MonthlyCalendarState(int mainindex, int index,
                                int cbJan, int cbFeb, int cbMar,
                                int cbApr, int cbMay, int cbJun,
                                int cbJul, int cbAug, int cbSep,
                                int cbOct, int cbNov, int cbDec)
        {
            _mainindex = mainindex;
            _index = index;
            _cbJan = cbJan;
            _cbFeb = cbFeb;
            _cbMar = cbMar;
            _cbApr = cbApr;
            _cbMay = cbMay;
            _cbJun = cbJun;
            _cbJul = cbJul;
            _cbAug = cbAug;
            _cbSep = cbSep;
            _cbOct = cbOct;
            _cbNov = cbNov;
            _cbDec = cbDec;
        }

        /// <summary>
        /// Works like the weekly Restore but casts TypeWrapper to CalendarMonthly, so it throws
        /// InvalidCastException if the event has since been switched to another calendar type.
        /// </summary>
        public override IMemento<ArrayList> Restore(ArrayList locator)
        {
            EventsWrapper _eventwrapper = ((VirtualizingCollection<EventsWrapper>)((ListBox)locator[_mainindex]).ItemsSource)[_index].Data;
            
            
            // Captures all twelve current values before any are overwritten, for the same reason
            // as in the weekly snapshot.
            MonthlyCalendarState monthlymemento = new MonthlyCalendarState(_mainindex, _index,
                                                   ((CalendarMonthly)((EventCalendarWrapper)_eventwrapper.Wrapper).TypeWrapper).cbJan,
                                                   ((CalendarMonthly)((EventCalendarWrapper)_eventwrapper.Wrapper).TypeWrapper).cbFeb,
                                                   ((CalendarMonthly)((EventCalendarWrapper)_eventwrapper.Wrapper).TypeWrapper).cbMar,
                                                   ((CalendarMonthly)((EventCalendarWrapper)_eventwrapper.Wrapper).TypeWrapper).cbApr,
                                                   ((CalendarMonthly)((EventCalendarWrapper)_eventwrapper.Wrapper).TypeWrapper).cbMay,
                                                   ((CalendarMonthly)((EventCalendarWrapper)_eventwrapper.Wrapper).TypeWrapper).cbJun,
                                                   ((CalendarMonthly)((EventCalendarWrapper)_eventwrapper.Wrapper).TypeWrapper).cbJul,
                                                   ((CalendarMonthly)((EventCalendarWrapper)_eventwrapper.Wrapper).TypeWrapper).cbAug,
                                                   ((CalendarMonthly)((EventCalendarWrapper)_eventwrapper.Wrapper).TypeWrapper).cbSep,
                                                   ((CalendarMonthly)((EventCalendarWrapper)_eventwrapper.Wrapper).TypeWrapper).cbOct,
                                                   ((CalendarMonthly)((EventCalendarWrapper)_eventwrapper.Wrapper).TypeWrapper).cbNov,
                                                   ((CalendarMonthly)((EventCalendarWrapper)_eventwrapper.Wrapper).TypeWrapper).cbDec);


            ((CalendarMonthly)((EventCalendarWrapper)_eventwrapper.Wrapper).TypeWrapper).cbJan = _cbJan;
            ((CalendarMonthly)((EventCalendarWrapper)_eventwrapper.Wrapper).TypeWrapper).cbFeb = _cbFeb;
            ((CalendarMonthly)((EventCalendarWrapper)_eventwrapper.Wrapper).TypeWrapper).cbMar = _cbMar;
            ((CalendarMonthly)((EventCalendarWrapper)_eventwrapper.Wrapper).TypeWrapper).cbApr = _cbApr;
            ((CalendarMonthly)((EventCalendarWrapper)_eventwrapper.Wrapper).TypeWrapper).cbMay = _cbMay;
            ((CalendarMonthly)((EventCalendarWrapper)_eventwrapper.Wrapper).TypeWrapper).cbJun = _cbJun;
            ((CalendarMonthly)((EventCalendarWrapper)_eventwrapper.Wrapper).TypeWrapper).cbJul = _cbJul;
            ((CalendarMonthly)((EventCalendarWrapper)_eventwrapper.Wrapper).TypeWrapper).cbAug = _cbAug;
            ((CalendarMonthly)((EventCalendarWrapper)_eventwrapper.Wrapper).TypeWrapper).cbSep = _cbSep;
            ((CalendarMonthly)((EventCalendarWrapper)_eventwrapper.Wrapper).TypeWrapper).cbOct = _cbOct;
            ((CalendarMonthly)((EventCalendarWrapper)_eventwrapper.Wrapper).TypeWrapper).cbNov = _cbNov;
            ((CalendarMonthly)((EventCalendarWrapper)_eventwrapper.Wrapper).TypeWrapper).cbDec = _cbDec;

            // The returned snapshot holds the months as they were before this call.
            return monthlymemento;

        }
    }
}

namespace MonthlyRecurrenceMementos
{
    /// <summary>
    /// Snapshot of the monthly recurrence mode (two int values) and of the day and occurrence
    /// strings for the monthly subtype.
    /// </summary>
    class MonthlyRecurrenceState : EventsMemento
    {

        private int _mainindex;
        private int _index;
        private int _rdTpMonthlyDays;
        private int _rdTpMonthlyOn;
        /// <summary>
        /// Declared as object but only ever set from string parameters, so the casts to string in
        /// Restore succeed, and a null value stays null.
        /// </summary>
        private object _daysofweek;
        private object _occurenceDays;
        private object _occurenceOn;

        /// <summary>
        /// Only the strings for the subtype active at capture time hold real data; the caller
        /// passes the others as given.
        /// </summary>
        public MonthlyRecurrenceState(
                                int mainindex,
                                int index,
                                int rdTpMonthlyDays,
                                int rdTpMonthlyOn,
                                string daysofweek,
                                string occurenceDays,
                                string occurenceOn)
        {

            _mainindex = mainindex;
            _index = index;
            _rdTpMonthlyDays = rdTpMonthlyDays;
            _rdTpMonthlyOn = rdTpMonthlyOn;
            _daysofweek = daysofweek;
            _occurenceDays = occurenceDays;
            _occurenceOn = occurenceOn;

        }

        public override IMemento<ArrayList> Restore(ArrayList locator)
        {
            EventsWrapper _eventwrapper = ((VirtualizingCollection<EventsWrapper>)((ListBox)locator[_mainindex]).ItemsSource)[_index].Data;
            // The monthly wrapper is cast once and reused, unlike the repeated casts in the other
            // two snapshots.
            CalendarMonthly _monthlyWrapper = (CalendarMonthly)((EventCalendarWrapper)_eventwrapper.Wrapper).TypeWrapper;

            // For the subtype that is not active, an empty string is recorded in place of its
            // values. If MthlyTypeWrapper is neither subtype, all three strings are empty.
            MonthlyRecurrenceState monthlytypememento = new MonthlyRecurrenceState(_mainindex, _index,
                                                    _monthlyWrapper.rdTpMonthlyDays,
                                                    _monthlyWrapper.rdTpMonthlyOn,
                                                    _monthlyWrapper.MthlyTypeWrapper is CalendarMonthlyDays ? ((CalendarMonthlyDays)_monthlyWrapper.MthlyTypeWrapper).SelectedDays : "",
                                                    _monthlyWrapper.MthlyTypeWrapper is CalendarMonthlyOn ? ((CalendarMonthlyOn)_monthlyWrapper.MthlyTypeWrapper).Occurence_Days : "",
                                                    _monthlyWrapper.MthlyTypeWrapper is CalendarMonthlyOn ? ((CalendarMonthlyOn)_monthlyWrapper.MthlyTypeWrapper).Occurence_On : "");

            // The mode values are restored before the subtype strings, so the subtype check below
            // sees the state after any change made by CalendarMthlyChanged.
            _monthlyWrapper.rdTpMonthlyDays = _rdTpMonthlyDays;
            _monthlyWrapper.rdTpMonthlyOn = _rdTpMonthlyOn;
            // CalendarMthlyChanged(0) is called only when both stored mode values are 0; any other
            // combination leaves MthlyTypeWrapper as it is.
            if (_rdTpMonthlyDays == 0 && _rdTpMonthlyOn == 0)
            {
                _monthlyWrapper.CalendarMthlyChanged(0);
            }
            // The strings are parsed into whichever subtype is present now. If it differs from the
            // subtype at capture time, the parser receives the empty string recorded for it. If
            // neither subtype is present, no strings are restored.
            if (_monthlyWrapper.MthlyTypeWrapper is CalendarMonthlyDays)
            {
                ((CalendarMonthlyDays)_monthlyWrapper.MthlyTypeWrapper).ParseStrSelectedDays((string)_daysofweek);
                // This early return yields the same object as the final return; it only skips the
                // CalendarMonthlyOn branch.
                return monthlytypememento;
            }
            else if (_monthlyWrapper.MthlyTypeWrapper is CalendarMonthlyOn)
            {
                ((CalendarMonthlyOn)_monthlyWrapper.MthlyTypeWrapper).ParseOccurrenceDaysStr((string)_occurenceDays);
                ((CalendarMonthlyOn)_monthlyWrapper.MthlyTypeWrapper).ParseOccurrenceOnStr((string)_occurenceOn);
            }

            // Reached when the subtype is CalendarMonthlyOn or neither subtype; in every case the
            // result holds the state from before this call.
            return monthlytypememento;

        }
    }
}
