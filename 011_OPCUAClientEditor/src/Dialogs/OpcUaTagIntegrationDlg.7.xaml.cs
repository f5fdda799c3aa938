/*
 * Flattens browsed OPC UA node trees into ordered leaf lists for struct definitions, and picks a
 * unique type name for each definition. EnsureDefinitionLeavesBuilt fills a definition's mappings
 * once by recursing through AppendDefinitionLeaf, which turns object arrays into per-element paths
 * and variables into leaves. ResolveUniqueNames names nested definitions before their parents and
 * reuses a name when a child signature has been seen before. It records its choices in the two-way
 * aliasLookup/pathLookup maps, which IsNameAvailable checks first.
 */
using ConfigSuite.ProjectSettings;
using Kernel.Helpers.Drivers;
using Kernel.Tag;
using LibUA.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows;

namespace OPCUAClientEditor.Dialogs;

public partial class OpcUaTagIntegrationDlg : Window, INotifyPropertyChanged {
    /// <summary>
    /// Recursion builds a member path from parentPath. An expanded node, or a name that sanitizes
    /// to empty, adds nothing, and nodes that are neither containers nor Variables are dropped.
    /// </summary>
    private void AppendDefinitionLeaf(List<ArrayLeaf> leaves, BrowseNode3 node, string parentPath) {
        Stopwatch stopwatch = Stopwatch.StartNew();
        if (leaves == null || node == null || node.GetIsExpanded()) {
            return;
        }
        string name = SanitizeTagName2(GetBaseTagName(node));
        if (string.IsNullOrEmpty(name)) {
            return;
        }
        string memberPath = JoinMemberPath(parentPath, name);
        // Object arrays get an extra path segment per element: elements are visited in sorted
        // order, their children are loaded on demand, and each element's tag name is appended
        // before recursing into its members.
        if (HasObjectDescendant(node)) {
            foreach (BrowseNode3 element in GetSortedChildren(node)) {
                LoadChildren(element);
                string elementPath = JoinMemberPath(memberPath, GetTagName(element));
                foreach (BrowseNode3 child in GetNavigableChildren(element)) {
                    AppendDefinitionLeaf(leaves, child, elementPath);
                }
            }
            stopwatch.Stop();
            LogSlowOperation("AppendDefinitionLeaf objectArray path=" + memberPath, node, stopwatch.Elapsed);
            return;
        }
        if (HasNavigableChildren(node)) {
            foreach (BrowseNode3 child in GetNavigableChildren(node)) {
                AppendDefinitionLeaf(leaves, child, memberPath);
            }
            stopwatch.Stop();
            LogSlowOperation("AppendDefinitionLeaf nested path=" + memberPath, node, stopwatch.Elapsed);
            return;
        }
        if (node.GetNodeClass() != NodeClass.Variable) {
            return;
        }
        ApplyTagIfNeeded(node);
        // A missing data type name falls back to "Integer", and a Quantity of 0 or below is stored
        // as 1.
        ArrayLeaf leaf = new ArrayLeaf {
            MemberPath = memberPath,
            Item = node.GetDocumentation(),
            Type = string.IsNullOrEmpty(node.GetDataTypeName())
                ? "Integer"
                : node.GetDataTypeName(),
            OpcUaType = node.VariableType,
            Quantity = Math.Max(node.Quantity, 1)
        };
        leaf.SetRank(node.GetDepth());
        leaf.SetWeight(node.GetSortOrder());
        leaf.SetFirstValue(node.GetAccessLevel());
        leaf.SetSecondValue(node.GetValueRank());
        leaves.Add(leaf);
        LogLeaf(node, memberPath);
        stopwatch.Stop();
        LogSlowOperation("AppendDefinitionLeaf scalar path=" + memberPath, node, stopwatch.Elapsed);
    }
    /// <summary>
    /// GetEnabled serves as the built flag, so mappings are rebuilt only while it is false. A
    /// definition without a root connection is marked built with an empty list.
    /// </summary>
    private void EnsureDefinitionLeavesBuilt(StructDefinition definition) {
        if (definition == null || definition.GetEnabled()) {
            return;
        }
        definition.GetMappings().Clear();
        BrowseNode3 root = definition.GetConnection();
        if (root == null) {
            definition.SetEnabled(true);
            return;
        }
        if (!HasObjectDescendant(root)) {
            foreach (BrowseNode3 child in GetNavigableChildren(root)) {
                AppendDefinitionLeaf(definition.GetMappings(), child, "");
            }
            definition.SetEnabled(true);
            LogDefinition(root, definition, "EnsureDefinitionLeavesBuilt");
            return;
        }
        // Mirrors the object-array branch of AppendDefinitionLeaf at the root, starting each path
        // with the element's tag name instead of an empty prefix.
        foreach (BrowseNode3 element in GetSortedChildren(root)) {
            LoadChildren(element);
            string elementPath = GetTagName(element);
            foreach (BrowseNode3 child in GetNavigableChildren(element)) {
                AppendDefinitionLeaf(definition.GetMappings(), child, elementPath);
            }
        }
        definition.SetEnabled(true);
        LogDefinition(root, definition, "EnsureDefinitionLeavesBuilt");
    }
    private void ResolveUniqueNames(StructDefinition definition) {
        if (definition == null) {
            return;
        }
        // Owners are resolved first so that each tag's Type takes the nested definition's final
        // name before this definition's signature is built.
        foreach (BrowseNode2 tag in definition.GetTags()) {
            if (tag != null && tag.GetOwner() != null) {
                ResolveUniqueNames(tag.GetOwner());
                tag.Type = tag.GetOwner().Name;
            }
        }
        definition.SetDisplayName(BuildChildSignature(definition));
        if (string.IsNullOrEmpty(definition.GetDisplayName())) {
            return;
        }
        // A signature that is already mapped reuses its name, so identical structures share one
        // type name.
        if (pathLookup.TryGetValue(definition.GetDisplayName(), out var existing)) {
            definition.Name = existing;
            return;
        }
        foreach (string candidate in EnumerateTagNames(definition)) {
            if (IsNameAvailable(candidate, definition)) {
                RegisterNameMapping(candidate, definition.GetDisplayName());
                definition.Name = candidate;
                return;
            }
        }
        // The fallback tries suffixes _2 through _999, e.g. Motor_2 and then Motor_3. If all of
        // them are taken, the name is left unchanged and nothing is registered.
        string baseName = ResolveTagName(definition.Name);
        for (int i = 2; i < 1000; i++) {
            string text = ResolveTagName(baseName + "_" + i);
            if (IsNameAvailable(text, definition)) {
                definition.Name = text;
                RegisterNameMapping(text, definition.GetDisplayName());
                return;
            }
        }
    }
    private bool IsResolvableName(string name) {
        if (string.IsNullOrEmpty(name)) {
            return true;
        }
        if (IsStandardBrowseName(name)) {
            return true;
        }
        return IsTypeNodeName(name);
    }
    /// <summary>
    /// A recorded alias decides alone: the name is free only for the definition whose signature
    /// owns it, compared case-insensitively. Otherwise, a name already used by a tag manager, a
    /// driver structure or a known tag name is accepted only when its structure matches. An unused
    /// name is accepted.
    /// </summary>
    private bool IsNameAvailable(string name, StructDefinition definition) {
        name = ResolveTagName(name);
        if (definition == null || string.IsNullOrEmpty(name)) {
            return false;
        }
        if (aliasLookup.TryGetValue(name, out var owner)) {
            return string.Equals(owner, definition.GetDisplayName(), StringComparison.OrdinalIgnoreCase);
        }
        if (TagManager.GetManager(name, createInstance: true) != null) {
            return IsDataTypeMatch(name, definition);
        }
        foreach (string driverStructure in ProjectSettingsHandler.DriverStructureConfig) {
            if (string.Equals(DriverStructure.Deserialize(driverStructure).DataType, name, StringComparison.OrdinalIgnoreCase)) {
                return HasMatchingStructure(name, definition);
            }
        }
        if (EnumerateTagNames().Contains(name, StringComparer.OrdinalIgnoreCase)) {
            return HasMatchingStructure(name, definition);
        }
        return true;
    }
    /// <summary>
    /// Keeps both directions in step and overwrites earlier entries. An empty name or path is
    /// ignored, so no blank keys enter either map.
    /// </summary>
    private void RegisterNameMapping(string name, string path) {
        if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(path)) {
            return;
        }
        aliasLookup[name] = path;
        pathLookup[path] = name;
    }
    private List<string> GetSelectableTypeNames(StructDefinition definition) {
        // The "<Create new>" entry always comes first, followed by matching names with
        // case-insensitive duplicates dropped.
        List<string> list = new List<string> { "<Create new>" };
        foreach (string item in EnumerateTagNames()) {
            if (HasMatchingStructure(item, definition) && !list.Contains(item, StringComparer.OrdinalIgnoreCase)) {
                list.Add(item);
            }
        }
        return list;
    }
}
