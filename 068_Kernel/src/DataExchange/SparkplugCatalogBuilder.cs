/*
 * Builds a browsable catalog of Sparkplug B metrics from MQTT messages passed in one at a time,
 * then turns it into a namespace tree on request. ApplyMessage parses the topic, applies the
 * group/node/device filters and decodes the payload. It then updates a per-device ledger of birth,
 * data and death times, and for birth and data messages records each metric in an item keyed by
 * device and path. A birth message fixes the set of paths a device may report and drops items not
 * in it; later data metrics outside that set are ignored. BuildResult reads the items and ledger
 * as they stand and builds nodes, optionally under group/node/device folders, limited by prefix,
 * search, depth and count.
 */
using ServiceCommonTypes.DataExchange;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Kernel.DataExchange;

public sealed class SparkplugCatalogBuilder
{
    /// <summary>
    /// Items are keyed by BuildModelKey ("group/node/device/path") and compared case-insensitively,
    /// so paths differing only in letter case share one item.
    /// </summary>
    private readonly Dictionary<string, CatalogItem> _items = new(StringComparer.OrdinalIgnoreCase);
    /// <summary>
    /// Keyed by BuildDeviceModelId ("group/node/device"); node-level messages have an empty device
    /// part, so node "N1" in group "G" uses "G/N1/".
    /// </summary>
    private readonly Dictionary<string, LedgerItem> _ledger = new(StringComparer.OrdinalIgnoreCase);
    private readonly List<string> _diagnostics = [];
    /// <summary>
    /// An empty filter disables matching on that level in MatchesFilter.
    /// </summary>
    private readonly string _groupFilter;
    private readonly string _nodeFilter;
    private readonly string _deviceFilter;
    /// <summary>
    /// Counts only messages that parsed, matched the filters and decoded.
    /// </summary>
    private int _messageCount;
    private int _retainedMessageCount;

    /// <summary>
    /// Null or whitespace filters become "" through Sanitize; any other value goes through
    /// Bellatro95NamespaceHelper.SanitizeSegment.
    /// </summary>
    public SparkplugCatalogBuilder(string groupIdFilter = "", string nodeIdFilter = "", string deviceIdFilter = "")
    {
        _groupFilter = Sanitize(groupIdFilter);
        _nodeFilter = Sanitize(nodeIdFilter);
        _deviceFilter = Sanitize(deviceIdFilter);
    }

    public int MessageCount => _messageCount;
    public int RetainedMessageCount => _retainedMessageCount;
    public IReadOnlyList<string> Diagnostics => _diagnostics;

    public void ApplyMessage(string topic, byte[] payloadBytes, bool retained, DateTime observedUtc)
    {
        // Unparsable or filtered-out topics return here without counting or diagnostics.
        if (!SparkplugSourceAddressHelper.TryParseTopic(topic, out var groupId, out var messageType, out var nodeId, out var deviceId) || !MatchesFilter(groupId, nodeId, deviceId))
            return;

        SparkplugBPayload? payload;
        try
        {
            payload = SparkplugBPayloadSerializer.Deserialize(payloadBytes);
        }
        catch (Exception ex)
        {
            // Decode failures return before the counters change, so they are not counted as
            // messages.
            AddDiagnostic($"Sparkplug payload decode failed for '{topic}': {ex.Message}");
            return;
        }

        _messageCount++;
        if (retained)
            _retainedMessageCount++;

        // The payload timestamp, when present, replaces arrival time and drives the ordering
        // checks in both ledger and items.
        var ts = NormalizeTimestamp(payload, observedUtc);

        // Death messages only mark the ledger offline; the device's items stay in the catalog with
        // their last values.
        if (IsDeathMessage(messageType))
        {
            UpdateLedger(groupId, nodeId, deviceId, messageType, false, ts, retained);
            return;
        }

        // UpdateLedger returns false for a message older than the last one seen for this device,
        // so its metrics are skipped. Message types that are neither birth, data nor death stop
        // here after being counted.
        if (!IsBirthOrDataMessage(messageType) || !UpdateLedger(groupId, nodeId, deviceId, messageType, true, ts, retained))
            return;

        var metrics = payload?.Metrics;
        if (metrics == null)
            return;

        // ConfirmStructure runs before the metrics are applied so it first drops items missing
        // from this birth, then the loop adds or refreshes the listed ones.
        if (IsBirthMessage(messageType))
            ConfirmStructure(groupId, nodeId, deviceId, metrics);

        foreach (var metric in metrics)
            ApplyMetric(groupId, nodeId, deviceId, messageType, metric, ts, retained);
    }

