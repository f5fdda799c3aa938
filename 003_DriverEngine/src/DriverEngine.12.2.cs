/*
 * Pushes engine tag values into an externally loaded driver through reflection. For each driver
 * item of a document, the tags mapped to it in tagsByItem are converted to driver values by
 * subtracting the offset and then applying the scale. The results are stored in the item's Values
 * property, and the items are handed as one list, together with the document's configuration
 * object, to a driver method. ReadItems does this synchronously through a connect-info method.
 * Write and WriteDriver instead start one background thread per request that runs WriteThread,
 * which first checks the connection, queues its items under its thread id and waits a bounded time
 * while an item is reported blocked. The resolved Values property and Write method are cached on
 * the DriverExternDll that all documents with the same driver key share.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using Kernel.Tag;
using Kernel;
using Kernel.Engine;
using Kernel.Helpers;
using System.Runtime.InteropServices;
using ConfigSuite.Internationalization;
using DriverEditor;
using Kernel.Messages;
using System.Collections;
using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;

namespace DriverEngine
{
    public partial class DriverEngine : AbstractEngine
    {
        /// <summary>
        /// Sends the current values of every item of doc to the driver in one call of mConnectInfo.
        /// Its second parameter type is created with Activator and filled through IList, so it has
        /// to be a list type with a parameterless constructor. Nothing happens when an argument is
        /// null, and any exception, such as doc missing from DriverItemsDic, is logged as a warning
        /// instead of being thrown.
        /// </summary>
        private void ReadItems(DriverDocument doc, DriverExternDll ext, MethodInfo mConnectInfo)
        {
            if (doc != null && ext != null && mConnectInfo != null)
            {
                try
                {
                    object connectionInfo = Activator.CreateInstance(mConnectInfo.GetParameters()[1].ParameterType);

                    List<object> driverItems = ext.DriverItemsDic[doc];
                    PropertyInfo pi = ext.ValuesProperty;

                    foreach (object driverItem in driverItems)
                    {
                        // The Values property is looked up on the first item's type and cached on
                        // ext, then reused for every later item and call whatever their type.
                        if (pi == null)
                        {
                            pi = driverItem.GetType().GetProperty("Values");
                            ext.ValuesProperty = pi;
                        }

                        // Without a Values property the item is skipped and not sent to the
                        // driver.
                        if (pi == null)
                            continue;

                        List<object> values = new List<object>();

                        // An item with no mapped tags keeps its current Values but is still added
                        // to the list sent to the driver.
                        if (tagsByItem.ContainsKey(driverItem))
                        {
                            List<ITag> points = tagsByItem[driverItem];

                            foreach (ITag point in points)
                            {
                                object value = point.Value.Value;

                                // Engine value to driver value: the offset is subtracted first and
                                // the scale applied afterwards, e.g. 25 with offset 5 and scale 2
                                // gives (25 - 5) * 2 = 40.
                                double offset = 0;
                                if (tagOffsets.TryGetValue(point, out offset) && double.TryParse(value.ToString(), out var offsetValue))
                                    value = offsetValue - offset; // Value of server to communication

                                // A negative scale means divide by its magnitude, so 20 with scale
                                // -4 gives 5; a scale of 0 or a non-numeric value leaves the value
                                // unchanged.
                                double multiplier = 1;
                                if (tagScales.TryGetValue(point, out multiplier) && double.TryParse(value.ToString(), out var multiValue) && multiplier != 0)
                                {
                                    if (multiplier > 0)
                                        value = multiValue * multiplier;
                                    else
                                    {
                                        multiplier = Math.Abs(multiplier);
                                        value = multiValue / multiplier;
                                    }
                                    // Int tags use Math.Round's default round-half-to-even, so 5
                                    // with scale -2 gives 2.5 and is sent as 2.
                                    if (point.Type == EnumTagType.Int && Double.TryParse(value.ToString(), out var dblValue))
                                        value = Math.Round(dblValue, 0);
                                }

                                values.Add(value);

                                // The logged name is the part after the first slash, e.g.
                                // "Group/Tag" logs "Tag", and the logged value is the engine value
                                // before offset and scale.
                                if (IsDriverGroup(point.CommUri.Group))
                                {
                                    var tagName = "";
                                    if (point.Name.ValueString.Contains("/"))
                                        tagName = point.Name.ValueString.Split('/')[1];
                                    else
                                        tagName = point.AtomicName;
                                    RuntimeLogger.Log(MessageSeverity.Debug, RuntimeSource.Engine, String.Format(StringTable.DriverExternDll_ReadWrite, doc.Name, tagName, point.Value.Value));
                                }
                            }

                            pi.SetValue(driverItem, values);
                        }

                        ((IList)connectionInfo).Add(driverItem);
                    }

                    // The driver is called only when at least one item was collected and a
                    // configuration object is registered under the document name.
                    if (((IList)connectionInfo).Count > 0 && ext.ConfigurationInstance.ContainsKey(doc.Name))
                    {
                        mConnectInfo.Invoke(ext.RuntimeInstance, new Object[] { ext.ConfigurationInstance[doc.Name], connectionInfo });
                    }

                }
                catch (Exception e)
                {
                    RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.Engine, e);
                }
            }
        }
        /// <summary>
        /// Returns an empty list when there is no map or no entry for driverItem. For
        /// ReadOnlyOnScreen documents it returns a new list holding only the tags whose value has
        /// client subscriptions. Otherwise it returns the stored list itself, so changing the
        /// result changes the tagsByItem entry.
        /// </summary>
        private List<ITag> GetTagsForItem(object driverItem, DriverDocument doc)
        {
            var tagsList = new List<ITag>();
            if (this.tagsByItem != null)
            {
                if (driverItem != null && this.tagsByItem.TryGetValue(driverItem, out List<ITag> lts))
                {
                    if (doc.ReadOnlyOnScreen)
                    {
                        foreach (var t in lts)
                        {
                            if (t.Value.HasEventsSubscribedByClients())
                            {
                                tagsList.Add(t);
                            }
                        }
                    }
                    else
                    {
                        tagsList = lts;
                    }
                }
            }
            return tagsList;
        }

        /// <summary>
        /// Writes all items of doc, and returns silently when the engine isn't running or the
        /// document has no loaded driver instance or no registered items. The write itself runs
        /// asynchronously through WriteDriver.
        /// </summary>
        public void Write(DriverDocument doc)
        {
            if (doc == null || !IsRunning)
                return;

            var key = doc.GetDriverKey();
            if (!externDlls.TryGetValue(key, out DriverExternDll val))
                return;

            if (val.RuntimeInstance == null)
                return;

            if (val.DriverItemsDic == null || !val.DriverItemsDic.ContainsKey(doc))
                return;

            WriteDriver(doc, val.DriverItemsDic[doc]);
        }

        /// <summary>
        /// Writes a single item without the checks of the overload above; WriteThread drops the
        /// request when the driver or its instance is missing.
        /// </summary>
        public void Write(DriverDocument doc, object driverItem)
        {
            List<object> items = new List<object>();
            items.Add(driverItem);
            WriteDriver(doc, items);
        }

        public void WriteDriver(DriverDocument doc, List<object> items)
        {
            // When TryBeginRead refuses the document, nothing is written and no thread is started.
            if (!TryBeginRead(doc))
                return;

            // Each call starts its own thread, so several writes can run at once, and their
            // ordering per item depends on the queue and blocking check in WriteThread rather than
            // on call order.
            Thread thread = new Thread(() => WriteThread(doc, items));
            thread.Name = EngineName;
            // SetApartmentState with STA is only supported on Windows and throws elsewhere, hence
            // the platform check.
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                thread.SetApartmentState(ApartmentState.STA);
            // A background thread, so a pending write doesn't keep the process alive at shutdown.
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// Converts each item's tag values, waits its turn per item and sends all collected items
        /// in one reflective Write call with the document's configuration. Requests for a null or
        /// finishing document, or arriving while the engine is stopping, end without doing
        /// anything.
        /// </summary>
        public void WriteThread(DriverDocument doc, List<object> items)
        {
            if (doc == null || doc.IsFinishing || isStopping)
                return;

            int threadId = Environment.CurrentManagedThreadId;
            List<object> queuedItems = new List<object>();
            try
            {
                // Items are queued under this thread's id before anything else. Each one leaves
                // the queue after its blocking wait below, or in the finally block otherwise.
                foreach (object item in items)
                {
                    EnqueueForKey(threadId, item);
                    queuedItems.Add(item);
                }

                // Early returns from here on still run finally, which dequeues every item queued
                // above.
                var key = doc.GetDriverKey();
                if (externDlls == null || !externDlls.ContainsKey(key))
                    return;

                DriverExternDll val = externDlls[key];
                if (val.RuntimeInstance == null || items == null)
                    return;

                MethodInfo mIsConnected = val.IsConnected;
                if (mIsConnected != null)
                {
                    object resultConnect = mIsConnected.Invoke(val.RuntimeInstance, null);
                    // The result text is compared case-insensitively, so a bool false or the
                    // string "false" counts as disconnected, while null or any other result lets
                    // the write go ahead. When disconnected, quality 0 is set on every tag of the
                    // items and nothing is sent.
                    if (resultConnect != null && resultConnect.ToString().ToUpper() == "FALSE")
                    {
                        foreach (object item in items)
                        {
                            if (!tagsByItem.ContainsKey(item))
                                continue;
                            foreach (ITag point in tagsByItem[item])
                            {
                                SetTagQuality(point, 0);
                            }
                        }
                        if (IsDriverConfigured(doc))
                        {
                            // A batch gets one summary warning; a single item gets one warning per
                            // tag.
                            if (items.Count > 1)
                            {
                                RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.Engine, $"Document: '{doc.Name}' write error - Not Connected");
                            }
                            else if (tagsByItem.ContainsKey(items[0]))
                            {
                                foreach (ITag point in tagsByItem[items[0]])
                                {
                                    string tagName = point.Name.ValueString.Contains("/") ? point.Name.ValueString.Split('/')[1] : point.AtomicName;
                                    RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.Engine, $"Document: '{doc.Name}' | Item: '{tagName}' write error - Not Connected");
                                }
                            }
                        }
                        return;
                    }
                }

                // Write is resolved by name on the runtime's type and cached. If that type has
                // several public Write overloads, GetMethod throws AmbiguousMatchException, which
                // ends up in the catch below.
                MethodInfo mWrite = val.WriteMethod;
                if (mWrite == null)
                {
                    mWrite = val.RuntimeInstance.GetType().GetMethod("Write");
                    val.WriteMethod = mWrite;
                }
                if (mWrite != null)
                {
                    // As in ReadItems, the second parameter type is instantiated as the list
                    // handed to the driver.
                    object connectionInfo = Activator.CreateInstance(mWrite.GetParameters()[1].ParameterType);
                    PropertyInfo pi = val.ValuesProperty;

                    foreach (object driverItem in items)
                    {
                        bool isLogDetailed = false;
                        // Keys are short tag names, so two tags of one item with the same short
                        // name make Add throw, which aborts the whole batch through the catch.
                        Dictionary<string, object> tagValues = new Dictionary<string, object>();

                        if (tagsByItem.ContainsKey(driverItem))
                        {
                            foreach (ITag point in tagsByItem[driverItem])
                            {
                                object value = point.Value.Value;

                                // Same conversion as ReadItems: subtract the offset, then
                                // multiply, or divide for a negative scale, and round Int tags
                                // half to even.
                                if (tagOffsets.TryGetValue(point, out double offset) && double.TryParse(value.ToString(), out var offsetValue))
                                    value = offsetValue - offset;

                                if (tagScales.TryGetValue(point, out double multiplier) && double.TryParse(value.ToString(), out var multiValue) && multiplier != 0)
                                {
                                    if (multiplier > 0)
                                        value = multiValue * multiplier;
                                    else
                                    {
                                        multiplier = Math.Abs(multiplier);
                                        value = multiValue / multiplier;
                                    }
                                    if (point.Type == EnumTagType.Int && Double.TryParse(value.ToString(), out var dblValue))
                                        value = Math.Round(dblValue, 0);
                                }

                                string tagName = point.Name.ValueString.Contains("/") ? point.Name.ValueString.Split('/')[1] : point.AtomicName;
                                tagValues.Add(tagName, value);
                                // Only the last tag's group decides whether this item's values are
                                // logged in detail.
                                isLogDetailed = IsDriverGroup(point.CommUri.Group);
                            }
                        }

                        // Waits while IsBlocked reports the item blocked for this thread, for at
                        // most the document timeout plus one 10 ms step. For example, Timeout 100
                        // gives 110 ms, i.e. up to 11 sleeps, and then the write proceeds even if
                        // the item is still blocked.
                        int sleep = 10;
                        int auxTimeout = doc.Timeout + sleep;
                        bool isBlocked = IsBlocked(threadId, driverItem);
                        while (isBlocked)
                        {
                            Thread.Sleep(sleep);
                            auxTimeout -= sleep;
                            if (auxTimeout <= 0)
                                break;
                            isBlocked = IsBlocked(threadId, driverItem);
                        }

                        // The timestamp and the dequeue happen under one lock, and removing and
                        // re-adding simply sets the time to now. The item leaves the queue before
                        // the driver call runs, and it is dropped from queuedItems so finally
                        // doesn't dequeue it twice.
                        lock (lastUpdateTimes)
                        {
                            if (lastUpdateTimes.ContainsKey(driverItem))
                            {
                                lastUpdateTimes.Remove(driverItem);
                                lastUpdateTimes.Add(driverItem, DateTime.Now);
                            }
                            else
                                lastUpdateTimes.Add(driverItem, DateTime.Now);

                            DequeueForKey(threadId, driverItem);
                            queuedItems.Remove(driverItem);
                        }

                        if (pi == null)
                        {
                            pi = driverItem.GetType().GetProperty("Values");
                            val.ValuesProperty = pi;
                        }

                        // Items without a Values property are left out of the driver call; items
                        // without mapped tags are sent with their Values unchanged.
                        if (pi != null)
                        {
                            List<object> values = new List<object>();
                            if (tagsByItem.ContainsKey(driverItem))
                            {
                                foreach (KeyValuePair<string, object> tagValue in tagValues)
                                {
                                    values.Add(tagValue.Value);
                                    if (isLogDetailed)
                                    {
                                        RuntimeLogger.Log(MessageSeverity.Debug, RuntimeSource.Engine, String.Format(StringTable.DriverExternDll_Write, doc.Name, tagValue.Key, tagValue.Value));
                                    }
                                }
                                pi.SetValue(driverItem, values);
                            }
                            ((IList)connectionInfo).Add(driverItem);
                        }
                    }

                    // Nothing is sent unless at least one item was collected and a configuration
                    // exists under the document name.
                    if (((IList)connectionInfo).Count > 0 && val.ConfigurationInstance.ContainsKey(doc.Name))
                    {
                        mWrite.Invoke(val.RuntimeInstance, new Object[] { val.ConfigurationInstance[doc.Name], connectionInfo });
                    }
                }
            }
            catch (Exception e)
            {
                // Failures are logged only for documents that IsDriverConfigured accepts; for
                // others they are dropped silently.
                if (IsDriverConfigured(doc))
                {
                    RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.Engine, e);
                }
            }
            finally
            {
                // Dequeues whatever is still queued after an early return or exception, e.g. the
                // whole rest of a batch when Add throws on its first item.
                foreach (object item in queuedItems)
                {
                    DequeueForKey(threadId, item);
                }
            }
        }
    }
}
