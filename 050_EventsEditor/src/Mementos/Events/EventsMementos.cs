using System;
using System.Collections;
using System.Windows.Controls;
using Editors.Controls;
using EventsEditor.Controls;
using EventsEditor.Mementos;
using WPFHelpers.DataVirtualization;

// The undo steps of the events view that no file of this part declares, written from their callers (EventsView.Import, .UndoRedo, .EventMementos, .CalendarMementos):
// each finds the events list (a ListBox over a VirtualizingCollection of EventsWrapper) or the Enable control by its
// position in the view's tracked items, and Restore returns the step that does it again.

namespace EventsEditor.Mementos
{
    /// <summary>
    /// An undo step of the events view on its tracked items (the Enable control, the events list, the items).
    /// </summary>
    public abstract class EventsMemento : Memento.IMemento<ArrayList>
    {
        public abstract Memento.IMemento<ArrayList> Restore(ArrayList target);

        /// <summary>
        /// The events of the list at position index of the tracked items.
        /// </summary>
        protected static VirtualizingCollection<EventsWrapper> Rows(ArrayList target, int index)
        {
            return (VirtualizingCollection<EventsWrapper>)((ListBox)target[index]).ItemsSource;
        }
    }
}

namespace EventsEditor
{
    /// <summary>
    /// The events from row index to the end were added (an import): Restore takes them out again.
    /// </summary>
    internal class IndexMemento : EventsMemento
    {
        private int listIndex;
        private int index;

        public IndexMemento(int listIndex, int index)
        {
            this.listIndex = listIndex;
            this.index = index;
        }

        public override Memento.IMemento<ArrayList> Restore(ArrayList target)
        {
            VirtualizingCollection<EventsWrapper> rows = Rows(target, listIndex);
            Memento.CompoundMemento<ArrayList> added = new Memento.CompoundMemento<ArrayList>();
            // From the last row back, so the rows before keep their places; the redo puts them back first to last.
            for (int row = rows.Count - 1; row >= index; row--)
            {
                added.Add(new RemovedTriggerMemento(listIndex, row, rows[row].Data));
                rows.RemoveAt(row);
            }
            return added;
        }
    }

    /// <summary>
    /// An event was inserted and selected: Restore takes the selected event out again.
    /// </summary>
    internal class SelectionMemento : EventsMemento
    {
        private int listIndex;

        public SelectionMemento(int listIndex)
        {
            this.listIndex = listIndex;
        }

        public override Memento.IMemento<ArrayList> Restore(ArrayList target)
        {
            ListBox list = (ListBox)target[listIndex];
            int row = list.SelectedIndex;
            // Nothing selected: nothing to take out, and the step stays on its stack.
            if (row < 0)
                return null;
            EventsWrapper wrapper = Rows(target, listIndex)[row].Data;
            Rows(target, listIndex).RemoveAt(row);
            return new RemovedTriggerMemento(listIndex, row, wrapper);
        }
    }

    /// <summary>
    /// The event was removed from row index: Restore puts it back there.
    /// </summary>
    internal class RemovedTriggerMemento : EventsMemento
    {
        private int listIndex;
        private int index;
        private EventsWrapper wrapper;

        public RemovedTriggerMemento(int listIndex, int index, EventsWrapper wrapper)
        {
            this.listIndex = listIndex;
            this.index = index;
            this.wrapper = wrapper;
        }

        public override Memento.IMemento<ArrayList> Restore(ArrayList target)
        {
            Rows(target, listIndex).Insert(index, new DataWrapper<EventsWrapper>(index, wrapper));
            return new RemovedRowMemento(listIndex, index);
        }

        /// <summary>
        /// The redo of a removal: the event at row index goes out again.
        /// </summary>
        private class RemovedRowMemento : EventsMemento
        {
            private int listIndex;
            private int index;

            public RemovedRowMemento(int listIndex, int index)
            {
                this.listIndex = listIndex;
                this.index = index;
            }

            public override Memento.IMemento<ArrayList> Restore(ArrayList target)
            {
                EventsWrapper removed = Rows(target, listIndex)[index].Data;
                Rows(target, listIndex).RemoveAt(index);
                return new RemovedTriggerMemento(listIndex, index, removed);
            }
        }
    }
}

namespace EventEnables
{
    /// <summary>
    /// The Enable expression of the document (shown by the Enable control at position index).
    /// </summary>
    internal class EventEnableMemento : EventsMemento
    {
        private int index;
        private string enable;

        public EventEnableMemento(int index, string enable)
        {
            this.index = index;
            this.enable = enable;
        }

        public override Memento.IMemento<ArrayList> Restore(ArrayList target)
        {
            BoolControl control = (BoolControl)target[index];
            EventEnableMemento current = new EventEnableMemento(index, control.BCExpression);
            control.BCExpression = enable;
            return current;
        }
    }
}

