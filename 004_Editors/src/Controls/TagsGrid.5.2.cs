/*
 * Copies selected tag rows from the grid to the clipboard and pastes tab-separated text into a
 * row. CopyToClipboard gets the row and column range from GetSelectedCellIndexes. It then runs
 * each row through OnCopyingRowClipboardContent, which maps display column 0 to Tag and column 1
 * to Item, and appends the row in HTML, text, Unicode text and CSV. PasteFromClipboard splits one
 * line on tabs and passes its first two values to vCI96JjU7tY.
 */
#nullable disable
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
        #region Events Handlers

        /// <summary>
        /// Fills the row's clipboard cells in display order, so the output follows the columns as
        /// shown. A row that is not a TagsListItem yields empty strings for columns 0 and 1, and
        /// any other column gets a null value.
        /// </summary>
        protected override void OnCopyingRowClipboardContent(DataGridRowClipboardEventArgs args)
        {
            for (int i = args.StartColumnDisplayIndex; i <= args.EndColumnDisplayIndex; i++)
            {
                DataGridColumn column = this.ColumnFromDisplayIndex(i);

                object cellValue = null;

                if (i == 0)
                    cellValue = args.Item is TagsListItem ? ((TagsListItem)args.Item).Tag : "";
                else if (i == 1)
                    cellValue = args.Item is TagsListItem ? ((TagsListItem)args.Item).Item : "";

                args.ClipboardRowContent.Add(new DataGridClipboardCellContent(args.Item, column, cellValue));
            }
        }

        /// <summary>
        /// Returns false when nothing is selected or either row is still -1. Otherwise the rows
        /// come from the first and last selected cells and are swapped into ascending order, so a
        /// selection from row 7 to row 3 gives 3 to 7. The columns come from the same two cells and
        /// are not swapped.
        /// </summary>
        private bool GetSelectedCellIndexes(DataGrid parent, out int startIndex, out int endIndex, out int startRow, out int endRow)
        {
            startIndex = 0;
            endIndex = 1;
            startRow = -1;
            endRow = -1;

            if (parent.SelectedCells.Count > 0)
            {
                var tempCell = parent.SelectedCells[0];
                int firstRow = Items.IndexOf((TagsListItem)tempCell.Item);

                tempCell = parent.SelectedCells[parent.SelectedCells.Count - 1];
                int lastRow = Items.IndexOf((TagsListItem)tempCell.Item);

                startRow = firstRow;

                tempCell = parent.SelectedCells[0];
                startIndex = tempCell.Column.DisplayIndex;

                tempCell = parent.SelectedCells[parent.SelectedCells.Count - 1];
                // When the last selected cell of a downward selection sits on a row whose Tag and
                // Item are both null, that row is left out. For example, a selection ending on such
                // a row at index 5 copies rows only up to 4.
                if (lastRow >= firstRow && ((TagsListItem)tempCell.Item).Tag == null && ((TagsListItem)tempCell.Item).Item == null)
                    endRow = lastRow - 1;
                else
                    endRow = lastRow;

                endIndex = tempCell.Column.DisplayIndex;

                if (startRow > endRow)
                {
                    int swap = startRow;
                    startRow = endRow;
                    endRow = swap;
                }
            }

            if (startRow == -1)
                return false;

            if (endRow == -1)
                return false;

            return true;
        }

        #endregion

        #region Methods

        private void CopyToClipboard(DataGrid dataGrid)
        {
            Collection<string> formats = new Collection<string>(new string[]
            {
                DataFormats.Html,
                DataFormats.Text,
                DataFormats.UnicodeText,
                DataFormats.CommaSeparatedValue
            });

            // Each format has one builder that collects every copied row, so each builder holds
            // the whole selection once the loop ends.
            Dictionary<string, StringBuilder> dataByFormat = new Dictionary<string, StringBuilder>(formats.Count);
            foreach (string format in formats)
                dataByFormat[format] = new StringBuilder();

            int startIndex, endIndex, startRow, endRow;
            if (!GetSelectedCellIndexes(dataGrid, out startIndex, out endIndex, out startRow, out endRow))
                return;

            for (int rowIndex = startRow; rowIndex <= endRow; rowIndex++)
            {
                // Builds the same args the grid would pass, so the override fills the cells and
                // FormatClipboardCellValues renders the row in each format.
                DataGridRowClipboardEventArgs rowArgs = new DataGridRowClipboardEventArgs(Items[rowIndex] as TagsListItem, startIndex, endIndex, false);
                OnCopyingRowClipboardContent(rowArgs);

                foreach (string format in formats)
                    dataByFormat[format].Append(rowArgs.FormatClipboardCellValues(format));
            }

            ClipboardHelper.GetClipboardContentForHtml(dataByFormat[DataFormats.Html]);

            try
            {
                DataObject dataObject = new DataObject();
                foreach (string format in formats)
                    dataObject.SetData(format, dataByFormat[format].ToString(), true);

                Clipboard.SetDataObject(dataObject);
            }
            catch (Exception)
            {
            }
        }

        private void PasteFromClipboard(TagsGrid dataGrid, int rowIndex, string pastableText)
        {
            IsPasting = true;

            // Only the first two tab-separated fields are used, so with "a\tb\tc" the value c is
            // dropped. A single field gets an empty second field added, so obj[1] always exists.
            List<string> obj = pastableText.Split('\t').ToList();
            if (obj.Count < 2)
                obj.Add(string.Empty);

            // When the first two fields are both empty, jvB967ioOc5 is set and nothing is written.
            if (string.IsNullOrEmpty(obj[0]) && string.IsNullOrEmpty(obj[1]))
            {
                jvB967ioOc5 = true;
                return;
            }

            // Column 1 is written only when vCI96JjU7tY returns false for column 0. When it
            // returns true, wqX96u7pTHP is set to false instead.
            if (!vCI96JjU7tY(dataGrid, rowIndex, 0, obj[0]))
            {
                vCI96JjU7tY(dataGrid, rowIndex, 1, obj[1]);
                return;
            }

            wqX96u7pTHP = false;
            return;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Backed by iXd9chDjf9H. PasteFromClipboard sets it to true on entry, and nothing in this
        /// class sets it back.
        /// </summary>
        public bool IsPasting
        {
            get
            {
                return iXd9chDjf9H;
            }

            set
            {
                iXd9chDjf9H = value;
            }
        }
        #endregion
    }
}
