/*
 * Declares the operations for registering, updating, removing, looking up and browsing tag and
 * folder nodes addressed by namespace path.
 */
namespace ServiceCommonTypes.DataExchange;

public interface INamespaceRegistry
{
    void Register(PublishedTagDescriptor descriptor);
    void Unregister(string namespacePath);
    void Update(DataExchangeValuePayload payload);
    bool TryGetNode(string namespacePath, out NamespaceNodeMetadata node);
    IReadOnlyList<NamespaceNodeMetadata> Browse(string namespacePath);
}
