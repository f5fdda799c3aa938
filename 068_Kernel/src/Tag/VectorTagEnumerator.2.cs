/*
 * Validates array-style tag references against vectors of one, two or three dimensions, and
 * enumerates such references as VectorTagItem objects. Each item's index count must match the
 * vector's dimension count. Each index is either a literal range-checked against that dimension's
 * size, or, when tag-in-index is allowed, a nested reference. A '@' reference is checked by a
 * nested VectorTagEnumerator, and a '#' reference by a ScreenTagEnumerator looked up in
 * ScreenTagsDic. The enumerator's two flags are read each time an item is created, so they affect
 * only items created after they are set.
 */
using System;
using System.Collections.Generic;

namespace Kernel.Tag
{
    public class VectorTagItem : TagItem
    {
        public VectorTagItem(string tag, int pos, Dictionary<string, string> screenTagsDic)
            : base(tag, pos, screenTagsDic)
        {
        }

        public VectorTagItem(string tag, int pos, TagManager td, Dictionary<string, string> screenTagsDic)
            : base(tag, pos, td, screenTagsDic)
        {
        }

        public VectorTagItem(string tag, int pos, TagManager td, bool allowTagInIndex, bool validateDynamicTagIndex, Dictionary<string, string> screenTagsDic)
            : base(tag, pos, td, allowTagInIndex, validateDynamicTagIndex, screenTagsDic)
        {
        }

        /// <summary>
        /// Passes this item's two flags on, so member items are validated under the same rules as
        /// their parent.
        /// </summary>
        public override TagItem CreateMember(string tag, int pos, TagManager tm, Dictionary<string, string> screenTagsDic)
        {
            return new VectorTagItem(tag, pos, tm, _allowTagInIndex, _validateDynamicTagIndex, screenTagsDic);
        }

        protected override bool ValidateItem(ITypeString tag)
        {
            return base.ValidateItem(tag);
        }

        protected override void FillProp(ITypeString tag, int propPos, string tagName)
        {
            base.FillProp(tag, propPos, tagName);
        }

        /// <summary>
        /// A null tag fails. Any type other than the three vector types leaves error false and so
        /// passes. Only the one-dimensional case can mark an index as dynamic, so 2D and 3D indexes
        /// are always range-checked. Because || short-circuits, checking stops at the first bad
        /// index and _error describes that index. Example: a Vector2Dim with sizes 3 and 4 and
        /// indexes "2","4" passes the first check, then fails because 4 is not below 4.
        /// </summary>
        protected override bool ValidateArray(ITypeString tag)
        {
            bool error = false;
            if (tag == null)
            {
                error = true;
            }
            else if (tag is Vector1Dim)
            {
                if (_indexes.Length != 1)
                {
                    error = true;
                }
                else
                {
                    error = !ValidateArrayIndex(0, ((Vector1Dim)tag).Size1.ValueInt, tag is DynamicVector);
                }
            }
            else if (tag is Vector2Dim)
            {
                if (_indexes.Length != 2)
                {
                    error = true;
                }
                else
                {
                    error = !ValidateArrayIndex(0, ((Vector2Dim)tag).Size1.ValueInt)
                        || !ValidateArrayIndex(1, ((Vector2Dim)tag).Size2.ValueInt);
                }
            }
            else if (tag is Vector3Dim)
            {
                if (_indexes.Length != 3)
                {
                    error = true;
                }
                else
                {
                    error = !ValidateArrayIndex(0, ((Vector3Dim)tag).Size1.ValueInt)
                        || !ValidateArrayIndex(1, ((Vector3Dim)tag).Size2.ValueInt)
                        || !ValidateArrayIndex(2, ((Vector3Dim)tag).Size3.ValueInt);
                }
            }
            return !error;
        }

