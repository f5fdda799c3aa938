/*
 * Turns browsed TwinCAT ADS symbols into TreeNode records, then into DriverTagTreeNode results,
 * and normalizes PLC type names along the way. BuildTagDescriptor fills in names, types and array
 * details, classifies the node as Tag, Array, Struct, StructArray or Container, and derives its
 * HMI type and flags from that class. RegisterNode gives a node a numeric string handle in
 * nodesById, which ToTreeNode later copies as its Id. Every type-name helper funnels through
 * NormalizePlcType, which trims prefixes and size suffixes and recurses into array element types.
 */
using System;
using System.Linq;
using TwinCAT.TypeSystem;

using ArrayType = TwinCAT.Ads.TypeSystem.ArrayType;
using DataType = TwinCAT.Ads.TypeSystem.DataType;
using StructType = TwinCAT.Ads.TypeSystem.StructType;

namespace SvDrivers
{

    /// <summary>
    /// TwinCAT ADS browse helpers: tree node construction and PLC type-name normalization.
    /// </summary>
    public partial class Runtime
    {
        #region TreeNode construction

        private TreeNode BuildTagDescriptor(string twinName, string address, PlcSymbol symbol, IDataType dataType)
        {
            ArrayType arrayType = null;
            TreeNode node = null;
            // A node without a name or an address is dropped by returning null, so callers must
            // handle a null result.
            if (string.IsNullOrEmpty(twinName)) return null;

            if (string.IsNullOrEmpty(address)) return null;

            dataType = ResolveDataType(dataType);

            node = new TreeNode
            {
                Owner = twinName,
                Reference = address,
                Target = symbol,
                DataType = dataType,
                Descriptor = GetPlcTypeName(dataType, symbol),
                Source = GetDataTypeName(dataType),
            };

            // Metadata must hold the element type before ClassifyNodeType runs, because a
            // StructArray is recognised only through Metadata.
            arrayType = dataType as ArrayType;
            if (arrayType != null)
            {
                node.Metadata = ResolveDataType(arrayType.ElementType);
                FillArrayInfo(node, arrayType);
            }

            node.Context = ClassifyNodeType(node);

            // Struct nodes keep the full data type name, containers get no HMI type, and arrays
            // take the mapped type of their element rather than of the whole array.
            if (node.Context == "Struct" || node.Context == "StructArray")
            {
                node.DataTypeName = node.Source;
            }
            else if (node.Context == "Container")
            {
                node.DataTypeName = string.Empty;
            }
            else if (node.Context == "Array" && node.Metadata != null)
            {
                node.DataTypeName = MapToSvType(GetPlcTypeName(node.Metadata, null));
            }
            else
            {
                node.DataTypeName = MapToSvType(node.Descriptor);
            }

            // Every class except Tag is reported as having children, while only Tag and Array
            // count as leaves, so an array is both expandable and a leaf.
            node.IsReadOnly = node.Context != "Tag";
            node.IsDefined = node.Context == "Tag" || node.Context == "Array";
            LogTreeTag("TwinCAT node name="
                + (node.Owner ?? string.Empty) + " address="
                + (node.Reference ?? string.Empty) + " nodeType="
                + (node.Context ?? string.Empty) + " symbolRuntimeType="
                + (node.Target == null ? null : node.Target.TypeFullName) + " plcType="
                + (node.Descriptor ?? string.Empty) + " dataType="
                + (node.Source ?? string.Empty) + " subSymbols="
                + (node.Target == null ? 0 : node.Target.ChildCount()) + " dim="
                + node.Dimension + " sizes="
                + node.Size + "/" + node.Index + "/" + node.Alignment + " lower="
                + node.BitOffset + "/" + node.BitSize + "/" + node.Level);
            return node;
        }


        private void RegisterNode(TreeNode t)
        {
            // The counter is incremented before use, so the first handle is "1"; the indexer
            // overwrites any entry already stored under the same handle.
            idCounter = idCounter + 1;
            t.Handle = idCounter.ToString();

            nodesById[t.Handle] = t;
        }



        /// <summary>
        /// Reads Handle, so a node passed in before RegisterNode carries no assigned id.
        /// </summary>
        private DriverTagTreeNode ToTreeNode(TreeNode t)
        {
            string plcType;
            if (t.Context == "Container")
            {
                plcType = string.Empty;
            }
            else if (t.Context == "Array" && t.Metadata != null)
            {
                plcType = GetPlcTypeName(t.Metadata, null);
            }
            else
            {
                plcType = t.Descriptor;
            }

            DriverTagTreeNode ret = new DriverTagTreeNode
            {
                Id = t.Handle,
                Name = t.Owner,
                Address = t.Reference,
                PlcType = (t.Context == "Struct" || t.Context == "StructArray") ? "UDT" : plcType,
                SVType = t.DataTypeName,
                NodeType = t.Context,
                DataTypeName = t.Source,
                TagType = plcType,
                Quantity = t.Depth > 1 ? t.Depth.ToString() : null,
                Dimension = t.Dimension,
                Size1 = t.Size,
                Size2 = t.Index,
                Size3 = t.Alignment,
                LowerBound1 = t.BitOffset,
                LowerBound2 = t.BitSize,
                LowerBound3 = t.Level,
                HasChildren = t.IsReadOnly,
                IsLeaf = t.IsDefined
            };

            return ret;
        }



