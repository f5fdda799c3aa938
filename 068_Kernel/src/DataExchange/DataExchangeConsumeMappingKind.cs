/*
 * Whether a consume mapping targets a single leaf or a whole structure.
 */
namespace Kernel.DataExchange
{
    public enum DataExchangeConsumeMappingKind
    {
        Leaf,
        Structure
    }
}
