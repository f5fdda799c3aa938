/*
 * Starts asynchronous Allen Bradley tag reads through libplctag and tears the tag set down again.
 * Read checks its state and hands the items to RequestTags, which skips addresses that failed
 * within the configured timeout, lets ProcessItem create a missing tag, and starts a ReadAsync per
 * item without waiting. Results arrive later in OnReadCompleted, which passes a finished tag on to
 * every item grouped under its name. ReleaseTags raises useLock first, so Read and RequestTags
 * stop starting reads while the maps are disposed and nulled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using libplctag.DataTypes;
using libplctag.DataTypes.Simple;
using libplctag;
using static SvDrivers.Runtime;

namespace SvDrivers
{
    public partial class Runtime
    {
        /// <summary>
        /// Release all read and write tags and clear the internal collections
        /// </summary>
        private void ReleaseTags()
        {
            // Set before disposal so Read and a running RequestTags loop return early; this method
            // never clears it again.
            useLock = true;
            try
            {
                if (readTags != null)
                {
                    lock (readTags)
                    {
                        foreach (var item in readTags)
                        {
                            // Detach the handler before Dispose so the disposed tag no longer
                            // calls OnReadCompleted.
                            item.Value.ReadCompleted -= OnReadCompleted;
                            item.Value.Dispose();
                        }
                        readTags.Clear();
                    }
                    // With the field null, later Read calls find no tags and return 0.
                    readTags = null;
                }
                if (writeTags != null)
                {
                    lock (writeTags)
                    {
                        foreach (var item in writeTags)
                        {
                            item.Value.WriteCompleted -= OnWriteCompleted;
                            item.Value.Dispose();
                        }
                        writeTags.Clear();
                    }
                    writeTags = null;
                }
                if (tagGroups != null)
                {
                    tagGroups.Clear();
                    tagGroups = null;
                }
                if (lastErrorTimes != null)
                {
                    lastErrorTimes.Clear();
                    lastErrorTimes = null;
                }
            }
            catch { }
        }

        /// <summary>
        /// Get error message string based on error code from driver
        /// </summary>
        /// <param name="error">Error code</param>
        /// <returns></returns>
        public string GetErrorInfo(int error)
        {
            // Unknown codes give null, so callers must handle a missing message.
            if (Errors.TableOfErrors.ContainsKey(error)) return Errors.TableOfErrors[error];
            else return null;
        }

        /// <summary>
        /// Method for reading items from driver. AB driver uses TAG names for communication.
        /// <para>Connection is defined in config and will be created automaticaly from driver after first item is read</para>
        /// <para>If there is no connection - items can not be read</para>
        /// <para>One connection can be used for more TAGs</para>
        /// </summary>
        /// <param name="config">Connection to read items from</param>
        /// <param name="items">List of Items</param>
        /// <returns>0: No Error; 10: Runtime exception</returns>
        public int Read(Configuration config, List<DriverItem> items)
        {
            // Taken once so the null test and the tag count below use the same map even if
            // ReleaseTags nulls the field meanwhile.
            var tags = readTags;
            // A released or unconfigured runtime returns 0 without requesting anything.
            if (configuration == null || tags == null || items == null || useLock) return 0;

            sendLog?.Invoke((int)Logger.LogLevel.Debug, $"Start reading Allen Bradley items from document '{configuration.Ip}'");
            sendLog?.Invoke((int)Logger.LogLevel.Debug, "Start reading Allen Bradley connNr: " + connectionNumber.ToString());
            sendLog?.Invoke((int)Logger.LogLevel.Debug, "Start reading Allen Bradley tagCount: " + tags.Count.ToString());
            try
            {
                // Only starts reads; values reach the items later through OnReadCompleted, so a
                // return of 0 says nothing about read results.
                RequestTags(items);
            }
            catch (Exception ex)
            {
                sendLog?.Invoke((int)Logger.LogLevel.Error, $"Exception ReadStart ex: {ex.Message}");
                // Only exceptions escaping RequestTags land here; per-item failures are caught
                // inside it.
                return 10;
            }

            int ret = 0;
            sendLog?.Invoke((int)Logger.LogLevel.Debug, "Finish reading Allen Bradley connNr: " + connectionNumber.ToString());
            return ret;
        }

        private void RequestTags(List<DriverItem> items)
        {
            if (useLock) return;

            foreach (var item in items)
            {
                // Checked per item so a release in the middle of the loop stops before readTags is
                // touched.
                if (useLock) return;

                lock (lastErrorTimes)
                {
                    // Example: with Timeout 2000 and an error stored at 12:00:00.000, the item is
                    // skipped until 12:00:02.000, then its entry is removed and the read retried.
                    if (lastErrorTimes.TryGetValue(item.Address, out DateTime errorTime))
                    {
                        if (errorTime.AddMilliseconds(configuration.Timeout) > DateTime.Now) continue;
                        else lastErrorTimes.Remove(item.Address);
                    }
                }
                try
                {
                    item.TagType = NormalizeDataType(item.TagType);
                    if (!int.TryParse(item.Quantity, out int quantity)) quantity = 1;

                    // The map is keyed by the DriverItem itself; ProcessItem is called to add a
                    // tag, and the second check catches the case where it did not.
                    if (readTags != null && !readTags.ContainsKey(item))
                    {
                        ProcessItem(item, true);
                        if (!readTags.ContainsKey(item))
                        {
                            NotifyItemFinished(item, (int)(Errors.Code.ConnError), true);
                            continue;
                        }
                    }
                    // The read is not awaited; the lock on the item serialises this call with
                    // other code locking the same item.
                    lock (item) readTags[item].ReadAsync();
                }
                catch (Exception ex)
                {
                    // Caught per item so one failing item does not stop the others in the loop.
                    NotifyItemFinished(item, (int)(Errors.Code.ConnError), true);
                    sendLog?.Invoke((int)Logger.LogLevel.Debug, $"Requesting tags - Exception on: {item.Address} Ex:{ex.Message}");
                }
            }
        }
        private void OnReadCompleted(object sender, TagEventArgs e)
        {
            Tag tag = sender as Tag;
            if (tag == null) return;
            try
            {
                // Items sharing one tag name are grouped, so one completed read updates all of
                // them.
                if (tagGroups != null)
                    if (tagGroups.TryGetValue(tag.Name, out List<DriverItem> list))
                        foreach (var item in list)
                        {
                            // A failed status marks every item of the group with a connection
                            // error instead of reading values.
                            if (e.Status != Status.Ok)
                            {
                                NotifyItemFinished(item, (int)Errors.Code.ConnError, true);
                                continue;
                            }
                            ReadValues(tag, item);
                        }
            }
            catch { }
        }
    }
}
