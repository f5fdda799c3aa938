/*
 * Handles key releases on a tag grid: typing into the current cell, Delete, and the Ctrl+V,
 * Ctrl+C, Ctrl+X and Ctrl+A shortcuts. Paste splits the clipboard text on line breaks. Lines
 * containing tabs go whole to Okc96yDSY4Y, and other lines go one by one into the current column
 * through vCI96JjU7tY, moving down a row after each unless a flag holds the row. While a message
 * box is open, the CellEditEnding handler sj5966aDTW1 is detached, and it is reattached once the
 * box closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;

using System.Windows.Documents;
using System.Windows.Input;
using WPFHelpers.Controls;
using ConfigSuite;
using ConfigSuite.Internationalization;
using WPFHelpers.Dialogs;
using System.Timers;


namespace Editors.Controls
{
    public partial class TagsGrid : DataGridFix
    {
        /// <summary>
        /// Runs on key release, so each shortcut acts once per press. Any exception ends the
        /// handler and is shown to the user.
        /// </summary>
        private void TagsGrid_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                TagsGrid _tg = (TagsGrid)sender;

                // IndexOf returns -1 for a null current item or one not in oTagsList, so such
                // presses skip the typing branches and go on to the shortcut checks.
                if (oTagsList.IndexOf(CurrentItem as TagsListItem) > -1)
                {
                    // While pJf96V5LMa4 is set, every key press ends here, so no shortcut below
                    // runs; only unmodified or Shift presses raise the OnChangeEvent routed event.
                    if (pJf96V5LMa4)
                    {
                        if (Keyboard.Modifiers == ModifierKeys.None || Keyboard.Modifiers == ModifierKeys.Shift)
                        {
                            TGChangedRoutedEventArgs arg = new TGChangedRoutedEventArgs(OnChangeEvent);
                            this.RaiseEvent(arg);
                        }
                        return;
                    }

                    // The ranges rely on Key enum order: D0 to Z covers digits and letters,
                    // NumPad0 to Divide the keypad, OemSemicolon to OemBackslash punctuation.
                    // Combined modifiers such as Ctrl+Shift equal neither Control nor Alt, so they
                    // pass this test.
                    if (Keyboard.Modifiers != ModifierKeys.Control && Keyboard.Modifiers != ModifierKeys.Alt && e.Key != Key.Delete
                        && ((e.Key >= Key.D0 && e.Key <= Key.Z)
                            || (e.Key >= Key.NumPad0 && e.Key <= Key.Divide)
                            || (e.Key >= Key.OemSemicolon && e.Key <= Key.OemBackslash)))
                    {
                        DataGridCell _cell = WPFHelpers.DataGridHelper.GetCell(this, oTagsList.IndexOf(CurrentItem as TagsListItem), CurrentColumn.DisplayIndex);
                        if (_cell != null)
                        {
                            // The key's enum name is passed, for example "D5" for the 5 key, not
                            // the typed character.
                            OgU96iy7kDL(_cell, e.Key.ToString());
                        }
                        return;
                    }
                }

                if (e.Key == Key.Delete)
                {
                    GSf96qmfd95(_tg);
                    return;
                }
                else if (e.Key == Key.V && Keyboard.Modifiers == ModifierKeys.Control)
                {
                    if (!Clipboard.ContainsText())
                        return;

                    int currentRow, currentColumn;
                    // The row comes from the item of the first selected cell; an empty selection
                    // throws here and lands in the catch below.
                    currentRow    = Items.IndexOf(_tg.SelectedCells[0].Item);
                    currentColumn = _tg.Columns.IndexOf(_tg.CurrentCell.Column);

                    string s = Clipboard.GetData(DataFormats.UnicodeText).ToString();

                    // Only one trailing CRLF is removed, so a single copied spreadsheet line such
                    // as "a\tb\r\n" becomes "a\tb" and is not treated as multi-row.
                    if (s.EndsWith("\r\n"))
                        s = s.Remove(s.LastIndexOf("\r\n"), "\r\n".Length);

                    if (s.Contains("\r\n"))
                    {
                        if (s.Contains('\t'))
                        {
                            // Splitting on both '\r' and '\n' leaves an empty entry between each
                            // pair: "x\ty\r\nz\tw" gives "x\ty", "", "z\tw", and the next line
                            // keeps two rows.
                            List<string> rows = s.Split(new char[] { '\r', '\n' }).ToList();
                            rows.RemoveAll(t => t.Length == 0);
                            // Only the first row's column count is checked, and the pasting
                            // continues after the notice.
                            if (rows[0].Split('\t').ToList().Count > 2)
                            {
                                CellEditEnding -= new EventHandler<DataGridCellEditEndingEventArgs>(sj5966aDTW1);
                                WPFHelpers.Dialogs.CustomMessageBox.Show(ConfigSuite.Internationalization.StringTable.TagsGrid_ClipboardMoreThanTwoColumns, ConfigSuite.Internationalization.StringTable.Information, MessageBoxButton.OK, MessageBoxImage.Information);
                                CellEditEnding += new EventHandler<DataGridCellEditEndingEventArgs>(sj5966aDTW1);
                            }

                            foreach (var str in rows)
                            {
                                Okc96yDSY4Y(_tg, currentRow, str);
                                // The row advances only when neither flag is set, and jvB967ioOc5
                                // is cleared so it holds the row for one line only.
                                if (jvB967ioOc5 || wqX96u7pTHP)
                                    jvB967ioOc5 = false;
                                else
                                    currentRow++;
                            }
                            return;
                        }

                        // The values are read again with GetText rather than taken from s; empty
                        // entries, including a trailing one, are dropped.
                        List<string> values = Clipboard.GetText().Split(new char[] { '\r', '\n' }).ToList();
                        values.RemoveAll(t => t.Length == 0);

                        foreach (var cellValue in values)
                        {
                            vCI96JjU7tY(_tg, currentRow, currentColumn, cellValue);
                            if (jvB967ioOc5)
                                jvB967ioOc5 = false;
                            else
                                currentRow++;
                        }
                        return;
                    }

                    // A single line with tabs is pasted as one row at the current row.
                    if (s.Contains('\t'))
                    {
                        if (s.Split('\t').ToList().Count > 2)
                        {
                            CellEditEnding -= new EventHandler<DataGridCellEditEndingEventArgs>(sj5966aDTW1);
                            WPFHelpers.Dialogs.CustomMessageBox.Show(ConfigSuite.Internationalization.StringTable.TagsGrid_ClipboardMoreThanTwoColumns, ConfigSuite.Internationalization.StringTable.Information, MessageBoxButton.OK, MessageBoxImage.Information);
                            CellEditEnding += new EventHandler<DataGridCellEditEndingEventArgs>(sj5966aDTW1);
                        }

                        Okc96yDSY4Y(_tg, currentRow, s);
                        return;
                    }

                    // A single value with no tabs or line breaks goes into the current cell.
                    vCI96JjU7tY(_tg, currentRow, currentColumn, s);
                    return;
                }
                else if (e.Key == Key.C && Keyboard.Modifiers == ModifierKeys.Control)
                {
                    OtY96GrPbPW(_tg);
                    // Marking the event handled after the copy stops further handling of this key
                    // release.
                    e.Handled = true;
                    return;
                }
                else if (e.Key == Key.X && Keyboard.Modifiers == ModifierKeys.Control)
                {
                    CutSelection(_tg);
                    e.Handled = true;
                    return;
                }
                else if (e.Key == Key.A && Keyboard.Modifiers == ModifierKeys.Control)
                {
                    // The loop ends only when gop96tcARPV leaves KMk96NnLfWw empty; Ctrl+A does
                    // not mark the event handled.
                    while (KMk96NnLfWw.Count > 0)
                    {
                        gop96tcARPV();
                    }
                }
            }
            catch (Exception ee)
            {
                // The handler is detached around the error box too, so closing it does not trigger
                // sj5966aDTW1.
                CellEditEnding -= new EventHandler<DataGridCellEditEndingEventArgs>(sj5966aDTW1);
                WPFHelpers.Dialogs.CustomMessageBox.Show(ee.Message, ConfigSuite.Internationalization.StringTable.Information, MessageBoxButton.OK, MessageBoxImage.Error);
                CellEditEnding += new EventHandler<DataGridCellEditEndingEventArgs>(sj5966aDTW1);
            }
        }

        /// <summary>
        /// Copy runs before delete so the selection's content is captured before it is removed.
        /// </summary>
        private void CutSelection(DataGrid a)
        {
            OtY96GrPbPW(a);
            GSf96qmfd95(a);
        }
    }
}
