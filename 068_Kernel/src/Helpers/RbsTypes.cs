/*
 * Rule-system item kinds; None is -1, so RuleSets is zero.
 */
namespace Kernel.Helpers
{
    public enum RbsTypes
    {
        None = -1,
        RuleSets,
        Rules,
        Fact,
        Assertions
    }
}
