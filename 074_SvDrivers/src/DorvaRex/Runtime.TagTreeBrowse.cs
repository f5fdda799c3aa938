/*
 * Builds a browse tree over TwinCAT PLC symbols on demand. GetPLCTagTreeRoots clears the shared
 * nodesById map and idCounter, then registers each root node, so GetPLCTagTreeChildren and
 * GetPLCTagDataTypeDefinition can find nodes by id later. Ids from before a roots call stop
 * resolving after the next one. Type definitions are built only for struct and struct-array nodes,
 * by walking the struct's members into leaves.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Reflection.Emit;
using System.Security;
using System.Net.Sockets;
using System.Net.NetworkInformation;

using TwinCAT;
using TwinCAT.Ads;
using TwinCAT.Ads.TypeSystem;


using TwinCAT.TypeSystem;

namespace SvDrivers
{
public partial class Runtime
{
public List<DriverTagTreeNode> GetPLCTagTreeRoots()
{
    nodesById.Clear();
    idCounter = 0;
    string startMessage = "TwinCAT roots start connected=";
    bool connected = IsConnected();
    LogTreeTag(startMessage + connected.ToString());
    List<DriverTagTreeNode> list = new List<DriverTagTreeNode>();
    // The virtual-tree load is tried first. The flat load below runs only if no symbol here
    // produced a node.
    foreach (PlcSymbol symbol in EnumerateSymbols(SymbolsLoadMode.VirtualTree))
    {
        TreeNode node = CreateTagNode(symbol, symbol.InstancePath);
        if (node != null)
        {
            RegisterNode(node);
            list.Add(ToTreeNode(node));
        }
    }

    if (list.Count == 0)
    {
        LogTreeTag("TwinCAT roots virtual tree returned zero; trying flat loader");
        foreach (PlcSymbol flatSymbol in EnumerateSymbols(SymbolsLoadMode.Flat))
        {
            TreeNode flatNode = CreateTagNode(flatSymbol, flatSymbol.InstancePath);
            if (flatNode != null)
            {
                RegisterNode(flatNode);
                list.Add(ToTreeNode(flatNode));
            }
        }
    }

    LogTreeTag("TwinCAT roots finish count=" + list.Count);
    return list;
}

public List<DriverTagTreeNode> GetPLCTagTreeChildren(string nodeId)
{
    // An empty or unknown id gives an empty list, not null. Valid ids come only from an earlier
    // roots or children call.
    if (string.IsNullOrEmpty(nodeId) || !nodesById.TryGetValue(nodeId, out TreeNode value))
    {
        return new List<DriverTagTreeNode>();
    }
    List<DriverTagTreeNode> list = new List<DriverTagTreeNode>();
    foreach (TreeNode item in EnumerateChildren(value))
    {
        // Each child is registered as it is returned, so it can be expanded or asked for a
        // definition in turn.
        RegisterNode(item);
        list.Add(ToTreeNode(item));
    }

    return list;
}

public DriverTagDataTypeDefinition GetPLCTagDataTypeDefinition(string nodeId)
{
    if (string.IsNullOrEmpty(nodeId) || !nodesById.TryGetValue(nodeId, out TreeNode value))
    {
        return null;
    }
    // Nodes of any other context give null, the same as unknown ids.
    if (value.Context != "Struct" && value.Context != "StructArray")
    {
        return null;
    }

    object typeSource;
    // An array of structs keeps its struct type in Metadata, and a single struct keeps it in
    // DataType. If that source is not a StructType, the result is null.
    if (value.Context == "StructArray")
    {
        typeSource = value.Metadata;
    }
    else
    {
        typeSource = value.DataType;
    }

    StructType structType = typeSource as StructType;
    if (structType == null)
    {
        return null;
    }

    string typeName = GetDataTypeName(structType);
    DriverTagDataTypeDefinition driverTagDataTypeDefinition = new DriverTagDataTypeDefinition
    {
        Name = typeName,
        SourceDataTypeName = typeName,
        InstanceName = value.Reference,
        Address = value.Reference,
        RelationId = typeName,
        Dimension = value.Dimension,
        Size1 = value.Size,
        Size2 = value.Index,
        Size3 = value.Alignment,
        LowerBound1 = value.BitOffset,
        LowerBound2 = value.BitSize,
        LowerBound3 = value.Level
    };
    // Each CollectStructMembers pass gets a new case-insensitive name set, so names seen in one
    // pass do not affect another.
    CollectStructMembers(driverTagDataTypeDefinition, structType, value.Reference, string.Empty, new HashSet<string>(StringComparer.OrdinalIgnoreCase));
    if (value.Context == "StructArray")
    {
        // For arrays, the leaves gathered for the bare reference are dropped. They are replaced
        // with the leaves of each element, whose reference and prefix carry that element's index
        // label. Leaves are concatenated in label order, while Members keep the first pass's
        // result.
        driverTagDataTypeDefinition.Leaves.Clear();
        foreach (string indexLabel in EnumerateIndexLabels(value.Dimension, value.Size, value.Index, value.Alignment, value.BitOffset, value.BitSize, value.Level))
        {
            DriverTagDataTypeDefinition elementDefinition = new DriverTagDataTypeDefinition();
            CollectStructMembers(elementDefinition, structType, value.Reference + indexLabel, indexLabel, new HashSet<string>(StringComparer.OrdinalIgnoreCase));
            driverTagDataTypeDefinition.Leaves.AddRange(elementDefinition.Leaves);
        }
    }

    LogTreeTag("TwinCAT definition node=" + value.Reference + " type=" + driverTagDataTypeDefinition.Name + " members=" + driverTagDataTypeDefinition.Members.Count + " leaves=" + driverTagDataTypeDefinition.Leaves.Count + " dim=" + driverTagDataTypeDefinition.Dimension + " sizes=" + driverTagDataTypeDefinition.Size1 + "/" + driverTagDataTypeDefinition.Size2 + "/" + driverTagDataTypeDefinition.Size3 + " lower=" + driverTagDataTypeDefinition.LowerBound1 + "/" + driverTagDataTypeDefinition.LowerBound2 + "/" + driverTagDataTypeDefinition.LowerBound3);
    return driverTagDataTypeDefinition;
}

private TreeNode CreateTagNode(PlcSymbol symbol, string fallbackPath)
{
    if (symbol == null)
    {
        return null;
    }
    string path = null;
    // The path is symbol.InstancePath when set, otherwise fallbackPath, otherwise symbol.Name.
    // Both callers pass InstancePath as the fallback, so an empty InstancePath falls through to
    // Name.
    path = string.IsNullOrEmpty(symbol.InstancePath) ? fallbackPath : symbol.InstancePath;
    if (string.IsNullOrEmpty(path))
    {
        path = symbol.Name;
    }

    return BuildTagDescriptor(symbol.Name, path, symbol, (IDataType)symbol.DataType);
}
}
}
