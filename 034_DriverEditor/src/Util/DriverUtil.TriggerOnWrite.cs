/*
 * Enables or disables one driver document's trigger-on-write setting and records the tag that
 * fires it. SetTriggerOnWrite validates the name, resolves the server type and container name,
 * loads the document, rejects changes that alter nothing, updates the flag and tag, saves, then
 * raises UpdateReadWriteEvent with the document's relative path. Every failure is logged through
 * RuntimeLogger and reported as false instead of propagating.
 */
using ConfigSuite;
using ConfigSuite.Internationalization;
using Kernel;
using Kernel.Helpers;
using Kernel.Messages;
using ProjectSettings = ConfigSuite.ProjectSettings;
using Newtonsoft.Json.Linq;
using System;

namespace DriverEditor.Util
{
    public abstract partial class DriverUtil
    {
        #region Internal Helper Methods

        /// <summary>
        /// Sets the trigger write.
        /// </summary>
        /// <param name="docName">Name of the document.</param>
        /// <param name="type">The type of the driver in the .svdrv file.</param>
        /// <param name="enable">if set to <c>true</c> [enable].</param>
        /// <param name="tag">The tag to be set for Trigger Property.</param>
        /// <returns>If success, returns <c>true</c>, otherwise <c>false /</c>.</returns>
        public static bool SetTriggerOnWrite(string docName, string type, bool enable, string tag)
        {

            // Only device driver server types pass the checks below. Every other outcome, and any
            // exception, makes the method return false after logging.
            string module;
            ServerType serverType;
            string containerType;
            string filePath;
            DriverDocument driverDocument;
            bool isWrite;
            // Stays true unless the catch block runs; each rejected input returns false directly
            // instead.
            bool returnValue = true;
            string extractValue;
            JObject jsonObject;

            //Sanity Checks
            try
            {
                // A null or empty name is rejected before any path handling, because nothing can
                // be looked up without it.
                if (String.IsNullOrEmpty(docName))
                {
                    module = string.Format(StringTable.SVDriver_InvalidParameter, "SVDrivers.SetTriggerOnWrite");
                    RuntimeLogger.Log(ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.Driver, module);
                    return false;
                }

                // The name is rewritten in place through ref, so the path and document lookups
                // below both receive the normalized form.
                NormalizePathSeparators(ref docName);
                // Only ServerType.Driver continues; the listed OPC and database types each log
                // which client cannot take a trigger, and unmatched values fall to default.
                serverType = GetDriverServerType(type);
                switch(serverType)
                {
                    case ServerType.OpcDA:
                        module = string.Format(StringTable.SVDriver_SetReadWrite_InvalidProperty, "SVDrivers.SetTriggerOnWrite", "Trigger", "OPC DA Client");
                        RuntimeLogger.Log(ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.Driver, module);
                        return false;
                    case ServerType.OpcHDA:
                        module = string.Format(StringTable.SVDriver_SetReadWrite_InvalidProperty, "SVDrivers.SetTriggerOnWrite", "Trigger", "OPC HDA Client");
                        RuntimeLogger.Log(ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.Driver, module);
                        return false;
                    case ServerType.Driver:
                        // Resolves the container name for this type; an empty result means the
                        // type has no known container.
                        containerType = GetDriverNameFromJson(type, out jsonObject);
                        if (string.IsNullOrEmpty(containerType))
                        {
                            module = string.Format(StringTable.SVDriver_No_Type, "SVDrivers.SetTriggerOnWrite", type);
                            RuntimeLogger.Log(ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.Driver, module);
                            return false;
                        }
                        // These containers are device drivers but cannot take a trigger property,
                        // so they are rejected like the other server types.
                        if (containerType == "Modbus-FC23" || containerType == "TxRx" || containerType == "WebApi")
                        {
                            module = string.Format(StringTable.SVDriver_SetReadWrite_InvalidProperty, "SVDrivers.SetTriggerOnWrite", "Trigger", containerType);
                            RuntimeLogger.Log(ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.Driver, module);
                            return false;
                        }
                        // From here on, type holds the container name, so the file path, document
                        // lookup and raised event all use it instead of the caller's string.
                        type = containerType;
                        break;
                    case ServerType.OpcUA:
                        module = string.Format(StringTable.SVDriver_SetReadWrite_InvalidProperty, "SVDrivers.SetTriggerOnWrite", "Trigger", "OPC UA Client");
                        RuntimeLogger.Log(ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.Driver, module);
                        return false;
                    case ServerType.Database:
                        module = string.Format(StringTable.SVDriver_SetReadWrite_InvalidProperty, "SVDrivers.SetTriggerOnWrite", "Trigger", "Database");
                        RuntimeLogger.Log(ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.Driver, module);
                        return false;
                    default:
                        module = string.Format(StringTable.SVDriver_InvalidParameter, "SVDrivers.SetTriggerOnWrite");
                        RuntimeLogger.Log(ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.Driver, module);
                        return false;
                } // switch - DriverType

                // filePath is used only in log messages below.
                filePath = GetDriverFilePath(docName, type);
                driverDocument = GetDriverDocument(docName, type);

                if (driverDocument == null)
                {
                    module = string.Format(StringTable.SVDriver_DocumentNotFound, "SVDrivers.SetTriggerOnWrite", filePath);
                    RuntimeLogger.Log(ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.Driver, module);
                    return false;
                }

                // A null tag becomes empty so the ToUpper comparison cannot throw and the stored
                // value is never null when enabling.
                if (tag == null)
                {
                    tag = string.Empty;
                }

                isWrite = driverDocument.IsTriggerWrite;
                extractValue = driverDocument.TriggerWrite;

                // Rejects calls that change nothing, comparing tags ignoring case: stored enabled
                // with "Pump1", called with true and "PUMP1", it logs ValueAlreadyDefined and
                // returns false. Disabling an already disabled document with an empty tag is
                // rejected the same way.
                if (enable == isWrite && extractValue.ToUpper() == tag.ToUpper())
                {
                    module = string.Format(StringTable.SVDriver_ValueAlreadyDefined, "SVDrivers.SetTriggerOnWrite", "Trigger", filePath);
                    RuntimeLogger.Log(ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.Driver, module);
                    return false;
                }

                // The flag is always set, but the tag is only stored when enabling.
                driverDocument.IsTriggerWrite = enable;
                if (enable)
                {
                    driverDocument.TriggerWrite = tag;
                }
                else
                {
                    // When disabling, tag is swapped to the previously stored value, so the raised
                    // event reports the tag being removed while the document's value is cleared
                    // and an Info message logged.
                    tag = extractValue;
                    driverDocument.TriggerWrite = string.Empty;
                    module = string.Format(StringTable.SVDriver_SetReadWritePropertyToFalse, "Trigger", "Tag", "SVDrivers.SetTriggerOnWrite", "string.Empty");
                    RuntimeLogger.Log(ProjectSettings.LogLevel.MessageSeverity.Info, RuntimeSource.Driver, module);
                }

                // Save runs before the event, so handlers are only notified of a persisted change;
                // if Save throws, no event is raised and false is returned.
                driverDocument.Save();

                // extractValue is reused here to hold the relative document path passed to the
                // event.
                extractValue = GetRelativeDocumentPath(driverDocument);
                // With no subscribers the null-conditional call does nothing.
                UpdateReadWriteEvent?.Invoke(extractValue, type, false, enable, true, tag);

                //Log debug
                module = string.Format(StringTable.SVDriver_SetReadWrite_Debug, "SVDrivers.SetTriggerOnWrite", "Trigger", filePath);
                // The debug message is logged only when the whole path completes.
                RuntimeLogger.Log(ProjectSettings.LogLevel.MessageSeverity.Debug, RuntimeSource.Driver, module);
            }
            catch (Exception exception)
            {
                // Any exception, including one thrown by an event handler after Save succeeded,
                // turns the result into false, so a false return does not prove the document was
                // left unchanged.
                returnValue = false;
                module = string.Format(StringTable.SVDriver_Exception, "SVDrivers.SetTriggerOnWrite", exception.Message);
                RuntimeLogger.Log(ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.Driver, module);
            }

            return returnValue;
        }
        #endregion 
    }
}
