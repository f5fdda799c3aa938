/*
 * Parses a tag reference string into its name, indexes, member chain, property and error state.
 * The main constructor strips the leading character and any slash-separated path prefix, stores
 * the parsing flags and the screen tag dictionary, and then passes the shortened string to Split.
 * Every public accessor except Tag, TagName, TagFull, TagIndex, DictionaryVersion, Position,
 * ScreenTagsDic and ErrorCode checks IsValid first, so once an error is recorded callers see
 * empty, null or -1 results. Bracket helpers pair each '[' with its closing ']' even when brackets
 * are nested. Dispose clears the references and disposes the member chain recursively.
 */
using System;
using System.Collections.Generic;
using Kernel.Helpers;

namespace Kernel.Tag
{
    public partial class TagItem : ITagItem, IDisposable
    {
        protected int _pos;

        protected string _tag;

        protected string _tagFull;

        protected string _tagName;

        protected int _tagIndex;

        protected string _mainTag;

        /// <summary>
        /// Parallel arrays start empty rather than null, so length checks such as the one in
        /// ValidateArray work before any index is parsed.
        /// </summary>
        protected string[] _indexes = new string[0];

        protected int[] _indexPositions = new int[0];

        protected TagItem _member;

        protected int _propIndex;

        protected ITagProperty _prop;

        /// <summary>
        /// An error key other than NoError makes IsValid false, and the gated accessors then hide
        /// their parsed values.
        /// </summary>
        protected KeyValuePair<EnumTagStringErrors, string> _error;

        protected TagManager _tm;

        protected string _path;

        protected string _parent;


        protected int _dictionaryVersion;

        protected bool _allowTagInIndex = false,
            _validateDynamicTagIndex;


        protected bool _acceptsDynamicVector = true;

        Dictionary<string, string> screenTagsDic = new Dictionary<string, string>();

        protected bool _disposed;

        /// <summary>
        /// Collects the position of every '[' in left-to-right order.
        /// </summary>
        List<int> IndexOfList(string tag)
        {
            int i = 0;
            List<int> list = new List<int>();
            // The loop continues only while a '[' is found after position zero, so a bracket in
            // the first character ends the search immediately.
            while (tag.IndexOf('[', i) > 0)
            {
                list.Add(tag.IndexOf('[', i));
                i = list[list.Count-1]+1;
            }
            return list;
        }

        /// <summary>
        /// Maps each '[' position to the position of its matching ']', with nested brackets taken
        /// into account.
        /// </summary>
        Dictionary<int, int> GetLastCloseIndexs(string tag)
        {
            var startIndex = IndexOfList(tag);
            Dictionary<int, int> indexs = new Dictionary<int, int>();
            foreach (var item in startIndex)
            {
                // Every opening bracket starts with -1 and is overwritten below.
                indexs.Add(item, -1);
            }
                for (int i = 0; i < startIndex.Count; i++)
            {
                // The first ']' after this '[' is only a candidate, because an inner bracket may
                // own it.
                int iLast = tag.IndexOf(']', startIndex[i]);
                // The last '[' has no later opening bracket, so its first ']' is its match.
                if (startIndex.Count == i + 1)
                {
                    indexs[startIndex[i]] = iLast;
                    continue; 
                }

                int open = i;
                int start = startIndex[open];
                // While the candidate ']' lies beyond the next '[', that inner pair owns it, so
                // the search moves to the following ']'. For "A[B[1]]", the '[' at 1 first finds
                // ']' at 5, which is past the '[' at 3, so it moves on to 6. The inner '[' at 3
                // keeps 5.
                while (startIndex.Count > open + 1 && (iLast > startIndex[open + 1]))
                {
                    open++;
                    start = startIndex[open];
                    iLast = tag.IndexOf(']', iLast + 1);
                }
                indexs[startIndex[i]] = iLast;
            }     
            return indexs;
        }

