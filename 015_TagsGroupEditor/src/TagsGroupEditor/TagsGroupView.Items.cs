/*
 * Manages the tag grid's rows and cell editing: it keeps one empty row at the end for new entries,
 * wires each new item's callbacks back into this view, and marks the document dirty on changes.
 * Before a tag name changes, and before alarm notification items are added or removed, it calls
 * the matching record helpers. Editing relies on the shared editingCell field. EditCell sets it
 * after opening the cell and focusing its tag picker. DgTags_CellEditEnding clears it, unless the
 * picker reports an error, in which case the cell is held in edit mode.
 */
using Kernel;
using Memento;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace TagsGroupEditor
{
    public partial class TagsGroupView : ContentControl, INotifyPropertyChanged
    {
        private void DgTags_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            // A null editingCell means the edit was not opened through EditCell, so there is no
            // picker to check.
            if (this.editingCell == null)
                return;

            ContentPresenter cellContentPresenter = this.editingCell.Content as ContentPresenter;

            Editors.Controls.TagPicker tagPicker = WPFHelpers.MockHelper.Mock.FindVisualChild<Editors.Controls.TagPicker>(cellContentPresenter);
            if (tagPicker != null && !string.IsNullOrEmpty(tagPicker.ErrorMessage))
            {
                // An error with empty picker text does not block the edit from ending.
                if (string.IsNullOrEmpty(tagPicker.GetText()))
                    return;

                // Reopening the cell and rebuilding its template keeps the picker live, and
                // cancelling stops the grid from committing the erroneous value.
                this.editingCell.IsEditing = true;
                cellContentPresenter.ApplyTemplate();
                cellContentPresenter.UpdateLayout();
                e.Cancel = true;
                return;
            }
            this.editingCell.IsEditing = false;
            this.editingCell = null;
        }

        /// <summary>
        /// A row is added when the grid is empty or the last row has a name. For example, rows "A"
        /// gets an empty row appended, while rows "A","" are left as they are.
        /// </summary>
        private void EnsureTrailingEmptyItem()
        {
            if (this.GroupTags.Count == 0)
                AddNewTagItem();
            else if (!string.IsNullOrEmpty(this.GroupTags.Last().TagName))
                AddNewTagItem();
        }

        private void AddNewTagItem()
        {
            TagsGroupItem item;
            item = new TagsGroupItem();
            // The item reports validation, name changes and removal back to this view. Its Index
            // is the count before Add, so with three rows it gets 3.
            item.RegisterValidateTagName(this.ValidateTagName);
            item.RegisterOnPropertyChanging(this.TagsGroupItem_PropertyChanging);
            item.RegisterOnPropertyChanged(this.TagsGroupItem_PropertyChanged);
            item.RegisterRemoveItem(this.RemoveItem);
            item.Index = this.GroupTags.Count;
            this.GroupTags.Add(item);
        }

        private void RemoveItem(object item)
        {
            {
                this.RemoveTag(item as TagsGroupItem, true);
            }
        }

        private void TagsGroupItem_PropertyChanging(object sender, PropertyChangingEventArgs e)
        {
            // Only TagName changes are recorded. This runs before the change, while the item still
            // holds its old name.
            if (e.PropertyName != nameof(TagsGroupItem.TagName))
                return;

            TagsGroupItem oldItem = sender as TagsGroupItem;
            if (oldItem == null)
                return;
            RecordTagNameChange(oldItem);
        }

        private void AlarmNotificationOwner_PropertyChanging(object sender, PropertyChangingEventArgs e)
        {
            AlarmNotificationDocumentProperty owner = sender as AlarmNotificationDocumentProperty;
            if (owner == null)
                return;

            // The property name carries the operation. A removal passes the item still at
            // RemovingItemIndex to RecordAlarmItemAddition, and an addition passes the current
            // item count, which is 2 when there are two items.
            if (e.PropertyName == "RemoveAlarmNotificationItems")
            {
                int removingIndex = owner.AlarmNotification.RemovingItemIndex;
                // Negative or out-of-range indexes are skipped so the list lookup cannot throw.
                if (removingIndex < 0)
                    return;
                if (owner.AlarmNotification.AlarmNotificationItems.Count > removingIndex)
                {
                    AlarmNotificationItem removingItem = owner.AlarmNotification.AlarmNotificationItems[removingIndex];
                    RecordAlarmItemAddition(removingItem);
                }
            }
            else if (e.PropertyName == "AddAlarmNotificationItems")
            {
                RecordAlarmItemIndex(owner.AlarmNotification.AlarmNotificationItems.Count);
            }
            else
            {
                // Any other property name records a removal at the owner's SelectedIndex.
                RecordAlarmItemRemoval(owner.SelectedIndex);
            }
        }

        /// <summary>
        /// Any change of the document raises the Dirty Flag.
        /// </summary>
        private void Document_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            //set Dirty flag
            this.document.IsDirty = true;
        }

        /// <summary>
        /// Sets the Dirty Flag and appends a new row if the last one is not empty.
        /// </summary>
        private void TagsGroupItem_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.document.IsDirty = true;
            // Naming the trailing empty row makes it non-empty, so a fresh empty row is appended.
            EnsureTrailingEmptyItem();
        }

        private void EditCell(DataGridCell dataGridCell)
        {
            // IndexOf returns -1 when the cell's content is not a grid item.
            this.dgTags.SelectedIndex = this.dgTags.Items.IndexOf((dataGridCell.Content as ContentPresenter).Content as TagsGroupItem);
            if (!dataGridCell.IsSelected)
            {
                dataGridCell.IsSelected = true;
            }
            dataGridCell.IsEditing = true;

            // IMPORTANT! Need to apply template first else the templated Tag Picker live object will not be available to this code.
            ContentPresenter cp = dataGridCell.Content as ContentPresenter;
            // The picker only exists in the visual tree once the template is applied and laid out.
            cp.ApplyTemplate();
            cp.UpdateLayout();
            Editors.Controls.TagPicker tagPicker = WPFHelpers.MockHelper.Mock.FindVisualChild<Editors.Controls.TagPicker>(cp);

            if (tagPicker != null)
            {
                tagPicker.GetFocus();
            }
            // Stored so CellEditEnding can check this cell's picker for errors.
            this.editingCell = dataGridCell;
        }

        public void FocusOnGrid()
        {
            this.dgTags.Focus();
        }

        public void SelectAll()
        {
            this.dgTags.SelectAll();
        }

        public void UnselectAll()
        {
            this.dgTags.UnselectAll();
        }
    }
}
