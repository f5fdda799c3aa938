/*
 * Reads and writes the header property values of a driver document. GetDriverHeader resolves the
 * server type and opens the device document. It then builds an ordered list of strings whose
 * fields and length depend on that type. SetDriverHeaders writes name/value pairs into a device
 * document and, optionally, its channel document, then saves them. It then re-applies the same
 * pairs to every other device file of that extension under the channel folder, with propagation
 * switched off. Both methods map a generic driver type to its JSON driver name before locating
 * files, log failures through RuntimeLogger, and catch exceptions instead of letting them escape.
 */
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using DatabaseEditor;
using Editors;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using Kernel.Messages;
using Newtonsoft.Json.Linq;
using OPCDAClientEditor;
using OPCUAClientEditor;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;

namespace DriverEditor.Util
{
    public abstract partial class DriverUtil
    {
        /// <summary>
        /// Returns the list of header properties of a driver
        /// </summary>
        /// <param name="docName">Driver document name</param>
        /// <param name="type">Driver type</param>
        /// <returns>List of driver header properties</returns>
        public static List<string> GetDriverHeader(string docName, string type)
        {
            // Every failure path returns this list empty. The caller therefore sees either a
            // complete header or nothing, except for OPC UA, where the list is replaced wholesale
            // further down.
            var headers = new List<string>();

            try
            {
                // Only docName is validated up front. An unknown or empty type is rejected later
                // by the switch's default branch.
                if (string.IsNullOrEmpty(docName))
                {
                    string logMsg5 = string.Format(StringTable.SVDriver_InvalidParameter, "SVDrivers.GetDriverHeader");
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Driver, logMsg5);
                    return headers;
                }

                // docName is passed by reference, so the normalized form is what every later
                // lookup and log message uses.
                NormalizePathSeparators(ref docName);
                ServerType sType = GetDriverServerType(type);
                switch (sType)
                {
                    case ServerType.Driver:
                        // For generic drivers the incoming type is mapped to a driver name through
                        // the JSON descriptor. An empty result means the type is unknown, and the
                        // method logs it and returns an empty list.
                        var driverName = GetDriverNameFromJson(type, out JObject driverJson);
                        if (string.IsNullOrEmpty(driverName))
                        {
                            string logMsg3 = string.Format(StringTable.SVDriver_No_Type, "SVDrivers.GetDriverHeader", type);
                            RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Driver, logMsg3);
                            return headers;
                        }

                        // The resolved name replaces type, so the file lookups and the later
                        // "Modbus-FC23" comparison all use the driver name rather than the
                        // caller's type string.
                        type = driverName;
                        // Jumps into the shared OPC DA/UA/Database block. sType is still
                        // ServerType.Driver, so the branch on sType inside that block still takes
                        // the driver path.
                        goto case ServerType.OpcDA;
                    // Header reading is not supported for OPC HDA clients, so this case logs an
                    // error and returns the empty list.
                    case ServerType.OpcHDA:
                        string logMsg2 = string.Format(StringTable.SVDriver_GetHeader_InvalidFunctionality, "OPC HDA Client");
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Driver, logMsg2);
                        return headers;
                    default:
                        string logMsg4 = string.Format(StringTable.SVDriver_InvalidParameter, "SVDrivers.GetDriverHeader");
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Driver, logMsg4);
                        return headers;
                    case ServerType.OpcDA:
                    case ServerType.OpcUA:
                    case ServerType.Database:
                        {
                            // The path is computed only for the log messages. The document itself
                            // comes from GetAbstractDriverDocument.
                            string driverFilePath = GetDriverFilePath(docName, type);
                            AbstractDocument driverDoc = GetAbstractDriverDocument(docName, type);
                            if (driverDoc == null)
                            {
                                string logMsg1 = string.Format(StringTable.SVDriver_DocumentNotFound, "SVDrivers.GetDriverHeader", driverFilePath);
                                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Driver, logMsg1);
                                return headers;
                            }

