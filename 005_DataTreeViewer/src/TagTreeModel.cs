/*
 * Builds the rows of a tag tree view for an Aga.Controls.Tree model, reading live values, quality
 * and timestamps through ViewerTagManager. GetChildren clears the shared Rows list and fills it in
 * one of two ways. For a non-TAG parent, LoadTagRows adds one row per tag member, each built by
 * GetRowStruct. For a TAG parent, AddPropertyRows adds one row per reflected property. While
 * members load, the loadingMembers flag makes GetDisplayName return only the last name segment,
 * and lets vector children reuse the parent's type string. Names that start with "." or "[" are
 * relative, and are turned into full paths by walking the parent chain.
 */
using Aga.Controls.Tree;
using ConfigSuite.AttributeHelper;
using Kernel.Tag;
using ServiceCommonTypes.Tags;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows;
using WPFHelpers.Controls;
using WPFHelpers.Converters;

namespace DataTreeViewer
{
    /// <summary>
    /// Tree model whose nodes are RowStruct objects; GetNode and IsEmpty instead take a TreeNode
    /// that wraps a RowStruct in its Tag.
    /// </summary>
    [Serializable]
    class TagTreeModel : Aga.Controls.Tree.ITreeModel
    {
        /// <summary>
        /// Rebuilt on each enumeration of GetChildren. LoadTagRows reads Rows[0] while it appends,
        /// so the list must start empty for each load.
        /// </summary>
        public List<DataTreeViewer.RowStruct> Rows;
        /// <summary>
        /// True only while LoadTagRows runs. GetDisplayName and GetRowStruct read it to tell child
        /// rows apart from top-level rows.
        /// </summary>
        private bool loadingMembers;

        /// <summary>
        /// Rebuilds a wrapped row as a top-level row. Because loadingMembers is false here, the
        /// display name is the full name. Replace removes every dot, not only the leading one, so
        /// ".A.B" becomes "AB".
        /// </summary>
        public object GetNode(object o)
        {
            string propName = (((o as TreeNode).Tag as DataTreeViewer.RowStruct).tagName.StartsWith("."))
                ? ((o as TreeNode).Tag as DataTreeViewer.RowStruct).tagName.Replace(".", "")
                : ((o as TreeNode).Tag as DataTreeViewer.RowStruct).tagName;
            // The row type is looked up again from the name instead of taken from the old row.
            int rowStructType = ViewerTagManager.GetRowStructTypeFromTagName(propName);
            return GetRowStruct(propName, (RowStructType)rowStructType, ((o as TreeNode).Tag as DataTreeViewer.RowStruct), false, true);
        }
        /// <summary>
        /// Same rebuild, but with the type forced to NONE, so GetRowStruct takes its default
        /// branch. A numeric name shows its integer; any other name shows "Error".
        /// </summary>
        public object GetNodeWithVectorError(object o)
        {
            RowStructType rowStructType = RowStructType.NONE;

            string propName = (((o as TreeNode).Tag as DataTreeViewer.RowStruct).tagName.StartsWith("."))
                ? ((o as TreeNode).Tag as DataTreeViewer.RowStruct).tagName.Replace(".", "")
                : ((o as TreeNode).Tag as DataTreeViewer.RowStruct).tagName;
            return GetRowStruct(propName, rowStructType, ((o as TreeNode).Tag as DataTreeViewer.RowStruct), false, true);
        }
        /// <summary>
        /// An iterator, so nothing runs until the result is enumerated. A null parent yields no
        /// rows.
        /// </summary>
        public IEnumerable GetChildren(object parent)
        {
            Rows = new List<DataTreeViewer.RowStruct>();
            if (parent != null)
            {
                // Non-TAG rows (structs, vectors and so on) list their members; a TAG row lists
                // its properties.
                if ((parent as DataTreeViewer.RowStruct).rowType != RowStructType.TAG)
                    LoadTagRows(parent);
                else
                    AddPropertyRows(parent);
            }
            foreach (var row in Rows)
                yield return row;
        }

