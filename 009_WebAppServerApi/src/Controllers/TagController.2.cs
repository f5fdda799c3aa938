/*
 * Exposes HTTP endpoints that turn a tag name into a runtime tag through the static TagManager and
 * return text about it: a "name;member;type" triple, a property name chosen by index, names or
 * values built by TagHelper, or the last path segment of the tag's full name. Most endpoints
 * normalise the incoming name with FormatName and drop its first character before the lookup.
 * Several return an empty string when the name is empty or the lookup fails.
 */
using Kernel.Framework;
using Kernel.Tag;
using Microsoft.AspNetCore.Mvc;
using WebAppServerApi.Helpers;
using WebAppServerApi.Models;

namespace WebAppServerApi.Controllers
{
    [Route("[controller]")]
    [ApiController]
    public partial class TagController : ControllerBase
    {
        /// <summary>
        /// Builds "name;member;type" with member "VALUE" and type 0 as defaults; for example
        /// "PUMP.SPEED" that only resolves as "PUMP" yields member "SPEED" and the matching
        /// PropArrayNames value when an ITag property of that name exists. Any exception returns
        /// "".
        /// </summary>
        [HttpGet("getTagPropertyInfo/{tagName}")]
        public string GetTagPropertyInfo(string tagName)
        {
            var ret = "";
            try
            {
                var tag = TagManager.FormatName(tagName);
                if (tag.StartsWith('@'))
                    tag = tag.Substring(1);

                var name = "";
                var member = "VALUE";
                var type = 0;

                ITypeString runtimeTag = TagManager.GetRuntimeTagFromTagName(tag);
                if (runtimeTag is null || TagManager.IsDummyTag(runtimeTag))
                {
                    // The retry drops the last dot segment and upper-cases the rest; a name with
                    // no '.' makes Substring(0, -1) throw, which the catch turns into "".
                    runtimeTag = TagManager.GetRuntimeTagFromTagName(tagName.Substring(0, tagName.LastIndexOf('.')).ToUpper());
                }

                if (runtimeTag is not null && !TagManager.IsDummyTag(runtimeTag))
                {
                    var propertyName = tagName.Substring(tagName.LastIndexOf('.') + 1).ToUpper();
                    // Drops the first character whenever an underscore appears anywhere, so "_MIN"
                    // becomes "MIN".
                    if (propertyName.Contains('_'))
                        propertyName = propertyName.Substring(1);

                    if (runtimeTag is ITag iTag)
                    {
                        name = iTag.Name.ValueString;
                        if (tag.EndsWith(".Value"))
                        {
                            // Tag retrieved from variables list ends with ".Value"
                            name = name.Substring(0, name.LastIndexOf(".Value"));
                        }
                        else if (tagName.Contains('.'))
                        {
                            // get member type
                            var enumerator = System.Enum.GetValues(typeof(PropArrayNames));
                            // Stops at the first PropArrayNames value whose property name matches.
                            foreach (PropArrayNames item in enumerator)
                            {
                                if (iTag.GetPropertyName((int)item) == propertyName)
                                {
                                    // This parent lookup uses the name as given, without
                                    // upper-casing. Member and type change only if the parent
                                    // resolves, but the loop stops on the first match either way.
                                    var parentTag = TagManager.GetRuntimeTagFromTagName(tagName.Substring(0, tagName.LastIndexOf('.'))) as ITag;
                                    if (parentTag is not null && !TagManager.IsDummyTag(parentTag))
                                    {
                                        member = propertyName;
                                        type = (int)item;
                                    }
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Tags that are not ITag always report type 1 with the property name as
                        // member; name stays empty unless the tag is a DynamicVector or
                        // TagManager.
                        if (runtimeTag is DynamicVector dv)
                        {
                            name = TagManager.GetVectorFullName(dv).ToUpper();
                        }
                        else if (runtimeTag is TagManager tagManager)
                        {
                            name = tagManager.Name.ToUpper();
                        }

                        member = propertyName;
                        type = 1;
                    }
                }

                // Keeps only the second '/' segment, so "A/B/C" becomes "B".
                if (name.Contains('/'))
                    name = name.Split('/')[1];

                ret = $"{name};{member};{type}";
            }
            catch
            {
                ret = "";
            }

            return ret;
        }

        [HttpPost("getTagPropertyName")]
        public string GetTagPropertyName([FromBody] TagModel model)
        {
            // Substring(1) strips the first character FormatName leaves, and PropertyIndex is cast
            // to the int index GetPropertyName expects.
            var tag = TagManager.FormatName(model.tagName).Substring(1);
            ITypeString runtimeTag = TagManager.GetRuntimeTagFromTagName(tag);
            if (runtimeTag is not ITag)
            {
                return "";
            }

            return (runtimeTag as ITag).GetPropertyName((int)model.PropertyIndex);
        }

        [HttpPost("getTagNames")]
        public string GetTagNames([FromBody] TagModel model)
        {
            var d = model.tagName;
            return TagNames(d);
        }

        private string TagNames(string d)
        {
            // No null check here: whatever the lookup returns goes straight to TagHelper.
            d = TagManager.FormatName(d).Substring(1);
            ITypeString tag = TagManager.GetRuntimeTagFromTagName(d);
            return TagHelper.GetTagNames(tag);
        }

        [HttpPost("getTagValues")]
        public string GetTagValues([FromBody] TagModel model)
        {
            var d = model.tagName;
            // An empty or null name returns "" before FormatName is called.
            var tag = string.IsNullOrEmpty(d) ? null : TagManager.GetRuntimeTagFromTagName(TagManager.FormatName(d).Substring(1));
            if (tag is null)
                return "";
            return TagHelper.GetValuesFromTag(tag, model.member);
        }

        [HttpPost("getTagFullName")]
        public string GetTagFullName([FromBody] TagModel model)
        {
            var d = model.tagName;
            d = TagManager.FormatName(d).Substring(1);
            ITypeString tag = TagManager.GetRuntimeTagFromTagName(d);
            if (tag is null)
                return "";

            // The enumerator takes the name with an '@' prefix, and only its first result is used;
            // it is disposed on both return paths.
            var e = new VectorGeneralTagEnumerator("@" + d, null);
            if (e.MoveNext())
            {
                var results = e.Current;
                if (results.ErrorCode.Key == EnumTagStringErrors.Nothing)
                {
                    // Backslashes in the parent become slashes. The format always inserts one
                    // slash, so the result is the last segment: parent "A\B" with tag "C" gives
                    // "A/B/C", then "C".
                    string fullName = String.Format("{0}/{1}", results.Parent.Replace(@"\", "/"), results.TagName);
                    if (fullName.Contains('/'))
                        fullName = fullName.Split('/')[fullName.Split('/').Length - 1];
                    e.Dispose();
                    return fullName;
                }
            }
            e.Dispose();
            return "";
        }

        [HttpPost("getTagNamesFromMember1")]
        public string GetTagNamesFromMember1([FromBody] TagModel model)
        {
            var d = model.tagName;
            var tag = string.IsNullOrEmpty(d) ? null : TagManager.GetRuntimeTagFromTagName(TagManager.FormatName(d).Substring(1));
            if (tag is null)
                return "";
            return TagHelper.GetNameFromTag(tag, model.member);
        }

        /// <summary>
        /// Route "getTagNamesFromMember" maps to this method. The raw name and properties count go
        /// to ArrTag without the FormatName step the other endpoints use.
        /// </summary>
        [HttpPost("getTagNamesFromMember")]
        public string[] GetTagPropertiesIndexes([FromBody] TagModel model)
        {
            var tagName = model.tagName;
            var propertiesCount = model.properties;

            return ArrTag(tagName, propertiesCount);
        }
    }
}
