/*
 * Turns the trigger-on-read setting of one driver document on or off and stores the tag that
 * triggers the read. A request must pass these checks in order: the document name is not empty,
 * the server type is a driver type other than Mqtt, the document can be found, and the change
 * differs from what is already stored. Each refusal, and any caught exception, is logged as an
 * error and returns false. A successful change saves the document, raises UpdateReadWriteEvent
 * with the document's relative path and returns true.
 */
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Kernel;
using Kernel.Helpers;
using Kernel.Messages;
using Newtonsoft.Json.Linq;
using System;
using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;

namespace DriverEditor.Util;

public abstract partial class DriverUtil
{
    public static bool SetTriggerOnRead(string docName, string type, bool enable, string tag)
    {
        string msg;
        string documentPath;
        ServerType serverType;
        string driverName;
        DriverDocument doc;
        bool isTrigger;
        string triggerTag;
        string relativePath;
        bool result;
        JObject driverData;

        try
        {
            if (String.IsNullOrEmpty(docName))
            {
                msg = String.Format(StringTable.SVDriver_InvalidParameter, "SVDrivers.SetTriggerOnRead");
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.System, msg);
                return false;
            }

            // Separators are normalized here because the name is used next to resolve the file
            // path and to load the document.
            NormalizePathSeparators(ref docName);

            serverType = GetDriverServerType(type);
            switch (serverType)
            {
                case ServerType.OpcHDA:
                    msg = String.Format(StringTable.SVDriver_SetReadWrite_InvalidProperty, "SVDrivers.SetTriggerOnRead", "Trigger", "OPC HDA Client");
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.System, msg);
                    result = false;
                    return result;
                case ServerType.Driver:
                    // The driver name read from the JSON replaces the caller's type below, so the
                    // path lookup, the document lookup and the event all use that name.
                    driverName = GetDriverNameFromJson(type, out driverData);
                    if (String.IsNullOrEmpty(driverName))
                    {
                        msg = String.Format(StringTable.SVDriver_No_Type, "SVDrivers.SetTriggerOnRead", type);
                        RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.System, msg);
                        result = false;
                        return result;
                    }

                    // Mqtt documents are refused even though Mqtt is a driver type, the same as
                    // the non-driver server types.
                    if (driverName == "Mqtt")
                    {
                        msg = String.Format(StringTable.SVDriver_SetReadWrite_InvalidProperty, "SVDrivers.SetTriggerOnRead", "Trigger", "Mqtt");
                        RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.System, msg);
                        result = false;
                        return result;
                    }

                    type = driverName;
                    break;
                case ServerType.Database:
                    msg = String.Format(StringTable.SVDriver_SetReadWrite_InvalidProperty, "SVDrivers.SetTriggerOnRead", "Trigger", "Database");
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.System, msg);
                    result = false;
                    return result;
                case ServerType.OpcUA:
                    msg = String.Format(StringTable.SVDriver_SetReadWrite_InvalidProperty, "SVDrivers.SetTriggerOnRead", "Trigger", "OPC UA Client");
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.System, msg);
                    result = false;
                    return result;
                case ServerType.OpcDA:
                    msg = String.Format(StringTable.SVDriver_SetReadWrite_InvalidProperty, "SVDrivers.SetTriggerOnRead", "Trigger", "OPC DA Client");
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.System, msg);
                    result = false;
                    return result;
                default:
                    msg = String.Format(StringTable.SVDriver_InvalidParameter, "SVDrivers.SetTriggerOnRead");
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.System, msg);
                    result = false;
                    return result;
            }

            documentPath = GetDriverFilePath(docName, type);
            doc = GetDriverDocument(docName, type);
            if (doc is null)
            {
                msg = String.Format(StringTable.SVDriver_DocumentNotFound, "SVDrivers.SetTriggerOnRead", documentPath);
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.System, msg);
                result = false;
                return result;
            }

            // A null tag becomes empty so that the case-insensitive comparison below can call
            // ToUpper on it.
            if (tag == null)
            {
                tag = string.Empty;
            }

            isTrigger = doc.IsTriggerRead;
            triggerTag = doc.TriggerRead;

            // A call is rejected as already defined only when both the enabled state and the tag
            // match what is stored, ignoring case. For example, enabling with "a" while "A" is
            // stored fails, but enabling with "b" updates the tag. Disabling a stored "X" with an
            // empty tag goes through.
            if (enable == isTrigger)
            {
                if (triggerTag.ToUpper() == tag.ToUpper())
                {
                    msg = String.Format(StringTable.SVDriver_ValueAlreadyDefined, "SVDrivers.SetTriggerOnRead", "Trigger", documentPath);
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.System, msg);
                    result = false;
                    return result;
                }
            }

            doc.IsTriggerRead = enable;

            if (enable)
            {
                doc.TriggerRead = tag;
            }
            else
            {
                // When disabling, the previous tag is kept in tag so the event reports which tag
                // was cleared, while the document's stored tag is emptied.
                tag = triggerTag;
                doc.TriggerRead = String.Empty;

                string msgText = String.Format(StringTable.SVDriver_SetReadWritePropertyToFalse, "Trigger", "Tag", "SVDrivers.SetTriggerOnRead", "string.Empty");
                RuntimeLogger.Log(MessageSeverity.Info, RuntimeSource.System, msgText);
            }

            // The document is saved before the event is raised, so a failing save ends in the
            // catch block and no event is sent.
            doc.Save();

            relativePath = GetRelativeDocumentPath(doc);
            // The null-conditional call skips the event when no handler is attached. The three
            // literal true flags, enable and tag are passed as they stand.
            UpdateReadWriteEvent?.Invoke(relativePath, type, true, enable, true, tag);

            msg = String.Format(StringTable.SVDriver_SetReadWrite_Debug, "SVDrivers.SetTriggerOnRead", "Trigger", documentPath);
            RuntimeLogger.Log(MessageSeverity.Debug, RuntimeSource.System, msg);
            result = true;
            return result;
        }
        catch (Exception e)
        {
            // Any exception from the lookups, the comparison or Save is logged with its message
            // and turns into a false result.
            msg = String.Format(StringTable.SVDriver_Exception, "SVDrivers.SetTriggerOnRead", e.Message);
            RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.System, msg);
            result = false;
        }

        return result;
    }
}
