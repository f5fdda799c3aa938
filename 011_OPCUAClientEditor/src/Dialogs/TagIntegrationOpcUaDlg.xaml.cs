/*
 * Nested helper classes each hold a few values in public fields and expose one predicate, so the
 * dialog can pass that method to a search over existing tags, structure import rows or browsed
 * nodes. Every comparison is ordinal and ignores case. Some predicates compare plain names or
 * items. Others call back into the dialog so that a match follows the dialog's own naming,
 * signature and add rules. The fields must be assigned before the predicate is used.
 */
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using LibUA;
using LibUA.Core;
using Memento;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Editors;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Windows;
using System.Windows.Controls;

namespace OPCUAClientEditor.Dialogs
{
    /// <summary>
    /// Interaction logic for TagIntegrationOpcUaDlg.xaml
    /// </summary>
    public partial class OpcUaTagIntegrationDlg : Window, INotifyPropertyChanged
    {
        private sealed partial class MemberScope
        {
            /// <summary>
            /// A member matches only when its name equals Node's name and Owner.BuildChildSignature
            /// gives the same result for both owning nodes. A member with no owner never matches,
            /// even when the names agree.
            /// </summary>
            internal bool MatchesNodeName(OpcUaTagIntegrationDlg.BrowseNode2 member)
            {
                if (member == null || !string.Equals(member.Name, Node.Name, StringComparison.OrdinalIgnoreCase))
                    return false;
                if (member.GetOwner() == null)
                    return false;
                return string.Equals(Owner.BuildChildSignature(member.GetOwner()), Owner.BuildChildSignature(Node.GetOwner()), StringComparison.OrdinalIgnoreCase);
            }
        }

        /// <summary>
        /// Holds the filters for finding a tag that already stands for a browsed parent, either by
        /// tag name or by item address.
        /// </summary>
        private sealed class ParentMatchState
        {
            public string TagNameFilter;
            public string ItemFilter;
            public OpcUaTagIntegrationDlg Dialog;
            public string ExpectedTagName;

            /// <summary>
            /// The tag name test runs first and is enough on its own. For example, TagNameFilter
            /// "Pump1" accepts a tag named "pump1" whatever its item. An empty filter turns its
            /// test off, so two empty filters match nothing.
            /// </summary>
            internal bool MatchesTag(Kernel.Helpers.Drivers.TagIntegrationOpcUaItem tag)
            {
                if (!string.IsNullOrEmpty(TagNameFilter) && string.Equals(tag.TagName, TagNameFilter, StringComparison.OrdinalIgnoreCase))
                    return true;
                if (string.IsNullOrEmpty(ItemFilter))
                    return false;
                // The tag's item passes through Dialog.StripArrayIndex first, so ItemFilter has to
                // be given in that same stripped form.
                return string.Equals(Dialog.StripArrayIndex(tag.Item), ItemFilter, StringComparison.OrdinalIgnoreCase);
            }

            /// <summary>
            /// There is no empty check here, unlike MatchesTag. A null ExpectedTagName matches only
            /// tags whose TagName is also null.
            /// </summary>
            internal bool MatchesTagName(Kernel.Helpers.Drivers.TagIntegrationOpcUaItem tag)
            {
                return string.Equals(tag.TagName, ExpectedTagName, StringComparison.OrdinalIgnoreCase);
            }
        }

        /// <summary>
        /// Lets one flag stand in for every per-item and per-row checkbox during an import.
        /// </summary>
        private sealed class ImportContext
        {
            public bool AllSelected;

            internal bool IsItemSelected(Kernel.Helpers.Drivers.TagIntegrationOpcUaItem item)
            {
                if (AllSelected)
                    return true;
                return item.Selected;
            }

            internal bool IsRowSelected(OpcUaTagIntegrationDlg.StructImportRow row)
            {
                if (AllSelected)
                    return true;
                return row.IsSelected;
            }
        }

        /// <summary>
        /// TagItem must be set before use, because its name is read on every call.
        /// </summary>
        private sealed class ParentTagHolder
        {
            public Kernel.Helpers.Drivers.TagIntegrationOpcUaItem TagItem;

            internal bool MatchesSameTagName(Kernel.Helpers.Drivers.TagIntegrationOpcUaItem item)
            {
                return string.Equals(item.TagName, TagItem.TagName, StringComparison.OrdinalIgnoreCase);
            }
        }

        private sealed class ImportedFieldScope
        {
            public OpcUaTagIntegrationDlg.BrowseNode2 Node;

