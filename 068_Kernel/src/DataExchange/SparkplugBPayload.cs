using System.Collections.Generic;
using Google.Protobuf;

namespace Kernel.DataExchange;

/// <summary>
/// The parts of a Sparkplug B payload (protobuf message org.eclipse.tahu.protobuf.Payload) that
/// the namespace browser reads. Fields not listed here are skipped when decoding.
/// </summary>
public sealed class SparkplugBPayload
{
    /// <summary>Milliseconds since 1970-01-01 UTC, when the payload carries it.</summary>
    public ulong? Timestamp { get; set; }

    public List<SparkplugBMetric> Metrics { get; } = new List<SparkplugBMetric>();
}

/// <summary>
/// One metric of a Sparkplug B payload. Exactly one of the value members is set, or none when
/// the metric is null or carries a data set, template or extension value.
/// </summary>
public sealed class SparkplugBMetric
{
    public string Name { get; set; }

    /// <summary>Milliseconds since 1970-01-01 UTC, when the metric carries it.</summary>
    public ulong? Timestamp { get; set; }

    /// <summary>Sparkplug B data type code (Int8 = 1 ... Template = 19).</summary>
    public uint? DataType { get; set; }

    public bool? IsNull { get; set; }

    public uint? IntValue { get; set; }

    public ulong? LongValue { get; set; }

    public float? FloatValue { get; set; }

    public double? DoubleValue { get; set; }

    public bool? BooleanValue { get; set; }

    public string StringValue { get; set; }

    public byte[] BytesValue { get; set; }
}

/// <summary>
/// Decodes the protobuf encoding of a Sparkplug B payload.
/// </summary>
public static class SparkplugBPayloadSerializer
{
    public static SparkplugBPayload Deserialize(byte[] payloadBytes)
    {
        var payload = new SparkplugBPayload();
        var input = new CodedInputStream(payloadBytes ?? new byte[0]);
        uint tag;
        while ((tag = input.ReadTag()) != 0)
        {
            switch (WireFormat.GetTagFieldNumber(tag))
            {
                case 1:
                    payload.Timestamp = input.ReadUInt64();
                    break;
                case 2:
                    payload.Metrics.Add(ReadMetric(input.ReadBytes()));
                    break;
                default:
                    input.SkipLastField();
                    break;
            }
        }

        return payload;
    }

    private static SparkplugBMetric ReadMetric(ByteString bytes)
    {
        var metric = new SparkplugBMetric();
        var input = bytes.CreateCodedInput();
        uint tag;
        while ((tag = input.ReadTag()) != 0)
        {
            switch (WireFormat.GetTagFieldNumber(tag))
            {
                case 1:
                    metric.Name = input.ReadString();
                    break;
                case 3:
                    metric.Timestamp = input.ReadUInt64();
                    break;
                case 4:
                    metric.DataType = input.ReadUInt32();
                    break;
                case 7:
                    metric.IsNull = input.ReadBool();
                    break;
                case 10:
                    metric.IntValue = input.ReadUInt32();
                    break;
                case 11:
                    metric.LongValue = input.ReadUInt64();
                    break;
                case 12:
                    metric.FloatValue = input.ReadFloat();
                    break;
                case 13:
                    metric.DoubleValue = input.ReadDouble();
                    break;
                case 14:
                    metric.BooleanValue = input.ReadBool();
                    break;
                case 15:
                    metric.StringValue = input.ReadString();
                    break;
                case 16:
                    metric.BytesValue = input.ReadBytes().ToByteArray();
                    break;
                default:
                    input.SkipLastField();
                    break;
            }
        }

        return metric;
    }
}
