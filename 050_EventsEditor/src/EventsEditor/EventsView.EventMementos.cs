/*
 * Records snapshots (mementos) of an event's editable settings and hands each one to
 * PushEventMemento. Every method finds the edited cell by a row, which is the position of the
 * trigger list or enable control within triggerItems, and a column, which is the event wrapper's
 * Index. It then reads the current value from the wrapper, casting to the concrete trigger or
 * action wrapper type. PushEventTypeMemento captures every trigger and calendar field at once,
 * filling fields that don't apply with empty strings, zero or default values. The other methods
 * each capture a single property.
 */
using System;
using System.Windows;
using System.Windows.Threading;
using System.Windows.Controls;
using Memento;
using EventsEditor;
using EventsEditor.Controls;
using EventStates;
using EventActions;
using EventTags;
using EventConditions;
using Mementos.EventAlias;
using Mementos.EventDeadBand;
using EventExpressionTriggers;
using EventServiceTriggers;
using EventEnables;
using IntervalTimeTriggers;
using CalendarDateTimeTriggers;


namespace EventsEditor
{
    /// <summary>
    /// Interaction logic for EventsView
    /// </summary>
    public partial class EventsView : ScrollViewer, Editors.IView, Editors.ISelectable, IDisposable
    {
        /// <summary>
        /// Snapshots all type-dependent fields together, so switching an event's trigger type can
        /// be recorded as one memento.
        /// </summary>
        public void PushEventTypeMemento(EventsWrapper oEventWrapper)
        {
            // Each flag is ANDed with its parent flag, so a nested cast is only attempted after
            // the outer types have matched. For example, bChek5 is true only for a calendar
            // wrapper whose type is monthly and whose monthly type is CalendarMonthlyDays.
            bool bChek1 = oEventWrapper.Wrapper is EventCalendarWrapper;
            bool bChek2 = bChek1 && ((EventCalendarWrapper)oEventWrapper.Wrapper).TypeWrapper is CalendarDaily;
            bool bChek3 = bChek1 && ((EventCalendarWrapper)oEventWrapper.Wrapper).TypeWrapper is CalendarWeekly;
            bool bChek4 = bChek1 && ((EventCalendarWrapper)oEventWrapper.Wrapper).TypeWrapper is CalendarMonthly;
            bool bChek5 = bChek4 && ((CalendarMonthly)((EventCalendarWrapper)oEventWrapper.Wrapper).TypeWrapper).MthlyTypeWrapper is CalendarMonthlyDays;
            bool bChek6 = bChek4 && ((CalendarMonthly)((EventCalendarWrapper)oEventWrapper.Wrapper).TypeWrapper).MthlyTypeWrapper is CalendarMonthlyOn;

            // The row is where TriggersList sits in triggerItems, and the column is the event's
            // own index. Every memento in this file is addressed this way, except the enable
            // memento.
            int iRow = this.triggerItems.IndexOf(this.TriggersList);
            int iCol = oEventWrapper.Index;
            string strType = oEventWrapper.EventType;
            string strActionType = oEventWrapper.EventActionType;
            // The action trigger is chosen in this order: expression trigger, then service
            // trigger, otherwise the action text block.
            string strActionTrigger = oEventWrapper.ActionWrapper is EventExpressionWrapper ? ((EventExpressionWrapper)oEventWrapper.ActionWrapper).EventExpressionTrigger
                                    : oEventWrapper.ActionWrapper is EventServiceWrapper ? ((EventServiceWrapper)oEventWrapper.ActionWrapper).EventServiceTrigger : oEventWrapper.EventActionTxtBlck;
            // When the trigger kind doesn't match, the field gets an empty string, a zero TimeSpan
            // or a default DateTime, so the memento always receives a value for every argument.
            string strTagTrigger = oEventWrapper.Wrapper is EventTagWrapper ? ((EventTagWrapper)oEventWrapper.Wrapper).TagTrigger : "";
            string strConditionTrigger = oEventWrapper.Wrapper is EventConditionWrapper ? ((EventConditionWrapper)oEventWrapper.Wrapper).ConditionTrigger : "";
            TimeSpan diIntervalTime = oEventWrapper.Wrapper is EventIntervalWrapper ? ((EventIntervalWrapper)oEventWrapper.Wrapper).IntervalTimeTrigger : new TimeSpan();
            DateTime diCalendarDateTime = bChek1 ? ((EventCalendarWrapper)oEventWrapper.Wrapper).CalendarDateTimeTrigger : new DateTime();

            // These three values are read from any calendar wrapper, whatever its recurrence type
            // is.
            int iTypeDl = bChek1 ? ((EventCalendarWrapper)oEventWrapper.Wrapper).rdTpMonthlyDl : 0;
            int iTypeWl = bChek1 ? ((EventCalendarWrapper)oEventWrapper.Wrapper).rdTpMonthlyWl : 0;
            int iTypeMl = bChek1 ? ((EventCalendarWrapper)oEventWrapper.Wrapper).rdTpMonthlyMl : 0;

            // The recurrence interval is kept only for the matching type. A weekly calendar gives
            // iRedurDays = 0 and its own week count and selected days.
            int iRedurDays = bChek2 ? ((CalendarDaily)((EventCalendarWrapper)oEventWrapper.Wrapper).TypeWrapper).recurEvery_Days : 0;
            int iRedurWeeks = bChek3 ? ((CalendarWeekly)((EventCalendarWrapper)oEventWrapper.Wrapper).TypeWrapper).recurEvery_Weeks : 0;
            string iRedurDaysOfWeek = bChek3 ? ((CalendarWeekly)((EventCalendarWrapper)oEventWrapper.Wrapper).TypeWrapper).SelectedDays : "";

            // The monthly fields apply to both monthly variants. Only the variant-specific strings
            // below depend on bChek5 or bChek6.
            int iOcurringDays = bChek4 ? ((CalendarMonthly)((EventCalendarWrapper)oEventWrapper.Wrapper).TypeWrapper).rdTpMonthlyDays : 0;
            int iOcurringOn = bChek4 ? ((CalendarMonthly)((EventCalendarWrapper)oEventWrapper.Wrapper).TypeWrapper).rdTpMonthlyOn : 0;
            string strSelectedMonths = bChek4 ? ((CalendarMonthly)((EventCalendarWrapper)oEventWrapper.Wrapper).TypeWrapper).SelectedMonths : "";
            // The days variant fills strSelectedDays, while the "on" variant fills both occurrence
            // strings. The strings of the variant that isn't used stay empty.
            string strSelectedDays = bChek5 ? ((CalendarMonthlyDays)((CalendarMonthly)((EventCalendarWrapper)oEventWrapper.Wrapper).TypeWrapper).MthlyTypeWrapper).SelectedDays : "";
            string strOccurence_Days = bChek6 ? ((CalendarMonthlyOn)((CalendarMonthly)((EventCalendarWrapper)oEventWrapper.Wrapper).TypeWrapper).MthlyTypeWrapper).Occurence_Days : "";
            string strOccurence_On = bChek6 ? ((CalendarMonthlyOn)((CalendarMonthly)((EventCalendarWrapper)oEventWrapper.Wrapper).TypeWrapper).MthlyTypeWrapper).Occurence_On : "";

            // The arguments are positional and must keep the constructor's order. Many of them
            // share a type, so swapping two would still compile but store values in the wrong
            // fields.
            EventStateMemento oMemento = new EventStateMemento(iRow, iCol, strType, strActionType, strActionTrigger, strTagTrigger, strConditionTrigger,
                                                        diIntervalTime, diCalendarDateTime, iTypeDl, iTypeWl, iTypeMl, iRedurDays, iRedurWeeks, iRedurDaysOfWeek, iOcurringDays,
                                                        iOcurringOn, strSelectedMonths, strSelectedDays, strOccurence_Days, strOccurence_On);

            // All of these methods hand their memento to PushEventMemento, which is the single
            // place where recorded state is collected.
            this.PushEventMemento(oMemento);
        }

