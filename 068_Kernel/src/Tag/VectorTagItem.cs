/*
 * Checks the index part of a vector tag against the declared sizes of its vector type.
 * ValidateArray takes the dimension count from the tag's type, requires exactly that many parsed
 * indexes and checks each one through special. When AllowTagInIndex is set, an index may itself be
 * a tag reference: an '@' index is parsed by a nested VectorTagEnumerator, and a '#' index is
 * resolved through the screen tag dictionary and a ScreenTagEnumerator. Most failures record an
 * InvalidIndex error against the main tag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Kernel.ObjectChanges;

namespace Kernel.Tag
{
    public class VectorTagItem : TagItem
    {
        public VectorTagItem(string tag, int pos, Dictionary<string, string> screenTagsDic) : base(tag, pos,screenTagsDic)
        {

        }

        public VectorTagItem(string tag, int pos, TagManager td, Dictionary<string, string> screenTagsDic) : base(tag, pos, td, screenTagsDic)
        {

        }

        public VectorTagItem(string tag, int pos, TagManager td, bool allowTagInIndex, bool validateDynamicTagIndex,
            Dictionary<string, string> screenTagsDic)
            : base(tag, pos, td, allowTagInIndex, validateDynamicTagIndex, screenTagsDic)
        {

        }

        public override TagItem CreateMember(string tag, int pos, TagManager tm, Dictionary<string, string> screenTagsDic)
        {
            // Nested members inherit this item's two flags, so the same index rules apply along
            // the whole member chain.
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
        /// Returns false for null, and true for a tag that is none of the three vector types. Each
        /// vector type needs an exact index count, so a one-dimension vector with two indexes
        /// fails.
        /// </summary>
        protected override bool ValidateArray(ITypeString tag)
        {
            if (tag == null)
                return false;

            var result = true;

            if(tag is Vector1Dim)
            {
                // Only this branch passes the DynamicVector flag, so a bound check can be skipped
                // only for one-dimension vectors.
                result = _indexes.Length == 1 &&
                         special(0, ((Vector1Dim)tag).Size1.ValueInt, tag is DynamicVector);
            }
            else if (tag is Vector2Dim)
            {
                result = _indexes.Length == 2 &&
                         special(0, ((Vector2Dim) tag).Size1.ValueInt) &&
                         special(1, ((Vector2Dim) tag).Size2.ValueInt);
            }
            else if(tag is Vector3Dim)
            {
                result = _indexes.Length == 3 &&
                         special(0, ((Vector3Dim)tag).Size1.ValueInt) &&
                         special(1, ((Vector3Dim)tag).Size2.ValueInt) &&
                         special(2, ((Vector3Dim)tag).Size3.ValueInt);
            }

            return result;
        }

        /// <summary>
        /// Checks index number c against size d. A missing dictionary or an unknown '#' base name
        /// returns false without setting _error; the other failure paths set it.
        /// </summary>
        private bool special(int c, int d, bool validateDynamicTagIndex = false)
        {
            if ((_indexes[c].Contains('@') || _indexes[c].Contains('#')) && _allowTagInIndex)
            {
                if (_indexes[c].Contains('@'))
                {
                    using (var te = new VectorTagEnumerator(_indexes[c], ScreenTagsDic))
                    {
                        te.AllowTagInIndex = true;

                        // Only the first item of the nested index is checked, so an empty
                        // enumeration or a valid first item is accepted.
                        if (te.MoveNext() && !te.Current.IsValid)
                        {
                            _error = new KeyValuePair<EnumTagStringErrors, string>(EnumTagStringErrors.InvalidIndex, _mainTag);
                            return false;
                        }
                    }

                    return true;
                }

                if (ScreenTagsDic == null || _indexes.Length <= c)
                    return false;

                // Reduces the index to its base tag name for the lookup, e.g. '#Pump.Speed[2]'
                // becomes 'Pump.Speed[2]' and then 'Pump'.
                string tagIndex = _indexes[c].Replace("#", "");

                if (tagIndex.Contains('.'))
                    tagIndex = tagIndex.Split('.')[0];

                if (tagIndex.Contains("["))
                    tagIndex = tagIndex.Split('[')[0];

                if (!ScreenTagsDic.ContainsKey(tagIndex))
                    return false;

                // The full index, still including '#', is parsed against the dictionary entry for
                // that base name, and it passes only if the first parsed item has no error.
                using (var stEnum = new ScreenTagEnumerator(_indexes[c], ScreenTagsDic[tagIndex], false))
                {
                    if (stEnum.MoveNext() && stEnum.Current.ErrorCode.Key == EnumTagStringErrors.None)
                        return true;
                }

                _error = new KeyValuePair<EnumTagStringErrors, string>(EnumTagStringErrors.InvalidIndex, _mainTag);
                return false;
            }

            try
            {
                // Reached when tag references are not allowed or the index holds none, so any '@'
                // or '#' here, or an empty index, is an error.
                if (_indexes[c].Contains('@') || _indexes[c].Contains('#') || string.IsNullOrEmpty(_indexes[c]))
                {
                    _error = new KeyValuePair<EnumTagStringErrors, string>(EnumTagStringErrors.InvalidIndex, _mainTag);
                    return false;
                }

                // The bound check is skipped only for a dynamic vector while
                // ValidateDynamicTagIndex is off; Vector2Dim and Vector3Dim always check.
                var validate = !validateDynamicTagIndex || _validateDynamicTagIndex;

                // The valid range is 0 to d-1: with size 5, '5' and '-1' fail and '4' passes.
                if (validate && (Convert.ToInt32(_indexes[c]) >= d || Convert.ToInt32(_indexes[c]) < 0))
                {
                    _error = new KeyValuePair<EnumTagStringErrors, string>(EnumTagStringErrors.InvalidIndex, _mainTag);
                    return false;
                }
            }
            catch (FormatException)
            {
                // An index that Convert.ToInt32 cannot parse as an integer is accepted rather than
                // rejected.
                return true;
            }
            catch (OverflowException)
            {
                // A number outside the Int32 range is treated as out of bounds.
                _error = new KeyValuePair<EnumTagStringErrors, string>(EnumTagStringErrors.InvalidIndex, _mainTag);
                return false;
            }

            return true;
        }

        public override string MainTag
        {
            get 
            {
                return _mainTag;
            }
        }

        public override string[] Indexes
        {
            get 
            {
                return _indexes;
            }
        }

        public override ITagItem Member
        {
            get
            {
                return _member;
            }
        }
    }
}
