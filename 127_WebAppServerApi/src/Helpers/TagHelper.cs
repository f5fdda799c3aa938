/*
 * Turns runtime tag objects into strings for a web client and manages value subscriptions for each
 * viewer. Three recursive families (short names, values and full names) check whether an object is
 * a single tag, a tag manager or a vector. They recurse into children and join child results with
 * a "</>" separator. Each recursive call strips its own trailing separator, so every level adds
 * exactly one separator per child. SubscribeTags resolves each requested tag and property, shares
 * one engine event per upper-cased "name;property" key in WebApiServer.IndexToEvent, records which
 * page ids use each key, and returns initial values formatted by type. The remaining methods let a
 * polling viewer collect removed properties, detect a changed saved tag-manager version and drain
 * changes queued for a screen.
 */
using ConfigSuite.ProjectSettings;
using Kernel.Engine;
using Kernel.Tag;
using ServiceCommonTypes.Tags;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using WebAppServerApi.Classes;

namespace WebAppServerApi.Helpers;

public class TagHelper
{
    /// <summary>
    /// Shared by every caller; SubscribeTags uses it to create the events it registers in
    /// WebApiServer.IndexToEvent.
    /// </summary>
    public static WebApiServer engine = new WebApiServer();

    /// <summary>
    /// Returns "" for objects that are none of the three handled kinds. Example: a manager holding
    /// tags named "A\B x" and "C" gives "Bx&lt;/&gt;C". The first name becomes "A/B x", is cut to
    /// "B x" and loses its space. The manager builds "Bx&lt;/&gt;C&lt;/&gt;", and the trailing
    /// separator is removed here.
    /// </summary>
    public static string GetTagNames(ITypeString tag)
    {
        string sReturn = "";

        if (tag is ITag)
        {
            sReturn = GetITagName(tag);
        }
        else if (tag is TagManager)
        {
            sReturn = GetTagManagerNames((TagManager)tag);
        }
        else if (tag is AbstractVector)
        {
            sReturn = GetVector1DimTagNames((AbstractVector)tag);
        }

        // Remove the last discriminator
        if (sReturn.EndsWith("</>"))
        {
            sReturn = sReturn.Substring(0, sReturn.Length - "</>".Length);
        }

        return sReturn.Replace(@"\", @"/"); ;
    }

    private static string GetITagName(object tag)
    {
        // Only the last path segment is kept, so tags with the same leaf name in different folders
        // produce the same string.
        string sTagName = (string)((ITag)tag).Name.Value;

        sTagName = sTagName.Replace(@"\", @"/");

        // Make sure to only send the last part of the path ...
        if (sTagName.Contains('/'))
            sTagName = sTagName.Split('/')[sTagName.Split('/').Length - 1];

        // Replace any spaces
        return sTagName.Replace(" ", "");
    }

    private static string GetTagManagerNames(object tag)
    {
        string sVal = "";
        TagManager objTagManager = (TagManager)tag;

        // Items that are not ITypeString are skipped silently. Going back through GetTagNames
        // means nested managers and vectors are flattened into one separated list.
        foreach (object tg in objTagManager.Tags)
        {
            if (tg is ITypeString)
            {
                sVal += GetTagNames((ITypeString)tg) + "</>";
            }
        }

        return sVal;
    }

    private static string GetVector1DimTagNames(object tag)
    {
        string sVal = "";
        AbstractVector objVector = (AbstractVector)tag;

        // The vector's cursor is state on the object itself, so Reset is needed to start from the
        // first element whatever an earlier enumeration left behind.
        objVector.Reset();
        while (objVector.MoveNext())
        {
            ITypeString objCurrent = objVector.Current;
            sVal += GetTagNames(objCurrent) + "</>";
        }

        return sVal;
    }


    public static string GetValuesFromTag(ITypeString tag, string member)
    {
        string sVal = "";

        if (tag is ITag)
        {
            // The cast makes overload resolution pick the ITag overload below rather than calling
            // this method again.
            sVal = GetValuesFromTag((ITag)tag, member);
        }
        else if (tag is TagManager)
        {
            sVal = GetTagManagerValues((TagManager)tag, member);
        }
        else if (tag is Vector1Dim)
        {
            sVal = GetVector1DimTagValues((Vector1Dim)tag, member);
        }

        if (sVal.EndsWith("</>"))
        {
            sVal = sVal.Substring(0, sVal.Length - "</>".Length);
        }

        return sVal;
    }

    /// <summary>
    /// An empty member means property index 0. If the member name gives a negative index, or
    /// GetProperty returns null, the tag's main Value is used instead. For example, an unknown
    /// member yields the plain value string rather than an error.
    /// </summary>
    public static string GetValuesFromTag(ITag tag, string member)
    {
        int iMemberIndex = 0;
        if (!string.IsNullOrEmpty(member))
        {
            iMemberIndex = tag.GetPropertyIndex(member);
        }

        ITagProperty tagProperty = null;
        if (iMemberIndex >= 0)
        {
            tagProperty = tag.GetProperty(iMemberIndex);
        }

        if (tagProperty == null)
        {
            tagProperty = tag.Value;
        }

        return tagProperty.ValueString;
    }

    private static string GetTagManagerValues(object tag, object member)
    {
        string sRetVal = "";

        // With a member given, only the first child whose AtomicName matches is returned and the
        // loop stops. With no member, every child is included.
        bool bHasProperty = !string.IsNullOrEmpty((string)member);

        foreach (object objItem in ((TagManager)tag).Tags)
        {
            ITypeString objInner = objItem as ITypeString;
            if (objInner == null)
                continue;

            if (objInner.AtomicName == (string)member || !bHasProperty)
            {
                // Children are asked with a null member, so each contributes its main value.
                sRetVal += GetValuesFromTag(objInner, null) + "</>";

                if (bHasProperty)
                    break;
            }
        }

        return sRetVal;
    }

    private static string GetVector1DimTagValues(object tag, object member)
    {
        string sRetVal = "";
        ((Vector1Dim)tag).Reset();

        while (((Vector1Dim)tag).MoveNext())
        {
            ITypeString objCurrent = ((Vector1Dim)tag).Current;
            // Unlike the manager case, the member is passed down to every element, so each element
            // reports that same property.
            sRetVal += GetValuesFromTag(objCurrent, (string)member) + "</>";
        }

        return sRetVal;
    }


    /// <summary>
    /// Unlike GetTagNames, this returns the full Name.Value with no path shortening. The member
    /// argument is ignored for a single tag.
    /// </summary>
    public static string GetNameFromTag(ITypeString tag, string member)
    {
        string sVal = "";

        sVal = tag switch
        {
            ITag => GetITagTagName((ITag)tag, member),
            TagManager => GetTagManagerTagNames((TagManager)tag, member),
            Vector1Dim => GetVector1DimTagTagNames((Vector1Dim)tag, member),
            _ => "",
        };

        if (sVal.EndsWith("</>"))
        {
            sVal = sVal.Substring(0, sVal.Length - "</>".Length);
        }

        return sVal;
    }

    private static string GetITagTagName(object tag, object member)
    {
        string sVal = "";
        sVal = (string)((ITag)tag).Name.Value;


        return sVal;
    }

    private static string GetTagManagerTagNames(object tag, object member)
    {
        string sVal = "";

        bool bHasProperty = !string.IsNullOrEmpty((string)member);

        foreach (object objItem in ((TagManager)tag).Tags)
        {
            ITypeString objInner = objItem as ITypeString;
            if (objInner == null)
                continue;

            if (objInner.AtomicName == (string)member || !bHasProperty)
            {
                sVal += GetNameFromTag(objInner, null) + "</>";

                if (bHasProperty)
                    break;
            }
        }

        return sVal;
    }

    private static string GetVector1DimTagTagNames(object tag, object member)
    {
        string sVal = "";

        ((AbstractVector)tag).Reset();

        while (((AbstractVector)tag).MoveNext())
        {
            ITypeString objCurrent = ((AbstractVector)tag).Current;
            sVal += GetNameFromTag(objCurrent, (string)member) + "</>";
        }

        return sVal;
    }


    /// <summary>
    /// tags and properties are parallel arrays, and properties must be at least as long as tags.
    /// The result has one entry per tag, and an entry whose Key is "" tells the client the tag or
    /// property could not be resolved. The viewer's PropertyIndexes set collects every key
    /// subscribed for it.
    /// </summary>
    public static ChangedItemWithType[] SubscribeTags(string[] tags, int[] properties, string pageGuid, ref WebViewer viewer)
    {
        ChangedItemWithType[] retVal = new ChangedItemWithType[tags.Length];

        for (int i = 0; i < tags.Length; i++)
        {
            string[] tagsArr = tags;
            string tag = tagsArr[i];

            retVal[i] = new();

            ITagProperty objIt = null;
            // The first character of the formatted name is dropped before lookup.
            string sName = TagManager.FormatName(tag).Substring(1);

            // Values held by the viewer itself are answered directly
            ViewerTagItem objViewerItem = null;
            // Only property 0 is looked up among the viewer's own values. Such entries skip event
            // subscription entirely.
            if (viewer != null && properties[i] == 0)
                objViewerItem = viewer.GetViewerTagValue(sName);

            if (objViewerItem != null)
            {
                retVal[i].Key = sName.ToUpper() + ";" + properties[i].ToString();
                retVal[i].Value = objViewerItem.Value.ToString();
                retVal[i].Type = objViewerItem.Type;
                continue;
            }

            ITypeString objIts = TagManager.GetRuntimeTagFromTagName(ScreenTagItem.NormalizeRuntimeCall(sName));
            DynamicVector objVector = objIts as DynamicVector;

            // For a dynamic vector, a property number equal to Size1's index subscribes to the
            // size itself instead of a tag property.
            if (objVector != null && properties[i] == ((Vector1Dim)objVector).Size1.Index)
                objIt = ((Vector1Dim)objVector).Size1;

            if (objIt == null)
            {
                ITag objTag = null;

                // Managers and vectors are looked up again by full path, with the second argument
                // false, to find a real tag behind the name.
                if (objIts is TagManager || objIts is DynamicVector)
                    objTag = TagManager.GetFromFullPath(tag, false);
                else
                    objTag = objIts as ITag;

                if (objTag != null && !TagManager.IsDummyTag(objTag))
                {
                    objIt = objTag.GetProperty(properties[i]);

                    if (objIt == null)
                    {
                        retVal[i].Key = "";
                        continue;
                    }
                }
                else
                {
                    // With no real tag, only property 1 is answered, with the container's name.
                    // Its key is the raw tag upper-cased, not the "name;property" form.
                    if (properties[i] == 1)
                    {
                        retVal[i].Key = tag.ToUpper();

                        if (objIts is AbstractVector)
                            retVal[i].Value = TagManager.GetVectorFullName((AbstractTypeString)(objIts as DynamicVector));
                        else if (objIts is TagManager)
                            retVal[i].Value = ((TagManager)objIts).Name;

                        if (retVal[i].Value != null && retVal[i].Value.Contains('/'))
                        {
                            // Index 1 keeps the second path segment. For example, "Doc/Group/X"
                            // becomes "Group".
                            retVal[i].Value = retVal[i].Value.Split('/')[1];
                        }
                    }
                    else
                    {
                        retVal[i].Key = "";
                    }

                    continue;
                }
            }

            // For example, a tag with property 0 gets a key like "NAME;0", all upper-case. This
            // key links IndexToEvent, IndexToId and the viewer's property set.
            string sIndex = string.Format("{0};{1}", ServiceCommonTypes.Tags.TagKey.FormatTagName(tag), properties[i]).ToUpper();

            ITagProperty objQuality = null;
            // Quality is followed only for the main value, and only when the owning tag does not
            // allow values on bad quality.
            if (objIt.Index == 0)
            {
                ITag objOwner = objIt.Tag as ITag;
                if (objOwner != null && !objOwner.ValueOnBadQuality.ValueBool)
                    objQuality = objOwner.Quality;
            }

            // One event exists per key for all viewers. A later subscriber to the same key only
            // adds its page id below.
            if (!WebApiServer.IndexToEvent.ContainsKey(sIndex))
            {
                IEvent objEvent = engine.CreateEvent(EngEventType.Simple, TagEventType.Asynchronous);
                objEvent.Info = objIt;

                objIt.Subscribe(objEvent, true, false);

                WebApiServer.IndexToEvent.Add(sIndex, objEvent);

                // Follow the quality too so bad values can be hidden
                if (objQuality != null && sIndex.Contains(";0"))
                {
                    // The quality event is keyed by replacing everything from the first ";0" with
                    // ";4". For example, "TANK;0" becomes "TANK;4".
                    string sBaseIndex = sIndex.Substring(0, sIndex.IndexOf(";0")) + ";4";

                    if (!WebApiServer.IndexToEvent.ContainsKey(sBaseIndex))
                    {
                        IEvent objQualityEvent = engine.CreateEvent(EngEventType.Simple, TagEventType.Asynchronous);
                        objQualityEvent.Info = objQuality;

                        objQuality.Subscribe(objQualityEvent, true, false);

                        WebApiServer.IndexToEvent.Add(sBaseIndex, objQualityEvent);
                    }
                }
            }

            retVal[i].Key = sIndex;

            // Dates are quoted. If the format asks for "tt" but the invariant output lacks AM/PM,
            // the designator is appended with no space.
            if (objIt.Type == EnumTagType.DateTime)
            {
                string sFormat = ProjectSettingsHandler.DateTimeFormatWithSeparator;
                DateTime objDate = objIt.ValueDateTime;
                string sDate = objDate.ToString(sFormat, CultureInfo.InvariantCulture);

                // Make sure the AM/PM designator is shown when the format asks for it
                if (sFormat.Contains("tt")
                    && !sDate.Contains("AM", StringComparison.OrdinalIgnoreCase)
                    && !sDate.Contains("PM", StringComparison.OrdinalIgnoreCase))
                {
                    sDate += objDate.ToString("tt", CultureInfo.InvariantCulture);
                }

                retVal[i].Value = "\"" + sDate + "\"";
            }
            else if (objIt.Value == null)
            {
                retVal[i].Value = string.Empty;
            }
            else if (objIt.Type == EnumTagType.Float)
            {
                // Any quality other than 192 hides the value as "----". A decimal comma is turned
                // into a point, so "3,5" is sent as "3.5".
                if (objQuality != null && objQuality.ValueInt != 192)
                    retVal[i].Value = "----";
                else if (objIt.ValueString.Contains(','))
                    retVal[i].Value = objIt.ValueString.Replace(',', '.');
                else
                    retVal[i].Value = objIt.ValueString;
            }
            else if (objIt.Type == EnumTagType.String)
            {
                // String values carry a trailing '#'.
                retVal[i].Value = Convert.ToString(objIt.Value) + '#';
            }
            else if (objIts is TagManager)
            {
                // A manager reports the last segment of its name, like GetITagName but with spaces
                // kept.
                string sTime = ((TagManager)objIts).Name.Replace(@"\", @"/");
                if (sTime.Contains('/'))
                    sTime = sTime.Split('/')[sTime.Split('/').Length - 1];

                retVal[i].Value = sTime;
            }
            else if (objIts is DynamicVector)
            {
                retVal[i].Value = ServiceCommonTypes.Tags.TagKey.FormatTagName(tag);
            }
            else
            {
                if (objQuality == null || objQuality.ValueInt == 192)
                    retVal[i].Value = Convert.ToString(objIt.Value);
                else
                    retVal[i].Value = "----";
            }

            // The numeric value of the tag type is sent so the client can interpret Value.
            retVal[i].Type = (int)objIt.Type;

            // IndexToId is static and shared across requests, so it is locked. Each page id is
            // listed at most once per key.
            lock (WebApiServer.IndexToId)
            {
                if (!WebApiServer.IndexToId.ContainsKey(sIndex))
                {
                    WebApiServer.IndexToId.Add(sIndex, new List<string>());
                }

                if (!WebApiServer.IndexToId[sIndex].Contains(pageGuid))
                {
                    WebApiServer.IndexToId[sIndex].Add(pageGuid);
                }
            }

            // The viewer's set is locked while sIndex is added, so this update does not interleave
            // with other threads locking the same set.
            HashSet<string> addedPropertyIndexes = viewer?.PropertyIndexes;
            if (addedPropertyIndexes != null)
            lock (addedPropertyIndexes)
            {
                viewer.PropertyIndexes.Add(sIndex);
            }
        }

        return retVal;
    }

    /// <summary>
    /// Returns the removed properties once and clears the list, so the next call returns an empty
    /// array until more are removed.
    /// </summary>
    public static string[] CheckRemovedTags(Classes.WebViewer viewer)
    {
        string[] retVal = new string[0];

        if (viewer != null)
        {
            if (viewer.RemovedProperties.Count > 0)
            {
                retVal = viewer.RemovedProperties.ToArray();

                viewer.RemovedProperties.Clear();

            }
        }

        return retVal;
    }

    /// <summary>
    /// The first call for a document records the current saved version and returns false. Later
    /// calls return true once per change of TagManager.SavedVersion and then store the new version.
    /// </summary>
    public static bool CheckNeedsReload(Classes.WebViewer viewer, string docName)
    {
        if (viewer == null)
            return false;

        int version;
        if (viewer.TagManagerVersion.TryGetValue(docName, out version))
        {
            bool ret = version != Kernel.Tag.TagManager.SavedVersion;
            if (ret)
                viewer.TagManagerVersion[docName] = Kernel.Tag.TagManager.SavedVersion;
            return ret;
        }

        viewer.TagManagerVersion.Add(docName, Kernel.Tag.TagManager.SavedVersion);

        return false;
    }

    /// <summary>
    /// Increments the viewer's overall and per-document counters, then drains the queue keyed by
    /// screenPath + docName. The result is null when there is no viewer or no queue. The copy and
    /// the Clear happen under the lock on Items, so a change queued under that lock is not lost
    /// between them and waits for the next poll.
    /// </summary>
    public static ChangedItemWithType[] CheckDataWithType(WebViewer viewer, string docName, string screenPath)
    {
        ChangedItemWithType[] retVal = null;
        if (viewer == null)
        {
            return null;
        }
        else
        {
            viewer.IncrementCount();
        }

        viewer.IncrementCount(docName);

        lock (viewer.Items)
        {
            int index = 0;

            if (viewer.Items.TryGetValue(screenPath + docName, out List<ChangedItemWithType> items))
            {
                retVal = new ChangedItemWithType[items.Count];

                for (index = 0; index < items.Count; ++index)
                {
                    retVal[index] = items[index];
                }
                items.Clear();
            }
        }

        return retVal;
    }
}
