/*
 * Removes tag rows from the grid and clears single cells, either from a list handed in or from the
 * grid's current selection, and reports a validation error. Each removal path raises the change
 * event, re-sorts or rebuilds the tag list, and then calls TryAddNewItem so a fresh row is offered
 * at the end. Two handlers take the CellEditEnding handler off while the tag browser is open and
 * put it back when it closes. A third handler puts a cell into edit mode and focuses the TagPicker
 * text box inside it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Collections.ObjectModel;
using WPFHelpers.Dialogs;
using ConfigSuite.Internationalization;
using System.Data;

namespace Editors.Controls
{
    /// <summary>
    /// Interaction logic for TagsGrid.xaml
    /// </summary>
    public partial class TagsGrid
    {
        #region Public Methods ===============================================================

        /// <summary>
        /// Return true if a value is not correct. By calling this property a message is shown when a row
        /// contains an error
        /// </summary>
        public bool HasError
        {
            // Stops at the first item whose HasError is true, so the message box appears at most
            // once per read; every read of this property can show a dialog.
            get
            {
                foreach (TagsListItem o in oTagsList)
                    if (o.HasError)
                    {
                        CustomMessageBox.Show(StringTable.TagsGrid_TagError);
                        return true;
                    }

                return false;
            }
        }

        /// <summary>
        /// Remove a List<TagsListItem> from the grid
        /// </summary>
        public void RemoveItemsList(List<TagsListItem> lItemsToRemove)
        {
            foreach (TagsListItem Item in lItemsToRemove)
            {
                // Each item is made the editing and selected item before the event is raised, and
                // its clone is kept in oOldValue before removal.
                EditingItem = Item;

                selectedIndex = oTagsList.IndexOf(Item);
                SelectedIndex = selectedIndex;
                oOldValue = (TagsListItem)Item.Clone();

                RaiseEvent(new TGChangedRoutedEventArgs(OnChangeEvent));

                //Remove the item
                oTagsList.Remove(Item);
                // MakeTagList gets the removed item with null as the second argument.
                MakeTagList(Item, null);
                //Add a New item at the end of the Collection
                TryAddNewItem();
            }
        }

        #endregion

        #region Methods ==============================================================

        private void DeleteSelection(DataGrid dataGrid)
        {
            if (dataGrid.SelectedItems.Count > 0)
            {
                // The selection index is saved before any rows are removed, because removal shifts
                // the remaining rows.
                selectedIndex = SelectedIndex;

                // The selection is copied to a list because AddItemToRemove can change the
                // collection behind SelectedItems while it is being looped over.
                List<TagsListItem> toRemove = dataGrid.SelectedItems.Cast<TagsListItem>().ToList();
                foreach (TagsListItem tItem in toRemove)
                    AddItemToRemove(tItem);

                RaiseEvent(new TGChangedRoutedEventArgs(OnChangeEvent));
                OrderCollection();
                TryAddNewItem();
            }
            else if (dataGrid.SelectedCells.Count > 0)
            {
                List<DataGridCellInfo> lCellLinfo = dataGrid.SelectedCells.ToList();

                //Rows with all their cells selected are removed
                var rowsToRemove = lCellLinfo.GroupBy(s => s.Item).Where(g => g.Count() > 1).Select(g => g.Key);
                //Rows with a single selected cell get that cell cleared
                var rowsToEdit = lCellLinfo.GroupBy(s => s.Item).Where(g => g.Count() == 1).Select(g => g.Key);
                bool bChanged = false;

                foreach (TagsListItem tItem in rowsToRemove)
                {
                    // A row whose Item and Tag are both empty is skipped, so it is not removed.
                    if (tItem.Item != "" || tItem.Tag != "")
                    {
                        AddItemToRemove(tItem);
                        bChanged = true;
                    }
                }

                foreach (TagsListItem lItem in rowsToEdit)
                {
                    //cInfo gives me access to the selected cell of the row
                    DataGridCellInfo cInfo = lCellLinfo.Find(cell => cell.Item == lItem);

                    // Display index 0 is the tag column and 1 is the item column; a cell that is
                    // already empty is left alone.
                    if (cInfo.Column.DisplayIndex == 0 && lItem.Tag != "")
                    {
                        // If the Item is already empty, clearing the Tag would leave a blank row,
                        // so the whole row is removed instead.
                        if (lItem.Item == "")
                        {
                            AddItemToRemove(lItem);
                        }
                        else
                        {
                            //Force to be replaced
                            lItem.Action = TGAction.Replaced;
                            lItem.Tag = "";
                        }
                        bChanged = true;
                    }
                    else if (cInfo.Column.DisplayIndex == 1 && lItem.Item != "")
                    {
                        //Force to be replaced
                        lItem.Action = TGAction.Replaced;
                        lItem.Item = "";
                        lItem.Error = "";
                        bChanged = true;
                    }
                }

                // The event, the re-sort and the new row happen only when at least one row was
                // removed or cleared.
                if (bChanged)
                {
                    RaiseEvent(new TGChangedRoutedEventArgs(OnChangeEvent));
                    OrderCollection();
                    TryAddNewItem();
                }
            }
        }

        //Edition
        private void OnTagBrowserShow()
        {
            //Stop the event when the TagBrowser 
            CellEditEnding -= TagsGrid_CellEditEnding;
        }

        //Edition
        private void OnTagBrowserClose(TagPicker? sender)
        {
            // Adds back the handler that OnTagBrowserShow took off; the two calls must come in
            // pairs, or the handler ends up attached twice.
            CellEditEnding += TagsGrid_CellEditEnding;

            if (sender == null)
                return;

            sender.ptbTagName.Focus();
        }

        private void EditCellTagPicker(DataGridCell? dataGridCell)
        {
            TagPicker? tagPicker = null;

            if (dataGridCell == null)
                return;

            dataGridCell.IsEditing = true;
            var t = dataGridCell.Content as ContentPresenter;

            // The template is applied and layout updated first, so the editing template's visual
            // tree exists before it is searched for the TagPicker.
            t.ApplyTemplate();
            t.UpdateLayout();

            tagPicker = WPFHelpers.WPFHelper.FindVisualChild<TagPicker>(t);

            if (tagPicker == null)
                return;

            tagPicker.ptbTagName.Focus();
        }
        #endregion =======================================
    }
}
