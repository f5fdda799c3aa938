/*
 * Turns refresh-on-read on or off for a driver document, sets its refresh interval and saves the
 * document. A single static method checks the document name and resolves the server type. It
 * rejects OPC HDA, OPC DA, OPC UA, Database, Mqtt and unrecognised types. Otherwise it loads the
 * driver document, raises UpdateReadWriteEvent before and after the change, and saves. Every
 * rejection or caught exception logs an error and returns false.
 */
using Kernel.Messages;
using Kernel.Helpers;
using ConfigSuite.ProjectSettings;
using Newtonsoft.Json.Linq;
using ConfigSuite.Internationalization;
using System;

namespace DriverEditor.Util
{
    public abstract partial class DriverUtil
    {
        /// <summary>
        /// Returns true only when the document exists, the stored setting actually differs from the
        /// request, and Save completes without throwing.
        /// </summary>
        public static bool SetRefreshTimeOnRead(string docName, string type, bool enable, int time)
        {
            string msg;
            bool result = false;
            try
            {
                if (String.IsNullOrEmpty(docName))
                {
                    msg = string.Format(StringTable.SVDriver_InvalidParameter, "SVDrivers.SetRefreshTimeOnRead");
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.System, msg);
                    return false;
                }

                // docName is rewritten in place, so the path lookup, document lookup and log
                // messages below all use the normalized form.
                NormalizePathSeparators(ref docName);
                string filePath;
                // Only the Driver category can carry a refresh time; every other recognised
                // category logs an error naming the client kind and stops.
                switch (GetDriverServerType(type))
                {
                    case ServerType.OpcHDA:
                        msg = string.Format(StringTable.SVDriver_SetReadWrite_InvalidProperty, "SVDrivers.SetRefreshTimeOnRead", "RefreshTime", "OPC HDA Client");
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.System, msg);
                        return false;
                    case ServerType.OpcDA:
                        msg = string.Format(StringTable.SVDriver_SetReadWrite_InvalidProperty, "SVDrivers.SetRefreshTimeOnRead", "RefreshTime", "OPC DA Client");
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.System, msg);
                        return false;
                    case ServerType.OpcUA:
                        msg = string.Format(StringTable.SVDriver_SetReadWrite_InvalidProperty, "SVDrivers.SetRefreshTimeOnRead", "RefreshTime", "OPC UA Client");
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.System, msg);
                        return false;
                    case ServerType.Database:
                        msg = string.Format(StringTable.SVDriver_SetReadWrite_InvalidProperty, "SVDrivers.SetRefreshTimeOnRead", "RefreshTime", "Database");
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.System, msg);
                        return false;
                    case ServerType.Driver:
                        // A type that the server-type check accepts as a driver but that has no
                        // display name is reported as an unknown type.
                        string driverType = GetDriverTypeDisplayName(type, out JObject driverDefinition);
                        if (string.IsNullOrEmpty(driverType))
                        {
                            msg = string.Format(StringTable.SVDriver_No_Type, "SVDrivers.SetRefreshTimeOnRead", type);
                            RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.System, msg);
                            return false;
                        }

                        // Mqtt is classed as a driver but is still refused, matched here by its
                        // display name.
                        if (driverType == "Mqtt")
                        {
                            msg = string.Format(StringTable.SVDriver_SetReadWrite_InvalidProperty, "SVDrivers.SetRefreshTimeOnRead", "RefreshTime", "Mqtt");
                            RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.System, msg);
                            return false;
                        }

                        // From here on, type holds the display name, so the file path, the
                        // document lookup and both event calls receive the display name rather
                        // than the caller's string.
                        type = driverType;
                        filePath = GetDriverFilePath(docName, type);
                        var driverDocument = GetDriverDocument(docName, type);
                        DriverDocument doc;
                        string fileName;
                        if (driverDocument is null)
                        {
                            msg = string.Format(StringTable.SVDriver_DocumentNotFound, "SVDrivers.SetRefreshTimeOnRead", filePath);
                            RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.System, msg);
                            // result is still false at this point, so a missing document reports
                            // failure.
                            return result;
                        }

                        doc = driverDocument;
                        fileName = GetDocumentFileName(doc);
                        // This first call passes false as its fifth argument and fires before the
                        // value is compared. Listeners are therefore notified even when the
                        // request ends up rejected as unchanged.
                        if (UpdateReadWriteEvent != null)
                        {
                            UpdateReadWriteEvent(fileName, type, true, enable, false, time.ToString());
                        }

                        var lastEnabled = doc.IsRefreshTimeRead;
                        var lastTime = doc.RefreshTime;
                        // For example, if the document is already enabled with 500 and the call
                        // asks for enable true and 500, an error is logged and nothing is saved. A
                        // disable request with a differing time, such as false and 0 against a
                        // stored false and 1000, still passes this check and saves.
                        if (enable == lastEnabled && lastTime == time)
                        {
                            msg = string.Format(StringTable.SVDriver_ValueAlreadyDefined, "SVDrivers.SetRefreshTimeOnRead", "RefreshTime", filePath);
                            RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.System, msg);
                            return false;
                        }

                        doc.IsRefreshTimeRead = enable;
                        if (enable)
                        {
                            doc.RefreshTime = time;
                        }
                        else
                        {
                            // Disabling always stores 1000 whatever time was passed, and a warning
                            // records that default. The events still receive the caller's time
                            // string.
                            doc.RefreshTime = 1000;
                            msg = string.Format(StringTable.SVDriver_SetReadWritePropertyToFalse, "RefreshTime", "Time", "SVDrivers.SetRefreshTimeOnRead", "1000");
                            RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.System, msg);
                        }

                        // The document is saved before the second event fires, so listeners
                        // handling the true-flagged call see the stored state.
                        doc.Save();
                        if (UpdateReadWriteEvent != null)
                        {
                            UpdateReadWriteEvent(fileName, type, true, enable, true, time.ToString());
                        }

                        msg = string.Format(StringTable.SVDriver_SetReadWrite_Debug, "SVDrivers.SetRefreshTimeOnRead", "RefreshTime", filePath);
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Debug, RuntimeSource.System, msg);
                        result = true;
                        // Leaving the switch here falls through to return result, which is now
                        // true.
                        break;
                    default:
                        msg = string.Format(StringTable.SVDriver_InvalidParameter, "SVDrivers.SetRefreshTimeOnRead");
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.System, msg);
                        return false;
                }
            }
            catch (Exception ex)
            {
                // Failures in the lookups, in Save or inside an event handler all end up here and
                // are turned into a logged error and a false result.
                msg = string.Format(StringTable.SVDriver_Exception, "SVDrivers.SetRefreshTimeOnRead", ex.Message);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.System, msg);
                return false;
            }

            return result;
        }
    }
}
