/*
 * Which namespace path a tag's data exchange uses; None is zero.
 */
namespace Kernel.DataExchange
{
    public enum TagDataExchangeNamespaceTarget
    {
        None = 0,
        PublishNamespacePath = 1,
        RemoteNamespacePath = 2
    }
}
