/*
 * Wraps a calendar-triggered event for data binding, exposing three integer radio flags that pick
 * daily, weekly or monthly recurrence. Setting a flag to 1 calls CalendarTypeChecked, which keeps
 * or replaces the event's evWrapper so it matches the chosen type, builds a matching
 * CalendarDaily, CalendarWeekly or CalendarMonthly sub-wrapper, re-raises that sub-wrapper's
 * change notifications as its own, and moves the item-index callback to it. The constructor reads
 * the existing evWrapper to set the starting flag, and the trigger date writes through to the
 * event and refreshes its text.
 */
using EventsEditor.EventKernel;
using System;
using System.Windows;
using System.Windows.Controls;

namespace EventsEditor.Controls
{
    internal class EventCalendarWrapper : WrapperAutomationModel, System.ComponentModel.INotifyPropertyChanged, System.ComponentModel.INotifyPropertyChanging
    {
        /// <summary>
        /// Current per-type sub-wrapper shown through TypeWrapper; it is null until a flag is set
        /// to 1 or after an unknown type is chosen.
        /// </summary>
        public object typeWrapper;

        private object mView;
        /// <summary>
        /// Holds the same object as m_EventCalendar; the code casts it to IEvent,
        /// IEventCalendarTrigger and EventCalendar, so it must be all three.
        /// </summary>
        private object m_Event;
        private object m_EventCalendar;

        private int _rdTpMonthlyDl;
        public int rdTpMonthlyDl
        {
            get
            {
                return _rdTpMonthlyDl;
            }
            set
            {
                // Only a real change to 1 raises the shared "rdTp" changing notice; setting 1
                // again skips it but still rebuilds the sub-wrapper below. For example, moving
                // rdTpMonthlyWl from 0 to 1 raises "rdTp" changing, stores 1, calls
                // CalendarTypeChecked(2) and raises "rdTpMonthlyWl" changed.
                if (_rdTpMonthlyDl != value && value == 1)
                    SetChanging("rdTp");

                // Storing 0 only records the value; it neither clears the other flags nor removes
                // the sub-wrapper.
                _rdTpMonthlyDl = value;

                if (_rdTpMonthlyDl == 1)
                    CalendarTypeChecked(1);

                SetChanged("rdTpMonthlyDl");
            }
        }

        private int _rdTpMonthlyWl;
        public int rdTpMonthlyWl
        {
            get
            {
                return _rdTpMonthlyWl;
            }
            set
            {
                if (_rdTpMonthlyWl != value && value == 1)
                    SetChanging("rdTp");

                _rdTpMonthlyWl = value;

                if (_rdTpMonthlyWl == 1)
                    CalendarTypeChecked(2);

                SetChanged("rdTpMonthlyWl");
            }
        }

        private int _rdTpMonthlyMl;
        public int rdTpMonthlyMl
        {
            get
            {
                return _rdTpMonthlyMl;
            }
            set
            {
                if (_rdTpMonthlyMl != value && value == 1)
                    SetChanging("rdTp");

                _rdTpMonthlyMl = value;

                if (_rdTpMonthlyMl == 1)
                    CalendarTypeChecked(3);

                SetChanged("rdTpMonthlyMl");
            }
        }

        /// <summary>
        /// Type 1, 2 and 3 select daily, weekly and monthly; any other value clears both evWrapper
        /// and the sub-wrapper.
        /// </summary>
        public void CalendarTypeChecked(int type)
        {
            // Detaches GetIndex from the previous sub-wrapper before it is replaced, so the index
            // callback is registered on at most the current one.
            if (typeWrapper != null)
            {
                ((WrapperAutomationModel)typeWrapper).UnregisterGetItemIndex(GetIndex);
            }

            if (type == 1)
            {
                // An evWrapper that is already the matching type is kept, so its settings survive
                // re-selecting the same type; any other type is replaced by a new, empty one.
                if (((EventsEditor.EventKernel.EventCalendar)m_Event).evWrapper == null || !(((EventsEditor.EventKernel.EventCalendar)m_Event).evWrapper is EventsEditor.EventKernel.EventDailyCalendar))
                    ((EventsEditor.EventKernel.EventCalendar)m_Event).evWrapper = new EventKernel.EventDailyCalendar();

                typeWrapper = new CalendarDaily((IEvent)m_Event);
                ((CalendarDaily)typeWrapper).PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(EventCalendarWrapper_PropertyChanged);
                ((CalendarDaily)typeWrapper).PropertyChanging += new System.ComponentModel.PropertyChangingEventHandler(EventCalendarWrapper_PropertyChanging);
            }
            else if (type == 2)
            {
                if (((EventsEditor.EventKernel.EventCalendar)m_Event).evWrapper == null || !(((EventsEditor.EventKernel.EventCalendar)m_Event).evWrapper is EventsEditor.EventKernel.EventWeeklyCalendar))
                    ((EventsEditor.EventKernel.EventCalendar)m_Event).evWrapper = new EventKernel.EventWeeklyCalendar();

                typeWrapper = new CalendarWeekly((IEvent)m_Event);
                ((CalendarWeekly)typeWrapper).PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(EventCalendarWrapper_PropertyChanged);
                ((CalendarWeekly)typeWrapper).PropertyChanging += new System.ComponentModel.PropertyChangingEventHandler(EventCalendarWrapper_PropertyChanging);
            }
            else if (type == 3)
            {
                if (((EventsEditor.EventKernel.EventCalendar)m_Event).evWrapper == null || !(((EventsEditor.EventKernel.EventCalendar)m_Event).evWrapper is EventsEditor.EventKernel.EventMonthlyCalendar))
                    ((EventsEditor.EventKernel.EventCalendar)m_Event).evWrapper = new EventKernel.EventMonthlyCalendar();

                typeWrapper = new CalendarMonthly((IEvent)m_Event);
                ((CalendarMonthly)typeWrapper).PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(EventCalendarWrapper_PropertyChanged);
                ((CalendarMonthly)typeWrapper).PropertyChanging += new System.ComponentModel.PropertyChangingEventHandler(EventCalendarWrapper_PropertyChanging);
            }
            else
            {
                ((EventsEditor.EventKernel.EventCalendar)m_Event).evWrapper = null;
                typeWrapper = null;
            }

            if (typeWrapper != null)
                ((WrapperAutomationModel)typeWrapper).RegisterGetItemIndex(GetIndex);
            // Raised in every branch, including the clearing one, so bound views re-read
            // TypeWrapper.
            SetChanged("TypeWrapper");
        }

