using ConfigSuite.AttributeHelper;

namespace Kernel.Helpers
{
    /// <summary>
    /// The type of the cache the runtime should use.
    /// </summary>
    public enum CacheTypeEnum
    {
        /// <summary>
        /// The cache is used for docs.
        /// </summary>
        Document,

        /// <summary>
        /// The cache is used for the screens/viewers.
        /// </summary>
        Screen,

        /// <summary>
        /// The cache is used for the tab deck module.
        /// </summary>
        Tab
    }
}
