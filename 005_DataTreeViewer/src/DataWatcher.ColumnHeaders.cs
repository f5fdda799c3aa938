/*
 * Re-sorts the tree's rows when a column header is clicked, keyed on the matching field of each
 * row's RowStruct tag. The shared treeState field sets the direction, so repeated clicks alternate
 * between ascending and descending. Only leaf rows are ordered and put back; afterwards, children
 * with an empty tagName are pruned from top-level nodes and each node's expansion is reapplied.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Aga.Controls.Tree;
using ConfigSuite.Internationalization;
using Kernel.Tag;

namespace DataTreeViewer
{
	public partial class DataWatcher : UserControl, IEventHandler
	{
		// Events
        void OnColumnHeaderClick(object sender, RoutedEventArgs e)
        {
            GridViewColumnHeader headerClicked;
            headerClicked = e.OriginalSource as GridViewColumnHeader;
            if (headerClicked == null || headerClicked.Content == null)
                return;

            List<TreeNode> sorted;
            IEnumerable<TreeNode> ordered;
            sorted = new List<TreeNode>();
            // Rows are copied out first because the Rows collection is cleared before the sorted
            // rows are reinserted.
            if (this.tree.Rows.Count > 0)
            {
                for (int count = 0; count < this.tree.Rows.Count; count++)
                {
                    sorted.Add(this.tree.Rows[count]);
                }
            }
            ordered = new List<TreeNode>();

            bool descending;
            // None or Descending moves to Ascending, and Ascending moves to Descending, so three
            // clicks give ascending, descending, then ascending again.
            if (this.treeState == LoadPhase.None)
            {
                this.treeState = LoadPhase.Ascending;
                descending = false;
            }
            else if (this.treeState == LoadPhase.Ascending)
            {
                this.treeState = LoadPhase.Descending;
                descending = true;
            }
            else
            {
                this.treeState = LoadPhase.Ascending;
                descending = false;
            }

            string column = headerClicked.Content.ToString();
            Func<TreeNode, string> key = null;
            // The column is picked by comparing the header's displayed text with the localized
            // column captions.
            if (column == StringTable.DataWatcher_Tag.ToString())
                key = c => ((RowStruct)c.Tag).tagName;
            else if (column == StringTable.DataWatcher_Value.ToString())
                key = c => ((RowStruct)c.Tag).value;
            else if (column == StringTable.DataWatcher_TimeStamp.ToString())
                key = c => ((RowStruct)c.Tag).timeStamp;
            else if (column == StringTable.DataWatcher_Quality.ToString())
                key = c => ((RowStruct)c.Tag).quality;

            // If the header text matches none of the four captions, ordered stays the empty list
            // and the tree is left with no rows.
            if (key != null)
            {
                // Rows with children are excluded, so only leaves are sorted.
                IEnumerable<TreeNode> leaves = from c in sorted where !(c.Children.Count > 0) select c;
                ordered = descending ? leaves.OrderByDescending(key) : leaves.OrderBy(key);
            }

            this.tree.Rows.Clear();
            this.tree.Rows.InsertRange(0, ordered);
            tree.RefreshItens();

            foreach (TreeNode n in this.tree.Nodes)
            {
                if (n.Children.Count > 0)
                {
                    for (int index = 0; index < n.Children.Count; index++)
                    {
                        if (((RowStruct)n.Children[index].Tag).tagName == string.Empty)
                        {
                            n.Children.RemoveAt(index);
                            // RemoveAt shifts the next child into this slot, so stepping back
                            // keeps it from being skipped.
                            index--;
                        }
                    }
                }
            }

            foreach (TreeNode n in this.tree.Nodes)
                this.tree.SetIsExpanded(n, n.IsExpanded);
        }
    }
}
