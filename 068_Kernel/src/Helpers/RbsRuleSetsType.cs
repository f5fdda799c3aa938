/*
 * Rule set inference direction: forward or backward chaining.
 */
namespace Kernel.Helpers
{
    public enum RbsRuleSetsType
    { 
        ForwardChaining,
        BackwardChaining
    }
}
