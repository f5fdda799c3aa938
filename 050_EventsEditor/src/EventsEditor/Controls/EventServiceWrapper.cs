/*
 * Wraps an event object for data binding by exposing its service trigger as text, the list of
 * .script files under the service path, and change notifications. Setting the trigger writes both
 * Service and TriggerAction on the event, then raises change notifications. When a service is
 * renamed, UpdateServices either retargets a matching trigger or only refreshes the list, with
 * cantDirty set during that notification.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Kernel.Helpers;
using WPFHelpers;

namespace EventsEditor.Controls
{
    class EventServiceWrapper : WrapperAutomationModel, INotifyPropertyChanged, INotifyPropertyChanging
    {
        private object mView;
        private object m_Event;
        public bool cantDirty = false;

        public IEvent Event
        {
            get { return (IEvent)m_Event; }
        }

        public EventServiceWrapper(IEvent evt, EventsView view)
        {
            mView = view;
            m_Event = evt;
        }

        public string EventServiceTrigger
        {
            get
            {
                return ((IEvent)m_Event).Service == null ? "" : ((IEvent)m_Event).Service;
            }
            set
            {
                // Null counts as empty, so assigning null while Service is null or "" returns
                // early without notifications; the comparison is case-sensitive.
                if (String.Compare(value ?? "", EventServiceTrigger) == 0)
                    return;

                SetChanging("ServiceTrigger");
                ((IEvent)m_Event).Service = value;
                ((IEvent)m_Event).TriggerAction = EventServiceTrigger;
                SetChanged("EventActionTxtBlck");
                SetChanged("EventServiceTrigger");
            }
        }

        public IList<string> AvailableServices
        {
            get
            {
                string servicePath = Paths.ServicePath;
                IList<string> fileList = new List<string>();

                // The folder is rescanned on every read, so each binding refresh builds a new
                // list.
                Paths.GetDocuments(servicePath, fileList, "*.script");

                return fileList;
            }
        }

        public void UpdateServices(string newName, string oldName)
        {
            if (EventServiceTrigger == oldName)
            {
                SetChanged("AvailableServices");
                // The list is refreshed before the trigger moves to the new name.
                EventServiceTrigger = newName;
                SetChanged("EventServiceTrigger");
                return;
            }

            // cantDirty is true only while listeners handle this list-only notification.
            cantDirty = true;
            SetChanged("AvailableServices");
            cantDirty = false;
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private void SetChanged(string name)
        {
            if (PropertyChanged == null)
                return;

            PropertyChanged(this, new PropertyChangedEventArgs(name));
        }

        public event PropertyChangingEventHandler PropertyChanging;
        private void SetChanging(string name)
        {
            if (PropertyChanging == null)
                return;

            PropertyChanging(this, new PropertyChangingEventArgs(name));
        }

        public string ComboServiceAutomationId
        {
            // For example, an ItemIndex of 3 gives "3ServicesCombo".
            get { return ItemIndex + "ServicesCombo"; }
        }
    }
}
