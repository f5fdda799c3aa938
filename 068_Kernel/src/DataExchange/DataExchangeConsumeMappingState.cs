/*
 * Whether a consume mapping is applied or waits on link, unlink or create.
 */
namespace Kernel.DataExchange
{
    public enum DataExchangeConsumeMappingState
    {
        Applied,
        PendingLink,
        PendingUnlink,
        PendingCreate
    }
}
