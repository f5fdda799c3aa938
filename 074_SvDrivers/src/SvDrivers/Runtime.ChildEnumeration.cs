/*
 * Lazily yields a node's children, chosen by its kind: array elements from generated index labels,
 * struct members from the struct type's member list, or else the sub-symbols of the node's target
 * symbol. Each child's reference extends the parent's reference, and children for which the
 * builder returns null are skipped.
 */
using System.Collections.Generic;
using TwinCAT.Ads.TypeSystem;
using TwinCAT.TypeSystem;

namespace SvDrivers
{
    public partial class Runtime
    {
        private IEnumerable<TreeNode> EnumerateChildren(TreeNode node)
        {
            if (node == null)
                yield break;

            if (node.DataType is ArrayType)
            {
                // Each label is appended to the parent reference with no separator, and every
                // element is built with the parent's Metadata as its type.
                foreach (string label in EnumerateIndexLabels(node.Dimension, node.Size, node.Index, node.Alignment, node.BitOffset, node.BitSize, node.Level))
                {
                    TreeNode element = BuildTagDescriptor(label, string.Concat(node.Reference, label), null, (IDataType)node.Metadata);
                    if (element != null)
                        yield return element;
                }

                yield break;
            }

            StructType structType = node.DataType as StructType;
            if (structType != null)
            {
                foreach (IMember structMember in structType.Members)
                {
                    Member member = (Member)structMember;
                    string memberName = member.InstanceName;
                    // Unlike array elements, member types pass through ResolveDataType before the
                    // node is built.
                    IDataType memberType = ResolveDataType(member.DataType);
                    TreeNode memberNode = BuildTagDescriptor(memberName, string.Concat(node.Reference, ".", memberName), null, memberType);
                    if (memberNode != null)
                        yield return memberNode;
                }

                yield break;
            }

            object target = node.Target;
            // A null target or an empty sub-symbol list yields nothing, and any non-null target is
            // cast to PlcSymbol.
            List<PlcSymbol> subSymbols = target != null ? ((PlcSymbol)target).SubSymbols : null;
            if (subSymbols == null || subSymbols.Count <= 0)
                yield break;

            foreach (PlcSymbol symbol in subSymbols)
            {
                TreeNode symbolNode = CreateTagNode(symbol, JoinSymbolPath(node.Reference, symbol));
                if (symbolNode != null)
                    yield return symbolNode;
            }
        }
    }
}
