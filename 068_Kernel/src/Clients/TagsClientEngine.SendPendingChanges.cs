/*
 * Takes the tag keys and tag properties queued in receivedProps and subscribes each one the engine
 * has not subscribed to yet with the tags server, then passes the server's reply items to
 * ApplyChangedItems. SendPendingChanges is the entry point. It takes a snapshot of the queue under
 * a lock. ConvertToPropertyBuffers and GetPropertyEvent turn that snapshot into size-bounded
 * batches of names and key indexes, recording a new event per key in subscribedTags.
 * SendSubscribeProperties sends one batch inline, or sends several batches on parallel threads
 * that collect their replies in changesByPacket. Failures classed by IsRetryableException lead to
 * RestartServers.
 */
using ConfigSuite.ProjectSettings;
using ConfigSuite.RuntimeConfiguration;
using Google.Protobuf;
using GrpcProto.Protos;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Tag;
using ServiceCommonTypes.Tags;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ConfigSuite.ProjectSettings.LogLevel;

namespace Kernel.Clients
{
    /// <summary>
    /// Class to implement a tags client engine
    /// </summary>
    public partial class TagsClientEngine : AbstractEngine
    {
        #region Private Function

        /// <summary>
        /// Sends the pending properties.
        /// </summary>
        private void SendPendingChanges()
        {
            List<object> publishContentList = null;
            List<ChangedItem> changedItems = null;
            List<KeyValuePair<string[], byte[]>> request = null;
            bool lockTaken = false;
            try
            {
                Monitor.Enter(receivedProps);
                lockTaken = true;
                // These early returns happen while the lock is held; the finally block releases
                // it. When no server is available, the queue is left untouched.
                if (receivedProps.Count == 0)
                {
                    return;
                }
                if (IsTagsServerNull)
                {
                    return;
                }
                // The queue is copied and cleared under the lock, so producers can keep adding
                // items while the slower network work runs outside it.
                publishContentList = receivedProps.ToList();
                receivedProps.Clear();
                // The dictionary must exist before SendSubscribeProperties adds a per-request
                // entry to it.
                if (changesByPacket == null)
                {
                    changesByPacket = new Dictionary<long, List<ChangedItem>>();
                }
                Monitor.Exit(receivedProps);
                lockTaken = false;

                // Starts as an empty list, so the count below is 0 when no batch was built and
                // nothing is sent.
                changedItems = new List<ChangedItem>();
                request = new List<KeyValuePair<string[], byte[]>>();
                // Conversion also registers new events in subscribedTags, so items already
                // subscribed contribute no names to the request.
                ConvertToPropertyBuffers(publishContentList, request);
                if (request.Count > 0)
                {
                    changedItems = SendSubscribeProperties(request);
                }
                publishContentList.Clear();
                publishContentList = null;

                int changedCount = changedItems.Count;
                if (changedItems.Count > 0)
                {
                    ApplyChangedItems(changedItems);
                }
                // A forced full collection only after large replies: 1001 items trigger it, 1000
                // do not.
                if (changedCount > 1000)
                {
                    GC.Collect(2);
                }
            }
            catch (Exception exception)
            {
                Logger.LogDumpFile(exception, "SendPendingProperties");

                // isRestarting stops this handler from starting another RestartServers call while
                // one started here is still running.
                if (IsRetryableException(exception) && !isRestarting)
                {
                    isRestarting = true;
                    RestartServers();
                    isRestarting = false;
                }
                Logger.Log(MessageSeverity.Warning, exception, "TagsClientEngine.SendPendingProperties");
            }
            finally
            {
                if (lockTaken) Monitor.Exit(receivedProps);
            }
        }

        /// <summary>
        /// Converts to property buffers.
        /// </summary>
        /// <param name="publishContentList">Publish content list</param>
        /// <param name="request">The request</param>
        private void ConvertToPropertyBuffers(List<object> publishContentList, List<KeyValuePair<string[], byte[]>> request)
        {
            // The outer loop closes one batch each time the inner loop stops, either because the
            // size estimate is reached or because the list is exhausted.
            int i = 0;
            while (i < publishContentList.Count)
            {
                int recordHeaderLength = 0;
                int itemSize = 0;
                List<string> tags = new List<string>();
                List<byte> keyIndexes = new List<byte>();
                while (recordHeaderLength < 1500000 && i < publishContentList.Count)
                {
                    IEvent eventObject = null;
                    object it = publishContentList[i];
                    string pt = "";
                    byte keyIndex = 0;
                    GetPropertyEvent(out eventObject, it, ref pt, ref keyIndex);

                    // Items that yield no event or no name still consume their index, so the loop
                    // always advances past them.
                    if (eventObject == null || String.IsNullOrEmpty(pt))
                    {
                        pt = null;
                        i++;
                        continue;
                    }
                    // The size estimate is two bytes per character plus four. For example, a
                    // 10-character name counts as 24.
                    itemSize = pt.Length * 2 + 4;
                    // If adding this item would reach the limit, the batch ends without advancing
                    // i. The next batch then reads the same item again.
                    if (recordHeaderLength + itemSize >= 1500000)
                    {
                        pt = null;
                        break;
                    }

                    recordHeaderLength += itemSize;
                    tags.Add(pt);
                    keyIndexes.Add(keyIndex);

                    i++;
                    pt = null;
                }

                // If not even one item fitted, i is advanced anyway. This skips an item whose
                // estimate alone reaches the limit and prevents an endless loop.
                if (tags.Count > 0)
                {
                    // Names and key indexes are parallel arrays in the same order.
                    // SendSubscribeProperties sends the index bytes as the request's Properties.
                    request.Add(new KeyValuePair<string[], byte[]>(tags.ToArray(), keyIndexes.ToArray()));
                }
                else if (i < publishContentList.Count)
                {
                    i++;
                }
            }
        }

