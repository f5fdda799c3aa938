/*
 * Reads tag values for a driver document through an external driver that is called by reflection.
 * ReadDriver finds the driver entry by the document's driver key. If the driver reports it is
 * disconnected, it marks the tags bad and returns. If the driver has a combined read-write method,
 * it hands off to WriteToExtern. Otherwise it calls a Read method once per document, passing that
 * document's configuration and a list of items. Items pass through shared per-item dictionaries:
 * pending writes hold an item back, and LastReadByOwner throttles repeated reads.
 * SetItemsQualityBad zeroes tag quality on disconnection or read failure.
 */
using System.Collections;
using System.Linq;
using Kernel.Engine;
using DriverEditor;
using Kernel.Helpers;
using Editors;
using System.Reflection;
using Kernel.Helpers.Drivers;
using Newtonsoft.Json;
using ConfigSuite.ProjectSettings;
using ConfigSuite.Internationalization;
using Kernel.Tag;
using Kernel.Messages;

namespace DriverEngine;

public partial class DriverEngine : AbstractEngine
{
    public void ReadDriver(DriverDocument? doc)
    {
        if (doc is not null && !doc.IsFinishing)
        {
            // A stopping engine skips the read entirely, after the null and finishing checks.
            if (IsStopping)
                return;

            string strDocKey = doc.GetDriverKey();

            if (ExternDlls == null || !ExternDlls.ContainsKey(strDocKey))
                return;

            var driver = ExternDlls[strDocKey];

            MethodInfo? driverConnectedInfo;

            if (driver.RuntimeInstance == null)
                return;

            if (driver.DriverItemsDic == null)
                return;

            driverConnectedInfo = driver.IsConnected;

            // When the driver has no IsConnected method, the connection check is skipped and the
            // read goes ahead.
            if (driverConnectedInfo != null)
            {
                object? connected = driverConnectedInfo.Invoke(driver.RuntimeInstance, null);

                // Only a result whose text is "FALSE" in any case, such as a boolean false, counts
                // as disconnected; a null or any other result counts as connected.
                if (connected != null && connected.ToString().ToUpper() == "FALSE")
                {
                    UpdateDriverStatusTag(doc.GetDriverKey(), -1, 1, doc);

                    if (driver.DriverItemsDic.TryGetValue(doc, out var docItems))
                    {
                        SetItemsQualityBad(docItems);
                    }

                    if (IsSupportedDocument(doc))
                        RuntimeLogger.Log(LogLevel.MessageSeverity.WARN, RuntimeSource.DRIVERS, $"Document '{doc.Name}' read error - Not Connected");

                    return;
                }
            }

            MethodInfo? readWriteInfo = driver.ReadWriteMethod;

            // When a read-write method exists it takes over the whole cycle, and no Read method is
            // called for this document.
            if (readWriteInfo!=null)
            {
                WriteToExtern(doc, driver, readWriteInfo);
                return;
            }

            MethodInfo? readInfo = driver.ReadMethod;

            // If no Read method was cached on the driver entry, a public method named "Read" is
            // looked up on the runtime instance's type.
            if (readInfo == null)
                readInfo = driver.RuntimeInstance.GetType().GetMethod("Read");

            if (readInfo == null)
                return;

            if (!driver.DriverItemsDic.ContainsKey(doc))
                return;

            List<DriverDocument> documents;
            // When NeedSubscribeItems is true for the document's full name, every document in
            // DriverItemsDic that shares this driver key is read in this call, not just the one
            // passed in.
            if (JsonHelper.NeedSubscribeItems(doc.FullName))
            {
                string driverKey = doc.GetDriverKey();
                documents = driver.DriverItemsDic
                    .Where(kvp => kvp.Key.GetDriverKey() == driverKey)
                    .Select(kvp => kvp.Key)
                    .ToList();
            }
            else
            {
                documents = new List<DriverDocument> { doc };
            }

            // For a tag whose name contains "/", the text after the first slash is used, so
            // "A/B/C" gives "B"; otherwise the atomic name is used. A tag manager uses
            // Paths.GetParcialPath of its name.
            static string? GetTagName(ITagComm tagcomm)
            {
                string? name = null;
                if (tagcomm is ITag tag)
                {
                    name = tag.Name.ValueString.Contains("/")
                        ? tag.Name.ValueString.Split('/')[1]
                        : ((ITypeString)tag).AtomicName;
                }
                else if (tagcomm is TagManager tm)
                {
                    name = Paths.GetParcialPath(tm.Name);
                }
                return name;
            }

            object[]? parameters = null;
            foreach (var document in documents)
            {
                bool supported = IsSupportedDocument(document);
                List<object> items = driver.DriverItemsDic[document];

                // Read must take at least two parameters. The second parameter's declared type is
                // created here so that the address list passed in matches it.
                var value_type = readInfo.GetParameters()[1].ParameterType;
                IList? addresses = Activator.CreateInstance(value_type) as IList;
                if (addresses == null)
                    addresses = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(value_type))!;

                foreach (object i in items)
                {
                    // Items with no tags and no tag managers are never sent to the driver.
                    if (!tagsByItem.ContainsKey(i) && !ItemTagManagers.ContainsKey(i))
                        continue;

                    List<ITagComm> tagComms = CollectCommTags(i, document);
                    if (tagComms.Count == 0)
                        continue;

                    lock (LastChangedByOwner)
                    {
                        // An item with a recorded change or save is left out of this read and only
                        // logged.
                        if (LastChangedByOwner.ContainsKey(i) || LastSavedByOwner.ContainsKey(i))
                        {
                            if (supported)
                            {
                                foreach (ITagComm tagcomm in tagComms)
                                {
                                    string? name = GetTagName(tagcomm);
                                    if (!string.IsNullOrEmpty(name))
                                        RuntimeLogger.Log(LogLevel.MessageSeverity.DEBUG, RuntimeSource.DRIVERS, string.Format(StringTable.Driver_Read_Error_Writing, name));
                                }
                            }
                            continue;
                        }
                    }

                    lock (LastReadByOwner)
                    {
                        if (LastReadByOwner.ContainsKey(i))
                        {
                            DateTime d = LastReadByOwner[i];
                            TimeSpan ts = DateTime.Now - d;

                            // A stamp older than 10 seconds is dropped and the item is read again.
                            // For example, a stamp at 4 s old skips the item, while one at 11 s
                            // old is removed and the read proceeds without a new stamp.
                            if (ts.TotalSeconds > 10)
                            {
                                LastReadByOwner.Remove(i);
                            }
                            else
                            {
                                if (supported)
                                {
                                    foreach (ITagComm tagcomm in tagComms)
                                    {
                                        string? name = GetTagName(tagcomm);
                                        if (!string.IsNullOrEmpty(name))
                                            RuntimeLogger.Log(LogLevel.MessageSeverity.DEBUG, RuntimeSource.DRIVERS, $"Read not executed for Tag='{name}' Doc='{document.Name}'. Last attempt was not finished.");
                                    }
                                }
                                continue;
                            }
                        }
                        else if (QueueHasItems(i))
                        {
                            // A new stamp is made only when QueueHasItems is true for the item, so
                            // later cycles within 10 seconds skip it.
                            LastReadByOwner.Add(i, DateTime.Now);
                        }
                    }

                    if (supported)
                    {
                        foreach (ITagComm tagcomm in tagComms)
                        {
                            string? name = GetTagName(tagcomm);
                            if (!string.IsNullOrEmpty(name))
                                RuntimeLogger.Log(LogLevel.MessageSeverity.DEBUG, RuntimeSource.DRIVERS, string.Format(StringTable.DriverExternDll_Read, name, document.Name));
                        }
                    }

                    addresses.Add(i);
                }

                try
                {
                    // Nothing is called for a document when every item was filtered out. The
                    // configuration is looked up by the document's name.
                    if (addresses.Count > 0)
                    {
                        parameters = new object[] { driver.ConfigurationInstance[document.Name], addresses };
                        readInfo.Invoke(driver.RuntimeInstance, parameters);
                    }
                }
                catch (Exception ex)
                {
                    if (supported)
                        RuntimeLogger.Log(LogLevel.MessageSeverity.WARN, RuntimeSource.DRIVERS, $"Document '{document.Name}' read error - {(ex.InnerException ?? ex).Message}");

                    // Tags of the items that were sent for reading get quality 0.
                    SetItemsQualityBad(addresses);

                    // Stamps are cleared for all of the document's items, not only those sent, so
                    // the next cycle can read them at once.
                    foreach (object i in items)
                    {
                        lock (LastReadByOwner)
                        {
                            if (LastReadByOwner.ContainsKey(i))
                                LastReadByOwner.Remove(i);
                        }
                    }
                }
            }
        }
    }

    // Every tag of each item gets quality 0: the item's own tags, or else the flat tags of its tag managers.
    private void SetItemsQualityBad(IEnumerable items)
    {
        foreach (object i in items)
        {
            // An item found in tagsByItem uses only those tags; its tag managers are consulted
            // only when it has no own tags.
            if (tagsByItem.TryGetValue(i, out var itemTags))
            {
                foreach (var tag in itemTags)
                    SetTagQuality(tag, 0);
            }
            else if (ItemTagManagers.TryGetValue(i, out var managers))
            {
                foreach (var manager in managers)
                {
                    foreach (var tag in manager.FlatTags)
                        SetTagQuality(tag, 0);
                }
            }
        }
    }
}