    public DataExchangeBrowseResult BuildResult(DataExchangeBrowseRequest? request)
    {
        request ??= new DataExchangeBrowseRequest();
        var nodes = BuildTree(request, out var hasMore);
        // The summary line always comes first, followed by the stored diagnostics.
        var diagnostics = new List<string>
        {
            $"Sparkplug catalog messages: {_messageCount}, retained: {_retainedMessageCount}, metrics: {_items.Count}."
        };
        diagnostics.AddRange(_diagnostics);
        return new DataExchangeBrowseResult
        {
            Success = true,
            Nodes = nodes,
            Diagnostics = diagnostics,
            SnapshotUtc = DateTime.UtcNow,
            HasMore = hasMore
        };
    }

    private void ApplyMetric(string? groupId, string? nodeId, string? deviceId, string? messageType, SparkplugBMetric? metric, DateTime timestampUtc, bool retained)
    {
        if (metric == null || string.IsNullOrWhiteSpace(metric.Name))
            return;
        // The same exclusions appear in ConfirmStructure; if they differ, the structure set and
        // the stored items drift apart.
        if (string.Equals(metric.Name, "bdSeq", StringComparison.OrdinalIgnoreCase) || metric.Name.StartsWith("_sv/", StringComparison.OrdinalIgnoreCase))
            return;

        var namespacePath = NamespacePathValidator.NormalizePath(metric.Name);
        if (string.IsNullOrWhiteSpace(namespacePath))
            return;

        var deviceModelId = BuildDeviceModelId(groupId, nodeId, deviceId);
        // Once a birth has recorded StructurePaths, data metrics not named in it are dropped.
        // Before any birth, StructurePaths is null and every data metric is accepted; birth
        // metrics always pass this check.
        if (IsDataMessage(messageType) && _ledger.TryGetValue(deviceModelId, out var ledger) && ledger.StructurePaths != null && !ledger.StructurePaths.Contains(namespacePath))
            return;

        var sourceAddress = SparkplugSourceAddressHelper.BuildMetricSourceAddress(groupId, nodeId, deviceId, namespacePath);
        var metricTimestamp = SparkplugBMetricHelper.FromUnixMilliseconds(metric.Timestamp);
        var key = BuildModelKey(groupId, nodeId, deviceId, namespacePath);
        // A new item starts with LastUpdateUtc at MinValue, so it always passes the age check
        // below.
        if (!_items.TryGetValue(key, out var item))
        {
            item = new CatalogItem
            {
                ModelKey = key,
                NamespacePath = namespacePath,
                GroupId = groupId ?? "",
                NodeId = nodeId ?? "",
                DeviceId = deviceId ?? "",
                DeviceModelId = deviceModelId,
                SourceAddress = sourceAddress,
                AccessMode = PublishAccess.ReadOnly
            };
            _items[key] = item;
        }

        // Strictly older messages leave an existing item unchanged; equal timestamps still
        // overwrite.
        if (timestampUtc < item.LastUpdateUtc)
            return;

        var dataType = SparkplugBMetricHelper.ToDataExchangeDataType(metric.DataType);
        item.GroupId = groupId ?? "";
        item.NodeId = nodeId ?? "";
        item.DeviceId = deviceId ?? "";
        item.DeviceModelId = deviceModelId;
        item.SourceAddress = sourceAddress;
        // The display name is the last path segment, e.g. "Line1/Motor/Speed" gives "Speed".
        item.SourceDisplayName = namespacePath.Split('/').LastOrDefault() ?? namespacePath;
        item.LastUpdateUtc = timestampUtc;
        // Birth messages leave LastDataUtc at its earlier value.
        item.LastDataUtc = IsDataMessage(messageType) ? timestampUtc : item.LastDataUtc;
        item.Timestamp = metric.Timestamp.HasValue ? metricTimestamp : timestampUtc;
        // An unmapped data type keeps whatever type was stored before.
        item.DataType = string.IsNullOrWhiteSpace(dataType) ? item.DataType : dataType;
        // A value counts as present only when IsNull is not true and at least one typed value
        // field is set.
        item.HasValue = !metric.IsNull.GetValueOrDefault() && HasValue(metric);
        // Quality becomes "Good" once a value arrives and otherwise keeps its prior value, which
        // starts as "".
        item.Quality = item.HasValue ? "Good" : item.Quality;
        item.NamespaceProfile = NamespaceProfile(namespacePath);
        item.IsWritable = true;
        item.IsRetained = retained;
    }

