/*
 * Handles button actions on the tag-import dialog, working on the shared Tags and StructImports
 * collections. One action replaces each multi-quantity tag with a parent tag plus one element tag
 * per index string. Another strips a typed prefix from tag names on the first import tab, from
 * struct instance names on the struct tab, or from both. A recursive helper copies owner names
 * between two struct definitions by matching tags with the same Name.
 */
using System;
using System.Linq;
using System.Windows;
using Kernel.Helpers.Drivers;

namespace OPCUAClientEditor.Dialogs;

public partial class OpcUaTagIntegrationDlg : Window
{
    /// <summary>
    /// Returns at once on a null source or target. For each source tag, takes the first target tag
    /// with the same Name. It copies that tag's owner name onto the source owner and into the
    /// source tag's Type, then recurses into both owners. Tags lacking an owner on either side are
    /// skipped.
    /// </summary>
    private void CopyNodeTree(StructDefinition source, StructDefinition target)
    {
        if (source == null || target == null)
            return;

        foreach (var node in source.GetTags())
        {
            if (node?.GetOwner() == null)
                continue;

            var match = target.GetTags().FirstOrDefault(x => x.Name == node.Name);

            if (match?.GetOwner() == null)
                continue;

            node.GetOwner().Name = match.GetOwner().Name;
            node.Type = match.GetOwner().Name;

            CopyNodeTree(node.GetOwner(), match.GetOwner());
        }
    }

    private void OnExpandArraysClick(object sender, RoutedEventArgs e)
    {
        ExpandArrayTags();
    }

    private void OnApplyClick(object sender, RoutedEventArgs e)
    {
        ApplyTagChanges();
    }

    private void ExpandArrayTags()
    {
        // The loop body removes from Tags, so the matching tags are snapshotted with ToList before
        // anything is removed.
        foreach (var tag in Tags.Where(HasMultipleQuantity).ToList())
        {
            Tags.Remove(tag);

            var arrayDimension = GetCommInt(tag, "__ArrayDimension");
            var arraySize1 = GetCommInt(tag, "__ArraySize1");
            var arraySize2 = GetCommInt(tag, "__ArraySize2");
            var arraySize3 = GetCommInt(tag, "__ArraySize3");
            var quantity = GetCommInt(tag, "Quantity");

            // If the stored array settings are rejected, the tag falls back to a one-dimensional
            // array sized by Quantity; for example, Quantity 5 gives dimension 1, size1 5, size2
            // 0, size3 0.
            if (!ShouldIncludeIndex(arrayDimension, arraySize1, arraySize2, arraySize3))
            {
                arrayDimension = 1;
                arraySize1 = quantity;
                arraySize2 = 0;
                arraySize3 = 0;
            }

            // The parent is added first. Each element then gets the original name and item
            // combined with one index string.
            AddParentTag(tag.TagName, tag.Item, tag.TagType, tag.VariableType, arrayDimension, arraySize1, arraySize2, arraySize3);

            foreach (var index in GetIndexStrings(arrayDimension, arraySize1, arraySize2, arraySize3, quantity))
                AddArrayElementTag(tag.TagName, ConcatWithSuffix(tag.TagName, index), ConcatTagName(tag.Item, index), tag.TagType, tag.VariableType);
        }

        UpdateTagCountText();
    }

    private void ApplyTagChanges()
    {
        UpdateTagCountText();
    }

    private void OnRemoveFromNameClick(object sender, RoutedEventArgs e)
    {
        var prefix = tbRemoveFromName.Text;

        if (string.IsNullOrEmpty(prefix))
            return;

        // The two tab checks are separate ifs, so each tab that reports itself selected is
        // processed.
        if (IsFirstImportTabSelected())
        {
            foreach (var tag in Tags)
            {
                if (string.IsNullOrEmpty(tag.TagName))
                    continue;

                // The match is ordinal and case-sensitive: prefix "PLC_" turns "PLC_Motor" into
                // "Motor". A name equal to the prefix becomes empty.
                if (tag.TagName.StartsWith(prefix, StringComparison.Ordinal))
                    RenameTagItem(tag, tag.TagName.Substring(prefix.Length));
            }
        }

        if (IsStructTabSelected())
        {
            foreach (var row in StructImports)
            {
                if (string.IsNullOrEmpty(row.InstanceTagName))
                    continue;

                if (row.InstanceTagName.StartsWith(prefix, StringComparison.Ordinal))
                    row.InstanceTagName = row.InstanceTagName.Substring(prefix.Length);
            }
        }

        RefreshLists();
    }

    private void OnSelectAllClick(object sender, RoutedEventArgs e)
    {
        SetAllSelected(true);
    }

    private void OnDeselectAllClick(object sender, RoutedEventArgs e)
    {
        SetAllSelected(false);
    }

    private void SetAllSelected(bool selected)
    {
        foreach (var tag in Tags)
            tag.Selected = selected;

        CommitGridEdits(dgItems);
    }

    private void OnCheckStructsClick(object sender, RoutedEventArgs e)
    {
        SetStructImportsSelection(true);
    }

    private void OnUncheckStructsClick(object sender, RoutedEventArgs e)
    {
        SetStructImportsSelection(false);
    }
}
