/*
 * Gives scripts a handle on a tag, held as a configured name string and resolved through
 * ViewerTagManager when a value is read or written. Wrappers are made from strings through the
 * constructors or the implicit conversion, which also parses a trailing property name into
 * PropArrayNames. GetMember, GetIndex and GetProp derive new wrappers from an existing one. Value
 * and GetValue then read or write through either a directly held inner property or the property
 * found by GetSubscribedProperty. A shared default wrapper short-circuits these calls with
 * placeholder results.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ConfigSuite.ProjectSettings;
using ConfigSuite.Internationalization;

using Kernel.Helpers;
using Kernel.Messages;

using ServiceCommonTypes.Tags;

namespace Kernel.Tag
{
    /// <summary>
    /// Subset of functionality exposed to scripts related to tags and properties.
    /// </summary>
    public class ScriptTagWrapper : ITypeString, IDisposable, ICloneable
    {
        /// <summary>
        /// Single placeholder instance built in the static constructor; it is the only one whose
        /// isDefault flag is set in the shown code.
        /// </summary>
        static ScriptTagWrapper defaultWrapper;

        /// <summary>
        /// Cached property for quoted literal tags, created on the first GetSubscribedProperty call
        /// and reused afterwards, whatever index later calls pass.
        /// </summary>
        private TagProperty literalProperty;

        /// <summary>
        /// True only for the shared default wrapper; every derive, read and write method checks it
        /// first.
        /// </summary>
        private bool isDefault;
        private string configuredTag;
        private string propTypeValue;

        /// <summary>
        /// Property selector used by GetValue, Value and GetSubscribedProperty(); it keeps the
        /// enum's default value until CheckTagProperty or the implicit conversion parses a property
        /// suffix.
        /// </summary>
        PropArrayNames propertyName;

        /// <summary>
        /// Maps ConfiguredTag plus member text to the property name that ViewerTagManager returned,
        /// so each member is looked up only once per wrapper.
        /// </summary>
        Dictionary<string, string> memberCache;

        private bool IsDefaultWrapper()
        {
           return this.isDefault;
        }

        private void SetDefaultWrapper(bool value)
        {
            this.isDefault = value;
        }

        public string ConfiguredTag
        {

            get
            {
                return this.configuredTag;
            }
            set
            {
               this.configuredTag = value;
            }
        }
        /// <summary>
        /// Get the shared placeholder wrapper, which is not bound to any tag.
        /// </summary>
        public static ScriptTagWrapper Default
        {
            get { return defaultWrapper; }
        }

        public void SetName(TagManager parent, string name)
        {

        }

        public TagManager GetParent()
        {
            return null;
        }

        public string StringType
        {
            get
            {
                return "";
            }

        }

        /// <summary>
        /// Parses the part of ConfiguredTag after the tag's own name into propertyName, leaving
        /// ConfiguredTag itself unchanged. Unlike the implicit conversion, it resolves names even
        /// when they are quoted.
        /// </summary>
        public void CheckTagProperty()
        {

            string tag = ConfiguredTag;
            string infT = tag;

            PropArrayNames paorig;

            // A name without '/' is expanded to its full path only to find the last path segment;
            // the result is used for nothing else.
            if (tag != null && !tag.Contains("/"))
            {
                infT = ViewerTagManager.GetFullTagName(tag);
            }

            // Names without a '.' carry no property suffix, so propertyName stays as it is.
            if (tag == null || !tag.Contains("."))
            {
                return;
            }

            string prefNameTag;
            if (infT.Contains("/"))
            {
                prefNameTag = infT.Substring(infT.LastIndexOf("/") + 1);
            }
            else
            {
                prefNameTag = infT;
            }

            // Example: if ConfiguredTag is "Pump.Speed" and the full name ends in "Pump", the text
            // after "Pump" is ".Speed". That becomes "Speed" and is kept only if PropArrayNames
            // has such a member.
            if (!tag.Contains(prefNameTag))
            {
                return;
            }

            string propType = tag.Substring(tag.IndexOf(prefNameTag) + prefNameTag.Length);
            if (propType.StartsWith("."))
            {
                propType = propType.Substring(1);
            }

            if (!string.IsNullOrEmpty(propType))
            {
                // TryParse failure is silent; propertyName keeps its previous value.
                if (Enum.TryParse(propType, out paorig))
                {
                    this.propertyName = paorig;
                }
            }
        }

        /// <summary>
        /// Get the type used to read the value of the tag: INTEGER, FLOAT, BOOLEAN, STRING, DATETIME, or blank.
        /// </summary>
        public string PropType
        {
            get
            {
                return this.propTypeValue;
            }
            set
            {
               this.propTypeValue = value;
            }
        }
        /// <summary>
        /// Get the full tag name of the underlying tag.
        /// </summary>
        public string AtomicName
        {
            get { return ConfiguredTag; }

        }

        /// <summary>
        /// Get the full tag name of the underlying tag.
        /// </summary>
        public string _Name
        {
            get { return this.ConfiguredTag; }
        }

        /// <summary>
        /// Get the full tag name of the underlying tag, without any indexes.
        /// </summary>
        public string _NameWithoutIndexes
        {
            get
            {
                return this.RemoveIndexes(this._Name);
            }
        }
        /// <summary>
        /// Get the full tag name of the underlying tag, without the property or indexes.
        /// </summary>
        public string _ParentName
        {
            get
            {
                string tag = this._Name;
                // With no '.' (or one at index 0), the parent is everything before the last '/';
                // otherwise everything before the last '.'.
                if (tag.LastIndexOf('.') <= 0)
                {
                    return tag.Substring(0, tag.LastIndexOf('/'));
                }
                else
                {
                    return tag.Substring(0, tag.LastIndexOf('.'));
                }
            }
        }
        /// <summary>
        /// Create a new, empty tag wrapper.
        /// </summary>
        public ScriptTagWrapper()
        {
            // memberCache is created here and recreated lazily by GetMember after Dispose has set
            // it to null.
            memberCache = new Dictionary<string, string>();
            this.propTypeValue = "";
            this.typeEnumerator = null;
            this.SetDefaultWrapper(false);
        }
        /// <summary>
        /// Create a ScriptTagWrapper with a given tag.
        /// </summary>
        /// <param name="tag"></param>
        public ScriptTagWrapper(string tag)
            : this()
        {
            ConfiguredTag = tag;
        }
        /// <summary>
        /// Create a ScriptTagWrapper from an existing ITagProperty.
        /// </summary>
        /// <param name="prop"></param>
        private ScriptTagWrapper(ITagProperty prop, string configuredTag)
            : this(configuredTag)
        {
            this.SetInnerProperty(prop);
        }

        /// <summary>
        /// Get the underlying tag property this wrapper contains.
        /// </summary>
        /// <returns></returns>
        private ITagProperty GetInnerProperty()
        {
            return this.innerProperty;
        }

        private void SetInnerProperty(ITagProperty value)
        {
            this.innerProperty = value;
        }

        /// <summary>
        /// When set, this property takes precedence over ConfiguredTag for reads in GetValue and
        /// Value.
        /// </summary>
        private ITagProperty innerProperty;

        private IEnumerator<AbstractTypeString> typeEnumerator;

        private IEnumerator<AbstractTypeString> GetTypeEnumerator()
        {
            return this.typeEnumerator;
        }

        /// <summary>
        /// Force an update of the underlying tag wrapper based on the configured tag.
        /// </summary>
        public void UpdateInternalTagReference()
        {
        }

        /// <summary>
        /// Get the ScriptTagWrapper attached to the underlying tag found from the given string.
        /// </summary>
        /// <param name="tagName"></param>
        /// <returns></returns>
        public static implicit operator ScriptTagWrapper(string tagName)
        {
            ScriptTagWrapper ww;

            string tag = tagName;

            // Quoted strings are kept as written, so GetSubscribedProperty can later treat them as
            // literal values.
            if (tagName != null && !tagName.Contains("/") && !tagName.StartsWith("\"") && !tagName.EndsWith("\""))
                tag = ViewerTagManager.GetFullTagName(tagName);

            ww = new ScriptTagWrapper(tag);

            // The property suffix is searched in the text the caller gave; the last path segment
            // of the expanded name marks where the tag name ends.
            if (tagName == null || !tagName.Contains("."))
                return ww;

            string prefNameTag;
            if (tag.Contains("/"))
                prefNameTag = tag.Substring(tag.LastIndexOf("/") + 1);
            else
                prefNameTag = tag;

            if (!tagName.Contains(prefNameTag))
                return ww;

            string propName = tagName.Substring(tagName.IndexOf(prefNameTag) + prefNameTag.Length);
            if (propName.StartsWith("."))
                propName = propName.Substring(1);

            if (!string.IsNullOrEmpty(propName))
            {
                if (Enum.TryParse(propName, out PropArrayNames gpc))
                {
                    ww.propertyName = gpc;
                }
            }
            return ww;
        }

        /// <summary>
        /// Get a ScriptTagWrapper representing the specified member.
        /// </summary>
        /// <param name="member"></param>
        /// <returns></returns>
        public ScriptTagWrapper GetMember(string member)
        {
            string coiu;
            if (this.IsDefaultWrapper())
            {
                return ScriptTagWrapper.defaultWrapper;
            }
            if (memberCache == null)
            {
                memberCache = new Dictionary<string, string>();
            }

            // An empty or null lookup result is cached too, so a missing member does not trigger
            // repeated ViewerTagManager lookups.
            if (memberCache.TryGetValue(this.ConfiguredTag + member, out coiu) == false)
            {
                coiu = ViewerTagManager.GetPropertyFromName(this.ConfiguredTag + member);
                memberCache.Add(this.ConfiguredTag+ member, coiu);
            }
            // With no property name found, the result is a plain name wrapper that resolves later
            // through GetSubscribedProperty; otherwise it wraps the found property directly.
            if (string.IsNullOrEmpty(coiu))
            {
                return new ScriptTagWrapper(this.ConfiguredTag + member);
            }
            return new ScriptTagWrapper(ViewerTagManager.GetTagProperty(TagKey.FormatTagName(coiu), true),this.ConfiguredTag + member);
        }

        /// <summary>
        /// Builds an indexed name. For example, indexes 2 and 5 on "Area/Pump" give
        /// "Area/Pump[2,5]". An empty call or more than three indexes returns a new wrapper on the
        /// unchanged name.
        /// </summary>
        public ScriptTagWrapper GetIndex(params int[] indexes)
        {
            if (this.IsDefaultWrapper())
            {
                return ScriptTagWrapper.defaultWrapper;
            }
            string sST;
            switch (indexes.Length)
            {
                case 1:
                    sST = ConfiguredTag + "[" + indexes[0] + "]";
                    break;
                case 2:
                    sST =ConfiguredTag + "[" + indexes[0] + "," + indexes[1] + "]";
                    break;
                case 3:
                    sST =ConfiguredTag + "[" + indexes[0] + "," + indexes[1] + "," + indexes[2]+ "]";
                    break;
                default:
                    sST = ConfiguredTag;
                    break;
            }
            return new ScriptTagWrapper(sST);
        }



        /// <summary>
        /// Get the value of the underlying tag for this wrapper as a ScriptVar.
        /// </summary>
        /// <returns>A ScriptVar containing the value of the underlying tag. For the default wrapper, it returns "?????".</returns>
        public ScriptVar GetValue()
        {
            if (this.IsDefaultWrapper())
            {
                return "?????";
            }
            if (this.GetInnerProperty() == null)
            {
                // if configured tag is not null, try to retrieve value of tag, 
                if (!String.IsNullOrEmpty(this.ConfiguredTag))
                {
                    ITagProperty sp = this.GetSubscribedProperty((int)this.propertyName);
                    if (sp == null)
                    {
                        // Same placeholder text as the default wrapper, so scripts see one marker
                        // for any unresolved tag.
                        return "?????";
                    }
                    return sp.ValueScript;
                }
                else
                {

                    RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Warning, RuntimeSource.Graphics, StringTable.ScriptTagWrapper_OldDllVersion);
                    return (ScriptVar)(string)null;
                }
            }
            else
                return this.GetInnerProperty().ValueScript;
        }

        /// <summary>
        /// Get or set the value of the underlying tag.
        /// </summary>
        public ScriptVar Value
        {
            get
            {
                if (this.IsDefaultWrapper())
                {
                    return "?????";
                }
                if (this.GetInnerProperty() != null)
                {
                    return this.GetInnerProperty().ValueScript;
                }
                if (!string.IsNullOrEmpty(this.ConfiguredTag))
                {
                    ITagProperty ip = this.GetSubscribedProperty((int)this.propertyName);
                    if (ip == null)
                    {
                        return "?????";
                    }
                    if (string.IsNullOrEmpty(PropType))
                    {
                        return ip.ValueScript;
                    }
                    string propType = PropType.ToUpper();
                    switch (propType)
                    {
                        case "INTEGER":
                            return ip.ValueInt;
                        case "FLOAT":
                            return ip.ValueReal;
                        case "BOOLEAN":
                            return ip.ValueBool;
                        case "STRING":
                            return ip.ValueString;
                        case "DATETIME":
                            return ip.ValueDateTime;
                    }
                    return ip.ValueScript;
                }

                return "?????";
            }
            // Writes go to the inner property and, when a name is configured, also to the
            // subscribed property at the inner property's Index; writes to the default wrapper are
            // ignored.
            set
            {
                if (this.IsDefaultWrapper())
                {
                        return;
                }
                if (this.GetInnerProperty() != null)
                {
                    this.GetInnerProperty().ValueScript = value;
                }
                if (!string.IsNullOrEmpty(this.ConfiguredTag))
                {
                    if (this.GetInnerProperty() != null)
                    {
                        this.GetSubscribedProperty((int)this.GetInnerProperty().Index).ValueScript = value;
                    }
                    else
                    {
                        // Without an inner property, the write goes through propertyName and is
                        // dropped silently if the tag cannot be resolved.
                        ITagProperty pr = this.GetSubscribedProperty((int)this.propertyName);
                        if (pr != null)
                        {
                            pr.ValueScript = value;
                        }
                    }
                }
                return;
            }
        }
        /// <summary>
        /// Get the tag property selected by the property name of this wrapper.
        /// </summary>
        /// <returns></returns>
        public ITagProperty GetSubscribedProperty()
        {
            return this.GetSubscribedProperty((int)this.propertyName);

        }

        /// <summary>
        /// Get the actual tag property of the underlying tag used in this wrapper.
        /// </summary>
        /// <param name="propIndex"></param>
        /// <returns></returns>
        public ITagProperty GetSubscribedProperty(int propIndex)
        {
            if (this.IsDefaultWrapper())
            {
                return null;
            }
            string tag;
            if (string.IsNullOrEmpty(ConfiguredTag))
            {
                return GetInnerProperty();
            }
        else if (ConfiguredTag.Length > 1 && (ConfiguredTag.StartsWith("\"") && ConfiguredTag.EndsWith("\"")))
        {
            if (this.literalProperty == null)
            {
                this.literalProperty = new TagProperty((object)propIndex);
                this.literalProperty.SetType(EnumTagType.String);


                // SCRIPT TAG PROPERTY
                literalProperty.Value = ConfiguredTag.Substring(1, ConfiguredTag.Length - 2);
            }

            return this.literalProperty;
        }
        else if (ConfiguredTag.Trim().LastIndexOf('@') > 0)
            {
                tag = ViewerTagManager.GetTagNameFromScreenTagName(ConfiguredTag);
                // An unknown screen tag name returns null, and callers such as Value treat that as
                // unresolved.
                if (string.IsNullOrEmpty(tag))
                {
                    return null;
                }
            }
            else
            {
                tag = ConfiguredTag;
            }

            return ViewerTagManager.GetTagProperty(tag + ";" + propIndex, true);
        }

        /// <summary>
        /// Get a ScriptTagWrapper representing the specified property index of the tag.
        /// </summary>
        /// <param name="prop"></param>
        /// <returns></returns>
        public ScriptTagWrapper GetProp(int prop)
        {
            if (this.IsDefaultWrapper())
            {
                return ScriptTagWrapper.defaultWrapper;
            }
            string tag;
            if (!string.IsNullOrEmpty(ConfiguredTag) && ConfiguredTag.Trim().LastIndexOf('@') >0)
            {
                tag = ViewerTagManager.GetTagNameFromScreenTagName(ConfiguredTag);
                if (string.IsNullOrEmpty(tag))
                {
                    return null;
                }
            }
            else
            {
                tag = ConfiguredTag;
            }

            ITagProperty itp = ViewerTagManager.GetTagProperty(tag + ";" + prop, true);
            if (itp == null)
                return null;
            return new ScriptTagWrapper(itp, ConfiguredTag);
        }

        /// <summary>
        /// Only strips a bracket group at the very end of the name; brackets followed by more text
        /// are left in place.
        /// </summary>
        private string RemoveIndexes(string name)
        {
            if (name.LastIndexOf(']') != name.Length - 1)
            {
                return name;
            }
            return name.Substring(0, name.LastIndexOf('['));
        }

        /// <summary>
        /// Dispose of the contents of this wrapper.
        /// </summary>
        public void Dispose()
        {
            if (this.memberCache != null)
            {
                this.memberCache.Clear();
                this.memberCache = null;
            }
        }

        /// <summary>
        /// Clone this wrapper.
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            return (object)null;
        }

        /// <summary>
        /// The object initializer runs after the parameterless constructor, overriding its
        /// SetDefaultWrapper(false) call so this instance alone is marked as default.
        /// </summary>
        static ScriptTagWrapper()
        {
            ScriptTagWrapper.defaultWrapper = new ScriptTagWrapper()
            {
                isDefault = true
            };
        }
    }
}
