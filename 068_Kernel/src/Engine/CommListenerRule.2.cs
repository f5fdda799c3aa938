/*
 * Filters tags and dynamic vectors by server: one passes only when its CommUri.Server equals the
 * rule's Value as text, compared ordinally and case-sensitively.
 */
using Kernel.Tag;

namespace Kernel.Engine
{
    public class CommListenerRule : AbstractListenerRule
    {
        /// <param name="name"></param>
        /// <param name="value"></param>
        public CommListenerRule(string name, object value) : base(name, value)
        {
        }

        public override bool IsValid(ITag tag)
        {
            return tag.CommUri.Server == Value.ToString();
        }

        public override bool IsValid(DynamicVector tag)
        {
            return tag.CommUri.Server == Value.ToString();
        }
    }
}
