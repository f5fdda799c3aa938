/*
 * Moves tag-tree nodes into the import grids in one of three ways: as a registered struct import,
 * as a single leaf row, or by expanding a node and recursing into its children. Both add handlers
 * record the table and tag row counts before adding, pass them to SelectImportTab, and then
 * refresh the status with the new counts. AddArrayParentCandidate copies an array parent's name,
 * type, per-dimension sizes and lower bounds into reserved attributes on a child. The file also
 * reads the offline file filter from the JSON config and binds the selected struct's members to
 * the member tree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Kernel;
using Kernel.Helpers.Drivers;
using Microsoft.Win32;

namespace DriverEditor.Dialogs
{
    public partial class TagIntegrationDlg : Window
    {
        /// <summary>
        /// Returns without changes if either node is null, the child reports selected, the parent
        /// is not an "Array" node, the dimension is not positive, or the parent has no endpoint
        /// text.
        /// </summary>
        private void AddArrayParentCandidate(TagNode parent, TagNode child)
        {
            if (parent == null) return;
            if (child == null) return;
            if (child.GetIsSelected()) return;
            if (!string.Equals(parent.NodeType, "Array", StringComparison.OrdinalIgnoreCase)) return;
            if (parent.Dimension <= 0) return;

            var parentTagName = GetEndpointText(parent);
            if (string.IsNullOrEmpty(parentTagName)) return;

            child.GetAttributes()["__ParentArrayTagName"] = parentTagName;
            child.GetAttributes()["__ParentArrayDimension"] = parent.Dimension.ToString();
            // The type comes from the parent's SVType, then the child's SVType, and otherwise
            // "String".
            child.GetAttributes()["__ParentArrayTagType"] = string.IsNullOrEmpty(parent.SVType) ? (string.IsNullOrEmpty(child.SVType) ? "String" : child.SVType) : parent.SVType;
            child.GetAttributes()["__ParentArraySize1"] = ComputeArraySize(parent.Size1, parent.LowerBound1).ToString();
            // For a one-dimensional parent, slots 2 and 3 are assigned empty strings rather than
            // left alone, so any earlier values in them are overwritten.
            child.GetAttributes()["__ParentArraySize2"] = parent.Dimension > 1 ? ComputeArraySize(parent.Size2, parent.LowerBound2).ToString() : string.Empty;
            child.GetAttributes()["__ParentArraySize3"] = parent.Dimension > 2 ? ComputeArraySize(parent.Size3, parent.LowerBound3).ToString() : string.Empty;
            child.GetAttributes()["__ParentArrayLowerBound1"] = parent.LowerBound1.ToString();
            child.GetAttributes()["__ParentArrayLowerBound2"] = parent.Dimension > 1 ? parent.LowerBound2.ToString() : string.Empty;
            child.GetAttributes()["__ParentArrayLowerBound3"] = parent.Dimension > 2 ? parent.LowerBound3.ToString() : string.Empty;
            LogTreeIntegration($"Apply array parent metadata parent={parentTagName} child={child.Address} dimension={parent.Dimension} sizes={parent.Size1}/{parent.Size2}/{parent.Size3} lower={parent.LowerBound1}/{parent.LowerBound2}/{parent.LowerBound3}");
        }

        private void btnAddToGrid_Click(object sender, RoutedEventArgs e)
        {
            if (integrationNodes == null) return;

            // These counts are taken before any rows are added so that SelectImportTab can compare
            // them with the grids after the adds.
            int tableRowsBefore = CountTableRows();
            int tagRowsBefore = CountTagRows();
            var nodes = EnumerateNodes(integrationNodes).ToList();
            // If EnumerateNodes yields nothing, the tree's current selection is used instead. If
            // nothing is selected either, only the status is refreshed.
            if (nodes.Count == 0)
            {
                if (tvTreeIntegration.SelectedItem is TagNode selected)
                    nodes.Add(selected);
            }

            foreach (var node in nodes)
                AddTreeNodeToGrid(node);

            SelectImportTab(tableRowsBefore, tagRowsBefore);
            UpdateRowCountStatus(CountTableRows(), CountTagRows());
        }

        private void btnCreateTag_Click(object sender, MouseButtonEventArgs e)
        {
            if (tvTreeIntegration.SelectedItem is not TagNode node) return;

            int tableRowsBefore = CountTableRows();
            int tagRowsBefore = CountTagRows();
            AddTreeNodeToGrid(node);
            SelectImportTab(tableRowsBefore, tagRowsBefore);
            UpdateRowCountStatus(CountTableRows(), CountTagRows());

            // Marks the mouse event as handled once the node has been added.
            e.Handled = true;
        }

        private string GetOfflineFilter()
        {
            try
            {
                // A missing document, a missing or blank key, or any exception all give the same
                // default .xsy filter.
                var json = JsonHelper.GetJsonDocByType(NMEA2GNVLx);
                if (json == null) return "Exported Unity Variables (data) (*.xsy)|*.xsy";

                var filter = json["tagIntegrationOfflineFilter"]?.ToString();
                string result = !string.IsNullOrWhiteSpace(filter) ? filter : "Exported Unity Variables (data) (*.xsy)|*.xsy";

                return result;
            }
            catch { }

            return "Exported Unity Variables (data) (*.xsy)|*.xsy";
        }

        private void dgStructItems_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SerializableRoot structItem = dgStructItems.SelectedItem as SerializableRoot;
            if (structItem == null)
            {
                tvStructMembers.ItemsSource = null;
                return;
            }

            // Members is cast to the non-generic IEnumerable that ItemsSource expects.
            tvStructMembers.ItemsSource = (System.Collections.IEnumerable)structItem.Members;
        }

        private void AddTreeNodeToGrid(TagNode node)
        {
            if (node == null) return;
            // Nodes that report selected are skipped, and this applies at every level of the
            // recursion.
            if (node.GetIsSelected()) return;

            var candidateStructArray = IsStructType(node);
            LogTreeIntegration($"AddTreeNodeToGrid node={TagNodeToString(node)} candidate={candidateStructArray}");
            // A struct type first tries TryRegisterImport. If that returns false, the node falls
            // through to the leaf and expand handling below.
            if (candidateStructArray && TryRegisterImport(node)) return;

            // Leaves and multi-element non-struct arrays become a single row. Any other node is
            // expanded and each child is handled in turn, depth first.
            if (node.IsLeaf || IsStructArrayCandidate(node))
            {
                LogTreeIntegration($"AddTreeNodeToGrid leaf fallback node={TagNodeToString(node)}");
                AddTreeLeafToGrid(node);
                return;
            }

            LogTreeIntegration($"AddTreeNodeToGrid expand children node={TagNodeToString(node)}");
            ExpandRecursive(node);
            foreach (var child in node.Children)
                AddTreeNodeToGrid(child);
        }

        /// <summary>
        /// Returns true only for a non-struct "Array" node with a positive Dimension whose parsed
        /// quantity is above 1. For example, a quantity that parses to 3 qualifies, and one that
        /// parses to 1 does not.
        /// </summary>
        private bool IsStructArrayCandidate(TagNode node)
        {
            if (node == null) return false;

            if (IsStructArray(node)) return false;
            if (!string.Equals(node.NodeType, "Array", StringComparison.OrdinalIgnoreCase)) return false;
            if (node.Dimension <= 0) return false;

            return ParseDimension(GetQuantity(node)) > 1;
        }
    }
}