            /// <summary>
            /// Null entries are skipped and not dereferenced, so lists with gaps can be searched.
            /// </summary>
            internal bool MatchesNodeName(OpcUaTagIntegrationDlg.BrowseNode2 item)
            {
                if (item == null)
                    return false;
                return string.Equals(item.Name, Node.Name, StringComparison.OrdinalIgnoreCase);
            }
        }

        private sealed class ExistingFieldScope
        {
            public OpcUaTagIntegrationDlg.BrowseNode2 Node;

            /// <summary>
            /// Same rule as ImportedFieldScope: null entries are rejected and names compared
            /// without case.
            /// </summary>
            internal bool MatchesNodeName(OpcUaTagIntegrationDlg.BrowseNode2 item)
            {
                if (item == null)
                    return false;
                return string.Equals(item.Name, Node.Name, StringComparison.OrdinalIgnoreCase);
            }
        }

        private sealed class ChildPathMatcher
        {
            public OpcUaTagIntegrationDlg Owner;
            public string ExpectedPath;

            /// <summary>
            /// The child's base tag name is sanitized before the comparison, so ExpectedPath must
            /// already be in sanitized form.
            /// </summary>
            internal bool MatchesChildPath(OpcUaTagIntegrationDlg.BrowseNode3 child)
            {
                return string.Equals(Owner.SanitizeTagName2(Owner.GetBaseTagName(child)), ExpectedPath, StringComparison.OrdinalIgnoreCase);
            }
        }

        private sealed class ItemHolder
        {
            public OpcUaTagIntegrationDlg.BrowseNode2 Node;

            /// <summary>
            /// Pairs a structure item with a browsed field by comparing the item's Member with the
            /// node's name.
            /// </summary>
            internal bool MatchesMember(Kernel.Helpers.Drivers.DriverStructureItem item)
            {
                return string.Equals(item.Member, Node.Name, StringComparison.OrdinalIgnoreCase);
            }
        }

        private sealed class ChildFilter
        {
            public OpcUaTagIntegrationDlg Owner;
            public OpcUaTagIntegrationDlg.BrowseNode3 Root;

            /// <summary>
            /// Passes the decision to the dialog's CanAddNode, always checked against the same
            /// Root.
            /// </summary>
            internal bool MatchesChild(OpcUaTagIntegrationDlg.BrowseNode3 child)
            {
                return Owner.CanAddNode(Root, child);
            }
        }

        private sealed class ChildSelectionFilter
        {
            public OpcUaTagIntegrationDlg Owner;
            public OpcUaTagIntegrationDlg.BrowseNode3 Root;

            internal bool MatchesAnyChild(OpcUaTagIntegrationDlg.BrowseNode3 child)
            {
                // A child is accepted when it can be added under Root. Otherwise it is accepted
                // when the dialog counts it as selectable on its own.
                if (Owner.CanAddNode(Root, child))
                    return true;
                return Owner.IsSelectableNode(child);
            }
        }

        private sealed class ChildMatchFilter
        {
            public OpcUaTagIntegrationDlg Owner;
            public OpcUaTagIntegrationDlg.BrowseNode3 Root;

            /// <summary>
            /// Same rule as ChildFilter: the dialog's CanAddNode decides for the fixed Root.
            /// </summary>
            internal bool MatchesRootChild(OpcUaTagIntegrationDlg.BrowseNode3 child)
            {
                return Owner.CanAddNode(Root, child);
            }
        }

        private sealed class ItemAddressFilter
        {
            public string ExpectedItem;

            /// <summary>
            /// The full item, array index included, must match. MatchesTag strips that index first.
            /// </summary>
            internal bool MatchesItem(Kernel.Helpers.Drivers.TagIntegrationOpcUaItem tag)
            {
                return string.Equals(tag.Item, ExpectedItem, StringComparison.OrdinalIgnoreCase);
            }
        }

        private sealed class ParentTagFilter
        {
            public string ExpectedTagName;

            internal bool MatchesTagName(Kernel.Helpers.Drivers.TagIntegrationOpcUaItem tag)
            {
                return string.Equals(tag.TagName, ExpectedTagName, StringComparison.OrdinalIgnoreCase);
            }
        }

        private sealed class RowAddressFilter
        {
            public OpcUaTagIntegrationDlg.BrowseNode3 AddressNode;

            internal bool MatchesRowAddress(OpcUaTagIntegrationDlg.StructImportRow row)
            {
                // AddressNode.GetDocumentation() is called again for each row and compared with
                // the row's Address.
                return string.Equals(row.Address, AddressNode.GetDocumentation(), StringComparison.OrdinalIgnoreCase);
            }
        }
    }
}
