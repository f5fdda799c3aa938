using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Kernel.Helpers;

namespace Kernel.Tag
{
    /// <summary>
    /// A tag container. One root manager stands for one tag file (Tags/*.tg) or one data type
    /// (Data Types/*.dt); an instance of a data type (UDT) is a manager nested in another one.
    /// Members are tags, vectors, dynamic vectors and nested managers, kept in file order.
    /// The static part (TagManager.Registry.cs and the other pieces) is the runtime's tag database.
    /// </summary>
    /// <remarks>
    /// The tag files are written with protobuf-net over the DataContract/DataMember(Order) contract of
    /// the tag classes (AbstractTypeString has ProtoInclude(1002, typeof(TagManager))). The Order
    /// values of this class use the numbers the other tag classes leave free.
    /// </remarks>
    [DataContract(Name = "TagManager", Namespace = "Kernel.Tag")]
    public partial class TagManager : AbstractTypeString
    {
        #region Serialized fields
        /// <summary>The members, in the order they were created.</summary>
        [DataMember(Name = "Tags", Order = 13)]
        protected List<AbstractTypeString> _tags = new List<AbstractTypeString>();

        /// <summary>Name of the data type of an instance, or of the definition itself (null for a tag file).</summary>
        [DataMember(Name = "DataType", Order = 14)]
        protected string _type;

        /// <summary>True when this manager is a data type definition (Data Types/*.dt).</summary>
        [DataMember(Name = "IsDataType", Order = 17)]
        protected bool _isDataType;

        /// <summary>Communication address of a structure instance (driver structure writes).</summary>
        [DataMember(Name = "Comm", Order = 18)]
        protected string _comm;
        #endregion

        #region Runtime fields
        private Dictionary<string, AbstractTypeString> _map = new Dictionary<string, AbstractTypeString>(StringComparer.OrdinalIgnoreCase);
        private CommURI _commUri;
        private int _version;
        private List<object> _tagsView;
        private int _viewVersion = -1;
        private string _fileName;
        private bool _retentiveValueChanged;
        private readonly object _lock = new object();
        #endregion

        #region Constructors
        public TagManager()
        {
        }

        public TagManager(string name) : this()
        {
            _name = name;
            _lastName = name;
        }

        public TagManager(string name, bool isDataType) : this(name)
        {
            _isDataType = isDataType;
            if (isDataType)
                _type = name;
        }
        #endregion

        #region Properties
        /// <summary>Full name: the file name for a root manager, "Manager/Member" or "Parent.Member" for nested instances.</summary>
        public string Name
        {
            get
            {
                if (_parent == null)
                    return _name ?? "";
                if (_parent.Parent == null)
                    return _parent.Name.Length > 0 ? _parent.Name + "/" + _name : _name;
                return _parent.Name.Length > 0 ? _parent.Name + "." + _name : _name;
            }
            set
            {
                _name = value;
                _lastName = value;
            }
        }

        /// <summary>The data type name (null for a manager of a tag file).</summary>
        public override string StringType
        {
            get { return _type; }
        }

        public TagManager Parent => _parent;

        public bool IsDataType
        {
            get { return _isDataType; }
            set { _isDataType = value; }
        }

        /// <summary>
        /// The members (tags, vectors, dynamic vectors and instances of data types), as the callers read
        /// them (a list of objects). Members are added and removed with Add and Remove; the list is
        /// rebuilt after each change.
        /// </summary>
        public List<object> Tags
        {
            get
            {
                lock (_lock)
                {
                    if (_tagsView == null || _viewVersion != _version)
                    {
                        _tagsView = new List<object>(_tags);
                        _viewVersion = _version;
                    }
                    return _tagsView;
                }
            }
        }

        /// <summary>Number of members.</summary>
        public int Count
        {
            get
            {
                lock (_lock)
                {
                    return _tags.Count;
                }
            }
        }

        /// <summary>Raised on every add or remove, so cached lookups (TagItem) know they are stale.</summary>
        public int Version
        {
            get { return _version; }
        }

        /// <summary>File this manager was read from or is saved to.</summary>
        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }

        /// <summary>Set by the tags of this (root) manager when a retentive value changes; cleared by SaveRetentive.</summary>
        public bool RetentiveValueChanged
        {
            get { return _retentiveValueChanged; }
            set { _retentiveValueChanged = value; }
        }

