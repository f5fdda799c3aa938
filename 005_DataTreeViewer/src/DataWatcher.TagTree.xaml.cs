/*
 * Builds and refreshes the watcher's tag tree from tag lists loaded by ViewerTagManager.
 * PopulateTree joins each tag with its properties and dynamic vector size, keyed by upper-cased
 * name. It then adds one child row per name and subscribes that row to change events.
 * RefreshTagTree reloads only the tags already shown at zero level, while the reload button loads
 * the full list; both call RefreshTagRows before PopulateTree. IsRunTimeRunning separately caches
 * the process named "RunTime" in a shared static field.
 */
using Aga.Controls.Tree;
using Editors;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Tag;
using ServiceCommonTypes;
using ServiceCommonTypes.Tags;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Serialization;

namespace DataTreeViewer
{
    /// <summary>
    /// Interaction logic for DataWatcher.xaml
    /// </summary>
    public partial class DataWatcher : UserControl, IEventHandler
    {
        #region UI functions...

        /// <summary>
        /// Reports whether a process named "RunTime" is alive and caches it in the static
        /// helperProcess. The check is repeated inside syncLock, so threads racing here do one
        /// lookup when the cached process is null or has exited. If no process is found, the cache
        /// becomes null and the result is false.
        /// </summary>
        private static bool IsRunTimeRunning()
        {
            if (helperProcess != null && !helperProcess.HasExited)
                return true;

            lock (syncLock)
            {
                if (helperProcess != null && !helperProcess.HasExited)
                    return true;

                // If several processes share the name, only the first one returned is cached.
                Process[] processes = Process.GetProcessesByName("RunTime");
                if (processes != null && processes.Length != 0)
                    helperProcess = processes[0];
                else
                    helperProcess = (Process)null;
            }

            if (helperProcess == null)
            {
                return false;
            }
            return !helperProcess.HasExited;
        }

        /// <summary>
        /// Rebuilds the tree from the tags that are now listed at zero level, so a refresh keeps
        /// the same set of tags rather than showing every loaded tag.
        /// </summary>
        private void RefreshTagTree()
        {
            if (tree.Rows.Count == 0 || tree.Rows.Count == 1)
                return;

            List<DataWatcherItem> allTags = ViewerTagManager.LoadAllTagsDataWatcher(true, true, (List<string>)null);
            List<DataWatcherItem> watchedTags = new List<DataWatcherItem>();

            foreach (TreeNode node in tree.Rows)
            {
                // The cast expects every row's Tag to be a RowStruct; only zero-level rows with a
                // name are carried over.
                RowStruct row = (RowStruct)node.Tag;
                if (!row.IsZeroLevel)
                    continue;
                if (string.IsNullOrEmpty(row.tagName))
                    continue;

                string tagName = row.tagName;
                // A leading '@' is removed before matching, so a row named "@Pump1" matches the
                // loaded tag "Pump1". The match is exact and case-sensitive, and rows with no
                // matching loaded tag are dropped.
                if (tagName.StartsWith('@'))
                    tagName = tagName.Substring(1);

                DataWatcherItem item = allTags.FirstOrDefault(candidate => candidate.TagName == tagName);
                if (item != null)
                {
                    watchedTags.Add(item);
                }
            }

            // The watched list is read from the rows before RefreshTagRows runs on them.
            RefreshTagRows();
            PopulateTree(watchedTags);
        }

        private void OnReloadClick(object watcher, RoutedEventArgs e)
        {
            // Unlike RefreshTagTree, this passes false as the first argument and shows every
            // loaded tag.
            List<DataWatcherItem> items = Kernel.Tag.ViewerTagManager.LoadAllTagsDataWatcher(false, true, (List<string>)null);
            RefreshTagRows();
            PopulateTree(items);
        }

