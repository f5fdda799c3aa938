namespace Kernel.DataExchange
{
    /// <summary>
    /// Protocol names of a Data Exchange connection, as the connection test and browse code
    /// compare them.
    /// </summary>
    public static class DataExchangeProtocols
    {
        public const string GrpcSmartView = "GrpcSmartView";
    }
}
