/*
 * Connects one enabled external driver synchronously by reflection on the runtime instance held in
 * ExternDlls, then runs the follow-up work a successful connection triggers. A per-key guard set
 * stops overlapping calls for the same driver, and a monitor lock on an interned string serialises
 * the Connect call itself. Reflected methods are looked up by name once and cached on the driver
 * entry. After connecting, JSON-driven options decide whether items are subscribed, grouped
 * reading starts and tag values are applied.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Loader;
using System.Threading;

using Newtonsoft.Json.Linq;

using ConfigSuite;
using ConfigSuite.UiNodes;
using ConfigSuite.UnitsOfMeasure;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using ConfigSuite.ProjectSettings.LogLevel;

using Editors;
using Editors.Checker;
using Editors.Toolbox;
using Editors.EditorBindings;

using DriverEditor;

using Kernel.Markup;
using Kernel.Plugins;
using Kernel.Communications;
using Kernel.AlarmService;
using Kernel.Drivers;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;

using Kernel.Engine;
using Kernel.Messages;
using Kernel.Monitoring.AppPerformance;

namespace DriverEngine
{
    public partial class DriverEngine : AbstractEngine
    {
        #region ConnectDriver
        public void ConnectDriverSync(DriverDocument doc, bool tryReconnect, bool isAutoReadEnabledChanged)
        {
            if (doc == null) return;

            string driverKey = doc.GetDriverKey();

            // The key marks an attempt in progress: a concurrent call for the same driver returns
            // here, and the outer finally removes the key when this call ends. No guard applies
            // when ConnectedDriverKeys is null.
            if (ConnectedDriverKeys != null)
            {
                lock (ConnectedDriverKeys)
                {
                    if (ConnectedDriverKeys.Contains(driverKey)) return;
                    ConnectedDriverKeys.Add(driverKey);
                }
            }

            // These three tables are emptied for every owner, not only this driver, each under its
            // own lock.
            lock (LastReadByOwner)
            {
                LastReadByOwner.Clear();
            }

            lock (LastChangedByOwner)
            {
                LastChangedByOwner.Clear();
            }

            lock (LastSavedByOwner)
            {
                LastSavedByOwner.Clear();
            }

            try
            {
                try
                {
                    if (ExternDlls == null)
                        return;

                    if (!ExternDlls.ContainsKey(driverKey))
                        return;

                    if (!doc.IsEnable)
                        return;

                    var d = ExternDlls[driverKey];
                    if (d.RuntimeInstance == null)
                        return;

                    // Each reflected method is resolved by name on first use and stored on the
                    // driver entry; a null lookup is retried on the next call.
                    MethodInfo isConnectedMethod = d.IsConnected;
                    if (isConnectedMethod == null)
                    {
                        isConnectedMethod = d.RuntimeInstance.GetType().GetMethod("IsConnected");
                        d.IsConnected = isConnectedMethod;
                    }

                    if (isConnectedMethod != null)
                    {
                        object objIsConnected = isConnectedMethod.Invoke(d.RuntimeInstance, null);
                        // Upper-casing lets a boolean true, whose text is "True", match. An
                        // already connected driver only gets its status tag set to 0.
                        if (objIsConnected != null && objIsConnected.ToString().ToUpper() == "TRUE")
                        {
                            UpdateDriverStatusTag(driverKey, 0, 0, null);
                            return;
                        }
                    }

                    MethodInfo connectMethod = d.ConnectMethod;

                    if (connectMethod == null)
                    {
                        connectMethod = d.RuntimeInstance.GetType().GetMethod("Connect");
                        d.ConnectMethod = connectMethod;
                    }

                    if (connectMethod == null)
                        return;

                    object result = null;

                    // The timer first calls EnsureConnected with this document after 10000 ms,
                    // then every 5000 ms, and is created once per driver key.
                    if (!ScheduledTimers.ContainsKey(doc.GetDriverKey()))
                        ScheduledTimers.Add(doc.GetDriverKey(), new Timer(EnsureConnected, doc, 10000, 5000));

                    // Interning makes every call with the same key lock the same string object, so
                    // while another thread is inside Connect for this driver, TryEnter fails and
                    // this call returns.
                    string connectLockKey = string.Intern(driverKey + "connect");
                    if (!Monitor.TryEnter(connectLockKey))
                        return;

                    try
                    {
                        try
                        {
                            // The configuration is looked up by document name. An exception from
                            // Connect is discarded and leaves result null, which counts as failure
                            // below.
                            result = connectMethod.Invoke(d.RuntimeInstance, new object[] { d.ConfigurationInstance[((AbstractDocument)doc).Name] });
                        }
                        catch { }
                    }
                    finally
                    {
                        Monitor.Exit(connectLockKey);
                    }

                    string driverTypeName = Path.GetFileNameWithoutExtension(doc.GetDriverKey());

                    // Only a result whose text is exactly "0" is success; for example -1 or null
                    // sets the status tag to -1 and logs the driver file name without extension
                    // plus the error text.
                    if (result == null || result.ToString() != "0")
                    {
                        UpdateDriverStatusTag(driverKey, -1, 0, null);
                        RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Engine, string.Format(StringTable.DriverExternDll_Connect_Error, driverTypeName, GetErrorText(d, result)));
                        return;
                    }

                    RuntimeLogger.Log(MessageSeverity.Info, RuntimeSource.Engine, string.Format(StringTable.DriverExternDll_Connected, driverTypeName));
                    UpdateDriverStatusTag(driverKey, 0, 0, null);

                    JObject jsonDoc = JsonHelper.GetJsonDoc(((AbstractDocument)doc).FullName);
                    if (JsonHelper.CheckProperty(jsonDoc, "isReadWriteGrouped"))
                    {
                        // ReadWrite is only resolved and cached here, not invoked.
                        MethodInfo readWriteGroupedMethod = d.ReadWriteMethod;

                        if (readWriteGroupedMethod == null)
                        {
                            readWriteGroupedMethod = d.RuntimeInstance.GetType().GetMethod("ReadWrite");
                            d.ReadWriteMethod = readWriteGroupedMethod;
                        }
                    }

                    if (JsonHelper.NeedSubscribeItems(jsonDoc))
                    {
                        //Verifico se deve sottoscrivere ogni singolo item
                        if (doc.SubscribeItems == "TRUE")
                            Read(doc, false, true);
                    }

                    // Grouped reading starts only when this call was not caused by an auto-read
                    // setting change and auto-read is enabled.
                    if (!isAutoReadEnabledChanged && IsAutoReadEnabled(doc))
                    {
                        ReadWriteGroupedFromExternDll(doc, d);
                    }

                    if (ShouldUpdateItemsOnConnect(doc))
                    {
                        ApplyTagValues(doc);
                    }
                }
                catch (Exception ex)
                {
                    // Errors from lookups or post-connect steps are logged, not rethrown.
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Engine, string.Format(StringTable.DriverExternDll_Connect_Error, Path.GetFileNameWithoutExtension(driverKey), ex.Message));
                }
            }
            finally
            {
                if (ConnectedDriverKeys != null)
                {
                    lock (ConnectedDriverKeys)
                    {
                        ConnectedDriverKeys.Remove(driverKey);
                    }
                }
            }
        }

        /// <summary>
        /// Returns false for a null document; otherwise reloads the document's JSON by full name
        /// and checks "updateDriverItemsValuesWhenConnect".
        /// </summary>
        private bool ShouldUpdateItemsOnConnect(DriverDocument d)
        {
            bool connect = false;
            if (d != null)
            {
                connect = JsonHelper.CheckProperty(JsonHelper.GetJsonDoc(((AbstractDocument)d).FullName), "updateDriverItemsValuesWhenConnect");
            }

            return connect;
        }
        #endregion
    }
}
