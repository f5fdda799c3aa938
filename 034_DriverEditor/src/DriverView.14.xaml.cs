/*
 * Copies, cuts and deletes rows of the driver data grids. Cutting first copies the selection. It
 * deletes rows only when that copy succeeded, which it learns from the clipboardCopyFailed flag
 * that CopySelectionToClipboard resets and sets. Copying turns the selected cells into one column
 * range per row and asks OnCopyingRowClipboardContent to fill each row's cell text. It then writes
 * HTML, text, Unicode text and CSV to one DataObject. Deleting removes the selected driver items
 * inside a single compound undo step and marks the document dirty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using Editors;
using Editors.ConfigEditor;
using Kernel;
using Kernel.Helpers;
using ConfigSuite;
using System.Text;
using WPFHelpers.Collections;
using Editors.Controls;
using System.Collections.ObjectModel;
using System.Windows.Controls.Primitives;
using Editors.WPFCustomControls.Controls;
using Kernel.Helpers.Drivers;

namespace DriverEditor
{
    public partial class DriverView : ScrollViewer, IView, ISelectable, IDisposable, ICommunicationView, INotifyPropertyChanged
    {
        /// <summary>
        /// Returns the row's position among its owning DataGrid's generated containers, or -1 when
        /// the row belongs to no DataGrid.
        /// </summary>
        private int GetRowIndex(DataGridRow row)
        {
            DataGrid dataGrid = ItemsControl.ItemsControlFromItemContainer(row) as DataGrid;
            if (dataGrid != null)
                return dataGrid.ItemContainerGenerator.IndexFromContainer(row);

            return -1;
        }

        /// <summary>
        /// Set by CopySelectionToClipboard and read right after it by CutSelectedRows, so it only
        /// means something once a copy has run.
        /// </summary>
        private bool clipboardCopyFailed;

        private void CutSelectedRows(DataGrid sender)
        {
            CopySelectionToClipboard(sender);
            // When the clipboard could not be written, nothing is deleted, so a failed cut does
            // not lose rows.
            if (clipboardCopyFailed)
                return;
            DeleteSelectedRows(sender);
            RemoveEmptyItems();
            AddDriverItem(true);
        }

        private void DeleteSelectedRows(DataGrid sender)
        {
            if (sender.SelectedItems.Count > 0)
            {                
                // Items are gathered into a separate list first, so the removal loop does not
                // enumerate SelectedItems while removals may change it.
                var itemsToRemove = new List<IDriverItem>();                

                foreach (var item in sender.SelectedItems)
                {
                    if (item is IDriverItem)
                        itemsToRemove.Add(item as IDriverItem);
                }

                if (itemsToRemove.Count > 0)
                {
                    // All removals form one compound step, so a single undo restores the whole
                    // deletion.
                    undoHistory.BeginCompoundDo();
                    foreach (var itemToRemove in itemsToRemove)
                    {
                        // The index is looked up anew for each item after the earlier removals, so
                        // each memento holds the position that is valid at the moment of its own
                        // removal.
                        int index = FindItemIndex(sender, itemToRemove);

                        undoHistory.Do(new DriverMementos.RemoveDriverItemMemento(gridRows.IndexOf(sender), index, itemToRemove));
                        driverItems.RemoveAt(index);
                    }
                    undoHistory.EndCompoundDo();
                    Document.IsDirty = true;
                }
            }
        }

        private void CopySelectionToClipboard(DataGrid dataGrid)
        {
            // Reset first, so a failure from an earlier call does not block a later cut.
            clipboardCopyFailed = false;
            var formats = new Collection<string>(new[] { DataFormats.Html, DataFormats.Text, DataFormats.UnicodeText, DataFormats.CommaSeparatedValue });
            var stringBuilders = new Dictionary<string, StringBuilder>(formats.Count);
            foreach (var format in formats)
                stringBuilders[format] = new StringBuilder();

            // Maps each row position in the grid's Items to its first and last selected display
            // index. With no selected cells, nothing reaches the clipboard and the flag stays
            // false.
            var selectedCells = GetSelectedCellColumnRanges(dataGrid);
            if (selectedCells.Count > 0)
            {
                foreach (var selectedCell in selectedCells)
                {
                    // Items is indexed by the row position taken from the grid's Items. The false
                    // argument marks the row as not the current row.
                    var cellInfo = new DataGridRowClipboardEventArgs(Items[selectedCell.Key], selectedCell.Value.Key, selectedCell.Value.Value, false);
                    this.OnCopyingRowClipboardContent(cellInfo);
                    foreach (string format in formats)
                    {
                        // Each row's cells are formatted once per format and appended, so every
                        // builder ends up holding all copied rows.
                        stringBuilders[format].Append(cellInfo.FormatClipboardCellValues(format));
                    }
                }

                ClipboardHelper.GetClipboardContentForHtml(stringBuilders[DataFormats.Html]);

                try
                {
                    var dataObject = new DataObject();
                    foreach (var format in formats)
                        dataObject.SetData(format, stringBuilders[format].ToString(), true);

                    System.Windows.Clipboard.SetDataObject(dataObject);
                }
                catch (Exception)
                {
                    // Any exception while building the object or setting the clipboard is
                    // swallowed and reported only through the flag.
                    clipboardCopyFailed = true;
                    return;
                }
            }
        }

        protected void OnCopyingRowClipboardContent(DataGridRowClipboardEventArgs args)
        {
            // Columns are looked up on the tags grid, whichever grid is being copied; without that
            // grid the row content stays empty.
            WPFHelpers.Controls.DataGridFix dataGrid = GetTagsGrid();
            if (dataGrid == null) return;
            // The range is inclusive, so a range of (1, 3) adds three cells.
            for (int columnIndex = args.StartColumnDisplayIndex; columnIndex <= args.EndColumnDisplayIndex; columnIndex++)
            {                    
                var column = dataGrid.ColumnFromDisplayIndex(columnIndex);
                string str = "";
                // Display index 0 holds the tag of any driver item. Other columns only get text
                // for TagsGridDriverItem rows and are empty otherwise.
                if (columnIndex == 0)
                {
                    if (args.Item is IDriverItem)
                        str = ((IDriverItem)args.Item).Tag;
                }
                else if (args.Item is TagsGridDriverItem)
                {
                    // The display index is passed unchanged to StringLine.GetElement together with
                    // the '¨' separator.
                    str = StringLine.GetElement(((TagsGridDriverItem)args.Item).Item, columnIndex, '¨');
                }
                args.ClipboardRowContent.Add(new DataGridClipboardCellContent(args.Item, column, str));
            }
        }

        private Dictionary<int, KeyValuePair<int, int>> GetSelectedCellColumnRanges(DataGrid dataGrid)
        {
            var selectedCells = new Dictionary<int, KeyValuePair<int, int>>();

            if (dataGrid.SelectedCells.Count > 0)
            {
                // Counts every position in Items, including rows with no selected cell, so the
                // keys stay valid indexes into the grid's items.
                int row = 0;
                foreach (IDriverItem dataGridRow in dataGrid.Items)
                {
                    foreach (var dataGridCellInfo in dataGrid.SelectedCells)
                    {
                        if (dataGridRow == dataGridCellInfo.Item)
                        {
                            int columnDisplayIndex = dataGridCellInfo.Column.DisplayIndex;

                            // The range spans from the lowest to the highest selected display
                            // index in this row. For cells at display indexes 1 and 3, the
                            // range is (1, 3), so column 2 is copied too.
                            if (selectedCells.ContainsKey(row))
                            {
                                var indexes = selectedCells[row];
                                indexes = new KeyValuePair<int, int>(Math.Min(indexes.Key, columnDisplayIndex), Math.Max(indexes.Value, columnDisplayIndex));
                                selectedCells[row] = indexes;
                            }
                            else
                            {
                                var indexes = new KeyValuePair<int, int>(columnDisplayIndex, columnDisplayIndex);
                                selectedCells.Add(row, indexes);
                            }
                        }
                    }
                    row++;
                }
            }
            return selectedCells;
        }
    }
}
