using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Kernel.Helpers;
using ConfigSuite.ProjectSettings.LogLevel;

namespace Kernel.Tag
{
    /// <summary>
    /// Creating, deleting and changing tags and tag files at run time or from the editors; names and
    /// their syntax; retentive values; communication and simulation settings of a tag.
    /// </summary>
    public partial class TagManager
    {
        #region Name syntax
        private const string NamePart = @"[_A-Za-z][_A-Za-z0-9]*(\[[0-9]+(,\s?[0-9]+){0,2}\])?";
        private const string RefPart = @"[_A-Za-z][_A-Za-z0-9]*(\[[^\]\[]*\])*";

        /// <summary>A tag reference without '@': "Tag", "Vec[1,2]", "Inst.Member".</summary>
        public static readonly Regex ValidSintax = new Regex("^" + NamePart + @"(\." + NamePart + ")*$", RegexOptions.None);

        /// <summary>As ValidSintax, the '@' allowed.</summary>
        public static readonly Regex ValidExternSintax = new Regex("^@?" + NamePart + @"(\." + NamePart + ")*$", RegexOptions.None);

        /// <summary>The tag references "@Name..." in a script (not "@@").</summary>
        public static readonly Regex ValidSintaxWithAT = new Regex(@"(?<!@)@(" + RefPart + @"/)*" + RefPart + @"(\." + RefPart + ")*", RegexOptions.None);

        /// <summary>The logical references "@@Name..." in a script.</summary>
        public static readonly Regex ValidSintaxWithATAT = new Regex(@"@@" + RefPart + @"(\." + RefPart + ")*", RegexOptions.None);

        private static readonly Regex s_validPath = new Regex(@"^[_A-Za-z0-9][_A-Za-z0-9 \-]*([/\\][_A-Za-z0-9][_A-Za-z0-9 \-]*)*$", RegexOptions.None);

        /// <summary>Letters, digits and '_' make tag names; '@' too, as the tag enumerator scans a reference from its '@'.</summary>
        public static bool IsValidTagChar(char c)
        {
            return c == '_' || c == '@' || (c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9');
        }

        /// <summary>A plain tag name (no index, no member); acceptAt allows the leading '@'.</summary>
        public static bool IsValidTagName(string name, bool acceptAt)
        {
            if (string.IsNullOrEmpty(name))
                return false;
            if (acceptAt && name.StartsWith("@"))
                name = name.Substring(1);
            if (name.Length == 0 || char.IsDigit(name[0]))
                return false;
            return name.All(c => c != '@' && IsValidTagChar(c)) && !s_reservedTagNames.Contains(name);
        }

        /// <summary>A name as a tag picker writes it ("Tag", "Vec[1].Member", optional '@').</summary>
        public static bool IsValidTagPickerTagName(string name, bool acceptAt)
        {
            if (string.IsNullOrEmpty(name))
                return false;
            return acceptAt ? ValidExternSintax.IsMatch(name) : ValidSintax.IsMatch(name);
        }

        /// <summary>Replaces each character that is no tag character by replacement (and a leading digit by '_').</summary>
        public static string FixInvalidTagName(string name, char replacement = '_')
        {
            if (string.IsNullOrEmpty(name))
                return name;
            StringBuilder sb = new StringBuilder(name.Length + 1);
            foreach (char c in name)
                sb.Append(c != '@' && IsValidTagChar(c) ? c : replacement);
            if (char.IsDigit(sb[0]))
                sb.Insert(0, '_');
            return sb.ToString();
        }

        /// <summary>A name of a tag file or group: folders separated by '/' or '\'.</summary>
        public static bool CheckPathName(string name)
        {
            return !string.IsNullOrWhiteSpace(name) && s_validPath.IsMatch(name.Trim());
        }

        private static readonly HashSet<string> s_reservedTagNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "NAME", "VALUE", "TIMESTAMP", "QUALITY", "DESCRIPTION", "COMM", "TRUE", "FALSE", "NULL"
        };

