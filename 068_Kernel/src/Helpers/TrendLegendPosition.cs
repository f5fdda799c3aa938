namespace Kernel.Helpers
{
    /// <summary>
    /// Describes where the trend legend is placed.
    /// </summary>
    public enum TrendLegendPosition
    {
        /// <summary>
        /// TopLeft is 0 and is the default.
        /// </summary>
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
    }
}