    private List<NamespaceNodeMetadata> BuildTree(DataExchangeBrowseRequest request, out bool hasMore)
    {
        hasMore = false;
        var nodes = new Dictionary<string, NamespaceNodeMetadata>(StringComparer.OrdinalIgnoreCase);
        var root = new List<NamespaceNodeMetadata>();
        var pathPrefix = NamespacePathValidator.NormalizePath(request.PathPrefix);
        var search = (request.SearchText ?? "").Trim();
        var count = 0;
        var maxNodes = request.MaxNodes > 0 ? request.MaxNodes : int.MaxValue;
        var maxDepth = request.MaxDepth > 0 ? request.MaxDepth : int.MaxValue;
        var sourceGrouped = GroupBySource(request);
        // Sorting by group, node, device and path gives a stable tree order and a repeatable
        // cut-off for MaxNodes.
        foreach (var item in _items.Values
                     .OrderBy(i => i.GroupId, StringComparer.OrdinalIgnoreCase)
                     .ThenBy(i => i.NodeId, StringComparer.OrdinalIgnoreCase)
                     .ThenBy(i => i.DeviceId, StringComparer.OrdinalIgnoreCase)
                     .ThenBy(i => i.NamespacePath, StringComparer.OrdinalIgnoreCase))
        {
            // Prefix matching works on whole segments: prefix "A/B" keeps "A/B" and "A/B/C" but
            // not "A/BC".
            if (!PathIncluded(item.NamespacePath, pathPrefix) || !MatchesSearch(item, search))
                continue;

            var parts = item.NamespacePath.Split('/', StringSplitOptions.RemoveEmptyEntries);
            // Depth counts path segments only, not source folders; with MaxDepth 2, "A/B/C" is
            // skipped.
            if (parts.Length == 0 || parts.Length > maxDepth)
                continue;

            // count counts accepted items, not folders; hasMore is set only when one more item
            // passed every filter.
            if (count >= maxNodes)
            {
                hasMore = true;
                break;
            }

            AddPath(nodes, root, item, parts, sourceGrouped);
            count++;
        }

        // Folder flags are computed before RemoveLeaves, so they still reflect tags that are
        // removed afterwards.
        ApplyEffectiveMetadata(root);
        if (!request.IncludeTags)
            RemoveLeaves(root);
        // With both IncludeTags and IncludeFolders false, leaves are removed first and
        // EnumerateTags then returns an empty list.
        return request.IncludeFolders ? root : EnumerateTags(root).ToList();
    }

    /// <summary>
    /// Every scope other than "SelectedSource" after normalization groups nodes by source.
    /// </summary>
    private static bool GroupBySource(DataExchangeBrowseRequest? request)
        => !string.Equals(DataExchangeBrowseScopes.Normalize(request?.BrowseScope), "SelectedSource", StringComparison.OrdinalIgnoreCase);

