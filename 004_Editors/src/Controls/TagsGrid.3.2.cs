/*
 * Handles the end of a cell edit in the tags grid. It copies the typed tag and error from the
 * row's TagPicker and rejects tags already in use. It then classifies the edit as new, replaced or
 * deleted by comparing the row with Clf96Wrk7qG, raises a TGChangedRoutedEventArgs event and
 * records the change in UpdatedItems through Insert and Delete. UpdatedItems is a change log kept
 * apart from the displayed oTagsList, and Insert and Delete merge each change with any entry
 * already logged for that item. AddElement then keeps a blank row at the end of oTagsList.
 */
using ConfigSuite.Internationalization;
using System.Windows.Controls;
using WPFHelpers.Controls;
using WPFHelpers;
using System;
using System.Collections.Generic;
using System.Linq;
namespace Editors.Controls
{
    public partial class TagsGrid : WPFHelpers.Controls.DataGridFix, IDisposable
    {
        private void OnCellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            DataGridCell cell = null;
            TagPicker tp = null;
            TGChangedRoutedEventArgs Arg;
            string PreTag;
            bool TagChanged;

            // Falls back to the row being committed when EditingItem is no longer in oTagsList or
            // is a different row, so the cell lookup below uses the right index.
            if (oTagsList.IndexOf(EditingItem) == -1 || EditingItem != e.Row.Item)
                EditingItem = (TagsListItem)e.Row.Item;

            cell = WPFHelpers.DataGridHelper.GetCell(this, oTagsList.IndexOf(EditingItem), 0);
            // The TagPicker's name and error message are copied to the item before any comparison.
            tp = WPFHelpers.WPFHelper.FindVisualChild<TagPicker>(cell.Content as System.Windows.Controls.ContentPresenter);
            if (tp != null)
            {
                EditingItem.Tag = tp.NameTag;
                EditingItem.Error = tp.ErrorMessage;
            }

            if (!(e.Row.Item is TagsListItem RowItem))
                return;

            Arg = new TGChangedRoutedEventArgs(OnChangeEvent);
            pJf96V5LMa4 = false;

            // When both the previous and the current tag are empty, the raw text in the picker's
            // name box becomes the tag, but only if the Tag column was the one edited.
            if (string.IsNullOrEmpty(Clf96Wrk7qG.Tag) && RowItem.Tag == "")
            {
                PreTag = "";
                if (e.Column.Header.ToString() == StringTable.DGrid_Tag && cell != null && tp != null)
                {
                    PreTag = tp.ptbTagName.Text;
                }
                RowItem.Tag = PreTag;
            }

            if (IsTagInUse(RowItem))
            {
                // The handler is detached while the message box is open and reattached after the
                // row is cleared, so this handler is not re-entered meanwhile.
                base.CellEditEnding -= OnCellEditEnding;
                WPFHelpers.Dialogs.CustomMessageBox.Show(string.Format(StringTable.TagsGrid_TagAlreadyInUse, EditingItem.Tag));

                EditingItem.Tag = "";
                EditingItem.Error = "";
                base.CellEditEnding += OnCellEditEnding;
                return;
            }

            if (string.IsNullOrEmpty(Clf96Wrk7qG.Tag))
            {
                if (RowItem.Tag != Clf96Wrk7qG.Tag)
                {
                    Arg.Action = TGAction.New;
                    base.RaiseEvent(Arg);
                    Insert(EditingItem);
                }
            }
            else if (RowItem.Tag == "")
            {
                Arg.Action = TGAction.Replaced;
                base.RaiseEvent(Arg);
                Delete((TagsListItem)Clf96Wrk7qG.Clone());
            }
            else if (RowItem.Tag != Clf96Wrk7qG.Tag)
            {
                // Bracketed tags that differ only in spaces count as unchanged; for example "A[1]"
                // and "A [1]" raise no event and log nothing.
                if (RowItem.Tag.Contains("[") && Clf96Wrk7qG.Tag.Contains("["))
                {
                    TagChanged = RowItem.Tag.Replace(" ", "") != Clf96Wrk7qG.Tag.Replace(" ", "");
                }
                else
                {
                    TagChanged = true;
                }
                if (TagChanged)
                {
                    Arg.Action = TGAction.Replaced;
                    base.RaiseEvent(Arg);
                    Insert(EditingItem);
                    Delete((TagsListItem)Clf96Wrk7qG.Clone());
                }
            }
            else if (Clf96Wrk7qG.Item != RowItem.Item)
            {
                // The same tag with a different Item value is logged as a replacement, without
                // deleting the old entry.
                Arg.Action = TGAction.Replaced;
                base.RaiseEvent(Arg);
                Insert(EditingItem);
            }
            else
            {
                // Nothing changed, so the new baseline, the blank-row check and AddElement are
                // skipped.
                return;
            }

