/*
 * Forwards alarm selection from the list box to an enclosing AlarmsDock, turns virtualized list
 * slots into alarm wrappers, exposes two events and tears the view down on disposal. The list's
 * selected item is a DataWrapper whose Data is an AlarmItemWrapper, and it is forwarded only when
 * the view sits in a Grid whose parent is an AlarmsDock. The alarmWrappers slot list holds either
 * a cached wrapper or an index into alarmItems. GetWrappersInRange builds wrappers and subscribes
 * to them, and DetachWrappers unsubscribes them and keeps cloned ones in their slots.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using AlarmsEditor.Controls;
using AlarmsEditor.DockableWindows;
using AlarmsEditor.Objects;
using AlarmsEditor.Objects.Properties;
using Editors;
using WPFHelpers.DataVirtualization;

#pragma warning disable 1591

namespace AlarmsEditor
{
    /// <summary>
    /// Interaction logic for AlarmView.xaml
    /// </summary>
    public partial class AlarmView : ScrollViewer, IView, ISelectable, IDisposable
    {
        public void OnSelected(BoolEventArgs e)
        {
            // When the view did not change, the list selection is cleared, because -1 means no
            // selected item. Otherwise the current alarm is announced again.
            if (!e.ViewChanged)
            {
                AlarmsListBox.SelectedIndex = -1;
                return;
            }

            if (SelectedAlarm() != null)
                SetSelectedProperty(SelectedAlarm());
        }

        public void OnSelected(object obj)
        {
            if (obj == null)
            {
                return;
            }

            // Selection is only passed on when the view is nested directly as Grid inside
            // AlarmsDock. Any other layout drops it without notice.
            if (!(Parent is Grid))
                return;

            if (!(((Grid)Parent).Parent is AlarmsDock))
                return;

            ((AlarmsDock)((Grid)Parent).Parent).OnSelected(obj);
        }

        // get the selected alarm
        public AlarmItemWrapper SelectedAlarm()
        {
            if (AlarmsListBox.SelectedItem == null) { return null; }

            // The cast assumes every list item is a DataWrapper<AlarmItemWrapper>. Any other item
            // type throws InvalidCastException.
            return ((DataWrapper<AlarmItemWrapper>)AlarmsListBox.SelectedItem).Data;
        }

        public void SetSelectedProperty(AlarmItemWrapper item)
        {
            if (item == null) return;

            if (!(Parent is Grid))
                return;

            // only fire if parent is correct usercontrol type
            if (!(((Grid)Parent).Parent is AlarmsDock))
                return;

            ((AlarmsDock)((Grid)Parent).Parent).OnSelected(item);
        }

        #region Virtualization
        /// <summary>
        /// Slots that are out of range, null, or have no wrapper and an Index outside alarmItems
        /// are skipped, so the list can be shorter than count. For example, index 10 and count 5
        /// with 12 slots yields at most 2 wrappers.
        /// </summary>
        private IList<AlarmItemWrapper> GetWrappersInRange(int index, int count)
        {
            var list = new List<AlarmItemWrapper>();

            for (int i = 0; i < count; i++)
            {
                object slotContent = null;
                AlarmItemWrapper itemWrapper=null;

                var indexToCheck = index + i;
                if (alarmWrappers.Count > indexToCheck)
                {
                    IndexAlarmWrapper alarmIndexWrapper = alarmWrappers[indexToCheck];
                    if (alarmIndexWrapper != null)
                    {
                        // A cached wrapper in the slot wins over its Index, so a previously stored
                        // wrapper is handed out again instead of a new one.
                        if (alarmIndexWrapper.Wrapper != null)
                        {
                            slotContent = alarmIndexWrapper.Wrapper;
                        }
                        else if ((alarmIndexWrapper.Index >= 0) && (alarmIndexWrapper.Index < alarmItems.Count))
                        {
                            slotContent = alarmItems[alarmIndexWrapper.Index];
                        }

                    }
                }

                 if (slotContent != null)
                 {
                     // Content read through Index is cast to AlarmItem and gets a new wrapper with
                     // the clone handler attached. Every returned wrapper is subscribed to
                     // PropertyChanged, which DetachWrappers undoes.
                     if (slotContent is AlarmItemWrapper)
                     {
                         itemWrapper = (AlarmItemWrapper)slotContent;
                     }
                     else
                     {
                         itemWrapper = new AlarmItemWrapper((AlarmItem)slotContent, this);
                         itemWrapper.OnCloneAlarm += HandleCloneAlarm;
                     }
                     itemWrapper.PropertyChanged += HandleAlarmTypePropertyChanged;
                     list.Add(itemWrapper);

                 }
            }

            return list;
        }

        /// <summary>
        /// Each item is taken to belong to slot index + i. Cloned wrappers are written back into
        /// that slot, so the next GetWrappersInRange returns the same wrapper object.
        /// </summary>
        private void DetachWrappers(int index, IList<AlarmItemWrapper> items)
        {
            for (int i = 0; i < items.Count; i++)
            {
                if (items[i] != null)
                {
                    items[i].PropertyChanged -= HandleAlarmTypePropertyChanged;
                    if (items[i].IsCloned && items.Count > i && alarmWrappers.Count > index + i)
                    {
                        alarmWrappers[index + i].Wrapper = items[i];
                    }
                }
            }
        }

        void AddWrapper(AlarmItemWrapper wrapper)
        {
            // Unlike InsertWrapper, no index is passed here; only the wrapper is recorded.
            alarmWrappers.Add(new IndexAlarmWrapper(wrapper));
        }

        void InsertWrapper(int index, AlarmItemWrapper wrapper)
        {
            alarmWrappers.Insert(index, new IndexAlarmWrapper(index, wrapper));
        }

        void RemoveWrapperAt(int index, AlarmItemWrapper wrapper)
        {
            alarmWrappers.RemoveAt(index);
        }

        #endregion

        public FrameworkElement Container
        {
            get
            {
                return AlarmsListBox;
            }
        }

        /// <summary>occurs when the AlarmList has been saved</summary>
        public event EventHandler Saved
        {
            add
            {
                EventHandler previous;
                EventHandler current;

                // Compare-and-swap loop: it builds the combined delegate from the current field
                // and stores it only if the field is still unchanged. Otherwise it retries, so
                // concurrent subscriptions do not overwrite each other.
                do
                {
                    previous = changedHandler;
                    EventHandler updated = (EventHandler)Delegate.Combine(previous, value);
                    current = System.Threading.Interlocked.CompareExchange(ref changedHandler, updated, previous);
                } while (current != previous);
            }
            remove
            {
                EventHandler previous;
                EventHandler current;

                do
                {
                    previous = changedHandler;
                    // Removal uses the same retry loop. Delegate.Remove returns null once the last
                    // handler is gone.
                    EventHandler updated = (EventHandler)Delegate.Remove(previous, value);
                    current = System.Threading.Interlocked.CompareExchange(ref changedHandler, updated, previous);
                } while (current != previous);
            }
        }

        public void OnSelected()
        {
            // Selected is raised with the document's property container as sender and null event
            // args, so handlers must tolerate null args.
            if (previewMouseHandler != null)
                previewMouseHandler(getPropertyForDoc(), null);
        }


        public IPropertyContainer getPropertyForDoc()
        {
            // The container is created on first request from Document cast to ADocument, then
            // cached and returned on later calls.
            if (documentProperty != null)
                return documentProperty;

            documentProperty = new AlarmDocProperty((ADocument)Document);

            return documentProperty;
        }

        /// <summary>
        /// Raise the Selected event from Alarm Grid Control
        /// </summary>
        public event MouseButtonEventHandler Selected
        {
            add
            {
                MouseButtonEventHandler previous;
                MouseButtonEventHandler current;

                do
                {
                    previous = previewMouseHandler;
                    MouseButtonEventHandler updated = (MouseButtonEventHandler)Delegate.Combine(previous, value);
                    current = System.Threading.Interlocked.CompareExchange(ref previewMouseHandler, updated, previous);
                } while (current != previous);
            }
            remove
            {
                MouseButtonEventHandler previous;
                MouseButtonEventHandler current;

                do
                {
                    previous = previewMouseHandler;
                    MouseButtonEventHandler updated = (MouseButtonEventHandler)Delegate.Remove(previous, value);
                    current = System.Threading.Interlocked.CompareExchange(ref previewMouseHandler, updated, previous);
                } while (current != previous);
            }
        }

        /// <summary>
        /// Dispose of the view.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Finalization is suppressed because the managed cleanup has already run.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose of the view.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // Check to see if Dispose has already been called.
            if (isDisposed)
                return;

            // Managed state is released only when called from Dispose(). A call with false just
            // marks the view disposed.
            if (disposing)
            {
                if (undoHistory != null)
                {
                    undoHistory.Clear();
                    undoHistory = null;
                }

                if (document != null)
                {
                    // Document and list box handlers are removed before the document is disposed.
                    // The list box handlers are detached only when a document exists.
                    document.UnregisterOnPropertyChanged(HandleAlarmTypePropertyChanged);
                    document.UnregisterOnPropertyChanging(HandleDocumentPropertyChanging);
                    document.UnregisterFillViewEvent(OnFillView);

                    AlarmsListBox.PreviewKeyDown -= OnAlarmsListKeyDown;
                    AlarmsListBox.PreviewMouseDown -= OnAlarmsListPreviewMouseDown;
                    AlarmsListBox.SelectionChanged -= OnAlarmsSelectionChanged;

                    document.Dispose();
                    document = null;
                }

                if (alarmItems != null)
                {
                    // Every slot is set to null before Clear empties the list and the field is
                    // dropped.
                    for (int i = 0; i < alarmItems.Count; i++)
                    {
                        alarmItems[i] = null;
                    }

                    alarmItems.Clear();
                    alarmItems = null;
                }

                if (alarmWrappers != null)
                {
                    for (int i = 0; i < alarmWrappers.Count; i++)
                    {
                        alarmWrappers[i] = null;
                    }

                    alarmWrappers.Clear();
                    alarmWrappers = null;
                }
            }

            // The flag is set even when disposing is false, so every later call returns at once.
            isDisposed = true;
        }
    }
}

#pragma warning restore 1591
