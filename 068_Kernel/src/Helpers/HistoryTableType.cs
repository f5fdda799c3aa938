using ConfigSuite.AttributeHelper;

namespace Kernel.Helpers
{
    /// <summary>
    /// Defines the type of table the history creates in the database.
    /// It must be immutable, if it changes it triggers a table history creation.
    /// </summary>
    public enum HistoryTableType
    {
        /// <summary>
        /// One table per tag
        /// </summary>
        OneTablePerTag,

        /// <summary>
        /// Only one table for all tags
        /// </summary>
        SingleTable
    }
}
