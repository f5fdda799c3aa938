/*
 * Reads tag values from an externally loaded driver for one document: it finds the driver by the
 * document's key, checks the connection through reflection, then either hands off to ReadItems or
 * builds a list of items and invokes the driver's Read method. Items are skipped while they have
 * an entry in lastUpdateTimes or while a recent attempt is recorded in connectTimestamps. Both
 * dictionaries are shared and guarded with lock.
 */
using ConfigSuite;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using DriverEditor;
using Editors;
using Kernel;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Tag;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;

namespace DriverEngine
{
    public partial class DriverEngine : AbstractEngine
    {

        /// <summary>
        /// Returns silently on a null document, while stopping, or when the driver, its instance or
        /// its item map is missing.
        /// </summary>
        public void ReadDriver(DriverDocument doc)
        {
            if (doc == null)
                return;

            if (doc.IsFinishing || isStopping)
                return;

            var gInstName = doc.GetDriverKey();
            if (externDlls == null || !externDlls.ContainsKey(gInstName))
                return;

            var d = externDlls[gInstName];
            if (d.RuntimeInstance == null || d.DriverItemsDic == null)
                return;

            // Checks the connection state of the driver
            MethodInfo isConnectedMethod = d.IsConnected;
            if (isConnectedMethod != null)
            {
                object result = isConnectedMethod.Invoke(d.RuntimeInstance, null);
                // The result is matched through its text, so a boolean false gives "FALSE". Any
                // other value, including a non-boolean one, is treated as connected.
                if (result != null && result.ToString().ToUpper() == "FALSE")
                {
                    // A document with no item list yields an empty sequence here, so no quality is
                    // changed.
                    foreach (var item in d.DriverItemsDic.ContainsKey(doc) ? d.DriverItemsDic[doc] : new List<object>())
                    {
                        if (!tagsByItem.ContainsKey(item))
                            continue;
                        foreach (var tag in tagsByItem[item])
                            SetTagQuality(tag, 0);
                    }

                    if (IsDriverConfigured(doc))
                        RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.DriverEngine, $"Document '{doc.Name}' read error - Not Connected");
                    return;
                }
            }

            // Uses the ReadWrite method when the driver provides one
            if (d.ReadWriteMethod != null)
            {
                // When a ReadWrite method exists, the Read path below is never used for this
                // document.
                ReadItems(doc, d, d.ReadWriteMethod);
                return;
            }

            MethodInfo readMethod = d.ReadMethod;
            if (readMethod == null)
                readMethod = d.RuntimeInstance.GetType().GetMethod("Read");
            if (readMethod == null)
                return;

            if (!d.DriverItemsDic.ContainsKey(doc))
                return;

            bool isConfigured = IsDriverConfigured(doc);

            // Gets the list of the tags
            List<object> lt = d.DriverItemsDic[doc];

            // Creates dynamically a list to collect all results
            Type readTarrifParameterType = readMethod.GetParameters()[1].ParameterType;
            IList dynamicList = Activator.CreateInstance(readTarrifParameterType) as IList;
            // If the parameter type is not itself an IList, a List of that type is created
            // instead.
            if (dynamicList == null)
                dynamicList = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(readTarrifParameterType));

            foreach (var item in lt)
            {
                if (!tagsByItem.ContainsKey(item))
                    continue;

                List<ITag> tags = GetTagsForItem(item, doc);
                if (tags.Count == 0)
                    continue;

                lock (lastUpdateTimes)
                {
                    // An item with an entry in lastUpdateTimes is left out of this read. Only a
                    // debug message is written.
                    if (lastUpdateTimes.ContainsKey(item))
                    {
                        if (isConfigured)
                        {
                            foreach (var tag in tags)
                                RuntimeLogger.Log(MessageSeverity.Debug, RuntimeSource.DriverEngine, string.Format(StringTable.Driver_Read_Error_Writing, GetTagDisplayName(tag)));
                        }
                        continue;
                    }
                }

                lock (connectTimestamps)
                {
                    if (connectTimestamps.ContainsKey(item))
                    {
                        TimeSpan elapsed = DateTime.Now - connectTimestamps[item];
                        // Example: an attempt stamped 4 s ago skips the item. One stamped 12 s ago
                        // is dropped, and the item is read again.
                        if (elapsed.TotalSeconds > 10d)
                        {
                            connectTimestamps.Remove(item);
                        }
                        else
                        {
                            if (isConfigured)
                            {
                                foreach (var tag in tags)
                                    RuntimeLogger.Log(MessageSeverity.Debug, RuntimeSource.DriverEngine, string.Format("Read not executed for Tag='{0}' Doc='{1}'. Last attempt was not finished.", GetTagDisplayName(tag), doc.Name));
                            }
                            continue;
                        }
                    }
                    else if (HasQueuedItems(item))
                    {
                        // Stamping the item makes the reads in the next 10 s skip it. An item with
                        // no queued work gets no stamp.
                        connectTimestamps.Add(item, DateTime.Now);
                    }
                }

                if (isConfigured)
                {
                    foreach (var tag in tags)
                        RuntimeLogger.Log(MessageSeverity.Debug, RuntimeSource.DriverEngine, string.Format(StringTable.DriverExternDll_Read, GetTagDisplayName(tag), doc.Name));
                }

                dynamicList.Add(item);
            }

            // If results are not empty, calls the Read method
            try
            {
                // The configuration entry is looked up by document name and passed as the first
                // argument.
                if (dynamicList.Count > 0)
                    readMethod.Invoke(d.RuntimeInstance, new object[] { d.ConfigurationInstance[doc.Name], dynamicList });
            }
            catch
            {
                // On any failure, every item's stamp is cleared, so the next cycle does not skip
                // items because of this failed call.
                foreach (var item in lt)
                {
                    lock (connectTimestamps)
                    {
                        if (connectTimestamps.ContainsKey(item))
                            connectTimestamps.Remove(item);
                    }
                }
            }
        }

        private static string GetTagDisplayName(ITag tag)
        {
            // For "Group/Tag" this returns "Tag". For "A/B/C" it returns only "B".
            if (tag.Name.ValueString.Contains("/"))
                return tag.Name.ValueString.Split('/', StringSplitOptions.None)[1];
            return tag.AtomicName;
        }
    }
}
