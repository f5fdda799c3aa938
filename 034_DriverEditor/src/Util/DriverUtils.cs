/*
 * Changes whether a driver document reads its refresh time and which value it stores, saves the
 * document and tells listeners before and after the change. SetRefreshTimeOnRead first maps the
 * type text to a ServerType. Types in the range from OPCDA up to, but not including, Unknown are
 * rejected because they have no RefreshTime property. An Unknown type is resolved to a driver
 * name, and Mqtt is rejected as well. Any other resolved name has its document loaded, compared,
 * updated and saved. Every failure path logs a warning and returns false.
 */
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using DriverEditor.Mapping;
using DriverEditor.Model;
using DriverEditor.Model.AddressSpace;
using DriverEditor.OPCHDAClient;
using DriverEditor.OPCUAClient;
using DriverEditor.OpcDAClient;
using DriverEditor.OPCHDAClient.Model;
using DriverEditor.OpcDAClient.Model;
using Kernel;
using Kernel.Driver;
using Kernel.Enums;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.OpcUAClient;
using Kernel.OpcDAClient;
using Kernel.OpcDAClient.Model;
using Newtonsoft.Json.Linq;
using System;
using System.Data.Common;
using System.Runtime.Loader;
using System.Windows.Controls;
using System.Windows;

namespace DriverEditor.Util
{
    public abstract partial class DriverUtil
    {
        /// <summary>
        /// Returns true only when the document was changed and saved. An empty or null docName, or
        /// any exception, gives false.
        /// </summary>
        public static bool SetRefreshTimeOnRead(string docName, string type, bool enable, int time)
        {
            try
            {
                string msg = default;

                if (!string.IsNullOrEmpty(docName))
                {
                    ServerType serverType = GetDriverServerType(type);
                    // This check depends on the enum's declared order: any value from OPCDA up to
                    // Unknown counts as a built-in client type.
                    if (serverType >= ServerType.OPCDA && serverType < ServerType.Unknown)
                    {
                        // Turns enum names into the display names used in the warning. Other names
                        // in the range keep their enum text.
                        string driverType = serverType.ToString();
                        switch (driverType)
                        {
                            case "OPCDA":
                                driverType = "OPC DA Client";
                                break;
                            case "OPCHDA":
                                driverType = "OPC HDA Client";
                                break;
                            case "OPCUA":
                                driverType = "OPC UA Client";
                                break;
                        }
                        msg = string.Format(StringTable.SVDriver_SetReadWrite_InvalidProperty,
                            "SVDrivers.SetRefreshTimeOnRead", "RefreshTime", driverType);
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.DocumentManager, msg);
                        return false;
                    }
                    else if (serverType == ServerType.Unknown)
                    {
                        // Unknown means the type is not a built-in client, so the name is looked
                        // up instead. An empty result means no driver matches the type.
                        string driverName = ResolveDriverName(type, out JObject json);
                        if (string.IsNullOrEmpty(driverName))
                        {
                            msg = string.Format(StringTable.SVDriver_No_Type,
                                "SVDrivers.SetRefreshTimeOnRead", type);
                            RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.DocumentManager, msg);
                            return false;
                        }

                        if (driverName == "Mqtt")
                        {
                            msg = string.Format(StringTable.SVDriver_SetReadWrite_InvalidProperty,
                                "SVDrivers.SetRefreshTimeOnRead", "RefreshTime", "Mqtt");
                            RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.DocumentManager, msg);
                            return false;
                        }

                        // From here on, type holds the resolved name, so the file path, document
                        // lookup and both events use it rather than the caller's text.
                        type = driverName;
                        string driverFilePath = GetDriverFilePath(docName, type);
                        DriverDocument doc = GetDriverDocument(docName, type);

                        if (doc != null)
                        {
                            if (UpdateReadWriteEvent != null)
                            {
                                // This first notification passes false in the fifth argument. It
                                // is raised before the no-op check, so listeners may see it even
                                // when the method then returns false without saving.
                                UpdateReadWriteEvent(docName, type, true, enable, false, time.ToString());
                            }
                            // The "1000" in this message matches the refresh time that is stored
                            // when the feature is disabled further down.
                            string propertyMsg = string.Format(StringTable.SVDriver_SetReadWritePropertyToFalse, "RefreshTime", "Time", "SVDrivers.SetRefreshTimeOnRead", "1000");
                            RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.DocumentManager, propertyMsg);

                            bool isRefreshTimeRead = doc.IsRefreshTimeRead;
                            int refreshTime = doc.RefreshTime;
                            // Skips the save when nothing would change. For example, a stored
                            // true/500 with enable true and time 500 logs "already defined" and
                            // returns false. When disabling, time is still compared with the
                            // stored value, so disabling with time 0 over a stored false/1000 does
                            // not match and saves false/1000 again.
                            if (enable == isRefreshTimeRead && refreshTime == time)
                            {
                                msg = string.Format(StringTable.SVDriver_ValueAlreadyDefined,
                                    "SVDrivers.SetRefreshTimeOnRead", "RefreshTime", driverFilePath);
                                RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.DocumentManager, msg);
                                return false;
                            }

                            doc.IsRefreshTimeRead = enable;
                            // The caller's time is kept only when enabling. Disabling always
                            // resets RefreshTime to 1000, whatever time was passed.
                            if (enable)
                            {
                                doc.RefreshTime = time;
                            }
                            else
                            {
                                doc.RefreshTime = 1000;
                            }
                            // Saving happens before the second notification, so listeners told of
                            // success (fifth argument true) see the persisted state.
                            doc.Save();
                            if (UpdateReadWriteEvent != null)
                            {
                                UpdateReadWriteEvent(docName, type, true, enable, true, time.ToString());
                            }
                            msg = string.Format(StringTable.SVDriver_SetReadWrite_Debug,
                                "SVDrivers.SetRefreshTimeOnRead", "RefreshTime", driverFilePath);
                            RuntimeLogger.Log(LogLevel.MessageSeverity.Debug, RuntimeSource.DocumentManager, msg);
                            return true;
                        }
                        else
                        {
                            msg = string.Format(StringTable.SVDriver_DocumentNotFound,
                                "SVDrivers.SetRefreshTimeOnRead", driverFilePath);
                            RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.DocumentManager, msg);
                            return false;
                        }
                    }
                    else
                    {
                        // Reached when the type maps below OPCDA. The method then drops to the
                        // final return false.
                        msg = string.Format(StringTable.SVDriver_InvalidParameter,
                            "SVDrivers.SetRefreshTimeOnRead");
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.DocumentManager, msg);
                    }
                }
                else
                {
                    msg = string.Format(StringTable.SVDriver_InvalidParameter,
                        "SVDrivers.SetRefreshTimeOnRead");
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.DocumentManager, msg);
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from Save, is logged as a warning. The first
                // notification may already have been raised by then.
                var msg = string.Format(StringTable.SVDriver_Exception,
                    "SVDrivers.SetRefreshTimeOnRead", ex.Message);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.DocumentManager, msg);
                return false;
            }
            // Only the two invalid-parameter branches reach this line.
            return false;

        }
    }
}
