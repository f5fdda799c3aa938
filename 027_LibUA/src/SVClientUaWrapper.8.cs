/*
 * Converts text values to typed objects and subscribes tags to OPC UA nodes in batches. ParseValue
 * picks a parser from a type name. Subscribe either stores the items as pending while
 * disconnected, or merges them into subscribedItems and splits them into batches of batchSize.
 * Each batch goes to SubscribeBatch, which creates one server subscription and builds
 * monitored-item requests from the addresses that parse as NodeIds. It then pairs the results with
 * TagMonitoredItem records and tags by position, setting tag quality and reporting a code through
 * UpdateDriverStatusDocument.
 */
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using ConfigSuite.ProjectSettings.LogLevel;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Tag;
using LibUA.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace LibUA
{
    public partial class SVClientUaWrapper
    {
        /// <summary>
        /// The type name is matched case-insensitively, and "string" or any unknown name returns
        /// the text unchanged. Every parse failure is caught, logged as a warning and turned into
        /// null, so callers must treat null as "not parsed". For example, ("Int32", "42") gives the
        /// int 42, while ("byte", "300") overflows and gives null.
        /// </summary>
        public object? ParseValue(string type, string value)
        {
            object? res = null;
            try
            {
                // A null type throws here, inside the try, so it ends up as a logged warning and a
                // null result instead of an exception.
                switch (type.ToLower())
                {
                    case "bool":
                    case "boolean":
                        res = bool.Parse(value);
                        break;
                    case "byte":
                        res = byte.Parse(value);
                        break;
                    case "int":
                    case "int32":
                    case "integer":
                        res = int.Parse(value);
                        break;
                    case "sbyte":
                        res = sbyte.Parse(value);
                        break;
                    case "single":
                    case "float":
                        // Both floating-point cases pass the text through
                        // NormalizeDecimalSeparator before parsing. The parse itself still uses
                        // the current culture, because no format provider is given.
                        res = float.Parse(NormalizeDecimalSeparator(value));
                        break;
                    case "double":
                        res = double.Parse(NormalizeDecimalSeparator(value));
                        break;
                    case "long":
                    case "int64":
                        res = long.Parse(value);
                        break;
                    case "ushort":
                    case "uint16":
                        res = ushort.Parse(value);
                        break;
                    case "short":
                    case "int16":
                        res = short.Parse(value);
                        break;
                    case "ulong":
                    case "uint64":
                        res = ulong.Parse(value);
                        break;
                    case "datetime": 
                        // The text must match the project's configured format exactly, read with
                        // the current thread culture; any other layout throws and yields null.
                        var format = ProjectSettingsHandler.DateTimeFormatWithSeparator; 
                        res = DateTime.ParseExact(value, format, Thread.CurrentThread.CurrentCulture); 
                        break; 
                    case "uint":
                    case "uint32":
                        res = uint.Parse(value);
                        break;
                    case "string":
                        res = value;
                        break;
                    // Unknown type names are not treated as errors: the raw string is passed on as
                    // the value.
                    default:
                        res = value;
                        break;
                }
            }
            catch (Exception ex)
            {
                // The warning names the value, the requested type and the parser's own message.
                var error = string.Format(StringTable.OpcUa_Parse_Error, value, type, ex.Message);
                RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.OPC_UA_CONNECTOR, error);
                res = null;
            }
            return res;
        }
        /// <summary>
        /// Nothing happens while currentAction is Actions.Set, and any exception thrown in here is
        /// swallowed. A null items argument is treated as empty.
        /// </summary>
        public void Subscribe(Dictionary<ITag, string> items, string? documentName=null)
        {
            try
            {
                if (currentAction == Actions.Set)
                    return;
                items ??= new Dictionary<ITag, string>();
                subscribedItems ??= new Dictionary<ITag, string>();
                // While disconnected, the items replace any earlier pending set in
                // itemsToSubscribe, and each tag's quality is set to 8. Status 5 goes to
                // documentName, or to every entry of docNames when no name is given.
                if (!IsConnected())
                {
                    itemsToSubscribe =new Dictionary<ITag, string>(items);
                    foreach (var pair in items.Keys)
                    {
                        pair.Quality.Value = 8; 
                    }
                    if (documentName == null)
                    {
                        if (docNames != null)
                        {
                            foreach (var doc in docNames)
                            {
                                UpdateDriverStatusDocument(5, 1, doc);
                            }
                        }
                    }
                    else
                    {
                        UpdateDriverStatusDocument(5, 1, documentName);
                    }
                    return;
                }
                // The count before merging becomes the first client handle of the first batch.
                uint counter = (uint)subscribedItems.Count();
                // A tag that is already in subscribedItems keeps one entry, with the new address.
                subscribedItems = subscribedItems.Concat(items).GroupBy(x => x.Key).ToDictionary(g => g.Key, g => g.Last().Value);
                var total = items.Count;
                uint index = 0;
                while (index < total)
                {
                    var localList = new Dictionary<ITag, string>();
                    // Example: with 250 items and batchSize 100, the batches cover positions 0–99,
                    // 100–199 and 200–249.
                    var newTotalForThisIteration = Math.Min(index + batchSize, total);
                    for (var i = (int)index; i < newTotalForThisIteration; i++)
                    {
                        // ElementAt walks the dictionary's enumeration order, which stays the same
                        // here because items is not modified during the loop.
                        var kvPair = items.ElementAt(i);
                        localList.Add(kvPair.Key, kvPair.Value);
                        index++;
                    }
                    SubscribeBatch(counter, localList, documentName);
                    // The handle base always advances by a full batchSize, even after a shorter
                    // last batch. With 10 prior items, the batches start at handles 10, 110 and
                    // 210.
                    counter = counter + batchSize;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Does nothing when client is null. Otherwise it creates exactly one subscription for this
        /// batch and records its id in subscriptionIds.
        /// </summary>
        private void SubscribeBatch(uint counter, Dictionary<ITag, string> items, string? documentName=null)
        {
            if (client != null)
            {
                var Status = client.CreateSubscription(publishingInterval, batchSize, true, priority,
                    out uint subscriptionId);
                if (Status == StatusCode.Good)
                {
                    subscriptionIds ??= new List<uint>();
                    subscriptionIds.Add(subscriptionId);
                    var itemsToMon = new List<MonitoredItemCreateRequest>();
                    var tagsToMon = new List<KeyValuePair<ITag, string>>();
                    // counter2 is the per-item client handle. It is incremented for every entry,
                    // including ones skipped for a bad address, so each handle equals counter plus
                    // the entry's position in the batch.
                    var counter2 = counter;
                    monitoredItems ??= new List<TagMonitoredItem>();
                    foreach (var t in items)
                    {
                        var value = t.Value;
                        var tag = t.Key;
                        // An existing record for the same tag object is reused, so resubscribing a
                        // tag moves its record to the new subscription instead of duplicating it.
                        var iMonitoredItem = monitoredItems.FirstOrDefault(x => x.SubscribedTag == tag);
                        if (iMonitoredItem == null)
                        {
                            iMonitoredItem = new TagMonitoredItem(tag);
                            monitoredItems.Add(iMonitoredItem);
                        }

                        // The address is passed by ref, so GetArrayIndex can rewrite it before
                        // NodeId parsing. A non-negative index becomes the index range text (3
                        // becomes "3"), and -1 means the whole value is read.
                        int vi = arrayIndexMode != 0 ? TagManager.GetArrayIndex(ref value): -1;
                        var indexRange = vi >= 0 ? vi.ToString() : null;
                        var nodeId = NodeId.TryParse(value);
                        if (nodeId != null)
                        {
                            MonitoredItemCreateRequest itemToMonitr = new MonitoredItemCreateRequest(
                                new ReadValueId(nodeId, NodeAttribute.Value, indexRange, null),
                                MonitoringMode.Reporting,
                                new MonitoringParameters(counter2, samplingInterval, null,
                                    queueSize, discardOldest));
                            // Only entries with a valid NodeId get this subscription's id, which
                            // is what the result matching below selects on.
                            iMonitoredItem.SubscriptionId = subscriptionId;
                            itemsToMon.Add(itemToMonitr);
                            tagsToMon.Add(t);
                            var info =
                                $"Subscription created at '{client.Target}' for '{value}'";
                            RuntimeLogger.Log(MessageSeverity.Informative, RuntimeSource.OPC_UA_CONNECTOR, info);
                        }
                        else
                        {
                            // An unparsable address is not sent to the server. The tag's quality
                            // drops to 0 and status 1 is reported.
                            var error = String.Format(StringTable.OPCUaClient_Subscribe_Error, value,
                                StringTable.OPCUaClient_InvalidNodeId);
                            RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.OPC_UA_CONNECTOR, error);
                            t.Key.Quality.Value = 0; 
                            UpdateDriverStatusDocument(1, 1, documentName);
                        }

                        counter2++;
                    }

                    // Requests for the whole batch are sent in one call, in the order they were
                    // added to itemsToMon.
                    client.CreateMonitoredItems(subscriptionId, TimestampsToReturn.Both, itemsToMon.ToArray(), out MonitoredItemCreateResult[] createResults);
                    if (createResults != null)
                    {
                        // These records are taken in monitoredItems list order and paired with the
                        // results by position. The count guards keep a shorter list from indexing
                        // out of range.
                        var itemsArray = monitoredItems.Where(x => x.SubscriptionId == subscriptionId).ToList();
                        for (var i = 0; i < createResults.Length; i++)
                        {
                            var createResult = createResults[i];
                            if (createResult != null)
                            {
                                if (itemsArray.Count > i)
                                {
                                    itemsArray[i].MonitorIds = createResult.MonitoredItemId;
                                }

                                // A rejected item is logged with its address and status code,
                                // status 3 is reported, and its tag quality is set to 0. Each
                                // accepted item reports status 0 instead.
                                if (createResult.StatusCode != StatusCode.Good)
                                {
                                    if (itemsToMon.Count > i)
                                    {
                                        if (itemsToMon[i].ItemToMonitor != null)
                                        {
                                            var nodeId = itemsToMon[i].ItemToMonitor.NodeId;
                                            if (nodeId != null)
                                            {
                                                // The failed node is mapped back to the tag whose
                                                // request was sent at the same position.
                                                var kv = tagsToMon.Count > i
                                                    ? tagsToMon[i] : default(KeyValuePair<ITag, string>);
                                                if (kv.Key != null)
                                                {
                                                    var error = String.Format(
                                                        StringTable.OPCUaClient_Subscribe_Error, kv.Value,
                                                        createResult.StatusCode);
                                                    RuntimeLogger.Log(MessageSeverity.Warning,
                                                        RuntimeSource.OPC_UA_CONNECTOR,
                                                        error);
                                                    UpdateDriverStatusDocument(3, 1, documentName);
                                                    kv.Key.Quality.Value = 0;
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    UpdateDriverStatusDocument(0, 1, documentName);
                                }
                            }
                        }

                        // When the server returns no results array, control falls through and no
                        // per-item status is reported.
                        return;
                    }
                }
                else
                {
                    // If the subscription itself could not be created, every tag in the batch gets
                    // quality 0, status 4 is reported, and the warning names the endpoint, port
                    // and returned status.
                    foreach (var pair in items.Keys)
                    {
                        pair.Quality.Value = 0; 
                    }
                    UpdateDriverStatusDocument(4, 1, documentName);
                    var error = string.Format(StringTable.OpcUA_Subscription_Error, endpointName, serverPort, Status);
                    RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.OPC_UA_CONNECTOR, error);
                }
            }
        }
    }
}
