/*
 * Handles the keyboard and editing events of the dgTags grid, where each row is an RcpItem in
 * RecipeItems identified by its tag name. Selecting a cell stores the live item in SelectedTag and
 * a clone in SelectedTagCopy. When an edit ends, that clone is the reference for spotting an
 * unchanged name and for restoring the old name after a duplicate. Committed edits remove the row
 * (on empty text) or rename it, push a memento, mark Document dirty and keep an empty row at the
 * end. Key presses start editing, cancel it on F3, delete the selected tag, or adjust the tag
 * picker's Enter handling.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Editors;
using Kernel.Helpers;
using Kernel.Messages;
using Memento;
using Controls = Editors.Controls;
using WPFHelpers;
using WPFHelpers.Controls;
using WPFHelpers.MockHelper;

namespace  RecipeEditor
{
    public partial class RecipeView : IView
    {
        #region Private Methods

        private void OnTagGridKeyDown(object sender, KeyEventArgs e)
        {
            // Relies on the Key enum order: digits through letters, numeric-pad keys through
            // Divide, and the OEM punctuation range.
            bool isCharacterKey = (e.Key >= Key.D0 && e.Key <= Key.Z) ||
                                  (e.Key >= Key.NumPad0 && e.Key <= Key.Divide) ||
                                  (e.Key >= Key.OemSemicolon && e.Key <= Key.OemBackslash);

            // Only exactly Ctrl or exactly Alt is excluded, so Shift+letter or Ctrl+Shift+letter
            // still counts as typing.
            if (Keyboard.Modifiers != ModifierKeys.Control &&
                Keyboard.Modifiers != ModifierKeys.Alt &&
                isCharacterKey)
            {
                // IndexOf returns -1 when the current item is not among the grid's items.
                if (dgTags.CurrentItem == null ||
                    dgTags.Items.IndexOf(dgTags.CurrentItem) <= -1)
                    return;

                DataGridCell dataGridCell = Mock.GetCell(dgTags, dgTags.Items.IndexOf(dgTags.CurrentItem), dgTags.CurrentColumn.DisplayIndex);

                // Editing is started only when no TagPicker is found in the cell's content, so a
                // cell already showing the picker is left alone.
                if (dataGridCell != null &&
                    Mock.FindVisualChild<Controls.TagPicker>(dataGridCell.Content as ContentPresenter) == null)
                    BeginEditTag(dataGridCell);
            }
            else if (e.Key == Key.F3)
            {
                if (dgTags.CurrentItem == null ||
                    dgTags.Items.IndexOf(dgTags.CurrentItem) <= -1)
                    return;

                DataGridCell dataGridCell = Mock.GetCell(dgTags, dgTags.Items.IndexOf(dgTags.CurrentItem), dgTags.CurrentColumn.DisplayIndex);

                if (dataGridCell != null && dataGridCell.IsEditing)
                {
                    // Clears the cell's editing state and then cancels the grid's pending edit,
                    // dropping the typed text.
                    dataGridCell.IsEditing = false;
                    dgTags.CancelEdit();
                }
            }
            else if (e.Key == Key.Delete)
            {
                RcpItem item = dgTags.SelectedItem as RcpItem;

                // Rows without a tag name are never deleted with this key.
                if (item == null || string.IsNullOrEmpty(item.TagName))
                    return;

                DataGridRowFix row = dgTags.ItemContainerGenerator.ContainerFromItem(dgTags.SelectedItem) as DataGridRowFix;

                if (row == null)
                    return;

                // If any PhiTextBox in the row has focus, Delete is meant for the text, so the
                // OR-accumulated flag blocks removing the tag.
                List<PhiTextBox> textBoxes = WPFHelper.FindAllVisualChild<PhiTextBox>(row);
                bool isFocused = false;

                for (int i = 0; i < textBoxes.Count; i++)
                    isFocused |= textBoxes[i].IsFocused;

                if (!isFocused)
                    RemoveSelectedTag();
            }
            else if (e.Key == Key.Enter)
            {
                if (dgTags.CurrentItem == null || dgTags.CurrentColumn == null ||
                    dgTags.Items.IndexOf(dgTags.CurrentItem) <= -1)
                    return;

                DataGridCell dataGridCell = Mock.GetCell(dgTags, dgTags.Items.IndexOf(dgTags.CurrentItem), dgTags.CurrentColumn.DisplayIndex);

                if (dataGridCell == null)
                    return;

                // The null-conditional yields null when no TagPicker is in the cell, which skips
                // the flag change below.
                PhiTextBox ptbTagName = Mock.FindVisualChild<Controls.TagPicker>(dataGridCell.Content as ContentPresenter)?.FindName("ptbTagName") as PhiTextBox;

                if (ptbTagName != null)
                    ptbTagName.EventHandledOnEnter = false;
            }
        }  

        private void OnSelectedCellsChanged(object sender, SelectedCellsChangedEventArgs e)
        {
            // Only the first added cell is used, and events that only remove cells are ignored.
            if (e.AddedCells.Count <= 0)
                return;

            DataGridCellInfo dataGridCellInfo = e.AddedCells[0];

            // Items that are not RcpItem, such as the grid's new-item placeholder, are skipped.
            if (!(dataGridCellInfo.Item is RcpItem))
                return;

            DataGridCellInfo cell = e.AddedCells[0];
            SelectedTag = (RcpItem) cell.Item;
            DataGridCellInfo cellInfo = e.AddedCells[0];
            // SelectedTag is the live item that edits change, while the clone keeps the pre-edit
            // values used by OnTagCellEditEnding.
            SelectedTagCopy = ((RcpItem)cellInfo.Item).Clone() as RcpItem;
        }

        /// <summary>
        /// Handles the CellEditEnding event of the dgTags control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DataGridCellEditEndingEventArgs" /> instance containing the event data.</param>
        private void OnTagCellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            // The grid row index is also used as the RecipeItems index, so the grid order must
            // match the collection.
            int num = ((DataGrid)sender).Items.IndexOf(e.Row.Item);
            
            // The TagPicker is always read from column 0, whichever column is being edited.
            DataGridCell cell1 = Mock.GetCell(dgTags, num, 0);
            ContentPresenter content = cell1.Content as ContentPresenter;

            Controls.TagPicker  cell = Mock.FindVisualChild<Controls.TagPicker>(content); 
            
            if (cell == null)
                return;

            // With an error and non-empty text, the cell is kept in edit mode and the commit is
            // cancelled. Empty text with an error falls through to the removal path.
            if (!string.IsNullOrEmpty(cell.ErrorMessage) && !string.IsNullOrEmpty(cell.GetText()))
            {
                cell1.IsEditing = true;
                content.ApplyTemplate();
                content.UpdateLayout();
                e.Cancel = true;
                return;
            }

            string text = cell.GetText();

            if (SelectedTagCopy == null)
                return;

            // Nothing is committed if the name is unchanged or the pre-edit copy was already in
            // error.
            if (SelectedTagCopy.TagName == text || SelectedTagCopy.hasError)
                return;
            
            if (string.IsNullOrEmpty(text))
            {
                // The last remaining row is replaced instead of removed, so the collection never
                // empties: [A] becomes [A, blank] and then [blank].
                if (dgTags.Items.Count == 1)
                {
                    PushItemRemovedMemento(0, false);
                    RecipeItems.Add(new RcpItem());
                    RecipeItems.RemoveAt(0);
                }
                else
                {
                    PushItemRemovedMemento(num, false);
                    RecipeItems.RemoveAt(num);
                }
            }
            else
            {
                bool isDuplicated = false;

                // A duplicate is another item with the same name at a different index. For
                // example, with [A, B] and row 1 renamed to "A", A is found at index 0, not 1, so
                // it is a duplicate.
                using (IEnumerator<RcpItem> enumerator = RecipeItems.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        RcpItem current = enumerator.Current;
                        if (current != null)
                        {
                            if (current.TagName == text)
                            {
                                if (num != RecipeItems.IndexOf(current))
                                {
                                    isDuplicated = true;
                                }
                            }

                            if (isDuplicated)
                            {
                                break;
                            }
                        }
                    }
                }

                if (isDuplicated)
                {
                    // Restores the old name in place. With num 1, [A, X, C] becomes [A, old, X, C]
                    // after the insert, and removing index 2 leaves [A, old, C].
                    RecipeItems.Insert(num, new RcpItem(SelectedTagCopy.TagName));
                    RecipeItems.RemoveAt(num + 1);

                    Kernel.Helpers.Logger.Log(LogLevel.MessageSeverity.Error,
                        new MessageData(string.Format(StringTable.DuplicateRecipe, text),
                            Document.FullName));

                    return;
                }

                RcpItem item = RecipeItems[num];
                item.TagName = text;
                // Unsubscribing first keeps a single handler attached when the same item is
                // renamed again.
                item.PropertyChanged -= OnItemPropertyChanged;
                item.PropertyChanged += OnItemPropertyChanged;
                PushEditingTagMemento(num);
            }
            
            // Stores the document's dirty state from before this edit, then marks the document
            // dirty.
            dirtyFlag = Document.IsDirty;
            Document.IsDirty = true;

            // Filling the last row appends a fresh empty row for the next entry. After a removal
            // the text is empty, so nothing is added.
            if (num == RecipeItems.Count - 1 && !string.IsNullOrEmpty(text))
                RecipeItems.Add(new RcpItem());
        }

        /// <summary>
        /// Handles the BeginningEdit event of the dgTags control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DataGridBeginningEditEventArgs" /> instance containing the event data.</param>
        private void OnTagBeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            if (e.Row.Item == null ||
                dgTags.Items.IndexOf(e.Row.Item) <= -1)
                return;

            DataGridCell dataGridCell = Mock.GetCell(dgTags, dgTags.Items.IndexOf(e.Row.Item), e.Column.DisplayIndex);

            if (dataGridCell != null)
            {
                // Mouse- or grid-started edits go through the same BeginEditTag path as typed
                // characters.
                BeginEditTag(dataGridCell);
            }
        }
        #endregion
    }
}