        /// <summary>
        /// Checks a tag reference typed by a user. Returns "" when it is valid, otherwise the reason.
        /// adressesITag: it must name an atomic tag; acceptTagIndex: indexes written as tags are allowed;
        /// acceptsScreenTag: "#Name" screen tags pass; acceptsDynamicVector: dynamic vectors pass.
        /// type is the expected type ("" or null for any).
        /// </summary>
        public static string IsValidTag(string tagName, string type, bool adressesITag, bool acceptTagIndex, bool acceptsScreenTag, bool acceptsDynamicVector)
        {
            if (string.IsNullOrWhiteSpace(tagName))
                return ConfigSuite.Internationalization.StringTable.TagManager_InvalidTag;
            string name = tagName.Trim();
            if (name.StartsWith("#"))
                return acceptsScreenTag ? "" : ConfigSuite.Internationalization.StringTable.TagManager_InvalidTag;
            if (!acceptTagIndex && name.IndexOf('@', 1) >= 0)
                return ConfigSuite.Internationalization.StringTable.TagManager_InvalidTag;
            object item = ResolveName(name);
            if (item == null)
                return ConfigSuite.Internationalization.StringTable.TagManager_InvalidTag + ": " + name;
            if (item is DynamicVector && !acceptsDynamicVector)
                return ConfigSuite.Internationalization.StringTable.TagManager_InvalidTag + ": " + name;
            if (adressesITag && !(item is ITag))
                return ConfigSuite.Internationalization.StringTable.TagManager_InvalidTag + ": " + name;
            if (!string.IsNullOrEmpty(type) && item is ITag tag && !string.Equals(type, "string", StringComparison.OrdinalIgnoreCase)
                && !string.Equals(type, tag.Type.ToString(), StringComparison.OrdinalIgnoreCase))
            {
                // A numeric request is met by both numeric types.
                bool numeric = tag.Type == EnumTagType.Integer || tag.Type == EnumTagType.Float;
                if (!(numeric && (string.Equals(type, "Integer", StringComparison.OrdinalIgnoreCase) || string.Equals(type, "Float", StringComparison.OrdinalIgnoreCase))))
                    return ConfigSuite.Internationalization.StringTable.TagManager_InvalidTag + ": " + name;
            }
            return "";
        }
        #endregion

        #region Tag files and tags
        /// <summary>Creates an empty tag file (manager) of the name; false when it exists or the name is invalid.</summary>
        public static bool Create(string docName, bool save = true)
        {
            if (!CheckPathName(docName) || GetManager(docName, false) != null)
                return false;
            TagManager manager = new TagManager(docName.Trim().Replace('\\', '/'));
            lock (s_lock)
            {
                RegisterManager(manager);
                s_savedVersion++;
            }
            if (save)
                manager.Save(false);
            return true;
        }

        /// <summary>Creates an empty data type and saves it; null when it exists or the name is invalid.</summary>
        public static TagManager CreateAndSaveDataType(string docName)
        {
            if (!CheckPathName(docName) || GetManager(docName, true) != null)
                return null;
            return CreateManager(docName, true);
        }

        private static bool AddNew(TagManager manager, string tagName, object tag)
        {
            if (manager == null || tag == null || !IsValidTagName(tagName, false))
                return false;
            // Root tag names are project-wide.
            if (manager.Parent == null && !manager._isDataType && s_tagsMap.ContainsKey(tagName.ToUpper()))
                return false;
            if (!manager.Add(tagName, tag))
                return false;
            manager.Save(manager._isDataType);
            RaiseUpdateTagPickerFeeder(tagName, (tag as ITypeString)?.StringType, manager.Name);
            return true;
        }

        /// <summary>Creates an atomic tag or an instance of a data type in a tag file.</summary>
        public static bool CreateTag(string docName, string tagName, string type)
        {
            TagManager manager = GetManager(docName, false);
            if (manager == null || !TagFactory.IsValidType(type))
                return false;
            return AddNew(manager, tagName, new TagFactory().Create(type));
        }