            if (EditingItem != null)
            {
                // This clone becomes the baseline that the next edit is compared against.
                Clf96Wrk7qG = (TagsListItem)EditingItem.Clone();
                // an empty new line was added
                if (string.IsNullOrEmpty(EditingItem.Tag) &&
                    string.IsNullOrEmpty(EditingItem.Item))
                {
                    oTagsList.Remove(EditingItem);
                }
            }
            pJf96V5LMa4 = false;
            AddElement();
        }

        private void TagBeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            DataGridCell cell = WPFHelpers.DataGridHelper.GetCell(this, Items.IndexOf(CurrentItem as TagsListItem), e.Column.DisplayIndex);
            // Only one cell may be in edit at a time, so a second begin-edit is cancelled.
            if (IsEditingCell)
            {
                e.Cancel = true;
                return;

            }
            if (cell != null)
                OgU96iy7kDL(cell, null);
        }

        private void AddElement()
        {
            TagsListItem EmptyItem = default;
            if (oTagsList.Count == 0)
            {
                EmptyItem = new TagsListItem() { };
                oTagsList.Add(EmptyItem);
                ScrollIntoView(EmptyItem);
                return;
            }
            // A blank row is added only when the last row has a tag or item, so repeated calls
            // never stack empty rows.
            if (!string.IsNullOrEmpty(oTagsList[oTagsList.Count - 1].Tag) ||
                !string.IsNullOrEmpty(oTagsList[oTagsList.Count - 1].Item))
            {
                TagsListItem newItem = new TagsListItem() { };
                oTagsList.Add(newItem);
                ScrollIntoView(newItem);
            }

        }

        private void Insert(TagsListItem Input)
        {
            int iFindIndex = UpdatedItems.FindIndex(t => t == Input);
            if (iFindIndex != -1)
            {
                // Re-inserting an item that is logged as Deleted cancels out, leaving no entry.
                if (UpdatedItems[iFindIndex].Action == TGAction.Deleted)
                {
                    UpdatedItems.RemoveAt(iFindIndex);
                    return;
                }
                else
                {
                    // Otherwise the logged action is kept and the entry is replaced by a clone
                    // with the current values.
                    Input.Action = UpdatedItems[iFindIndex].Action;
                    UpdatedItems[iFindIndex] = Input.Clone() as TagsListItem;
                    return;
                }

            }
            // An item not yet logged is recorded as New.
            Input.Action = TGAction.New;
            UpdatedItems.Add(Input.Clone() as TagsListItem);
        }

        private void InsertSome(List<TagsListItem> lListItems)
        {
            foreach(TagsListItem item in lListItems)
            {
                Insert(item);
            }


        }

        private void Delete(TagsListItem Input)
        {

            TagsListItem ListItem = default, UpdatedItem = default;
            UpdatedItem = UpdatedItems.Find(t => t == Input);
            ListItem = oTagsList.FirstOrDefault(t => t == Input);
            // If the item is not displayed, the logged entry is the one removed from oTagsList.
            if (ListItem == null)
                ListItem = UpdatedItem;
            Input.Action = TGAction.Deleted;
            if (UpdatedItem != null)
            {
                // Deleting an item logged as New drops its entry, so create-then-delete leaves
                // nothing in the log; any other logged entry is flagged Deleted.
                if (UpdatedItem.Action == TGAction.New)
                    UpdatedItems.Remove(UpdatedItem);
                else
                    UpdatedItem.Action = TGAction.Deleted;
            }
            else
            {
                UpdatedItems.Add(Input.Clone() as TagsListItem);
            }
            oTagsList.Remove(ListItem);

        }
    }
}