        public string Comm
        {
            get { return _comm ?? ""; }
            set
            {
                _comm = value;
                if (_commUri != null)
                    _commUri.Uri = _comm;
            }
        }

        public ICommURI CommUri
        {
            get
            {
                if (_commUri == null)
                    _commUri = new CommURI(Comm);
                else if (_commUri.Uri != Comm)
                    _commUri.Uri = Comm;
                return _commUri;
            }
        }

        /// <summary>All atomic tags of this manager, vectors and instances included (depth first).</summary>
        public List<ITag> FlatTags
        {
            get
            {
                List<ITag> list = new List<ITag>();
                foreach (AbstractTypeString item in Snapshot())
                    CollectITags(item, list);
                return list;
            }
        }

        /// <summary>All dynamic vectors of this manager and of its instances.</summary>
        public List<DynamicVector> FlatDynamicVectors
        {
            get
            {
                List<DynamicVector> list = new List<DynamicVector>();
                CollectDynamicVectors(this, list);
                return list;
            }
        }
        #endregion

        #region Members
        /// <summary>Adds a member under the given name. False when the name is used or the object is no tag.</summary>
        public bool Add(string name, object tag)
        {
            AbstractTypeString item = tag as AbstractTypeString;
            if (item == null || string.IsNullOrEmpty(name))
                return false;
            lock (_lock)
            {
                if (_map.ContainsKey(name))
                    return false;
                item.SetName(this, name);
                _tags.Add(item);
                _map[name] = item;
                _version++;
            }
            if (_parent == null && !_isDataType)
                OnMemberAdded(this, item);
            return true;
        }

        /// <summary>Removes the member of the given name; save writes the file of the root manager.</summary>
        public bool Remove(string name, bool save)
        {
            AbstractTypeString item;
            lock (_lock)
            {
                if (string.IsNullOrEmpty(name) || !_map.TryGetValue(name, out item))
                    return false;
                _map.Remove(name);
                _tags.Remove(item);
                _version++;
            }
            if (_parent == null && !_isDataType)
                OnMemberRemoved(this, item);
            if (save)
                Root.Save(_isDataType);
            return true;
        }

        public bool Remove(string name)
        {
            return Remove(name, false);
        }

        /// <summary>The member of the given (atomic) name, or null.</summary>
        public object Get(string name)
        {
            if (string.IsNullOrEmpty(name))
                return null;
            lock (_lock)
            {
                AbstractTypeString item;
                if (_map.TryGetValue(name, out item))
                    return item;
            }
            return null;
        }

        /// <summary>
        /// The member the compiled logic names: the one at index while the manager is still at the version the logic
        /// was compiled against (TagItem.TagIndex, TagItem.DictionaryVersion), else the member of that name.
        /// </summary>
        public object Get(string name, int index, int version)
        {
            lock (_lock)
            {
                if (version == _version && index >= 0 && index < _tags.Count)
                    return _tags[index];
            }
            return Get(name);
        }

        public bool Contains(string name)
        {
            return Get(name) != null;
        }

        public bool CheckExists(string name)
        {
            return Contains(name);
        }

        /// <summary>Position of the member in the manager, -1 when absent.</summary>
        public int GetTagIndex(string name)
        {
            object item = Get(name);
            lock (_lock)
            {
                return item == null ? -1 : _tags.IndexOf((AbstractTypeString)item);
            }
        }

        /// <summary>Resolves a path relative to this manager ("Tag", "Inst.Member", "Vec[2].Member", "Vec[1,2]").</summary>
        public object GetTagByFullName(string name)
        {
            if (string.IsNullOrEmpty(name))
                return null;
            if (name.StartsWith("@"))
                name = name.Substring(1);
            // A path that names this manager first ("Manager/Tag") is reduced to the member part.
            string own = Name;
            if (own.Length > 0 && name.StartsWith(own + "/", StringComparison.OrdinalIgnoreCase))
                name = name.Substring(own.Length + 1);
            return ResolveMemberPath(this, name);
        }

        /// <summary>The atomic tag (ITag) at the relative path, or null.</summary>
        public ITag GetTag(string name, bool allowDummy)
        {
            ITag tag = GetTagByFullName(name) as ITag;
            if (tag == null && allowDummy)
                return DummyTag;
            return tag;
        }

        /// <summary>Creates an instance of this data type: a new manager with clones of the members.</summary>
        public TagManager CreateInstance()
        {
            TagManager instance = new TagManager(_name);
            instance._type = _type ?? _name;
            instance._comm = _comm;
            foreach (AbstractTypeString member in Snapshot())
            {
                AbstractTypeString clone = CloneMember(member);
                if (clone != null)
                    instance.Add(member.AtomicName, clone);
            }
            return instance;
        }

