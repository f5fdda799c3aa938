/*
 * Swappable snapshots of parts of one event row in the events editor. Each memento stores a tab
 * index into the ArrayList given to Restore and a row within that tab's ListBox. Restore finds
 * that row's EventsWrapper, copies its current values into a new memento of the same class, and
 * writes its own stored values back into the row. It then returns the new memento, so restoring
 * that one swaps the row back again. The state memento covers the event type, the action text and
 * every trigger kind with its calendar settings; the action, tag and condition mementos each cover
 * a narrower slice.
 */
using System;
using EventsEditor.Controls;
using EventsEditor.Mementos;

namespace EventStates
{
    /// <summary>
    /// Holds one value per trigger kind and calendar setting. Fields for kinds the row did not use
    /// at capture hold neutral values ("", zero or minimum), and Restore ignores any of them that
    /// do not match the row's current wrapper classes.
    /// </summary>
    internal class EventStateMemento : EventsMemento
    {
        /// <summary>
        /// TabGridIdx picks the ListBox out of the ArrayList passed to Restore, and Row picks the
        /// item inside that ListBox's ItemsSource.
        /// </summary>
        private int TabGridIdx;
        private int Row;
        private string EventType = "";
        private string EventActionType = "";
        private string EventActionTextBlock = "";
        private string TagTrigger = "";
        private string Condition_Trigger = "";
        private TimeSpan IntervalTime_Trigger;
        private DateTime CalendarDateTime_Trigger;
        private int rdTpMonthlyDl;
        private int rdTpMonthlyWl;
        private int rdTpMonthlyMl;
        private int recurEvery_Days;
        private int recurEvery_Weeks;
        private string SelectedDays;
        private int rdTpMonthlyDays;
        private int rdTpMonthlyOn;
        private string SelectedMonths;
        private string MonthlySelectedDays;
        private string Occurence_Days;
        private string Occurence_On;

        #region Constructor(s)

        /// <summary>
        /// Parameter names differ from the fields they fill: ocrDl/ocrWl/ocrMl go to
        /// rdTpMonthlyDl/Wl/Ml, type_dailyDays to recurEvery_Days, type_weeklyWeeks to
        /// recurEvery_Weeks, type_weeklyDays to SelectedDays, mthlyTrigger_DO/ON to
        /// rdTpMonthlyDays/On, and mthlyTrigger_Days to MonthlySelectedDays. All arguments are
        /// positional, so every caller must keep this order.
        /// </summary>
        public EventStateMemento(int tabGrid, int row,
            string eventType, string eventActionType, string eventActionTextBlock, string tagTrigger,
            string condition_trigger, TimeSpan intervalTime_trigger, DateTime calendarDateTime_trigger,
            int ocrDl, int ocrWl, int ocrMl, int type_dailyDays, int type_weeklyWeeks, string type_weeklyDays,
            int mthlyTrigger_DO, int mthlyTrigger_ON, string selectMonths, string mthlyTrigger_Days,
            string occurrence_Days, string occurrence_On)
        {
            TabGridIdx = tabGrid;
            Row = row;
            EventType = eventType;
            EventActionType = eventActionType;
            EventActionTextBlock = eventActionTextBlock;
            TagTrigger = tagTrigger;
            Condition_Trigger = condition_trigger;
            IntervalTime_Trigger = intervalTime_trigger;
            CalendarDateTime_Trigger = calendarDateTime_trigger;
            rdTpMonthlyDl = ocrDl;
            rdTpMonthlyWl = ocrWl;
            rdTpMonthlyMl = ocrMl;
            recurEvery_Days = type_dailyDays;
            recurEvery_Weeks = type_weeklyWeeks;
            SelectedDays = type_weeklyDays;
            rdTpMonthlyDays = mthlyTrigger_DO;
            rdTpMonthlyOn = mthlyTrigger_ON;
            SelectedMonths = selectMonths;
            MonthlySelectedDays = mthlyTrigger_Days;
            Occurence_Days = occurrence_Days;
            Occurence_On = occurrence_On;
        }