        /// <summary>
        /// Array checks come first, so an array of structs becomes StructArray, not Struct;
        /// Container applies only to non-array, non-struct symbols that have child symbols.
        /// </summary>
        private string ClassifyNodeType(TreeNode treeNode)
        {
            if (treeNode == null) return "Tag";

            if (treeNode.DataType is ArrayType)
            {
                if (treeNode.Metadata is StructType) return "StructArray";

                return "Array";
            }

            if (treeNode.DataType is StructType) return "Struct";

            if (treeNode.Target != null && treeNode.Target.ChildCount() > 0) return "Container";

            return "Tag";
        }
        #endregion

        #region TwinCAT type and PLC/HMI type normalization

        private IDataType ResolveDataType(IDataType dataType)
        {
            return dataType;
        }


        private string GetDataTypeName(IDataType dataType)
        {
            if (dataType == null) return null;

            string typeName;
            // The concrete ADS DataType's FullName is preferred when present; otherwise the
            // interface Name is used.
            DataType type = dataType as DataType;
            if (type != null && !string.IsNullOrEmpty(type.FullName))
            {
                typeName = type.FullName;
            }
            else
            {
                typeName = dataType.Name;
            }

            return NormalizePlcType(typeName);
        }


        private string GetPlcTypeName(IDataType dataType, PlcSymbol symbol)
        {
            // The symbol's own TypeName wins over the data type; array element lookups pass a null
            // symbol, so they fall back to the element type's Name.
            if (symbol != null && !string.IsNullOrEmpty(symbol.TypeName)) return NormalizePlcType(symbol.TypeName);

            if (dataType != null) return NormalizePlcType(dataType.Name);

            return string.Empty;
        }


        private string JoinSymbolPath(string parentPath, PlcSymbol symbol)
        {
            if (symbol == null) return parentPath;

            // A non-empty InstancePath is returned as is and ignores parentPath.
            if (!string.IsNullOrEmpty(symbol.InstancePath)) return symbol.InstancePath;

            if (string.IsNullOrEmpty(parentPath)) return symbol.Name;

            if (string.IsNullOrEmpty(symbol.Name)) return parentPath;

            return parentPath + "." + symbol.Name;
        }


        private string NormalizePlcType(string o)
        {
            // A null or empty type name becomes "STRING".
            if (string.IsNullOrEmpty(o)) return "STRING";

            string original = o;

            // A text after the last colon is kept only when the colon is not the final character;
            // for example "Main:FB_X" becomes "FB_X".
            int colon = o.LastIndexOf(':');
            if (colon >= 0 && colon < o.Length - 1)
            {
                o = o.Substring(colon + 1);
            }

            int dot = o.IndexOf('.');
            // A prefix made only of digits before the first dot is removed, so "2.FB_X" becomes
            // "FB_X", while "ARRAY [0..9]" is left alone because "ARRAY [0" is not all digits.
            if (dot > 0 && dot < o.Length - 1 && o.Substring(0, dot).All(char.IsDigit))
            {
                o = o.Substring(dot + 1);
            }

            // A size in parentheses is cut off, so "STRING(80)" becomes "STRING".
            int paren = o.IndexOf('(');
            if (paren > 0)
            {
                o = o.Substring(0, paren);
            }

            int of = o.IndexOf(" OF ", StringComparison.OrdinalIgnoreCase);
            // For array types only the element part is normalized, recursively; "ARRAY [0..9] OF
            // PL_ST_Motor" becomes "ARRAY [0..9] OF ST_Motor", and both the inner and the outer
            // change can be logged.
            if (of > 0 && of < o.Length - 4)
            {
                string result = o.Substring(0, of + 4) + NormalizePlcType(o.Substring(of + 4));
                LogTypeNormalization(original, result);
                return result;
            }

            if (o == "DATE_AND_TIME")
            {
                o = "DATE_TIME";
            }
            else
            {
                o = StripPlPrefix(o);
            }

            LogTypeNormalization(original, o);

            return o;
        }


        private string StripPlPrefix(string typeName)
        {
            if (string.IsNullOrEmpty(typeName)) return typeName;

            // Removing three characters turns "PL_ST_Motor" into "ST_Motor"; the match ignores
            // case.
            if (typeName.StartsWith("PL_ST_", StringComparison.OrdinalIgnoreCase)) return typeName.Substring(3);

            return typeName;
        }


        private void LogTypeNormalization(string original, string normalized)
        {
            // Logs only real changes to names containing "PL_ST_", keeping the tree log free of
            // routine normalizations.
            if (string.IsNullOrEmpty(original)) return;

            if (string.IsNullOrEmpty(normalized)) return;

            if (string.Equals(original, normalized, StringComparison.Ordinal)) return;

            if (!original.Contains("PL_ST_", StringComparison.OrdinalIgnoreCase)) return;

            LogTreeTag("TwinCAT normalized type original="
                + original + " normalized="
                + normalized);
        }
        #endregion

    }

}
