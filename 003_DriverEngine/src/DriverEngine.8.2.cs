/*
 * Connects one external driver instance through reflection and keeps two threads from connecting
 * the same driver key at once. ConnectDriverSync claims the key in ActiveReadKeys and clears the
 * shared connect-timestamp and last-update tables. It then finds the loaded handler, asks it
 * IsConnected, and calls Connect with the document's configuration only when it is not connected.
 * The reflected methods are cached on the handler so later calls skip the lookup. A result of "0"
 * marks success and starts an optional first Read and auto-read setup; any other result sets
 * status -1 and logs the driver error.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using DriverEditor;
using Kernel;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using ConfigSuite.ProjectSettings;
using ConfigSuite.Internationalization;

using Messages = Kernel.Messages;
using Editors;
using ConfigSuite;
using ConfigSuite.DataContainers;
using ConfigSuite.Driver;
using static ConfigSuite.Security.DecryptionHandler;
using Newtonsoft.Json.Linq;

namespace DriverEngine
{
    /// <summary>
    /// Provides the logic to connect and disconnect runtime
    /// driver instances.
    /// </summary>
    public partial class DriverEngine : AbstractEngine
    {
        /// <summary>
        /// Connects the driver of the given document unless it is already connected
        /// or a connection for it is already in progress.
        /// </summary>
        /// <param name="doc">The driver document.</param>
        /// <param name="tryReconnect">Whether the reconnect function should be enabled.</param>
        /// <param name="isAutoReadEnabledChanged">Whether the auto read setting has just changed.</param>
        public void ConnectDriverSync(DriverDocument doc, bool tryReconnect, bool isAutoReadEnabledChanged)
        {
            #region Verify the connection
            //
            // Check for set-up conditions
            //
            if (doc == null)
                return;

            // This key is used for ActiveReadKeys, externDlls, ReconnectTimers and the connect
            // lock name.
            string name = doc.GetDriverKey();

            //
            // Skip the driver if a connection for it is already in progress
            //
            if (ActiveReadKeys != null)
            {
                // The check and the add share one lock, so two threads cannot both pass for the
                // same key. When ActiveReadKeys is null, there is no such guard.
                lock (ActiveReadKeys)
                {
                    if (ActiveReadKeys.Contains(name))
                        return;

                    ActiveReadKeys.Add(name);
                }
            }

            lock (connectTimestamps)
            {
                // This clears the entries of every driver, not only this key.
                connectTimestamps.Clear();
            }

            lock (lastUpdateTimes)
            {
                lastUpdateTimes.Clear();
            }

            try
            {
                //
                // Variable to forward the connection result
                //
                object isConnected = null;
                // This later also holds the result of the auto-read initialization.
                object connectResult = null;

                #region Initialize an UDE Object
                //
                // Search the driver into the active list
                //
                if (externDlls == null) return;

                // Returns from inside the try still run the finally block, which releases the key
                // in ActiveReadKeys.
                if (!externDlls.ContainsKey(name))
                    return;

                if (!doc.IsEnable)
                    return;

                DriverExternDll driverHandler = externDlls[name];

                if (driverHandler.RuntimeInstance == null)
                    return;

                MethodInfo isConnectedMethod = driverHandler.IsConnected;
                // The method is looked up once and cached on the handler; a driver without
                // IsConnected leaves isConnected null and goes on to Connect.
                if (isConnectedMethod == null)
                {
                    isConnectedMethod = driverHandler.RuntimeInstance.GetType().GetMethod("IsConnected");
                    driverHandler.IsConnected = isConnectedMethod;
                }

                if (isConnectedMethod != null)
                    isConnected = isConnectedMethod.Invoke(driverHandler.RuntimeInstance, null);

                //
                // If the driver is connected, nothing to do. The driver remains connected
                //
                if (isConnected != null && isConnected.ToString().ToUpper() == "TRUE")
                {
                    // The result is compared as an upper-cased string, so a bool true and a string
                    // "true" both count as connected. The status pair 0, 0 is the same one written
                    // after a successful connect.
                    UpdateDriverStatus(name, 0, 0);
                    return;
                }

                MethodInfo connectMethod = driverHandler.ConnectMethod;
                if (connectMethod == null)
                {
                    connectMethod = driverHandler.RuntimeInstance.GetType().GetMethod("Connect");
                    driverHandler.ConnectMethod = connectMethod;

                }

                if (connectMethod == null)
                    return;

                // Only one timer is created per key. It first calls RefreshConnection with the
                // document after 10000 ms and then every 5000 ms.
                if (!ReconnectTimers.ContainsKey(name))
                {
                    //
                    // Enable the reconnect function in case
                    // of driver connection failure
                    //
                    this.ReconnectTimers.Add(name, new System.Threading.Timer(new TimerCallback(RefreshConnection), doc, 10000, 5000));
                }

                //
                // Try to connect the driver
                //
                object connectLockKey = string.Intern(name + "connect");
                // Interning makes every call with the same key lock the same string object. If
                // another thread is connecting, this call returns instead of waiting.
                if (!Monitor.TryEnter(connectLockKey))
                    return;

                try
                {
                    try
                    {
                        // The configuration is looked up by doc.Name, not by the driver key. An
                        // exception from Connect is swallowed, which leaves connectResult null, so
                        // the failure branch below logs it.
                        connectResult = connectMethod.Invoke(driverHandler.RuntimeInstance, new object[] { driverHandler.ConfigurationInstance[doc.Name] });
                    }
                    catch
                    {
                    }
                }
                finally
                {
                    Monitor.Exit(connectLockKey);
                }

                // Only the exact string "0" counts as success.
                if (connectResult != null && connectResult.ToString() == "0")
                {
                    //
                    // Create a log message
                    //
                    RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Information, Messages.RuntimeSource.DrvScd, string.Format(StringTable.DriverExternDll_Connected, doc.Name));

                    UpdateDriverStatus(name, 0, 0);

                    JObject jObject = JsonHelper.GetJsonDoc(doc.FullName);
                    // The ReadWrite method is cached only when the project JSON groups reads and
                    // writes.
                    if (JsonHelper.CheckReadWriteGrouped(jObject))
                    {
                        MethodInfo readWriteMethod = driverHandler.ReadWriteMethod;
                        if (readWriteMethod == null)
                        {
                            readWriteMethod = driverHandler.RuntimeInstance.GetType().GetMethod("ReadWrite");
                            driverHandler.ReadWriteMethod = readWriteMethod;
                        }
                    }

                    //
                    // Read here is needed to read all the data the first time the driver connects
                    //
                    if (JsonHelper.NeedSubscribeItems(jObject))
                        if (doc.SubscribeItems == "TRUE")
                        {
                            // This reads all items once, right after the connect, and only when
                            // the JSON needs subscribed items and SubscribeItems is "TRUE".
                            Read(doc, false, true);
                        }

                    // When auto-read was just changed, the initialization is skipped here.
                    if (!isAutoReadEnabledChanged && IsAutoReadEnabled(doc))
                    {
                        connectResult = InvokeInitializeAutoRead(doc, driverHandler);
                    }
                }
                else
                {
                    // The status -1 marks the failure. GetDriverError receives the raw result,
                    // which may be null.
                    UpdateDriverStatus(name, -1, 0);
                    RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Messages.RuntimeSource.DrvScd, string.Format(StringTable.DriverExternDll_Connect_Error, doc.Name, GetDriverError(driverHandler, connectResult)));
                }

                #endregion
            }
            catch (Exception ex)
            {
                // This catches failures outside the Connect call itself, such as an exception
                // thrown by IsConnected.
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Messages.RuntimeSource.DrvScd, string.Format(StringTable.DriverExternDll_Connect_Error, doc.Name, ex.Message));
            }
            finally
            {
                if (ActiveReadKeys != null)
                {
                    lock (ActiveReadKeys)
                    {
                        ActiveReadKeys.Remove(name);
                    }
                }
            }

            #endregion
        }
    }
}
