/*
 * Decides which nodes of an OPC UA browse tree are worth offering for tag integration, loading
 * children only when a check needs them. ContainsNodeWithinDepth walks down through object
 * children, up to a depth limit, looking for a child that CanAddNode accepts or an object with a
 * child that IsTagCandidate accepts. It does not descend into objects for which IsRelevantNode
 * returns true. The string helpers recognise bracketed index names such as "[3]" and remove
 * bracketed parts from names.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using LibUA.Core;

namespace OPCUAClientEditor.Dialogs
{
    public partial class OpcUaTagIntegrationDlg : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// Returns false at once for a node that is already expanded, so only collapsed nodes are
        /// probed; with maxDepth 0 it checks the direct children and the sorted children of its
        /// object children, but does not recurse further.
        /// </summary>
        private bool ContainsNodeWithinDepth(BrowseNode3 e, int maxDepth)
        {
            if (e == null)
                return false;
            if (e.GetIsExpanded())
                return false;

            // Children has to be loaded here because it is enumerated on the next line.
            LoadChildren(e);
            foreach (var child in e.Children.Where(DelegateCache.Instance.IsVisibleChild))
            {
                if (CanAddNode(e, child))
                    return true;
                if (child.GetNodeClass() != NodeClass.Object)
                    continue;
                // When IsRelevantNode returns true for an object, that object is neither checked
                // for descendants nor recursed into.
                if (IsRelevantNode(child))
                    continue;
                if (HasObjectDescendant(child))
                    return true;
                // Each level of recursion lowers maxDepth by one, so the walk stops when the limit
                // reaches zero.
                if (maxDepth > 0 && ContainsNodeWithinDepth(child, maxDepth - 1))
                    return true;
            }
            return false;
        }

        private bool HasObjectDescendant(BrowseNode3 e)
        {
            if (e == null)
                return false;
            if (e.GetNodeClass() != NodeClass.Object)
                return false;

            var browseCandidates = GetSortedChildren(e).ToList();
            if (browseCandidates.Count == 0)
                return false;

            return browseCandidates.Any(IsTagCandidate);
        }

        private bool IsStandardBrowseName(string browseName)
        {
            if (string.IsNullOrWhiteSpace(browseName))
                return false;

            // Names are compared exactly and case-sensitively after trimming, so "objects" does
            // not match.
            var candidate = browseName.Trim();
            switch (candidate)
            {
                case "Objects":
                case "Types":
                case "Server UA":
                case "Server":
                case "Views":
                case "DeviceSet":
                case "DeviceTopology":
                case "NetworkSet":
                case "FolderType":
                case "BaseObjectType":
                case "BaseVariableType":
                case "BaseDataType":
                case "BaseDataVariableType":
                    return true;
                default:
                    return false;
            }
        }

        private bool IsRelevantNode(BrowseNode3 e)
        {
            // The filter is tied to this dialog and to the node, so MatchesRootChild can test each
            // visible child against it.
            var matcher = new ChildMatchFilter();
            matcher.Owner = this;
            matcher.Root = e;

            if (e == null)
                return false;
            if (e.GetNodeClass() != NodeClass.Object)
                return false;

            var name = GetTagName(e);
            // A blank name counts as true here, before any child is loaded.
            if (string.IsNullOrWhiteSpace(name))
                return true;

            name = name.Trim();
            // A name made only of a bracketed index, such as "[2]", returns false before the name
            // lists are checked.
            if (IsIndexedName(name))
                return false;
            if (IsStandardBrowseName(name))
                return true;
            if (IsTypeNodeName(name))
                return true;

            // After the names, the children decide: no visible children gives true, any sorted
            // child gives false, any child the matcher accepts gives false, and otherwise the
            // result is true only if every visible child is an object node.
            LoadChildren(e);
            var visibleChildren = e.Children.Where(DelegateCache.Instance.HasVisibleChild).ToList();
            if (visibleChildren.Count == 0)
                return true;

            if (GetSortedChildren(e).Any())
                return false;

            if (visibleChildren.Any(matcher.MatchesRootChild))
                return false;

            return visibleChildren.All(DelegateCache.Instance.IsObjectNode);
        }

        private IEnumerable<BrowseNode3> GetSortedChildren(BrowseNode3 node)
        {
            if (node == null)
                return Enumerable.Empty<BrowseNode3>();

            LoadChildren(node);
            // Children are ordered by GetSortKey and then by their stable name, ignoring case; the
            // query is lazy, so it runs only when enumerated.
            return node.Children
                .Where(MatchesStableName)
                .OrderBy(GetSortKey)
                .ThenBy(GetStableName, StringComparer.OrdinalIgnoreCase);
        }

        private bool IsIndexedName(string rawBrowseName)
        {
            var index = ParseBracketedIndex(rawBrowseName);
            return index.HasValue;
        }

        private int? ParseBracketedIndex(string rawBrowseName)
        {
            if (string.IsNullOrWhiteSpace(rawBrowseName))
                return null;

            var candidate = rawBrowseName.Trim();
            if (!candidate.StartsWith("[", StringComparison.Ordinal) || !candidate.EndsWith("]", StringComparison.Ordinal))
                return null;

            var rawIndex = candidate.Substring(1, candidate.Length - 2);
            // The digits-only check rejects signs and inner spaces, so "[-1]" and "[ 1]" give
            // null, and TryParse also rejects values above int.MaxValue, such as "[99999999999]".
            if (rawIndex.Length == 0 || rawIndex.Any(ch => ch < '0' || ch > '9'))
                return null;

            if (!int.TryParse(rawIndex, out var parsed))
                return null;

            return parsed;
        }

        /// <summary>
        /// Removes bracketed sections, including nested ones, and drops a stray ']' without letting
        /// depth go negative; for example "Pump[2]A" becomes "PumpA", "A]B" becomes "AB", and an
        /// unclosed "A[B" becomes "A".
        /// </summary>
        private string StripBrackets(string rawBrowseName)
        {
            if (string.IsNullOrEmpty(rawBrowseName))
                return rawBrowseName;

            var result = new List<char>(rawBrowseName.Length);
            var depth = 0;
            var value = rawBrowseName;
            for (var i = 0; i < value.Length; i++)
            {
                var ch = value[i];
                if (ch == '[')
                {
                    depth++;
                    continue;
                }
                if (ch == ']')
                {
                    if (depth > 0)
                        depth--;
                    continue;
                }
                if (depth == 0)
                    result.Add(ch);
            }

            return new string(result.ToArray());
        }
    }
}
