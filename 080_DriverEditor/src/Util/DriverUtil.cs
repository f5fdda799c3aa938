using Kernel.Messages;
using System.IO;
using System.Linq;
using System;
using System.Collections.Generic;
using ConfigSuite.Internationalization;
using Kernel;
using Kernel.Logic;
using ConfigSuite.ProjectSettings;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using Editors;
using Newtonsoft.Json.Linq;
using Kernel.Tag;
using DatabaseEditor;
using OPCUAClientEditor;

namespace DriverEditor.Util
{
    public abstract partial class DriverUtil
    {
        private static readonly DBEditor databaseEditor = new DBEditor();
        private static readonly DriverEditor driverEditor = new DriverEditor();
        private static readonly OPCUAEditor opcUaEditor = new OPCUAEditor();

        private static readonly Dictionary<string, ServerType> serverTypeByName = new Dictionary<string, ServerType>
        {
            {"Database", ServerType.Database},
            {"Driver", ServerType.Driver},
            {"OPC Client", ServerType.OpcDA},
            {"OPC UA Client", ServerType.OpcUA},
        };

        private static readonly AbstractEditor[] editors = { driverEditor, databaseEditor, opcUaEditor };

        private static readonly string[] knownTypeNames = new string[4] {
            "Database", "Driver", "OPC Client", "OPC UA Client"};

        public static UpdateReadWrite UpdateReadWriteEvent;

        public static InitDriver InitDriverEvent;

        public static FinishDriver FinishDriverEvent;

        public static UpdateDocumentProperty UpdateDocumentPropertyEvent;

        private static DriverUtil cachedInstance;

        public static IList<string> DBDocs => databaseEditor.GetAllDocuments();

        public static IList<string> DriverDocs => driverEditor.GetAllDocuments();

        public static IList<string> OPCUADocs => opcUaEditor.GetAllDocuments();

        public static void RegisterUpdateReadWriteEvent(UpdateReadWrite handler)
        {
            // The first handler is simply added. Once a handler exists, or while the application
            // is being validated, any handler with the same method is removed first, so repeated
            // registration leaves just one copy.
            if (UpdateReadWriteEvent == null && !LogicalCompiler.ValidatingApplication)
                UpdateReadWriteEvent += handler;
            else
            {
                UnregisterUpdateReadWriteEvent(handler);
                UpdateReadWriteEvent += handler;
            }
        }

        public static void UnregisterUpdateReadWriteEvent(UpdateReadWrite handler)
        {
            if (UpdateReadWriteEvent == null) return;
            // A snapshot of the invocation list is taken, so removing from the event inside the
            // loop does not change the array being walked.
            Delegate[] delegateList = UpdateReadWriteEvent.GetInvocationList();
            for (int p = 0; p < delegateList.Length; p++)
            {
                Delegate _tempDelegate = delegateList[p];
                // The match is on the Method alone, not the target, so this removes every
                // subscribed delegate that uses that method, whatever instance it belongs to.
                if (_tempDelegate.Method == handler.Method)
                {
                    UpdateReadWriteEvent -= (UpdateReadWrite)_tempDelegate;
                }
            }
        }

        public static void RegisterInitDriverEvent(InitDriver handler)
        {
            // Same single-copy registration rule as RegisterUpdateReadWriteEvent.
            if (InitDriverEvent == null && !LogicalCompiler.ValidatingApplication)
                InitDriverEvent += handler;
            else
            {
                UnregisterInitDriverEvent(handler);
                InitDriverEvent += handler;
            }
        }

        public static void UnregisterInitDriverEvent(InitDriver handler)
        {
            if (InitDriverEvent == null) return;
            Delegate[] delegateList = InitDriverEvent.GetInvocationList();
            for (int p = 0; p < delegateList.Length; p++)
            {
                Delegate _tempDelegate = delegateList[p];
                if (_tempDelegate.Method == handler.Method)
                {
                    InitDriverEvent -= (InitDriver)_tempDelegate;
                }
            }
        }

        public static void RegisterFinishDriverEvent(FinishDriver handler)
        {
            // Same single-copy registration rule as RegisterUpdateReadWriteEvent.
            if (FinishDriverEvent == null && !LogicalCompiler.ValidatingApplication)
                FinishDriverEvent += handler;
            else
            {
                UnregisterFinishDriverEvent(handler);
                FinishDriverEvent += handler;
            }
        }

