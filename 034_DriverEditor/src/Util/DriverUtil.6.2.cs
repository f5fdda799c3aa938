/*
 * Enables or disables the write trigger stored in a driver's document, saves the document, and
 * reports the change. The type string is first classified with GetDriverServerType, and then
 * resolved to a concrete driver name with ResolveDriverName. That driver name then selects the
 * file path and the document through GetDriverFilePath and GetDriverDocument. Each rejected input
 * logs an error and returns false, and so does any exception that is thrown. A successful change
 * saves the document, raises UpdateReadWriteEvent when it has subscribers, and logs a debug
 * message.
 */
using System;
using Kernel.Helpers;
using ConfigSuite;
using Kernel.Messages;
using Newtonsoft.Json.Linq;
using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;

namespace DriverEditor.Util;

public abstract partial class DriverUtil
{
    /// <summary>
    /// Returns true only after the document has been changed and saved; a request that matches the
    /// current state returns false.
    /// </summary>
    public static bool SetTriggerOnWrite(string? docName, string type, bool enable, string tag)
    {
        string report;
        var result = false;

        try
        {
            if (string.IsNullOrEmpty(docName))
            {
                report = string.Format(Internationalization.StringTable.SVDriver_InvalidParameter, "SVDrivers.SetTriggerOnWrite");
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.System, report);
                return false;
            }

            var serverType = GetDriverServerType(type);
            string currentTrigger, fullFileName;
            string? driverName;

            // OPC and database servers have no trigger property; the OPC enum names are mapped to
            // readable client names for the message, while other names such as Database pass
            // through unchanged.
            if (serverType is ServerType.OpcDA or ServerType.OpcHDA or ServerType.OpcUA or ServerType.Database)
            {
                var clientName = serverType.ToString() switch
                {
                    "OpcDA" => "OPC DA Client",
                    "OpcHDA" => "OPC HDA Client",
                    "OpcUA" => "OPC UA Client",
                    var other => other
                };

                report = string.Format(Internationalization.StringTable.SVDriver_SetReadWrite_InvalidProperty, "SVDrivers.SetTriggerOnWrite", "Trigger", clientName);
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.System, report);
                return false;
            }

            // Any server type other than Driver that reaches this point is reported as an invalid
            // parameter.
            if (serverType != ServerType.Driver)
            {
                report = string.Format(Internationalization.StringTable.SVDriver_InvalidParameter, "SVDrivers.SetTriggerOnWrite");
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.System, report);
                return false;
            }

            if (string.IsNullOrEmpty(driverName = ResolveDriverName(type, out JObject data)))
            {
                report = string.Format(Internationalization.StringTable.SVDriver_No_Type, "SVDrivers.SetTriggerOnWrite", type);
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.System, report);
                return false;
            }

            // These three drivers are rejected by name because they do not accept a trigger
            // setting.
            if (driverName == "Modbus-FC23" || driverName == "TxRx" || driverName == "WebApi")
            {
                report = string.Format(Internationalization.StringTable.SVDriver_SetReadWrite_InvalidProperty, "SVDrivers.SetTriggerOnWrite", "Trigger", driverName);
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.System, report);
                return false;
            }

            // Type is overwritten with the resolved driver name, so the file path, the document
            // lookup and the event all use that name.
            type = driverName;
            fullFileName = GetDriverFilePath(docName, type);

            var doc = GetDriverDocument(docName, type);
            if (doc == null)
            {
                report = string.Format(Internationalization.StringTable.SVDriver_DocumentNotFound, "SVDrivers.SetTriggerOnWrite", fullFileName);
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.System, report);
                return false;
            }

            // A null tag becomes empty, so the ToUpper comparison below cannot throw on it.
            if (tag == null)
            {
                tag = string.Empty;
            }

            report = string.Format(Internationalization.StringTable.SVDriver_SetReadWritePropertyToFalse, "Trigger", "Tag", "SVDrivers.SetTriggerOnWrite", "string.Empty");
            RuntimeLogger.Log(MessageSeverity.Info, RuntimeSource.System, report);

            var saved = doc.IsTriggerWrite;
            currentTrigger = doc.TriggerWrite;
            // The comparison ignores case, so a request to enable "Tag1" when "TAG1" is already
            // enabled counts as no change and is rejected.
            if (enable == saved && currentTrigger.ToUpper() == tag.ToUpper())
            {
                report = string.Format(Internationalization.StringTable.SVDriver_ValueAlreadyDefined, "SVDrivers.SetTriggerOnWrite", "Trigger", fullFileName);
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.System, report);
                return false;
            }

            doc.IsTriggerWrite = enable;
            if (enable)
            {
                doc.TriggerWrite = tag;
            }
            else
            {
                // When disabling, tag takes the previous trigger so the event reports the tag that
                // was removed, while the document stores an empty trigger.
                tag = currentTrigger;
                doc.TriggerWrite = string.Empty;
            }
            doc.Save();

            // The delegate is copied to a local first, so a subscriber removed between the null
            // check and the call cannot cause a null invocation.
            var helper = UpdateReadWriteEvent;
            if (helper != null)
            {
                helper(GetRelativeDocumentPath(doc), type, false, enable, true, tag);
            }

            report = string.Format(Internationalization.StringTable.SVDriver_SetReadWrite_Debug, "SVDrivers.SetTriggerOnWrite", "Trigger", fullFileName);
            RuntimeLogger.Log(MessageSeverity.Debug, RuntimeSource.System, report);
            result = true;
        }
        catch (Exception ex)
        {
            // Any exception logs its message and results in false.
            report = string.Format(Internationalization.StringTable.SVDriver_Exception, "SVDrivers.SetTriggerOnWrite", ex.Message);
            RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.System, report);
            result = false;
        }

        return result;
    }
}
