/*
 * Removes tags from a driver, Database or OPC UA document, and creates such a document inside a
 * channel. RemoveTags clears the communication binding of each matching tag and then saves the
 * topmost ancestor of each changed tag once. Create first makes sure the channel exists through
 * CreateChannelDocument. It then checks that the new document's settings agree with those already
 * stored on the channel, applies the given configs to both documents, saves the channel and writes
 * the new document to disk. Both public methods log each failure and return false rather than
 * throw.
 */
using Kernel.Helpers.Drivers;
using DriverEditor;
using Kernel.Tag;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
namespace DriverEditor.Util
{
  
  public abstract partial class DriverUtil
  {
        /// <summary>
        /// Returns true only when at least one changed tag has a topmost ancestor that was saved.
        /// Unknown tags, dummy tags and tags bound to another server or group are logged as errors
        /// and skipped, so the method can succeed even when only some of the names were processed.
        /// </summary>
        public static bool RemoveTags(string driverName, string type, List<string> tags)
        {
            string keyWord;
            try
            {
                // A null or empty tag list is rejected before any lookup, so the later loop always
                // has at least one name to process.
                if (string.IsNullOrEmpty(driverName) || tags == null || tags.Count == 0)
                {
                    keyWord = string.Format(ConfigSuite.Internationalization.StringTable.SVDriver_InvalidParameter, "SVDrivers.RemoveTags");
                    ConfigSuite.ProjectSettings.LogLevel.MessageSeverity messageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Warning;
                    Kernel.Helpers.RuntimeLogger.Log(messageSeverity, Kernel.Messages.RuntimeSource.Driver, keyWord);
                    return false;
                }

                // Runs before any path is built, so GetDriverFilePath and
                // GetAbstractDriverDocument receive the normalized name.
                NormalizePathSeparators(ref driverName);
                Kernel.Helpers.ServerType driverType = GetDriverServerType(type);
                // Only Driver, Database and OpcUA reach the removal logic. None, any unlisted
                // value and OpcHDA each log a warning and return false.
                switch (driverType)
                {
                    case Kernel.Helpers.ServerType.None:
                    default:
                        keyWord = string.Format(ConfigSuite.Internationalization.StringTable.SVDriver_InvalidParameter, "SVDrivers.RemoveTags");
                        Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Warning, Kernel.Messages.RuntimeSource.Driver, keyWord);
                        return false;
                    case Kernel.Helpers.ServerType.OpcHDA:
                        keyWord = string.Format(ConfigSuite.Internationalization.StringTable.SVDriver_RemoveTags_InvalidFunctionality, "OPC HDA Client");
                        Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Warning, Kernel.Messages.RuntimeSource.Driver, keyWord);
                        return false;
                    case Kernel.Helpers.ServerType.Driver:
                    case Kernel.Helpers.ServerType.Database:
                    case Kernel.Helpers.ServerType.OpcUA:
                        {
                            // For Driver, the raw type is replaced by its resolved display name,
                            // so the file path and document lookup below use that name rather than
                            // the caller's text.
                            if (driverType == Kernel.Helpers.ServerType.Driver)
                            {
                                string currentType = GetDriverTypeDisplayName(type, out JObject _);
                                if (string.IsNullOrEmpty(currentType))
                                {
                                    keyWord = string.Format(ConfigSuite.Internationalization.StringTable.SVDriver_No_Type, "SVDrivers.RemoveTags", type);
                                    Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Warning, Kernel.Messages.RuntimeSource.Driver, keyWord);
                                    return false;
                                }

                                type = currentType;
                            }

                            string driverFilePath = GetDriverFilePath(driverName, type);
                            Editors.AbstractDocument doc = GetAbstractDriverDocument(driverName, type);
                            if (doc == null)
                            {
                                keyWord = string.Format(ConfigSuite.Internationalization.StringTable.SVDriver_DocumentNotFound, "SVDrivers.RemoveTags", driverFilePath);
                                Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Warning, Kernel.Messages.RuntimeSource.Driver, keyWord);
                                return false;
                            }

