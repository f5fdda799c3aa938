/*
 * Removes watched rows from the data tree when the user presses Delete, and checks whether a tag
 * name has balanced square brackets. The key handler copies the selection and detaches the
 * descendants of each selected node that is in tree.Nodes through the recursive DetachNodeEvents.
 * It then runs the same per-row cleanup on those selected nodes before dropping them from
 * tree.Rows and refreshing the system tag list. Cleaning a row looks up each tag event's tag
 * property, calls Subscribe on it with both flags false while the runtime is running, disposes the
 * event, and finally clears and nulls the event list.
 */
using Aga.Controls.Tree;

using ConfigSuite.ProjectSettings;

using DataTreeViewer;

using Editors;

using Kernel;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Tag;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using WPFHelpers;

namespace DataTreeViewer
{
    public partial class DataWatcher : IEventHandler
    {
        /// <summary>
        /// Returns true when the count of '[' equals the count of ']', whatever their order or
        /// nesting: "a[1][2" gives 2 and 1, so false; "]x[" gives true; an empty string gives true.
        /// </summary>
        public bool CheckOpenAndCloseArrayCount(string tagName)
        {
            var result = 0;
            var accountbalance = 0;
            foreach (var t in tagName)
            {
                if (t == '[')
                {
                    result++;
                }

                if (t == ']')
                {
                    accountbalance++;
                }
            }

            return result == accountbalance;
        }

        /// <summary>
        /// Post-order walk: each child's descendants are detached before the child itself, and the
        /// root passed in is never cleaned or removed here, only its descendants.
        /// </summary>
        private void DetachNodeEvents(TreeNode root)
        {
            foreach (var node in root.Children)
            {
                DetachNodeEvents(node);

                if (node.Tag is not RowStruct)
                    continue;
                var rowStruct = (RowStruct)node.Tag;
                if (rowStruct.tagEvent != null && rowStruct.tagEvent.Count > 0)
                {
                    for (var i = 0; i < rowStruct.tagEvent.Count; i++)
                    {
                        var it = rowStruct.tagEvent[i];
                        ITagProperty tag;
                        try
                        {
                            // Vector rows resolve their tag through the dynamic vector size entry,
                            // and other rows through the ordinary tag property lookup.
                            if (rowStruct.rowType == RowStructType.VECTOR)
                            {
                                tag =
                                    Kernel.Tag.ViewerTagManager.GetDynamicVectorSize(it.Tag.ToString()!);
                            }
                            else
                            {
                                tag = Kernel.Tag.ViewerTagManager.GetTagProperty(it.Tag.ToString()!, false);
                            }

                            if (tag != null && IsRunTimeRunning())
                                tag.Subscribe(it, false, false);
                        }
                        catch (Exception ex)
                        {
                            // A failed lookup or Subscribe is only logged at Info severity; the
                            // event is still disposed and the loop moves on to the next one.
                            Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Info, RuntimeSource.DataWatcher,
                                "Data Watcher Remove Item -- ", ex);
                        }

                        it.Dispose();
                    }

                    rowStruct.tagEvent.Clear();
                    // Nulling the list, not just clearing it, makes the null check above skip this
                    // row if it is reached again.
                    rowStruct.tagEvent = null;
                }

                tree.Rows.Remove(node);
            }
        }

        /// <summary>
        /// Acts only on Delete pressed while the original source is a TreeListItem; every other key
        /// or source returns early, and any exception in the handler is swallowed.
        /// </summary>
        private void OnSpaceKeyRemoveItems(object sender, KeyEventArgs e)
        {
            try
            {
                if (!(WPFHelpers.MockHelper.Mock.GetOriginalSource(e) is TreeListItem))
                {
                    return;
                }

                if (e.Key != Key.Delete)
                {
                    return;
                }

                var nodesToRemove = new List<TreeNode>();
                // ToList copies the selection before any row is removed, so removals below cannot
                // disturb this loop.
                foreach (TreeNode current in ((ListBox)tree).SelectedItems.Cast<TreeNode>().ToList())
                {
                    // Only nodes among tree.Nodes are handled here; their descendants are covered
                    // by DetachNodeEvents.
                    if (!tree.Nodes.Contains(current))
                    {
                        continue;
                    }

                    DetachNodeEvents(current);

                    if (tree.Rows.Count <= 0)
                    {
                        continue;
                    }

                    // The last row in tree.Rows stays in place even when selected, although its
                    // descendants were already detached just above.
                    if (tree.Rows[^1].Equals(current))
                    {
                        continue;
                    }

                    nodesToRemove.Add(current);
                }

                // Repeats the cleanup from DetachNodeEvents on each selected node itself, except
                // that failures are ignored instead of logged.
                using (var enumerator = nodesToRemove.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        var current = enumerator.Current;
                        if (current.Tag is RowStruct)
                        {
                            var rowStruct = (RowStruct)current.Tag;
                            if (rowStruct.tagEvent != null && rowStruct.tagEvent.Count > 0)
                            {
                                for (var i = 0; i < rowStruct.tagEvent.Count; i++)
                                {
                                    var it = rowStruct.tagEvent[i];
                                    ITagProperty tag;
                                    try
                                    {
                                        if (rowStruct.rowType == RowStructType.VECTOR)
                                        {
                                            tag = Kernel.Tag.ViewerTagManager.GetDynamicVectorSize(it.Tag.ToString()!);
                                        }
                                        else
                                        {
                                            tag = Kernel.Tag.ViewerTagManager.GetTagProperty(it.Tag.ToString()!, false);
                                        }

                                        if (tag != null && IsRunTimeRunning())
                                            tag.Subscribe(it, false, false);
                                    }
                                    catch (Exception)
                                    {
                                        // ignored
                                    }

                                    it.Dispose();
                                }

                                rowStruct.tagEvent.Clear();
                                rowStruct.tagEvent = null;
                            }
                        }

                        tree.Rows.Remove(current);
                    }
                }

                // Runs once, after all selected nodes have been removed.
                UpdateSystemTagList();
            }
            catch (Exception)
            {
                // ignored
            }
        }
    }
}
