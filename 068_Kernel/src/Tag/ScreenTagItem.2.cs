/*
 * Parses a screen tag reference such as "#Motor[1].Speed", checks it against a tag object tree,
 * and builds from the parsed pieces the C# expression text that reads or subscribes to it at
 * runtime. Callers feed characters through AddMember, AppendMember, AddIndex and AppendIndex,
 * which build an ordered list of ScreenTagMember and ScreenTagIndex pieces in _listParams. Setting
 * MemberCall stores the original call and runs BuildCalls, which turns that list plus
 * _prop/_propIndex into ReplaceCall and SubscribeCall, so Split must run first for property calls
 * to be emitted. Split resolves a tag name against an ITypeString, recursing into a child item for
 * members of structured tags and recording the outcome in _error. GetScreenTagValue walks the same
 * piece list over a ScriptTagWrapper to fetch a live value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Kernel.Tag
{
    public class ScreenTagItem : IDisposable
    {
        /// <summary>
        /// Tag name left after Split removes the leading '#', any ".member" suffix and any "[...]"
        /// index list.
        /// </summary>
        protected string _mainTag;
        /// <summary>
        /// Raw index texts found between the brackets of the main tag, split on commas without
        /// trimming; empty until Split finds brackets.
        /// </summary>
        protected string[] _indexes;
        /// <summary>
        /// Start offset of each _indexes entry inside the bracketed name; for "T[1,22]" the offsets
        /// are 2 and 4 (the previous offset plus the previous index length plus one for the comma).
        /// </summary>
        protected int[] _indexPositions;
        /// <summary>
        /// Child item built by Split for the text after the first '.' when the tag is structured;
        /// this item disposes it.
        /// </summary>
        protected ScreenTagItem _member;
        /// <summary>
        /// Property index inside the leaf tag; BuildCalls emits GetProp only when this is above -1
        /// and _prop is set.
        /// </summary>
        protected int _propIndex;
        protected ITagProperty _prop;
        /// <summary>
        /// Outcome of the last parse; Split resets it to NoError at its start, so an InvalidMember
        /// set earlier by MemberCall is replaced by a later Split.
        /// </summary>
        protected KeyValuePair<EnumTagStringErrors, string> _error;
        protected int m_iPos = 0;
        /// <summary>
        /// When true, BuildCalls puts the whole path inside one string argument of
        /// TagManager.ConvertRbsFact instead of member calls; CreateMember passes it on to
        /// children.
        /// </summary>
        bool _isRbsFact;
        /// <summary>
        /// Screen tag followed by the member text given to MemberCall.
        /// </summary>
        string _originalCall;
        string _replaceCall;
        string _screenTag;
        string _subscribeCall;

        /// <summary>
        /// Parsed pieces after the tag name in source order, each a ScreenTagMember or
        /// ScreenTagIndex; BuildCalls and GetScreenTagValue both depend on this order.
        /// </summary>
        protected List<object> _listParams;

        /// <summary>
        /// Upper-case pseudo-property names filled by AddList; Split keeps these as plain
        /// properties even on structured tags and lets them through on vectors without matching
        /// indexes.
        /// </summary>
        List<string> _listSpecialProperties;

        protected bool _disposed;

        public List<object> ListParams { get { return _listParams; } }

        public ScreenTagItem()
        {
            _indexes = new string[0];
            _indexPositions = new int[0];
            _listParams = new List<object>();
            _listSpecialProperties = new List<string>();
        }

        public ScreenTagItem(string screenTag, string screenTagType, bool isRbsFact)
            : this(screenTag, 0, screenTagType, isRbsFact)
        {

        }

        public ScreenTagItem(string screenTag, int pos, string screenTagType, bool isRbsFact)
        {
            _indexes = new string[0];
            _indexPositions = new int[0];
            _listParams = new List<object>();
            _listSpecialProperties = new List<string>();

            _screenTag = screenTag;
            m_iPos = pos;
            _isRbsFact = isRbsFact;
        }

        /// <summary>
        /// The new item shares this item's RbsFact mode but is not stored here; Split assigns it to
        /// _member itself.
        /// </summary>
        public ScreenTagItem CreateMember(string tag, int pos, string screenTagType)
        {
            ScreenTagItem item = new ScreenTagItem(tag, pos, screenTagType, _isRbsFact);
            return item;
        }

        public string ScreenTag { get { return _screenTag; } }

        public string OriginalCall { get{ return _originalCall; } }
        public string ReplaceCall { get{ return _replaceCall; } }
        public string SubscribeCall { get{ return _subscribeCall; } }

        /// <summary>
        /// Takes the text that follows the tag, such as ".A.B"; a non-empty value made only of
        /// dots, such as "..", flags InvalidMember but the calls are still built.
        /// </summary>
        public string MemberCall
        {
            set
            {
                if (!string.IsNullOrEmpty(value) && string.IsNullOrEmpty(value.Replace(".", "")))
                    _error = new KeyValuePair<EnumTagStringErrors, string>(EnumTagStringErrors.InvalidMember, _screenTag);

                _originalCall = _screenTag + value;

                BuildCalls();
            }
        }

        /// <summary>
        /// Reduces OriginalCall to its main tag name and looks it up in dic, first exactly, then
        /// ignoring case; "Motor[1].Speed" becomes "#Motor[1].Speed", then "#Motor[1]", then
        /// "#Motor", and "Motor" is looked up. MemberCall must have been set, since OriginalCall is
        /// dereferenced.
        /// </summary>
        public bool IsValid(Dictionary<string, string> dic)
        {
            if (dic == null)
                return false;

            string member = OriginalCall;
            if (!member.StartsWith("#"))
                member = "#" + member;
            
            // Cutting at '.' first, then at '[', leaves only the name before any member or index.
            if (member.Contains("."))
                member = member.Split('.')[0];
            if (member.Contains("["))
                member = member.Split('[')[0];

            // Si la princpal propietat es correcta amb una clau normal, fem return true
            if (dic != null && dic.ContainsKey(member.Substring(1)))
                return true;

            // Sinó, comprovem en cas insensitiu
            foreach (string key in dic.Keys)
            {
                // Linear scan over all keys with upper-cased comparison, so "motor" matches a key
                // "MOTOR".
                if (key.ToUpper().Equals(member.Substring(1).ToUpper()))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Resolves tagName against tag step by step: strips '#', cuts the main tag at the first
        /// '.', splits out bracketed indexes, then either keeps the member as a property of this
        /// item or hands it to a child item for structured tags, and finally checks the tag type.
        /// Each failure stores an error in _error and returns at once, so only the first problem is
        /// reported.
        /// </summary>
        public void Split(string tagName, ITypeString tag)
        {
            int pos;
            int pos1;
            int propPos;
            int j;
            int cX;
            object vObj;
            string strMember;
            string strNameMember;
            string sPropTag;
            string indexesAsString;
            ITypeString memberTag;
            TagManager manager;

            // The special-name list must be filled before strMember is checked against it below.
            AddList();

            // Evitem el primer '#', ja que és un element de compilació i ens confós en resoldre els index
            if (tagName.StartsWith("#"))
                tagName = tagName.Remove(0, 1);

            _error = new KeyValuePair<EnumTagStringErrors, string>(EnumTagStringErrors.NoError, "");

            // Miro si hi ha una propietat o membre en el _mainTag
            cX = tagName.IndexOf('.');

            // cX must be above zero, so a name that starts with '.' keeps the dot in the main tag.
            if (cX > 0)
            {
                _mainTag = tagName.Substring(0, cX);
            }
            else
            {
                _mainTag = tagName;
            }

            //separem el tag dels indexos en el cas q els tingui
            pos = _mainTag.IndexOf('[');
            // Indexes count only when '[' is not the first character; a missing or earlier ']'
            // gives InvalidIndex.
            if (pos > 0)
            {
                pos1 = _mainTag.LastIndexOf(']');
                if (pos1 < pos)
                {
                    _error = new KeyValuePair<EnumTagStringErrors, string>(EnumTagStringErrors.InvalidIndex, _mainTag);
                    return;
                }

                // For "M[1,22]", pos moves from 1 to 2, the index text is "1,22", _indexes becomes
                // {"1","22"} and _mainTag is cut back to "M" at the '[' (pos - 1).
                pos++;
                indexesAsString = _mainTag.Substring(pos, pos1 - pos);
                _indexes = indexesAsString.Split(new char[] { ',' });
                _indexPositions = new int[_indexes.Length];
                _indexPositions[0] = pos;
                for (j = 1; j < _indexes.Length; j++)
                {
                    _indexPositions[j] = _indexPositions[j - 1] + _indexes[j - 1].Length + 1;
                }

                _mainTag = _mainTag.Substring(0, pos - 1);
            }

            propPos = -1;
            strMember = "";

            if (cX > 0)
            {
                vObj = tag;
                // Upper-cased so that "._name" matches the upper-case entries of
                // _listSpecialProperties.
                strMember = tagName.Substring(cX + 1).ToUpper();

                // Non-structured tags and pseudo members keep the property at this level; propPos
                // marks the dot so FillProp reads the text after it.
                if (!TagManager.IsUDT(vObj) || _listSpecialProperties.Contains(strMember))
                {
                    propPos = cX;
                }
                else if (vObj is AbstractVector || (vObj is TagManager && Indexes.Length == 0))
                {
                    if (vObj is AbstractVector)
                    {
                        if (!ValidateArray(vObj as ITypeString))
                        {
                            _error = new KeyValuePair<EnumTagStringErrors, string>(EnumTagStringErrors.InvalidIndex, _mainTag);
                            return;
                        }

                        object sample = ((AbstractVector) vObj).getSample();
                        manager = (TagManager) sample;
                    }
                    else
                    {
                        manager = (TagManager) vObj;
                    }

                    // Only the first member segment is looked up here; for ".Axis[2].Pos" the
                    // lookup key is "Axis", while the child gets the whole "Axis[2].Pos".
                    ++cX;
                    strNameMember = tagName.Substring(cX);
                    sPropTag = strNameMember;
                    if(sPropTag.Contains(".")) {
                        sPropTag = sPropTag.Split('.')[0];
                    }
                    if(sPropTag.Contains("[")) {
                        sPropTag = sPropTag.Split('[')[0];
                    }
                    memberTag = manager.Get(sPropTag) as ITypeString;

                    // A dummy tag means the member name does not exist, and the error carries the
                    // full member text.
                    if (TagManager.IsDummyTag(memberTag as TagDummy))
                    {
                        _error = new KeyValuePair<EnumTagStringErrors, string>(EnumTagStringErrors.InvalidMember, strNameMember);
                        return;
                    }

                    if (memberTag != null)
                    {
                        // The child parses "#" plus the remaining text, so nested members resolve
                        // one level per recursive Split.
                        _member = CreateMember("#" + strNameMember, 0, memberTag == null ? "" : memberTag.StringType);
                        _member.Split("#" + strNameMember, memberTag);
                    }

                    // A resolved property is copied up so BuildCalls at this level can emit
                    // GetProp; otherwise the child's error becomes this item's error.
                    if (_member.IsMemberValid)
                    {
                        if (_member._prop != null)
                        {
                            _prop = _member._prop;
                            _propIndex = _member._propIndex;
                        }
                    }
                    else
                        _error = _member.ErrorCode;

                    // The child has checked the rest, so the type checks below apply only to tags
                    // without a delegated member.
                    return;
                }
            }

            if (tag == null)
            {
                _error = new KeyValuePair<EnumTagStringErrors, string>(EnumTagStringErrors.InvalidTag, _mainTag);
                return;
            }

            // Vectors need one index per dimension unless the member is a pseudo property; the
            // sample element then replaces the vector so the checks below test the element type,
            // and any exception from getSample becomes InvalidIndex.
            if (tag is AbstractVector)
            {
                if (!ValidateArray(tag) && !_listSpecialProperties.Contains(strMember))
                {
                    _error = new KeyValuePair<EnumTagStringErrors, string>(EnumTagStringErrors.InvalidIndex, _mainTag);
                    return;
                }

                try
                {
                    tag = ((AbstractVector) tag).getSample();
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

            if (!ValidateItem(tag))
            {
                _error = new KeyValuePair<EnumTagStringErrors, string>(EnumTagStringErrors.InvalidMember, _mainTag);
                return;
            }

            if (tag is ITag)
            {
                // Leaf tags resolve their property here; propPos stays -1 when no '.' was present,
                // so nothing is filled.
                FillProp(tag, propPos, tagName);
                return;
            }

            if (!(tag is TagManager))
                _error = new KeyValuePair<EnumTagStringErrors, string>(EnumTagStringErrors.MissingMember, _mainTag);
        }

        /// <summary>
        /// Looks up the text after the dot as a property of the leaf tag, e.g. "T.Max" looks up
        /// "Max". If no index is found, the pseudo names are accepted without setting _prop, and
        /// any other name gives InvalidProperty; all comparisons ignore case through ToUpper.
        /// </summary>
        protected void FillProp(ITypeString tag, int propPos, string tagName)
        {
            string strMember;

            if(propPos < 0)
                return;

            _propIndex = ((ITag)tag).GetPropertyIndex(tagName.Substring(propPos + 1));

            if (_propIndex >= 0)
            {
                _prop = ((ITag) tag).GetProperty(_propIndex);
                return;
            }

            strMember = tagName.Substring(propPos + 1);
            if(strMember.ToUpper().Equals("_NAME"))
                return;
            else if(strMember.ToUpper().Equals("_NAMEWITHOUTINDEXES"))
                return;
            else if(!strMember.ToUpper().Equals("_PARENTNAME"))
                _error = new KeyValuePair<EnumTagStringErrors, string>(EnumTagStringErrors.InvalidProperty, _mainTag);
        }

        /// <summary>
        /// Only leaf tags and structured managers are usable targets.
        /// </summary>
        protected bool ValidateItem(ITypeString tag)
        {
            return ((tag is ITag)
                || (tag is TagManager));
        }

        /// <summary>
        /// Index count must equal the vector dimension, so "V[1,2]" on a Vector1Dim fails; types
        /// other than the three vector classes pass whatever the count.
        /// </summary>
        protected bool ValidateArray(ITypeString tag)
        {
            if(tag == null)
                return false;

            else if(tag is Vector1Dim)
            {
                if(_indexes.Length != 1)
                    return false;
            }
            else if(tag is Vector2Dim)
            {
                if(_indexes.Length != 2)
                    return false;
            }
            else if(tag is Vector3Dim)
            {
                if(_indexes.Length != 3)
                    return false;
            }

            return true;
        }

        public bool IsMemberValid { get { return _error.Key == EnumTagStringErrors.NoError; } }

        public KeyValuePair<EnumTagStringErrors, string> ErrorCode { get { return _error; } }

        /// <summary>
        /// Callers get an empty array rather than a partly parsed index list when the parse failed.
        /// </summary>
        public string[] Indexes { get { return (IsMemberValid ? _indexes : new string[0]); } }

        /// <summary>
        /// Builds the expression text from _listParams. Without RbsFact, tag "#Motor" with pieces
        /// Index("1") and Member("Speed") and no property gives call
        /// Motor.GetMember("["+1+"].Speed"), ReplaceCall that text plus ".Value", and SubscribeCall
        /// that text plus ".GetSubscribedProperty()". A string literal opened by GetMember is
        /// tracked in stringOpen and must be closed before any suffix is added.
        /// </summary>
        private void BuildCalls()
        {
            bool addValue;
            bool stringOpen;
            int pos;
            string mainName;
            string specialMember;
            string sMemberName;
            StringBuilder call;

            addValue = true;
            specialMember = null;
            call = new StringBuilder();

            pos = 0;
            // Every leading '#' is skipped, so "##Tag" gives "Tag".
            while (pos < _screenTag.Length && _screenTag[pos] == '#')
                pos++;
            mainName = _screenTag.Substring(pos);

            if (_isRbsFact)
            {
                // With no pieces the literal closes at once; otherwise pieces are written inside
                // it and the last member closes it.
                call.Append(string.Format("TagManager.ConvertRbsFact(facts, \"{0}", mainName));
                if (_listParams.Count == 0)
                    call.Append("\")");
            }
            else
                call.Append(mainName);

            stringOpen = false;
            // IndexOf finds each piece's position by reference, since neither piece class
            // overrides Equals.
            foreach (object listParam in _listParams)
            {
                if (listParam is ScreenTagMember)
                {
                    ScreenTagMember member = (ScreenTagMember) listParam;

                    // A member that is not last is written into the path; the first piece outside
                    // RbsFact mode opens the GetMember literal, and later ones go into the literal
                    // already open.
                    if (_listParams.IndexOf(listParam) != _listParams.Count - 1)
                    {
                        if (!_isRbsFact && _listParams.IndexOf(listParam) == 0)
                        {
                            call.Append(string.Format(".GetMember(\".{0}", member.MemberName));
                            stringOpen = true;
                        }
                        else
                            call.Append(string.Format(".{0}", member.MemberName));
                        continue;
                    }

                    // A last member with a resolved property ends the call with
                    // GetProp(index).Value, or with just .Value when the member is "Value" itself,
                    // and returns early so the suffix logic below is skipped.
                    if (_prop != null && _propIndex > -1)
                    {
                        if (stringOpen)
                        {
                            call.Append("\")");
                            stringOpen = false;
                        }

                        _replaceCall = call.ToString();
                        if (member.MemberName.ToUpper() == "VALUE")
                            _replaceCall += ".Value";
                        else
                            _replaceCall = string.Format("{0}.GetProp({1}).{2}", _replaceCall, _propIndex, "Value");

                        _subscribeCall = string.Format("{0}.{1}({2})", call.ToString(), "GetSubscribedProperty", _propIndex);
                        return;
                    }

                    sMemberName = member.MemberName.ToUpper();
                    // Pseudo names add no path text and later get their own suffix instead of
                    // ".Value"; in RbsFact mode the literal is closed without the name.
                    if (sMemberName == "_NAME" || sMemberName == "_NAMEWITHOUTINDEXES" || sMemberName == "_PARENTNAME")
                    {
                        addValue = false;
                        specialMember = sMemberName;
                        if (_isRbsFact)
                            call.Append("\")");
                    }
                    else if (_isRbsFact)
                    {
                        call.Append(string.Format(".{0}\")", member.MemberName));
                    }
                    else
                    {
                        if (!stringOpen)
                        {
                            call.Append(".GetMember(\"");
                            stringOpen = true;
                        }
                        call.Append(string.Format(".{0}", member.MemberName));
                    }

                    if (stringOpen)
                    {
                        call.Append("\")");
                        stringOpen = false;
                    }
                }
                else if (listParam is ScreenTagIndex)
                {
                    // Several indexes are joined as +","+ so "[i,j]" is concatenated at runtime
                    // from index expressions, e.g. {"i","j"} gives "["+i+","+j+"]".
                    string indexes = string.Join("+\",\"+", ((ScreenTagIndex) listParam).IndexesAsString);

                    // Only a leading index opens the GetMember literal; later indexes go inside
                    // the literal already opened by the first piece.
                    if (_listParams.IndexOf(listParam) != 0)
                        call.Append(string.Format("[\"+{0}+\"]", indexes));
                    else
                    {
                        call.Append(string.Format(".GetMember(\"[\"+{0}+\"]", indexes));
                        stringOpen = true;
                    }
                }
            }

            // A list that ends with an index or non-last member leaves the literal open, so it is
            // closed here.
            if (stringOpen)
                call.Append("\")");

            _replaceCall = call.ToString();

            // RbsFact calls get no suffix, and reading and subscribing use the same text.
            if (_isRbsFact)
            {
                _subscribeCall = call.ToString();
                return;
            }

            if (addValue)
                _replaceCall += ".Value";
            else if (specialMember == "_NAME")
                _replaceCall += "._Name";
            else if (specialMember == "_NAMEWITHOUTINDEXES")
                _replaceCall += "._NameWithoutIndexes";
            else if (specialMember == "_PARENTNAME")
                _replaceCall += "._ParentName";

            _subscribeCall = call.ToString() + ".GetSubscribedProperty()";
        }

        /// <summary>
        /// Removes one known trailing accessor, tested in this order, by replacing its ".X" text;
        /// "Motor.GetMember(\".Speed\").Value" ends with "Value" and becomes
        /// "Motor.GetMember(\".Speed\")". Replace removes every occurrence of that text, not only
        /// the last one. Text with no matching ending comes back unchanged.
        /// </summary>
        public static string NormalizeRuntimeCall(string screenTagCall)
        {
            #region Removing standard statement
            if(screenTagCall.EndsWith("_Name"))
                return screenTagCall.Replace("._Name", "");

            if(screenTagCall.EndsWith("_NAME"))
                return screenTagCall.Replace("._NAME", "");

            if (screenTagCall.EndsWith("_NameWithoutIndexes"))
                return screenTagCall.Replace("._NameWithoutIndexes", "");

            if (screenTagCall.EndsWith("_NAMEWITHOUTINDEXES"))
                return screenTagCall.Replace("._NAMEWITHOUTINDEXES", "");

            if (screenTagCall.EndsWith("_ParentName"))
                return screenTagCall.Replace("._ParentName", "");

            if (screenTagCall.EndsWith("_PARENTNAME"))
                return screenTagCall.Replace("._PARENTNAME", "");

            if (screenTagCall.EndsWith("Value"))
                return screenTagCall.Replace(".Value", "");

            if (screenTagCall.EndsWith("VALUE"))
                return screenTagCall.Replace(".VALUE", "");

            if (screenTagCall.EndsWith("GetMember"))
                return screenTagCall.Replace(".GetMember", "");

            if (screenTagCall.EndsWith("GetIndex"))
                return screenTagCall.Replace(".GetIndex", "");

            if (screenTagCall.EndsWith("GetSubscribedProperty"))
                return screenTagCall.Replace(".GetSubscribedProperty", "");
            #endregion

            return screenTagCall;
        }

        /// <summary>
        /// Starts a new member piece with its first character; AppendMember adds the rest.
        /// </summary>
        public void AddMember(char chMember)
        {
            ScreenTagMember screenTagMember = new ScreenTagMember();
            screenTagMember.AppendToMemberName(chMember);
            _listParams.Add(screenTagMember);
        }

        /// <summary>
        /// Fills the list only once, so repeated calls do not add duplicates.
        /// </summary>
        public void AddList()
        {
            if (_listSpecialProperties.Count == 0)
            {
                _listSpecialProperties.Add("_NAME");
                _listSpecialProperties.Add("_PARENTNAME");
                _listSpecialProperties.Add("_NAMEWITHOUTINDEXES");
            }
        }

        /// <summary>
        /// A character is dropped when the last piece is not a member.
        /// </summary>
        public void AppendMember(char chMember)
        {
            ScreenTagMember lastItem;

            lastItem = _listParams.LastOrDefault() as ScreenTagMember;
            if (lastItem != null)
                lastItem.AppendToMemberName(chMember);
        }

        /// <summary>
        /// Starts a new index group when the last piece is not an index; otherwise closes the
        /// current index text and starts the next one in the same group. AddIndex('1'),
        /// AppendIndex('0'), AddIndex('2') gives indexes "10" and "2".
        /// </summary>
        public void AddIndex(char chIndex)
        {
            ScreenTagIndex lastItem;

            lastItem = _listParams.LastOrDefault() as ScreenTagIndex;
            if (lastItem == null)
            {
                lastItem = new ScreenTagIndex();
                _listParams.Add(lastItem);
            }
            else
                lastItem.FinishIndexBuffer();

            lastItem.AppendToIndexBuffer(chIndex);
        }

        public void AppendIndex(char chIndex)
        {
            ScreenTagIndex lastItem;

            lastItem = _listParams.LastOrDefault() as ScreenTagIndex;
            if (lastItem != null)
                lastItem.AppendToIndexBuffer(chIndex);
        }

        /// <summary>
        /// Walks the pieces over the wrapper: members before the last one navigate with
        /// GetMember(".name"), and indexes navigate with their integer values. A last member
        /// matching a pseudo name, with exact case, returns that name; any other navigates, and the
        /// node's Value is read. A null wrapper gives null.
        /// </summary>
        public object GetScreenTagValue(ScriptTagWrapper screenVar)
        {
            ScriptTagWrapper tagW = null;
            object currentValue;
            string sMemberName;

            if (screenVar != null)
                tagW = screenVar;
            else
                return null;

            currentValue = null;
            if (tagW == null)
                return currentValue;

            foreach (var listParam in _listParams)
            {
                if (listParam is ScreenTagMember)
                {
                    if (_listParams.IndexOf(listParam) != _listParams.Count - 1)
                    {
                        tagW = tagW.GetMember("." + ((ScreenTagMember) listParam).MemberName);
                        continue;
                    }

                    sMemberName = ((ScreenTagMember) listParam).MemberName;

                    switch (sMemberName)
                    {
                        case "_Name":
                            currentValue = tagW._Name;
                            break;

                        case "_NameWithoutIndexes":
                            currentValue = tagW._NameWithoutIndexes;
                            break;

                        case "_ParentName":
                            currentValue = tagW._ParentName;
                            break;

                        default:
                            tagW = tagW.GetMember("." + sMemberName);
                            break;
                    }
                }
                else if (listParam is ScreenTagIndex)
                {
                    tagW = tagW.GetIndex(((ScreenTagIndex) listParam).IndexesAsInt);
                }
            }

            if (currentValue == null)
                currentValue = tagW.Value;

            if (currentValue is string)
            {
                string text = (string) currentValue;
                // Path-like strings are cut to their last '/' segment: "a/b/c" splits into 3 parts
                // and gives "c", while "a/b" has only 2 parts and stays whole unless it contains a
                // backslash.
                if (text.Contains("\\") || text.Split('/').Length > 2)
                {
                    string[] parts = text.Split('/');
                    currentValue = parts[parts.Length - 1];
                }
            }

            return currentValue;
        }

        #region Disposables

        /// <summary>
        /// Disposes the child item recursively and drops every reference; a second call returns at
        /// once because of _disposed.
        /// </summary>
        public virtual void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
                return;
            if (!disposing)
                return;

            _mainTag = null;
            _indexes = null;
            _indexPositions = null;
            if (_member != null)
            {
                _member.Dispose();
                _member = null;
            }
            _prop = null;
            _originalCall = null;
            _replaceCall = null;
            _screenTag = null;
            _subscribeCall = null;
            if (_listParams != null)
            {
                _listParams.Clear();
                _listParams = null;
            }
            if (_listSpecialProperties != null)
            {
                _listSpecialProperties.Clear();
                _listSpecialProperties = null;
            }

            _disposed = true;
        }

        #endregion

        /// <summary>
        /// Holds one member name that is built up one character at a time.
        /// </summary>
        public class ScreenTagMember : IDisposable
        {
            StringBuilder _memberName;

            protected bool _disposed;

            public void AppendToMemberName(char chMember)
            {
                _memberName.Append(chMember);
            }

            public string MemberName
            {
                get
                {
                    return _memberName.ToString();
                }
            }

            #region Disposable

            public virtual void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }

            protected virtual void Dispose(bool disposing)
            {
                if (_disposed)
                    return;
                if (!disposing)
                    return;
                if (_memberName != null)
                {
                    _memberName.Clear();
                    _memberName = null;
                }
                _disposed = true;
            }

            public ScreenTagMember()
            {
                _memberName = new StringBuilder();
            }
            #endregion
        }

        /// <summary>
        /// Holds the index text being read in _indexBuffer and the finished index texts in
        /// _indexList.
        /// </summary>
        public class ScreenTagIndex : IDisposable
        {
            StringBuilder _indexBuffer;
            List<string> _indexList;

            protected bool _disposed;

            public void AppendToIndexBuffer(char chIndex)
            {
                _indexBuffer.Append(chIndex);
            }

            /// <summary>
            /// Moves the trimmed buffer text into the list and empties the buffer, so " 5 " is
            /// stored as "5"; an empty buffer still adds an empty entry.
            /// </summary>
            public void FinishIndexBuffer()
            {
                int lastPos;

                _indexList.Add(_indexBuffer.ToString().Trim());

                lastPos = _indexList.Count - 1;
                if (_indexList[lastPos].EndsWith("\t"))
                    _indexList[lastPos] = _indexList[lastPos].Substring(0, _indexList[lastPos].Length - 1);
                while (_indexList[lastPos].EndsWith(" "))
                    _indexList[lastPos] = _indexList[lastPos].Substring(0, _indexList[lastPos].Length - 1);

                _indexBuffer.Remove(0, _indexBuffer.Length);
            }

            public string[] Indexes
            {
                get
                {
                    // Reading this property flushes any pending text first, so the last index is
                    // included.
                    if (_indexBuffer.Length > 0)
                        FinishIndexBuffer();
                    
                    return _indexList.ToArray();
                }
            }

            public string[] IndexesAsString { get { return Indexes; } }

            /// <summary>
            /// Reads _indexList without flushing the buffer, so the last index appears only if
            /// Indexes or FinishIndexBuffer ran first.
            /// </summary>
            public int[] IndexesAsInt
            {
                get
                {
                    return _indexList.ConvertAll(delegate(string index)
                        {
                            int temp;
                            try
                            {
                                temp = int.Parse(index);
                            }
                            catch
                            {
                                // Text that does not parse as an integer, such as "i", becomes 0.
                                temp = 0;
                            }

                            return temp;
                        }

                    ).ToArray();
                }
            }

            #region Disposable

            public virtual void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }

            protected virtual void Dispose(bool disposing)
            {
                if (_disposed)
                    return;
                if (disposing)
                {
                    if (_indexList != null)
                    {
                        _indexList.Clear();
                        _indexList = null;
                    }
                }
                if (_indexBuffer != null)
                {
                    _indexBuffer.Clear();
                    _indexBuffer = null;
                }
                _disposed = true;
            }

            public ScreenTagIndex()
            {
                _indexBuffer = new StringBuilder();
                _indexList = new List<string>();
            }
            #endregion
        }

    }
}