    private void AddPath(Dictionary<string, NamespaceNodeMetadata> nodes, List<NamespaceNodeMetadata> root, CatalogItem item, string[] parts, bool sourceGrouped)
    {
        var current = "";
        var collection = root;
        // With grouping, identity keys start with the source key, so one path from two devices
        // yields separate nodes. Without grouping, identity is the path alone; equal paths from
        // different devices share a node, and the later item in sort order sets the leaf metadata.
        var currentIdentityPath = sourceGrouped ? CreateSourceGroups(nodes, root, item, out collection) : "";
        for (var i = 0; i < parts.Length; i++)
        {
            var part = parts[i];
            current = string.IsNullOrWhiteSpace(current) ? part : current + "/" + part;
            // Identity joins cumulative paths with "|", e.g. parts "A","B" under "source|G|N" give
            // "source|G|N|A" then "source|G|N|A|A/B".
            currentIdentityPath = string.IsNullOrWhiteSpace(currentIdentityPath) ? current : currentIdentityPath + "|" + current;
            var leaf = i == parts.Length - 1;
            // A folder keeps the source fields of the first item that created it.
            if (!nodes.TryGetValue(currentIdentityPath, out var node))
            {
                node = new NamespaceNodeMetadata
                {
                    Name = part,
                    FullPath = current,
                    NodeType = leaf ? NamespaceNodeType.Tag : NamespaceNodeType.Folder,
                    NamespaceProfile = NamespaceProfile(current),
                    Protocol = "MqttSparkplug",
                    SourceGroupId = item.GroupId,
                    SourceNodeId = item.NodeId,
                    SourceDeviceId = item.DeviceId,
                    EndpointKey = item.DeviceModelId
                };
                nodes[currentIdentityPath] = node;
                collection.Add(node);
            }

            // A node first created as a folder becomes a Tag here if another item's full path ends
            // on it, keeping its children.
            if (leaf)
                ApplyMetadata(node, item);

            collection = node.Children;
        }
    }

    private string CreateSourceGroups(Dictionary<string, NamespaceNodeMetadata> nodes, List<NamespaceNodeMetadata> root, CatalogItem item, out List<NamespaceNodeMetadata> collection)
    {
        // Source keys ("source|G", "source|G|N", "source|G|N|D") share the nodes dictionary with
        // path identities; node-level metrics sit directly under the node folder.
        var group = GetOrAddSourceFolder(nodes, root, "source|" + item.GroupId, item.GroupId, item);
        var n = GetOrAddSourceFolder(nodes, group.Children, "source|" + item.GroupId + "|" + item.NodeId, item.NodeId, item);
        if (!string.IsNullOrWhiteSpace(item.DeviceId))
        {
            var device = GetOrAddSourceFolder(nodes, n.Children, $"source|{item.GroupId}|{item.NodeId}|{item.DeviceId}", item.DeviceId, item);
            collection = device.Children;
            return $"source|{item.GroupId}|{item.NodeId}|{item.DeviceId}";
        }

        collection = n.Children;
        return "source|" + item.GroupId + "|" + item.NodeId;
    }

    private NamespaceNodeMetadata GetOrAddSourceFolder(Dictionary<string, NamespaceNodeMetadata> nodes, List<NamespaceNodeMetadata> collection, string key, string? value, CatalogItem item)
    {
        if (nodes.TryGetValue(key, out var existing))
            return existing;

        var created = new NamespaceNodeMetadata
        {
            Name = string.IsNullOrWhiteSpace(value) ? "(blank)" : value,
            FullPath = "",
            NodeType = NamespaceNodeType.Folder,
            NamespaceProfile = "Custom",
            Protocol = "MqttSparkplug",
            SourceApplicationName = item.NodeId,
            SourceMachineName = string.IsNullOrWhiteSpace(item.DeviceId) ? item.GroupId : item.DeviceId,
            SourceGroupId = item.GroupId,
            SourceNodeId = item.NodeId,
            SourceDeviceId = item.DeviceId,
            EndpointKey = item.DeviceModelId
        };
        nodes[key] = created;
        collection.Add(created);
        return created;
    }

