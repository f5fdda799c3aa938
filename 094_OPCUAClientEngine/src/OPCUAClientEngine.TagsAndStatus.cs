/*
 * Registers and unregisters runtime tags against OPC UA documents and keeps per-channel driver
 * status tags updated. SubscribeTag resolves the tag's group through FindDocument and files an
 * OPCUAItem in one of two stores: itemsByDocument for read type 0, or ItemsByNodeAndId keyed by
 * group and then read interval. Lists in either store are created on first use. UnsubscribeTag
 * scans both stores, switching off each matching item's subscription and dropping the tag from the
 * channel's client wrapper. RegisterStatusTags creates one DriverStatus per channel name, and
 * UpdateStatus forwards values to it under a lock on driverStatuses.
 */
using System.Collections.Generic;
using System.Linq;
using Editors;
using Kernel;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using Kernel.Messages;
using Kernel.Tag;
using LibUA;
using OPCUAClientEditor;

namespace OPCUAClientEngine
{
    public partial class OPCUAClientEngine : AbstractEngine
    {
        #region Add/remove variables
        
        /// <summary>
        /// Returns false when the URI is not OPC UA, or its document is missing or has Enable set
        /// to "FALSE". Otherwise it returns true, even when an equal item was already stored.
        /// </summary>
        private bool SubscribeTag(ITag tag, ICommURI uri)
        {
            var oldItemDictionary = new List<OPCUAItem>();
            var nodesDictionary = new Dictionary<int, List<OPCUAItem>>();
            string group;
            string channelName;
            OPCUAItem item;

            if (uri.Server != ServerType.OpcUA.ToString()) // Only OPCUA
                return false;

            var document = FindDocument(uri);

            if (document == null || document.Enable == "FALSE")
                return false;

            group = document.FullNameDocument;

            // Read type 0 keeps a flat list per document. Any other read type buckets items by
            // ReadInterval, so a document read every 1000 lands in ItemsByNodeAndId[group][1000].
            // Only that second store is locked here.
            if (document.ReadType == 0)
            {
                if (itemsByDocument.ContainsKey(group))
                    oldItemDictionary = itemsByDocument[group];
                else
                {
                    oldItemDictionary = new List<OPCUAItem>();
                    itemsByDocument.Add(group, oldItemDictionary);
                }
            }
            else
            {
                lock (ItemsByNodeAndId)
                {
                    if (ItemsByNodeAndId.ContainsKey(group))
                    {
                        nodesDictionary = ItemsByNodeAndId[group];

                        if (nodesDictionary.ContainsKey(document.ReadInterval))
                            oldItemDictionary = nodesDictionary[document.ReadInterval];
                        else
                        {
                            oldItemDictionary = new List<OPCUAItem>();
                            nodesDictionary.Add(document.ReadInterval, oldItemDictionary);
                        }
                    }
                    else
                    {
                        nodesDictionary = new Dictionary<int, List<OPCUAItem>>();
                        oldItemDictionary = new List<OPCUAItem>();
                        nodesDictionary.Add(document.ReadInterval, oldItemDictionary);
                        ItemsByNodeAndId.Add(group, nodesDictionary);
                    }
                }
            }

            channelName = document.GetChannelName(false);

            // The tag is marked NotConnected only when a wrapper exists for the channel and
            // reports itself disconnected. Without a wrapper, the quality is left untouched.
            if (clientWrappers.ContainsKey(channelName) && !clientWrappers[channelName].IsConnected())
                tag.Quality.Value = (int)EnumQuality.NotConnected;

            item = new OPCUAItem(tag, uri.Item);

            // Duplicates are found through OPCUAItem equality and are neither subscribed nor added
            // again.
            if (!oldItemDictionary.Contains(item))
            {
                // With the default Action the item is stored but no subscription is started.
                if (document.Action != default(Actions))
                    item.Subscribe(this, document, true);

                oldItemDictionary.Add(item);
            }

            return true;
        }


