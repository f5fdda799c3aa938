/*
 * Holds shared tag types for a WCF service. TagChangedCallback receives tag-state updates and
 * reload requests from the service and passes them on to delegates registered on the client.
 * TagKey normalises tag names and property indexes for lookups. Two data contracts describe
 * tag-picker items and tag filters. Names go through FormatTagName, which keeps only the text
 * after the last backslash or slash, removes spaces and uppercases, so keys built from manager
 * paths or viewer strings compare alike.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Runtime.Serialization;


namespace ServiceCommonTypes.Tags
{
    #region Callback to retrieve tags changes from a domain
    /// <summary>
    /// ConcurrencyMode.Multiple lets the service deliver callbacks on several threads at once,
    /// which is why the fire methods read the handler field into a local before testing it.
    /// </summary>
    [CallbackBehavior(ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class TagChangedCallback : ITagChangedCallback
    {

        private TagChangedCallbackHandler TagHandler;

        public void RegisterOnTagChangedCallback(TagChangedCallbackHandler handler)
        {
            // Removing first means registering the same delegate (same method and target) twice
            // leaves a single copy, so handlers are not raised twice.
            UnregisterOnTagChangedCallback(handler);
            TagHandler += handler;
        }

        public void UnregisterOnTagChangedCallback(TagChangedCallbackHandler handler)
        {

            if (TagHandler != null)
            {
                Delegate[] d = TagHandler.GetInvocationList();
                int i = 0;

                for (; i < d.Length; i++)
                {
                    // Entries are matched by method only; for each match, handler is subtracted
                    // once, which removes the last invocation entry equal to it (same method and
                    // target) and changes nothing if none is equal.
                    if (d[i].Method == handler.Method)
                    {
                        TagHandler -= handler;
                    }
                }
            }
        }

        private void fireTagChanged(StateInfoWithTypeServer e)
        {
            // The local copy keeps the invocation list fixed even if another thread unregisters
            // between the null check and the call.
            TagChangedCallbackHandler handler = TagHandler;
            if (handler != null)
                handler(e);
        }

        public void UpdateChangedTags(StateInfoWithTypeServer stateInfo)
        {
            // A null state is dropped rather than passed to handlers.
            if (stateInfo == null)
                return;

            fireTagChanged(stateInfo);
        }


        #region Callback to reload changed tags of a manager

        private ReloadChangedTagsCallbackHandler ReloadTagsHandler;

        private void fire(string managerPath, string tagName)
        {
            ReloadChangedTagsCallbackHandler handler = ReloadTagsHandler;
            if (handler != null)
                handler(managerPath, tagName);
        }


        public void RegisterOnReloadChangedTagsCallback(ReloadChangedTagsCallbackHandler handler)
        {
            // Same remove-then-add as RegisterOnTagChangedCallback, so repeated registration keeps
            // one copy.
            UnregisterOnReloadChangedTagsCallback(handler);
            ReloadTagsHandler += handler;
        }

        public void UnregisterOnReloadChangedTagsCallback(ReloadChangedTagsCallbackHandler handler)
        {
            if (ReloadTagsHandler != null)
            {
                Delegate[] d = ReloadTagsHandler.GetInvocationList();
                int i = 0;

                for (; i < d.Length; i++)
                {
                    if (d[i].Method == handler.Method)
                    {
                        ReloadTagsHandler -= handler;
                    }
                }
            }
        }

        public void ReloadChangedTags(string managerPath, string tagName)
        {
            // Calls without a manager path are dropped; tagName is passed on as is and may be null
            // or empty.
            if (string.IsNullOrEmpty(managerPath))
                return;

            fire(managerPath, tagName);
        }

        #endregion
    }
    #endregion

    public class TagKey : IEquatable<TagKey>
    {
        public string Name { get; private set; }
        public byte PropertyIndex { get; private set; }

        public TagKey(string propertyName)
        {
            // A "NAME;INDEX" string is uppercased and split at ';': "Mgr\Tank 1;2" gives Name
            // "TANK1" and index 2. The index must parse as a byte, so "x;300" throws
            // OverflowException and "x;a" FormatException; text after a second ';' is ignored. A
            // null string throws.
            if (propertyName.Contains(";"))
            {
                string[] split = propertyName.ToUpper().Split(';');

                Name = FormatTagName(split[0]);
                PropertyIndex = byte.Parse(split[1]);
            }
            else
            {
                Name = FormatTagName(propertyName);
                PropertyIndex = 0;
            }
        }

        public TagKey(string name, byte index)
        {
            Name = FormatTagName(name);
            PropertyIndex = index;
        }

        /// <summary>
        /// Key of a changed value: its Key is the tag name (or a TagKey's "NAME;INDEX", as a viewer sends it), its
        /// PropertyIndex the property.
        /// </summary>
        public TagKey(ChangedItem item) : this(item.Key.Split(';')[0], item.PropertyIndex)
        {
        }

        /// <summary>
        /// Unlike the ChangedItem overload, the key is passed whole to FormatTagName, so any ';'
        /// part stays in Name.
        /// </summary>
        public TagKey(ChangedItemWithTypeServer item) : this(item.Key, item.PropertyIndex)
        {
        }

        public TagKey(ChangedItemDownload item) : this(item.Key, item.PropertyIndex)
        {
        }

        /// <summary>
        /// Name without the reference into the object: the part before the first member ('.') or
        /// index ('[') reference, e.g. "VECTOR.1" gives "VECTOR".
        /// </summary>
        public string GetNameWithoutObjectReference()
        {
            int end = Name.IndexOfAny(new[] { '.', '[' });
            return end < 0 ? Name : Name.Substring(0, end);
        }

        public static string FormatTagName(string name)
        {
            // Example: "Plant/Mgr\Tank A" becomes "TANKA". If normalising leaves nothing, as for
            // "Mgr\" or "   ", the original input is returned unchanged instead of an empty name.
            string formatedName = FormatTagNameNormalCase(name);

            if (string.IsNullOrEmpty(formatedName))
                return name;

            return formatedName.ToUpper();
        }

        public static string FormatTagNameNormalCase(string name)
        {
            if (string.IsNullOrEmpty(name))
                return name;

            // Each pass keeps only the text after the last backslash, or failing that after the
            // last slash, and repeats until neither is left, so mixed separators work: "A\B/C"
            // gives "B/C" then "C". A trailing separator leaves an empty string, which ends the
            // loop.
            while (!string.IsNullOrEmpty(name))
            {
                if (name.Contains("\\"))
                {
                    string[] split = name.Split('\\');
                    name = split[split.Length - 1];
                    continue;
                }

                if (name.Contains("/"))
                {
                    string[] split = name.Split('/');
                    name = split[split.Length - 1];
                    continue;
                }
                break;
            }
            // Spaces are removed but case is kept.
            return name.Replace(" ", "");
        }

        public static string RemoveManagerName(string name)
        {
            // Same path stripping as FormatTagNameNormalCase, but spaces and case are kept; null
            // returns null and empty returns empty.
            while (!string.IsNullOrEmpty(name))
            {
                if (name.Contains("\\"))
                {
                    string[] split = name.Split('\\');
                    name = split[split.Length - 1];
                    continue;
                }

                if (name.Contains("/"))
                {
                    string[] split = name.Split('/');
                    name = split[split.Length - 1];
                    continue;
                }
                break;
            }
            return name;
        }

        public override string ToString()
        {
            // Produces the "NAME;INDEX" form the string constructor parses back, e.g. a key built
            // from ("TANK1", 2) gives "TANK1;2".
            return Name + ";" + PropertyIndex.ToString();
        }

        public override int GetHashCode()
        {
            // The hash uses the name as stored, which FormatTagName normally uppercases, plus the
            // index.
            return Name.GetHashCode() + PropertyIndex;
        }

        public bool Equals(TagKey other)
        {
            // Names compare ignoring case under the current culture, and indexes must match
            // exactly; other must not be null, as its Name is read directly.
            if (Name.Equals(other.Name, StringComparison.CurrentCultureIgnoreCase))
                return PropertyIndex == other.PropertyIndex;

            return false;
        }
    }

    #region TagsPickerFeeder

    [Serializable]
    [DataContract(Namespace = "ServiceCommonTypes.Tags", Name = "TagPickerFeederItem")]
    public class TagPickerFeederItem
    {
        /// <summary>
        /// The private fields carry the DataMember attributes, so the wire names Name, Type and
        /// Document and their order come from here, not from the properties.
        /// </summary>
        [DataMember(Name = "Name", Order = 1)]
        private string m_sName;

        [DataMember(Name = "Type", Order = 2)]
        private string m_sType;

        [DataMember(Name = "Document", Order = 3)]
        private string m_sDocument;

        public TagPickerFeederItem()
        {
        }

        public TagPickerFeederItem(string name, string type, string document)
        {
            m_sName = name;
            m_sType = type;
            m_sDocument = document;
        }

        public string Name
        {
            get
            {
                return m_sName;
            }
            set
            {
                m_sName = value;
            }
        }

        public string Type
        {
            get
            {
                return m_sType;
            }
            set
            {
                m_sType = value;
            }
        }

        public string Document
        {
            get
            {
                return m_sDocument;
            }
            set
            {
                m_sDocument = value;
            }
        }
    }


    #endregion

    #region TagsFilter
    [DataContract(Namespace = "ServiceCommonTypes.Tags", Name = "TagsFilter")]
    public class TagsFilter
    {
        /// <summary>
        /// Serialized under the name "Filters"; the constructor leaves it null, so callers must
        /// create the dictionary before adding entries.
        /// </summary>
        [DataMember(Name = "Filters")]
        public Dictionary<string, List<string>> Filters;

        public TagsFilter()
        {
        }
    }
    #endregion
}
