using ConfigSuite;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using DatabaseEditor;
using Editors;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using Kernel.Logic;
using Kernel.Messages;
using Kernel.Tag;
using Newtonsoft.Json.Linq;
using OPCDAClientEditor;
using OPCUAClientEditor;
using System;
using System.Collections.Generic;

namespace DriverEditor.Util
{
    /// <summary>
    /// Utility class to work with sv drivers (Database, OPC, Module, and Tool Drivers)
    /// </summary>
    public abstract partial class DriverUtil
    {
        #region Attributes

        /// <summary>
        /// The DB editor
        /// </summary>
        private static readonly DBEditor dbEditor = new DBEditor();

        /// <summary>
        /// The driver editor
        /// </summary>
        private static readonly DriverEditor driverEditor = new DriverEditor();

        /// <summary>
        /// The opcda editor [<see cref="OPCDAClientEditor.OPCDAEditor"/>]
        /// </summary>
        private static readonly OPCDAEditor _opcdaEditor = new OPCDAEditor();

        /// <summary>
        /// The OPCUA editor [<see cref="OPCUAClientEditor.OPCUAEditor"/>]
        /// </summary>
        private static readonly OPCUAEditor opcUaEditor = new OPCUAEditor();

        /// <summary>
        /// The driver name to type
        /// </summary>
        private static readonly Dictionary<string, ServerType> serverTypes;

        /// <summary>
        /// The editors
        /// </summary>
        private static readonly AbstractEditor[] editors;

        /// <summary>
        /// The server folders
        /// </summary>
        private static readonly string[] ServerFolders;

        #endregion Attributes

        #region Properties

        /// <summary>
        /// Gets all document DB names
        /// </summary>
        /// <value>All document DB names</value>
        public static IList<string> DBDocs
        {
            // Each read asks the editor again, so hold the result in a local variable instead of
            // reading it inside a loop.
            get { return dbEditor.GetAllDocuments(); }
        }

        /// <summary>
        /// Gets all driver document names
        /// </summary>
        /// <value>All driver document names</value>
        public static IList<string> DriverDocs
        {
            // Each read asks the editor again, so hold the result in a local variable instead of
            // reading it inside a loop.
            get { return driverEditor.GetAllDocuments(); }
        }

        /// <summary>
        /// Gets all document OPC DA names
        /// </summary>
        /// <value>All document OPC DA names</value>
        public static IList<string> OPCDADocs
        {
            // Each read asks the editor again, so hold the result in a local variable instead of
            // reading it inside a loop.
            get { return _opcdaEditor.GetAllDocuments(); }
        }

        /// <summary>
        /// Gets all document OPC UA names
        /// </summary>
        /// <value>All document OPC UA names</value>
        public static IList<string> OPCUADocs
        {
            // Each read asks the editor again, so hold the result in a local variable instead of
            // reading it inside a loop.
            get { return opcUaEditor.GetAllDocuments(); }
        }

        #endregion Properties

        #region Events

        /// <summary>
        /// Event URW update
        /// </summary>
        public static UpdateReadWrite UpdateReadWriteEvent;

        /// <summary>
        /// Event to init a custom driver
        /// </summary>
        public static InitDriver InitDriverEvent;

        /// <summary>
        /// Event to finish a custom driver
        /// </summary>
        public static FinishDriver FinishDriverEvent;

        /// <summary>
        /// Event to update a document property
        /// </summary>
        public static UpdateDocumentProperty UpdateDocumentPropertyEvent;

        /// <summary>
        /// Register an event to the Update Read Write event
        /// </summary>
        /// <param name="handler">Method to call when the event is raised</param>
        public static void RegisterUpdateReadWriteEvent(UpdateReadWrite handler)
        {
            // While the application is being validated nothing is subscribed, and the call returns
            // silently.
            if (!LogicalCompiler.ValidatingApplication)
            {
                if (UpdateReadWriteEvent != null)
                {
                    // Removing any handler with the same method first keeps a component that
                    // registers again from being called twice for one raise.
                    UnregisterUpdateReadWriteEvent(handler);
                }

                UpdateReadWriteEvent += handler;
            }
        }

