using ConfigSuite.AttributeHelper;

namespace Kernel.Helpers
{
    /// <summary>
    /// Options of the cache behavior the runtime should use.
    /// </summary>
    public enum CacheOptionsEnum
    {
        /// <summary>
        ///  The cache is checked when user requests the graphic.
        /// </summary>
        OnDemand,

        /// <summary>
        /// The cache is checked after the application launch for all grahics and docs.
        /// This improves the response time when the use accesses any document.
        /// </summary>
        PreCached
    }
}
