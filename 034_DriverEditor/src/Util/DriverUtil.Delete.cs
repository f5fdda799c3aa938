/*
 * Deletes a driver, OPC client or database document, or a whole channel folder, then clears the
 * communication bindings of engine tags that pointed at the deleted files. Delete maps the type
 * string to a server type, a display type and a file extension. It then resolves the document and
 * removes its files. Next it walks the engine tag list, clearing matching Comm values, and saves
 * each top-level tag manager it touched. Finally it raises FinishDriverEvent. Problems are logged
 * and reported through a false result rather than thrown.
 */
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings.LogLevel;
using Editors;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Tag;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;

namespace DriverEditor.Util
{
    public abstract partial class DriverUtil
    {
        /// <summary>
        /// Returns true only after the files are removed, the tags are cleaned and the event is
        /// raised; every early exit returns false.
        /// </summary>
        public static bool Delete(string docName, string type)
        {
            string msg;
            string strExtDoc;
            List<string> list = new();
            bool bRes = false;
            string strDriverType;
            string strDocFolder;
            bool bChannelFolder = false;
            AbstractDocument? doc;
            const string errMessageInvalidParameter = "SVDrivers.Delete";

            try
            {
                if (string.IsNullOrEmpty(docName))
                {
                    msg = string.Format(StringTable.SVDriver_InvalidParameter, errMessageInvalidParameter);
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.System, msg);
                    return bRes;
                }

                // Separators are normalized first because the channel-versus-file test below
                // checks for Path.DirectorySeparatorChar.
                NormalizePathSeparators(ref docName);

                // The server type selects strDriverType, which picks the engine tags to scan, and
                // strExtDoc, which decides whether a rooted path names a document.
                ServerType serverType = GetDriverServerType(type);
                switch (serverType)
                {
                    case ServerType.OpcHDA:
                        msg = string.Format(StringTable.SVDriver_Delete_InvalidFunctionality, "OPC HDA Client");
                        RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.System, msg);
                        return bRes;
                    case ServerType.OpcDA:
                        strDriverType = "OPC Client";
                        strExtDoc = ".opcdacl";
                        break;
                    case ServerType.OpcUA:
                        strDriverType = "OPC UA Client";
                        strExtDoc = ".opcuacl";
                        break;
                    case ServerType.Database:
                        strDriverType = "Database";
                        strExtDoc = ".db";
                        break;
                    case ServerType.Driver:
                        string driverName = GetDriverNameFromJson(type, out JObject _);
                        if (string.IsNullOrEmpty(driverName))
                        {
                            msg = string.Format(StringTable.SVDriver_No_Type, errMessageInvalidParameter, type);
                            RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.System, msg);
                            return bRes;
                        }