        /// <summary>
        /// Unregister an event to the Update Read Write event
        /// </summary>
        /// <param name="handler">Method to call when the event is raised</param>
        public static void UnregisterUpdateReadWriteEvent(UpdateReadWrite handler)
        {
            if (UpdateReadWriteEvent != null)
            {
                Delegate[] invokerslist = UpdateReadWriteEvent.GetInvocationList();

                for (int i = 0; i < invokerslist.Length; i++)
                {
                    Delegate invoker = invokerslist[i];

                    // This matches on the method alone, not on its target, so every handler bound
                    // to the same method is removed, whatever instance it was created on.
                    // GetInvocationList returns an array separate from the event, so removing
                    // entries inside this loop does not disturb the iteration.
                    if (invoker.Method == handler.Method)
                    {
                        UpdateReadWriteEvent -= (UpdateReadWrite)invoker;
                    }
                }
            }
        }

        /// <summary>
        /// Register an event to the Init Custom Driver event
        /// </summary>
        /// <param name="handler">Method to call when the event is raised</param>
        public static void RegisterInitDriverEvent(InitDriver handler)
        {
            if (!LogicalCompiler.ValidatingApplication)
            {
                if (InitDriverEvent != null)
                {
                    UnregisterInitDriverEvent(handler);
                }

                InitDriverEvent += handler;
            }
        }

        /// <summary>
        /// Unregister an event to the Init Custom Driver event
        /// </summary>
        /// <param name="handler">Method to call when the event is raised</param>
        public static void UnregisterInitDriverEvent(InitDriver handler)
        {
            if (InitDriverEvent != null)
            {
                Delegate[] invokerslist = InitDriverEvent.GetInvocationList();

                for (int i = 0; i < invokerslist.Length; i++)
                {
                    Delegate invoker = invokerslist[i];

                    if (invoker.Method == handler.Method)
                    {
                        InitDriverEvent -= (InitDriver)invoker;
                    }
                }
            }
        }

        /// <summary>
        /// Register an event to the Finish Custom Driver event
        /// </summary>
        /// <param name="handler">Method to call when the event is raised</param>
        public static void RegisterFinishDriverEvent(FinishDriver handler)
        {
            if (!LogicalCompiler.ValidatingApplication)
            {
                if (FinishDriverEvent != null)
                {
                    UnregisterFinishDriverEvent(handler);
                }

                FinishDriverEvent += handler;
            }
        }

        /// <summary>
        /// Unregister an event to the Finish Custom Driver event
        /// </summary>
        /// <param name="handler">Method to call when the event is raised</param>
        public static void UnregisterFinishDriverEvent(FinishDriver handler)
        {
            if (FinishDriverEvent != null)
            {
                Delegate[] invokerslist = FinishDriverEvent.GetInvocationList();

                for (int i = 0; i < invokerslist.Length; i++)
                {
                    Delegate invoker = invokerslist[i];

                    if (invoker.Method == handler.Method)
                    {
                        FinishDriverEvent -= (FinishDriver)invoker;
                    }
                }
            }
        }

        /// <summary>
        /// Register an event to the Update Document Property event
        /// </summary>
        /// <param name="handler">Method to call when the event is raised</param>
        public static void RegisterUpdateDocumentPropertyEvent(UpdateDocumentProperty handler)
        {
            if (!LogicalCompiler.ValidatingApplication)
            {
                if (UpdateDocumentPropertyEvent != null)
                {
                    UnregisterUpdateDocumentPropertyEvent(handler);
                }

                UpdateDocumentPropertyEvent += handler;
            }
        }

        /// <summary>
        /// Unregister an event to the Update Document Property event
        /// </summary>
        /// <param name="handler">Method to call when the event is raised</param>
        public static void UnregisterUpdateDocumentPropertyEvent(UpdateDocumentProperty handler)
        {
            if (UpdateDocumentPropertyEvent != null)
            {
                Delegate[] invokerslist = UpdateDocumentPropertyEvent.GetInvocationList();

                for (int i = 0; i < invokerslist.Length; i++)
                {
                    Delegate invoker = invokerslist[i];

                    if (invoker.Method == handler.Method)
                    {
                        UpdateDocumentPropertyEvent -= (UpdateDocumentProperty)invoker;
                    }
                }
            }
        }

        #endregion Events

        #region Appends

