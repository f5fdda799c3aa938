using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Kernel.Helpers;
using ConfigSuite.ProjectSettings.LogLevel;

namespace Kernel.Tag
{
    /// <summary>
    /// The static registry: every loaded tag file (Managers), every data type (UDTs), the map of the
    /// root tags by name (TagsMap) and the dynamic vectors, with the loading and saving of the files.
    /// </summary>
    public partial class TagManager
    {
        #region Registry state
        public const string SystemTagsManagerName = "SystemTags";

        private static readonly object s_lock = new object();
        private static Dictionary<string, TagManager> s_managers = new Dictionary<string, TagManager>(StringComparer.OrdinalIgnoreCase);
        private static Dictionary<string, TagManager> s_udts = new Dictionary<string, TagManager>(StringComparer.OrdinalIgnoreCase);
        private static Dictionary<string, object> s_tagsMap = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        private static int s_savedVersion;
        private static bool s_isRunning;
        private static bool s_isSaveManagerRunning;
        private static bool s_remote;
        private static readonly HashSet<string> s_dataTypesToSave = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        private static readonly HashSet<string> s_lateManagers = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// The dynamic vectors of the loaded managers, keyed as the clients name them: the upper-cased
        /// vector name without the tag file ("ITEMS", "MOTOR1.ITEMS"; tag names are project-wide).
        /// </summary>
        public static Dictionary<string, DynamicVector> m_dDynVectors = new Dictionary<string, DynamicVector>(StringComparer.OrdinalIgnoreCase);

        /// <summary>True between Init and Reset.</summary>
        public static bool IsRunning
        {
            get { return s_isRunning; }
            set { s_isRunning = value; }
        }

        /// <summary>True while a manager file is being written; engines postpone their reload meanwhile.</summary>
        public static bool IsSaveManagerRunning
        {
            get { return s_isSaveManagerRunning; }
        }

        /// <summary>Raised each time the set of tags changes (load, save, creation, removal).</summary>
        public static int SavedVersion
        {
            get { return s_savedVersion; }
        }

        /// <summary>The loaded tag files by name (case-insensitive).</summary>
        public static Dictionary<string, TagManager> Managers
        {
            get { return s_managers; }
        }

        /// <summary>The data types by name (case-insensitive).</summary>
        public static Dictionary<string, TagManager> UDTs
        {
            get { return s_udts; }
        }

        /// <summary>A fresh list of the data type names (callers insert into it).</summary>
        public static IList<string> UDTList
        {
            get
            {
                lock (s_lock)
                {
                    return s_udts.Values.Select(m => m.AtomicName).ToList();
                }
            }
        }

        /// <summary>
        /// The root members of all tag files, by upper-cased atomic name. While a TagCompilationScope is
        /// active on the thread, its map (the global map plus the tags it projects) is used instead.
        /// </summary>
        public static Dictionary<string, object> TagsMap
        {
            get { return TagCompilationScope.Current?.Tags ?? s_tagsMap; }
        }

        /// <summary>The loaded managers as a library for serialization (null before Init).</summary>
        public static List<TagManager> TagsLib
        {
            get
            {
                if (!s_isRunning && s_managers.Count == 0)
                    return null;
                lock (s_lock)
                {
                    return s_managers.Values.ToList();
                }
            }
        }
        #endregion

        #region Init / Reset
        /// <summary>
        /// Loads the data types (Data Types/*.dt) and every tag file (Tags/**/*.tg) of the project, builds
        /// TagsMap and the dynamic vectors, applies the retentive values and fills the listeners.
        /// remote selects the remote copy of the project.
        /// </summary>
        public static bool Init(bool remote, bool isTestContext)
        {
            bool result = true;
            lock (s_lock)
            {
                s_remote = remote;
                ClearRegistry();
                string typesPath = remote ? Path.Combine(Paths.RemoteProjectPath, Paths.DOC_DIRECTORY_DATATYPES) : Paths.UDTPath;
                string tagsPath = remote ? Paths.RemoteTagsPath : Paths.TagsPath;

                // Data types first: the tag files hold instances of them.
                foreach (string file in ListFiles(typesPath, "*." + Paths.FILE_EXTENSION_DATATYPES))
                {
                    TagManager type = LoadFromFile(file, true);
                    if (type == null)
                    {
                        result = false;
                        continue;
                    }
                    type._isDataType = true;
                    type.Name = ManagerNameFromFile(typesPath, file);
                    if (type._type == null)
                        type._type = type.AtomicName;
                    s_udts[type.AtomicName] = type;
                }

                foreach (string file in ListFiles(tagsPath, "*." + Paths.FILE_EXTENSION_TAGS))
                {
                    TagManager manager = LoadFromFile(file, false);
                    if (manager == null)
                    {
                        result = false;
                        continue;
                    }
                    manager.Name = ManagerNameFromFile(tagsPath, file);
                    manager.Rebind();
                    RegisterManager(manager);
                }
                s_isRunning = true;
                s_savedVersion++;
            }
            LoadRetentive();
            RebuildListeners();
            return result;
        }