        /// <summary>Creates a vector of 1 to 3 dimensions (dim2/dim3 0 for fewer).</summary>
        public static bool CreateArray(string docName, string tagName, string type, int dim1, int dim2, int dim3)
        {
            TagManager manager = GetManager(docName, false);
            if (manager == null || !TagFactory.IsValidType(type) || dim1 <= 0)
                return false;
            TagFactory factory = new TagFactory();
            object vector;
            if (dim2 <= 0)
                vector = factory.Create(type, dim1);
            else if (dim3 <= 0)
                vector = factory.Create(type, dim1, dim2);
            else
                vector = factory.Create(type, dim1, dim2, dim3);
            return AddNew(manager, tagName, vector);
        }

        /// <summary>Creates an (empty) dynamic vector of the type.</summary>
        public static bool CreateDynamicTag(string docName, string tagName, string type)
        {
            TagManager manager = GetManager(docName, false);
            if (manager == null || !TagFactory.IsValidType(type))
                return false;
            return AddNew(manager, tagName, TagFactory.CreateDynamicVector(type));
        }

        /// <summary>Adds a member to a data type and gives it to the instances of that type.</summary>
        public static bool CreateDataTypeTag(string docName, string tagName, string type)
        {
            TagManager dataType = GetManager(docName, true);
            if (dataType == null || !TagFactory.IsValidType(type) || string.Equals(type, dataType.AtomicName, StringComparison.OrdinalIgnoreCase))
                return false;
            if (!AddNew(dataType, tagName, new TagFactory().Create(type)))
                return false;
            UpdateUDTInstances(dataType);
            return true;
        }

        /// <summary>The editors' "new tag": type, file, dimension (0 atomic, 1-3 vector) and sizes, or a dynamic vector.</summary>
        public static bool SaveNewTag(string tagName, string tagType, string tagDocument, int dimension, int size1, int size2, int size3, bool isDynamic, ref string error)
        {
            error = "";
            if (!IsValidTagName(tagName, false))
            {
                error = ConfigSuite.Internationalization.StringTable.TagManager_InvalidTag + ": " + tagName;
                return false;
            }
            if (s_tagsMap.ContainsKey(tagName.ToUpper()))
            {
                error = ConfigSuite.Internationalization.StringTable.TagManager_InvalidTag + ": " + tagName;
                return false;
            }
            if (GetManager(tagDocument, false) == null && !Create(tagDocument))
            {
                error = ConfigSuite.Internationalization.StringTable.TagManager_InvalidTag + ": " + tagDocument;
                return false;
            }
            bool created;
            if (isDynamic)
                created = CreateDynamicTag(tagDocument, tagName, tagType);
            else if (dimension <= 0)
                created = CreateTag(tagDocument, tagName, tagType);
            else
                created = CreateArray(tagDocument, tagName, tagType, size1, dimension > 1 ? size2 : 0, dimension > 2 ? size3 : 0);
            if (!created)
                error = ConfigSuite.Internationalization.StringTable.TagManager_InvalidTag + ": " + tagName;
            return created;
        }

        /// <summary>Adds a tag of the type to the tag file whose path is file (created when missing).</summary>
        public static bool AddTag(string tagName, string type, string file)
        {
            string docName = string.IsNullOrEmpty(file) ? "" : ManagerNameFromFile(Paths.TagsPath, file);
            if (GetManager(docName, false) == null && !Create(docName))
                return false;
            return CreateTag(docName, tagName, type);
        }

        /// <summary>Removes a tag from the tag file whose path is file.</summary>
        public static bool RemoveTag(string tagName, string file)
        {
            string docName = string.IsNullOrEmpty(file) ? "" : ManagerNameFromFile(Paths.TagsPath, file);
            TagManager manager = GetManager(docName, false);
            if (manager == null)
                return DeleteTag(tagName);
            string atomic = tagName.TrimStart('@');
            int slash = atomic.LastIndexOf('/');
            if (slash >= 0)
                atomic = atomic.Substring(slash + 1);
            return manager.Remove(atomic, true);
        }

