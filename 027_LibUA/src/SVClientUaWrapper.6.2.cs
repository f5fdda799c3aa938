/*
 * Turns text into typed values by a type name, subscribes tags to server nodes in batches, and
 * starts periodic forced reads. Subscribe either keeps the items for later when there is no
 * connection, or merges them into TagToDocument and cuts them into chunks of
 * MaxNotificationsPerPublish. Each chunk goes to CreateSubscriptionForItems with a starting client
 * handle. That method creates one server subscription per chunk, reuses or adds a TagMonitoredItem
 * for each tag and sends one batch of monitored-item requests. It then matches the results back by
 * position, marking failed tags BAD and reporting through UpdateStatus. ForceRead replaces any
 * earlier poll timers with one timer per interval.
 */
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Tag;
using LibUA;
using LibUA.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;

namespace LibUA
{
    public partial class SVClientUaWrapper
    {

        #region Methods
        /// <summary>
        /// The type name is matched case-insensitively, so ("Int32", "42") lowers to "int32" and
        /// returns a boxed int 42. Any parse failure, including a null type failing at ToLower, is
        /// logged and yields null.
        /// </summary>
        public object ParseValue(string type, string value)
        {
            string format;
            object obj = null;
            try
            {
                string lower = type.ToLower();
                switch (lower)
                {
                    case "datetime":
                        format = ProjectSettingsHandler.DateTimeFormatWithSeparator;
                        // The text must match the project's date-time format exactly, read with
                        // the current thread culture; any other layout throws and ends up as null.
                        obj = DateTime.ParseExact(value, format, System.Threading.Thread.CurrentThread.CurrentCulture);
                        break;
                    case "boolean":
                    case "bool":
                        // bool.Parse accepts only "true" or "false" in any letter case, so "1"
                        // throws and the result is null.
                        obj = bool.Parse(value);
                        break;
                    case "byte":
                        // Out-of-range text such as "300" throws OverflowException here, which the
                        // catch turns into null.
                        obj = byte.Parse(value);
                        break;
                    case "sbyte":
                        obj = sbyte.Parse(value);
                        break;
                    case "short":
                    case "int16":
                        obj = short.Parse(value);
                        break;
                    case "ushort":
                    case "uint16":
                        obj = ushort.Parse(value);
                        break;
                    case "int":
                    case "integer":
                    case "int32":
                        obj = int.Parse(value);
                        break;
                    case "uint":
                    case "uint32":
                        obj = uint.Parse(value);
                        break;
                    case "long":
                    case "int64":
                        obj = long.Parse(value);
                        break;
                    case "ulong":
                    case "uint64":
                        obj = ulong.Parse(value);
                        break;
                    case "float":
                    case "single":
                        // The value passes through LocalizeDecimalSeparator first because
                        // float.Parse reads it with the current culture's separator.
                        obj = float.Parse(LocalizeDecimalSeparator(value));
                        break;
                    case "double":
                        obj = double.Parse(LocalizeDecimalSeparator(value));
                        break;
                    default:
                        // Unknown type names, such as "string", return the input text unchanged
                        // rather than failing.
                        obj = value;
                        break;
                }
            }
            catch (Exception ex)
            {
                // The message carries the value, the type name and the exception text, and obj is
                // reset to null.
                string format2 = string.Format(StringTable.OpcUa_Parse_Error, value, type, ex.Message);
                RuntimeLogger.Log(MessageSeverity.ERROR, RuntimeSource.SVClient, format2);
                obj = null;
            }
            return obj;
        }

