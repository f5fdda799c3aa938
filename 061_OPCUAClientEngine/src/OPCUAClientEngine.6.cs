/*
 * Registers and removes tag subscriptions for the OPC UA client engine, and writes quality values
 * onto a document's driver status tags. SubscribeTag finds the tag's document through
 * FindDocument. It files an OPCUAItem either in a per-document list (ReadType 0) or in a
 * per-document, per-read-interval list, and subscribes the item when the document has an action.
 * UnsubscribeTag walks both stores, unsubscribing and removing every item for the tag and dropping
 * the tag from the client keyed by "Target:Port". SetDocumentStatus hands off to
 * SetDriverTagValues, which writes one quality into the chosen status tags under a lock on
 * driverStatuses.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Editors;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using Kernel.Tag;
using LibUA;
using OPCUAClientEditor;

namespace OPCUAClientEngine
{
    public partial class OPCUAClientEngine : AbstractEngine
    {
        /// <summary>
        /// Returns false when the URI is not a UA server, or its document is missing or disabled.
        /// Returns true once the tag is filed, including when an equal item is already present.
        /// </summary>
        private bool SubscribeTag(ITag i, ICommURI o)
        {
            if (o.Server != ServerType.UA.ToString())
                return false;

            OPCUADocument dev = FindDocument(o);
            if (dev == null)
                return false;

            if (dev.Enable == "FALSE")
                return false;

            string key = dev.Name;

            List<OPCUAItem> ltOpcMonitoredItems;

            // ReadType 0 keeps one list per document name. Any other read type keeps a list per
            // read interval inside that document's entry in nestedItems.
            if (dev.ReadType == 0)
            {
                if (itemsByDocument.ContainsKey(key))
                    ltOpcMonitoredItems = itemsByDocument[key];
                else
                {
                    ltOpcMonitoredItems = new List<OPCUAItem>();
                    itemsByDocument.Add(key, ltOpcMonitoredItems);
                }
            }
            else
            {
                try
                {
                    // nestedItems is locked for the lookup-or-create, so two callers cannot both
                    // add the same document key. UnsubscribeTag takes the same lock.
                    Monitor.Enter(nestedItems);

                    if (nestedItems.ContainsKey(key))
                    {
                        Dictionary<int, List<OPCUAItem>> dict = nestedItems[key];

                        if (dict.ContainsKey(dev.ReadInterval))
                            ltOpcMonitoredItems = dict[dev.ReadInterval];
                        else
                        {
                            ltOpcMonitoredItems = new List<OPCUAItem>();
                            dict.Add(dev.ReadInterval, ltOpcMonitoredItems);
                        }
                    }
                    else
                    {
                        ltOpcMonitoredItems = new List<OPCUAItem>();
                        Dictionary<int, List<OPCUAItem>> dict = new Dictionary<int, List<OPCUAItem>>();
                        dict.Add(dev.ReadInterval, ltOpcMonitoredItems);
                        nestedItems.Add(key, dict);
                    }
                }
                finally
                {
                    Monitor.Exit(nestedItems);
                }
            }

            string svname = dev.Target + ":" + dev.Port;

            // The quality is set to 8 only when a client for this Target:Port exists and reports
            // it is not connected. With no client entry, the quality is left alone.
            if (GBcOuasQ96t.ContainsKey(svname) && !GBcOuasQ96t[svname].IsConnected())
                i.Quality.Value = 8;

            OPCUAItem it = new OPCUAItem(i, o.Item);

            // Contains uses OPCUAItem equality, so a repeated subscribe of the same tag and item
            // neither subscribes twice nor adds a duplicate.
            if (ltOpcMonitoredItems.Contains(it))
                return true;

            // With Actions.NONE, the item is still listed but no subscription is made.
            if (dev.Action != Actions.NONE)
                it.Subscribe(this, dev, true);

            ltOpcMonitoredItems.Add(it);

            return true;
        }

        /// <summary>
        /// Returns true if at least one item for the tag was removed from either store.
        /// </summary>
        private bool UnsubscribeTag(ITag i)
        {
            bool bEliminado = false;

            foreach (var kvp in itemsByDocument)
            {
                // The dictionary key is upper-cased because documents is looked up by upper-case
                // name, as FindDocument does.
                string key = kvp.Key.ToUpper();

                List<OPCUAItem> ltMonitoredItems = kvp.Value;

                OPCUAItem item = ltMonitoredItems.FirstOrDefault((x) => x.Tag == i);

                // The search is repeated after each removal so every entry for the same tag is
                // taken out. If the document is no longer in documents, the loop stops and that
                // list is left as it is.
                while (item != null)
                {
                    OPCUADocument dev;

                    if (documents.TryGetValue(key, out dev))
                    {
                        item.Subscribe(this, dev, false);

                        item.UnsubscribeChild();

                        ltMonitoredItems.Remove(item);

                        string svname = dev.Target + ":" + dev.Port;

                        SVClientUaWrapper client;

                        if (GBcOuasQ96t.TryGetValue(svname, out client))
                            client.RemoveTagMonitored(item.Tag);

                        bEliminado = true;
                    }
                    else
                        break;

                    item = ltMonitoredItems.FirstOrDefault((x) => x.Tag == i);
                }
            }

            lock (nestedItems)
            {
                foreach (var kvp in nestedItems)
                {
                    string key = kvp.Key.ToUpper();

                    OPCUADocument dev;

                    // Interval lists whose document is no longer in documents are skipped
                    // entirely.
                    if (!documents.TryGetValue(key, out dev))
                        continue;

                    foreach (List<OPCUAItem> ltMonitoredItems in kvp.Value.Values)
                    {
                        OPCUAItem item = ltMonitoredItems.FirstOrDefault((x) => x.Tag == i);

                        while (item != null)
                        {
                            item.Subscribe(this, dev, false);

                            item.UnsubscribeChild();

                            ltMonitoredItems.Remove(item);

                            string svname = dev.Target + ":" + dev.Port;

                            SVClientUaWrapper client;

                            if (GBcOuasQ96t.TryGetValue(svname, out client))
                                client.RemoveTagMonitored(item.Tag);

                            bEliminado = true;

                            item = ltMonitoredItems.FirstOrDefault((x) => x.Tag == i);
                        }
                    }
                }
            }

            return bEliminado;
        }

        private OPCUADocument FindDocument(ICommURI o)
        {
            // An empty or null compiled group name gives null rather than a failed lookup.
            string groupName = Paths.ReturnCompiledGroupName(o.Group, WatchedDirectory);
            if (string.IsNullOrEmpty(groupName))
                return null;
            if (!documents.ContainsKey(groupName.ToUpper()))
                return null;

            return documents[groupName.ToUpper()];
        }


        private void SetDocumentStatus(OPCUADocument dev, int quality, int iStatusTypeToChange)
        {
            if (dev == null)
                return;

            string key = dev.Name;

            SetDriverTagValues(key, quality, iStatusTypeToChange);
        }

        /// <summary>
        /// iStatusTypeToChange selects the tags: 0 means all, 1 means read, 2 means write. Any
        /// other value changes nothing. For example, quality 0 with type 2 sets every StatusWrite
        /// tag's value to 0.
        /// </summary>
        private void SetDriverTagValues(string key, int quality, int iStatusTypeToChange)
        {
            DriverStatus devStatus;
            List<ITag> oStatus;

            // A null or empty key, a missing driverStatuses, or an unknown key returns without
            // writing anything.
            if (string.IsNullOrEmpty(key) || driverStatuses == null)
                return;

            lock (driverStatuses)
            {
                if (!driverStatuses.TryGetValue(key, out devStatus))
                    return;

                switch (iStatusTypeToChange)
                {
                    case 0: //all
                        oStatus = devStatus.Status;
                        break;
                    case 1: //only read
                        oStatus = devStatus.StatusRead;
                        break;
                    case 2: //only write
                        oStatus = devStatus.StatusWrite;
                        break;
                    default:
                        oStatus = null;
                        break;
                }

                if(oStatus!=null)
                    foreach (var pair in oStatus)
                    {
                        pair.Value.Value = quality;
                    }
            }
        }
    }
}