        /// <summary>
        /// Removes every item whose Tag is this same tag instance from both stores. Returns true if
        /// at least one item was removed.
        /// </summary>
        private bool UnsubscribeTag(ITag tag)
        {
            string group;
            var removed = false;

            foreach (var pair in itemsByDocument)
            {
                // Keys are upper-cased before the lookup in documents, matching the upper-case
                // lookup in FindDocument.
                group = pair.Key.ToUpper();

                var itemDictionary = pair.Value;
                var tagJob = itemDictionary.FirstOrDefault(x => x.Tag == tag);

                // The list is queried again after each removal, so several items for one tag are
                // all removed. If the document is not found, the loop breaks and the item stays in
                // the list.
                while (tagJob != null)
                {
                    if (!documents.TryGetValue(group, out var opcUaDocument))
                        break;

                    // The subscription is switched off and child subscriptions released before the
                    // item leaves the list.
                    tagJob.Subscribe(this, opcUaDocument, false);
                    tagJob.UnsubscribeChild();
                    itemDictionary.Remove(tagJob);

                    var channelName = opcUaDocument.GetChannelName(false);

                    // Also removes the tag from the wrapper's monitored set, so it is not
                    // subscribed again.
                    if (clientWrappers.TryGetValue(channelName, out var value))
                        value.RemoveTagMonitored(tagJob.Tag); // prevent subscribe again.

                    removed = true;
                    tagJob = itemDictionary.FirstOrDefault(x => x.Tag == tag);
                }
            }

            // Documents with a non-zero read type keep their items per read interval.
            lock (ItemsByNodeAndId)
            {
                foreach (var pair in ItemsByNodeAndId)
                {
                    // Groups with no matching document are skipped, and their items are left in
                    // place.
                    if (!documents.TryGetValue(pair.Key.ToUpper(), out var opcUaDocument))
                        continue;

                    foreach (var itemDictionary in pair.Value.Values)
                    {
                        var tagJob = itemDictionary.FirstOrDefault(x => x.Tag == tag);

                        while (tagJob != null)
                        {
                            tagJob.Subscribe(this, opcUaDocument, false);
                            tagJob.UnsubscribeChild();
                            itemDictionary.Remove(tagJob);

                            if (clientWrappers.TryGetValue(opcUaDocument.GetChannelName(false), out var value))
                                value.RemoveTagMonitored(tagJob.Tag);

                            removed = true;
                            tagJob = itemDictionary.FirstOrDefault(x => x.Tag == tag);
                        }
                    }
                }
            }

            return removed;
        }
        #endregion

        /// <summary>
        /// Returns null when the compiled group name is empty or no document is stored under its
        /// upper-case form.
        /// </summary>
        private OPCUADocument FindDocument(ICommURI uri)
        {
            string fullName;

            fullName = Paths.ReturnCompiledGroupName(uri.Group, WatchedDirectory);

            if (string.IsNullOrEmpty(fullName))
                return null;

            // Documents are keyed by upper-case full name, so the lookup ignores the case of the
            // group path.
            return !documents.ContainsKey(fullName.ToUpper()) ? null : documents[fullName.ToUpper()];
        }


        private void UpdateStatus(OPCUADocument doc, int value, int quality)
        {
            string fullName;

            if (doc == null)
                return;

            // Status is tracked per channel name, so documents sharing a channel update the same
            // DriverStatus.
            fullName = doc.GetChannelName(false);

            UpdateDriverStatus(fullName, doc, value, quality);
        }
        private void UpdateDriverStatus(string key, IDriverAsDeviceDocument document, int value, int quality)
        {

            DriverStatus statistics;

            if (driverStatuses == null)
                return;

            if (string.IsNullOrEmpty(key))
                return;

            lock (driverStatuses)
            {
                // A channel with no registered DriverStatus is ignored, so updates for documents
                // without status tags do nothing.
                if (!driverStatuses.TryGetValue(key, out statistics))
                    return;
                statistics?.UpdateStatusTag(value, quality, document);
            }
        }

        /// <summary>
        /// Each non-empty status name is looked up in TagManager. A DriverStatus is created only
        /// when at least one of Status, StatusRead or StatusWrite is set.
        /// </summary>
        private void RegisterStatusTags(OPCUADocument doc)
        {
            string driver;
            DriverStatus status;

            if (doc == null)
                return;

            driver = doc.GetChannelName(false);

            if (!string.IsNullOrEmpty(doc.Status))
                TagManager.GetRuntimeTagFromTagName(doc.Status);

            if (!string.IsNullOrEmpty(doc.StatusRead))
                TagManager.GetRuntimeTagFromTagName(doc.StatusRead);

            if (!string.IsNullOrEmpty(doc.StatusWrite))
                TagManager.GetRuntimeTagFromTagName(doc.StatusWrite);

            if (string.IsNullOrEmpty(doc.Status) && string.IsNullOrEmpty(doc.StatusRead) && string.IsNullOrEmpty(doc.StatusWrite))
                return;

            // An existing DriverStatus for the channel is reused rather than replaced.
            if (!driverStatuses.TryGetValue(driver, out status))
            {
                status = new DriverStatus();
                
                driverStatuses.Add(driver, status);
            }

            status.AddStatusTag(doc.Status, doc);
        }
    }
}