        /// <summary>Deletes a root tag (by its name) from its tag file and saves the file.</summary>
        public static bool DeleteTag(string tagName)
        {
            ITypeString tag = GetRuntimeTagFromTagName(tagName);
            TagManager owner = tag?.GetParent();
            if (owner == null || owner.Parent != null)
                return false;
            return owner.Remove(tag.AtomicName, true);
        }

        /// <summary>Gives the current members of a data type to all its instances (existing members keep their values).</summary>
        public static void UpdateUDTInstances(TagManager dataType)
        {
            if (dataType == null)
                return;
            string typeName = dataType.AtomicName;
            foreach (TagManager instance in RetrieveAllTagManagersBeforeSerializing().Where(m => string.Equals(m.StringType, typeName, StringComparison.OrdinalIgnoreCase)).ToList())
            {
                List<string> wanted = dataType.Snapshot().Select(m => m.AtomicName).ToList();
                foreach (AbstractTypeString member in instance.Snapshot())
                {
                    if (!wanted.Contains(member.AtomicName, StringComparer.OrdinalIgnoreCase))
                        instance.Remove(member.AtomicName, false);
                }
                foreach (AbstractTypeString member in dataType.Snapshot())
                {
                    if (instance.Contains(member.AtomicName))
                        continue;
                    AbstractTypeString clone = CloneMember(member);
                    if (clone != null)
                    {
                        instance.Add(member.AtomicName, clone);
                        NotifyListeners(clone, true);
                    }
                }
            }
            s_savedVersion++;
            foreach (TagManager manager in ManagersSnapshot())
                RaiseTagManagerReloaded(manager.Name);
        }

        /// <summary>A data type was renamed (or changed): the instances follow.</summary>
        public static void OnUDTChanged(string oldName, string newName)
        {
            TagManager dataType = GetManager(newName, true) ?? GetManager(oldName, true);
            if (dataType == null)
                return;
            if (!string.Equals(oldName, newName, StringComparison.OrdinalIgnoreCase))
            {
                lock (s_lock)
                {
                    s_udts.Remove(oldName);
                    dataType.Name = newName;
                    dataType._type = newName;
                    s_udts[newName] = dataType;
                }
                foreach (TagManager instance in RetrieveAllTagManagersBeforeSerializing().Where(m => string.Equals(m.StringType, oldName, StringComparison.OrdinalIgnoreCase)))
                    instance._type = newName;
            }
            lock (s_dataTypesToSave)
            {
                s_dataTypesToSave.Add(newName);
            }
            UpdateUDTInstances(dataType);
        }

        /// <summary>A data type that was going to be saved is not (it was removed again).</summary>
        public static void RemoveDataTypeToSave(string name)
        {
            lock (s_dataTypesToSave)
            {
                s_dataTypesToSave.Remove(name);
            }
        }

        /// <summary>Writes the managers whose save was put off (recipes add many elements, then save once).</summary>
        public static void SaveLateManagersList()
        {
            List<string> names;
            lock (s_lateManagers)
            {
                names = s_lateManagers.ToList();
                s_lateManagers.Clear();
            }
            lock (s_dataTypesToSave)
            {
                foreach (string type in s_dataTypesToSave)
                    GetManager(type, true)?.Save(true);
                s_dataTypesToSave.Clear();
            }
            foreach (string name in names)
                GetManager(name, false)?.Save(false);
            if (names.Count == 0)
            {
                // Without a list every file whose dynamic vectors changed is written.
                foreach (TagManager manager in ManagersSnapshot().Where(m => m.FlatDynamicVectors.Count > 0 && !IsSystemManager(m)))
                    manager.Save(false);
            }
        }

