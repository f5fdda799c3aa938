/*
 * Turns finished libplctag tag reads into value lists on driver items, and starts and stops a
 * background loop that keeps re-reading the auto-read tags. InitializeAutoReadAsync first tears
 * down through FinalizeAutoRead, then updates the item list, stores the items as AutoReadItems,
 * loads the tags and restarts the loop. The loop and FinalizeAutoRead both work on AutoReadItems
 * and readTags under AutoReadLock, so a tag is never read while it is being disposed or removed.
 * ReadItemValues ends in one of two ways: it completes the item with code 21 when a value is null,
 * or it tracks the item, sets status 0 and raises readFinishHandler.
 */
using libplctag.DataTypes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace SvDrivers
{
    /// <summary>
    /// Driver run-time class
    /// </summary>
    public partial class Runtime
    {
        #region Private Methods
        /// <summary>
        /// Reads the values of a driver item from its tag
        /// </summary>
        /// <param name="sender">Tag</param>
        /// <param name="driverItem">Driver item</param>
        private void ReadItemValues(libplctag.Tag sender, DriverItem driverItem)
        {
            var tag = sender;
            object val = null;

            // Values gets a new list on every call, so values from the previous read are dropped.
            driverItem.Values = new List<object>();

            // Quantity is text, and anything that does not parse as an int falls back to one
            // element. A parsed zero or negative quantity leaves Values empty, and an empty list
            // still counts as success below.
            if (!int.TryParse(driverItem.Quantity, out int quantity))
            {
                quantity = 1;
            }

            if (driverItem.TagType != "BOOL")
            {
                int offset = 0;
                // Numeric types read element index at byte offset index * ElementSize. For
                // example, REAL with ElementSize 4 and quantity 3 reads offsets 0, 4 and 8.
                // ElementSize must have a value because .Value is taken.
                for (int index = 0; index < quantity; index++)
                {
                    switch (driverItem.TagType)
                    {
                        case "DINT":
                            val = tag.GetInt32(index * tag.ElementSize.Value);
                            break;
                        case "INT":
                            val = tag.GetInt16(index * tag.ElementSize.Value);
                            break;
                        case "LINT":
                            val = tag.GetInt64(index * tag.ElementSize.Value);
                            break;
                        case "REAL":
                            val = tag.GetFloat32(index * tag.ElementSize.Value);
                            break;
                        case "LREAL":
                            val = tag.GetFloat64(index * tag.ElementSize.Value);
                            break;
                        case "SINT":
                            val = tag.GetInt8(index * tag.ElementSize.Value);
                            break;
                        case "UDINT":
                            val = tag.GetUInt32(index * tag.ElementSize.Value);
                            break;
                        case "UINT":
                            val = tag.GetUInt16(index * tag.ElementSize.Value);
                            break;
                        case "ULINT":
                            val = tag.GetUInt64(index * tag.ElementSize.Value);
                            break;
                        case "USINT":
                            val = tag.GetUInt8(index * tag.ElementSize.Value);
                            break;
                        // DWORD is read exactly like DINT, as a signed 32-bit value.
                        case "DWORD":
                            val = tag.GetInt32(index * tag.ElementSize.Value);
                            break;
                        // STRING ignores ElementSize and instead walks the buffer through offset,
                        // which moves past each string as it is read.
                        case "STRING":
                            // For controller type 1, each string is a one-byte length followed by
                            // that many bytes, decoded as UTF-8. With lengths 3 and 5, the first
                            // text is bytes 1-3, the next length byte is at 4, the text is bytes
                            // 5-9, and offset ends at 10.
                            if (ParseControllerType(configuration.Model) == 1)
                            {
                                int length = tag.GetUInt8(offset);
                                var data = new byte[length];

                                for (int i = 0; i < length; i++)
                                {
                                    data[i] = tag.GetUInt8(offset + i + 1);

                                }

                                val = Encoding.UTF8.GetString(data);
                                if (val != null)
                                {
                                    offset += length + 1;
                                }
                            }
                            else
                            {
                                // For other controllers the library decodes the string at offset,
                                // and GetStringTotalLength gives the whole space that string takes
                                // up, so the next string starts right after it.
                                val = tag.GetString(offset);
                                offset += tag.GetStringTotalLength(offset);
                            }
                            break;
                        // Any type not listed is read as a signed 16-bit value, the same as INT.
                        default:
                            val = tag.GetInt16(index * tag.ElementSize.Value);
                            break;
                    }
                    driverItem.Values.Add(val);
                }
            }
            else
            {
                for (int i = 0; i < quantity; i++)
                {
                    // On controller type 1, each BOOL element is read as a signed byte at i *
                    // ElementSize, so the values are sbyte rather than bool.
                    if (ParseControllerType(configuration.Model) == 1)
                    {
                        val = tag.GetInt8(i * tag.ElementSize.Value);
                        driverItem.Values.Add(val);
                    }
                    else
                    {
                        // Otherwise the bits are consecutive, starting at the bit index parsed
                        // from the address. A negative index adds no value, so Values can end up
                        // shorter than quantity.
                        int bitIndex = ParseTimerMember(driverItem.Address) + i;
                        if (bitIndex < 0)
                        {
                            if (driverItem.Address != null)
                            {
                                // The first letter of the address only picks the word used in the
                                // log message: T gives Timer, C gives Counter, and any other
                                // letter gives Control.
                                string tagType = driverItem.Address.Trim().ToUpper().Substring(0, 1);
                                string timerAddrType;
                                if (tagType == "T")
                                {
                                    timerAddrType = "Timer";
                                }
                                else if (tagType == "C")
                                {
                                    timerAddrType = "Counter";
                                }
                                else
                                {
                                    timerAddrType = "Control";
                                }
                                sendLogHandler?.Invoke(1, $"Driver Allen Bradley - Invalid address to read a {timerAddrType}: '{driverItem.Address}'");
                            }
                        }
                        else
                        {
                            val = (object) tag.GetBit(bitIndex);
                            driverItem.Values.Add(val);
                        }
                    }
                }
            }

            // A null entry makes the item complete with code 21, and the method returns before
            // readFinishHandler runs.
            if (driverItem.Values.Contains(null))
            {
                CompleteItem(driverItem, 21, true);
                return;
            }

            // A successful read is tracked and marked with status 0 before listeners are notified,
            // so handlers see the final state.
            TrackWriteItem(driverItem);
            driverItem.Status = 0;

            readFinishHandler?.Invoke(driverItem);
        }

        /// <summary>
        /// Restarts the task that reads all loaded tags
        /// </summary>
        private void RestartAutoReadLoop()
        {
            // The previous loop's source is cancelled and disposed, and any exception is swallowed
            // so the restart still goes ahead. The old loop stops the next time it checks its own
            // token.
            try
            {
                cancellationSource?.Cancel();
                cancellationSource?.Dispose();
            }
            catch { }

            // Each loop captures its own token, so cancelling a later source never affects this
            // loop and cancelling this one never affects a newer loop.
            cancellationSource = new CancellationTokenSource();
            var cancellationToken = cancellationSource.Token;
            // Passes run back to back with no delay. Each pass holds AutoReadLock and does a
            // blocking Read on the tag of every item found in readTags, and items with no loaded
            // tag are skipped.
            Task.Run(async () =>
            {
                // It repeats the reading until a cancellation is requested
                while (!cancellationToken.IsCancellationRequested)
                {
                    // Read all tags
                    lock (AutoReadLock)
                    {
                        if (AutoReadItems != null && readTags != null)
                        {
                            foreach (DriverItem item in AutoReadItems)
                            {
                                if (readTags.TryGetValue(item, out libplctag.Tag tag))
                                {
                                    tag.Read();
                                }
                            }
                        }
                    }
                }
            }, cancellationToken);
        }

        #endregion

        #region Public Methods        

        /// <summary>
        /// Initialize the auto read
        /// </summary>
        /// <param name="items">Items list</param>
        /// <param name="readOnScreen">Read tags in screen</param>
        /// <returns>Task</returns>
        public async Task InitializeAutoReadAsync(Configuration config, List<DriverItem> items, int autoReadInterval, bool readOnScreen)
        {
            // The guard and the calls below use the stored configuration field, not the config
            // argument. Nothing happens unless auto read is enabled, itemsByTagName has entries
            // and items is not null.
            if (configuration != null && configuration.AutoRead && itemsByTagName != null && itemsByTagName.Count > 0 && items != null)
            {
                // Stop auto read
                FinalizeAutoRead(configuration, items);

                // Update the items of the driver
                UpdateItemList(configuration, items, autoReadInterval);

                // AutoReadItems is assigned under the lock because the loop enumerates it while
                // holding the same lock.
                lock (AutoReadLock)
                {
                    AutoReadItems = items;
                }

                // Load driver variables
                await InitializeLoadTagsAsync();

                // Create and start the Task to read all variables
                RestartAutoReadLoop();
            }
        }

        /// <summary>
        /// Finalize the auto read tags
        /// </summary>
        /// <param name="config">All configuration</param>
        /// <param name="items">Items list</param>
        public int FinalizeAutoRead(Configuration config, List<DriverItem> items)
        {
            // Nothing is done unless config is set and has AutoRead. The method returns 0 in every
            // case.
            if (config != null && config.AutoRead)
            {
                // Lock the thread
                lock (AutoReadLock)
                {
                    // Update all items
                    if (items != null && readTags != null)
                    {
                        // Iterating a copy matters because AutoReadItems can be this same list,
                        // since InitializeAutoReadAsync assigns it that way. Removing from the
                        // live list during foreach would otherwise throw.
                        foreach (DriverItem item in items.ToList())
                        {
                            // Remove from list loaded
                            if ((AutoReadItems != null) && AutoReadItems.Contains(item))
                            {
                                AutoReadItems.Remove(item);
                            }

                            // Update the tried auto read
                            item.triedAddRead = false;

                            // Stop tracking the item
                            UntrackItem(item);

                            // Remove from all data
                            if (!string.IsNullOrEmpty(item.Address) && readTags.TryGetValue(item, out libplctag.Tag tag))
                            {
                                // Remove all events
                                tag.ReadCompleted -= OnTagEvent;
                                // Both handlers are detached before disposal so a tag being
                                // released raises no callbacks. The triedAddRead reset and
                                // UntrackItem above run for every item, even items with no loaded
                                // tag.
                                tag.WriteCompleted -= HandleTagEvent;

                                // Try remove the tag
                                if (tag.IsInitialized)
                                {
                                    try
                                    {
                                        // Only initialized tags are disposed, and any exception is
                                        // ignored so the remaining items are still cleaned up.
                                        tag.Dispose();
                                    }
                                    catch { }
                                }

                                // Remove from tags with same name
                                if (itemsByTagName != null && itemsByTagName.ContainsKey(item.Address))
                                {
                                    // itemsByTagName is keyed by address, so this removes the
                                    // whole entry for that address, including for any other item
                                    // that shares it.
                                    itemsByTagName.Remove(item.Address);
                                }

                                // Remove from loaded items
                                readTags.Remove(item);
                            }
                        }
                    }
                }
            }
            return 0;
        }

        #endregion
    }
}