        public static void UnregisterFinishDriverEvent(FinishDriver handler)
        {
            if (FinishDriverEvent == null) return;
            Delegate[] delegateList = FinishDriverEvent.GetInvocationList();
            for (int p = 0; p < delegateList.Length; p++)
            {
                Delegate _tempDelegate = delegateList[p];
                if (_tempDelegate.Method == handler.Method)
                {
                    FinishDriverEvent -= (FinishDriver)_tempDelegate;
                }
            }
        }

        public static void RegisterUpdateDocumentPropertyEvent(UpdateDocumentProperty handler)
        {
            // Same single-copy registration rule as RegisterUpdateReadWriteEvent.
            if (UpdateDocumentPropertyEvent == null && !LogicalCompiler.ValidatingApplication)
                UpdateDocumentPropertyEvent += handler;
            else
            {
                UnregisterUpdateDocumentPropertyEvent(handler);
                UpdateDocumentPropertyEvent += handler;
            }
        }

        public static void UnregisterUpdateDocumentPropertyEvent(UpdateDocumentProperty handler)
        {
            if (UpdateDocumentPropertyEvent == null) return;
            Delegate[] delegateList = UpdateDocumentPropertyEvent.GetInvocationList();
            for (int p = 0; p < delegateList.Length; p++)
            {
                Delegate _tempDelegate = delegateList[p];
                if (_tempDelegate.Method == handler.Method)
                {
                    UpdateDocumentPropertyEvent -= (UpdateDocumentProperty)_tempDelegate;
                }
            }
        }

