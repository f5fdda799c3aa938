/*
 * Builds the dialog's lazily loaded tag tree from driver objects read by reflection.
 * ConvertTreeNode copies a driver node's known properties into a TagNode, keeps every other
 * non-null public property as a string attribute, logs the result and adds a placeholder child
 * when the node reports children. Selecting a tree item calls LoadChildren, which browses the
 * driver by node Id through the reflected browse method, replaces the placeholder with the
 * converted children and marks the node expanded so it is not browsed again. ExpandRecursive
 * applies the same load down a whole subtree.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using Kernel.Helpers;

namespace DriverEditor.Dialogs
{
    public partial class TagIntegrationDlg : Window
    {
        private TagNode ConvertTreeNode(object treeNode)
        {
            if (treeNode == null)
                return null;

            TagNode node = new TagNode()
            {
                Id = GetPropertyValue2(treeNode, "Id"),
                Name = GetPropertyValue2(treeNode, "Name"),
                Address = GetPropertyValue2(treeNode, "Address"),
                PlcType = GetPropertyValue2(treeNode, "PlcType"),
                SVType = GetPropertyValue2(treeNode, "SVType"),
                NodeType = GetPropertyValue2(treeNode, "NodeType"),
                DataTypeName = GetPropertyValue2(treeNode, "DataTypeName"),
                UdtId = GetPropertyValue2(treeNode, "UdtId"),
                Dimension = ReadInt(treeNode, "Dimension"),
                Size1 = ReadInt(treeNode, "Size1"),
                Size2 = ReadInt(treeNode, "Size2"),
                Size3 = ReadInt(treeNode, "Size3"),
                LowerBound1 = ReadInt(treeNode, "LowerBound1"),
                LowerBound2 = ReadInt(treeNode, "LowerBound2"),
                LowerBound3 = ReadInt(treeNode, "LowerBound3"),
                HasChildren = GetBoolProperty(treeNode, "HasChildren"),
                IsLeaf = GetBoolProperty(treeNode, "IsLeaf")
            };

            // Names already read into typed fields above; compared without case, matching the
            // lookup in GetPropertyValue2, so they are not copied again as attributes.
            HashSet<string> skipProps = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            {
                "Id", "Name", "Address", "PlcType", "SVType", "NodeType", "DataTypeName", "UdtId",
                "HasChildren", "IsLeaf", "Dimension", "Size1", "Size2", "Size3", "LowerBound1",
                "LowerBound2", "LowerBound3"
            };

            PropertyInfo[] properties = treeNode.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public);
            for (int i = 0; i < properties.Length; i++)
            {
                PropertyInfo prop = properties[i];
                if (skipProps.Contains(prop.Name))
                    continue;

                object value = prop.GetValue(treeNode);
                if (value == null)
                    continue;

                // Values are stored as their ToString text; an existing attribute with the same
                // name is overwritten.
                node.GetAttributes()[prop.Name] = value.ToString();
            }

            node.DisplayPlcType = ResolveTypeName(node.NodeType, node.PlcType);

            string details = "ConvertTreeNode name=" + node.Name + " address=" + node.Address + " plcType=" + node.PlcType
                + " nodeType=" + node.NodeType + " isLeaf=" + node.IsLeaf.ToString() + " quantity=" + GetQuantity(node)
                + " dimension=" + node.Dimension.ToString() + " sizes=" + node.Size1.ToString() + "/" + node.Size2.ToString() + "/" + node.Size3.ToString()
                + " lowerBounds=" + node.LowerBound1.ToString() + "/" + node.LowerBound2.ToString() + "/" + node.LowerBound3.ToString();
            WriteArrayExpandLog(details + " rawProperties=" + DescribeProperties(treeNode));

            // The tree integration log gets entries only for Siemens TIA, while the array expand
            // log gets every node together with its raw properties.
            if (IsSiemensTia())
                WriteTreeIntegrationLog(details);

            AddPlaceholderChild(node);
            return node;
        }

        /// <summary>
        /// Returns null both when the property is absent and when its value is null; the lookup
        /// ignores case, so "id" also matches an Id property.
        /// </summary>
        private string GetPropertyValue2(object obj, string propName)
        {
            PropertyInfo prop = obj.GetType().GetProperty(propName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.IgnoreCase);
            if (prop == null)
                return null;

            object value = prop.GetValue(obj);
            return value != null ? value.ToString() : null;
        }

        /// <summary>
        /// A missing, null or unparseable value reads as false; "True" and "true" both parse to
        /// true.
        /// </summary>
        private bool GetBoolProperty(object obj, string propName)
        {
            bool res;
            return (bool.TryParse(GetPropertyValue2(obj, propName), out res) && res);
        }

        private void AddPlaceholderChild(TagNode node)
        {
            if (node == null)
                return;

            // A placeholder is added only once, to an unloaded node that reports children but has
            // none yet, so the tree shows an expander before browsing.
            if (node.HasChildren && !node.GetIsExpanded())
            {
                if (node.Children.Count == 0)
                {
                    TagNode placeholder = new TagNode { Name = string.Empty };
                    // The selected flag marks the placeholder: LoadChildren and ExpandRecursive
                    // return early on selected nodes, so the placeholder is never browsed.
                    placeholder.SetIsSelected(true);
                    node.Children.Add(placeholder);
                }
            }
        }

        private void OnTreeItemSelected(object sender, RoutedEventArgs e)
        {
            // Ignores events whose original source is not a TreeViewItem bound to a TagNode.
            TreeViewItem tvi = e.OriginalSource as TreeViewItem;
            if (tvi == null)
                return;

            TagNode node = (tvi.DataContext as TagNode);
            if (node == null)
                return;

            LoadChildren(node);
        }

        private void LoadChildren(TagNode vm)
        {
            // Skips placeholders, nodes without children and nodes already loaded, so a node is
            // browsed again only if its earlier load failed.
            if (vm == null || vm.GetIsSelected() || !vm.HasChildren || vm.GetIsExpanded())
                return;

            try
            {
                object childrenObj = browseMethod.Invoke(driverInstance, new object[] { vm.Id });
                ObservableCollection<TagNode> childrenNew = ToTreeNodes(childrenObj);

                // Runs only after browse and conversion succeed, removing the placeholder; if
                // either throws, the placeholder stays and the node remains unexpanded, so a later
                // selection retries.
                vm.Children.Clear();
                foreach (TagNode child in childrenNew)
                {
                    child.SetParent(vm);
                    ApplyParentContext(vm, child);
                    vm.Children.Add(child);
                }

                // Set last, so a load that throws partway through adding children is not recorded
                // as complete and is redone on the next attempt.
                vm.SetIsExpanded(true);
            }
            catch (Exception ex)
            {
                Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, ex);
            }
        }

        private void ExpandRecursive(TagNode vm)
        {
            if (vm == null || vm.GetIsSelected())
                return;

            LoadChildren(vm);

            // Snapshot of the children, so the loop does not enumerate the live collection while
            // recursion loads deeper levels; placeholder children stop at the selected check.
            List<TagNode> childrenList = vm.Children.ToList();
            for (int i = 0; i < childrenList.Count; i++)
            {
                TagNode subVm = childrenList[i];
                ExpandRecursive(subVm);
            }
        }
    }
}
