using ConfigSuite.AttributeHelper;

namespace Kernel.Helpers
{
    /// <summary>
    /// Enum with the types of forecast direction of a tag
    /// </summary>
    public enum ForecastDirection
    {
        /// <summary>
        /// None is last, at 3, so the default 0 is Increasing.
        /// </summary>
        Increasing,
        Decreasing,
        Stable,
        None
    }
}