    private void ApplyMetadata(NamespaceNodeMetadata node, CatalogItem item)
    {
        node.NodeType = NamespaceNodeType.Tag;
        node.NamespaceProfile = item.NamespaceProfile;
        node.Protocol = "MqttSparkplug";
        node.SourceAddress = item.SourceAddress;
        node.SourceGroupId = item.GroupId;
        node.SourceNodeId = item.NodeId;
        node.SourceDeviceId = item.DeviceId;
        node.SourceApplicationName = item.NodeId;
        node.SourceMachineName = string.IsNullOrWhiteSpace(item.DeviceId) ? item.GroupId : item.DeviceId;
        node.SourceTagName = item.SourceDisplayName;
        node.AccessMode = item.AccessMode;
        node.DataType = string.IsNullOrWhiteSpace(item.DataType) ? "Unknown" : item.DataType;
        // Devices with no ledger entry are reported online.
        node.IsOnline = IsOnline(item.DeviceModelId);
        node.HasValue = item.HasValue;
        node.Quality = item.Quality;
        node.LastTimestampUtc = item.Timestamp;
        node.LastDataUtc = item.LastDataUtc;
        node.IsWritable = item.IsWritable;
        node.IsRetained = item.IsRetained;
        node.EndpointKey = item.DeviceModelId;

        // Birth and death times are copied only when a ledger entry exists.
        if (!_ledger.TryGetValue(item.DeviceModelId, out var ledger))
            return;

        node.LastBirthUtc = ledger.BirthUtc;
        node.LastDeathUtc = ledger.DeathUtc;
    }

    /// <summary>
    /// Post-order: children are processed first so nested folders aggregate upwards, and a folder
    /// flag is true if any child's flag is true. Tag nodes are left as set.
    /// </summary>
    private static void ApplyEffectiveMetadata(IEnumerable<NamespaceNodeMetadata> nodes)
    {
        foreach (var node in nodes ?? [])
        {
            ApplyEffectiveMetadata(node.Children);
            if (node.NodeType != NamespaceNodeType.Folder)
                continue;

            node.Protocol = "MqttSparkplug";
            node.IsOnline = node.Children.Any(child => child.IsOnline);
            node.IsWritable = node.Children.Any(child => child.IsWritable);
            node.IsRetained = node.Children.Any(child => child.IsRetained);
        }
    }

    private static void RemoveLeaves(List<NamespaceNodeMetadata>? collection)
    {
        if (collection == null)
            return;

        // Walking backwards keeps RemoveAt from shifting unvisited entries; removing a tag also
        // drops everything beneath it.
        for (var i = collection.Count - 1; i >= 0; i--)
        {
            var node = collection[i];
            if (node.NodeType == NamespaceNodeType.Tag)
            {
                collection.RemoveAt(i);
                continue;
            }

            RemoveLeaves(node.Children);
        }
    }

    /// <summary>
    /// Depth-first pre-order; tags nested under other tags are also yielded.
    /// </summary>
    private static IEnumerable<NamespaceNodeMetadata> EnumerateTags(IEnumerable<NamespaceNodeMetadata>? nodes)
    {
        foreach (var node in nodes ?? [])
        {
            if (node.NodeType == NamespaceNodeType.Tag)
                yield return node;

            foreach (var child in EnumerateTags(node.Children))
                yield return child;
        }
    }

    private void ConfirmStructure(string? groupId, string? nodeId, string? deviceId, IEnumerable<SparkplugBMetric>? metrics)
    {
        var deviceModelId = BuildDeviceModelId(groupId, nodeId, deviceId);
        var paths = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        // The path set is rebuilt from this birth alone, not merged with earlier ones.
        foreach (var metric in metrics ?? [])
        {
            if (metric == null || string.IsNullOrWhiteSpace(metric.Name) || string.Equals(metric.Name, "bdSeq", StringComparison.OrdinalIgnoreCase) || metric.Name.StartsWith("_sv/", StringComparison.OrdinalIgnoreCase))
                continue;

            var path = NamespacePathValidator.NormalizePath(metric.Name);
            if (!string.IsNullOrWhiteSpace(path))
                paths.Add(path);
        }

        // From ApplyMessage the entry already exists because UpdateLedger created it before this
        // call.
        if (_ledger.TryGetValue(deviceModelId, out var ledger))
            ledger.StructurePaths = paths;

        // ToList snapshots the matches before removal from _items. Example: items "A","C" followed
        // by a birth listing "A","B" removes "C". A node birth ("G/N/") touches only node-level
        // items, not that node's device items.
        foreach (var stale in _items.Values.Where(i => string.Equals(i.DeviceModelId, deviceModelId, StringComparison.OrdinalIgnoreCase) && !paths.Contains(i.NamespacePath)).ToList())
            _items.Remove(stale.ModelKey);
    }

