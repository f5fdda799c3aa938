/*
 * Records edits to a history-logging setup as undoable mementos, and applies undo and redo. Each
 * Track method builds a memento from a control's position in controlList and a current value, then
 * hands it to ExecuteMemento. RemoveHistory deletes rows from HistoryItems inside one compound
 * step, marks the document dirty and refreshes the grid state. Undo and Redo pass the work to
 * sCokdah8upe, then restore the editable item and the selection.
 */
using Editors;
using Memento;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Controls;


namespace HistoryEditor
{
    /// <summary>
    /// Interaktionslogik für HistoryView.xaml
    /// </summary>
    public partial class HistoryView : ScrollViewer
    {
        #region Document Editing

        /// <summary>
        /// The index stored is that of document.DefaultItem in controlList, while the value comes
        /// from c; the next seven Track methods follow this same pattern for other properties.
        /// </summary>
        internal void TrackTagChanged(HistoryItem c)
        {
            ExecuteMemento(new IsOnTagChangedMemento(controlList.IndexOf(document.DefaultItem), c.IsOnTagChanged));
        }


        internal void TrackTimeFrequency(HistoryItem c)
        {
            ExecuteMemento(new IsTimeFrequencyMemento(controlList.IndexOf(document.DefaultItem), c.IsTimeFrequency));
        }


        internal void TrackTriggerState(HistoryItem c)
        {
            ExecuteMemento(new IsTriggerMemento(controlList.IndexOf(document.DefaultItem), c.IsTrigger));
        }


        internal void TrackHistoryType(HistoryItem c)
        {
            ExecuteMemento(new HistoryTypeMemento(controlList.IndexOf(document.DefaultItem), c.HistoryType));
        }


        internal void TrackDatabaseConnection(HistoryItem c)
        {
            ExecuteMemento(new DatabaseConnectionMemento(controlList.IndexOf(document.DefaultItem), c.DatabaseConnection));
        }

        private void TrackSaveTsFormat(HistoryItem c)
        {
            ExecuteMemento(new SaveTsFormattedMemento(controlList.IndexOf(document.DefaultItem), c.SaveTsFormatted));
        }

        private void TrackTsFormatType(HistoryItem c)
        {
            ExecuteMemento(new TsFormatTypeIndexMemento(controlList.IndexOf(document.DefaultItem), c.TsFormatTypeIndex));
        }

        private void TrackTsFormatIndex(HistoryItem c)
        {
            ExecuteMemento(new TsFormatIndexMemento(controlList.IndexOf(document.DefaultItem), c.TsFormatIndex));
        }

        /// <summary>
        /// Document-level settings are keyed by the position of the control that edits them, paired
        /// with the document's current value.
        /// </summary>
        private void TrackTagPickerTrigger()
        {
            ExecuteMemento(new TriggerMemento(controlList.IndexOf(m_oTagPickerTrigger), document.Trigger));
        }

        private void TrackTableType()
        {
            ExecuteMemento(new TableTypeMemento(controlList.IndexOf(cbTableType), document.TableType));
        }

        internal void TrackTableName()
        {
            ExecuteMemento(new TableNameMemento(controlList.IndexOf(ptbTableName), document.TableName));
        }

        internal void TrackStoreQuality()
        {
            ExecuteMemento(new StoreQualityMemento(controlList.IndexOf(ckbStoreQuality), document.StoreQuality));
        }

        private void RemoveHistory()
        {
            if (dgHistoryItems == null)
                return;

            bool removed = false;

            // Every removal below is recorded within this compound step, closed by EndCompoundDo,
            // so a single undo restores all of them together.
            sCokdah8upe.BeginCompoundDo();
            List<int> indexes = new List<int>();

            if (dgHistoryItems.SelectedItems != null && dgHistoryItems.SelectedItems.Count != 0)
            {
                IList selectedItems = dgHistoryItems.SelectedItems;
                for (int i = 0; i < selectedItems.Count; i++)
                {
                    HistoryItem selectedItem = selectedItems[i] as HistoryItem;
                    int selectedIndex = HistoryItems.IndexOf(selectedItem);
                    if (selectedIndex >= 0)
                        indexes.Add(selectedIndex);
                }
            }
            else if (dgHistoryItems.Items.Count > 1)
            {
                // With nothing selected, the second-to-last row is removed and the last row is
                // kept; with 5 rows, index 3 goes.
                indexes.Add(dgHistoryItems.Items.Count - 2);
            }

            // Removing in descending order keeps the lower indexes valid; for {1, 3}, row 3 goes
            // first, whereas removing 1 first would shift the other row down to 2.
            indexes.Sort();
            indexes.Reverse();

            foreach (int index in indexes)
            {
                HistoryItem historyItem = HistoryItems[index];
                // The position is taken before RemoveAt so the memento can put the item back where
                // it was.
                int itemIndex = HistoryItems.IndexOf(historyItem);
                HistoryItems.RemoveAt(index);
                sCokdah8upe.Do(new RemoveHistoryItemMemento(controlList.IndexOf(dgHistoryItems), itemIndex, historyItem));
                removed = true;
            }

            sCokdah8upe.EndCompoundDo();

            // Any exception from Refresh is discarded so the steps after it still run.
            try
            {
                dgHistoryItems.Items.Refresh();
            }
            catch
            {
            }

            if (removed)
            {
                // Only a successful removal flags the default item to check tables on start and
                // marks the document dirty.
                if (Document.DefaultItem != null)
                    Document.DefaultItem.CheckTablesOnStart = true;

                Document.IsDirty = true;
            }

            // These refresh steps run even when nothing was removed.
            RefreshFilteredItems();
            TryEnsureEditableItem(null);
            RefreshSelection();
            ValidateTags();
        }

        #endregion Document Editing

        /// <summary>
        /// Both counts come straight from the history kept by sCokdah8upe.
        /// </summary>
        public int UndoCount
        {
            get { return sCokdah8upe.UndoCount; }
        }

        public int RedoCount
        {
            get { return sCokdah8upe.RedoCount; }
        }

        public void Undo()
        {
            // Returns without changes when there is nothing to undo.
            if (!sCokdah8upe.CanUndo)
                return;

            sCokdah8upe.Undo();
            document.IsDirty = true;
            // Undo marks the document dirty and then lets sCokdah8upe adjust that flag through
            // ClearIsDirty; Redo makes no such call.
            sCokdah8upe.ClearIsDirty(document);
            TryEnsureEditableItem(null);
            RefreshSelection();
        }

        public void Redo()
        {
            if (!sCokdah8upe.CanRedo)
                return;

            sCokdah8upe.Redo();
            document.IsDirty = true;
            TryEnsureEditableItem(null);
            RefreshSelection();
        }
    }
}
