/*
 * Deletes a driver, database or OPC UA client document, or a whole channel folder, chosen by name
 * and type, then unlinks the engine tags that pointed at it. Delete checks its input, maps the
 * type to a file extension and tag kind, decides whether the name means a channel or a driver
 * file, removes the files on disk, clears the communication address of each matching tag, saves
 * each affected top-level TagManager once, and raises FinishDriverEvent. Every failure, including
 * any exception, is logged and returns false instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings.LogLevel;
using Editors;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Tag;
using Newtonsoft.Json.Linq;

namespace DriverEditor.Util;

public abstract partial class DriverUtil
{
    public static bool Delete(string docName, string type)
    {
        // Full names of the deleted driver documents, which the tag loop matches against; if
        // neither the file nor the folder exists it stays empty, so no tags change but the method
        // still returns true.
        var driverPath = new List<string>();
        try
        {
            if (string.IsNullOrEmpty(docName))
            {
                var message = string.Format( StringTable.SVDriver_InvalidParameter, "SVDrivers.Delete");
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Driver, message);

                return false;
            }

            // Separators are normalized first because the channel test below depends on finding
            // Path.DirectorySeparatorChar in the name.
            NormalizePathSeparators(ref docName);

            var tagType = string.Empty;
            string extension;
            var serverType = GetDriverServerType(type);

            switch (serverType)
            {
                // OPC HDA is refused before anything on disk is touched.
                case ServerType.OpcHDA:
                     var m =string.Format(StringTable.SVDriver_Delete_InvalidFunctionality, "OPC HDA Client");
                     RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Driver, m);
                    return false;
                case ServerType.OpcUA:
                    tagType = "OPC UA Client";
                    extension =".opcuacl";
                    break;
                case ServerType.Database:
                    tagType = "Database";
                    extension =".db";
                    break;
                case ServerType.Driver:
                    var driverType = GetDriverTypeDisplayName(type, out JObject _);
                    if (string.IsNullOrEmpty(driverType))
                    {
                        var noType = string.Format(StringTable.SVDriver_No_Type, "SVDrivers.Delete", type);
                        RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Driver, noType);
                        return false;
                    }

                    // From here on, type holds the display name, so the path helpers and
                    // FinishDriverEvent receive that name instead of the raw type.
                    type = driverType;
                    tagType = "Driver";
                    extension= ".drv";
                    break;
                default:
                    var mes =string.Format( StringTable.SVDriver_InvalidParameter, "SVDrivers.Delete");
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Driver, mes);
                    return false;

            }

            var isChannel = false;
            var driverPathArg = Path.IsPathRooted(docName);

            string path;
            AbstractDocument abstractDocument;
            // An unrooted name with no separator, such as "Chan1", or a rooted path ending in
            // ".chnl" is treated as a channel; an unrooted name with a separator, or a rooted path
            // ending in the extension, is a driver file; any other rooted path finds no document
            // and fails below.
            if (driverPathArg ? docName.EndsWith(".chnl") : !docName.Contains(Path.DirectorySeparatorChar))
            {
                path = GetChannelFolderPath(docName, type);
                abstractDocument = GetAbstractChannelDriverDocument(docName, type);
                isChannel = true;
            }
            else if (!driverPathArg || docName.EndsWith(extension))
            {
                path = GetDriverFilePath(docName, type);
                abstractDocument = GetAbstractDriverDocument(docName, type);
            }
            else
            {
                path = docName;
                abstractDocument = null;
            }

            if (abstractDocument == null)
            {
                var message = string.Format( StringTable.SVDriver_DocumentNotFound, "SVDrivers.Delete", path);
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Driver, message);

                return false;
            }

            var documentName = GetDocumentFileName(abstractDocument);

            if (!isChannel && File.Exists(path))
            {
                driverPath.Add(abstractDocument.FullNameDocument);
                var driverName = abstractDocument.Name;
                var replaceValue = "SmartView.CustomLogic." + driverName + ".dll";
                var abstractDriverExtension = abstractDocument.Editor.Extention;
                // With driverName "Dev" and an editor extension "ext", a path ending "Dev.ext"
                // becomes one ending "SmartView.CustomLogic.Dev.dll"; the companion dll is deleted
                // only if it exists.
                var dll = path.Replace(driverName + "." + abstractDriverExtension, replaceValue);
                if (File.Exists(dll)) File.Delete(dll);

                File.Delete(path);
            }
            else if (isChannel && Directory.Exists(abstractDocument.Folder))
            {
                // Driver files are listed before the recursive delete, because they are gone once
                // the folder is removed.
                driverPath = FindDriverFiles(abstractDocument.Folder, type);
                Directory.Delete(abstractDocument.Folder, true);
            }

            var isDriver = serverType == ServerType.Driver;
            var tagManagerToSaveList = new List<TagManager>();
            var tag = TagManager.RetrieveEngineTags(tagType);

            foreach (var item in driverPath)
            {
                // Walks backward so RemoveAt at countIndex never shifts entries that are still to
                // be visited.
                for (var countIndex = tag.Count - 1; countIndex >= 0; countIndex--)
                {
                    var root = tag[countIndex];
                    TagManager parent = null;
                    var hasChild = false;
                    ITag tagRoot = root as ITag;

                    if (tagRoot != null)
                    {
                        var sameGroup = IsSameTagGroup(tagRoot, item);
                        // A tag matches only if its CommUri server equals the server type name,
                        // ignoring case, and it belongs to the deleted document's group.
                        if (serverType.ToString().ToUpper() == tagRoot.CommUri.Server.ToUpper() && sameGroup)
                        {
                            // The tag's Comm is reset to the Uri of an empty CommURI, detaching it
                            // from the deleted driver.
                            var commUri = new CommURI("");
                            tagRoot.Comm.Value = commUri.Uri;
                            parent = tagRoot.GetParent();
                            hasChild = true;
                        }
                    }
                    else if (isDriver && root is DynamicVector vecRoot)
                    {
                        var sameGroup = IsSameGroupName(vecRoot, item);
                        if (serverType.ToString().ToUpper() == vecRoot.CommUri.Server.ToUpper() && sameGroup)
                        {
                            // DynamicVector roots are only checked for plain drivers, and their
                            // Comm is simply emptied.
                            vecRoot.Comm = string.Empty;
                            parent = vecRoot.GetParent();
                            hasChild = true;
                        }
                    }

                    // Climbs to the topmost TagManager so each tree is collected once and saved as
                    // a whole.
                    while (parent != null && parent.GetParent() != null)
                    {
                        parent = parent.GetParent();
                    }

                    if (parent != null && !tagManagerToSaveList.Contains(parent))
                    {
                        tagManagerToSaveList.Add(parent);
                    }

                    // Only matched tags are taken out of the retrieved list; others stay for the
                    // next driver path.
                    if (!hasChild) continue;

                    tag.RemoveAt(countIndex);
                }
            }

            foreach (var itemTagManager in tagManagerToSaveList)
            {
                itemTagManager.Save();
            }

            // The event is copied to a local before the null-conditional invoke, so a handler
            // removed in between cannot cause a null call.
            var finishEvent = FinishDriverEvent;
            finishEvent?.Invoke(documentName, type);

            var message2 = string.Format(StringTable.SVDriver_Delete_Debug, path);
            RuntimeLogger.Log(MessageSeverity.Debug, RuntimeSource.Driver, message2);

            return true;
        }
        catch (Exception e)
        {
            // Only the exception message is logged; partial deletions made before the exception
            // are not rolled back.
            var message = string.Format(StringTable.SVDriver_Exception, "SVDrivers.Delete", e.Message);
            RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Driver, message);

            return false;
        }
    }
}
