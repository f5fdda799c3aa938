/*
 * Decodes the values held by a libplctag Tag into a DriverItem's Values list according to the
 * item's TagType, and runs and tears down the background auto-read cycle. ReadItemValues rebuilds
 * item.Values. It then either flags the item through UpdateItemStatus or sets Status 0 and raises
 * onReadFinished. InitializeAutoReadAsync loops while the instance config allows auto read, first
 * reading scheduled on-screen items, then draining itemsByTagName into pendingItems under syncLock
 * and reading each one. FinalizeAutoRead and UpdateAutoRead unhook tag events, dispose tags and
 * drop entries from itemTags and itemsByTagName under the same lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using libplctag;

namespace SvDrivers
{
    public partial class Runtime
    {
        /// <summary>
        /// Read item from PLC
        /// </summary>
        private void ReadItemValues(Tag tag, DriverItem item)
        {
            object value = null;
            int arrayLength;
            int lgByte;
            string strTagType;

            // A fresh list is created on every call, so values from an earlier read never mix with
            // this one.
            item.Values = new System.Collections.Generic.List<object>(); // reset it first

            // Get array length
            if (int.TryParse(item.Quantity, out arrayLength) == false)
            {
                // A Quantity that does not parse as an integer, such as null, empty or text, is
                // treated as a single element.
                arrayLength = 1;
            }

            if (item.TagType == "BOOL")
            {
                for (int lgBit = 0; lgBit < arrayLength; lgBit++)
                {
                    // For model code 1, each boolean is read as a signed byte at lgBit times
                    // ElementSize, so the values are sbyte rather than bool. For example, with
                    // ElementSize 1 the third element comes from byte 2.
                    if (ModelToCode(config.Model) == 1)
                    {
                        value = tag.GetInt8(lgBit * tag.ElementSize.Value);
                        item.Values.Add(value);
                        continue;
                    }

                    // The bit index is the base from ClassifyTagKind plus the element offset. For
                    // example, base 5 and lgBit 2 read bit 7. A negative result means the address
                    // could not be mapped to a bit.
                    int lgBitIndex = ClassifyTagKind(item.Address) + lgBit;

                    if (lgBitIndex < 0)
                    {
                        if (item.Address == null)
                        {
                            // A null address is skipped without logging, so Values ends up with
                            // fewer entries than arrayLength.
                            continue;
                        }

                        // The first character of the trimmed, upper-cased address only chooses the
                        // word used in the log message.
                        string strKind = item.Address.Trim().ToUpper().Substring(0, 1);

                        if (strKind == "T")
                        {
                            strKind = "Timer";
                        }
                        else if (strKind == "C")
                        {
                            strKind = "Counter";
                        }
                        else
                        {
                            strKind = "Control";
                        }

                        if (logHandler != null)
                        {
                            // Level 1 is passed to the log handler, and the element is skipped, so
                            // Values is shorter than arrayLength.
                            logHandler.Invoke(1, string.Format("Driver Allen Bradley - Invalid address to read a {0}: '{1}'", strKind, item.Address));
                        }

                        continue;
                    }

                    value = tag.GetBit(lgBitIndex);
                    item.Values.Add(value);
                }
            }
            else
            {
                // lgByte is a running byte offset used only by the model-1 STRING path, because
                // those strings are packed back to back.
                lgByte = 0;

                for (int lgCounter = 0; lgCounter < arrayLength; lgCounter++)
                {
                    strTagType = item.TagType;

                    // Get Data now from PLC
                    switch (strTagType)
                    {
                        case "SINT":
                            // Each element is read at index times ElementSize. For example, DINT
                            // with ElementSize 4 reads index 3 at byte 12.
                            value = tag.GetInt8(lgCounter * tag.ElementSize.Value);
                            break;

                        case "USINT":
                            value = tag.GetUInt8(lgCounter * tag.ElementSize.Value);
                            break;

                        case "UINT":
                            value = tag.GetUInt16(lgCounter * tag.ElementSize.Value);
                            break;

                        case "DINT":
                            value = tag.GetInt32(lgCounter * tag.ElementSize.Value);
                            break;

                        case "UDINT":
                            value = tag.GetUInt32(lgCounter * tag.ElementSize.Value);
                            break;

                        case "LINT":
                            value = tag.GetInt64(lgCounter * tag.ElementSize.Value);
                            break;

                        case "ULINT":
                            value = tag.GetUInt64(lgCounter * tag.ElementSize.Value);
                            break;

                        case "REAL":
                            value = tag.GetFloat32(lgCounter * tag.ElementSize.Value);
                            break;

                        case "LREAL":
                            value = tag.GetFloat64(lgCounter * tag.ElementSize.Value);
                            break;

                        // DWORD is read as signed 32-bit, so raw values above int.MaxValue come
                        // back negative.
                        case "DWORD":
                            value = tag.GetInt32(lgCounter * tag.ElementSize.Value);
                            break;

                        case "STRING":
                            if (ModelToCode(config.Model) == 1)
                            {
                                // Model-1 strings have a one-byte length followed by that many
                                // bytes decoded as UTF-8. For example, a length of 3 at byte 0
                                // uses bytes 1 to 3, and the next string starts at byte 4.
                                int lgByteSize = tag.GetUInt8(lgByte);
                                byte[] bytes = new byte[lgByteSize];

                                for (int i = 0; i < lgByteSize; i++)
                                {
                                    bytes[i] = tag.GetUInt8(lgByte + i + 1);
                                }

                                value = Encoding.UTF8.GetString(bytes);

                                if (value != null)
                                {
                                    lgByte += lgByteSize + 1;
                                }
                            }
                            else
                            {
                                // Other models read each string at index times ElementSize through
                                // the library's string accessor.
                                value = tag.GetString(lgCounter * tag.ElementSize.Value);
                            }
                            break;

                        case "INT":
                        // INT and any type name not listed above are both read as a signed 16-bit
                        // value.
                        default:
                            value = tag.GetInt16(lgCounter * tag.ElementSize.Value);
                            break;
                    }

                    item.Values.Add(value);
                }
            }

            // If any collected value is null, the item gets status 21 and onReadFinished is not
            // raised.
            if (item.Values.Contains(null))
            {
                UpdateItemStatus(item, 21, true);
                return;
            }

            // Status 0 marks a successful read before listeners are notified.
            item.Status = 0;

            onReadFinished?.Invoke(item);

            return;
        }

        /// <summary>
        /// Initialize the auto read loop
        /// </summary>
        public async Task InitializeAutoReadAsync(Configuration config, List<DriverItem> items, int autoReadInterval, bool readOnScreen)
        {
            // The loop runs on a thread-pool thread. The awaited task completes only when the
            // instance config becomes null or turns AutoRead off; the config parameter is not
            // consulted.
            await Task.Run(() =>
            {
                while (true)
                {
                    // The stop condition is checked once per cycle, so turning auto read off takes
                    // effect only after the current reads and sleeps finish.
                    if (this.config == null || this.config.AutoRead == false)
                    {
                        return;
                    }

                    // Read on screen items
                    if (readOnScreen == true)
                    {
                        // On-screen items are read only when a read-finished listener exists and
                        // the item's address maps in itemsByTagName to a list that contains that
                        // same item instance.
                        if (onReadFinished != null)
                        {
                            foreach (DriverItem item in items)
                            {
                                // for this tick check if the item should be auto read
                                if (item.Address == null || itemsByTagName.TryGetValue(item.Address, out var scheduledItems) == false)
                                {
                                    continue;
                                }

                                if (scheduledItems.Contains(item) == false)
                                {
                                    continue;
                                }

                                // read it
                                onReadAsync(item);
                            }
                        }
                    }

                    // check for next autoread items
                    if (itemsByTagName.Count != 0)
                    {
                        // Taking a snapshot and clearing under syncLock means any items scheduled
                        // while this cycle reads go into the next cycle instead of being lost or
                        // read twice.
                        lock (syncLock)
                        {
                            // proceed 'following cycle' schedule, plan for next cycle
                            pendingItems = itemsByTagName.Values.SelectMany(list => list).ToList();
                            itemsByTagName.Clear();
                        }

                        // proceed 'current cycle' schedule
                        foreach (DriverItem item in pendingItems)
                        {
                            // read item
                            onReadAsync(item);
                            // Clearing triedAddRead lets the item be scheduled again for a later
                            // cycle.
                            item.triedAddRead = false; // let the item be add read

                            // we wait before reading other items
                            System.Threading.Thread.Sleep(autoReadIntervalMs);
                        }
                    }

                    // A cycle lasts about the number of pending items times autoReadIntervalMs,
                    // plus autoReadInterval. For example, 3 items at 100 ms and an interval of
                    // 1000 take about 1300 ms, because onReadAsync is not awaited.
                    System.Threading.Thread.Sleep(autoReadInterval);
                }
            });

            return;
        }

        /// <summary>
        /// Finalize the autoread by disposing all cached tags
        /// </summary>
        public int FinalizeAutoRead(Configuration config, List<DriverItem> items)
        {
            // Nothing is released when auto read is off, and the method returns 0 on every path.
            if (config == null || config.AutoRead == false)
            {
                return 0;
            }

            lock (syncLock)
            {
                if (items == null || itemTags == null)
                {
                    return 0;
                }

                foreach (DriverItem item in items)
                {
                    // triedAddRead is reset even for items that have no address or cached tag.
                    item.triedAddRead = false;

                    if (string.IsNullOrEmpty(item.Address) == true)
                    {
                        continue;
                    }

                    if (itemTags.TryGetValue(item, out var dataTag) == false)
                    {
                        continue;
                    }

                    // Handlers are removed before disposal so late completion events do not reach
                    // this runtime. Removal with a new delegate works because delegates compare by
                    // target and method.
                    dataTag.ReadCompleted -= new EventHandler<TagEventArgs>(OnReadCompleted);
                    dataTag.WriteCompleted -= new EventHandler<TagEventArgs>(OnWriteCompleted);

                    // Only initialized tags are disposed; uninitialized ones are simply dropped
                    // from the cache.
                    if (dataTag.IsInitialized == true)
                    {
                        dataTag.Dispose();
                    }

                    if (itemsByTagName != null && itemsByTagName.ContainsKey(item.Address))
                    {
                        itemsByTagName.Remove(item.Address);
                    }

                    itemTags.Remove(item);
                }
            }

            return 0;
        }

        /// <summary>
        /// Update the autoread tag when changing the item address instead of reinitializing all tags
        /// </summary>
        public int UpdateAutoRead(DriverItem item, bool add)
        {
            if (item == null)
            {
                return 0;
            }

            // Adding only ensures a tag exists for a non-empty address and takes no lock here.
            if (add == true)
            {
                if (string.IsNullOrEmpty(item.Address) == false)
                {
                    EnsureTagInitialized(item, true);
                }

                return 0;
            }

            if (string.IsNullOrEmpty(item.Address) == true)
            {
                return 0;
            }

            // Removing clears triedAddRead first so the item can be added again later.
            item.triedAddRead = false;

            lock (syncLock)
            {
                // This uses the same unhook, dispose and remove order as FinalizeAutoRead, but for
                // a single item.
                if (itemTags.TryGetValue(item, out var dataTag) == true)
                {
                    dataTag.ReadCompleted -= new EventHandler<TagEventArgs>(OnReadCompleted);

                    dataTag.WriteCompleted -= new EventHandler<TagEventArgs>(OnWriteCompleted);

                    if (dataTag.IsInitialized == true)
                    {
                        dataTag.Dispose();
                    }

                    if (itemsByTagName != null && itemsByTagName.ContainsKey(item.Address))
                    {
                        itemsByTagName.Remove(item.Address);
                    }

                    itemTags.Remove(item);
                }
            }

            return 0;
        }
    }
}