        /// <summary>
        /// Records the action type by its index, not its name. The trigger text is the event's
        /// action text block when the action is neither an expression nor a service.
        /// </summary>
        public void PushEventActionTypeMemento(EventsWrapper oEventWrapper)
        {
            // The three branches compute the row and column in the same way and differ only in
            // where the trigger text comes from.
            if (oEventWrapper.ActionWrapper is EventExpressionWrapper)
            {
                int iRow = this.triggerItems.IndexOf(this.TriggersList);
                int iCol = oEventWrapper.Index;

                EventActionMemento oMemento = new EventActionMemento(iRow, iCol, oEventWrapper.EventActionTypeIndex, ((EventExpressionWrapper)oEventWrapper.ActionWrapper).EventExpressionTrigger);
                this.PushEventMemento(oMemento);
            }
            else if (oEventWrapper.ActionWrapper is EventServiceWrapper)
            {
                int iRow = this.triggerItems.IndexOf(this.TriggersList);
                int iCol = oEventWrapper.Index;

                EventActionMemento oMemento = new EventActionMemento(iRow, iCol, oEventWrapper.EventActionTypeIndex, ((EventServiceWrapper)oEventWrapper.ActionWrapper).EventServiceTrigger);
                this.PushEventMemento(oMemento);
            }
            else
            {
                int iRow = this.triggerItems.IndexOf(this.TriggersList);
                int iCol = oEventWrapper.Index;

                EventActionMemento oMemento = new EventActionMemento(iRow, iCol, oEventWrapper.EventActionTypeIndex, oEventWrapper.EventActionTxtBlck);
                this.PushEventMemento(oMemento);
            }


        }

