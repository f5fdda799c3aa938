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
        /// <summary>
        /// Starts clients, subscribes every engine tag, then subscribes each client's document
        /// items. Cancellation ends the run quietly, and the cancellation source is cleared on both
        /// paths.
        /// </summary>
        private void ExecuteEngine()
        {
		int i = default;
		ITag tag = default;
		bool flag = default;
		List<ITag> list = default;
		SVClientUaWrapper item = default;
		IList<ITypeString> typeStrings = default;
		Dictionary<string, SVClientUaWrapper>.ValueCollection.Enumerator enumerator2 = default;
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
				// An item containing "#" goes through the overload that takes the item string, and
				// such a tag is never added to EngineTags.
				if (tag.CommUri.Item.Contains("#"))
				{
					SubscribeTag(tag, true, tag.CommUri.Item);
					continue;
				}
				// Only tags that subscribe successfully are recorded in EngineTags.
				if (!SubscribeTag(tag, tag.CommUri))
				{
					continue;
				}
				flag = false;
				try
				{
					// EngineTags is locked because other threads may read it while the engine is
					// starting.
					Monitor.Enter(list = EngineTags, ref flag);
					EngineTags.Add(tag);
				}
				finally
				{
					if (flag)
					{
						Monitor.Exit(list);
					}
				}
			}
			flag = false;
			try
			{
				// clientWrappers stays locked for the whole pass, so clients cannot be added or
				// removed while their items are subscribed.
				Monitor.Enter(clients = clientWrappers, ref flag);
				enumerator2 = clientWrappers.Values.GetEnumerator();
				try
				{
					while (enumerator2.MoveNext())
					{
						item = enumerator2.Current;
						SubscribeClientItems(item);
					}
				}
				finally
				{
					enumerator2.Dispose();
				}
			}
			finally
			{
				if (flag)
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
		cancellationSource = null;
        }

		/// <summary>
		/// Throws OperationCanceledException only when a source exists and cancellation was
		/// requested. A null source never cancels.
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
		/// For each document not marked read-only, subscribes its items and forces an initial read
		/// grouped by the integer key. Keep-alive is sent only if at least one of these happened.
		/// </summary>
		private void SubscribeClientItems(SVClientUaWrapper cui)
		{
			List<OPCUAItem> list5 = default;
			Dictionary<string, Dictionary<int, List<OPCUAItem>>> obj = default;
            bool lockTaken = false;
            bool subscribed = false;
			Dictionary<ITag, string> tagsToSubscribe = default;
            foreach (string item2 in cui.GetDocName())
            {
                if (cui.DocsReadOnly.Contains(item2))
                {
                    continue;
                }
                if (itemsByDocument.ContainsKey(item2))
                {
                    list5 = itemsByDocument[item2];
                    // Items sharing a tag collapse to one entry, and the last item's name wins.
                    // For example, items (T, "a") then (T, "b") give {T: "b"}.
                    tagsToSubscribe = new Dictionary<ITag, string>();
                    foreach (OPCUAItem item3 in list5)
                    {
                        if (!tagsToSubscribe.ContainsKey(item3.Tag))
                        {
                            tagsToSubscribe.Add(item3.Tag, item3.ItemName);
                            continue;
                        }
                        tagsToSubscribe[item3.Tag] = item3.ItemName;
                    }
                    cui.AddTagsMonitored(tagsToSubscribe.Keys.ToList());
                    cui.Subscribe(tagsToSubscribe, item2);
                    subscribed = true;
                }
                lockTaken = false;
                try
                {
                    Monitor.Enter(obj = ItemsByNodeAndId, ref lockTaken);
                    if (ItemsByNodeAndId.ContainsKey(item2))
                    {
                        Dictionary<int, List<OPCUAItem>> dictionary2 = ItemsByNodeAndId[item2];
                        List<ITag> list8;
                        // Tags are regrouped by the same integer key, and a tag that appears more
                        // than once under a key is listed only once.
                        Dictionary<int, List<ITag>> dictionary3 = new Dictionary<int, List<ITag>>();
                        foreach (KeyValuePair<int, List<OPCUAItem>> item in dictionary2)
                        {
                            if (!dictionary3.ContainsKey(item.Key))
                            {
                                list8 = new List<ITag>();
                                dictionary3.Add(item.Key, list8);
                            }
                            else
                            {
                                list8 = dictionary3[item.Key];
                            }
                            foreach (OPCUAItem item4 in item.Value)
                            {
                                if (!list8.Contains(item4.Tag))
                                {
                                    list8.Add(item4.Tag);
                                }
                            }
                        }
                        cui.ForceRead(dictionary3);
                        subscribed = true;
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(obj);
                    }
                }
            }
            if (subscribed)
            {
                cui.KeepAlive();
            }
		}
    }
}
