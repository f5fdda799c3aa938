/*
 * Ways to view a rule: structured or as blocks.
 */
namespace Kernel.Helpers
{
    public enum RbsRuleModeView
    {
        Structed,
        Block
    }
}
