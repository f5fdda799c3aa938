/*
 * Records undo/redo mementos for edits made in the history editor and removes history rows as one
 * undoable step, with undo and redo that hand off to the shared undoRedoHistory. Every memento
 * holds the index of a control in _controlArray plus a value taken when the Save method runs, and
 * most Save methods pass it to RecordMemento. RemoveHistory instead wraps its removals in
 * BeginCompoundDo and EndCompoundDo so that one Undo restores them all. After removal, undo or
 * redo, the view calls TryCommitItem(null), and RemoveHistory also prunes items whose tags are
 * missing and revalidates tags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using WPFHelpers.Controls;
using Editors;
using System.Windows.Controls.Primitives;
using Memento;
using System.Xml.Serialization;
using ConfigSuite;
using System.Data;
using Kernel;
using App.Mementos.HistoryType;

namespace HistoryEditor
{
    /// <summary>
    /// Interaction logic for HistoryView.xaml
    /// </summary>
    public partial class HistoryView : ScrollViewer
    {
        internal void SaveHistoryType(HistoryItem s_oItem)
        {
            #region UndoRedo
            // The memento stores the position of document.DefaultItem in _controlArray rather than
            // the object, together with the value as it is now. The other Save methods follow the
            // same pattern with their own control.
            HistoryTypeMemento oHistory = new HistoryTypeMemento(_controlArray.IndexOf(document.DefaultItem), s_oItem.HistoryType);
            RecordMemento(oHistory);
            #endregion
        }

        internal void SaveDatabaseConnection(HistoryItem s_oItem)
        {
            #region UndoRedo
            DatabaseConnectionMemento oHistory = new DatabaseConnectionMemento(_controlArray.IndexOf(document.DefaultItem), s_oItem.DatabaseConnection);
            RecordMemento(oHistory);
            #endregion
        }

        private void SaveTsFormatted(HistoryItem s_oItem)
        {
            #region UndoRedo
            TsFormattedMemento oHistory = new TsFormattedMemento(_controlArray.IndexOf(document.DefaultItem), s_oItem.SaveTsFormatted);
            RecordMemento(oHistory);
            #endregion
        }

        private void SaveTsFormatTypeIndex(HistoryItem s_oItem)
        {
            #region UndoRedo
            TsFormatTypeMemento oHistory = new TsFormatTypeMemento(_controlArray.IndexOf(document.DefaultItem), s_oItem.TsFormatTypeIndex);
            RecordMemento(oHistory);
            #endregion
        }

        private void SaveTsFormatIndex(HistoryItem s_oItem)
        {
            #region UndoRedo
            TsFormatIndexMemento oHistory = new TsFormatIndexMemento(_controlArray.IndexOf(document.DefaultItem), s_oItem.TsFormatIndex);
            RecordMemento(oHistory);
            #endregion
        }

        private void SaveTrigger()
        {
            #region UndoRedo
            // The value comes from the document, not from a HistoryItem, and the key is the tag
            // picker's position in _controlArray.
            TriggerMemento oHistory = new TriggerMemento(_controlArray.IndexOf(m_oTagPickerTrigger), document.Trigger);
            RecordMemento(oHistory);
            #endregion
        }

        private void SaveTableType()
        {
            #region UndoRedo
            TableTypeMemento oHistory = new TableTypeMemento(_controlArray.IndexOf(cbTableType), document.TableType);
            RecordMemento(oHistory);
            #endregion
        }

        internal void SaveTableName()
        {
            #region UndoRedo
            TableNameMemento oHistory = new TableNameMemento(_controlArray.IndexOf(ptbTableName), document.TableName);
            RecordMemento(oHistory);
            #endregion
        }

        internal void SaveStoreQuality()
        {
            #region UndoRedo
            StoreQualityMemento oHistory = new StoreQualityMemento(_controlArray.IndexOf(ckbStoreQuality), document.StoreQuality);
            RecordMemento(oHistory);
            #endregion
        }

        /// <summary>
        /// With rows selected, removes every selected HistoryItem. With none selected and more than
        /// one row, removes only the row at Count - 2, so with 5 rows it removes index 3.
        /// </summary>
        private void RemoveHistory()
        {
            if (dgHistoryItems == null)
                return;

            bool bUpdatedItem = false;
            // Opens a compound step so each ItemRemovalMemento recorded below is undone and redone
            // as one unit.
            undoRedoHistory.BeginCompoundDo();
            List<int> lIndex = new List<int>();

            if (dgHistoryItems.SelectedItems != null && dgHistoryItems.SelectedItems.Count != 0)
            {
                foreach (var oObject in dgHistoryItems.SelectedItems)
                {
                    HistoryItem oItem = oObject as HistoryItem;
                    if (oItem != null)
                        lIndex.Add(HistoryItems.IndexOf(oItem));
                }
            }
            else if (dgHistoryItems.Items.Count > 1)
            {
                lIndex.Add(dgHistoryItems.Items.Count - 2);
            }

            // Removes items from the highest index down so earlier removals don't shift later
            // ones: for indices 1 and 3, index 3 goes first. Going low to high would remove 1 and
            // then hit the item that was at 4.
            lIndex.Sort();
            lIndex.Reverse();

            foreach (int nItem in lIndex)
            {
                var s_oItem = HistoryItems[nItem];

                // The position is taken before RemoveAt so the memento knows where to put the item
                // back on undo.
                int nPos = HistoryItems.IndexOf(s_oItem);
                HistoryItems.RemoveAt(nItem);

                #region UndoRedo
                ItemRemovalMemento oHistory = new ItemRemovalMemento(_controlArray.IndexOf(dgHistoryItems), nPos, s_oItem);
                // Calls Do directly rather than RecordMemento, so each removal joins the open
                // compound step.
                undoRedoHistory.Do(oHistory);
                #endregion

                bUpdatedItem = true;
            }
            undoRedoHistory.EndCompoundDo();

            // Any exception from Refresh is dropped, so the dirty flag, pruning and validation
            // below still run.
            try
            {
                dgHistoryItems.Items.Refresh();
            }
            catch
            {
            }

            // Only a real removal asks the default item to check tables on start and marks the
            // document dirty.
            if (bUpdatedItem)
            {
                if (Document.DefaultItem != null)
                    Document.DefaultItem.CheckTablesOnStart = true;
                Document.IsDirty = true;
            }

            // Tag-missing items are pruned outside the compound step, so their removal records no
            // memento.
            RemoveFilteredItems();
            TryCommitItem(null);
            ValidateTags();
        }

        public int UndoCount
        {
            get
            {
                return undoRedoHistory.UndoCount;
            }
        }

        public int RedoCount
        {
            get
            {
                return undoRedoHistory.RedoCount;
            }
        }

        /// <summary>
        /// Does nothing when there is nothing to undo. Otherwise it marks the document dirty, then
        /// passes the document to ClearIsDirty on the history.
        /// </summary>
        public void Undo()
        {
            if (undoRedoHistory.CanUndo)
            {
                undoRedoHistory.Undo();
                document.IsDirty = true;
                undoRedoHistory.ClearIsDirty(document);
                TryCommitItem(null);
            }
        }

        /// <summary>
        /// Unlike Undo, this does not call ClearIsDirty, so the document stays marked dirty.
        /// </summary>
        public void Redo()
        {
            if (undoRedoHistory.CanRedo)
            {
                undoRedoHistory.Redo();
                document.IsDirty = true;
                TryCommitItem(null);
            }
        }

        /// <summary>
        /// Returns quietly when historyItems is null.
        /// </summary>
        private void RemoveFilteredItems()
        {
            if (historyItems == null)
                return;

            // ToList takes a snapshot of the matches first, because removing items while Where is
            // still walking the same collection would break the loop.
            foreach (HistoryItem oItem in historyItems.Where(IsTagMissing).ToList())
            {
                historyItems.Remove(oItem);
            }
        }
    }
}