                            // Each branch appends fields in a fixed order, and that order is the
                            // header layout returned to the caller, so inserting or reordering an
                            // Add changes every position after it.
                            if (sType == ServerType.Database)
                            {
                                DatabaseEditor.DBDocument db = driverDoc as DatabaseEditor.DBDocument;
                                var devEnable = db.Enable;
                                // Only the exact uppercase strings are lowered: "TRUE" becomes
                                // "true", while "True" or an empty value passes through unchanged.
                                headers.Add(devEnable == "TRUE" || (devEnable == "FALSE") ? devEnable.ToLower() : devEnable);
                                headers.Add(db.ConnectionItem ?? "");
                                // Any Action other than Read or Write produces the read/write
                                // text, so an unexpected enum value still yields a string.
                                headers.Add(db.Action == Actions.Read ? StringTable.VXL_OPCDA_DB_ReadOption : (db.Action == Actions.Write ? StringTable.VXL_OPCDA_DB_WriteOption : StringTable.VXL_OPCDA_DB_ReadWriteOption));
                                // The file path column exists only while it is visible, so a
                                // database header has six entries when it is shown and five when
                                // it is not.
                                if (db.RelativePathVisibility == Visibility.Visible)
                                {
                                    headers.Add(db.DBFilePath ?? "");
                                }
                                headers.Add(db.RetryInterval.ToString());
                                headers.Add(db.TimeOut.ToString());
                            }
                            else if (sType == ServerType.Driver)
                            {
                                DriverDocument driverDocument = driverDoc as DriverDocument;
                                string enable = driverDocument.Enable;
                                headers.Add((enable == "TRUE" || enable == "FALSE") ? enable.ToLower() : enable);
                                bool showRead = true;
                                bool showWrite = true;
                                // Keys are uppercased and trimmed. Dictionary.Add throws on a
                                // repeated key, so names such as "Port" and "PORT " would end in
                                // the catch block and return an empty list.
                                Dictionary<string, string> presetValueProperty = new Dictionary<string, string>();

                                foreach (global::DriverEditor.Objects.Properties.DriverDocumentProperty item in driverDocument.PropsDocument)
                                {
                                    presetValueProperty.Add(item.Name.ToUpper().Trim(), item.Value);
                                }
                                // The driver's JSON descriptor supplies the configuration
                                // properties, and their order sets the order of the configuration
                                // columns in the header.
                                var jObj = JsonHelper.GetJsonDoc(driverDocument.FullName);
                                var configProperties = JsonHelper.GetDocProperties(jObj);
                                foreach (var item in configProperties)
                                {
                                    string name = item.Name;
                                    // If the document has no stored properties, every
                                    // configuration item is skipped and no configuration columns
                                    // appear at all.
                                    if (!(presetValueProperty.Count > 0))
                                    {
                                        continue;
                                    }

                                    // Help entries ("help" or "?", compared case-insensitively
                                    // after trimming) and button components are not data, so they
                                    // never become header columns.
                                    if (!string.IsNullOrEmpty(name) && (name.ToLower().Trim() == "help" || name.ToLower().Trim() == "?" || item.Component == "button"))
                                    {
                                        continue;
                                    }

                                    // A visibility dependency names another property and the
                                    // values that make this item visible. The item is dropped only
                                    // when that property exists and its current value is not in
                                    // the list. If the named property is missing, the item is
                                    // kept.
                                    var (key, list) = item.VisibleDepedency;
                                    if (key != null && list != null)
                                    {
                                        var itemDepedency = configProperties.FirstOrDefault(i => i.Name == key);
                                        if (itemDepedency != null && !list.Contains(GetConfigurationValue(presetValueProperty, itemDepedency)))
                                        {
                                            continue;
                                        }
                                    }

                                    headers.Add(GetConfigurationValue(presetValueProperty, item));
                                }

                                // The SubscribeItems column is added only when the descriptor's
                                // subscribeItems entry parses as boolean true. A missing entry,
                                // "false" or an unparsable value leaves it out.
                                var subscribeItemsValue = jObj.GetValue("subscribeItems", StringComparison.CurrentCultureIgnoreCase);
                                if (subscribeItemsValue != null && bool.TryParse(subscribeItemsValue.ToString(), out bool value) && value)
                                {
                                    headers.Add(driverDocument.SubscribeItems.ToLower().Trim());
                                }

                                // showRead starts true. A null or empty "show" value keeps it
                                // true, but bool.TryParse sets its out argument to false when
                                // parsing fails, so a value such as "yes" hides the read columns.
                                var readValue = jObj.GetValue("read", StringComparison.CurrentCultureIgnoreCase) as JObject;
                                if (readValue != null)
                                {
                                    string isRead = null;
                                    Newtonsoft.Json.Linq.JValue? token = readValue.GetValue("show", StringComparison.CurrentCultureIgnoreCase) as JValue;
                                    if (token != null)
                                    {
                                        isRead = token.Value != null ? token.Value.ToString() : "";
                                    }


                                    if (!string.IsNullOrEmpty(isRead))
                                        bool.TryParse(isRead, out showRead);
                                }

                                // Follows the same rule as read.show: if write.show is missing,
                                // showWrite stays true, and an unparsable value turns it false.
                                var writeValue = jObj.GetValue("write", StringComparison.CurrentCultureIgnoreCase) as JObject;
                                if (writeValue != null)
                                {
                                    string? isWrite = null;
                                    var token = writeValue.GetValue("show", StringComparison.CurrentCultureIgnoreCase) as JValue;
                                    if (token != null)
                                    {
                                        isWrite = token.Value != null ? token.Value.ToString() : "";
                                    }

                                    if (!string.IsNullOrEmpty(isWrite))
                                        bool.TryParse(isWrite, out showWrite);
                                }

                                // The read block adds four columns: trigger-read flag, trigger
                                // tag, refresh-time flag and refresh time.
                                if (showRead)
                                {
                                    headers.Add(driverDocument.IsTriggerRead.ToString().ToLower());
                                    headers.Add(driverDocument.TriggerRead);
                                    headers.Add(driverDocument.IsRefreshTimeRead.ToString().ToLower());
                                    headers.Add(driverDocument.RefreshTime.ToString());
                                }

                                //Don't show tagchanged properties for FC23
                                if (showWrite && type != "Modbus-FC23")
                                {
                                    // The write block adds three columns: trigger-write flag,
                                    // trigger tag and tag-changed flag. The FC23 comparison is
                                    // made against the resolved driver name.
                                    headers.Add(driverDocument.IsTriggerWrite.ToString().ToLower());
                                    headers.Add(driverDocument.TriggerWrite);
                                    headers.Add(driverDocument.IsTagChanged.ToString().ToLower());
                                }
                            }
                            else if (sType == ServerType.OpcDA)
                            {
                                OPCDADocument opcdaDoc = driverDoc as OPCDADocument;
                                var enable = opcdaDoc.Enable;
                                var action = opcdaDoc.Action;
                                var syncWrite = opcdaDoc.SyncWrite;
                                headers.Add((enable == "TRUE" || enable == "FALSE") ? enable.ToLower() : enable);
                                headers.Add(opcdaDoc.Server ?? "");
                                headers.Add(opcdaDoc.RemotePC ?? "");
                                headers.Add(action == Actions.Read ? StringTable.VXL_OPCDA_DB_ReadOption : (action == Actions.Write ? StringTable.VXL_OPCDA_DB_WriteOption : StringTable.VXL_OPCDA_DB_ReadWriteOption));
                                headers.Add((syncWrite == "TRUE" || syncWrite == "FALSE") ? syncWrite.ToLower() : syncWrite);
                                headers.Add(opcdaDoc.UpdateRate.ToString());
                                headers.Add(opcdaDoc.ForceV2.ToString().ToLower());
                            }
                            else if (sType == ServerType.OpcUA)
                            {
                                var opcuaDoc = driverDoc as OPCUADocument;
                                // The OPC UA document builds its own list, which replaces the
                                // local one entirely.
                                headers = opcuaDoc.GetHeaderDataList();
                            }

