/*
 * Converts configured text values to typed objects and registers tags with an OPC UA server
 * through monitored-item subscriptions. Subscribe keeps a merged map of subscribed tags and their
 * addresses, or parks the items in itemsToSubscribe while the client is not connected. When
 * connected, it cuts the new items into batches and hands each to CreateMonitoredBatch.
 * CreateMonitoredBatch opens one server subscription per batch, links each tag to a
 * TagMonitoredItem, sets tag quality and updates per-document counters from the server results.
 * ForceRead replaces any earlier read timers with one periodic timer per group of tags.
 */
using Kernel;
using Kernel.Exceptions;
using Kernel.Messages;
using Kernel.Tag;
using LibUA.Core;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using static Kernel.Helpers.Constants;

namespace LibUA
{
    public partial class SVClientUaWrapper
    {
        /// <summary>
        /// Parses the value.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="value">The value.</param>
        /// <returns>Return the value</returns>
        public object ParseValue(string type, string value)
        {
            // Falls back to null whenever parsing throws, so callers must treat null as a failed
            // conversion rather than a value.
            object ret;

            try
            {
                // A null type also throws here and ends in the catch block, so the method returns
                // null and logs the error.
                switch (type.ToLower())
                {
                    case "string":
                        ret = value;
                        break;
                    case "boolean":
                    case "bool":
                        ret = bool.Parse(value);
                        break;
                    case "byte":
                        ret = byte.Parse(value);
                        break;
                    case "sbyte":
                        ret = sbyte.Parse(value);
                        break;
                    case "double":
                        // A comma decimal separator is turned into a point first. The parse itself
                        // uses the invariant culture, so "1,5" becomes "1.5" before parsing.
                        ret = double.Parse(value.Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture);
                        break;
                    case "float":
                    case "single":
                        ret = float.Parse(value.Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture);
                        break;
                    // Dates must match the project's configured format exactly, read with the
                    // current thread's culture; any other layout throws and yields null.
                    case "datetime":
                        var dtFormat = ConfigSuite.ProjectSettings.ProjectSettingsHandler.DateTimeFormatWithSeparator;

                        ret = DateTime.ParseExact(value, dtFormat, System.Threading.Thread.CurrentThread.CurrentCulture);
                        break;
                    case "long":
                    case "int64":
                        // The integer cases use the default Parse overloads, so they reject
                        // decimals and values outside the type's range, for example "300" as a
                        // byte, and return null.
                        ret = long.Parse(value);
                        break;
                    case "ulong":
                    case "uint64":
                        ret = ulong.Parse(value);
                        break;
                    case "uint":
                    case "uint32":
                        ret = uint.Parse(value);
                        break;
                    case "integer":
                    case "int":
                    case "int32":
                        ret = int.Parse(value);
                        break;
                    case "short":
                    case "int16":
                        ret = short.Parse(value);
                        break;
                    case "ushort":
                    case "uint16":
                        ret = ushort.Parse(value);
                        break;
                    default:
                        // An unknown type name is not an error: the raw string is returned
                        // unchanged, just as for "string".
                        ret = value;
                        break;
                }
            }
            catch (Exception ex)
            {
                // The log message carries the offending value, the requested type and the parser's
                // message.
                string messageError = String.Format(ConfigSuite.Internationalization.StringTable.OpcUa_Parse_Error,
                                      value, type, ex.Message);
                Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.OPCUA_Client, messageError);

                ret = null;
            }

            return ret;
        }