        /// <summary>A deep copy: same name, type and members (each member cloned).</summary>
        public override object Clone()
        {
            TagManager clone = new TagManager(_name);
            clone._type = _type;
            clone._isDataType = _isDataType;
            clone._comm = _comm;
            clone._fileName = _fileName;
            foreach (AbstractTypeString member in Snapshot())
            {
                AbstractTypeString c = CloneMember(member);
                if (c != null)
                    clone.Add(member.AtomicName, c);
            }
            return clone;
        }

        public override void SetName(TagManager parent, string name)
        {
            base.SetName(parent, name);
            // The members keep their names; only the chain to the new parent changes.
            foreach (AbstractTypeString member in Snapshot())
                member.SetName(this, member.AtomicName);
        }

        public override void feedRetentiveLists(List<ITagProperty> listValue, List<ITagProperty> listParam)
        {
            foreach (AbstractTypeString member in Snapshot())
                member.feedRetentiveLists(listValue, listParam);
        }

        /// <summary>Writes the file of the root manager (tag file or data type).</summary>
        public void Save()
        {
            TagManager root = Root;
            root.Save(root._isDataType);
        }

        /// <summary>Writes this root manager to its file; dataType selects the Data Types folder for a new file.</summary>
        public void Save(bool dataType)
        {
            TagManager root = Root;
            if (!ReferenceEquals(root, this))
            {
                root.Save(dataType);
                return;
            }
            if (dataType)
                _isDataType = true;
            SaveToFile(this);
            NotifyListenersOfManager(this);
        }

