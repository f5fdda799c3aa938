/*
 * Read-side helpers of the engine that reach each driver DLL through reflection: driver methods
 * are looked up by name on the DLL's runtime instance and cached on its DriverExternDll entry,
 * which is found by the document's driver key. Auto-read changes pass one matching driver item to
 * the DLL, and finalizing passes all of the document's items with its configuration. A connection
 * check calls ConnectDriver when the DLL reports false. Read applies stop, changed-path and
 * refresh filters before starting a background thread per call.
 */
using DriverEditor;
using DriverEditor.Objects;
using Editors;
using Kernel.Engine;
using Kernel.Tag;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;

namespace DriverEngine
{
    public partial class DriverEngine : AbstractEngine
    {
        /// <summary>
        /// Finds the first of the document's driver items whose tag set holds item.Tag and passes
        /// it, or null when none matches, with item.CanRead to the DLL. An unknown driver key, an
        /// unregistered document or a missing method makes this return without doing anything.
        /// </summary>
        private void UpdateAutoRead(DriverEditor.DriverDocument doc, AutoReadOnlyOnScreenItem item)
        {
            string driverKey = doc.GetDriverKey();
            if (externDlls.TryGetValue(driverKey, out var dll))
            {
                if (dll.DriverItemsDic.TryGetValue(doc, out var lstItems))
                {
                    MethodInfo updater = dll.UpdateAutoRead;
                    if (updater == null)
                    {
                        // The lookup is stored on the DLL entry, so later calls skip reflection;
                        // if the method is absent, null is stored and the lookup runs again next
                        // time.
                        updater = dll.RuntimeInstance.GetType().GetMethod("UpdateAutoRead");
                        dll.UpdateAutoRead = updater;
                    }
                    if (updater != null)
                    {
                        object buffer = null;
                        foreach (var func in lstItems)
                        {
                            if (!tagsByObject.TryGetValue(func, out var _items))
                            {
                                continue;
                            }
                            if (!_items.Contains(item.Tag))
                            {
                                continue;
                            }
                            // Only the first match is used; later items with the same tag are
                            // ignored.
                            buffer = func;
                            break;
                        }
                        updater.Invoke(dll.RuntimeInstance, new object[] { buffer, item.CanRead });
                    }
                }
            }
        }

        /// <summary>
        /// Returns the DLL method's result, or null when dll is null, the method is missing or the
        /// document has no items registered. The method must take at least two parameters, the
        /// first being the configuration stored under doc.Name.
        /// </summary>
        private object FinalizeAutoRead(DriverEditor.DriverDocument doc, DriverExternDll dll)
        {
            object ret = null;
            if (dll != null)
            {
                MethodInfo runner = null;

                runner = dll.FinalizeAutoRead;
                if (runner == null)
                {
                    runner = dll.RuntimeInstance.GetType().GetMethod("FinalizeAutoRead");
                    dll.FinalizeAutoRead = runner;
                }
                if (runner != null)
                {
                    if (dll.DriverItemsDic.TryGetValue(doc, out var lstItems))
                    {
                        // The runner's second parameter type decides the list shape; if that type
                        // is not itself an IList, its own Add method carries the items, so the
                        // instance passed still has the parameter type.
                        var type = runner.GetParameters()[1].ParameterType;
                        object buffer = Activator.CreateInstance(type);
                        // For example, with a List<object> parameter the IList path is used, while
                        // a collection type that has only its own Add method is filled through
                        // that method.
                        MethodInfo add = buffer is IList ? null : type.GetMethod("Add");
                        foreach (var func in lstItems)
                        {
                            if (add != null)
                                add.Invoke(buffer, new object[] { func });
                            else
                                ((IList)buffer).Add(func);
                        }
                        ret = runner.Invoke(dll.RuntimeInstance, new object[] { dll.ConfigurationInstance[doc.Name], buffer });
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// 更新设备连接状态
        /// </summary>
        /// <param name="state"></param>
        private void CheckConnection(object state)
        {
            // A state that is not a DriverDocument is ignored.
            DriverEditor.DriverDocument doc = state as DriverEditor.DriverDocument;
            if (doc != null)
            {
                if (externDlls == null)
                {
                    return;
                }
                string driverKey = doc.GetDriverKey();
                if (externDlls.ContainsKey(driverKey))
                {
                    DriverExternDll dll = externDlls[driverKey];
                    if (dll.RuntimeInstance == null)
                    {
                        return;
                    }
                    if (dll.DriverItemsDic == null)
                    {
                        return;
                    }
                    // Unlike the other lookups, IsConnected is cached only when it is found.
                    MethodInfo updater = dll.IsConnected;
                    if (updater == null)
                    {
                        updater = dll.RuntimeInstance.GetType().GetMethod("IsConnected");
                        if (updater != null)
                        {
                            dll.IsConnected = updater;
                        }
                    }
                    if (updater != null)
                    {
                        object result = updater.Invoke(dll.RuntimeInstance, null);
                        if (result != null)
                        {
                            // The text is compared after upper-casing, so a bool false or a
                            // "false" string both lead to ConnectDriver. Null, true or any other
                            // value causes no action.
                            if (result.ToString().ToUpper() == "FALSE")
                            {
                                ConnectDriver(doc, false, false);
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Takes no lock despite its name: it answers whether a read may start. It gives false when
        /// the engine is stopped, the document is null or its driver key is in changedPaths, and
        /// true when changedPaths is null.
        /// </summary>
        private bool TryAcquireLock(DriverEditor.DriverDocument doc)
        {
            if (IsStopped)
            {
                return false;
            }
            if (doc == null)
            {
                return false;
            }
            if (changedPaths == null)
            {
                return true;
            }
            string driverKey = doc.GetDriverKey();
            // The set is locked while it is checked, so writers that lock it too cannot change it
            // during the test.
            lock (changedPaths)
            {
                if (changedPaths.Contains(driverKey))
                {
                    return false;
                }
            }
            return true;
        }

        private void Read(DriverEditor.DriverDocument doc, bool isRefreshTime, bool isSubscribe)
        {
            ReadLoopRunner pd = new ReadLoopRunner();
            pd.Engine = this;
            pd.Document = doc;
            if (!IsRunning)
            {
                return;
            }
            // Subscribe reads bypass both the changed-path test and the refresh filter.
            if (!isSubscribe)
            {
                if (!TryAcquireLock(pd.Document))
                {
                    return;
                }
                if (isRefreshTime)
                {
                    // A refresh-time read is skipped for drivers whose key is in
                    // checkedDriverKeys.
                    if (checkedDriverKeys != null && checkedDriverKeys.Contains(pd.Document.GetDriverKey()))
                    {
                        return;
                    }
                }
            }
            // Every accepted call starts a new thread running the runner's ReadLoop; nothing waits
            // for it or tracks it here.
            Thread thread = new System.Threading.Thread(new ThreadStart(pd.ReadLoop));
            thread.Name = EngineName;
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                // Apartment state can only be set on Windows; other platforms throw, so they keep
                // the default.
                thread.SetApartmentState(ApartmentState.STA);
            }
            // Background threads do not keep the process alive at shutdown.
            thread.IsBackground = true;
            thread.Start();
        }
    }
}
