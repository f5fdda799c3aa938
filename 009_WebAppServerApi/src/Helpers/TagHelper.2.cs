/*
 * Turns runtime tag objects (single tags, tag managers and vectors) into the strings a web client
 * reads, and serves its subscription and polling calls. The three Get* families walk composites
 * recursively and join each child's text with a "</>" separator, with the trailing one cut off at
 * each level. SubscribeTags resolves each requested tag path and property index and registers one
 * engine event per key in the static WebApiServer.IndexToEvent map. It also records the calling
 * page in IndexToId and returns the current formatted values. The Check* methods are polled later
 * to drain per-viewer queues of removed properties and changed items and to detect a new
 * TagManager version.
 */
using EventsEngine;
using Kernel.Collection;
using Kernel.Engine;
using Kernel.Tag;
using ServiceCommonTypes.Tags;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using VCOM;
using WebAppServerApi.Classes;

namespace WebAppServerApi.Helpers
{
    public class TagHelper
    {
        /// <summary>
        /// One shared instance, used by SubscribeTags to create every property and quality event.
        /// </summary>
        public static WebApiServer engine = new WebApiServer();

        public static string GetTagNames(ITypeString tag)
        {
            string returnValue = "";

            // TagManager is tested first, so a manager that also implements ITag is walked as a
            // collection. Any other type yields an empty string.
            if (tag is TagManager)
                returnValue = GetTagNamesFromManager((TagManager)tag);
            else if (tag is ITag)
                returnValue = GetTagNamesFromTag((ITag)tag);
            else if (tag is AbstractVector)
                returnValue = GetTagNamesFromVector((AbstractVector)tag);
            else
                returnValue = "";

            // Composite builders append "</>" after every child, so only the last one is removed.
            // For children A and B, "A</>B</>" becomes "A</>B".
            if (returnValue.EndsWith("</>"))
                returnValue = returnValue.Substring(0, returnValue.Length - "</>".Length);

            return returnValue.Replace("\\", "/");
        }

        static string GetTagNamesFromTag(object d)
        {
            string _val = (string)((ITag)d).Name.Value;
            _val = _val.Replace("\\", "/");

            if (_val.Contains('/'))
            {
                _val = _val.Split('/')[_val.Split('/').Length - 1];
            }

            return _val.Replace(" ", "");
        }

        static string GetTagNamesFromManager(object d)
        {
            string str = "";
            foreach (var t in ((TagManager)d).Tags)
            {
                // Children that are not ITypeString are skipped and add no separator.
                ITypeString tag = t as ITypeString;
                if (tag != null)
                    str += GetTagNames(tag) + "</>";
            }

            return str;
        }

        static string GetTagNamesFromVector(object d)
        {
            string str = "";
            ((AbstractVector)d).Reset();
            while (((AbstractVector)d).MoveNext())
            {
                var x = ((AbstractVector)d).Current;

                // Each child goes back through GetTagNames, so nested managers and vectors are
                // flattened into one "</>"-separated list.
                str += GetTagNames(x) + "</>";
            }
            return str;
        }

        public static string GetValuesFromTag(ITypeString tag, string member)
        {
            string returnValue = "";

            // Vector1Dim is tested before ITag, so a vector always passes the member on to each
            // element rather than being read as one tag. Unlike GetTagNames, backslashes are left
            // as they are here.
            if (tag is Vector1Dim)
                returnValue = GetValuesFromVector((Vector1Dim)tag, member);
            else if (tag is ITag)
                returnValue = GetValuesFromTag((ITag)tag, member);
            else if (tag is TagManager)
                returnValue = GetValuesFromManager((TagManager)tag, member);
            else
                returnValue = "";

            if (returnValue.EndsWith("</>"))
                returnValue = returnValue.Substring(0, returnValue.Length - "</>".Length);

            return returnValue;
        }

        public static string GetValuesFromTag(ITag tag, string member)
        {
            int index = 0;
            ITagProperty property = null;
            //properties
            if (!string.IsNullOrEmpty(member))
            {
                // An unknown member gives a negative index, and an empty member skips the lookup.
                // In both cases the result falls back to the tag's main Value property.
                index = tag.GetPropertyIndex(member);

                if (index >= 0)
                    property = tag.GetProperty(index);
            }

            if (property == null)
                property = tag.Value;

            return property.ValueString;
        }

