/*
 * Undoes or redoes changes to the five ordinal check box values, first through last, of a monthly
 * calendar event row. Restore finds the row through the state list and walks from the row's
 * wrapper to the calendar, monthly and monthly-on objects. It swaps the stored values in and
 * returns a memento with the old ones.
 */
using System.Collections;
using EventsEditor.Controls;
using EventsEditor.Mementos;

namespace Mementos.MonthlyOrdinal
{
    class MonthlyOrdinalMemento : EventsMemento
    {
        private int index;
        private int selectedRowIndex;
        /// <summary>
        /// Each of the five values is copied as a whole int, and the memento does not check their
        /// range.
        /// </summary>
        private int cbFirst;
        private int cbSecond;
        private int cbThird;
        private int cbFourth;
        private int cbLast;

        public MonthlyOrdinalMemento(int index, int selectedRowIndex, int cbFirst,
            int cbSecond, int cbThird, int cbFourth, int cbLast)
        {
            this.index = index;
            this.selectedRowIndex = selectedRowIndex;
            this.cbFirst = cbFirst;
            this.cbSecond = cbSecond;
            this.cbThird = cbThird;
            this.cbFourth = cbFourth;
            this.cbLast = cbLast;
        }

        /// <summary>
        /// The row must be a calendar event whose monthly type is the monthly-on form. Otherwise an
        /// "as" cast in the chain yields null and the property access throws.
        /// </summary>
        public override Memento.IMemento<ArrayList> Restore(ArrayList state)
        {
            EventsWrapper eventsWrapper = (((state[index] as System.Windows.Controls.ListBox).ItemsSource as WPFHelpers.DataVirtualization.VirtualizingCollection<EventsEditor.Controls.EventsWrapper>)[selectedRowIndex].Data as EventsWrapper);
            // All five old values are read before any is written, so the returned memento holds
            // the full prior set rather than a mix of old and new.
            MonthlyOrdinalMemento foo = new MonthlyOrdinalMemento(index, selectedRowIndex, (((eventsWrapper.Wrapper as EventCalendarWrapper).TypeWrapper as CalendarMonthly).MthlyTypeWrapper as CalendarMonthlyOn).cbFirst, (((eventsWrapper.Wrapper as EventCalendarWrapper).TypeWrapper as CalendarMonthly).MthlyTypeWrapper as CalendarMonthlyOn).cbSecond, (((eventsWrapper.Wrapper as EventCalendarWrapper).TypeWrapper as CalendarMonthly).MthlyTypeWrapper as CalendarMonthlyOn).cbThird, (((eventsWrapper.Wrapper as EventCalendarWrapper).TypeWrapper as CalendarMonthly).MthlyTypeWrapper as CalendarMonthlyOn).cbFourth, (((eventsWrapper.Wrapper as EventCalendarWrapper).TypeWrapper as CalendarMonthly).MthlyTypeWrapper as CalendarMonthlyOn).cbLast);
            (((eventsWrapper.Wrapper as EventCalendarWrapper).TypeWrapper as CalendarMonthly).MthlyTypeWrapper as CalendarMonthlyOn).cbFirst = cbFirst;
            (((eventsWrapper.Wrapper as EventCalendarWrapper).TypeWrapper as CalendarMonthly).MthlyTypeWrapper as CalendarMonthlyOn).cbSecond = cbSecond;
            (((eventsWrapper.Wrapper as EventCalendarWrapper).TypeWrapper as CalendarMonthly).MthlyTypeWrapper as CalendarMonthlyOn).cbThird = cbThird;
            (((eventsWrapper.Wrapper as EventCalendarWrapper).TypeWrapper as CalendarMonthly).MthlyTypeWrapper as CalendarMonthlyOn).cbFourth = cbFourth;
            (((eventsWrapper.Wrapper as EventCalendarWrapper).TypeWrapper as CalendarMonthly).MthlyTypeWrapper as CalendarMonthlyOn).cbLast = cbLast;
            
            return foo;
        }
    }
}