        /// <summary>
        /// Appends JTags to a OPCDA/OPCUA driver
        /// </summary>
        /// <param name="driverName">Name of the driver document without the extension or full name of the driver file path</param>
        /// <param name="type">OPC DA (CLASSIC) or OPC UA UDP (UA-UDP) or OPC UA TCP (UA-TCP) or Driver or Database</param>
        /// <param name="tagsData">Data with tag path as key and tag communication URI custom properties as value</param>
        /// <param name="overwrite">True to overwrite tags with communication already filled of the same type as type</param>
        /// <returns>True if tags that are not empty and not used on another driver are added to the driver group</returns>
        public static bool AppendTags(string driverName, string type, Dictionary<string, Dictionary<string, string>> tagsData, bool overwrite = false)
        {
            string @string;
            try
            {
                // With no driver name or no tag data there is nothing to append, and the call
                // returns false after a warning.
                if (string.IsNullOrEmpty(driverName) || tagsData == null || tagsData.Count == 0)
                {
                    @string = string.Format(StringTable.SVDriver_InvalidParameter, "SVDrivers.AppendTags");
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.Driver, @string);

                    return false;
                }

                string document = driverName;

                if (System.IO.Path.IsPathRooted(driverName))
                {
                    // For a full path, only the bare file name is kept for messages and lookups.
                    // The full path is still used to load the document.
                    document = System.IO.Path.GetFileNameWithoutExtension(driverName);
                }

                NormalizePathSeparators(ref document);

                Dictionary<string, string> propertyBasedDict = null;

                ServerType serverType = GetDriverServerType(type);

                switch (serverType)
                {
                    case ServerType.Driver:
                        {
                            JObject attrsJObj;
                            string driver = GetDriverNameFromJson(type, out attrsJObj);
                            if (string.IsNullOrEmpty(driver))
                            {
                                @string = string.Format(StringTable.SVDriver_No_Type, "SVDrivers.AppendTags", type);
                                RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.Driver, @string);

                                return false;
                            }

                            // Only the JSON path fills this dictionary. Its keys and default
                            // values decide the order and content of the composed item string
                            // below.
                            propertyBasedDict = JsonHelper.GetItemsProperties(attrsJObj);

                            type = driver;

                            // Jumps into the shared document handling. By now type holds the
                            // driver name for the file lookup, but serverType stays JSON, so the
                            // URI Server field and the overwrite check both use the JSON name.
                            goto case ServerType.OpcDA;
                        }
                    case ServerType.OpcDA:
                    case ServerType.OpcUA:
                    case ServerType.Database:
                        {
                            string filePath;
                            AbstractDocument doc;
                            // A rooted path loads the document from that exact file. Otherwise the
                            // normalized document name is resolved to a path, which here serves
                            // only for log messages.
                            if (System.IO.Path.IsPathRooted(driverName))
                            {
                                filePath = driverName;

                                doc = GetAbstractDriverDocument(filePath, type);
                            }
                            else
                            {
                                filePath = GetDriverFilePath(document, type);

                                doc = GetAbstractDriverDocument(document, type);
                            }

                            if (doc == null)
                            {
                                @string = string.Format(StringTable.SVDriver_DocumentNotFound, "SVDrivers.AppendTags", filePath);
                                RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.Driver, @string);

                                return false;
                            }

                            // Every tag appended in this call gets this same group value, taken
                            // from the document.
                            string group = GetDocumentationPath(doc);

                            List<TagManager> editedTags = new List<TagManager>();

                            foreach (KeyValuePair<string, Dictionary<string, string>> data in tagsData)
                            {
                                string tagPath = data.Key;

                                ITag tag = TagManager.GetRuntimeTagFromTagName(tagPath) as ITag;

                                // A missing or dummy tag is logged and skipped, and the remaining
                                // entries are still processed.
                                if (tag == null || TagManager.IsDummyTag(tag))
                                {
                                    @string = string.Format(StringTable.SVDriver_AppendTags_NoTag, tagPath, document);

                                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Driver, @string);

                                    continue;
                                }

                                string tagServerType = tag.CommUri.Server;

                                if (!string.IsNullOrEmpty(tagServerType))
                                {
                                    if (tagServerType.ToUpper() != ServerType.None.ToString().ToUpper())
                                    {
                                        // A tag already bound to a server is skipped unless
                                        // overwrite is set and it is bound to this same server
                                        // type. A server that is empty or Unknown counts as free.
                                        // All comparisons ignore case.
                                        if (!(overwrite && tagServerType.ToUpper() == serverType.ToString().ToUpper()))
                                        {
                                            @string = string.Format(StringTable.SVDriver_AppendTags_TagInUse, tagPath, document);

                                            RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Driver, @string);

                                            continue;
                                        }
                                    }
                                }

