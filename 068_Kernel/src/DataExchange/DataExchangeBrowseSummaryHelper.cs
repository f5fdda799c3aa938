/*
 * Summarizes the tag nodes of a namespace tree by the source that publishes them. Flatten walks
 * the tree depth-first and yields tags at any depth. BuildSourceSummaries groups those tags by a
 * source key and builds one summary per group, holding counts and the latest update time, then
 * sorts the summaries by display name. BuildCompactSourceSummary joins the status texts of the
 * first few summaries into one line.
 */
namespace Kernel.DataExchange
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using ServiceCommonTypes.DataExchange;

    public abstract class DataExchangeBrowseSummaryHelper
    {
        public static IReadOnlyList<DataExchangeBrowseSourceSummary> BuildSourceSummaries(IEnumerable<NamespaceNodeMetadata>? nodes)
        {
            // Keys are compared case-insensitively, so "EP1" and "ep1" form one group. The group
            // key keeps the casing of the first tag seen with it.
            return Flatten(nodes)
                .GroupBy(ResolveSourceKey, StringComparer.OrdinalIgnoreCase)
                .Select(static group => BuildSourceSummary(group.Key, group))
                .OrderBy(static item => item.DisplayName, StringComparer.OrdinalIgnoreCase)
                .ToList();
        }

        public static string BuildCompactSourceSummary(IEnumerable<NamespaceNodeMetadata>? nodes, int maxSources = 4)
        {
            IReadOnlyList<DataExchangeBrowseSourceSummary> summaries = BuildSourceSummaries(nodes);
            if (summaries.Count == 0)
            {
                return "No source tags found.";
            }

            // Zero or a negative value means no limit. For example, with 6 summaries and
            // maxSources 4, the result is four status texts followed by " | +2 source(s)".
            maxSources = maxSources <= 0
                ? summaries.Count
                : maxSources;

            string compact = string.Join(" | ", summaries
                .Take(maxSources)
                .Select(static item => item.StatusText));

            if (summaries.Count > maxSources)
            {
                compact += string.Format(CultureInfo.InvariantCulture, " | +{0} source(s)", summaries.Count - maxSources);
            }

            return compact;
        }

        private static DataExchangeBrowseSourceSummary BuildSourceSummary(string key, IEnumerable<NamespaceNodeMetadata>? nodes)
        {
            List<NamespaceNodeMetadata> items = nodes?
                .Where(static item => item != null)
                .ToList()
                ?? [];

            // The display name is taken from the first tag of the group only.
            NamespaceNodeMetadata? first = items.FirstOrDefault();

            return new DataExchangeBrowseSourceSummary
            {
                SourceKey = key,
                DisplayName = ResolveSourceDisplayName(first, key),
                TagCount = items.Count,
                OnlineTagCount = items.Count(static item => item.IsOnline),
                RetainedTagCount = items.Count(static item => item.IsRetained),
                LastUpdateUtc = items
                    .Select(static item => item.LastDataUtc ?? item.LastTimestampUtc ?? item.LastBirthUtc ?? item.LastDeathUtc)
                    .Where(static item => item.HasValue)
                    .OrderByDescending(static item => item!.Value)
                    .FirstOrDefault()
            };
        }

        /// <summary>
        /// The order of preference is node/device when a device id is set, then the node id, then
        /// the application name, then the group key, then "Unknown source". A null node id with a
        /// device id "D" yields "/D".
        /// </summary>
        private static string ResolveSourceDisplayName(NamespaceNodeMetadata? first, string fallback)
        {
            if (first != null)
            {
                if (!string.IsNullOrWhiteSpace(first.SourceDeviceId))
                {
                    return first.SourceNodeId + "/" + first.SourceDeviceId;
                }

                if (!string.IsNullOrWhiteSpace(first.SourceNodeId))
                {
                    return first.SourceNodeId;
                }

                if (!string.IsNullOrWhiteSpace(first.SourceApplicationName))
                {
                    return first.SourceApplicationName;
                }
            }

            return string.IsNullOrWhiteSpace(fallback) ? "Unknown source" : fallback;
        }

        /// <summary>
        /// A non-blank EndpointKey wins. Otherwise the group, node and device ids are joined, with
        /// missing parts left empty, so group "G", no node and device "D" give "G//D".
        /// </summary>
        private static string ResolveSourceKey(NamespaceNodeMetadata? item)
        {
            if (item == null)
            {
                return "";
            }

            if (!string.IsNullOrWhiteSpace(item.EndpointKey))
            {
                return item.EndpointKey;
            }

            return string.Join("/",
                item.SourceGroupId ?? "",
                item.SourceNodeId ?? "",
                item.SourceDeviceId ?? "");
        }

        private static IEnumerable<NamespaceNodeMetadata> Flatten(IEnumerable<NamespaceNodeMetadata>? nodes)
        {
            foreach (NamespaceNodeMetadata node in nodes ?? Enumerable.Empty<NamespaceNodeMetadata>())
            {
                if (node == null)
                {
                    continue;
                }

                // Non-tag nodes are not counted, but their children are still searched, as are the
                // children of a tag.
                if (node.NodeType == NamespaceNodeType.Tag)
                {
                    yield return node;
                }

                foreach (NamespaceNodeMetadata child in Flatten(node.Children))
                {
                    yield return child;
                }
            }
        }
    }
}
