/*
 * Creates and starts one libplctag tag per driver item and direction, keeping read tags in
 * itemTags and write tags in defaultTags. Gateway and routing path come from the comma-separated
 * config.Ip, and element size and count come from the item's type, quantity and model code. Each
 * new tag gets its completion handler and is filed under its name in itemsByTagName. The code then
 * waits briefly for the tag to leave Pending and marks the item with status 3 if it does not reach
 * Ok. ModelToCode turns a model name or number into the integer code used here.
 */
using System;
using System.Collections.Generic;
using libplctag;

namespace DorvaRex
{
    public partial class Runtime
    {
        /// <summary>
        /// Runs at most once per item and direction, because the tried flag is set before any work
        /// is done; only a write timeout clears it again.
        /// </summary>
        private void EnsureTagInitialized(DriverItem obj, bool isRead)
        {
            Dictionary<DriverItem, Tag> dictItems = isRead ? itemTags : defaultTags;

            //Exit
            if (dictItems is null)
                return;
            if (obj is null)
                return;
            if (string.IsNullOrEmpty(obj.Address)) return;
            if (isDisabled) return;

            // The check-and-add runs under the dictionary's lock, so concurrent callers cannot
            // create two tags for one item; the lock stays held through the sleeps below.
            lock (dictItems)
            {
                try
                {
                    bool alreadyTried = isRead ? obj.triedAddRead : obj.triedAddWrite;
                    if (alreadyTried) return;
                    if (dictItems.ContainsKey(obj)) return;

                    if (isRead)
                        obj.triedAddRead = true;
                    else
                        obj.triedAddWrite = true;

                    PlcType plcType = GetPlcType();
                    string[] ipSplit = config.Ip.Split(',');
                    // A trailing "]" means the address names an array element, which changes the
                    // element size and bit packing.
                    int elementSize = GetTypeSize(obj.TagType, ModelToCode(config.Model), obj.Address.TrimEnd().EndsWith("]"));

                    int elementCount;
                    if (!int.TryParse(obj.Quantity, out elementCount)) elementCount = 1;

                    // BOOL quantities are packed into whole elements, rounding up. With model code
                    // 0 and an array address, Quantity 40 gives 40/32 = 1 with a remainder, so the
                    // count is 2. With any other code except 1, 16 bits are used, so 40 gives 3.
                    // With code 0 and no "]", the count is left as is.
                    if (elementCount > 1 && obj.TagType == "BOOL" && ModelToCode(config.Model) != 1)
                    {
                        int bitsPerElement;
                        if (ModelToCode(config.Model) != 0)
                            bitsPerElement = 16;
                        else if (obj.Address.TrimEnd().EndsWith("]"))
                            bitsPerElement = 32;
                        else
                            bitsPerElement = -1;

                        if (bitsPerElement != -1)
                        {
                            bool hasRemainder = elementCount % bitsPerElement != 0;
                            elementCount = elementCount / bitsPerElement;
                            if (hasRemainder)
                                elementCount = elementCount + 1;
                        }
                    }

                    // The name keeps the address only up to its last "/". The path is set only
                    // when Ip has at least three fields, so "a,1,0" gives gateway "a" and path
                    // "1,0". Auto sync intervals are set only when AutoRead is on.
                    var tag = new Tag
                    {
                        Name = obj.Address.Contains("/") ? obj.Address.Substring(0, obj.Address.LastIndexOf("/")) : obj.Address,
                        Gateway = ipSplit[0].Trim(),
                        Path = ipSplit.Length > 2 ? string.Concat(ipSplit[1].Trim(), ",", ipSplit[2].Trim()) : null,
                        PlcType = plcType,
                        Protocol = Protocol.ab_eip,
                        ElementSize = elementSize,
                        ElementCount = elementCount,
                        AutoSyncReadInterval = !config.AutoRead ? (TimeSpan?)null : TimeSpan.FromMilliseconds(autoReadIntervalMs),
                        AutoSyncWriteInterval = !config.AutoRead ? (TimeSpan?)null : TimeSpan.FromMilliseconds(100),
                        Timeout = TimeSpan.FromMilliseconds(config.Timeout),
                        AllowPacking = true
                    };

                    if (isRead)
                        tag.ReadCompleted += OnReadCompleted;
                    else
                        tag.WriteCompleted += OnWriteCompleted;

                    // Several items can share one tag name, so each name maps to a list, and an
                    // item is added to it only once.
                    if (itemsByTagName != null)
                    {
                        if (!itemsByTagName.TryGetValue(tag.Name, out var items))
                        {
                            items = new List<DriverItem>();
                            itemsByTagName.Add(tag.Name, items);
                        }

                        if (!(itemsByTagName[tag.Name].Contains(obj)))
                            itemsByTagName[tag.Name].Add(obj);
                    }

                    tag.Initialize();

                    if (logHandler != null)
                        logHandler(4, string.Format("Tag '{0}' was initialized at Allen Bradley '{1}'", tag.Name, config.Ip));

                    // The tag is stored even if it never reaches Ok, so later calls stop at the
                    // ContainsKey check.
                    dictItems.Add(obj, tag);

                    // Polls while the tag is Pending, at most five times 500 ms, so about 2.5
                    // seconds in all.
                    int attempts = 0;
                    while (tag.GetStatus() == Status.Pending && attempts <= 4)
                    {
                        System.Threading.Thread.Sleep(500);
                        attempts = attempts + 1;
                    }

                    if (tag.GetStatus() == Status.Ok)
                        return;

                    if (logHandler != null)
                        logHandler(4, string.Format("It wasn't possible to {0} item {1} from document '{2}' because it wasn't initialized correctly",
                            isRead ? "read" : "write", "'" + obj.Address + "'", config.Ip));

                    UpdateItemStatus(obj, 3, true);
                }
                catch (Exception ex)
                {
                    // Only write timeouts are retried. The tried flag is cleared so the recursive
                    // call passes its check, and the lock can be taken again on the same thread.
                    // retryCount 0 to 3 allows four retries, and the count is reset once the retry
                    // returns.
                    if (!isRead && ex.Message == Status.ErrorTimeout.ToString())
                    {
                        obj.triedAddWrite = false;

                        if (obj.retryCount <= 3)
                        {
                            System.Threading.Thread.Sleep(100);
                            obj.retryCount = obj.retryCount + 1;

                            if (logHandler != null)
                                logHandler(4, string.Format("Retrying {0} to write item '{1}' from document '{2}'", obj.retryCount, obj.Address, config.Ip));

                            EnsureTagInitialized(obj, isRead);
                            obj.retryCount = 0;
                            return;
                        }
                    }

                    if (logHandler != null)
                        logHandler(1, string.Format("Error: '{0}'. It wasn't possible to {1} item {2} from document '{3}' because it wasn't initialized correctly.",
                            ex.Message, isRead ? "read" : "write", "'" + obj.Address + "'", config.Ip));

                    UpdateItemStatus(obj, 3, true);
                }
            }
        }

        /// <summary>
        /// A numeric string is returned as it is; any name not listed falls back to 3, the same
        /// code as SLC500.
        /// </summary>
        private int ModelToCode(string o)
        {
            if (int.TryParse(o, out int num))
                return num;
            if (o == "PLC5")
                return 2;
            if (o == "ControlLogix")
                return 0;

            if (o == "MicroLogix")
                return 4;
            if (o == "Micro800")
                return 1;
            if (o == "SLC500")
                return 3;

            return 3;
        }
    }
}
