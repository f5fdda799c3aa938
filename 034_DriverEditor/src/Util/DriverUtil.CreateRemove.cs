/*
 * Creates and removes driver configuration. RemoveTags clears the communication address of runtime
 * tags that are bound to one driver document, then saves the top-level tag managers that own them.
 * Create first calls CreateChannelDocument to open or create the channel document. It then builds
 * a new document of the kind chosen by the server type, checks that the channel fits, copies the
 * configuration values into both documents and saves them. Both public methods turn a Driver type
 * into its resolved name from JSON, reject OPC HDA, and report each failure by logging a message
 * and returning false, with exceptions caught the same way.
 */
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using DatabaseEditor;
using DriverEditor.Objects.Properties;
using Editors;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using Kernel.Messages;
using Kernel.Tag;
using Newtonsoft.Json.Linq;
using OPCDAClientEditor;
using OPCUAClientEditor;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace DriverEditor.Util
{
    public abstract partial class DriverUtil
    {
        /// <summary>
        /// Returns true only when at least one tag passed every check and had a top-level tag
        /// manager that was saved. Returns false when no tag qualifies, even if a tag without a
        /// parent had its address cleared.
        /// </summary>
        public static bool RemoveTags(string driverName, string type, List<string> tags)
        {
            string msg;

            try
            {
                // A null entry inside a non-empty list is not rejected here. The loop below logs
                // it and skips it.
                if (string.IsNullOrEmpty(driverName) || tags == null || tags.Count == 0)
                {
                    msg = string.Format(StringTable.SVDriver_InvalidParameter, "SVDrivers.RemoveTags");
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.System, msg);
                    return false;
                }

                // Separators are normalized before driverName is used to build the document path
                // and to look up the document.
                NormalizePathSeparators(ref driverName);

                ServerType serverType = GetDriverServerType(type);
                switch (serverType)
                {
                    case ServerType.Driver:
                        // A Driver type is only an identifier that has to resolve through the JSON
                        // description. An empty result means the type is unknown. The JSON object
                        // itself is not needed for removal.
                        string tmp = GetDriverNameFromJson(type, out JObject _);
                        if (string.IsNullOrEmpty(tmp))
                        {
                            msg = string.Format(StringTable.SVDriver_No_Type, "SVDrivers.RemoveTags", type);
                            RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.System, msg);
                            return false;
                        }

                        type = tmp;
                        // Jumps to the shared handling with the resolved type name. serverType
                        // stays Driver, so tags are matched against the server name "Driver" and
                        // not "OpcDA".
                        goto case ServerType.OpcDA;
                    case ServerType.OpcHDA:
                        msg = string.Format(StringTable.SVDriver_RemoveTags_InvalidFunctionality, "OPC HDA Client");
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.System, msg);
                        return false;
                    case ServerType.OpcDA:
                    case ServerType.OpcUA:
                    case ServerType.Database:
                        // The path is used only in log messages. The document is loaded
                        // separately, and a null document means it could not be found.
                        string driverDocPath = GetDriverFilePath(driverName, type);
                        AbstractDocument driverDoc = GetAbstractDriverDocument(driverName, type);
                        if (driverDoc == null)
                        {
                            msg = string.Format(StringTable.SVDriver_DocumentNotFound, "SVDrivers.RemoveTags", driverDocPath);
                            RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.System, msg);
                            return false;
                        }

                        // The document's file name is the group name that a tag must belong to
                        // before this driver may unbind it.
                        string serverItemIdName = GetDocumentFileName(driverDoc);
                        List<TagManager> tagManagers = new List<TagManager>();

                        foreach (string tagName in tags)
                        {
                            // Null names are skipped instead of being looked up. A lookup result
                            // that is not an ITag becomes null and is reported the same way as a
                            // missing tag.
                            ITag tag = (tagName == null ? null : TagManager.GetRuntimeTagFromTagName(tagName)) as ITag;
                            if (tag == null || TagManager.IsDummyTag(tag))
                            {
                                msg = string.Format(StringTable.SVDriver_RemoveTags_NoTag, tagName, driverName);
                                RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.System, msg);
                                continue;
                            }

                            // 检查是否相同的通讯方式通讯
                            string tagCommServer = tag.CommUri.Server;
                            bool isCorrectItemName = IsTagGroupMatch(tag, serverItemIdName);
                            // The comparison ignores case: with serverType OpcUA, a tag whose
                            // server is "opcua" and whose group matches is accepted. A tag on
                            // another server, or in another group of the same server, is left
                            // alone.
                            if (tagCommServer.ToUpper() != serverType.ToString().ToUpper() || !isCorrectItemName)
                            {
                                // The log message tells apart a tag with no communication
                                // configured from a tag that belongs to a different driver or
                                // group.
                                if (string.IsNullOrEmpty(tagCommServer) || tagCommServer.ToUpper() == ServerType.None.ToString().ToUpper())
                                {
                                    msg = string.Format(StringTable.SVDriver_RemoveTags_TagCommNotConfig, tagName, driverName);
                                }
                                else
                                {
                                    msg = string.Format(StringTable.SVDriver_RemoveTags_TagCommAlreadyConfig, tagName, driverName);
                                }

                                RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.System, msg);
                                continue;
                            }

                            // 全部删除ItemId.
                            CommURI commURI = new CommURI("");
                            // Assigning the Uri of an empty CommURI removes the tag's item
                            // binding. The change is persisted only when the root manager is saved
                            // after the loop.
                            tag.Comm.Value = commURI.Uri;

                            // 标签实体类
                            TagManager? entityClass = tag.GetParent();
                            // Climbs to the topmost parent so that each entity class is collected
                            // once, however deeply its tags are nested. The Contains check keeps
                            // the list free of duplicates.
                            while (entityClass != null && entityClass.GetParent() != null)
                            {
                                entityClass = entityClass.GetParent();
                            }

                            if (entityClass != null && !tagManagers.Contains(entityClass))
                            {
                                tagManagers.Add(entityClass);
                            }
                        }

                        // Saving happens after the loop, so a manager that owns many removed tags
                        // is written once. An exception inside the loop means nothing is saved.
                        if (tagManagers.Count > 0)
                        {
                            foreach (TagManager entityClass in tagManagers)
                            {
                                entityClass.Save();
                            }

                            msg = string.Format(StringTable.SVDriver_RemoveTags_Debug, driverDocPath);
                            RuntimeLogger.Log(LogLevel.MessageSeverity.Debug, RuntimeSource.System, msg);
                            return true;
                        }
                        else
                        {
                            // Reached when every tag was missing, a dummy, bound elsewhere, or
                            // without a parent manager.
                            msg = string.Format(StringTable.SVDriver_RemoveTags_NoTagsRemoved, driverDocPath);
                            RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.System, msg);
                            return false;
                        }
                    // Covers None and any other server type that has no removal support.
                    default:
                        msg = string.Format(StringTable.SVDriver_InvalidParameter, "SVDrivers.RemoveTags");
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.System, msg);
                        return false;
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged as a warning instead of propagating, so callers only
                // ever see false.
                msg = string.Format(StringTable.SVDriver_Exception, "SVDrivers.RemoveTags", ex.Message);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.System, msg);
                return false;
            }
        }


        /// <summary>
        /// 下载驱动
        /// </summary>
        /// <param name="channelName"></param>
        /// <param name="docName"></param>
        /// <param name="type"></param>
        /// <param name="configs"></param>
        /// <returns></returns>
        public static bool Create(string channelName, string docName, string type, Dictionary<string, string> configs)
        {
            // Resolves the document and channel names, opens or creates the channel, validates the
            // channel against the requested configuration, then writes the values and saves the
            // channel before the new driver document.
            string msg;
            try
            {
                // An empty channelName is allowed, because a name is generated below. type is not
                // checked here; an unknown type ends in the default case.
                if (string.IsNullOrEmpty(docName) || configs == null)
                {
                    msg = string.Format(StringTable.SVDriver_InvalidParameter, "SVDrivers.Create");
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.System, msg);
                    return false;
                }

                // The case-insensitive copy is used only for lookups when comparing channel
                // settings. If two keys differ only in case, the later one wins. The property
                // updates below still iterate the original dictionary.
                Dictionary<string, string> configsDics = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                foreach (KeyValuePair<string, string> config in configs)
                {
                    configsDics[config.Key] = config.Value;
                }

                NormalizePathSeparators(ref docName);

                // A relative name only needs valid syntax. A rooted path must lie inside the
                // driver directory for this type. The channel is then taken from the path,
                // replacing any channelName passed in, and the extension is dropped:
                // "C:\d\Dev1.drv" becomes "C:\d\Dev1".
                if (!Path.IsPathRooted(docName))
                {
                    if (!IsValidPathSyntax(docName))
                    {
                        msg = string.Format(StringTable.SVDriver_Create_InvalidDocumentName, docName);
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.System, msg);
                        return false;
                    }
                }
                else
                {
                    if (!IsPathWithinDriverDirectory(docName, type))
                    {
                        msg = string.Format(StringTable.SVDriver_Create_InvalidDocumentName, docName);
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.System, msg);
                        return false;
                    }
                    channelName = GetPathSegmentAfter(docName, type);
                    docName = Path.ChangeExtension(docName, null);
                }

                ServerType serverType = GetDriverServerType(type);

                // A name given by the caller must pass the same syntax check as a relative
                // document name. An empty name asks DeviceHelper for the next free channel name of
                // this server type and type.
                if (string.IsNullOrEmpty(channelName))
                {
                    channelName = DeviceHelper.GetNextChannelName(serverType, type);
                }
                else if (!IsValidPathSyntax(channelName))
                {
                    msg = string.Format(StringTable.SVDriver_Create_InvalidDocumentName, channelName);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.System, msg);
                    return false;
                }

                // For a relative name, "Chan1" and "Dev1" give "Chan1\Dev1". For a rooted docName,
                // Path.Combine returns docName unchanged because the second argument is rooted.
                docName = Path.Combine(channelName, docName);

                // 为驱动创建通道文件
                bool newChannel = false;
                // The channel folder of a Driver type is named after the resolved driver name. If
                // resolution fails, the raw type is used here, and the Driver case below then
                // rejects the request.
                string channelType = type;
                if (serverType == ServerType.Driver)
                {
                    string resolvedType = GetDriverNameFromJson(type, out JObject _);
                    if (!string.IsNullOrEmpty(resolvedType))
                    {
                        channelType = resolvedType;
                    }
                }

                // newChannel becomes true only when the .chnl file did not exist yet. It decides
                // whether the compatibility checks below run against an existing channel. The
                // channel folder is created before any of those checks.
                IDocument channelDoc = CreateChannelDocument(channelName, serverType, channelType, configsDics, ref newChannel);

                // win sim 根据驱动类型创建对应的document
                bool isCorrectChannel = true;
                bool existOtherChannel = false;
                AbstractDocument? document;
                switch (serverType)
                {
                    // An existing Database channel that already holds any .db file, in any
                    // subfolder, blocks creation. A channel of this kind holds only one document.
                    case ServerType.Database:
                        document = new DBDocument();
                        if (!newChannel)
                        {
                            string channelFolder = Path.Combine(Paths.DatabasePath, channelName);
                            if (Directory.Exists(channelFolder))
                            {
                                string[] docfileList = Directory.GetFiles(channelFolder, "*.db", SearchOption.AllDirectories);
                                existOtherChannel = docfileList != null && docfileList.Length > 0;
                            }
                        }

                        break;
                    case ServerType.Driver:
                        string driverType = type;
                        // jResult holds the property definitions for the driver. type is replaced
                        // by the resolved name, so the document path and the event below use that
                        // name.
                        string typeTmp = GetDriverNameFromJson(driverType, out JObject jResult);
                        if (string.IsNullOrEmpty(typeTmp))
                        {
                            msg = string.Format(StringTable.SVDriver_No_Type, "SVDrivers.Create", driverType);
                            RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.System, msg);
                            return false;
                        }

                        type = typeTmp;

                        IEnumerable<ConfigurationItem> props = JsonHelper.GetDocProperties(jResult);
                        DriverDocument driverDocument = new DriverDocument
                        {
                            Type = DriverTypes.Other
                        };
                        document = driverDocument;

                        // Each defined property goes into the new document with its default value.
                        // A "checkbox" component becomes a boolean property; any other component
                        // becomes a string. The same property object is also added to the channel
                        // when the channel is new or lacks it.
                        foreach (ConfigurationItem confProp in props)
                        {
                            DriverDocumentProperty prop = new DriverDocumentProperty
                            {
                                Name = confProp.Name,
                                Type = confProp.Component == "checkbox" ? "boolean" : "string",
                                Value = confProp.DefaultValue
                            };
                            driverDocument.PropsDocument.Add(prop);

                            DriverDocument? docDriver = channelDoc as DriverDocument;
                            if (docDriver != null)
                            {
                                DriverDocumentProperty channelDocProp = !newChannel ? docDriver.PropsDocument.FirstOrDefault(t => t.Name == prop.Name) : null;
                                if (channelDocProp == null)
                                {
                                    docDriver.PropsDocument.Add(prop);
                                }
                                else if (channelDocProp.Value != confProp.DefaultValue)
                                {
                                    // An existing channel value that differs from the default must
                                    // equal the requested value. Example: default "9600" and
                                    // channel "19200" pass only if configs holds that key, in any
                                    // case, with "19200".
                                    if (!configsDics.TryGetValue(channelDocProp.Name, out string value) || channelDocProp.Value != value)
                                    {
                                        isCorrectChannel = false;
                                        // Leaves the property loop only, not the switch. The
                                        // mismatch is reported after the switch.
                                        break;
                                    }
                                }
                            }
                        }
                        break;
                    case ServerType.OpcDA:
                        document = new OPCDADocument();
                        if (!newChannel)
                        {
                            string channelFolder = Path.Combine(Paths.OPCDAClientPath, channelName);
                            if (Directory.Exists(channelFolder))
                            {
                                string[] docfileList = Directory.GetFiles(channelFolder, "*.opcdacl", SearchOption.AllDirectories);
                                existOtherChannel = docfileList != null && docfileList.Length > 0;
                            }
                        }

                        break;
                    case ServerType.OpcHDA:
                        msg = string.Format(StringTable.SVDriver_Create_InvalidFunctionality, "OPC HDA Client");
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.System, msg);
                        return false;
                    case ServerType.OpcUA:
                        document = new OPCUADocument();
                        if (!newChannel)
                        {
                            if (channelDoc is OPCUADocument documentOpcua)
                            {
                                // For an existing OPC UA channel, the document itself decides
                                // whether the requested configuration matches its settings.
                                isCorrectChannel = documentOpcua.IsSameChannelConfig(configsDics);
                            }
                        }
                        break;
                    // None and unrecognised values cannot produce a document.
                    case ServerType.None:
                    default:
                        msg = string.Format(StringTable.SVDriver_InvalidParameter, "SVDrivers.Create");
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.System, msg);
                        return false;
                }

                // The message names "Database" or "OPC Client", because only the Database and OPC
                // DA cases set this flag.
                if (existOtherChannel)
                {
                    msg = string.Format(StringTable.Channel_CannotSave_MoreThanOne, serverType == ServerType.Database ? "Database" : "OPC Client");
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.System, msg);
                    return false;
                }

                if (!isCorrectChannel)
                {
                    msg = string.Format(StringTable.SVDrivers_Create_Error_DifferentChannel, channelName, "SVDrivers.Create");
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.System, msg);
                    return false;
                }

                if (document == null)
                {
                    msg = string.Format(StringTable.SVDriver_InvalidParameter, "SVDrivers.Create");
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.System, msg);
                    return false;
                }

                // The path is built from the combined name and the possibly resolved type. An
                // existing file is never overwritten.
                string docPath = GetDriverFilePath(docName, type);
                if (File.Exists(docPath))
                {
                    msg = string.Format(StringTable.SVDriver_Create_DocumentExits, docPath);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.System, msg);
                    return false;
                }

                // Every value is offered to the channel, and the result is ignored. A value the
                // new document rejects is only logged as info and does not stop creation.
                foreach (KeyValuePair<string, string> config in configs)
                {
                    string propName = config.Key;
                    string propValue = config.Value;

                    if (channelDoc != null)
                    {
                        _ = channelDoc.UpdateDocProperty(propName, propValue);
                    }

                    if (!document.UpdateDocProperty(propName, propValue))
                    {
                        msg = string.Format(StringTable.SVDriver_InvalidProperty, "SVDrivers.Create", propName, type);
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.System, msg);
                    }
                }

                if (channelDoc != null)
                {
                    // The channel is saved before the driver document. If a later step throws, the
                    // channel changes are already on disk.
                    channelDoc.Save();
                }

                // The editor is chosen by indexing editors with the numeric value of serverType.
                document.Editor = editors[(int)serverType];
                document.Path = docPath;

                // SaveAs gets only the file name without its extension. The target folder is
                // created first because docPath may point into a folder that does not exist yet.
                string driverDocName = Path.GetFileName(docName);
                string folderPath = Path.GetDirectoryName(document.Path);
                if (!Directory.Exists(folderPath))
                {
                    Directory.CreateDirectory(folderPath);
                }

                document.SaveAs(driverDocName);

                // Subscribers are notified after the save, with the combined document name and the
                // resolved type. Without subscribers the call is skipped.
                InitDriverEvent?.Invoke(docName, type);
                msg = string.Format(StringTable.SVDriver_Create_Debug, docPath, docName);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Debug, RuntimeSource.System, msg);
                return true;
            }
            catch (Exception ex)
            {
                msg = string.Format(StringTable.SVDriver_Exception, "SVDrivers.Create", ex.Message);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.System, msg);
                return false;
            }
        }

        /// <param name="channelName"></param>
        /// <param name="serverType"></param>
        /// <param name="driverType"></param>
        /// <param name="configurations"></param>
        /// <param name="newChannel"></param>
        /// <returns></returns>
        public static IDocument CreateChannelDocument(string channelName, ServerType serverType, string driverType,
            Dictionary<string, string> configurations, ref bool newChannel)
        {
            // Chooses the editor and folder by server type. OPC HDA, None and Driver all fall to
            // the default branch, which nests the folder under driverType inside the driver path.
            IDocument document = null;
            AbstractEditor editor = null;
            string driverChannelFolder;

            switch (serverType)
            {
                case ServerType.Database:
                    editor = new DBEditor();
                    driverChannelFolder = Path.Combine(Paths.DatabasePath, channelName);
                    break;
                case ServerType.OpcDA:
                    editor = new OPCDAEditor();
                    driverChannelFolder = Path.Combine(Paths.OPCDAClientPath, channelName);
                    break;
                case ServerType.OpcUA:
                    editor = new OPCUAEditor();
                    driverChannelFolder = Path.Combine(Paths.OPCUAClientPath, channelName);
                    break;
                case ServerType.Driver:
                default:
                    editor = new DriverEditor();
                    string folderName = Path.Combine(driverType, channelName);
                    driverChannelFolder = Path.Combine(Paths.DriverPath, folderName);
                    break;
            }

            // Creating the folder first lets the editor write the channel file below.
            if (!Directory.Exists(driverChannelFolder))
            {
                _ = Directory.CreateDirectory(driverChannelFolder);
            }

            // The channel file is "<channelName>.chnl" inside its own folder. With OpcUA and
            // "Chan1" it is OPCUAClientPath/Chan1/Chan1.chnl.
            string driverChannelPath = Path.Combine(driverChannelFolder, channelName + ".chnl");
            if (File.Exists(driverChannelPath))
            {
                document = editor.CreateDocument(driverChannelPath);
            }
            else
            {
                // A missing channel file is first created as a device document and then opened
                // like an existing one. newChannel is only ever set to true here, so callers must
                // start it as false.
                editor.CreateDeviceDocument(driverChannelPath, null);
                document = editor.CreateDocument(driverChannelPath);
                newChannel = true;
            }

            return document;
        }
    }
}