        /// <summary>
        /// Method that push the tags list into a loaded driver. 
        /// Applicable for Driver, OPCUA Client and Database types drivers only.
        /// </summary>
        /// <param name="driverName"></param>
        /// <param name="type"></param>
        /// <param name="tagsData">Dictionary<tag name, Dictionary of communication properties ( "Server", "Group", "Item")></param>
        /// <returns></returns>
        public static bool AppendTags(string driverName, string type, Dictionary<string, Dictionary<string, string>> tagsData, bool overwrite = false)
        {
            string message;
            try
            {
                // A null or empty name, or empty tag data, is rejected before any document lookup.
                if (string.IsNullOrEmpty(driverName) || tagsData == null || tagsData.Count == 0)
                {
                    message = string.Format(StringTable.SVDriver_InvalidParameter, "SVDrivers.AppendTags");
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Driver, message);
                    return false;
                }

                // A rooted path is cut to its file name without extension for log messages and for
                // lookups. The document itself is still loaded from the full path below.
                string savedDriverName = driverName;
                if (Path.IsPathRooted(driverName))
                {
                    savedDriverName = Path.GetFileNameWithoutExtension(driverName);
                }

                NormalizePathSeparators(ref savedDriverName);

                #region Check server type
                Dictionary<string, string> driverProperties = null;
                ServerType serverType = GetDriverServerType(type);
                switch (serverType)
                {
                    case ServerType.Driver:
                        string programDriverTypeName = GetDriverTypeDisplayName(type, out JObject serverPropertyObject);
                        if (string.IsNullOrEmpty(programDriverTypeName))
                        {
                             message = string.Format(StringTable.SVDriver_No_Type, "SVDrivers.AppendTags", type);
                             RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Driver, message);
                            return false;
                        }
                        driverProperties = JsonHelper.GetItemsProperties(serverPropertyObject);

                        type = programDriverTypeName;
                        // A json-configured driver is handled like OPC DA from here on, but type
                        // now holds the display name used to find its document, and
                        // driverProperties is set, so the item text is assembled from the json
                        // item definition.
                        goto case ServerType.OpcDA;
                    case ServerType.OpcHDA:
                       message = string.Format(StringTable.SVDriver_AppendTags_InvalidFunctionality, "OPC HDA Client");
                       RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Driver, message);
                       return false;
                    case ServerType.None:
                    default:
                        message = string.Format(StringTable.SVDriver_InvalidParameter, "SVDrivers.AppendTags");
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Driver, message);
                        return false;
                    case ServerType.OpcDA:
                    case ServerType.Database:
                    case ServerType.OpcUA:
                        // Do nothing
                        break;
                }
                #endregion

                #region Get driver xml document

                string filePath;
                AbstractDocument abstractDocument;
                // A bare name is resolved through the editor for its type, while a rooted path is
                // used as given.
                if (!Path.IsPathRooted(driverName))
                {
                    filePath = GetDriverFilePath(savedDriverName, type);
                    abstractDocument = GetAbstractDriverDocument(savedDriverName, type);
                }
                else
                {
                    filePath = driverName;
                    abstractDocument = GetAbstractDriverDocument(filePath, type);
                }

                if (abstractDocument == null)
                {
                    message = string.Format(StringTable.SVDriver_DocumentNotFound, "SVDrivers.AppendTags", filePath);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Driver, message);
                    return false;
                }

                string driverTitle = FindMatchingDocument(abstractDocument);

                #endregion

                #region Create DB tags

                List<TagManager> updatedTagManagers = new List<TagManager>();
                foreach (var tagCreationPair in tagsData)
                {
                    string tagName = tagCreationPair.Key;
                    // Tags that are not found, or that resolve to a dummy tag, are skipped with a
                    // warning, and the rest of the batch still goes on.
                    ITag iTag = TagManager.GetRuntimeTagFromTagName(tagName) as ITag;
                    // Check for null tags
                    if (iTag == null || TagManager.IsDummyTag(iTag))
                    {
                        message = string.Format(StringTable.SVDriver_AppendTags_NoTag, tagName, savedDriverName);
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.Driver, message);
                        continue;
                    }

                    var currentServerInUse = iTag?.CommUri.Server;

                    // Check for tags in use
                    if (!string.IsNullOrEmpty(currentServerInUse))
                    {
                        // A tag whose current server is empty or "UNDEFINED" (compared
                        // case-insensitively) counts as free. Any other server blocks the tag
                        // unless overwrite is true and that server matches the requested server
                        // type.
                        if (currentServerInUse.ToUpper() != ServerType.None.ToString().ToUpper())
                        {
                            // If overwrite is set true and is the same driver, then keep going
                            if (!(overwrite == true && currentServerInUse.ToUpper() == serverType.ToString().ToUpper()))
                            {
                                message = string.Format(StringTable.SVDriver_AppendTags_TagInUse, tagName, savedDriverName);
                                RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.Driver, message);
                                continue;
                            }
                        }
                    }

                    Dictionary<string, string> tagCommunicationProperties = tagCreationPair.Value;
                    if (tagCommunicationProperties == null)
                    {
                        message = string.Format(StringTable.SVDriver_AppendTags_NullCommProperties, tagName, savedDriverName);
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.Driver, message);
                        continue;
                    }

                    // To handle case-insensitive keys.
                    tagCommunicationProperties = new Dictionary<string, string>(tagCommunicationProperties, StringComparer.InvariantCultureIgnoreCase);

                    //Build an item string with the communication properties
                    string itemText = string.Empty;

                    // Look for an ItemDefinition in the program driver json configuration file.
                    if (driverProperties != null)
                    {
                        foreach (KeyValuePair<string, string> driverPropertyPair in driverProperties)
                        {
                            // Each property value is preceded by "¨", in the order of
                            // driverProperties, so two properties give "¨value1¨value2". A key the
                            // tag data omits takes the json default, and a key present with a null
                            // value gives an empty field, not the default.
                            itemText += "¨";

                            // If the property exists in the tag communication data, use its value, else, use the default value defined in the program driver json file.
                            itemText += tagCommunicationProperties.TryGetValue(driverPropertyPair.Key, out string item) ? item ?? string.Empty : driverPropertyPair.Value;
                        }
                    }
                    // The server doesn't uses json configuration file, so there's no ItemDefinition. Item string should already be built in the tag communication data.
                    else
                    {
                        // A non-json server has no item definition, so the caller must pass the
                        // whole item string under the "Item" key. If that key is missing or null,
                        // the item is left empty.
                        itemText = tagCommunicationProperties.TryGetValue("Item", out string item) ? item ?? string.Empty : string.Empty;
                    }

                    CommURI commURI = new CommURI
                    {
                        Server = serverType.ToString(),
                        Group = driverTitle,
                        Item = itemText
                    };

                    // Applying new comm URI to the tag.
                    iTag.Comm.Value = commURI.Uri;

                    // Walks up to the topmost TagManager, because the save below runs on that
                    // root. The list keeps each root once, so a root holding many updated tags is
                    // saved only once.
                    TagManager parentCenterManager = iTag.GetParent();
                    while (parentCenterManager != null && parentCenterManager.GetParent() != null)
                    {
                        parentCenterManager = parentCenterManager.GetParent();
                    }

                    if (parentCenterManager != null && !updatedTagManagers.Contains(parentCenterManager))
                    {
                        updatedTagManagers.Add(parentCenterManager);
                    }
                }

                #endregion

                #region Save changes

                // Returns true only if at least one tag was updated. If every entry was skipped
                // (missing, dummy, in use, or with null properties), an error is logged and false
                // is returned.
                if (updatedTagManagers.Count > 0)
                {
                    // Save changes once.
                    foreach (var parentCenterManager in updatedTagManagers)
                        parentCenterManager.Save();

                    message = string.Format(StringTable.SVDriver_AppendTags_Debug, savedDriverName, filePath);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Debug, RuntimeSource.Driver, message);
                    return true;
                }

                message = string.Format(StringTable.SVDriver_AppendTags_NoTagsAdded, filePath);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Driver, message);

                #endregion
            }
            catch (Exception e)
            {
                // Any exception ends the whole call with false. Tags changed before the failure
                // keep their new Comm value in memory, but their roots are not saved.
                message = string.Format(StringTable.SVDriver_Exception, "SVDrivers.AppendTags", e.Message);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Driver, message);
            }

            return false;
        }

        /// <summary>
        /// Method to get the list of tags configured in a driver xml document.
        /// Applicable for Driver, OPCUA Client and Database types drivers only.
        /// </summary>
        /// <param name="docName"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static List<string> GetDriverTagsList(string docName, string type)
        {
            string message;
            List<string> datas = new List<string>();
            try
            {
                // Every failure path returns an empty list rather than null, so callers can
                // iterate the result without a null check.
                if (string.IsNullOrEmpty(docName))
                {
                    message = string.Format(StringTable.SVDriver_InvalidParameter, "SVDrivers.GetDriverTagsList");
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Driver, message);
                    return datas;
                }

                NormalizePathSeparators(ref docName);

                #region Check server type
                string treeParentType = string.Empty;
                ServerType serverType = GetDriverServerType(type);
                switch (serverType)
                {
                    case ServerType.Database:
                        treeParentType = "Database";
                        break;
                    case ServerType.Driver:
                        {
                            // Get json driver configuration.
                            string programDriverTypeName = GetDriverTypeDisplayName(type, out _);
                            if (string.IsNullOrEmpty(programDriverTypeName))
                            {
                               string messageError = string.Format(StringTable.SVDriver_No_Type, "SVDrivers.GetDriverTagsList", type);
                               RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Driver, messageError);
                               return datas;
                            }
                            type = programDriverTypeName;
                            treeParentType = "Driver";
                            break;
                        }
                    case ServerType.OpcDA:
                        treeParentType = "OPC Client";
                        break;
                    case ServerType.OpcHDA:
                        message = string.Format(StringTable.SVDriver_GetDriverTagList_InvalidFunctionality, "OPC HDA Client");
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Driver, message);
                        return datas;
                    case ServerType.OpcUA:
                        treeParentType = "OPC UA Client";
                        break;
                    default:
                        message = string.Format(StringTable.SVDriver_InvalidParameter, "SVDrivers.GetDriverTagsList");
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Driver, message);
                        return datas;
                }
                #endregion

                #region Get driver xml document
                // Unlike AppendTags, docName is always treated as a name here and resolved through
                // the editor for its type.
                string filePath = GetDriverFilePath(docName, type);
                AbstractDocument abstractDocument = GetAbstractDriverDocument(docName, type);
                if (abstractDocument == null)
                {
                    message = string.Format(StringTable.SVDriver_DocumentNotFound, "SVDrivers.GetDriverTagsList", filePath);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Driver, message);
                    return datas;
                }
                // Only json-configured drivers store a type level in their tree, so
                // RetrieveTagNames is told to expect it only in that case.
                bool treeHasType = serverType == ServerType.Driver;
                List<string> tagsLst = RetrieveTagNames(GetDocumentRelativePath(abstractDocument), serverType.ToString(), treeParentType, treeHasType);

                message = string.Format(StringTable.SVDriver_GetDriverTagList_Debug, filePath);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Debug, RuntimeSource.Driver, message);

                return tagsLst;

                #endregion

            }
            catch (Exception e)
            {
                message = string.Format(StringTable.SVDriver_Exception, "SVDrivers.GetDriverTagsList", e.Message);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Driver, message);
            }
            return datas;
        }
    }
}