        #endregion

        #region IMemento<ArrayList> Implements

        /// <summary>
        /// Works in two phases: it reads the row's current state into local values, then overwrites
        /// the row with this memento's fields. The returned memento holds the values from before
        /// the overwrite.
        /// </summary>
        public override Memento.IMemento<System.Collections.ArrayList> Restore(System.Collections.ArrayList param)
        {
            // Precondition: param[TabGridIdx] must be a ListBox whose ItemsSource is a
            // VirtualizingCollection<EventsWrapper> with at least Row + 1 items. Otherwise an 'as'
            // cast yields null and the member access after it throws.
            EventsWrapper list = (((((param[TabGridIdx] as System.Windows.Controls.ListBox).ItemsSource as WPFHelpers.DataVirtualization.VirtualizingCollection<EventsWrapper>))[Row]).Data);

            string workSpaceData1 = list.EventType;
            string workSpaceData2 = list.EventActionType;
            // An expression or service action has its trigger text read here; any other action
            // wrapper has the event's action text block recorded.
            string workSpaceData3 = (list.ActionWrapper is EventExpressionWrapper)
                ? ((EventExpressionWrapper)(list.ActionWrapper)).EventExpressionTrigger
                : (list.ActionWrapper is EventServiceWrapper) ? ((EventServiceWrapper)(list.ActionWrapper)).EventServiceTrigger : list.EventActionTxtBlck;
            // Each trigger value is read only when Wrapper is that trigger's class. For example, a
            // tag-triggered row captures its TagTrigger, "" for the condition, TimeSpan.Zero for
            // the interval, DateTime.MinValue for the date and 0 for every calendar integer.
            string workSpaceData4 = // tag trigger TS
                (list.Wrapper is EventTagWrapper) ? ((EventTagWrapper)(list.Wrapper)).TagTrigger : "";
            string workSpaceData5 = // condition trigger TS
                (list.Wrapper is EventConditionWrapper) ? ((EventConditionWrapper)(list.Wrapper)).ConditionTrigger : "";
            TimeSpan workSpaceData6 = // interval time trigger TS
                (list.Wrapper is EventIntervalWrapper) ? ((EventIntervalWrapper)(list.Wrapper)).IntervalTimeTrigger : TimeSpan.Zero;
            DateTime workSpaceData7 = // calendar date trigger TS
                (list.Wrapper is EventCalendarWrapper) ? ((EventCalendarWrapper)(list.Wrapper)).CalendarDateTimeTrigger : DateTime.MinValue;
            // ocr
            int workSpaceData8 = (list.Wrapper is EventCalendarWrapper)
                    ? ((EventCalendarWrapper)(list.Wrapper)).rdTpMonthlyDl : 0;
            // Calendar integers fall back to 0 for non-calendar rows, and Restore treats all three
            // being 0 as a special case.
            int workSpaceData9 = (list.Wrapper is EventCalendarWrapper)
                    ? ((EventCalendarWrapper)(list.Wrapper)).rdTpMonthlyWl : 0;
            int workSpaceData10 = (list.Wrapper is EventCalendarWrapper)
                    ? ((EventCalendarWrapper)(list.Wrapper)).rdTpMonthlyMl : 0;

            // daily
            int workSpaceData11 = (list.Wrapper is EventCalendarWrapper)
                    && ((EventCalendarWrapper)list.Wrapper).TypeWrapper is CalendarDaily
                    ? ((CalendarDaily)((EventCalendarWrapper)list.Wrapper).TypeWrapper).recurEvery_Days : 0;

            // weekly
            int workSpaceData12 = (list.Wrapper is EventCalendarWrapper)
                    && ((EventCalendarWrapper)list.Wrapper).TypeWrapper is CalendarWeekly
                    ? ((CalendarWeekly)((EventCalendarWrapper)list.Wrapper).TypeWrapper).recurEvery_Weeks : 0;

            // The weekly day selection is kept as the string the property returns. Restore hands
            // it back through ParseStrSelectedDays, so that getter's format must stay readable by
            // that parser.
            string workSpaceData13 = (list.Wrapper is EventCalendarWrapper)
                    && ((EventCalendarWrapper)list.Wrapper).TypeWrapper is CalendarWeekly
                    ? ((CalendarWeekly)((EventCalendarWrapper)list.Wrapper).TypeWrapper).SelectedDays : "";

            // monthly
            int workSpaceData14 = (list.Wrapper is EventCalendarWrapper)
                    && ((EventCalendarWrapper)list.Wrapper).TypeWrapper is CalendarMonthly
                    ? ((CalendarMonthly)(((EventCalendarWrapper)list.Wrapper).TypeWrapper)).rdTpMonthlyDays : 0;
            // Monthly values are read only when the calendar's TypeWrapper is CalendarMonthly;
            // daily and weekly rows get 0 and "".
            int workSpaceData15 = (list.Wrapper is EventCalendarWrapper)
                    && ((EventCalendarWrapper)list.Wrapper).TypeWrapper is CalendarMonthly
                    ? ((CalendarMonthly)(((EventCalendarWrapper)list.Wrapper).TypeWrapper)).rdTpMonthlyOn : 0;
            // As with weekly days, SelectedMonths is captured as a string and later fed to
            // ParseSelectedMonthsStr, so the two formats must match.
            string workSpaceData16 = (list.Wrapper is EventCalendarWrapper)
                    && ((EventCalendarWrapper)list.Wrapper).TypeWrapper is CalendarMonthly
                    ? ((CalendarMonthly)(((EventCalendarWrapper)list.Wrapper).TypeWrapper)).SelectedMonths : "";

            // monthly - days
            string workSpaceData18 = (list.Wrapper is EventCalendarWrapper)
                    && ((EventCalendarWrapper)list.Wrapper).TypeWrapper is CalendarMonthly
                    && ((CalendarMonthly)(((EventCalendarWrapper)list.Wrapper).TypeWrapper)).MthlyTypeWrapper is CalendarMonthlyDays
                    ? ((CalendarMonthlyDays)((CalendarMonthly)(((EventCalendarWrapper)list.Wrapper).TypeWrapper)).MthlyTypeWrapper).SelectedDays : "";


            // monthly - on
            string workSpaceData20 = (list.Wrapper is EventCalendarWrapper)
                    && ((EventCalendarWrapper)list.Wrapper).TypeWrapper is CalendarMonthly
                    && ((CalendarMonthly)(((EventCalendarWrapper)list.Wrapper).TypeWrapper)).MthlyTypeWrapper is CalendarMonthlyOn
                    ? ((CalendarMonthlyOn)((CalendarMonthly)(((EventCalendarWrapper)list.Wrapper).TypeWrapper)).MthlyTypeWrapper).Occurence_Days : "";
            // These reads go three levels deep (calendar wrapper, then monthly type, then
            // MthlyTypeWrapper). A CalendarMonthlyOn row fills both occurrence strings, while a
            // CalendarMonthlyDays row gets "" for them and only fills workSpaceData18.
            string workSpaceData21 = (list.Wrapper is EventCalendarWrapper)
                    && ((EventCalendarWrapper)list.Wrapper).TypeWrapper is CalendarMonthly
                    && ((CalendarMonthly)(((EventCalendarWrapper)list.Wrapper).TypeWrapper)).MthlyTypeWrapper is CalendarMonthlyOn
                    ? ((CalendarMonthlyOn)((CalendarMonthly)(((EventCalendarWrapper)list.Wrapper).TypeWrapper)).MthlyTypeWrapper).Occurence_On : "";


            // The snapshot is built before any write-back, so it holds the pre-restore values. It
            // reuses TabGridIdx and Row so that restoring it targets the same item.
            EventStateMemento memento = new EventStateMemento(TabGridIdx, Row,
                    workSpaceData1, workSpaceData2, workSpaceData3,
                    workSpaceData4, workSpaceData5, workSpaceData6, workSpaceData7, workSpaceData8, workSpaceData9, workSpaceData10,
                    workSpaceData11, workSpaceData12, workSpaceData13, workSpaceData14, workSpaceData15, workSpaceData16,
                    workSpaceData18, workSpaceData20, workSpaceData21);

            // next we'll restore the state of wrapper and TS passed in from previous method.
            list.EventType = EventType;
            // The action text is written back through the same three-way branch used for capture,
            // now chosen by the ActionWrapper the row holds at this point.
            list.EventActionType = EventActionType;
            if (list.ActionWrapper is EventExpressionWrapper)
            {
                ((EventExpressionWrapper)(list.ActionWrapper)).EventExpressionTrigger = EventActionTextBlock;
            }
            else if (list.ActionWrapper is EventServiceWrapper)
            {
                ((EventServiceWrapper)(list.ActionWrapper)).EventServiceTrigger = EventActionTextBlock;
            }
            else
            {
                list.EventActionTxtBlck = EventActionTextBlock;
            }
            // Each check writes only its own trigger field; stored values for the other trigger
            // kinds are left unused.
            if (list.Wrapper is EventTagWrapper) { ((EventTagWrapper)(list.Wrapper)).TagTrigger = TagTrigger; }
            if (list.Wrapper is EventConditionWrapper) { ((EventConditionWrapper)(list.Wrapper)).ConditionTrigger = Condition_Trigger; }
            if (list.Wrapper is EventIntervalWrapper) { ((EventIntervalWrapper)(list.Wrapper)).IntervalTimeTrigger = IntervalTime_Trigger; }
            if (list.Wrapper is EventCalendarWrapper)
            {
                ((EventCalendarWrapper)(list.Wrapper)).CalendarDateTimeTrigger = CalendarDateTime_Trigger;
                ((EventCalendarWrapper)(list.Wrapper)).rdTpMonthlyDl = rdTpMonthlyDl;
                ((EventCalendarWrapper)(list.Wrapper)).rdTpMonthlyWl = rdTpMonthlyWl;
                ((EventCalendarWrapper)(list.Wrapper)).rdTpMonthlyMl = rdTpMonthlyMl;
                // When all three stored calendar integers are 0, CalendarTypeChecked(0) runs
                // before TypeWrapper is inspected. The branches below therefore act on whatever
                // TypeWrapper the wrapper holds after that call.
                if (rdTpMonthlyDl == 0 && rdTpMonthlyWl == 0 && rdTpMonthlyMl == 0)
                    ((EventCalendarWrapper)(list.Wrapper)).CalendarTypeChecked(0);
                // Only the branch matching the current TypeWrapper class applies its stored
                // fields; values saved for the other recurrence types are skipped.
                if (((EventCalendarWrapper)list.Wrapper).TypeWrapper is CalendarDaily)
                {
                    ((CalendarDaily)((EventCalendarWrapper)list.Wrapper).TypeWrapper).recurEvery_Days = recurEvery_Days;
                }
                else if (((EventCalendarWrapper)list.Wrapper).TypeWrapper is CalendarWeekly)
                {
                    ((CalendarWeekly)((EventCalendarWrapper)list.Wrapper).TypeWrapper).recurEvery_Weeks = recurEvery_Weeks;
                    ((CalendarWeekly)((EventCalendarWrapper)list.Wrapper).TypeWrapper).ParseStrSelectedDays(SelectedDays);
                }
                else if (((EventCalendarWrapper)list.Wrapper).TypeWrapper is CalendarMonthly)
                {
                    ((CalendarMonthly)((EventCalendarWrapper)list.Wrapper).TypeWrapper).rdTpMonthlyDays = rdTpMonthlyDays;
                    ((CalendarMonthly)((EventCalendarWrapper)list.Wrapper).TypeWrapper).rdTpMonthlyOn = rdTpMonthlyOn;
                    ((CalendarMonthly)((EventCalendarWrapper)list.Wrapper).TypeWrapper).ParseSelectedMonthsStr(SelectedMonths);
                    // Same ordering as the calendar case: when both stored monthly integers are 0,
                    // CalendarMthlyChanged(0) runs first, and only then is MthlyTypeWrapper
                    // examined.
                    if (rdTpMonthlyDays == 0 && rdTpMonthlyOn == 0)
                        ((CalendarMonthly)((EventCalendarWrapper)list.Wrapper).TypeWrapper).CalendarMthlyChanged(0);
                    // Monthly day selection and occurrence strings go back through their Parse
                    // methods, so they must be in the format the matching getters produced.
                    if (((CalendarMonthly)((EventCalendarWrapper)list.Wrapper).TypeWrapper).MthlyTypeWrapper is CalendarMonthlyDays)
                    {
                        ((CalendarMonthlyDays)((CalendarMonthly)((EventCalendarWrapper)list.Wrapper).TypeWrapper).MthlyTypeWrapper).ParseStrSelectedDays(MonthlySelectedDays);
                    }
                    else if (((CalendarMonthly)((EventCalendarWrapper)list.Wrapper).TypeWrapper).MthlyTypeWrapper is CalendarMonthlyOn)
                    {
                        ((CalendarMonthlyOn)((CalendarMonthly)((EventCalendarWrapper)list.Wrapper).TypeWrapper).MthlyTypeWrapper).ParseOccurrenceDaysStr(Occurence_Days);
                        ((CalendarMonthlyOn)((CalendarMonthly)((EventCalendarWrapper)list.Wrapper).TypeWrapper).MthlyTypeWrapper).ParseOccurrenceOnStr(Occurence_On);
                    }
                }
            }

            // Returned so the caller can restore it later and bring back the values that were just
            // overwritten.
            return memento;
        }