        /// <summary>
        /// Creates the subscription event for a tag key or tag property that is not subscribed yet.
        /// </summary>
        private void GetPropertyEvent(out IEvent eventObject, object it, ref string name, ref byte keyIndex)
        {
            // The event stays null unless a new subscription is created; the caller treats null as
            // "skip this item".
            eventObject = null;
            if (subscribedTags == null)
            {
                subscribedTags = new Dictionary<TagKey, IEvent>();
            }

            TagKey tk = null;
            ITagProperty tagProperty = it as ITagProperty;
            if (tagProperty == null)
            {
                TagKey key = it as TagKey;
                if (key != null)
                {
                    tk = key;
                    name = key.Name;
                    // For a bare TagKey, its name and its property index, cast to a byte, are used
                    // unchanged.
                    keyIndex = (byte)key.PropertyIndex;
                }
            }
            else
            {
                if (!HasTag(tagProperty))
                {
                    return;
                }

                ITag tag = tagProperty.Tag as ITag;
                if (tag != null)
                {
                    string tname = tag.Name?.ValueString;
                    if (String.IsNullOrEmpty(tname))
                    {
                        return;
                    }
                    // Only the second '/'-separated segment is kept, then uppercased. For example,
                    // "a/b/c" becomes "B", and "pump" becomes "PUMP".
                    string[] temp = tname.Split('/');
                    name = (temp.Length > 1) ? temp[1] : tname;
                    name = name.ToUpper();
                }
                else
                {
                    AbstractTypeString tv = tagProperty.Tag as AbstractTypeString;
                    if (tv != null)
                    {
                        string fullname = TagManager.GetVectorFullName(tv);
                        if (String.IsNullOrEmpty(fullname))
                        {
                            return;
                        }
                        name = fullname.ToUpper();
                    }
                    else
                    {
                        // A TagKey held in Tag is reused as the key, and its name is not
                        // uppercased.
                        TagKey tagKey = tagProperty.Tag as TagKey;
                        if (tagKey != null)
                        {
                            tk = tagKey;
                            name = tk.Name;
                        }
                    }
                }

                // In the property path, the key index always comes from the property, not from the
                // TagKey.
                keyIndex = tagProperty.Index;
                if (String.IsNullOrEmpty(name))
                {
                    return;
                }
                // A key is built from the derived name and index when the tag did not already
                // supply one.
                if (tk == null)
                {
                    tk = new TagKey(name, keyIndex);
                }
            }

            if (tk == null || String.IsNullOrEmpty(name))
            {
                return;
            }

            // A key found in subscribedTags produces no event, so each key is sent at most once
            // while it stays in the dictionary.
            if (subscribedTags.ContainsKey(tk))
            {
                return;
            }

            // If no event is created, the key is not recorded, so a later call can try it again.
            eventObject = CreateEvent(EngEventType.Simple, tagEventType);
            if (eventObject == null)
            {
                return;
            }
            // The key is recorded as subscribed here, before any server call is made.
            eventObject.Info = tk;
            subscribedTags.Add(tk, eventObject);
        }

        /// <summary>
        /// Determines whether the tag property has a tag.
        /// </summary>
        private static bool HasTag(ITagProperty tagProperty)
        {
            if (tagProperty != null)
            {
                if (tagProperty.Tag != null)
                {
                    return true;
                }

            }
            return false;
        }

        /// <summary>
        /// Determines whether [is retryable exception] [the specified exception].
        /// </summary>
        /// <param name="exception">The exception.</param>
        /// <returns>True if it is retry able</returns>
        private bool IsRetryableException(Exception exception)
        {
            // A missing server counts as retryable whatever the exception type.
            if (IsTagsServerNull)
            {
                return true;
            }

            if (exception is Grpc.Core.RpcException)
            {
                return true;
            }

            if (exception is System.IO.IOException)
            {
                return true;
            }
            // Apart from RPC and IO failures, only disposed-object errors are treated as
            // retryable.
            return exception is ObjectDisposedException;
        }