namespace EventExpressionTriggers
{
    /// <summary>
    /// The action expression of the event at a row.
    /// </summary>
    internal class EventExpressionTriggerMemento : EventsMemento
    {
        private int index;
        private int row;
        private string value;

        public EventExpressionTriggerMemento(int index, int row, string value)
        {
            this.index = index;
            this.row = row;
            this.value = value;
        }

        public override Memento.IMemento<ArrayList> Restore(ArrayList target)
        {
            EventExpressionWrapper wrapper = (EventExpressionWrapper)Rows(target, index)[row].Data.ActionWrapper;
            EventExpressionTriggerMemento current = new EventExpressionTriggerMemento(index, row, wrapper.EventExpressionTrigger);
            wrapper.EventExpressionTrigger = value;
            return current;
        }
    }
}

namespace EventServiceTriggers
{
    /// <summary>
    /// The service run by the event at a row.
    /// </summary>
    internal class EventServiceTriggerMemento : EventsMemento
    {
        private int index;
        private int row;
        private string value;

        public EventServiceTriggerMemento(int index, int row, string value)
        {
            this.index = index;
            this.row = row;
            this.value = value;
        }

        public override Memento.IMemento<ArrayList> Restore(ArrayList target)
        {
            EventServiceWrapper wrapper = (EventServiceWrapper)Rows(target, index)[row].Data.ActionWrapper;
            EventServiceTriggerMemento current = new EventServiceTriggerMemento(index, row, wrapper.EventServiceTrigger);
            wrapper.EventServiceTrigger = value;
            return current;
        }
    }
}

namespace IntervalTimeTriggers
{
    /// <summary>
    /// The interval of the interval event at a row.
    /// </summary>
    internal class IntervalTimeTriggerMemento : EventsMemento
    {
        private int index;
        private int row;
        private TimeSpan value;

        public IntervalTimeTriggerMemento(int index, int row, TimeSpan value)
        {
            this.index = index;
            this.row = row;
            this.value = value;
        }

        public override Memento.IMemento<ArrayList> Restore(ArrayList target)
        {
            EventIntervalWrapper wrapper = (EventIntervalWrapper)Rows(target, index)[row].Data.Wrapper;
            IntervalTimeTriggerMemento current = new IntervalTimeTriggerMemento(index, row, wrapper.IntervalTimeTrigger);
            wrapper.IntervalTimeTrigger = value;
            return current;
        }
    }
}

namespace CalendarDateTimeTriggers
{
    /// <summary>
    /// The date and time of the calendar event at a row.
    /// </summary>
    internal class CalendarDateTimeTriggerMemento : EventsMemento
    {
        private int index;
        private int row;
        private DateTime value;

        public CalendarDateTimeTriggerMemento(int index, int row, DateTime value)
        {
            this.index = index;
            this.row = row;
            this.value = value;
        }

        public override Memento.IMemento<ArrayList> Restore(ArrayList target)
        {
            EventCalendarWrapper wrapper = (EventCalendarWrapper)Rows(target, index)[row].Data.Wrapper;
            CalendarDateTimeTriggerMemento current = new CalendarDateTimeTriggerMemento(index, row, wrapper.CalendarDateTimeTrigger);
            wrapper.CalendarDateTimeTrigger = value;
            return current;
        }
    }
}

namespace WeeklyCalendarMementos
{
    /// <summary>
    /// The day count of the daily calendar event at a row.
    /// </summary>
    internal class DailyRecurrenceMemento : EventsMemento
    {
        private int index;
        private int row;
        private int days;

        public DailyRecurrenceMemento(int index, int row, int days)
        {
            this.index = index;
            this.row = row;
            this.days = days;
        }

        public override Memento.IMemento<ArrayList> Restore(ArrayList target)
        {
            CalendarDaily daily = (CalendarDaily)((EventCalendarWrapper)Rows(target, index)[row].Data.Wrapper).TypeWrapper;
            DailyRecurrenceMemento current = new DailyRecurrenceMemento(index, row, daily.recurEvery_Days);
            daily.recurEvery_Days = days;
            return current;
        }
    }

    /// <summary>
    /// The week count of the weekly calendar event at a row.
    /// </summary>
    internal class WeeklyRecurrenceMemento : EventsMemento
    {
        private int index;
        private int row;
        private int weeks;

        public WeeklyRecurrenceMemento(int index, int row, int weeks)
        {
            this.index = index;
            this.row = row;
            this.weeks = weeks;
        }

        public override Memento.IMemento<ArrayList> Restore(ArrayList target)
        {
            CalendarWeekly weekly = (CalendarWeekly)((EventCalendarWrapper)Rows(target, index)[row].Data.Wrapper).TypeWrapper;
            WeeklyRecurrenceMemento current = new WeeklyRecurrenceMemento(index, row, weekly.recurEvery_Weeks);
            weekly.recurEvery_Weeks = weeks;
            return current;
        }
    }
}

