/*
 * Finds which of a fixed list of communication-block names already exist as rows in tagTable,
 * updates and selects the import tabs from row counts, and turns a loosely typed symbol object
 * into a DataTypeDefinition. Tag-name matching goes through BuildRowKey on each row and
 * StripTcpMbPrefix on each listed name, both compared without regard to case. The tab helpers read
 * the shared tagTable and tagItems collections and the tabSimpleTags, tabStructTags and
 * tabImportItems controls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace DriverEditor.Dialogs
{
    /// <summary>
    /// TagIntegrationDlg.xaml 的交互逻辑
    /// </summary>
    public partial class TagIntegrationDlg : Window
    {
        /// <summary>
        /// Returns the listed names whose stripped form matches a row key, excluding names in
        /// shouldRemovedTags. For example, with "TCON" to be removed and a row keyed "FC8_Req", the
        /// result is "TCP_MB_FC8_Req". A null argument returns an empty string before the table is
        /// read.
        /// </summary>
        string GetUnlistedTagNames(List<string> shouldRemovedTags)
        {
            if (shouldRemovedTags == null)
                return string.Empty;

            var arr = new string[]
            {
                "TCON",
                "TSEND",
                "TRCV",
                "TDIAG",
                "TRESET",
                "TDISCON",
                "TDIAG_Status",
                "TCP_MB_FCx_ErrResp",
                "TCP_MB_FC8_Req",
                "TCP_MB_FC23_Req",
                "TCP_MB_FC11_Req",
                "TCP_MB_FC15_16_Req",
                "TCP_MB_FC5_6_Req",
                "TCP_MB_FC1_4_ValResp",
                "TCP_MB_FC1_4_Req",
                "MB_DataArea",
            };

            // Case-insensitive sets, so "tcon" in either source still matches "TCON".
            var dts = new HashSet<string>(shouldRemovedTags, StringComparer.OrdinalIgnoreCase);
            var dnets = new HashSet<string>(tagTable.Rows.Cast<DataRow>().Select(BuildRowKey).Where(x => !string.IsNullOrEmpty(x)), StringComparer.OrdinalIgnoreCase);

            var existeds = new List<string>();
            foreach (var a in arr)
            {
                if (dts.Contains(a))
                    continue;

                // For example, "TCP_MB_FC1_4_Req" is looked up as "FC1_4_Req", while "TDIAG" is
                // looked up unchanged.
                var shortName = StripTcpMbPrefix(a);

                if (dnets.Contains(shortName))
                {
                    existeds.Add(a);
                }
            }

            // An empty string rather than null signals that no name matched.
            return existeds.Count > 0 ? string.Join(", ", existeds) : string.Empty;
        }

        /// <summary>
        /// Takes an object and casts it to string. Null or empty input gives an empty string, and
        /// the prefix test ignores case.
        /// </summary>
        static string StripTcpMbPrefix(object a)
        {
            return
                string.IsNullOrEmpty((string)a) ?
                string.Empty:
                ((string)a).StartsWith("TCP_MB_", StringComparison.OrdinalIgnoreCase) ?
                ((string)a).Substring("TCP_MB_".Length):
                (string)a;
        }

        /// <summary>
        /// Returns zero when the table has not been created.
        /// </summary>
        int CountTableRows()
        {
            if (tagTable == null)
                return 0;

            return tagTable.Rows.Count;
        }

        /// <summary>
        /// Returns zero when the item list has not been created.
        /// </summary>
        int CountTagRows()
        {
            if (tagItems == null)
                return 0;

            return tagItems.Count;
        }

        void UpdateTabHeaders(int aSimpleCount, int aStructCount)
        {
            SetTabHeader(tabSimpleTags, "Simple Tags", aSimpleCount);
            SetTabHeader(tabStructTags, "UDTs/Structs", aStructCount);
        }

        void SetTabHeader(TabItem t, string a, int b)
        {
            if (t != null)
            {
                // For example, a count of 3 gives "Simple Tags (3)" in semi-bold dark blue. Zero
                // or less shows the bare title in normal weight and the system text colour.
                t.Header = b > 0 ? a + " (" + b + ")" : a;
                t.FontWeight = b > 0 ? FontWeights.SemiBold : FontWeights.Normal;
                t.Foreground = b > 0 ? Brushes.DarkBlue : SystemColors.ControlTextBrush;
            }
        }

        /// <summary>
        /// d and s are the rows beyond the given counts. For example, 10 table rows minus 4 gives
        /// d=6, and 2 items minus 2 gives s=0, so the first tab is chosen. When both d and s are
        /// positive, or neither is, the selection is left unchanged.
        /// </summary>
        void SelectImportTab(int aSimpleCount, int aStructCount)
        {
            var d = CountTableRows() - aSimpleCount;
            var s = CountTagRows() - aStructCount;

            if (d > 0)
            {
                if (s <= 0)
                    tabImportItems.SelectedIndex = 0;
            }
            else if (s > 0)
            {
                tabImportItems.SelectedIndex = 1;
            }
        }

        DataTypeDefinition BuildSymbolNode(object nodes)
        {
            if (nodes == null)
                return null;

            var typeName = GetPropertyValue2(nodes, "Name");
            var sourceDataTypeName = GetPropertyValue2(nodes, "SourceDataTypeName");
            // Name falls back to SourceDataTypeName when the object has no Name.
            var name = !string.IsNullOrEmpty(typeName) ? typeName : sourceDataTypeName;

            var node = new DataTypeDefinition
            {
                Name = string.IsNullOrEmpty(name) ? null : ToSafeTagName(name),
                InstanceName = GetPropertyValue2(nodes, "InstanceName"),
                Address = GetPropertyValue2(nodes, "Address"),
                RelationId = GetPropertyValue2(nodes, "RelationId"),
                SourceDataTypeName = string.IsNullOrEmpty(sourceDataTypeName) ? null : ToSafeTagName(sourceDataTypeName),
                Dimension = ReadInt(nodes, "Dimension"),
                Size1 = ReadInt(nodes, "Size1"),
                Size2 = ReadInt(nodes, "Size2"),
                Size3 = ReadInt(nodes, "Size3"),
                LowerBound1 = ReadInt(nodes, "LowerBound1"),
                LowerBound2 = ReadInt(nodes, "LowerBound2"),
                LowerBound3 = ReadInt(nodes, "LowerBound3"),
            };

            // Members and leaves whose parse returns null are dropped.
            foreach (var n in EnumeratePropertyValues(nodes, "Members"))
            {
                var m = ParseMember(n);

                if (m != null)
                {
                    node.Members.Add(m);
                }
            }

            foreach (var n in EnumeratePropertyValues(nodes, "Leaves"))
            {
                var l = ParseLeaf(n);

                if (l != null)
                {
                    node.Leaves.Add(l);
                }
            }

            // A node with no usable name is discarded even after its children were parsed, so
            // callers must handle a null result.
            if (string.IsNullOrEmpty(node.Name))
            {
                return null;
            }

            return node;
        }
    }
}
