using System.Collections.Generic;

namespace ServiceCommonTypes.DataExchange
{
    /// <summary>
    /// The current-value broker the data exchange service serves: applications register, publish tags and
    /// values under namespace paths, read snapshots, and pass write requests and their results to each other.
    /// </summary>
    public interface IDataExchangeBroker
    {
        string RegisterApplication(string applicationName, string machineName);

        void DisconnectApplication(string sessionId);

        void RegisterPublishedTag(string sessionId, PublishedTagDescriptor descriptor);

        void SyncPublishedTags(string sessionId, string syncId, IReadOnlyCollection<PublishedTagDescriptor> descriptors, bool syncComplete);

        void PublishValue(string sessionId, DataExchangeValuePayload payload);

        void RecordPublishBatch(string sessionId, int valueCount = 0);

        IReadOnlyList<NamespaceNodeMetadata> BrowseNamespace(string pathPrefix);

        IReadOnlyList<DataExchangeValuePayload> GetSnapshots(string sessionId, IReadOnlyCollection<string> namespacePaths);

        DataExchangeWriteResult RequestWrite(DataExchangeWriteRequest request);

        IReadOnlyList<DataExchangeWriteRequest> DequeueWrites(string sessionId, int maxCount = 0);

        void CompleteWrite(DataExchangeWriteResult result);

        IReadOnlyList<DataExchangeWriteResult> DequeueWriteResults(string sessionId, int maxCount = 0);

        BrokerStatusSnapshot GetStatus();
    }
}
