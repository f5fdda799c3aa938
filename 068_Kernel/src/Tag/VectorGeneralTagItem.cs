/*
 * Produces and checks vector tag items: the enumerator builds one VectorGeneralTagItem per tag,
 * passing on its two flags, and each item then decides whether the resolved object is acceptable
 * and whether its index strings fit the vector's dimensions. Plain numeric indexes are
 * range-checked against the vector sizes. An index containing '@' is parsed as a nested vector
 * tag, and one containing '#' as a screen tag checked against ScreenTagsDic, in both cases only
 * when tags in indexes are allowed. Most index failures record an InvalidIndex error carrying the
 * main tag in _error.
 */
using System;

namespace Kernel.Tag
{
    public class VectorGeneralTagEnumerator : GeneralTagEnumerator
    {
        /// <summary>
        /// Defaults to false, so indexes containing '@' or '#' are rejected unless AllowTagInIndex
        /// is set before items are created.
        /// </summary>
        bool _allowTagInIndex = false;
        bool _acceptsDynamicVector = true;

        public VectorGeneralTagEnumerator(string code, System.Collections.Generic.Dictionary<string, string> screenTagsDic)
            : base(code, screenTagsDic)
        {
            _acceptsDynamicVector = true;
        }

        public VectorGeneralTagEnumerator(string code, TagManager tm, System.Collections.Generic.Dictionary<string, string> screenTagsDic)
            : base(code, tm, screenTagsDic)
        {
            _acceptsDynamicVector = true;
        }

        protected override ITagItem CreateTagItem(string tag, int pos, TagManager tm, System.Collections.Generic.Dictionary<string, string> screenTagsDic)
        {
            // The flags are read as bool values when each item is created, so changing the
            // properties later affects only items created afterwards.
            return new VectorGeneralTagItem(tag, pos, tm, _allowTagInIndex, _acceptsDynamicVector, screenTagsDic);
        }

        /// <summary>
        /// Gets or sets if the item accepts tags and tag managers as indexes.
        /// </summary>
        public bool AllowTagInIndex
        {
            get { return _allowTagInIndex; }
            set { _allowTagInIndex = value; }
        }

        /// <summary>
        /// When false, items reject a resolved DynamicVector in ValidateItem, while other vector
        /// types are still accepted.
        /// </summary>
        public bool AcceptsDynamicVector
        {
            get { return _acceptsDynamicVector; }
            set { _acceptsDynamicVector = value; }
        }

    }



    public class VectorGeneralTagItem : GeneralTagItem
    {
        public VectorGeneralTagItem(string tag, int pos, System.Collections.Generic.Dictionary<string, string> screenTagsDic)
            : base(tag, pos, screenTagsDic)
        {

        }

        public VectorGeneralTagItem(string tag, int pos, TagManager td, System.Collections.Generic.Dictionary<string, string> screenTagsDic)
            : base(tag, pos, td, screenTagsDic)
        {

        }

        public VectorGeneralTagItem(string tag, int pos, TagManager td, bool allowTagInIndex, bool acceptsDynamicVector, System.Collections.Generic.Dictionary<string, string> screenTagsDic)
            : base(tag, pos, td, allowTagInIndex, acceptsDynamicVector, screenTagsDic)
        {

        }

        public override TagItem CreateMember(string tag, int pos, TagManager tm, System.Collections.Generic.Dictionary<string, string> screenTagsDic)
        {
            // Nested members get this item's flags, so they follow the same index and
            // dynamic-vector rules.
            return new VectorGeneralTagItem(tag, pos, tm, _allowTagInIndex, _acceptsDynamicVector, screenTagsDic);
        }


        /// <summary>
        /// Accepts any ITag or TagManager; for an AbstractVector it refuses only a DynamicVector,
        /// and only when dynamic vectors are disallowed. Any other type is rejected.
        /// </summary>
        protected override bool ValidateItem(ITypeString tag)
        {
            if (tag is ITag)
                return true;
            else if (tag is TagManager)
                return true;
            else if (tag is AbstractVector)
            {
                if (_acceptsDynamicVector)
                    return true;
                else if (tag is DynamicVector)
                    return false;
                return true;
            }

            return false;
        }

        protected override void FillProp(ITypeString tag, int propPos, string tagName)
        {
            // Only ITag results get properties filled; vectors and tag managers skip the base
            // step.
            if (tag is ITag)
                base.FillProp(tag, propPos, tagName);
        }

