/*
 * Builds a data type definition from a selected tag-tree node and registers it as an import
 * mapping in this dialog. TryRegisterImport gets the definition from one of three sources: the
 * struct-array element builder, the driver's runtime definition method called by reflection, or
 * the loaded tree through BuildArrayDefinition. It then merges, normalizes, validates and stores
 * the result in registeredImports, keyed by the normalized parent tag. IsStructType chooses, by
 * driver name, which node and PLC type strings count as structures. BuildArrayDefinition expands
 * the node's subtree before it reads names, sizes and members from it.
 */
using Kernel.Helpers;
using System;
using System.Linq;
using System.Windows;
using ConfigSuite.ProjectSettings.LogLevel;

namespace DriverEditor.Dialogs;

public partial class TagIntegrationDlg : Window
{
  /// <summary>
  /// Returns false without registering on a null node, an empty Id, a rejected definition, an empty
  /// parent tag or a null tag from FindOrAddTag; a success overwrites any earlier mapping for the
  /// same parent tag.
  /// </summary>
  private bool TryRegisterImport(TagNode node)
  {
    if (node == null || string.IsNullOrEmpty(node.Id))
      return false;

    LogTreeIntegration($"TryAddTreeDataTypeToGrid start node={TagNodeToString(node)}");
    DataTypeDefinition definition = null;
    bool isStructArrayElement = IsStructWithArrayChild(node);

    if (isStructArrayElement)
    {
      definition = BuildStructArrayElement(node);
      LogTreeIntegration($"StructArray element definition node={TagNodeToString(node)} definition={StructTagToString(definition)}");
    }
    else if (getTagDataTypeDefinitionMethod != null)
    {
      // A failing reflective call is logged and leaves definition null, so the loaded-tree path
      // below still runs.
      try
      {
        object p = getTagDataTypeDefinitionMethod.Invoke(driverInstance, new object[] { node.Id });
        definition = BuildSymbolNode(p);
        LogTreeIntegration($"Runtime definition node={TagNodeToString(node)} definition={StructTagToString(definition)}");
      }
      catch (Exception ex)
      {
        LogTreeIntegration($"Runtime definition failed node={TagNodeToString(node)} error={ex.Message}");
        Logger.Log(MessageSeverity.Error, ex);
      }
    }

    // The loaded tree is used unless the node is a struct-array element, or a struct array that
    // already has a runtime definition. For a plain node that got a runtime definition, the two
    // are combined through CopyDefinition; without one, the tree definition is taken as it is.
    if (!isStructArrayElement && (!IsStructArray(node) || definition == null))
    {
      DataTypeDefinition loadedDefinition = BuildArrayDefinition(node);
      LogTreeIntegration($"Loaded-tree definition node={TagNodeToString(node)} definition={StructTagToString(loadedDefinition)}");
      if (definition != null)
        CopyDefinition(definition, loadedDefinition);
      else
        definition = loadedDefinition;
    }

    // Normalization and type naming run before the null check below, so they receive definition
    // even when it is null.
    NormalizeMembersFromLeaves(definition);
    ApplyTypeNames(definition, node);
    LogTreeIntegration($"Merged definition node={TagNodeToString(node)} definition={StructTagToString(definition)}");

    if (definition == null || definition.Leaves.Count == 0 || !ValidateDataType(definition))
    {
      LogTreeIntegration($"Reject definition node={TagNodeToString(node)} definition={StructTagToString(definition)}");
      return false;
    }

    // The key prefers the definition's instance name, then the node address, then the member path,
    // and is normalized before use as the registeredImports key.
    string parentTag = NormalizeAddress(definition.InstanceName ?? node.Address ?? BuildMemberPath(node));
    if (string.IsNullOrEmpty(parentTag))
    {
      LogTreeIntegration($"Reject definition because parent tag is empty node={TagNodeToString(node)}");
      return false;
    }

    var tag = FindOrAddTag(parentTag, definition);
    if (tag == null)
      return false;

    // Mapping and tag are linked both ways before the mapping is stored.
    FieldMapping mapping = new FieldMapping();
    mapping.SetParentTag(parentTag);
    mapping.DataTypeName = definition.Name;
    mapping.Definition = definition;
    mapping.SetTagItem(tag);
    tag.SetParent(mapping);
    registeredImports[parentTag] = mapping;

    LogTreeIntegration($"Registered import parentTag={parentTag} dataType={definition.Name} definition={StructTagToString(definition)}");
    return true;
  }

