/*
 * These are HTTP POST endpoints on the tag controller that turn tag and member names into property
 * references and look up a graphics document's first screen tag. GetTagsNamesFromMember sends each
 * tag with its JSON property list to GetMemberProperties, which resolves the runtime tag and
 * returns "name;index" strings. It then groups these strings under caller-supplied keys and
 * returns them as JSON. GetScrenTagDefault opens a document under the graphics folder and returns
 * the first screen-tag key.
 */
using Kernel.Helpers;
using Kernel.Tag;
using Microsoft.AspNetCore.Mvc;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using WebAppServerApi.Helpers;
using WebAppServerApi.Models;


namespace WebAppServerApi.Controllers
{
    public partial class TagController : ControllerBase
    {
        private string[]? GetMemberProperties(string _tagName, string _memberPropety)
        {
            // The property list arrives as a JSON string and is parsed into individual keys.
            string[] keys = JsonHelper.ConvertToStringArray(_memberPropety);
            // The formatted name has its first character dropped before the runtime lookup.
            _tagName = TagManager.FormatName(_tagName).Substring(1);
            ITypeString? tag = TagManager.GetRuntimeTagFromTagName(_tagName);
            string[]? properties = null;

            // Returns null if the tag is not found or is not an ITag.
            if (tag != null)
            {
                if (tag is ITag runtimeTag)
                {
                    string tagName = runtimeTag.Name.ValueString;
                    properties = new string[keys.Length];

                    for (int index = 0; index < keys.Length; index++)
                    {
                        string key = keys[index];
                        // Keys are upper-cased before the index lookup, e.g. "value" is looked up
                        // as "VALUE".
                        int pIndex = runtimeTag.GetPropertyIndex(key.ToUpper());

                        properties[index] = tagName + (";") + pIndex;
                    }
                }
            }
            return properties;
        }

        [HttpPost("getTagsNamesFromMember")]
        public string GetTagsNamesFromMember([FromBody] TagModel model)
        {
            string[] tags = model.tagsName;
            string[] _properties = model.propertiesArray;
            string[] keys = model.keys;
            Dictionary<string, List<string>> tagsArray = new();

            // If the three arrays differ in length, nothing is processed and the result serialises
            // an empty dictionary.
            if (tags.Length == _properties.Length && tags.Length == keys.Length)
            {
                for (int index = 0; index < tags.Length; index++)
                {
                    string key = keys[index];
                    string member = tags[index];

                    string[]? propertiesArray = GetMemberProperties(member, _properties[index]);

                    if (propertiesArray != null)
                    {
                        // Repeated keys append to the existing list rather than replacing it.
                        if (tagsArray.ContainsKey(key))
                        {
                            tagsArray[key].AddRange(propertiesArray.ToList());
                        }
                        else
                        {
                            tagsArray.Add(key, propertiesArray.ToList());
                        }

                    }
                }
            }

            return JsonHelper.ConvertToJsonString(tagsArray);
        }

        [HttpPost("getScrenTagDefault")]
        public string? GetScrenTagDefault([FromBody] TagModel model)
        {
            string? screenName = null;
            string? screen;
            string docName = model.docName;

            if (string.IsNullOrEmpty(docName))
            {
                return null;
            }

            string path = Path.Combine(Paths.GraphicsPath, docName);
            // The separator is appended so that a sibling folder sharing the prefix, such as
            // "GraphicsX", fails the check.
            string root = Path.TrimEndingDirectorySeparator(Path.GetFullPath(Paths.GraphicsPath)) + Path.DirectorySeparatorChar;
            if (!Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }
            Graphics.GEditor editor = new();
            if (editor.CreateDocument(path) is Graphics.GDocument doc)
            {
                // A docName containing '/' is compared with the full document name, with
                // backslashes turned into '/'; otherwise it is compared with the short name.
                screen = docName.Contains('/') ? doc.FullNameDocument.Replace(@"\", "/") : doc.Name;

                if (screen == docName)
                {
                    // Takes the first entry's key, or the key type's default if the dictionary is
                    // empty.
                    screenName = doc.ScreenTags.Dic.ElementAtOrDefault(0).Key;
                }
            }
            else
            {
                return null;
            }

            return screenName;
        }
    }
}
