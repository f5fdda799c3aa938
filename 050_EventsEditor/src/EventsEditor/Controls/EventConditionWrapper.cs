
/*
 * Wraps an event so a view can bind to and edit its condition trigger text with change
 * notifications. Reads fall back to "true" when no trigger is stored. Writes go to the event, are
 * copied into its TriggerValue, and raise changing and changed events.
 */
using System.ComponentModel;
using EventsEditor.EventKernel;
using System.Diagnostics.CodeAnalysis;


namespace EventsEditor.Controls;

[SuppressMessage("Compiler", "CS8625:Cannot convert null literal to non-nullable reference type.", Justification = "<Pending>")]
internal class EventConditionWrapper : WrapperAutomationModel, INotifyPropertyChanged, INotifyPropertyChanging
{
    public IEvent Event => (IEvent)m_Event;
    private object mView;
    private object m_Event;

    public EventConditionWrapper(IEvent evt, EventsView view)
    {
        m_Event = evt;
        mView = view;
    }

    public string ConditionTrigger
    {
        get
        {
            // The event must also implement IEventConditionTrigger, or this cast throws
            // InvalidCastException.
            if (((IEventConditionTrigger)m_Event).ConditionTrigger != null)
            {
                return ((IEventConditionTrigger)m_Event).ConditionTrigger;
            }

            return "true";
        }

        set
        {
            // Null values and unchanged text are ignored. Because the comparison goes through the
            // getter, setting "true" while the stored trigger is null counts as no change.
            if (value != null && ConditionTrigger != value)
            {
                SetChanging(nameof(ConditionTrigger));
                ((IEventConditionTrigger)m_Event).ConditionTrigger = value;
                ((IEvent)m_Event).TriggerValue = ConditionTrigger;
                SetChanged("EventTrgTxtBlck");
                SetChanged(nameof(ConditionTrigger));
            }
        }
    }

    public event PropertyChangedEventHandler? PropertyChanged;

    private void SetChanged(string name)
    {
        // The local copy keeps a handler that unsubscribes between the check and the call from
        // causing a null invocation.
        PropertyChangedEventHandler? propertyChanged = PropertyChanged;
        if (propertyChanged != null)
        {
            propertyChanged(this, new PropertyChangedEventArgs(name));
        }
    }

    public event PropertyChangingEventHandler? PropertyChanging;

    private void SetChanging(string name)
    {
        PropertyChangingEventHandler? propertyChanging = PropertyChanging;
        if (propertyChanging != null)
        {
            propertyChanging(this, new PropertyChangingEventArgs(name));
        }
    }

    /// <summary>
    /// For example, an ItemIndex of 3 gives "3TxtBoxConditionTrg".
    /// </summary>
    public string TxtBoxConditionTrgAutomationId => ItemIndex.ToString() + "TxtBoxConditionTrg";
}
