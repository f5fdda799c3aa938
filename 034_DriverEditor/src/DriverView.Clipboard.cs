/*
 * Copies and cuts DataGrid rows of driver items to the clipboard. CopySelectedRows walks the
 * selected column range of each row, has OnCopyingRowClipboardContent fill that row's cells, and
 * appends the row as HTML, plain text, Unicode text and CSV. CutSelectedRows copies first. Only
 * when the clipboard write succeeded does it remove the selected items under one compound undo
 * step, then call RemoveEmptyItems and AddNewItem(true). The clipboardCopyFailed field carries the
 * copy result from CopySelectedRows to CutSelectedRows, so the copy must run right before the flag
 * is read.
 */
using Editors;
using Editors.Controls;
using Kernel;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using Memento;
using AddDriverUndo;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using WPFHelpers;
using WPFHelpers.Collections;
using WPFHelpers.Controls;

namespace DriverEditor
{
    /// <summary>
    /// Interaction logic for DriverView.xaml
    /// </summary>
    public partial class DriverView : ScrollViewer, IView, ISelectable, IDisposable, ICommunicationView, INotifyPropertyChanged
    {
        /// <summary>
        /// Returns the row's position in the DataGrid that owns it, or -1 when no owning DataGrid
        /// is found for the row.
        /// </summary>
        private int GetRowIndex(DataGridRow dataGridRow)
        {
            DataGrid selectedDataGrid = MockHelper.Mock.ItemsControlFromItemContainer(dataGridRow) as DataGrid;
            if(selectedDataGrid != null)
            {
                return MockHelper.Mock.IndexFromContainer(selectedDataGrid, dataGridRow);
            }
            return -1;
        }

        /// <summary>
        /// Set by CopySelectedRows: true only when writing to the clipboard threw. CutSelectedRows
        /// reads it straight after its own copy.
        /// </summary>
        private bool clipboardCopyFailed;

        private void CutSelectedRows(DataGrid dataGrid)
        {
            this.CopySelectedRows(dataGrid);
            if (this.clipboardCopyFailed)
                return;

            this.RemoveSelectedItems(dataGrid);

            RemoveEmptyItems();

            AddNewItem(true);
        }

        private void RemoveSelectedItems(DataGrid dataGrid)
        {
            if(dataGrid.SelectedItems.Count > 0)
            {
                // Selected driver items are gathered before any removal, so the loop below does
                // not enumerate SelectedItems while rows are being taken out.
                List<IDriverItem> ItemsSelected = new List<IDriverItem>();
                foreach (object item in dataGrid.SelectedItems)
                {
                    if (item is IDriverItem)
                        ItemsSelected.Add(item as IDriverItem);
                }
                if(ItemsSelected.Count > 0)
                {
                    // All removals form one compound undo entry, so a single undo brings back
                    // every cut row. Each memento is recorded before its item is removed.
                    this.undoHistory.BeginCompoundDo();
                    foreach (IDriverItem item in ItemsSelected)
                    {
                        // The index is looked up for each item inside the loop, since each
                        // RemoveAt shifts the positions of the rows after it.
                        int index = this.SelectedRow(dataGrid, item);
                        this.undoHistory.Do(new AddDriverMemento(this.documentIndexes.IndexOf(dataGrid), item));
                        this.driverItems.RemoveAt(index);
                    }
                    this.undoHistory.EndCompoundDo();
                    this.Document.IsDirty = true;
                }
            }
        }

        protected void OnCopyingRowClipboardContent(DataGridRowClipboardEventArgs args)
        {
            DataGridFix fixedDataGrid = GetGridTags();
            if (fixedDataGrid == null)
                return;

            // Display indexes run inclusively from start to end. For example, start 0 and end 2
            // add three cells: the tag, then the elements for positions 1 and 2 of the item
            // string.
            for (int cellIndex = args.StartColumnDisplayIndex; cellIndex <= args.EndColumnDisplayIndex; cellIndex++)
            {
                DataGridColumn column = fixedDataGrid.ColumnFromDisplayIndex(cellIndex);
                object content = null;
                if (cellIndex == 0)
                {
                    if (args.Item is IDriverItem)
                    {
                        IDriverItem driverItem = (IDriverItem)args.Item;
                        content = driverItem.Tag;
                    }
                    else
                        content = "";
                }
                else if (args.Item is TagsGridDriverItem)
                {
                    // Columns after the first take the element that StringLine.GetElement returns
                    // for position cellIndex of the '¨'-separated item string.
                    string CellValue = StringLine.GetElement((args.Item as TagsGridDriverItem).Item, cellIndex, '¨');
                    content = CellValue;
                }
                else
                    content = "";
                args.ClipboardRowContent.Add(new DataGridClipboardCellContent(args.Item, column, content));
            }
        }

        private void CopySelectedRows(DataGrid sendingGrid)
        {
            // Reset first, so a failure from an earlier copy is never seen by the next cut.
            this.clipboardCopyFailed = false;
            var formats = new Collection<string>
            {
                DataFormats.Html,
                DataFormats.Text,
                DataFormats.UnicodeText,
                DataFormats.CommaSeparatedValue
            };
            var dictionary = new Dictionary<string, StringBuilder>(formats.Count);
            foreach (string format in formats)
            {
                dictionary[format] = new StringBuilder();
            }
            // Keys index into Items, and each value holds the first and last selected display
            // columns of that row. An empty result returns before the clipboard is touched.
            Dictionary<int, KeyValuePair<int, int>> columnRanges = GetSelectedColumnRanges(sendingGrid);
            if (columnRanges.Count <= 0)
                return;
            foreach (KeyValuePair<int, KeyValuePair<int, int>> item in columnRanges)
            {
                int startColumn = item.Value.Key;
                int endColumn = item.Value.Value;
                // Each row gets fresh clipboard args, and its cells are then formatted once for
                // each of the four formats.
                DataGridRowClipboardEventArgs args = new DataGridRowClipboardEventArgs(Items[item.Key], startColumn, endColumn, false);
                OnCopyingRowClipboardContent(args);
                foreach (string format in formats)
                {
                    dictionary[format].Append(args.FormatClipboardCellValues(format));
                }
            }
            ClipboardHelper.GetClipboardContentForHtml(dictionary[DataFormats.Html]);
            // If the clipboard can't be set, the exception is dropped and the failure is recorded,
            // so a cut leaves the rows in place.
            try
            {
                DataObject dataObject = new DataObject();
                foreach (string format in formats)
                {
                    // Passing true lets the stored text be converted to other compatible formats
                    // when the clipboard is read.
                    dataObject.SetData(format, dictionary[format].ToString(), true);
                }
                Clipboard.SetDataObject(dataObject);
            }
            catch (Exception)
            {
                this.clipboardCopyFailed = true;
            }
        }
    }
}