        protected override bool ValidateArray(ITypeString tag)
        {
            if (tag == null)
                return false;

            // With no indexes, the vector is referenced as a whole and passes.
            if (_indexes.Length == 0)
                return true;

            bool invalid = false;

            // The index count must equal the dimension count, so two indexes on a Vector1Dim are
            // invalid. Only the one-dimensional case passes the dynamic flag, which skips the
            // numeric range check. A type that is none of the three vector shapes leaves invalid
            // false and passes.
            if (tag is Vector1Dim)
            {
                if (_indexes.Length == 1)
                    invalid = !IsIndexValid(0, ((Vector1Dim)tag).Size1.ValueInt, tag is DynamicVector);
                else
                    invalid = true;
            }
            else if (tag is Vector2Dim)
            {
                if (_indexes.Length == 2)
                    invalid = !(IsIndexValid(0, ((Vector2Dim)tag).Size1.ValueInt) &&
                                IsIndexValid(1, ((Vector2Dim)tag).Size2.ValueInt));
                else
                    invalid = true;
            }
            else if (tag is Vector3Dim)
            {
                if (_indexes.Length == 3)
                    invalid = !(IsIndexValid(0, ((Vector3Dim)tag).Size1.ValueInt) &&
                                IsIndexValid(1, ((Vector3Dim)tag).Size2.ValueInt) &&
                                IsIndexValid(2, ((Vector3Dim)tag).Size3.ValueInt));
                else
                    invalid = true;
            }

            // IsIndexValid may already have set this same error; setting it here also covers a
            // wrong index count.
            if (invalid)
                _error = new System.Collections.Generic.KeyValuePair<EnumTagStringErrors, string>(EnumTagStringErrors.InvalidIndex, _mainTag);

            return !invalid;
        }

        private bool IsIndexValid(int index, int size, bool isDynamic = false)
        {
            // For an '@' index the first tag found is parsed with tags in indexes allowed, so
            // indexes can nest. If no tag is found at all, the index is accepted.
            if (_indexes[index].Contains('@'))
            {
                if (_allowTagInIndex)
                {
                    VectorTagEnumerator vte = new VectorTagEnumerator(_indexes[index], ScreenTagsDic);
                    vte.AllowTagInIndex = true;
                    if (vte.MoveNext())
                    {
                        if (vte.Current.IsValid == false)
                        {
                            _error = new System.Collections.Generic.KeyValuePair<EnumTagStringErrors, string>(EnumTagStringErrors.InvalidIndex, _mainTag);
                            vte.Dispose();
                            return false;
                        }
                    }
                    vte.Dispose();
                    return true;
                }
                else
                {
                    _error = new System.Collections.Generic.KeyValuePair<EnumTagStringErrors, string>(EnumTagStringErrors.InvalidIndex, _mainTag);
                    return false;
                }
            }
            else if (_indexes[index].Contains('#') && _allowTagInIndex)
            {
                ScreenTagEnumerator ste = new ScreenTagEnumerator(_indexes[index]);
                if (ste.MoveNext())
                {
                    if (ste.Current.IsValid(ScreenTagsDic))
                    {
                        ste.Dispose();
                        return true;
                    }
                }

                _error = new System.Collections.Generic.KeyValuePair<EnumTagStringErrors, string>(EnumTagStringErrors.InvalidIndex, _mainTag);
                ste.Dispose();
                return false;
            }
            else
            {
                try
                {
                    // Only '#' can still be present here, because '@' was handled above, so this
                    // rejects a screen tag when tags in indexes are not allowed.
                    if (_indexes[index].Contains('@') ||
                        _indexes[index].Contains('#'))
                    {
                        _error = new System.Collections.Generic.KeyValuePair<EnumTagStringErrors, string>(EnumTagStringErrors.InvalidIndex, _mainTag);
                        return false;
                    }
                    else
                    {
                        // Non-integer text follows three paths: empty fails with an error, quoted
                        // text fails without setting _error, and other text falls through to true.
                        // For integers, size 5 accepts "0" to "4" and rejects "5" or "-1".
                        if (IsInteger(_indexes[index]) == false)
                        {
                            if (string.IsNullOrEmpty(_indexes[index]))
                            {
                                _error = new System.Collections.Generic.KeyValuePair<EnumTagStringErrors, string>(EnumTagStringErrors.InvalidIndex, _mainTag);
                                return false;
                            }
                            else if (((_indexes[index].Trim().StartsWith("\"")) & (_indexes[index].Trim().EndsWith("\""))) == true)
                                return false;
                        }
                        else if (!isDynamic && (Convert.ToInt32(_indexes[index]) < 0 || Convert.ToInt32(_indexes[index]) >= size))
                        {
                            _error = new System.Collections.Generic.KeyValuePair<EnumTagStringErrors, string>(EnumTagStringErrors.InvalidIndex, _mainTag);
                            return false;
                        }
                    }
                }
                catch (FormatException)
                {
                    // Returns false without recording an error.
                    return false;
                }

            }

            return true;
        }

        /// <summary>
        /// Text outside the int range or not in integer form counts as not an integer and takes the
        /// text branch in IsIndexValid.
        /// </summary>
        private static bool IsInteger(string value)
        {
            int i_temp;
            return int.TryParse(value, out i_temp);
        }

        /// <summary>
        /// Exposes the base item's parsed main tag name, which is also the text stored with each
        /// InvalidIndex error.
        /// </summary>
        public override string MainTag
        {
            get { return _mainTag; }
        }

        /// <summary>
        /// Returns the base index array itself, not a copy, and ValidateArray reads its length to
        /// match the vector's dimensions.
        /// </summary>
        public override string[] Indexes
        {
            get { return _indexes; }
        }

        public override ITagItem Member
        {
            get { return _member; }
        }
    }



}