        /// <summary>
        /// Reflects the public instance properties of the row's DataType. It keeps only those whose
        /// ShowOnDataWatcher attribute has Show set, and which the tag type knows by index.
        /// </summary>
        public void AddPropertyRows(object o)
        {
            PropertyInfo[] pis = (o as DataTreeViewer.RowStruct).DataType.GetProperties(BindingFlags.Instance | BindingFlags.Public);

            for (int i = 0; i < pis.Length; i++)
            {
                PropertyInfo pi = pis[i];
                ShowOnDataWatcherAttribute attr = AttibuteHelpers.GetCustomAttribute<ShowOnDataWatcherAttribute>((o as DataTreeViewer.RowStruct).DataType, pi, true);

                if (attr is null || !attr.Show)
                    continue;

                // Only the part before any ';' is the tag name.
                string tagName = (o as DataTreeViewer.RowStruct).tagName.Split(';')[0];

                if (tagName.StartsWith("@"))
                    tagName = tagName.Substring(1);

                // A relative name is prefixed with each ancestor's name until an ancestor with an
                // empty name is reached. The direct parent is always prepended. For example,
                // ".Speed" under "[2]" under "Pump" becomes "Pump[2].Speed".
                if (tagName.StartsWith(".") || tagName.StartsWith("["))
                {
                    DataTreeViewer.RowStruct a = (o as DataTreeViewer.RowStruct).parent;
                    tagName = a.tagName + tagName;
                    a = a.parent;
                    while (a != null && !string.IsNullOrEmpty(a.tagName))
                    {
                        tagName = a.tagName + tagName;
                        a = a.parent;
                    }
                }

                // The property index comes from a placeholder tag of the same type, looked up by
                // the upper-cased property name. A result of -1 means the type has no such
                // property.
                int propId = ((ITag)ViewerTagManager.GetFakeTag(ViewerTagManager.GetTagType(tagName))).GetPropertyIndex(pi.Name.ToUpper());

                if (propId == -1) continue;

                List<DataTreeViewer.RowStruct> rs = Rows;

                // The property is addressed as "tagName;index".
                ITagProperty tp = Kernel.Tag.ViewerTagManager.GetTagProperty(tagName + ";" + propId, false);

                string v = "";
                if (tp != null)
                    v = (string)tp.ValueScript;

                // DateTime values are passed through the exponential-to-double converter, using
                // the current thread culture.
                if ((o as DataTreeViewer.RowStruct).rowType == RowStructType.TAG && tp != null && tp.Type == EnumTagType.DateTime)
                {
                    var cf = new ExponentialToDoubleConverter();
                    v = cf.Convert(v, typeof(double), null, Thread.CurrentThread.CurrentCulture).ToString();
                }

                // Property rows are leaves, because their DataType is string and HasChildren is
                // false for string. Only the "Type" property is disabled and flagged as a
                // type/system row.
                rs.Add(new DataTreeViewer.RowStruct()
                {
                    parent = (o as DataTreeViewer.RowStruct),
                    Tag = tp,
                    tagName = "." + pi.Name.ToString(),
                    rowType = RowStructType.PROPERTY,
                    value = v,
                    DataType = typeof(string),
                    isEnabled = (pi.Name == "Type") ? false : true,
                    isITag = nameof(Visibility.Hidden),
                    isProp = true,
                    IsTypeOrSystemTag = pi.Name.ToString() == "Type" ? true : false,
                    IsZeroLevel = false,
                    isDeleted = nameof(Visibility.Hidden),
                });
            }
        }

        /// <summary>
        /// Fetches the member names of the resolved tag and adds a row for each one whose type is
        /// not NONE.
        /// </summary>
        public void LoadTagRows(object o)
        {
            loadingMembers = true;

            string[] members;
            string tagName = ((o as DataTreeViewer.RowStruct).tagName);

            if (tagName.StartsWith("@"))
                tagName = tagName.Substring(1);

            if (tagName.StartsWith(".") || tagName.StartsWith("["))
            {
                DataTreeViewer.RowStruct a = (o as DataTreeViewer.RowStruct).parent;
                tagName = a.tagName + tagName;
                a = a.parent;
                while (a != null && !string.IsNullOrEmpty(a.tagName))
                {
                    tagName = a.tagName + tagName;
                    a = a.parent;
                }
            }

            members = Kernel.Tag.ViewerTagManager.GetTagMembers(tagName);
            if (members != null)
            {
                for (int i = 0; i < members.Length; i++)
                {
                    string member = members[i];
                    int rowType;
                    // Under a dynamic struct, each member's type is looked up on its own.
                    // Elsewhere, the type of the first added row is reused for all later members.
                    // A NONE member is never added, so the lookup repeats until one row exists.
                    if ((o as DataTreeViewer.RowStruct).rowType == RowStructType.DYNAMIC_STRUCT)
                        rowType = Kernel.Tag.ViewerTagManager.GetRowStructTypeFromTagName(member);
                    else if (Rows.Count > 0)
                        rowType = (int)Rows[0].rowType;
                    else
                        rowType = Kernel.Tag.ViewerTagManager.GetRowStructTypeFromTagName(member);

                    if (rowType != (int)RowStructType.NONE)
                        Rows.Add(GetRowStruct(member, (RowStructType)rowType, (o as DataTreeViewer.RowStruct), true, false));
                }
            }

            loadingMembers = false;
        }

