/*
 * Holds the EventsView members that record monthly weekday changes for undo, find and select the
 * event behind an editor reference, pass the document's property container to the selection
 * handler, and supply and release pages of EventsWrapper objects for a virtualized list. The
 * paging methods read a change list, m_listChangedEvents, whose entries either hold a wrapper or
 * point into the item list m_lsItems. FetchWrappers hooks OnEventPropertyChanged on every wrapper
 * it returns, and ReleaseWrappers unhooks it and writes cloned wrappers back into the change list.
 * OnWrapperCloned attaches a newly cloned wrapper to its change entry, so the next fetch of that
 * position returns the clone.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using WPFHelpers.DataVirtualization;
using Editors;
using Kernel.Messages;
using Memento;
using Mementos.MonthlyWeekday;
using EventsEditor.Controls;
using EventsEditor.EventKernel;
using EventsEditor.Objects.Properties;
using Kernel.Logic;

namespace EventsEditor
{
    /// <summary>
    /// The visual representation of an events document
    /// </summary>
    public partial class EventsView : System.Windows.Controls.ScrollViewer, IView, ISelectable, IDisposable
    {
        #region Helper Methods

        /// <summary>
        /// Push monthly days of week property change memento
        /// </summary>
        /// <param name="oEventWrapper">Event with bound days of week</param>
        public void PushCalendarMlDaysOfWeekOnMemento(EventsWrapper oEventWrapper)
        {
            // The event's Index becomes the memento's event position, and the trigger list's
            // position in triggerItems becomes its list position.
            int nIndex = oEventWrapper.Index;

            // Each cast assumes a calendar event whose monthly type is the "on" kind, and throws
            // InvalidCastException for any other. The seven checkbox values are passed Sunday
            // through Saturday.
            MonthlyWeekdayMemento oMethod = new MonthlyWeekdayMemento(
                triggerItems.IndexOf(TriggersList),
                nIndex,
                ((CalendarMonthlyOn)
                    (((CalendarMonthly)((EventCalendarWrapper)

                    oEventWrapper.Wrapper).TypeWrapper).MthlyTypeWrapper)).cbSunday,

                ((CalendarMonthlyOn)
                    (((CalendarMonthly)((EventCalendarWrapper)

                    oEventWrapper.Wrapper).TypeWrapper).MthlyTypeWrapper)).cbMonday,

                ((CalendarMonthlyOn)
                    (((CalendarMonthly)((EventCalendarWrapper)

                    oEventWrapper.Wrapper).TypeWrapper).MthlyTypeWrapper)).cbTuesday,

                ((CalendarMonthlyOn)
                    (((CalendarMonthly)((EventCalendarWrapper)

                    oEventWrapper.Wrapper).TypeWrapper).MthlyTypeWrapper)).cbWednesday,

                ((CalendarMonthlyOn)
                    (((CalendarMonthly)((EventCalendarWrapper)

                    oEventWrapper.Wrapper).TypeWrapper).MthlyTypeWrapper)).cbThursday,

                ((CalendarMonthlyOn)
                    (((CalendarMonthly)((EventCalendarWrapper)

                    oEventWrapper.Wrapper).TypeWrapper).MthlyTypeWrapper)).cbFriday,

                ((CalendarMonthlyOn)
                    (((CalendarMonthly)((EventCalendarWrapper)

                    oEventWrapper.Wrapper).TypeWrapper).MthlyTypeWrapper)).cbSaturday);

            // The memento is recorded only after all seven values have been read.
            PushEventMemento(oMethod);
        }

        /// <summary>
        /// Reference for late highlighting
        /// </summary>
        public EditorReference LateHighlight
        {
            get
            {
                return editorReference;
            }
            set
            {
                editorReference = value;
            }
        }

        /// <summary>
        /// Highlight an object
        /// </summary>
        /// <param name="reference">Object to highlight</param>
        public void Highlight(EditorReference reference)
        {
            // A null reference leaves the current selection unchanged.
            if (reference == null)
            {
                return;
            }
            // Any exception thrown during the search, such as a failed cast of reference to
            // EventsEditorReference, is caught here and ends the search with nothing selected.
            try
            {
                if (Items != null)
                {
                    // Items whose page has not been loaded have null Data and are skipped, so only
                    // loaded events can be highlighted.
                    foreach (DataWrapper<EventsWrapper> oMethod in Items)
                    {
                        if (oMethod.Data == null || oMethod.Data.ItemAllocator == null || !(oMethod.Data.ItemAllocator.Selected is AbstractEvent))
                        {
                            continue;
                        }

                        bool bFound = false;

                        // The event's own id is tested first. If it differs, the event's logical
                        // expression id, then its tag trigger expression id, then its condition
                        // trigger expression id are compared with the reference's LogicalUnitId.
                        Guid oEventId = ((AbstractEvent)oMethod.Data.ItemAllocator.Selected).Id;
                        if (oEventId.Equals(((EventsEditorReference)reference).m_oEventId))
                        {
                            bFound = true;
                        }
                        if (!bFound)
                        {
                            if (((AbstractEvent)oMethod.Data.ItemAllocator.Selected).LogicalExpression != null)
                            {
                                if (((AbstractEvent)oMethod.Data.ItemAllocator.Selected).LogicalExpression.Id.Equals(((EventsEditorReference)reference).LogicalUnitId))
                                {
                                    bFound = true;
                                }
                            }
                        }
                        // A tag trigger expression is only compared when it is an ILogicalUnit, so
                        // other expression types never match.
                        if (!bFound && oMethod.Data.ItemAllocator.Selected is IEventTagTrigger && ((IEventTagTrigger)oMethod.Data.ItemAllocator.Selected).TagTriggerExpression is ILogicalUnit)
                        {
                            if (((ILogicalUnit)((IEventTagTrigger)oMethod.Data.ItemAllocator.Selected).TagTriggerExpression).Id.Equals(((EventsEditorReference)reference).LogicalUnitId))
                            {
                                bFound = true;
                            }
                        }
                        if (!bFound && oMethod.Data.ItemAllocator.Selected is IEventConditionTrigger && ((IEventConditionTrigger)oMethod.Data.ItemAllocator.Selected).ConditionTriggerExpression is ILogicalUnit)
                        {
                            if (((ILogicalUnit)((IEventConditionTrigger)oMethod.Data.ItemAllocator.Selected).ConditionTriggerExpression).Id.Equals(((EventsEditorReference)reference).LogicalUnitId))
                            {
                                bFound = true;
                            }
                        }

                        // The first event that matches is selected and scrolled into view, and the
                        // search stops, so any later matching events are never reached.
                        if (bFound)
                        {
                            TriggersList.SelectedItem = oMethod;
                            TriggersList.ScrollIntoView(oMethod);
                            return;
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Selecting a single event is not supported by this view
        /// </summary>
        /// <param name="Event"></param>
        public void SelectEvent(object Event)
        {
        }

        /// <summary>
        /// Triggered when an event wrapper is selected
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void OnTriggerSelectionChanged(object e, SelectionChangedEventArgs o)
        {
            // Clearing the selection, for example by setting SelectedIndex to -1 in
            // OnSelected(BoolEventArgs), raises this handler with a null item, and it returns
            // here.
            if (null == ((ListBox)e).SelectedItem)
            {
                return;
            }
            // The handler receives the document's property container before the selected wrapper
            // is stored in the cache.
            OnSelected();
            // The cache key is the wrapper's Index. For wrappers attached by OnWrapperCloned, that
            // Index is a position in m_listChangedEvents.
            wrapperCache[(((ListBox)e).SelectedItem as DataWrapper<EventsWrapper>).Data.Index] = (((ListBox)e).SelectedItem as DataWrapper<EventsWrapper>).Data;
        }

        /// <summary>
        /// Property container of the document
        /// </summary>
        public IPropertyContainer getPropertyForDoc()
        {
            // The container is created on first request and then reused, so every later call
            // returns the same instance.
            if (null == docProperty)
            {
                docProperty = new EventsDocProperty((EventsDocument)Document);
            }
            return docProperty;
        }

        /// <summary>
        /// Triggered when the view is selected
        /// </summary>
        public void OnSelected()
        {
            // Without a registered handler, selecting the view has no effect.
            if (null == mouseDownHandler)
            {
                return;
            }
            mouseDownHandler(getPropertyForDoc(), null);
        }

        /// <summary>
        /// Triggered when the view is selected
        /// </summary>
        public void OnSelected(BoolEventArgs e)
        {
            // When ViewChanged is false, the list selection is cleared, so a later selection of
            // the same event raises a change again.
            if (false == e.ViewChanged)
            {
                TriggersList.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Update affected services on event
        /// </summary>
        /// <param name="newName">New name of service</param>
        /// <param name="oldName">Old name of the service</param>
        public void UpdateServices(string newName, string oldName)
        {
            // Only loaded items are updated, because entries with null Data are skipped. Events on
            // pages that have not been fetched are not touched.
            foreach (DataWrapper<EventsWrapper> oEvent in Items)
            {
                if (oEvent.Data != null && oEvent.Data.ActionWrapper is EventServiceWrapper)
                {
                    ((EventServiceWrapper)oEvent.Data.ActionWrapper).UpdateServices(newName, oldName);
                }
            }
        }

        #endregion

        #region Implementation of VirtualizingCollection<EventsWrapper> (EventsWrapper container)

        /// <summary>
        /// Load records
        /// </summary>
        /// <param name="index">Start index</param>
        /// <param name="pageSize">Chunk</param>
        /// <returns>List of events</returns>
        private IList<EventsWrapper> FetchWrappers(int index, int pageSize)
        {
            var oIndexedEvents = new List<EventsWrapper>();
            int i = 0;
            object oEvent = null;

            // Positions run from index to index + pageSize - 1. Positions past the end of the
            // change list, null entries and out-of-range item indexes add nothing, so the result
            // can be shorter than pageSize. For example, with index 20, pageSize 10 and 25 change
            // entries, at most 5 wrappers are returned.
            for (int oDict = 0; oDict < pageSize; oDict++)
            {
                oEvent = null;
                i = index + oDict;

                if (m_listChangedEvents.Count > i)
                {
                    IndexEventsWrapper oParam = m_listChangedEvents[i];
                    if (oParam != null)
                    {
                        // A stored wrapper, such as a clone kept by ReleaseWrappers or
                        // OnWrapperCloned, takes precedence over the raw item in m_lsItems.
                        if (oParam.Wrapper != null)
                        {
                            oEvent = oParam.Wrapper;
                        }
                        else if (oParam.Index >= 0 && oParam.Index < m_lsItems.Count)
                        {
                            oEvent = m_lsItems[oParam.Index];
                        }
                    }
                }

                if (oEvent != null)
                {
                    EventsWrapper ow;
                    if (oEvent is EventsWrapper)
                    {
                        ow = (EventsWrapper)oEvent;
                    }
                    else
                    {
                        // Raw items are wrapped fresh on each fetch, and only these new wrappers
                        // listen for cloning so that a clone can be tied back to its entry.
                        ow = new EventsWrapper(oEvent, this);
                        ow.RegisterOnCloneEvent(OnWrapperCloned);
                    }

                    // Each fetched wrapper is subscribed here and unsubscribed in ReleaseWrappers,
                    // so each fetch should be paired with a release.
                    ow.RegisterOnPropertyChanged(OnEventPropertyChanged);
                    oIndexedEvents.Add(ow);
                }
            }
            return oIndexedEvents;
        }

        /// <summary>
        /// Cleanup
        /// </summary>
        /// <param name="index">Start index</param>
        /// <param name="items">What to cleanup</param>
        private void ReleaseWrappers(int index, IList<EventsWrapper> items)
        {
            for (int oEvent = 0; oEvent < items.Count; oEvent++)
            {
                if (items[oEvent] != null)
                {
                    items[oEvent].UnregisterOnPropertyChanged(OnEventPropertyChanged);
                    // Only a cloned wrapper whose Index is inside the change list is stored back
                    // into it, so edits made on the clone survive the page being released and
                    // fetched again.
                    if (items[oEvent].IsCloned && items[oEvent].Index >= 0 && items[oEvent].Index < m_listChangedEvents.Count)
                    {
                        m_listChangedEvents[items[oEvent].Index].Wrapper = items[oEvent];
                    }
                }
            }
        }

        /// <summary>
        /// Callback to listen to cloned events
        /// </summary>
        /// <param name="e">The cloned event</param>
        /// <param name="o">The cloned event's original</param>
        private void OnWrapperCloned(EventsWrapper e, object o)
        {
            // Both arguments must be non-null; a null either way throws ArgumentException before
            // any state changes.
            if (e == null)
            {
                throw new ArgumentException();
            }
            if (o == null)
            {
                throw new ArgumentException();
            }

            // The handler unsubscribes itself first, so each wrapper is processed for at most one
            // clone.
            e.UnregisterOnCloneEvent(OnWrapperCloned);
            int oNativeEvent = -1;

            var matcher = new IndexMatcher();
            // The original's position in m_lsItems is the target. If the original is not in the
            // item list, the clone is not attached anywhere.
            matcher.TargetIndex = m_lsItems.IndexOf(o);
            if (matcher.TargetIndex < 0)
            {
                return;
            }
            // The change entry chosen is the first one that IndexMatcher.MatchesIndex accepts for
            // that target. If there is none, the method returns.
            oNativeEvent = m_listChangedEvents.FindIndex(matcher.MatchesIndex);
            if (oNativeEvent < 0)
            {
                return;
            }

            if (m_listChangedEvents[oNativeEvent] != null)
            {
                // The clone's Index is set to its position in the change list, not in m_lsItems,
                // which is the form ReleaseWrappers relies on when storing it back.
                e.Index = oNativeEvent;
                m_listChangedEvents[oNativeEvent].Wrapper = e;
            }
        }

        /// <summary>
        /// append to change list
        /// </summary>
        /// <param name="e">Event to add</param>
        private void AddChangedWrapper(EventsWrapper e)
        {
            // The new entry goes at the end of the change list, after every existing position.
            m_listChangedEvents.Add(new IndexEventsWrapper(e));
        }

        /// <summary>
        /// To insert the event at the specified index
        /// </summary>
        /// <param name="e">The index of insertion</param>
        /// <param name="o">to insert</param>
        private void InsertChangedWrapper(int e, EventsWrapper o)
        {
            // The new entry records e both as its list position and as its stored index.
            // List.Insert throws ArgumentOutOfRangeException when e is negative or greater than
            // the list's count.
            m_listChangedEvents.Insert(e, new IndexEventsWrapper(e, o));
        }

        /// <summary>
        /// To remove the event at the specified index
        /// </summary>
        /// <param name="e">The index of removal</param>
        /// <param name="o">Not used</param>
        private void RemoveChangedWrapper(int e, EventsWrapper o)
        {
            // RemoveAt shifts every later entry down by one position and throws
            // ArgumentOutOfRangeException when e is out of range.
            m_listChangedEvents.RemoveAt(e);
        }

        #endregion

        #region IDisposable

        /// <summary>
        /// Release resources
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Because cleanup has already run through Dispose(true), the runtime is told not to
            // call a finalizer for this object.
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