        /// <summary>
        /// Records the event's current alias at its row and column.
        /// </summary>
        public void PushEventAlias(EventsWrapper oEventWrapper)
        {
            int iRow = this.triggerItems.IndexOf(this.TriggersList);
            int iCol = oEventWrapper.Index;

            EventAliasMemento oMemento = new EventAliasMemento(iRow, iCol, oEventWrapper.EventAlias);
            this.PushEventMemento(oMemento);

        }

        /// <summary>
        /// Casts ActionWrapper directly, so it may only be called while the event's action is an
        /// expression; any other wrapper throws InvalidCastException.
        /// </summary>
        public void PushEventExpressionTriggerMemento(EventsWrapper oEventWrapper)
        {
            int iRow = this.triggerItems.IndexOf(this.TriggersList);
            int iCol = oEventWrapper.Index;

            EventExpressionTriggerMemento oMemento = new EventExpressionTriggerMemento(iRow, iCol, ((EventExpressionWrapper)oEventWrapper.ActionWrapper).EventExpressionTrigger);
            this.PushEventMemento(oMemento);

        }

        /// <summary>
        /// Like the expression variant, this requires ActionWrapper to be an EventServiceWrapper,
        /// or the cast throws.
        /// </summary>
        public void PushEventServiceTriggerMemento(EventsWrapper oEventWrapper)
        {
            int iRow = this.triggerItems.IndexOf(this.TriggersList);
            int iCol = oEventWrapper.Index;

            EventServiceTriggerMemento oMemento = new EventServiceTriggerMemento(iRow, iCol, ((EventServiceWrapper)oEventWrapper.ActionWrapper).EventServiceTrigger);
            this.PushEventMemento(oMemento);

        }
        /// <summary>
        /// Takes a header wrapper and records no column, so the enable flag is addressed by the row
        /// of EnableControl within triggerItems alone.
        /// </summary>
        public void PushEventEnableMemento(EventsHeaderWrapper oEventWrapper)
        {
            int iRow = this.triggerItems.IndexOf(this.EnableControl);

            EventEnableMemento oMemento = new EventEnableMemento(iRow, oEventWrapper.Enable);
            this.PushEventMemento(oMemento);
        }
        /// <summary>
        /// Requires Wrapper to be an EventTagWrapper; any other trigger type throws
        /// InvalidCastException at the cast.
        /// </summary>
        public void PushEventTagTriggerMemento(EventsWrapper oEventWrapper)
        {
            int iRow = this.triggerItems.IndexOf(this.TriggersList);
            int iCol = oEventWrapper.Index;

            EventTagMemento oMemento = new EventTagMemento(iRow, iCol, ((EventTagWrapper)oEventWrapper.Wrapper).TagTrigger);
            this.PushEventMemento(oMemento);
        }


        /// <summary>
        /// The dead band is stored as its ToString text rather than its original type.
        /// </summary>
        public void PushEventDeadBandMemento(EventsWrapper oEventWrapper)
        {
            int iRow = this.triggerItems.IndexOf(this.TriggersList);
            int iCol = oEventWrapper.Index;

            EventDeadBandMemento oMemento = new EventDeadBandMemento(iRow, iCol, oEventWrapper.EventDeadBand.ToString());
            this.PushEventMemento(oMemento);
        }

        /// <summary>
        /// Requires the trigger wrapper to be an EventConditionWrapper; the cast is not checked
        /// first.
        /// </summary>
        public void PushEventConditionTriggerMemento(EventsWrapper oEventWrapper)
        {
            int iRow = this.triggerItems.IndexOf(this.TriggersList);
            int iCol = oEventWrapper.Index;

            EventConditionMemento oMemento = new EventConditionMemento(iRow, iCol, ((EventConditionWrapper)oEventWrapper.Wrapper).ConditionTrigger);
            this.PushEventMemento(oMemento);
        }

        /// <summary>
        /// Records the interval TimeSpan, and requires Wrapper to be an EventIntervalWrapper.
        /// </summary>
        public void PushIntervalTimeTriggerMemento(EventsWrapper oEventWrapper)
        {
            int iRow = this.triggerItems.IndexOf(this.TriggersList);
            int iCol = oEventWrapper.Index;

            IntervalTimeTriggerMemento oMemento = new IntervalTimeTriggerMemento(iRow, iCol, ((EventIntervalWrapper)oEventWrapper.Wrapper).IntervalTimeTrigger);
            this.PushEventMemento(oMemento);
        }

        /// <summary>
        /// Records only the calendar date and time. The recurrence settings are captured by
        /// PushEventTypeMemento, not here.
        /// </summary>
        public void PushCalendarDateTimeTriggerMemento(EventsWrapper oEventWrapper)
        {
            int iRow = this.triggerItems.IndexOf(this.TriggersList);
            int iCol = oEventWrapper.Index;

            CalendarDateTimeTriggerMemento oMemento = new CalendarDateTimeTriggerMemento(iRow, iCol, ((EventCalendarWrapper)oEventWrapper.Wrapper).CalendarDateTimeTrigger);
            this.PushEventMemento(oMemento);
        }

    }


}
