/*
 * Issues asynchronous libplctag reads for driver items, routes each tag event back to every item
 * registered under that tag's name, and completes items whose reads have waited past the
 * configured timeout. ReadItems creates missing tags on demand and calls MarkReadTime before each
 * ReadAsync. OnTagEvent either completes items on a bad status or passes them to ReadItemValues.
 * CheckTimeouts completes items whose LastReadTimes entry is older than Timeout. LastReadTimes,
 * LastWriteTimes and ByoigN9vHsT are guarded by the Pm7ighl5FsP lock, and AddressTimestamps by its
 * own lock.
 */
using System;
using libplctag.NativeImport;
using System.Threading;
using System.Linq;
using System.Collections.Generic;
using libplctag;


namespace SvDrivers
{
    public partial class Runtime
    {
        /// <summary>
        /// Adds the item to ByoigN9vHsT and drops its read time under one lock, so CheckTimeouts
        /// can no longer pick it up; null is ignored.
        /// </summary>
        void BeginTrackingItem(DriverItem o)
        {

            if (o == null)
                return;

            lock (Pm7ighl5FsP)
            {
                ByoigN9vHsT.Add(o);
                LastReadTimes.Remove(o);
            }
        }


        /// <summary>
        /// Removes the item from all three collections guarded by Pm7ighl5FsP; null is ignored.
        /// </summary>
        void UntrackItem(DriverItem o)
        {
            if (o == null)
                return;

            lock (Pm7ighl5FsP)
            {
                LastWriteTimes.Remove(o);
                LastReadTimes.Remove(o);
                ByoigN9vHsT.Remove(o);
            }
        }

        /// <summary>
        /// Returns without checking anything while RetryOnFailure is set, when there is no
        /// configuration, or when Timeout is zero or negative.
        /// </summary>
        void CheckTimeouts()
        {
            if (RetryOnFailure)
                return;

            if (configuration == null)
                return;

            if (configuration.Timeout <= 0)
                return;

            List<DriverItem> items = new List<DriverItem>();
            DateTime now = DateTime.Now;
            TimeSpan timeout = TimeSpan.FromMilliseconds(configuration.Timeout);
            lock (Pm7ighl5FsP)
            {
                foreach (KeyValuePair<DriverItem, DateTime> entry in LastReadTimes.ToList())
                {
                    DriverItem item = entry.Key;
                    // Skipping items already in ByoigN9vHsT ensures each overdue item is collected
                    // only once.
                    if (item == null || ByoigN9vHsT.Contains(item))
                        continue;

                    // Example: with Timeout 2000 and an entry stamped 2.5 s ago, 2500 ms ≥ 2000
                    // ms, so the item is marked and collected.
                    if (now - entry.Value >= timeout)
                    {
                        ByoigN9vHsT.Add(item);
                        items.Add(item);
                    }
                }
            }
            // Items are completed and logged after the lock is released, so CompleteItem runs
            // without holding Pm7ighl5FsP.
            foreach (DriverItem o in items)
            {
                CompleteItem(o, 3, true);

                LogError("Read", $"Timeout - Tag: {o.Address} - Timeout(ms): {configuration.Timeout}");
            }
        }

        void ReadItems(List<DriverItem> items)
        {
            if (RetryOnFailure)
                return;

            foreach (DriverItem item in items)
            {
                // Rechecked per item so that a batch stops partway once RetryOnFailure becomes
                // set.
                if (RetryOnFailure)
                    return;

                lock (AddressTimestamps)
                {
                    DateTime lastTime;
                    // An address stays skipped until Timeout ms after its stored time. With a
                    // stored time of 10:00:00.000 and Timeout 1000, it is skipped until
                    // 10:00:01.000; after that the entry is removed and the read goes ahead.
                    if (AddressTimestamps.TryGetValue(item.Address, out lastTime))
                    {
                        if (lastTime.AddMilliseconds(configuration.Timeout) > DateTime.Now)
                            continue;

                        AddressTimestamps.Remove(item.Address);
                    }
                }

                try
                {
                    item.TagType = GetIecTypeName(item.TagType);

                    int quantity;
                    if (!int.TryParse(item.Quantity, out quantity))
                        quantity = 1;

                    // A missing tag is initialized here; if no entry exists afterwards, the item
                    // is completed and the loop moves on.
                    if (readTags != null && !readTags.ContainsKey(item))
                    {
                        InitializeItem(item, true);
                        if (!readTags.ContainsKey(item))
                        {
                            CompleteItem(item, 3, true);
                            continue;
                        }
                    }

                    // MarkReadTime runs before ReadAsync, so the read time is recorded before the
                    // read starts; a null tag entry starts no read.
                    lock (item)
                    {
                        if (!RetryOnFailure && readTags[item] != null)
                        {
                            MarkReadTime(item);
                            readTags[item].ReadAsync();
                        }
                    }
                }
                catch (Exception e)
                {
                    CompleteItem(item, 3, true);
                    LogError("Read", "ItemFailed - Tag: " + item.Address + " - Error: " + e.Message);
                }
            }
        }

        private void OnTagEvent(object sender, TagEventArgs args)
        {
            Tag tag = sender as Tag;
            if (tag == null)
                return;

            try
            {
                List<DriverItem> items;

                if (itemsByTagName != null && itemsByTagName.TryGetValue(tag.Name, out items))
                {
                    foreach (DriverItem o in items)
                    {
                        // BeginTrackingItem runs first so that CheckTimeouts will not complete the
                        // failed item a second time; the libplctag status is then decoded into the
                        // log text.
                        if (args.Status != Status.Ok)
                        {
                            BeginTrackingItem(o);
                            CompleteItem(o, 3, true);

                            LogError("Read", "ItemFailed - Tag: " + o.Address + " - Error: " + plctag.plc_tag_decode_error((int)args.Status));
                        }
                        else
                        {
                            ReadItemValues(tag, o);
                        }
                    }
                }
            }
            catch { }
        }
    }
}
