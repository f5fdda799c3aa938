/*
 * Keeps the rows under an expanded tree node bound to live tag values. Pressing a collapsed row
 * expander attaches OnNodePropertyChanged to that row's node. After that, any property change on
 * the node other than IsExpandable walks its children. Tag and dynamic vector rows are refreshed
 * through UpdateTag, and string member rows are rebound to a new asynchronous tag event whose
 * handler is this control. UpdateTags rebuilds an expanded node's children: it removes their rows
 * from the flat tree.Rows list, recreates them, refreshes the tag rows, and collapses the node if
 * no children were created.
 */
using Kernel.Engine;
using Kernel.Tag;
using Aga.Controls.Tree;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using WPFHelpers;

namespace DataTreeViewer
{
    public partial class DataWatcher : System.Windows.Controls.UserControl, IEventHandler
    {
        void OnExpanderMouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // The "as" cast gives null when the sender is not a RowExpander, and then nothing
            // happens.
            RowExpander expander = sender as Aga.Controls.Tree.RowExpander;
            if (expander != null)
            {
                // Find the toggle button child of the expander
                ToggleButton toggleButton = WPFHelper.FindVisualChild<ToggleButton>(expander);
                if (toggleButton != null)
                {
                    // Check for the IsChecked property
                    bool? isChecked = toggleButton.IsChecked;

                    // Only a collapsed expander registers the handler
                    if (isChecked == false)
                    {
                        // The handler goes on the node of the TreeListItem that contains the
                        // expander, found by walking up the visual tree.
                        var parentNode = WPFHelper.GetVisualParent<Aga.Controls.Tree.TreeListItem>(expander);
                        if (parentNode != null)
                        {
                            // Registration happens on every press while the toggle button is
                            // unchecked; a null IsChecked registers nothing.
                            parentNode.Node.RegisterOnPropertyChanged(OnNodePropertyChanged);
                        }
                    }
                }
            }
        }

