/*
 * Handles keys pressed in the driver tag grid. While a cell is being edited, it handles Escape and
 * F3, and turns a Ctrl+V of tabular or multi-line clipboard text into a paste across many cells.
 * When no cell is editing, typing keys open the cell for editing using the character the current
 * keyboard layout produces, and Enter, F2, Delete, Ctrl+V, Ctrl+C, Ctrl+X and Ctrl+A each have
 * their own handling. Pasted text is split into rows by line breaks and into columns by a tab or
 * the project export separator. All the cells written by one paste share a single compound undo
 * step.
 */
using ConfigSuite;
using ConfigSuite.Internationalization;
using Editors;
using Kernel.Helpers.Drivers;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WPFHelpers;
using WPFHelpers.Controls;
using WPFHelpers.Dialogs;

namespace DriverEditor
{
    public partial class DriverView : ScrollViewer, IView, ISelectable, IDisposable, ICommunicationView, INotifyPropertyChanged
    {
        /// <summary>
        /// Win32 keyboard functions that GetTypedText uses to turn a WPF key into the character it
        /// types.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetKeyboardState")]
        private static extern bool GetKeyboardStateNative(byte[] lpKeyState);

        [DllImport("user32.dll", EntryPoint = "MapVirtualKey")]
        private static extern uint MapVirtualKeyNative(uint uCode, uint uMapType);

        /// <summary>
        /// ToUnicode writes its result into the StringBuilder, which is marshaled as a wide-string
        /// output buffer whose size is passed as cchBuff.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "ToUnicode")]
        private static extern int ToUnicodeNative(uint wVirtKey, uint wScanCode, byte[] lpKeyState, [Out, MarshalAs(UnmanagedType.LPWStr)] StringBuilder pwszBuff, int cchBuff, uint wFlags);