    /// <summary>
    /// Creates the entry on first sight; strictly older timestamps return false, equal ones are
    /// accepted. Birth and data set IsOnline true, death sets it false.
    /// </summary>
    private bool UpdateLedger(string? groupId, string? nodeId, string? deviceId, string? messageType, bool online, DateTime timestampUtc, bool retained)
    {
        var modelId = BuildDeviceModelId(groupId, nodeId, deviceId);
        if (!_ledger.TryGetValue(modelId, out var ledger))
        {
            ledger = new LedgerItem();
            _ledger[modelId] = ledger;
        }

        if (timestampUtc < ledger.LastTimestampUtc)
            return false;

        ledger.IsOnline = online;
        ledger.LastTimestampUtc = timestampUtc;
        ledger.IsRetained = retained;
        if (IsBirthMessage(messageType))
            ledger.BirthUtc = timestampUtc;
        else if (IsDataMessage(messageType))
            ledger.LastDataUtc = timestampUtc;
        else if (IsDeathMessage(messageType))
            ledger.DeathUtc = timestampUtc;
        return true;
    }

    private bool IsOnline(string? modelId)
    {
        if (!_ledger.TryGetValue(modelId ?? "", out var ledger))
            return true;
        return ledger.IsOnline;
    }

    /// <summary>
    /// Filters are sanitized but topic ids are compared as received, case-insensitively, so a match
    /// needs ids equal to the sanitized filter.
    /// </summary>
    private bool MatchesFilter(string? groupId, string? nodeId, string? deviceId)
    {
        if (_groupFilter != "" && !Same(groupId, _groupFilter))
            return false;
        if (_nodeFilter != "" && !Same(nodeId, _nodeFilter))
            return false;
        if (_deviceFilter != "" && !Same(deviceId, _deviceFilter))
            return false;
        return true;
    }

    private static bool PathIncluded(string? path, string? prefix)
    {
        if (string.IsNullOrWhiteSpace(prefix))
            return true;
        return string.Equals(path, prefix, StringComparison.OrdinalIgnoreCase) || (path ?? "").StartsWith(prefix + "/", StringComparison.OrdinalIgnoreCase);
    }

    private static bool MatchesSearch(CatalogItem item, string search)
    {
        if (search == "")
            return true;
        // The search text, trimmed by BuildTree, may match a substring of the path, data type or
        // source address.
        return (item.NamespacePath ?? "").IndexOf(search, StringComparison.OrdinalIgnoreCase) >= 0 ||
               (item.DataType ?? "").IndexOf(search, StringComparison.OrdinalIgnoreCase) >= 0 ||
               (item.SourceAddress ?? "").IndexOf(search, StringComparison.OrdinalIgnoreCase) >= 0;
    }

    private static bool Same(string? a, string? b)
        => string.Equals(a ?? "", b ?? "", StringComparison.OrdinalIgnoreCase);

    private static bool HasValue(SparkplugBMetric metric)
    {
        return metric.IntValue.HasValue
            || metric.LongValue.HasValue
            || metric.FloatValue.HasValue
            || metric.DoubleValue.HasValue
            || metric.BooleanValue.HasValue
            || metric.StringValue != null
            || metric.BytesValue != null;
    }

    private static DateTime NormalizeTimestamp(SparkplugBPayload? payload, DateTime observedUtc)
    {
        if (payload == null || !payload.Timestamp.HasValue)
            return observedUtc.Kind == DateTimeKind.Utc ? observedUtc : observedUtc.ToUniversalTime();
        return SparkplugBMetricHelper.FromUnixMilliseconds(payload.Timestamp);
    }