namespace MonthlyRecurrenceMementos
{
    /// <summary>
    /// The whole recurrence of the calendar event at a row: its kind (daily, weekly, monthly) and the settings of each.
    /// </summary>
    internal class CalendarRecurrenceMemento : EventsMemento
    {
        private int index;
        private int row;
        private int daily, weekly, monthly, days, weeks, monthlyDays, monthlyOn;
        private string weekDays, months, monthDays, occurrenceDays, occurrenceOn;

        public CalendarRecurrenceMemento(int index, int row, int daily, int weekly, int monthly, int days, int weeks,
            string weekDays, int monthlyDays, int monthlyOn, string months, string monthDays, string occurrenceDays,
            string occurrenceOn)
        {
            this.index = index;
            this.row = row;
            this.daily = daily;
            this.weekly = weekly;
            this.monthly = monthly;
            this.days = days;
            this.weeks = weeks;
            this.weekDays = weekDays;
            this.monthlyDays = monthlyDays;
            this.monthlyOn = monthlyOn;
            this.months = months;
            this.monthDays = monthDays;
            this.occurrenceDays = occurrenceDays;
            this.occurrenceOn = occurrenceOn;
        }

        public override Memento.IMemento<ArrayList> Restore(ArrayList target)
        {
            EventCalendarWrapper calendar = (EventCalendarWrapper)Rows(target, index)[row].Data.Wrapper;
            CalendarDaily oldDaily = calendar.TypeWrapper as CalendarDaily;
            CalendarWeekly oldWeekly = calendar.TypeWrapper as CalendarWeekly;
            CalendarMonthly oldMonthly = calendar.TypeWrapper as CalendarMonthly;
            CalendarRecurrenceMemento current = new CalendarRecurrenceMemento(index, row,
                calendar.rdTpMonthlyDl, calendar.rdTpMonthlyWl, calendar.rdTpMonthlyMl,
                oldDaily != null ? oldDaily.recurEvery_Days : 0,
                oldWeekly != null ? oldWeekly.recurEvery_Weeks : 0,
                oldWeekly != null ? oldWeekly.SelectedDays : "",
                oldMonthly != null ? oldMonthly.rdTpMonthlyDays : 0,
                oldMonthly != null ? oldMonthly.rdTpMonthlyOn : 0,
                oldMonthly != null ? oldMonthly.SelectedMonths : "",
                oldMonthly != null && oldMonthly.MthlyTypeWrapper is CalendarMonthlyDays ? ((CalendarMonthlyDays)oldMonthly.MthlyTypeWrapper).SelectedDays : "",
                oldMonthly != null && oldMonthly.MthlyTypeWrapper is CalendarMonthlyOn ? ((CalendarMonthlyOn)oldMonthly.MthlyTypeWrapper).Occurence_Days : "",
                oldMonthly != null && oldMonthly.MthlyTypeWrapper is CalendarMonthlyOn ? ((CalendarMonthlyOn)oldMonthly.MthlyTypeWrapper).Occurence_On : "");

            // The kind first (it replaces the type wrapper), then the settings of the new one, as EventStateMemento does.
            calendar.rdTpMonthlyDl = daily;
            calendar.rdTpMonthlyWl = weekly;
            calendar.rdTpMonthlyMl = monthly;
            if (calendar.TypeWrapper is CalendarDaily)
            {
                ((CalendarDaily)calendar.TypeWrapper).recurEvery_Days = days;
            }
            else if (calendar.TypeWrapper is CalendarWeekly)
            {
                ((CalendarWeekly)calendar.TypeWrapper).recurEvery_Weeks = weeks;
                ((CalendarWeekly)calendar.TypeWrapper).ParseStrSelectedDays(weekDays);
            }
            else if (calendar.TypeWrapper is CalendarMonthly)
            {
                CalendarMonthly newMonthly = (CalendarMonthly)calendar.TypeWrapper;
                newMonthly.rdTpMonthlyDays = monthlyDays;
                newMonthly.rdTpMonthlyOn = monthlyOn;
                newMonthly.ParseSelectedMonthsStr(months);
                if (newMonthly.MthlyTypeWrapper is CalendarMonthlyDays)
                {
                    ((CalendarMonthlyDays)newMonthly.MthlyTypeWrapper).ParseStrSelectedDays(monthDays);
                }
                else if (newMonthly.MthlyTypeWrapper is CalendarMonthlyOn)
                {
                    ((CalendarMonthlyOn)newMonthly.MthlyTypeWrapper).ParseOccurrenceDaysStr(occurrenceDays);
                    ((CalendarMonthlyOn)newMonthly.MthlyTypeWrapper).ParseOccurrenceOnStr(occurrenceOn);
                }
            }
            return current;
        }
    }
}