                                Dictionary<string, string> commProperties = data.Value;

                                // Without properties there is no item to build, so the tag is left
                                // unchanged.
                                if (commProperties == null)
                                {
                                    @string = string.Format(StringTable.SVDriver_AppendTags_NullCommProperties, tagPath, document);

                                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Driver, @string);

                                    continue;
                                }

                                // The copy is case-insensitive, so keys from the caller match
                                // attribute names and "Item" regardless of case. The caller's
                                // dictionary is left untouched.
                                commProperties = new Dictionary<string, string>(commProperties, StringComparer.InvariantCultureIgnoreCase);

                                string propertyBasedItem = string.Empty;

                                if (propertyBasedDict != null)
                                {
                                    foreach (KeyValuePair<string, string> attribute in propertyBasedDict)
                                    {
                                        // Each attribute is prefixed with the separator, so the
                                        // item always starts with it and holds one field per
                                        // attribute, in the dictionary's enumeration order. For
                                        // example, attributes A (default "1") and B (default "2")
                                        // with properties { "b": "7" } give "¨1¨7".
                                        propertyBasedItem += "¨";

                                        if (commProperties.TryGetValue(attribute.Key, out string value))
                                        {
                                            // A key that is present with a null value yields an
                                            // empty field, not the attribute's default.
                                            propertyBasedItem += value ?? string.Empty;
                                        }
                                        else
                                        {
                                            propertyBasedItem += attribute.Value;
                                        }
                                    }
                                }
                                else
                                {
                                    // Outside JSON drivers, only the "Item" property is used. If
                                    // it is absent the item is empty.
                                    commProperties.TryGetValue("Item", out string item);
                                    propertyBasedItem = item ?? string.Empty;
                                }

                                CommURI commURI = new CommURI()
                                {
                                    Server = serverType.ToString(),
                                    Group = group,
                                    Item = propertyBasedItem
                                };

                                // The new URI replaces any previous communication, in memory only,
                                // until the root manager is saved below.
                                tag.Comm.Value = commURI.Uri;

                                TagManager tagManagerToEdit = tag.GetParent();

                                // The tag is saved through the topmost manager of its parent
                                // chain, so changes to several tags under one root need a single
                                // save.
                                while (tagManagerToEdit != null && tagManagerToEdit.GetParent() != null)
                                {
                                    tagManagerToEdit = tagManagerToEdit.GetParent();
                                }