    private static string NamespaceProfile(string path)
    {
        var evaluation = Bellatro95NamespaceHelper.Evaluate(path);
        // Paths that Bellatro95NamespaceHelper rejects get the "Custom" profile.
        return evaluation.IsValid ? evaluation.NamespaceProfile : "Custom";
    }

    private static string BuildModelKey(string? groupId, string? nodeId, string? deviceId, string path)
        => BuildDeviceModelId(groupId, nodeId, deviceId) + "/" + path;

    private static string BuildDeviceModelId(string? groupId, string? nodeId, string? deviceId)
        => (groupId ?? "") + "/" + (nodeId ?? "") + "/" + (deviceId ?? "");

    private static string Sanitize(string? value)
    {
        if (string.IsNullOrWhiteSpace(value))
            return "";
        return Bellatro95NamespaceHelper.SanitizeSegment(value);
    }

    private void AddDiagnostic(string text)
    {
        // After 20 entries further diagnostics are dropped silently; BuildResult's summary line is
        // not counted toward this limit.
        if (string.IsNullOrWhiteSpace(text) || _diagnostics.Count >= 20)
            return;
        _diagnostics.Add(text);
    }

    private static bool IsDataMessage(string? messageType)
        => string.Equals(messageType, "NDATA", StringComparison.OrdinalIgnoreCase) || string.Equals(messageType, "DDATA", StringComparison.OrdinalIgnoreCase);

    private static bool IsBirthMessage(string? messageType)
        => string.Equals(messageType, "NBIRTH", StringComparison.OrdinalIgnoreCase) || string.Equals(messageType, "DBIRTH", StringComparison.OrdinalIgnoreCase);

    private static bool IsDeathMessage(string? messageType)
        => string.Equals(messageType, "NDEATH", StringComparison.OrdinalIgnoreCase) || string.Equals(messageType, "DDEATH", StringComparison.OrdinalIgnoreCase);

    private static bool IsBirthOrDataMessage(string? messageType)
        => IsBirthMessage(messageType) || IsDataMessage(messageType);

    /// <summary>
    /// One mutable entry per device and metric path, updated in place by ApplyMetric and removed by
    /// ConfirmStructure.
    /// </summary>
    private sealed class CatalogItem
    {
        public string ModelKey { get; set; } = "";
        public string NamespacePath { get; set; } = "";
        public string GroupId { get; set; } = "";
        public string NodeId { get; set; } = "";
        public string DeviceId { get; set; } = "";
        public string DeviceModelId { get; set; } = "";
        public string SourceAddress { get; set; } = "";
        public string SourceDisplayName { get; set; } = "";
        public string DataType { get; set; } = "";
        public string Quality { get; set; } = "";
        public string NamespaceProfile { get; set; } = "Custom";
        public PublishAccess AccessMode { get; set; } = PublishAccess.ReadOnly;
        /// <summary>
        /// MinValue lets the first message for a new item pass the age check.
        /// </summary>
        public DateTime LastUpdateUtc { get; set; } = DateTime.MinValue;
        public DateTime? Timestamp { get; set; }
        public DateTime? LastDataUtc { get; set; }
        public bool HasValue { get; set; }
        public bool IsWritable { get; set; } = true;
        public bool IsRetained { get; set; }
    }

    /// <summary>
    /// Per-device state; StructurePaths stays null until the first birth message for that device.
    /// </summary>
    private sealed class LedgerItem
    {
        public bool IsOnline { get; set; }
        /// <summary>
        /// MinValue lets the first message for a device pass UpdateLedger's age check.
        /// </summary>
        public DateTime LastTimestampUtc { get; set; } = DateTime.MinValue;
        public DateTime? BirthUtc { get; set; }
        public DateTime? DeathUtc { get; set; }
        public DateTime? LastDataUtc { get; set; }
        public bool IsRetained { get; set; }
        public HashSet<string>? StructurePaths { get; set; }
    }
}
