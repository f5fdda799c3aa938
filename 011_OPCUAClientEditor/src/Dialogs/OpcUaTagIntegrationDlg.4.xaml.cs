/*
 * Decides how a browse-tree node is imported into the tag grid and supplies the checks behind that
 * choice. AddNodeToGrid loads the node's children, then tests the node in a fixed priority order:
 * object descendant, object, variable with navigable children, plain variable, and otherwise a
 * container. It logs the chosen label and imports the node as struct items or simple tags, or
 * recurses into unfiltered children. The children are loaded before classifying because most
 * checks read them. Counts of Tags and StructImports taken before and after give the logged
 * deltas.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using LibUA.Core;

namespace OPCUAClientEditor.Dialogs
{
    public partial class OpcUaTagIntegrationDlg : Window, INotifyPropertyChanged
    {
        private void AddNodeToGrid(BrowseNode3 e)
        {
            // Null nodes and nodes whose GetIsExpanded() is true return before any timing, logging
            // or count update.
            if (e == null || e.GetIsExpanded())
                return;

            var started = Stopwatch.StartNew();
            // The deltas logged in finally include everything added by recursive calls for
            // children.
            int beforeTags = Tags.Count;
            int beforeStructs = StructImports.Count;
            string decision = "Skipped";
            try
            {
                TraverseNode(e);
                LoadChildren(e);

                // Each flag is forced false when an earlier one holds, so at most one struct
                // branch matches.
                bool hasObjectDescendant = HasObjectDescendant(e);
                bool isObject = !hasObjectDescendant && IsObjectNode(e);
                bool hasNavigableChildren = !hasObjectDescendant && !isObject
                    && e.GetNodeClass() == NodeClass.Variable
                    && HasNavigableChildren(e);

                if (hasObjectDescendant)
                {
                    decision = "StructArray";
                    LogDecision(e, decision);
                    ImportStructItems(e);
                }
                else if (isObject)
                {
                    decision = "Struct";
                    LogDecision(e, decision);
                    ImportStructItems(e);
                }
                else if (hasNavigableChildren)
                {
                    decision = "StructVariable";
                    LogDecision(e, decision);
                    ImportStructItems(e);
                }
                else if (e.GetNodeClass() == NodeClass.Variable)
                {
                    decision = "Simple";
                    LogDecision(e, decision);
                    ImportTagsFromSource(e);
                }
                else
                {
                    // Both labels take the same path; only the logged text differs.
                    decision = IsRelevantNode(e) ? "NavigationContainer" : "Container";
                    LogDecision(e, decision);
                    // Each child runs its own AddNodeToGrid, with its own timing log and tag-count
                    // update.
                    foreach (var child in e.Children.Where(DelegateCache.Instance.IsNotFilteredNode))
                        AddNodeToGrid(child);
                }
            }
            finally
            {
                // The timing is logged even if an import throws, but UpdateTagCountText below then
                // does not run.
                started.Stop();
                LogSlowOperation($"AddNodeToGrid decision={decision} simpleDelta={Tags.Count - beforeTags} structDelta={StructImports.Count - beforeStructs}", e, started.Elapsed);
            }

            UpdateTagCountText();
        }

        private void LoadChildren(BrowseNode3 e)
        {
            if (e == null)
                return;

            RecordNodeKind(e);
            // BrowseNode runs only when there is exactly one child and that child's
            // GetIsExpanded() is true; any other shape is left unchanged.
            if (e.Children.Count != 1 || !e.Children[0].GetIsExpanded())
                return;

            var started = Stopwatch.StartNew();
            BrowseNode(e);
            started.Stop();
            LogSlowOperation($"LoadChildren children={e.Children.Count}", e, started.Elapsed);
        }

        private bool HasNavigableChildren(BrowseNode3 e)
        {
            if (e == null)
                return false;

            // Called before VariableType is read by the next check.
            ApplyTagIfNeeded(e);
            if (IsBuiltInVariableType(e.VariableType))
                return false;
            if (IsArrayVariable(e))
                return false;
            return GetNavigableChildren(e).Any();
        }

        private bool IsArrayVariable(BrowseNode3 e)
        {
            if (e == null)
                return false;

            // A depth of 0 with Quantity 3 counts as an array, and any depth above 0 counts
            // regardless of Quantity.
            return (e.GetDepth() > 0) || e.Quantity > 1;
        }

        private IEnumerable<BrowseNode3> GetVisibleChildren(BrowseNode3 e)
        {
            if (e == null)
                return Enumerable.Empty<BrowseNode3>();

            LoadChildren(e);
            // Where is lazy, so the filter runs only when the caller enumerates the result.
            return e.Children.Where(new ChildFilter { Owner = this, Root = e }.MatchesChild);
        }

        private IEnumerable<BrowseNode3> GetNavigableChildren(BrowseNode3 e)
        {
            if (e == null)
                return Enumerable.Empty<BrowseNode3>();

            LoadChildren(e);
            // Any() in HasNavigableChildren stops at the first child that matches MatchesAnyChild.
            return e.Children.Where(new ChildSelectionFilter { Owner = this, Root = e }.MatchesAnyChild);
        }

        private bool CanAddNode(BrowseNode3 e, BrowseNode3 k)
        {
            if (k == null || k.GetIsExpanded() || k.GetNodeClass() != NodeClass.Variable || IsBuiltInTypeNodeId(k.GetNodeId()))
                return false;

            // With no parent, or a parent that is not a variable, any child passing the checks
            // above is accepted.
            if (e == null || e.GetNodeClass() != NodeClass.Variable)
                return true;

            return !IsTypeNodeName(GetTagName(k));
        }

        private bool IsSelectableNode(BrowseNode3 e)
        {
            // IsObjectNode returns false whenever HasObjectDescendant is true, so the two cases
            // never overlap.
            if (HasObjectDescendant(e))
                return true;
            return IsObjectNode(e);
        }

        private bool IsObjectNode(BrowseNode3 e)
        {
            if (e == null || e.GetIsExpanded() || e.GetNodeClass() != NodeClass.Object)
                return false;

            if (IsRelevantNode(e))
                return false;

            if (HasObjectDescendant(e))
                return false;

            // Reached only for an Object-class node that is not relevant and has no object
            // descendant.
            return ContainsNodeWithinDepth(e, 1);
        }
    }
}
