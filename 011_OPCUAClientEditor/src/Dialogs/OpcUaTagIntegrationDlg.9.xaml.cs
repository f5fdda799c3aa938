/*
 * Strips a typed prefix from imported OPC UA tag names and struct instance names, then keeps the
 * array-parent bookkeeping consistent. Each renamed array element gets its "__ParentArrayTagName"
 * comm entry and its matching ParentTags entry brought in line with the new name. Duplicate parent
 * entries are pruned afterwards. The scope combo box and the selected tab decide which grid is
 * edited. Every pass ends by committing pending grid edits and refreshing the views so the new
 * names show.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Kernel.Helpers.Drivers;

namespace OPCUAClientEditor.Dialogs
{
    /// <summary>
    /// Interaction logic for OpcUaTagIntegrationDlg.xaml
    /// </summary>
    public partial class OpcUaTagIntegrationDlg : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// Sets the checkbox on every struct row, then commits and refreshes the struct grid so the
        /// change is drawn.
        /// </summary>
        private void SetStructImportsSelection(bool select)
        {
            foreach (var row in StructImports)
                row.IsSelected = select;
            CommitGridEdits(this.dgStructItems);
        }

        // Remove the given prefix from every tag name (and struct instance
        // name) that starts with it, on the tabs in scope.
        private void ApplyPrefixRemoval(object sender, RoutedEventArgs e)
        {
            var prefix = this.tbRemoveFromName.Text;
            if (string.IsNullOrEmpty(prefix))
                return;

            if (IsFirstImportTabSelected())
            {
                foreach (var item in this.Tags)
                {
                    if (string.IsNullOrEmpty(item.TagName))
                        continue;
                    // The check is ordinal and case-sensitive. With prefix "L1_", "L1_Pump"
                    // becomes "Pump" and "Pump" stays.
                    if (!item.TagName.StartsWith(prefix, StringComparison.Ordinal))
                        continue;
                    // RenameTagItem ignores an empty result, so a tag named exactly the prefix
                    // keeps its name.
                    RenameTagItem(item, item.TagName.Substring(prefix.Length));
                }
            }

            if (IsStructTabSelected())
            {
                foreach (var row in this.StructImports)
                {
                    if (string.IsNullOrEmpty(row.InstanceTagName))
                        continue;
                    if (!row.InstanceTagName.StartsWith(prefix, StringComparison.Ordinal))
                        continue;
                    // Struct rows are assigned directly, so an instance name equal to the prefix
                    // becomes an empty string here.
                    row.InstanceTagName = row.InstanceTagName.Substring(prefix.Length);
                }
            }

            // This relinks every tag, not only the renamed ones, before both grids are committed.
            FixRowCommits();
        }

        private void RenameTagItem(TagIntegrationOpcUaItem item, string name)
        {
            // If we don't have an item there is nothing to set.
            if (item == null)
            {
                return;
            }

            // If the name is empty leave the item unchanged.
            if (string.IsNullOrEmpty(name))
            {
                return;
            }
            else
            {
                // If the tag name is already the same then leave it alone
                if (string.Equals(item.TagName, name, StringComparison.Ordinal))
                {
                    return;
                }
            }

            item.TagName = name;

            // Make sure the ParentTags are syncronized with the new name.
            LinkItemToParentArray(item);
        }

        private void LinkItemsToParentArrays(IEnumerable<TagIntegrationOpcUaItem> items)
        {
            foreach (var item in items ?? Enumerable.Empty<TagIntegrationOpcUaItem>())
                LinkItemToParentArray(item);
            // Runs once after the whole pass, because individual relinks can leave two entries
            // with the same name and item.
            RemoveDuplicateParentTags();
        }

        private void LinkItemToParentArray(TagIntegrationOpcUaItem item)
        {
            if (item == null)
                return;
            if (item.Comm == null)
                return;
            if (!IsArrayElement(item))
                return;

            // Keep comm.__ParentArrayTagName in step with the actual tag name.
            var newParent = GetParentArrayName(item.TagName);
            if (string.IsNullOrEmpty(newParent))
                return;
            var oldParent = GetParentArrayTagName(item);
            // Compared case-insensitively, so a change that only alters letter case does not
            // rewrite the comm entry; the parent entry is still reconciled below.
            if (!string.Equals(oldParent, newParent, StringComparison.OrdinalIgnoreCase))
                item.Comm["__ParentArrayTagName"] = newParent;
            ReconcileParentTag(item, oldParent, newParent);
        }

        private string GetParentArrayName(string tagName)
        {
            if (string.IsNullOrEmpty(tagName))
                return null;
            int index = tagName.LastIndexOf('[');
            // A name with no '[' or one starting with '[' (such as "[0]") has no parent name, so
            // the result is null.
            if (index <= 0)
                return null;
            return tagName.Substring(0, index);
        }

        private void ReconcileParentTag(TagIntegrationOpcUaItem item, string oldParent, string newParent)
        {
            var state = new ParentMatchState();
            state.TagNameFilter = oldParent;
            state.Dialog = this;
            state.NewParentName = newParent;
            if (string.IsNullOrEmpty(state.NewParentName))
                return;
            state.ItemFilter = StripArrayIndex(item?.Item);

            var parent = ParentTags.FirstOrDefault(state.MatchesTag);
            // A second lookup through MatchesTagName; if it finds a different entry than parent,
            // the old parent is removed instead of renamed.
            var renamedParent = ParentTags.FirstOrDefault(state.MatchesTagName);
            if (parent == null)
                return;

            if (renamedParent != null && renamedParent != parent)
            {
                ParentTags.Remove(parent);
                return;
            }
            parent.TagName = state.NewParentName;
        }

        private void RemoveDuplicateParentTags()
        {
            // duplicates
            var seen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            // Walks backwards so RemoveAt does not shift entries not yet visited; the last of each
            // duplicate group is the one kept.
            for (int i = ParentTags.Count - 1; i >= 0; i--)
            {
                var p = ParentTags[i];
                // The key is case-insensitive, so "Pump|x" and "PUMP|x" count as duplicates; a
                // null entry yields "|".
                var key = $"{p?.TagName}|{p?.Item}";
                if (!seen.Add(key))
                    ParentTags.RemoveAt(i); // duplicate removed
            }
        }

        private void FixRowCommits()
        {
            LinkItemsToParentArrays(Tags);
            CommitGridEdits(this.dgItems);
            CommitGridEdits(this.dgStructItems);
        }

        private void CommitGridEdits(DataGrid grid)
        {
            if (grid == null)
                return;
            // The cell is committed before its row so the edited value is in place when the row
            // commits; Refresh then re-reads the items.
            grid.CommitEdit(DataGridEditingUnit.Cell, true);
            grid.CommitEdit(DataGridEditingUnit.Row, true);
            ((CollectionView)grid.Items).Refresh();
        }

        private bool IsFirstImportTabSelected()
        {
            if (IsBothTabsScope())
                return true;
            // Without the "Both tabs" scope, only the currently visible tab is edited.
            return this.tabImportItems.SelectedIndex == 0;
        }

        private bool IsStructTabSelected()
        {
            if (IsBothTabsScope())
                return true;
            return this.tabImportItems.SelectedIndex == 1;
        }

        private bool IsBothTabsScope()
        {
            var si = this.cbPrefixScope;
            string selected = si != null ? si.SelectedItem?.ToString() : null;

            // Matches the selected item's ToString text, ignoring case; a missing combo box or no
            // selection means single-tab scope.
            return string.Equals(selected, "Both tabs", StringComparison.OrdinalIgnoreCase);
        }
    }
}