                            // Only the success path logs at Debug level. Every failure path logs
                            // at Error level.
                            string logMsg = string.Format(StringTable.SVDriver_GetHeader_Debug, driverFilePath);
                            RuntimeLogger.Log(LogLevel.MessageSeverity.Debug, RuntimeSource.Driver, logMsg);
                            return headers;
                        }
                }
            }
            catch (Exception ex)
            {
                // Any exception discards columns already added, so a caller never receives a
                // partial header.
                if (headers.Count > 0)
                    headers.Clear();
                string logMsg = string.Format(StringTable.SVDriver_Exception, "SVDrivers.GetDriverHeader", ex.Message);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Driver, logMsg);
                return headers;
            }

        }
        /// <summary>
        /// Updates the driver header with the specified parameters
        /// </summary>
        /// <param name="docName">Driver document name</param>
        /// <param name="type">Driver type</param>
        /// <param name="dic">Name, Value dictionary with header properties and new values</param>
        /// <param name="setChannelDrivers">True if can update channel server otherwise false</param>
        public static int SetDriverHeaders(string docName, string type, Dictionary<string, string> dic, bool setChannelDrivers)
        {
            // The result is SetDriverHeaderReturns cast to int. The codes are Fail for bad input,
            // an unsupported type or an exception; SetFileProperty when the device or channel
            // document is missing; SetProperties when any property was rejected; and OK otherwise.
            try
            {
                // A null or empty dictionary is rejected, since there would be nothing to write.
                if (string.IsNullOrEmpty(docName) || dic == null || dic.Count == 0)
                {
                    string logMsg5 = string.Format(StringTable.SVDriver_InvalidParameter, "SVDrivers.SetDriverHeaders");
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Driver, logMsg5);
                    return (int)SetDriverHeaderReturns.Fail;
                }

                NormalizePathSeparators(ref docName);
                ServerType sType = GetDriverServerType(type);
                // The editor is used only to open the channel document and to supply the file
                // extension for the propagation search.
                AbstractEditor driverEditor = null;

                switch (sType)
                {
                    case ServerType.Database:
                        driverEditor = new DBEditor();
                        break;
                    case ServerType.OpcDA:
                        driverEditor = new OPCDAEditor();
                        break;
                    case ServerType.OpcUA:
                        driverEditor = new OPCUAEditor();
                        break;
                    case ServerType.Driver:
                        driverEditor = new DriverEditor();
                        // As in GetDriverHeader, the generic driver type is replaced by its JSON
                        // driver name before any file is located.
                        var driverName = GetDriverNameFromJson(type, out JObject driverJson);
                        if (string.IsNullOrEmpty(driverName))
                        {
                            string logMsg3 = string.Format(StringTable.SVDriver_No_Type, "SVDrivers.SetDriverHeaders", type);
                            RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Driver, logMsg3);
                            return (int)SetDriverHeaderReturns.Fail;
                        }

                        type = driverName;
                        break;
                    case ServerType.OpcHDA:
                        string logMsg6 = string.Format(StringTable.SVDriver_SetHeader_InvalidFunctionality, "OPC HDA Client");
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Driver, logMsg6);
                        return (int)SetDriverHeaderReturns.Fail;
                    default:
                        string logMsg4 = string.Format(StringTable.SVDriver_InvalidParameter, "SVDrivers.SetDriverHeaders");
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Driver, logMsg4);
                        return (int)SetDriverHeaderReturns.Fail;
                }

                // Unlike GetDriverHeader, this method uses the channel-driver lookups for both the
                // path and the document.
                string driverFilePath = GetChannelFilePath(docName, type);
                AbstractDocument driverDoc = GetAbstractChannelDriverDocument(docName, type);
                if (driverDoc == null)
                {
                    string logMsg = string.Format(StringTable.SVDriver_DocumentNotFound, "SVDrivers.SetDriverHeaders", driverFilePath);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Driver, logMsg);
                    return (int)SetDriverHeaderReturns.SetFileProperty;
                }

                Editors.IDocument channelDoc = null;

                // A channel document is opened only when the device document implements
                // IDriverAsDeviceDocument and the channel file it names exists. Otherwise the
                // method returns SetFileProperty before any property is written.
                if (driverDoc is IDriverAsDeviceDocument && File.Exists((driverDoc as IDriverAsDeviceDocument).GetChannelName(true)))
                    channelDoc = driverEditor.CreateDocument((driverDoc as IDriverAsDeviceDocument).GetChannelName(true));

                if (channelDoc == null)
                {
                    string logMsg = string.Format(StringTable.SVDrivers_SetDriverHeaders_Error_ChannelNotFound, "SVDrivers.SetDriverHeaders", driverFilePath);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Driver, logMsg);
                    return (int)SetDriverHeaderReturns.SetFileProperty;
                }
                
                int numWarnings = 0;
                int numDidSet = 0;
                // Each pair goes to the device document. When setChannelDrivers is true it also
                // goes to the channel document, whatever the device result, and the channel's own
                // result is ignored.
                foreach (var item in dic)
                {
                    var (propName, propValue) = item;
                    bool ret = driverDoc.UpdateDocProperty(propName, propValue);

                    if (setChannelDrivers)
                        channelDoc.UpdateDocProperty(propName, propValue);
                    
                    // The counts come only from the device document's results. For example, three
                    // pairs with two accepted give numDidSet 2 and numWarnings 1, so the method
                    // saves and later returns SetProperties.
                    if (ret)
                    {
                        numDidSet++;
                        continue;
                    }

                    numWarnings++;
                    string logMsg = string.Format(StringTable.SVDriver_InvalidProperty, "SVDrivers.SetDriverHeaders", propName, type);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.Driver, logMsg);
                }


                //Save Channel documents
                if (numDidSet > 0)
                {
                    // Nothing is saved unless at least one property was accepted, so a fully
                    // rejected dictionary leaves both files untouched.
                    if (setChannelDrivers)
                        channelDoc.Save();

                    driverDoc.Save();


                    // Propagation happens only at the top level of the call. Recursive calls pass
                    // false, so they never search again, and the recursion stays one level deep.
                    if (setChannelDrivers && channelDoc != null && driverEditor != null)
                    {
                        string driverFolder = null;

                        // Database falls through with driverFolder still null, so database
                        // documents are never propagated to other devices.
                        if (sType == ServerType.Driver)
                            driverFolder = Path.Combine(Paths.DriverPath, type + Path.DirectorySeparatorChar);
                        else if (sType == ServerType.OpcUA)
                            driverFolder = Paths.OPCUAClientPath;
                        else if (sType == ServerType.OpcDA)
                            driverFolder = Paths.OPCDAClientPath;

                        if (driverFolder != null)
                        {
                            // Searches the channel's folder and all its subfolders for every file
                            // with the editor's extension.
                            foreach (var driverBckPath in Directory.GetFiles(channelDoc.Folder, "*." + driverEditor.Extention, SearchOption.AllDirectories))
                            {
                                // The file this call already wrote is skipped by comparing path
                                // strings. Results of the recursive calls are ignored, so a
                                // failing copy does not change this call's return value.
                                if (driverBckPath != driverFilePath)
                                {
                                    // Each device is passed by its full path, which names the
                                    // device file itself. The same dictionary and the resolved
                                    // driver name are applied to each copy, passing false as the
                                    // last argument.
                                    SetDriverHeaders(driverBckPath, type, dic, false);
                                }
                            }
                        }                        
                    }

                    //Update thirdparty UI datagrid
                    string docname = GetRelativeDocumentPath(driverDoc);
                    // The event is raised with the document's relative path after saving. Each
                    // recursive call that saves something raises its own event as well.
                    UpdateDocumentPropertyEvent?.Invoke(docname, type, dic);
                }

                // A single rejected property makes the result SetProperties, even though the
                // accepted ones have already been saved.
                if (numWarnings > 0)
                {
                    string logMsg = string.Format(StringTable.SVDriver_SetHeader_InvalidProperty_Debug, driverFilePath);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Debug, RuntimeSource.Driver, logMsg);
                    return (int)SetDriverHeaderReturns.SetProperties;
                }

                string logMsg2 = string.Format(StringTable.SVDriver_SetHeader_Debug, driverFilePath, type);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Debug, RuntimeSource.Driver, logMsg2);
                return (int)SetDriverHeaderReturns.OK;
            }
            catch (Exception ex)
            {
                // An exception returns Fail, but files already saved, including propagated copies,
                // are not rolled back.
                string logMsg = string.Format(StringTable.SVDriver_Exception, "SVDrivers.SetDriverHeaders", ex.Message);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Driver, logMsg);
                return (int)SetDriverHeaderReturns.Fail;
            }
        }
    }
}
