/*
 * Copies the selected rows of the tag grid to the clipboard as HTML, text, Unicode text and CSV,
 * and pastes tab-separated lines back into it. Copying first finds the selected row and column
 * range. It then runs the row-copy hook once per row, so column 0 carries each item's Tag and
 * column 1 its Item, and appends each row's formatted cells per format before putting every format
 * on the clipboard together. Pasting splits one line on tabs, writes the first two fields into
 * columns 0 and 1, and records empty lines and the paste state in shared fields.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using WPFHelpers.Controls;

namespace Editors.Controls
{
    public partial class TagsGrid : DataGridFix, IDisposable
    {
        /// <summary>
        /// Does nothing when no row range can be found; otherwise one StringBuilder per format
        /// collects every row, so each format ends up as a single block for the whole selection.
        /// </summary>
        private void DataGridForPaste_CopyingRowClipboardContent(DataGrid sender)
        {
            string[] dataFormats = new string[4] { DataFormats.Html, DataFormats.Text, DataFormats.UnicodeText, DataFormats.CommaSeparatedValue };

            var collection = new Collection<string>(dataFormats);

            var rowClipboardContent = new Dictionary<string, StringBuilder>(collection.Count);

            foreach (string format in collection)
                rowClipboardContent.Add(format, new StringBuilder());

            if (!GetDataGridRowRange(sender, out int colStrt, out int colEnd, out int startDataGridRowIndx, out int endDataGridRowIndx))
                return;

            while (startDataGridRowIndx <= endDataGridRowIndx)
            {
                // A row whose item is not a TagsListItem gets a null item, which
                // OnCopyingRowClipboardContent turns into empty strings for columns 0 and 1.
                var eventArgs = new DataGridRowClipboardEventArgs(this.Items[startDataGridRowIndx] as TagsListItem, colStrt, colEnd, false);

                // Must run before the formats are appended, because it fills ClipboardRowContent,
                // which FormatClipboardCellValues reads.
                OnCopyingRowClipboardContent(eventArgs);
                // Combine the cell contents in each format, then set the content
                // to the data object and it to the Clipboard

                foreach (string format in collection)
                    rowClipboardContent[format].Append(eventArgs.FormatClipboardCellValues(format));

                startDataGridRowIndx++;
            }

            ClipboardHelper.GetClipboardContentForHtml(rowClipboardContent[DataFormats.Html]);

            // Any exception while building or setting the data object is caught, so the copy ends
            // without raising.
            try
            {
                var dataObject = new DataObject();

                foreach (string format in collection)
                    dataObject.SetData(format, rowClipboardContent[format].ToString(), true);

                Clipboard.SetDataObject(dataObject);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Builds one cell per displayed column in the range from the row's model rather than from
        /// column bindings: display index 0 holds Tag, 1 holds Item, any other index gets null
        /// content, and a row that is not a TagsListItem gives empty strings.
        /// </summary>
        protected override void OnCopyingRowClipboardContent(DataGridRowClipboardEventArgs args)
        {
            for (int i = args.StartColumnDisplayIndex; i <= args.EndColumnDisplayIndex; i++)
            {
                DataGridColumn displayColumn = base.ColumnFromDisplayIndex(i);
                string header = null;

                if (i == 0){
                    if (args.Item is TagsListItem listItem){
                        header = listItem.Tag;
                    } else {
                        header = "";
                    }
                }else if (i == 1){
                    if (args.Item is TagsListItem listItem) {
                        header = listItem.Item;
                    }else{
                        header = "";
                    }
                }
                
                args.ClipboardRowContent.Add(new DataGridClipboardCellContent(args.Item, displayColumn, header));
            }
        }

        /// <summary>
        /// Gets the range of row to copy
        ///
        /// </summary>
        /// <returns>returns false if no row range could be determined</returns>
        private bool GetDataGridRowRange(DataGrid dataGrid, out int colStart, out int colEnd, out int rowStart, out int rowEnd)
        {
            // The defaults cover columns 0 to 1; rows stay -1 unless a selection resolves them,
            // and IndexOf also yields -1 for an item it does not find.
            colStart = 0;
            colEnd = 1;
            rowStart = -1;
            rowEnd = -1;

            if (dataGrid.SelectedCells.Count > 0)
            {
                // Selected cells are cast to TagsListItem, so a cell whose item is another type
                // throws here.
                int row0 = this.Items.IndexOf((TagsListItem)dataGrid.SelectedCells[0].Item);
                int row1 = this.Items.IndexOf((TagsListItem)dataGrid.SelectedCells[dataGrid.SelectedCells.Count - 1].Item);
                rowStart = row0;

                var cellInfo = dataGrid.SelectedCells[0];
                colStart = cellInfo.Column.DisplayIndex;

                cellInfo = dataGrid.SelectedCells[dataGrid.SelectedCells.Count - 1];
                // If the last selected row of a downward selection has both Tag and Item null, the
                // range stops one row before it. For example, a selection ending at row 5 gives
                // rowEnd 4.
                if (row1 >= row0 && ((TagsListItem)cellInfo.Item).Tag == null && ((TagsListItem)cellInfo.Item).Item == null)
                    rowEnd = row1 - 1;
                else
                    rowEnd = row1;

                colEnd = dataGrid.SelectedCells[dataGrid.SelectedCells.Count - 1].Column.DisplayIndex;

                // Only rows are reordered; colStart and colEnd keep the selection's order.
                if (rowStart > rowEnd)
                {
                    int swap = rowStart;
                    rowStart = rowEnd;
                    rowEnd = swap;
                }
            }

            // Example: a single blank row selected at index 0 gives rowEnd -1, the swap moves -1
            // into rowStart, and this check returns false.
            if (rowStart == -1)
                return false;

            if (rowEnd == -1)
                return false;

            return true;
        }

        private void PasteClipboardContent(TagsGrid dataGrid, int startRowIndex, string clipboardContent)
        {
            IsPasting = true;
            // Fields past the second are ignored; a line with no tab, such as "abc", is padded to
            // ["abc", ""] so both columns have a value.
            List<string> stringList = clipboardContent.Split('\t').ToList<string>();
            if (stringList.Count < 2)
                stringList.Add(string.Empty);
            if (!string.IsNullOrEmpty(stringList[0]) || !string.IsNullOrEmpty(stringList[1]))
            {
                // When the column-0 paste reports true, unreachedRowPasteResult is cleared and
                // column 1 is not written.
                if (this.PasteIntoCell(dataGrid, startRowIndex, 0, stringList[0]))
                {
                    unreachedRowPasteResult = false;
                    return;
                }

                this.PasteIntoCell(dataGrid, startRowIndex, 1, stringList[1]);
            }
            else
            {
                // A line whose first two fields are both empty writes nothing and only sets
                // pastedLineEmpty.
                pastedLineEmpty = true;
            }
        }

        /// <summary>
        /// PasteClipboardContent sets this to true and never clears it.
        /// </summary>
        public bool IsPasting
        {
            get => isPasting;
            set => isPasting = value;
        }
    }
}