        /// <summary>
        /// Perform subscribe operation
        /// </summary>
        /// <param name="items">Items to subscribe</param>
        /// <param name="documentName">The optional doc name</param>
        public void Subscribe(Dictionary<ITag, String> items, string documentName = null)
        {
            try
            {
                // During a disconnect the call does nothing: items are neither subscribed nor
                // saved for later.
                if (CurrentAction == Kernel.Helpers.Actions.Disconnect)
                {
                    return;
                }
                //Check if the items is null 
                if (items == null)
                {
                    // A null argument becomes an empty map, so on a live connection no batch is
                    // created.
                    items = new Dictionary<ITag, string>();
                }

                if (SubscribedItems == null)
                {
                    SubscribedItems = new Dictionary<ITag, string>();
                }

                //Check if the connection is OK we make the request, if not we save for later
                if (IsConnected() == false)
                {
                    // While disconnected, the items are kept for later beside those of the other
                    // documents, and their tags wait as BadWaitingValue.
                    if (itemsToSubscribe == null)
                        itemsToSubscribe = new Dictionary<ITag, string>();
                    // Indexer assignment lets a later call replace the address of a tag that is
                    // already waiting.
                    foreach (var item in items)
                        itemsToSubscribe[item.Key] = item.Value;

                    foreach (ITag itemKey in items.Keys)
                    {
                        // Every tag in this call is marked NotConnected until a later subscription
                        // replaces the quality.
                        itemKey.Quality.Value = (Int32)EnumQuality.NotConnected;
                    }

                    // Without a document name the NotConnected count goes to every known document.
                    // With one, only that document is counted.
                    if (documentName == null)
                    {
                        if (DocumentNames != null)
                        {
                            // One NotConnected count is recorded per known document name. Each
                            // call is given that document name.
                            foreach (string uriSubsKey in DocumentNames)
                            {
                                UpdateCounters(TransactionResult.NotConnected, MessageNature.InSubscription, uriSubsKey);
                            }
                        }
                    }
                    else
                    {
                        UpdateCounters(TransactionResult.NotConnected, MessageNature.InSubscription, documentName);
                    }

                    return;
                }

                //The offset is fixed since the data accumulated are the ones added

                uint offset = (uint)SubscribedItems.Count();

                // SubscribedItems is rebuilt with the new items appended; a tag that is already
                // subscribed keeps one entry, with the new address.
                SubscribedItems = SubscribedItems.
                                        Concat(items).
                                        GroupBy(x => x.Key).
                                        ToDictionary(g => g.Key, g => g.Last().Value);

                // Batches are taken from the incoming items only, not from the merged map, so
                // earlier tags are not sent again.
                int itemsSubscriptionCount = items.Count;
                UInt32 index = 0;

                // With 250 items and a BatchSize of 100, the passes take items 0–99, 100–199 and
                // 200–249, with offsets 5, 105 and 205 when 5 tags were already subscribed.
                while (index < itemsSubscriptionCount)
                {
                    var subItems = new Dictionary<ITag, String>();
                    var maxIndex = Math.Min(index + BatchSize, itemsSubscriptionCount);

                    for (var i = (int)index; i < maxIndex; i++)
                    {
                        var item = items.ElementAt(i);

                        subItems.Add(item.Key, item.Value);

                        // The outer loop's counter advances here, once per item taken, which is
                        // what ends the while loop.
                        index++;
                    }

                    CreateMonitoredBatch(offset, subItems, documentName);

                    // The offset moves by a full batch size even for the last, shorter batch, so
                    // each batch owns its own handle range.
                    offset += BatchSize;
                }
            }
            catch (Exception ex)
            { 
                // Any exception stops the remaining batches and is only logged; nothing is
                // rethrown to the caller.
                Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.OPCUA_Client, ex.Message);
            }
        }

        /// <summary>
        /// Creates a subscription with the monitored items of a batch
        /// </summary>
        /// <param name="offset">The offset</param>
        /// <param name="items">The ietms</param>
        /// <param name="documentName">The optional doc name.</param>
        private void CreateMonitoredBatch(uint offset, Dictionary<ITag, String> items, string documentName)
        {
            // Without a client object the batch is dropped silently: no quality or counter
            // changes.
            if (client != null)
            {
                uint subscriptionId;

                // One server subscription is made per batch, with BatchSize also passed as its
                // second argument.
                StatusCode status = client.CreateSubscription(PublishInterval,
                                      BatchSize,
                                      true,
                                      Priority,
                                      out subscriptionId);

                // A status of zero is OPC UA Good; any other value takes the failure branch at the
                // end.
                if ((uint)status == 0)
                {
                    if (MonitoredItemIds == null)
                    {
                        MonitoredItemIds = new List<uint>();
                    }

                    // The new subscription id is stored in MonitoredItemIds.
                    MonitoredItemIds.Add(subscriptionId);

                    List<MonitoredItemCreateRequest> monitorItems = new List<MonitoredItemCreateRequest>();
                    List<KeyValuePair<ITag, string>> monitorTags = new List<KeyValuePair<ITag, string>>();

                    // Handles equal offset plus the item's position in the batch, so at offset 105
                    // the third item gets 107.
                    uint clientHandle = offset;

                    if (MonitoredItems == null)
                    {
                        MonitoredItems = new List<TagMonitoredItem>();
                    }

                    foreach (var currentItem in items)
                    {
                        var value = currentItem.Value;
                        var iTag = currentItem.Key;

                        // A tag seen in an earlier batch keeps its existing TagMonitoredItem,
                        // which is then moved to this subscription.
                        TagMonitoredItem streamInOutStruct = MonitoredItems.FirstOrDefault(x => x.Tag == iTag);

                        if (streamInOutStruct == null)
                        {
                            streamInOutStruct = new TagMonitoredItem(iTag);
                            MonitoredItems.Add(streamInOutStruct);
                        }

                        // The address is passed by reference to GetArrayIndex. A negative index,
                        // or IgnoreArrayIndex, sends no index range, while an index of 3 sends
                        // "3".
                        int index = IgnoreArrayIndex ? -1 : Kernel.Tag.TagManager.GetArrayIndex(ref value);
                        string idStr = index >= 0 ? index.ToString() : null;
                        NodeId newNodeId = NodeId.TryParse(value);

                        // Only parseable addresses are sent, and monitorItems and monitorTags grow
                        // together, so their positions stay aligned with the server results.
                        if (newNodeId != null)
                        {
                            MonitoredItemCreateRequest monitorItem = new MonitoredItemCreateRequest(
                            new ReadValueId(newNodeId,
                                            NodeAttribute.Value,
                                            idStr),
                                            MonitoringMode.Reporting,
                                            new MonitoringParameters(
                                            clientHandle,
                                            samplingInterval,
                                            null,
                                            QueueSize,
                                            DiscardOldest));

                            streamInOutStruct.SubscriptionId = subscriptionId;
                            monitorItems.Add(monitorItem);
                            monitorTags.Add(currentItem);

                            string messageSubscription = string.Format("Subscription created at '{0}' for '{1}'", client.Target, value);

                            Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Info,
                                                             RuntimeSource.OPCUA_Client,
                                                             messageSubscription);
                        }
                        else
                        {
                            string subscriptionError = string.Format(ConfigSuite.Internationalization.StringTable.OPCUaClient_Subscribe_Error,
                                                                     value,
                                                                     ConfigSuite.Internationalization.StringTable.OPCUaClient_InvalidNodeId);

                            Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error,
                                                             RuntimeSource.OPCUA_Client,
                                                             subscriptionError);

                            // An address that is not a valid NodeId marks the tag
                            // ConfigurationError and counts an Error, and no request is made for
                            // it.
                            iTag.Quality.Value = (Int32)EnumQuality.ConfigurationError;
                            UpdateCounters(TransactionResult.Error, MessageNature.InSubscription, documentName);
                        }

                        // The handle advances even for rejected items, so handles keep matching
                        // each item's position in the batch.
                        clientHandle++;
                    }

                    MonitoredItemCreateResult[] itemResults;

                    // Server and source timestamps are both requested. The call's own status is
                    // not checked; only the per-item results are read.
                    client.CreateMonitoredItems(subscriptionId,
                        TimestampsToReturn.Both,
                        monitorItems.ToArray(),
                        out itemResults);

                    if (itemResults != null)
                    {
                        // Results are matched by position to the TagMonitoredItem entries that now
                        // carry this subscription id, in their order in MonitoredItems.
                        var monitorConfirm = MonitoredItems.Where(x => x.SubscriptionId == subscriptionId).ToList();

                        for (int i = 0; i < itemResults.Length; i++)
                        {
                            var result = itemResults[i];

                            if (result != null)
                            {
                                if (monitorConfirm.Count > i)
                                {
                                    // The server's monitored-item id is stored on the matching
                                    // entry so the item can be found again later.
                                    monitorConfirm[i].MonitorIds = result.MonitoredItemId;
                                }

                                // A non-zero per-item status counts as a SubscriptionError and
                                // marks that tag ConfigurationError. A zero status counts one Good
                                // for the document.
                                if ((uint)result.StatusCode != 0)
                                {
                                    if (monitorItems.Count > i)
                                    {
                                        if (monitorItems[i].ItemToMonitor != null)
                                        {
                                            var monitorNodeId = monitorItems[i].ItemToMonitor.NodeId;

                                            if (monitorNodeId != null)
                                            {
                                                // The failed item is the tag whose request was sent
                                                // at the same position.
                                                KeyValuePair<ITag, string> item = monitorTags[i];

                                                if (item.Key != null)
                                                {
                                                    string subscriptionError = string.Format(ConfigSuite.Internationalization.StringTable.OPCUaClient_Subscribe_Error,
                                                                                             item.Value,
                                                                                             result.StatusCode);

                                                    Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error,
                                                                                     RuntimeSource.OPCUA_Client,
                                                                                     subscriptionError);

                                                    UpdateCounters(TransactionResult.SubscriptionError, MessageNature.InSubscription, documentName);
                                                    item.Key.Quality.Value = (Int32)EnumQuality.ConfigurationError;
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    UpdateCounters(TransactionResult.Good, MessageNature.InSubscription, documentName);
                                }
                            }
                        }
                    }
                }
                else
                {
                    // If the subscription itself fails, every tag of the batch, valid or not, is
                    // marked ConfigurationError, and one SubscriptionFailed is counted.
                    foreach (ITag itemKey in items.Keys)
                    {
                        itemKey.Quality.Value = (Int32)EnumQuality.ConfigurationError;
                    }

                    UpdateCounters(TransactionResult.SubscriptionFailed, MessageNature.InSubscription, documentName);
                    // The error message names the endpoint, port and the server's status code.
                    string errorSubscription = string.Format(ConfigSuite.Internationalization.StringTable.OpcUA_Subscription_Error, EndpointUrl, Port, status);

                    Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error,
                                                     RuntimeSource.OPCUA_Client,
                                                     errorSubscription);
                }
            }
        }

        /// <summary>
        /// Reads all.
        /// </summary>
        public void ForceRead(Dictionary<int, List<ITag>> items)
        {
            // Existing read timers are disposed first, so repeated calls do not stack timers.
            DisposeTimers();
            
            ReadTimers = new List<System.Threading.Timer>();

            // The dictionary key is the group's period in milliseconds and the value is the tag
            // list passed to ForceReadCallback as its state.
            foreach (var groupItems in items)
            {
                // A due time of 0 fires the first read at once, then repeats at each group's own
                // period.
                System.Threading.Timer timer = new System.Threading.Timer(ForceReadCallback,
                                                             groupItems.Value,
                                                             0,
                                                             groupItems.Key);

                ReadTimers.Add(timer);
            }          
        }
    }
}
