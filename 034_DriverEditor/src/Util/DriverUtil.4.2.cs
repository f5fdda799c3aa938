/*
 * Reads and writes the header settings of a project's driver documents. GetDriverHeader turns a
 * document into an ordered list of strings whose layout depends on the server kind.
 * SetDriverHeaders pushes name/value pairs into a document, saves it and raises
 * UpdateDocumentPropertyEvent. Both classify the requested type with GetDriverServerType, map
 * Modbus-kind types to a concrete driver name with ResolveDriverName, and load the document
 * through GetAbstractDriverDocument with the same docName and type. Neither method throws to its
 * caller: each failure is written to RuntimeLogger and reported as an empty list or a numeric
 * status code.
 */
using ConfigSuite;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using Kernel.Messages;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Editors;
using global::DriverEditor.Objects.Properties;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace DriverEditor.Util
{
    public abstract partial class DriverUtil
    {
        /// <summary>
        /// Builds the header values of one driver document as strings, in a fixed order for each
        /// server kind. The caller gets an empty list on invalid input, an unsupported kind, a
        /// missing document or an exception, so an empty result can only be told apart from these
        /// failures through the log.
        /// </summary>
        public static List<string> GetDriverHeader(string docName, string type)
        {
            List<string> header = new List<string>();
            string message;
            try
            {
                // A null or empty document name is rejected before the type is examined.
                if (string.IsNullOrEmpty(docName))
                {
                    message = string.Format(StringTable.SVDriver_InvalidParameter, "SVDrivers.GetDriverHeader");
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Engineering, message);
                    return header;
                }
                ServerType serverType = GetDriverServerType(type);
                switch (serverType)
                {
                    // A Modbus-kind type names a driver family, so the concrete driver name is
                    // resolved first. It replaces type for the file lookup and for the later FC23
                    // check. The jump then reuses the shared document-loading block, where
                    // serverType still selects the Modbus branch.
                    case ServerType.Modbus:
                        string driverName = ResolveDriverName(type, out JObject driverJson);
                        if (string.IsNullOrEmpty(driverName))
                        {
                            message = string.Format(StringTable.SVDriver_No_Type, "SVDrivers.GetDriverHeader", type);
                            RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Engineering, message);
                            return header;
                        }
                        type = driverName;
                        goto case ServerType.OpcDA;
                    // OPC HDA documents have no header to read, so this kind is refused with its
                    // own message rather than the generic invalid-parameter one.
                    case ServerType.OpcHDA:
                        message = string.Format(StringTable.SVDriver_GetHeader_InvalidFunctionality, "OPC HDA Client");
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Engineering, message);
                        return header;
                    default:
                        message = string.Format(StringTable.SVDriver_InvalidParameter, "SVDrivers.GetDriverHeader");
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Engineering, message);
                        return header;
                    // From here the document is loaded once, and one branch below fills the list
                    // according to serverType.
                    case ServerType.OpcDA:
                    case ServerType.OpcUA:
                    case ServerType.Database:
                        // The path is used only in log messages; the document itself comes from
                        // GetAbstractDriverDocument with the same arguments.
                        string filePath = GetDriverFilePath(docName, type);
                        AbstractDocument document = GetAbstractDriverDocument(docName, type);
                        if (document == null)
                        {
                            message = string.Format(StringTable.SVDriver_DocumentNotFound, "SVDrivers.GetDriverHeader", filePath);
                            RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Engineering, message);
                            return header;
                        }
                        if (serverType == ServerType.Database)
                        {
                            // Database header order is enable, connection item, action label, the
                            // file path only while its relative-path control is visible, retry
                            // interval, then time-out, so the list has five or six entries.
                            global::DatabaseEditor.DBDocument dbDocument = document as global::DatabaseEditor.DBDocument;
                            string dbEnable = dbDocument.Enable;
                            Actions dbAction = dbDocument.Action;
                            // Only the exact upper-case words are lowered, e.g. "TRUE" becomes
                            // "true" while "True" or any other text passes through unchanged. The
                            // same rule applies below to Modbus enable, OPC DA enable and
                            // sync-write.
                            header.Add((dbEnable == "TRUE" || dbEnable == "FALSE") ? dbEnable.ToLower() : dbEnable);
                            header.Add(dbDocument.ConnectionItem ?? "");
                            // Write and Read map to their own labels; any other action value falls
                            // to the read/write label.
                            header.Add((dbAction == Actions.Write ? StringTable.VXL_OPCDA_DB_WriteOption : (dbAction == Actions.Read) ? StringTable.VXL_OPCDA_DB_ReadOption : StringTable.VXL_OPCDA_DB_ReadWriteOption));
                            if (dbDocument.RelativePathVisibility == Visibility.Visible)
                            {
                                header.Add(dbDocument.DBFilePath ?? "");
                            }
                            header.Add(dbDocument.RetryInterval.ToString());
                            header.Add(dbDocument.TimeOut.ToString());
                        }
                        else if (serverType == ServerType.Modbus)
                        {
                            // Modbus header order is enable, then the visible configuration values
                            // from the driver's JSON description, then the subscribe value if the
                            // description enables it, then the read block and the write block when
                            // shown.
                            DriverDocument driverDocument = document as DriverDocument;
                            string driverEnable = driverDocument.Enable;
                            header.Add((driverEnable == "TRUE" || driverEnable == "FALSE") ? driverEnable.ToLower() : driverEnable);
                            // Both blocks are shown unless the JSON description turns them off
                            // below.
                            bool showRead = true;
                            bool showWrite = true;
                            Dictionary<string, string> propertyValues = new Dictionary<string, string>();
                            foreach (DriverDocumentProperty property in driverDocument.PropsDocument)
                            {
                                // Keys are upper-cased and trimmed so lookups ignore case and
                                // surrounding spaces. Two properties whose names collide after
                                // this make Add throw, and the catch then returns an empty header.
                                propertyValues.Add(property.Name.ToUpper().Trim(), property.Value);
                            }
                            // The configuration items of the driver's JSON description fix the
                            // order of the values added below.
                            JObject jsonDoc = JsonHelper.GetJsonDoc(driverDocument.FullName);
                            List<ConfigurationItem> items = JsonHelper.GetDocProperties(jsonDoc);
                            foreach (ConfigurationItem item in items)
                            {
                                string itemName = item.Name;
                                // With no document properties, no configuration values are added
                                // at all, though the later subscribe, read and write entries still
                                // are.
                                if (propertyValues.Count > 0)
                                {
                                    // Items named "help" or "?" and button components are skipped.
                                    // An item with an empty or null name passes this test even if
                                    // it is a button, and is then kept unless its dependency hides
                                    // it.
                                    if (string.IsNullOrEmpty(itemName) || (itemName.ToLower().Trim() != "help" && itemName.ToLower().Trim() != "?" && item.Component != "button"))
                                    {
                                        NameMatcher matcher = new NameMatcher();
                                        // An item may depend on another item; it is shown only
                                        // while that item's current value is one of the listed
                                        // values.
                                        var (dependencyName, dependencyList) = item.VisibleDepedency;
                                        matcher.ItemName = dependencyName;
                                        List<string> dependencyValues = dependencyList;
                                        if (matcher.ItemName != null && dependencyValues != null)
                                        {
                                            // The dependency is the first item the matcher
                                            // accepts; if none is found, the item is kept.
                                            ConfigurationItem dependency = items.FirstOrDefault(new Func<ConfigurationItem, bool>(matcher.MatchesName));
                                            // Example: an item depending on "Mode" with values
                                            // ["RTU"] is skipped when Mode's value resolved from
                                            // propertyValues is "TCP", and added when it is "RTU".
                                            if (dependency != null && !(dependencyValues.Contains(GetConfigurationValue(propertyValues, dependency))))
                                            {
                                                continue;
                                            }
                                        }
                                        header.Add(GetConfigurationValue(propertyValues, item));
                                    }
                                }
                            }
                            // This JSON key, and the keys below, are matched ignoring case.
                            object subscribeValue = jsonDoc.GetValue("subscribeItems", StringComparison.CurrentCultureIgnoreCase);
                            if (subscribeValue != null)
                            {
                                // The subscribe value is appended only when the description's flag
                                // parses as true; a missing, false or non-boolean flag adds
                                // nothing.
                                if (bool.TryParse(subscribeValue.ToString(), out bool subscribe))
                                {
                                    if (subscribe)
                                    {
                                        header.Add(driverDocument.SubscribeItems.ToLower().Trim());
                                    }
                                }
                            }
                            JObject readSection = jsonDoc.GetValue("read", StringComparison.CurrentCultureIgnoreCase) as JObject;
                            if (readSection != null)
                            {
                                string readShow = null;
                                JValue readShowValue = readSection.GetValue("show", StringComparison.CurrentCultureIgnoreCase) as JValue;
                                if (readShowValue != null)
                                {
                                    readShow = (readShowValue.Value != null ? readShowValue.Value.ToString() : "");
                                }
                                if (!string.IsNullOrEmpty(readShow))
                                {
                                    // bool.TryParse writes false when parsing fails, so a
                                    // non-empty "show" that is neither "true" nor "false" (e.g.
                                    // "yes") hides the read block. A missing or empty "show"
                                    // leaves the default of true.
                                    bool.TryParse(readShow, out showRead);
                                }
                            }
                            JObject writeSection = jsonDoc.GetValue("write", StringComparison.CurrentCultureIgnoreCase) as JObject;
                            if (writeSection != null)
                            {
                                string writeShow = null;
                                JValue writeShowValue = writeSection.GetValue("show", StringComparison.CurrentCultureIgnoreCase) as JValue;
                                if (writeShowValue != null)
                                {
                                    writeShow = (writeShowValue.Value != null ? writeShowValue.Value.ToString() : "");
                                }
                                if (!string.IsNullOrEmpty(writeShow))
                                {
                                    // Same parsing rule as for the read block.
                                    bool.TryParse(writeShow, out showWrite);
                                }
                            }
                            // The read block adds four entries: the trigger-read flag, the trigger
                            // tag, the refresh-time flag and the refresh time.
                            if (showRead)
                            {
                                header.Add(driverDocument.IsTriggerRead.ToString().ToLower());
                                header.Add(driverDocument.TriggerRead);
                                header.Add(driverDocument.IsRefreshTimeRead.ToString().ToLower());
                                header.Add(driverDocument.RefreshTime.ToString());
                            }
                            // The write block adds three entries. It is never added for the
                            // resolved driver name "Modbus-FC23", whatever its "show" value says.
                            if (showWrite && type != "Modbus-FC23")
                            {
                                header.Add(driverDocument.IsTriggerWrite.ToString().ToLower());
                                header.Add(driverDocument.TriggerWrite);
                                header.Add(driverDocument.IsTagChanged.ToString().ToLower());
                            }
                        }
                        else if (serverType == ServerType.OpcDA)
                        {
                            // OPC DA header order is enable, server, remote PC, action label,
                            // sync-write and update rate, six entries in all.
                            global::OPCDAClientEditor.OPCDADocument opcDaDocument = document as global::OPCDAClientEditor.OPCDADocument;
                            string opcDaEnable = opcDaDocument.Enable;
                            Actions opcDaAction = opcDaDocument.Action;
                            string syncWrite = opcDaDocument.SyncWrite;
                            header.Add((opcDaEnable == "TRUE" || opcDaEnable == "FALSE") ? opcDaEnable.ToLower() : opcDaEnable);
                            header.Add(opcDaDocument.Server ?? "");
                            header.Add(opcDaDocument.RemotePC ?? "");
                            header.Add((opcDaAction == Actions.Write ? StringTable.VXL_OPCDA_DB_WriteOption : (opcDaAction == Actions.Read) ? StringTable.VXL_OPCDA_DB_ReadOption : StringTable.VXL_OPCDA_DB_ReadWriteOption));
                            header.Add((syncWrite == "TRUE" || syncWrite == "FALSE") ? syncWrite.ToLower() : syncWrite);
                            header.Add(opcDaDocument.UpdateRate.ToString());
                        }
                        else if (serverType == ServerType.OpcUA)
                        {
                            global::OPCUAClientEditor.OPCUADocument opcUaDocument = document as global::OPCUAClientEditor.OPCUADocument;
                            string readType = opcUaDocument.ReadTypeString;
                            // The OPC UA document supplies its full header list, and entries that
                            // do not apply to the read type are then removed by position.
                            header = opcUaDocument.GetHeaderDataList();
                            if (readType == "Subscription")
                            {
                                // "Subscription" drops only index 12. "Force Read" drops six
                                // entries at indices 13 to 18, and any other read type drops seven
                                // entries at 12 to 18. A list too short for these positions throws
                                // and ends in the catch's empty result.
                                header.RemoveAt(12);
                            }
                            else if (readType == "Force Read")
                            {
                                header.RemoveRange(13, 6);
                            }
                            else
                            {
                                header.RemoveRange(12, 7);
                            }
                        }
                        message = string.Format(StringTable.SVDriver_GetHeader_Debug, filePath);
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Debug, RuntimeSource.Engineering, message);
                        return header;
                }
            }
            catch (Exception ex)
            {
                // Entries added before the failure are discarded, so the caller never receives a
                // partial header.
                if (header.Count > 0)
                {
                    header.Clear();
                }
                message = string.Format(StringTable.SVDriver_Exception, "SVDrivers.GetDriverHeader", ex.Message);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Engineering, message);
                return header;
            }
        }

        /// <summary>
        /// Writes the name/value pairs in dic into a driver document and saves it. Returns 0 on
        /// success; 1 for invalid input, a kind that cannot be written, or an exception; 3 when the
        /// document is not found; and 2 when at least one non-null value named a property the
        /// document lacks.
        /// </summary>
        public static int SetDriverHeaders(string docName, string type, Dictionary<string, string> dic)
        {
            string message;
            try
            {
                // An empty dictionary is refused; a null one makes Count throw, which the catch
                // turns into 1.
                if (string.IsNullOrEmpty(docName) || dic.Count == 0)
                {
                    message = string.Format(StringTable.SVDriver_InvalidParameter, "SVDrivers.SetDriverHeaders");
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Engineering, message);
                    return 1;
                }
                ServerType serverType = GetDriverServerType(type);
                switch (serverType)
                {
                    // Only OPC UA and Modbus-kind documents can be written. The other kinds are
                    // refused with a readable server name, and Database keeps its enum name.
                    case ServerType.OpcHDA:
                    case ServerType.OpcDA:
                    case ServerType.Database:
                        string serverName = serverType.ToString();
                        switch (serverName)
                        {
                            case "OpcDA":
                                serverName = "OPC DA Client";
                                break;
                            case "OpcHDA":
                                serverName = "OPC HDA Client";
                                break;
                        }
                        message = string.Format(StringTable.SVDriver_SetHeader_InvalidFunctionality, serverName);
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Engineering, message);
                        return 1;
                    // As in GetDriverHeader, the resolved driver name replaces type before the
                    // shared block loads the document.
                    case ServerType.Modbus:
                        string driverName = ResolveDriverName(type, out JObject driverJson);
                        if (string.IsNullOrEmpty(driverName))
                        {
                            message = string.Format(StringTable.SVDriver_No_Type, "SVDrivers.SetDriverHeaders", type);
                            RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Engineering, message);
                            return 1;
                        }
                        type = driverName;
                        goto case ServerType.OpcUA;
                    default:
                        message = string.Format(StringTable.SVDriver_InvalidParameter, "SVDrivers.SetDriverHeaders");
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Engineering, message);
                        return 1;
                    case ServerType.OpcUA:
                        string filePath = GetDriverFilePath(docName, type);
                        AbstractDocument document = GetAbstractDriverDocument(docName, type);
                        if (document == null)
                        {
                            message = string.Format(StringTable.SVDriver_DocumentNotFound, "SVDrivers.SetDriverHeaders", filePath);
                            RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Engineering, message);
                            return 3;
                        }
                        // missingCount counts only non-null values whose property was not updated.
                        // A failed pair with a null value is logged as a warning but does not
                        // affect the return code.
                        int missingCount = 0;
                        int updatedCount = 0;
                        foreach (KeyValuePair<string, string> entry in dic)
                        {
                            var (key, value) = entry;
                            string propertyName = key;
                            string propertyValue = value;
                            // Each pair is tried independently, so one failure does not stop the
                            // rest from being applied.
                            if (document.UpdateDocProperty(propertyName, propertyValue))
                            {
                                updatedCount++;
                            }
                            else
                            {
                                string warning;
                                if (propertyValue == null)
                                {
                                    warning = string.Format(StringTable.SVDriver_PropertyNullValue, "SVDrivers.SetDriverHeaders", propertyName);
                                }
                                else
                                {
                                    warning = string.Format(StringTable.SVDriver_MissingProperty, "SVDrivers.SetDriverHeaders", propertyName, type);
                                    missingCount++;
                                }
                                RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.Engineering, warning);
                            }
                        }
                        // The document is saved and the event raised only when at least one
                        // property changed. The event receives the whole dictionary, including
                        // pairs that failed.
                        if (updatedCount > 0)
                        {
                            document.Save();
                            UpdateDocumentPropertyEvent?.Invoke(docName, type, dic);
                        }
                        // Example: three pairs where two update and one non-null name is unknown
                        // give a save, the event, and a return of 2. If the only failure had a
                        // null value, the result would be 0.
                        if (missingCount > 0)
                        {
                            message = string.Format(StringTable.SVDriver_SetHeader_MissingProperty_Debug, filePath);
                            RuntimeLogger.Log(LogLevel.MessageSeverity.Debug, RuntimeSource.Engineering, message);
                            return 2;
                        }
                        message = string.Format(StringTable.SVDriver_SetHeader_Debug, filePath, type);
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Debug, RuntimeSource.Engineering, message);
                        return 0;
                }
            }
            catch (Exception ex)
            {
                message = string.Format(StringTable.SVDriver_Exception, "SVDrivers.SetDriverHeaders", ex.Message);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Engineering, message);
                return 1;
            }
        }
    }
}
