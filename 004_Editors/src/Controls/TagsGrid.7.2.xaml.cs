/*
 * Clears tag rows or single cells chosen in the grid, reports item errors, removes a given list of
 * items and steers focus into the tag picker. When whole rows are selected, each row goes to
 * Gt1965YT7GS. Otherwise the selected cells are grouped by row: edited rows are handled first,
 * then unedited rows are cleared column by column. Cell changes raise OnChangeEvent, reorder the
 * collection and call L2T96K8An6s. OnTagBrowserShow and OnTagBrowserClose detach and reattach the
 * same CellEditEnding handler, so they must be called in pairs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using WPFHelpers;
using System.Collections;
using WPFHelpers.Dialogs;
using System.Runtime.Serialization.Json;
using ConfigSuite.Internationalization;

namespace Editors.Controls
{
    public partial class TagsGrid : WPFHelpers.Controls.DataGridFix
    {
        /// <summary>
        /// Whole-row selection takes priority, and individual cells are only looked at when no full
        /// row is selected.
        /// </summary>
        private void SetCelectedValueByTagName(DataGrid sender)
        {
            //Salviamo i tag selezionati se ce n'è 1 almeno
            if (sender.SelectedItems.Count > 0)
            {
                foreach (TagsListItem oItemSelected in sender.SelectedItems)
                {
                    Gt1965YT7GS(oItemSelected);
                }
                // Returning here means row mode never raises the change event or reorders the
                // collection in this method.
                return;
            }

            if (sender.SelectedCells.Count > 0)
            {
                //Poiche la proprietà SelectedCells dell'oggetto DataGrid può perdere
                //le informazioni delle celle selezionate faccio una copia di queste ultime
                var selectedCells = sender.SelectedCells.ToList();

                //Salvo prime le celle modificate
                IEnumerable<object> lItemsEdited = selectedCells.GroupBy(x => x.Item)
                           .Where(x => ((TagsListItem)x.Key).IsDirty)
                           .Select(y => y.Key);
                // Grouping on the row item makes a row with several selected cells count once; a
                // row is either dirty or not, so it lands in exactly one of the two queries.
                IEnumerable<object> lItemsNotEdited = selectedCells.GroupBy(x => x.Item)
                           .Where(x => !((TagsListItem)x.Key).IsDirty)
                           .Select(y => y.Key);

                bool bChanged = false;
                foreach (TagsListItem oItemSelected in lItemsEdited)
                {
                    // A dirty row is passed on unless both its Item and its Tag are already empty.
                    if (oItemSelected.Item != "" || oItemSelected.Tag != "")
                    {
                        Gt1965YT7GS(oItemSelected);
                        bChanged = true;
                    }
                }

                foreach (TagsListItem oItemSelected in lItemsNotEdited)
                {
                    // Find returns the first selected cell of the row, so when a row has cells in
                    // both columns, only that cell's column decides what is cleared.
                    DataGridCellInfo oDataGridCell = selectedCells.Find(c => c.Item == oItemSelected);
                    // Column 0 clears Tag: if Item is already empty the whole row goes to
                    // Gt1965YT7GS, otherwise only Tag is blanked and the row is marked Replaced.
                    if (oDataGridCell.Column.DisplayIndex == 0)
                    {
                        if (oItemSelected.Tag != "")
                        {
                            if (oItemSelected.Item == "")
                            {
                                Gt1965YT7GS(oItemSelected);
                            }
                            else
                            {
                                oItemSelected.Action = TGAction.Replaced;
                                oItemSelected.Tag = "";
                            }
                            bChanged = true;
                        }
                    }
                    else if (oDataGridCell.Column.DisplayIndex == 1)
                    {
                        // Column 1 blanks Item together with its Error and marks the row Replaced,
                        // leaving Tag unchanged.
                        if (oItemSelected.Item != "")
                        {
                            oItemSelected.Action = TGAction.Replaced;
                            oItemSelected.Item = "";
                            oItemSelected.Error = "";
                            bChanged = true;
                        }
                    }
                }

                // If nothing was cleared, for example every selected cell was already empty, no
                // event is raised and nothing is reordered.
                if (bChanged)
                {
                    RaiseEvent(new TGChangedRoutedEventArgs(OnChangeEvent));
                    OrderCollection();
                    L2T96K8An6s();
                }
            }
        }
        public bool HasError
        {
            get
            {
                foreach (var item in oTagsList)
                {
                    if (item.HasError)
                    {
                        // The getter stops at the first item with an error and shows the message
                        // box as a side effect, so every read of HasError can show it again.
                        CustomMessageBox.Show(StringTable.TagsGrid_TagError);
                        return true;
                    }
                }
                return false;
            }
        }
        public void RemoveItemsList(List<TagsListItem> lItemsToRemove)
        {
            foreach (TagsListItem oTagsListItem in lItemsToRemove)
            {
                EditingItem = oTagsListItem;

                // The index and the clone are taken while the item is still in oTagsList; after
                // Remove, IndexOf would return -1.
                BrJ96zM9Z9M = oTagsList.IndexOf(oTagsListItem);
                this.SelectedIndex = BrJ96zM9Z9M;
                Clf96Wrk7qG = (TagsListItem)oTagsListItem.Clone();


                RaiseEvent(new TGChangedRoutedEventArgs(OnChangeEvent));
                oTagsList.Remove(oTagsListItem);
                VT2964kO6tD(oTagsListItem, null);
                L2T96K8An6s();
            }
        }
        private void OnTagBrowserShow()
        {
            // While the picker is open, cell edits end without running sj5966aDTW1.
            this.CellEditEnding -= sj5966aDTW1;
        }
        private void OnTagBrowserClose(TagPicker sender)
        {
            this.CellEditEnding += sj5966aDTW1;
            if (sender != null)
                sender.ptbTagName.Focus();
        }


        private void TagNameCell_Selected(DataGridCell sender)
        {
            if (sender != null)
            {
                sender.IsEditing = true;
                ContentPresenter cnt = sender.Content as ContentPresenter;
                // Building the template and layout first creates the editor's visual tree, so
                // FindVisualChild can find the TagPicker straight away.
                cnt.ApplyTemplate();
                cnt.UpdateLayout();
                TagPicker oTagPicker = WPFHelper.FindVisualChild<TagPicker>(cnt);

                if (oTagPicker != null)
                {
                    oTagPicker.ptbTagName.Focus();
                }
            }
        }
    }
}
