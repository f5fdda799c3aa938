/*
 * Resolves driver, channel and folder paths from a document name and a server type string, and
 * opens driver documents through the editor registered for that type. GetDriverServerType turns
 * the type string into a ServerType, whose integer value indexes the editors and ServerFolders
 * arrays that the path builders read. The document getters build a path, check that the file
 * exists, then ask the matching editor to create the document. Other helpers collect engine tag
 * names bound to a server and driver group, list driver files by extension, list worksheet
 * properties, and create tags whose comm URI points at a driver.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Editors;
using Kernel;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using Kernel.Messages;
using Kernel.Tag;
using WPFHelpers.Json;

namespace DriverEditor.Util
{
    /// <summary>
    /// Access to driver file manipulation
    /// </summary>
    public abstract partial class DriverUtil
    {
        /// <summary>
        /// Returns the sorted full names of engine tags under path whose comm server equals server,
        /// ignoring case, and whose group matches driver. A plain tag is kept only when an
        /// enumerator over "@" plus its path segment yields at least one element. Dynamic vectors
        /// are considered only when aliases is true.
        /// </summary>
        private static List<string> CollectMatchingTagNames(object driver, object server, object path, bool aliases = false)
        {
            var names = new List<string>();
            foreach (var item in TagManager.RetrieveEngineTags((string)path))
            {
                if (item is ITag tag)
                {
                    var groupMatches = IsTagGroupMatch(tag, driver);
                    if (((string)server).ToUpper() == tag.CommUri.Server.ToUpper() && groupMatches)
                    {
                        // Takes the segment after the first slash, so a name "A/B/C" gives "B".
                        var tagPath = tag.Name.ValueString.Split('/')[1];
                        var enumerator = new GeneralTagEnumerator("@" + tagPath, null);
                        if (enumerator.MoveNext())
                        {
                            // The stored name is trimmed and has backslashes turned into forward
                            // slashes.
                            names.Add(tag.Name.ValueString.Trim().Replace('\\', '/'));
                        }
                        enumerator.Dispose();
                    }
                }
                else if (aliases)
                {
                    if (item is not DynamicVector vector)
                        continue;
                    var groupMatches = IsGroupMatch(vector, driver);
                    // A vector whose current element is a named tag contributes that name cut at
                    // the first '[', so "Vec[3]" gives "Vec". Otherwise its trimmed AtomicName is
                    // used.
                    if (((string)server).ToUpper() == vector.CommUri.Server.ToUpper() && groupMatches)
                        names.Add(vector.Current is ITag ta && ta.Name != null ? ta.Name.ValueString.Split('[')[0].Trim().Replace('\\', '/') : vector.AtomicName.Trim());
                }
            }
            // Sorting uses the default string comparer, so the order does not depend on the
            // engine's enumeration order.
            names.Sort();
            return names;
        }

        /// <summary>
        /// The group comparison is case-insensitive on Windows and exact elsewhere. For example,
        /// "Modbus" and "MODBUS" match only on Windows.
        /// </summary>
        private static bool IsGroupMatch(object vTag, object driver)
        {
            var vGroup = ((DynamicVector)vTag).CommUri.Group;
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                return vGroup.ToUpper() == ((string)driver).ToUpper();
            return vGroup == (string)driver;
        }

        /// <summary>
        /// Same rule as IsGroupMatch, applied to a plain tag's comm group.
        /// </summary>
        private static bool IsTagGroupMatch(object vTag, object driver)
        {
            var vGroup = ((ITag)vTag).CommUri.Group;
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                return vGroup.ToUpper() == ((string)driver).ToUpper();
            return vGroup == (string)driver;
        }

        /// <summary>
        /// Lists the driver files of the given type found below a folder
        /// </summary>
        /// <param name="folder">Folder to be searched</param>
        /// <param name="types">Driver type name</param>
        /// <returns>A list of the files found</returns>
        private static List<string> FindDriverFiles(object folder, object types)
        {
            var typeName = (string)types;
            // Known client and database types get their own extension. Any other type name falls
            // back to "*.drv".
            var pattern = typeName == "OPC DA Client" ? "*.opcdacl" : (typeName == "Database" ? "*.db" : (typeName == "OPC UA Client" ? "*.opcuacl" : "*.drv"));
            // Every occurrence of the type name is removed from each found path. For example,
            // "C:\x\Database\a.db" with type "Database" becomes "C:\x\\a.db". Paths left empty are
            // dropped.
            return Directory.EnumerateFiles((string)folder, pattern, SearchOption.AllDirectories).Select(f => f.Replace(typeName, "")).Where(f => f != null && f.Length != 0).ToList();
        }

        /// <summary>
        /// Obtains the absract document from driver, channel folder, worksheet file of device driver
        /// </summary>
        /// <param name="docName">String with path to file/folder or worksheet</param>
        /// <param name="type">Server type</param>
        /// <returns></returns>
        public static AbstractDocument GetAbstractDriverDocument(string docName, string type)
        {
            // Returns null for empty inputs, an unresolved path, a missing file, a missing editor,
            // or a document that is not an AbstractDocument.
            if (string.IsNullOrEmpty(docName) || string.IsNullOrEmpty(type))
                return null;

            var path = GetDriverFilePath(docName, type);
            if (string.IsNullOrEmpty(path) || !File.Exists(path)) 
                return null;
            var ty = GetDriverServerType(type);
            // The array is indexed by the enum's integer value, so its order must follow
            // ServerType.
            var editor = editors[(int)ty];
            return editor?.CreateDocument(path) as AbstractDocument;
        }

        /// <summary>
        /// Similar to <see cref="GetAbstractDriverDocument"/>, returns an abstract document associated with driver channel or worksheet
        /// when dealing with driver of device type
        /// </summary>
        /// <param name="docName"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static AbstractDocument GetAbstractChannelDriverDocument(string docName, string type)
        {
            if (string.IsNullOrEmpty(docName) || string.IsNullOrEmpty(type)) 
                return null;
            // Unlike the driver variant, a rooted docName is used as is, with no extension check.
            var path = GetChannelFilePath(docName, type);
            if (string.IsNullOrEmpty(path) || !File.Exists(path)) 
                return null;
            var ty = GetDriverServerType(type);
            var editor = editors[(int)ty];
            return editor?.CreateDocument(path) as AbstractDocument;
        }

        /// <summary>
        /// Returns null when the created document is not a DriverDocument.
        /// </summary>
        public static DriverDocument GetDriverDocument(string docName, string type)
        {
            return GetAbstractDriverDocument(docName, type) as DriverDocument;
        }

        /// <summary>
        /// Produces the correct driver file path
        /// </summary>
        /// <param name="docName">Document name</param>
        /// <param name="type">Server type of document</param>
        /// <returns>Corrected path. Null if error happens</returns>
        public static string GetDriverFilePath(string docName, string type)
        {
            var ty = GetDriverServerType(type);
            // None means the type could not be resolved.
            if (ty == ServerType.None)
                return null;
            var editorDoc = editors[(int)ty];
            if (editorDoc == null)
                return null;
            // For a rooted name, a missing extension is added from the editor. A different
            // extension makes the result null. For example, "C:\d\x" becomes "C:\d\x." plus the
            // editor's extension.
            if (Path.IsPathRooted(docName))
            {
                if (string.IsNullOrEmpty(Path.GetExtension(docName)))
                    return docName + "." + editorDoc.Extention;
                if (Path.GetExtension(docName) != "." + editorDoc.Extention) 
                    return null;
                return docName;
            }

            // Relative names are joined to the base folder by plain concatenation, so the folder
            // must already end with a separator.
            var folder = ServerFolders[(int)ty];
            if (folder == null)
                return null;
            // Drivers live in a subfolder named by the raw type string, not the normalised one.
            // For example, type "Modbus" and name "Line1" give folder + "Modbus" + separator +
            // "Line1." + extension.
            if (ty == ServerType.Driver)
                folder = folder + type + Path.DirectorySeparatorChar;
            return folder + docName + "." + editorDoc.Extention;
        }

        /// <summary>
        /// This procedure is similar to the above. It returns the correct complete file path
        /// for driver/device path management
        /// </summary>
        /// <param name="docName">Document name</param>
        /// <param name="type">Server type of document</param>
        /// <returns>The corrected file path, ready to use</returns>
        public static string GetChannelFilePath(string docName, string type)
        {
            // A rooted name is returned unchanged, without resolving the type or checking the
            // editor.
            if (Path.IsPathRooted(docName))
                return docName;

            var ty = GetDriverServerType(type);
            if (ty == ServerType.None)
                return null;
            var editorDoc = editors[(int)ty];
            if (editorDoc == null) 
                return null;
            var bf = ServerFolders[(int)ty];
            if (bf == null) 
                return null;
            // The channel file sits in a folder named after the document and uses the device
            // extension. For example, driver "Modbus" and name "Line1" give folder +
            // "Modbus/Line1/Line1." + device extension.
            if (ty == ServerType.Driver)
                bf = bf + type + Path.DirectorySeparatorChar + docName + Path.DirectorySeparatorChar;
            else
                bf = bf + docName + Path.DirectorySeparatorChar;
            return bf + docName + "." + editorDoc.DeviceExtention;
        }

        public static string GetChannelFolderPath(string docName, string type)
        {
            if (Path.IsPathRooted(docName))
                return docName;
            var ty = GetDriverServerType(type);
            if (ty == ServerType.None)
                return null;
            if (editors[(int)ty] == null) 
                return null;
            var bf = ServerFolders[(int)ty];
            if (bf == null) 
                return null;
            // A non-driver folder path ends with a separator, but a driver folder path does not.
            if (ty != ServerType.Driver) 
                return bf + docName + Path.DirectorySeparatorChar;
            return bf + type + Path.DirectorySeparatorChar + docName;
        }

        public static ServerType GetDriverServerType(string type)
        {
            // Empty or blank input returns the zero value of ServerType.
            if (string.IsNullOrEmpty(type))
                return 0;
            // Normalises before the lookup, so " opc ua client " becomes "OPCUACLIENT". Any name
            // not in serverTypes is treated as a Driver.
            type = type.Trim().Replace(" ", "").ToUpper();
            if (type.Length == 0)
                return 0;
            if (serverTypes.TryGetValue(type, out var st))
                return st;
            return ServerType.Driver;
        }

        /// <summary>
        /// Returns 0 on success, 5 when no tag manager exists for tagDocument, and 6 as soon as the
        /// license refuses a tag. It returns -1 after logging any exception. The manager is saved
        /// only if at least one tag received a comm URI and the loop ran to its end.
        /// </summary>
        public static int TagIntegration(string tagDocument, List<TagIntegrationItem> tags, string driverPath)
        {
            var ret = 0;
            try
            {
                var tm = TagManager.GetManager(tagDocument, false);
                if (tm != null)
                {
                    var nFile = Paths.GetFullNameFromPath(driverPath).Replace('\\', '/');
                    var driverName = Paths.GetDocumentFullNameFromPath(driverPath, Paths.DriverPath, "drv");
                    // The multi index taken from the driver file picks one key among the
                    // document's item property keys. That key's value in each tag's comm data is
                    // read as its element count.
                    var index = JsonHelper.GetMultiIndex(nFile);
                    var jDoc = JsonHelper.GetJsonDoc(nFile);
                    var keys = new List<string>();
                    var wksName = "";
                    JsonHelperWpf.GetItemsProperties(jDoc, ref wksName, ref keys, null);
                    string dKey = null;
                    if (index >= 0 && keys.Count > index)
                        dKey = keys[index];

                    var save = false;
                    foreach (var tagData in tags)
                    {
                        var nAlias = 0;
                        if (dKey != null && tagData.Comm.ContainsKey(dKey))
                            int.TryParse(tagData.Comm[dKey], out nAlias);
                        if (!Kernel.ProjectInfo.LicenseInfo.CanCreateNewTag(nAlias))
                            return 6;
                        var tagErr = "";
                        ITag tag = null;
                        if (TagManager.SaveNewTag(tagData.TagName, tagData.TagType, tagDocument.ToUpper(), nAlias > 1 ? 1 : 0, nAlias, 0, 0, false, ref tagErr))
                        {
                            var runtimeTag = TagManager.GetRuntimeTagFromTagName(tagData.TagName);
                            // When the count is above one and the runtime tag is a vector with a
                            // positive size, the URI is written to its first element. Otherwise it
                            // is written to the runtime tag itself.
                            if (nAlias > 1)
                                if (runtimeTag is Vector1Dim v && v.Size1.ValueInt > 0)
                                    tag = v[0] as ITag;
                            if (tag == null)
                                tag = runtimeTag as ITag;
                        }

                        // Tags that could not be saved or resolved are skipped without affecting
                        // the return code.
                        if (tag == null) continue;
                        ICommURI uri = new CommURI("") { Server = ServerType.Driver.ToString(), Group = driverName };
                        // Builds the item string by putting '¨' before the first value and after
                        // every value, in key order; a missing key leaves an empty field. For
                        // example, keys [A, B] with comm {A: "1"} give "¨1¨¨".
                        var item = "¨";
                        foreach (var t in keys)
                        {
                            if (tagData.Comm.ContainsKey(t))
                                item += tagData.Comm[t];
                            item += "¨";
                        }

                        uri.Item = item;
                        tag.Comm.Value = uri.Uri;
                        save = true;
                    }

                    if (save)
                        tm.Save();
                }
                else
                    ret = 5;
            }
            catch (Exception e)
            {
                var str = string.Format(StringTable.OpenTagIntegration_Exception, e.Message);
                RuntimeLogger.Log(LogLevel.MessageSeverity.CriticalError, RuntimeSource.Driver, str);
                ret = -1;
            }
            return ret;
        }

        /// <summary>
        /// Well enough to retreive all channels in worksheet template
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static List<string> GetWorksheetsProperties(string type)
        {
            // Returns an empty list when the type is empty or has no JSON document. Otherwise it
            // returns only the names of properties flagged as worksheets.
            var r = new List<string>();
            if (string.IsNullOrEmpty(type))
                return r;
            // Only the worksheet properties are returned.
            var nDoc = JsonHelper.GetJsonDocByType(type);
            if (nDoc == null)
                return r;
            var items = JsonHelper.GetDocProperties(nDoc);
            if (items != null)
                r.AddRange(items.Where(i => i.IsWorksheet).Select(i => i.Name).ToList());
            return r;
        }
    }
}
