/*
 * Handles the end of a cell edit in the tag grid. It reads the tag from the row's TagPicker,
 * rejects a tag already in use, and compares the row with the clone in oOldValue to decide whether
 * a New or Replaced change event is raised. Each change is recorded in UpdatedItems, a list of
 * pending changes keyed by tag whose Action says new, replaced or deleted, through AddItemToUpdate
 * and AddItemToRemove. After each pass, oOldValue is refreshed, a row left with empty tag and item
 * is dropped, and TryAddNewItem appends a blank row when the last row is not blank.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ConfigSuite.Internationalization;
using WPFHelpers;
using WPFHelpers.Controls;
using WPFHelpers.Dialogs;

namespace Editors.Controls
{
    public partial class TagsGrid : DataGridFix, IDisposable
    {
        void TagsGrid_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            // Falls back to the committed row when EditingItem is no longer in oTagsList or refers
            // to a different row.
            if (oTagsList.IndexOf(EditingItem) == -1 || (object)EditingItem != e.Row.Item)
                EditingItem = (TagsListItem)e.Row.Item;

            int rowIndex = Items.IndexOf(EditingItem);
            DataGridCell cell = WPFHelpers.DataGridHelper.GetCell(this, rowIndex, 0);
            // The picker is looked up in column 0 of the row and is null when that cell holds no
            // TagPicker.
            TagPicker picker = WPFHelper.FindVisualChild<TagPicker>(cell.Content as ContentPresenter);

            if (picker != null)
            {
                // Copies the picker's tag and error into the item so the comparisons below see the
                // typed value.
                EditingItem.Tag = picker.NameTag;
                EditingItem.Error = picker.ErrorMessage;
            }

            if (e.Row.Item is not TagsListItem)
                return;

            DataGrid grid = (DataGrid)sender;

            grid.Items.IndexOf(e.Row.Item);

            TGChangedRoutedEventArgs args = new TGChangedRoutedEventArgs(OnChangeEvent);
            isEditingCell = false;

            TagsListItem row = (TagsListItem)e.Row.Item;

            // A row that was blank and still has an empty tag takes the picker's text, but only
            // when the edited column is the tag column.
            if (string.IsNullOrEmpty(oOldValue.Tag) && row.Tag == "")
            {
                string newTag = "";

                if (e.Column.Header.ToString() == StringTable.DGrid_Tag && cell != null && picker != null)
                    newTag = picker.ptbTagName.Text;

                row.Tag = newTag;
            }

            if (IsTagInUse(row))
            {
                // The handler is detached while the message box is up so that an edit ending
                // meanwhile does not re-enter this method.
                CellEditEnding -= TagsGrid_CellEditEnding;
                CustomMessageBox.Show(string.Format(StringTable.TagsGrid_TagAlreadyInUse, EditingItem.Tag));

                // The duplicate is cleared and the method returns before oOldValue is refreshed,
                // so the next pass still compares against the earlier value.
                EditingItem.Tag = "";
                EditingItem.Error = "";
                CellEditEnding += TagsGrid_CellEditEnding;
                return;
            }

            // Compared against oOldValue, the clone stored at the end of the previous pass.
            if (string.IsNullOrEmpty(oOldValue.Tag))
            {
                // A previously blank row that gains a tag counts as New.
                if (row.Tag != oOldValue.Tag)
                {
                    args.Action = TGAction.New;
                    RaiseEvent(args);

                    AddItemToUpdate(EditingItem);
                }
            }
            else if (row.Tag == "")
            {
                // Clearing an existing tag raises Replaced and records the old tag as deleted.
                args.Action = TGAction.Replaced;
                RaiseEvent(args);

                AddItemToRemove((TagsListItem)oOldValue.Clone());
            }
            else if (row.Tag != oOldValue.Tag)
            {
                bool tagChanged = true;

                // When both tags contain a bracket, spaces are ignored, so old "A[ 1 ]" and new
                // "A[1]" compare equal and nothing is raised.
                if (row.Tag.Contains("[") && oOldValue.Tag.Contains("["))
                    tagChanged = row.Tag.Replace(" ", "") != oOldValue.Tag.Replace(" ", "");

                if (tagChanged)
                {
                    args.Action = TGAction.Replaced;
                    RaiseEvent(args);

                    AddItemToUpdate(EditingItem);
                    AddItemToRemove((TagsListItem)oOldValue.Clone());
                }
            }
            else if (oOldValue.Item != row.Item)
            {
                // Same tag but a changed item is recorded as an update only.
                args.Action = TGAction.Replaced;
                RaiseEvent(args);

                AddItemToUpdate(EditingItem);
            }

            if (EditingItem != null)
            {
                // The clone becomes the baseline for the next edit ending.
                oOldValue = (TagsListItem)EditingItem.Clone();

                if (string.IsNullOrEmpty(EditingItem.Tag) && string.IsNullOrEmpty(EditingItem.Item))
                {
                    oTagsList.Remove(EditingItem);
                }
            }

            isEditingCell = false;
            TryAddNewItem();
        }
        private void TagsGrid_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            // Blocks a new edit while another cell is still being edited.
            if (IsEditingCell)
            {
                e.Cancel = true;
                return;
            }

            DataGridCell cell = WPFHelpers.DataGridHelper.GetCell(this, Items.IndexOf(CurrentItem as TagsListItem), e.Column.DisplayIndex);

            if (cell == null)
                return;

            Cell_PreparingCellForEdit(cell, null);
        }

        public void TryAddNewItem()
        {
            // Adds a blank row only when the list is empty or its last row has a tag or an item.
            if (oTagsList.Count == 0 || !string.IsNullOrEmpty(oTagsList[oTagsList.Count - 1].Tag) || !string.IsNullOrEmpty(oTagsList[oTagsList.Count - 1].Item))
            {
                TagsListItem newItem = new TagsListItem();
                oTagsList.Add(newItem);
                ScrollIntoView(newItem);
            }
        }

        public void AddItemToUpdate(TagsListItem updatedItem)
        {
            int index;

            // Entries are keyed by tag. An existing entry keeps its Action, and a pending deletion
            // of the same tag is replaced by the new values instead.
            index = UpdatedItems.FindIndex(x => x.Tag == updatedItem.Tag);
            if (index != -1)
            {
                // An entry marked New stays New, and one marked Deleted becomes Replaced. Storing
                // a clone keeps later edits to the grid row out of the pending entry.
                if (UpdatedItems[index].Action != TGAction.Deleted)
                {
                    updatedItem.Action = UpdatedItems[index].Action;
                    UpdatedItems[index] = updatedItem.Clone() as TagsListItem;
                }
                else
                {
                    updatedItem.Action = TGAction.Replaced;
                    UpdatedItems[index] = updatedItem.Clone() as TagsListItem;
                }
            }
            else
            {
                updatedItem.Action = TGAction.New;
                UpdatedItems.Add(updatedItem.Clone() as TagsListItem);
            }
        }
        private void AddItemsToUpdate(List<TagsListItem> list)
        {
            foreach (TagsListItem t in list)
                this.AddItemToUpdate(t);
        }
        public void AddItemToRemove(TagsListItem removedItem)
        {
            TagsListItem oITem, oDataGridList;

            // A pending entry that is New is dropped entirely. Any other pending entry is marked
            // Deleted, and with no entry at all a deleted clone is added.
            oITem = UpdatedItems.Find(x => x.Tag == removedItem.Tag);
            // Matches by reference. If the item is not in the grid list, the pending entry is used
            // for the removal instead.
            oDataGridList = oTagsList.FirstOrDefault(x => x == removedItem);
            if (oDataGridList == null)
                oDataGridList = oITem;

            removedItem.Action = TGAction.Deleted;

            if (oITem != null)
            {
                if (oITem.Action == TGAction.New)
                    UpdatedItems.Remove(oITem);
                else
                    oITem.Action = TGAction.Deleted;
            }
            else
            {
                UpdatedItems.Add(removedItem.Clone() as TagsListItem);
            }

            oTagsList.Remove(oDataGridList);
        }

        public void RaiseOnChangeEvent(TGAction action)
        {
            // Lets other code raise the same change event with a chosen action.
            TGChangedRoutedEventArgs args = new TGChangedRoutedEventArgs(OnChangeEvent);
            args.Action = action;
            RaiseEvent(args);
        }
    }
}