        /// <summary>
        /// Copies the member values of one instance (or tag) to another of the same type; with
        /// copyAllProperties every saved property is copied, otherwise the values. 0 on success,
        /// 1 when a name is unknown, 2 when the types differ.
        /// </summary>
        public static int CopyDataTypes(string tagToCopy, string tagToPaste, bool copyAllProperties = false)
        {
            object source = ResolveName(tagToCopy);
            object target = ResolveName(tagToPaste);
            if (source == null || target == null)
                return 1;
            List<ITag> from = new List<ITag>();
            List<ITag> to = new List<ITag>();
            CollectITags(source, from);
            CollectITags(target, to);
            if (from.Count != to.Count || source.GetType() != target.GetType()
                || ((source as ITypeString)?.StringType != (target as ITypeString)?.StringType && !(source is ITag)))
                return 2;
            for (int i = 0; i < from.Count; i++)
            {
                if (from[i].Type != to[i].Type)
                    return 2;
                if (copyAllProperties)
                    to[i].CSVParams = from[i].CSVParams;
                to[i].Value.Value = from[i].Value.Value;
            }
            return 0;
        }

        /// <summary>Sets a property given as "Tag.Property" (or "Tag" for its value).</summary>
        public static void ChangeTagProperty(string propertyName, object value)
        {
            ITagProperty property = GetRuntimeTagPropertyFromTagName(propertyName, true);
            if (property == null)
            {
                Logger.Log(MessageSeverity.Error, "TagManager.ChangeTagProperty: " + propertyName);
                return;
            }
            property.Value = value;
        }

        public static void ChangeTagProperty(Dictionary<string, object> properties)
        {
            if (properties == null)
                return;
            foreach (KeyValuePair<string, object> kv in properties)
                ChangeTagProperty(kv.Key, kv.Value);
        }
        #endregion

        #region Communication and simulation
        /// <summary>Takes the tag out of its communication (its server becomes None); the engine that served it lets it go.</summary>
        public static void RemoveTagCommunication(string tagName)
        {
            ITag tag = GetITag(tagName);
            if (tag == null)
                return;
            Dictionary<Listener, List<ITypeString>> before = ListenersHolding(tag);
            tag.CommUri.Server = ServerType.None.ToString();
            tag.CommUri.Group = "";
            tag.CommUri.Item = "";
            tag.Comm.ValueString = tag.CommUri.Uri;
            NotifyListenersRemoved(before);
            s_communicationChanged?.Invoke(tag.Name.ValueString);
        }

        /// <summary>Server, group and item of the tag's communication.</summary>
        public static List<string> GetCommunicationInfo(string tagName)
        {
            List<string> info = new List<string>();
            ITag tag = GetITag(tagName);
            if (tag?.CommUri == null)
                return info;
            info.Add(tag.CommUri.Server ?? "");
            info.Add(tag.CommUri.Group ?? "");
            info.Add(tag.CommUri.Item ?? "");
            return info;
        }

        /// <summary>The communication of each simulated tag before the simulation: the comm text and server, group, item.</summary>
        private static readonly Dictionary<ITag, string[]> s_simulationBackup = new Dictionary<ITag, string[]>();

        /// <summary>
        /// Moves a tag to the simulation engine (its communication is kept and given back on stop). The
        /// engines are told through their listener collections.
        /// </summary>
        public static void StartStopTagSimulation(string tagName, bool startSimulation)
        {
            ITag tag = GetITag(tagName);
            if (tag == null)
                return;
            Dictionary<Listener, List<ITypeString>> before = ListenersHolding(tag);
            lock (s_simulationBackup)
            {
                if (startSimulation)
                {
                    if (s_simulationBackup.ContainsKey(tag))
                        return;
                    s_simulationBackup[tag] = new[] { tag.Comm.ValueString, tag.CommUri.Server, tag.CommUri.Group, tag.CommUri.Item };
                    tag.CommUri.Server = ServerType.Simulation.ToString();
                    tag.Comm.ValueString = tag.CommUri.Uri;
                }
                else
                {
                    string[] comm;
                    if (!s_simulationBackup.TryGetValue(tag, out comm))
                        return;
                    s_simulationBackup.Remove(tag);
                    // The address parts are put back first: an empty comm text leaves them as they are.
                    tag.CommUri.Server = comm[1];
                    tag.CommUri.Group = comm[2];
                    tag.CommUri.Item = comm[3];
                    tag.Comm.ValueString = comm[0];
                }
            }
            NotifyListenersRemoved(before);
            NotifyListeners(tag, true);
            s_communicationChanged?.Invoke(tag.Name.ValueString);
        }

