/*
 * Serves a tag tree that is browsed one level at a time, plus data-type definitions, for a PLC
 * connection. Every node handed out is stored in TypeInfoByName under a sequential string id.
 * Callers pass that id back to expand the node or to ask for its type definition. Both public
 * entry points hold syncRoot and then an endpoint lock for the whole call. The Root node expands
 * to one DB node per datablock. Array nodes expand through ExpandElements and named data types
 * through ExpandChildTags. Any other node is expanded from the connection's type info, looked up
 * by relation id.
 */
using System.Linq;

namespace SvDrivers
{
    public partial class Runtime
    {
        public System.Collections.Generic.List<DriverTagTreeNode> GetPLCTagTreeChildren(string nodeId)
        {
            // Enter sits outside the try, so the finally only runs once the lock is actually held;
            // the lock is kept until the method returns.
            System.Threading.Monitor.Enter(syncRoot);
            try
            {
                // The lock order is syncRoot first, then the endpoint lock, and it is the same in
                // GetPLCTagDataTypeDefinition. The handle is disposed before syncRoot is released.
                using (AcquireEndpointLock(config, true, "TreeBrowseMetadata"))
                {
                    System.Collections.Generic.List<DriverTagTreeNode> children = new System.Collections.Generic.List<DriverTagTreeNode>();

                    ArrayInfo node;
                    // Null, empty or unknown ids, including ids dropped by ClearNodes, yield an
                    // empty list rather than an error.
                    if (string.IsNullOrEmpty(nodeId) || !TypeInfoByName.TryGetValue(nodeId, out node))
                        return children;

                    // Failures during expansion are logged and turned into an empty list.
                    // Exceptions from acquiring the endpoint lock are not caught here.
                    try
                    {
                        if (node.NodeType == "Root")
                        {
                            if (datablocks == null)
                                return children;

                            // Blocks are ordered by db_name using ComparerSource.Instance rather
                            // than the default string comparer.
                            foreach (S7CommPlusDriver.S7CommPlusConnection.DatablockInfo block
                                in ((System.Collections.Generic.IEnumerable<S7CommPlusDriver.S7CommPlusConnection.DatablockInfo>)datablocks).OrderBy(o => o.db_name, (System.Collections.Generic.IComparer<string>)ComparerSource.Instance))
                            {
                                // Each expansion of Root registers fresh nodes: if nodeCounter is
                                // 5, two blocks get ids "6" and "7". Expanding again adds ids "8"
                                // and "9", and the earlier entries stay in the map. IsOptimized
                                // false becomes IsLeaf false in ToTreeNode.
                                children.Add(ToTreeNode(
                                    RegisterNode(
                                        new ArrayInfo
                                        {
                                            ParentName = block.db_name,
                                            ItemAddress = "Blocks." + block.db_name,
                                            Address = "Blocks." + block.db_name,
                                            ParentAddress = block.db_name,
                                            RelationId = block.db_block_ti_relid,
                                            BlockRelId = block.db_block_relid,
                                            NodeType = "DB",
                                            HasChildren = true,
                                            IsOptimized = false
                                        }))
                                );
                            }

                            // Only the first eight names are logged, to keep the line short.
                            LogTreeEvent(
                                "Siemens-TIA-TLS sorted Blocks alphabetically count=" +
                                children.Count.ToString() +
                                " first=" +
                                string.Join(", ", children.Take(8).Select(o => o.Name))
                            );

                            return children;
                        }

                        // Arrays are expanded before RepairTreeMetadata runs, so expanding them
                        // never triggers a repair.
                        if (node.NodeType == "Array" ||
                            node.NodeType == "StructArray")
                        {
                            return ExpandElements(node)
                                .Select(ToTreeNode)
                                .ToList();
                        }

                        RepairTreeMetadata(node.ParentName);

                        // A known DataTypeName takes precedence over a relation-id lookup on the
                        // connection.
                        if (!string.IsNullOrEmpty(node.DataTypeName))
                        {
                            return ExpandChildTags(node)
                                .Select(ToTreeNode)
                                .ToList();
                        }

                        // A zero relation id means there is no type info to fetch, so the node has
                        // no children.
                        if (node.RelationId == 0)
                            return children;

                        // The flag is read before getTypeInfoByRelId, so it reflects whether the
                        // type info was present before this fetch.
                        bool needsHydration = !connection.HasTypeInfo(node.RelationId);
                        S7CommPlusDriver.PObject typeInfo = connection.getTypeInfoByRelId(node.RelationId);

                        if (typeInfo == null)
                        {
                            LogInfo(
                                "Driver Siemens-TIA-TLS - Tree node has no type-info Node=" +
                                node.ParentName +
                                " RelationId=0x" +
                                node.RelationId.ToString("X8") +
                                " SymbolSource=" +
                                symbolSource
                            );

                            return children;
                        }

                        // Metadata and the CPU cache are refreshed only when the type info was
                        // absent beforehand and the fetch returned a value.
                        if (needsHydration)
                        {
                            UpdateTreeMetadataComplete();

                            LoadCpuCache(
                                config,
                                cpuInfo
                            );

                            LogInfo(
                                "Driver Siemens-TIA-TLS - Tree type-info hydrated Node=" +
                                node.ParentName +
                                " RelationId=0x" +
                                node.RelationId.ToString("X8") +
                                " TreeMetadataComplete=" +
                                treeMetadataComplete
                            );
                        }

                        System.Collections.Generic.List<DriverTagTreeNode>
                            result = BuildTreeNodes(
                                    node,
                                    typeInfo
                                )
                                .Select(ToTreeNode)
                                .ToList();

                        // An empty result is only logged and is still returned as a valid answer.
                        if (result.Count == 0)
                        {
                            LogInfo(
                                "Driver Siemens-TIA-TLS - Tree node has no children Node=" +
                                node.ParentName +
                                " RelationId=0x" +
                                node.RelationId.ToString("X8") +
                                " BlockRelationId=0x" +
                                node.BlockRelId.ToString("X8") +
                                " SymbolSource=" +
                                symbolSource +
                                " TreeMetadataComplete=" +
                                treeMetadataComplete
                            );
                        }

                        return result;
                    }
                    catch (System.Exception ex)
                    {
                        LogError(
                            "Driver Siemens-TIA-TLS - Tree browse error: " +
                            ex.Message +
                            " - Node: " +
                            node.ParentName
                        );

                        return children;
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(syncRoot);
            }
        }
        /// <summary>
        /// Returns a definition only for struct-like nodes; every other outcome, including
        /// failures, ends in null.
        /// </summary>
        public DriverTagDataTypeDefinition GetPLCTagDataTypeDefinition(string nodeId)
        {
            System.Threading.Monitor.Enter(syncRoot);
            try
            {
                using (AcquireEndpointLock(config, true, "TreeDataTypeMetadata"))
                {
                    if ((!string.IsNullOrEmpty(nodeId)) &&
                        TypeInfoByName.TryGetValue(nodeId, out ArrayInfo node))
                    {
                        // Metadata is repaired before DataTypeName is checked, so the check sees
                        // the repaired value.
                        RepairTreeMetadata(node.ParentName);

                        // A struct node with a named data type is built without any connection
                        // lookup.
                        if (!string.IsNullOrEmpty(node.DataTypeName) &&
                            IsStructNode(node))
                        {
                            return BuildDataTypeDefinition(node);
                        }

                        if (connection != null)
                        {
                            if (IsStructNode(node) &&
                                node.RelationId != 0)
                            {
                                try
                                {
                                    // A new empty set starts cycle tracking for this top-level
                                    // request.
                                    return CreateDataTypeDefinition(
                                        node,
                                        new System.Collections.Generic.HashSet<uint>());
                                }
                                catch (System.Exception ex)
                                {
                                    // The error is logged and control falls through to return
                                    // null.
                                    LogError(
                                        "Driver Siemens-TIA-TLS - DataType browse error: " +
                                        ex.Message +
                                        " - Node: " +
                                        node.ParentName
                                    );
                                }
                            }
                        }
                    }
                }
                return null;
            }
            finally
            {
                System.Threading.Monitor.Exit(syncRoot);
            }
        }
        /// <summary>
        /// Resets the counter, so ids restart at "1" after the map is cleared.
        /// </summary>
        private void ClearNodes()
        {
            TypeInfoByName.Clear();
            nodeCounter = 0;
        }
        private ArrayInfo RegisterNode(ArrayInfo o)
        {
            // Pre-increment makes the first id "1". Storing by indexer replaces any entry already
            // under that id.
            o.Id = (++nodeCounter).ToString();
            TypeInfoByName[o.Id] = o;

            return o;
        }
        private DriverTagTreeNode ToTreeNode(ArrayInfo o)
        {
            // DataTypeName is filled only for struct-like nodes and falls back to UdtName when
            // empty. Quantity appears only when ByteSize exceeds 1: 4 gives "4", while 1 or 0 give
            // null. PlcType and TagType both carry DataType.
            DriverTagTreeNode treeNode = new DriverTagTreeNode
            {
                Id = o.Id,
                Name = o.ParentName,
                Address = o.ItemAddress,
                PlcType = o.DataType,
                SVType = o.UdtName,
                NodeType = o.NodeType,
                DataTypeName = IsStructNode(o)
                    ? (string.IsNullOrEmpty(o.DataTypeName)
                        ? o.UdtName
                        : o.DataTypeName)
                    : null,
                TagType = o.DataType,
                Quantity = o.ByteSize > 1 ? o.ByteSize.ToString() : null
            };
            treeNode.Dimension = o.Dimension;
            treeNode.Size1 = o.Size1;
            treeNode.Size2 = o.Size2;
            treeNode.Size3 = o.Size3;
            treeNode.LowerBound1 = o.FirstLowerBound;
            treeNode.LowerBound2 = o.LowerBound2;
            treeNode.LowerBound3 = o.LowerBound3;
            treeNode.HasChildren = o.HasChildren;
            // IsLeaf is taken from IsOptimized, not from HasChildren.
            treeNode.IsLeaf = o.IsOptimized;
            return treeNode;
        }
        /// <summary>
        /// Matching is case-insensitive. Struct, StructArray and DB nodes count as struct-like; a
        /// plain Array, any other type and null do not.
        /// </summary>
        private bool IsStructNode(ArrayInfo o)
        {
            if (o == null)
                return false;

            if (string.Equals(o.NodeType, "Struct", System.StringComparison.OrdinalIgnoreCase))
                return true;

            if (string.Equals(o.NodeType, "StructArray", System.StringComparison.OrdinalIgnoreCase))
                return true;

            if (string.Equals(o.NodeType, "DB", System.StringComparison.OrdinalIgnoreCase))
                return true;

            if (string.Equals(o.NodeType, "Db", System.StringComparison.OrdinalIgnoreCase))
                return true;

            return false;
        }
        private DriverTagDataTypeDefinition CreateDataTypeDefinition(
            ArrayInfo state,
            System.Collections.Generic.HashSet<uint> stack)
        {
            // Needs a non-zero relation id and a connection; otherwise there is nothing to look
            // up.
            if (state == null ||
                state.RelationId == 0 ||
                connection == null)
            {
                return null;
            }

            // The set holds the relation ids of the definitions being built on the current call
            // path. A repeated id returns null instead of recursing. This return sits outside the
            // try, so the id, which belongs to an outer call, is not removed.
            if (!stack.Add(state.RelationId))
                return null;

            try
            {
                S7CommPlusDriver.PObject typeInfo =
                    connection.getTypeInfoByRelId(state.RelationId);

                if (typeInfo == null)
                    return null;

                // The type name is resolved from the type info, with the relation id and node name
                // also passed in.
                string typeName = ResolveTypeInfoName(
                    typeInfo,
                    state.RelationId,
                    state.ParentName);

                // The instance name takes the first non-null of Address, ItemAddress,
                // ParentAddress and ParentName.
                string instanceName =
                    (state.Address ??
                             state.ItemAddress ??
                             state.ParentAddress ??
                             state.ParentName);

                // The node's ParentName is the second argument, unless it is blank, in which case
                // instanceName is used.
                string structName =
                    Identifiers.IdentifierHelper.ToSafeName(
                        typeName,
                        string.IsNullOrWhiteSpace(state.ParentName)
                            ? instanceName
                            : state.ParentName);

                LogTypeInfo(
                    "CreateDataTypeDefinition",
                    typeInfo,
                    state.RelationId,
                    typeName);

                DriverTagDataTypeDefinition definition =
                    new DriverTagDataTypeDefinition
                    {
                        Name = structName,
                        InstanceName = instanceName,
                        Address = state.Address ?? state.ItemAddress,
                        RelationId = state.RelationId.ToString(),
                        SourceDataTypeName = typeName,
                        Dimension = state.Dimension,
                        Size1 = state.Size1,
                        Size2 = state.Size2,
                        Size3 = state.Size3,
                        LowerBound1 = state.FirstLowerBound,
                        LowerBound2 = state.LowerBound2,
                        LowerBound3 = state.LowerBound3
                    };

                LogTreeEvent(
                    "CreateDataTypeDefinition start node=" +
                    state.ParentName +
                    " address=" + definition.Address +
                    " nodeType=" + state.NodeType +
                    " relationId=" + state.RelationId.ToString() +
                    " dimension=" + definition.Dimension.ToString() +
                    " sizes=" + definition.Size1.ToString() +
                    "/" + definition.Size2.ToString() +
                    "/" + definition.Size3.ToString() +
                    " lowerBounds=" + definition.LowerBound1.ToString() +
                    "/" + definition.LowerBound2.ToString() +
                    "/" + definition.LowerBound3.ToString());

                // Members are collected against the node's own Address with an empty second path
                // argument, and the same stack is passed so nested types share cycle tracking.
                AddDataTypeMembers(
                    definition,
                    typeInfo,
                    state.Address,
                    "",
                    stack);

                // For struct arrays, the leaves built from the unindexed address are discarded and
                // rebuilt once per index range; Members from the first pass are kept.
                if (string.Equals(
                        state.NodeType,
                        "StructArray",
                        System.StringComparison.OrdinalIgnoreCase))
                {
                    definition.Leaves.Clear();

                    foreach (ArrayElement index in EnumerateIndexRanges(state))
                    {
                        DriverTagDataTypeDefinition indexedMember =
                            new DriverTagDataTypeDefinition();

                        // Each range uses the base address (Address, else ItemAddress) with
                        // index.First appended, and passes index.Second as the path argument. Only
                        // the leaves of the temporary definition are copied back.
                        AddDataTypeMembers(
                            indexedMember,
                            typeInfo,
                            (state.Address ?? state.ItemAddress) + index.First,
                            index.Second,
                            stack);

                        definition.Leaves.AddRange(indexedMember.Leaves);
                    }
                }

                LogTreeEvent(
                    "CreateDataTypeDefinition done name=" +
                    definition.Name +
                    " sourceDataTypeName=" +
                    definition.SourceDataTypeName +
                    " address=" +
                    definition.Address +
                    " members=" +
                    definition.Members.Count.ToString() +
                    " leaves=" +
                    definition.Leaves.Count.ToString() +
                    " leavesDetail=" +
                    string.Join(
                        " | ",
                        definition.Leaves.Select(
                            leaf => leaf.MemberPath + ":" + leaf.Address + ":" + leaf.PlcType + ":" + leaf.Type)));

                return definition;
            }
            finally
            {
                // Removing the id on exit blocks only true cycles on one path, so sibling members
                // of the same type can still be expanded.
                stack.Remove(state.RelationId);
            }
        }
    }
}
