/*
 * Handles keyboard and edit events for a data grid of history items, each of which holds a tag and
 * a tag change dead band. HandleKeyDown acts only when focus is inside a DataGrid. Delete removes
 * rows, F3 leaves a cell edit, and typing a printable key starts editing the current cell. Ctrl+C
 * and Ctrl+X copy the selected rows as tab-separated text, and Ctrl+V pastes such text back into
 * the grid. The isEditingCell flag is shared with the two edit handlers, so that key handling and
 * the grid's own edits agree on whether a cell is in edit mode.
 */
using ConfigSuite;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Editors;
using Kernel;
using Kernel.Helpers;
using Kernel.Messages;
using Memento;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using WPFHelpers;

namespace HistoryEditor
{
    /// <summary>
    /// Interaction logic for HistoryView.xaml
    /// </summary>
    public partial class HistoryView : ScrollViewer
    {
        private void HandleKeyDown(object sender, KeyEventArgs e)
        {
            if (Keyboard.FocusedElement == null)
            {
                return;
            }

            // Focus may sit on a control inside a cell rather than on the grid, so the visual
            // parents are searched too.
            if (!(Keyboard.FocusedElement is DataGrid) && WPFHelpers.WPFHelper.GetVisualParent<DataGrid>(Keyboard.FocusedElement as Visual) == null)
            {
                return;
            }

            if (e.Key == Key.Delete)
            {
                // Delete while a cell is being edited is left to the cell's editor, so text is not
                // mistaken for a row removal.
                if (!isEditingCell)
                {
                    RemoveHistory();
                }
            }
            else if (e.Key == Key.F3 && isEditingCell)
            {
                // The current row and the current column's display index pick the cell whose edit
                // is ended; its edit mode is cleared and the pending edit is discarded.
                var cell = DataGridHelper.GetCell(dgHistoryItems, dgHistoryItems.Items.IndexOf(dgHistoryItems.CurrentItem as HistoryItem), dgHistoryItems.CurrentColumn.DisplayIndex);
                if (cell != null)
                {
                    cell.IsEditing = false;
                }

                isEditingCell = false;
                dgHistoryItems.CancelEdit();
                return;
            }

            // Shift still counts as a plain modifier here, so shifted letters start editing like
            // unshifted ones. Delete is excluded because it was handled above.
            if (Keyboard.Modifiers != ModifierKeys.Control && Keyboard.Modifiers != ModifierKeys.Alt && e.Key != Key.Delete)
            {
                if ((e.Key >= Key.D0 && e.Key <= Key.Z) || (e.Key >= Key.NumPad0 && e.Key <= Key.Divide) || (e.Key >= Key.OemSemicolon && e.Key <= Key.OemBackslash))
                {
                    // While a cell is already editing, the key is left for the editor to receive
                    // as text.
                    if (isEditingCell)
                    {
                        return;
                    }

                    var cell = DataGridHelper.GetCell(dgHistoryItems, dgHistoryItems.Items.IndexOf(dgHistoryItems.CurrentItem as HistoryItem), dgHistoryItems.CurrentColumn.DisplayIndex);
                    if (cell != null)
                    {
                        BeginCellEdit(cell);
                    }

                    return;
                }
            }

            // From here on only Ctrl combinations go on. Keys such as Ctrl+Shift+C do not match
            // exactly and return here.
            if (Keyboard.Modifiers != ModifierKeys.Control)
            {
                return;
            }

            if (e.Key == Key.C || e.Key == Key.X)
            {
                string text = "";

                foreach (HistoryItem selected in dgHistoryItems.SelectedItems)
                {
                    // Each selected row becomes one line of the form "tag<TAB>deadband", which is
                    // the same layout that the paste branch parses.
                    text += selected.Tag + "\t" + selected.TagChangeDeadBand + "\r\n";
                }

                Clipboard.SetText(text);

                if (e.Key == Key.X)
                {
                    RemoveHistory();
                }
            }
            else if (e.Key == Key.V)
            {
                if (Clipboard.ContainsText())
                {
                    // The compound bracket opens before the editing check and closes after it, so
                    // every Begin is paired with an End even when nothing is pasted.
                    sCokdah8upe.BeginCompoundDo();

                    if (!isEditingCell)
                    {
                        bool invalidTagFound = false;
                        string clipboard = Clipboard.GetText();
                        // Normalising CRLF first lets text with either line ending split cleanly.
                        // A trailing newline gives a final empty row, and that row is skipped
                        // below.
                        string[] rows = clipboard.Replace("\r\n", "\n").Split('\n');
                        var pastHistoryItems = new List<HistoryItem>();

                        //Input validation
                        for (int i = 0; i < rows.Length; i++)
                        {
                            var Tag = rows[i];
                            double TagChangeDeadBand = 0;

                            if (Tag.Contains("\t"))
                            {
                                var ColumnData = rows[i];
                                Tag = ColumnData.Substring(0, ColumnData.IndexOf("\t"));
                                // Only the first tab separates the fields. A failed parse leaves
                                // the dead band at 0, so "Pump\t1.5\tx" is kept as a tag with dead
                                // band 0.
                                double.TryParse(ColumnData.Substring(ColumnData.IndexOf("\t") + 1), out TagChangeDeadBand);
                            }

                            Tag = Tag.Replace("@", "");

                            // Only a non-empty tag that fails the pattern raises the error flag.
                            // Empty tags are silent.
                            if (!new Regex(@"^[a-zA-Z0-9_.\[\]]+$").IsMatch(Tag) && !string.IsNullOrEmpty(Tag))
                            {
                                invalidTagFound = true;
                            }

                            // A row is dropped when it has no valid tag and no dead band. For
                            // example, "bad tag\t3" is kept with an empty tag and dead band 3,
                            // while "bad tag" alone is skipped.
                            if (((Tag == "") || !(new Regex(@"^[a-zA-Z0-9_.\[\]]+$").IsMatch(Tag))) && TagChangeDeadBand == 0)
                            {
                                continue;
                            }

                            var HistoryItem = new HistoryItem(Document);
                            HistoryItem.Tag = new Regex(@"^[a-zA-Z0-9_.\[\]]+$").IsMatch(Tag) ? Tag : "";
                            HistoryItem.TagChangeDeadBand = TagChangeDeadBand;

                            pastHistoryItems.Add(HistoryItem);
                        }

                        if (invalidTagFound)
                        {
                            Logger.Log(LogLevel.MessageSeverity.Error,
                                new MessageData(StringTable.Hist_Error_PasteInvalidTagName, Document.FullNameDocument,
                                    Document.GetEditorReference()));
                        }

                        // With no selection, SelectedIndex becomes the item count, so pasted rows
                        // go at the end.
                        var SelectedIndex = dgHistoryItems.SelectedIndex;
                        if (SelectedIndex < 0)
                        {
                            SelectedIndex = dgHistoryItems.Items.Count;
                        }

                        // Pasted rows overwrite existing rows from the selected index onward and
                        // then append once past the end. With 5 rows, index 3 selected and 4
                        // pasted, rows 3 and 4 are overwritten and two new rows are added.
                        for (int i = 0; i < pastHistoryItems.Count; i++)
                        {
                            if (SelectedIndex >= 0)
                            {
                                //Update Item in DataGrid
                                if (SelectedIndex < dgHistoryItems.Items.Count)
                                {
                                    var targetHistoryItem = pastHistoryItems[i];
                                    historyItems[SelectedIndex].Tag = targetHistoryItem.Tag;
                                    historyItems[SelectedIndex].TagChangeDeadBand = targetHistoryItem.TagChangeDeadBand;
                                }
                                else //Or add New Item at the end
                                {
                                    var targetHistoryItem = pastHistoryItems[i];
                                    // Only appended items need the change handlers attached.
                                    // Overwritten rows copy the values into existing items, and
                                    // the newly built item is discarded.
                                    targetHistoryItem.RegisterOnPropertyChanged(new PropertyChangedEventHandler(OnItemPropertyChanged));
                                    targetHistoryItem.RegisterOnPropertyChanging(new PropertyChangingEventHandler(OnHistoryPropertyChanging));
                                    historyItems.Add(targetHistoryItem);
                                }
                            }
                            SelectedIndex++;
                        }

                        try
                        {
                            dgHistoryItems.Items.Refresh();
                        }
                        catch
                        {
                        }

                        if (pastHistoryItems.Count > 0)
                        {
                            // The document is marked dirty only when at least one pasted row
                            // survived validation.
                            document.IsDirty = true;
                        }
                    }

                    sCokdah8upe.EndCompoundDo();
                }
            }
            else
            {
                return;
            }

            TryEnsureEditableItem(null);
            RefreshSelection();
        }

        private void HandleBeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            if(isEditingCell)
                return;

            // The grid's own edit start is cancelled and sent through BeginCellEdit, so every edit
            // begins the same way as a key-started edit. When the flag is already set, the grid's
            // edit proceeds.
            e.Cancel = true;

            var cell = DataGridHelper.GetCell(dgHistoryItems, dgHistoryItems.Items.IndexOf(dgHistoryItems.CurrentItem as HistoryItem), e.Column.DisplayIndex);
            if(cell != null)
            {
                BeginCellEdit(cell);
            }
        }

        private void HandleCellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            // Clearing the flag lets Delete and typing-to-edit work again once the cell edit is
            // committed or cancelled.
            isEditingCell = false;
        }
    }
}
