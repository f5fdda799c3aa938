/*
 * Handles keyboard and edit events for the history grid dgHistoryItems. Delete and Ctrl+X remove
 * the selected rows, Ctrl+C and Ctrl+X copy tag and dead band pairs as tab-separated lines, and
 * Ctrl+V parses such lines back into HistoryItem rows as one compound undo step. The shared
 * isEditingCell flag decides whether keys act on rows or are left to the cell being edited.
 * HandleBeginningEdit refuses grid edits while the flag is set, and F3 and HandleCellEditEnding
 * clear it. Typed characters and grid begin-edit events both lead to FocusTagEditor.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Kernel.Helpers;
using Kernel.Messages;
using Memento;
using SystemColumn = System.Windows.Controls.DataGridColumn;
using SystemDataGridAutoGeneratingColumnEventArgs = System.Windows.Controls.DataGridAutoGeneratingColumnEventArgs;
using SystemDataGridCell = System.Windows.Controls.DataGridCell;
using WPFDataGridCellEditEndingEventArgs = System.Windows.Controls.DataGridCellEditEndingEventArgs;

using WPFHelpers;

using Color = System.Windows.Media.Color;
using Colors = System.Windows.Media.Colors;
using DataFormats = System.Windows.DataFormats;
using HorizontalAlignment = System.Windows.HorizontalAlignment;
using Visibility = System.Windows.Visibility;

using WPFDataGridBeginningEditEventArgs = System.Windows.Controls.DataGridBeginningEditEventArgs;
using Object = System.Object;

namespace HistoryEditor
{
    /// <summary>
    /// Interaction logic for HistoryView.xaml
    /// </summary>
    public partial class HistoryView
    {
        #region Methods (3)

        // Private Methods (3) 

        private void HandleKeyDown(object sender, KeyEventArgs e)
        {
            if (Keyboard.FocusedElement == null)
                return;

            // Keys are handled only when focus is on the grid or inside it, so other controls in
            // the view keep their normal key behavior.
            if (!(Keyboard.FocusedElement is DataGrid) && WPFHelper.GetVisualParent<DataGrid>(Keyboard.FocusedElement as System.Windows.Media.Visual) == null)
                return;

            if (e.Key == Key.Delete)
            {
                // Delete removes the selected rows only while isEditingCell is false.
                if (!isEditingCell)
                {
                    RemoveHistory();
                }
            }
            else if (e.Key == Key.F3 && isEditingCell)
            {
                SystemDataGridCell editedCell = DataGridHelper.GetCell(dgHistoryItems, dgHistoryItems.Items.IndexOf(dgHistoryItems.CurrentItem as HistoryItem), dgHistoryItems.CurrentColumn.DisplayIndex);

                if (editedCell != null)
                {
                    editedCell.IsEditing = false;
                }

                // The flag is cleared before CancelEdit, so the grid's cancel runs with isEditingCell
                // already false.
                isEditingCell = false;

                dgHistoryItems.CancelEdit();

                return;
            }

            // Covers digits and letters, numpad digits through Divide, and OEM punctuation;
            // arrows, Tab and function keys count as non-character keys.
            bool isCharacterKey = (e.Key >= Key.D0 && e.Key <= Key.Z) || (e.Key >= Key.NumPad0 && e.Key <= Key.Divide) || (e.Key >= Key.Oem1 && e.Key <= Key.Oem102);

            // Of the keys routed here, only an exact Ctrl modifier goes on; Alt, Ctrl+Shift, bare
            // Delete and plain non-character keys return.
            if (Keyboard.Modifiers == ModifierKeys.Control || Keyboard.Modifiers == ModifierKeys.Alt || e.Key == Key.Delete || !isCharacterKey)
            {
                if (Keyboard.Modifiers != ModifierKeys.Control)
                    return;

                if (e.Key == Key.C || e.Key == Key.X)
                {
                    string toClipboard = "";
                    foreach (HistoryItem item in dgHistoryItems.SelectedItems)
                    {
                        // Each selected row becomes "Tag<tab>DeadBand\r\n", e.g.
                        // "Tank1.Level\t0.5\r\n", which is the format the paste branch reads back.
                        toClipboard += item.Tag + "\t" + item.TagChangeDeadBand.ToString() + "\r\n";
                    }
                    Clipboard.SetText(toClipboard);

                    if (e.Key == Key.X)
                    {
                        RemoveHistory();
                    }
                }
                else if (e.Key == Key.V && Clipboard.ContainsText())
                {
                    // Groups every pasted change into one undo step; EndCompoundDo is still called
                    // when isEditingCell skips the paste body.
                    undoRedoHistory.BeginCompoundDo();

                    if (!isEditingCell)
                    {
                        bool invalidTagFound = false;

                        // Line endings are normalized before splitting, so a trailing newline
                        // yields an empty last entry; it adds no row because its tag is empty and
                        // its dead band is 0.
                        string[] data = Clipboard.GetText().Replace("\r\n", "\n").Split('\n');

                        List<HistoryItem> items = new List<HistoryItem>();
                        for (int i = 0; i < data.Length; i++)
                        {
                            // When a line has a tab, the tag is taken again from the raw text
                            // before the tab, so "@" removal applies only to lines without a tab.
                            string tagName = data[i].Replace("@", "");

                            double deadBand = 0.0;
                            if (data[i].Contains("\t"))
                            {
                                tagName = data[i].Substring(0, data[i].IndexOf("\t"));

                                // If the text after the tab does not parse, TryParse leaves
                                // deadBand at 0.0; parsing uses the current culture.
                                double.TryParse(data[i].Substring(data[i].IndexOf("\t")+1), out deadBand);
                            }

                            // Tags may hold only letters, digits, underscore, dot and square
                            // brackets; "Tank[2].Level" matches, "Tank Level" does not.
                            Regex r = new Regex("^[a-zA-Z0-9_.\\[\\]]+$"); 

                            if (!r.IsMatch(tagName) && !string.IsNullOrEmpty(tagName))
                            {
                                invalidTagFound = true;
                            }

                            // A line becomes a row if its tag is valid or its dead band is
                            // non-zero; "bad tag\t1.5" gives a row with an empty tag and dead band
                            // 1.5, and also sets invalidTagFound.
                            if ((tagName != "" && r.IsMatch(tagName)) || deadBand != 0.0)
                            {
                                HistoryItem newItem = new HistoryItem(Document);

                                newItem.Tag = r.IsMatch(tagName) ? tagName : "";

                                newItem.TagChangeDeadBand = deadBand;

                                items.Add(newItem);
                            }
                        }

                        if (invalidTagFound)
                        {
                            // One error is logged for the whole paste, however many lines had
                            // invalid tags.
                            Logger.Log(LogLevel.MessageSeverity.Error, new MessageData(StringTable.Hist_Error_PasteInvalidTagName, Document.FullNameDocument, Document.GetEditorReference()));
                        }

                        // Pasting overwrites rows from the selected one down and appends the rest;
                        // e.g. 5 rows, selection at 3 and 4 pasted items overwrite rows 3 and 4
                        // and append 2. With no selection, everything is appended.
                        int itemIndex = dgHistoryItems.SelectedIndex;
                        if (itemIndex < 0)
                            itemIndex = dgHistoryItems.Items.Count;

                        for (int i = 0; i < items.Count; i++)
                        {
                            if (itemIndex >= 0)
                            {
                                HistoryItem tempItem = items[i];

                                if (itemIndex < dgHistoryItems.Items.Count)
                                {
                                    historyItems[itemIndex].Tag = tempItem.Tag;

                                    historyItems[itemIndex].TagChangeDeadBand = tempItem.TagChangeDeadBand;
                                }
                                else
                                {
                                    // Only appended items are hooked here, so their later edits
                                    // reach the same change handlers as the existing rows.
                                    tempItem.RegisterOnPropertyChanged(Document_PropertyChanged);

                                    tempItem.RegisterOnPropertyChanging(OnHistoryPropertyChanging);

                                    historyItems.Add(tempItem);
                                }
                            }

                            itemIndex++;
                        }

                        try
                        {
                            // Any exception from the refresh is swallowed, so the paste still
                            // marks the document dirty and closes the compound step.
                            dgHistoryItems.Items.Refresh();
                        }
                        catch
                        {

                        }

                        if (items.Count > 0)
                        {
                            // The document is marked dirty only when at least one line produced an
                            // item.
                            document.IsDirty = true;
                        }
                    }

                    undoRedoHistory.EndCompoundDo();
                }
                else if (e.Key != Key.V)
                {
                    return;
                }

                // Reached after Ctrl+C, Ctrl+X and Ctrl+V; other Ctrl keys have already returned.
                TryCommitItem(null);
            }
            else if (!isEditingCell)
            {
                // A typed character with no Ctrl or Alt opens the tag editor on the current cell,
                // unless isEditingCell is set.
                SystemDataGridCell cell = DataGridHelper.GetCell(dgHistoryItems, dgHistoryItems.Items.IndexOf(dgHistoryItems.CurrentItem as HistoryItem), dgHistoryItems.CurrentColumn.DisplayIndex);

                if (cell != null)
                {
                    // Editing starts through the tag editor instead of the grid's default cell
                    // editing.
                    FocusTagEditor(cell);
                }
            }
        }

        private void HandleBeginningEdit(object sender, WPFDataGridBeginningEditEventArgs e)
        {
            if (isEditingCell)
            {
                // While isEditingCell is set, the grid's own begin-edit is refused.
                e.Cancel = true;

                return;
            }

            // Uses the column from the event args rather than CurrentColumn to locate the cell.
            SystemDataGridCell cell = DataGridHelper.GetCell(dgHistoryItems, dgHistoryItems.Items.IndexOf(dgHistoryItems.CurrentItem as HistoryItem), e.Column.DisplayIndex);

            if (cell != null)
            {
                FocusTagEditor(cell);
            }
        }

        private void HandleCellEditEnding(object sender, WPFDataGridCellEditEndingEventArgs e)
        {
            if (!isEditingCell)
                return;

            // Clears the flag when an edit ends, so Delete and paste act on rows again.
            isEditingCell = false;
        }
        #endregion Methods
    }
}
