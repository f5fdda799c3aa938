/*
 * Starts the OPC UA client runtime. It reloads documents, takes every engine tag that matches
 * ListenerRule, subscribes each one and records the accepted ones in collectedTags. After all tags
 * are handled, each client wrapper held in GBcOuasQ96t gets subscriptions and forced reads for its
 * documents, built from itemsByDocument and nestedItems. A stop request is honoured between tags
 * through cancellationSource, and IsStartingOPCUA is set to true when startup begins.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using Kernel.Engine;
using Kernel.Helpers;
using OPCUAClientEditor;
using LibUA;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Kernel.Tag;

#endregion

namespace OPCUAClientEngine
{
    public partial class OPCUAClientEngine : AbstractEngine
    {
        private void RunEngineLoop()
        {
            try
            {
                IsStartingOPCUA = true;

                ReloadDocuments();

                var mytags = TagManager.RetrieveEngineTags(ListenerRule);

                for (var tagPos = 0; tagPos < mytags.Count; tagPos++)
                {
                    ThrowIfStopRequested();

                    var mytag = mytags[tagPos] as ITag;

                    if (mytag == null)
                    {
                        continue;
                    }

                    // Items containing '#' use the overload taking a flag and the item string, and
                    // its result is ignored, so such tags are always collected. The other path
                    // skips the tag when SubscribeTag returns false.
                    if (mytag.CommUri.Item.Contains("#"))
                    {
                        SubscribeTag(mytag, true, mytag.CommUri.Item);
                    }
                    else
                    {
                        if (!SubscribeTag(mytag, mytag.CommUri)) continue;
                    }

                    // Only tags that are non-null and were not rejected by the CommUri overload
                    // reach this point.
                    lock (collectedTags)
                    {
                        collectedTags.Add(mytag);
                    }
                }

                // Client subscriptions run only after the whole tag loop, so each client receives
                // all of its documents' items at once.
                lock (GBcOuasQ96t)
                {
                    foreach (var client in GBcOuasQ96t.Values)
                    {
                        SubscribeClientItems(client);
                    }
                }

                IsStartingOPCUA = false;

                RuntimeLogger.Log(LogLevel.MessageSeverity.ERROR, Kernel.Messages.RuntimeSource.CORE,
                    string.Format(StringTable.StartedEngine, "OPC UA Client"));
            }
            catch (OperationCanceledException)
            {
                IsStartingOPCUA = false;
            }

            // This runs after both normal completion and cancellation, so later
            // ThrowIfStopRequested calls return without checking.
            cancellationSource = null;
        }

        /// <summary>
        /// Returns quietly when there is no cancellation source. Otherwise it throws
        /// OperationCanceledException once cancellation is requested, which RunEngineLoop catches
        /// to end startup.
        /// </summary>
        private void ThrowIfStopRequested()
        {
            if (cancellationSource == null)
            {
                return;
            }

            if (cancellationSource.Token.IsCancellationRequested)
            {
                cancellationSource.Token.ThrowIfCancellationRequested();
            }
        }

        /// <summary>
        /// Skips read-only documents. For the others, items are grouped by tag, registered as
        /// monitored and subscribed, and nested items are grouped by key and force-read. KeepAlive
        /// is called only if at least one document produced either kind.
        /// </summary>
        private void SubscribeClientItems(SVClientUaWrapper client)
        {
            var cng = client.GetDocName();
            bool flag = false;

            foreach (var doc in cng)
            {
                if (client.DocsReadOnly.Contains(doc))
                {
                    continue;
                }

                if (itemsByDocument.ContainsKey(doc))
                {
                    var list = itemsByDocument[doc];
                    var taglist = new Dictionary<ITag, string>();

                    foreach (var tag in list)
                    {
                        // A repeated tag keeps its last ItemName. For example, entries (T1,"a")
                        // and (T1,"b") give {T1:"b"}.
                        if (taglist.ContainsKey(tag.Tag))
                        {
                            taglist[tag.Tag] = tag.ItemName;
                        }
                        else
                        {
                            taglist.Add(tag.Tag, tag.ItemName);
                        }
                    }

                    client.AddTagsMonitored(taglist.Keys.ToList());

                    client.Subscribe(taglist);

                    flag = true;
                }

                // The lock on nestedItems is held until ForceRead returns.
                lock (nestedItems)
                {
                    if (nestedItems.ContainsKey(doc))
                    {
                        var keyids = nestedItems[doc];
                        var testkeyids = new Dictionary<int, List<ITag>>();
                        // Entries sharing a key merge into one tag list without duplicates. For
                        // example, key 3 with [A,B] and key 3 with [B,C] yield 3:[A,B,C].
                        foreach (var id in keyids)
                        {
                            List<ITag> in_keyid;
                            if (testkeyids.ContainsKey(id.Key))
                            {
                                in_keyid = testkeyids[id.Key];
                            }
                            else
                            {
                                in_keyid = new List<ITag>();
                                testkeyids.Add(id.Key, in_keyid);
                            }

                            foreach (var it in id.Value)
                            {
                                if (!in_keyid.Contains(it.Tag))
                                {
                                    in_keyid.Add(it.Tag);
                                }
                            }
                        }

                        client.ForceRead(testkeyids);

                        flag = true;
                    }
                }
            }

            if (flag)
            {
                client.KeepAlive();
            }
        }
    }
}