        #endregion
    }
}

namespace EventActions
{
    /// <summary>
    /// Snapshot of one row's action type index and its action trigger text.
    /// </summary>
    internal class EventActionMemento : EventsMemento
    {
        private int TabGridIdx;
        private int Row;
        private int EventActionTypeIdx = -1;
        private string ActionTrigger = "";

        #region Constructor(s)

        public EventActionMemento(int tabGrid, int row, int eventActionType_idx, string actionTrigger)
        {
            TabGridIdx = tabGrid;
            Row = row;
            EventActionTypeIdx = eventActionType_idx;
            ActionTrigger = actionTrigger;
        }

        #endregion

        #region IMemento<ArrayList> Implements

        /// <summary>
        /// Captures the current index and trigger text, then writes back the stored ones, following
        /// the same swap pattern as the other mementos.
        /// </summary>
        public override Memento.IMemento<System.Collections.ArrayList> Restore(System.Collections.ArrayList param)
        {
            // Same ListBox and VirtualizingCollection lookup and the same preconditions as the
            // state memento.
            var list = (((((param[TabGridIdx] as System.Windows.Controls.ListBox).ItemsSource as WPFHelpers.DataVirtualization.VirtualizingCollection<EventsWrapper>))[Row]).Data);
            EventActionMemento memento;

            // The trigger text comes from the expression or service wrapper when ActionWrapper is
            // one of them, and otherwise from EventActionTxtBlck.
            if (list.ActionWrapper is EventExpressionWrapper)
            {
                memento = new EventActionMemento(TabGridIdx, Row, list.EventActionTypeIndex, ((EventExpressionWrapper)(list.ActionWrapper)).EventExpressionTrigger);
            }
            else if (list.ActionWrapper is EventServiceWrapper)
            {
                memento = new EventActionMemento(TabGridIdx, Row, list.EventActionTypeIndex, ((EventServiceWrapper)(list.ActionWrapper)).EventServiceTrigger);
            }
            else
            {
                memento = new EventActionMemento(TabGridIdx, Row, list.EventActionTypeIndex, list.EventActionTxtBlck);
            }

            // The index is assigned first. The ActionWrapper class test is then evaluated afresh,
            // not reused from capture, so the text goes to whichever wrapper the row holds after
            // the assignment.
            list.EventActionTypeIndex = EventActionTypeIdx;
            if (list.ActionWrapper is EventExpressionWrapper)
            {
                ((EventExpressionWrapper)(list.ActionWrapper)).EventExpressionTrigger = ActionTrigger;
            }
            else if (list.ActionWrapper is EventServiceWrapper)
            {
                ((EventServiceWrapper)(list.ActionWrapper)).EventServiceTrigger = ActionTrigger;
            }
            else
            {
                list.EventActionTxtBlck = ActionTrigger;
            }

            return memento;
        }