        /// <summary>Type validation for the tag: accepts an <see cref="ITag"/> or a <see cref="TagManager"/>.</summary>
        /// <param name="tag">the item to validate</param>
        /// <returns>true or false</returns>
        protected virtual bool ValidateItem(ITypeString tag)
        {
            if (tag is ITag) return true;
            if (tag is TagManager) return true;
            return false;
        }

        /// <summary>
        /// Returns false for null. For Vector1Dim, Vector2Dim and Vector3Dim, the item is accepted
        /// only when the number of parsed indexes equals the dimension count.
        /// </summary>
        protected virtual bool ValidateArray(ITypeString tag)
        {
            if (tag == null) return false;
            if (tag is Vector1Dim)
            {
                if (_indexes.Length != 1)
                    return false;
            }
            else if (tag is Vector2Dim)
            {
                if (_indexes.Length != 2)
                    return false;
            }
            else if (tag is Vector3Dim)
            {
                if (_indexes.Length != 3)
                    return false;
            }
            // Any other non-null type is accepted whatever the index count.
            return true;
        }

        /// <summary>Resolves the property of the tag and sets the property index and the property.</summary>
        /// <param name="tag">a tag</param>
        /// <param name="propPos">position of the property in the tag path, negative if none</param>
        /// <param name="tagName">tag path</param>
        protected virtual void FillProp(ITypeString tag, int propPos, string tagName)
        {
            // With no property separator, index 0 is used.
            if (propPos < 0)
            {
                _propIndex = 0;
            }
            else
            {
                // Otherwise the text after the separator is looked up by name on the tag.
                _propIndex = ((ITag)tag).GetPropertyIndex(tagName.Substring(propPos + 1));
            }
            // A negative index records InvalidProperty with the main tag and leaves _prop
            // unchanged.
            if (_propIndex >= 0)
                _prop = ((ITag)tag).GetProperty(_propIndex);
            else
                _error = new KeyValuePair<EnumTagStringErrors, string>(EnumTagStringErrors.InvalidProperty, _mainTag);
        }

        /// <summary>
        /// Normalises the raw tag and stores the parsing options before handing the result to
        /// Split.
        /// </summary>
        public TagItem(string tag, int pos, TagManager td, bool allowTagInIndex, bool acceptsDynamicVector, bool validateDynamicTagIndex, Dictionary<string,string> screenTagsDic)
        {
            _pos = pos; _tag = tag; _tagFull = tag;
            // The first character is treated as a prefix and is never part of the name.
            _tagName = _tagFull.Remove(0,1);
            if (_tagName.LastIndexOf('/') != -1)
            {
                _tagName = _tagName.Remove(0,_tagName.LastIndexOf('/') + 1);
                // Keeps the first character and drops everything up to the last slash. For
                // "@a/b/X" the name becomes "X" and the string passed to Split becomes "@X".
                tag = tag.Remove(1, tag.LastIndexOf('/'));
            }
             _tm = td;
            _allowTagInIndex = allowTagInIndex;
            _acceptsDynamicVector = acceptsDynamicVector;
            _validateDynamicTagIndex = validateDynamicTagIndex;
            this.screenTagsDic = screenTagsDic;
            Split(tag);
        }

        public Dictionary<string, string> ScreenTagsDic { get => screenTagsDic; set => screenTagsDic = value; }

        /// <summary>
        /// Defaults: tags allowed inside indexes, dynamic vectors not accepted, dynamic tag indexes
        /// not validated.
        /// </summary>
        public TagItem(string tag, int pos, TagManager td, Dictionary<string, string> screenTagsDic)
            : this(tag, pos, td, true, false, false, screenTagsDic)
        {

        }

        /// <summary>
        /// Same as the main constructor, with dynamic vectors accepted.
        /// </summary>
        public TagItem(string tag, int pos, TagManager td, bool allowTagInIndex, bool validateDynamicTagIndex, Dictionary<string, string> screenTagsDic)
            : this(tag, pos, td, allowTagInIndex, true, validateDynamicTagIndex, screenTagsDic)
        {

        }

