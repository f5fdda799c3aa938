/*
 * Handles the viewer's row events: tracking the focused row, selecting text on click, removing a
 * row with its tag events, and hiding or showing system tags. Both removal paths detach the node's
 * events, pass each tag event to its tag property's Subscribe with false flags while the runtime
 * is running, dispose the event, remove the node, then refresh the system tag list and the tree.
 * The selNode field is shared, and the focus and removal handlers overwrite it. CloseDataWatcher
 * refreshes the rows before it closes the clients.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using Aga.Controls.Tree;
using Kernel;
using Kernel.Clients;
using Kernel.Helpers;
using Kernel.Tag;
using WPFHelpers;

namespace DataTreeViewer
{
    public partial class DataWatcher : IEventHandler
    {
        private void OnKeyboardFocusChanged(object sender, System.Windows.Input.KeyboardFocusChangedEventArgs e)
        {
            // Walks up from the sender to its enclosing TreeListItem; if there is none, the
            // handler stops and the selection is left unchanged.
            this.selNode = WPFHelper.GetVisualParent<TreeListItem>(sender as Visual);
            if (this.selNode is null)
                return;
            this.tree.SelectedIndex = this.tree.Rows.IndexOf(this.selNode.Node);
            // lastTagName is updated only for rows whose Tag is a RowStruct.
            if (!(this.selNode.Node.Tag is RowStruct))
                return;
            this.lastTagName = ((RowStruct)this.selNode.Node.Tag).tagName;
        }

        private void OnTextBoxMouseDown(object sender, System.Windows.Input.MouseEventArgs e)
        {
            (sender as WPFHelpers.Controls.PhiTextBox).SelectAll();
        }

        public void CloseDataWatcher()
        {
            // Blocks the calling thread for one second, then refreshes the tag rows before the
            // clients are closed.
            Thread.Sleep(1000);
            RefreshTagRows();
            CloseClients();
        }

        private void RemoveSelectedTagEvents(object sender, RoutedEventArgs e)
        {
            this.selNode = WPFHelper.GetVisualParent<TreeListItem>(sender as Visual);
            if (this.selNode is null)
                return;
            DetachNodeEvents(this.selNode.Node);
            RowStruct tag = (RowStruct)this.selNode.Node.Tag;
            if (tag.tagEvent != null && tag.tagEvent.Count > 0)
            {
                for (int index = 0; index < tag.tagEvent.Count; ++index)
                {
                    ITagEvent tagEvent = tag.tagEvent[index];
                    ITagProperty tagProperty = null;
                    // Any exception from the lookup or from Subscribe is swallowed, so the event
                    // is still disposed and the loop moves on to the next one.
                    try
                    {
                        // Vector rows resolve their property through GetDynamicVectorSize; every
                        // other row type uses GetTagProperty.
                        if (tag.rowType == RowStructType.VECTOR)
                            tagProperty = ViewerTagManager.GetDynamicVectorSize(tagEvent.Tag.ToString());
                        else
                            tagProperty = ViewerTagManager.GetTagProperty(tagEvent.Tag.ToString(), false);
                        if (!(tagProperty is null) && IsRunTimeRunning())
                            tagProperty.Subscribe(tagEvent, false, false);
                    }
                    catch (Exception)
                    {
                    }
                    ((IDisposable)tagEvent).Dispose();
                }
                // The list is emptied and set to null, so a later pass over this row finds no
                // events to release.
                tag.tagEvent.Clear();
                tag.tagEvent = null;
            }
            this.tree.Rows.Remove(this.selNode.Node);
            UpdateSystemTagList();
            this.tree.RefreshItens();
        }

        private void RefreshTagTree(object sender, RoutedEventArgs e)
        {
            bool? isChecked;
            // On a Windows runtime the manager name is upper-cased to "SYSTEMTAGS" before the tag
            // names are fetched.
            string viewerType = "SystemTags";
            if (HelpersServiceClients.IsRuntimeWindows())
                viewerType = viewerType.ToUpper();
            List<string> list = ViewerTagManager.RetrieveTagsNameByManager(viewerType, false).ToList<string>();
            if (list == null)
                return;
            if (list.Count == 0)
                return;
            // Drops from the fetched names every entry that equals a ViewerSystemTags name once
            // '@' is stripped and case is ignored. For example, "@Foo" is removed when "foo" is a
            // system tag.
            foreach (string str in TagManager.ViewerSystemTags)
            {
                string s = str;
                int startIndex = 0;
                while (startIndex < list.Count)
                {
                    string lower = list[startIndex].Replace("@", "").ToLower();
                    string strB = s.ToLower();
                    if (!lower.Equals(strB))
                    {
                        // The index advances only when nothing was removed, because RemoveAt
                        // shifts the next name into the current slot.
                        ++startIndex;
                    }
                    else
                    {
                        list.RemoveAt(startIndex);
                    }
                }
            }
            isChecked = this.cbShowHideSystemTags.IsChecked;
            // A null check state counts as unchecked and is reset to false.
            if (!isChecked.HasValue || this.cbShowHideSystemTags.IsChecked == false)
            {
                this.cbShowHideSystemTags.IsChecked = false;
                foreach (string str in list)
                {
                    TagNameFilter filter = new TagNameFilter();
                    filter.tagName = str;
                    // Keeps only the second '/' segment, so "a/b" becomes "b" and "a/b/c" also
                    // becomes "b".
                    if (filter.tagName.Contains('/'))
                        filter.tagName = filter.tagName.Split('/')[1];
                    // Takes the first row that the filter matches; names with no matching row are
                    // skipped.
                    TreeNode treeNode = this.tree.Rows.FirstOrDefault<TreeNode>(filter.MatchesName);
                    if (treeNode is null)
                        continue;
                    DetachNodeEvents(treeNode);
                    RowStruct rowStruct = (RowStruct)treeNode.Tag;
                    if (rowStruct.tagEvent != null && rowStruct.tagEvent.Count > 0)
                    {
                        for (int index = 0; index < rowStruct.tagEvent.Count; index++)
                        {
                            ITagEvent tagEvent = rowStruct.tagEvent[index];
                            ITagProperty tagProperty = null;
                            try
                            {
                                if (rowStruct.rowType == RowStructType.VECTOR)
                                    tagProperty = ViewerTagManager.GetDynamicVectorSize(tagEvent.Tag.ToString());
                                else
                                    tagProperty = ViewerTagManager.GetTagProperty(tagEvent.Tag.ToString(), false);
                                if (!(tagProperty is null) && IsRunTimeRunning())
                                    tagProperty.Subscribe(tagEvent, false, false);
                            }
                            catch (Exception)
                            {
                            }
                            ((IDisposable)tagEvent).Dispose();
                        }
                        rowStruct.tagEvent.Clear();
                        rowStruct.tagEvent = null;
                    }
                    this.tree.Rows.Remove(treeNode);
                }
            }
            else if (this.cbShowHideSystemTags.IsChecked == true)
            {
                // When the box is checked, data watcher items are loaded for the remaining names
                // and added to the tree.
                List<DataWatcherItem> dataWatcherItemList = ViewerTagManager.LoadAllTagsDataWatcher(true, false, list);
                PopulateTree(dataWatcherItemList);
            }
            // Both branches end by refreshing the system tag list and then redrawing the tree.
            UpdateSystemTagList();
            this.tree.RefreshItens();
        }
    }
}
