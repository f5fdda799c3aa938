/*
 * Builds array index suffixes and candidate tag names for a browsed node. Index strings follow the
 * declared dimension sizes and fall back to a flat count. Tag names join growing runs of ancestor
 * names in front of a base name.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace OPCUAClientEditor.Dialogs
{
    public partial class OpcUaTagIntegrationDlg : Window
    {
        /// <summary>
        /// Indices come out in row-major order: with dimension 2 and sizes 2 and 3 the output is
        /// [0,0], [0,1], [0,2], [1,0] and so on.
        /// </summary>
        private IEnumerable<string> GetIndexStrings(
                          int dimension, int size1, int size2, int size3, int quantity)
        {
            if (dimension == 1 && size1 > 0)
            {
                for (int i = 0; i < size1; i++)
                {
                    yield return $"[{i}]";
                }
            }
            else if (dimension == 2 && size1 > 0 && size2 > 0)
            {
                for (int i = 0; i < size1; i++)
                {
                    for (int j = 0; j < size2; j++)
                    {
                        yield return $"[{i},{j}]";
                    }
                }
            }
            else if (dimension == 3 && size1 > 0 && size2 > 0 && size3 > 0)
            {
                for (int i = 0; i < size1; i++)
                {
                    for (int j = 0; j < size2; j++)
                    {
                        for (int k = 0; k < size3; k++)
                        {
                            yield return $"[{i},{j},{k}]";
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < quantity; i++)
                {
                    yield return $"[{i}]";
                }
            }
        }

        private IEnumerable<string> GetTagNames(
            BrowseNode3 node, string baseName)
        {
            // Because this is an iterator, the null or empty check only runs once the result is
            // enumerated.
            if (node == null || string.IsNullOrEmpty(baseName)) yield break;
            var result = new List<string>();
            for (var parent = node.GetParent(); parent != null; parent = parent.GetParent())
            {
                // The walk stops at the root ancestor, the one with no parent, which is never
                // added, and after five names have been collected.
                if (parent.GetParent() == null || result.Count >= 5) break;
                var nq = ResolveTagName(StripBrackets(GetTagName(parent)));
                if (string.IsNullOrEmpty(nq)) continue;
                // Inserting at the front keeps the outermost ancestor first. Names that pass
                // IsResolvableName are skipped.
                if (!IsResolvableName(nq)) result.Insert(0, nq);
            }
            // Each pass takes the innermost `quantity` ancestors. With ancestors [A,B] and base X
            // the output is B_X, then A_B_X.
            for (int quantity = 1; quantity <= result.Count; quantity++)
            {
                var items = result.Skip(result.Count - quantity);
                var localname = ResolveTagName(string.Join("_", items.Concat(new[] { baseName })));
                yield return localname;
            }
        }
    }
}
