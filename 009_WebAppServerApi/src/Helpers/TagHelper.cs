/*
 * Turns runtime tag objects (single tags, tag folders and vectors) into strings of names or
 * values, and registers web pages for change events on tag properties. The three public string
 * methods switch on the object's type; the folder and vector helpers call back into them for each
 * child and join the results with a "</>" separator, which the public method then trims from the
 * end. SubscribeTags builds one result item per requested tag and property. It keeps one event per
 * key in the shared WebApiServer.IndexToEvent table and records each page id in IndexToId and in
 * the viewer's PropertyIndexes. The remaining methods poll viewer state, and each one clears or
 * updates what it reads.
 */
using Kernel.Tag;
using ServiceCommonTypes.Editor;
using System.Globalization;
using Kernel.Engine;
using WebAppServerApi.Classes;
using ConfigSuite.ProjectSettings;
using ServiceCommonTypes.Tags;
using Kernel.Presentation;

namespace WebAppServerApi.Helpers
{
    public class TagHelper
    {
        /// <summary>
        /// Shared static server instance, created once for the type; SubscribeTags uses it to
        /// create every value and quality event.
        /// </summary>
        public static WebApiServer engine = new();

        /// <summary>
        /// Returns the short name of a single tag, or the child names of a folder or vector joined
        /// with "&lt;/&gt;". For example, a folder holding tags A and B first builds
        /// "A&lt;/&gt;B&lt;/&gt;" and returns "A&lt;/&gt;B". Nested folders are already trimmed by
        /// their own recursive call. A type that no case matches gives "".
        /// </summary>
        public static string GetTagNames(ITypeString tag)
        {
            string str = "";
            switch (tag)
            {
                case ITag:
                    str = GetTagName(tag);
                    break;
                case TagManager:
                    str = GetTagNameFolder(tag);
                    break;
                case AbstractVector:
                    str = GetTagNameDynamic(tag);
                    break;
            }
            // Only one trailing separator is removed, the one added after the last child.
            if (str.EndsWith("</>"))
            {
                str = str.Substring(0, str.Length - "</>".Length);
            }
            return str.Replace("\\", '/'.ToString());
        }

        private static string GetTagName(object d)
        {
            string str;

            // Name.Value is cast to string and its path separators are normalized. Only the last
            // segment is kept, with all spaces removed, so "Area\Pump 1" becomes "Pump1".
            str = (string)((ITag)d).Name.Value;
            str = str.Replace("\\", '/'.ToString());
            if (!str.Contains('/'))
            {
                return str.Replace(" ", "");
            }
            return str.Split('/')[^1].Replace(" ", "");
        }

        private static string GetTagNameFolder(object d)
        {
            string str = "";

            // Only ITypeString children are included; any other entry in Tags is skipped without
            // adding a separator.
            foreach (object tag in (d as TagManager).Tags)
            {
                if (tag is ITypeString tagTypeString)
                {
                    str += GetTagNames(tagTypeString);
                    str += "</>";
                }
            }
            return str;
        }

        private static string GetTagNameDynamic(object d)
        {
            string str = "";

            var v = d as AbstractVector;
            // The iteration cursor lives on the vector object itself, so Reset rewinds it to make
            // every element visible to this loop.
            v.Reset();
            while (v.MoveNext())
            {
                str += GetTagNames(v.Current);
                str += "</>";
            }
            return str;
        }

        /// <summary>
        /// Dispatches like GetTagNames, except that vectors are matched as Vector1Dim. The member
        /// argument picks a child by AtomicName for folders and is passed on to each element for
        /// vectors.
        /// </summary>
        public static string GetValuesFromTag(ITypeString tag,string member)
        {
            string str = "";

            switch (tag)
            {
                case ITag iTag:
                    // iTag is typed as ITag here, so overload resolution calls the ITag overload
                    // below rather than this method again.
                    str = GetValuesFromTag(iTag, member);
                    break;
                case TagManager:
                    str = GetValuesFromTagFolder(tag, member);
                    break;
                case Vector1Dim:
                    str = GetValuesFromTagDynamic(tag, member);
                    break;
            }
            if (str.EndsWith("</>"))
            {
                str = str.Substring(0, str.Length - "</>".Length);
            }
            return str;
        }

        /// <summary>
        /// With no member, property index 0 is read. Otherwise the index is looked up by name, and
        /// a negative index skips the lookup. When no property is found, the code falls back to
        /// tag.Value, and the result is that property's ValueString.
        /// </summary>
        public static string GetValuesFromTag(ITag tag, string member)
        {
            int propertyIndex = 0;
            if (!string.IsNullOrEmpty(member))
            {
                propertyIndex = tag.GetPropertyIndex(member);
            }
            ITagProperty tagProperty = null;
            if (propertyIndex >= 0)
            {
                tagProperty = tag.GetProperty(propertyIndex);
            }
            if (tagProperty == null)
            {
                tagProperty = tag.Value;
            }
            return tagProperty.ValueString;
        }

