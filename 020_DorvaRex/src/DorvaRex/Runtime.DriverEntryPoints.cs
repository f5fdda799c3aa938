/*
 * Implements the driver's public entry points on the shared Runtime state: disconnecting, looking
 * up error text, reading and writing lists of DriverItem tags, and listing PLC variables and
 * browse-tree roots. Every entry point serialises on syncRoot, and Read, Write and Disconnect also
 * take an endpoint lock around connection traffic. Read and Write resolve each item to a PlcTag
 * and report at once, through the finish handlers, any item that cannot be resolved. They then
 * send the rest in batches of 5000. A failed batch or an unexpected exception sets IsClosed and
 * shuts the connection down, and while IsClosed is true both calls return 3 before touching the
 * connection.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Security;
using System.Threading;
using S7CommPlusDriver;
using S7CommPlusDriver.ClientApi;

namespace SvDrivers
{
    public partial class Runtime
    {
        /// <summary>
        /// Returns 0 whenever the shutdown completes without throwing, even when the log reports
        /// the disconnect as not successful, and returns 4 only when an exception escapes.
        /// </summary>
        [SecurityCritical]
        [HandleProcessCorruptedStateExceptions]
        public int Disconnect()
        {
            try
            {
                lock (syncRoot)
                {
                    // IsConnecting is cleared first, under syncRoot, so it is false whatever
                    // Shutdown does afterwards.
                    IsConnecting = false;
                    // IsBusy stays true from before the endpoint lock until the finally block.
                    // It is cleared there whatever the outcome.
                    IsBusy = true;
                    // The endpoint lock is taken with its flag set to true here, as in every
                    // cleanup path below, while the normal Read and Write batches pass false.
                    // Shutdown(true) is used only by Disconnect, and the failure paths call
                    // Shutdown(false).
                    using (AcquireEndpointLock(config, true, "Disconnect"))
                    {
                        Shutdown(true);
                    }

                    // Success is judged only by whether Shutdown left connection null, and either
                    // way the method goes on to return 0.
                    if (connection == null)
                    {
                        LogInfo("Driver Siemens-TIA-TLS - Disconnected Successfully");
                    }
                    else
                    {
                        LogInfo("Driver Siemens-TIA-TLS - Disconnected NOT Successfully");
                    }
                }

                return 0;
            }
            catch (Exception e)
            {
                LogError("Driver Siemens-TIA-TLS - Unexpected exception on disconnecting: " + e.Message);
                return 4;
            }
            finally
            {
                IsBusy = false;
                // IsStarted is set after every disconnect attempt, including one that threw.
                IsStarted = true;
            }
        }


        /// <summary>
        /// Returns null for a code absent from Errors.TableOfErrors instead of throwing. The key is
        /// looked up twice, once to test and once to read.
        /// </summary>
        public string GetErrorInfo(int error)
        {
            if (!Errors.TableOfErrors.ContainsKey(error))
                return null;

            return Errors.TableOfErrors[error];
        }

        /// <summary>
        /// Returns 0 when there is nothing to read, when no item could be resolved, or when every
        /// batch succeeded. Returns 3 when the connection is closed or missing, and 2 after a
        /// failed batch or an unexpected exception. Each item's own outcome is reported separately
        /// through Status (0 good, 7 failed) and readFinishHandler.
        /// </summary>
        [SecurityCritical]
        [HandleProcessCorruptedStateExceptions]
        public int Read(Configuration config, List<DriverItem> items)
        {

            // A null or empty list returns 0 at once, with no logging and no callbacks.
            if (items == null || items.Count == 0)
                return 0;

            // The stopwatch starts before syncRoot is taken, so queueWaitMs in the begin log is
            // the time spent waiting for other Read, Write or Disconnect calls to release the
            // lock.
            var stopwatch = Stopwatch.StartNew();
            // The caller's config is used when given, otherwise the runtime's own; the same
            // fallback recurs for every endpoint lock and log line below.
            var endpointKey = GetEndpointKey(config ?? this.config);
            LogInfo(
                "Driver Siemens-TIA-TLS - Read queued - Number of tags: {0} Read Count #{1} ChannelRuntimeId={2} EndpointKey={3} Lock=local-lock".Replace("{0}", items.Count.ToString()).Replace("{1}", RetryCount.ToString())
                    .Replace("{2}", channelRuntimeId).Replace("{3}", endpointKey));
            try
            {
                lock (syncRoot)
                {
                    LogInfo(
                        "Driver Siemens-TIA-TLS - Read begin - Number of tags: {0} Read Count #{1} ChannelRuntimeId={2} EndpointKey={3} Lock=local-lock queueWaitMs={4}".Replace("{0}", items.Count.ToString()).Replace("{1}", RetryCount.ToString())
                            .Replace("{2}", channelRuntimeId).Replace("{3}", endpointKey).Replace("{4}", stopwatch.ElapsedMilliseconds.ToString()));

                    // While a reconnect is pending, every item is passed to ReportReadError with
                    // status 7 and the call returns 3 without sending anything.
                    if (IsClosed)
                    {
                        ReportReadError(
                            items,
                            7,
                            "Driver Siemens-TIA-TLS - Read skipped - reason=reconnect-pending ChannelRuntimeId=" + channelRuntimeId + " EndpointKey=" + endpointKey);
                        return 3;
                    }

                    if (connection == null)
                    {
                        ReportReadError(
                            items,
                            7,
                            "Driver Siemens-TIA-TLS - Read skipped - reason=connection-unavailable ChannelRuntimeId=" + channelRuntimeId + " EndpointKey=" + endpointKey);
                        return 3;
                    }

                    // Each item is resolved in its own try block, so one bad address fails only
                    // that item. It gets null Values, status 7 and an immediate callback, and the
                    // loop moves on.
                    var preparedReads = new List<ReadBatchItem>(items.Count);
                    foreach (var item in items)
                    {
                        try
                        {
                            if (!TryResolveForRead(item, out VarInfo varInfo, out var relativeAddress))
                            {
                                item.Values = null;
                                item.Status = 7;
                                readFinishHandler?.Invoke(item);
                                continue;
                            }

                            // CreateTag builds the tag from the resolved VarInfo. Only when that
                            // yields null is ResolvePlcTag asked for the tag by relative address
                            // as a fallback.
                            var plcTag = CreateTag(relativeAddress, varInfo);
                            if (plcTag == null && connection != null)
                                plcTag = ResolvePlcTag(relativeAddress, "ReadTagFallback");

                            if (plcTag == null)
                            {
                                LogError(BuildReadErrorMessage(item, relativeAddress, varInfo));
                                item.Values = null;
                                item.Status = 7;
                                readFinishHandler?.Invoke(item);
                                continue;
                            }

                            // ReadBatchItem pairs the DriverItem with its PlcTag so results can be
                            // matched back after the batch call. The slots are typed loosely and
                            // cast back below.
                            preparedReads.Add(new ReadBatchItem
                            {
                                FirstSlot = item,
                                SecondSlot = plcTag
                            });
                        }
                        catch (Exception itemEx)
                        {
                            LogError("Driver Siemens-TIA-TLS - READ - Item exception: " + itemEx.Message + " - Address: " + item.Address);
                            item.Values = null;
                            item.Status = 7;
                            readFinishHandler?.Invoke(item);
                        }
                    }

                    // Every item has already been reported on its own, so the call returns 0 even
                    // if all of them failed to resolve.
                    if (preparedReads.Count == 0)
                    {
                        LogInfo("Driver Siemens-TIA-TLS - Read finish - no valid tags");
                        return 0;
                    }

                    var hasFatalReadError = false;

                    // Without braces this using covers the whole for loop, so one endpoint lock is
                    // held across all batches. It is released before any cleanup lock is taken.
                    using (AcquireEndpointLock(config ?? this.config, false, "Read"))

                        for (var batchStart = 0; batchStart < preparedReads.Count; batchStart += 5000)
                        {
                            // Batches are cut at 5000 tags: 12,000 prepared reads go out as
                            // 0–4999, 5000–9999 and 10000–11999. If the second batch fails, the
                            // loop breaks, and items in the third batch get no status or callback
                            // from this loop.
                            var batch = preparedReads.Skip(batchStart).Take(5000).ToList();
                            // Select keeps order, so batchTags[index] belongs to batch[index] in
                            // the result loop.
                            var batchTags = batch.Select(prepared => (PlcTag)prepared.SecondSlot).ToList();
                            // A return of 0 means the whole batch was read, and any other value
                            // fails every item in it.
                            var err = PlcTags.ReadTags(connection, batchTags);

                            if (err == 0)
                            {
                                for (var index = 0; index < batch.Count; index++)
                                {
                                    var prepared = batch[index];
                                    var item = (DriverItem)prepared.FirstSlot;
                                    try
                                    {
                                        // Each item receives a one-element Values list holding the
                                        // converted tag value. A conversion exception fails only
                                        // that item, with status 7.
                                        item.Values = new List<object>
                                        {
                                            GetTagSymbol(batchTags[index])
                                        };
                                        item.Status = 0;
                                    }
                                    catch (Exception itemEx)
                                    {
                                        item.Values = null;
                                        item.Status = 7;
                                        LogError("Driver Siemens-TIA-TLS - Read conversion exception: " + itemEx.Message + " - Tag: " + item.Address);
                                    }

                                    // Logs the address of any item whose conversion failed in the
                                    // block above.
                                    if (item.Status != 0)
                                        LogError(item.Address + " Status : " + item.Status.ToString());

                                    readFinishHandler?.Invoke(item);
                                }

                                // RetryCount grows by one per successful batch, not per item, and
                                // appears in the queued and begin log lines of later reads.
                                RetryCount += 1;
                            }
                            else
                            {
                                // The protocol detail is captured here, before Shutdown runs in
                                // the cleanup below.
                                var lastProtocolError = connection != null ? connection.LastErrorDetail : string.Empty;
                                sendLogHandler?.Invoke(LogLevels.Error,
                                    "Driver Siemens-TIA-TLS - Read batch error: " + err.ToString("X8") + " - m_last_Error: " + (connection != null ? connection.m_LastError.ToString() : "conn null") + " - batch start: " + batchStart.ToString() + " - batch tag count: " + batch.Count.ToString() + " - classification: " + DescribeErrorCode(err) + " - count #" + RetryCount.ToString() + " - ChannelRuntimeId: " + channelRuntimeId + " - EndpointKey: " + GetEndpointKey(config ?? this.config) + " - elapsedMs: " + stopwatch.ElapsedMilliseconds.ToString()
                                    + (string.IsNullOrWhiteSpace(lastProtocolError) ? string.Empty : " - detail: " + lastProtocolError));

                                foreach (var prepared in batch)
                                {
                                    var item = (DriverItem)prepared.FirstSlot;
                                    item.Values = null;
                                    item.Status = 7;
                                    readFinishHandler?.Invoke(item);
                                }

                                // Setting IsClosed makes later Read and Write calls return 3 until
                                // something clears it. Breaking stops further batches on a
                                // connection now treated as failed.
                                IsClosed = true;
                                hasFatalReadError = true;
                                break;
                            }
                        }

                    // Shutdown runs after the batch loop's endpoint lock has been released, under
                    // a fresh lock taken with the flag set to true, and then 2 is returned.
                    if (hasFatalReadError)
                    {
                        using (AcquireEndpointLock(config ?? this.config, true, "ReadFailureCleanup"))
                        {
                            Shutdown(false);
                        }
                        return 2;
                    }
                    // The stopwatch is stopped only on this success path, so Time(ms) includes the
                    // queue wait measured from before syncRoot was taken.
                    stopwatch.Stop();
                    LogInfo("Driver Siemens-TIA-TLS - Read finish - Number of tags: " + items.Count.ToString() + " - Time(ms): " + stopwatch.ElapsedMilliseconds.ToString());
                    return 0;
                }
            }
            catch (Exception e)
            {
                // This block runs when an exception escapes the lock. syncRoot has been released
                // by then, so it is taken again for the cleanup.
                var lastProtocolError = connection != null ? connection.LastErrorDetail : string.Empty;
                LogError(
                    "Driver Siemens-TIA-TLS - Unexpected exception on read: " + e.Message + " - classification: " + DescribeException(e)
                    + " - ChannelRuntimeId: " + channelRuntimeId + " - EndpointKey: " + GetEndpointKey(config ?? this.config)
                    + (string.IsNullOrWhiteSpace(lastProtocolError) ? string.Empty : " - detail: " + lastProtocolError));

                lock (syncRoot)
                {
                    IsClosed = true;
                    using (AcquireEndpointLock(config ?? this.config, true, "ReadExceptionCleanup"))
                    {
                        Shutdown(false);
                    }
                }

                // Every item of the input list is set to status 7 and reported, including items
                // that already got a result and callback before the exception.
                foreach (var item in items)
                {
                    item.Values = null;
                    item.Status = 7;
                    readFinishHandler?.Invoke(item);
                }

                return 2;
            }
        }

        /// <summary>
        /// Mirrors Read but uses status 9 for failed items and leaves Values unchanged. Returns 0
        /// on success or when nothing could be prepared, and 3 for a closed or missing connection,
        /// a failed batch or an unexpected exception.
        /// </summary>
        [SecurityCritical]
        [HandleProcessCorruptedStateExceptions]
        public int Write(Configuration config, List<DriverItem> items)
        {
            if (items == null || items.Count == 0)
            {
                return 0;
            }

            // Unlike Read, Write logs no separate begin line after taking syncRoot, so the queue
            // wait is not reported.
            var stopwatch = Stopwatch.StartNew();
            LogInfo(
                "Driver Siemens-TIA-TLS - Write init - Number of tags: {0} ChannelRuntimeId={1} EndpointKey={2} Lock=local-lock".Replace("{0}", items.Count.ToString())
                    .Replace("{1}", channelRuntimeId).Replace("{2}", GetEndpointKey(config ?? this.config)));
            try
            {
                lock (syncRoot)
                {
                    // While a reconnect is pending, all items are reported with status 9 and the
                    // call returns 3 without sending anything.
                    if (IsClosed)
                    {
                        ReportWriteError(
                            items,
                            9,
                            "Driver Siemens-TIA-TLS - Write aborted: reconnect pending for DriverEngine status timer");
                        return 3;
                    }

                    if (connection == null)
                    {
                        ReportWriteError(items, 9, "Driver Siemens-TIA-TLS - Write aborted: conn == null");
                        return 3;
                    }

                    var preparedWrites = new List<CacheHolder>(items.Count);
                    foreach (var item in items)
                    {
                        try
                        {
                            if (!TryResolveForWrite(item, out VarInfo varInfo, out var relativeAddress))
                            {
                                item.Status = 9;
                                writeFinishHandler?.Invoke(item);
                                continue;
                            }

                            // GetItemTag receives the item as well as the address and VarInfo,
                            // unlike the read path's CreateTag. If it returns null, ResolvePlcTag
                            // is tried, and that tag's access string is passed to a CreateTag
                            // overload that also takes the item.
                            var plcTag = GetItemTag(relativeAddress, varInfo, item);
                            if (plcTag == null && connection != null)
                            {
                                var directReadTag = ResolvePlcTag(relativeAddress, "WriteTagFallback");
                                if (directReadTag != null)
                                    plcTag = CreateTag(relativeAddress, directReadTag.Address.GetAccessString(), varInfo, item);
                            }

                            if (plcTag == null)
                            {
                                item.Status = 9;
                                LogError(BuildWriteErrorMessage(item, relativeAddress, varInfo));
                                writeFinishHandler?.Invoke(item);
                                continue;
                            }

                            // CacheHolder plays the same pairing role as ReadBatchItem does in
                            // Read.
                            preparedWrites.Add(new CacheHolder
                            {
                                FirstSlot = item,
                                SecondSlot = plcTag
                            });
                        }
                        catch (Exception itemEx)
                        {
                            item.Status = 9;
                            LogError("Driver Siemens-TIA-TLS - Write - Item exception: " + itemEx.Message + " - Address: " + item.Address);
                            writeFinishHandler?.Invoke(item);
                        }
                    }

                    if (preparedWrites.Count == 0)
                    {
                        LogInfo("Driver Siemens-TIA-TLS - Write finish - no valid tags");
                        return 0;
                    }

                    var hasFatalWriteError = false;

                    // As in Read, this unbraced using holds one endpoint lock across every batch.
                    using (AcquireEndpointLock(config ?? this.config, false, "Write"))

                        for (var batchStart = 0; batchStart < preparedWrites.Count; batchStart += 5000)
                        {
                            // Batching matches Read: 5000 tags per WriteTags call, stopping at the
                            // first failing batch.
                            var batch = preparedWrites.Skip(batchStart).Take(5000).ToList();
                            var batchTags = batch.Select(prepared => (PlcTag)prepared.SecondSlot).ToList();
                            var err = PlcTags.WriteTags(connection, batchTags);

                            if (err == 0)
                            {
                                // A zero result marks every item in the batch as written with
                                // status 0 and reports it.
                                foreach (var prepared in batch)
                                {
                                    ((DriverItem)prepared.FirstSlot).Status = 0;
                                    writeFinishHandler?.Invoke((DriverItem)prepared.FirstSlot);
                                }
                            }
                            else
                            {
                                var lastProtocolError = connection != null ? connection.LastErrorDetail : string.Empty;
                                LogError(
                                    "Driver Siemens-TIA-TLS - Write batch error: " + err.ToString("X8") + " - m_last_Error: " + connection.m_LastError.ToString() + " - batch start: " + batchStart.ToString() + " - batch tag count: " + batch.Count.ToString() + " - classification: " + DescribeErrorCode(err) + " - ChannelRuntimeId: " + channelRuntimeId + " - EndpointKey: " + GetEndpointKey(config ?? this.config) + " - elapsedMs: " + stopwatch.ElapsedMilliseconds.ToString()
                                    + (string.IsNullOrWhiteSpace(lastProtocolError) ? string.Empty : " - detail: " + lastProtocolError));

                                foreach (var prepared in batch)
                                {
                                    ((DriverItem)prepared.FirstSlot).Status = 9;
                                    writeFinishHandler?.Invoke((DriverItem)prepared.FirstSlot);
                                }

                                // As in Read, a failed batch closes the channel and stops further
                                // batches, but the write path then returns 3 rather than 2.
                                IsClosed = true;
                                hasFatalWriteError = true;
                                break;
                            }
                        }

                    if (hasFatalWriteError)
                    {
                        using (AcquireEndpointLock(config ?? this.config, true, "WriteFailureCleanup"))
                        {
                            Shutdown(false);
                        }
                        return 3;
                    }
                    LogInfo("Driver Siemens-TIA-TLS - Write finish");
                    return 0;
                }
            }
            catch (Exception e)
            {
                var lastProtocolError = connection != null ? connection.LastErrorDetail : string.Empty;
                LogError(
                    "Driver Siemens-TIA-TLS - Unexpected exception on write: " + e.Message + " - classification: " + DescribeException(e)
                    + " - ChannelRuntimeId: " + channelRuntimeId + " - EndpointKey: " + GetEndpointKey(config ?? this.config)
                    + (string.IsNullOrWhiteSpace(lastProtocolError) ? string.Empty : " - detail: " + lastProtocolError));

                // syncRoot is taken again because the exception left the earlier lock block.
                lock (syncRoot)
                {
                    IsClosed = true;
                    using (AcquireEndpointLock(config ?? this.config, true, "WriteExceptionCleanup"))
                    {
                        Shutdown(false);
                    }
                }

                // All input items are set to 9 and reported, including any that were already
                // reported before the exception.
                foreach (var item in items)
                {
                    item.Status = 9;
                    writeFinishHandler?.Invoke(item);
                }

                return 3;
            }
        }

        /// <summary>
        /// Builds a flat list with one DriverItem per entry in plcVariables. Only Address and
        /// SVType are filled, from the variable's name and its mapped data type, and values and
        /// status stay at their defaults.
        /// </summary>
        public List<DriverItem> GetPLCTags()
        {
            lock (syncRoot)
            {
                var result = new List<DriverItem>();
                foreach (VarInfo v in plcVariables)
                {
                    DriverItem new_item = new DriverItem();
                    new_item.Address = v.Name;
                    new_item.SVType = MapDataTypeName(v.Softdatatype);

                    result.Add(new_item);
                }
                return result;
            }
        }

        /// <summary>
        /// ClearNodes runs first, so nodes registered by earlier calls are discarded before the
        /// four roots are registered again.
        /// </summary>
        public List<DriverTagTreeNode> GetPLCTagTreeRoots()
        {
            lock (syncRoot)
            {
                ClearNodes();
                // Blocks reports children only when datablocks is non-null and non-empty. Inputs,
                // Outputs and Markers share Address and ParentAddress and differ only by
                // RelationId.
                return new List<DriverTagTreeNode>
                {
                    ToTreeNode(RegisterNode(new ArrayInfo
                    {
                        ParentName = "Blocks",
                        NodeType = "Root",
                        HasChildren = datablocks != null && datablocks.Count > 0,
                        IsOptimized = false
                    })),
                    ToTreeNode(RegisterNode(new ArrayInfo
                    {
                        ParentName = "Inputs",
                        Address = "Tags.Table",
                        ParentAddress = "Tags.Table",
                        RelationId = 0x90010000u,
                        NodeType = "Area",
                        HasChildren = true,
                        IsOptimized = false
                    })),
                    ToTreeNode(RegisterNode(new ArrayInfo
                    {
                        ParentName = "Outputs",
                        Address = "Tags.Table",
                        ParentAddress = "Tags.Table",
                        RelationId = 0x90020000u,
                        NodeType = "Area",
                        HasChildren = true,
                        IsOptimized = false
                    })),
                    ToTreeNode(RegisterNode(new ArrayInfo
                    {
                        ParentName = "Markers",
                        Address = "Tags.Table",
                        ParentAddress = "Tags.Table",
                        RelationId = 0x90030000u,
                        NodeType = "Area",
                        HasChildren = true,
                        IsOptimized = false
                    }))
                };
            }
        }
    }
}
