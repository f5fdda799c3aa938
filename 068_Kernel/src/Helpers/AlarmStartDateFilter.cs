namespace Kernel.Helpers
{
    /// <summary>
    /// Values are implicit. Actived is 0 and is the default filter.
    /// </summary>
    public enum AlarmStartDateFilter
    {
        /// <summary>
        /// Active filter
        /// </summary>
        Actived,

        /// <summary>
        /// Ack filter
        /// </summary>
        Acknowledged,

        /// <summary>
        /// Normalized filter
        /// </summary>
        Normalized
    }
}
