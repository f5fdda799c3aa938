/*
 * Holds a tag by name and looks it up again through TagManager whenever the manager's saved
 * version changes. Setting TagName records the current TagManager.SavedVersion and resolves the
 * tag by full path. It also raises NeedsSubscription when a held dummy tag is replaced by a
 * non-dummy one. Reading Tag runs that setter again if no tag is held or the version has moved on,
 * so callers get a fresh lookup after a reload. NeedsReload makes the same version comparison
 * without doing the lookup.
 */
using System;
using Newtonsoft.Json;
using Kernel.Tag;

namespace Kernel.Tag.References
{
    /// <summary>
    /// Tag Reference
    /// </summary>
    internal class TagReference : ITagReference
    {
        /// <summary>
        /// TagManager.SavedVersion as captured at the last lookup; a mismatch marks the cached _tag
        /// as stale.
        /// </summary>
        private int _savedVersion;
        private ITag _tag;
        private string _tagName;
        /// <summary>
        /// Raised by the TagName setter when the lookup moves from a dummy tag to a non-dummy one;
        /// callers reset it through NeedsSubscription.
        /// </summary>
        private bool _needsSubscription = false;


        /// <summary>
        /// Tag Reference
        /// </summary>
        /// <param name="TagName"></param>
        public TagReference(string TagName)
        {
            this.TagName = TagName;
        }

        /// <summary>
        /// Constructor for dotnet
        /// </summary>
        /// <param name="Tag"></param>
        public TagReference(ITag Tag)
        {
            _tag = Tag;
            // This constructor leaves _savedVersion at zero, so Tag looks the tag up again on
            // first read unless TagManager.SavedVersion is also zero.
            _tagName = Tag.Name.ValueString;
        }

        /// <summary>
        /// Tag Name
        /// </summary>
        public string TagName
        {
            get
            {
                string Name;
                try
                {
                    Name = _tagName;
                }
                catch (Exception Exception)
                {
                    Name = "";
                    Kernel.Helpers.Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Debug, Exception);
                }
                return Name;
            }
            set
            {
                // The version is stored before the lookup, so the tag found below counts as
                // current for that version.
                _savedVersion = TagManager.SavedVersion;
                bool wasDummy = false;
                // Only a previously held dummy tag can raise the flag; a null _tag, as on first
                // use, leaves it untouched.
                if ((_tag != null) && TagManager.IsDummyTag(_tag))
                    wasDummy = true;
                _tag = TagManager.GetFromFullPath(value, false);
                if (wasDummy && !TagManager.IsDummyTag(_tag))
                    _needsSubscription = true;
                _tagName = value;
            }
        }



        /// <summary>
        /// Get Tag
        /// </summary>
        public ITag Tag
        {
            get
            {
                if ((_tag == null) || (_savedVersion != TagManager.SavedVersion))
                    TagName = _tagName;
                return _tag;
            }
        }

        /// <summary>
        /// Get Whether Tag Need To Be Subscribe
        /// </summary>
        public bool NeedsSubscription
        {
            get
            {
                return _needsSubscription;
            }
            set
            {
                _needsSubscription = value;
            }
        }

        /// <summary>
        /// Get Whether Tag Need To Be Reload
        /// </summary>
        public bool NeedsReload
        {
            get
            {
                return (_savedVersion != TagManager.SavedVersion);
            }
        }
    }
}