        /// <summary>
        /// Builds an item with no TagManager, using the defaults of the four-argument constructor.
        /// </summary>
        public TagItem(string tag, int pos, Dictionary<string, string> screenTagsDic)
            : this(tag, pos, null, screenTagsDic)
        {

        }

        /// <summary>creates a member</summary>
        /// <param name="tag"><see cref="Tag"/></param>
        /// <param name="pos">position of property</param>
        /// <param name="tm">where the <see cref="Tag"/> is located</param>
        public virtual TagItem CreateMember(string tag, int pos, TagManager tm, Dictionary<string, string> screenTagsDic)
        {
            // The base version always uses the four-argument defaults. Subclasses can override it
            // to create members of their own type.
            return new TagItem(tag, pos, tm, screenTagsDic);
        }

        /// <summary>
        /// returns the tag path
        /// </summary>
        public string Tag
        {
            get { return _tag; }
        }


        public string TagName
        {
            get { return _tagName; }
        }


        public string TagFull
        {
            get { return _tagFull; }
        }
        public int TagIndex
        {
            get { return _tagIndex; }
        }
        public int DictionaryVersion
        {
            get { return _dictionaryVersion; }
        }

        public int Position
        {
            get { return _pos; }
        }

        /// <summary>
        /// returns the tag path without indexes
        /// </summary>
        public virtual string MainTag
        {
            // Returns an empty string rather than null when the item is invalid.
            get { return IsValid ? _mainTag : ""; }
        }


        /// <summary>
        /// returns an array os indexes
        /// </summary>
        public virtual string[] Indexes
        {
            get
            {
                return IsValid ? _indexes : new string[] { };
            }
        }

        /// <summary>
        /// returns a member, it could be another member inside another tag, like:<br/>
        /// @TAG<br/>
        /// .MAINTAG<br/>
        /// .MEMBER<br/>
        /// and so on, until does not return a member<br/>
        /// if there's no member, returns a null value
        /// </summary>
        public virtual ITagItem Member
        {
            get
            {
                return IsValid ? _member : null;
            }
        }


        /// <summary>
        /// returns the property index
        /// </summary>
        public int PropIndex
        {
            get
            {
                if (!IsValid)
                    return -1;
                return _propIndex;
            }
        }

        /// <summary>
        /// returns the property
        /// </summary>
        public ITagProperty Prop
        {
            get
            {
                return IsValid ? _prop : null;
            }
        }

        /// <summary>
        /// returns if valid
        /// </summary>
        public bool IsValid
        {
            // Validity depends only on the stored error key.
            get { return _error.Key == EnumTagStringErrors.NoError; }
        }

        /// <summary>
        /// returns a KeyValuePair with error code and error text
        /// </summary>
        public KeyValuePair<EnumTagStringErrors, string> ErrorCode
        {
            get { return _error; }
        }

        /// <summary>
        /// returns path without indexes
        /// </summary>
        public string Path
        {
            get { return IsValid ? _path : null; }
        }

        /// <summary>
        /// returns parent path without indexes
        /// </summary>
        public string Parent
        {
            get { return IsValid ? _parent : null; }
        }

        #region IDisposable Members

        public virtual void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only the disposing path clears fields. Calling it again after the first call changes
        /// nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    _tag = null;
                    _tagFull = null;
                    _indexes = null;
                    _indexPositions = null;
                    // The member chain is disposed recursively, so disposing the root releases
                    // every nested member.
                    if (_member != null)
                        _member.Dispose();
                    _member = null;
                    _prop = null;
                    _mainTag = null;
                    _tagName = null;

                    _tm = null;
                    _parent = null;
                    _path = null;
                }
            }
            // The flag is set even when disposing is false, so a later call does not clear the
            // fields.
            _disposed = true;
        }
        #endregion
    }
}
