/*
 * Holds the parsed parts of a Sparkplug metric source address, plus the full normalized address
 * string.
 */
namespace Kernel.DataExchange;

public sealed class SparkplugMetricAddress
{
    public string GroupId { get; set; } = "";
    public string NodeId { get; set; } = "";
    public string DeviceId { get; set; } = "";
    public string MetricName { get; set; } = "";
    public string SourceAddress { get; set; } = "";
}