        void OnNodePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Changes to IsExpandable are ignored; any other property name refreshes every child
            // of an expanded node.
            if (e.PropertyName != "IsExpandable")
            {
                TreeNode node = sender as Aga.Controls.Tree.TreeNode;
                // A collapsed node or a sender that is not a TreeNode leaves the rows untouched.
                if (node != null && node.IsExpanded)
                {
                    foreach (TreeNode childNode in node.Children)
                    {
                        RowStruct row = (RowStruct)childNode.Tag;

                        // UpdateTag takes the child's position in the flat tree.Rows list, not the
                        // node itself.
                        if (row.rowType == RowStructType.TAG || row.rowType == RowStructType.DYNAMIC_VECTOR)
                        {
                            UpdateTag(tree.Rows.IndexOf(childNode));
                            continue;
                        }

                        // Only string-typed member rows are rebound below; other rows keep their
                        // current state.
                        if (row.DataType != typeof(string))
                        {
                            continue;
                        }

                        // Dots are removed and the name is upper-cased for the property lookup,
                        // e.g. tagName "a.b" becomes "ab", then "AB".
                        string tagName = row.tagName.Replace(".", "");

                        // The shared tagFullName field is cleared before BuildFullTagName runs for
                        // each child.
                        tagFullName = "";
                        string result = BuildFullTagName(childNode);

                        // Removing the last occurrence of the member's own name leaves the owning
                        // tag path, e.g. result "@AB" with tagName "B": index 2 gives "@A", then
                        // "A" after the "@" is stripped.
                        int index = result.LastIndexOf(row.tagName); // Finds the last occurrence of the search term
                        if (index != -1)
                        {
                            result = result.Remove(index, row.tagName.Length);
                        }

                        if (result.StartsWith("@"))
                        {
                            result = result.Substring(1);
                        }

                        RowStruct parentRow = row.parent;
                        while (parentRow != null && parentRow.rowType != RowStructType.TAG)
                        {
                            parentRow = parentRow.parent;
                        }

                        try
                        {
                            // A fake tag of the owning tag's type is used only to map the member
                            // name to a property index; a null tag skips this child.
                            ITag tag = (ITag)ViewerTagManager.GetFakeTag(ViewerTagManager.GetTagType(result));
                            if (tag == null)
                            {
                                continue;
                            }

                            // Get the Property in use
                            int propertyId = tag.GetPropertyIndex(tagName.ToUpper());

                            // The property address has the form "path;index", e.g. "A;3".
                            string propertyAddress = string.Format("{0};{1}", result, propertyId);

                            ITagProperty property = ViewerTagManager.GetTagProperty(propertyAddress, false);
                            if (property == null)
                            {
                                continue;
                            }

                            // Release the events already held by the row
                            if (row.tagEvent != null && row.tagEvent.Count > 0)
                            {
                                for (int i = 0; i < row.tagEvent.Count; i++)
                                {
                                    ITagEvent oldEvent = row.tagEvent[i];
                                    ITagProperty oldProperty = null;
                                    // Unsubscribing happens only while the runtime is running, and
                                    // its exceptions are swallowed so the old event is still
                                    // disposed.
                                    try
                                    {
                                        if (row.rowType == RowStructType.DYNAMIC_VECTOR)
                                        {
                                            oldProperty = ViewerTagManager.GetDynamicVectorSize(oldEvent.Tag.ToString());
                                        }
                                        else
                                        {
                                            oldProperty = ViewerTagManager.GetTagProperty(oldEvent.Tag.ToString(), false);
                                        }

                                        if (oldProperty != null && IsRunTimeRunning())
                                        {
                                            oldProperty.Subscribe(oldEvent, false, false);
                                        }
                                    }
                                    catch (Exception)
                                    {
                                    }
                                    ((IDisposable)oldEvent).Dispose();
                                }
                                // The old list is emptied and dropped, then replaced by a fresh
                                // list holding exactly one new event.
                                row.tagEvent.Clear();
                                row.tagEvent = null;
                            }

                            row.tagEvent = new List<ITagEvent>();

                            // Info carries the row and Handler is this control, so notifications
                            // for the property arrive here with the row attached.
                            ITagEvent tagEvent = (ITagEvent)tagEngine.CreateEvent(EngEventType.Simple, TagEventType.Asynchronous);
                            tagEvent.Info = row;
                            tagEvent.Handler = this;
                            tagEvent.Tag = property.Tag;
                            property.Subscribe(tagEvent, true, false);
                            row.tagEvent.Add(tagEvent);

                            // The current value is read at once; a failed cast is caught below
                            // like any other error.
                            row.value = ((String)property.ValueScript);
                        }
                        catch (Exception)
                        {
                            // Any failure skips only this child, and the loop goes on with the
                            // next one.
                            continue;
                        }
                    }
                }
            }
        }

        void UpdateTags(TreeNode node)
        {
            // Collapsed nodes are left as they are.
            if (!node.IsExpanded)
            {
                return;
            }

            if (node.Children.Count == 0)
            {
                // Children are created on demand; if none exist afterwards, IsExpandedOnce is
                // reset and the node is collapsed.
                tree.CreateChildrenNodes(node);
                if (node.Children.Count == 0)
                {
                    node.IsExpandedOnce = false;
                    tree.SetIsExpanded(node, false);
                }
            }

            if (node.Children.Count > 0)
            {
                // An index of -1 means the first child has no row in tree.Rows, and then the
                // rebuild is skipped.
                int start = tree.Rows.IndexOf(node.Children[0]);
                if (start >= 0)
                {
                    // The rows from start to start+count-1 are removed before the children are
                    // recreated, so the old child rows do not stay in tree.Rows next to the new
                    // ones.
                    int count = CountVisibleNodes(node);
                    node.Children.Clear();
                    tree.Rows.RemoveRange(start, count);
                    tree.CreateChildrenNodes(node);

                    foreach (TreeNode childNode in node.Children)
                    {
                        RowStruct row = (RowStruct)childNode.Tag;
                        // Only TAG rows are refreshed here; dynamic vector rows are not passed to
                        // UpdateTag in this method.
                        if (row.rowType == RowStructType.TAG)
                        {
                            int i = tree.Rows.IndexOf(childNode);
                            UpdateTag(i);
                        }
                    }
                }
            }

            // If the rebuild produced no children, the node is collapsed again and can be expanded
            // as if for the first time.
            if (node.Children.Count == 0)
            {
                node.IsExpandedOnce = false;
                tree.SetIsExpanded(node, false);
            }
        }
    }
}