        private bool ValidateArrayIndex(int index, int size, bool isDynamic = false)
        {
            // Nested references are handled only when the flag is set; otherwise '@' or '#' falls
            // through to the literal path below and is rejected there. If the text holds both
            // characters, '@' wins.
            if (_allowTagInIndex && (_indexes[index].Contains('@') || _indexes[index].Contains('#')))
            {
                if (_indexes[index].Contains('@'))
                {
                    VectorTagEnumerator vectorEnumerator = new VectorTagEnumerator(_indexes[index], ScreenTagsDic);
                    vectorEnumerator.AllowTagInIndex = true;
                    // Only the first item the nested enumerator yields is checked; if it yields
                    // none, the index is accepted.
                    if (vectorEnumerator.MoveNext())
                    {
                        if (!vectorEnumerator.Current.IsValid)
                        {
                            _error = new KeyValuePair<EnumTagStringErrors, string>(EnumTagStringErrors.InvalidIndex, _mainTag);
                            vectorEnumerator.Dispose();
                            return false;
                        }
                    }
                    vectorEnumerator.Dispose();
                    return true;
                }

                // These false returns, and the one for an unknown name below, record no error in
                // _error.
                if (ScreenTagsDic == null || _indexes.Length <= index)
                    return false;
                // Reduces the reference to its base name to find the screen entry. Example:
                // "#Speed.Value" gives "Speed" and "#Arr[2]" gives "Arr". The full original text
                // is still what the ScreenTagEnumerator parses.
                string tagName = _indexes[index].Replace('#'.ToString(), "");
                if (tagName.Contains("."))
                {
                    tagName = tagName.Split('.')[0];
                }
                if (tagName.Contains("["))
                {
                    tagName = tagName.Split('[')[0];
                }
                if (!ScreenTagsDic.ContainsKey(tagName))
                    return false;

                ScreenTagEnumerator screenEnumerator = new ScreenTagEnumerator(_indexes[index], ScreenTagsDic[tagName], false);
                // Success needs at least one item whose ErrorCode is NoError; an empty enumeration
                // counts as invalid.
                if (screenEnumerator.MoveNext())
                {
                    KeyValuePair<EnumTagStringErrors, string> errorCode = screenEnumerator.Current.ErrorCode;
                    if (errorCode.Key == EnumTagStringErrors.NoError)
                    {
                        screenEnumerator.Dispose();
                        return true;
                    }
                }
                _error = new KeyValuePair<EnumTagStringErrors, string>(EnumTagStringErrors.InvalidIndex, _mainTag);
                screenEnumerator.Dispose();
                return false;
            }

            try
            {
                // Literal path: '@' or '#' here means tag references are not allowed, and empty
                // text has no index to check.
                if (_indexes[index].Contains('@') || _indexes[index].Contains('#') || string.IsNullOrEmpty(_indexes[index]))
                {
                    _error = new KeyValuePair<EnumTagStringErrors, string>(EnumTagStringErrors.InvalidIndex, _mainTag);
                    return false;
                }

                bool checkRange;
                // Dynamic vectors may change size, so their range check depends on
                // _validateDynamicTagIndex; when it is off, the text is not parsed at all.
                if (isDynamic)
                {
                    checkRange = _validateDynamicTagIndex;
                }
                else
                {
                    checkRange = true;
                }

                if (checkRange)
                {
                    // With size 5, "4" passes, while "5" and "-1" fail.
                    if (Convert.ToInt32(_indexes[index]) >= 0 && Convert.ToInt32(_indexes[index]) < size)
                    {
                        return true;
                    }
                    else
                    {
                        _error = new KeyValuePair<EnumTagStringErrors, string>(EnumTagStringErrors.InvalidIndex, _mainTag);
                        return false;
                    }
                }
                else
                {
                    return true;
                }
            }
            catch (FormatException)
            {
                // Convert.ToInt32 throws FormatException for non-numeric text such as "abc"; such
                // an index is accepted without a range check.
                return true;
            }
            catch (OverflowException)
            {
                // Digits outside the Int32 range, such as "99999999999", throw OverflowException
                // and are treated as an invalid index.
                _error = new KeyValuePair<EnumTagStringErrors, string>(EnumTagStringErrors.InvalidIndex, _mainTag);
                return false;
            }
        }

        public override string MainTag { get { return _mainTag; } }
        public override string[] Indexes { get { return _indexes; } }
        public override ITagItem Member { get { return _member; } }
    }

    public class VectorTagEnumerator : TagEnumerator
    {
        /// <summary>
        /// Copied into every item created by CreateTagItem; it enables '@' and '#' references
        /// inside indexes.
        /// </summary>
        private bool _allowTagInIndex;
        /// <summary>
        /// When false, indexes of one-dimensional dynamic vectors skip the range check.
        /// </summary>
        private bool _validateDynamicTagIndex;

        public VectorTagEnumerator(string code, Dictionary<string, string> screenTagsDic)
            : base(code, screenTagsDic)
        {
        }

        public VectorTagEnumerator(string code, TagManager tm, Dictionary<string, string> screenTagsDic)
            : base(code, tm, screenTagsDic)
        {
        }

        protected override ITagItem CreateTagItem(string tag, int pos, TagManager tm, Dictionary<string, string> screenTagsDic)
        {
            return new VectorTagItem(tag, pos, tm, _allowTagInIndex, _validateDynamicTagIndex, screenTagsDic);
        }

        public bool AllowTagInIndex
        {
            get { return _allowTagInIndex; }
            set { _allowTagInIndex = value; }
        }

        public bool ValidateDynamicTagIndex
        {
            get { return _validateDynamicTagIndex; }
            set { _validateDynamicTagIndex = value; }
        }
    }
}
