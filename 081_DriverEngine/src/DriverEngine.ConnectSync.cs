/*
 * Connects one external driver DLL for a driver document through reflection and records the
 * outcome as a driver status and a log entry. A set of in-progress driver keys makes a second call
 * for the same key return at once, and the key is removed again when the attempt finishes.
 * Connect, IsConnected and ReadWrite are looked up by name on the runtime instance the first time
 * and cached on its DriverExternDll entry. After a successful connect, settings in the driver's
 * JSON file decide whether items are read, auto-read is started and document values are bound.
 */
namespace DriverEngine
{
    using DriverEditor;
    using global::Kernel.Engine;
    using global::Kernel.Helpers;
    using Editors;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using Kernel;
    using System;
    using System.IO;
    using System.Reflection;
    using System.Runtime.Loader;
    using System.Resources;
    using ConfigSuite.ProjectSettings;
    using System.Collections.Generic;
    using System.Threading;

    public partial class DriverEngine : AbstractEngine
    {
        /// <summary>
        /// Returns quietly for a null document, a key already in progress, a disabled document, a
        /// missing runtime instance or a missing Connect method. Driver status is set to 0 when
        /// already connected or the connect succeeds, and to -1 when the connect fails.
        /// </summary>
        public void ConnectDriverSync(DriverDocument doc, bool tryReconnect, bool isAutoReadEnabledChanged)
        {
            if (null == doc)
            {
                return;
            }

            string driverKey = doc.GetDriverKey();

            // With no changedPaths set there is no duplicate guard, so concurrent calls for one
            // key may both proceed.
            if (null != this.changedPaths)
            {
                lock (this.changedPaths)
                {
                    // This return comes before the try block, so the finally below does not remove
                    // the key that the running call owns.
                    if (this.changedPaths.Contains(driverKey))
                    {
                        return;
                    }
                    else
                    {
                        this.changedPaths.Add(driverKey);
                    }
                }
            }

            // Clear empties these collections for every driver, not only for this key.
            lock (this.expiryTimes)
            {
                this.expiryTimes.Clear();
            }

            lock (this.ChangeTimes)
            {
                this.ChangeTimes.Clear();
                // WriteRequestTimes is cleared while holding the ChangeTimes lock, not a lock of
                // its own.
                this.WriteRequestTimes.Clear();
            }
            
            try
            {
                // Inicialización de drivers
                if (null != this.externDlls)
                {
                    if (this.externDlls.ContainsKey(driverKey))
                    {
                        if (doc.IsEnable)
                        {
                            DriverExternDll dllDoc = this.externDlls[driverKey];
                            // This return and the later ones inside the try still pass through the
                            // finally, which releases the key.
                            if (null == dllDoc.RuntimeInstance)
                            {
                                return;
                            }

                            MethodInfo IsConnectedMethod = dllDoc.IsConnected;
                            // GetMethod returns null when no public method has this name, so for
                            // such a DLL the lookup is repeated on every call.
                            if (null == IsConnectedMethod)
                            {
                                IsConnectedMethod = dllDoc.RuntimeInstance.GetType().GetMethod("IsConnected");
                                dllDoc.IsConnected = IsConnectedMethod;
                            }

                            if (null != IsConnectedMethod)
                            {
                                object isConnected = IsConnectedMethod.Invoke(dllDoc.RuntimeInstance, null);
                                // The result is compared as upper-cased text, so a bool true or a
                                // string such as "true" both count as connected, and Connect is
                                // then not called.
                                if (null != isConnected && isConnected.ToString().ToUpper() == "TRUE")
                                {
                                    this.UpdateDriverStatus(doc.GetDriverKey(), 0, 0, null);
                                    return;
                                }
                            }

                            MethodInfo ConnectMethod = dllDoc.ConnectMethod;
                            object objectInvoked = null;
                            if (null == ConnectMethod)
                            {
                                ConnectMethod = dllDoc.RuntimeInstance.GetType().GetMethod("Connect");
                                dllDoc.ConnectMethod = ConnectMethod;
                            }

                            if (null == ConnectMethod)
                            {
                                return;
                            }

                            if (!this.autoSaveTimers.ContainsKey(doc.GetDriverKey()))
                            {
                                // The timer calls CheckConnection with the document as state,
                                // first after 10000 ms and then every 5000 ms, and it is created
                                // only once per driver key.
                                this.autoSaveTimers.Add(doc.GetDriverKey(), new Timer(new TimerCallback(this.CheckConnection), doc, 10000, 5000));
                            }

                            // The key is interned, so every call for the same driver locks the same
                            // object.
                            object connectLock = string.Intern(string.Concat(driverKey, "connect"));
                            // TryEnter does not wait, so a connect already running for the same
                            // key makes this call return without changing the status.
                            if (!Monitor.TryEnter(connectLock))
                            {
                                return;
                            }

                            try
                            {
                                try
                                {
                                    // The single Connect argument is the configuration object
                                    // stored under the document's name. Any exception from the
                                    // call is swallowed and leaves objectInvoked null.
                                    object[] param = new object[] { dllDoc.ConfigurationInstance[doc.Name] };           
                                    objectInvoked = ConnectMethod.Invoke(dllDoc.RuntimeInstance, param);
                                }
                                catch
                                {
                                }
                            }
                            finally
                            {
                                // The monitor is released even when the invocation threw.
                                Monitor.Exit(connectLock);
                            }

                            // For example, a key of "drivers/Plc.dll" is logged as "Plc".
                            string driverNameInLogs = Path.GetFileNameWithoutExtension(doc.GetDriverKey());

                            // Only a result whose text is exactly "0" counts as success. For
                            // example, an int 0 succeeds, while 1, -1 or null set status -1 and
                            // log a warning with the DLL's error details.
                            if (null == objectInvoked || objectInvoked.ToString() != "0")
                            {
                                this.UpdateDriverStatus(doc.GetDriverKey(), -1, 0, null);
                                RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, Kernel.Messages.RuntimeSource.Driver, string.Format(ConfigSuite.Internationalization.StringTable.DriverExternDll_Connect_Error, driverNameInLogs, this.GetDriverErrorInfo(dllDoc, objectInvoked)));
                                return;
                            }

                            RuntimeLogger.Log(LogLevel.MessageSeverity.Info, Kernel.Messages.RuntimeSource.Driver, string.Format(ConfigSuite.Internationalization.StringTable.DriverExternDll_Connected, driverNameInLogs));
                            this.UpdateDriverStatus(doc.GetDriverKey(), 0, 0, null);
                            // Comprobación de si la lectura de grupos debe tener en cuenta la escritura
                            JObject jsonDoc = Kernel.Helpers.Drivers.JsonHelper.GetJsonDoc(doc.FullName);
                            // ReadWrite is only looked up and cached here, not invoked.
                            if (Kernel.Helpers.Drivers.JsonHelper.CheckProperty(jsonDoc, "isReadWriteGrouped"))
                            {
                                MethodInfo ReadWriteMethod = dllDoc.ReadWriteMethod;
                                if (null == ReadWriteMethod)
                                {
                                    ReadWriteMethod = dllDoc.RuntimeInstance.GetType().GetMethod("ReadWrite");
                                    dllDoc.ReadWriteMethod = ReadWriteMethod;
                                }
                            }

                            // Se realiza toda la primera lectura
                            if (Kernel.Helpers.Drivers.JsonHelper.NeedSubscribeItems(jsonDoc) && doc.SubscribeItems == "TRUE")
                            {
                                // Items are read only when the JSON says they need subscribing and
                                // the document's SubscribeItems is the exact string "TRUE".
                                Read(doc, false, true);
                            }

                            // Auto-read is skipped when the call was made because the auto-read
                            // setting changed.
                            if (!isAutoReadEnabledChanged && this.IsAutoReadEnabled(doc))
                            {
                                objectInvoked = this.InvokeAutoRead(doc, dllDoc);
                            }

                            if (this.ShouldUpdateValuesOnConnect(doc))
                            {
                                this.BindDocumentValues(doc);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions not swallowed above, such as those from JSON reading, Read, auto-read
                // or binding, are logged as a connect error with their message.
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Driver, string.Format(ConfigSuite.Internationalization.StringTable.DriverExternDll_Connect_Error, Path.GetFileNameWithoutExtension(driverKey), ex.Message));
            }
            finally
            {
                if (null != this.changedPaths)
                {
                    lock (this.changedPaths)
                    {
                        this.changedPaths.Remove(driverKey);
                    }
                }
            }
        }
        /// <summary>
        /// Returns true only for a non-null document whose JSON file, re-read from FullName, passes
        /// CheckProperty for updateDriverItemsValuesWhenConnect. A null document gives false.
        /// </summary>
        private bool ShouldUpdateValuesOnConnect(DriverDocument document)
        {
            
            bool retVal = false;
            
            if (null != document)
            {
                JObject jsonDoc = Kernel.Helpers.Drivers.JsonHelper.GetJsonDoc(document.FullName);
                retVal = Kernel.Helpers.Drivers.JsonHelper.CheckProperty(jsonDoc, "updateDriverItemsValuesWhenConnect");
            }
            
            return retVal;
        }

        
    }
}
