/*
 * Models one tag reference from a screen expression, made of a tag name followed by member names
 * and bracketed indexes, and turns it into generated call text and runtime values. A caller builds
 * the ordered list of member and index parts one character at a time through AddMember,
 * AppendMember, AddIndex and AppendIndex. Assigning MemberCall then records the original call and
 * builds the replace and subscribe call strings from those parts. Split separately checks a tag
 * name against a tag type object and records the main name, index texts and positions, any
 * resolved property and an error code, recursing into a child item for members. CreateCallNames
 * reads the _prop and _propIndex that Split leaves behind, so Split must run before MemberCall for
 * the property form of the call to appear; GetScreenTagValue walks the same parts over a
 * ScriptTagWrapper to read a live value.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;

namespace Kernel.Tag
{
    /// <summary>
    /// Owns its parts list, its nested member item and its string state; Dispose releases them and
    /// clears the lists, after which ListParams and the other reference fields are null.
    /// </summary>
    public class ScreenTagItem : IDisposable
    {
        /// <summary>
        /// Returns the live list rather than a copy, so parts added or removed through it change
        /// what CreateCallNames and GetScreenTagValue see.
        /// </summary>
        public List<object> ListParams
        {
            get
            {
                return m_listParams;
            }
        }
        /// <summary>
        /// Sets up only the empty arrays and lists; the screen tag text stays null and isRbsFact
        /// stays false.
        /// </summary>
        public ScreenTagItem()
        {
            _indexes = new string[0];
            _indexPositions = new int[0];

            m_listParams = new List<object>();
            m_listProp = new List<string>();
        }

        /// <summary>
        /// Chains to the position-taking constructor with position 0.
        /// </summary>
        public ScreenTagItem(string screenTag, string screenTagType, bool isRbsFact) : this(screenTag, 0, screenTagType, isRbsFact)
        {
    
        }
        public ScreenTagItem(string screenTag, int pos, string screenTagType, bool isRbsFact)
        {
            _indexes = new string[0];
            _indexPositions = new int[0];

            m_listParams = new List<object>();
            m_listProp = new List<string>();

            this.isRbsFact = isRbsFact;
            m_iPos = pos;
            m_ScreenTag = screenTag;
        }

        /// <summary>
        /// Creates the child item used for a member during Split, carrying over this item's
        /// isRbsFact so the child builds call text in the same mode.
        /// </summary>
        public ScreenTagItem CreateMember(string tag, int pos, string screenTagType)
        {
            ScreenTagItem member = new ScreenTagItem(tag, pos, screenTagType, this.isRbsFact);
            return member;
        }

        public string ScreenTag { get { return m_ScreenTag; } }
        public string OriginalCall { get { return _originalCallName; } }
        public string ReplaceCall { get { return _replaceCallName; } }
        public string SubscribeCall { get { return _subscribeCallName; } }
        /// <summary>
        /// Setting this stores the screen tag followed by the given text as OriginalCall and
        /// rebuilds ReplaceCall and SubscribeCall from the current parts list; there is no getter.
        /// </summary>
        public string MemberCall
        {
            set
            {
                // A value made only of dots, such as "..", records InvalidMember for this tag, yet
                // the call names are still built below; an empty or null value is not flagged.
                if (!string.IsNullOrEmpty(value)
                    && string.IsNullOrEmpty(value.Replace('.'.ToString(), "")))
                {
                    _error = new KeyValuePair<EnumTagStringErrors, string>(EnumTagStringErrors.InvalidMember, m_ScreenTag);
                }
                _originalCallName = m_ScreenTag + value;
                CreateCallNames();
            }
        }
        /// <summary>
        /// Checks whether the base tag name of OriginalCall is a key in the dictionary, trying an
        /// exact match first and then a case-insensitive scan; a null dictionary gives false.
        /// </summary>
        public bool IsValid(Dictionary<string, string> dic)
        {
            if (dic == null)
                return false;


            string input = this.OriginalCall;
            // A '#' is added when missing so that Substring(1) below always drops exactly one
            // leading character.
            if (!input.StartsWith('#'+""))
                input = "#" + input;

            // Only the text before the first '.' and then before the first '[' is kept:
            // "Motor.Speed" becomes "#Motor" and "Arr[2].X" becomes "#Arr", so the lookup key is
            // "Motor" or "Arr".
            if (input.Contains("."))
                input = input.Split('.'.ToString()).ToList().First();

            if (input.Contains("[".ToString()))
                input = input.Split('[').ToList().First();

            if (dic != null && dic.ContainsKey(input.Substring(1)))
            {
                return true;
            }

            // The fallback compares upper-cased keys one by one, so a key "motor" matches "Motor",
            // at a cost linear in the dictionary size.
            foreach (string key in dic.Keys)
            {
                if (key.ToUpper().Equals(input.Substring(1).ToUpper()))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Parses a tag name against its resolved type object and records the outcome in _mainTag,
        /// _indexes, _indexPositions, _prop, _propIndex and _error; each early return leaves the
        /// first error found in _error, and callers read the result through IsMemberValid,
        /// ErrorCode and Indexes.
        /// </summary>
        public void Split(string tagName, ITypeString tag)
        {
            // Makes sure the upper-case virtual names are in m_listProp before the property checks
            // below consult it.
            this.AddList();
            if (tagName.StartsWith('#'.ToString()))
            {
                tagName = tagName.Remove(0, 1);
            }
            // Results of an earlier Split on this instance are cleared here so a reused item
            // starts from NoError, no indexes and no property.
            this._error = new KeyValuePair<EnumTagStringErrors, string>(EnumTagStringErrors.NoError, "");
            this._indexes = new string[0];
            this._indexPositions = new int[0];
            this._prop = null;

            int result = tagName.IndexOf('.');
            // A dot at position 0 is not treated as a separator; only a dot after at least one
            // character splits off the member or property text.
            if (result > 0)
            {
                this._mainTag = tagName.Substring(0, result);
            }
            else
            {
                this._mainTag = tagName;
            }

            // Bracket parsing only looks at the text before the first dot, so in "A.B[1]" the
            // index belongs to the member and is handled by a child item.
            int indexStart = this._mainTag.IndexOf('[');
            if (indexStart > 0)
            {
                int indexEnd = this._mainTag.LastIndexOf(']');
                // A '[' with no later ']', as in "Arr[3", records InvalidIndex and stops.
                if (indexEnd < indexStart)
                {
                    this._error = new KeyValuePair<EnumTagStringErrors, string>(EnumTagStringErrors.InvalidIndex, this._mainTag);
                    return;
                }
                indexStart++;
                // For "Arr[3,10]", indexStart becomes 4, the text "3,10" gives indexes ["3","10"] and
                // positions [4, 6], which are offsets into the name after the '#' is removed.
                // _mainTag then becomes "Arr".
                this._indexes = this._mainTag.Substring(indexStart, indexEnd - indexStart).Split(new char[]
                {
                    ','
                });
                this._indexPositions = new int[this._indexes.Length];
                this._indexPositions[0] = indexStart;
                for (int position = 1; position < this._indexes.Length; position++)
                {
                    this._indexPositions[position] = this._indexPositions[position - 1] + this._indexes[position - 1].Length + 1;
                }
                this._mainTag = this._mainTag.Substring(0, indexStart - 1);
            }

            // propPos stays -1 unless the text after the dot is to be read as a property of this
            // tag; FillProp does nothing with -1.
            int propPos = -1;
            string propName = "";
            if (result > 0)
            {
                object obj = tag;
                // Upper-casing lets the text after the dot match the upper-case virtual names in
                // m_listProp, so "_Name" and "_name" are treated alike.
                propName = tagName.Substring(result + 1).ToUpper();
                // The rest is taken as a property when TagManager.IsUDT rejects the type or when
                // it is one of the virtual names; otherwise it is resolved as a member in the
                // branches below.
                if (!TagManager.IsUDT(obj) || this.m_listProp.Contains(propName))
                {
                    propPos = result;
                }
                else if (obj is AbstractVector)
                {
                    // For a vector the bracket count must match its dimensions before its sample
                    // element is used to look up the member.
                    if (!this.ValidateArray(obj as ITypeString))
                    {
                        this._error = new KeyValuePair<EnumTagStringErrors, string>(EnumTagStringErrors.InvalidIndex, this._mainTag);
                        return;
                    }
                    TagManager tm = (TagManager)((AbstractVector)obj).getSample();
                    result++;
                    // text is everything after the first dot, e.g. "Pos.X" for "Arr[1].Pos.X";
                    // only its first segment "Pos" is looked up here, and the whole text is split
                    // again by a child item so deeper members and indexes are checked the same
                    // way.
                    string text = tagName.Substring(result);

                    string resName = text;
                    if (resName.Contains("."))
                        resName = resName.Split('.').ToList().First();
                    if (resName.Contains("[".ToString()))
                        resName = resName.Split('[').ToList().First();

                    ITypeString typeString = tm.Get(resName) as ITypeString;
                    if (TagManager.IsDummyTag(typeString))
                    {
                        this._error = new KeyValuePair<EnumTagStringErrors, string>(EnumTagStringErrors.InvalidMember, text);
                        return;
                    }
                    // The child gets its own '#' prefix, which its Split strips again; a null
                    // lookup result passes an empty type string.
                    this._member = this.CreateMember("#" + text, 0, (typeString != null) ? typeString.StringType : "");
                    this._member.Split("#" + text, typeString);
                    // A child failure is copied up unchanged, so ErrorCode may name the child's
                    // text rather than this tag.
                    if (!this._member.IsMemberValid)
                    {
                        this._error = this._member.ErrorCode;
                        return;
                    }
                    // A property found at the deepest level is copied up so this item's call text
                    // can use its index.
                    if (this._member._prop != null)
                    {
                        this._prop = this._member._prop;
                        this._propIndex = this._member._propIndex;
                    }
                    return;
                }
                else if (obj is TagManager && this.Indexes.Length == 0)
                {
                    // Same member resolution as the vector case, taken only when no brackets were
                    // given; a TagManager with brackets skips this branch and records InvalidIndex
                    // further down.
                    TagManager tm = (TagManager)obj;
                    result++;
                    string text2 = tagName.Substring(result);

                    string resName2 = text2;
                    if (resName2.Contains("."))
                        resName2 = resName2.Split('.').ToList().First();
                    if (resName2.Contains("["))
                        resName2 = resName2.Split('[').ToList().First();

                    ITypeString typeString2 = tm.Get(resName2) as ITypeString;
                    if (TagManager.IsDummyTag(typeString2))
                    {
                        this._error = new KeyValuePair<EnumTagStringErrors, string>(EnumTagStringErrors.InvalidMember, text2);
                        return;
                    }
                    this._member = this.CreateMember("#" + text2, 0, (typeString2 != null) ? typeString2.StringType : "");
                    this._member.Split("#" + text2, typeString2);
                    if (!this._member.IsMemberValid)
                    {
                        this._error = this._member.ErrorCode;
                        return;
                    }
                    if (this._member._prop != null)
                    {
                        this._prop = this._member._prop;
                        this._propIndex = this._member._propIndex;
                    }
                    return;
                }
            }

            // Reached for plain tags, for property access and for the virtual names; a missing
            // type object records InvalidTag.
            if (tag == null)
            {
                this._error = new KeyValuePair<EnumTagStringErrors, string>(EnumTagStringErrors.InvalidTag, this._mainTag);
                return;
            }
            if (tag is AbstractVector)
            {
                // The bracket count is checked against the vector's dimensions unless the dot text
                // is a virtual name, which is allowed on the vector itself, e.g. "Arr._Name" with
                // no brackets.
                if (!this.ValidateArray(tag) && !this.m_listProp.Contains(propName))
                {
                    this._error = new KeyValuePair<EnumTagStringErrors, string>(EnumTagStringErrors.InvalidIndex, this._mainTag);
                    return;
                }
                try
                {
                    // The vector is replaced by its sample element so the item and property checks
                    // below apply to the element type; any exception from getSample is reported as
                    // InvalidIndex.
                    tag = ((AbstractVector)tag).getSample();
                }
                catch
                {
                    this._error = new KeyValuePair<EnumTagStringErrors, string>(EnumTagStringErrors.InvalidIndex, this._mainTag);
                    return;
                }
            }
            else if (this._indexes.Length != 0)
            {
                // Brackets on a type that is not a vector are an index error.
                this._error = new KeyValuePair<EnumTagStringErrors, string>(EnumTagStringErrors.InvalidIndex, this._mainTag);
                return;
            }

            // Only ITag and TagManager types are accepted as the final element.
            if (!this.ValidateItem(tag))
            {
                this._error = new KeyValuePair<EnumTagStringErrors, string>(EnumTagStringErrors.InvalidMember, this._mainTag);
                return;
            }
            // Properties are resolved only for ITag types; a TagManager reached here stays valid
            // with no property.
            if (tag is ITag)
            {
                this.FillProp(tag, propPos, tagName);
            }
            else if (!(tag is TagManager))
            {
                this._error = new KeyValuePair<EnumTagStringErrors, string>(EnumTagStringErrors.MissingMember, this._mainTag);
            }
        }
        /// <summary>
        /// Resolves the text after the dot at propPos to a property index and property on the tag;
        /// a propPos below zero means there is no property text and nothing changes.
        /// </summary>
        protected void FillProp(ITypeString tag, int propPos, string tagName)
        {
            if (propPos < 0)
            {
                return;
            }
            // For "Motor.Speed" propPos is 5, so the name passed is "Speed".
            this._propIndex = ((ITag)tag).GetPropertyIndex(tagName.Substring(propPos + 1));
            // An unknown name is an error unless it is one of the three virtual names, compared
            // case-insensitively; those leave _prop null and _propIndex negative, so
            // CreateCallNames does not use its GetProp form for them.
            if (this._propIndex < 0)
            {
                string text = tagName.Substring(propPos + 1);
                if (!text.ToUpper().Equals("_Name".ToUpper())
                    && !text.ToUpper().Equals("_NameWithoutIndexes".ToUpper())
                    && !text.ToUpper().Equals("_ParentName".ToUpper()))
                {
                    this._error = new KeyValuePair<EnumTagStringErrors, string>(EnumTagStringErrors.InvalidProperty, this._mainTag);
                }
                return;
            }
            this._prop = ((ITag)tag).GetProperty(this._propIndex);
        }
        /// <summary>
        /// True only for ITag and TagManager instances; null gives false.
        /// </summary>
        protected bool ValidateItem(ITypeString tag)
        {
            return tag is ITag || tag is TagManager;
        }
        /// <summary>
        /// Checks the parsed bracket count against the vector's rank: Vector1Dim needs exactly one
        /// index, Vector2Dim two and Vector3Dim three, so "M[1]" on a Vector2Dim fails; null fails
        /// and any other type passes.
        /// </summary>
        protected bool ValidateArray(ITypeString tag)
        {
            if (tag == null)
            {
                return false;
            }
            if (tag is Vector1Dim && this._indexes.Length != 1)
            {
                return false;
            }
            if (tag is Vector2Dim && this._indexes.Length != 2)
            {
                return false;
            }
            if (tag is Vector3Dim && this._indexes.Length != 3)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// True while _error holds NoError, which Split sets at its start.
        /// </summary>
        public bool IsMemberValid
        {
            get
            {
                return this._error.Key == EnumTagStringErrors.NoError;
            }
        }
        public KeyValuePair<EnumTagStringErrors, string> ErrorCode
        {
            get
            {
                return this._error;
            }
        }
        /// <summary>
        /// Gives the parsed index texts, but an empty array once an error is recorded, so callers
        /// never see indexes from a failed parse.
        /// </summary>
        public string[] Indexes
        {
            get
            {
                if (!this.IsMemberValid)
                {
                    return new string[0];
                }
                return this._indexes;
            }
        }
        /// <summary>
        /// Builds two strings of generated code from the screen tag and the parts list:
        /// _replaceCallName reads the value and _subscribeCallName subscribes to it. Member names
        /// go inside a quoted GetMember argument and index texts are spliced in as concatenated
        /// expressions, so "#Arr" with parts [index i, member Speed] gives
        /// Arr.GetMember("["+i+"].Speed").Value and
        /// Arr.GetMember("["+i+"].Speed").GetSubscribedProperty().
        /// </summary>
        private void CreateCallNames()
        {
            bool appendValue = true;
            string virtualProp = null;
            StringBuilder sb = new StringBuilder();

            //Skip the leading '#' characters of the tag
            int start = 0;
            while (start < m_ScreenTag.Length && m_ScreenTag[start] == '#')
            {
                start++;
            }
            string tagName = m_ScreenTag.Substring(start);

            // In fact mode the tag name opens a quoted argument of TagManager.ConvertRbsFact,
            // closed at once when there are no parts and otherwise by the member handling below;
            // "#T" with member A gives TagManager.ConvertRbsFact(facts, "T.A").
            if (isRbsFact)
            {
                sb.Append(string.Format("TagManager.ConvertRbsFact(facts, \"{0}", tagName));
                if (m_listParams.Count == 0)
                {
                    sb.Append("\")");
                }
            }
            else
            {
                sb.Append(tagName);
            }

            // memberOpen is true while a GetMember(" argument has been started but not yet closed
            // with ").
            bool memberOpen = false;
            foreach (object param in m_listParams)
            {
                if (param is ScreenTagMember)
                {
                    ScreenTagMember member = (ScreenTagMember)param;
                    // Every member except the last only adds its name to the path, and the first
                    // one in the non-fact form also opens the GetMember argument, so parts [A, B]
                    // on "#T" give T.GetMember(".A.B"); positions come from IndexOf, which relies
                    // on each part being a distinct object.
                    if (m_listParams.IndexOf(param) != m_listParams.Count - 1)
                    {
                        if (!isRbsFact && m_listParams.IndexOf(param) == 0)
                        {
                            sb.Append(string.Format(".GetMember(\".{0}", member.MemberName));
                            memberOpen = true;
                        }
                        else
                        {
                            sb.Append(string.Format(".{0}", member.MemberName));
                        }
                        continue;
                    }

                    // When Split resolved a property, the last member's name is not written: a
                    // member named VALUE in any case reads .Value directly, otherwise the property
                    // is read by index, e.g. _propIndex 2 on "#Motor" gives Motor.GetProp(2).Value
                    // and Motor.GetSubscribedProperty(2).
                    if (_prop != null && _propIndex > -1)
                    {
                        if (memberOpen || isRbsFact)
                        {
                            sb.Append("\")");
                            memberOpen = false;
                        }
                        _replaceCallName = sb.ToString();
                        if (member.MemberName.ToUpper() == "VALUE")
                            _replaceCallName += ".Value";
                        else
                            _replaceCallName = string.Format("{0}.GetProp({1}).{2}", _replaceCallName, _propIndex, "Value");

                        _subscribeCallName = string.Format("{0}.{1}({2})", sb.ToString(), "GetSubscribedProperty", _propIndex);
                        return;
                    }

                    string memberName = member.MemberName.ToUpper();
                    // The three virtual names are not written into the path; they are remembered
                    // so the matching suffix is added to the replace call after the loop while the
                    // subscribe call targets the owner.
                    if (memberName == "_NAME" || memberName == "_NAMEWITHOUTINDEXES" || memberName == "_PARENTNAME")
                    {
                        appendValue = false;
                        virtualProp = member.MemberName.ToUpper();
                        if (isRbsFact)
                            sb.Append("\")");
                    }
                    else if (isRbsFact)
                    {
                        // In fact mode the last member closes the quoted ConvertRbsFact argument.
                        sb.Append(string.Format(".{0}\")", member.MemberName));
                    }
                    else
                    {
                        // A last member with no argument open, as when it is the only part, opens
                        // one here, so "#Motor" with member Speed gives Motor.GetMember(".Speed").
                        if (!memberOpen)
                        {
                            sb.Append(".GetMember(\"");
                            memberOpen = true;
                        }
                        sb.Append(string.Format(".{0}", member.MemberName));
                    }

                    // Whichever way the last member was written, the GetMember argument is closed
                    // after it.
                    if (memberOpen)
                    {
                        sb.Append("\")");
                        memberOpen = false;
                    }
                }
                else if (param is ScreenTagIndex)
                {
                    // Several indexes are joined so a quoted comma is concatenated between them,
                    // e.g. i and j give i+","+j.
                    string indexes = string.Join("+\",\"+", ((ScreenTagIndex)param).IndexesAsString);
                    // An index after other parts continues the open argument; an index as the
                    // first part opens GetMember itself.
                    if (m_listParams.IndexOf(param) != 0)
                    {
                        sb.Append(string.Format("[\"+{0}+\"]", indexes));
                    }
                    else
                    {
                        sb.Append(string.Format(".GetMember(\"[\"+{0}+\"]", indexes));
                        memberOpen = true;
                    }
                }
            }

            // Closes an argument left open when the list ends with an index.
            if (memberOpen)
            {
                sb.Append("\")");
                memberOpen = false;
            }
            _replaceCallName = sb.ToString();

            // Fact mode uses the built text for both calls and appends neither .Value nor
            // GetSubscribedProperty.
            if (isRbsFact)
            {
                _subscribeCallName = sb.ToString();
                return;
            }

            // Virtual names end the replace call with their canonical spelling whatever case was
            // typed, e.g. "_name" becomes ._Name.
            if (appendValue)
            {
                _replaceCallName += ".Value";
            }
            else
            {
                switch (virtualProp.ToUpper())
                {
                    case "_NAME":
                        {
                            _replaceCallName += string.Format(".{0}", "_Name");
                            break;
                        }
                    case "_NAMEWITHOUTINDEXES":
                        {
                            _replaceCallName += string.Format(".{0}", "_NameWithoutIndexes");
                            break;
                        }
                    case "_PARENTNAME":
                        {
                            _replaceCallName += string.Format(".{0}", "_ParentName");
                            break;
                        }
                }
            }
            // For "#T" with the single member _Name this gives T._Name as the replace call and
            // T.GetSubscribedProperty() here.
            _subscribeCallName = sb.ToString() + ".GetSubscribedProperty()";
        }
        /// <summary>
        /// Strips one known trailing accessor from a call string: the first suffix in the list that
        /// the text ends with decides, and every ".Suffix" occurrence of it is then removed, not
        /// only the last. Matching is case-sensitive, hence the paired spellings;
        /// T.GetMember(".A").Value gives T.GetMember(".A"). If the suffix is present without a dot
        /// before it, the text comes back unchanged.
        /// </summary>
        public static string NormalizeRuntimeCall(string screenTagCall)
        {
            if (screenTagCall.EndsWith("_Name"))
            {
                return screenTagCall.Replace("._Name", "");
            }

            if (screenTagCall.EndsWith("_NAME"))
            {
                return screenTagCall.Replace("._NAME", "");
            }

            if (screenTagCall.EndsWith("_NameWithoutIndexes"))
            {
                return screenTagCall.Replace("._NameWithoutIndexes", "");
            }

            if (screenTagCall.EndsWith("_NAMEWITHOUTINDEXES"))
            {
                return screenTagCall.Replace("._NAMEWITHOUTINDEXES", "");
            }

            if (screenTagCall.EndsWith("_ParentName"))
            {
                return screenTagCall.Replace("._ParentName", "");
            }
            if (screenTagCall.EndsWith("_PARENTNAME"))
            {
                return screenTagCall.Replace("._PARENTNAME", "");
            }

            if (screenTagCall.EndsWith("Value"))
            {
                return screenTagCall.Replace(".Value", "");
            }

            if (screenTagCall.EndsWith("VALUE"))
            {
                return screenTagCall.Replace(".VALUE", "");
            }

            if (screenTagCall.EndsWith("GetMember"))
            {
                return screenTagCall.Replace(".GetMember", "");
            }

            if (screenTagCall.EndsWith("GetIndex"))
            {
                return screenTagCall.Replace(".GetIndex", "");
            }

            if (screenTagCall.EndsWith("GetSubscribedProperty"))
            {
                return screenTagCall.Replace(".GetSubscribedProperty", "");
            }

            return screenTagCall;
        }

        /// <summary>
        /// Starts a new member part whose name begins with the given character; later characters
        /// arrive through AppendMember.
        /// </summary>
        public void AddMember(char chMember)
        {
            ScreenTagItem.ScreenTagMember screenTagMember = new ScreenTagItem.ScreenTagMember();
            screenTagMember.AppendToMemberName(chMember);
            this.m_listParams.Add(screenTagMember);
        }

        /// <summary>
        /// Fills m_listProp with the upper-case virtual names once; later calls leave it as it is.
        /// </summary>
        public void AddList()
        {
            if (this.m_listProp.Count == 0)
            {
                this.m_listProp.Add("_NAME");
                this.m_listProp.Add("_PARENTNAME");
                this.m_listProp.Add("_NAMEWITHOUTINDEXES");
            }
        }

        /// <summary>
        /// Extends the name of the last part only if it is a member; when the last part is an index
        /// or the list is empty the character is dropped, and the loop body runs at most once.
        /// </summary>
        public void AppendMember(char chMember)
        {
            var tmp = m_listParams.LastOrDefault() as ScreenTagMember;
            while (tmp != null)
            {
                tmp.AppendToMemberName(chMember);
                return;
            }
        }

        /// <summary>
        /// With no index part last, starts a new index part holding the character; with one last,
        /// finishes its current index text and starts the next index with the character, so
        /// AddIndex('i') then AddIndex('j') yields the two indexes i and j.
        /// </summary>
        public void AddIndex(char chIndex)
        {
            ScreenTagItem.ScreenTagIndex screenTagIndex = this.m_listParams.LastOrDefault() as ScreenTagItem.ScreenTagIndex;
            if (screenTagIndex == null)
            {
                screenTagIndex = new ScreenTagItem.ScreenTagIndex();
                screenTagIndex.AppendToIndexBuffer(chIndex);
                this.m_listParams.Add(screenTagIndex);
                return;
            }

            while (true)
            {
                screenTagIndex.FinishIndexBuffer();
                screenTagIndex.AppendToIndexBuffer(chIndex);
                break;
            }
        }
        /// <summary>
        /// Extends the current index text when the last part is an index; otherwise the character
        /// is dropped.
        /// </summary>
        public void AppendIndex(char chIndex)
        {
            ScreenTagItem.ScreenTagIndex screenTagIndex = this.m_listParams.LastOrDefault() as ScreenTagItem.ScreenTagIndex;
            while (screenTagIndex != null)
            {
                screenTagIndex.AppendToIndexBuffer(chIndex);
                break;
            }
        }

        /// <summary>
        /// Reads the live value by walking the parts over the wrapper: members step through
        /// GetMember, indexes through GetIndex with their integer values, and a last member spelled
        /// exactly _Name, _NameWithoutIndexes or _ParentName reads that property instead; a null
        /// wrapper gives null.
        /// </summary>
        public object GetScreenTagValue(ScriptTagWrapper screenVar)
        {
            object val = null;
            ScriptTagWrapper obj;
            if (screenVar == null)
            {
                return null;
            }

            obj = screenVar;
            foreach (object param in this.m_listParams)
            {
                if (param is ScreenTagItem.ScreenTagMember)
                {
                    ScreenTagItem.ScreenTagMember screenTagMember = (ScreenTagItem.ScreenTagMember)param;
                    if (this.m_listParams.IndexOf(param) != this.m_listParams.Count - 1)
                    {
                        obj = obj.GetMember("." + screenTagMember.MemberName);
                        continue;
                    }

                    string memberName = screenTagMember.MemberName;
                    if (memberName == "_Name")
                    {
                        val = obj._Name;
                    }
                    else if (memberName == "_NameWithoutIndexes")
                    {
                        val = obj._NameWithoutIndexes;
                    }
                    else if (memberName == "_ParentName")
                    {
                        val = obj._ParentName;
                    }
                    else
                    {
                        obj = obj.GetMember("." + screenTagMember.MemberName);
                    }
                }
                else if (param is ScreenTagIndex)
                {
                    // Non-numeric index texts become 0 through IndexesAsInt, so a variable index
                    // such as i reads element 0.
                    obj = obj.GetIndex(((ScreenTagIndex)param).IndexesAsInt);
                }
            }

            // Value is read from the reached wrapper when no virtual name was read, and also when
            // a virtual name itself returned null.
            if (val == null)
            {
                val = obj.Value;
            }

            // Remove in File Path
            if (val is string)
            {
                // A string with a backslash or with at least two '/' keeps only the text after its
                // last '/': "a/b/c.png" gives "c.png", while "a/b" and a path with backslashes
                // only stay unchanged.
                if (((string)val).Contains("\\") || ((string)val).Split('/').Length > 2)
                {
                    string[] arrValue = ((string)val).Split('/');
                    val = arrValue[arrValue.Length - 1];
                }
            }
            return val;
        }
        /// <summary>
        /// Releases this item's state once; later calls return early.
        /// </summary>
        public virtual void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (this._disposed)
            {
                return;
            }
            // Also disposes the nested member item; the parts in the list are cleared without
            // being disposed.
            if (disposing)
            {
                this._indexes = null;
                this._indexPositions = null;
                if (this._member != null)
                {
                    this._member.Dispose();
                }
                this._member = null;
                this._prop = null;
                this._mainTag = null;
                this.m_ScreenTag = null;
                this._originalCallName = null;
                this._replaceCallName = null;
                this._subscribeCallName = null;
                if (this.m_listParams != null)
                {
                    this.m_listParams.Clear();
                }
                this.m_listParams = null;
                if (this.m_listProp != null)
                {
                    this.m_listProp.Clear();
                }
                this.m_listProp = null;
                this._disposed = true;
            }
        }
        /// <summary>
        /// Selects the TagManager.ConvertRbsFact form of the generated call text; CreateMember
        /// copies it to child items.
        /// </summary>
        private bool isRbsFact = false;
        private string m_ScreenTag;
        private string _originalCallName;
        private string _replaceCallName;
        private string _subscribeCallName;
        protected int m_iPos;
        /// <summary>
        /// Member and index parts in the order they appear in the tag; this class adds only
        /// ScreenTagMember and ScreenTagIndex objects to it.
        /// </summary>
        private List<object> m_listParams;
        /// <summary>
        /// Upper-case virtual names that Split accepts as property text even where a member would
        /// otherwise be resolved.
        /// </summary>
        private List<string> m_listProp;

        protected string _mainTag;
        protected string[] _indexes;
        /// <summary>
        /// Start offset of each index text within the tag name after its leading '#' is removed,
        /// parallel to _indexes.
        /// </summary>
        protected int[] _indexPositions;
        /// <summary>
        /// Child item created by Split for a member; owned by this item and disposed with it.
        /// </summary>
        protected ScreenTagItem _member;
        /// <summary>
        /// Property index from ITag.GetPropertyIndex or copied up from a child; CreateCallNames
        /// uses it only when it is above -1 and _prop is set.
        /// </summary>
        protected int _propIndex;
        protected ITagProperty _prop;
        /// <summary>
        /// First error found by Split, paired with the tag or member text it concerns.
        /// </summary>
        protected KeyValuePair<EnumTagStringErrors, string> _error;

        protected bool _disposed;
        /// <summary>
        /// Holds one member name as it is typed character by character; MemberName returns the text
        /// gathered so far.
        /// </summary>
        public class ScreenTagMember : IDisposable
        {
            public void AppendToMemberName(char chMember)
            {
                this.m_memberNameBuffer.Append(chMember);
            }
            public string MemberName
            {
                get
                {
                    return this.m_memberNameBuffer.ToString();
                }
            }
            public virtual void Dispose()
            {
                this.Dispose(true);
                GC.SuppressFinalize(this);
            }
            /// <summary>
            /// Clears the name buffer once; disposing again does nothing.
            /// </summary>
            protected virtual void Dispose(bool disposing)
            {
                if (this._disposed)
                {
                    return;
                }
                if (disposing)
                {
                    if (this.m_memberNameBuffer != null)
                    {
                        this.m_memberNameBuffer.Clear();
                    }
                    this.m_memberNameBuffer = null;
                    this._disposed = true;
                }
            }

            // Member Buffer
            private StringBuilder m_memberNameBuffer = new StringBuilder();

            // Safty
            protected bool _disposed;
        }
        /// <summary>
        /// Collects the comma-separated indexes of one bracket: characters go into a buffer, and
        /// FinishIndexBuffer moves the trimmed buffer text into the index list and empties the
        /// buffer.
        /// </summary>
        public class ScreenTagIndex : IDisposable
        {
            public void AppendToIndexBuffer(char chIndex)
            {
                this.m_indexBuffer.Append(chIndex);
            }
            public void FinishIndexBuffer()
            {
                // Trim removes surrounding whitespace, so a blank buffer adds an empty index text.
                this.m_indexesList.Add(this.m_indexBuffer.ToString().Trim());

                while (m_indexesList.Count != 0 && (m_indexesList[m_indexesList.Count - 1].EndsWith("\t")))
                {
                    m_indexesList[m_indexesList.Count - 1] = m_indexesList[m_indexesList.Count - 1].Substring(0, m_indexesList[m_indexesList.Count - 1].Length - 1);
                }

                while (m_indexesList.Count != 0 && (m_indexesList[m_indexesList.Count - 1].EndsWith(" ")))
                {
                    m_indexesList[m_indexesList.Count - 1] = m_indexesList[m_indexesList.Count - 1].Substring(0, m_indexesList[m_indexesList.Count - 1].Length - 1);
                }

                this.m_indexBuffer.Remove(0, this.m_indexBuffer.Length);
            }
            /// <summary>
            /// Flushes any pending buffer text first so the last index typed is included.
            /// </summary>
            public string[] Indexes
            {
                get
                {
                    while (m_indexBuffer.Length > 0)
                    {
                        this.FinishIndexBuffer();
                    }
                    return this.m_indexesList.ToArray();
                }
            }
            public string[] IndexesAsString
            {
                get
                {
                    return this.Indexes;
                }
            }
            /// <summary>
            /// Works on the finished list only, without flushing the buffer, so it depends on
            /// Indexes or FinishIndexBuffer having run first; texts that int.Parse rejects,
            /// including empty ones, become 0.
            /// </summary>
            public int[] IndexesAsInt
            {
                get
                {
                    return this.m_indexesList.ConvertAll<int>((string index) =>
                    {
                        int result;
                        try
                        {
                            result = int.Parse(index);
                        }
                        catch
                        {
                            result = 0;
                        }
                        return result;
                    }).ToArray();
                }
            }
            public virtual void Dispose()
            {
                this.Dispose(true);
                GC.SuppressFinalize(this);
            }
            /// <summary>
            /// Clears and drops the buffer and the list once; the index properties above cannot be
            /// used afterwards.
            /// </summary>
            protected virtual void Dispose(bool disposing)
            {
                if (this._disposed)
                {
                    return;
                }
                if (disposing)
                {
                    if (this.m_indexBuffer != null)
                    {
                        this.m_indexBuffer.Clear();
                    }
                    this.m_indexBuffer = null;
                    if (this.m_indexesList != null)
                    {
                        this.m_indexesList.Clear();
                    }
                    this.m_indexesList = null;
                    this._disposed = true;
                }
            }

            // Member Buffer
            private StringBuilder m_indexBuffer = new StringBuilder();

            // Member List
            private List<string> m_indexesList = new List<string>();

            // Safty
            protected bool _disposed;
        }
    }
}