                        // For generic drivers, type is replaced by the name read from the JSON, so
                        // the later lookups and the event receive that name instead of the raw
                        // type.
                        type = driverName;
                        strDriverType = "Driver";
                        strExtDoc = ".drv";
                        break;
                    default:
                        msg = string.Format(StringTable.SVDriver_InvalidParameter, errMessageInvalidParameter);
                        RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.System, msg);
                        return bRes;
                }

                bool bRooted = Path.IsPathRooted(docName);
                // A rooted path ending in ".chnl", or a bare name with no separator such as
                // "Chan1", is a channel folder. A relative path with a separator, or a rooted path
                // ending in strExtDoc, is a single document. Any other rooted path, such as
                // "C:\x\y.txt" for a Driver, leaves doc null and is logged as not found.
                if ((bRooted && docName.EndsWith(".chnl")) ||
                    (!bRooted && !docName.Contains(Path.DirectorySeparatorChar)))
                {
                    strDocFolder = GetChannelFolderPath(docName, type);
                    doc = GetAbstractChannelDriverDocument(docName, type);
                    bChannelFolder = true;
                }
                else if (!bRooted || docName.EndsWith(strExtDoc))
                {
                    strDocFolder = GetDriverFilePath(docName, type);
                    doc = GetAbstractDriverDocument(docName, type);
                }
                else
                {
                    strDocFolder = docName;
                    doc = null;
                }

                if (doc is null)
                {
                    msg = string.Format(StringTable.SVDriver_DocumentNotFound, errMessageInvalidParameter, strDocFolder);
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.System, msg);
                    return bRes;
                }

                // The relative path is taken while the document still exists; it is what
                // FinishDriverEvent receives.
                string strRelativePath = GetRelativeDocumentPath(doc);

                // If strDocFolder is not an existing file and the channel folder is missing,
                // nothing is deleted and list stays empty, so no tags change but the call still
                // reports success.
                if (File.Exists(strDocFolder) && !bChannelFolder)
                {
                    list.Add(doc.FullNameDocument);
                    string strDocName = doc.Name;
                    string strLogicDll = string.Concat("SmartView.CustomLogic.", strDocName, ".dll");
                    string strEditorExt = doc.Editor.Extention;
                    // Example: "C:\p\Pump.drv" with name Pump and extension drv becomes
                    // "C:\p\SmartView.CustomLogic.Pump.dll".
                    string strLogicFile = strDocFolder.Replace(string.Concat(strDocName, ".", strEditorExt), strLogicDll);
                    if (File.Exists(strLogicFile))
                    {
                        File.Delete(strLogicFile);
                    }

                    File.Delete(strDocFolder);
                }
                else if (bChannelFolder && Directory.Exists(doc.Folder))
                {
                    // The driver files are collected before the recursive delete so the tag
                    // matching below still knows which files the channel held.
                    list = FindDriverFiles(doc.Folder, type);
                    Directory.Delete(doc.Folder, true);
                }

                bool isDriver = serverType == ServerType.Driver;
                List<TagManager> lstParents = new();

                //busca no tagmanager
                IList<ITypeString> lst = TagManager.RetrieveEngineTags(strDriverType);

                foreach (string file in list)
                {
                    // The loop runs backward so RemoveAt(i) only shifts entries already visited.
                    // Because matched tags leave lst, a later file in list never rechecks them.
                    for (int i = lst.Count - 1; i >= 0; i--)
                    {
                        ITypeString theString = lst[i];
                        TagManager? theParent = null;
                        bool bRemove = false;
                        ITag theTag = theString as ITag;
                        if (theTag != null)
                        {
                            // A tag is unbound only if its group matches the file and its server
                            // name equals the enum name ignoring case. The non-short-circuit &
                            // still reads CommUri.Server when there is no match.
                            bool bMatch = IsTagGroupMatch(theTag, file);

                            //remove apontamentos do canal do server
                            if (serverType.ToString().ToUpper() == theTag.CommUri.Server.ToUpper() & bMatch)
                            {
                                // The binding is cleared by assigning the URI built from an empty
                                // CommURI.
                                theTag.Comm.Value = new CommURI(string.Empty).Uri;
                                theParent = theTag.GetParent();
                                bRemove = true;
                            }
                        }
                        else if (isDriver)
                        {
                            // Dynamic vectors are only considered for generic drivers; for OPC and
                            // database types, entries that are not tags are skipped.
                            DynamicVector theVector = theString as DynamicVector;
                            if (theVector != null)
                            {
                                bool bMatch = IsGroupMatch(theVector, file);

                                //remove apontamentos do canal do server
                                if (serverType.ToString().ToUpper() == theVector.CommUri.Server.ToUpper() & bMatch)
                                {
                                    theVector.Comm = string.Empty;
                                    theParent = theVector.GetParent();
                                    bRemove = true;
                                }
                            }
                        }

                        //adiciona os tagmanager da lista
                        while (theParent != null && theParent.GetParent() != null)
                        {
                            // The climb reaches the outermost manager, so saving it persists the
                            // edits made anywhere beneath it.
                            theParent = theParent.GetParent();
                        }

                        // Each root is recorded once, so a manager shared by many cleared tags is
                        // saved a single time.
                        if (theParent != null && !lstParents.Contains(theParent))
                        {
                            lstParents.Add(theParent);
                        }

                        //remove da lista de strings
                        if (bRemove)
                        {
                            lst.RemoveAt(i);
                        }
                    }
                }

                foreach (TagManager manager in lstParents)
                {
                    // Saving happens only after all files are processed, which batches the edits
                    // into one save per root.
                    manager.Save();
                }

                // The delegate is copied to a local so an unsubscribe between the null check and
                // the call cannot leave a null to invoke.
                FinishDriver? handler = FinishDriverEvent;
                handler?.Invoke(strRelativePath, type);

                msg = string.Format(StringTable.SVDriver_Delete_Debug, strDocFolder);
                RuntimeLogger.Log(MessageSeverity.Debug, RuntimeSource.System, msg);
                bRes = true;
            }
            catch (Exception ev)
            {
                // Any exception, including an I/O failure partway through, ends here; files
                // already deleted and tags already cleared are not restored.
                msg = string.Format(StringTable.SVDriver_Exception, errMessageInvalidParameter, ev.Message);
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.System, msg);
                bRes = false;
            }

            return bRes;
        }
    }
}
