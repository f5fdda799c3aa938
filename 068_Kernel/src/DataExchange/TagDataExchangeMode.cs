/*
 * How a tag takes part in data exchange; None is zero.
 */
namespace Kernel.DataExchange
{
    public enum TagDataExchangeMode
    {
        None = 0,
        PublishLocal = 1,
        RemoteProxy = 2,
        LegacyConflict = 3
    }
}
