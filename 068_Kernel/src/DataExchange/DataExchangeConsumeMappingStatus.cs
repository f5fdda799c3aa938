/*
 * Link status values for consume mappings, including pending states and a Mixed value.
 */
namespace Kernel.DataExchange
{
    public enum DataExchangeConsumeMappingStatus
    {
        NotLinked,
        Linked,
        FullyLinked,
        LinkedWriteMetadataMissing,
        PendingLink,
        PendingUnlink,
        PendingCreate,
        Mixed
    }
}