                            // This relative path of the loaded document is passed to
                            // IsSameTagGroup, so only tags belonging to this document's group are
                            // unbound.
                            string serverType = GetDocumentRelativePath(doc);
                            // Collects distinct topmost ancestors so that each one is saved once,
                            // however many of the removed tags sit beneath it.
                            List<TagManager> parentTags = new List<TagManager>();
                            foreach (string tagName in tags)
                            {
                                // A null entry in the list skips the lookup and falls into the "no
                                // tag" branch below, rather than throwing.
                                ITag tag = (tagName == null ? null : TagManager.GetRuntimeTagFromTagName(tagName)) as ITag;
                                if (tag == null || TagManager.IsDummyTag(tag))
                                {
                                    keyWord = string.Format(ConfigSuite.Internationalization.StringTable.SVDriver_RemoveTags_NoTag, tagName, driverName);
                                    Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Driver, keyWord);
                                    continue;
                                }

                                string tagCommServer = tag.CommUri.Server;
                                bool tagCommType = IsSameTagGroup(tag, serverType);
                                // The tag's server name must equal the server type's enum name,
                                // compared case-insensitively. For example, "opcua" matches
                                // ServerType.OpcUA. The tag must also belong to the same group;
                                // otherwise the tag is left unchanged.
                                if (string.IsNullOrEmpty(tagCommServer) || tagCommServer.ToUpper() != driverType.ToString().ToUpper() || !tagCommType)
                                {
                                    // Picks the message: an empty or "None" server means the tag
                                    // was never bound, while any other value means it is bound to
                                    // a different server or group.
                                    if (string.IsNullOrEmpty(tagCommServer) || tagCommServer.ToUpper() == Kernel.Helpers.ServerType.None.ToString().ToUpper())
                                    {
                                        keyWord = string.Format(ConfigSuite.Internationalization.StringTable.SVDriver_RemoveTags_TagCommNotConfig, tagName, driverName);
                                    }
                                    else
                                    {
                                        keyWord = string.Format(ConfigSuite.Internationalization.StringTable.SVDriver_RemoveTags_TagCommAlreadyConfig, tagName, driverName);
                                    }
                                    Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Driver, keyWord);
                                    continue;
                                }

                                // Unbinds the tag by assigning the URI built from an empty string
                                // to its Comm value.
                                Kernel.Helpers.CommURI commURI = new Kernel.Helpers.CommURI(string.Empty);
                                tag.Comm.Value = commURI.Uri;
                                TagManager parentTag = tag.GetParent();
                                TagManager savingTag = null;
                                // Walks up the parent chain and keeps the last node whose own
                                // parent is null, that is, the root. A tag with no parent leaves
                                // savingTag null, so its cleared binding is not saved here.
                                while (parentTag != null)
                                {
                                    if (parentTag.GetParent() == null)
                                    {
                                        savingTag = parentTag;
                                    }

                                    parentTag = parentTag.GetParent();
                                }

