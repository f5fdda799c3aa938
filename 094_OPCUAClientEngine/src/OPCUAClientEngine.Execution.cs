/*
 * Starts the OPC UA client side of the engine. It starts the clients, then subscribes each engine
 * tag returned by the tag manager, and records the successful ones in EngineTags under a lock. It
 * then locks clientWrappers and has each client subscribe its document items and force-read its
 * node items. A client gets a keep-alive once any document was handled for it. Cancellation is
 * polled between tags through cancellationSource. A cancelled start ends early with
 * IsStartingOPCUA cleared, and in both outcomes cancellationSource is reset to null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ConfigSuite.ProjectSettings;
using ConfigSuite.Internationalization;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Tag;
using Kernel.Engine;
using LibUA;

namespace OPCUAClientEngine
{
    public partial class OPCUAClientEngine : AbstractEngine
    {
        private void ExecuteEngine()
        {
		int i = default;
		ITag tag = default;
		bool lockTaken = default;
		List<ITag> engineTags = default;
		SVClientUaWrapper client = default;
		IList<ITypeString> typeStrings = default;
		Dictionary<string, SVClientUaWrapper>.ValueCollection.Enumerator clientEnumerator = default;
		Dictionary<string, SVClientUaWrapper> clients = default;
		try
		{
			IsStartingOPCUA = true;
			StartClients();
			typeStrings = TagManager.RetrieveEngineTags(ListenerRule);
			for (i = 0; i < typeStrings.Count; i++)
			{
				CheckCancellation();
				tag = typeStrings[i] as ITag;
				if (tag == null)
				{
					continue;
				}
				// Items containing "#" go through the three-argument SubscribeTag overload and are
				// never added to EngineTags, whatever that call returns.
				if (tag.CommUri.Item.Contains("#"))
				{
					SubscribeTag(tag, true, tag.CommUri.Item);
					continue;
				}
				if (!SubscribeTag(tag, tag.CommUri))
				{
					continue;
				}
				lockTaken = false;
				try
				{
					// The assignment inside Monitor.Enter captures the exact object locked, so the
					// finally releases that same instance even if EngineTags is reassigned
					// meanwhile.
					Monitor.Enter(engineTags = EngineTags, ref lockTaken);
					EngineTags.Add(tag);
				}
				finally
				{
					if (lockTaken)
					{
						Monitor.Exit(engineTags);
					}
				}
			}
			lockTaken = false;
			try
			{
				// The lock is held for the whole enumeration so the dictionary cannot change under
				// the enumerator. All the client subscription calls therefore run while holding
				// it.
				Monitor.Enter(clients = clientWrappers, ref lockTaken);
				clientEnumerator = clientWrappers.Values.GetEnumerator();
				try
				{
					while (clientEnumerator.MoveNext())
					{
						client = clientEnumerator.Current;
						SubscribeClientItems(client);
					}
				}
				finally
				{
					clientEnumerator.Dispose();
				}
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(clients);
				}
			}
			// Reached only when no cancellation occurred; a cancelled start clears IsStartingOPCUA
			// in the handler below.
			IsStartingOPCUA = false;
			RuntimeLogger.Log(LogLevel.MessageSeverity.Debug, RuntimeSource.OPCUA_Client, string.Format(StringTable.StartedEngine, "OPC UA Client"));
		}
		catch (OperationCanceledException)
		{
			IsStartingOPCUA = false;
		}
		// Runs after both a normal finish and a cancellation. Any other exception propagates
		// before reaching here, leaving the source and IsStartingOPCUA as they were.
		cancellationSource = null;
        }

		/// <summary>
		/// Throws OperationCanceledException only when a source exists and cancellation has been
		/// requested. With a null source the start loop cannot be interrupted.
		/// </summary>
		private void CheckCancellation()
		{
			if (cancellationSource != null)
			{
				CancellationToken token = cancellationSource.Token;
				if (token.IsCancellationRequested)
				{
					token.ThrowIfCancellationRequested();
				}
			}
		}

		/// <summary>
		/// Per document, subscribes the tags from itemsByDocument and force-reads the tags grouped
		/// by id from ItemsByNodeAndId. Documents listed in DocsReadOnly are skipped entirely.
		/// </summary>
		private void SubscribeClientItems(SVClientUaWrapper cui)
		{
			List<OPCUAItem> documentItems = default;
			Dictionary<string, Dictionary<int, List<OPCUAItem>>> itemsByNodeLock = default;
            bool lockTaken = false;
            bool subscribed = false;
			Dictionary<ITag, string> tagsToSubscribe = default;
            foreach (string documentName in cui.GetDocName())
            {
                if (cui.DocsReadOnly.Contains(documentName))
                {
                    continue;
                }
                if (itemsByDocument.ContainsKey(documentName))
                {
                    documentItems = itemsByDocument[documentName];
                    tagsToSubscribe = new Dictionary<ITag, string>();
                    // A tag appearing in several items keeps the name of the last one. For
                    // example, items (T,"a") then (T,"b") map T to "b".
                    foreach (OPCUAItem documentItem in documentItems)
                    {
                        if (!tagsToSubscribe.ContainsKey(documentItem.Tag))
                        {
                            tagsToSubscribe.Add(documentItem.Tag, documentItem.ItemName);
                            continue;
                        }
                        tagsToSubscribe[documentItem.Tag] = documentItem.ItemName;
                    }
                    // The monitored-tag list is registered before Subscribe is called with the
                    // same tag set.
                    cui.AddTagsMonitored(tagsToSubscribe.Keys.ToList());
                    cui.Subscribe(tagsToSubscribe, documentName);
                    subscribed = true;
                }
                lockTaken = false;
                try
                {
                    // ItemsByNodeAndId is locked per document, only around building the id groups
                    // and the ForceRead call.
                    Monitor.Enter(itemsByNodeLock = ItemsByNodeAndId, ref lockTaken);
                    if (ItemsByNodeAndId.ContainsKey(documentName))
                    {
                        Dictionary<int, List<OPCUAItem>> itemsById = ItemsByNodeAndId[documentName];
                        List<ITag> tagsOfId;
                        Dictionary<int, List<ITag>> tagsById = new Dictionary<int, List<ITag>>();
                        foreach (KeyValuePair<int, List<OPCUAItem>> item in itemsById)
                        {
                            if (!tagsById.ContainsKey(item.Key))
                            {
                                tagsOfId = new List<ITag>();
                                tagsById.Add(item.Key, tagsOfId);
                            }
                            else
                            {
                                tagsOfId = tagsById[item.Key];
                            }
                            // Duplicate tags within one id are dropped. For example, id 3 holding
                            // items for T, T, U yields [T, U].
                            foreach (OPCUAItem opcItem in item.Value)
                            {
                                if (!tagsOfId.Contains(opcItem.Tag))
                                {
                                    tagsOfId.Add(opcItem.Tag);
                                }
                            }
                        }
                        cui.ForceRead(tagsById);
                        subscribed = true;
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(itemsByNodeLock);
                    }
                }
            }
            // KeepAlive is sent once per client, after all documents, and only if at least one
            // document was subscribed or force-read.
            if (subscribed)
            {
                cui.KeepAlive();
            }
		}
    }
}