        /// <summary>Whether the tag is simulated, and its simulation address.</summary>
        public static List<string> GetSimulationInfo(string tagName)
        {
            List<string> info = new List<string>();
            ITag tag = GetITag(tagName);
            if (tag == null)
                return info;
            bool simulated = tag.CommUri != null && string.Equals(tag.CommUri.Server, ServerType.Simulation.ToString(), StringComparison.OrdinalIgnoreCase);
            info.Add(simulated.ToString());
            info.Add(simulated ? tag.CommUri.Group ?? "" : "");
            info.Add(simulated ? tag.CommUri.Item ?? "" : "");
            return info;
        }
        #endregion

        #region Retentive values
        private const string RetentiveFileName = "Retentive.rtv";

        private static string RetentiveFile
        {
            get { return Path.Combine(s_remote ? Paths.RemoteTagsPath : Paths.TagsPath, RetentiveFileName); }
        }

        /// <summary>
        /// Writes the retentive values of all tag files (the tags whose RetentiveValue flag is on) when one
        /// of them changed, or always with forceSave. Lines are "TagName;PropertyIndex;Value".
        /// </summary>
        public static void SaveRetentive(bool forceSave, bool startCycleBackup)
        {
            List<TagManager> managers = ManagersSnapshot();
            if (!forceSave && !managers.Any(m => m.RetentiveValueChanged))
                return;
            List<string> lines = new List<string>();
            foreach (TagManager manager in managers)
            {
                List<ITagProperty> values = new List<ITagProperty>();
                List<ITagProperty> parameters = new List<ITagProperty>();
                manager.feedRetentiveLists(values, parameters);
                foreach (ITagProperty property in values.Concat(parameters))
                {
                    ITag tag = property.Tag as ITag;
                    if (tag == null)
                        continue;
                    lines.Add(string.Join(";", tag.Name.ValueString, property.Index.ToString(), (property.ValueString ?? "").Replace("\r", " ").Replace("\n", " ")));
                }
                manager.RetentiveValueChanged = false;
            }
            try
            {
                string file = RetentiveFile;
                if (startCycleBackup && File.Exists(file))
                    File.Copy(file, file + ".bak", true);
                File.WriteAllLines(file + ".tmp", lines);
                File.Move(file + ".tmp", file, true);
            }
            catch (Exception ex)
            {
                Logger.Log(MessageSeverity.Error, "TagManager.SaveRetentive: " + ex.Message);
            }
        }

        /// <summary>Applies the saved retentive values to the loaded tags.</summary>
        private static void LoadRetentive()
        {
            string file;
            try
            {
                file = RetentiveFile;
                if (!File.Exists(file))
                    return;
            }
            catch (Exception)
            {
                return;
            }
            foreach (string line in File.ReadAllLines(file))
            {
                string[] parts = line.Split(new[] { ';' }, 3);
                int index;
                if (parts.Length < 3 || !int.TryParse(parts[1], out index))
                    continue;
                try
                {
                    ITag tag = GetITag(parts[0]);
                    ITagProperty property = tag?.GetProperty(index);
                    if (property != null)
                        property.ValueString = parts[2];
                }
                catch (Exception ex)
                {
                    Logger.Log(MessageSeverity.Error, "TagManager retentive " + parts[0] + ": " + ex.Message);
                }
            }
            foreach (TagManager manager in ManagersSnapshot())
                manager.RetentiveValueChanged = false;
        }

        /// <summary>
        /// Reloads the tag files (after an editor saved them) and tells the views; remotePc is passed on
        /// to them, remote selects the remote copy of the project, managerName (when given) is the file
        /// that changed.
        /// </summary>
        public static void ReloadPersistent(string remotePc = "", bool remote = false, string managerName = null)
        {
            SaveRetentive(true, false);
            Init(remote || s_remote, false);
            RaiseTagManagerReloaded(string.IsNullOrEmpty(managerName) ? remotePc ?? "" : managerName);
        }
        #endregion
    }
}