        private static string GetValuesFromTagFolder(object d,object i)
        {
            string str = "";
            // With no member every child is taken; with a member only the first child whose
            // AtomicName matches is taken.
            bool hasMember = !string.IsNullOrEmpty((string)i);

            foreach (object tag in (d as TagManager).Tags)
            {
                if (tag is ITypeString tagTypeString &&
                    ((tagTypeString.AtomicName == (string)i) ||
                    !hasMember))
                {
                    // The selected child is read with a null member, so a single tag returns its
                    // default property 0.
                    str += GetValuesFromTag(tagTypeString, null);
                    str += "</>";
                    // Stop after the first match, so a member name yields at most one value.
                    if (hasMember)
                    {
                        break;
                    }
                }
            }
            return str;
        }

        private static string GetValuesFromTagDynamic(object d, object i)
        {
            string str ="";
            AbstractVector v = d as AbstractVector;
            v.Reset();
            while (v.MoveNext())
            {
                // Unlike the folder case, the member is passed to every element, so each element
                // reports the same named property.
                str += GetValuesFromTag(v.Current, (string)i);
                str += "</>";
            }
            return str;
        }

        /// <summary>
        /// Unlike GetTagNames, a single tag returns its full Name.Value, with no path trimming or
        /// space removal. The member is used only to pick a folder child.
        /// </summary>
        public static string GetNameFromTag(ITypeString tag, string member)
        {
            string str = "";

            switch (tag)
            {
                case ITag:
                    str = GetNameFromSingleTag(tag, member);
                    break;
                case TagManager:
                    str = GetNameFromTagFolder(tag, member);
                    break;
                case Vector1Dim:
                    str = GetNameFromTagDynamic(tag, member);
                    break;
            }
            if (str.EndsWith("</>"))
            {
                str = str.Substring(0, str.Length - "</>".Length);
            }
            return str;
        }

        private static string GetNameFromSingleTag(object d, object i)
        {
            return (string)((ITag)d).Name.Value;
        }

        private static string GetNameFromTagFolder(object d, object i)
        {
            string str = "";
            bool hasMember = !string.IsNullOrEmpty((string)i);

            foreach (var tag in (d as TagManager).Tags)
            {
                if (tag is ITypeString tagTypeString &&
                    ((tagTypeString.AtomicName == (string)i) ||
                    !hasMember))
                {
                    // A matched child is resolved with a null member, so a nested folder lists all
                    // of its names.
                    str += GetNameFromTag(tagTypeString, null);
                    str += "</>";
                    if (hasMember)
                    {
                        break;
                    }
                }
            }
            return str;
        }

        private static string GetNameFromTagDynamic(object d, object i)
        {
            string str = "";
            AbstractVector v = d as AbstractVector;
            v.Reset();
            while (v.MoveNext())
            {
                // Each element is resolved with the same member, which again matters only when the
                // element is a folder.
                str += GetNameFromTag(v.Current, (string)i);
                str += "</>";
            }
            return str;
        }