        /// <summary>
        /// A null list leaves the tree untouched. tree.Rows must hold at least one row, because its
        /// last row is used as the parent.
        /// </summary>
        private void PopulateTree(List<DataWatcherItem> items)
        {
            if (items == null)
                return;
            // Keyed by upper-cased name, so items that differ only in case collapse to the last
            // one, and rows are added in sorted key order.
            SortedDictionary<string, DataWatcherItemRT> itemsByName = new();
            List<string> propertyKeys = new();
            foreach (DataWatcherItem item in items)
            {
                string tagName = item.TagName;
                DataWatcherItemRT itemRT = new DataWatcherItemRT(item.TagName, item.RowType, item.Type, item.Index);
                if (item.RowType == RowStructType.TAG)
                {
                    // Tag items request three properties as "name;index", e.g. "Pump1;4".
                    // Vectors and structures request none.
                    propertyKeys.Add(tagName + ";" + 4.ToString());
                    propertyKeys.Add(tagName + ";" + 3.ToString());
                    propertyKeys.Add(tagName + ";" + 0.ToString());
                }
                else
                {
                    // For vectors and structures, the Index column shows the index and type in
                    // braces. An Index of "2" with Type "INT" gives "{ 2, INT }", and an empty
                    // Index gives "{ INT }".
                    string index = item.Index;
                    if (!string.IsNullOrEmpty(index))
                        index += ", ";
                    index += item.Type;
                    index = "{ " + index + " }";
                    itemRT.Index = index;
                }

                itemsByName[tagName.ToUpper()] = itemRT;
            }

            // Returned keys are matched by upper-cased name, so the lookup ignores case.
            // Properties whose Index is not quality, timestamp or value are skipped, and a later
            // property with the same name and index overwrites an earlier one.
            Dictionary<TagKey, ITagProperty> properties = Kernel.Tag.ViewerTagManager.GetTagsProperties(propertyKeys);
            if (properties != null)
                foreach (KeyValuePair<TagKey, ITagProperty> pair in properties)
                {
                    string name = pair.Key.Name;
                    DataWatcherItemRT target;
                    if (name != null && itemsByName.TryGetValue(name.ToUpper(), out target))
                    {
                        ITagProperty property = pair.Value;
                        switch ((PropArrayNames)property.Index)
                        {
                            case PropArrayNames.quality:
                                target.TagQuality = property;
                                continue;
                            case PropArrayNames.timestamp:
                                target.TagTimestamp = property;
                                continue;
                            case PropArrayNames.value:
                                target.TagValue = property;
                                continue;

                            default:
                                continue;
                        }
                    }
                }

            // Only the first size property for each name is kept, because TagSize1 is set only
            // while it is still null. Entries whose Tag is not a TagKey are ignored.
            List<ITagProperty> vectorSizes = Kernel.Tag.ViewerTagManager.SubscribeDynamicVectorsSizes(true, false);
            if (vectorSizes != null)
                foreach (ITagProperty sizeProperty in vectorSizes)
                {
                    TagKey key = sizeProperty.Tag as TagKey;
                    if (key != null)
                    {
                        string name = key.Name;
                        DataWatcherItemRT target;
                        if (name != null && itemsByName.TryGetValue(name.ToUpper(), out target) && target.TagSize1 == null)
                            target.TagSize1 = sizeProperty;
                    }
                }

            foreach (DataWatcherItemRT itemRT in itemsByName.Values)
            {
                // The parent is read again on each pass as whichever row is last in tree.Rows at
                // that moment.
                TreeNode parentNode = (TreeNode)tree.Rows[tree.Rows.Count - 1];
                // A row gets value, quality and timestamp text only when all three properties were
                // returned. Otherwise an item with a size property gets a row bound to that size,
                // and anything else gets a row with no data object.
                if (itemRT.TagValue != null && itemRT.TagQuality != null && itemRT.TagTimestamp != null)
                {
                    // Tag rows pass level 0, whereas the other rows pass their RowType as an int.
                    RowStruct valueRow = tree.AddChildren(parentNode, itemRT.TagName, (object)itemRT.TagValue, 0, itemRT.TagValue.Type.ToString(), itemRT.TagValue.ValueString, itemRT.TagQuality.ValueString, itemRT.TagTimestamp.ValueString).Tag as RowStruct;
                    if (valueRow != null)
                        AttachTagEvents(valueRow, itemRT);
                }
                else if (itemRT.TagSize1 != null)
                {
                    RowStruct sizeRow = tree.AddChildren(parentNode, itemRT.TagName, (object)itemRT.TagSize1, (int)itemRT.RowType, itemRT.Type, itemRT.Index, "", "").Tag as RowStruct;
                    if (sizeRow != null)
                        SubscribeTagEvents(sizeRow, itemRT);
                }
                else
                {
                    tree.AddChildren(parentNode, itemRT.TagName, (object)null, (int)itemRT.RowType, itemRT.Type, itemRT.Index, "", "");
                }
            }

        }

        #endregion

        /// <summary>
        /// Subscribes the row to value, quality and timestamp changes, in that order, and skips any
        /// property that is null. Each event carries the row in Info and this control as its
        /// handler, so the handler receives the row through Info. Any list already in row.tagEvent
        /// is replaced, not extended.
        /// </summary>
        private void AttachTagEvents(RowStruct row, DataWatcherItemRT rt)
        {
            if (row == null) return;
            if (rt == null) return;
            row.tagEvent = new List<ITagEvent>();
            ITagProperty value = rt.TagValue;
            ITagProperty quality = rt.TagQuality;
            ITagProperty timestamp = rt.TagTimestamp;
            ITagEvent tagEvent;
            if (value != null)
            {
                tagEvent = (ITagEvent)tagEngine.CreateEvent(EngEventType.Simple, TagEventType.Asynchronous);
                tagEvent.Handler = this;
                tagEvent.Info = row;
                tagEvent.Tag = value.Tag;
                value.Subscribe((IEvent)tagEvent, true, false);
                row.tagEvent.Add(tagEvent);
            }

            if (quality != null)
            {
                tagEvent = (ITagEvent)tagEngine.CreateEvent(EngEventType.Simple, TagEventType.Asynchronous);
                tagEvent.Handler = (IEventHandler)this;
                tagEvent.Info = (object)row;
                tagEvent.Tag = quality.Tag;
                quality.Subscribe((IEvent)tagEvent, true, false);
                row.tagEvent.Add(tagEvent);
            }

            // A null timestamp ends the method, keeping whatever value and quality subscriptions
            // were already made.
            if (timestamp == null) return;
            tagEvent = (ITagEvent)tagEngine.CreateEvent(EngEventType.Simple, TagEventType.Asynchronous);
            tagEvent.Handler = (IEventHandler)this;
            tagEvent.Info = (object)row;
            tagEvent.Tag = timestamp.Tag;
            timestamp.Subscribe((IEvent)tagEvent, true, false);
            row.tagEvent.Add(tagEvent);
        }
    }
}