        /// <summary>Forgets every manager, data type and listener collection (the listener rules stay).</summary>
        public static void Reset()
        {
            lock (s_lock)
            {
                ClearRegistry();
                s_isRunning = false;
                s_savedVersion++;
            }
            RebuildListeners();
        }

        private static void ClearRegistry()
        {
            s_managers = new Dictionary<string, TagManager>(StringComparer.OrdinalIgnoreCase);
            s_udts = new Dictionary<string, TagManager>(StringComparer.OrdinalIgnoreCase);
            s_tagsMap = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            m_dDynVectors = new Dictionary<string, DynamicVector>(StringComparer.OrdinalIgnoreCase);
        }

        private static IEnumerable<string> ListFiles(string folder, string pattern)
        {
            if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
                return Array.Empty<string>();
            return Directory.GetFiles(folder, pattern, SearchOption.AllDirectories).OrderBy(f => f, StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>"Tags/Area/Plant.tg" gives "Area/Plant".</summary>
        private static string ManagerNameFromFile(string folder, string file)
        {
            string full = Path.GetFullPath(file);
            string root = Path.GetFullPath(folder);
            string relative = full.StartsWith(root, StringComparison.OrdinalIgnoreCase) ? full.Substring(root.Length) : Path.GetFileName(full);
            relative = relative.TrimStart('/', '\\');
            int dot = relative.LastIndexOf('.');
            if (dot > 0)
                relative = relative.Substring(0, dot);
            return relative.Replace('\\', '/');
        }

        /// <summary>Adds a root manager to Managers, its root members to TagsMap and its dynamic vectors.</summary>
        private static void RegisterManager(TagManager manager)
        {
            s_managers[manager.Name] = manager;
            foreach (AbstractTypeString member in manager.Snapshot())
                MapMember(manager, member);
        }

        private static void MapMember(TagManager manager, AbstractTypeString member)
        {
            string key = member.AtomicName?.ToUpper();
            if (string.IsNullOrEmpty(key))
                return;
            lock (s_tagsMap)
            {
                // Tag names are project-wide; the first file that defines a name keeps it.
                if (!s_tagsMap.ContainsKey(key))
                    s_tagsMap[key] = member;
            }
            if (member is DynamicVector dv)
                m_dDynVectors[DynamicVectorKey(dv)] = dv;
            else if (member is TagManager nested)
            {
                foreach (DynamicVector v in nested.FlatDynamicVectors)
                    m_dDynVectors[DynamicVectorKey(v)] = v;
            }
        }

        private static void UnmapMember(TagManager manager, AbstractTypeString member)
        {
            string key = member.AtomicName?.ToUpper();
            if (string.IsNullOrEmpty(key))
                return;
            lock (s_tagsMap)
            {
                object mapped;
                if (s_tagsMap.TryGetValue(key, out mapped) && ReferenceEquals(mapped, member))
                    s_tagsMap.Remove(key);
            }
            List<string> dynKeys = m_dDynVectors.Where(kv => ReferenceEquals(kv.Value.GetParent(), manager) && ReferenceEquals(kv.Value, member)
                                                          || (member is TagManager m && IsInside(kv.Value, m))).Select(kv => kv.Key).ToList();
            foreach (string k in dynKeys)
                m_dDynVectors.Remove(k);
        }

        private static bool IsInside(AbstractTypeString item, TagManager manager)
        {
            for (TagManager p = item.GetParent(); p != null; p = p.Parent)
                if (ReferenceEquals(p, manager))
                    return true;
            return false;
        }

        /// <summary>Called by a root manager of a tag file when a member is added at run time.</summary>
        private static void OnMemberAdded(TagManager manager, AbstractTypeString member)
        {
            if (!s_managers.ContainsKey(manager.Name) || !ReferenceEquals(s_managers[manager.Name], manager))
                return;
            MapMember(manager, member);
            s_savedVersion++;
            NotifyListeners(member, true);
        }

        private static void OnMemberRemoved(TagManager manager, AbstractTypeString member)
        {
            if (!s_managers.ContainsKey(manager.Name) || !ReferenceEquals(s_managers[manager.Name], manager))
                return;
            UnmapMember(manager, member);
            s_savedVersion++;
            NotifyListeners(member, false);
            RaiseTagRemoved(member);
        }
        #endregion

        #region Files
        /// <summary>
        /// Reads a tag file (or a data type file) written with protobuf-net. Null when the file is
        /// missing or unreadable (the error is logged).
        /// </summary>
        public static TagManager LoadFromFile(string fileName, bool isDataType)
        {
            try
            {
                if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
                    return null;
                TagManager manager;
                using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    manager = ProtoBuf.Serializer.Deserialize<TagManager>(stream);
                }
                if (manager == null)
                    return null;
                manager._fileName = fileName;
                manager._isDataType |= isDataType;
                string folder = isDataType ? (s_remote ? Path.Combine(Paths.RemoteProjectPath, Paths.DOC_DIRECTORY_DATATYPES) : Paths.UDTPath)
                                           : (s_remote ? Paths.RemoteTagsPath : Paths.TagsPath);
                if (string.IsNullOrEmpty(manager._name))
                    manager._name = ManagerNameFromFile(folder, fileName);
                manager._lastName = manager._name;
                manager.Rebind();
                return manager;
            }
            catch (Exception ex)
            {
                Logger.Log(MessageSeverity.Error, "TagManager.LoadFromFile " + fileName + ": " + ex.Message);
                return null;
            }
        }

        /// <summary>Writes a root manager to its file (protobuf-net); the previous file is kept as .bak.</summary>
        private static void SaveToFile(TagManager manager)
        {
            string file = manager._fileName;
            if (string.IsNullOrEmpty(file))
            {
                string folder = manager._isDataType ? Paths.UDTPath : Paths.TagsPath;
                string ext = manager._isDataType ? Paths.FILE_EXTENSION_DATATYPES : Paths.FILE_EXTENSION_TAGS;
                file = Path.Combine(folder, manager.AtomicName.Replace('\\', '/') + "." + ext);
                manager._fileName = file;
            }
            s_isSaveManagerRunning = true;
            try
            {
                string dir = Path.GetDirectoryName(file);
                if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
                    Directory.CreateDirectory(dir);
                string temp = file + ".tmp";
                using (FileStream stream = new FileStream(temp, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    ProtoBuf.Serializer.Serialize(stream, manager);
                }
                if (File.Exists(file))
                    File.Copy(file, file + ".bak", true);
                File.Move(temp, file, true);
                s_savedVersion++;
            }
            catch (Exception ex)
            {
                Logger.Log(MessageSeverity.Error, "TagManager.Save " + file + ": " + ex.Message);
            }
            finally
            {
                s_isSaveManagerRunning = false;
            }
        }

        /// <summary>Serializes the loaded managers into a stream (the tag library sent to clients).</summary>
        public static MemoryStream MemStrGrpc()
        {
            MemoryStream stream = new MemoryStream();
            List<TagManager> lib = TagsLib;
            if (lib == null)
                return stream;
            foreach (TagManager manager in lib)
                ProtoBuf.Serializer.SerializeWithLengthPrefix(stream, manager, ProtoBuf.PrefixStyle.Base128);
            stream.Position = 0;
            return stream;
        }
        #endregion

        #region Managers
        /// <summary>A tag file manager (system false) or a data type (system true) by name; null when unknown.</summary>
        public static TagManager GetManager(string name, bool system)
        {
            if (name == null)
                return null;
            name = name.Trim().Replace('\\', '/');
            if (name.StartsWith("@"))
                name = name.Substring(1);
            TagManager manager;
            // A compilation scope on this thread projects its own manager and data types first.
            TagCompilationScope scope = TagCompilationScope.Current;
            if (scope != null)
            {
                manager = scope.GetTagManager(name, system) ?? (system ? scope.GetTagManager(GetDataTypeName(name), true) : null);
                if (manager != null)
                    return manager;
            }
            lock (s_lock)
            {
                if (system)
                {
                    if (s_udts.TryGetValue(name, out manager))
                        return manager;
                    // A data type name may carry its folder ("Folder\Type"); the last part is tried too.
                    int slash = name.LastIndexOf('/');
                    if (slash >= 0 && s_udts.TryGetValue(name.Substring(slash + 1), out manager))
                        return manager;
                    // A data type kept in a sub-folder of Data Types is also found by its own name.
                    return s_udts.Values.FirstOrDefault(m => m.AtomicName.EndsWith("/" + name, StringComparison.OrdinalIgnoreCase));
                }
                if (s_managers.TryGetValue(name, out manager))
                    return manager;
            }
            return null;
        }

        /// <summary>Creates (or returns) a manager; system true creates a data type, otherwise a tag file.</summary>
        public static TagManager CreateManager(string name, bool system)
        {
            if (string.IsNullOrWhiteSpace(name))
                return null;
            TagManager existing = GetManager(name, system);
            if (existing != null)
                return existing;
            TagManager manager = new TagManager(name.Trim().Replace('\\', '/'), system);
            lock (s_lock)
            {
                if (system)
                    s_udts[manager.AtomicName] = manager;
                else
                    s_managers[manager.Name] = manager;
                s_savedVersion++;
            }
            manager.Save(system);
            return manager;
        }

        public static bool RemoveManager(string name, bool system)
        {
            return RemoveManager(name, system, false);
        }

        /// <summary>Removes a manager (udt: a data type) from the registry; deleteFile also removes its file.</summary>
        public static bool RemoveManager(string name, bool udt, bool deleteFile)
        {
            TagManager manager = GetManager(name, udt);
            if (manager == null)
                return false;
            lock (s_lock)
            {
                if (udt)
                    s_udts.Remove(manager.AtomicName);
                else
                {
                    s_managers.Remove(manager.Name);
                    foreach (AbstractTypeString member in manager.Snapshot())
                        UnmapMember(manager, member);
                }
                s_savedVersion++;
            }
            if (!udt)
            {
                foreach (AbstractTypeString member in manager.Snapshot())
                    NotifyListeners(member, false);
            }
            if (deleteFile && !string.IsNullOrEmpty(manager._fileName) && File.Exists(manager._fileName))
                File.Delete(manager._fileName);
            return true;
        }

        /// <summary>
        /// The manager named name under parent (null parent: the registry of tag files and data types,
        /// without the managers a compilation scope projects).
        /// </summary>
        public static TagManager Manager(TagManager parent, string name)
        {
            if (parent == null)
            {
                if (string.IsNullOrEmpty(name))
                    return null;
                string key = name.Trim().Replace('\\', '/');
                lock (s_lock)
                {
                    TagManager manager;
                    if (s_managers.TryGetValue(key, out manager) || s_udts.TryGetValue(key, out manager))
                        return manager;
                }
                return null;
            }
            return parent.Get(name) as TagManager;
        }

        /// <summary>The manager of a folder path: a tag file ("Area/Plant") or an instance inside one ("Area/Plant/Motor1").</summary>
        public static TagManager GetFolder(string path)
        {
            if (path == null)
                return null;
            path = path.Trim().Replace('\\', '/');
            if (path.StartsWith("@"))
                path = path.Substring(1);
            TagManager manager = GetManager(path, false);
            if (manager != null)
                return manager;
            int slash = path.LastIndexOf('/');
            if (slash > 0)
            {
                TagManager parent = GetFolder(path.Substring(0, slash));
                if (parent != null)
                    return TagManager.ResolveMemberPath(parent, path.Substring(slash + 1)) as TagManager;
            }
            return null;
        }

        /// <summary>The tag file (root manager) that holds the tag.</summary>
        public static TagManager GetManagerFromTagName(string tagName)
        {
            ITypeString tag = GetRuntimeTagFromTagName(tagName);
            if (tag == null)
                return null;
            TagManager manager = tag as TagManager ?? tag.GetParent();
            while (manager != null && manager.Parent != null)
                manager = manager.Parent;
            return manager;
        }

        /// <summary>The file of the manager's root.</summary>
        public static string GetManagerPath(TagManager manager)
        {
            if (manager == null)
                return "";
            TagManager root = manager.Root;
            if (!string.IsNullOrEmpty(root._fileName))
                return root._fileName;
            return root._isDataType ? Path.Combine(Paths.UDTPath, root.AtomicName + "." + Paths.FILE_EXTENSION_DATATYPES)
                                    : Paths.AppendTagsPath(root.AtomicName + "." + Paths.FILE_EXTENSION_TAGS);
        }

        /// <summary>The data type name of a file path or a name ("Data Types/Folder/Motor.dt" gives "Motor").</summary>
        public static string GetDataTypeName(string name)
        {
            if (string.IsNullOrEmpty(name))
                return "";
            string n = name.Replace('\\', '/');
            if (n.EndsWith("." + Paths.FILE_EXTENSION_DATATYPES, StringComparison.OrdinalIgnoreCase))
                n = n.Substring(0, n.Length - Paths.FILE_EXTENSION_DATATYPES.Length - 1);
            int slash = n.LastIndexOf('/');
            return slash >= 0 ? n.Substring(slash + 1) : n;
        }
        #endregion

        #region Lookup by name
        /// <summary>"@Name" form of a tag name (trimmed; the callers strip the '@' again with Substring(1)).</summary>
        public static string FormatName(string tagName)
        {
            if (tagName == null)
                return "@";
            string name = tagName.Trim();
            return name.StartsWith("@") ? name : "@" + name;
        }

        /// <summary>Full name of a (dynamic) vector, in the form of the tag names ("Manager/Vector", "Manager/Inst.Vector").</summary>
        public static string GetVectorFullName(AbstractTypeString vector)
        {
            if (vector == null)
                return "";
            TagManager parent = vector.GetParent();
            if (parent == null)
                return vector.AtomicName;
            if (parent.Parent == null)
                return parent.Name.Length > 0 ? parent.Name + "/" + vector.AtomicName : vector.AtomicName;
            return parent.Name + "." + vector.AtomicName;
        }

        /// <summary>The key of a dynamic vector in m_dDynVectors.</summary>
        private static string DynamicVectorKey(AbstractTypeString vector)
        {
            string name = GetVectorFullName(vector);
            int slash = name.LastIndexOf('/');
            return (slash >= 0 ? name.Substring(slash + 1) : name).ToUpper();
        }

        /// <summary>
        /// The tag, vector, vector element or instance named by tagName ("@Tag", "Tag", "Manager/Tag",
        /// "Vec[2]", "Inst.Member"); null when nothing has that name.
        /// </summary>
        public static ITypeString GetRuntimeTagFromTagName(string tagName)
        {
            return ResolveName(tagName) as ITypeString;
        }

        /// <summary>The property named by "Tag.Property" (or "Tag;index"); the Value property for a bare tag when allowValue.</summary>
        public static ITagProperty GetRuntimeTagPropertyFromTagName(string tagName, bool allowValue)
        {
            if (string.IsNullOrWhiteSpace(tagName))
                return null;
            string name = tagName.Trim();
            int semi = name.IndexOf(';');
            if (semi > 0)
            {
                ITag indexed = GetRuntimeTagFromTagName(name.Substring(0, semi)) as ITag;
                int index;
                if (indexed != null && int.TryParse(name.Substring(semi + 1), out index))
                    return indexed.GetProperty(index);
                return null;
            }
            List<string> parts = SplitMembers(name.StartsWith("@") ? name.Substring(1) : name);
            if (parts.Count > 1)
            {
                string owner = string.Join(".", parts.Take(parts.Count - 1));
                ITag tag = GetRuntimeTagFromTagName(owner) as ITag;
                if (tag != null)
                {
                    int index = tag.GetPropertyIndex(parts[parts.Count - 1]);
                    if (index >= 0)
                        return tag.GetProperty(index);
                }
            }
            if (allowValue)
            {
                ITag tag = GetRuntimeTagFromTagName(name) as ITag;
                if (tag != null)
                    return tag.Value;
            }
            return null;
        }

        /// <summary>The atomic tag named tagName, or null.</summary>
        public static ITag GetITag(string tagName)
        {
            return GetRuntimeTagFromTagName(tagName) as ITag;
        }

        /// <summary>The atomic tag of a full path ("Manager/Tag.Member"); allowDummy gives the dummy tag instead of null.</summary>
        public static ITag GetFromFullPath(string path, bool allowDummy)
        {
            ITag tag = GetITag(path);
            if (tag == null && allowDummy)
                return DummyTag;
            return tag;
        }

        /// <summary>The tag of a name typed in a grid: the atomic tag, or the element of the vector it names.</summary>
        public static ITag GetITagFromVector(string tagName)
        {
            object item = ResolveName(tagName);
            if (item is ITag tag)
                return tag;
            if (item is AbstractVector vector)
                return vector.getSample() as ITag;
            return null;
        }

        public static ITag GetTagByName(string tagName)
        {
            return GetITag(tagName);
        }

        private static object ResolveName(string tagName)
        {
            if (string.IsNullOrWhiteSpace(tagName))
                return null;
            string name = tagName.Trim();
            if (name.StartsWith("@"))
                name = name.Substring(1);
            name = name.Replace('\\', '/');

            // "Manager/Path": the manager is the longest prefix before a '/' (outside brackets).
            int slash = LastSlashOutsideBrackets(name);
            if (slash > 0)
            {
                string head = name.Substring(0, slash);
                string rest = name.Substring(slash + 1);
                TagManager folder = GetFolder(head);
                if (folder != null)
                    return rest.Length == 0 ? folder : ResolveMemberPath(folder, rest);
                // "Manager/Path" that is a tag of another file is not found; a bare manager name is.
            }
            if (slash > 0)
                return null;

            // A root tag by its project-wide name; otherwise the name of a tag file.
            List<string> parts = SplitMembers(name);
            string first = parts[0];
            int bracket = first.IndexOf('[');
            string root = bracket >= 0 ? first.Substring(0, bracket) : first;
            object mapped;
            Dictionary<string, object> map = TagsMap;
            lock (map)
            {
                if (!map.TryGetValue(root.ToUpper(), out mapped))
                    mapped = null;
            }
            if (mapped == null)
                return GetManager(name, false);
            TagManager owner = ((ITypeString)mapped).GetParent();
            if (owner == null)
                return parts.Count == 1 && bracket < 0 ? mapped : null;
            return ResolveMemberPath(owner, name);
        }

        private static int LastSlashOutsideBrackets(string name)
        {
            int depth = 0;
            int last = -1;
            for (int i = 0; i < name.Length; i++)
            {
                char c = name[i];
                if (c == '[') depth++;
                else if (c == ']') depth--;
                else if (c == '.' && depth == 0 && last >= 0)
                    break;
                else if (c == '/' && depth == 0)
                    last = i;
            }
            return last;
        }

        /// <summary>Fills (and returns) the list with the atomic tags under the named object.</summary>
        public static List<ITag> GetAllITags(string tagName, List<ITag> list)
        {
            if (list == null)
                list = new List<ITag>();
            object item = ResolveName(tagName);
            if (item != null)
                CollectITags(item, list);
            return list;
        }

        public static List<ITag> GetAllITags(string tagName)
        {
            return GetAllITags(tagName, null);
        }

        public static List<ITag> GetAllITags(object item, List<ITag> list)
        {
            if (item is string name)
                return GetAllITags(name, list);
            if (list == null)
                list = new List<ITag>();
            if (item != null)
                CollectITags(item, list);
            return list;
        }

        /// <summary>Full names of the atomic tags under the named object.</summary>
        public static List<string> GetITagsNames(string tagName)
        {
            return GetAllITags(tagName, null).Select(t => t.Name.ValueString).ToList();
        }

        /// <summary>Every atomic tag of every tag file (the system tags when includeSystemTags).</summary>
        public static IList<ITag> RetrieveAllTags(bool includeSystemTags)
        {
            List<ITag> list = new List<ITag>();
            foreach (TagManager manager in ManagersSnapshot())
            {
                if (!includeSystemTags && IsSystemManager(manager))
                    continue;
                foreach (AbstractTypeString member in manager.Snapshot())
                    CollectITags(member, list);
            }
            return list;
        }

        public static IList<ITag> RetrieveTagsByManager(string managerName)
        {
            TagManager manager = GetManager(managerName, false);
            return manager == null ? new List<ITag>() : manager.FlatTags;
        }

        public static IList<ITag> RetrieveAllTagsBeforeSerializing()
        {
            return RetrieveAllTags(true);
        }

        /// <summary>The dynamic vectors that are members of the tag files.</summary>
        public static IList<DynamicVector> RetrieveAllDynamicsTags()
        {
            List<DynamicVector> list = new List<DynamicVector>();
            foreach (TagManager manager in ManagersSnapshot())
                list.AddRange(manager.Snapshot().OfType<DynamicVector>());
            return list;
        }

        public static IList<DynamicVector> RetrieveAllDynamicsTagsBeforeSerializing()
        {
            return RetrieveAllDynamicsTags();
        }

        /// <summary>The dynamic vectors that are members of instances of data types.</summary>
        public static IList<DynamicVector> RetrieveAllDynamicsMembersBeforeSerializing()
        {
            List<DynamicVector> list = new List<DynamicVector>();
            foreach (TagManager instance in RetrieveAllTagManagersBeforeSerializing())
                list.AddRange(instance.Snapshot().OfType<DynamicVector>());
            return list;
        }

        /// <summary>Every instance of a data type inside the tag files (nested managers, vector elements included).</summary>
        public static IList<TagManager> RetrieveAllTagManagersBeforeSerializing()
        {
            List<TagManager> list = new List<TagManager>();
            foreach (TagManager manager in ManagersSnapshot())
                CollectInstances(manager, list);
            return list;
        }

        private static void CollectInstances(TagManager manager, List<TagManager> list)
        {
            foreach (AbstractTypeString member in manager.Snapshot())
            {
                if (member is TagManager nested)
                {
                    list.Add(nested);
                    CollectInstances(nested, list);
                }
                else if (member is AbstractVector vector)
                {
                    foreach (AbstractTypeString element in VectorElements(vector))
                    {
                        if (element is TagManager m)
                        {
                            list.Add(m);
                            CollectInstances(m, list);
                        }
                    }
                }
            }
        }

        /// <summary>Number of atomic tags of the project without the system tags (the licence counts them).</summary>
        public static int findNumberOfTags()
        {
            return RetrieveAllTags(false).Count;
        }

        internal static List<TagManager> ManagersSnapshot()
        {
            lock (s_lock)
            {
                return s_managers.Values.ToList();
            }
        }

        private static bool IsSystemManager(TagManager manager)
        {
            return string.Equals(manager.AtomicName, SystemTagsManagerName, StringComparison.OrdinalIgnoreCase);
        }
        #endregion

        #region Tag description
        /// <summary>
        /// The type of the named object: "Boolean", "Integer", "Float", "String", "DateTime", the data type
        /// name of an instance, or the element type of a vector (with its sizes when withDimensions).
        /// </summary>
        public static string GetTagType(string tagName, bool withDimensions)
        {
            object item = ResolveName(tagName);
            switch (item)
            {
                case null:
                    return "";
                case ITag tag:
                    return tag.Type.ToString();
                case TagManager manager:
                    return manager.StringType ?? "";
                case DynamicVector dv:
                    return withDimensions ? dv.StringType + "[]" : dv.StringType;
                case AbstractVector vector:
                    if (!withDimensions)
                        return vector.StringType;
                    return vector.StringType + "[" + string.Join(",", Enumerable.Range(0, vector.Rank).Select(d => vector.GetLength(d))) + "]";
            }
            return "";
        }

        public static string GetTagType(string tagName)
        {
            return GetTagType(tagName, false);
        }

        /// <summary>Length of dimension dim (0-based) of a vector; -1 when the name is no vector.</summary>
        public static int GetTagSize(string tagName, int dim)
        {
            AbstractVector vector = ResolveName(tagName) as AbstractVector;
            if (vector == null || dim < 0 || dim >= vector.Rank)
                return -1;
            return vector.GetLength(dim);
        }

        public static int GetTagSize(string tagName)
        {
            return GetTagSize(tagName, 0);
        }

        /// <summary>Full names of the direct members (instance members, vector elements); empty for an atomic tag.</summary>
        public static List<string> GetTagMembers(string tagName)
        {
            List<string> result = new List<string>();
            object item = ResolveName(tagName);
            if (item == null)
                return result;
            string baseName = tagName.Trim();
            if (baseName.StartsWith("@"))
                baseName = baseName.Substring(1);
            if (item is TagManager manager)
            {
                foreach (AbstractTypeString member in manager.Snapshot())
                    result.Add((manager.Parent == null ? manager.Name + "/" : baseName + ".") + member.AtomicName);
            }
            else if (item is AbstractVector vector)
            {
                if (vector.Rank == 1)
                    for (int i = 0; i < vector.GetLength(0); i++)
                        result.Add(baseName + "[" + i + "]");
                else if (vector.Rank == 2)
                    for (int i = 0; i < vector.GetLength(0); i++)
                        for (int j = 0; j < vector.GetLength(1); j++)
                            result.Add(baseName + "[" + i + "," + j + "]");
                else
                    for (int i = 0; i < vector.GetLength(0); i++)
                        for (int j = 0; j < vector.GetLength(1); j++)
                            for (int k = 0; k < vector.GetLength(2); k++)
                                result.Add(baseName + "[" + i + "," + j + "," + k + "]");
            }
            return result;
        }

        /// <summary>Full names of every atomic tag under the name (recursing through members).</summary>
        public static List<string> GetTagAllMembers(string tagName)
        {
            List<string> result = new List<string>();
            List<string> members = GetTagMembers(tagName);
            if (members.Count == 0)
            {
                result.Add(tagName);
                return result;
            }
            foreach (string member in members)
                result.AddRange(GetTagAllMembers(member));
            return result;
        }

        /// <summary>The member names of a data type.</summary>
        public static string[] GetUDTMembers(string udtName)
        {
            TagManager type = GetManager(udtName, true) ?? GetFolder(udtName);
            if (type == null)
                return new string[0];
            return type.Snapshot().Select(m => m.AtomicName).ToArray();
        }

        /// <summary>True for a structured object: an instance of a data type, or a vector of instances.</summary>
        public static bool IsUDT(object item)
        {
            if (item is TagManager)
                return true;
            if (item is AbstractVector vector)
                return vector.getSample() is TagManager || !TagFactory.IsAtomic(vector.StringType);
            return false;
        }

        /// <summary>The name of the property a name addresses ("Tag.Max" gives "Max"); "Value" when none.</summary>
        public static string GetPropertyFromName(string tagName)
        {
            if (string.IsNullOrEmpty(tagName))
                return "";
            string name = tagName.StartsWith("@") ? tagName.Substring(1) : tagName;
            List<string> parts = SplitMembers(name);
            if (parts.Count > 1)
            {
                string owner = string.Join(".", parts.Take(parts.Count - 1));
                ITag tag = GetITag(owner);
                if (tag != null && tag.GetPropertyIndex(parts[parts.Count - 1]) >= 0)
                    return parts[parts.Count - 1];
            }
            return "Value";
        }

        /// <summary>
        /// The names of the atomic tags under tagName, each followed by ".members" when members is given
        /// (the property to read); the form ViewerTagManager subscribes to.
        /// </summary>
        public static string[] GetTagValues(string tagName, string members)
        {
            List<string> names = GetTagAllMembers(tagName);
            if (string.IsNullOrEmpty(members))
                return names.ToArray();
            return names.Select(n => n + "." + members).ToArray();
        }

        /// <summary>The properties of the tags under the name, keyed as the viewers key them.</summary>
        public static Dictionary<ServiceCommonTypes.Tags.TagKey, ITagProperty> GetTagsPropertiesFromTagName(string tagName)
        {
            Dictionary<ServiceCommonTypes.Tags.TagKey, ITagProperty> result = new Dictionary<ServiceCommonTypes.Tags.TagKey, ITagProperty>();
            foreach (string name in GetTagValues(tagName, ""))
            {
                ITagProperty property = GetRuntimeTagPropertyFromTagName(name, true);
                if (property == null)
                    continue;
                ServiceCommonTypes.Tags.TagKey key = new ServiceCommonTypes.Tags.TagKey(name, property.Index);
                if (!result.ContainsKey(key))
                    result.Add(key, property);
            }
            return result;
        }

        /// <summary>The names of the root tags of a tag file.</summary>
        public static List<string> GetListOfTags(string docName)
        {
            TagManager manager = GetManager(docName, false);
            if (manager == null)
                return new List<string>();
            return manager.Snapshot().Select(m => m.AtomicName).ToList();
        }
        #endregion
    }
}
