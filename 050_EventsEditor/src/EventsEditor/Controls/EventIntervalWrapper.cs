/*
 * Wraps an event object so an interval picker can bind to its trigger interval.
 * IntervalTimeTrigger reads and writes the interval through IEventIntervalTrigger. On a real
 * change it raises PropertyChanging, writes the new values, then raises PropertyChanged for
 * EventTrgTxtBlck and IntervalTimeTrigger. Subscriptions to both notifications are updated with
 * lock-free compare-and-swap loops. The evt passed in must also implement IEventIntervalTrigger,
 * or the property's casts throw InvalidCastException.
 */
using System;
using System.ComponentModel;  
using EventsEditor.EventKernel;

namespace EventsEditor.Controls
{
    class EventIntervalWrapper : WrapperAutomationModel, INotifyPropertyChanged, INotifyPropertyChanging
    {
        object mView;
        object m_Event;
        public IEvent Event
        {
            get
            {
                return (IEvent)m_Event;
            }
        }

        public EventIntervalWrapper(IEvent evt, EventsView view)
        {
            mView = view;
            m_Event = evt;
        }

        public TimeSpan IntervalTimeTrigger
        {
            get
            {
                return ((IEventIntervalTrigger)m_Event).IntervalTrigger;
            }
            set
            {
                // Equal values are skipped so no notifications fire; setting 00:05:00 when the
                // interval is already 00:05:00 does nothing.
                if (((IEventIntervalTrigger)m_Event).IntervalTrigger != value)
                {
                    SetChanging("IntervalTimeTrigger");
                    ((IEventIntervalTrigger)m_Event).IntervalTrigger = value;
                    ((IEventIntervalTrigger)m_Event).TriggerValue = value.ToString();
                    // Listeners of EventTrgTxtBlck are told as well, because TriggerValue changed
                    // along with the interval.
                    SetChanged("EventTrgTxtBlck");
                    SetChanged("IntervalTimeTrigger");
                }
            }
        }

#region Interface INotifyPropertyChanged

        event PropertyChangedEventHandler mPropertyChanged;

        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                PropertyChangedEventHandler p0, p1, p2;
                p2 = mPropertyChanged;
                // Combine with the delegate just read and store the result only if the field still
                // holds that delegate; otherwise retry with the newer one, so concurrent adds are
                // not lost.
                do
                {
                    p1 = p2;
                    p0 = p1 + value;
                    p2 = System.Threading.Interlocked.CompareExchange(ref mPropertyChanged, p0, p1);
                } while (p1 != p2);
            }
            remove
            {
                PropertyChangedEventHandler p0, p1, p2;
                p2 = mPropertyChanged;
                do
                {
                    p1 = p2;
                    // Removing a handler that was never added leaves the list unchanged, and
                    // removing the last one leaves the field null.
                    p0 = p1 - value;
                    p2 = System.Threading.Interlocked.CompareExchange(ref mPropertyChanged, p0, p1);
                } while (p1 != p2);
            }
        }

        private void SetChanged(string name)
        {
            var property_change_args = new PropertyChangedEventArgs(name);

            // A null field means no subscribers, so nothing is raised.
            if (mPropertyChanged != null)
                mPropertyChanged(this, property_change_args);
        }
        #endregion //Interface INotifyPropertyChanged

#region Interface INotifyPropertyChanging

        event PropertyChangingEventHandler mPropertyChanging;

        public event PropertyChangingEventHandler PropertyChanging
        {
            add
            {
                PropertyChangingEventHandler p0, p1, p2;
                p2 = mPropertyChanging;
                do
                {
                    p1 = p2;
                    p0 = p1 + value;
                    // Same compare-and-swap retry as PropertyChanged's accessors.
                    p2 = System.Threading.Interlocked.CompareExchange(ref mPropertyChanging, p0, p1);
                } while (p1 != p2);
            }
            remove
            {
                PropertyChangingEventHandler p0, p1, p2;
                p2 = mPropertyChanging;
                do
                {
                    p1 = p2;
                    p0 = p1 - value;
                    p2 = System.Threading.Interlocked.CompareExchange(ref mPropertyChanging, p0, p1);
                } while (p1 != p2);
            }
        }

        private void SetChanging(string name)
        {
            if (mPropertyChanging != null)
                mPropertyChanging(this, new PropertyChangingEventArgs(name));
        }
        #endregion //Interface INotifyPropertyChanging

        #region EventsView

        public string PeriodPickerAutomationId
        {
            get
            {
                // ItemIndex 3 gives "3PeriodPicker".
                return ItemIndex.ToString() + "PeriodPicker";
            }
        }
        #endregion
    }
}
