/*
 * Turns a browsed OPC UA node into a PLC structure definition by walking its node tree
 * recursively. BuildDataTypeDefinition loads a node's children and either hands the node to
 * BuildObjectArrayDefinition, when it has an object descendant, or builds a plain structure whose
 * members come from AppendDefinitionMember. AppendDefinitionMember calls back into
 * BuildDataTypeDefinition for any child with object descendants or navigable children, so nesting
 * follows the browse tree. A scalar variable child adds a member to GetTags and a leaf with its
 * member path to GetMappings.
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
	/// <summary>
	/// OPC UA server tag integration dialog.
	/// </summary>
	public partial class OpcUaTagIntegrationDlg : Window, INotifyPropertyChanged, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector
	{
		/// <summary>
		/// Converts one discovered OPC UA node into a PLC tag definition.
		/// </summary>
		private StructDefinition BuildDataTypeDefinition(BrowseNode3 node)
		{
		    // A null node yields a null definition rather than an exception.
		    if (node == null)
		    {
		        return null;
		    }
		    // The timer is stopped in the finally block, so the slow-operation log runs even when
		    // the object-array branch returns early or a step throws.
		    Stopwatch objectBuildTimer = Stopwatch.StartNew();
		    try
		    {
		        // Children are loaded first because HasObjectDescendant and GetNavigableChildren
		        // inspect them.
		        LoadChildren(node);
		        ApplyTagIfNeeded(node);
		        if (HasObjectDescendant(node))
		        {
		            return BuildObjectArrayDefinition(node);
		        }
		        string variableType = ResolveVariableType(node);
		        StructDefinition definition = new StructDefinition
		        {
		            Name = ResolveTagName(variableType)
		        };
		        // When VariableType is null or empty, the node name becomes the source type name;
		        // the object-array builder falls back to the resolved variable type instead.
		        definition.SourceDataTypeName = (string.IsNullOrEmpty(node.VariableType) ? node.Name : node.VariableType);
		        definition.SetDescription(GetTagName(node));
		        definition.Address = node.GetDocumentation();
		        definition.SetSourceNode(node);
		        definition.SetEnabled(false);
		        // Depth, sort order, access level and value rank are stored as position, level,
		        // order and timeout. SetVisible is not called here, unlike in
		        // BuildObjectArrayDefinition.
		        definition.SetPosition(node.GetDepth());
		        definition.SetLevel(node.GetSortOrder());
		        definition.SetOrder(node.GetAccessLevel());
		        definition.SetTimeout(node.GetValueRank());
		        foreach (BrowseNode3 child in GetNavigableChildren(node))
		        {
		            AppendDefinitionMember(definition, child, "");
		        }
		        // The signature and unique names are computed only after every member has been
		        // appended, so they cover the full member list.
		        definition.SetDisplayName(BuildChildSignature(definition));
		        ResolveUniqueNames(definition);
		        LogWarning(string.Concat(new string[]
		        {
		            "definition tag=",
		            node.Name,
		            " stable=",
		            GetTagName(node),
		            " plcDataType=",
		            definition.SourceDataTypeName,
		            " name=",
		            definition.Name,
		            " signature=",
		            definition.GetDisplayName()
		        }));
		        LogDefinition(node, definition, "BuildDataTypeDefinition");
		        return definition;
		    }
		    finally
		    {
		        objectBuildTimer.Stop();
		        this.LogSlowOperation("BuildDataTypeDefinition", node, objectBuildTimer.Elapsed);
		    }
		}

		/// <summary>
		/// Builds an array with an OPC UA struct/object element as UDT member type.
		/// </summary>
		private StructDefinition BuildObjectArrayDefinition(BrowseNode3 node)
		{
		    Stopwatch stopwatch = Stopwatch.StartNew();
		    List<BrowseNode3> members = GetSortedChildren(node).ToList<BrowseNode3>();
		    // A node without sorted children produces no array definition and returns null.
		    if (members.Count == 0)
		    {
		        return null;
		    }
		    // The length is the larger of the highest element index plus one and the element
		    // count. For example, indices 0, 2 and 5 over three members give max(5 + 1, 3) = 6; if
		    // every index is -1, it gives max(0, 3) = 3.
		    int fixedArrayLength = Math.Max(members.Select<BrowseNode3, int>(GetIndexOrDefault).DefaultIfEmpty(-1).Max() + 1, members.Count);
		    string variableType = ResolveVariableType(node);
		    StructDefinition definition = new StructDefinition
		    {
		        Name = ResolveTagName(variableType),
		        SourceDataTypeName = (string.IsNullOrEmpty(node.VariableType) ? variableType : node.VariableType)
		    };
		    definition.SetDescription(GetTagName(node));
		    definition.Address = node.GetDocumentation();
		    definition.SetSourceNode(node);
		    definition.SetEnabled(false);
		    // Visible is set so that AppendDefinitionMember copies this definition's position,
		    // level, order and timeout onto the nested member instead of the node's own values.
		    definition.SetVisible(true);
		    definition.SetPosition(1);
		    // The level carries the computed array length.
		    definition.SetLevel(fixedArrayLength);
		    definition.SetOrder(0);
		    definition.SetTimeout(0);
		    // The members of the first element define the shared element shape.
		    BrowseNode3 firstChild = members.FirstOrDefault<BrowseNode3>();
		    if (firstChild != null)
		    {
		        // Only the first element's children are loaded and appended; the children of the
		        // other elements are not read here.
		        LoadChildren(firstChild);
		        foreach (BrowseNode3 child in GetNavigableChildren(firstChild))
		        {
		            AppendDefinitionMember(definition, child, "");
		        }
		    }
		    definition.SetDisplayName(BuildChildSignature(definition));
		    ResolveUniqueNames(definition);
		    LogWarning(string.Concat(new string[]
		    {
		        "object-array definition tag=",
		        node.Name,
		        " stable=",
		        GetTagName(node),
		        " name=",
		        definition.Name,
		        " members=",
		        definition.GetTags().Count.ToString(),
		        " leaves=",
		        definition.GetMappings().Count.ToString(),
		        " size1=",
		        definition.GetLevel().ToString()
		    }));
		    stopwatch.Stop();
		    LogDefinition(node, definition, "BuildObjectStructArrayDefinition elements=" + members.Count.ToString() + " elapsedMs=" + stopwatch.ElapsedMilliseconds.ToString());
		    return definition;
		}

		/// <summary>
		/// Appends one OPC UA node as a PLC structure member.
		/// </summary>
		private void AppendDefinitionMember(StructDefinition definition, BrowseNode3 node, string path)
		{
		    Stopwatch apendTimer = Stopwatch.StartNew();
		    LoadChildren(node);
		    string memberName = SanitizeTagName2(GetBaseTagName(node));
		    // With path "Motor" and member "Speed" this gives "Motor.Speed"; an empty path gives
		    // just "Speed". Both callers here pass an empty path.
		    string memberPath = (string.IsNullOrEmpty(path) ? memberName : path + "." + memberName);
		    // This check runs before the node-class check, so a node with children becomes a
		    // nested member whatever its class.
		    if (HasObjectDescendant(node) || HasNavigableChildren(node))
		    {
		        // Child structs/object arrays become nested UDT members.
		        StructDefinition nestedDefinition = BuildDataTypeDefinition(node);
		        BrowseNode2 nestedMember = new BrowseNode2
		        {
		            Name = memberName,
		            Type = nestedDefinition.Name,
		            OpcUaType = nestedDefinition.SourceDataTypeName
		        };
		        nestedMember.SetOwner(nestedDefinition);
		        nestedMember.SetSourceNode(node);
		        // For a visible nested definition built as an object array, priority becomes 1 and
		        // cycle becomes the array length.
		        nestedMember.SetPriority(nestedDefinition.GetVisible() ? nestedDefinition.GetPosition() : node.GetDepth());
		        nestedMember.SetCycle(nestedDefinition.GetVisible() ? nestedDefinition.GetLevel() : node.GetSortOrder());
		        nestedMember.SetScale(nestedDefinition.GetVisible() ? nestedDefinition.GetOrder() : node.GetAccessLevel());
		        nestedMember.SetOffset(nestedDefinition.GetVisible() ? nestedDefinition.GetTimeout() : node.GetValueRank());
		        // A nested member is added only to the tag list. Its leaves stay in the nested
		        // definition's mappings.
		        definition.GetTags().Add(nestedMember);
		        apendTimer.Stop();
		        this.LogSlowOperation("AppendDefinitionMember nested member=" + memberPath + " leaves=" + nestedDefinition.GetMappings().Count.ToString(), node, apendTimer.Elapsed);
		        return;
		    }
		    // A non-variable node without children is dropped without any entry or log.
		    if (node.GetNodeClass() != LibUA.Core.NodeClass.Variable)
		    {
		        return;
		    }
		    // The tag is applied before GetPlcDataType is read, so that read sees any type it
		    // assigns.
		    ApplyTagIfNeeded(node);
		    BrowseNode2 scalarMember = new BrowseNode2
		    {
		        Name = memberName,
		        Type = (string.IsNullOrEmpty(node.GetPlcDataType()) ? "Integer" : node.GetPlcDataType()),
		        OpcUaType = node.VariableType
		    };
		    scalarMember.SetSourceNode(node);
		    scalarMember.SetPriority(node.GetDepth());
		    scalarMember.SetCycle(node.GetSortOrder());
		    scalarMember.SetScale(node.GetAccessLevel());
		    scalarMember.SetOffset(node.GetValueRank());
		    definition.GetTags().Add(scalarMember);
		    ArrayLeaf leaf = new ArrayLeaf
		    {
		        MemberPath = memberPath,
		        Item = node.GetDocumentation(),
		        Type = (string.IsNullOrEmpty(node.GetPlcDataType()) ? "Integer" : node.GetPlcDataType()),
		        OpcUaType = node.VariableType,
		        Quantity = Math.Max(node.Quantity, 1)
		    };
		    // The leaf repeats the member's four node values under its own setter names.
		    leaf.SetRank(node.GetDepth());
		    leaf.SetWeight(node.GetSortOrder());
		    leaf.SetFirstValue(node.GetAccessLevel());
		    leaf.SetSecondValue(node.GetValueRank());
		    definition.GetMappings().Add(leaf);
		    LogMember(definition, node, memberPath);
		    apendTimer.Stop();
		    this.LogSlowOperation("AppendDefinitionMember scalar member=" + memberPath, node, apendTimer.Elapsed);
		}
    }
}
