namespace DriverEditor.Util
{
    using ConfigSuite.Internationalization;
    using ConfigSuite.ProjectSettings;
    using Editors;
    using Kernel.Engine;
    using Kernel.Helpers;
    using Kernel.Helpers.Drivers;
    using Kernel.Logic;
    using Kernel.Messages;
    using Kernel.Tag;
    using Newtonsoft.Json.Linq;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// a class for handling the drivers create, update and remove.
    /// </summary>
    public abstract partial class DriverUtil
    {
        /// <summary>
        /// the driver editor handling the drivers.
        /// </summary>
        private static readonly DriverEditor driverEditor;

        /// <summary>
        /// the rule for the application listener, if the application is the driver.
        /// </summary>
        private static readonly CommListenerRule listenerRule;

        /// <summary>
        /// the dictionary of the server type for the drivers.
        /// </summary>
        private static readonly Dictionary<string, ServerType> serverTypes;

        /// <summary>
        /// the editors used for managing the drivers.
        /// </summary>
        private static readonly AbstractEditor[] editors;

        /// <summary>
        /// the list for the used drivers.
        /// </summary>
        private static readonly string[] driverFolders;

        /// <summary>
        /// the handlers invoked for update a read write.
        /// </summary>
        public static UpdateReadWrite UpdateReadWriteEvent;

        /// <summary>
        /// the handlers invoked for init the drivers.
        /// </summary>
        public static InitDriver InitDriverEvent;

        /// <summary>
        /// the handlers invoked for finish the driver.
        /// </summary>
        public static FinishDriver FinishDriverEvent;

        /// <summary>
        /// the handlers invoked for update the document property.
        /// </summary>
        public static UpdateDocumentProperty UpdateDocumentPropertyEvent;

        /// <summary>
        /// a property which provide the list of the document for the runtime.
        /// </summary>
        public static IList<string> Docs
        {
            // The editor is queried on every access, so the list reflects the documents at the
            // time of the call.
            get { return driverEditor.GetAllDocuments(); }
        }

        /// <summary>
        /// Register an event for update a read write.
        /// </summary>
        /// <param name="handler">the handler to invoke</param>
        public static void RegisterUpdateReadWriteEvent(UpdateReadWrite handler)
        {
            // While the application is being validated, registration is silently skipped and the
            // handler is not added.
            if (Kernel.Logic.LogicalCompiler.ValidatingApplication == false)
            {
                if (UpdateReadWriteEvent != null)
                {
                    // Any handler for the same method is removed first, so calling this twice with
                    // the same method leaves a single subscription.
                    UnregisterUpdateReadWriteEvent(handler);
                }

                UpdateReadWriteEvent += handler;
            }
        }

        /// <summary>
        /// Unregister the event for update a read write.
        /// </summary>
        /// <param name="handler">the handler to unregister</param>
        public static void UnregisterUpdateReadWriteEvent(UpdateReadWrite handler)
        {
            // Matching is by method only, so a handler for the same method on a different target
            // instance is removed too. The handler must not be null once any handler is
            // registered.
            if (UpdateReadWriteEvent != null)
            {
                // The invocation list is a snapshot array, so removing entries inside the loop
                // does not disturb the iteration.
                var eventHandlers = UpdateReadWriteEvent.GetInvocationList();
                for (int i = 0; i < eventHandlers.Length; i++)
                {
                    var h = eventHandlers[i];
                    if (h.Method == handler.Method)
                    {
                        UpdateReadWriteEvent -= (UpdateReadWrite)h;
                    }
                }
            }
        }

        /// <summary>
        /// Register an event for init the drivers.
        /// </summary>
        /// <param name="handler">the handler to invoke</param>
        public static void RegisterInitDriverEvent(InitDriver handler)
        {
            // Same rules as the read/write registration: skipped while validating, and one
            // subscription per method.
            if (Kernel.Logic.LogicalCompiler.ValidatingApplication == false)
            {
                if (InitDriverEvent != null)
                {
                    UnregisterInitDriverEvent(handler);
                }

                InitDriverEvent += handler;
            }
        }

        /// <summary>
        /// Unregister the event for init the drivers.
        /// </summary>
        /// <param name="handler">the handler to unregister</param>
        public static void UnregisterInitDriverEvent(InitDriver handler)
        {
            // Matching is by method only, as in the read/write unregistration.
            if (InitDriverEvent != null)
            {
                var eventHandlers = InitDriverEvent.GetInvocationList();
                for (int i = 0; i < eventHandlers.Length; i++)
                {
                    var h = eventHandlers[i];
                    if (h.Method == handler.Method)
                    {
                        InitDriverEvent -= (InitDriver)h;
                    }
                }
            }
        }

