/*
 * Rule-system data kinds: fact or assertion.
 */
namespace Kernel.Helpers
{
    public enum RbsDataType
    {
        Fact,
        Assertion
    }
}
