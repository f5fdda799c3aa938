/*
 * Makes the base tag enumerator yield VectorTagItem objects, passing each one the two index flags
 * stored here. The flags are read only when an item is created, so changing them afterwards leaves
 * items already produced unchanged.
 */
using System.Collections.Generic;
using Kernel.ObjectChanges;

namespace Kernel.Tag
{
    public class VectorTagEnumerator : TagEnumerator
    {
        private bool _allowTagInIndex;
        private bool _validateDynamicTagIndex;

        public VectorTagEnumerator(string code, Dictionary<string, string> screenTagsDic)
            : base(code, screenTagsDic)
        {

        }

        public VectorTagEnumerator(string code, TagManager tm, Dictionary<string, string> screenTagsDic)
            : base(code, tm, screenTagsDic)
        {

        }

        /// <summary>
        /// Copies the current flag values into the new item; both flags are false unless their
        /// properties were set.
        /// </summary>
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