                                // Contains prevents duplicates. For example, two tags under the
                                // same root R add R once, and R is saved once.
                                if (savingTag != null && !parentTags.Contains(savingTag))
                                {
                                    parentTags.Add(savingTag);
                                }
                            }

                            // If every tag was skipped or had no parent, nothing is saved and the
                            // method reports that no tags were removed.
                            if (parentTags.Count > 0)
                            {
                                foreach (TagManager parentTag in parentTags)
                                {
                                    parentTag.Save();
                                }

                                keyWord = string.Format(ConfigSuite.Internationalization.StringTable.SVDriver_RemoveTags_Debug, driverFilePath);
                                Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Debug, Kernel.Messages.RuntimeSource.Driver, keyWord);
                                return true;
                            }
                            else
                            {
                                keyWord = string.Format(ConfigSuite.Internationalization.StringTable.SVDriver_RemoveTags_NoTagsRemoved, driverFilePath);
                                Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Warning, Kernel.Messages.RuntimeSource.Driver, keyWord);
                                return false;
                            }
                        }
                }
            }
            catch (Exception e)
            {
                // Any exception thrown during lookup, unbinding or saving is turned into a logged
                // warning and a false result. Roots saved before the exception stay saved.
                keyWord = string.Format(ConfigSuite.Internationalization.StringTable.SVDriver_Exception, "SVDrivers.RemoveTags", e.Message);
                Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Warning, Kernel.Messages.RuntimeSource.Driver, keyWord);
                return false;
            }
        }
        
        /// <summary>
        /// Returns true only after the channel document is saved and the new document is written
        /// with SaveAs. An empty configs dictionary is accepted; only a null one is rejected.
        /// </summary>
        public static bool Create(string channelName, string docName, string type, Dictionary<string, string> configs)
        {
            string keyWord;
            try
            {
                if (string.IsNullOrEmpty(docName) || configs == null)
                {
                    keyWord = string.Format(ConfigSuite.Internationalization.StringTable.SVDriver_InvalidParameter, "SVDrivers.Create");
                    Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Warning, Kernel.Messages.RuntimeSource.Driver, keyWord);
                    return false;
                }
                // This case-insensitive copy is used for the channel comparisons below, while the
                // property-applying loop near the end iterates the original configs.
                Dictionary<string, string> parameters = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                foreach (var item in configs)
                {
                    parameters[item.Key] = item.Value;
                }
                NormalizePathSeparators(ref docName);
                // A relative docName is only checked with IsValidPath. A rooted path must match
                // the driver type, and it then supplies the channel name, which overrides the
                // channelName argument.
                if (!Path.IsPathRooted(docName))
                {
                    if (!IsValidPath(docName))
                    {
                        keyWord = string.Format(ConfigSuite.Internationalization.StringTable.SVDriver_Create_InvalidDocumentName, docName);
                        Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Warning, Kernel.Messages.RuntimeSource.Driver, keyWord);
                        return false;
                    }
                }
                else
                {
                    if (!IsValidDriverPath(docName, type))
                    {
                        keyWord = string.Format(ConfigSuite.Internationalization.StringTable.SVDriver_Create_InvalidDocumentName, docName);
                        Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Warning, Kernel.Messages.RuntimeSource.Driver, keyWord);
                        return false;
                    }
                    channelName = GetSegmentAfter(docName, type);
                    // The extension is stripped so the name can be combined with the channel and
                    // passed to GetDriverFilePath like a relative name.
                    docName = Path.ChangeExtension(docName, null);
                }

                Kernel.Helpers.ServerType driverType = GetDriverServerType(type);
                // An empty channel name is filled in by DeviceHelper.GetNextChannelName. A given
                // name must pass the same path check as the document name.
                if (string.IsNullOrEmpty(channelName))
                {
                    channelName = DeviceHelper.GetNextChannelName(driverType, type);
                }
                else if (!IsValidPath(channelName))
                {
                    keyWord = string.Format(ConfigSuite.Internationalization.StringTable.SVDriver_Create_InvalidDocumentName, channelName);
                    Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Warning, Kernel.Messages.RuntimeSource.Driver, keyWord);
                    return false;
                }

                // The document name becomes channel-qualified. For example, channel "Ch1" and
                // docName "Dev1" give "Ch1" combined with "Dev1". This value is used for the file
                // path and the init event.
                docName = Path.Combine(channelName, docName);
                bool param = false;
                string channelType = type;
                // The channel folder for a Driver is keyed by the resolved display name. If
                // resolution fails, the raw type is kept here, and the Driver case below rejects
                // the call.
                if (driverType == Kernel.Helpers.ServerType.Driver)
                {
                    string resolvedType = GetDriverTypeDisplayName(type, out JObject _);
                    if (!string.IsNullOrEmpty(resolvedType))
                    {
                        channelType = resolvedType;
                    }
                }

                // This runs before the type switch, so the channel folder, and a new .chnl file if
                // one was missing, are created even when a later check returns false. param
                // becomes true only when the channel was newly created.
                Editors.IDocument channelDoc = CreateChannelDocument(channelName, driverType, channelType, parameters, ref param);
                bool isSameConfig = true;
                bool hasDatabase = false;
                Editors.AbstractDocument doc;
                switch (driverType)
                {
                    case Kernel.Helpers.ServerType.None:
                    default:
                        keyWord = string.Format(ConfigSuite.Internationalization.StringTable.SVDriver_InvalidParameter, "SVDrivers.Create");
                        Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Warning, Kernel.Messages.RuntimeSource.Driver, keyWord);
                        return false;
                    case Kernel.Helpers.ServerType.Database:
                        doc = new DatabaseEditor.DBDocument();
                        // An existing Database channel is rejected if any .db file exists anywhere
                        // under its folder. A newly created channel skips this check.
                        if (!param)
                        {
                            string channelPath = Path.Combine(Kernel.Helpers.Paths.DatabasePath, channelName);
                            if (Directory.Exists(channelPath))
                            {
                                string[] files = Directory.GetFiles(channelPath, "*.db", SearchOption.AllDirectories);
                                hasDatabase = files != null && files.Length > 0;
                            }
                        }
                        break;
                    case Kernel.Helpers.ServerType.OpcHDA:
                        keyWord = string.Format(ConfigSuite.Internationalization.StringTable.SVDriver_Create_InvalidFunctionality, "OPC HDA Client");
                        Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Warning, Kernel.Messages.RuntimeSource.Driver, keyWord);
                        return false;
                    case Kernel.Helpers.ServerType.OpcUA:
                        doc = new OPCUAClientEditor.OPCUADocument();
                        // For an existing OPC UA channel, the given parameters must agree with the
                        // stored channel configuration, or creation is refused below.
                        if (!param && channelDoc is OPCUAClientEditor.OPCUADocument channelCom2)
                        {
                            isSameConfig = channelCom2.IsSameChannelConfig(parameters);
                        }
                        break;
                    case Kernel.Helpers.ServerType.Driver:
                        string currentType = GetDriverTypeDisplayName(type, out JObject jType);
                        if (string.IsNullOrEmpty(currentType))
                        {
                            keyWord = string.Format(ConfigSuite.Internationalization.StringTable.SVDriver_No_Type, "SVDrivers.Create", type);
                            Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Warning, Kernel.Messages.RuntimeSource.Driver, keyWord);
                            return false;
                        }

                        type = currentType;
                        // Each property described by the driver type's JSON is added to the new
                        // document with its default value. A "checkbox" component maps to a
                        // boolean type and any other component maps to a string type.
                        DriverDocument driverDocSet = new DriverDocument() { Type = Kernel.Helpers.DriverTypes.Other };
                        doc = driverDocSet;
                        var docProperties = JsonHelper.GetDocProperties(jType);
                        foreach (ConfigurationItem prop in docProperties)
                        {
                            Objects.Properties.DriverDocumentProperty documentProperty = new Objects.Properties.DriverDocumentProperty()
                            {
                                Name = prop.Name,
                                Type = prop.Component == "checkbox" ? "boolean" : "string",
                                Value = prop.DefaultValue
                            };
                            driverDocSet.PropsDocument.Add(documentProperty);

                            // The same property object is also added to the channel when the
                            // channel is new or lacks that property. An existing channel property
                            // counts as a conflict only if its value differs from the default and
                            // from the caller's value for that name.
                            if (channelDoc is DriverDocument driverDocCro)
                            {
                                Objects.Properties.DriverDocumentProperty channelDocument = param ? null : driverDocCro.PropsDocument.FirstOrDefault((x) => x.Name == prop.Name);
                                if (channelDocument == null)
                                {
                                    driverDocCro.PropsDocument.Add(documentProperty);
                                    continue;
                                }
                                else if (channelDocument.Value != prop.DefaultValue && (!parameters.TryGetValue(prop.Name, out var configValue) || channelDocument.Value != configValue))
                                {
                                    isSameConfig = false;
                                    break;
                                }
                            }
                        }

                        break;
                }

                // hasDatabase can only be set in the Database case, so the message always names
                // "Database" when this branch is taken.
                if (hasDatabase)
                {
                    keyWord = string.Format(ConfigSuite.Internationalization.StringTable.Channel_CannotSave_MoreThanOne, driverType == Kernel.Helpers.ServerType.Database ? "Database" : "OPC Client");
                    Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Warning, Kernel.Messages.RuntimeSource.Driver, keyWord);
                    return false;
                }

                if (!isSameConfig)
                {
                    keyWord = string.Format(ConfigSuite.Internationalization.StringTable.SVDrivers_Create_Error_DifferentChannel, channelName, "SVDrivers.Create");
                    Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Warning, Kernel.Messages.RuntimeSource.Driver, keyWord);
                    return false;
                }

                if (doc == null)
                {
                    keyWord = string.Format(ConfigSuite.Internationalization.StringTable.SVDriver_InvalidParameter, "SVDrivers.Create");
                    Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Warning, Kernel.Messages.RuntimeSource.Driver, keyWord);
                    return false;
                }

                // For Driver, type now holds the resolved display name, so the path matches the
                // folder used for the channel.
                string driverFilePath = GetDriverFilePath(docName, type);
                // An existing file is never overwritten, and creation stops here. The channel
                // document, however, may already have been created on disk by
                // CreateChannelDocument.
                if (File.Exists(driverFilePath))
                {
                    keyWord = string.Format(ConfigSuite.Internationalization.StringTable.SVDriver_Create_DocumentExits, driverFilePath);
                    Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Warning, Kernel.Messages.RuntimeSource.Driver, keyWord);
                    return false;
                }

                foreach (var config in configs)
                {
                    var (key, value) = config;
                    // The channel update result is ignored. A false result from the new document
                    // is logged as an error, but the remaining configs are still applied and the
                    // document is still saved.
                    channelDoc?.UpdateDocProperty(key, value);
                    if (!doc.UpdateDocProperty(key, value))
                    {
                        keyWord = string.Format(ConfigSuite.Internationalization.StringTable.SVDriver_InvalidProperty, "SVDrivers.Create", key, type);
                        Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Driver, keyWord);
                    }
                }

                if (channelDoc != null)
                {
                    channelDoc.Save();
                }

                // The editor is chosen by indexing editors with the enum's integer value, so that
                // array's order must follow the ServerType values.
                doc.Editor = editors[(int)driverType];
                doc.Path = driverFilePath;
                string file = Path.GetFileName(docName);
                string dirPath = Path.GetDirectoryName(doc.Path);
                if (!Directory.Exists(dirPath))
                {
                    Directory.CreateDirectory(dirPath);
                }

                // Only the last segment of docName is passed as the file name. The folder comes
                // from doc.Path, which is why the directory is created first.
                doc.SaveAs(file);
                // Subscribers receive the channel-qualified name and the type used for the file
                // path.
                InitDriverEvent?.Invoke(docName, type);
                keyWord = string.Format(ConfigSuite.Internationalization.StringTable.SVDriver_Create_Debug, driverFilePath, docName);
                Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Debug, Kernel.Messages.RuntimeSource.Driver, keyWord);
                return true;
            }
            catch (Exception e)
            {
                // Any exception is logged as a warning and turned into false. Folders and a
                // channel file created before the exception are left in place.
                keyWord = string.Format(ConfigSuite.Internationalization.StringTable.SVDriver_Exception, "SVDrivers.Create", e.Message);
                Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Warning, Kernel.Messages.RuntimeSource.Driver, keyWord);
                return false;
            }
        }
        /// <summary>
        /// Opens the channel's .chnl document, creating the folder and the file first if they do
        /// not exist. newChannel is only ever set to true, never reset, so callers must initialise
        /// it to false before the call.
        /// </summary>
        public static Editors.IDocument CreateChannelDocument(string channelName, Kernel.Helpers.ServerType serverType, string driverType, Dictionary<string, string> configurations, ref bool newChannel)
        {
            Editors.IDocument channelDoc = null;
            Editors.AbstractEditor editor = null;
            string channelDirPath;
            // Database and OpcUA have their own root folders. Driver, and every other value
            // including None, falls through to the driver root, below a folder named after
            // driverType.
            switch (serverType)
            {
                case Kernel.Helpers.ServerType.Database:
                    editor = new DatabaseEditor.DBEditor();
                    channelDirPath = Path.Combine(Kernel.Helpers.Paths.DatabasePath, channelName);
                    break;
                case Kernel.Helpers.ServerType.OpcUA:
                    editor = new OPCUAClientEditor.OPCUAEditor();
                    channelDirPath = Path.Combine(Kernel.Helpers.Paths.OPCUAClientPath, channelName);
                    break;
                case Kernel.Helpers.ServerType.Driver:
                default:
                    editor = new DriverEditor();
                    // The folder uses driverType as passed in; Create passes the resolved
                    // display name, the same one its document is saved under.
                    string driverDir = Path.Combine(driverType, channelName);
                    channelDirPath = Path.Combine(Kernel.Helpers.Paths.DriverPath, driverDir);
                    break;
            }

            if (!Directory.Exists(channelDirPath))
            {
                Directory.CreateDirectory(channelDirPath);
            }
            // The channel file is named after the channel itself. For example, channel "Ch1" gives
            // "Ch1.chnl" inside the channel's folder.
            string channelDocPath = Path.Combine(channelDirPath, channelName + ".chnl");
            if (File.Exists(channelDocPath))
            {
                channelDoc = editor.CreateDocument(channelDocPath);
            }
            else
            {
                // A missing channel is first written as a device document and then opened through
                // the same CreateDocument call as an existing one, so both branches return the
                // document in the same way.
                editor.CreateDeviceDocument(channelDocPath, null);
                channelDoc = editor.CreateDocument(channelDocPath);
                newChannel = true;
            }

            return channelDoc;
        }
    }
}
