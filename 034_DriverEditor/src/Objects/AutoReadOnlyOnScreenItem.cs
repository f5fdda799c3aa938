/*
 * Pairs a tag with a read flag exposed as CanRead; both are plain get/set properties with no
 * checks.
 */
using Kernel.Tag;

namespace DriverEditor.Objects
{
    public class AutoReadOnlyOnScreenItem
    {
        private ITag _tag;
        public ITag Tag
        {
            get { return _tag; }
            set { _tag = value; }
        }

        private bool _v;
        public bool CanRead
        {
            get { return _v; }
            set { _v = value; }
        }
    }
}
