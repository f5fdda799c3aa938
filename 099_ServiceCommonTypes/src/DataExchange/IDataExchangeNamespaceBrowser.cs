namespace ServiceCommonTypes.DataExchange
{
    /// <summary>
    /// Browses the namespace of one kind of data exchange connection.
    /// </summary>
    public interface IDataExchangeNamespaceBrowser
    {
        DataExchangeBrowseResult Browse(BrokerConnectionInfo connection, DataExchangeBrowseRequest request);
    }
}
