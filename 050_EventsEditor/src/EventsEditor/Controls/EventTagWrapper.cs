/*
 * Wraps an event so a bound view can edit its tag trigger. The constructor keeps the event and
 * view and validates any trigger value the event already has. Setting TagTrigger writes the new
 * text to both trigger properties and then raises change notifications.
 */
using Editors.Controls;
using Editors.Controls.Validation;
using EventsEditor.EventKernel;
using Kernel;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Xml.Serialization;

namespace EventsEditor.Controls
{
    class EventTagWrapper : WrapperAutomationModel, System.ComponentModel.INotifyPropertyChanged, System.ComponentModel.INotifyPropertyChanging
    {
        private object m_Event = null;
        private object mView = null;

        public IEvent Event
        {
            get { return (IEvent)m_Event; }
        }

        public EventTagWrapper(IEvent evt, EventsView view)
        {
            m_Event = evt;
            mView = view;

            if (((IEvent)m_Event).TriggerValue != null)
            {
                ValidateTag();
                return;
            }
        }

        public void ValidateTag()
        {
            // A value that fails the tag check is checked again as a script.
            if (TagsValidationRules.ValidateTag(((IEvent)m_Event).TriggerValue, true) == false)
                new TagsValidationRules().ValidateScript(((IEvent)m_Event).TriggerValue, false, true, true);
        }

        public string TagTrigger
        {
            // The getter casts to EventTagTrigger, so any other event type throws
            // InvalidCastException here.
            get { return ((EventTagTrigger)m_Event).TagTriggerInput; }
            set
            {
                // Null and unchanged values return early, so no notifications are raised for them.
                if (value == null) return;

                if (TagTrigger == value) return;
                SetChanging("TagTrigger");
                ((IEventTagTrigger)m_Event).TagTrigger = value;
                ((IEvent)m_Event).TriggerValue = value;
                // Also notifies EventTrgTxtBlck so bindings to it refresh.
                SetChanged("EventTrgTxtBlck");
                SetChanged("TagTrigger");
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        private void SetChanged(string name)
        {
            var p = new System.ComponentModel.PropertyChangedEventArgs(name);
            // Copying the handler to a local avoids a race if the last subscriber leaves between
            // the check and the call.
            var ph = PropertyChanged;
            if (ph != null) ph(this, p);
        }

        public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
        void SetChanging(string name)
        {
            if (PropertyChanging != null) PropertyChanging(this, new System.ComponentModel.PropertyChangingEventArgs(name));
        }

        public string TxtBoxTagTrgAutomationId
        {
            get
            {
                var index = ItemIndex;
                // For example, ItemIndex 3 gives "3TxtBoxTagTrg", so each row's text box gets its
                // own automation id.
                return index + "TxtBoxTagTrg";
            }
        }
    }
}
