using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Kernel.Helpers;
using ConfigSuite.ProjectSettings.LogLevel;

namespace Kernel.Tag
{
    /// <summary>
    /// Text with tag references (messages, filters, queries, rule actions), names of vector elements for
    /// the drivers, subscriptions of tag properties, redundancy forwarding, tag groups and the data
    /// watcher list.
    /// </summary>
    public partial class TagManager
    {
        #region Text with tag references
        /// <summary>Replaces each "@Tag" reference in the text by the tag's value (unknown names stay as written).</summary>
        public static string ChangeTagsNameToValue(string expr)
        {
            return ReplaceTagReferences(expr, false, false);
        }

        /// <summary>Same as ChangeTagsNameToValue (rule-based e-mail subject and body).</summary>
        public static string UpdateTags(string text)
        {
            return ReplaceTagReferences(text, false, false);
        }

        /// <summary>
        /// Replaces the "@Tag" references of a grid filter or an SQL text by the values; putQuotes puts
        /// string and date values in single quotes, escapeQuotes doubles the quotes inside the values.
        /// </summary>
        public static string UpdateTagsFromDataGridFilter(string filter, bool putQuotes = true, bool escapeQuotes = false)
        {
            return ReplaceTagReferences(filter, putQuotes, escapeQuotes);
        }

        private static string ReplaceTagReferences(string text, bool putQuotes, bool escapeQuotes)
        {
            if (string.IsNullOrEmpty(text) || !text.Contains('@'))
                return text;
            return ValidSintaxWithAT.Replace(text, match =>
            {
                string name = match.Value;
                ITagProperty property = GetRuntimeTagPropertyFromTagName(name, true);
                if (property == null)
                    return name;
                string value = property.ValueString ?? "";
                if (escapeQuotes)
                    value = value.Replace("'", "''");
                if (putQuotes && (property.Type == EnumTagType.String || property.Type == EnumTagType.DateTime))
                    value = "'" + value + "'";
                return value;
            });
        }

        private static readonly Regex s_factReference = new Regex(@"#([_A-Za-z][_A-Za-z0-9]*(\.[_A-Za-z][_A-Za-z0-9]*)*)", RegexOptions.None);

        /// <summary>Replaces the "#Fact.Member" references of a rule action's text by the values read from the facts.</summary>
        public static string ThreatRbsFact(object facts, string text)
        {
            if (facts == null || string.IsNullOrEmpty(text) || !text.Contains('#'))
                return text;
            return s_factReference.Replace(text, match =>
            {
                object value = ConvertRbsFact(facts, match.Groups[1].Value);
                return value == null ? match.Value : Convert.ToString(value, CultureInfo.InvariantCulture);
            });
        }