        /// <summary>
        /// tags and properties are parallel arrays, and properties must be at least as long as
        /// tags. Each position gets one item. A tag that cannot be resolved, or a property that is
        /// missing, yields an item with an empty Key. Resolved items carry an uppercase
        /// "name;property" key, a formatted value and the property type.
        /// </summary>
        public static ChangedItemWithType[] SubscribeTags(string[] tags, int[] properties, string pageGuid, ref WebViewer viewer)
        {
            ChangedItemWithType[] items = new ChangedItemWithType[tags.Length];
            for (int i = 0; i < tags.Length; i++)
            {
                string tag = tags[i];
                items[i] = new ChangedItemWithType();
                ITagProperty tagProperty = null;
                ITagProperty property = null;
                ITypeString TypeString;

                // The first character of the formatted name is dropped before the name is used for
                // runtime lookups.
                string runtimeName = TagManager.FormatName(tag).Substring(1);
                ViewerTagItem viewerTag = null;
                // The viewer's cached value is consulted only for property 0. On a hit, the item
                // is filled from the cache and no event is subscribed.
                if (viewer != null && properties[i] == 0)
                {
                    viewerTag = viewer.GetViewerTagValue(runtimeName);
                }
                if (viewerTag != null)
                {
                    items[i].Key = runtimeName.ToUpper() + ";" + properties[i].ToString();
                    items[i].Value = viewerTag.Value.ToString();
                    items[i].Type = viewerTag.Type;
                    continue;
                }

                TypeString = TagManager.GetRuntimeTagFromTagName(ScreenTagItem.NormalizeRuntimeCall(runtimeName));
                // For a dynamic vector, a request whose index equals the index of its Size1
                // property subscribes to that size property directly.
                if (TypeString is DynamicVector dynamicVector && properties[i] == ((Vector1Dim)dynamicVector).Size1.Index)
                {
                    property = ((Vector1Dim)dynamicVector).Size1;
                }

                if (property == null)
                {
                    ITag itag;
                    // Folders and vectors are looked up again by their full path as a tag; any
                    // other result is used as a tag only if it implements ITag.
                    if (TypeString is TagManager || TypeString is DynamicVector)
                    {
                        itag = TagManager.GetFromFullPath(tag, false);
                    }
                    else
                    {
                        itag = TypeString as ITag;
                    }

                    if (itag != null && !TagManager.IsDummyTag(itag))
                    {
                        property = itag.GetProperty(properties[i]);
                        if (property == null)
                        {
                            items[i].Key = "";
                            continue;
                        }
                    }
                    else
                    {
                        // When there is no real tag, only property 1 is served. It reports the
                        // name of the folder or vector, keyed by the raw tag text in upper case.
                        if (properties[i] != 1)
                        {
                            items[i].Key = "";
                            continue;
                        }
                        items[i].Key = tag.ToUpper();
                        if (TypeString is AbstractVector)
                        {
                            items[i].Value = TagManager.GetVectorFullName(TypeString as DynamicVector);
                        }
                        else if (TypeString is TagManager tagManager)
                        {
                            items[i].Value = tagManager.Name;
                        }

                        if (items[i].Value != null && items[i].Value.Contains('/'))
                        {
                            // Keeps the second path segment, not the last, so "Root/Sub" becomes
                            // "Sub".
                            items[i].Value = items[i].Value.Split('/')[1];
                        }
                        continue;
                    }
                }

                // For example, property 2 of a tag whose formatted name is Tank1 gives the key
                // "TANK1;2".
                string key = string.Format("{0};{1}", TagKey.FormatTagName(tag), properties[i]).ToUpper();
                // For the main value (index 0) of a tag that does not show its value on bad
                // quality, the tag's Quality property is tracked so the value can be masked.
                if (property.Index == 0)
                {
                    ITag ownerTag = property.Tag as ITag;
                    if (ownerTag != null && !ownerTag.ValueOnBadQuality.ValueBool)
                    {
                        tagProperty = ownerTag.Quality;
                    }
                }

                // One event per key is shared by every page. An existing key skips subscription,
                // so each property is subscribed once.
                if (!WebApiServer.IndexToEvent.ContainsKey(key))
                {
                    IEvent valueEvent = engine.CreateEvent(EngEventType.Generic, TagEventType.ValueChanged);
                    valueEvent.Info = property;
                    property.Subscribe(valueEvent, true, false);
                    WebApiServer.IndexToEvent.Add(key, valueEvent);

                    if (tagProperty != null && key.Contains(";0"))
                    {
                        // The first ";0" marks the value key, and the quality is stored under the
                        // same name with ";4", so "TANK1;0" becomes "TANK1;4". The quality is
                        // subscribed only when the value key is new.
                        string qualityKey = key.Substring(0, key.IndexOf(";0")) + ";4";
                        if (!WebApiServer.IndexToEvent.ContainsKey(qualityKey))
                        {
                            IEvent qualityEvent = engine.CreateEvent(EngEventType.Generic, TagEventType.ValueChanged);
                            qualityEvent.Info = tagProperty;
                            tagProperty.Subscribe(qualityEvent, true, false);
                            WebApiServer.IndexToEvent.Add(qualityKey, qualityEvent);
                        }
                    }
                }
                items[i].Key = key;

                if (property.Type == EnumTagType.DateTime)
                {
                    // Dates are formatted with the project format in invariant culture. If the
                    // format has "tt" but the text lacks AM or PM, the designator is appended, and
                    // the whole value is wrapped in double quotes.
                    string str_format = ProjectSettingsHandler.DateTimeFormatWithSeparator;
                    System.DateTime dt_value = property.ValueDateTime;
                    string val = dt_value.ToString(str_format, CultureInfo.InvariantCulture);

                    if (str_format.Contains("tt") &&
                        !val.Contains("AM", StringComparison.OrdinalIgnoreCase) &&
                        !val.Contains("PM", StringComparison.OrdinalIgnoreCase))
                    {
                        val += property.ValueDateTime.ToString("tt", CultureInfo.InvariantCulture);
                    }
                    items[i].Value = "\"" + val + "\"";
                }
                else if (property.Value == null)
                {
                    items[i].Value = "";
                }
                else if (property.Type == EnumTagType.Double)
                {
                    // A tracked quality that is not Good shows "----". Otherwise a decimal comma
                    // becomes a dot, so "3,14" is sent as "3.14".
                    if (tagProperty != null && tagProperty.ValueInt != (int)EnumValueQuality.Good)
                    {
                        items[i].Value = "----";
                    }
                    else if (property.ValueString.Contains(','))
                    {
                        items[i].Value = property.ValueString.Replace(',', '.');
                    }
                    else
                    {
                        items[i].Value = property.ValueString;
                    }
                }
                else if (property.Type == EnumTagType.Bool)
                {
                    // Booleans get a "#" suffix, for example "True#".
                    items[i].Value = Convert.ToString(property.Value) + "#";
                }
                else if (TypeString is TagManager folder)
                {
                    // A folder shows only the last segment of its normalized name.
                    string name = folder.Name.Replace("\\", '/'.ToString());
                    if (name.Contains('/'))
                    {
                        name = name.Split('/')[^1];
                    }
                    items[i].Value = name;
                }
                else if (TypeString is DynamicVector)
                {
                    items[i].Value = TagKey.FormatTagName(tag);
                }
                else
                {
                    // If tag has bad quality ignore value and quality, put the equivalent "----" for view.
                    items[i].Value = (tagProperty == null || tagProperty.ValueInt == (int)EnumValueQuality.Good) ? Convert.ToString(property.Value) : "----";
                }

                items[i].Type = (int)property.Type;

                // The table is shared across requests, so it is locked while this page id is added
                // to the key's list. Each id appears at most once per key.
                lock (WebApiServer.IndexToId)
                {
                    if (!WebApiServer.IndexToId.ContainsKey(key))
                    {
                        WebApiServer.IndexToId.Add(key, new List<string>());
                    }
                    if (!WebApiServer.IndexToId[key].Contains(pageGuid))
                    {
                        WebApiServer.IndexToId[key].Add(pageGuid);
                    }
                }

                if (viewer != null)
                lock (viewer.PropertyIndexes)
                {
                    viewer.PropertyIndexes.Add(key);
                }
            }
            return items;
        }

