namespace Kernel.Helpers
{
    /// <summary>
    /// Defines how rows and columns are rendered at runtime.
    /// </summary>
    public enum GridLinesVisibility
    {
        /// <summary>
        /// Columns and rows lines are rendered.
        /// </summary>
        All,

        /// <summary>
        /// Only rows are rendered.
        /// </summary>
        OnlyRows,

        /// <summary>
        /// Only columns are rendered.
        /// </summary>
        OnlyColumns,

        /// <summary>
        /// No lines are rendered.
        /// </summary>
        None
    }
}
