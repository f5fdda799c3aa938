/*
 * A named data exchange connection, enabled by default and set to the GrpcSmartView protocol.
 */
namespace Kernel.DataExchange
{
    public sealed class DataExchangeConnectionCandidate
    {
        public string Name { get; set; } = "";

        public bool Enabled { get; set; } = true;

        public string Protocol { get; set; } = DataExchangeProtocols.GrpcSmartView;
    }
}
