/*
 * Periodically reads driver items through libplctag tags and decodes the results into each item's
 * value list. InitializeAutoReadAsync runs one loop per configuration and calls ProcessItem for
 * every item in parallel on each pass. The loop ends when FinalizeAutoRead or a newer
 * InitializeAutoReadAsync call raises that configuration's generation counter. FinalizeAutoRead,
 * and UpdateAutoRead with add false, unhook the handlers, dispose the tags and drop them from
 * readTags and tagGroups. ReadValues turns a tag buffer into item.Values according to TagType,
 * then reports either success through readFinishHandler or failure through NotifyItemFinished.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using libplctag;

namespace SvDrivers
{
    public partial class Runtime
    {
        /// <summary>
        /// Creates the shared lock and collections that the other methods rely on; the 1000 default
        /// only fills the field, because InitializeAutoReadAsync takes its interval as an argument.
        /// </summary>
        public Runtime()
        {
            lastErrorTimes = new Dictionary<string, DateTime>();
            autoReadIntervalMs = 1000;
            syncLock = new object();
            items2 = new List<DriverItem>();
        }

        // Counts the auto-read loops started and stopped per configuration.
        private readonly ConcurrentDictionary<Configuration, int> autoReadGenerations = new ConcurrentDictionary<Configuration, int>();

        #region Public Functions

        /// <summary>
        /// Each call takes a new generation number for the configuration. For example, the first
        /// call gets 1, and a second call for the same configuration gets 2, so the first loop
        /// fails its check on its next pass and ends.
        /// </summary>
        public async Task InitializeAutoReadAsync(Configuration config, List<DriverItem> items, int autoReadInterval, bool readOnScreen)
        {
            // Runs until FinalizeAutoRead is called or a newer loop is started for the same configuration.
            int generation = autoReadGenerations.AddOrUpdate(config, 1, (c, g) => g + 1);
            // The generation is checked only at the top of each pass, so a stopped loop still
            // finishes its current pass and its delay before it exits.
            while (autoReadGenerations[config] == generation)
            {
                try
                {
                    if (items != null && items.Count > 0)
                    {
                        // Every item is processed on the thread pool. A failure in any item
                        // surfaces from WhenAll and is only logged below, so the loop keeps
                        // running.
                        var tasks = items.Select(item => Task.Run(() => ProcessItem(item, readOnScreen))).ToList();
                        await Task.WhenAll(tasks);
                    }
                }
                catch (Exception ex)
                {
                    if (sendLog != null)
                    {
                        // Level 3 is passed as a raw number, whereas ReadValues uses
                        // MessageType.ERROR.
                        sendLog(3, $"Error initializing auto-read: {ex.Message}\n{ex.StackTrace}");
                    }
                }

                // The delay follows every pass, including empty or failed ones. The real period is
                // therefore the pass duration plus autoReadInterval.
                await Task.Delay(autoReadInterval);
            }
        }

        /// <summary>
        /// Does nothing unless config.AutoRead is true, and always returns 0. Raising the
        /// generation stops a running loop. If no loop exists yet, it stores 1, so a later
        /// InitializeAutoReadAsync gets 2.
        /// </summary>
        public int FinalizeAutoRead(Configuration config, List<DriverItem> items)
        {
            if (config != null && config.AutoRead == true)
            {
                autoReadGenerations.AddOrUpdate(config, 1, (c, g) => g + 1);
                lock (syncLock)
                {
                    // Skipped entirely when either collection is null. Items without an address
                    // are only reset and keep no tag to release.
                    if (items != null && readTags != null)
                    {
                        foreach (DriverItem item in items)
                        {
                            item.triedAddRead = false;

                            if (!string.IsNullOrEmpty(item.Address))
                            {
                                if (readTags.TryGetValue(item, out Tag tag))
                                {
                                    // The handlers are detached before Dispose so that this
                                    // Runtime no longer receives read or write callbacks from the
                                    // released tag.
                                    tag.ReadCompleted -= OnReadCompleted;
                                    tag.WriteCompleted -= OnWriteCompleted;

                                    // Only initialized tags are disposed. Either way, the entry is
                                    // still removed from readTags below.
                                    if (tag.IsInitialized)
                                    {
                                        tag.Dispose();
                                    }

                                    // tagGroups is keyed by the address string, not by the item.
                                    if (tagGroups != null && tagGroups.ContainsKey(item.Address))
                                    {
                                        tagGroups.Remove(item.Address);
                                    }

                                    readTags.Remove(item);
                                }
                            }
                        }
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// Always returns 0. With add true, an item that has an address is handed to ProcessItem
        /// with readOnScreen true. With add false, the item's tag is released the same way
        /// FinalizeAutoRead releases tags.
        /// </summary>
        public int UpdateAutoRead(DriverItem item, bool add)
        {
            if (item != null)
            {
                if (add)
                {
                    if (!string.IsNullOrEmpty(item.Address))
                    {
                        ProcessItem(item, true);
                    }
                    return 0;
                }

                if (string.IsNullOrEmpty(item.Address))
                {
                    return 0;
                }

                item.triedAddRead = false;

                // This locks readTags itself rather than syncLock, so readTags must be non-null at
                // this point; FinalizeAutoRead checks it first.
                lock (readTags)
                {
                if (readTags.TryGetValue(item, out Tag tag))
                {
                    tag.ReadCompleted -= OnReadCompleted;
                    tag.WriteCompleted -= OnWriteCompleted;

                    if (tag.IsInitialized)
                    {
                        tag.Dispose();
                    }

                    if (tagGroups != null && tagGroups.ContainsKey(item.Address))
                    {
                        tagGroups.Remove(item.Address);
                    }

                    readTags.Remove(item);
                }
                }
            }

            return 0;
        }
        #endregion

        #region Private Functions

        /// <summary>
        /// Rebuilds item.Values on every call, then marks the item finished. For example, Quantity
        /// "3" with TagType DINT and ElementSize 4 reads signed 32-bit values at byte offsets 0, 4
        /// and 8.
        /// </summary>
        private void ReadValues(Tag tag, DriverItem item)
        {
            object value = null;
            int quantity, i, valueLen, bitIndex;
            string readValue, addressType;
            byte[] result;
            int offset = 0;

            item.Values = new List<object>();

            // A null or non-numeric Quantity reads one element. A value of zero or below skips
            // both loops and leaves Values empty, which the final check treats as success.
            if (!int.TryParse(item.Quantity, out quantity))
            {
                quantity = 1;
            }

            if (item.TagType != "BOOL")
            {
                for (i = 0; i < quantity; i++)
                {
                    readValue = item.TagType;
                    switch (readValue)
                    {
                        case "STRING":
                            // For model code 1, strings are length-prefixed and packed back to
                            // back, so offset advances by a running amount instead of by the
                            // element size. For example, length byte 3 followed by three bytes
                            // puts the next string at offset 4.
                            if (GetPlcModelCode(configuration.Model) == 1)
                            {
                                // First byte holds the string length
                                valueLen = tag.GetUInt8(offset);

                                result = new byte[valueLen];
                                for (int x = 0; x < valueLen; x++)
                                {
                                    result[x] = tag.GetUInt8((offset + 1) + x);
                                }

                                value = System.Text.Encoding.UTF8.GetString(result);
                                offset += valueLen + 1;
                            }
                            else
                            {
                                // Other models read each string at a fixed element-sized slot.
                                value = tag.GetString(i * tag.ElementSize.Value);
                            }
                            break;

                        case "SINT":
                            value = tag.GetInt8(i * tag.ElementSize.Value);
                            break;

                        case "USINT":
                            value = tag.GetUInt8(i * tag.ElementSize.Value);
                            break;

                        case "UINT":
                            value = tag.GetUInt16(i * tag.ElementSize.Value);
                            break;

                        case "DINT":
                            value = tag.GetInt32(i * tag.ElementSize.Value);
                            break;

                        // DWORD is read as signed 32-bit, the same way as DINT.
                        case "DWORD":
                            value = tag.GetInt32(i * tag.ElementSize.Value);
                            break;

                        case "UDINT":
                            value = tag.GetUInt32(i * tag.ElementSize.Value);
                            break;

                        case "REAL":
                            value = tag.GetFloat32(i * tag.ElementSize.Value);
                            break;

                        case "LINT":
                            value = tag.GetInt64(i * tag.ElementSize.Value);
                            break;

                        case "ULINT":
                            value = tag.GetUInt64(i * tag.ElementSize.Value);
                            break;

                        case "LREAL":
                            value = tag.GetFloat64(i * tag.ElementSize.Value);
                            break;

                        case "INT":
                        // Any TagType not listed above is decoded as a signed 16-bit value.
                        default:
                            value = tag.GetInt16(i * tag.ElementSize.Value);
                            break;
                    }
                    item.Values.Add(value);
                }
            }
            else
            {
                for (i = 0; i < quantity; i++)
                {
                    // For model code 1, each BOOL is read as a whole signed byte at its element
                    // offset instead of as a single bit.
                    if (GetPlcModelCode(configuration.Model) == 1)
                    {
                        value = tag.GetInt8(i * tag.ElementSize.Value);
                        item.Values.Add(value);
                    }
                    else
                    {
                        // ParseTimerAddress supplies the starting bit, and i steps through
                        // consecutive bits. For example, a start of 5 with Quantity 3 reads bits
                        // 5, 6 and 7. A negative result marks the address as unreadable.
                        bitIndex = ParseTimerAddress(item.Address) + i;
                        if (bitIndex >= 0)
                        {
                            value = tag.GetBit(bitIndex);
                            item.Values.Add(value);
                        }
                        else if (item.Address != null)
                        {
                            // The first character of the trimmed address picks only the label used
                            // in the log. An unreadable address adds no value, so Values ends up
                            // shorter than quantity.
                            addressType = item.Address.Trim().ToUpper().Substring(0, 1);
                            if (addressType == "T")
                            {
                                addressType = "Timer";
                            }
                            else if (addressType == "C")
                            {
                                addressType = "Counter";
                            }
                            else
                            {
                                addressType = "Control";
                            }

                            if (sendLog != null)
                            {
                                sendLog(MessageType.ERROR, string.Format("Driver Allen Bradley - Invalid address to read a {0}: '{1}'", addressType, item.Address));
                            }
                        }
                    }
                }
            }

            // Check if any value is null and update item status
            if (!item.Values.Contains(null))
            {
                // Status 0 and the finish handler are reached only when no entry in Values is
                // null.
                item.Status = 0;

                if (readFinishHandler != null)
                {
                    readFinishHandler(item);
                }
            }
            else
            {
                // If any entry is null, the item is instead passed to NotifyItemFinished with code
                // 21.
                NotifyItemFinished(item, 21, true);
            }
        }
        #endregion
    }
}
