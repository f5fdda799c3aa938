/*
 * Parses a tag reference such as "@Folder/Name[1,2].Member" against the TagManager dictionaries
 * and stores the result in fields exposed through ITagItem. The constructors normalise the text,
 * store the options, then run Split once. Split pairs brackets with FindClosingPositions and finds
 * the owning TagManager when none was given. A dotted suffix then goes either to a nested TagItem
 * from CreateMember for structured types, or to FillProp as a property name. Failures Split checks
 * for are stored in _error rather than thrown, so IsValid must be read before the guarded getters,
 * which return empty or null defaults when invalid.
 */
using Kernel.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Kernel.Tag
{
    public class TagItem : ITagItem, IDisposable
    {
        protected int _pos;
        protected string _tag;
        protected string _tagFull;
        protected string _tagName;
        protected int _tagIndex;
        protected string _mainTag;
        /// <summary>
        /// Both arrays start empty so Indexes is never null for a tag without brackets; Split fills
        /// them only when an index list is found.
        /// </summary>
        protected string[] _indexes = new string[0];
        /// <summary>
        /// Start offsets of each index inside the tag text with the leading '@' removed.
        /// </summary>
        protected int[] _indexPositions = new int[0];
        protected TagItem _member;
        protected int _propIndex;
        protected ITagProperty _prop;
        /// <summary>
        /// A Key of NoError means the parse succeeded; the Value carries the main tag name that
        /// failed, for messages.
        /// </summary>
        protected KeyValuePair<EnumTagStringErrors, string> _error;
        protected TagManager _tm;
        protected string _path;
        protected string _parent;
        protected int _dictionaryVersion;
        protected bool _allowTagInIndex;
        protected bool _validateDynamicTagIndex;
        /// <summary>
        /// Overwritten by every constructor; read only at the end of Split to choose
        /// InvalidDynamicVector over InvalidMember.
        /// </summary>
        protected bool _acceptsDynamicVector = true;
        /// <summary>
        /// The same dictionary reference is handed to each member item built by CreateMember, so
        /// parent and members share one instance.
        /// </summary>
        Dictionary<string, string> _screenTagsDic = new Dictionary<string, string>();
      //function to find all '[' character positions
        private List<int> FindCharPositions(string tag)
        {
            // Each search resumes one past the previous hit, so the list comes out in ascending
            // order.
            int pos = 0;
            List<int> all_positions = new List<int>();

            // The loop ends at the first search that returns 0 or -1.
            while (tag.IndexOf('[', pos) > 0)
            {
                all_positions.Add(tag.IndexOf('[', pos));
                pos = all_positions[all_positions.Count - 1] + 1;
            }
            return all_positions;
        }

        //function to find all ']' characters corresponding to given '[' character position 
        private Dictionary<int, int> FindClosingPositions(string tag)
        {
            // Maps each '[' position to its matching ']' and accounts for nesting, e.g. "A[B[1]]"
            // gives 1→6 and 3→5.
            List<int> allPositions = FindCharPositions(tag);
            Dictionary<int, int> pairs = new Dictionary<int, int>();
            foreach (int pos in allPositions)
            {
                // Every '[' gets an entry even when no ']' follows, in which case its value stays
                // -1 from IndexOf.
                pairs.Add(pos, -1);
            }
            for (int i = 0; i < allPositions.Count; i++)
            {
                int j = tag.IndexOf(']', allPositions[i]);
                // The last '[' has no later bracket that could nest inside it, so the nearest ']'
                // is its match.
                if (allPositions.Count == i + 1)
                {
                    pairs[allPositions[i]] = j;
                }
                else
                {
                    int k = i;
                    // While the candidate ']' lies beyond the next '[', that inner bracket claims
                    // it, so skip ahead one ']' per nested '['; for "A[B[1]]" the first ']' at 5
                    // is past the '[' at 3, so the search moves on to 6.
                    while (allPositions.Count > k + 1 && j > allPositions[k + 1])
                    {
                        k = k + 1;
                        j = tag.IndexOf(']', j + 1);
                    }
                    pairs[allPositions[i]] = j;
                }
            }

            return pairs;
        }

        private void Split(string tag)
        {
            // Reset first so a successful parse leaves IsValid true; each later check returns as
            // soon as it sets an error.
            _error = new KeyValuePair<EnumTagStringErrors, string>(EnumTagStringErrors.NoError, "");

            // _mainTag is usually still unset here, so the error value may be null.
            if (tag == null || tag.IndexOf('@') != 0)
            {
                _error = new KeyValuePair<EnumTagStringErrors, string>(EnumTagStringErrors.InvalidTag, _mainTag);
                return;
            }

            tag = tag.Substring(1);

            // Only the pairing of the first '[' is kept; the map is cleared right after.
            var KeyValuePair = FindClosingPositions(tag); 
            int pos = tag.IndexOf('[');
            int endPos = -1;
            if (pos > -1 && KeyValuePair.ContainsKey(pos))
            {
                endPos = KeyValuePair[pos];
            }
            KeyValuePair.Clear();

            int dotPos = tag.IndexOf('.');
            // Dots inside the first index are skipped, e.g. "Arr[1.5].X" moves past the dot at 5
            // to the one at 8. When the index starts with '@' or '#', the dot is kept, so the
            // whole text becomes the main tag and no member or property is parsed.
            while (dotPos > pos && dotPos < endPos
                && tag[tag.IndexOf('[') + 1] != '@'
                && tag[tag.IndexOf('[') + 1] != '#'
                && tag.Length > dotPos + 1)
            {
                dotPos = tag.IndexOf('.', dotPos + 1);
            }

            // Covers no dot, a dot at index 0, and a dot still inside the first bracket; in each
            // case the whole text is the main tag and dotPos is cleared so no member or property
            // is looked for.
            if (dotPos <= 0 || (dotPos > pos && dotPos < endPos))
            {
                _mainTag = tag;
                dotPos = -1;
            }
            else
            {
                _mainTag = tag.Substring(0, dotPos);
                // Here the dot comes before the first '[', as in "A.B[1]", so the bracket belongs
                // to the member text and is not this item's index.
                if (dotPos < endPos)
                {
                    pos = -1;
                    endPos = -1;
                }
            }

            // A '[' at index 0 is not treated as an index list.
            if (pos > 0)
            {
                // Also catches a missing ']', which left endPos at -1.
                if (endPos < pos)
                {
                    _error = new KeyValuePair<EnumTagStringErrors, string>(EnumTagStringErrors.InvalidIndex, _mainTag);
                    return;
                }

                // Example "Arr[2].Val": pos 3 becomes 4, endPos is 5, indexText is "2", and
                // _mainTag "Arr[2]" is cut back to "Arr".
                pos++;
                string indexText = _mainTag.Substring(pos, endPos - pos);
                _indexes = StringExtension.SplitIndexes(indexText);
                _indexPositions = new int[_indexes.Length];
                _indexPositions[0] = pos;

                for (int ind = 1; ind < _indexes.Length; ind++)
                {
                    // Each offset is the previous start plus that index's length plus one
                    // separator character.
                    _indexPositions[ind] = _indexPositions[ind - 1] + _indexes[ind - 1].Length + 1;
                }

                _mainTag = _mainTag.Substring(0, pos - 1);
            }

            if (_tm == null)
            {
                // Walks '/' positions from right to left until a folder resolves; lastPos
                // remembers the previous cut point so text after the resolved folder's slash is
                // kept.
                int lastPos;
                int slashPos = tag.Length;

                do
                {
                    lastPos = slashPos;
                    // The first pass searches from the end of the text.
                    slashPos = tag.LastIndexOf('/', slashPos - 1);

                    if (slashPos > 0)
                    {
                        _tm = TagManager.GetFolder(tag.Substring(0, slashPos));
                    }
                    else if (TagManager.TagsMap.ContainsKey(_mainTag.ToUpper()))
                    {
                        var obj = TagManager.TagsMap[_mainTag.ToUpper()];
                        _tm = ((ITypeString)obj).GetParent();
                    }
                    else
                    {
                        _tm = TagManager.GetFolder("");
                    }

                    // Only when no slash is left to try does an unresolved folder become an error;
                    // otherwise the loop tries the next slash to the left.
                    if (_tm == null && slashPos == -1)
                    {
                        _error = new KeyValuePair<EnumTagStringErrors, string>(EnumTagStringErrors.InvalidTag, _mainTag);
                        return;
                    }
                }
                while (_tm == null);

                // Drops any text after the slash that follows the resolved folder, e.g. if "A/B"
                // fails but "A" resolves, "A/B/C" becomes "A/B".
                tag = tag.Substring(0, lastPos);

                if (tag.Length > 2 && tag[tag.Length - 1] == '/')
                {
                    tag = tag.Substring(0, tag.Length - 1);
                }

                _tag = "@" + tag;

                // Splits the remaining text into the folder path and the tag name that is looked
                // up in _tm.
                if (slashPos > 0)
                {
                    _path = tag.Substring(0, slashPos);
                    tag = tag.Substring(slashPos + 1);
                    _mainTag = tag;
                }
                else
                {
                    _path = "";
                }
            }

            _parent = _tm.Name;
            // The dictionary version is recorded so callers can compare it with _tm.Version later.
            _dictionaryVersion = _tm.Version;

            if (!_tm.Contains(_mainTag))
            {
                // A TagManager that has a parent is a nested structure, so the missing name is
                // reported as a member rather than a top-level tag.
                if (_tm.Parent != null)
                    _error = new KeyValuePair<EnumTagStringErrors, string>(EnumTagStringErrors.InvalidMember, _mainTag);
                else
                    _error = new KeyValuePair<EnumTagStringErrors, string>(EnumTagStringErrors.InvalidTag, _mainTag);
                return;
            }

            _tagIndex = _tm.GetTagIndex(_mainTag);
            int propPos = -1;

            if (dotPos > 0)
            {
                var item = _tm.Get(_mainTag);

                if (item == null)
                {
                    _error = new KeyValuePair<EnumTagStringErrors, string>(EnumTagStringErrors.InvalidTag, _mainTag);
                    return;
                }

                // A non-UDT item treats the dotted suffix as a property name, read later by
                // FillProp.
                bool v = TagManager.IsUDT(item);

                if (!v)
                {
                    propPos = dotPos;
                }
                else if (item is AbstractVector)
                {
                    // The index count must match the vector's dimensions before the member is
                    // checked against the element layout.
                    if (!ValidateArray(item as ITypeString))
                    {
                        _error = new KeyValuePair<EnumTagStringErrors, string>(EnumTagStringErrors.InvalidIndex, _mainTag);
                        return;
                    }

                    // The member is validated against the vector's sample element layout, not the
                    // element chosen by the index.
                    TagManager sample = (TagManager)((AbstractVector)item).getSample();
                    dotPos++;
                    _member = CreateMember("@" + tag.Substring(dotPos), 0, sample, _screenTagsDic);

                    if (!_member.IsValid)
                    {
                        _error = _member.ErrorCode;
                    }
                    return;
                }
                else if (item is TagManager && Indexes.Length == 0)
                {
                    dotPos++;
                    // The member item gets its own TagManager, so its Split does not search
                    // folders, and a member error becomes this item's error.
                    _member = CreateMember("@" + tag.Substring(dotPos), 0, (TagManager)item, _screenTagsDic);

                    if (!_member.IsValid)
                    {
                        _error = _member.ErrorCode;
                    }
                    return;
                }
            }

            var p = _tm.Get(_mainTag) as ITypeString;

            if (p == null)
            {
                _error = new KeyValuePair<EnumTagStringErrors, string>(EnumTagStringErrors.InvalidTag, _mainTag);
                return;
            }

            if (p is AbstractVector)
            {
                if (!ValidateArray(p))
                {
                    _error = new KeyValuePair<EnumTagStringErrors, string>(EnumTagStringErrors.InvalidIndex, _mainTag);
                    return;
                }

                try
                {
                    int index1 = 0;
                    int index2 = 0;
                    int index3 = 0;

                    switch (_indexes.Length)
                    {
                        case 1:
                            // TryParse leaves the index at 0 when the text is not a number, such
                            // as a tag reference, so element 0 is resolved.
                            int.TryParse(Indexes[0], out index1);
                            p = ((Vector1Dim)p)[index1];
                            break;
                        case 2:
                            int.TryParse(Indexes[0], out index1);
                            int.TryParse(Indexes[1], out index2);
                            p = ((Vector2Dim)p)[index1, index2];
                            break;
                        case 3:
                            int.TryParse(Indexes[0], out index1);
                            int.TryParse(Indexes[1], out index2);
                            int.TryParse(Indexes[2], out index3);
                            p = ((Vector3Dim)p)[index1, index2, index3];
                            break;
                    }
                }
                catch
                {
                    _error = new KeyValuePair<EnumTagStringErrors, string>(EnumTagStringErrors.InvalidIndex, _mainTag);
                    return;
                }
            }
            else if (_indexes.Length != 0)
            {
                _error = new KeyValuePair<EnumTagStringErrors, string>(EnumTagStringErrors.InvalidIndex, _mainTag);
                return;
            }

            if (ValidateItem(p))
            {
                // A TagManager passes validation but has no properties, so only an ITag goes
                // through FillProp.
                if (p is ITag)
                {
                    FillProp(p, propPos, tag);
                }
                return;
            }

            if (!_acceptsDynamicVector && p is DynamicVector)
            {
                _error = new KeyValuePair<EnumTagStringErrors, string>(EnumTagStringErrors.InvalidDynamicVector, _mainTag);
                return;
            }

            _error = new KeyValuePair<EnumTagStringErrors, string>(EnumTagStringErrors.InvalidMember, _mainTag);
        }

        protected virtual bool ValidateItem(ITypeString tag)
        {
            // Derived classes can widen or narrow which resolved types count as valid targets.
            return tag is ITag || tag is TagManager;
        }

        /// <summary>
        /// Only the three fixed-rank vector types are checked against the index count; any other
        /// AbstractVector passes with any number of indexes.
        /// </summary>
        protected virtual bool ValidateArray(ITypeString tag)
        {
            if (tag == null)
                return false;

            if (_indexes.Length != 1 &&
                (tag is Vector1Dim))
                return false;

            if (_indexes.Length != 2 &&
                (tag is Vector2Dim))
                return false;

            if (_indexes.Length != 3 &&
                (tag is Vector3Dim))
                return false;

            return true;
        }

        protected virtual void FillProp(ITypeString tag, int propPos, string tagName)
        {
           
            // propPos points at the dot, so the name starts one character later, e.g.
            // "Motor.Speed" with propPos 5 gives "Speed"; without a suffix, property 0 is used.
            if (propPos >= 0)
                _propIndex = ((ITag)tag).GetPropertyIndex(tagName.Substring((propPos) + 1));
            else _propIndex = 0;

            // A negative index from GetPropertyIndex means the name is unknown.
            if (_propIndex >= 0)
                _prop = ((ITag)tag).GetProperty(_propIndex);
            else
            {
                _error = new KeyValuePair<EnumTagStringErrors, string>(EnumTagStringErrors.InvalidProperty, _mainTag);
                return;
            }
        }

        public TagItem(string tag, int pos, TagManager td, bool allowTagInIndex, bool acceptsDynamicVector, bool validateDynamicTagIndex, Dictionary<string, string> screenTagsDic)
        {
            _pos = pos;
            _tag = tag;
            _tagFull = tag;
            // Drops the leading '@'; the constructor assumes the tag is not empty.
            _tagName = _tagFull.Remove(0, 1);

            if (_tagName.LastIndexOf('/') != -1)
            {
                _tagName = _tagName.Remove(0, _tagName.LastIndexOf('/') + 1);
                // Removes the folder path but keeps the '@', e.g. "@A/B/C" gives _tagName "C" and
                // passes "@C" to Split, while _tag and _tagFull keep the full text unless Split
                // resets _tag.
                tag = tag.Remove(1, tag.LastIndexOf('/'));
            }

            _tm = td;
            _allowTagInIndex = allowTagInIndex;
            _acceptsDynamicVector = acceptsDynamicVector; //noen vektorer med dynamisk størrelse vil ikke tillate at størrelsen defineres (S88TAG og backups)
            _validateDynamicTagIndex = validateDynamicTagIndex;
            _screenTagsDic = screenTagsDic;
            // Must run last, because Split reads the options and _tm set above.
            Split(tag);
        }

        public Dictionary<string, string> ScreenTagsDic
        {
            get { return _screenTagsDic; }
            set { _screenTagsDic = value; }
        }

        public TagItem(string tag, int pos, TagManager td, Dictionary<string, string> screenTagsDic)
            : this(tag, pos, td, true, false, false, screenTagsDic)
        {
        }

        public TagItem(string tag, int pos, TagManager td, bool allowTagInIndex, bool validateDynamicTagIndex, Dictionary<string, string> screenTagsDic)
            : this(tag, pos, td, allowTagInIndex, true, validateDynamicTagIndex, screenTagsDic)
        {
        }

        public TagItem(string tag, int pos, Dictionary<string, string> screenTagsDic)
            : this(tag, pos, null, screenTagsDic)
        {
        }

        /// <summary>
        /// A derived class can override this to return its own item type for members; the default
        /// builds members that reject dynamic vectors.
        /// </summary>
        public virtual TagItem CreateMember(string tag, int pos, TagManager tm, Dictionary<string, string> screenTagsDic)
        {
            return new TagItem(tag, pos, tm, screenTagsDic);
        }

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

        /// <summary>
        /// Unlike the guarded getters, this returns its raw field even when invalid; it stays 0 if
        /// Split stopped before the lookup.
        /// </summary>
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

        public virtual string MainTag
        {
            // Getters guarded by IsValid hide partial results left by a parse that stopped on an
            // error.
            get { return IsValid ? _mainTag : ""; }
        }

        public virtual string[] Indexes
        {
            get { return IsValid ? _indexes : new string[0]; }
        }

        public virtual ITagItem Member
        {
            get { return IsValid ? _member : null; }
        }

        public int PropIndex
        {
            get { return IsValid ? _propIndex : -1; }
        }

        public ITagProperty Prop
        {
            get { return IsValid ? _prop : null; }
        }

        public bool IsValid
        {
            get { return _error.Key == EnumTagStringErrors.NoError; }
        }

        public KeyValuePair<EnumTagStringErrors, string> ErrorCode
        {
            get { return _error; }
        }

        public string Path
        {
            get { return IsValid ? _path : null; }
        }

        public string Parent
        {
            get { return IsValid ? _parent : null; }
        }

        #region IDisposable Member

        public virtual void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected bool _disposed = false;
        /// <summary>
        /// The member is disposed only on explicit disposal; the references below are cleared on
        /// every call, and the flag makes repeated calls do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
                return;

            if (disposing)
            {
                _tag = null;
                _tagFull = null;
                _tagName = null;
                _mainTag = null;
                _indexes = null;
                _indexPositions = null;

                if (_member != null)
                    _member.Dispose();
            }

            _member = null;
            _prop = null;
            _tm = null;
            _path = null;
            _parent = null;

            _disposed = true;
        } 
        #endregion

    }
}
