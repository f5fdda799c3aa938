using System;

namespace Kernel.DataExchange;

/// <summary>
/// Conversions of Sparkplug B metric fields to the Data Exchange model.
/// </summary>
public static class SparkplugBMetricHelper
{
    /// <summary>UTC time of a Sparkplug timestamp (milliseconds since 1970-01-01 UTC); DateTime.MinValue when absent.</summary>
    public static DateTime FromUnixMilliseconds(ulong? milliseconds)
    {
        if (!milliseconds.HasValue)
            return DateTime.MinValue;
        return DateTimeOffset.FromUnixTimeMilliseconds((long)Math.Min(milliseconds.Value, (ulong)DateTimeOffset.MaxValue.ToUnixTimeMilliseconds())).UtcDateTime;
    }

    /// <summary>
    /// Data Exchange type name of a Sparkplug B data type code; "" for types without a tag
    /// equivalent (data set, bytes, file, template, unknown).
    /// </summary>
    public static string ToDataExchangeDataType(uint? dataType)
    {
        switch (dataType)
        {
            case 1: case 2: case 3: case 4: case 5: case 6: case 7: case 8:
                return "Integer";
            case 9:
                return "Float";
            case 10:
                return "Double";
            case 11:
                return "Boolean";
            case 12: case 14: case 15:
                return "String";
            case 13:
                return "DateTime";
            default:
                return "";
        }
    }
}
