/*
 * Reads and changes settings of driver documents, each found by a document name and a driver type.
 * SetTagChangedOnWrite normalises the name's separators, rejects unsupported server kinds and
 * drivers, and resolves the type to a driver name. It then loads the document, writes the
 * tag-changed flag only when it differs, saves, and notifies UpdateReadWriteEvent subscribers,
 * logging every outcome. OpenTagIntegration loads a document and shows a tag integration dialog.
 * It passes the tags chosen there, with the document's path, to DriversClientHelper.TagIntegration
 * and returns an integer status code.
 */
namespace DriverEditor.Util
{
    using ConfigSuite.Internationalization;
    using ConfigSuite.ProjectSettings;
    using Kernel.AppClient;
    using Kernel.Helpers;
    using Kernel.Helpers.Drivers;
    using Kernel.Messages;
    using Newtonsoft.Json.Linq;
    using System;
    using System.IO;

    public abstract partial class DriverUtil
    {
        /// <summary>
        /// Every path that does not change the flag is logged and yields false, including an
        /// already matching value, an empty docName and a thrown exception.
        /// </summary>
        public static bool SetTagChangedOnWrite(string docName, string type, bool enable)
        {
            // Nothing sets this to true; the one success path returns directly from inside the
            // try.
            bool result = false;
            if (!string.IsNullOrEmpty(docName))
            {
                try
                {
                    string message;
                    // This must run before any path is built from docName, so that "a/b" becomes
                    // "a\b" on Windows.
                    NormalizePathSeparators(ref docName);
                    ServerType driverServerType = GetDriverServerType(type);
                    // Only ServerType.Driver goes on. OPC and database client kinds are refused
                    // as not supporting the property, and any other kind as an invalid parameter.
                    switch (driverServerType)
                    {
                        case ServerType.OpcHDA:
                            message = string.Format(StringTable.SVDriver_SetReadWrite_InvalidProperty, "SVDrivers.SetTagChangedOnWrite", "TagChanged", "OPC HDA Client");
                            RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.System, message);
                            return false;
                        case ServerType.OpcDA:
                            message = string.Format(StringTable.SVDriver_SetReadWrite_InvalidProperty, "SVDrivers.SetTagChangedOnWrite", "TagChanged", "OPC DA Client");
                            RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.System, message);
                            return false;
                        case ServerType.OpcUA:
                            message = string.Format(StringTable.SVDriver_SetReadWrite_InvalidProperty, "SVDrivers.SetTagChangedOnWrite", "TagChanged", "OPC UA Client");
                            RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.System, message);
                            return false;
                        case ServerType.Database:
                            message = string.Format(StringTable.SVDriver_SetReadWrite_InvalidProperty, "SVDrivers.SetTagChangedOnWrite", "TagChanged", "Database");
                            RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.System, message);
                            return false;
                        case ServerType.Driver:
                            break;
                        default:
                            message = string.Format(StringTable.SVDriver_InvalidParameter, "SVDrivers.SetTagChangedOnWrite");
                            RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.System, message);
                            return false;
                    }
                    JObject error;
                    // The out error object is not examined here; an empty or null name means the
                    // type could not be resolved.
                    string driverName = GetDriverNameFromJson(type, out error);
                    if (string.IsNullOrEmpty(driverName))
                    {
                        message = string.Format(StringTable.SVDriver_No_Type, "SVDrivers.SetTagChangedOnWrite", type);
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.System, message);
                        return false;
                    }
                    // These drivers have ServerType.Driver but are still refused by name.
                    if (driverName == "Modbus-FC23" || driverName == "TxRx" || driverName == "WebApi")
                    {
                        message = string.Format(StringTable.SVDriver_SetReadWrite_InvalidProperty, "SVDrivers.SetTagChangedOnWrite", "TagChanged", driverName);
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.System, message);
                        return false;
                    }
                    // From here on, type holds the resolved driver name, not the caller's value.
                    // The file path, the document lookup and the event all use it.
                    type = driverName;
                    // The path is computed before the document is loaded so that it can appear in
                    // the not-found message.
                    string driverFilePath = GetDriverFilePath(docName, type);
                    DriverDocument driverDocument = GetDriverDocument(docName, type);
                    // A missing document is only logged, and control falls through to return
                    // false.
                    if (driverDocument == null)
                    {
                        message = string.Format(StringTable.SVDriver_DocumentNotFound, "SVDrivers.SetTagChangedOnWrite", driverFilePath);
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.System, message);
                    }
                    else
                    {
                        bool tagChanged = driverDocument.IsTagChanged;
                        // This is the same as enable != tagChanged. For example, enable=true on an
                        // already enabled document skips the save and the event and goes to the
                        // already-defined message.
                        if ((enable && !tagChanged) || (!enable && tagChanged))
                        {
                            driverDocument.IsTagChanged = enable;
                            driverDocument.Save();
                            // Subscribers get the document's relative path rather than
                            // driverFilePath.
                            string ids = GetRelativeDocumentPath(driverDocument);
                            if (UpdateReadWriteEvent != null)
                            {
                                // The new flag value goes in the fourth argument; the other flags
                                // and the empty string are fixed for this setter.
                                UpdateReadWriteEvent.Invoke(ids, type, false, enable, false, "");
                            }
                            message = string.Format(StringTable.SVDriver_SetReadWrite_Debug, "SVDrivers.SetTagChangedOnWrite", "TagChanged", driverFilePath);
                            RuntimeLogger.Log(LogLevel.MessageSeverity.Debug, RuntimeSource.System, message);
                            return true;
                        }
                        // The requested value already matched, which is reported at Error level
                        // and returns false.
                        message = string.Format(StringTable.SVDriver_ValueAlreadyDefined, "SVDrivers.SetTagChangedOnWrite", "TagChanged", driverFilePath);
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.System, message);
                    }
                }
                catch (Exception exception)
                {
                    // Failures in the lookups, in Save or in an event handler all end here and
                    // give false.
                    string message = string.Format(StringTable.SVDriver_Exception, "SVDrivers.SetTagChangedOnWrite", exception.Message);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.System, message);
                }
            }
            else
            {
                // A null or empty docName is refused before any lookup.
                string message = string.Format(StringTable.SVDriver_InvalidParameter, "SVDrivers.SetTagChangedOnWrite");
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.System, message);
            }
            return result;
        }

        /// <summary>
        /// Returns -1 if an exception occurs and 3 if no document is found. Returns dlg.Error when
        /// the dialog reports an error, is not confirmed, or yields no tags document or a null
        /// list. Returns 0 for an empty tag list; otherwise it returns the result of
        /// TagIntegration.
        /// </summary>
        public static int OpenTagIntegration(string docName, string type)
        {
            int result = -1;
            string tags = null;
            try
            {
                DriverDocument doc = GetDriverDocument(docName, type);
                if (doc != null)
                {
                    // The offline flag comes from checking the document file's JSON for the
                    // tagIntegrationOffline property.
                    bool offline = JsonHelper.CheckProperty(JsonHelper.GetJsonDoc(doc.FullName), "tagIntegrationOffline");
                    Dialogs.TagIntegrationDlg dlg = new Dialogs.TagIntegrationDlg(doc.DriverType, doc.PropsDocument, offline);
                    // A nonzero Error after construction stops before the dialog is shown.
                    if (dlg.Error != 0)
                    {
                        return dlg.Error;
                    }
                    // A null or false result is treated as cancellation and returns dlg.Error.
                    bool? res = dlg.ShowDialog();
                    if (res.HasValue && res.Value)
                    {
                        tags = dlg.TagsDocument;
                    }
                    else
                    {
                        return dlg.Error;
                    }
                    // The tag list is used only when the dialog also produced a non-empty tags
                    // document.
                    if (!string.IsNullOrEmpty(tags))
                    {
                        var list = dlg.Tags;
                        // An empty but non-null list counts as success (0) without calling
                        // TagIntegration.
                        if (list != null && list.Count > 0)
                        {
                            result = DriversClientHelper.TagIntegration(tags, list, doc.Path);
                        }
                        else if (list != null)
                        {
                            result = 0;
                        }
                        else
                        {
                            return dlg.Error;
                        }
                    }
                    else
                    {
                        return dlg.Error;
                    }
                }
                else
                {
                    // 3 marks a document that could not be found.
                    result = 3;
                }
            }
            catch (Exception exception)
            {
                string message = string.Format(StringTable.OpenTagIntegration_Exception, exception.Message);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.System, message);
                // The value is reset in case an exception came after result was assigned.
                result = -1;
            }
            return result;
        }

        /// <summary>
        /// Converts the separator that is foreign to the platform into Path.DirectorySeparatorChar.
        /// The Contains check avoids creating a new string when nothing needs replacing. A null
        /// path would throw, which is why the caller checks for an empty name first.
        /// </summary>
        private static void NormalizePathSeparators(ref string path)
        {
            if (Path.DirectorySeparatorChar == '\\')
            {
                if (path.Contains('/'))
                    path = path.Replace('/', Path.DirectorySeparatorChar);
            }
            else if (Path.DirectorySeparatorChar == '/')
            {
                if (path.Contains('\\'))
                    path = path.Replace('\\', Path.DirectorySeparatorChar);
            }
        }
    }
}