        /// <summary>
        /// Returns the character the key produces with the current keyboard layout and state.
        /// </summary>
        private static string GetTypedText(Key key)
        {
            // WPF Key values differ from Win32 virtual-key codes, so the key is converted before
            // any Win32 call.
            uint virtualKey = (uint)KeyInterop.VirtualKeyFromKey(key);
            // GetKeyboardState fills one byte for each of the 256 virtual keys, including the
            // Shift and Caps Lock state, and ToUnicode reads them.
            byte[] keyState = new byte[256];
            if (!GetKeyboardStateNative(keyState))
            {
                // If the keyboard state can't be read, the enum name is used instead; for example,
                // Key.D5 gives "D5".
                return key.ToString();
            }

            StringBuilder buffer = new StringBuilder(8);
            // Mapping type 0 turns the virtual key into a scan code, which ToUnicode needs
            // alongside the virtual key; flags 0 asks for the default translation.
            int count = ToUnicodeNative(virtualKey, MapVirtualKeyNative(virtualKey, 0), keyState, buffer, buffer.Capacity, 0);
            // A positive count is the number of characters written. Zero (no character) or a
            // negative value (a dead key) falls back to the enum name.
            return count > 0 ? buffer.ToString(0, Math.Min(count, buffer.Length)) : key.ToString();
        }
        private void HandleGridKeyDown(object sender, KeyEventArgs e)
        {
            DataGridFix datagrid = GetTagsGrid();
            if (datagrid == null)
            {
                return;
            }

            // The current item must be one of the grid's items; with no current row there is no
            // cell to act on.
            if (datagrid.Items.IndexOf(datagrid.CurrentItem) <= -1)
            {
                return;
            }

            // The row is the index FindItemIndex returns for null, unless that is -1; then it is
            // the current item's position. The column is the current column's display index.
            DataGridCell cell = MockHelper.Mock.GetCell(datagrid, FindItemIndex(datagrid, null) != -1 ? FindItemIndex(datagrid, null) : datagrid.Items.IndexOf(datagrid.CurrentItem), datagrid.CurrentColumn.DisplayIndex);
            if (cell == null)
            {
                return;
            }

            // Every path in this branch returns, so the code after it runs only when the cell is
            // not in edit mode.
            if (cell.IsEditing)
            {
                if (e.Key == Key.Escape)
                {
                    cell.IsEditing = false;
                    return;
                }

                // F3 both leaves edit mode and cancels the grid's pending edit, so the value typed
                // so far is dropped.
                if (e.Key == Key.F3)
                {
                    cell.IsEditing = false;
                    gridTags.CancelEdit();
                    return;
                }

                //Paste while editing
                if (e.Key != Key.V || Keyboard.Modifiers != ModifierKeys.Control)
                {
                    // Any key other than exactly Ctrl+V is left to the editing control.
                    return;
                }

                // Only the first character of ExportSeparator is used; for example, ";" gives ';'.
                // A null or empty setting falls back to tab.
                char separator;
                if (String.IsNullOrEmpty(ProjectSettings.ProjectSettingsHandler.ExportSeparator))
                {
                    separator = '\t';
                }
                else
                {
                    separator = ProjectSettings.ProjectSettingsHandler.ExportSeparator[0];
                }

                if (!Clipboard.ContainsText())
                {
                    return;
                }

                // Clipboard text with no tab, separator or line feed is left for the editor's own
                // paste, so plain words paste into the text box as usual.
                if (!Clipboard.GetText().Contains('\t') && !Clipboard.GetText().Contains(separator) && !Clipboard.GetText().Contains("\n"))
                {
                    return;
                }

                // Edit mode is ended before cells are written. From here to EndCompoundDo, every
                // cell change is grouped as one undo step.
                cell.IsEditing = false;
                undoHistory.BeginCompoundDo();

                // The paste starts at the current item's row, or at the first selected cell's row
                // when there is no current item.
                object selectedItem = datagrid.CurrentItem != null ? datagrid.CurrentItem : datagrid.SelectedCells[0].Item;
                int rowIndex = GetRowIndex((DataGridRow)MockHelper.Mock.ContainerFromItem(datagrid, selectedItem));
                int columnIndex = datagrid.Columns.IndexOf(datagrid.CurrentCell.Column);
                string str = Clipboard.GetData(DataFormats.UnicodeText).ToString();
                // A single trailing line break is removed so that one copied row is not treated as
                // several. For example, "a\tb\r\n" becomes "a\tb" and takes the single-row path
                // below.
                if (str.EndsWith("\r\n"))
                {
                    str = str.Remove(str.LastIndexOf("\r\n"), "\r\n".Length);
                }

                List<string> tags = null;
                // Splitting on CR and LF as separate characters leaves an empty entry between each
                // pair, and RemoveAll drops them. For example, "a\tb\r\nc\td" gives two rows. Only
                // tabs in the first row are counted for the column warning, and the paste goes on
                // after the message.
                if (str.Contains("\r\n") && (str.Contains('\t') || str.Contains(separator)))
                {
                    tags = str.Split(new char[] { '\r', '\n' }).ToList<string>();
                    tags.RemoveAll(x => x == "");
                    if (tags[0].Split('\t').ToList().Count > 6)
                    {
                        MockHelper.Mock.notification.Show(StringTable.DataGrid_ClipboardMoreThanFiveColumns, StringTable.Information, MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                }
                else if (str.Contains("\r\n"))
                {
                    // Multi-line text without column separators becomes one value per row, all in
                    // the starting column.
                    tags = Clipboard.GetText().Split(new char[] { '\r', '\n' }).ToList<string>();
                    tags.RemoveAll(x => x == "");
                }
                else if (str.Contains('\t') || str.Contains(separator))
                {
                    if (str.Split('\t').ToList().Count > 6)
                    {
                        MockHelper.Mock.notification.Show(StringTable.DataGrid_ClipboardMoreThanFiveColumns, StringTable.Information, MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                    PasteValuesIntoGrid(datagrid, rowIndex, columnIndex, str, separator);
                }
                else
                {
                    // Reached for a single value whose only line break was the trailing one; for
                    // example, "abc\r\n" writes "abc" to the current cell.
                    SetCellValue(datagrid, rowIndex, columnIndex, str);
                }

                if (tags != null)
                {
                    // Lists of 100 rows or more show a progress popup. It is advanced once per
                    // row, and the message uses the 0-based index of the row about to be pasted.
                    if (tags.Count >= 100)
                    {
                        ProgressBarPopup.Start(StringTable.DriverEditor_PastingItems_Progress_Caption, 0, tags.Count, false);
                        ProgressBarPopup.UpdateDescription(string.Format(StringTable.DriverEditor_PastingItems_Progress_Message, 0, tags.Count));
                    }

                    for (int index = 0; index < tags.Count; index++)
                    {
                        if (tags.Count >= 100)
                        {
                            ProgressBarPopup.IncrementProgress(1, string.Format(StringTable.DriverEditor_PastingItems_Progress_Message, index, tags.Count));
                        }

                        // Each line starts in the same column, one row further down each time.
                        PasteValuesIntoGrid(datagrid, rowIndex, columnIndex, tags[index], separator);
                        rowIndex++;
                    }

                    // Close is called for every row list, whether or not the popup was started.
                    ProgressBarPopup.Close();
                }

                undoHistory.EndCompoundDo();
                return;
            }

            //Key is a number, a letter or a sign
            bool isTypingKey = (e.Key >= Key.D0 && e.Key <= Key.Z) || (e.Key >= Key.NumPad0 && e.Key <= Key.Divide) || (e.Key >= Key.Oem1 && e.Key <= Key.Oem102);
            // Modifiers of exactly Control or exactly Alt skip this branch. isTypingKey covers
            // digits, letters, the numeric keypad up to Divide, and the OEM punctuation keys.
            if (Keyboard.Modifiers != ModifierKeys.Control && Keyboard.Modifiers != ModifierKeys.Alt && e.Key != Key.Delete && isTypingKey)
            {
                if (cell.IsEditing)
                {
                    return;
                }

                ContentPresenter presenter = cell.Content as ContentPresenter;
                if (presenter == null)
                {
                    return;
                }

                // If the cell already holds a focused TagAutoCompleteBox, that box takes the
                // keystroke itself.
                FrameworkElement editor = MockHelper.Mock.FindVisualChild<FrameworkElement>(presenter);
                if (editor is TagAutoCompleteBox && ((TagAutoCompleteBox)editor).IsKeyboardFocusWithin)
                {
                    return;
                }

                bool capsLockStatus = (((ushort)GetKeyState(20)) & 0xffff) != 0;     //Caps Lock capital letters
                string text;
                if (Keyboard.Modifiers == ModifierKeys.Shift || capsLockStatus)
                {
                    // The character the key types is used as the text. For example, Key.A gives
                    // "A", which is lowered to "a" unless Shift or Caps Lock applies.
                    text = GetTypedText(e.Key);
                }
                else
                {
                    text = GetTypedText(e.Key).ToLower();
                }

                // Typing on a cell that is not in edit mode opens it through BeginCellEdit,
                // passing the character found above.
                BeginCellEdit(cell, true, text);
                return;
            }

            if (e.Key == Key.Enter)
            {
                // The Tag column is found by comparing its header text with the localized
                // StringTable.DGrid_Tag, so a header with other text is not matched.
                if (cell.Column != null && cell.Column.Header.ToString() == StringTable.DGrid_Tag && cell.DataContext is IDriverItem)
                {
                    // When the tag is valid, edit mode ends and the key is marked handled, so the
                    // grid does not run its own Enter handling. An invalid tag leaves the event
                    // unhandled.
                    if (ValidateItemTag(datagrid.CurrentItem as IDriverItem))
                    {
                        cell.IsEditing = false;
                        e.Handled = true;
                        return;
                    }
                }
            }
            else if (e.Key == Key.F2)
            {
                if (!cell.IsEditing)
                {
                    BeginCellEdit(cell, true, null);
                }
            }
            //Key = del
            else if (e.Key == Key.Delete)
            {
                if (!cell.IsEditing)
                {
                    DataGrid selected = sender as DataGrid;
                    if (selected != null)
                    {
                        // Several selected cells can lie in the same row, so each row index is
                        // kept once before the rows are handed to ConfirmRemoveItems.
                        List<int> deletedTags = new List<int>();
                        if (selected.SelectedCells.Count > 0)
                        {
                            foreach (DataGridCellInfo item in selected.SelectedCells)
                            {
                                int itemIndex = FindItemIndex(datagrid, (IDriverItem)item.Item);
                                if (!deletedTags.Contains(itemIndex))
                                {
                                    deletedTags.Add(itemIndex);
                                }
                            }

                            ConfirmRemoveItems(deletedTags, false);
                            deletedTags.Clear();
                            return;
                        }
                    }
                }
            }

            //Paste
            if (e.Key == Key.V && Keyboard.Modifiers == ModifierKeys.Control)
            {
                if (!Clipboard.ContainsText())
                {
                    return;
                }

                char separator;
                if (String.IsNullOrEmpty(ProjectSettings.ProjectSettingsHandler.ExportSeparator))
                {
                    separator = '\t';
                }
                else
                {
                    separator = ProjectSettings.ProjectSettingsHandler.ExportSeparator[0];
                }

                // As in the editing paste, all cell writes until EndCompoundDo undo as one step.
                undoHistory.BeginCompoundDo();

                object selectedItem = datagrid.CurrentItem != null ? datagrid.CurrentItem : datagrid.SelectedCells[0].Item;
                int rowIndex = GetRowIndex((DataGridRow)MockHelper.Mock.ContainerFromItem(datagrid, selectedItem));
                int columnIndex = datagrid.Columns.IndexOf(datagrid.CurrentCell.Column);
                string str = Clipboard.GetData(DataFormats.UnicodeText).ToString();
                if (str.EndsWith("\r\n"))
                {
                    str = str.Remove(str.LastIndexOf("\r\n"), "\r\n".Length);
                }

                List<string> tags = null;
                if (str.Contains("\r\n") && (str.Contains('\t') || str.Contains(separator)))
                {
                    tags = str.Split(new char[] { '\r', '\n' }).ToList<string>();
                    tags.RemoveAll(x => x == "");
                    if (tags[0].Split('\t').ToList().Count > 6)
                    {
                        MockHelper.Mock.notification.Show(StringTable.DataGrid_ClipboardMoreThanFiveColumns, StringTable.Information, MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                }
                else if (str.Contains("\r\n"))
                {
                    tags = Clipboard.GetText().Split(new char[] { '\r', '\n' }).ToList<string>();
                    tags.RemoveAll(x => x == "");
                }
                else if (str.Contains('\t') || str.Contains(separator))
                {
                    // Unlike the editing paste, a single tabular row here shows no warning about
                    // extra columns.
                    PasteValuesIntoGrid(datagrid, rowIndex, columnIndex, str, separator);
                }
                else
                {
                    SetCellValue(datagrid, rowIndex, columnIndex, str);
                }

                if (tags != null)
                {
                    if (tags.Count >= 100)
                    {
                        ProgressBarPopup.Start(StringTable.DriverEditor_PastingItems_Progress_Caption, 0, tags.Count, false);
                        ProgressBarPopup.UpdateDescription(string.Format(StringTable.DriverEditor_PastingItems_Progress_Message, 0, tags.Count));
                    }

                    for (int index = 0; index < tags.Count; index++)
                    {
                        if (tags.Count >= 100)
                        {
                            ProgressBarPopup.IncrementProgress(1, string.Format(StringTable.DriverEditor_PastingItems_Progress_Message, index, tags.Count));
                        }

                        PasteValuesIntoGrid(datagrid, rowIndex, columnIndex, tags[index], separator);
                        rowIndex++;
                    }

                    ProgressBarPopup.Close();
                }

                undoHistory.EndCompoundDo();
            }
            //Copy
            else if (e.Key == Key.C && Keyboard.Modifiers == ModifierKeys.Control)
            {
                CopySelectionToClipboard(datagrid);
                // Marking the key handled keeps it from reaching the DataGrid's built-in copy.
                e.Handled = true;
            }
            //Cut
            else if (e.Key == Key.X && Keyboard.Modifiers == ModifierKeys.Control)
            {
                CutSelectedRows(datagrid);
                e.Handled = true;
            }
            //Select all
            else if (e.Key == Key.A && Keyboard.Modifiers == ModifierKeys.Control)
            {
                // Pending items are loaded into the grid before the select-all goes ahead, so the
                // selection covers every row. Each call to FillDisplayedItems must shrink
                // pendingItems2, or this loop never ends.
                while (pendingItems2.Count > 0)
                {
                    FillDisplayedItems();
                }
            }
        }
    }
}
