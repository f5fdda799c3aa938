/*
 * Drives auto-reading of driver documents by calling an external driver runtime through
 * reflection. IsAutoReadEnabled decides whether a document should auto-read. InitializeAutoRead
 * hands the runtime the document's items and records the driver key in PendingPaths. When a
 * document reads only what is on screen, BuildAutoReadItems keeps per-tag CanRead flags under
 * _autoReadLock. A background pass then forwards each flag to the runtime's UpdateAutoRead for the
 * driver item that carries the tag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Kernel.Engine;
using Kernel.Tag;
using DriverEditor;
using DriverEditor.Objects.Configurator;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using Kernel.Interface;
using DriverEditor.Objects.Properties;
using DriverEditor.Objects;
using Kernel.Helpers.ConcurrentObservableCollection;
using Kernel.Helpers.Descriptor;
using Editors;

namespace DriverEngine
{
    public partial class DriverEngine : AbstractEngine
    {
        /// <summary>
        /// Guards AutoReadItemsByDocument and its lists, which BuildAutoReadItems writes and the
        /// background task in CheckAutoReadOnlyOnScreenAsync reads.
        /// </summary>
        private readonly object _autoReadLock = new object();

        /// <summary>
        /// Returns true when the document's driver has already been initialized. Otherwise it
        /// requires the document's AutoReadTypeHolder value to be listed in the JSON auto-read
        /// entry and AutoReadOnOpen to be "true".
        /// </summary>
        private bool IsAutoReadEnabled(DriverDocument d)
        {
            bool flag = false;
            if (d != null)
            {
                // A key added by InitializeAutoRead short-circuits the JSON checks for every
                // document that shares this driver key.
                if (PendingPaths.Contains(d.GetDriverKey()))
                {
                    return true;
                }

                var path = ((AbstractDocument)d).FullName; 
                var json = JsonHelper.GetJsonDoc(path);
                var doc = JsonHelper.GetAutoReadDictionary(json);
                if (doc != null)
                {
                    var autoReadType = d.PropsDocument.FirstOrDefault(x => x.Name == "AutoReadTypeHolder");
                    if (autoReadType != null)
                    {
                        // The type match ignores case, so "Modbus" matches "MODBUS" in the JSON
                        // list.
                        if (doc.Item2.Contains(autoReadType.Value, StringComparer.OrdinalIgnoreCase))
                        {
                            var autoReadProp = d.PropsDocument.FirstOrDefault(x => x.Name == "AutoReadOnOpen");
                            if (autoReadProp != null && autoReadProp.Value != null)
                            {
                                // ToUpper makes "true", "True" and "TRUE" all enable auto-read;
                                // any other value leaves the flag false.
                                if (autoReadProp.Value.ToUpper() == "TRUE")
                                    flag = true;
                            }
                        }
                    }
                }
            }
            return flag;

        }


        /// <summary>
        /// Returns the runtime's InitializeAutoRead result, or null when there is no driver
        /// instance, no such method, or no items registered for the document.
        /// </summary>
        private object InitializeAutoRead(DriverDocument d, DriverExternDll i)
        {
            object result = null;
            if (i == null)
                return result;
            // The MethodInfo is looked up once and cached on the DriverExternDll, so later calls
            // skip reflection.
            var method = i.InitializeAutoRead;
            if (method == null)
            {
                method = i.RuntimeInstance.GetType().GetMethod("InitializeAutoRead");
                i.InitializeAutoRead = method;
            }
            if (method != null)
            {
                if (i.DriverItemsDic.TryGetValue(d, out List<object> autoReadItems))
                {
                    // The collection argument is built from the runtime method's second parameter
                    // type, which Activator requires to have a parameterless constructor.
                    Type parameterType = method.GetParameters()[1].ParameterType;   
                    object autoReadOnScreen = Activator.CreateInstance(parameterType);
                    // If that type is not itself a list, a List of it is created instead so the
                    // items can still be added.
                    if (!(autoReadOnScreen is System.Collections.IList))
                        autoReadOnScreen = (System.Collections.IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(parameterType));

                    if (autoReadOnScreen is System.Collections.IList list)
                    {
                        foreach (var autoReadItem in autoReadItems)
                        {
                            list.Add(autoReadItem);
                        }
                    }

                    // Builds the per-tag CanRead state before the runtime is started, so on-screen
                    // tracking exists from the first call.
                    if (d.ReadOnlyOnScreen)
                        BuildAutoReadItems(d);

                    // The argument order must match the runtime method's signature: configuration,
                    // item list, refresh time, then the on-screen flag.
                    object[] _params = new object[] { i.ConfigurationInstance[d.Name], autoReadOnScreen, d.RefreshTime, d.ReadOnlyOnScreen };
                    result = method.Invoke(i.RuntimeInstance, _params);

                    // The key is recorded only after a successful invoke. A repeat call still
                    // invokes the runtime but does not add a duplicate entry.
                    var driverKey = d.GetDriverKey();
                    if (PendingPaths.Contains(driverKey))
                    {
                        return result;
                    }
                    else
                    {
                        PendingPaths.Add(driverKey);
                    }
                }
            }
             
            return result;
        }

        /// <summary>
        /// Does nothing for documents without tags. Each ITag gets one AutoReadOnlyOnScreenItem,
        /// reused on later calls, and every item is reset to CanRead false.
        /// </summary>
        private void BuildAutoReadItems(DriverDocument d)
        {
            if (!tagsByDocument.TryGetValue(d, out var items))
                return;

            lock (_autoReadLock)
            {
                if (AutoReadItemsByDocument == null)
                    AutoReadItemsByDocument = new Dictionary<DriverDocument, List<AutoReadOnlyOnScreenItem>>();

                if (!AutoReadItemsByDocument.TryGetValue(d, out var autoReadableItems))
                {
                    autoReadableItems = new List<AutoReadOnlyOnScreenItem>();
                    AutoReadItemsByDocument.Add(d, autoReadableItems);
                }

                foreach(var item in items)
                {
                    var tag = item as ITag;
                    if (tag == null)
                        continue;

                    // The search by tag keeps one entry per tag when this method runs again for
                    // the same document.
                    var autoItem = autoReadableItems.FirstOrDefault(m => m.Tag == tag);
                    if (autoItem == null)
                    {
                        autoItem = new AutoReadOnlyOnScreenItem();
                        autoItem.Tag = tag;
                        autoReadableItems.Add(autoItem);
                    }

                    autoItem.CanRead = false;
                }
            }

            // Starts the push to the runtime without waiting, so the caller returns immediately.
            _ = CheckAutoReadOnlyOnScreenAsync(d);
        }

        /// <summary>
        /// The returned task completes at once, and the work itself runs on a separate Task.Run
        /// that is never observed.
        /// </summary>
        public async Task CheckAutoReadOnlyOnScreenAsync(DriverDocument doc)
        {
            _ = Task.Run(() =>
            {
                List<AutoReadOnlyOnScreenItem> snapshot;
                lock (_autoReadLock)
                {
                    var aroi = AutoReadItemsByDocument.FirstOrDefault(m => m.Key == doc);
                    // When the document has no entry, FirstOrDefault yields a default pair whose
                    // Value is null, and the pass stops.
                    if (aroi.Value == null)
                    {
                        return;
                    }
                    // Copies the list under the lock so iteration below does not race with
                    // BuildAutoReadItems. The item objects themselves are shared, not copied.
                    snapshot = aroi.Value.ToList();
                }

                var driverKey = doc.GetDriverKey();
                if (ExternDlls.TryGetValue(driverKey, out var i))
                {
                    if (i.DriverItemsDic.TryGetValue(doc, out List<object> autoReadOnScreen))
                    {
                        foreach (var v in autoReadOnScreen)
                        {
                            if (tagsByItem.TryGetValue(v, out var items))
                            {
                                object r = v;
                                if (r != null)
                                {
                                    foreach (var tag in items)
                                    {
                                        // Only tags tracked for on-screen reading are sent; other
                                        // tags of the item are skipped.
                                        if (snapshot.Any(m => m.Tag == tag))
                                        {
                                            UpdateAutoRead(doc, snapshot.FirstOrDefault(m => m.Tag == tag));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }


            });
        }

        /// <summary>
        /// Passes the tracked item's CanRead flag to the runtime's UpdateAutoRead method, cached
        /// like InitializeAutoRead.
        /// </summary>
        private void UpdateAutoRead(DriverDocument doc, AutoReadOnlyOnScreenItem item)
        {
            var driverKey = doc.GetDriverKey();
            if (ExternDlls.TryGetValue(driverKey, out var i))
            {
                if (i.DriverItemsDic.TryGetValue(doc, out List<object> driverItems))
                {
                    var method = i.UpdateAutoRead;
                    if (method == null)
                    {
                        method = i.RuntimeInstance.GetType().GetMethod("UpdateAutoRead");
                        i.UpdateAutoRead = method;
                    }
                    if (method != null)
                    {
                        object r1 = null;
                        // Uses the first driver item whose tag list contains the tag. If no item
                        // matches, null is passed to the runtime.
                        foreach (var v in driverItems)
                        {
                            if (tagsByItem.TryGetValue(v, out var items))
                            {
                                if (items.Contains(item.Tag))
                                {
                                    r1 = v;
                                    break;
                                }
                            }
                        }

                        // The runtime receives the driver item and a boolean telling it whether
                        // that item may be read.
                        object[] _params = new object[] { r1, item.CanRead };
                        method.Invoke(i.RuntimeInstance, _params);
                    }
                }
            }
        }
    }
}
