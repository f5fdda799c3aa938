/*
 * Handles keyboard input for the tag grid. When the current item is in oTagsList, a cell being
 * edited only raises the change event, and a typing key on a cell not being edited starts an edit
 * seeded with that key. Otherwise a switch handles the keys: Delete removes the selection, Ctrl+V
 * pastes clipboard text in one of four shapes, Ctrl+C copies, Ctrl+X copies then deletes, and
 * Ctrl+A drains beforeInitCache. Any exception is shown in a message box, with
 * TagsGrid_CellEditEnding detached while the box is open.
 */
using ConfigSuite.Internationalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WPFHelpers;
using WPFHelpers.Controls;
using WPFHelpers.Dialogs;
using System;
using System.Collections.Generic;

namespace Editors.Controls
{
    /// <summary>
    /// TagsGrid
    /// </summary>
    public partial class TagsGrid : DataGridFix
    {
        #region EventHandling

        /// <summary>
        /// If CurrentItem is not a TagsListItem, the "as" cast gives null, IndexOf returns -1, and
        /// control goes straight to the key switch.
        /// </summary>
        private void DataGrid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // A sender that is not a TagsGrid throws here, and the outer catch reports it.
                var tagsGrid = (TagsGrid)sender;

                if (oTagsList.IndexOf(CurrentItem as TagsListItem) > -1)
                {
                    if (isEditingCell)
                    {
                        // Ctrl or Alt combinations raise no change event, but the method returns
                        // in every case, so no switch shortcut runs while a cell is being edited.
                        if (Keyboard.Modifiers == ModifierKeys.None || Keyboard.Modifiers == ModifierKeys.Shift)
                            RaiseEvent(new TGChangedRoutedEventArgs(OnChangeEvent));
                        return;
                    }

                    #region typing -> start editing the current cell
                    // These checks depend on the order of the Key enum: D0 to Z covers digits and
                    // letters, NumPad0 to Divide covers the keypad digits and operators, and Oem1
                    // to Oem102 covers punctuation.
                    bool isTypingKey = (e.Key >= Key.D0 && e.Key <= Key.Z)
                        || (e.Key >= Key.NumPad0 && e.Key <= Key.Divide)
                        || (e.Key >= Key.Oem1 && e.Key <= Key.Oem102);

                    // Only exactly Control or exactly Alt is excluded, so Ctrl+Shift plus a letter
                    // still starts an edit.
                    if (Keyboard.Modifiers != ModifierKeys.Control && Keyboard.Modifiers != ModifierKeys.Alt && e.Key != Key.Delete && isTypingKey)
                    {
                        // The row index is taken from oTagsList rather than Items, and the column
                        // is located by its display position.
                        var cell = DataGridHelper.GetCell(this, oTagsList.IndexOf(CurrentItem as TagsListItem), CurrentColumn.DisplayIndex);
                        // The key name is passed as text, so pressing 5 passes "D5" and pressing A
                        // passes "A". The method returns even when no cell is found, and e.Handled
                        // stays false.
                        if (cell != null)
                            Cell_PreparingCellForEdit(cell, e.Key.ToString());
                        return;
                    }
                    #endregion
                }

