/*
 * Builds an import from an OPC UA browse tree: checked nodes, or the selected node on mouse-down,
 * are passed to AddNodeToGrid, and SelectImportTab then gets the Tags and StructImports counts
 * recorded before the additions. Collecting checks and clearing checks walk the tree the same way,
 * pruning at any node whose GetIsExpanded returns true. ReadArrayDimensions reads a node's current
 * value to size an array.
 */
using LibUA.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace OPCUAClientEditor.Dialogs
{
    public partial class OpcUaTagIntegrationDlg : Window
    {
        /// <summary>
        /// Writes the ref results before the final test, so they can change even when it returns
        /// false. Example: a 2x3 value gives rank 2, dim1Len 2, dim2Len 3, dim3Len 0, elementCount
        /// 6, and returns true. An empty array gives elementCount 1 and false.
        /// </summary>
        private bool ReadArrayDimensions(NodeId nodeId, ref int elementCount, ref int rank, ref int dim1Len, ref int dim2Len, ref int dim3Len)
        {
            try
            {
                if (uaClient == null)
                    return false;
                var values = uaClient.Read(nodeId);
                if (values == null || values.Length == 0)
                    return false;
                var val = values[0]?.Value as Array;
                if (val == null)
                    return false;
                // Ranks above 3 are capped at 3, but elementCount still counts every element.
                var dims = Math.Min(val.Rank, 3);
                if (dims <= 0)
                    return false;
                rank = dims;
                dim1Len = val.GetLength(0);
                dim2Len = dims > 1 ? val.GetLength(1) : 0;
                dim3Len = dims > 2 ? val.GetLength(2) : 0;
                elementCount = Math.Max(val.Length, 1);
                return elementCount > 1;
            }
            catch
            {
                return false;
            }
        }

        private void OnTreeItemChecked(object sender, RoutedEventArgs e)
        {
            var item = e.OriginalSource as TreeViewItem;
            if (item == null)
                return;
            var pr = item.DataContext as BrowseNode3;
            if (pr == null)
                return;
            // Browses only when the node has exactly one child and that child's GetIsExpanded
            // returns true.
            if (pr.Children.Count != 1)
                return;
            if (!pr.Children[0].GetIsExpanded())
                return;
            this.BrowseNode(pr);
        }

        private void OnTreeViewMouseDown(object sender, MouseButtonEventArgs e)
        {
            var item = tvTreeIntegration.SelectedItem as BrowseNode3;
            if (item == null)
                return;
            int count = this.Tags.Count;
            int count1 = this.StructImports.Count;
            this.AddNodeToGrid(item);
            this.SelectImportTab(count, count1);
        }

        private void OnOkClicked(object sender, RoutedEventArgs e)
        {
            int count = this.Tags.Count;
            int count1 = this.StructImports.Count;
            // Counts are recorded first so SelectImportTab can compare against what was added.
            foreach (BrowseNode3 node in this.GetAllTreeNodes().ToList<BrowseNode3>())
                this.AddNodeToGrid(node);
            this.ClearAllChecks();
            this.SelectImportTab(count, count1);
        }

        private IEnumerable<BrowseNode3> GetAllTreeNodes()
        {
            var list = new List<BrowseNode3>();
            foreach (BrowseNode3 child in tvTreeIntegration.Items.OfType<BrowseNode3>())
                CollectCheckedNodes(child, list);
            return list;
        }

        private void CollectCheckedNodes(BrowseNode3 node, List<BrowseNode3> acc)
        {
            // A node whose GetIsExpanded returns true is skipped along with its whole subtree.
            // Other nodes are added in pre-order.
            if (node == null || node.GetIsExpanded())
                return;
            if (node.IsChecked)
                acc.Add(node);
            foreach (BrowseNode3 ch in node.Children)
                CollectCheckedNodes(ch, acc);
        }

        private void ClearAllChecks()
        {
            foreach (BrowseNode3 node in tvTreeIntegration.Items.OfType<BrowseNode3>())
                this.SetChecked(node, false);
        }

        private void SetChecked(BrowseNode3 item, bool isChecked)
        {
            if (item == null)
                return;
            if (item.GetIsExpanded())
                return;
            item.IsChecked = isChecked;
            foreach (BrowseNode3 child in item.Children)
                this.SetChecked(child, isChecked);
        }
    }
}
