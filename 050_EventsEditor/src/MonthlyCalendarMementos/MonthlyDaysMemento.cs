/*
 * Saves and puts back the 31 day values of one monthly calendar entry. A memento holds a list box
 * index, an item index within that list box's virtualizing collection, and one integer per day.
 * Restore finds the entry through the ArrayList it is given and copies the entry's current day
 * values into a new memento. It then writes the stored values over them and returns the new
 * memento, so calling Restore on that memento puts the earlier values back.
 */
using System.Collections;
using Memento;
using EventsEditor.Controls;
using WPFHelpers.DataVirtualization;

namespace MonthlyCalendarMementos
{
    class MonthlyDaysMemento : EventsEditor.Mementos.EventsMemento
    {
        /// <summary>
        /// Index into the ArrayList passed to Restore. That element must be a ListBox whose
        /// ItemsSource is a VirtualizingCollection&lt;EventsWrapper&gt;.
        /// </summary>
        private int listBoxIndex;
        /// <summary>
        /// Position of the edited entry within that list box's collection.
        /// </summary>
        private int itemIndex;
        /// <summary>
        /// day1 through day31 pair one-to-one with cbDay1 through cbDay31; for example, day5 is
        /// written to cbDay5.
        /// </summary>
        private int day1;
        private int day2;
        private int day3;
        private int day4;
        private int day5;
        private int day6;
        private int day7;
        private int day8;
        private int day9;
        private int day10;
        private int day11;
        private int day12;
        private int day13;
        private int day14;
        private int day15;
        private int day16;
        private int day17;
        private int day18;
        private int day19;
        private int day20;
        private int day21;
        private int day22;
        private int day23;
        private int day24;
        private int day25;
        private int day26;
        private int day27;
        private int day28;
        private int day29;
        private int day30;
        private int day31;

        /// <summary>
        /// Copies the arguments with no checks. The day arguments must come in cbDay1-to-cbDay31
        /// order, because Restore passes them in that order.
        /// </summary>
        public MonthlyDaysMemento(int listBoxIndex, int itemIndex, int day1, int day2, int day3, int day4, int day5, int day6, int day7, int day8, int day9, int day10, int day11, int day12, int day13, int day14, int day15, int day16, int day17, int day18, int day19, int day20, int day21, int day22, int day23, int day24, int day25, int day26, int day27, int day28, int day29, int day30, int day31) : base()
        {
            this.listBoxIndex = listBoxIndex;
            this.itemIndex = itemIndex;
            this.day1 = day1;
            this.day2 = day2;
            this.day3 = day3;
            this.day4 = day4;
            this.day5 = day5;
            this.day6 = day6;
            this.day7 = day7;
            this.day8 = day8;
            this.day9 = day9;
            this.day10 = day10;
            this.day11 = day11;
            this.day12 = day12;
            this.day13 = day13;
            this.day14 = day14;
            this.day15 = day15;
            this.day16 = day16;
            this.day17 = day17;
            this.day18 = day18;
            this.day19 = day19;
            this.day20 = day20;
            this.day21 = day21;
            this.day22 = day22;
            this.day23 = day23;
            this.day24 = day24;
            this.day25 = day25;
            this.day26 = day26;
            this.day27 = day27;
            this.day28 = day28;
            this.day29 = day29;
            this.day30 = day30;
            this.day31 = day31;
        }

        public override IMemento<System.Collections.ArrayList> Restore(System.Collections.ArrayList e)
        {
            // Because these are 'as' casts, an element that is not a ListBox, or an ItemsSource of
            // another type, fails with a NullReferenceException here rather than an
            // InvalidCastException.
            EventsWrapper eventsWrapper = ((e[this.listBoxIndex] as System.Windows.Controls.ListBox).ItemsSource as VirtualizingCollection<EventsWrapper>)[this.itemIndex].Data;
            // These direct casts throw InvalidCastException if the entry is not a calendar event
            // whose monthly type wrapper is CalendarMonthlyDays.
            CalendarMonthlyDays days = (CalendarMonthlyDays)((CalendarMonthly)((EventCalendarWrapper)eventsWrapper.Wrapper).TypeWrapper).MthlyTypeWrapper;

            // The snapshot has to be taken before the overwrite below; otherwise it would hold the
            // restored values. For example, if cbDay5 is 1 and day5 is 0, result keeps 1 and
            // cbDay5 becomes 0.
            MonthlyDaysMemento result = new MonthlyDaysMemento(this.listBoxIndex, this.itemIndex,
                days.cbDay1, days.cbDay2, days.cbDay3, days.cbDay4, days.cbDay5, days.cbDay6, days.cbDay7, days.cbDay8,
                days.cbDay9, days.cbDay10, days.cbDay11, days.cbDay12, days.cbDay13, days.cbDay14, days.cbDay15, days.cbDay16,
                days.cbDay17, days.cbDay18, days.cbDay19, days.cbDay20, days.cbDay21, days.cbDay22, days.cbDay23, days.cbDay24,
                days.cbDay25, days.cbDay26, days.cbDay27, days.cbDay28, days.cbDay29, days.cbDay30, days.cbDay31);

            days.cbDay1 = this.day1;
            days.cbDay2 = this.day2;
            days.cbDay3 = this.day3;
            days.cbDay4 = this.day4;
            days.cbDay5 = this.day5;
            days.cbDay6 = this.day6;
            days.cbDay7 = this.day7;
            days.cbDay8 = this.day8;
            days.cbDay9 = this.day9;
            days.cbDay10 = this.day10;
            days.cbDay11 = this.day11;
            days.cbDay12 = this.day12;
            days.cbDay13 = this.day13;
            days.cbDay14 = this.day14;
            days.cbDay15 = this.day15;
            days.cbDay16 = this.day16;
            days.cbDay17 = this.day17;
            days.cbDay18 = this.day18;
            days.cbDay19 = this.day19;
            days.cbDay20 = this.day20;
            days.cbDay21 = this.day21;
            days.cbDay22 = this.day22;
            days.cbDay23 = this.day23;
            days.cbDay24 = this.day24;
            days.cbDay25 = this.day25;
            days.cbDay26 = this.day26;
            days.cbDay27 = this.day27;
            days.cbDay28 = this.day28;
            days.cbDay29 = this.day29;
            days.cbDay30 = this.day30;
            days.cbDay31 = this.day31;
            // The returned memento has the same indices and the values the entry held before this
            // call.
            return result;
        }
    }
}