        #endregion
    }
}

namespace EventTags
{
    /// <summary>
    /// Snapshot of a tag-triggered row's TagTrigger only.
    /// </summary>
    internal class EventTagMemento : EventsMemento
    {
        private int TabGridIdx;
        private int Row;
        private string TagTrigger = "";

        #region Constructor(s)

        public EventTagMemento(int tabGrid, int row, string tagTrigger)
        {
            TabGridIdx = tabGrid;
            Row = row;
            TagTrigger = tagTrigger;
        }

        #endregion

        #region IMemento<ArrayList> Implements

        public override Memento.IMemento<System.Collections.ArrayList> Restore(System.Collections.ArrayList param)
        {
            var list = (((((param[TabGridIdx] as System.Windows.Controls.ListBox).ItemsSource as WPFHelpers.DataVirtualization.VirtualizingCollection<EventsWrapper>))[Row]).Data);

            // Uses a direct cast, so the row's Wrapper must be an EventTagWrapper. Any other class
            // throws InvalidCastException, and a null Wrapper throws on the property access.
            EventTagMemento memento = new EventTagMemento(TabGridIdx, Row, ((EventTagWrapper)(list.Wrapper)).TagTrigger);
            ((EventTagWrapper)(list.Wrapper)).TagTrigger = TagTrigger;

            return memento;
        }

