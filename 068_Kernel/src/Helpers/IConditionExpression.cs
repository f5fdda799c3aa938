/*
 * Condition expression that reports status, validates, compares and clones itself.
 */
namespace Kernel.Helpers
{
    public interface IConditionExpression
    {
        int GetStatus();

        bool Validate();

        bool Equals(IConditionExpression obj);

        IConditionExpression Clone();
    }
}