  private bool IsStructType(TagNode node)
  {
    if (node == null || string.IsNullOrEmpty(driverName))
      return false;

    // Drivers are matched by substring, and Siemens-TIA is tested first, so a name containing both
    // it and "AB" follows the TIA rules; "AB" is matched case-sensitively while "Allen" is not.
    if (driverName.Contains("Siemens-TIA"))
    {
      if (string.Equals(node.NodeType, "Struct", StringComparison.OrdinalIgnoreCase))
        return true;
      if (string.Equals(node.NodeType, "StructArray", StringComparison.OrdinalIgnoreCase))
        return true;
      return string.Equals(node.PlcType, "STRUCT", StringComparison.OrdinalIgnoreCase);
    }

    if (driverName.Contains("AB") || driverName.Contains("Allen", StringComparison.OrdinalIgnoreCase))
    {
      if (string.Equals(node.NodeType, "Udt", StringComparison.OrdinalIgnoreCase))
        return true;
      return string.Equals(node.PlcType, "UDT", StringComparison.OrdinalIgnoreCase);
    }

    // Any other driver counts as structured only when IsTwinCat holds, and then it accepts both
    // the TIA and the AB type names.
    if (!IsTwinCat())
      return false;

    if (string.Equals(node.NodeType, "Struct", StringComparison.OrdinalIgnoreCase))
      return true;
    if (string.Equals(node.NodeType, "StructArray", StringComparison.OrdinalIgnoreCase))
      return true;
    if (string.Equals(node.PlcType, "UDT", StringComparison.OrdinalIgnoreCase))
      return true;
    return string.Equals(node.PlcType, "STRUCT", StringComparison.OrdinalIgnoreCase);
  }

  private DataTypeDefinition BuildArrayDefinition(TagNode node)
  {
    if (node == null)
      return null;

    // Children are expanded before the data type name, sizes and members are read from the
    // subtree.
    ExpandRecursive(node);
    string dataTypeName = ResolveDataTypeName(node);
    if (string.IsNullOrEmpty(dataTypeName))
      return null;

    if (IsStructArray(node))
      return BuildStructArrayDefinition(node, dataTypeName);

    DataTypeDefinition definition = new DataTypeDefinition();
    definition.Name = dataTypeName;
    definition.InstanceName = node.Address ?? BuildMemberPath(node);
    definition.Address = node.Address;
    definition.RelationId = GetUdtId(node);
    definition.SourceDataTypeName = dataTypeName;
    // Each dimension, size and lower bound is read by property name through GetSizeValue.
    definition.Dimension = GetSizeValue(node, "Dimension");
    definition.Size1 = GetSizeValue(node, "Size1");
    definition.Size2 = GetSizeValue(node, "Size2");
    definition.Size3 = GetSizeValue(node, "Size3");
    definition.LowerBound1 = GetSizeValue(node, "LowerBound1");
    definition.LowerBound2 = GetSizeValue(node, "LowerBound2");
    definition.LowerBound3 = GetSizeValue(node, "LowerBound3");

    // Only children that pass the NodeIsNotMatchedNonNull filter become members, each starting
    // with an empty path prefix.
    foreach (TagNode leaf in node.Children.Where(DelegateCache.Instance.NodeIsNotMatchedNonNull))
      BuildUdtMembers(definition, leaf, string.Empty);

    return definition;
  }
}