        public static string[] CheckRemovedTags(WebViewer viewer)
        {
            // Returns an empty array when there is no viewer or nothing was removed. Otherwise it
            // returns a snapshot and clears the list, so each removed key is reported once.
            string[] removedTags = new string[0];
            if (viewer != null)
            {
                if (viewer.RemovedProperties.Count > 0)
                {
                    removedTags = viewer.RemovedProperties.ToArray();
                    viewer.RemovedProperties.Clear();
                }
            }
            return removedTags;
        }

        /// <summary>
        /// The first call for a document records the current SavedVersion and returns false. Later
        /// calls return true once per change: a stored 3 with a saved 4 returns true and stores 4,
        /// so the next call returns false.
        /// </summary>
        public static bool CheckNeedsReload(WebViewer viewer, string docName)
        {
            if (viewer != null)
            {
                if(viewer.TagManagerVersion.TryGetValue(docName, out int value))
                {
                    bool result = value != TagManager.SavedVersion;
                    viewer.TagManagerVersion[docName] = TagManager.SavedVersion;
                    return result;
                }
                viewer.TagManagerVersion.Add(docName, TagManager.SavedVersion);
                return false;
            }
            return false;
        }

        /// <summary>
        /// Increments the viewer's counters, then removes and returns the items queued under
        /// screenPath plus docName, so each change is delivered once. It returns null, not an empty
        /// array, when there is no viewer or no entry.
        /// </summary>
        public static ChangedItemWithType[] CheckDataWithType(WebViewer viewer, string docName, string screenPath)
        {
            ChangedItemWithType[] result = null;
            if (viewer != null)
            {
                viewer.IncrementCount();
                viewer.IncrementCount(docName);
                var items = viewer.Items;
                var lockTaken = false;
                try
                {
                    // The ref flag lets the finally block release the monitor only if it was
                    // actually acquired.
                    System.Threading.Monitor.Enter(items, ref lockTaken);
                    if (viewer.Items.TryGetValue(screenPath + docName, out var docItems))
                    {
                        result = new ChangedItemWithType[docItems.Count];

                        for (var i = 0; i < docItems.Count; i++)
                        {
                            result[i] = docItems[i];
                        }

                        docItems.Clear();
                    }
                }
                finally
                {
                    if (lockTaken) System.Threading.Monitor.Exit(items);
                }
            }

            return result;        
        }
    }
}
