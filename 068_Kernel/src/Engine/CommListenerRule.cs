/*
 * Narrows the listener rule to tags and vectors whose communication URI server equals the rule
 * value's string form.
 */
using Kernel.Tag;

namespace Kernel.Engine
{
  public class CommListenerRule : AbstractListenerRule
  {
    public CommListenerRule(string name, object value)
      : base(name, value)
    {
    }

    public override bool IsValid(ITag tag)
    {
      // The string comparison is ordinal and case-sensitive.
      return tag.CommUri.Server == this.Value.ToString();
    }

    public override bool IsValid(DynamicVector tag)
    {
      return tag.CommUri.Server == this.Value.ToString();
    }
  }
}
