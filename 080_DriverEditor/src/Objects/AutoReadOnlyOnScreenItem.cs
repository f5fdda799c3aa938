/*
 * Pairs a tag with a flag recording whether it can be read.
 */
using Kernel.Tag;

namespace DriverEditor.Objects
{
    public class AutoReadOnlyOnScreenItem
    {
        public ITag Tag { get; set; }
        public bool CanRead { get; set; }
    }
}
