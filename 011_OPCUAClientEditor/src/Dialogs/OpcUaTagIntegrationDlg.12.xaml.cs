/*
 * Compares existing and imported structure definitions and turns structure import rows into tag
 * items for the dialog. CollectImportDifferences walks both member lists recursively and appends
 * text lines for missing members, type mismatches and array-shape mismatches to a list the caller
 * supplies. AddStructureTag adds one parent tag per instance to ParentTags. AddStructLeafTags
 * fills the caller's list with leaf items, one per array index where indexing applies.
 * EnsureSelectedLeaves builds a definition's leaf mappings lazily before that expansion, and both
 * steps log their timing through LogError.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using ConfigSuite.ProjectSettings;
using Kernel.Helpers.Drivers;

namespace OPCUAClientEditor.Dialogs
{
    public partial class OpcUaTagIntegrationDlg : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// Paths are dotted: with prefix e "Motor" and member "Speed" the entry reads
        /// "Motor.Speed", and with an empty prefix just "Speed". A null list makes the call a
        /// no-op.
        /// </summary>
        private void CollectImportDifferences(string e, StructDefinition k, StructDefinition o, List<string> t) {
            if (t == null)
                return;
            if (k?.GetTags() == null || o?.GetTags() == null) {
                t.Add(e + " missing-definition");
                return;
            }
            // First pass goes from the imported side, looking up each imported member by name in
            // the existing definition.
            foreach (BrowseNode2 v in o.GetTags().Where(DelegateCache.Instance.HasItemName)) {
                ImportedFieldScope importedScope = new ImportedFieldScope();
                importedScope.Node = v;
                string item = string.IsNullOrEmpty(e) ? v.Name : e + "." + v.Name;
                BrowseNode2 existingMember = k.GetTags().FirstOrDefault(importedScope.MatchesNodeName);
                if (existingMember == null) {
                    t.Add(item + " missing-existing");
                    continue;
                }
                // A member that has an owner definition counts as "STRUCT" rather than its
                // resolved type name, so nested structures are compared by content through the
                // recursion below, not by type name.
                string existingType = existingMember.GetOwner() != null ? "STRUCT" : ResolveTypeName(existingMember.Type);
                string importedType = v.GetOwner() != null ? "STRUCT" : ResolveTypeName(v.Type);
                if (!string.Equals(existingType, importedType, StringComparison.OrdinalIgnoreCase)) {
                    t.Add(item + " existing=" + existingType + " imported=" + importedType);
                }
                // Cycle, scale and offset are clamped at zero before comparing, so -1 and 0 count
                // as equal, while priority is compared as is.
                if (existingMember.GetPriority() != v.GetPriority() || Math.Max(existingMember.GetCycle(), 0) != Math.Max(v.GetCycle(), 0) || Math.Max(existingMember.GetScale(), 0) != Math.Max(v.GetScale(), 0) || Math.Max(existingMember.GetOffset(), 0) != Math.Max(v.GetOffset(), 0)) {
                    t.Add(item + " existingArray=" + FormatArrayDescriptor(existingMember) + " importedArray=" + FormatArrayDescriptor(v));
                }
                // Recurses when either side is nested; if only one side has an owner, the
                // recursive call records "missing-definition" under this member's path.
                if (existingMember.GetOwner() != null || v.GetOwner() != null) {
                    CollectImportDifferences(item, existingMember.GetOwner(), v.GetOwner(), t);
                }
            }
            // Second pass only reports existing members with no imported counterpart; type and
            // array differences were already recorded by the first pass.
            foreach (BrowseNode2 v in k.GetTags().Where(DelegateCache.Instance.IsNamedItem)) {
                ExistingFieldScope existingScope = new ExistingFieldScope();
                existingScope.Node = v;
                if (!o.GetTags().Any(existingScope.MatchesNodeName)) {
                    string item = string.IsNullOrEmpty(e) ? v.Name : e + "." + v.Name;
                    t.Add(item + " missing-imported");
                }
            }
        }

        /// <summary>
        /// Example: priority 2, cycle 3, scale 4, offset -1 gives "2D(3,4,0)"; a null node or
        /// priority of zero or less gives "scalar".
        /// </summary>
        private string FormatArrayDescriptor(BrowseNode2 e) {
            if (e == null || e.GetPriority() <= 0)
                return "scalar";
            return e.GetPriority().ToString() + "D(" + Math.Max(e.GetCycle(), 0).ToString() + "," + Math.Max(e.GetScale(), 0).ToString() + "," + Math.Max(e.GetOffset(), 0).ToString() + ")";
        }

        /// <summary>
        /// Returns true only when the name matches the DataType of a configured driver structure,
        /// ignoring case, and HasMatchingStructure finds no match. The search stops at the first
        /// such entry, and an empty name or null definition yields false.
        /// </summary>
        private bool IsUnknownDataType(string e, StructDefinition k) {
            if (string.IsNullOrEmpty(e) || k == null)
                return false;
            foreach (string m in ProjectSettingsHandler.DriverStructureConfig) {
                if (string.Equals(DriverStructure.Deserialize(m).DataType, e, StringComparison.OrdinalIgnoreCase))
                    return !HasMatchingStructure(e, k);
            }
            return false;
        }

        /// <summary>
        /// An unresolved definition adds nothing; otherwise a single tag with Quantity 1 carries
        /// the definition's dimension metadata.
        /// </summary>
        private void AddStructureTag(StructImportRow e) {
            StructDefinition o = e.ResolveDataTypeDefinition();
            if (o == null) {
                return;
            }
            TagIntegrationOpcUaItem tagIntegrationOpcUaItem = new TagIntegrationOpcUaItem(e.InstanceTagName, o.Name, e.Address, o.SourceDataTypeName, "");
            tagIntegrationOpcUaItem.Comm["Quantity"] = "1";
            SetArrayDimensionMeta(tagIntegrationOpcUaItem.Comm, o.GetPosition(), o.GetLevel(), o.GetOrder(), o.GetTimeout());
            ParentTags.Add(tagIntegrationOpcUaItem);
        }

        private void AddStructLeafTags(StructImportRow e, List<TagIntegrationOpcUaItem> t) {
            Stopwatch stopwatch = Stopwatch.StartNew();
            // Counted first so the logged addedRows covers only rows added by this call.
            int countBefore = t?.Count ?? 0;
            StructDefinition o = e.ResolveDataTypeDefinition();
            if (o == null) {
                return;
            }
            EnsureSelectedLeaves(o);
            foreach (ArrayLeaf k in o.GetMappings())
            {
                StructMemberImportRow row = e.FindMember(k.MemberPath);
                // Leaves with no member row are kept; only rows explicitly unselected are skipped.
                if (row != null && !row.IsSelected)
                    continue;
                if (k.Quantity > 1) {
                    // If ShouldIncludeIndex accepts the leaf's own range values, those bound the
                    // index strings. Otherwise indices start at 1 over Quantity with the other two
                    // values zero, and one item is added per index string.
                    bool arrayImport = ShouldIncludeIndex(k.GetRank(), k.GetWeight(), k.GetPrecision(), k.GetSecondValue());
                    int start = arrayImport ? k.GetRank() : 1;
                    int q = arrayImport ? k.GetWeight() : k.Quantity;
                    int m = arrayImport ? k.GetPrecision() : 0;
                    int p = arrayImport ? k.GetSecondValue() : 0;
                    foreach (string item in GetIndexStrings(start, q, m, p, k.Quantity))
                    {
                        t.Add(CreateLeafTagItem(e, k, item));
                    }
                } else {
                    t.Add(CreateLeafTagItem(e, k, ""));
                }
            }
            stopwatch.Stop();
            LogError("add-struct-leaves tag=" + EscapeNewlines(e.InstanceTagName) + " definition=" + EscapeNewlines(o.Name) + " leaves=" + o.GetMappings().Count.ToString() + " addedRows=" + ((t?.Count ?? 0) - countBefore).ToString() + " elapsedMs=" + stopwatch.ElapsedMilliseconds.ToString());
        }

        /// <summary>
        /// With an empty index, the item keeps the member path and source item, uses Quantity
        /// max(Quantity,1), and passes the leaf's rank. With an index, both are joined with it,
        /// Quantity becomes "1" and rank is passed as 0.
        /// </summary>
        private TagIntegrationOpcUaItem CreateLeafTagItem(StructImportRow e, ArrayLeaf k, string o) {
            string item = string.IsNullOrEmpty(o) ? k.MemberPath : JoinNonEmpty(k.MemberPath, o);
            TagIntegrationOpcUaItem tagIntegrationOpcUaItem = new TagIntegrationOpcUaItem(JoinMemberPath(e.InstanceTagName, item), k.Type, string.IsNullOrEmpty(o) ? k.Item : ConcatTagName(k.Item, o), k.OpcUaType, "");
            tagIntegrationOpcUaItem.Comm["Quantity"] = string.IsNullOrEmpty(o) ? Math.Max(k.Quantity, 1).ToString() : "1";
            tagIntegrationOpcUaItem.Comm["__StructuredMember"] = "true";
            SetArrayDimensionMeta(tagIntegrationOpcUaItem.Comm, string.IsNullOrEmpty(o) ? k.GetRank() : 0, k.GetWeight(), k.GetPrecision(), k.GetSecondValue());
            return tagIntegrationOpcUaItem;
        }

        /// <summary>
        /// Runs only while GetEnabled is false; SetEnabled(true) at the end makes later calls
        /// return at once, and clearing first keeps a rebuild from duplicating mappings.
        /// </summary>
        private void EnsureSelectedLeaves(StructDefinition e) {
            if (e == null || e.GetEnabled()) {
                return;
            }
            Stopwatch stopwatch = Stopwatch.StartNew();
            e.GetMappings().Clear();
            // For each sorted child of the connection, members are collected under that child's
            // tag name, preferring a same-named child node over the member's own source. Otherwise
            // members are collected with an empty prefix from their own source.
            if (e.GetVisible() && e.GetConnection() != null) {
                foreach (BrowseNode3 child in GetSortedChildren(e.GetConnection())) {
                    LoadChildren(child);
                    string tagName = GetTagName(child);
                    foreach (BrowseNode2 k in e.GetTags()) {
                        BrowseNode3 source = FindChildByName(child, k.Name) ?? k.GetSource();
                        CollectTags(e.GetMappings(), k, tagName, source);
                    }
                }
            } else {
                foreach (BrowseNode2 k in e.GetTags()) {
                    CollectTags(e.GetMappings(), k, "", k.GetSource());
                }
            }
            e.SetEnabled(true);
            stopwatch.Stop();
            LogError("ensure-selected-leaves definition=" + EscapeNewlines(e.Name) + " isObjectArray=" + e.GetVisible().ToString() + " leaves=" + e.GetMappings().Count.ToString() + " elapsedMs=" + stopwatch.ElapsedMilliseconds.ToString());
        }
    }
}
