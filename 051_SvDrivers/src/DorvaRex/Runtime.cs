/*
 * Builds and registers a libplctag tag for one driver item over EtherNet/IP, either for reading or
 * for writing. The item is keyed into readTags or writeTags, and also grouped by tag name in
 * itemsByTagName. The tag's status is polled briefly after Initialize. If the tag never reaches
 * Ok, the item is completed with a failure code, the tag is torn down and the item's tried flag is
 * cleared so a later call can try again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using libplctag;

namespace DorvaRex
{
    public partial class Runtime
    {
        /// <summary>
        /// Returns without doing anything when the item is null, when the selected dictionary is
        /// null, when the address is empty or when RetryOnFailure is set.
        /// </summary>
        private void InitializeItem(DriverItem driverItem, Boolean isReadInit)
        {

            if (driverItem != null)
            {
                // The same dictionary is both the store for the new tag and the lock object, so
                // reads and writes are serialized separately.
                Dictionary<DriverItem, Tag> tagsDict = isReadInit ? readTags : writeTags;
                if (tagsDict != null)
                {
                    if (string.IsNullOrEmpty(driverItem.Address) || RetryOnFailure)
                    {
                        return;
                    }

                    // lockTaken lets the finally block release the monitor only if Enter actually
                    // acquired it.
                    Boolean lockTaken = false;
                    try
                    {
                        Monitor.Enter(tagsDict, ref lockTaken);
                        try
                        {
                            // The tried flag is checked under the lock and set before any slow
                            // work, so a second caller for the same item and direction returns at
                            // once while the first is still initializing.
                            if ((isReadInit ? driverItem.triedAddRead : driverItem.triedAddWrite))
                            {
                                return;
                            }

                            if (tagsDict.ContainsKey(driverItem))
                            {
                                return;
                            }

                            if (isReadInit)
                            {
                                driverItem.triedAddRead = true;
                            }
                            else
                            {
                                driverItem.triedAddWrite = true;
                            }

                            PlcType plcType = GetPlcType();

                            string[] pathAndGateway = configuration.Ip.Split(',');

                            // The trailing "]" check marks an array-element address, which
                            // GetTypeByteSize receives as its third argument.
                            int dataTypeSizeinBytes = GetTypeByteSize(driverItem.TagType, ParseControllerType(configuration.Model), driverItem.Address.TrimEnd().EndsWith("]"));

                            int tagSize = 0;

                            // A Quantity that does not parse falls back to one element.
                            if (!int.TryParse(driverItem.Quantity, out tagSize))
                            {
                                tagSize = 1;
                            }
                            else if (tagSize > 1 && driverItem.TagType == "BOOL" && ParseControllerType(configuration.Model) != 1)
                            {
                                // For BOOL arrays on controller types other than 1, Quantity
                                // counts bits and is turned into whole elements. Controller types
                                // other than 0 pack 16 bits per element. Type 0 packs 32 bits per
                                // element, but only when the address ends with "]". Otherwise -1
                                // leaves the count unchanged.
                                int bitsPerElement;
                                if (ParseControllerType(configuration.Model) != 0)
                                {
                                    bitsPerElement = 16;
                                }
                                else
                                {
                                    bitsPerElement = driverItem.Address.TrimEnd().EndsWith("]") ? 32 : -1;
                                }

                                if (bitsPerElement != -1)
                                {
                                    // This is a ceiling division. For example, 40 bits at 16 per
                                    // element gives 40/16 = 2 with a remainder, so 3 elements. At
                                    // 32 per element it gives 1 with a remainder, so 2 elements.
                                    Boolean hasRemainder = tagSize % bitsPerElement != 0;
                                    tagSize = tagSize / bitsPerElement;
                                    if (hasRemainder)
                                    {
                                        tagSize++;
                                    }
                                }
                            }

                            // The name drops everything from the last "/", so "Motor/3" becomes
                            // "Motor". The configured Ip is split on commas. For "gw,1,0" the
                            // gateway is "gw" and the path is "1,0". With only one or two parts,
                            // Path is null. The auto-sync intervals are set only when AutoRead is
                            // on, and the write interval is then fixed at 100 ms.
                            Tag tagToAdd = new Tag()
                            {
                                Name = driverItem.Address.Contains("/") ? driverItem.Address.Substring(0, driverItem.Address.LastIndexOf("/")) : driverItem.Address,
                                Gateway = pathAndGateway[0].Trim(),
                                Path = pathAndGateway.Length > 2 ? pathAndGateway[1].Trim() + "," + pathAndGateway[2].Trim() : null,
                                PlcType = plcType,
                                Protocol = libplctag.Protocol.ab_eip,
                                ElementSize = dataTypeSizeinBytes,
                                ElementCount = tagSize,
                                AutoSyncReadInterval = configuration.AutoRead ? TimeSpan.FromMilliseconds(AutoReadIntervalMs) : null,
                                AutoSyncWriteInterval = configuration.AutoRead ? TimeSpan.FromMilliseconds(100) : null,
                                Timeout = TimeSpan.FromMilliseconds(configuration.Timeout),
                                AllowPacking = true
                            };

                            if (isReadInit)
                            {
                                tagToAdd.ReadCompleted += OnTagEvent;
                            }
                            else
                            {
                                tagToAdd.WriteCompleted += HandleTagEvent;
                            }

                            // Several items can share one tag name. Each name maps to a list that
                            // holds each item at most once.
                            if (itemsByTagName != null)
                            {
                                List<DriverItem> itemsForTag;
                                if (!itemsByTagName.TryGetValue(tagToAdd.Name, out itemsForTag))
                                {
                                    itemsForTag = new List<DriverItem>();
                                    itemsByTagName.Add(tagToAdd.Name, itemsForTag);
                                }

                                if (!itemsByTagName[tagToAdd.Name].Contains(driverItem))
                                {
                                    itemsByTagName[tagToAdd.Name].Add(driverItem);
                                }
                            }

                            // The tag is added to the dictionary right after Initialize, so it is
                            // present while its status is polled. The failure paths below remove
                            // it again.
                            tagToAdd.Initialize();

                            tagsDict.Add(driverItem, tagToAdd);

                            int pendingChecks = 0;

                            // pendingChecks runs from 0 to 4, so the wait is at most five sleeps
                            // of 500 ms, about 2.5 seconds.
                            while (tagToAdd.GetStatus() == Status.Pending && pendingChecks <= 4)
                            {
                                Thread.Sleep(500);
                                pendingChecks++;
                            }

                            // On success only the read path records a read time, and the tag stays
                            // registered.
                            if (tagToAdd.GetStatus() == Status.Ok)
                            {
                                if (isReadInit)
                                {
                                    MarkReadTime(driverItem);
                                }
                                return;
                            }

                            // Status codes 3 (read) and 4 (write) report the failed initialization
                            // to CompleteItem.
                            LogError(isReadInit ? "Read" : "Write", "ItemInitFailed - Tag: " + driverItem.Address);
                            CompleteItem(driverItem, isReadInit ? 3 : 4, isReadInit);

                            // The handler is detached and the tag disposed inside an empty catch,
                            // so an error here cannot stop the cleanup steps that follow.
                            try
                            {
                                if (isReadInit)
                                {
                                    tagToAdd.ReadCompleted -= OnTagEvent;
                                }
                                else
                                {
                                    tagToAdd.WriteCompleted -= HandleTagEvent;
                                }
                                tagToAdd.Dispose();
                            }
                            catch
                            {
                            }

                            if (tagsDict.ContainsKey(driverItem))
                            {
                                tagsDict.Remove(driverItem);
                            }

                            // Clearing the tried flag allows a later call to attempt
                            // initialization again. The read path also untracks the item.
                            if (isReadInit)
                            {
                                driverItem.triedAddRead = false;
                                UntrackItem(driverItem);
                            }
                            else
                            {
                                driverItem.triedAddWrite = false;
                            }
                        }
                        catch (Exception ex)
                        {

                            // Only write initialization is retried, and only when the exception
                            // message equals the ErrTimeout status name. The flag is cleared
                            // first, so the recursive call is not stopped by the tried check.
                            if (!isReadInit && ex.Message == Status.ErrTimeout.ToString())
                            {
                                driverItem.triedAddWrite = false;
                                // With retryCount running from 0 to 3, up to four retries happen,
                                // each after a 100 ms pause. The recursion re-enters the same
                                // monitor, which Monitor allows on the same thread.
                                if (driverItem.retryCount <= 3)
                                {
                                    Thread.Sleep(100);
                                    driverItem.retryCount += 1;
                                    SendLog("Write", "Retry - Count: " + driverItem.retryCount + " - Tag: " + driverItem.Address);
                                    InitializeItem(driverItem, isReadInit);
                                    // The count is reset once the recursive call returns, whatever
                                    // its outcome, so the next independent attempt starts from
                                    // zero.
                                    driverItem.retryCount = 0;
                                    return;
                                }
                            }

                            // This point is reached for reads, for non-timeout errors and for
                            // writes whose retries are used up. The cleanup mirrors the
                            // status-failure path but does not dispose the tag.
                            LogError(isReadInit ? "Read" : "Write", "ItemInitFailed - Tag: " + driverItem.Address + " - Error: " + ex.Message);
                            CompleteItem(driverItem, isReadInit ? 3 : 4, isReadInit);

                            if (tagsDict.ContainsKey(driverItem))
                            {
                                tagsDict.Remove(driverItem);
                            }

                            if (isReadInit)
                            {
                                driverItem.triedAddRead = false;
                                UntrackItem(driverItem);
                            }
                            else
                            {
                                driverItem.triedAddWrite = false;
                            }

                        }
                    }
                    finally
                    {
                        // Released exactly once, including on the early returns and on the
                        // recursive-retry return above.
                        if (lockTaken) Monitor.Exit(tagsDict);
                    }

                }
            }
        }
    }
}