        static string GetValuesFromManager(object d, object i)
        {
            string str = "";
            // With a name given, only the first child whose AtomicName matches exactly is used,
            // and the loop stops after it. Without a name, every child is included.
            bool hasName = !string.IsNullOrEmpty((string)i);
            foreach (var t in ((TagManager)d).Tags)
            {
                var tag = t as ITypeString;
                if (tag == null)
                    continue;
                else if (hasName && tag.AtomicName != (string)i)
                    continue;

                // The child is read with a null member, so each child contributes its main value,
                // not a named property.
                str += GetValuesFromTag(tag, null) + "</>";

                if (hasName)
                    break;
            }

            return str;
        }

        static string GetValuesFromVector(object d, object i)
        {
            string str = "";

            ((AbstractVector)d).Reset();
            while (((AbstractVector)d).MoveNext())
            {
                var x = ((AbstractVector)d).Current;

                str += GetValuesFromTag(x, (string)i) + "</>";
            }

            return str;
        }

        public static string GetNameFromTag(ITypeString tag, string member)
        {
            string returnValue = "";

            // Same dispatch as GetValuesFromTag, but a single tag yields its full, unmodified Name
            // value. The member argument is ignored at that level.
            if (tag is Vector1Dim)
                returnValue = GetNameFromVector((Vector1Dim)tag, member);
            else if (tag is ITag)
                returnValue = GetNameFromSingleTag((ITag)tag, member);
            else if (tag is TagManager)
                returnValue = GetNameFromManager((TagManager)tag, member);
            else
                returnValue = "";

            if (returnValue.EndsWith("</>"))
                returnValue = returnValue.Substring(0, returnValue.Length - "</>".Length);

            return returnValue;
        }

        static string GetNameFromSingleTag(object d, object i)
        {
            string returnValue = (string)((ITag)d).Name.Value;
            return returnValue;
        }

        static string GetNameFromManager(object d, object i)
        {
            string str = "";
            bool hasName = !string.IsNullOrEmpty((string)i);
            foreach (var t in ((TagManager)d).Tags)
            {
                var tag = t as ITypeString;
                if (tag == null)
                    continue;
                else if (hasName && tag.AtomicName != (string)i)
                    continue;

                // As with values, a matching name limits the result to one child. The recursive
                // call strips that child's own trailing separator.
                str += GetNameFromTag(tag, null) + "</>";

                if (hasName)
                    break;
            }

            return str;
        }

        static string GetNameFromVector(object d, object i)
        {
            string str = "";

            ((AbstractVector)d).Reset();
            while (((AbstractVector)d).MoveNext())
            {
                var x = ((AbstractVector)d).Current;

                str += GetNameFromTag(x, (string)i) + "</>";
            }

            return str;
        }