                                // Each root is queued once, however many of its tags were changed.
                                if (tagManagerToEdit != null && !editedTags.Contains(tagManagerToEdit))
                                {
                                    editedTags.Add(tagManagerToEdit);
                                }
                            }

                            // True only when at least one root manager was collected and saved.
                            // Tags that were skipped or failed are reported only through the log.
                            if (editedTags.Count > 0)
                            {
                                foreach (TagManager editedTag in editedTags)
                                {
                                    editedTag.Save();
                                }

                                @string = string.Format(StringTable.SVDriver_AppendTags_Debug, filePath, document);

                                RuntimeLogger.Log(LogLevel.MessageSeverity.Debug, RuntimeSource.Driver, @string);

                                return true;
                            }

                            @string = string.Format(StringTable.SVDriver_AppendTags_NoTagsAdded, filePath);

                            RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.Driver, @string);

                            return false;
                        }
                    // HDA documents cannot take appended tags, so the call only logs a warning.
                    case ServerType.OpcHDA:
                        @string = string.Format(StringTable.SVDriver_AppendTags_InvalidFunctionality, "OPC HDA Client");

                        RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.Driver, @string);

                        return false;
                    case ServerType.None:
                    default:
                        @string = string.Format(StringTable.SVDriver_InvalidParameter, "SVDrivers.AppendTags");
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.Driver, @string);

                        return false;
                }
            }
            catch (Exception exc)
            {
                // Any exception, including one thrown by a save part-way through the list, ends
                // the call with false. Tags and managers handled before it keep their changes.
                @string = string.Format(StringTable.SVDriver_Exception, "SVDrivers.AppendTags", exc.Message);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.Driver, @string);

                return false;
            }
        }

        #endregion Appends

        #region Driver Tags

        /// <summary>
        /// Gets the driver tags full path of tags main objects
        /// </summary>
        /// <param name="docName">Name of the document without extension or full path</param>
        /// <param name="type">TString that represent the server type (OPC DA (CLASSIC) or OPC UA UDP (UA-UDP) or OPC UA TCP (UA-TCP) or Driver or Database</param>
        /// <returns>List of full path of tags main objects with the communication defined as a dictionary</returns>
        public static List<string> GetDriverTagsList(string docName, string type)
        {
            string @string;
            // Every failure returns this same empty list, and the caller sees no difference
            // between "no tags" and "error" except in the log.
            List<string> Default = new List<string>();

            try
            {
                if (string.IsNullOrEmpty(docName))
                {
                    @string = string.Format(StringTable.SVDriver_InvalidParameter, "SVDrivers.GetDriverTagsList");
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.Driver, @string);

                    return Default;
                }

                // Normalizing the separators lets callers use either kind of slash in subfolder
                // names.
                NormalizePathSeparators(ref docName);

                string es_driver_type = string.Empty;

                ServerType serverType = GetDriverServerType(type);

                switch (serverType)
                {
                    case ServerType.Database:
                        // The label passed to the tag search depends on the document kind:
                        // "Database", "Driver", "OPC Client" or "OPC UA Client".
                        es_driver_type = "Database";
                        break;
                    case ServerType.Driver:
                        {
                            JObject attrsJObj;
                            string driver = GetDriverNameFromJson(type, out attrsJObj);
                            if (string.IsNullOrEmpty(driver))
                            {
                                string message = string.Format(StringTable.SVDriver_No_Type, "SVDrivers.GetDriverTagsList", type);

                                RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.Driver, message);

                                return Default;
                            }

                            // From here on, type holds the driver name, so the file path and
                            // document lookups use it. serverType still reads JSON for the tag
                            // match.
                            type = driver;

                            es_driver_type = "Driver";
                            break;
                        }
                    case ServerType.OpcDA:
                        es_driver_type = "OPC Client";
                        break;
                    // HDA documents cannot list tags, so the call only logs a warning.
                    case ServerType.OpcHDA:
                        @string = string.Format(StringTable.SVDriver_GetDriverTagList_InvalidFunctionality, "OPC HDA Client");
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.Driver, @string);

                        return Default;
                    case ServerType.OpcUA:
                        es_driver_type = "OPC UA Client";
                        break;
                    // Config, custom OPC and unknown types have no tag listing and are rejected as
                    // invalid parameters.
                    case ServerType.None:
                    default:
                        @string = string.Format(StringTable.SVDriver_InvalidParameter, "SVDrivers.GetDriverTagsList");
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.Driver, @string);

                        return Default;
                }

                // This path is used only in log messages. The tag search is keyed on the loaded
                // document's file name.
                string filePath = GetDriverFilePath(docName, type);

                AbstractDocument doc = GetAbstractDriverDocument(docName, type);
                if (doc == null)
                {
                    @string = string.Format(StringTable.SVDriver_DocumentNotFound, "SVDrivers.GetDriverTagsList", filePath);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.Driver, @string);

                    return Default;
                }

                // JSON drivers store a separator-joined item, so the search is told to compare
                // tags in that form.
                bool jsonBased = serverType == ServerType.Driver;

                // Tags are matched by server type name and document file name, not by the name the
                // caller passed.
                List<string> driverTagsPath = CollectMatchingTagNames(GetDocumentFileName(doc), serverType.ToString(), es_driver_type, jsonBased);

                @string = string.Format(StringTable.SVDriver_GetDriverTagList_Debug, filePath);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Debug, RuntimeSource.Driver, @string);

                return driverTagsPath;
            }
            catch (Exception exc)
            {
                @string = string.Format(StringTable.SVDriver_Exception, "SVDrivers.GetDriverTagsList", exc.Message);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.Driver, @string);

                return Default;
            }
        }

        #endregion Driver Tags
    }
}
