/*
 * Copies, cuts and deletes rows of the tunnel item grid through the system clipboard.
 * CopySelection works out the selected row and column range, has OnCopyingRowClipboardContent turn
 * each row into cell values, gathers them in four formats and places them on the clipboard in one
 * data object. CutSelection copies first and deletes only when that copy reached the clipboard,
 * using the clipboardSetFailed field as the signal. Deletion removes the selected items from the
 * document as a single undo step, then reindexes the rows and keeps the grid's trailing row in
 * place.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Editors.Controls;

namespace TunnelingEditor
{
    public partial class TunView : ScrollViewer, INotifyPropertyChanged
    {
        /// <summary>
        /// Reset at the start of each CopySelection and set only when placing the data on the
        /// clipboard throws; CutSelection reads it right after the copy.
        /// </summary>
        private bool clipboardSetFailed;

        private void CutSelection(DataGrid datagrid)
        {
            CopySelection(datagrid);
            // Stops a cut from deleting rows whose text never reached the clipboard.
            if (clipboardSetFailed)
            {
                return;
            }
            DeleteSelectedRows(datagrid);
        }

        private void RemoveSelectedItems(DataGrid datagrid)
        {
            List<TunItem> o = new List<TunItem>();
            foreach (var item in datagrid.SelectedItems)
            {
                // Leaves out the grid's last row, so the trailing row is never removed.
                if (item is TunItem && dgTunItem.Items.IndexOf(item) < dgTunItem.Items.Count - 1)
                {
                    o.Add(item as TunItem);
                }
            }
            RemoveItems(o);
            EnsureTrailingRow(false);
        }

        private void DeleteSelectedRows(DataGrid datagrid)
        {
            if (datagrid.SelectedItems.Count > 0)
            {
                RemoveSelectedItems(datagrid);
            }
        }

        private void RemoveItems(List<TunItem> items)
        {
            // Wrapping every removal in one compound step lets a single undo restore the whole
            // deletion.
            undoHistory.BeginCompoundDo();
            foreach (TunItem o in items)
            {
                // Each item is looked up again by reference, because earlier removals shift the
                // indexes of the rest.
                document.Items.RemoveAt(document.Items.IndexOf(o));
            }
            ReindexItems();
            undoHistory.EndCompoundDo();
        }

        private void CopySelection(DataGrid datagrid)
        {
            clipboardSetFailed = false;
            List<string> keys = new List<string>()
            {
                DataFormats.Html,
                DataFormats.Text,
                DataFormats.UnicodeText,
                DataFormats.CommaSeparatedValue
            };
            // One builder per format; every copied row is appended to all four, so they always
            // hold the same rows.
            Dictionary<string, StringBuilder> realclipTable = new Dictionary<string, StringBuilder>(keys.Count);
            foreach (string o in keys)
            {
                realclipTable[o] = new StringBuilder();
            }
            int firstColumnIndex = 0;
            int lastColumnIndex = 0;
            int firstRowIndex = 0;
            int lastRowIndex = 0;
            if (!TryGetSelectionBounds(datagrid, out firstColumnIndex, out lastColumnIndex, out firstRowIndex, out lastRowIndex))
            {
                return;
            }
            for (int rowIndex = firstRowIndex; rowIndex <= lastRowIndex; rowIndex++)
            {
                // Each row is built through the grid's clipboard event args, which format the
                // collected cells for each requested format.
                DataGridRowClipboardEventArgs args = new DataGridRowClipboardEventArgs(dgTunItem.Items[rowIndex] as TunItem, firstColumnIndex, lastColumnIndex, false);
                OnCopyingRowClipboardContent(args);
                foreach (string format in keys)
                {
                    realclipTable[format].Append(args.FormatClipboardCellValues(format));
                }
            }
            ClipboardHelper.GetClipboardContentForHtml(realclipTable[DataFormats.Html]);
            try
            {
                DataObject data = new DataObject();
                foreach (string format in keys)
                {
                    // The third argument lets the clipboard also offer the data in formats that
                    // can be converted from this one.
                    data.SetData(format, realclipTable[format].ToString(), true);
                }
                Clipboard.SetDataObject(data);
            }
            catch (Exception)
            {
                clipboardSetFailed = true;
            }
        }

        protected void OnCopyingRowClipboardContent(DataGridRowClipboardEventArgs args)
        {
            for (int columnIndex = args.StartColumnDisplayIndex; columnIndex <= args.EndColumnDisplayIndex; columnIndex++)
            {
                DataGridColumn col = dgTunItem.ColumnFromDisplayIndex(columnIndex);
                object content;
                // Display index 0 takes the left tag, 1 the direction text from
                // TunItem.CopyDirectionValue, and any other column the right tag; an item that is
                // not a TunItem yields empty text.
                if (col.DisplayIndex == 0)
                {
                    var item = args.Item as TunItem;
                    string tag = (item != null) ? (string)item.TagLeft : "";
                    content = tag;
                }
                else if (col.DisplayIndex == 1)
                {
                    var item = args.Item as TunItem;
                    string tag = (item != null) ? (string)TunItem.CopyDirectionValue(item.Direction) : "";
                    content = tag;
                }
                else
                {
                    var item = args.Item as TunItem;
                    string tag = (item != null) ? (string)item.TagRight : "";
                    content = tag;
                }
                args.ClipboardRowContent.Add(new DataGridClipboardCellContent(args.Item, col, content));
            }
        }

        private bool TryGetSelectionBounds(DataGrid datagrid, out int firstColumnIndex, out int lastColumnIndex, out int firstRowIndex, out int lastRowIndex)
        {
            firstColumnIndex = 0;
            // Rows start at -1 so that an empty selection fails the check at the end.
            lastColumnIndex = 2;
            firstRowIndex = -1;
            lastRowIndex = -1;

            if (datagrid.SelectedCells.Count > 0)
            {
                DataGridCellInfo firstCell = datagrid.SelectedCells[0];
                DataGridCellInfo lastCell = datagrid.SelectedCells[datagrid.SelectedCells.Count - 1];
                // Only the first and last entries of SelectedCells set the range; cells selected
                // between them are not looked at.
                int firstIndex = datagrid.Items.IndexOf((TunItem)firstCell.Item);
                int lastIndex = datagrid.Items.IndexOf((TunItem)lastCell.Item);

                firstRowIndex = firstIndex;
                // Column bounds are the display index minus one, the first one clamped at 0: a
                // selection from display column 2 to 3 gives columns 1 to 2.
                if (firstCell.Column.DisplayIndex > 0)
                {
                    firstColumnIndex = firstCell.Column.DisplayIndex - 1;
                }

                TunItem lastItem = (TunItem)lastCell.Item;
                // A last item with no tags and direction Both counts as the blank row and is left
                // out by ending one row earlier.
                if (lastItem.TagLeft == null && lastItem.Direction == TunDirection.Both && lastItem.TagRight == null)
                {
                    lastRowIndex = lastIndex - 1;
                }
                else
                {
                    lastRowIndex = lastIndex;
                }
                lastColumnIndex = lastCell.Column.DisplayIndex - 1;

                // SelectedCells can list the last-selected cell first, so rows 4 down to 2 are
                // swapped into 2 to 4.
                if (firstRowIndex > lastRowIndex)
                {
                    int tmp = firstRowIndex;
                    firstRowIndex = lastRowIndex;
                    lastRowIndex = tmp;
                }
            }

            // Fails when nothing is selected, or when dropping the blank row leaves index -1.
            if (firstRowIndex == -1 || lastRowIndex == -1)
            {
                return false;
            }
            return true;
        }
    }
}