        /// <summary>
        /// The tags and properties arrays are parallel, so properties must hold at least
        /// tags.Length entries. Every slot of the result gets an item. Unresolvable entries come
        /// back with an empty Key, so the client can match results by position.
        /// </summary>
        public static ChangedItemWithType[] SubscribeTags(string[] tags, int[] properties, string pageGuid, ref WebViewer viewer)
        {
            ChangedItemWithType[] items = new ChangedItemWithType[tags.Length];
            string[] tagnames = tags;
            int count = 0;

            while (count < tagnames.Length)
            {
                string tagname = tagnames[count];
                ChangedItemWithType change = new ChangedItemWithType();
                items[count] = change;
                ITagProperty property = null;
                // FormatName's output has its first character dropped before it is used as the
                // viewer cache key and the runtime lookup name.
                var pname = TagManager.FormatName(tagname).Substring(1);

                ViewerTagItem cached = null;
                // Only property index 0 is served from the viewer cache. A cache hit returns
                // immediately without subscribing or registering the page.
                if (viewer != null && properties[count] == 0)
                    cached = viewer.GetViewerTagValue(pname);

                if (cached != null)
                {
                    change.Key = pname.ToUpper() + ";" + properties[count].ToString();
                    change.Value = cached.Value.ToString();
                    change.Type = cached.Type;
                    ++count;
                    continue;
                }

                object d = TagManager.GetRuntimeTagFromTagName(ScreenTagItem.NormalizeRuntimeCall(pname));
                DynamicVector vector = d as DynamicVector;

                // For a dynamic vector, asking for its Size1 index selects the vector's size
                // property directly instead of a tag property.
                if (vector != null && properties[count] == ((Vector1Dim)vector).Size1.Index)
                    property = ((Vector1Dim)vector).Size1;

                if (property == null)
                {
                    ITag tag = null;

                    // Managers and dynamic vectors are not tags themselves, so a tag is looked up
                    // again from the full path.
                    if (d is TagManager || d is DynamicVector)
                        tag = TagManager.GetFromFullPath(tagname, false);
                    else
                        tag = d as ITag;

                    if (tag == null || TagManager.IsDummyTag((ITypeString)tag))
                    {
                        // A missing or dummy tag still answers property index 1 with a display
                        // name; any other index gets an empty Key. Without a slash, the manager
                        // name stays whole. For a manager named "Area/Pumps", the value is
                        // "Pumps", the second segment.
                        if (properties[count] != 1)
                            change.Key = "";
                        else
                        {
                            change.Key = tagname.ToUpper();

                            if (d is AbstractVector)
                                change.Value = TagManager.GetVectorFullName(d as DynamicVector);
                            else
                            {
                                if (d is TagManager)
                                    change.Value = ((TagManager)d).Name;

                                if (change.Value != null && change.Value.Contains('/'))
                                    change.Value = change.Value.Split('/')[1];
                            }
                        }

                        ++count;
                        continue;
                    }

                    property = tag.GetProperty(properties[count]);

                    if (property == null)
                    {
                        change.Key = "";
                        ++count;
                        continue;
                    }
                }

                // The subscription key is the formatted tag name plus ";" plus the property index,
                // in upper case, for example "TANK1;0".
                string name = string.Format("{0};{1}", ServiceCommonTypes.Tags.TagKey.FormatTagName(tagname), properties[count]).ToUpper();
                ITagProperty quality = null;

                // Quality is tracked only for the main value (index 0), and only when the owner
                // tag does not keep showing values on bad quality. A non-null quality later
                // switches numeric and general output to "----".
                if (property.Index == 0)
                {
                    ITag owner = property.Tag as ITag;

                    if (owner != null && !owner.ValueOnBadQuality.ValueBool)
                        quality = owner.Quality;
                }

                // Each key is subscribed at most once across all pages. Later requests for the
                // same key reuse the existing event and only add their page below.
                if (!WebApiServer.IndexToEvent.ContainsKey(name))
                {
                    var Event = engine.CreateEvent(EngEventType.Tag, TagEventType.Property);
                    Event.Info = (object)property;
                    property.Subscribe(Event, true, false);
                    WebApiServer.IndexToEvent.Add(name, Event);

                    if (quality != null && name.Contains(";0"))
                    {
                        // The quality key replaces the ";0" suffix with ";4". For example,
                        // "TANK1;0" becomes "TANK1;4". It is registered only when the value key is
                        // first created.
                        string qualityName = name.Substring(0, name.IndexOf(";0")) + ";4";

                        if (!WebApiServer.IndexToEvent.ContainsKey(qualityName))
                        {
                            var qualityEvent = engine.CreateEvent(EngEventType.Tag, TagEventType.Property);
                            qualityEvent.Info = (object)quality;
                            quality.Subscribe(qualityEvent, true, false);
                            WebApiServer.IndexToEvent.Add(qualityName, qualityEvent);
                        }
                    }
                }

                change.Key = name;

                // DateTime is tested before the null check and formatted with the project's date
                // format in the invariant culture. The result is wrapped in double quotes.
                if (property.Type == EnumTagType.DateTime)
                {
                    string format = ConfigSuite.ProjectSettings.ProjectSettingsHandler.DateTimeFormatWithSeparator;
                    DateTime dt = property.ValueDateTime;
                    string temp = dt.ToString(format, CultureInfo.InvariantCulture);

                    if (format.Contains("tt"))
                    {
                        // If the format asks for an AM/PM designator that is not in the formatted
                        // text, it is appended at the end.
                        if (!temp.Contains("AM", StringComparison.OrdinalIgnoreCase) && !temp.Contains("PM", StringComparison.OrdinalIgnoreCase))
                            temp += property.ValueDateTime.ToString("tt", CultureInfo.InvariantCulture);
                    }
                    change.Value = "\"" + temp + "\"";
                }
                else if (property.Value == null)
                {
                    change.Value = "";
                }
                else if (property.Type == EnumTagType.Double)
                {
                    // Any quality value other than 192 hides the number behind "----". Otherwise a
                    // comma decimal separator becomes a dot, so "3,14" is sent as "3.14".
                    if (quality != null && quality.ValueInt != 192)
                    {
                        change.Value = "----";
                    }
                    else
                    {
                        if (property.ValueString.Contains(','))
                        {
                            change.Value = property.ValueString.Replace(',', '.');
                        }
                        else
                        {
                            change.Value = property.ValueString;
                        }
                    }
                }
                else if (property.Type == EnumTagType.String)
                {
                    // String values are sent with a trailing "#".
                    change.Value = Convert.ToString(property.Value) + "#";
                }
                else if (d is TagManager)
                {
                    string txt = ((TagManager)d).Name.Replace("\\", "/");

                    if (txt.Contains('/'))
                    {
                        // A manager shows the last segment of its name. For example, "Plant\Area"
                        // becomes "Area".
                        txt = txt.Split('/')[txt.Split('/').Length - 1];
                    }

                    change.Value = txt;
                }
                else if (d is DynamicVector)
                {
                    change.Value = ServiceCommonTypes.Tags.TagKey.FormatTagName(tagname);
                }
                else
                {
                    change.Value = quality == null || quality.ValueInt == 192 ? Convert.ToString(property.Value) : "----";
                }

                change.Type = (int)property.Type;

                // Registers the page under the key without duplicates. Several pages can share one
                // subscription key.
                lock (WebApiServer.IndexToId)
                {
                    if (!WebApiServer.IndexToId.ContainsKey(name))
                        WebApiServer.IndexToId.Add(name, new List<string>());

                    if (!WebApiServer.IndexToId[name].Contains(pageGuid))
                        WebApiServer.IndexToId[name].Add(pageGuid);
                }

                if (viewer != null)
                {
                    lock (viewer.PropertyIndexes)
                        viewer.PropertyIndexes.Add(name);
                }

                ++count;
            }

            return items;
        }