        /// <summary>The value of a member path ("Fact.Member.Sub") of the facts object (properties, fields or dictionary keys).</summary>
        public static object ConvertRbsFact(object facts, string path)
        {
            if (facts == null || string.IsNullOrEmpty(path))
                return null;
            object current = facts;
            foreach (string part in path.Split('.'))
            {
                if (current == null)
                    return null;
                if (current is System.Collections.IDictionary dictionary)
                {
                    current = dictionary.Contains(part) ? dictionary[part] : null;
                    continue;
                }
                Type type = current.GetType();
                PropertyInfo property = type.GetProperty(part, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                if (property != null)
                {
                    current = property.GetValue(current);
                    continue;
                }
                FieldInfo field = type.GetField(part, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                if (field == null)
                    return null;
                current = field.GetValue(current);
            }
            if (current is ITag tag)
                return tag.Value.Value;
            if (current is ITagProperty tagProperty)
                return tagProperty.Value;
            return current;
        }
        #endregion

        #region Vector elements (drivers, OPC UA)
        /// <summary>
        /// The name of a tag without the index of its vector element ("Manager/Vec[2,3]" gives
        /// "@Manager/Vec" with first 2 and second 3); the indexes stay as passed for a tag that is no element.
        /// </summary>
        public static string GetTagName(object item, ref int first, ref int second, ref int third)
        {
            string name;
            switch (item)
            {
                case null:
                    return "";
                case string s:
                    name = s.TrimStart('@');
                    break;
                case ITag tag:
                    name = tag.Name.ValueString;
                    break;
                case TagManager manager:
                    name = manager.Name;
                    break;
                case DynamicVector dv:
                    name = GetVectorFullName(dv);
                    break;
                case ITypeString ts:
                    TagManager parent = ts.GetParent();
                    name = parent == null ? ts.AtomicName : (parent.Parent == null ? parent.Name + "/" : parent.Name + ".") + ts.AtomicName;
                    break;
                default:
                    name = item.ToString();
                    break;
            }
            if (name.EndsWith("]"))
            {
                int open = name.LastIndexOf('[');
                List<int> indexes = open > 0 ? ParseIndexes(name.Substring(open)) : null;
                if (indexes != null && indexes.Count > 0)
                {
                    first = indexes[0];
                    if (indexes.Count > 1)
                        second = indexes[1];
                    if (indexes.Count > 2)
                        third = indexes[2];
                    name = name.Substring(0, open);
                }
            }
            return "@" + name;
        }

        /// <summary>Takes a trailing "[n]" off an address and returns n (-1 when there is none).</summary>
        public static int GetArrayIndex(ref string address)
        {
            if (string.IsNullOrEmpty(address) || !address.EndsWith("]"))
                return -1;
            int open = address.LastIndexOf('[');
            int index;
            if (open < 0 || !int.TryParse(address.Substring(open + 1, address.Length - open - 2), NumberStyles.Integer, CultureInfo.InvariantCulture, out index))
                return -1;
            address = address.Substring(0, open);
            return index;
        }

        /// <summary>
        /// The atomic tags of a one-dimension vector from the element the tag is (or from the first
        /// element when the tag names the vector), count of them at most; null when the tag is no vector element.
        /// </summary>
        public static List<ITag> GetVectorTags(object tag, int count)
        {
            AbstractTypeString item = tag as AbstractTypeString;
            if (item == null && tag is string name)
                item = ResolveName(name) as AbstractTypeString;
            if (item == null)
                return null;
            Vector1Dim vector = item as Vector1Dim;
            int start = 0;
            if (vector == null)
            {
                string atomic = item.AtomicName ?? "";
                int open = atomic.LastIndexOf('[');
                TagManager parent = item.GetParent();
                if (open <= 0 || parent == null)
                    return null;
                vector = parent.Get(atomic.Substring(0, open)) as Vector1Dim;
                if (vector == null)
                    return null;
                start = vector.GetTags().IndexOf(item);
                if (start < 0)
                    return null;
            }
            List<ITag> result = new List<ITag>();
            List<AbstractTypeString> elements = vector.GetTags();
            for (int i = start; i < elements.Count && result.Count < count; i++)
            {
                if (elements[i] is ITag t)
                    result.Add(t);
            }
            return result;
        }
        #endregion

        #region Subscriptions and redundancy
        private static readonly HashSet<ITagProperty> s_subscriptions = new HashSet<ITagProperty>();
        private static Kernel.AppClient.MasterListenerClientHelper s_otherCpu;

        /// <summary>Records a property that has subscribers (first subscription).</summary>
        public static void AddSubscription(ITagProperty property, bool forceSendProperties)
        {
            if (property == null)
                return;
            lock (s_subscriptions)
            {
                s_subscriptions.Add(property);
            }
            if (forceSendProperties)
                property.SendEvents();
        }

        public static void RemoveSubscription(ITagProperty property)
        {
            if (property == null)
                return;
            lock (s_subscriptions)
            {
                s_subscriptions.Remove(property);
            }
        }

        /// <summary>Drops the events a closed viewer had on the subscribed properties.</summary>
        public static void UnsubscribeFromViewerClosed(string viewerId)
        {
            List<ITagProperty> properties;
            lock (s_subscriptions)
            {
                properties = s_subscriptions.ToList();
            }
            foreach (ITagProperty property in properties)
            {
                try
                {
                    property.RemoveEvents(viewerId);
                    if (!property.HasEventsSubscribedByClients())
                        RemoveSubscription(property);
                }
                catch (Exception ex)
                {
                    Logger.Log(MessageSeverity.Error, "TagManager.UnsubscribeFromViewerClosed: " + ex.Message);
                }
            }
        }

        /// <summary>Sends a changed property value to the other server of a redundant pair.</summary>
        public static void SendToOtherCPU(ITagProperty property)
        {
            ITag tag = property?.Tag as ITag;
            if (tag == null)
                return;
            try
            {
                if (s_otherCpu == null)
                    s_otherCpu = new Kernel.AppClient.MasterListenerClientHelper(Kernel.AppClient.MasterListenerClientHelper.GetOtherServerIP());
                s_otherCpu.SynchronizeTagValue(tag.Name.ValueString, property.Index, property.ValueString, DateTime.Now);
            }
            catch (Exception ex)
            {
                Logger.Log(MessageSeverity.Error, "TagManager.SendToOtherCPU: " + ex.Message);
            }
        }
        #endregion

        #region Tag groups
        private static readonly Dictionary<string, string> s_tagsGroups = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Keeps the name of a tag group document by its id.</summary>
        public static void UpdateTagsGroupDic(string id, string name)
        {
            if (string.IsNullOrEmpty(id))
                return;
            lock (s_tagsGroups)
            {
                s_tagsGroups[id] = name;
            }
        }

        public static void PopulateTagsGroupDic(Dictionary<string, string> groups)
        {
            lock (s_tagsGroups)
            {
                s_tagsGroups.Clear();
                if (groups == null)
                    return;
                foreach (KeyValuePair<string, string> kv in groups)
                    s_tagsGroups[kv.Key] = kv.Value;
            }
        }

        public static string GetTagsGroupName(string id)
        {
            if (string.IsNullOrEmpty(id))
                return "";
            lock (s_tagsGroups)
            {
                string name;
                return s_tagsGroups.TryGetValue(id, out name) ? name : "";
            }
        }

        /// <summary>The tag group names that start with the text.</summary>
        public static List<string> GetTagsGroup(string text)
        {
            lock (s_tagsGroups)
            {
                return s_tagsGroups.Values.Where(n => n != null && (string.IsNullOrEmpty(text) || n.StartsWith(text, StringComparison.OrdinalIgnoreCase)))
                                          .Distinct(StringComparer.OrdinalIgnoreCase).OrderBy(n => n).ToList();
            }
        }
        #endregion

        #region Data watcher
        /// <summary>
        /// The rows of the data watcher: every tag (the system tags when loadSystemTags), or only the
        /// names in tagsToImport when it names any; loadAll expands vectors and instances to their members.
        /// </summary>
        public static List<DataWatcherItem> LoadAllTagsDataWatcher(bool loadSystemTags, bool loadAll, List<string> tagsToImport = null)
        {
            List<DataWatcherItem> result = new List<DataWatcherItem>();
            List<object> roots = new List<object>();
            if (tagsToImport != null && tagsToImport.Count > 0)
            {
                foreach (string name in tagsToImport)
                {
                    object item = ResolveName(name);
                    if (item != null)
                        roots.Add(item);
                }
            }
            else
            {
                foreach (TagManager manager in ManagersSnapshot())
                {
                    if (!loadSystemTags && IsSystemManager(manager))
                        continue;
                    roots.AddRange(manager.Snapshot());
                }
            }
            foreach (object item in roots)
                AddWatcherRows(item, loadAll, result);
            return result;
        }

        private static void AddWatcherRows(object item, bool expand, List<DataWatcherItem> rows)
        {
            switch (item)
            {
                case ITag tag:
                    rows.Add(new DataWatcherItem(tag.Name.ValueString, RowStructType.TAG, tag.Type.ToString()));
                    break;
                case DynamicVector dv:
                    rows.Add(new DataWatcherItem(GetVectorFullName(dv), RowStructType.DYNAMIC_VECTOR, dv.StringType, dv.Count.ToString()));
                    if (expand)
                        foreach (AbstractTypeString element in VectorElements(dv))
                            AddWatcherRows(element, true, rows);
                    break;
                case AbstractVector vector:
                    RowStructType rowType = vector.Rank == 1 ? RowStructType.VECTOR : vector.Rank == 2 ? RowStructType.VECTOR_2D : RowStructType.VECTOR_3D;
                    string name = GetTagName(vector, ref s_unused, ref s_unused, ref s_unused).TrimStart('@');
                    rows.Add(new DataWatcherItem(name, rowType, vector.StringType, string.Join(",", Enumerable.Range(0, vector.Rank).Select(d => vector.GetLength(d)))));
                    if (expand)
                        foreach (AbstractTypeString element in VectorElements(vector))
                            AddWatcherRows(element, true, rows);
                    break;
                case TagManager manager:
                    rows.Add(new DataWatcherItem(manager.Name, RowStructType.DYNAMIC_STRUCT, manager.StringType ?? ""));
                    if (expand)
                        foreach (AbstractTypeString member in manager.Snapshot())
                            AddWatcherRows(member, true, rows);
                    break;
            }
        }

        private static int s_unused = -1;
        #endregion

        #region Editors
        /// <summary>
        /// The member named name of a manager (or of the sample of a vector of instances) for the
        /// auto-complete of the editors; the object itself when there is no such member.
        /// </summary>
        public static ITypeString FindMember(ITypeString parent, string name, int depth)
        {
            if (parent == null || string.IsNullOrEmpty(name))
                return parent;
            string member = name;
            int open = member.IndexOf('[');
            if (open >= 0)
                member = member.Substring(0, open);
            TagManager manager = parent as TagManager;
            if (manager == null && parent is AbstractVector vector)
                manager = vector.getSample() as TagManager;
            if (manager == null)
                return parent;
            ITypeString found = manager.Get(member) as ITypeString;
            return found ?? parent;
        }

        private const string MLSystemDatatypePrefix = "MLSystem";

        /// <summary>Path of the data type file the machine-learning dialog creates for a model number.</summary>
        public static string GetMLSystemDatatypePath(int number)
        {
            return Path.Combine(Paths.UDTPath, MLSystemDatatypePrefix + number + "." + Paths.FILE_EXTENSION_DATATYPES);
        }

        public static bool MLSystemDatatypeExists(int number)
        {
            return GetManager(MLSystemDatatypePrefix + number, true) != null || File.Exists(GetMLSystemDatatypePath(number));
        }
        #endregion
    }
}