        /// <summary>
        /// Register an event for finish the driver.
        /// </summary>
        /// <param name="handler">the handler to invoke</param>
        public static void RegisterFinishDriverEvent(FinishDriver handler)
        {
            // Same rules as the read/write registration: skipped while validating, and one
            // subscription per method.
            if (Kernel.Logic.LogicalCompiler.ValidatingApplication == false)
            {
                if (FinishDriverEvent != null)
                {
                    UnregisterFinishDriverEvent(handler);
                }

                FinishDriverEvent += handler;
            }
        }

        /// <summary>
        /// Unregister the event for finish the driver.
        /// </summary>
        /// <param name="handler">the handler to unregister</param>
        public static void UnregisterFinishDriverEvent(FinishDriver handler)
        {
            // Matching is by method only, as in the read/write unregistration.
            if (FinishDriverEvent != null)
            {
                var eventHandlers = FinishDriverEvent.GetInvocationList();
                for (int i = 0; i < eventHandlers.Length; i++)
                {
                    var h = eventHandlers[i];
                    if (h.Method == handler.Method)
                    {
                        FinishDriverEvent -= (FinishDriver)h;
                    }
                }
            }
        }

        /// <summary>
        /// Register an event for update the document property.
        /// </summary>
        /// <param name="handler">the handler to invoke</param>
        public static void RegisterUpdateDocumentPropertyEvent(UpdateDocumentProperty handler)
        {
            // Same rules as the read/write registration: skipped while validating, and one
            // subscription per method.
            if (Kernel.Logic.LogicalCompiler.ValidatingApplication == false)
            {
                if (UpdateDocumentPropertyEvent != null)
                {
                    UnregisterUpdateDocumentPropertyEvent(handler);
                }

                UpdateDocumentPropertyEvent += handler;
            }
        }

        /// <summary>
        /// Unregister the event for update the document property.
        /// </summary>
        /// <param name="handler">the handler to unregister</param>
        public static void UnregisterUpdateDocumentPropertyEvent(UpdateDocumentProperty handler)
        {
            // Matching is by method only, as in the read/write unregistration.
            if (UpdateDocumentPropertyEvent != null)
            {
                var eventHandlers = UpdateDocumentPropertyEvent.GetInvocationList();
                for (int i = 0; i < eventHandlers.Length; i++)
                {
                    var h = eventHandlers[i];
                    if (h.Method == handler.Method)
                    {
                        UpdateDocumentPropertyEvent -= (UpdateDocumentProperty)h;
                    }
                }
            }
        }

        /// <summary>
        /// add the tags to the driver.
        /// </summary>
        /// <param name="driverName">the name of the driver, primary key of the document to update.</param>
        /// <param name="type">the type of the driver.</param>
        /// <param name="tagsData">the tags data for add, dictionary of the data dictionary for each tag where the field names as the key and the data as the value.</param>
        /// <param name="overwrite">value that indicates if allow overwrite if the tag exists.</param>
        /// <returns>true if success, false otherwise.</returns>
        public static bool AppendTags(string driverName, string type, Dictionary<string, Dictionary<string, string>> tagsData, bool overwrite = false)
        {
            // An empty tag dictionary passes this check, reaches the end with nothing to save and
            // returns false.
            if (string.IsNullOrEmpty(driverName) || tagsData == null)
            {
                string errMsg = string.Format(StringTable.SVDriver_InvalidParameter, "SVDrivers.AppendTags");
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.DriversServer, errMsg);

                return false;
            }

            ServerType serverType = GetDriverServerType(type);
            Dictionary<string, string> type_properties = null;

            // Only JSON drivers get a property list. All other types take the item straight from
            // the "Item" field.
            if (serverType == ServerType.JsonDriver)
            {
                // Only the type resolution is guarded. Exceptions raised later in this method
                // reach the caller.
                try
                {
                    JObject driverJsonInfo;
                    string driverTypeV1 = ResolveDriverName(type, out driverJsonInfo);

                    if (string.IsNullOrEmpty(driverTypeV1))
                    {
                        string errMsg = string.Format(StringTable.SVDriver_No_Type, "SVDrivers.AppendTags", type);
                        RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.DriversServer, errMsg);

                        return false;
                    }

                    type_properties = JsonHelper.GetItemsProperties(driverJsonInfo);
                    // The resolved name replaces the type so the file path and document lookup use
                    // it. serverType stays JsonDriver.
                    type = driverTypeV1;
                }
                catch (Exception ex)
                {
                    string errMsg = string.Format(StringTable.SVDriver_Exception, "SVDrivers.AppendTags", ex.Message);
                    RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.DriversServer, errMsg);

