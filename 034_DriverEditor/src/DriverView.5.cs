/*
 * Routes a menu command string to the matching editing action; an unrecognised string does
 * nothing. The save branches run the same steps in a fixed order (set driver key properties,
 * update communication tags, append an item, save, remove empty items), with Save and SaveAll also
 * clearing every item's OldTag first. Tag integration works in two passes over the grid's selected
 * cells: first it stashes and blanks each tag, then it validates each one.
 */
#pragma warning disable CS8669 // The annotation for nullable reference is only effective in a '#nullable' context
using ConfigSuite.Internationalization;
using Editors;
using Kernel.Helpers.Drivers;
using System.Collections.Generic;
using System.Linq;
using WPFHelpers.MockHelper;

namespace DriverEditor
{
    /// <summary>
    /// Interaction logic for Editor.xaml
    /// </summary>
    public partial class DriverView : IView, ISelectable, ICommunicationView
    {
        public void MenuCommand(string cmd)
        {
            if (cmd == "Save")
            {
                SetDriverKeyProperties();

                // Save and SaveAll clear OldTag before saving, but SaveAs does not.
                foreach (var item in driverItems)
                    item.OldTag = "";

                UpdateCommTags();
                AddDriverItem(true);
                Document.Save();
                RemoveEmptyItems();
            }
            else if (cmd == "SaveAs")
            {
                SetDriverKeyProperties();

                UpdateCommTags();
                AddDriverItem(true);
                Document.SaveAs();
                RemoveEmptyItems();
            }
            else if (cmd == "SaveAll")
            {
                // SaveAll only saves this document when CanSaveDocuments approves the editor's
                // container; otherwise nothing happens.
                if (CanSaveDocuments(Document.Editor.Container))
                {
                    SetDriverKeyProperties();

                    foreach (var item in driverItems)
                        item.OldTag = "";

                    UpdateCommTags();
                    AddDriverItem(true);
                    Document.Save();
                    RemoveEmptyItems();
                }
            }
            else if (cmd == "InsertDriverItem")
            {
                AddDriverItem(true);
            }
            else if (cmd == "RemoveDriverItem")
            {
                var grid = GetTagsGrid();

                if (grid != null)
                {
                    // Several selected cells on one row give the same index, so each index is kept
                    // once before confirmation.
                    var list = new List<int>();
                    foreach (var item in grid.SelectedCells)
                    {
                        int index = FindItemIndex(grid, (IDriverItem)item.Item);

                        if (!list.Contains(index))
                            list.Add(index);
                    }
                    ConfirmRemoveItems(list, false);
                }
            }
            else if (cmd == "TagIntegration")
            {
                var grid = GetTagsGrid();

                if (grid != null)
                {
                    // One row can have several selected cells; without this set, a second visit
                    // would copy the already blanked tag into OldTag and lose the original.
                    var seen = new HashSet<DriverItem>();
                    foreach (var item in grid.SelectedCells)
                    {
                        if (!seen.Add((DriverItem)item.Item))
                            continue;
                        ((DriverItem)item.Item).OldTag = ((DriverItem)item.Item).Tag;
                        (item.Item as DriverItem).Tag = "";
                    }

                    foreach (var item in grid.SelectedCells)
                    {
                        var it = item.Item as DriverItem;
                        // This counts every item whose tag matches this item's current tag. If
                        // more than one matches, the old tag is restored and a warning is shown.
                        // Otherwise the item goes on to ValidateUpdateItem.
                        if (Items.Count(x => x.Tag == it.Tag) > 1)
                        {
                            it.Tag = it.OldTag;
                            Mock.notification.Show(string.Format(StringTable.DriverTagConfigTwice, it.Tag), StringTable.Warning);
                        } 
                        else
                            ValidateUpdateItem(it);
                    }
                }
            }
            else if (cmd == "Undo")
            {
                Undo();
            }
            else if (cmd == "Redo")
            {
                Redo();
            }
        }
    }
}
