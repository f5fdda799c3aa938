/*
 * Wraps a tag name for script code and resolves it through ViewerTagManager into ITagProperty
 * objects whose values are read and written. A wrapper is built from a string, by constructor or
 * by implicit conversion. A property suffix after the tag's short name can be parsed into
 * PropArrayNames, and that enum, cast to int, picks which property is fetched through a
 * "name;index" key. GetMember, GetIndex and GetProp derive new wrappers from the configured name.
 * The shared Default wrapper short-circuits these paths: reads give "?????", writes are ignored
 * and derivations return Default itself. A wrapper holding an ITagProperty reference reads and
 * writes through it directly.
 */
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Kernel.Helpers;
using Kernel.Messages;
using ServiceCommonTypes;
using ServiceCommonTypes.Tags;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Kernel.Tag
{
    /// <summary>
    /// ScriptTagWrapper
    /// </summary>
    /// <remarks>
    /// ScriptTagWrapper wraps a ScriptVar to help the use on script.
    /// </remarks>
    public class ScriptTagWrapper : ITypeString, IDisposable, ICloneable
    {
        /// <summary>
        /// Cached constant property for a quoted literal name. It is built on the first
        /// GetSubscribedProperty call and then reused.
        /// </summary>
        TagProperty tp;

        /// <summary>
        /// Singleton with IsDefault set, created by the static constructor and returned by Default
        /// and by every derivation from it.
        /// </summary>
        private static ScriptTagWrapper defaultWrapper;

        /// <summary>
        /// Property selector, cast to int as the index in the "name;index" lookup. It keeps the
        /// enum's zero value unless a parsed suffix sets it.
        /// </summary>
        PropArrayNames tagArrayProperty;

        /// <summary>
        /// Caches GetPropertyFromName results keyed by ConfiguredTag + member, including empty
        /// results, so a failed lookup is not repeated. Dispose sets it to null and GetMember
        /// recreates it.
        /// </summary>
        Dictionary<string, string> existingTags;

        bool isDefault = false;

        string conftag;

        string propType = "";

        /// <summary>
        /// Set only through the private constructor used by GetProp. When non-null it takes
        /// priority over name lookup in GetValue and in both Value accessors.
        /// </summary>
        ITagProperty tpReference = null;

        private bool IsDefault
        {
            get { return isDefault; }
            set { isDefault = value; }
        }

        public string ConfiguredTag
        {
            get { return conftag; }
            set
            {
                conftag = value;
            }
        }

        public static ScriptTagWrapper Default
        {
            get { return defaultWrapper; }
        }

        static ScriptTagWrapper()
        {
            defaultWrapper = new ScriptTagWrapper() { IsDefault = true };
        }

        /// <summary>
        /// Set the name of the tag
        /// </summary>
        /// <param name="name"></param>
        public void SetName(TagManager parent, string name)
        {
            //nothing needed
        }

        public TagManager GetParent()
        {
            return null;
        }

        public string StringType => "";

        public string AtomicName => conftag;

        public string _Name => conftag;

        /// <summary>
        /// Strips a trailing index group, so "Tank[1,2]" becomes "Tank".
        /// </summary>
        public string _NameWithoutIndexes => GetNameWithoutIndexes(_Name);

        public string _ParentName
        {
            get
            {
                // Cuts at the last '.' if it is past index 0, otherwise at the last '/'.
                // "/Area/Tank.Level" gives "/Area/Tank". A name with neither character passes a
                // length of -1 to Substring, which throws.
                return _Name.LastIndexOf('.') > 0 ? _Name.Substring(0, _Name.LastIndexOf('.')) : _Name.Substring(0, _Name.LastIndexOf('/'));
            }
        }

        public ScriptTagWrapper()
        {
            existingTags = new Dictionary<string, string>();
            propType = "";
            isDefault = false;
            enumerator = null;
        }

        /// <summary>
        /// Stores the name as given, with no expansion or suffix parsing, unlike the implicit
        /// conversion.
        /// </summary>
        public ScriptTagWrapper(string tag)
            : this()
        {
            ConfiguredTag = tag;
        }

        private ScriptTagWrapper(ITagProperty prop, string configuredTag)
            : this(configuredTag)
        {
            TpReference = prop;
        }

        /// <summary>
        /// Checks the TagProperty, and most importantly, sets the tagArrayProperty parameter.
        /// </summary>
        public void CheckTagProperty()
        {
            // Names without '/' are expanded by GetFullTagName, and the text after the last '/' of
            // the result is the short name. Whatever follows the short name in the configured
            // text, minus one leading dot, is parsed as PropArrayNames. If "Motor.Speed" expands
            // to a name ending in "/Motor", "Speed" is parsed. ConfiguredTag itself is not
            // changed, and a suffix that does not parse leaves tagArrayProperty as it was.
            var tempTagName = ConfiguredTag;

            string tagName = tempTagName;

            if (tempTagName != null && !tempTagName.Contains("/"))
                tagName = ViewerTagManager.GetFullTagName(tempTagName);

            if (tempTagName != null && tempTagName.Contains("."))
            {
                string shortName = tagName.Contains("/") ? tagName.Substring(tagName.LastIndexOf("/") + 1) : tagName;

                if (tempTagName.Contains(shortName))
                {
                    string propertyName = tempTagName.Substring(tempTagName.IndexOf(shortName) + shortName.Length);

                    if (propertyName.StartsWith("."))
                        propertyName = propertyName.Substring(1);

                    PropArrayNames propName;

                    if (!string.IsNullOrEmpty(propertyName) && Enum.TryParse<PropArrayNames>(propertyName, out propName))
                    {
                        tagArrayProperty = propName;
                    }
                }
            }
        }

        public string PropType
        {
            get
            {
                return propType;
            }

            set
            {
                propType = value;
            }
        }

        private ITagProperty TpReference
        {
            get { return tpReference; }
            set { tpReference = value; }
        }

        private IEnumerator<AbstractTypeString> enumerator;

        private IEnumerator<AbstractTypeString> Enumerator
        {
            get { return enumerator; }
        }

        public void UpdateInternalTagReference()
        {
        }

        #region operators

        public static implicit operator ScriptTagWrapper(string tagName)
        {
            string tempTagName = tagName;

            // Names holding '/' or starting or ending with a quote are kept verbatim, so quoted
            // literals reach the literal branch of GetSubscribedProperty unexpanded. Here the
            // wrapper stores the expanded name, while the suffix is read from the original string.
            if (tagName != null && !tagName.Contains("/") && !tagName.StartsWith("\"") && !tagName.EndsWith("\""))
            {
                tempTagName = ViewerTagManager.GetFullTagName(tagName);
            }

            var wrapper = new ScriptTagWrapper(tempTagName);

            if (tagName != null && tagName.Contains("."))
            {
                string shortName = tempTagName.Contains("/") ? tempTagName.Substring(tempTagName.LastIndexOf("/") + 1) : tempTagName;

                if (tagName.Contains(shortName))
                {
                    string tagArray = tagName.Substring(tagName.IndexOf(shortName) + shortName.Length);

                    if (tagArray.StartsWith("."))
                        tagArray = tagArray.Substring(1);

                    PropArrayNames propName;

                    if (!string.IsNullOrEmpty(tagArray) && Enum.TryParse<PropArrayNames>(tagArray, out propName))
                    {
                        wrapper.tagArrayProperty = propName;
                    }
                }
            }

            return wrapper;
        }

        #endregion

        #region methods

        /// <summary>
        /// Returns another ScriptTagWrapper that is a subtag of the current tag.
        /// </summary>
        /// <param name="member"></param>
        /// <returns></returns>
        public ScriptTagWrapper GetMember(string member)
        {
            if (IsDefault)
                return defaultWrapper;

            string name;

            if (existingTags == null)
                existingTags = new Dictionary<string, string>();

            // The member is appended with no separator, so the caller supplies it with its own
            // punctuation, for example ".Level".
            if (!existingTags.TryGetValue(ConfiguredTag + member, out name))
            {
                name = ViewerTagManager.GetPropertyFromName(ConfiguredTag + member);
                existingTags.Add(ConfiguredTag + member, name);
            }

            // With no resolved name, a plain wrapper on the concatenated name is returned.
            // Otherwise the wrapper holds the resolved property but keeps the concatenated text as
            // its ConfiguredTag.
            if (string.IsNullOrEmpty(name))
                return new ScriptTagWrapper(ConfiguredTag + member);

            return new ScriptTagWrapper(ViewerTagManager.GetTagProperty(ServiceCommonTypes.Tags.TagKey.FormatTagName(name), true), ConfiguredTag + member);
        }

        /// <summary>
        /// Returns another ScriptTagWrapper that is an array of the current tag.
        /// </summary>
        /// <param name="indexes"></param>
        /// <returns></returns>
        public ScriptTagWrapper GetIndex(params int[] indexes)
        {
            string tagName;
            if (IsDefault)
                return defaultWrapper;

            tagName = ConfiguredTag;

            // Builds at most three dimensions: "Arr" with (1,2) gives "Arr[1,2]". Other counts
            // leave the name unindexed. The new wrapper does not inherit PropType or
            // tagArrayProperty.
            switch (indexes.Length)
            {
                case 1:
                    tagName += "[" + indexes[0].ToString() + "]";
                    break;
                case 2:
                    tagName += "[" + indexes[0].ToString() + "," + indexes[1].ToString() + "]";
                    break;
                case 3:
                    tagName += "[" + indexes[0].ToString() + "," + indexes[1].ToString() + "," + indexes[2].ToString() + "]";
                    break;
            }

            return new ScriptTagWrapper(tagName);
        }

        /// <summary>
        /// Read the value of the given tag.
        /// </summary>
        /// <returns></returns>
        public ScriptVar GetValue()
        {
            if (IsDefault)
                return "?????";

            // For backward compatibility
            if (TpReference != null)
                return TpReference.ValueScript;

            else if (string.IsNullOrEmpty(ConfiguredTag))
            {
                // Unlike Value, this case logs a warning and yields a null string instead of the
                // fallback text.
                RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.Graphics, StringTable.ScriptTagWrapper_OldDllVersion);
                return (string)null;
            }

            // Like Value, a null property gives the fallback text.
            ITagProperty proplist = GetSubscribedProperty((int)tagArrayProperty);

            if (proplist == null)
                return "?????";

            return proplist.ValueScript;
        }

        public ScriptVar Value
        {
            get
            {
                if (IsDefault)
                    return "?????";

                if (TpReference != null)
                    return TpReference.ValueScript;

                if (string.IsNullOrEmpty(ConfiguredTag))
                    return "?????";

                ITagProperty proplist = GetSubscribedProperty((int)tagArrayProperty);

                if (proplist == null)
                    return "?????";

                if (string.IsNullOrEmpty(PropType))
                    return proplist.ValueScript;

                // Matching ignores case, so "float" returns ValueReal. An unknown type falls back
                // to ValueScript.
                switch (PropType.ToUpper())
                {
                    case "INTEGER": return proplist.ValueInt;
                    case "FLOAT": return proplist.ValueReal;
                    case "BOOLEAN": return proplist.ValueBool;
                    case "STRING": return proplist.ValueString;
                    case "DATETIME": return proplist.ValueDateTime;
                    default: return proplist.ValueScript;
                }
            }
            // Writes always go through ValueScript whatever PropType says. Default, empty-name and
            // unresolved cases drop the value silently.
            set
            {
                if (IsDefault)
                    return;

                // For backward compatibility
                if (TpReference != null)
                {
                    TpReference.ValueScript = value;
                    return;
                }

                if (string.IsNullOrEmpty(ConfiguredTag))
                    return;

                ITagProperty proplist = GetSubscribedProperty((int)tagArrayProperty);

                if (proplist != null)
                    proplist.ValueScript = value;
            }
        }

        /// <summary>
        /// Gets the property to subscribe to.
        /// By default, the Value property is returned. 
        /// </summary>
        /// <returns></returns>
        public ITagProperty GetSubscribedProperty()
        {
            return GetSubscribedProperty((int)tagArrayProperty);
        }

        /// <summary>
        /// Gets the selected property to subscribe to.
        /// </summary>
        /// <returns></returns>
        public ITagProperty GetSubscribedProperty(int propIndex)
        {
            // The checks run in order: Default gives null, an empty name gives TpReference
            // (possibly null), a quoted name gives the cached literal, and anything else is looked
            // up as "name;index". "Tank" with index 2 queries "Tank;2".
            if (IsDefault)
                return null;

            string tagName = null;

            if (string.IsNullOrEmpty(ConfiguredTag))
                return TpReference;
            else if (ConfiguredTag.Length > 1 && ConfiguredTag.StartsWith("\"") && ConfiguredTag.EndsWith("\""))
            {
                // Built once and then returned for any later propIndex. The quotes are stripped,
                // so "\"abc\"" yields the value abc. A lone quote character fails the Length > 1
                // test and is looked up as a tag name.
                if (tp == null)
                {
                    tp = new TagProperty((object)propIndex);
                    tp.SetType(EnumTagType.String);
                    tp.Value = ConfiguredTag.Substring(1, ConfiguredTag.Length - 2);
                }

                return tp;
            }
            else
                tagName = ConfiguredTag;

            // The trimmed copy is used only for the test. A '@' past the first character marks a
            // screen tag name, which is mapped back to a tag name.
            if (tagName.Trim().LastIndexOf('@') > 0)
                tagName = ViewerTagManager.GetTagNameFromScreenTagName(tagName);

            if (string.IsNullOrEmpty(tagName))
                return null;

            return ViewerTagManager.GetTagProperty(tagName + ";" + propIndex.ToString(), true);
        }

        /// <summary>
        /// Returns the dynamic properties of the tags.
        /// </summary>
        /// <param name="prop"></param>
        /// <returns></returns>
        public ScriptTagWrapper GetProp(int prop)
        {
            // Follows the same screen-name mapping as GetSubscribedProperty but with an explicit
            // index. An empty configured name is not rejected, so the key becomes ";" plus the
            // number.
            if (IsDefault)
                return defaultWrapper;

            // Get the tag name.
            string tagName = ConfiguredTag;

            if (!string.IsNullOrEmpty(tagName) && tagName.Trim().LastIndexOf('@') > 0)
            {
                tagName = ViewerTagManager.GetTagNameFromScreenTagName(tagName);

                if (string.IsNullOrEmpty(tagName))
                    return null;
            }

            ITagProperty tp = ViewerTagManager.GetTagProperty(tagName + ";" + prop.ToString(), true);

            // The result carries the property as its reference, so its Value reads and writes that
            // property directly, while it keeps this wrapper's name.
            if (tp != null)
                return new ScriptTagWrapper(tp, ConfiguredTag);

            return null;
        }

        /// <summary>
        /// Get a tag name without index.
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        private string GetNameWithoutIndexes(string c)
        {
            // Only a name ending in ']' is cut, at its last '[': "A[1].B[2]" gives "A[1].B".
            if (c.Length > 0 && c.LastIndexOf(']') == c.Length - 1)
                return c.Substring(0, c.LastIndexOf('['));
            else
                return c;
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            // Clearing only drops cached lookups. GetMember rebuilds the dictionary, so the
            // wrapper stays usable after disposal.
            if (existingTags == null)
                return;

            existingTags.Clear();
            existingTags = null;
        }

        #endregion

        #region ICloneable Members

        public object Clone()
        {
            // Returns null rather than a copy.
            return null;
        }

        #endregion
    }
}
