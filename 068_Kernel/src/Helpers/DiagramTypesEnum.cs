/*
 * Diagram block kinds; None is -1, so Rules takes zero.
 */
using ConfigSuite.AttributeHelper;

namespace Kernel.Helpers
{
    public enum DiagramTypesEnum
    {
        None = -1,
        Rules,
        Conditional,
        LogicalOperators,
        Actions,
        Goal
    }
}