        /// <summary>
        /// Returns the display name and splits it into parts for later lookups. For example,
        /// "Pump[2]" splits on '[' and '.' into "Pump" and "2]", and shows as "[2]" while loading.
        /// "Pump.Speed" shows as ".Speed" with a separator, "Speed" without one, and the full name
        /// when not loading.
        /// </summary>
        private string GetDisplayName(string name, bool withSeparator, out string[] parts)
        {
            if (name.Contains('[') && name.EndsWith("]"))
            {
                parts = name.Split(new char[] { '[', '.' });
                return loadingMembers ? "[" + parts[parts.Length - 1] : name;
            }

            parts = name.Split('.');
            if (!loadingMembers)
                return name;
            return (withSeparator ? "." : "") + parts[parts.Length - 1];
        }

        /// <summary>
        /// Builds one row. The switch fills five fields in this order: display name, value,
        /// quality, timestamp and visibility. The data type and flags are set afterwards.
        /// </summary>
        private DataTreeViewer.RowStruct GetRowStruct(string name, RowStructType rowType, DataTreeViewer.RowStruct parent, bool withSeparator, bool zeroLevel = true)
        {
            string originalName = name;
            string tagType;
            // Members of a vector that is being loaded take the parent's element type, instead of
            // a lookup by the member name.
            if (parent != null && loadingMembers
                && (parent.rowType == RowStructType.DYNAMIC_VECTOR
                    || parent.rowType == RowStructType.VECTOR
                    || parent.rowType == RowStructType.VECTOR_2D
                    || parent.rowType == RowStructType.VECTOR_3D)
                && !string.IsNullOrEmpty(parent.rowStringType))
                tagType = parent.rowStringType;
            else
                tagType = ViewerTagManager.GetTagType(name);

            string[] fields;
            string displayName;
            string[] parts;
            bool isTypeOrSystemTag = false;
            bool hasAtPrefix = false;
            ITagProperty tag = null;
            List<string> expressionTags = null;

            // The '@' prefix is removed for all lookups and added back to tagName at the end.
            // originalName keeps it for the EXPRESSION case.
            if (!string.IsNullOrEmpty(name) && name.StartsWith("@"))
            {
                hasAtPrefix = true;
                name = name.Substring(1);
            }

            switch (rowType)
            {
                case RowStructType.DYNAMIC_STRUCT:
                    {
                        displayName = GetDisplayName(name, withSeparator, out parts);
                        fields = new string[] { displayName, "{ " + tagType + " }", "", "0", nameof(Visibility.Hidden) };
                        break;
                    }
                case RowStructType.TAG:
                    {
                        displayName = GetDisplayName(name, withSeparator, out parts);
                        ITagProperty timeProperty = null;
                        ITagProperty qualityProperty = null;
                        // Asks for property indices 0, 3 and 4, which the switch below uses as the
                        // value, the timestamp and the quality.
                        Dictionary<int, ITagProperty> properties = ViewerTagManager.GetTagProperties(TagKey.FormatTagName(name), new List<byte>() { 0, 3, 4 });
                        if (properties.Count > 0)
                        {
                            foreach (KeyValuePair<int, ITagProperty> property in properties)
                            {
                                switch (property.Key)
                                {
                                    case 0:
                                        tag = properties[0];
                                        break;
                                    case 3:
                                        timeProperty = properties[3];
                                        break;
                                    case 4:
                                        qualityProperty = properties[4];
                                        break;
                                }
                            }

                            // An indexed name that returns properties but no value property is
                            // shown as an invalid index.
                            if (name.Contains('[') && name.EndsWith("]") && tag == null)
                            {
                                fields = new string[] { name, ConfigSuite.Internationalization.StringTable.InvalidIndex, "", "", "" };
                            }
                            else
                            {
                                string timeStamp = timeProperty != null
                                    ? timeProperty.ValueDateTime.ToString(ConfigSuite.ProjectSettings.ProjectSettingsHandler.DateTimeFormatWithSeparator)
                                    : string.Empty;
                                fields = new string[]
                                {
                                    displayName,
                                    tag != null ? (string)tag.ValueScript : "",
                                    qualityProperty != null ? (string)qualityProperty.ValueScript : "",
                                    timeStamp,
                                    nameof(Visibility.Visible)
                                };

                                // Only top-level rows check whether the tag belongs to the
                                // "SystemTags" manager. The manager is looked up from the first
                                // name part, with any index removed, or from the whole name if
                                // there are no parts.
                                if (zeroLevel)
                                {
                                    string managerName;
                                    if (parts == null || string.IsNullOrEmpty(parts[0]))
                                        managerName = ViewerTagManager.GetManagerNameFromTagName(name);
                                    else if (parts[0].Contains('['))
                                        managerName = ViewerTagManager.GetManagerNameFromTagName(parts[0].Split('[')[0]);
                                    else
                                        managerName = ViewerTagManager.GetManagerNameFromTagName(parts[0]);

                                    // The manager name is compared case-insensitively, by
                                    // upper-casing both sides.
                                    isTypeOrSystemTag = managerName != null && managerName.ToUpper() == "SystemTags".ToUpper();
                                }
                            }
                        }
                        else
                        {
                            // If no properties come back at all, the value is "Error".
                            fields = new string[] { displayName, "Error", "", "", "" };
                        }

                        // For DateTime tags, the value field is converted in the same way as in
                        // AddPropertyRows.
                        if (!string.IsNullOrEmpty(tagType) && tagType.Equals(EnumTagType.DateTime.ToString()))
                        {
                            var cf = new ExponentialToDoubleConverter();
                            fields[1] = cf.Convert(fields[1], typeof(double), null, Thread.CurrentThread.CurrentCulture).ToString();
                        }
                        break;
                    }
                case RowStructType.VECTOR:
                case RowStructType.VECTOR_2D:
                case RowStructType.VECTOR_3D:
                case RowStructType.DYNAMIC_VECTOR:
                    {
                        displayName = GetDisplayName(name, withSeparator, out parts);
                        // Builds the size text shown as the value. For example, a VECTOR_2D with
                        // sizes 3 and 4 and type Int is shown as "{ [3, 4], Int }".
                        string sizes = "[";
                        if (rowType == RowStructType.VECTOR || rowType == RowStructType.DYNAMIC_VECTOR)
                            sizes = sizes + ViewerTagManager.GetTagSize(name, 0) + "], " + tagType;
                        else if (rowType == RowStructType.VECTOR_2D)
                            sizes = sizes + ViewerTagManager.GetTagSize(name, 0) + ", " + ViewerTagManager.GetTagSize(name, 1) + "], " + tagType;
                        else
                            sizes = sizes + ViewerTagManager.GetTagSize(name, 0) + ", " + ViewerTagManager.GetTagSize(name, 1) + ", " + ViewerTagManager.GetTagSize(name, 2) + "], " + tagType;

                        // For a dynamic vector, the row's Tag holds its size property instead of a
                        // value.
                        if (rowType == RowStructType.DYNAMIC_VECTOR)
                            tag = Kernel.Tag.ViewerTagManager.GetDynamicVectorSize(TagKey.FormatTagName(name));

                        fields = new string[] { displayName, "{ " + sizes + " }", "", "0", nameof(Visibility.Hidden) };
                        break;
                    }
                case RowStructType.PROPERTY:
                    {
                        string propertyValue = "";
                        // The row name is first mapped to a property address, and then the
                        // property is read.
                        ITagProperty property = Kernel.Tag.ViewerTagManager.GetTagProperty(Kernel.Tag.ViewerTagManager.GetPropertyFromName(name), false);
                        if (property != null)
                            propertyValue = (string)property.ValueScript;
                        tag = property;
                        fields = new string[] { name, propertyValue, "", "", nameof(Visibility.Hidden) };
                        break;
                    }
                case RowStructType.EXPRESSION:
                    {
                        string result = "";
                        try
                        {
                            // Each "@" tag in the expression is replaced by its current
                            // ValueString, and then DataTable.Compute evaluates the result. offset
                            // tracks how much the string has shifted. For example, replacing
                            // "@TANK" with "7" moves later match indices by 1 - 5 = -4. A name
                            // that contains '@' but matches nothing keeps an empty result.
                            if (originalName.Contains('@'))
                            {
                                if (Kernel.Helpers.RegularExpressions.ScriptTagSintax.IsMatch(originalName))
                                {
                                    expressionTags = new List<string>();
                                    string expression = originalName;
                                    int offset = 0;
                                    foreach (Match match in Kernel.Helpers.RegularExpressions.ScriptTagSintax.Matches(originalName))
                                    {
                                        string scriptTag = match.Value;
                                        string tagValue = Kernel.Tag.ViewerTagManager.GetTagProperty(scriptTag.Substring(1).ToUpper(), false).ValueString;
                                        expression = expression.Substring(0, match.Index + offset) + tagValue + expression.Substring(match.Index + offset + scriptTag.Length);
                                        offset += (tagValue ?? "").Length - scriptTag.Length;
                                        expressionTags.Add(scriptTag);
                                    }

                                    object computed = new DataTable().Compute(expression, "");
                                    if (computed != null)
                                        result = computed.ToString();
                                }
                            }
                            else
                            {
                                object computed = new DataTable().Compute(name, "");
                                if (computed != null)
                                    result = computed.ToString();
                            }
                        }
                        catch (Exception)
                        {
                            // Any failure in the lookup, the substitution or the evaluation is
                            // shown as "Error".
                            result = "Error";
                        }
                        fields = new string[] { name, result, "", "", "" };
                        break;
                    }
                default:
                    {
                        // A name that parses as an int shows that integer as its value. This is
                        // how GetNodeWithVectorError displays indices.
                        if (int.TryParse(name, out int index))
                            fields = new string[] { name, index.ToString(), "", "", "" };
                        else
                            fields = new string[] { name, "Error", "", "", "" };
                        break;
                    }
            }

            // dataType decides HasChildren: string and null are leaves. A known EnumTagType takes
            // priority over the vector and struct kinds, and then a placeholder tag's runtime type
            // is used.
            Type dataType = null;
            if (rowType == RowStructType.PROPERTY)
                dataType = typeof(string);
            else if (!string.IsNullOrEmpty(tagType) && Enum.IsDefined(typeof(EnumTagType), tagType))
                dataType = ViewerTagManager.GetFakeTag(tagType).GetType();
            else if (rowType == RowStructType.DYNAMIC_VECTOR)
                dataType = typeof(IList);
            else if (rowType == RowStructType.VECTOR || rowType == RowStructType.VECTOR_2D || rowType == RowStructType.VECTOR_3D)
                dataType = typeof(Array);
            else if (rowType == RowStructType.DYNAMIC_STRUCT)
                dataType = typeof(object);

            // A name ending in ".Type" also marks the row as a type/system row. The deleted marker
            // is visible only on top-level rows.
            DataTreeViewer.RowStruct rowStruct = new DataTreeViewer.RowStruct()
            {
                parent = parent,
                Tag = tag,
                rowType = rowType,
                rowStringType = tagType,
                IsTypeOrSystemTag = (fields[0].EndsWith(".Type") || isTypeOrSystemTag),
                tagName = hasAtPrefix ? "@" + fields[0] : fields[0],
                value = fields[1],
                quality = fields[2],
                timeStamp = fields[3],
                DataType = dataType,
                isProp = rowType.Equals(RowStructType.PROPERTY),
                isITag = fields[4],
                IsZeroLevel = zeroLevel,
                isDeleted = zeroLevel ? nameof(Visibility.Visible) : nameof(Visibility.Hidden),
                expressionTags = expressionTags,
            };
            return rowStruct;
        }
        /// <summary>
        /// A row has children only if its DataType is set and is not string. A null row has none.
        /// </summary>
        public bool HasChildren(object o)
        {
            if (o is not null && (o as DataTreeViewer.RowStruct).DataType != typeof(string))
                return (o as DataTreeViewer.RowStruct).DataType != null;
            return false;
        }
        /// <summary>
        /// Blank top-level row with NONE type and no DataType, so HasChildren reports no children.
        /// </summary>
        public object NewNode()
        {
            return new DataTreeViewer.RowStruct()
            {
                tagName = "",
                timeStamp = "",
                isEnabled = true,
                Tag = null,
                rowType = RowStructType.NONE,
                IsZeroLevel = true,
            };
        }
        /// <summary>
        /// Wraps an arbitrary object as a row. Tag is set only when the object is an ITagProperty,
        /// and rowType keeps its default.
        /// </summary>
        public object NewNode(object o, string name, bool isEnabled, string time, Type type)
        {
            return new DataTreeViewer.RowStruct()
            {
                tagName = name,
                timeStamp = time,
                isEnabled = isEnabled,
                Tag = o as ITagProperty,
                DataType = type
            };
        }
        /// <summary>
        /// True when the node is null, its Tag is not a RowStruct, or its name is null or
        /// whitespace.
        /// </summary>
        public bool IsEmpty(object o)
        {
            RowStruct rowStruct = (o as TreeNode)?.Tag as RowStruct;
            return rowStruct?.tagName == null ? true : string.IsNullOrWhiteSpace(rowStruct.tagName);
        }
    }
}
