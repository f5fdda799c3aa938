/*
 * Handles key presses on the driver's tags grid, starting from the cell at the current row and
 * column and branching on whether that cell is in edit mode. In edit mode, Escape and F3 leave
 * editing, and Ctrl+V with multi-cell clipboard text writes the text across the grid instead of
 * into the editor. Outside edit mode, a printable key starts editing with the typed character,
 * which KeyToText resolves for non-letter keys. Enter, F2, Delete and the Ctrl+V, Ctrl+C, Ctrl+X
 * and Ctrl+A shortcuts are handled after that. Both paste paths take the column separator from the
 * project settings and wrap all cell writes between BeginCompoundDo and EndCompoundDo on
 * undoHistory.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Editors;
using Kernel.Helpers.Drivers;
using WPFHelpers.Controls;
using WPFHelpers.Dialogs;
using Mock = WPFHelpers.MockHelper.Mock;

namespace DriverEditor
{
    /// <summary>
    /// Interaction logic for DriverView.xaml
    /// </summary>
    public partial class DriverView : System.Windows.Controls.ScrollViewer, IView, ISelectable, IDisposable, ICommunicationView, INotifyPropertyChanged {

        /// <summary>
        /// Key handling of the tags grid.
        /// <para>Typing a printable key on a cell that is not in edit mode starts editing it with that key.</para>
        /// <para>Enter on a tag cell validates the tag, F2 starts editing, Delete removes the selected rows.</para>
        /// <para>Ctrl+C, Ctrl+X and Ctrl+V copy, cut and paste rows; Ctrl+V inside an editing cell pastes multi-cell clipboard text into the grid.</para>
        /// </summary>
        /// <param name="a"></param>
        /// <param name="e"></param>
        private void GridTags_KeyDown(object sender, KeyEventArgs e) {
            DataGridFix dataGridFix = GetGridTags();
            if(dataGridFix == null) return;

            // Also stops when CurrentItem is null or not among the grid's items, because the row
            // index would then be -1.
            if(dataGridFix.Items.IndexOf(dataGridFix.CurrentItem) <= -1) return;

            // The row comes from SelectedRow when it returns a row, otherwise from the position of
            // CurrentItem; the column is the current column's display index, so reordered columns
            // still resolve to the cell the user sees.
            DataGridCell dataGridCell = Mock.GetCell(dataGridFix, SelectedRow(dataGridFix, null) != -1 ? SelectedRow(dataGridFix, null) : dataGridFix.Items.IndexOf(dataGridFix.CurrentItem), dataGridFix.CurrentColumn.DisplayIndex);

            if(dataGridCell == null) return;

            #region Editing cell

            if(dataGridCell.IsEditing) {
                if(e.Key == Key.Escape) {
                    dataGridCell.IsEditing = false;
                    return;
                }

                if(e.Key == Key.F3) {
                    dataGridCell.IsEditing = false;

                    //Cancel editing tag name textbox
                    gridTags.CancelEdit();
                    return;
                }

                // Any key other than Ctrl+V in edit mode returns without setting e.Handled, so the
                // event is not marked handled here.
                if(e.Key != Key.V || Keyboard.Modifiers != ModifierKeys.Control) {
                    return;
                }

                //get separator..
                char separator = (!string.IsNullOrEmpty(ProjectSettingsHandler.ExportSeparator) ? ProjectSettingsHandler.ExportSeparator[0] : '\t');

                // Clipboard text with no tab, separator or line break is left alone, again without
                // setting e.Handled, so the grid-wide paste is used only for multi-cell text.
                if(!Clipboard.ContainsText()) {
                    return;
                }

                if(!Clipboard.GetText().Contains('\t') && !Clipboard.GetText().Contains(separator) && !Clipboard.GetText().Contains("\n")) {
                    return;
                }

                // Edit mode ends before cells are written, and all writes until EndCompoundDo are
                // grouped as one compound step in undoHistory.
                dataGridCell.IsEditing = false;
                undoHistory.BeginCompoundDo();

                //start pasting from the selected cell/item
                int row = GetRowIndex((DataGridRow)Mock.ContainerFromItem(dataGridFix, dataGridFix.CurrentItem ?? dataGridFix.SelectedCells[0].Item));
                int column = dataGridFix.Columns.IndexOf(dataGridFix.CurrentCell.Column);

                string text = Clipboard.GetData(DataFormats.UnicodeText).ToString();
                // Only one trailing CRLF is removed, which keeps the usual line end of copied rows
                // from producing an extra line.
                if(text.EndsWith("\r\n")) {
                    text = text.Remove(text.LastIndexOf("\r\n"), "\r\n".Length);
                }

                List<string> lines = null;

                // Text with line breaks and a tab or separator is split into rows. For example,
                // "a\tb\r\nc\td" splits into "a\tb", "", "c\td"; the empty entry is removed,
                // leaving two rows that are pasted at row and row + 1.
                if(text.Contains("\r\n") && (text.Contains('\t') || text.Contains(separator))) {
                    lines = text.Split(new char[2] {
                        '\r',
                        '\n'
                    }).ToList();

                    lines.RemoveAll(x => x == "");

                    // The column count for the notice is taken from the first line split on tabs
                    // only, so a custom separator does not count toward it; the paste still goes
                    // ahead after the notice.
                    if(lines[0].Split('\t').ToList().Count > 6) {
                        Mock.notification.Show(StringTable.DataGrid_ClipboardMoreThanFiveColumns, StringTable.Information, MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                }
                else if(text.Contains("\r\n")) {
                    // This branch splits Clipboard.GetText() rather than the trimmed text, and the
                    // empty entries left by the line breaks are removed just below.
                    lines = Clipboard.GetText().Split(new char[2] {
                        '\r',
                        '\n'
                    }).ToList();

                    lines.RemoveAll(x => x == "");
                }
                else if(text.Contains('\t') || text.Contains(separator)) {
                    if(text.Split('\t').ToList().Count > 6) {
                        Mock.notification.Show(StringTable.DataGrid_ClipboardMoreThanFiveColumns, StringTable.Information, MessageBoxButton.OK, MessageBoxImage.Information);
                    }

                    PasteTextIntoGrid(dataGridFix, row, column, text, separator);
                }
                else {
                    SetCellValue(dataGridFix, row, column, text);
                }

                if(lines != null) {
                    // The progress popup is shown only for 100 or more lines. Each step reports
                    // lineIndex before that line is pasted, so the message reads 0 of N for the
                    // first line.
                    if(lines.Count >= 100) {
                        ProgressBarPopup.Start(StringTable.DriverEditor_PastingItems_Progress_Caption, 0, lines.Count, false);
                        ProgressBarPopup.UpdateDescription(string.Format(StringTable.DriverEditor_PastingItems_Progress_Message, 0, lines.Count));
                    }

                    for(int lineIndex = 0; lineIndex < lines.Count; lineIndex++) {
                        if(lines.Count >= 100) {
                            ProgressBarPopup.IncrementProgress(1, string.Format(StringTable.DriverEditor_PastingItems_Progress_Message, lineIndex, lines.Count));
                        }

                        // Each line is pasted at the same start column, one row further down per
                        // line.
                        PasteTextIntoGrid(dataGridFix, row, column, lines[lineIndex], separator);
                        row++;
                    }

                    // Close is called even when no popup was started for fewer than 100 lines.
                    ProgressBarPopup.Close();
                }

                undoHistory.EndCompoundDo();
                return;
            }

            #endregion

            #region Key Down

            // The ranges follow the order of the Key enum, covering digits and letters, the
            // numeric keypad through Divide, and the OEM punctuation keys.
            bool isPrintable = (e.Key >= Key.D0 && e.Key <= Key.Z)
                || (e.Key >= Key.NumPad0 && e.Key <= Key.Divide)
                || (e.Key >= Key.Oem1 && e.Key <= Key.OemBackslash);

            // Ctrl, Ctrl+Shift and Alt are excluded so that shortcuts reach the handling below; Ctrl+Alt is AltGr typing.
            // Shift is allowed so it can give upper case.
            if((Keyboard.Modifiers & ~ModifierKeys.Shift) != ModifierKeys.Control && Keyboard.Modifiers != ModifierKeys.Alt && e.Key != Key.Delete && isPrintable) {
                // start editing the cell with the typed key
                if(dataGridCell.IsEditing) return;

                ContentPresenter contentPresenter = dataGridCell.Content as ContentPresenter;
                if(contentPresenter == null) return;

                FrameworkElement element = Mock.FindVisualChild<FrameworkElement>(contentPresenter);
                // When the tag auto-complete box already has keyboard focus, it receives the
                // keystroke itself and no edit is started here.
                if(element is TagAutoCompleteBox && ((TagAutoCompleteBox)element).IsKeyboardFocusWithin) {
                    return;
                }

                bool capsLock = ((ushort)GetKeyState(20) & 0xFFFF) != 0;
                Key key = e.Key;
                string value;

                // Key.A gives "A", or "a" when neither Shift nor Caps Lock is active. Other keys give
                // the character of the current keyboard layout.
                if(key < Key.A || key > Key.Z) {
                    value = KeyToText(key);
                }
                else if(Keyboard.Modifiers == ModifierKeys.Shift || capsLock) {
                    value = key.ToString();
                }
                else {
                    value = key.ToString().ToLower();
                }

                // BeginCellEdit receives the typed text, so the cell opens with that character as
                // its first input.
                BeginCellEdit(dataGridCell, true, value);
                return;
            }

            switch(e.Key) {
                case Key.Enter:
                    // Enter is consumed only on the Tag column, for a driver item whose tag passes
                    // ValidateTagUniqueness. In every other case it falls through with e.Handled
                    // unset.
                    if(dataGridCell.Column != null
                        && dataGridCell.Column.Header.ToString() == StringTable.DGrid_Tag
                        && dataGridCell.DataContext is IDriverItem
                        && ValidateTagUniqueness(dataGridFix.CurrentItem as IDriverItem)) {
                        dataGridCell.IsEditing = false;
                        e.Handled = true;
                        return;
                    }
                    break;

                case Key.F2:
                    if(!dataGridCell.IsEditing) {
                        BeginCellEdit(dataGridCell, true, null);
                    }
                    break;

                case Key.Delete:
                    if(!dataGridCell.IsEditing) {
                        // The handler reads the selection from sender here but from dataGridFix
                        // elsewhere, and it does nothing when sender is not a DataGrid.
                        DataGrid dataGrid = sender as DataGrid;
                        if(dataGrid != null) {
                            // Indexes of the rows of the selected cells
                            List<int> alreadyCopiedId = new List<int>();

                            if(dataGrid.SelectedCells.Count > 0) {
                                // Several selected cells on one row give the same index, so each
                                // row index is added only once before the rows are removed in a
                                // single RemoveItems call.
                                foreach(DataGridCellInfo cellInfo in dataGrid.SelectedCells) {
                                    int index = SelectedRow(dataGridFix, (IDriverItem)cellInfo.Item);
                                    if(!alreadyCopiedId.Contains(index)) {
                                        alreadyCopiedId.Add(index);
                                    }
                                }

                                RemoveItems(alreadyCopiedId, false);
                                alreadyCopiedId.Clear();
                            }
                        }
                    }
                    break;
            }

            #endregion

            #region Ctrl + V :: PASTE

            // This paste runs when the cell is not in edit mode. Unlike the edit-mode paste, it
            // does not require a tab, separator or line break, and plain text goes to the start
            // cell through SetCellValue.
            if(e.Key == Key.V && Keyboard.Modifiers == ModifierKeys.Control) {
                if(!Clipboard.ContainsText()) {
                    return;
                }

                //get separator..
                char separator = (!string.IsNullOrEmpty(ProjectSettingsHandler.ExportSeparator) ? ProjectSettingsHandler.ExportSeparator[0] : '\t');

                // Everything written until EndCompoundDo is grouped as one step in undoHistory,
                // and no return sits between the two calls.
                undoHistory.BeginCompoundDo();

                //start pasting from the selected cell/item
                int row = GetRowIndex((DataGridRow)Mock.ContainerFromItem(dataGridFix, dataGridFix.CurrentItem ?? dataGridFix.SelectedCells[0].Item));
                int column = dataGridFix.Columns.IndexOf(dataGridFix.CurrentCell.Column);

                string text = Clipboard.GetData(DataFormats.UnicodeText).ToString();
                if(text.EndsWith("\r\n")) {
                    text = text.Remove(text.LastIndexOf("\r\n"), "\r\n".Length);
                }

                List<string> lines = null;

                if(text.Contains("\r\n") && (text.Contains('\t') || text.Contains(separator))) {
                    lines = text.Split(new char[2] {
                        '\r',
                        '\n'
                    }).ToList();

                    lines.RemoveAll(x => x == "");

                    if(lines[0].Split('\t').ToList().Count > 6) {
                        Mock.notification.Show(StringTable.DataGrid_ClipboardMoreThanFiveColumns, StringTable.Information, MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                }
                else if(text.Contains("\r\n")) {
                    lines = Clipboard.GetText().Split(new char[2] {
                        '\r',
                        '\n'
                    }).ToList();

                    lines.RemoveAll(x => x == "");
                }
                else if(text.Contains('\t') || text.Contains(separator)) {
                    // Single-line text with a tab or separator is pasted without the column-count
                    // notice that the edit-mode path shows.
                    PasteTextIntoGrid(dataGridFix, row, column, text, separator);
                }
                else {
                    SetCellValue(dataGridFix, row, column, text);
                }

                if(lines != null) {
                    if(lines.Count >= 100) {
                        ProgressBarPopup.Start(StringTable.DriverEditor_PastingItems_Progress_Caption, 0, lines.Count, false);
                        ProgressBarPopup.UpdateDescription(string.Format(StringTable.DriverEditor_PastingItems_Progress_Message, 0, lines.Count));
                    }

                    for(int lineIndex = 0; lineIndex < lines.Count; lineIndex++) {
                        if(lines.Count >= 100) {
                            ProgressBarPopup.IncrementProgress(1, string.Format(StringTable.DriverEditor_PastingItems_Progress_Message, lineIndex, lines.Count));
                        }

                        PasteTextIntoGrid(dataGridFix, row, column, lines[lineIndex], separator);
                        row++;
                    }

                    ProgressBarPopup.Close();
                }

                undoHistory.EndCompoundDo();
                return;
            }

            #endregion

            #region Ctrl + C :: COPY

            // e.Handled is set after copying, so the event is marked handled once the rows are on
            // the clipboard.
            if(e.Key == Key.C && Keyboard.Modifiers == ModifierKeys.Control) {
                CopySelectedRows(dataGridFix);
                e.Handled = true;
                return;
            }

            #endregion

            #region Ctrl + X :: CUT

            if(e.Key == Key.X && Keyboard.Modifiers == ModifierKeys.Control) {
                CutSelectedRows(dataGridFix);
                e.Handled = true;
                return;
            }

            #endregion

            #region Ctrl + A :: SELECT ALL

            // Ctrl+A calls FlushPendingItems for as long as driverItemList still has entries, and
            // it does not set e.Handled.
            if(e.Key == Key.A && Keyboard.Modifiers == ModifierKeys.Control) {
                while(driverItemList.Count > 0) {
                    FlushPendingItems();
                }
            }

            #endregion
        }

        /// <summary>
        /// Converts a WPF key to the text it produces under the current keyboard state and layout.
        /// </summary>
        private static string KeyToText(Key key) {
            // The 256-byte array receives the state of every virtual key, including Shift, Caps
            // Lock and AltGr, from GetKeyboardState.
            byte[] keyState = new byte[256];
            WPFHelpers.WPFHelper.GetKeyboardState(keyState);
            StringBuilder buffer = new StringBuilder(8);
            // The WPF key is converted to its virtual-key code, and ToUnicode writes the resulting
            // characters into buffer, returning how many it wrote.
            int count = WPFHelpers.WPFHelper.ToUnicode((uint)KeyInterop.VirtualKeyFromKey(key), 0, keyState, buffer, buffer.Capacity, 0);
            // A count of zero or less yields an empty string, so a key with no character produces
            // no text.
            return count > 0 ? buffer.ToString(0, count) : string.Empty;
        }
    }
}
