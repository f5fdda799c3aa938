namespace Kernel.Logic
{
    /// <summary>
    /// A logical unit holding a single expression whose last result is kept. Implemented by
    /// LogicalExpr and GLogicalExpr.
    /// </summary>
    public interface ILogicalExpr : ILogicalUnit
    {
        bool IsSubscribed { get; }

        bool IsStringConstant { get; }

        object LastResult { get; }

        bool LastResultBool { get; }

        /// <summary>True when the expression's source refers to a screen tag (#name) outside quoted text.</summary>
        bool HasScreenTagExpression { get; }
    }
}