                #region KeyDown-Events
                switch (e.Key)
                {
                    #region Delete -> Delete Selected
                    // This is reached only when no tag cell is being edited, or when the current
                    // item is not in oTagsList.
                    case Key.Delete:
                        DeleteSelection(tagsGrid);
                        break;
                    #endregion
                    #region V -> Paste
                    case Key.V:
                        if (Keyboard.Modifiers == ModifierKeys.Control && Clipboard.ContainsText())
                        {
                            // With no selected cell this index throws, and the outer catch shows
                            // the error without pasting.
                            int rowIndex = Items.IndexOf(tagsGrid.SelectedCells[0].Item);
                            // colIndex follows the order of the Columns collection, not the
                            // display order, unlike the typing branch above.
                            int colIndex = tagsGrid.Columns.IndexOf(tagsGrid.CurrentCell.Column);
                            string text = Clipboard.GetData(DataFormats.UnicodeText).ToString();

                            // Only the final CRLF is removed, so "a\tb\r\nc\td\r\n" becomes
                            // "a\tb\r\nc\td". The presence of CRLF and tab then selects one of the
                            // four paste shapes.
                            if (text.EndsWith("\r\n"))
                                //always ... ends with newline
                                text = text.Remove(text.LastIndexOf("\r\n"), "\r\n".Length);

                            if (text.Contains("\r\n") && text.Contains('\t'))
                            {
                                // Splitting on '\r' and '\n' separately leaves an empty string
                                // between each pair. For "a\tb\r\nc\td" the result is ["a\tb", "",
                                // "c\td"], and the RemoveAll below cuts it to two lines.
                                var Lines = System.Linq.Enumerable.ToList<string>(text.Split(new char[2]
                                {
                                    '\r',
                                    '\n'
                                }));
                                Lines.RemoveAll(x => string.IsNullOrWhiteSpace(x));

                                // Only the first line's column count is checked. The message is
                                // informational, and pasting goes ahead afterwards.
                                if (System.Linq.Enumerable.ToList<string>(Lines[0].Split('\t')).Count > 2)
                                {
                                    // TagsGrid_CellEditEnding is detached while the message box is
                                    // open, so it does not run until the box closes.
                                    CellEditEnding -= new EventHandler<DataGridCellEditEndingEventArgs>(TagsGrid_CellEditEnding);

                                    CustomMessageBox.Show(StringTable.TagsGrid_ClipboardMoreThanTwoColumns, StringTable.Information, MessageBoxButton.OK, MessageBoxImage.Asterisk);

                                    CellEditEnding += new EventHandler<DataGridCellEditEndingEventArgs>(TagsGrid_CellEditEnding);
                                }

                                foreach (string newvalue in Lines)
                                {
                                    PasteClipboardContent(tagsGrid, rowIndex, newvalue);

                                    // The row advances only when neither flag is set; a set
                                    // pastedLineEmpty is cleared instead, so the next line is pasted
                                    // into the same row.
                                    if (pastedLineEmpty || unreachedRowPasteResult)
                                        pastedLineEmpty = false;
                                    else
                                        rowIndex++;
                                }
                            }
                            else if (text.Contains("\r\n"))
                            {
                                // This branch reads the clipboard again instead of using text. The
                                // blank entries from the split are removed either way.
                                var Lines = System.Linq.Enumerable.ToList<string>(Clipboard.GetText().Split(new char[2]
                                {
                                    '\r',
                                    '\n'
                                }));
                                Lines.RemoveAll(x => string.IsNullOrWhiteSpace(x));

                                foreach (string newvalue in Lines)
                                {
                                    // Each line goes into the same column of successive rows. Only
                                    // pastedLineEmpty is checked here, not
                                    // unreachedRowPasteResult.
                                    PasteIntoCell(tagsGrid, rowIndex, colIndex, newvalue);

                                    if (pastedLineEmpty)
                                        pastedLineEmpty = false;
                                    else
                                        rowIndex++;
                                }
                            }
                            else if (text.Contains('\t'))
                            {
                                //Single Line of Tags
                                if (System.Linq.Enumerable.ToList<string>(text.Split('\t')).Count > 2)
                                {
                                    CellEditEnding -= new EventHandler<DataGridCellEditEndingEventArgs>(TagsGrid_CellEditEnding);

                                    CustomMessageBox.Show(StringTable.TagsGrid_ClipboardMoreThanTwoColumns, StringTable.Information, MessageBoxButton.OK, MessageBoxImage.Asterisk);

                                    CellEditEnding += new EventHandler<DataGridCellEditEndingEventArgs>(TagsGrid_CellEditEnding);
                                }

                                // A single tab-separated line is pasted as one row, even after the
                                // more-than-two-columns message.
                                PasteClipboardContent(tagsGrid, rowIndex, text);
                            }
                            else
                            {
                                // Text with neither a newline nor a tab goes into the current cell
                                // alone.
                                PasteIntoCell(tagsGrid, rowIndex, colIndex, text);
                            }
                        }
                        break;
                    #endregion
                    #region C -> Copy
                    case Key.C:
                        if (Keyboard.Modifiers == ModifierKeys.Control)
                        {
                            DataGridForPaste_CopyingRowClipboardContent(tagsGrid);
                            // Marking the key handled in the preview stage keeps it from reaching
                            // the grid's own key handling. Delete, paste and Ctrl+A leave it
                            // unhandled.
                            e.Handled = true;
                        }
                        break;
                    #endregion
                    #region X -> Cut
                    case Key.X:
                        if (Keyboard.Modifiers == ModifierKeys.Control)
                        {
                            CutSelectedTags(tagsGrid);
                            e.Handled = true;
                        }
                        break;
                    #endregion
                    #region A -> process pending items
                    case Key.A:
                        if (Keyboard.Modifiers == ModifierKeys.Control)
                        {
                            // Each call to AddPendingItems must shrink beforeInitCache, or this loop
                            // never ends.
                            while (beforeInitCache.Count > 0)
                                AddPendingItems();
                        }
                        break;
                    #endregion
                }
                #endregion
            }
            catch (Exception ex)
            {
                // The handler is detached around the error box in the same way as around the paste
                // messages.
                CellEditEnding -= new EventHandler<DataGridCellEditEndingEventArgs>(TagsGrid_CellEditEnding);

                CustomMessageBox.Show(ex.Message, StringTable.Information, MessageBoxButton.OK, MessageBoxImage.Error);

                CellEditEnding += new EventHandler<DataGridCellEditEndingEventArgs>(TagsGrid_CellEditEnding);
            }
        }

        /// <summary>
        /// The copy runs before the deletion, so the clipboard receives the selection before
        /// DeleteSelection acts on it.
        /// </summary>
        private void CutSelectedTags(DataGrid dataGrid)
        {
            // copy to clipboard
            DataGridForPaste_CopyingRowClipboardContent(dataGrid);

            DeleteSelection(dataGrid);
        }

        #endregion
    }
}