        public override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (AbstractTypeString member in Snapshot())
                    member.Dispose();
                lock (_lock)
                {
                    _tags.Clear();
                    _version++;
                    _map.Clear();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Helpers
        /// <summary>The topmost manager of the parent chain.</summary>
        internal TagManager Root
        {
            get
            {
                TagManager root = this;
                while (root.Parent != null)
                    root = root.Parent;
                return root;
            }
        }

        internal List<AbstractTypeString> Snapshot()
        {
            lock (_lock)
            {
                return new List<AbstractTypeString>(_tags);
            }
        }

        /// <summary>Rebuilds the name map and the parent links after loading.</summary>
        internal void Rebind()
        {
            lock (_lock)
            {
                if (_tags == null)
                    _tags = new List<AbstractTypeString>();
                _tags.RemoveAll(t => t == null);
                _map = new Dictionary<string, AbstractTypeString>(StringComparer.OrdinalIgnoreCase);
                _version++;
                foreach (AbstractTypeString member in _tags)
                {
                    string atomic = member.AtomicName;
                    if (!string.IsNullOrEmpty(atomic) && !_map.ContainsKey(atomic))
                        _map[atomic] = member;
                }
            }
            foreach (AbstractTypeString member in Snapshot())
            {
                member.SetName(this, member.AtomicName);
                if (member is TagManager nested)
                    nested.Rebind();
                else if (member is AbstractVector vector)
                    RebindVector(vector);
            }
        }

        private static void RebindVector(AbstractVector vector)
        {
            foreach (AbstractTypeString element in VectorElements(vector))
            {
                if (element is TagManager nested)
                    nested.Rebind();
            }
        }

        protected override void Deserialized(StreamingContext context)
        {
            if (_map == null)
                _map = new Dictionary<string, AbstractTypeString>(StringComparer.OrdinalIgnoreCase);
            Rebind();
        }

        private static AbstractTypeString CloneMember(AbstractTypeString member)
        {
            if (member is TagManager nested)
                return (AbstractTypeString)nested.Clone();
            return member.Clone() as AbstractTypeString;
        }

        /// <summary>Every element of a vector of any rank.</summary>
        internal static IEnumerable<AbstractTypeString> VectorElements(AbstractVector vector)
        {
            if (vector is Vector1Dim v1)
            {
                List<AbstractTypeString> tags = v1.GetTags();
                if (tags != null)
                    foreach (AbstractTypeString t in tags.ToList())
                        if (t != null)
                            yield return t;
            }
            else if (vector is Vector2Dim v2)
            {
                for (int i = 0; i < v2.GetLength(0); i++)
                    for (int j = 0; j < v2.GetLength(1); j++)
                        if (v2[i, j] != null)
                            yield return v2[i, j];
            }
            else if (vector is Vector3Dim v3)
            {
                for (int i = 0; i < v3.GetLength(0); i++)
                    for (int j = 0; j < v3.GetLength(1); j++)
                        for (int k = 0; k < v3.GetLength(2); k++)
                            if (v3[i, j, k] != null)
                                yield return v3[i, j, k];
            }
        }

        internal static void CollectITags(object item, IList<ITag> list)
        {
            if (item is ITag tag)
                list.Add(tag);
            else if (item is TagManager manager)
            {
                foreach (AbstractTypeString member in manager.Snapshot())
                    CollectITags(member, list);
            }
            else if (item is AbstractVector vector)
            {
                foreach (AbstractTypeString element in VectorElements(vector))
                    CollectITags(element, list);
            }
        }

        private static void CollectDynamicVectors(TagManager manager, List<DynamicVector> list)
        {
            foreach (AbstractTypeString member in manager.Snapshot())
            {
                if (member is DynamicVector dv)
                    list.Add(dv);
                if (member is TagManager nested)
                    CollectDynamicVectors(nested, list);
                else if (member is AbstractVector vector)
                {
                    foreach (AbstractTypeString element in VectorElements(vector))
                        if (element is TagManager m)
                            CollectDynamicVectors(m, list);
                }
            }
        }

        /// <summary>
        /// Walks "Member", "Member.Sub", "Vec[1]", "Vec[1,2].Sub" from a manager. Returns null on the
        /// first part that does not exist.
        /// </summary>
        internal static object ResolveMemberPath(TagManager start, string path)
        {
            if (start == null || string.IsNullOrEmpty(path))
                return null;
            object current = start;
            foreach (string segment in SplitMembers(path))
            {
                string member = segment;
                List<int> indexes = null;
                int open = segment.IndexOf('[');
                if (open >= 0)
                {
                    member = segment.Substring(0, open);
                    indexes = ParseIndexes(segment.Substring(open));
                    if (indexes == null)
                        return null;
                }
                if (member.Length > 0)
                {
                    TagManager manager = current as TagManager;
                    if (manager == null && current is AbstractVector vec)
                        manager = vec.getSample() as TagManager;
                    if (manager == null)
                        return null;
                    current = manager.Get(member);
                    if (current == null)
                        return null;
                }
                if (indexes != null)
                {
                    current = GetVectorElement(current as AbstractVector, indexes);
                    if (current == null)
                        return null;
                }
            }
            return current;
        }

        /// <summary>Splits at the dots that are outside brackets.</summary>
        internal static List<string> SplitMembers(string path)
        {
            List<string> parts = new List<string>();
            int depth = 0;
            int start = 0;
            for (int i = 0; i < path.Length; i++)
            {
                char c = path[i];
                if (c == '[') depth++;
                else if (c == ']') depth--;
                else if (c == '.' && depth == 0)
                {
                    parts.Add(path.Substring(start, i - start));
                    start = i + 1;
                }
            }
            parts.Add(path.Substring(start));
            return parts;
        }

        /// <summary>"[1]", "[1,2]" or "[1][2]" to a list of indexes; null when an index is no number.</summary>
        internal static List<int> ParseIndexes(string text)
        {
            List<int> indexes = new List<int>();
            foreach (string part in text.Split(new[] { '[', ']', ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int value;
                if (!int.TryParse(part.Trim(), out value))
                {
                    // An index written as a tag ("Vec[@Idx]") takes the tag's value.
                    ITag indexTag = GetITag(part.Trim());
                    if (indexTag == null)
                        return null;
                    value = indexTag.Value.ValueInt;
                }
                indexes.Add(value);
            }
            return indexes;
        }

        internal static AbstractTypeString GetVectorElement(AbstractVector vector, IList<int> indexes)
        {
            if (vector == null || indexes == null || indexes.Count != vector.Rank)
                return null;
            for (int d = 0; d < indexes.Count; d++)
            {
                if (indexes[d] < 0 || indexes[d] >= vector.GetLength(d))
                    return null;
            }
            switch (vector)
            {
                case Vector1Dim v1:
                    return v1[indexes[0]];
                case Vector2Dim v2:
                    return v2[indexes[0], indexes[1]];
                case Vector3Dim v3:
                    return v3[indexes[0], indexes[1], indexes[2]];
            }
            return null;
        }
        #endregion
    }
}
