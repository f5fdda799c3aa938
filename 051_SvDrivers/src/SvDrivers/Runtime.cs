/*
 * Tears down and reports on a connection whose tags are handled through libplctag. Shutdown
 * cancels pending work, detaches and disposes every read and write tag, and empties the lookup and
 * timing state. Read, MarkReadTime and TrackWriteItem use that state while the driver runs.
 * Shutdown sets RetryOnFailure, which makes later Read calls return 0 at once.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using libplctag;

namespace SvDrivers
{
    public partial class Runtime
    {
        private void Shutdown()
        {
            // Set first, so a Read that starts during teardown leaves before it touches tags that
            // are being disposed.
            RetryOnFailure = true;

            try
            {
                try
                {
                    // Cancels before disposing, so any work holding the token sees the
                    // cancellation; the inner catch still lets tag cleanup run if this throws.
                    cancellationSource?.Cancel();
                    cancellationSource?.Dispose();
                    cancellationSource = null;
                }
                catch
                {
                }

                if (readTags != null)
                {
                    lock (readTags)
                    {
                        foreach (KeyValuePair<DriverItem, Tag> pair in readTags)
                        {
                            // Each handler is detached before the tag is disposed, so a completion
                            // that arrives late cannot call back into this instance.
                            pair.Value.ReadCompleted -= OnTagEvent;

                            try
                            {
                                pair.Value.Dispose();
                            }
                            catch
                            {
                            }
                        }

                        readTags.Clear();
                    }

                    readTags = null;
                }

                if (writeTags != null)
                {
                    lock (writeTags)
                    {
                        foreach (KeyValuePair<DriverItem, Tag> pair in writeTags)
                        {
                            pair.Value.WriteCompleted -= HandleTagEvent;

                            try
                            {
                                pair.Value.Dispose();
                            }
                            catch
                            {
                            }
                        }

                        writeTags.Clear();
                    }

                    writeTags = null;
                }

                if (itemsByTagName != null)
                {
                    itemsByTagName.Clear();
                    itemsByTagName = null;
                }

                if (AddressTimestamps != null)
                {
                    AddressTimestamps.Clear();
                    AddressTimestamps = null;
                }

                // MarkReadTime and TrackWriteItem lock on the same object, so these clears never
                // run while they are updating the maps.
                lock (Pm7ighl5FsP)
                {
                    LastReadTimes?.Clear();
                    LastWriteTimes?.Clear();
                    ByoigN9vHsT?.Clear();
                }

                ClearCaches();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns the message for a known error code, or null when the code is not in the table.
        /// </summary>
        public string GetErrorInfo(int error)
        {
            if (Errors.TableOfErrors.ContainsKey(error))
            {
                return Errors.TableOfErrors[error];
            }
            else
            {
                return null;
            }
        }

        public int Read(Configuration config, List<DriverItem> items)
        {
            // The field is copied to a local once, so the null check and the later Count use the
            // same reference even if Shutdown sets the field to null meanwhile.
            var tags = readTags;

            if (configuration == null || tags == null || items == null || RetryOnFailure)
            {
                return 0;
            }

            Stopwatch sw = Stopwatch.StartNew();

            SendLog(nameof(Read), $"init - Tags: {items.Count} - Cached: {tags.Count} - ConnNr: {YSlig7me3JI}");

            try
            {
                CheckTimeouts();
                ReadItems(items);
            }
            catch (Exception ex)
            {
                LogError(nameof(Read), "Failed - Error: " + ex.Message);

                // Any exception from the timeout check or the item reads is logged and returned as
                // code 10 instead of being thrown.
                return 10;
            }

            int success = 0;

            sw.Stop();

            SendLog(nameof(Read), $"finish - Tags: {items.Count} - Time(ms): {sw.ElapsedMilliseconds} - ConnNr: {YSlig7me3JI}");

            return success;
        }

        private void MarkReadTime(DriverItem driverItem)
        {
            if (driverItem == null)
            {
                return;
            }

            object lockObj = Pm7ighl5FsP;

            lock (lockObj)
            {
                LastReadTimes[driverItem] = DateTime.Now;
            }
        }

        private void TrackWriteItem(DriverItem driveitem)
        {
            if (driveitem == null)
            {
                return;
            }

            object lockObj = Pm7ighl5FsP;

            lock (lockObj)
            {
                // A new write stores its time and drops the item's read time and its ByoigN9vHsT
                // entry, all under the same lock.
                LastWriteTimes[driveitem] = DateTime.Now;
                LastReadTimes.Remove(driveitem);
                ByoigN9vHsT.Remove(driveitem);
            }
        }
    }
}
