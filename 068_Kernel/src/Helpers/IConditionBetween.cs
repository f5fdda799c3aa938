/*
 * Between condition exposing its preceding value and operator, and a label per property.
 */
namespace Kernel.Helpers
{
    public interface IConditionBetween
    {
        string ValueBefore { get; set; }
        string OperatorBefore { get; }
        string GetBlockLabel(string property);
    }
}