        public static string[] CheckRemovedTags(WebViewer viewer)
        {
            // Returns an empty array when there is no viewer or nothing was removed. Otherwise the
            // queue is copied and emptied, so each removal is reported once.
            string[] result = new string[0];
            if (viewer != null)
            {
                if (viewer.RemovedProperties.Count > 0)
                {
                    result = viewer.RemovedProperties.ToArray();
                    viewer.RemovedProperties.Clear();
                }
            }
            return result;
        }

        public static bool CheckNeedsReload(WebViewer viewer, string docName)
        {
            bool result;
            if (viewer != null)
            {
                int i = 0;

                // The first call for a document records the current version and returns false.
                // Later calls return true once for each change of TagManager.SavedVersion, because
                // the stored version is updated right after the comparison.
                if (viewer.TagManagerVersion.TryGetValue(docName, out i))
                {
                    result = i != TagManager.SavedVersion;
                    viewer.TagManagerVersion[docName] = TagManager.SavedVersion;
                    return result;
                }
                else
                    viewer.TagManagerVersion.Add(docName, TagManager.SavedVersion);

                return false;
            }
            return false;
        }


        public static ChangedItemWithType[] CheckDataWithType(WebViewer viewer, string docName, string screenPath)
        {
            if (viewer == null)
                return null;

            Dictionary<string, List<ChangedItemWithType>> values = viewer.Items;
            bool acquired = false;

            // Both counters are incremented on every poll, before the queue is checked, even when
            // nothing is returned.
            viewer.IncrementCount();
            viewer.IncrementCount(docName);
            try
            {
                // The ref flag lets the finally block release the lock only if it was actually
                // taken.
                Monitor.Enter((object)values, ref acquired);
                List<ChangedItemWithType> saved;
                // Queued items are keyed by the screen path followed directly by the document
                // name. A null result means no entry exists for that key.
                if (values.TryGetValue(screenPath + docName, out saved))
                {
                    ChangedItemWithType[] returnValue = new ChangedItemWithType[saved.Count];
                    for (int i = 0; i < saved.Count; i++)
                        returnValue[i] = saved[i];

                    // Clearing the list after copying means each change is delivered to one poll
                    // only.
                    saved.Clear();

                    return returnValue;
                }
                else
                    return null;
            }
            finally
            {
                if (acquired)
                {
                    Monitor.Exit((object)values);
                    acquired = false;
                }
            }
        }
    }
}
