/*
 * Builds and parses Sparkplug B strings rooted at spBv1.0. There are two forms: MQTT topics laid
 * out as root/group/messageType/node[/device], and metric source addresses laid out as
 * root/group/node/device/metricPath, which carry no message type. The builders sanitize each
 * segment and put Undefined or Metric in place of blanks, so the parsers can read fields by fixed
 * position. TryBuildCommandTopicFromMetricSourceAddress feeds the metric parser's result into the
 * topic builders, and CreateMetricNode wraps a built source address in namespace node metadata.
 */
using ServiceCommonTypes.DataExchange;
using System;
using System.Linq;

namespace Kernel.DataExchange;

public abstract class SparkplugSourceAddressHelper
{
    public const string TopicRoot = "spBv1.0";

    public static string BuildNodeTopic(string groupId, string messageType, string nodeId) =>
        string.Join("/",
            TopicRoot,
            Normal(groupId),
            Normal(messageType),
            Normal(nodeId));

    public static string BuildDeviceTopic(string groupId, string messageType, string nodeId, string deviceId) =>
        string.Join("/",
            TopicRoot,
            Normal(groupId),
            Normal(messageType),
            Normal(nodeId),
            Normal(deviceId));

    public static string BuildMetricSourceAddress(string groupId, string nodeId, string deviceId, string metricName) =>
        string.Join("/",
            TopicRoot,
            Normal(groupId),
            Normal(nodeId),
            Normal(deviceId),
            CleanMetricPath(metricName));

    /// <summary>
    /// Needs at least root, group, type and node segments; a fifth segment becomes the device id
    /// and any further segments are ignored. The outs stay empty strings on failure.
    /// </summary>
    public static bool TryParseTopic(string topic, out string groupId, out string messageType, out string nodeId, out string deviceId)
    {
        groupId = "";
        messageType = "";
        nodeId = "";
        deviceId = "";

        var normalized = NamespacePathValidator.NormalizePath(topic);
        if (string.IsNullOrWhiteSpace(normalized))
            return false;

        var parts = normalized.Split('/');
        if (parts.Length < 4)
            return false;

        // The root is matched ignoring case, so SPBV1.0 at the start also parses.
        if (!string.Equals(parts[0], TopicRoot, StringComparison.OrdinalIgnoreCase))
            return false;

        groupId = parts[1];
        messageType = parts[2];
        nodeId = parts[3];
        deviceId = parts.Length > 4 ? parts[4] : "";
        return true;
    }

    public static bool TryParseMetricSourceAddress(string sourceAddress, out SparkplugMetricAddress address)
    {
        address = null!;
        var normalized = NamespacePathValidator.NormalizePath(sourceAddress);
        if (string.IsNullOrWhiteSpace(normalized))
            return false;

        var parts = normalized.Split('/');
        // Five segments are the minimum: root, group, node, device and at least one metric
        // segment.
        if (parts.Length < 5)
            return false;

        if (!string.Equals(parts[0], TopicRoot, StringComparison.OrdinalIgnoreCase))
            return false;

        address = new SparkplugMetricAddress
        {
            GroupId = parts[1],
            NodeId = parts[2],
            DeviceId = parts[3],
            MetricName = string.Join("/", parts.Skip(4)),
            SourceAddress = normalized,
        };

        return true;
    }

    public static bool TryBuildCommandTopicFromMetricSourceAddress(string sourceAddress, out string commandTopic, out string metricName)
    {
        commandTopic = "";
        metricName = "";

        if (!TryParseMetricSourceAddress(sourceAddress, out var address))
            return false;

        metricName = address.MetricName ?? "";
        // A blank or Undefined device id selects the node topic with NCMD; any other device id
        // selects the device topic with DCMD.
        commandTopic = IsNodeMetric(address)
            ? BuildNodeTopic(address.GroupId, "NCMD", address.NodeId)
            : BuildDeviceTopic(address.GroupId, "DCMD", address.NodeId, address.DeviceId);

        // Returns true only for a non-blank metric name, yet commandTopic is already filled even
        // when this returns false.
        return !string.IsNullOrWhiteSpace(metricName);
    }

    public static NamespaceNodeMetadata CreateMetricNode(
        string groupId,
        string nodeId,
        string deviceId,
        string metricName,
        string? dataType,
        PublishAccess accessMode)
    {
        var sourceAddress = BuildMetricSourceAddress(groupId, nodeId, deviceId, metricName);
        return new NamespaceNodeMetadata
        {
            Name = CleanMetricPath(metricName),
            FullPath = NamespacePathValidator.NormalizePath(metricName),
            NodeType = NamespaceNodeType.DataPoint,
            DataType = dataType ?? "",
            SourceTagName = NamespacePathValidator.NormalizePath(metricName).Split('/').LastOrDefault() ?? "",
            AccessMode = accessMode,
            NamespaceProfile = "Custom",
            Protocol = "MqttSparkplug",
            SourceAddress = sourceAddress,
            IsOnline = false,
            IsWritable = accessMode == PublishAccess.ReadWrite,
            SourceGroupId = groupId ?? "",
            SourceNodeId = nodeId ?? "",
            SourceDeviceId = deviceId ?? "",
            EndpointKey = $"{groupId ?? ""}/{nodeId ?? ""}/{deviceId ?? ""}",
        };
    }

    private static string Normal(string? value)
    {
        var normalized = Bellatro95NamespaceHelper.SanitizeSegment(value);
        // Substituting Undefined stops a blank id from leaving an empty segment, which keeps
        // segment positions fixed for the parsers.
        return string.IsNullOrWhiteSpace(normalized) ? "Undefined" : normalized;
    }

    private static bool IsNodeMetric(SparkplugMetricAddress address) =>
        address == null
        || string.IsNullOrWhiteSpace(address.DeviceId)
        || string.Equals(address.DeviceId, "Undefined", StringComparison.OrdinalIgnoreCase);

    private static string CleanMetricPath(string? value)
    {
        var normalized = NamespacePathValidator.NormalizePath(value);
        // A blank path becomes Metric; otherwise each slash-separated segment is sanitized on its
        // own and the slashes are kept.
        if (string.IsNullOrWhiteSpace(normalized))
            return "Metric";

        return string.Join("/", normalized.Split('/').Select(Bellatro95NamespaceHelper.SanitizeSegment));
    }
}
