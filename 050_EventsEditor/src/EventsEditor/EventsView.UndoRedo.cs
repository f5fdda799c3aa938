/*
 * Connects the events view to its document, its selection and an undo history. Inserting and
 * removing triggers, changes to Enable, and mementos pushed in from outside are recorded on
 * undoHistory, and most of these edits also mark the shared document dirty. Undo and Redo replay
 * that history and mark the document dirty again after any step they apply. Removing several
 * triggers is recorded as one compound step, so a single Undo restores all of them.
 */
namespace EventsEditor
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;
    using ConfigSuite.Internationalization;
    using Editors;
    using EventsEditor.Controls;
    using Kernel;
    using Memento;
    using Microsoft.Win32;
    using WPFHelpers;
    using WPFHelpers.Controls;
    using WPFHelpers.DataVirtualization;

    public partial class EventsView : ScrollViewer, IView, ISelectable, IDisposable
    {
        public Editors.IDocument Document
        {
            get => this.document;
            // The setter casts with `as`, so assigning a document that is not an EventsDocument
            // stores null.
            set => this.document = value as EventsDocument;
        }

        public void UpdateData() => Keyboard.Focus(this);

        // Implement ISelectable.Selected event
        public event MouseButtonEventHandler Selected
        {
            add
            {
                // Lock-free add: read the current delegate, combine it with the new handler, and
                // swap it in only if the field has not changed in the meantime. Otherwise retry,
                // so two subscribers adding at once cannot overwrite each other.
                MouseButtonEventHandler handler;
                MouseButtonEventHandler _event = mouseDownHandler;
                do
                {
                    handler = _event;
                    MouseButtonEventHandler newHandler = (MouseButtonEventHandler)Delegate.Combine(handler, value);
                    _event = System.Threading.Interlocked.CompareExchange(ref mouseDownHandler, newHandler, handler);
                }
                while (_event != handler);
            }
            remove
            {
                MouseButtonEventHandler handler;
                MouseButtonEventHandler _event = mouseDownHandler;
                do
                {
                    handler = _event;
                    // Delegate.Remove returns null once the last handler is gone, which leaves the
                    // field empty.
                    MouseButtonEventHandler newHandler = (MouseButtonEventHandler)Delegate.Remove(handler, value);
                    _event = System.Threading.Interlocked.CompareExchange(ref mouseDownHandler, newHandler, handler);
                }
                while (_event != handler);
            }
        }

        private void OnEnablePropertyChanging(object sender, PropertyChangingEventArgs e)
        {
            // This runs on PropertyChanging, before the new Enable value is applied, so the
            // memento is pushed while the old state is still in place.
            if (String.Compare(e.PropertyName, "Enable") == 0)
            {
                PushEventEnableMemento((EventsHeaderWrapper)FindResource("eventWrapper"));
            }
        }

        private void OnEventPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A change on a wrapper whose action is a service wrapper with cantDirty set leaves
            // the dirty flag untouched.
            if (sender is EventsWrapper wrapper && wrapper.ActionWrapper is EventServiceWrapper serviceWrapper && serviceWrapper.cantDirty)
                return;

            // A change to ActionType alone does not count as an edit.
            if (e.PropertyName != "ActionType")
            {
                document.IsDirty = true;
            }
        }

        private void IgnorePropertyChanging(object sender, PropertyChangingEventArgs e)
        {
        }

        private void InsertEvent()
        {
            EventsWrapper wrapper;

            document.IsDirty = true;
            wrapper = Insert(null);
            wrapper.RegisterOnCloneEvent(new CloneEventDelegate(OnWrapperCloned));
            SetSelectedItem(wrapper);
            // The memento stores the position of TriggersList within triggerItems, not the
            // inserted item itself.
            undoHistory.Do(new SelectionMemento(triggerItems.IndexOf(TriggersList)));
        }

        public void SetSelectedItem(EventsWrapper item)
        {
            DataWrapper<EventsWrapper> dataWrapper;
            int idx;

            // An Index below zero means the position is not known yet. It is looked up in the
            // changed-events list for cloned items, or in m_lsItems otherwise, and then cached on
            // the item. If the lookup fails, IndexOf yields -1.
            idx = item.Index;

            if (idx < 0)
            {
                if (item.IsCloned)
                    idx = m_listChangedEvents.IndexOf(new IndexEventsWrapper(item));
                else
                    idx = m_lsItems.IndexOf(item);

                item.Index = idx;
            }

            dataWrapper = new DataWrapper<EventsWrapper>(idx);

            TriggersList.SelectedIndex = idx;

            // Scrolling and UpdateLayout come first so the virtualized container for idx exists
            // before ContainerFromIndex is called. Any failure here, such as a missing container
            // or text box, is swallowed, which leaves SelectedIndex set but the text box
            // unfocused.
            try
            {
                TriggersList.ScrollIntoView(dataWrapper);
                TriggersList.UpdateLayout();

                ListBoxItem listBoxItem = (ListBoxItem)WPFHelpers.MockHelper.Mock.ContainerFromIndex(TriggersList.ItemContainerGenerator, idx, true);
                listBoxItem.IsSelected = true;
                PhiTextBox textBox = WPFHelper.FindVisualChild<PhiTextBox>(WPFHelper.FindVisualChild<ContentPresenter>(listBoxItem));
                textBox.Focus();
                textBox.SelectAll();
            }
            catch (Exception) { }
        }

        private void RemoveEvent()
        {
            VirtualizingCollection<EventsWrapper> lsVC = TriggersList.ItemsSource as VirtualizingCollection<EventsWrapper>;

            if (TriggersList.SelectedItems.Count > 0)
            {
                string question;

                // The text is singular for one selected trigger and plural otherwise. Any answer
                // other than No goes ahead with the removal.
                if (WPFHelpers.MockHelper.Mock.notification.Show(Window.GetWindow(this), question = TriggersList.SelectedItems.Count == 1 ? StringTable.RemoveTrigger_Confirm_Text : StringTable.RemoveTriggers_Confirm_Text, StringTable.RemoveTrigger_Confirm_Caption, MessageBoxButton.YesNo) != MessageBoxResult.No)
                {
                    IList lsSelected = TriggersList.SelectedItems;
                    int selectingCnt = lsSelected.Count;

                    // If the list is not backed by a virtualizing collection, nothing is removed
                    // and nothing is recorded.
                    if (lsVC == null)
                        return;

                    // Every removal in the loop below joins one compound step, so one Undo puts
                    // back the whole batch.
                    undoHistory.BeginCompoundDo();

                    // The selection is walked from last to first. Each match is removed at its
                    // wrapper's Index from both the virtualizing collection and m_lsItems, and a
                    // memento records that index and the removed data.
                    for (int i = selectingCnt - 1; i >= 0; i--)
                    {
                        if (lsSelected[i] is DataWrapper<EventsWrapper> dataWrapper)
                        {
                            if (lsVC.Contains(dataWrapper))
                            {
                                lsVC.RemoveAt(dataWrapper.Index);

                                // Remove from instance list
                                m_lsItems.RemoveAt(dataWrapper.Index);

                                undoHistory.Do(new RemovedTriggerMemento(triggerItems.IndexOf(TriggersList), dataWrapper.Index, dataWrapper.Data));
                            }
                            else
                            {
                                lsSelected.RemoveAt(0);
                            }
                        }
                    }

                    undoHistory.EndCompoundDo();

                    document.IsDirty = true;
                }
            }
            else
            {
                WPFHelpers.MockHelper.Mock.notification.Show(Window.GetWindow(this), StringTable.Events_SelectOne, StringTable.Notification, MessageBoxButton.OK);
            }
        }

        #region Undo Members

        public int UndoCount => this.undoHistory.UndoCount;

        public int RedoCount => this.undoHistory.RedoCount;

        /// <summary>
        /// The dirty flag is set only when a step was actually undone, but ClearIsDirty runs in
        /// every case and gets the final say over the document's flag.
        /// </summary>
        public void Undo()
        {
            if (this.undoHistory.CanUndo)
            {
                this.undoHistory.Undo();
                this.document.IsDirty = true;
            }
            this.undoHistory.ClearIsDirty(this.document);
        }

        public void Redo()
        {
            // Unlike Undo, Redo calls no ClearIsDirty and simply returns when there is nothing to
            // redo.
            if (!this.undoHistory.CanRedo)
                return;

            this.undoHistory.Redo();
            this.document.IsDirty = true;
        }

        #endregion

        public void PushEventMemento(Mementos.EventsMemento memento)
        {
            // Mementos that arrive while the history is replaying a step are dropped, so the
            // changes made by Undo or Redo are not recorded as new steps.
            if (this.undoHistory.InUndoRedo)
                return;

            this.undoHistory.Do(memento);
        }

    }

}
