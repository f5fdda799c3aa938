/*
 * Turns the trigger-on-write option of one driver document on or off, sets or clears its trigger
 * tag, saves the document and notifies listeners. The input passes three checks in turn: the
 * document name, the server type resolved from type, and the driver's display name. Any of them
 * can end the call with an error log and false. The document is then loaded through shared helpers
 * and changed only when the enable flag or tag differs. It is saved and reported through
 * UpdateReadWriteEvent, then a debug line is logged. Any exception is logged and yields false.
 */
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using DatabaseEditor;
using Kernel.Helpers;
using Kernel.Messages;
using Newtonsoft.Json.Linq;
using OPCUAClientEditor;
using System;
using SD = System.Diagnostics;

namespace DriverEditor.Util
{
    public abstract partial class DriverUtil
    {
        /// <summary>
        /// Returns true only when the document was actually changed and saved; each rejection path
        /// logs an error first.
        /// </summary>
        public static bool SetTriggerOnWrite(string docName, string type, bool enable, string tag)
        {
            string message;
            ServerType serverType;
            string driverFilePath;
            DriverDocument doc;
            string currentTrigger;
            bool currentEnable;
            string readWriteProperty;
            string driverType;
            JObject driverConfig;
            bool returnValue = false;

            if (string.IsNullOrEmpty(docName))
            {
                message = string.Format(StringTable.SVDriver_InvalidParameter, "SVDrivers.SetTriggerOnWrite");
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Driver, message);
                return returnValue;
            }
            try
            {
                // The normalized name is what the file path and document lookups further down
                // receive.
                NormalizePathSeparators(ref docName);
                serverType = GetDriverServerType(type);

                // Only ServerType.Driver continues; OPC, database and unrecognized server types
                // are rejected here because they have no trigger-on-write property.
                switch (serverType)
                {
                    case ServerType.OpcUA:
                        message = string.Format(StringTable.SVDriver_SetReadWrite_InvalidProperty, "SVDrivers.SetTriggerOnWrite", "Trigger", "OPC UA Client");
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Driver, message);
                        return false;

                    case ServerType.OpcDA:
                        message = string.Format(StringTable.SVDriver_SetReadWrite_InvalidProperty, "SVDrivers.SetTriggerOnWrite", "Trigger", "OPC HDA Client");
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Driver, message);
                        return false;

                    case ServerType.OpcHDA:
                        message = string.Format(StringTable.SVDriver_SetReadWrite_InvalidProperty, "SVDrivers.SetTriggerOnWrite", "Trigger", "OPC DA Client");
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Driver, message);
                        return false;

                    case ServerType.Database:
                        message = string.Format(StringTable.SVDriver_SetReadWrite_InvalidProperty, "SVDrivers.SetTriggerOnWrite", "Trigger", "Database");
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Driver, message);
                        return false;
                    case ServerType.Driver:
                        break;
                    default:
                        message = string.Format(StringTable.SVDriver_InvalidParameter, "SVDrivers.SetTriggerOnWrite");
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Driver, message);
                        return false;
                }

                driverType = GetDriverTypeDisplayName(type, out driverConfig);

                if (string.IsNullOrEmpty(driverType))
                {
                    message = string.Format(StringTable.SVDriver_No_Type, "SVDrivers.SetTriggerOnWrite", type);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Driver, message);
                    return false;
                }

                // These driver types resolve to ServerType.Driver but are still rejected by
                // display name, since they do not support the trigger property.
                if (driverType == "Modbus-FC23" || driverType == "TxRx" || driverType == "WebApi")
                {
                    message = string.Format(StringTable.SVDriver_SetReadWrite_InvalidProperty, "SVDrivers.SetTriggerOnWrite", "Trigger", driverType);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Driver, message);
                    return false;
                }

                // From here on, type holds the display name, so the path lookup, document lookup
                // and event all use it rather than the caller's original value.
                type = driverType;

                driverFilePath = GetDriverFilePath(docName, type);
                doc = GetDriverDocument(docName, type);

                if (doc == null)
                {
                    message = string.Format(StringTable.SVDriver_DocumentNotFound, "SVDrivers.SetTriggerOnWrite", driverFilePath);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Driver, message);
                    return false;
                }

                // A null tag becomes empty so that the uppercase comparison below does not throw
                // on it and the stored trigger is never set to null.
                if (tag == null)
                {
                    tag = string.Empty;
                }

                currentEnable = doc.IsTriggerWrite;
                currentTrigger = doc.TriggerWrite;

                // The tag comparison ignores case. For example, if the document is already enabled
                // with "Pump1", a call with enable true and tag "PUMP1" counts as already defined,
                // logs an error and returns false. Any change in the flag or in the tag text goes
                // on.
                if ((enable && !currentEnable) || (!enable & currentEnable) || currentTrigger.ToUpper() != tag.ToUpper())
                {
                    doc.IsTriggerWrite = enable;
                }
                else
                {
                    message = string.Format(StringTable.SVDriver_ValueAlreadyDefined, "SVDrivers.SetTriggerOnWrite", "Trigger", driverFilePath);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Driver, message);
                    return false;
                }

                if (enable)
                {
                    doc.TriggerWrite = tag;
                }
                else
                {
                    // When disabling, listeners receive the previous tag so they know which
                    // trigger was removed, while the document's own trigger is cleared.
                    tag = currentTrigger;
                    doc.TriggerWrite = string.Empty;
                    message = string.Format(StringTable.SVDriver_SetReadWritePropertyToFalse, "Trigger", "Tag", "SVDrivers.SetTriggerOnWrite", "string.Empty");
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.Driver, message);
                }

                // The document is saved before the event fires, so handlers see the persisted
                // state.
                doc.Save();

                readWriteProperty = GetDocumentFileName(doc);

                // The event is copied to a local before the null check, so a handler removed on
                // another thread cannot turn the invocation into a null call.
                var updateReadWrite = UpdateReadWriteEvent;
                if (updateReadWrite != null)
                {
                    updateReadWrite(readWriteProperty, type, false, enable, true, tag);
                }

                message = string.Format(StringTable.SVDriver_SetReadWrite_Debug, "SVDrivers.SetTriggerOnWrite", "Trigger", driverFilePath);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Debug, RuntimeSource.Driver, message);

                return true;
            }
            catch (Exception ex)
            {
                // Reached only when an exception was thrown; execution then falls through to
                // return false.
                returnValue = false;
                message = string.Format(StringTable.SVDriver_Exception, "SVDrivers.SetTriggerOnWrite", ex.Message);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Driver, message);
            }
            return returnValue;
        }
    }
}
