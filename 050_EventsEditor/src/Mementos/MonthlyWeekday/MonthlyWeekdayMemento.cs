/*
 * Undoes or redoes changes to the seven weekday check box values of a monthly calendar event row.
 * Like the other event mementos, it identifies a list box by its position in the state list and a
 * row by its index in that list box's virtualizing item source. Restore swaps its stored weekday
 * values into the row's monthly-on settings and returns a memento with the values that were there,
 * so undo and redo alternate by calling Restore on each result.
 */
using System.Collections;
using EventsEditor.Controls;
using EventsEditor.Mementos;


namespace Mementos.MonthlyWeekday
{
    class MonthlyWeekdayMemento : EventsMemento
    {
        private int index;
        private int selectedRowIndex;
        /// <summary>
        /// One int per weekday, Sunday through Saturday, in the same order as the constructor
        /// parameters.
        /// </summary>
        private int cbSunday;
        private int cbMonday;
        private int cbTuesday;
        private int cbWednesday;
        private int cbThursday;
        private int cbFriday;
        private int cbSaturday;

        public MonthlyWeekdayMemento(int index, int selectedRowIndex, int cbSunday, int cbMonday, int cbTuesday,
            int cbWednesday, int cbThursday, int cbFriday, int cbSaturday)
        {
            this.index = index;
            this.selectedRowIndex = selectedRowIndex;
            this.cbSunday = cbSunday;
            this.cbMonday = cbMonday;
            this.cbTuesday = cbTuesday;
            this.cbWednesday = cbWednesday;
            this.cbThursday = cbThursday;
            this.cbFriday = cbFriday;
            this.cbSaturday = cbSaturday;
        }

        /// <summary>
        /// The row's wrapper chain must go calendar, then monthly, then monthly-on. Any other event
        /// type breaks the cast chain, and the first property access throws.
        /// </summary>
        public override Memento.IMemento<ArrayList> Restore(ArrayList state)
        {
            EventsWrapper eventsWrapper = (((state[index] as System.Windows.Controls.ListBox).ItemsSource as WPFHelpers.DataVirtualization.VirtualizingCollection<EventsEditor.Controls.EventsWrapper>)[selectedRowIndex].Data as EventsWrapper);
            // All seven current values are read first. Writing any of them earlier would make the
            // returned memento capture new values instead of old ones.
            MonthlyWeekdayMemento foo = new MonthlyWeekdayMemento(index, selectedRowIndex, (((eventsWrapper.Wrapper as EventCalendarWrapper).TypeWrapper as CalendarMonthly).MthlyTypeWrapper as CalendarMonthlyOn).cbSunday, (((eventsWrapper.Wrapper as EventCalendarWrapper).TypeWrapper as CalendarMonthly).MthlyTypeWrapper as CalendarMonthlyOn).cbMonday, (((eventsWrapper.Wrapper as EventCalendarWrapper).TypeWrapper as CalendarMonthly).MthlyTypeWrapper as CalendarMonthlyOn).cbTuesday, (((eventsWrapper.Wrapper as EventCalendarWrapper).TypeWrapper as CalendarMonthly).MthlyTypeWrapper as CalendarMonthlyOn).cbWednesday, (((eventsWrapper.Wrapper as EventCalendarWrapper).TypeWrapper as CalendarMonthly).MthlyTypeWrapper as CalendarMonthlyOn).cbThursday, (((eventsWrapper.Wrapper as EventCalendarWrapper).TypeWrapper as CalendarMonthly).MthlyTypeWrapper as CalendarMonthlyOn).cbFriday, (((eventsWrapper.Wrapper as EventCalendarWrapper).TypeWrapper as CalendarMonthly).MthlyTypeWrapper as CalendarMonthlyOn).cbSaturday);
            (((eventsWrapper.Wrapper as EventCalendarWrapper).TypeWrapper as CalendarMonthly).MthlyTypeWrapper as CalendarMonthlyOn).cbSunday = cbSunday;
            (((eventsWrapper.Wrapper as EventCalendarWrapper).TypeWrapper as CalendarMonthly).MthlyTypeWrapper as CalendarMonthlyOn).cbMonday = cbMonday;
            (((eventsWrapper.Wrapper as EventCalendarWrapper).TypeWrapper as CalendarMonthly).MthlyTypeWrapper as CalendarMonthlyOn).cbTuesday = cbTuesday;
            (((eventsWrapper.Wrapper as EventCalendarWrapper).TypeWrapper as CalendarMonthly).MthlyTypeWrapper as CalendarMonthlyOn).cbWednesday = cbWednesday;
            (((eventsWrapper.Wrapper as EventCalendarWrapper).TypeWrapper as CalendarMonthly).MthlyTypeWrapper as CalendarMonthlyOn).cbThursday = cbThursday;
            (((eventsWrapper.Wrapper as EventCalendarWrapper).TypeWrapper as CalendarMonthly).MthlyTypeWrapper as CalendarMonthlyOn).cbFriday = cbFriday;
            (((eventsWrapper.Wrapper as EventCalendarWrapper).TypeWrapper as CalendarMonthly).MthlyTypeWrapper as CalendarMonthlyOn).cbSaturday = cbSaturday;

            return foo;
        }
    }
    
}