        /// <summary>
        /// Sends the subscribe properties.
        /// </summary>
        /// <param name="request">The request</param>
        /// <returns>Response</returns>
        private List<ChangedItem> SendSubscribeProperties(List<KeyValuePair<string[], byte[]>> request)
        {
            List<ChangedItem> returnValue = new List<ChangedItem>();

            // Several batches are sent on parallel threads; a single batch is sent inline on the
            // calling thread.
            if (request.Count > 1)
            {
                // A fresh sequence id keys the list that the worker threads for this call append
                // their replies to.
                long threadRequestId = GetNextSequence();
                changesByPacket.Add(threadRequestId, new List<ChangedItem>());
                using (ThreadingManager m_thread = new ThreadingManager(new ParameterizedThreadStart(DoSendSubscribeProperties), "SendSubscribeProperties Thread"))
                {
                    foreach(KeyValuePair<string[], byte[]> item in request)
                    {
                        // One thread per batch. DoSendSubscribeProperties unpacks the object array
                        // as batch, then id.
                        m_thread.CreateThread(System.Threading.ApartmentState.MTA, ThreadPriority.Highest, new object[] { item, threadRequestId });
                    }
                    m_thread.Start();
                    // Join waits for every worker thread before the collected items are read.
                    m_thread.Join();
                }
                // The results are copied out, and the entry is then removed so changesByPacket
                // does not keep growing.
                returnValue.AddRange(changesByPacket[threadRequestId]);
                changesByPacket[threadRequestId].Clear();
                changesByPacket[threadRequestId] = null;
                changesByPacket.Remove(threadRequestId);
            }
            else
            {
                // The inline path sets no deadline. An error is logged, may restart the servers,
                // and the items already collected are still returned.
                foreach(KeyValuePair<string[], byte[]> item in request)
                { 
                    try
                    {
                        ByteString owner = ByteString.CopyFrom(item.Value);
                        if (owner != null)
                        {
                            SubscribeReply reply = tagsServer.Subscribe(new SubscribeRequest { Tags = { item.Key }, Properties = owner, ViewerId = Program.ProcessGuid });

                            // A reply with null Items contributes an empty array.
                            ChangedItem[] items = (reply.Items != null) ? ProtobufConverter.CovertToChangedItems(reply.Items.ToArray()) : new ChangedItem[0];
                            returnValue.AddRange(items);
                        }
                    }
                    catch (Exception exception)
                    {
                        Logger.LogDumpFile(exception, "SendSubscribeProperties");

                        if (IsRetryableException(exception))
                        {
                            RestartServers();
                        }
                    }
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Does the send subscribe properties.
        /// </summary>
        /// <param name="obj">The object</param>
        private void DoSendSubscribeProperties(object obj)
        {
            try
            {
                // The parameter is the object array built in SendSubscribeProperties.
                object[] param = obj as object[];
                KeyValuePair<string[], byte[]> request = (KeyValuePair<string[], byte[]>)param[0];
                long threadRequestId = (long)param[1];
                bool lockTaken = false;
                ChangedItem[] returnValue = null;
                // Each threaded call is given a deadline 60 seconds from now.
                SubscribeReply reply = tagsServer.Subscribe(new SubscribeRequest { Tags = { request.Key }, Properties = ByteString.CopyFrom(request.Value), ViewerId = Program.ProcessGuid }, deadline: DateTime.UtcNow.AddMilliseconds(60000));
                returnValue = (reply.Items != null) ? ProtobufConverter.CovertToChangedItems(reply.Items.ToArray()) : new ChangedItem[0];
                // The dictionary reference is copied to a local so that Monitor.Exit releases the
                // same object that Monitor.Enter locked.
                Dictionary<long, List<ChangedItem>> requestChangedItems = changesByPacket;
                try
                {
                    // Several worker threads append to the same list, so each AddRange is done
                    // under the dictionary's lock.
                    Monitor.Enter((object)requestChangedItems, ref lockTaken);
                    changesByPacket[threadRequestId].AddRange(returnValue);
                }
                finally
                {
                    if (lockTaken) Monitor.Exit(requestChangedItems);
                }
            }
            catch (Exception exception)
            {
                // A failed batch adds no items; a retryable error restarts the servers.
                Logger.Log(MessageSeverity.Warning, exception, "TagsClientEngine.DoSendSubscribeProperties");

                // Unlike SendPendingChanges, this path does not check isRestarting before calling
                // RestartServers.
                if (IsRetryableException(exception))
                {
                    RestartServers();
                }
            }
        }
        #endregion
    }
}