        #endregion
    }
}

namespace EventConditions
{
    /// <summary>
    /// Snapshot of a condition-triggered row's ConditionTrigger only.
    /// </summary>
    internal class EventConditionMemento : EventsMemento
    {
        private int TabGridIdx;
        private int Row;
        private string ConditionTrigger = "";

        #region Constructor(s)

        public EventConditionMemento(int tabGrid, int row, string conditionTrigger)
        {
            TabGridIdx = tabGrid;
            Row = row;
            ConditionTrigger = conditionTrigger;
        }

        #endregion

        #region IMemento<ArrayList> Implements

        public override Memento.IMemento<System.Collections.ArrayList> Restore(System.Collections.ArrayList param)
        {
            var list = (((((param[TabGridIdx] as System.Windows.Controls.ListBox).ItemsSource as WPFHelpers.DataVirtualization.VirtualizingCollection<EventsWrapper>))[Row]).Data);

            // Same direct-cast precondition as the tag memento, here requiring an
            // EventConditionWrapper. The old value is captured before the stored one is written.
            EventConditionMemento memento = new EventConditionMemento(TabGridIdx, Row, ((EventConditionWrapper)(list.Wrapper)).ConditionTrigger);
            ((EventConditionWrapper)(list.Wrapper)).ConditionTrigger = ConditionTrigger;

            return memento;
        }

        #endregion
    }
}
