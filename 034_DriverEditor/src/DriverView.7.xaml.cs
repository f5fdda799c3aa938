/*
 * Adds, removes and pads the rows of a driver document's tag grid, recording user edits in the
 * undo history. AddDriverItem creates rows only for RockwellEIP documents. ConfirmRemoveItems and
 * RemoveSelectedCells turn a selection into row objects and pass them to DoRemoveSelectedItems,
 * which records an undo memento for each row before deleting it from driverItems.
 * EnsureTrailingEmptyItem runs before and after a confirmed removal so the grid ends in a blank
 * row, and rows it appends are tracked as auto-added rather than dirtying the document.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using AddDriverUndo;
using ConfigSuite.ProjectSettings;
using Editors;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using WPFHelpers.Controls;
using WPFHelpers.MockHelper;
using MessageBoxButton = System.Windows.MessageBoxButton;
using MessageBoxImage = System.Windows.MessageBoxImage;
using MessageBox = WPFHelpers.MockHelper.Mock;
using StringTable = ConfigSuite.Internationalization.StringTable;

namespace DriverEditor
{
#pragma warning disable
    public partial class DriverView : ICommunicationView
    {
        private void AddDriverItem(bool auto_added = false)
        {
            IDriverItem item = null;
            DataGridFix dataGrid;

            // Only RockwellEIP documents produce an item; for any other type the method returns at
            // the null check without changing anything.
            if (m_oDocument.Type == DriverTypes.RockwellEIP)
            {
                item = new TagsGridDriverItem(ColumnDefaultValues)
                {
                    DisabledValues = disabledColumnValues
                };
            }

            if (item == null)
                return;

            // Change handlers are attached before the item joins Items, so edits to the new row
            // are observed from its first value.
            item.RegisterOnPropertyChanged(OnDriverItemValueChanged);
            item.RegisterOnPropertyChanging(OnDriverItemValueChanging);
            Items.Add(item);

            dataGrid = GetTagsGrid();
            // Padding rows added automatically are not undo steps; only a user-requested row
            // records the grid's position in gridRows.
            if (dataGrid != null && !auto_added)
            {
                undoHistory.Do(new RowIndexMemento(gridRows.IndexOf(dataGrid)));
            }

            // An auto-added row's index is kept instead of dirtying the document; with three items
            // after the add, index 2 is recorded.
            if (auto_added)
                addedIndices.Add(Items.Count - 1);
            else
                m_oDocument.IsDirty = true;
        }

        private void ConfirmRemoveItems(List<int> selected_item_indexes, bool bIgnoreSelectedCell = false)
        {
            //Passed indexes can be shifted after we remove items.
            DataGridFix dataGrid = GetTagsGrid();
            if (dataGrid != null)
            {
                // The selection check is skipped in unit tests and when the caller asks to ignore
                // the selected cell.
                if (!bIgnoreSelectedCell && !ProjectSettingsHandler.IsUnitTest && dataGrid.SelectedCells.Count <= 0)
                {
                    MessageBox.notification.Show(StringTable.SelectAnItem);
                    return;
                }

                // Padding first guarantees the last item is the trailing row, which the following
                // check relies on by treating index Items.Count - 1 as that row.
                EnsureTrailingEmptyItem(null);

                // If no items and we want to remove one.
                if ((Items.Count == 0 && selected_item_indexes.Count > 0)
                    // If only the trailing item is selected.
                    || (selected_item_indexes.Count == 1 && selected_item_indexes.Contains(Items.Count - 1)))
                {
                    return;
                }

                // Ignoring the selected cell also skips the prompt; otherwise the singular or
                // plural question is chosen by the number of indexes.
                var result = bIgnoreSelectedCell
                    ? MessageBoxResult.Yes
                    : MessageBox.notification.Show(selected_item_indexes.Count == 1
                    ? StringTable.RecipeView_ConfirmRemoveOne_Text
                    : StringTable.RecipeView_ConfirmRemove_Text, StringTable.Question,
                MessageBoxButton.YesNo, MessageBoxImage.Question);
                if (result == MessageBoxResult.Yes)
                {
                    m_oDocument.IsDirty = true;
                    if (selected_item_indexes.Count > 0)
                    {
                        // Indexes are resolved to row objects up front because each removal shifts
                        // the positions of later rows.
                        var old_selected_items = new List<IDriverItem>();
                        foreach (var index in selected_item_indexes)
                        {
                            old_selected_items.Add((IDriverItem)dataGrid.Items.GetItemAt(index));
                        }

                        // The compound undo group is suppressed exactly when the prompt was
                        // skipped.
                        DoRemoveSelectedItems(old_selected_items, true, bIgnoreSelectedCell);
                    }
                }
                // Padding again restores a blank last row if the removal deleted it or emptied the
                // list.
                EnsureTrailingEmptyItem(null);
            }
        }

        private void RemoveSelectedCells(DataGrid dg)
        {
            DataGridFix tagsGrid = GetTagsGrid();
            if (tagsGrid == null)
                return;

            var rows = new List<IDriverItem>();
            foreach (var cellInfo in dg.SelectedCells)
            {
                // Several selected cells in one row map to the same item, and the Contains check
                // keeps that row only once.
                var dataGridRow = (DataGridRow)Mock.ContainerFromItem(tagsGrid, cellInfo.Item);
                if (dataGridRow != null && dataGridRow.Item is IDriverItem driverItem)
                {
                    if (!rows.Contains(driverItem))
                        rows.Add(driverItem);
                }
            }

            DoRemoveSelectedItems(rows, true, false);
        }

        /**
         * Makes the actual removal of rows from the grid. Removals can be recorded in the undo queue so that
         * changes can be undone.
         */
        private void DoRemoveSelectedItems(List<IDriverItem> rows, bool record_undo = true, bool suppress_compound = false)
        {
            DataGridFix dataGrid = GetTagsGrid();

            if (dataGrid != null)
            {
                if (!suppress_compound && record_undo)
                {
                    undoHistory.BeginCompoundDo();
                }

                foreach (var row in rows)
                {
                    if (record_undo)
                    {
                        // The memento holds the grid's index and a clone of the row taken before
                        // removal, so undo can re-add its values.
                        undoHistory.Do(new AddDriverMemento(gridRows.IndexOf(dataGrid), row.Clone() as IDriverItem));
                    }

                    // With no filter text the row's position is looked up and removed by index;
                    // with a filter the row is removed by reference.
                    if (string.IsNullOrEmpty(tbFilter.Text))
                    {
                        int actualIndex = FindItemIndex(dataGrid, row);
                        driverItems.RemoveAt(actualIndex);
                    }
                    else
                    {
                        driverItems.Remove(row);
                    }
                }
                if (!suppress_compound && record_undo)
                {
                    undoHistory.EndCompoundDo();
                }
            }
        }

        /// <summary>
        /// Returns whether the row is empty; for the last row, a non-empty value also appends a new
        /// auto-added row. An empty list gets one row and returns false.
        /// </summary>
        private bool EnsureTrailingEmptyItem(IDriverItem row = null)
        {
            bool isEmpty;
            bool isLastRow;

            if (Items.Count == 0)
            {
                AddDriverItem(true);
                return (false);
            }

            isEmpty = true;
            isLastRow = false;

            if (row == null)
            {
                row = Items[Items.Count - 1];
                isLastRow = true;
            }

            // Non-RockwellEIP types leave isEmpty true; the cast requires the row to be a
            // TagsGridDriverItem.
            if (m_oDocument.Type == DriverTypes.RockwellEIP && !((TagsGridDriverItem)row).IsEmpty())
                isEmpty = false;

            // A row passed in by the caller is only tested, never padded after.
            if (!isEmpty && isLastRow)
                AddDriverItem(true);

            return (isEmpty);
        }
    }
#pragma warning restore
}