        /// <summary>
        /// Subscribes to the items defined
        /// </summary>
        /// <param name="items">A set of ITags and the verbose variable identifier to subscribe</param>
        public void  Subscribe(Dictionary<ITag, string> items)
        {
            try
            {
                // A call made while a subscribe action is already requested returns at once and
                // does nothing.
                if (RequestedActions == Actions.SUBSCRIBING) return;
                // A null set is treated as empty: when connected, the chunk loop then runs zero
                // times.
                if (items == null)
                {
                    items = new Dictionary<ITag, string>();
                }
                if (TagToDocument == null)
                {
                    TagToDocument = new Dictionary<ITag, string>();
                }

                uint initialElement;

                if (!IsConnected())
                {
                    // Without a connection, the items are stored, replacing any earlier stored
                    // set, and every tag is marked out of service.
                    itemsToSubscribe = new Dictionary<ITag, string>(items);
                    foreach (var pair in items.Keys)
                    {
                        pair.Quality.Value = (int)OpcQuality.BAD_OUT_OF_SERVICE;
                    }
                    UpdateStatus(5, 1);
                }
                else
                {
                    // Client handles for this call start after the entries already known, so new
                    // handles follow the older ones.
                    initialElement = (uint)TagToDocument.Count();
                    // A tag that is already in TagToDocument keeps one entry, with the new address.
                    TagToDocument = TagToDocument.Concat(items).GroupBy(d => d.Key).ToDictionary(g => g.Key, g => g.Last().Value);
                    var listSize = items.Count;
                    uint actualElement = 0;

                    // For example, 250 items with MaxNotificationsPerPublish of 100 give chunks
                    // 0–99, 100–199 and 200–249, each getting its own subscription.
                    while (actualElement < listSize)
                    {
                        Dictionary<ITag, string> subListOfItems = new Dictionary<ITag, string>();
                        var upperBound = Math.Min(actualElement + MaxNotificationsPerPublish, listSize);
                        for (int j = (int)actualElement; j < upperBound; j++)
                        {
                            // ElementAt walks the dictionary's enumeration order each time, so
                            // chunks follow that order.
                            KeyValuePair<ITag, string> item = items.ElementAt(j);
                            subListOfItems.Add(item.Key, item.Value);
                            actualElement++;
                        }
                        CreateSubscriptionForItems(initialElement, subListOfItems);
                        // The next chunk's first handle moves by a full chunk size, so handles of
                        // each chunk begin at initialElement plus a multiple of the chunk size.
                        initialElement += MaxNotificationsPerPublish;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception stops the remaining chunks and is logged with its message only.
                RuntimeLogger.Log(MessageSeverity.ERROR, RuntimeSource.SVClient, ex.Message);
            }
        }


        private void CreateSubscriptionForItems(uint initialElement, Dictionary<ITag, string> items)
        {
            // When LEQpwLJctix is null, nothing is created and the tags' quality is left as it
            // was.
            if (LEQpwLJctix != null)
            {
                LibUA.Core.StatusCode status;
                uint subscriptionId;
                status = LEQpwLJctix.CreateSubscription(PublishingInterval, MaxNotificationsPerPublish, true, Priority, out subscriptionId);
                if (status == LibUA.Core.StatusCode.Good)
                {
                    if (subscriptionIds == null)
                    {
                        subscriptionIds = new List<uint>();
                    }
                    // Each successful subscription id is recorded, one per chunk.
                    subscriptionIds.Add(subscriptionId);
                    List<LibUA.Core.MonitoredItemCreateRequest> itemCreateRequests = new List<LibUA.Core.MonitoredItemCreateRequest>();
                    List<KeyValuePair<ITag, string>> itemCreateTags = new List<KeyValuePair<ITag, string>>();
                    // The handle rises by one for every item, valid or not, so handle minus
                    // initialElement equals the item's position in the chunk.
                    uint clientHandle = initialElement;
                    if (monitoredItems == null)
                    {
                        monitoredItems = new List<TagMonitoredItem>();
                    }

                    foreach (var item in items)
                    {

                        var value = item.Value;

                        var key = item.Key;
                        // A tag that already has an entry reuses it; its SubscriptionId is
                        // overwritten below with the new subscription.
                        var tagItem = monitoredItems.FirstOrDefault(t => t.Tag.Equals(key));
                        if (tagItem == null)
                        {
                            tagItem = new TagMonitoredItem(key);
                            monitoredItems.Add(tagItem);
                        }


                        // When zWSpfo1CEXc is set, no index is taken; otherwise GetArrayIndex gets
                        // value by ref, so the node id is parsed from whatever text it leaves.
                        int index = zWSpfo1CEXc ? -1 : TagManager.GetArrayIndex(ref value);
                        // A negative index means no index range is sent in the request.
                        string str = index >= 0 ? index.ToString() : null;
                        // Text that does not parse as a node id yields null and goes to the error
                        // branch, so no request is sent for it.
                        LibUA.Core.NodeId node = LibUA.Core.NodeId.TryParse(value);
                        if (node != null)
                        {
                            LibUA.Core.MonitoredItemCreateRequest request = new MonitoredItemCreateRequest(new ReadValueId(node, NodeAttribute.Value, str, default(QualifiedName)),
                                                MonitoringMode.Reporting, new MonitoringParameters(clientHandle, SamplingInterval, null, QueueSize, DiscardOldest));
                           
                            tagItem.SubscriptionId = subscriptionId;
                            itemCreateRequests.Add(request);
                            itemCreateTags.Add(item);

                            var message = String.Format("Subscription created at '{0}' for '{1}'", LEQpwLJctix.Target, value);
                            RuntimeLogger.Log(MessageSeverity.DEBUG, RuntimeSource.SVClient, message);
                        }
                        else
                        {
                            var formattedString = String.Format(StringTable.OPCUaClient_Subscribe_Error, value, StringTable.OPCUaClient_InvalidNodeId);
                            RuntimeLogger.Log(MessageSeverity.ERROR, RuntimeSource.SVClient, formattedString);
                            // An invalid address marks just this tag BAD and reports it; the other
                            // items in the chunk still proceed.
                            item.Key.Quality.Value = (int)OpcQuality.BAD;
                            UpdateStatus(1, 1);
                        }
                        clientHandle += 1;

                    }
                    LibUA.Core.MonitoredItemCreateResult[] outputResults;
                    // All requests of the chunk are sent in one call, asking for both source and
                    // server timestamps.
                    LEQpwLJctix.CreateMonitoredItems(subscriptionId, LibUA.Core.TimestampsToReturn.Both, itemCreateRequests.ToArray(), out outputResults);
                   
                    if (outputResults != null)
                    {
                        // Result i is given to the i-th tracked tag carrying this subscription id,
                        // in monitoredItems order.
                        List<TagMonitoredItem> listMI = monitoredItems.Where(t => t.SubscriptionId == subscriptionId).ToList();
                        for (int i = 0; i < outputResults.Length; i++)
                        {
                            var ussr = outputResults[i];
                            // Results beyond the number of such tags are not assigned a monitor
                            // id.
                            if (listMI.Count > i)
                            {
                                listMI[i].MonitorIds = ussr.MonitoredItemId;
                            }

                            if (ussr.StatusCode != LibUA.Core.StatusCode.Good)
                            {
                                if (itemCreateRequests.Count > i && itemCreateRequests[i].ItemToMonitor != null)
                                {
                                    var nodeId = itemCreateRequests[i].ItemToMonitor.NodeId;
                                    if (nodeId != null)
                                    {
                                        // The failing tag is the one whose request was sent at
                                        // the same position.
                                        var item = itemCreateTags[i];
                                        if (item.Key != null)
                                        {
                                            var error = String.Format(StringTable.OPCUaClient_Subscribe_Error, item.Value, ussr.StatusCode);
                                            RuntimeLogger.Log(MessageSeverity.ERROR, RuntimeSource.SVClient, error);
                                            UpdateStatus(3, 1);
                                            item.Key.Quality.Value = (int)OpcQuality.BAD;
                                        }
                                    }
                                }

                            }
                            else
                            {
                                // Each good result reports one success through UpdateStatus.
                                UpdateStatus(0, 1);
                            }
                        }

                    }
                }
                else
                {
                    // When the subscription itself is refused, every tag in the chunk is marked
                    // BAD, and the failure is logged with host, port and status.
                    foreach (var item in items.Keys)
                    {
                        item.Quality.Value = (int)OpcQuality.BAD;
                    }
                    UpdateStatus(4, 1);
                    var message = String.Format(StringTable.OpcUA_Subscription_Error, Host, Port, status);
                    RuntimeLogger.Log(MessageSeverity.ERROR, RuntimeSource.SVClient, message);
                }
            }
        }



        /// <summary>
        /// Force a read of the selected tags in a predefined period
        /// </summary>
        /// <param name="items">A dictionary containing intervals and ITags</param>
       public void ForceRead(Dictionary<int, List<ITag>> items)
        {
            // Old timers are disposed first, so repeated calls replace the polling schedule
            // instead of adding to it; items must not be null.
            DisposePollTimers();
            Timers = new List<Timer>();
            foreach (var item in items)
            {
                // Each key is the period in milliseconds and the tag list is the callback state;
                // due time 0 reads at once, so {1000: [a, b]} reads a and b immediately and then
                // every second.
                Timer readPublished = new Timer(ReadTags, item.Value, 0, item.Key);
                Timers.Add(readPublished);
            }

        }

        #endregion



    }

}
