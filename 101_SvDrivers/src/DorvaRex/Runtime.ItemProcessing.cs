/*
 * Creates and caches one libplctag EtherNet/IP tag per driver item and direction, keeping read
 * tags and write tags in separate dictionaries that also serve as locks. ProcessItem skips items
 * it has already tried, then works out element size and count from the configured PLC model. It
 * splits the gateway and path out of the comma-separated Ip setting, initializes the tag, and
 * polls its status. Items that fail, or whose tag throws, are reported finished with code 3, and
 * write timeouts are retried. The two helper methods map model and gateway names to numeric codes.
 */
using System;
using libplctag;
using System.Threading;
using System.Collections.Generic;

namespace SvDrivers
{
    public partial class Runtime
    {
        //Function that creates the Tag of a driver item for reading or writing
        private void ProcessItem(DriverItem driver, bool read)
        {
            // Picks the dictionary for the direction; it is also the lock object, so read setup
            // and write setup are serialized separately.
            Dictionary<DriverItem, Tag>? dataTag;
            //Sees whether to use read or write
            if (read)
            {
                dataTag = readTags;
            }
            else
            {
                dataTag = writeTags;
            }

            // Returns without reporting anything when either dictionary reference or the item is
            // null, when the address is empty, or when useLock is set.
            if (dataTag == null || driver == null || string.IsNullOrEmpty(driver.Address) || useLock)
                return;

            bool lockWasTaken = false;
            //Locks all the other threads
            try
            {
                // Because lockWasTaken is passed by ref, the finally block releases the monitor
                // only if it was actually acquired.
                Monitor.Enter(dataTag, ref lockWasTaken);

                try
                {
                    // The flag is set before the tag is built, so a failed item is not attempted
                    // again on later calls; only the write-timeout path clears it.
                    if (read ? driver.triedAddRead : driver.triedAddWrite)
                        return;

                    if (dataTag.ContainsKey(driver))
                        return;

                    if (read)
                    {
                        driver.triedAddRead = true;
                    }
                    else
                    {
                        driver.triedAddWrite = true;
                    }

                    PlcType plcType = GetPlcType();
                    // Ip holds comma-separated fields. Field one is the gateway, and fields two
                    // and three are joined as the path when at least three fields exist. For
                    // example, "host,1,0" gives gateway "host" and path "1,0"; with fewer fields
                    // the path is null.
                    var customParams = configuration!.Ip!.Split(',');
                    // The last argument tells GetTypeSize whether the address ends in an index
                    // bracket.
                    int elementSize = GetTypeSize(driver.TagType, GetPlcModelCode(configuration.Model), driver.Address!.TrimEnd().EndsWith("]"));
                    int elementCount;
                    //Gets the item quantity
                    if (!int.TryParse(driver.Quantity, out elementCount))
                    {
                        // An unparsable quantity means one element; parsed values of 1 or less
                        // pass through unchanged.
                        elementCount = 1;
                    }
                    else if (elementCount > 1 && driver.TagType == "BOOL" && GetPlcModelCode(configuration.Model) != 1)
                    {
                        //Booleans are packed into words, so the count is converted to the number of words
                        int bitsPerElement;
                        // ControlLogix (code 0) packs into 32-bit words only for bracketed
                        // addresses; -1 leaves the count untouched. The other non-Micro800 models
                        // use 16-bit words.
                        if (GetPlcModelCode(configuration.Model) == 0)
                        {
                            bitsPerElement = driver.Address!.TrimEnd().EndsWith("]") ? 32 : -1;
                        }
                        else
                        {
                            bitsPerElement = 16;
                        }

                        if (bitsPerElement != -1)
                        {
                            // This rounds up. For example, 40 BOOLs at 16 bits gives 40/16 = 2
                            // with remainder 8, so 3 words; at 32 bits it gives 2.
                            bool hasRemainder = elementCount % bitsPerElement != 0;
                            elementCount = elementCount / bitsPerElement;
                            if (hasRemainder)
                            {
                                elementCount = elementCount + 1;
                            }
                        }
                    }

                    Tag tag = new Tag();
                    // Cuts the address at its last "/", so "N7:0/3" becomes "N7:0". Items for
                    // different bits of one word therefore share a tag name.
                    tag.Name = driver.Address!.Contains("/") ? driver.Address!.Substring(0, driver.Address!.LastIndexOf("/")) : driver.Address;
                    //Sets the gateway address
                    tag.Gateway = customParams[0].Trim();
                    //Sets the path
                    tag.Path = customParams.Length > 2 ? $"{customParams[1].Trim()},{customParams[2].Trim()}" : null;
                    //Sets the plc type
                    tag.PlcType = plcType;
                    //Sets the protocol type
                    tag.Protocol = Protocol.ab_eip;
                    tag.ElementSize = elementSize;
                    tag.ElementCount = elementCount;
                    //Sets the same scan rate of the Protocol properties
                    tag.AutoSyncReadInterval = configuration.AutoRead ? TimeSpan.FromMilliseconds(autoReadIntervalMs) : null;
                    // Writes auto-sync every 100 ms, while reads use autoReadIntervalMs; both
                    // intervals are null when AutoRead is off.
                    tag.AutoSyncWriteInterval = configuration.AutoRead ? TimeSpan.FromMilliseconds(100) : null;
                    //Sets the item timeout
                    tag.Timeout = TimeSpan.FromMilliseconds(configuration.Timeout);
                    //Sets the packing property
                    tag.AllowPacking = true;

                    //Adds the function in the event handler that updates the tag
                    switch (read)
                    {
                        case true:
                            // Each tag subscribes only to the completion event for its direction.
                            tag.ReadCompleted += OnReadCompleted;
                            break;
                        case false:
                            tag.WriteCompleted += OnWriteCompleted;
                            break;
                    }

                    // tagGroups maps a tag name to its items; the list is created on first use,
                    // and an item is added to it at most once.
                    if (tagGroups != null)
                    {
                        //This if is to see if the tag is already added to a list or not
                        if (!tagGroups.TryGetValue(tag.Name!, out List<DriverItem>? updateDriver))
                        {
                            updateDriver = new List<DriverItem>();
                            tagGroups.Add(tag.Name!, updateDriver);
                        }

                        if (!tagGroups[tag.Name!].Contains(driver))
                        {
                            tagGroups[tag.Name!].Add(driver);
                        }
                    }

                    // Initialize runs before the tag is cached, so if it throws, the dictionary is
                    // left unchanged and the catch block handles the failure.
                    tag.Initialize();
                    sendLog?.Invoke(4, $"Tag '{tag.Name}' was initialized at Allen Bradley '{configuration.Ip}'");

                    //Adds the new tag to the Dictionary to be reused
                    dataTag.Add(driver, tag);

                    //Waits while the tag is still pending
                    int attempts = 0;
                    // Polls at most five times at 500 ms each, about 2.5 s in total. A tag that is
                    // still not Ok stays cached anyway.
                    while (tag.GetStatus() == Status.Pending && attempts <= 4)
                    {
                        Thread.Sleep(500);
                        attempts = attempts + 1;
                    }

                    if (tag.GetStatus() != Status.Ok)
                    {
                        //Sets the way that the tag accessed the Dictionary
                        string method;
                        if (read)
                        {
                            method = "read";
                        }
                        else
                        {
                            method = "write";
                        }
                        sendLog?.Invoke(4, $"It wasn't possible to {method} item '{driver.Address}' from document '{configuration.Ip}' because it wasn't initialized correctly");
                        // Reports the item finished with the same arguments the exception path
                        // uses.
                        NotifyItemFinished(driver, 3, true);
                    }
                }
                catch (Exception ex)
                {
                    // A write timeout is recognized by comparing the exception message with the
                    // status name.
                    if (!read && ex.Message == Status.ErrTimeout.ToString())
                    {
                        driver.triedAddWrite = false;

                        // The retry recurses while still holding the lock, which works because
                        // Monitor is reentrant. Starting from 0, retryCount allows four retries;
                        // once it reaches 4, the error path runs. Each level then resets it to 0
                        // on return.
                        if (driver.retryCount <= 3)
                        {
                            Thread.Sleep(100);
                            driver.retryCount = driver.retryCount + 1;
                            if (sendLog != null)
                                sendLog(4, $"Retrying {driver.retryCount} to write item '{driver.Address}' from document '{configuration?.Ip}'");
                            ProcessItem(driver, read);
                            driver.retryCount = 0;
                            return;
                        }
                    }

                    if (sendLog != null)
                        sendLog(MessageType.ERROR, $"Error: '{ex.Message}'. It wasn't possible to {(read ? "read" : "write")} item '{driver.Address}' from document '{configuration?.Ip}' because it wasn't initialized correctly.");
                    NotifyItemFinished(driver, 3, true);
                }
            }
            finally
            {
                // Releases the monitor on every exit path, including the early returns inside the
                // try.
                if (lockWasTaken) Monitor.Exit(dataTag);
            }
        }

        //Function to convert a string value to an Allen Bradley PLC model code
        private int GetPlcModelCode(string value)
        {
            // Numeric strings pass straight through, and unknown names fall back to 3, the same
            // code as SLC500.
            if (int.TryParse(value, out int res))
                return res;

            if (value == "ControlLogix")
                return 0;

            if (value == "Micro800")
                return 1;

            if (value == "PLC5")
                return 2;

            if (value == "SLC500")
                return 3;

            if (value == "MicroLogix")
                return 4;

            return 3;
        }

        //Function to convert a string value to an Allen Bradley gateway type
        private int GetGatewayType(string value)
        {
            // Numeric strings pass straight through, and unknown names fall back to 0, the same
            // code as CSP.
            if (int.TryParse(value, out int res))
                return res;

            if (value == "EIP")
                return 1;

            if (value == "ENI")
                return 2;

            if (value == "CSP")
                return 0;

            if (value == "CLG DH")
                return 3;

            return 0;
        }
    }
}