                    return false;
                }
            }

            string filePath = GetDriverFilePath(driverName, type);
            AbstractDocument document = GetAbstractDriverDocument(driverName, type);
            if (document == null)
            {
                string errMsg = string.Format(StringTable.SVDriver_DocumentNotFound, "SVDrivers.AppendTags", filePath);
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.DriversServer, errMsg);

                return false;
            }

            string groupInDocumentName = GetRelativeDocumentPath(document);
            List<TagManager> tagsToSave = new List<TagManager>();

            foreach (var kvptag in tagsData)
            {
                string tagName = kvptag.Key;
                // The copy ignores case, so field names from the caller match the driver's
                // property names regardless of casing.
                Dictionary<string, string> tagDataDict = new Dictionary<string, string>(kvptag.Value, StringComparer.InvariantCultureIgnoreCase);
                ITag tag = TagManager.GetRuntimeTagFromTagName(tagName) as ITag;
                if (tag is null || TagManager.IsDummyTag(tag))
                {
                    string infoMsg = string.Format(StringTable.SVDriver_AppendTags_NoTag, tagName, driverName);
                    RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.DriversServer, infoMsg);
                    continue;
                }
                else if (!string.IsNullOrEmpty(tag.CommUri.Server) && tag.CommUri.Server != default(ServerType).ToString())
                {
                    // A bound tag is only rebound when overwrite is set and it is bound to the
                    // same server type, possibly in another document. Otherwise it is skipped.
                    if (!overwrite || tag.CommUri.Server != serverType.ToString())
                    {
                        string infoMsg = string.Format(StringTable.SVDriver_AppendTags_TagInUse, tagName, driverName);
                        RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.DriversServer, infoMsg);
                        continue;
                    }
                }

                string itemValue = string.Empty;

                if (type_properties != null)
                {
                    // Every value is prefixed with "¨" in property order, and the driver's default
                    // fills any missing field. With properties {Address: "0", Size: "1"} and tag
                    // data {address: "40001"}, the item is "¨40001¨1". An empty property list
                    // gives an empty item.
                    foreach (var property in type_properties)
                    {
                        itemValue += "¨";
                        itemValue += tagDataDict.TryGetValue(property.Key, out var tValue) ? tValue : property.Value;
                    }
                }
                else
                {
                    itemValue = tagDataDict.TryGetValue("Item", out var tValue) ? tValue : string.Empty;
                }

                CommURI commUri = new CommURI()
                {
                    Server = serverType.ToString(),
                    Group = groupInDocumentName,
                    Item = itemValue,
                };
                // The binding changes in memory here. It is only persisted if the tag has a root
                // parent that is saved below.
                tag.Comm.Value = commUri.Uri;

                var parent = ((ITypeString)tag).GetParent();

                // Walk up to the topmost parent, because saving happens per root manager.
                while (parent != null && parent.GetParent() != null)
                {
                    parent = parent.GetParent();
                }

                // Each root is saved once however many of its tags changed. A tag without a parent
                // is changed but never saved and does not count towards the result.
                if (parent != null && !tagsToSave.Contains(parent))
                {
                    tagsToSave.Add(parent);
                }
            }

            // True as soon as one tag was rebound, even if other tags were skipped with errors.
            // False if none were.
            if (tagsToSave.Count > 0)
            {
                foreach (TagManager tm in tagsToSave)
                {
                    tm.Save();
                }

                string infoMsg = string.Format(StringTable.SVDriver_Create_Debug, filePath, driverName);
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Info, RuntimeSource.DriversServer, infoMsg);

                return true;
            }

            return false;
        }

        /// <summary>
        /// get the list of the tags that are reference this driver.
        /// </summary>
        /// <param name="docName">the name of the document where the driver server is configured.</param>
        /// <param name="type">the type of the driver.</param>
        /// <returns>the list with the drivers tags.</returns>
        public static List<string> GetDriverTagsList(string docName, string type)
        {
            List<string> res = new List<string>();
            ServerType serverType = GetDriverServerType(type);
            // OPC client and JSON drivers keep several values in one item, and the tag lookup is
            // told so.
            bool isMultiItem = serverType == ServerType.OPCClientDriver || serverType == ServerType.JsonDriver;

            // Unlike AppendTags, this resolution is not inside a try, so an exception here reaches
            // the caller.
            if (serverType == ServerType.JsonDriver)
            {
                string driverTypeV1 = ResolveDriverName(type, out var driverJsonInfo);

                if (string.IsNullOrEmpty(driverTypeV1))
                {
                    string errMsg = string.Format(StringTable.SVDriver_No_Type, "SVDrivers.GetDriverTagsList", type);
                    RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.DriversServer, errMsg);

                    // Failures return an empty list, never null, so callers cannot tell "no tags"
                    // from "lookup failed" without the log.
                    return res;
                }

                type = driverTypeV1;
            }

            string filePath = GetDriverFilePath(docName, type);
            AbstractDocument document = GetAbstractDriverDocument(docName, type);
            if (document == null)
            {
                string errMsg = string.Format(StringTable.SVDriver_DocumentNotFound, "SVDrivers.GetDriverTagsList", filePath);
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.DriversServer, errMsg);

                return res;
            }

            // The document's full name is passed here, while AppendTags and RemoveTags store the
            // relative path as the group.
            return GetTagNamesForServer(document.FullName, serverType.ToString(), isMultiItem);
        }

        /// <summary>
        /// remove the tags of this driver.
        /// </summary>
        /// <param name="driverName">the name of the driver, primary key of the document to revmove it from.</param>
        /// <param name="type">the type of the driver.</param>
        /// <param name="tags">the list with the tags to remove from the driver.</param>
        /// <returns>true if success, false otherwise.</returns>
        public static bool RemoveTags(string driverName, string type, List<string> tags)
        {
            // Every exception in this method is logged and turned into false. Tags already cleared
            // or saved before the failure stay that way.
            try
            {
                // Unlike AppendTags, an empty list is rejected up front.
                if (string.IsNullOrEmpty(driverName) || tags == null || tags.Count == 0)
                {
                    string errMsg = string.Format(StringTable.SVDriver_InvalidParameter, "SVDrivers.RemoveTags");
                    RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.DriversServer, errMsg);

                    return false;
                }

                ServerType serverType = GetDriverServerType(type);

                if (serverType == ServerType.JsonDriver)
                {
                    string driverTypeV1 = ResolveDriverName(type, out var driverJsonInfo);

                    if (string.IsNullOrEmpty(driverTypeV1))
                    {
                        string errMsg = string.Format(StringTable.SVDriver_No_Type, "SVDrivers.RemoveTags", type);
                        RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.DriversServer, errMsg);

                        return false;
                    }

                    type = driverTypeV1;
                }

                string filePath = GetDriverFilePath(driverName, type);
                AbstractDocument document = GetAbstractDriverDocument(driverName, type);
                if (document == null)
                {
                    string errMsg = string.Format(StringTable.SVDriver_DocumentNotFound, "SVDrivers.RemoveTags", filePath);
                    RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.DriversServer, errMsg);

                    return false;
                }

                string groupInDocumentName = GetRelativeDocumentPath(document);
                List<TagManager> tagsToSave = new List<TagManager>();

                foreach (var tag in tags)
                {
                    ITag tg = TagManager.GetRuntimeTagFromTagName(tag) as ITag;
                    if (tg is null || TagManager.IsDummyTag(tg))
                    {
                        string infoMsg = string.Format(StringTable.SVDbConnection_RemoveTagsFromDatabase_NoTag, tag, driverName);
                        RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.DriversServer, infoMsg);
                    }
                    else if (tg.CommUri.Server != serverType.ToString() || tg.CommUri.Group != groupInDocumentName)
                    {
                        string infoMsg = string.Format(StringTable.SVDriver_RemoveTags_TagNotConfig, tag, driverName);
                        RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.DriversServer, infoMsg);
                    }
                    else
                    {
                        // A URI built from an empty string clears the binding, so the tag becomes
                        // unbound as AppendTags reads it.
                        CommURI commUri = new CommURI(string.Empty);
                        tg.Comm.Value = commUri.Uri;

                        var parent = ((ITypeString)tg).GetParent();

                        // Walk up to the topmost parent, because saving happens per root manager.
                        while (parent != null && parent.GetParent() != null)
                        {
                            parent = parent.GetParent();
                        }

                        // Each root is saved once however many of its tags were cleared.
                        if (parent != null && !tagsToSave.Contains(parent))
                        {
                            tagsToSave.Add(parent);
                        }

                        string infoMsg = string.Format(StringTable.SVDriver_RemoveTags_Debug, tag, filePath);
                        RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Info, RuntimeSource.DriversServer, infoMsg);
                    }
                }

                // True when at least one tag under a root was cleared. Skipped tags do not make
                // the result false.
                if (tagsToSave.Count > 0)
                {
                    foreach (TagManager tm in tagsToSave)
                    {
                        tm.Save();
                    }

                    return true;
                }

                return false;
            }
            catch (Exception e)
            {
                string errMsg = string.Format(StringTable.SVDriver_Exception, "SVDrivers.RemoveTags", e.Message);
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.DriversServer, errMsg);

                return false;
            }
        }
    }
}
