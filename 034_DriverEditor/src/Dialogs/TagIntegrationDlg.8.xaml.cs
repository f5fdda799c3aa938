/*
 * Builds DataTypeDefinition objects for struct arrays from the loaded tag tree, using either the
 * whole array node or one element node. Both methods expand the nodes and fill members through
 * BuildUdtMembers from a single node's children. They then empty Leaves and refill it through
 * CollectLeaves with path prefixes. Each result is logged through WriteTreeIntegrationLog, and
 * null is returned when the input cannot be resolved.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace DriverEditor.Dialogs
{
    public partial class TagIntegrationDlg : Window
    {
        private DataTypeDefinition BuildStructArrayDefinition(TagNode node, string parentTypeName)
        {
            // A null node or an empty type name yields null before any tree expansion or logging
            // happens.
            if (node == null || string.IsNullOrEmpty(parentTypeName))
            {
                return null;
            }
            // Only children for which IsExcludedTag returns true count as array elements; with
            // none, there is nothing to describe and null is returned.
            List<TagNode> elements = node.Children.Where(IsExcludedTag).ToList();
            if (elements.Count == 0)
            {
                return null;
            }
            int dimension = GetSizeValue(node, "Dimension");
            int size1 = GetSizeValue(node, "Size1");
            int size2 = GetSizeValue(node, "Size2");
            int size3 = GetSizeValue(node, "Size3");
            int lowerBound1 = GetSizeValue(node, "LowerBound1");
            int lowerBound2 = GetSizeValue(node, "LowerBound2");
            int lowerBound3 = GetSizeValue(node, "LowerBound3");
            // Sizes that do not fit the stated dimension fall back to a one-dimensional array
            // sized by the element count. For example, dimension 2 with Size2 0 and five elements
            // becomes dimension 1, Size1 5. Lower bounds are kept as read.
            if (dimension <= 0
                || (dimension == 1 && size1 <= 0)
                || (dimension == 2 && (size1 <= 0 || size2 <= 0))
                || (dimension == 3 && (size1 <= 0 || size2 <= 0 || size3 <= 0)))
            {
                dimension = 1;
                size1 = elements.Count;
                size2 = 0;
                size3 = 0;
            }
            DataTypeDefinition preservedDefinition = new DataTypeDefinition
            {
                Name = parentTypeName,
                InstanceName = node.Address ?? BuildMemberPath(node),
                Address = node.Address,
                RelationId = GetUdtId(node),
                SourceDataTypeName = parentTypeName,
                Dimension = dimension,
                Size1 = size1,
                Size2 = size2,
                Size3 = size3,
                LowerBound1 = lowerBound1,
                LowerBound2 = lowerBound2,
                LowerBound3 = lowerBound3
            };
            // The Count check above means firstElement is never null here; its members alone
            // define the struct layout for every element.
            TagNode firstElement = elements.FirstOrDefault();
            ExpandRecursive(firstElement);
            foreach (TagNode member in firstElement.Children.Where(DelegateCache.Instance.NodeIsNotMatchedChecked))
            {
                BuildUdtMembers(preservedDefinition, member, string.Empty);
            }
            // Leaves is emptied so that it holds only the per-element leaves gathered by the loop
            // below.
            preservedDefinition.Leaves.Clear();
            for (int index = 0; index < elements.Count; index++)
            {
                TagNode element = elements[index];
                ExpandRecursive(element);
                // A name accepted by IsArrayName is used as-is; otherwise the position among the
                // filtered elements is used, so index 2 gives "[2]" regardless of LowerBound1.
                string prefix = IsArrayName(element.Name) ? element.Name : "[" + index.ToString() + "]";
                foreach (TagNode leaf in element.Children.Where(DelegateCache.Instance.NodeIsNotMatchedGuarded))
                {
                    CollectLeaves(preservedDefinition.Leaves, leaf, prefix);
                }
            }
            WriteTreeIntegrationLog("Loaded-tree StructArray fallback node=" + TagNodeToString(node) + " definition=" + StructTagToString(preservedDefinition));
            return preservedDefinition;
        }

        private DataTypeDefinition BuildStructArrayElement(TagNode parent)
        {
            if (!IsStructWithArrayChild(parent))
            {
                return null;
            }
            // The type name, instance name, relation id and array sizes all come from the parent's
            // parent, while Address comes from the node itself.
            TagNode elementType = parent.GetParent();
            string parentTypeName = ResolveDataTypeName(elementType);
            if (string.IsNullOrEmpty(parentTypeName))
            {
                return null;
            }
            ExpandRecursive(parent);

            DataTypeDefinition elementDefinition = new DataTypeDefinition
            {
                Name = parentTypeName,
                InstanceName = elementType.Address ?? BuildMemberPath(elementType),
                Address = parent.Address,
                RelationId = GetUdtId(elementType),
                SourceDataTypeName = parentTypeName,
                Dimension = GetSizeValue(elementType, "Dimension"),
                Size1 = GetSizeValue(elementType, "Size1"),
                Size2 = GetSizeValue(elementType, "Size2"),
                Size3 = GetSizeValue(elementType, "Size3"),
                LowerBound1 = GetSizeValue(elementType, "LowerBound1"),
                LowerBound2 = GetSizeValue(elementType, "LowerBound2"),
                LowerBound3 = GetSizeValue(elementType, "LowerBound3")
            };

            // Here the member layout and the leaves both come from the same node's children,
            // unlike the whole-array path, which takes its layout from the first element only.
            foreach (TagNode member in parent.Children.Where(DelegateCache.Instance.NodeIsNotMatchedWhenPresent))
            {
                BuildUdtMembers(elementDefinition, member, string.Empty);
            }
            elementDefinition.Leaves.Clear();

            foreach (TagNode leaf in parent.Children.Where(DelegateCache.Instance.NodeIsNotMatchedLoose))
            {
                // Each leaf path is prefixed with this node's own name, so leaves belong to this
                // one element.
                CollectLeaves(elementDefinition.Leaves, leaf, parent.Name);
            }
            WriteTreeIntegrationLog("Loaded-tree StructArray element node=" + TagNodeToString(parent) + " parent=" + TagNodeToString(elementType) + " definition=" + StructTagToString(elementDefinition));
            return elementDefinition;
        }
    }
}
