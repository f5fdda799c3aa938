/*
 * Reads and writes the header settings of driver, database and OPC UA documents, given a document
 * name and a type string. GetDriverHeader turns the type into a server type, loads the document
 * and flattens its settings into an ordered list of strings. The content and order of that list
 * depend on the server type and, for drivers, on the driver's JSON descriptor. SetDriverHeaders
 * opens the device document and the channel document it points to, applies each key/value pair and
 * saves. It can also push the same values to the other device files under the channel's folder by
 * calling itself with propagation turned off. Both methods log every outcome and turn failures,
 * exceptions included, into an empty list or a numeric code instead of throwing.
 */
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using DatabaseEditor;
using DriverEditor.Objects.Properties;
using Editors;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using Kernel.Messages;
using Newtonsoft.Json.Linq;
using OPCUAClientEditor;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace DriverEditor.Util
{
    /// <summary>
    /// Métodos utilizados para operar sobre los documentos de DTPs
    /// </summary>
    public abstract partial class DriverUtil
    {
        #region Public Methods

        /// <summary>
        /// Metodo consulta los valores del header de un componente DTP y lo devuelve en una lista de strings
        /// </summary>
        /// <param name="docName">Nombre del documento del DTP</param>
        /// <param name="type">Tipo de DTP(s)</param>
        public static List<string> GetDriverHeader(string docName, string type)
        {
            bool b;
            // The list is returned on every path, so callers get an empty list, never null, when
            // anything fails.
            List<string> lHeader = new List<string>();
            string msg;
            try
            {
                if (string.IsNullOrEmpty(docName))
                {
                    msg = string.Format(StringTable.SVDriver_InvalidParameter, "SVDrivers.GetDriverHeader");
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Driver, msg);
                    return lHeader;
                }

                // Separators are normalized in place before any lookup, so the path helpers below
                // all see the same form of the name.
                NormalizePathSeparators(ref docName);

                // The server type derived from the type string picks the branch; unrecognized
                // types land in the default case.
                var serverType = GetDriverServerType(type);
                switch (serverType)
                {
                    case ServerType.Driver:
                        // Driver types are mapped to their display name, which then replaces type
                        // for the path lookups and the Modbus-FC23 check further down; an empty
                        // result means the type is unknown.
                        string newDriverType = GetDriverTypeDisplayName(type, out JObject jKeys);

                        if (string.IsNullOrEmpty(newDriverType))
                        {
                            msg = string.Format(StringTable.SVDriver_No_Type, "SVDrivers.GetDriverHeader", type);
                            RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Driver, msg);
                            return lHeader;
                        }
                        type = newDriverType;
                        // Jumps into the shared document-loading block; serverType is still Driver
                        // there, so the driver branch below is the one taken.
                        goto case ServerType.OpcDA;
                    case ServerType.OpcHDA:
                        msg = string.Format(StringTable.SVDriver_GetHeader_InvalidFunctionality, "OPC HDA Client");
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Driver, msg);
                        return lHeader;
                    default:
                        msg = string.Format(StringTable.SVDriver_InvalidParameter, "SVDrivers.GetDriverHeader");
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Driver, msg);
                        return lHeader;

                    case ServerType.OpcDA:
                    case ServerType.OpcUA:
                    case ServerType.Database:
                        // docPath is only used in the log messages below.
                        string docPath = GetDriverFilePath(docName, type);

                        AbstractDocument doc = GetAbstractDriverDocument(docName, type);
                        if (doc == null)
                        {
                            msg = string.Format(StringTable.SVDriver_DocumentNotFound, "SVDrivers.GetDriverHeader", docPath);
                            RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Driver, msg);
                            return lHeader;
                        }

                        if (serverType == ServerType.Database)
                        {
                            DBDocument dbDoc = doc as DBDocument;
                            string enable = dbDoc.Enable;
                            var action = dbDoc.Action;
                            // Only the exact strings "TRUE" and "FALSE" are lowercased; any other
                            // value, such as "True", is added unchanged.
                            lHeader.Add((enable == "TRUE" || enable == "FALSE") ? enable.ToLower() : enable);
                            lHeader.Add(dbDoc.ConnectionItem ?? "");
                            // Write maps to the write option and Read to the read option.
                            // Every other action maps to read/write.
                            lHeader.Add(action == Actions.Write ? StringTable.VXL_OPCDA_DB_WriteOption : action == Actions.Read ? StringTable.VXL_OPCDA_DB_ReadOption : StringTable.VXL_OPCDA_DB_ReadWriteOption);
                            // Retry interval and timeout are added as plain ToString() text after
                            // the enable flag, connection item and action, giving five entries for
                            // a database document.
                            lHeader.Add(dbDoc.RetryInterval.ToString());
                            lHeader.Add(dbDoc.TimeOut.ToString());
                        }
                        else if (serverType == ServerType.Driver)
                        {
                            DriverDocument driverDoc = doc as DriverDocument;
                            string isEnabled = driverDoc.Enable;
                            lHeader.Add((isEnabled == "TRUE" || isEnabled == "FALSE") ? isEnabled.ToLower() : isEnabled);

                            // Both default to true, so the read and write fields appear unless the
                            // JSON descriptor says otherwise.
                            bool isShowRead = true, isShowWrite = true;

                            Dictionary<string, string> docProperties = new Dictionary<string, string> { };

                            // Names are uppercased and trimmed to build the lookup; two properties
                            // that differ only in case or surrounding spaces make Add throw, and
                            // the catch then returns an empty list.
                            foreach (DriverDocumentProperty docProp in driverDoc.PropsDocument)
                            {
                                docProperties.Add(docProp.Name.ToUpper().Trim(), docProp.Value);
                            }

                            // The JSON descriptor of the driver gives the configuration items, and
                            // their enumeration order fixes the order of the header entries that
                            // follow the enable flag.
                            var jObjDoc = JsonHelper.GetJsonDoc(driverDoc.FullName);
                            var configurationItems = JsonHelper.GetDocProperties(jObjDoc);

                            foreach (var configurationItem in configurationItems)
                            {
                                var itemName = configurationItem.Name;

                                // With no document properties no configuration values are added.
                                // Items named "help" or "?", or with a "button" component, are
                                // skipped. Because && binds tighter than ||, an item with an empty
                                // name is always added, even a button.
                                if (docProperties.Count > 0)
                                {
                                    // Si no es un botón de ayuda o la propiedad es de tipo botón, se agrega a la lista de propiedades
                                    // Validando si cuenta con un parámetro para la visibilidad de la propiedad
                                    if (string.IsNullOrEmpty(itemName) ||
                                        itemName.ToLower().Trim() != "help" &&
                                        itemName.ToLower().Trim() != "?" &&
                                        configurationItem.Component != "button")
                                    {
                                        // A visibility dependency names another item and the
                                        // values for which this item is shown.
                                        var (dependencyName, dependencyValues) = configurationItem.VisibleDepedency;
                                        if (dependencyName != null && dependencyValues != null)
                                        {
                                            var dependencyItem = configurationItems.FirstOrDefault(item => item.Name == dependencyName);
                                            // For example, a dependency ("mode", ["tcp"]) with
                                            // mode currently "rtu" skips the item. If the named
                                            // item is not found among the configuration items, the
                                            // item is added anyway.
                                            if (dependencyItem != null && !dependencyValues.Contains(GetConfigurationValue(docProperties, dependencyItem)))
                                                continue;
                                        }
                                        lHeader.Add(GetConfigurationValue(docProperties, configurationItem));
                                    }
                                }
                            }

                            // Subscribe items are added only when the descriptor has
                            // subscribeItems set to a value that parses as true; a missing or
                            // unparseable flag adds nothing.
                            object isProp = jObjDoc.GetValue("subscribeItems", StringComparison.CurrentCultureIgnoreCase);
                            // Si el valor de subscribeItems es true y lo pudimos convertir, se agrega el valor del documento
                            if (isProp is not null && bool.TryParse(isProp.ToString(), out b) && b)
                                lHeader.Add(driverDoc.SubscribeItems.ToLower().Trim());

                            // A missing "read" object or a missing or empty "show" leaves
                            // isShowRead true. A non-empty value that does not parse, such as
                            // "yes", sets it to false, because bool.TryParse writes false when it
                            // fails.
                            if (jObjDoc.GetValue("read", StringComparison.CurrentCultureIgnoreCase) is JObject read)
                            {
                                string? isRead = null;
                                JValue? show = read.GetValue("show", StringComparison.CurrentCultureIgnoreCase) as JValue;
                                if (show != null)
                                    isRead = show.Value != null ? show.Value.ToString() : "";
                                if (!string.IsNullOrEmpty(isRead))
                                    bool.TryParse(isRead, out isShowRead);
                            }

                            // Same rules as for "read": only a parseable "show" or a non-empty
                            // unparseable one changes isShowWrite.
                            if (jObjDoc.GetValue("write", StringComparison.CurrentCultureIgnoreCase) is JObject write)
                            {
                                string? isWrite = null;
                                JValue? show = write.GetValue("show", StringComparison.CurrentCultureIgnoreCase) as JValue;
                                if (show != null)
                                    isWrite = show.Value != null ? show.Value.ToString() : "";
                                if (!string.IsNullOrEmpty(isWrite))
                                    bool.TryParse(isWrite, out isShowWrite);
                            }

                            // Four read entries: trigger flag, trigger name, refresh flag and
                            // refresh time, with the flags lowercased.
                            if (isShowRead)
                            {
                                lHeader.Add(driverDoc.IsTriggerRead.ToString().ToLower());
                                lHeader.Add(driverDoc.TriggerRead);
                                lHeader.Add(driverDoc.IsRefreshTimeRead.ToString().ToLower());
                                lHeader.Add(driverDoc.RefreshTime.ToString());
                            }
                            // Write entries are left out for the Modbus-FC23 display name even
                            // when the descriptor shows them.
                            if (isShowWrite && type != "Modbus-FC23")
                            {
                                lHeader.Add(driverDoc.IsTriggerWrite.ToString().ToLower());
                                lHeader.Add(driverDoc.TriggerWrite);
                                lHeader.Add(driverDoc.IsTagChanged.ToString().ToLower());
                            }
                        }
                        else if (serverType == ServerType.OpcUA)
                        {
                            // OPC UA documents build their own list, which replaces the empty one.
                            lHeader = (doc as OPCUADocument).GetHeaderDataList();
                        }

                        msg = string.Format(StringTable.SVDriver_GetHeader_Debug, docPath);
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Debug, RuntimeSource.Driver, msg);
                        return lHeader;
                }
            }
            catch (Exception ex)
            {
                // Partial results are discarded so that an exception always yields an empty list.
                if (lHeader.Count > 0)
                    lHeader.Clear();
                msg = string.Format(StringTable.SVDriver_Exception, "SVDrivers.GetDriverHeader", ex.Message);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Driver, msg);
                return lHeader;
            }
        }

        /// <summary>
        /// Metodo que actualiza los valores de los headers de un documento DTP
        /// Devuelve 0: Ok - 1: Excepcion - 2: Con warnings - 3: Documento no encontrado
        /// </summary>
        /// <param name="docName">Nombre de documento DTP a actualizar</param>
        /// <param name="type">Tipo de DTP(s)</param>
        /// <param name="dic">Diccionario con los valores que se deben de actualizar</param>
        /// <param name="setChannelDrivers">Parametro para indicar si se actualiza el channel </param>
        public static int SetDriverHeaders(string docName, string type, Dictionary<string, string> dic, bool setChannelDrivers)
        {
            string msg;
            try
            {
                // Any of these makes the call fail with code 1 before any document is touched.
                if (string.IsNullOrEmpty(docName) || dic == null || dic.Count == 0)
                {
                    msg = string.Format(StringTable.SVDriver_InvalidParameter, "SVDrivers.SetDriverHeaders");
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Driver, msg);
                    return 1;
                }

                NormalizePathSeparators(ref docName);

                var serverType = GetDriverServerType(type);
                // The editor matching the server type is later used to open the channel document
                // and to find sibling device files by its extension.
                AbstractEditor? driverEditor = null;
                switch (serverType)
                {
                    case ServerType.Database:
                        driverEditor = new DBEditor();
                        break;
                    case ServerType.OpcUA:
                        driverEditor = new OPCUAEditor();
                        break;
                    case ServerType.Driver:
                        driverEditor = new DriverEditor();
                        // Se mapea el nombre del servidor enumerado por el nombre de driver correspondiente
                        string newDriverType = GetDriverTypeDisplayName(type, out JObject jKeys);

                        if (string.IsNullOrEmpty(newDriverType))
                        {
                            msg = string.Format(StringTable.SVDriver_No_Type, "SVDrivers.SetDriverHeaders", type);
                            RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Driver, msg);
                            return 1;
                        }

                        type = newDriverType;
                        break;
                    case ServerType.OpcHDA:
                        msg = string.Format(StringTable.SVDriver_SetHeader_InvalidFunctionality, "OPC HDA Client");
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Driver, msg);
                        return 1;
                    default:
                        msg = string.Format(StringTable.SVDriver_InvalidParameter, "SVDrivers.SetDriverHeaders");
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Driver, msg);
                        return 1;
                }

                // Unlike GetDriverHeader, the channel-aware path and document lookups are used
                // here; docPath also serves as the current file to skip during propagation.
                string docPath = GetChannelFilePath(docName, type);

                AbstractDocument? doc = GetAbstractChannelDriverDocument(docName, type);
                if (doc == null)
                {
                    msg = string.Format(StringTable.SVDriver_DocumentNotFound, "SVDrivers.SetDriverHeaders", docPath);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Driver, msg);
                    return 3;
                }

                IDocument? driver = null;

                // Only documents that act as a device of a channel can name a channel file; the
                // channel is opened only if that file exists on disk.
                if (doc is IDriverAsDeviceDocument driverDoc)
                {
                    string driverPath = driverDoc.GetChannelName(true);
                    if (File.Exists(driverPath) && driverEditor != null)
                        driver = driverEditor.CreateDocument(driverPath);
                }

                // A missing channel returns 3 even though the device document itself was found.
                if (driver == null)
                {
                    msg = string.Format(StringTable.SVDrivers_SetDriverHeaders_Error_ChannelNotFound, "SVDrivers.SetDriverHeaders", docPath);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Driver, msg);
                    return 3;
                }

                int invalidCount = 0, validCount = 0;
                // For example, three keys with one rejected by the device document give validCount
                // 2 and invalidCount 1, so the changes are saved and 2 is returned.
                foreach (var (key, value) in dic)
                {
                    bool res = doc.UpdateDocProperty(key, value);

                    // Se realiza sincroización de driver con la propiedad que se guarda en el documento principal.
                    if (setChannelDrivers)
                    {
                        // The channel copy is updated for every key, and its result is ignored;
                        // only the device document's result is counted.
                        driver.UpdateDocProperty(key, value);
                    }

                    if (res)
                        validCount++;
                    else
                    {
                        invalidCount++;
                        msg = string.Format(StringTable.SVDriver_InvalidProperty, "SVDrivers.SetDriverHeaders", key, type);
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.Driver, msg);
                    }
                }

                // If every key is rejected nothing is saved and no event fires.
                if (validCount > 0)
                {
                    // The channel is saved before the device document.
                    if (setChannelDrivers)
                        driver.Save();
                    doc.Save();

                    if (setChannelDrivers && driver != null && driverEditor != null)
                    {
                        // Only whether this stays null matters below; the file search itself runs
                        // under driver.Folder.
                        string folderChannelPath = null;
                        if (serverType == ServerType.Driver)
                            folderChannelPath = Path.Combine(Paths.DriverPath, type + Path.DirectorySeparatorChar);
                        else if (serverType == ServerType.OpcUA)
                            folderChannelPath = Paths.OPCUAClientPath;
                        else if (serverType == ServerType.OpcDA)
                            folderChannelPath = Paths.OPCDAClientPath;

                        if (folderChannelPath != null)
                        {
                            // Every file with the editor's extension anywhere under the channel's
                            // folder, subfolders included, is treated as a device to update.
                            var configFilesOfFolder = Directory.GetFiles(driver.Folder, "*." + driverEditor.Extention, SearchOption.AllDirectories);
                            foreach (var file in configFilesOfFolder)
                            {
                                // The file just updated is skipped by exact string comparison.
                                // Each recursive call passes false, so it updates only that device
                                // and does not fan out again.
                                if (file == docPath)
                                    continue;
                                // Each device is passed by its full path, which names the device
                                // file itself. The return codes of these calls are not checked.
                                SetDriverHeaders(file, type, dic, false);
                            }
                        }
                    }

                    // Subscribers get the document's file name, the type (the display name for
                    // drivers) and the same dictionary that was applied.
                    string UDA = GetDocumentFileName(doc);
                    UpdateDocumentPropertyEvent?.Invoke(UDA, type, dic);
                }

                // Any rejected key makes the result 2, even when other keys were saved.
                if (invalidCount > 0)
                {
                    msg = string.Format(StringTable.SVDriver_SetHeader_InvalidProperty_Debug, docPath);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Debug, RuntimeSource.Driver, msg);
                    return 2;
                }

                msg = string.Format(StringTable.SVDriver_SetHeader_Debug, docPath, type);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Debug, RuntimeSource.Driver, msg);
                return 0;
            }
            catch (Exception ex)
            {
                msg = string.Format(StringTable.SVDriver_Exception, "SVDrivers.SetDriverHeaders", ex.Message);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Driver, msg);
                return 1;
            }
        }
        #endregion Public Methods
    }
}