        /// <summary>
        /// m_Event stays null here, so members that read it need the two-argument constructor.
        /// </summary>
        public EventCalendarWrapper()
        {
        }

        public EventCalendarWrapper(IEvent evt, EventsView view)
        {
            m_Event = evt;

            m_EventCalendar = (IEventCalendarTrigger)m_Event;

            mView = view;

            // Assigns the event's own trigger value back to itself; the setter's CompareTo check
            // finds no difference, so nothing is written or raised.
            CalendarDateTimeTrigger = ((IEventCalendarTrigger)m_Event).CalendarTrigger;

            if (((EventsEditor.EventKernel.EventCalendar)m_EventCalendar).evWrapper != null)
            {
                // At this point no handler can have subscribed yet, so the flag setters build the
                // sub-wrapper without notifying anyone.
                if (((EventsEditor.EventKernel.EventCalendar)m_EventCalendar).evWrapper is EventsEditor.EventKernel.EventDailyCalendar)
                {
                    rdTpMonthlyDl = 1;
                }
                else if (((EventsEditor.EventKernel.EventCalendar)m_EventCalendar).evWrapper is EventsEditor.EventKernel.EventWeeklyCalendar)
                {
                    rdTpMonthlyWl = 1;
                }
                else if (((EventsEditor.EventKernel.EventCalendar)m_EventCalendar).evWrapper is EventsEditor.EventKernel.EventMonthlyCalendar)
                {
                    rdTpMonthlyMl = 1;
                }
            }
        }

        /// <summary>
        /// Re-raises the sub-wrapper's property name unchanged, as if the property belonged to this
        /// wrapper.
        /// </summary>
        private void EventCalendarWrapper_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            SetChanged(e.PropertyName);
        }

        private void EventCalendarWrapper_PropertyChanging(object sender, System.ComponentModel.PropertyChangingEventArgs e)
        {
            SetChanging(e.PropertyName);
        }

        public object TypeWrapper
        {
            get
            { return typeWrapper; }
        }

        public DateTime CalendarDateTimeTrigger
        {
            get
            {
                return ((IEventCalendarTrigger)m_Event).CalendarTrigger;
            }
            set
            {
                // Equal dates return early, so no notifications fire and TriggerValue is left as
                // it is.
                if (((IEventCalendarTrigger)m_Event).CalendarTrigger.CompareTo(value) != 0)
                {
                    SetChanging("CalendarDateTimeTrigger");
                    ((IEventCalendarTrigger)m_Event).CalendarTrigger = value;
                    SetChanged("CalendarDateTimeTrigger");
                    ((IEvent)m_Event).TriggerValue = CalendarDateTimeTrigger.ToString(ConfigSuite.ProjectSettings.ProjectSettingsHandler.DateTimeFormatWithSeparator);
                    // Tells views bound to EventTrgTxtBlck to refresh the trigger text.
                    SetChanged("EventTrgTxtBlck");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        private void SetChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
            }
        }

        public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;

        private void SetChanging(string name)
        {
            if (null != PropertyChanging)
            {
                PropertyChanging(this, new System.ComponentModel.PropertyChangingEventArgs(name));
            }
        }

        #region AutomationIds

        /// <summary>
        /// Each id prefixes ItemIndex to a fixed suffix, so with an ItemIndex of 3 this gives
        /// "3RdTpMonthlyDl" and rows stay distinct.
        /// </summary>
        public string RadioTypeMonthlyDlAutomationId
        {
            get { return ItemIndex + "RdTpMonthlyDl"; }
        }

        public string RadioTypeMonthlyWlAutomationId
        {
            get { return ItemIndex + "RdTpMonthlyWl"; }
        }
        public string RadioTypeMonthlyMlAutomationId
        {
            get { return ItemIndex + "RdTpMonthlyMl"; }
        }
        public string CalendarTimePickerDateAutomationId
        {
            get { return ItemIndex + "CalenTimePickerDate"; }
        }

        #endregion


    }
}
