/*
 * Turns queued tag events into ChangedItem records, splits them into size-bounded chunks and
 * pushes each chunk to the tags server with synchronous SetTags gRPC calls. SendPropertyChanges
 * drives the path: it builds the items and clears tagEventsToProcess while holding that list's
 * lock, then calls SplitQueue and SendProperties outside the lock, and finally disposes the items
 * and empties the lists. A second group keeps a nesting depth under a lock on receivedProps so
 * callers can hold back pending sends. BeginDeferredPendingSubscriptionFlush raises the depth,
 * TryDeferSend decides per call whether to hold back, and the outermost end flushes what
 * accumulated through SendPendingChanges.
 */
namespace Kernel.Clients
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using ConfigSuite.ProjectSettings;
    using Grpc.Core;
    using GrpcProto.Protos;
    using Kernel.Engine;
    using Kernel.Helpers;
    using Kernel.Tag;
    using ServiceCommonTypes.Helpers;
    using ServiceCommonTypes.Tags;
    using Logger = Kernel.Helpers.Logger;

    public partial class TagsClientEngine : AbstractEngine
    {
        private static long GetNextSequence()
        {
            // Interlocked.Increment keeps the shared counter consistent when called concurrently,
            // so each caller gets a distinct, increasing value.
            return Interlocked.Increment(ref changesPacketId);
        }

        private void SendPropertyChanges()
        {
            List<ChangedItem?>? changed;
            List<List<ChangedItem?>?>? parts;
            List<IEvent> e;
            bool lockTaken = false;

            try
            {
                // Cheap exits before any locking: nothing is queued, or there is no server
                // connection to send to.
                if (this.tagEventsToProcess.Count < 1)
                {
                    return;
                }

                if (this.IsTagsServerNull)
                {
                    return;
                }

                changed = null;

                // Lock the events
                e = this.tagEventsToProcess;
                try
                {
                    // Passing lockTaken lets the finally block release the monitor only if it was
                    // actually acquired.
                    Monitor.Enter(e, ref lockTaken);

                    changed = new List<ChangedItem?>();
                    for (int ie = 0; ie < this.tagEventsToProcess.Count; ie++)
                    {
                        IEvent evt = this.tagEventsToProcess[ie];
                        ChangedItem? item = new ChangedItem();
                        ITagProperty? property = null;
                        string? key = "";

                        // An ITagProperty event carries its property directly, while a TagKey
                        // event is resolved through ViewerTagManager. Any other Info type still
                        // yields an item, with an empty key and no value.
                        if (evt.Info is ITagProperty)
                        {
                            property = (ITagProperty)evt.Info;
                            if (property.Tag is ITag)
                            {
                                // Keeps only the second '/'-separated segment, upper-cased; a name
                                // with no '/' is used whole.
                                string[] segments = ((ITag)property.Tag).Name.ValueString.Split('/', StringSplitOptions.None);
                                // Example: the name "Plant/Line1/Temp" splits into three segments
                                // and gives the key "LINE1"; the name "Temp" gives "TEMP".
                                key = (segments.Length > 1 ? segments[1] : segments[0]).ToUpper();
                            }
                            else if (property.Tag is DynamicVector)
                            {
                                key = TagManager.GetVectorFullName((DynamicVector)property.Tag).ToUpper();
                            }
                            else
                            {
                                key = "";
                            }

                            item.PropertyIndex = property.Index;
                        }
                        else if (evt.Info is TagKey)
                        {
                            TagKey tagKey = (TagKey)evt.Info;
                            key = tagKey.ToString()!.ToUpper();
                            // Keys that ViewerTagManager reports as viewer tags are skipped, so no
                            // item is queued for them.
                            if (ViewerTagManager.IsViewerTag(key))
                            {
                                continue;
                            }

                            // The value is copied into the item only when this lookup returns a
                            // property; otherwise the item carries just the key and property
                            // index.
                            property = ViewerTagManager.GetTagProperty(tagKey.ToString()!.ToUpper(), false);
                            item.PropertyIndex = tagKey.PropertyIndex;
                        }

                        item.Key = key;
                        if (property != null)
                        {
                            item.Value = property.Value;
                        }

                        changed.Add(item);
                        item = null;
                        key = null;
                    }

                    // Clear the event List
                    this.tagEventsToProcess.Clear();
                }
                finally
                {
                    // Unlock the events
                    if (lockTaken)
                    {
                        Monitor.Exit(e);
                    }
                }

                // Everything from here runs without the lock, so new events can be queued while
                // these chunks are sent; they wait for the next call.
                parts = new List<List<ChangedItem?>?>();

                // Determine how task queue needs to be split to stay within the method size limit per record
                this.SplitQueue(changed!, parts);

                // Send the queue via threads
                this.SendProperties(parts);

                // Clear the changed items
                if (changed != null)
                {
                    // Runs only after SendProperties has returned, which with several chunks means
                    // after every sender thread has been joined.
                    for (int ic = 0; ic < changed.Count; ic++)
                    {
                        if (changed[ic] != null)
                        {
                            // Dispose the changedItem
                            changed[ic]!.Dispose();
                            changed[ic] = null;
                        }
                    }

                    changed.Clear();
                    changed = null;
                }

                // Clear the parts
                if (parts != null)
                {
                    // Clear parts
                    for (int ip = 0; ip < parts.Count; ip++)
                    {
                        // Each chunk and each item is null-checked before it is disposed and its
                        // slot cleared.
                        if (parts[ip] != null)
                        {
                            for (int icn = 0; icn < parts[ip]!.Count; icn++)
                            {
                                if (parts[ip]![icn] != null)
                                {
                                    // Dispose the changedItem
                                    parts[ip]![icn]!.Dispose();
                                    parts[ip]![icn] = null;
                                }
                            }

                            parts[ip]!.Clear();
                            parts[ip] = null;
                        }
                    }

                    parts.Clear();
                    parts = null;
                }
            }
            catch (Exception ex)
            {
                // Any exception, such as a failed or timed-out SetTags on the single-chunk path,
                // is logged and swallowed. The events were already cleared from the queue, so they
                // are not queued again.
                Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, ex, "TagsClientEngine.SendPropertyChanges");
            }
        }

        /// <summary>
        /// Greedy packing by GetObjectSize: a chunk closes when the next item would bring it to
        /// 1,500,000 or more, but an empty chunk always takes its next item, so the index always
        /// advances. Example with sizes 900,000, 700,000, 2,000,000 and 100: 900,000 + 700,000
        /// reaches the limit, so the chunks are [900,000], [700,000], [2,000,000], [100]. An empty
        /// items list adds no chunks.
        /// </summary>
        private void SplitQueue(List<ChangedItem?> items, List<List<ChangedItem?>?> parts)
        {
            int index = 0;
            while (index < items.Count)
            {
                int chunkSize = 0;
                int itemSize = 0;
                List<ChangedItem?> chunk = new List<ChangedItem?>();
                while (chunkSize < 1500000 && index < items.Count)
                {
                    ChangedItem? item = items[index];
                    itemSize = ServiceHelpers.GetObjectSize(item);
                    if (chunkSize + itemSize >= 1500000 && chunk.Count > 0)
                    {
                        break;
                    }

                    chunkSize += itemSize;
                    chunk.Add(item);
                    item = null;
                    index++;
                }

                parts.Add(chunk);
            }
        }

        /// <summary>
        /// With more than one chunk, each chunk gets its own MTA thread at Highest priority and the
        /// call blocks until all have been joined. With one chunk, or none, any send happens on the
        /// calling thread. Every SetTags call has a 60-second deadline.
        /// </summary>
        private void SendProperties(List<List<ChangedItem?>?> parts)
        {
            if (parts.Count > 1)
            {
                // Send the changes via separate threads
                using (ThreadingManager changeProcess = new ThreadingManager(this.DoSendProperties, "SendProperties Thread"))
                {
                    foreach (List<ChangedItem?>? part in parts)
                    {
                        // The chunk is wrapped in an object array, and DoSendProperties unpacks
                        // element 0.
                        changeProcess.CreateThread(ApartmentState.MTA, ThreadPriority.Highest, new object?[] { part });
                    }

                    changeProcess.Start();

                    // This method waits for the threads to complete before returning
                    changeProcess.Join();
                }
            }
            else
            {
                foreach (List<ChangedItem?>? part in parts)
                {
                    // Send all the parts as one
                    if (!this.IsTagsServerNull)
                    {
                        // Note that this is a synchronous call - which means it waits for a response from the server before continuing
                        this.tagsServer.SetTags(new SetTagsRequest { Items = { ProtobufConverter.CovertToChangedItemsProto(part!.ToArray()!) } }, deadline: DateTime.UtcNow.AddMilliseconds(60000d));
                    }
                }
            }
        }

        private void DoSendProperties(object? state)
        {
            try
            {
                // The cast matches the List<ChangedItem?> passed in, because nullable annotations
                // on reference types do not change the runtime type.
                List<ChangedItem> chunk = (List<ChangedItem>)(state as object[])![0];
                // Both branches break, so the loop makes a single pass: at most one SetTags call
                // per chunk, and none once the server is gone.
                while (true)
                {
                    if (this.IsTagsServerNull)
                    {
                        break;
                    }
                    else
                    {
                        // Note that this is a synchronous call - which means it waits for a response from the server before continuing
                        this.tagsServer.SetTags(new SetTagsRequest { Items = { ProtobufConverter.CovertToChangedItemsProto(chunk.ToArray()) } }, deadline: DateTime.UtcNow.AddMilliseconds(60000d));
                        break;
                    }
                }
            }
            catch (Exception x)
            {
                // Errors are caught and logged inside each thread, so they do not reach the thread
                // that is waiting in Join.
                Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, x, "TagsClientEngine.DoSendProperties");
            }
        }

        #region IDeferredSend

        private static long NextRequestId() => Interlocked.Increment(ref changesPacketId);

        /// <summary>
        /// Calls can nest: each raises deferredFlushDepth by one under the receivedProps lock, and
        /// TryDeferSend holds sends back while the depth is above zero.
        /// </summary>
        public IDisposable BeginDeferredPendingSubscriptionFlush()
        {
            var lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(receivedProps, ref lockTaken);
                ++deferredFlushDepth;
            }
            finally
            {
                if (lockTaken)
                    System.Threading.Monitor.Exit(receivedProps);
            }
            return new DeferredPendingSubscriptionFlushScope(this);
        }

        /// <summary>
        /// Lowers the depth but never below zero. Only when it reaches zero does it reset
        /// deferredSendCount and decide to flush, which requires pending receivedProps and a server
        /// connection. Example: depth 2 ends to 1 with no flush; the next end reaches 0 and flushes
        /// if 3 items are pending.
        /// </summary>
        private void EndDeferredPendingSubscriptionFlush()
        {
            var lockTaken = false;
            var flushPending = false;
            try
            {
                System.Threading.Monitor.Enter(receivedProps, ref lockTaken);

                if (deferredFlushDepth > 0)
                    --deferredFlushDepth;
                if (deferredFlushDepth == 0)
                {
                    var pendingCount = receivedProps.Count;
                    var cancelRequested = IsTagsServerNull;
                    flushPending = pendingCount > 0 && !cancelRequested;
                    deferredSendCount = 0;
                }
            }
            finally
            {
                if (lockTaken)
                    System.Threading.Monitor.Exit(receivedProps);
            }
            if (!flushPending)
                return;

            // Called after the receivedProps monitor has been released, so SendPendingChanges does
            // not run while this method holds that lock.
            SendPendingChanges();

        }

        /// <summary>
        /// Returns true, and counts the deferral, only inside an open deferral scope while fewer
        /// than 1024 items are pending. At 1024 or more, or outside any scope, it returns false so
        /// the caller sends at once.
        /// </summary>
        private bool TryDeferSend()
        {
            bool result;
            var lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(receivedProps, ref lockTaken);
                if (deferredFlushDepth <= 0)
                {
                    result = false;
                }
                else if (receivedProps.Count >= 1024)
                {
                    result = false;
                }
                else
                {
                    ++deferredSendCount;
                    result = true;
                }
            }
            finally
            {
                if (lockTaken)
                    System.Threading.Monitor.Exit(receivedProps);
            }
            return result;
        }

        /// <summary>
        /// Either records a deferred send for the outermost scope end to flush, or sends the
        /// pending changes immediately.
        /// </summary>
        public void SendPendingProperties()
        {
            if (!TryDeferSend())
            {
                SendPendingChanges();
            }
        }
        #endregion
    }
}
